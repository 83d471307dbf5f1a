/*
 * Register-level routines for the "rbo2" text scenes. They run on a CpuContext and an IMemory, and
 * each public method returns true without running its body when ScriptMemory.Enabled reports the
 * region as off, or false after the body has run. func_8019FDC4 allocates a node chain and stores
 * six of its node addresses at 2149253120-6036 through -6016; RBO2_CutsceneUnk4,
 * RBO2_ScaleCutsceneAvatar and the script handlers read that table later, so it has to run first.
 * func_801A062C is a per-call state machine on an entity: its text stage reads opcode bytes
 * through the pointer at 2149253120-6060, and it calls RBO2_CutsceneRun to step a second, timed
 * command stream while the flag at 2149253120-6000 is set. func_801A7B64 and RBO2_EntityMessageBox
 * are further entity state machines that render text with RBO2_BlitChar and move node chains.
 * Offsets written below as -6046 and similar are all taken from the constant 2149253120.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

/// <summary>
/// Methods come in pairs: a public wrapper that checks ScriptMemory.Enabled, and a private _Body
/// that does the work. A body that pushes a frame lowers c.SP, saves RA and the S registers it
/// uses, and reloads them before it leaves. Every loop in these bodies calls Interrupts.Poll once
/// per pass. Chain index n addresses a 52-byte node record at 2148007936+28652+52n. The first word
/// of each record is the address of the next one, and the walks stop on a zero link.
/// </summary>
public static class ScriptFunctions_rbo2
{
    /// <summary>
    /// Returns true and changes nothing when the "rbo2" region is reported as off. Otherwise it
    /// runs the body and returns false. The other two-argument wrappers below follow the same
    /// contract.
    /// </summary>
    public static bool RBO2_CutsceneUnk1(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo2", m)) { return true; }
        RBO2_CutsceneUnk1_Body(c, m);
        return false;
    }

    /// <summary>
    /// Resets the text cursor fields that func_801A062C reads. The halfwords at -6048 and -6050
    /// both become 2; at every line break L5 of func_801A062C copies -6048 back into -6050, and
    /// each drawn glyph adds 2 to -6050.
    /// </summary>
    private static void RBO2_CutsceneUnk1_Body(CpuContext c, IMemory m)
    {
        // Memory accesses in the body go through this ScriptMemory view. Calls to other routines
        // still take the raw IMemory m.
        ScriptMemory mem = new ScriptMemory(m, "rbo2", 2149247060u, true);
        c.V0 = 2u;
        c.At = 2149253120u;
        mem.WriteU16(c.At - 6048u, (ushort)c.V0);
        c.At = 2149253120u;
        mem.WriteU16(c.At - 6050u, (ushort)c.V0);
        c.V0 = 2149253120u;
        // -6054 becomes the halfword at -6052 plus 20, so 40 at -6052 gives 60. RBO2_CutsceneUnk4
        // copies -6054 into a node field, and each line break in func_801A062C adds 12 to it while
        // bit 0 of -6042 is clear.
        c.V0 = mem.ReadU16(c.V0 - 6052u);
        c.V1 = 8u;
        c.At = 2149253120u;
        // Zeroes the line index at -6046, the flag halfword at -6042 and the wait counter byte at
        // -6038.
        mem.WriteU16(c.At - 6046u, 0);
        c.At = 2149253120u;
        mem.WriteU16(c.At - 6042u, 0);
        c.At = 2149253120u;
        mem.WriteU8(c.At - 6038u, 0);
        c.At = 2149253120u;
        // The per-glyph delay byte at -6037 becomes 8. After every glyph, L31 of func_801A062C
        // copies this delay into the wait counter at -6038.
        mem.WriteU8(c.At - 6037u, (byte)c.V1);
        c.V0 = c.V0 + 20u;
        c.At = 2149253120u;
        mem.WriteU16(c.At - 6054u, (ushort)c.V0);
    }

    public static bool func_8019FDC4_rbo2(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo2", m)) { return true; }
        func_8019FDC4_rbo2_Body(c, m);
        return false;
    }

    /// <summary>
    /// Allocates the chain for the text box and fills its first eight nodes. A0 arrives as the
    /// script start address. It is kept in S1 and later stored at -6060, the pointer that the text
    /// stage of func_801A062C reads opcodes from. On success V0 is left at 1; on failure it is 0.
    /// </summary>
    private static void func_8019FDC4_rbo2_Body(CpuContext c, IMemory m)
    {
        ScriptMemory mem = new ScriptMemory(m, "rbo2", 2149247060u, true);
        // 32-byte frame: S1 at SP+20, RA at SP+24 and S0 at SP+16. L0 reloads all three.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        // The allocator is called through the word at 2147745792-14408 with A0 = 6 and A1 = 7, and
        // its V0 result is the chain index. The other allocation calls in this file use the same
        // word with different arguments.
        c.A0 = 6u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 7u;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.RA = 2149187052u;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 2149253120u;
        c.S0 = c.S0 - 6004u;
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so a
        // result of 65535 becomes -1 and matches V1.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295u;
        // The index goes to -6004, where L1 of func_801A062C later copies it into entity field
        // +100.
        if (c.V0 != c.V1)
        {
            mem.WriteU32(c.S0, c.V0);
        }
        else
        {
            // On failure -6004 first gets -1 and then 0, and V0 = 0 goes back to the caller
            // through L0.
            mem.WriteU32(c.S0, c.V0);
            mem.WriteU32(c.S0, 0u);
            c.V0 = 0u;
            goto L0;
        }
        // Success path: -6060 takes the script start, the run flag at -6000 is cleared, and -1 is
        // stored in both -6008 and -6012. Those two index slots are released later through the
        // word at 2147745792-14412, and only when they do not hold -1.
        c.At = 2149253120u;
        mem.WriteU32(c.At - 6060u, c.S1);
        c.At = 2149253120u;
        mem.WriteU16(c.At - 6000u, 0);
        c.At = 2149253120u;
        mem.WriteU32(c.At - 6008u, c.V1);
        c.At = 2149253120u;
        mem.WriteU32(c.At - 6012u, c.V1);
        c.RA = 2149187132u;
        // The cursor fields are reset here, before any node address is recorded.
        SoTN_rbo2.RBO2_CutsceneUnk1(c, m);
        // Node address = 2148007936+28652 + 52 * index. The shifts and adds produce 3n, 12n, 13n
        // and then 52n, so index 2 lies 104 bytes past the table start.
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = c.V1 << 1;
        uint tmp_0_0 = c.V0;
        uint tmp_0_1 = c.V1;
        c.V0 = tmp_0_0 + tmp_0_1;
        c.V0 = c.V0 << 2;
        uint tmp_1_0 = c.V0;
        uint tmp_1_1 = c.V1;
        c.V0 = tmp_1_0 + tmp_1_1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        uint tmp_2_0 = c.V0;
        uint tmp_2_1 = c.V1;
        c.V0 = tmp_2_0 + tmp_2_1;
        c.At = 2149253120u;
        // Walks the chain by each node's first word. The first six node addresses go to -6036,
        // -6032, -6028, -6024, -6020 and -6016, and each of those nodes gets 8 in its halfword at
        // +50. RBO2_CutsceneUnk4 and RBO2_ScaleCutsceneAvatar index the first five of these slots
        // by line number; the handlers use -6016 directly.
        mem.WriteU32(c.At - 6036u, c.V0);
        c.V1 = mem.ReadU32(c.V0);
        c.A2 = 8u;
        mem.WriteU16(c.V0 + 50u, (ushort)c.A2);
        c.At = 2149253120u;
        mem.WriteU32(c.At - 6032u, c.V1);
        c.V0 = mem.ReadU32(c.V1);
        mem.WriteU16(c.V1 + 50u, (ushort)c.A2);
        c.At = 2149253120u;
        mem.WriteU32(c.At - 6028u, c.V0);
        c.V1 = mem.ReadU32(c.V0);
        mem.WriteU16(c.V0 + 50u, (ushort)c.A2);
        c.At = 2149253120u;
        mem.WriteU32(c.At - 6024u, c.V1);
        c.A0 = mem.ReadU32(c.V1);
        mem.WriteU16(c.V1 + 50u, (ushort)c.A2);
        c.At = 2149253120u;
        mem.WriteU32(c.At - 6020u, c.A0);
        c.A1 = mem.ReadU32(c.A0);
        // V0 = 1 is not overwritten before the exit, so it is the success result the caller tests.
        c.V0 = 1u;
        mem.WriteU16(c.A0 + 50u, (ushort)c.A2);
        c.At = 2149253120u;
        mem.WriteU32(c.At - 6016u, c.A1);
        c.V1 = mem.ReadU32(c.A1);
        c.A0 = 4u;
        // The sixth node, the one stored at -6016, gets byte 4 at +7 and 8 at +50. The following
        // lines then set up the node after it, which V1 holds.
        mem.WriteU8(c.A1 + 7u, (byte)c.A0);
        c.A0 = 3u;
        mem.WriteU16(c.A1 + 50u, (ushort)c.A2);
        c.A1 = 255u;
        // Seventh node: byte 3 at +7; 255 in the bytes at +4, +16, +28 and +40; zero in +5/+6,
        // +17/+18, +29/+30 and +41/+42; halfword 4 at +8 and +32; 248 at +20 and +44; 509 at +38;
        // 8 at +50.
        mem.WriteU8(c.V1 + 7u, (byte)c.A0);
        c.A0 = 4u;
        mem.WriteU8(c.V1 + 40u, (byte)c.A1);
        mem.WriteU8(c.V1 + 28u, (byte)c.A1);
        mem.WriteU8(c.V1 + 16u, (byte)c.A1);
        mem.WriteU8(c.V1 + 4u, (byte)c.A1);
        mem.WriteU8(c.V1 + 41u, 0);
        mem.WriteU8(c.V1 + 29u, 0);
        mem.WriteU8(c.V1 + 17u, 0);
        mem.WriteU8(c.V1 + 5u, 0);
        mem.WriteU8(c.V1 + 42u, 0);
        mem.WriteU8(c.V1 + 30u, 0);
        mem.WriteU8(c.V1 + 18u, 0);
        mem.WriteU8(c.V1 + 6u, 0);
        mem.WriteU16(c.V1 + 32u, (ushort)c.A0);
        mem.WriteU16(c.V1 + 8u, (ushort)c.A0);
        c.A0 = 248u;
        mem.WriteU16(c.V1 + 44u, (ushort)c.A0);
        mem.WriteU16(c.V1 + 20u, (ushort)c.A0);
        c.A0 = 509u;
        mem.WriteU16(c.V1 + 38u, (ushort)c.A0);
        mem.WriteU16(c.V1 + 50u, (ushort)c.A2);
        // Eighth node, reached through the seventh node's link: byte 1 at +7, halfwords 3 at +8
        // and 47 at +10, byte 74 at +13, 255 in the bytes +4 to +6, 508 at +38 and 8 at +50.
        c.V1 = mem.ReadU32(c.V1);
        c.A0 = 1u;
        mem.WriteU8(c.V1 + 7u, (byte)c.A0);
        c.A0 = 3u;
        mem.WriteU16(c.V1 + 8u, (ushort)c.A0);
        c.A0 = 47u;
        mem.WriteU16(c.V1 + 10u, (ushort)c.A0);
        c.A0 = 74u;
        mem.WriteU8(c.V1 + 13u, (byte)c.A0);
        c.A0 = 508u;
        mem.WriteU8(c.V1 + 6u, (byte)c.A1);
        mem.WriteU8(c.V1 + 5u, (byte)c.A1);
        mem.WriteU8(c.V1 + 4u, (byte)c.A1);
        mem.WriteU16(c.V1 + 38u, (ushort)c.A0);
        mem.WriteU16(c.V1 + 50u, (ushort)c.A2);
    // Shared exit for both paths. It reloads S0, S1 and RA and releases the 32-byte frame.
    L0:
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    public static bool RBO2_CutsceneUnk3(CpuContext c, IMemory m)
    {
        // This wrapper passes false as a third argument to ScriptMemory.Enabled, as do the
        // wrappers of func_801A7B64 and RBO2_EntityMessageBox. The other wrappers use the
        // two-argument form.
        if (!ScriptMemory.Enabled("rbo2", m, false)) { return true; }
        RBO2_CutsceneUnk3_Body(c, m);
        return false;
    }

    private static void RBO2_CutsceneUnk3_Body(CpuContext c, IMemory m)
    {
        ScriptMemory mem = new ScriptMemory(m, "rbo2", 2149247060u, true);
        c.SP = c.SP - 32u;
        // The line index is sign-extended from 16 bits, so a halfword of 65535 counts as -1 and
        // gives 372.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.A0 << 1;
        uint tmp_0_0 = c.V0;
        uint tmp_0_1 = c.A0;
        c.V0 = tmp_0_0 + tmp_0_1;
        c.V0 = c.V0 << 2;
        // 12 * line is built as ((line * 2 + line) * 4), and then the fixed 384 is added.
        c.V0 = c.V0 + 384u;
        mem.WriteU16(c.SP + 18u, (ushort)c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.SP + 20u, (ushort)c.V0);
        c.V0 = 12u;
        c.A0 = c.SP + 16u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        // RA is saved in the same slot that the frame's other users save it in. The block at SP+16
        // is complete only after the last two halfword stores just below.
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU16(c.SP + 16u, 0);
        mem.WriteU16(c.SP + 22u, (ushort)c.V0);
        c.RA = 2149187540u;
        DialogueGlyphs.Clear(c, mem);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 32u;
    }

    public static bool RBO2_CutsceneUnk4(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo2", m)) { return true; }
        RBO2_CutsceneUnk4_Body(c, m);
        return false;
    }

    /// <summary>
    /// Prepares the node for the current text line. DialogueGlyphs.PrepareLine runs before any
    /// register is changed, and DialogueGlyphs.BeginLine runs last, after SP has been restored. In
    /// between, RBO2_CutsceneUnk3 clears the row for the line index at -6046, and that line's slot
    /// node is filled.
    /// </summary>
    private static void RBO2_CutsceneUnk4_Body(CpuContext c, IMemory m)
    {
        ScriptMemory mem = new ScriptMemory(m, "rbo2", 2149247060u, true);
        DialogueGlyphs.PrepareLine(c, mem);
        c.SP = c.SP - 24u;
        // 24-byte frame holding S0 at SP+16 and RA at SP+20. S0 stays on -6046 so that the line
        // index can be read again after the call.
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 2149253120u;
        c.S0 = c.S0 - 6046u;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.A0 = (uint)(short)mem.ReadU16(c.S0);
        c.RA = 2149187588u;
        SoTN_rbo2.RBO2_CutsceneUnk3(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S0);
        c.V0 = c.V0 << 2;
        uint tmp_0_0 = c.S0;
        uint tmp_0_1 = c.V0;
        c.V0 = tmp_0_0 + tmp_0_1;
        c.V1 = mem.ReadU32(c.V0 + 10u);
        c.V0 = 16u;
        // Node fields: +26 = 16; +14 = the halfword at -6040, which opcode L9 of func_801A062C
        // takes from a table; +12 = 0; +10 = the halfword at -6054; +8 = the halfword at -6056
        // plus 4.
        mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
        c.V0 = 2149253120u;
        c.V0 = mem.ReadU16(c.V0 - 6040u);
        mem.WriteU16(c.V1 + 14u, (ushort)c.V0);
        c.V0 = 2149253120u;
        c.V0 = mem.ReadU16(c.V0 - 6054u);
        mem.WriteU8(c.V1 + 12u, 0);
        mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
        c.V0 = 2149253120u;
        c.V0 = mem.ReadU16(c.V0 - 6056u);
        c.V0 = c.V0 + 4u;
        mem.WriteU16(c.V1 + 8u, (ushort)c.V0);
        c.A0 = (uint)(short)mem.ReadU16(c.S0);
        c.V0 = 192u;
        mem.WriteU8(c.V1 + 24u, (byte)c.V0);
        c.V0 = 12u;
        mem.WriteU8(c.V1 + 25u, (byte)c.V0);
        c.V0 = 511u;
        mem.WriteU16(c.V1 + 38u, (ushort)c.V0);
        // +38 = 511 and +50 = 0. Elsewhere +50 = 8 marks a node as unused, and L19 of
        // func_801A7B64 looks for that value when it needs a spare node.
        mem.WriteU16(c.V1 + 50u, 0);
        c.V0 = c.A0 << 1;
        uint tmp_1_0 = c.V0;
        uint tmp_1_1 = c.A0;
        c.V0 = tmp_1_0 + tmp_1_1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - 128u;
        mem.WriteU8(c.V1 + 13u, (byte)c.V0);
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        DialogueGlyphs.BeginLine(mem);
    }

    public static bool RBO2_DrawCutsceneActorName(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo2", m)) { return true; }
        RBO2_DrawCutsceneActorName_Body(c, m);
        return false;
    }

    /// <summary>
    /// Draws the name string chosen by A0, one chain node per glyph. The string address is the word
    /// at 2149056512+3080 + 4 * (A0 &amp; 65535). A first pass counts glyphs. The allocator at
    /// 2147745792-14408 is then called with A0 = 6 and the count in A1, and a second pass fills the
    /// nodes. If allocation fails, the caller's A1 (kept in S1) is passed to the routine at
    /// 2149207704 and nothing is drawn.
    /// </summary>
    private static void RBO2_DrawCutsceneActorName_Body(CpuContext c, IMemory m)
    {
        ScriptMemory mem = new ScriptMemory(m, "rbo2", 2149247060u, true);
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        // Only the low 16 bits of the name number are used, and each table entry is a 4-byte word.
        c.V0 = c.S0 & 65535u;
        c.V0 = c.V0 << 2;
        c.A1 = 0u;
        mem.WriteU32(c.SP + 24u, c.RA);
        c.At = 2149056512u;
        uint tmp_0_0 = c.At;
        uint tmp_0_1 = c.V0;
        c.At = tmp_0_0 + tmp_0_1;
        c.A2 = mem.ReadU32(c.At + 3080u);
        c.V0 = 255u;
        // Counting pass. A byte of 255 pairs with the byte after it, and 255 followed by 0 ends
        // the string. Each nonzero byte outside a pair adds one, and each pair whose second byte
        // is nonzero adds one. Plain zero bytes add nothing, so 65, 0, 66, 255, 0 counts 2.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.A2);
            if (c.V1 != c.V0)
            {
                c.A2 = c.A2 + 1u;
            }
            else
            {
                c.A2 = c.A2 + 1u;
                c.V1 = mem.ReadU8(c.A2);
                if (c.V1 == 0u)
                {
                    c.A2 = c.A2 + 1u;
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            if (c.V1 != 0u)
            {
                c.A1 = c.A1 + 1u;
            }
        }
        // The count is cut to 16 bits before it goes to the allocator as A1.
        c.A0 = 6u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = c.A1 & 65535u;
        c.RA = 2149187864u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        // -1 from the allocator means no chain. The failure path hands S1 to 2149207704 and skips
        // all drawing.
        if (c.A1 != c.V0)
        {
            c.V0 = c.A1 << 1;
        }
        else
        {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 2149187892u;
            Dispatcher.Call(c, m, 2149207704u);
            goto L0;
        }
        // The node address is computed the same way as in func_8019FDC4. The index is stored at
        // -6008, the slot that L11 of func_801A062C later releases and resets to -1.
        uint tmp_1_0 = c.V0;
        uint tmp_1_1 = c.A1;
        c.V0 = tmp_1_0 + tmp_1_1;
        c.V0 = c.V0 << 2;
        uint tmp_2_0 = c.V0;
        uint tmp_2_1 = c.A1;
        c.V0 = tmp_2_0 + tmp_2_1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        uint tmp_3_0 = c.V0;
        uint tmp_3_1 = c.V1;
        c.A0 = tmp_3_0 + tmp_3_1;
        c.V1 = 2149253120u;
        c.V1 = c.V1 - 6008u;
        c.V0 = c.S0 & 65535u;
        c.V0 = c.V0 << 2;
        mem.WriteU32(c.V1, c.A1);
        c.At = 2149056512u;
        uint tmp_4_0 = c.At;
        uint tmp_4_1 = c.V0;
        c.At = tmp_4_0 + tmp_4_1;
        // The string address is fetched again because the counting pass moved A2 to the end.
        c.A2 = mem.ReadU32(c.At + 3080u);
        if (c.A0 == 0u)
        {
            c.A3 = 56u;
        }
        else
        {
            // A3 is the value written to each node's +8. It starts at 56 and grows as bytes are
            // consumed. T0 = -6008 - 44 = -6052, the halfword that supplies +10.
            c.A3 = 56u;
            // These constants are written unchanged into every glyph node: 6 at +7, 30 at +26, 406
            // at +14, 511 at +38 and 8 at +24, +25 and +50.
            c.T4 = 6u;
            c.T3 = 30u;
            c.T2 = 406u;
            c.T1 = 511u;
            c.A1 = 8u;
            c.T0 = c.V1 - 44u;
            do
            {
                Interrupts.Poll(c, m);
                // A zero byte adds 4 to the position and moves to the next byte without using a
                // node. The do-while ends only when a node's link is zero, so the length of the
                // node chain, not the string, decides when drawing stops.
                c.V1 = mem.ReadU8(c.A2);
                if (c.V1 != 0u)
                {
                    c.A2 = c.A2 + 1u;
                }
                else
                {
                    c.A2 = c.A2 + 1u;
                    c.A3 = c.A3 + 4u;
                    continue;
                }
                // Each nonzero byte b fills one node: +12 = (b & 15) * 8 and +13 = (b & 240) / 2.
                // Byte 53 gives 40 and 24.
                c.V0 = c.V1 & 15u;
                c.V0 = c.V0 << 3;
                mem.WriteU8(c.A0 + 12u, (byte)c.V0);
                c.V0 = c.V1 & 240u;
                c.V0 = c.V0 >> 1;
                mem.WriteU8(c.A0 + 7u, (byte)c.T4);
                mem.WriteU16(c.A0 + 26u, (ushort)c.T3);
                mem.WriteU16(c.A0 + 14u, (ushort)c.T2);
                mem.WriteU8(c.A0 + 13u, (byte)c.V0);
                mem.WriteU8(c.A0 + 25u, (byte)c.A1);
                mem.WriteU8(c.A0 + 24u, (byte)c.A1);
                mem.WriteU16(c.A0 + 38u, (ushort)c.T1);
                mem.WriteU16(c.A0 + 50u, (ushort)c.A1);
                // +8 takes the running position, and then the position grows by 8. Starting at 56,
                // the glyphs sit at 56, 64, 72 and so on, and a zero byte in between shifts the
                // rest by 4.
                mem.WriteU16(c.A0 + 8u, (ushort)c.A3);
                // +10 = the halfword at -6052 plus 6, the same for every glyph of the name.
                c.V0 = mem.ReadU16(c.T0);
                c.A3 = c.A3 + 8u;
                c.V0 = c.V0 + 6u;
                mem.WriteU16(c.A0 + 10u, (ushort)c.V0);
                // The next node comes from the current node's link, and the loop condition tests
                // it for zero.
                c.A0 = mem.ReadU32(c.A0);
            }
            while (c.A0 != 0u);
        }
    L0:
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    public static bool func_801A0220(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo2", m)) { return true; }
        func_801A0220_Body(c, m);
        return false;
    }

    /// <summary>
    /// Starts the timed command stream that RBO2_CutsceneRun steps. The pointer at -5996 becomes A0
    /// + 1048576, the tick counter at -5998 is zeroed, and the run flag at -6000 becomes 1. Opcode
    /// L19 of func_801A062C passes a value built from four nibbles; 4660 gives 1053236.
    /// </summary>
    private static void func_801A0220_Body(CpuContext c, IMemory m)
    {
        ScriptMemory mem = new ScriptMemory(m, "rbo2", 2149247060u, true);
        c.V0 = 1048576u;
        uint tmp_0_0 = c.A0;
        uint tmp_0_1 = c.V0;
        c.A0 = tmp_0_0 + tmp_0_1;
        c.V0 = 1u;
        c.At = 2149253120u;
        mem.WriteU32(c.At - 5996u, c.A0);
        c.At = 2149253120u;
        mem.WriteU16(c.At - 5998u, 0);
        c.At = 2149253120u;
        mem.WriteU16(c.At - 6000u, (ushort)c.V0);
    }

    public static bool RBO2_CutsceneRun(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo2", m)) { return true; }
        RBO2_CutsceneRun_Body(c, m);
        return false;
    }

    /// <summary>
    /// Advances the timed stream by one tick per call. Each command is a big-endian 16-bit time, an
    /// opcode byte and a byte operand; opcode 0 reads five more bytes. Every command whose time is
    /// at or below the tick counter runs in one call. The first command with a later time is left
    /// in place for a later call.
    /// </summary>
    private static void RBO2_CutsceneRun_Body(CpuContext c, IMemory m)
    {
        ScriptMemory mem = new ScriptMemory(m, "rbo2", 2149247060u, true);
        // 32-byte frame: RA at SP+28, S2 at SP+24, S1 at SP+20 and S0 at SP+16. L6 reloads them.
        c.SP = c.SP - 32u;
        c.A0 = 2149253120u;
        c.A0 = c.A0 - 5998u;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        // The counter at -5998 is incremented and read back. Once it reaches 65535 (65534 <
        // counter), the run flag at -6000 is cleared and the routine returns, so the stream stops
        // before the halfword could wrap to 0.
        c.V0 = mem.ReadU16(c.A0);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.A0, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.A0);
        c.V0 = 65534u;
        uint tmp_0_0 = c.V0;
        uint tmp_0_1 = c.V1;
        c.V0 = (uint)(tmp_0_0 < tmp_0_1 ? 1 : 0);
        // S1 = -5996, the stream pointer that sits right after the counter. The loop keeps S2 = 1
        // for opcode tests and for building bit masks.
        if (c.V0 == 0u)
        {
            c.S1 = c.A0 + 2u;
            goto L2;
        }
        c.S1 = c.A0 + 2u;
        c.At = 2149253120u;
        mem.WriteU16(c.At - 6000u, 0);
        goto L6;
    // Command not yet due: the stream pointer goes back to the command start saved in A1, and the
    // routine returns. The same command is tested again on the next call.
    L0:
        Interrupts.Poll(c, m);
        mem.WriteU32(c.S1, c.A1);
        goto L6;
    // Opcode 2 whose flag bit is clear: the stream pointer is set to A2, two bytes past the
    // command start, and the routine returns without running later commands.
    L1:
        Interrupts.Poll(c, m);
        mem.WriteU32(c.S1, c.A2);
        goto L6;
    // Command loop. S2 = 1 serves as the opcode-1 value and as the bit for the set and clear masks
    // below.
    L2:
        c.S2 = 1u;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Reads one command. A1 = its address and V1 = the tick counter in the halfword just
            // below the pointer. Time = byte0 * 256 | byte1, so bytes 1 and 44 give 300. The
            // pointer is advanced as bytes are read, but A1 keeps the start for a rewind.
            c.A1 = mem.ReadU32(c.S1);
            c.V1 = mem.ReadU16(c.S1 - 2u);
            c.V0 = c.A1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.A1);
            c.A2 = c.A1 + 2u;
            mem.WriteU32(c.S1, c.A2);
            c.V0 = mem.ReadU8(c.A1 + 1u);
            c.A0 = c.A0 << 8;
            uint tmp_1_0 = c.V0;
            uint tmp_1_1 = c.A0;
            c.V0 = tmp_1_0 | tmp_1_1;
            uint tmp_2_0 = c.V1;
            uint tmp_2_1 = c.V0;
            // Unsigned compare: a counter below the time means the command is not due yet.
            c.V1 = (uint)(tmp_2_0 < tmp_2_1 ? 1 : 0);
            if (c.V1 != 0u)
            {
                c.V0 = c.A1 + 3u;
                goto L0;
            }
            c.V0 = c.A1 + 3u;
            mem.WriteU32(c.S1, c.V0);
            // Dispatch on byte 2. Opcode 1 continues below this block, 0 goes to L3, 2 goes to L4
            // and 3 goes to L5. Any other value continues the loop with the pointer three bytes
            // past the command start.
            c.V1 = mem.ReadU8(c.A1 + 2u);
            if (c.V1 == c.S2)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = c.A1 + 4u;
                        goto L3;
                    }
                    c.V0 = c.A1 + 4u;
                    continue;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L4;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.A1 + 4u;
                    goto L5;
                }
                c.V0 = c.A1 + 4u;
                continue;
            // Opcode 0. Operand byte 3 selects a 188-byte record at 2147942400+25304. The steps
            // give 3n, 48n, 47n and then 188n, so record 2 starts 376 bytes in. The routine at
            // 2149207704 is called on the record, and then five more stream bytes fill it.
            L3:
                mem.WriteU32(c.S1, c.V0);
                c.V1 = mem.ReadU8(c.A1 + 3u);
                c.V0 = c.V1 << 1;
                uint tmp_3_0 = c.V0;
                uint tmp_3_1 = c.V1;
                c.V0 = tmp_3_0 + tmp_3_1;
                c.V0 = c.V0 << 4;
                uint tmp_4_0 = c.V0;
                uint tmp_4_1 = c.V1;
                c.V0 = tmp_4_0 - tmp_4_1;
                c.V0 = c.V0 << 2;
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 25304u;
                uint tmp_5_0 = c.V0;
                uint tmp_5_1 = c.V1;
                c.S0 = tmp_5_0 + tmp_5_1;
                c.A0 = c.S0;
                c.RA = 2149188448u;
                Dispatcher.Call(c, m, 2149207704u);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                // +38 takes the next stream byte, and +40 takes the word from the table at
                // 2149056512+916 indexed by that byte times 4.
                c.V0 = mem.ReadU8(c.V1);
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 38u);
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                uint tmp_6_0 = c.At;
                uint tmp_6_1 = c.V0;
                c.At = tmp_6_0 + tmp_6_1;
                c.V0 = mem.ReadU32(c.At + 916u);
                mem.WriteU32(c.S0 + 40u, c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                // +2 and +6 are each built from two stream bytes as first * 16 | second, so bytes
                // 3 and 2 give 50. The pointer ends nine bytes past the command start.
                c.V0 = mem.ReadU8(c.V1);
                c.V0 = c.V0 << 4;
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1);
                c.V1 = mem.ReadU16(c.S0 + 2u);
                uint tmp_7_0 = c.V0;
                uint tmp_7_1 = c.V1;
                c.V0 = tmp_7_0 | tmp_7_1;
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1);
                c.V0 = c.V0 << 4;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1);
                c.V1 = mem.ReadU16(c.S0 + 6u);
                uint tmp_8_0 = c.V0;
                uint tmp_8_1 = c.V1;
                c.V0 = tmp_8_0 | tmp_8_1;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                // +2 and +6 are then reduced by the halfwords at 2147942400+12430 and +12434.
                c.V0 = mem.ReadU16(c.S0 + 2u);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 12430u);
                uint tmp_9_0 = c.V0;
                uint tmp_9_1 = c.V1;
                c.V0 = tmp_9_0 - tmp_9_1;
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 12434u);
                uint tmp_10_0 = c.V0;
                uint tmp_10_1 = c.V1;
                c.V0 = tmp_10_0 - tmp_10_1;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                continue;
            }
            // Opcode 1: the record address is computed from byte 3 in the same way, and only the
            // routine at 2149207704 is called on it. The pointer ends four bytes past the command
            // start.
            c.V0 = c.A1 + 4u;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.A1 + 3u);
            c.A0 = c.V0 << 1;
            uint tmp_11_0 = c.A0;
            uint tmp_11_1 = c.V0;
            c.A0 = tmp_11_0 + tmp_11_1;
            c.A0 = c.A0 << 4;
            uint tmp_12_0 = c.A0;
            uint tmp_12_1 = c.V0;
            c.A0 = tmp_12_0 - tmp_12_1;
            c.A0 = c.A0 << 2;
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 25304u;
            uint tmp_13_0 = c.A0;
            uint tmp_13_1 = c.V0;
            c.A0 = tmp_13_0 + tmp_13_1;
            c.RA = 2149188748u;
            Dispatcher.Call(c, m, 2149207704u);
            continue;
        // Opcode 2 tests bit n of the flag word at -5888, where n is byte 3 and the shift takes it
        // modulo 32. If the bit is set, it is cleared and the loop goes on. If it is clear, the
        // routine leaves through L1.
        L4:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 5996u);
            c.V1 = 2149253120u;
            c.V1 = mem.ReadU32(c.V1 - 5888u);
            c.V0 = mem.ReadU8(c.V0);
            uint tmp_14_0 = c.V0;
            uint tmp_14_1 = c.V1;
            c.V0 = tmp_14_1 >> ((int)tmp_14_0 & 31);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A1 + 4u;
                goto L1;
            }
            c.V0 = c.A1 + 4u;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.A1 + 3u);
            uint tmp_15_0 = c.V0;
            uint tmp_15_1 = c.S2;
            // The mask is 1 << n, inverted by the NOR with zero. ANDing it with the flags clears
            // only that bit; n = 3 clears the value 8.
            c.V0 = tmp_15_1 << ((int)tmp_15_0 & 31);
            uint tmp_16_0 = 0u;
            uint tmp_16_1 = c.V0;
            c.V0 = ~(tmp_16_0 | tmp_16_1);
            uint tmp_17_0 = c.V0;
            uint tmp_17_1 = c.V1;
            c.V0 = tmp_17_0 & tmp_17_1;
            c.At = 2149253120u;
            mem.WriteU32(c.At - 5888u, c.V0);
            continue;
        // Opcode 3 sets bit n of -5888 from operand n and continues; n = 5 adds 32 to the word.
        L5:
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.A1 + 3u);
            c.V1 = 2149253120u;
            c.V1 = mem.ReadU32(c.V1 - 5888u);
            uint tmp_18_0 = c.V0;
            uint tmp_18_1 = c.S2;
            c.V0 = tmp_18_1 << ((int)tmp_18_0 & 31);
            uint tmp_19_0 = c.V0;
            uint tmp_19_1 = c.V1;
            c.V0 = tmp_19_0 | tmp_19_1;
            c.At = 2149253120u;
            mem.WriteU32(c.At - 5888u, c.V0);
        }
    // Single exit, reached from the counter-overflow path. The not-due and wait paths return
    // through L0 and L1.
    L6:
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    public static bool RBO2_ScaleCutsceneAvatar(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo2", m)) { return true; }
        RBO2_ScaleCutsceneAvatar_Body(c, m);
        return false;
    }

    /// <summary>
    /// Applies one step of the A0-sized change to the node of the selected line and moves the other
    /// four line nodes by A0. It always bumps -6044 on the way out.
    /// </summary>
    private static void RBO2_ScaleCutsceneAvatar_Body(CpuContext c, IMemory m)
    {
        ScriptMemory mem = new ScriptMemory(m, "rbo2", 2149247060u, true);
        c.V0 = 2149253120u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 - 6046u);
        // A3 = the line index at -6046 plus (mem.LineCount - DialogueGlyphs.VisibleLines(mem)). It
        // is then reduced into 0..4.
        c.A3 = c.V0 + (uint)(mem.LineCount - DialogueGlyphs.VisibleLines(mem));
        // Modulo-5 loop for non-negative values: 7 becomes 2, 12 becomes 2, and values below 5 are
        // kept. The trailing subtraction and addition of 5 cancel each other.
        c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A3 = c.A3 - 5u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    break;
                }
                c.A3 = c.A3 - 5u;
            }
            c.A3 = c.A3 - 5u;
            c.A3 = c.A3 + 5u;
        }
        // Reads the halfword at +46 of the record whose address is stored at 2147942400-15432.
        // Only while that halfword is zero does the selected node change.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.V0 = mem.ReadU16(c.V0 + 46u);
        if (c.V0 != 0u)
        {
            c.V1 = 0u;
        }
        else
        {
            c.V1 = 0u;
            // The selected slot is -6036 + 4*A3. Its byte at +25 drops by A0 and its byte at +13
            // rises by A0.
            c.V0 = c.A3 << 2;
            c.At = 2149253120u;
            uint tmp_0_0 = c.At;
            uint tmp_0_1 = c.V0;
            c.At = tmp_0_0 + tmp_0_1;
            c.A1 = mem.ReadU32(c.At - 6036u);
            c.V0 = mem.ReadU8(c.A1 + 25u);
            uint tmp_1_0 = c.V0;
            uint tmp_1_1 = c.A0;
            c.V0 = tmp_1_0 - tmp_1_1;
            mem.WriteU8(c.A1 + 25u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.A1 + 13u);
            c.V1 = mem.ReadU8(c.A1 + 25u);
            uint tmp_2_0 = c.A0;
            uint tmp_2_1 = c.V0;
            c.V0 = tmp_2_0 + tmp_2_1;
            // When +25 reaches 0, the halfword at +46 of that record is incremented, which stops
            // this branch on later calls, and the node gets 8 at +50. With A0 = 2 and +25 starting
            // at 12, this happens on the sixth call.
            if (c.V1 != 0u)
            {
                mem.WriteU8(c.A1 + 13u, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 - 15432u);
                c.V1 = mem.ReadU16(c.V0 + 46u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.V0 + 46u, (ushort)c.V1);
                c.V0 = 8u;
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
            }
            c.V1 = 0u;
        }
        // Every other slot among the five from -6036 to -6020 has its halfword at +10 reduced by
        // the low byte of A0. The loop runs V1 = 0 to 4 and skips V1 = A3.
        c.A0 = c.A0 & 255u;
        c.A2 = 2149253120u;
        c.A2 = c.A2 - 6036u;
        while (true)
        {
            Interrupts.Poll(c, m);
            if (c.V1 != c.A3)
            {
                c.A1 = mem.ReadU32(c.A2);
                c.V0 = mem.ReadU16(c.A1 + 10u);
                uint tmp_3_0 = c.V0;
                uint tmp_3_1 = c.A0;
                c.V0 = tmp_3_0 - tmp_3_1;
                mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
            }
            c.V1 = c.V1 + 1u;
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.A2 = c.A2 + 4u;
        }
        c.A2 = c.A2 + 4u;
        c.V1 = 2149253120u;
        c.V1 = c.V1 - 6044u;
        // -6044 is incremented on every call, whichever branch ran. L32 of func_801A062C compares
        // it against 6.
        c.V0 = mem.ReadU16(c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.V1, (ushort)c.V0);
    }

    public static bool func_801A062C(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo2", m)) { return true; }
        func_801A062C_Body(c, m);
        return false;
    }

    /// <summary>
    /// Per-call update of the text entity in A0, kept in S2. +44 holds the state and +46 the
    /// substate. Before the state switch, some global tests may set the -6064 flag. While that flag
    /// is set, most text opcodes skip their waits and drawing and return straight to L3. States 0
    /// to 7 jump through a table, and states 8 and above do nothing.
    /// </summary>
    private static void func_801A062C_Body(CpuContext c, IMemory m)
    {
        ScriptMemory mem = new ScriptMemory(m, "rbo2", 2149247060u, true);
        // 72-byte frame: RA at SP+68, S4 at SP+64 down to S0 at SP+48. L49 reloads them.
        c.SP = c.SP - 72u;
        mem.WriteU32(c.SP + 56u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 68u, c.RA);
        mem.WriteU32(c.SP + 64u, c.S4);
        mem.WriteU32(c.SP + 60u, c.S3);
        mem.WriteU32(c.SP + 52u, c.S1);
        mem.WriteU32(c.SP + 48u, c.S0);
        // The -6064 path is taken only when all of these hold: the state is nonzero, -5884 is
        // nonzero, -6064 is still zero, bit 262144 of the word at 2147745792-13564 or the word at
        // 2147745792-16928 is nonzero, and bit 2048 of the halfword at 2148073472+29844 is set.
        c.V0 = mem.ReadU16(c.S2 + 44u);
        if (c.V0 != 0u)
        {
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 5884u);
            if (c.V0 != 0u)
            {
                c.V0 = 2149253120u;
                c.V0 = mem.ReadU32(c.V0 - 6064u);
                if (c.V0 != 0u)
                {
                    c.V1 = 262144u;
                }
                else
                {
                    c.V1 = 262144u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 13564u);
                    uint tmp_0_0 = c.V0;
                    uint tmp_0_1 = c.V1;
                    c.V0 = tmp_0_0 & tmp_0_1;
                    // When bit 262144 is clear, the word at 2147745792-16928 is tested instead. If
                    // both are zero, the path is skipped.
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 16928u);
                        if (c.V0 == 0u)
                        {
                            goto L0;
                        }
                    }
                    c.V0 = 2148073472u;
                    c.V0 = mem.ReadU16(c.V0 + 29844u);
                    c.V0 = c.V0 & 2048u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        // Entering the -6064 path: -6064 becomes 1, the chain indexed by entity
                        // +100 is released through the routine at 2147745792-14412, and bit
                        // 8388608 of +52 is toggled.
                        c.S0 = 2147745792u;
                        c.S0 = c.S0 - 14412u;
                        c.A0 = mem.ReadU32(c.S2 + 100u);
                        c.V1 = mem.ReadU32(c.S0);
                        c.At = 2149253120u;
                        mem.WriteU32(c.At - 6064u, c.V0);
                        c.S1 = 4294967295u;
                        c.RA = 2149189352u;
                        Dispatcher.Call(c, m, c.V1);
                        c.V0 = mem.ReadU32(c.S2 + 52u);
                        c.V1 = 8388608u;
                        uint tmp_1_0 = c.V0;
                        uint tmp_1_1 = c.V1;
                        c.V0 = tmp_1_0 ^ tmp_1_1;
                        mem.WriteU32(c.S2 + 52u, c.V0);
                        c.A0 = 2149253120u;
                        // The chains in -6008 and -6012 are released through the same routine,
                        // each only when it does not hold -1.
                        c.A0 = mem.ReadU32(c.A0 - 6008u);
                        if (c.A0 != c.S1)
                        {
                            c.V0 = mem.ReadU32(c.S0);
                            c.RA = 2149189404u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        c.A0 = 2149253120u;
                        c.A0 = mem.ReadU32(c.A0 - 6012u);
                        if (c.A0 != c.S1)
                        {
                            c.V0 = mem.ReadU32(c.S0);
                            c.RA = 2149189440u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        // The routine at 2147745792-14372 is called with A0 = 10. The entity then
                        // returns to state 1 with substate 0.
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                        c.A0 = 10u;
                        c.RA = 2149189460u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 1u;
                        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        mem.WriteU16(c.S2 + 46u, 0);
                    }
                }
            }
        // RBO2_CutsceneRun runs only while the state is nonzero and the run flag at -6000 is set.
        // func_801A0220 sets that flag and opcode L25 clears it.
        L0:
            c.V0 = mem.ReadU16(c.S2 + 44u);
            if (c.V0 != 0u)
            {
                c.V0 = 2149253120u;
                c.V0 = mem.ReadU16(c.V0 - 6000u);
                if (c.V0 != 0u)
                {
                    c.RA = 2149189516u;
                    SoTN_rbo2.RBO2_CutsceneRun(c, m);
                }
            }
        }
        // The state is read again, because the -6064 path may have changed it.
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            uint tmp_2_0 = c.At;
            uint tmp_2_1 = c.V0;
            c.At = tmp_2_0 + tmp_2_1;
            c.V0 = mem.ReadU32(c.At - 20964u);
            // The handler address is read from 2149187584-20964 + 4*state and matched against the
            // handler addresses known here. An address with no local label goes to
            // Dispatcher.Call, and the method returns from there.
            uint switch_val_0 = c.V0;
            if (switch_val_0 <= 2149191348u)
            {
                if (switch_val_0 <= 2149190500u)
                {
                    if (switch_val_0 <= 2149189860u)
                    {
                        if (switch_val_0 <= 2149189728u)
                        {
                            if (switch_val_0 == 2149189560u)
                            {
                                goto L1;
                            }
                            if (switch_val_0 == 2149189728u)
                            {
                                goto L2;
                            }
                        }
                        else
                        {
                            if (switch_val_0 == 2149189748u)
                            {
                                goto L3;
                            }
                            if (switch_val_0 == 2149189848u)
                            {
                                goto L4;
                            }
                            if (switch_val_0 == 2149189860u)
                            {
                                goto L5;
                            }
                        }
                    }
                    else if (switch_val_0 <= 2149190076u)
                    {
                        if (switch_val_0 == 2149190032u)
                        {
                            goto L6;
                        }
                        if (switch_val_0 == 2149190076u)
                        {
                            goto L7;
                        }
                    }
                    else
                    {
                        if (switch_val_0 == 2149190124u)
                        {
                            goto L8;
                        }
                        if (switch_val_0 == 2149190188u)
                        {
                            goto L9;
                        }
                        if (switch_val_0 == 2149190500u)
                        {
                            goto L11;
                        }
                    }
                }
                else if (switch_val_0 <= 2149190904u)
                {
                    if (switch_val_0 <= 2149190768u)
                    {
                        if (switch_val_0 == 2149190620u)
                        {
                            goto L12;
                        }
                        if (switch_val_0 == 2149190768u)
                        {
                            goto L13;
                        }
                    }
                    else
                    {
                        if (switch_val_0 == 2149190808u)
                        {
                            goto L14;
                        }
                        if (switch_val_0 == 2149190848u)
                        {
                            goto L16;
                        }
                        if (switch_val_0 == 2149190904u)
                        {
                            goto L17;
                        }
                    }
                }
                else if (switch_val_0 <= 2149191068u)
                {
                    if (switch_val_0 == 2149190976u)
                    {
                        goto L19;
                    }
                    if (switch_val_0 == 2149191068u)
                    {
                        goto L20;
                    }
                }
                else
                {
                    if (switch_val_0 == 2149191176u)
                    {
                        goto L21;
                    }
                    if (switch_val_0 == 2149191272u)
                    {
                        goto L23;
                    }
                    if (switch_val_0 == 2149191348u)
                    {
                        goto L24;
                    }
                }
            }
            else if (switch_val_0 <= 2149192420u)
            {
                if (switch_val_0 <= 2149191700u)
                {
                    if (switch_val_0 <= 2149191416u)
                    {
                        if (switch_val_0 == 2149191400u)
                        {
                            goto L25;
                        }
                        if (switch_val_0 == 2149191416u)
                        {
                            goto L26;
                        }
                    }
                    else
                    {
                        if (switch_val_0 == 2149191608u)
                        {
                            goto L27;
                        }
                        if (switch_val_0 == 2149191668u)
                        {
                            goto L28;
                        }
                        if (switch_val_0 == 2149191700u)
                        {
                            goto L29;
                        }
                    }
                }
                else if (switch_val_0 <= 2149192020u)
                {
                    if (switch_val_0 == 2149191760u)
                    {
                        goto L30;
                    }
                    if (switch_val_0 == 2149192020u)
                    {
                        goto L32;
                    }
                }
                else
                {
                    if (switch_val_0 == 2149192072u)
                    {
                        goto L33;
                    }
                    if (switch_val_0 == 2149192268u)
                    {
                        goto L34;
                    }
                    if (switch_val_0 == 2149192420u)
                    {
                        goto L35;
                    }
                }
            }
            else if (switch_val_0 <= 2149193784u)
            {
                if (switch_val_0 <= 2149193388u)
                {
                    if (switch_val_0 == 2149193172u)
                    {
                        goto L44;
                    }
                    if (switch_val_0 == 2149193388u)
                    {
                        goto L48;
                    }
                }
                else
                {
                    if (switch_val_0 == 2149193440u)
                    {
                        goto L49;
                    }
                    if (switch_val_0 == 2149193760u)
                    {
                        goto L50;
                    }
                    if (switch_val_0 == 2149193784u)
                    {
                        goto L51;
                    }
                }
            }
            else if (switch_val_0 <= 2149194036u)
            {
                if (switch_val_0 == 2149193912u)
                {
                    goto L52;
                }
                if (switch_val_0 == 2149194036u)
                {
                    goto L54;
                }
            }
            else
            {
                if (switch_val_0 == 2149194160u)
                {
                    goto L56;
                }
                if (switch_val_0 == 2149194264u)
                {
                    goto L59;
                }
                if (switch_val_0 == 2149194304u)
                {
                    goto L61;
                }
            }
            // Reached only for a table entry that matches none of the labels.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Start handler. If the byte at 2147745792-16696, the word at 2147745792-13920 or the word
        // at 2148073472+30996 is nonzero, L37 passes the entity to the routine at 2149207704.
        L1:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU8(c.V0 - 16696u);
            if (c.V0 != 0u)
            {
                goto L37;
            }
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 13920u);
            if (c.V0 != 0u)
            {
                goto L37;
            }
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU32(c.V0 + 30996u);
            if (c.V0 != 0u)
            {
                goto L37;
            }
            // Calls the routine at 2149187012 with A0 = 2149056512+6264. When the low byte of its
            // result is 0, the handler returns with the state unchanged and tries again on the
            // next call.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6264u;
            c.RA = 2149189636u;
            Dispatcher.Call(c, m, 2149187012u);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u)
            {
                c.A0 = 8388608u;
                goto L49;
            }
            // Success: the word at 2147745792-14588 becomes 1, and the flags -5888, -5884 and
            // -6064 are cleared. +52 gains bits 8388608 and 8192, and the state advances by one.
            c.A0 = 8388608u;
            c.V1 = mem.ReadU32(c.S2 + 52u);
            c.V0 = 1u;
            c.At = 2147745792u;
            mem.WriteU32(c.At - 14588u, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.A0 = c.A0 | 8192u;
            c.At = 2149253120u;
            mem.WriteU32(c.At - 5888u, 0u);
            c.At = 2149253120u;
            mem.WriteU32(c.At - 5884u, 0u);
            c.At = 2149253120u;
            mem.WriteU32(c.At - 6064u, 0u);
            uint tmp_3_0 = c.V1;
            uint tmp_3_1 = c.A0;
            c.V1 = tmp_3_0 | tmp_3_1;
            mem.WriteU32(c.S2 + 52u, c.V1);
            c.V1 = 2149253120u;
            // +100 takes the chain index from -6004, so the -6064 path can later release that
            // chain through +100.
            c.V1 = mem.ReadU32(c.V1 - 6004u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            mem.WriteU32(c.S2 + 100u, c.V1);
            goto L49;
        // Text-stage setup: S4 = -6038 (wait counter byte), S1 = -6060 (script pointer), S0 =
        // -6050 and S3 = -6056. Handlers reach neighbouring fields through these registers; for
        // example, S0+4 is -6046 and S3+16 is -6040.
        L2:
            c.S4 = 2149253120u;
            c.S4 = c.S4 - 6038u;
            c.S1 = c.S4 - 22u;
            c.S0 = c.S4 - 12u;
            c.S3 = c.S4 - 18u;
        // Interpreter loop head. While the wait byte at -6038 is nonzero and -6064 is clear, L46
        // counts the wait down and returns, which paces the text.
        L3:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S4);
            if (c.V0 != 0u)
            {
                c.V0 = 2149253120u;
                c.V0 = mem.ReadU32(c.V0 - 6064u);
                if (c.V0 == 0u)
                {
                    goto L46;
                }
            }
            // One opcode byte is read and the pointer advanced. Values of 25 and above are glyphs
            // handled at L31.
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = c.V0 + 1u;
            mem.WriteU32(c.S1, c.V1);
            c.A2 = mem.ReadU8(c.V0);
            c.V1 = c.A2 & 65535u;
            c.V0 = (uint)(c.V1 < 25u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L31;
            }
            c.V0 = c.V1 << 2;
            // Opcodes 0 to 24 jump through the table at 2149187584-20932. Most handlers end with
            // goto L3 to read the next opcode in the same call; the others return through L49.
            c.At = 2149187584u;
            uint tmp_4_0 = c.At;
            uint tmp_4_1 = c.V0;
            c.At = tmp_4_0 + tmp_4_1;
            c.V0 = mem.ReadU32(c.At - 20932u);
            switch_val_0 = c.V0;
            if (switch_val_0 <= 2149191176u)
            {
                if (switch_val_0 <= 2149190500u)
                {
                    if (switch_val_0 <= 2149190032u)
                    {
                        if (switch_val_0 <= 2149189848u)
                        {
                            if (switch_val_0 == 2149189748u)
                            {
                                goto L3;
                            }
                            if (switch_val_0 == 2149189848u)
                            {
                                goto L4;
                            }
                        }
                        else
                        {
                            if (switch_val_0 == 2149189860u)
                            {
                                goto L5;
                            }
                            if (switch_val_0 == 2149190032u)
                            {
                                goto L6;
                            }
                        }
                    }
                    else if (switch_val_0 <= 2149190124u)
                    {
                        if (switch_val_0 == 2149190076u)
                        {
                            goto L7;
                        }
                        if (switch_val_0 == 2149190124u)
                        {
                            goto L8;
                        }
                    }
                    else
                    {
                        if (switch_val_0 == 2149190188u)
                        {
                            goto L9;
                        }
                        if (switch_val_0 == 2149190500u)
                        {
                            goto L11;
                        }
                    }
                }
                else if (switch_val_0 <= 2149190848u)
                {
                    if (switch_val_0 <= 2149190768u)
                    {
                        if (switch_val_0 == 2149190620u)
                        {
                            goto L12;
                        }
                        if (switch_val_0 == 2149190768u)
                        {
                            goto L13;
                        }
                    }
                    else
                    {
                        if (switch_val_0 == 2149190808u)
                        {
                            goto L14;
                        }
                        if (switch_val_0 == 2149190848u)
                        {
                            goto L16;
                        }
                    }
                }
                else if (switch_val_0 <= 2149190976u)
                {
                    if (switch_val_0 == 2149190904u)
                    {
                        goto L17;
                    }
                    if (switch_val_0 == 2149190976u)
                    {
                        goto L19;
                    }
                }
                else
                {
                    if (switch_val_0 == 2149191068u)
                    {
                        goto L20;
                    }
                    if (switch_val_0 == 2149191176u)
                    {
                        goto L21;
                    }
                }
            }
            else if (switch_val_0 <= 2149191760u)
            {
                if (switch_val_0 <= 2149191416u)
                {
                    if (switch_val_0 <= 2149191348u)
                    {
                        if (switch_val_0 == 2149191272u)
                        {
                            goto L23;
                        }
                        if (switch_val_0 == 2149191348u)
                        {
                            goto L24;
                        }
                    }
                    else
                    {
                        if (switch_val_0 == 2149191400u)
                        {
                            goto L25;
                        }
                        if (switch_val_0 == 2149191416u)
                        {
                            goto L26;
                        }
                    }
                }
                else if (switch_val_0 <= 2149191668u)
                {
                    if (switch_val_0 == 2149191608u)
                    {
                        goto L27;
                    }
                    if (switch_val_0 == 2149191668u)
                    {
                        goto L28;
                    }
                }
                else
                {
                    if (switch_val_0 == 2149191700u)
                    {
                        goto L29;
                    }
                    if (switch_val_0 == 2149191760u)
                    {
                        goto L30;
                    }
                }
            }
            else if (switch_val_0 <= 2149193912u)
            {
                if (switch_val_0 <= 2149193760u)
                {
                    if (switch_val_0 == 2149193440u)
                    {
                        goto L49;
                    }
                    if (switch_val_0 == 2149193760u)
                    {
                        goto L50;
                    }
                }
                else
                {
                    if (switch_val_0 == 2149193784u)
                    {
                        goto L51;
                    }
                    if (switch_val_0 == 2149193912u)
                    {
                        goto L52;
                    }
                }
            }
            else if (switch_val_0 <= 2149194160u)
            {
                if (switch_val_0 == 2149194036u)
                {
                    goto L54;
                }
                if (switch_val_0 == 2149194160u)
                {
                    goto L56;
                }
            }
            else
            {
                if (switch_val_0 == 2149194264u)
                {
                    goto L59;
                }
                if (switch_val_0 == 2149194304u)
                {
                    goto L61;
                }
            }
            // Reached only for an opcode table entry that matches none of the labels.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Sets the state to 7 and returns.
        L4:
            c.V0 = 7u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
        // Line break. When the -6064 flag is set, this opcode is ignored.
        L5:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6064u);
            if (c.V0 != 0u)
            {
                goto L3;
            }
            // -6050 is reset from -6048. While bit 0 of -6042 is clear, -6054 also grows by 12, so
            // 60 becomes 72.
            c.V0 = mem.ReadU16(c.S0 + 8u);
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                mem.WriteU16(c.S0, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S0, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S0 - 4u);
                c.V0 = c.V0 + 12u;
                mem.WriteU16(c.S0 - 4u, (ushort)c.V0);
            }
            // The line index at -6046 advances and wraps from 5 back to 0. RBO2_CutsceneUnk4 then
            // prepares the node for the new line.
            c.V0 = mem.ReadU16(c.S0 + 4u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 4u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
            if (c.V0 == 0u)
            {
                mem.WriteU16(c.S0 + 4u, 0);
            }
            c.RA = 2149189964u;
            SoTN_rbo2.RBO2_CutsceneUnk4(c, m);
            c.V1 = mem.ReadU16(c.S0 + 8u);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 4u);
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 | 1u;
                    goto L3;
                }
                c.V0 = c.V1 | 1u;
                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
            }
            // Zeroes -6044 and the substate and advances the state, so the next call runs the
            // following stage.
            mem.WriteU16(c.S0 + 6u, 0);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            mem.WriteU16(c.S2 + 46u, 0);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
        // The next script byte becomes the per-glyph delay at -6037, and reading continues.
        L6:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6060u);
            c.V1 = c.V0 + 1u;
            c.At = 2149253120u;
            mem.WriteU32(c.At - 6060u, c.V1);
            c.V0 = mem.ReadU8(c.V0);
            c.At = 2149253120u;
            mem.WriteU8(c.At - 6037u, (byte)c.V0);
            goto L3;
        // The next script byte goes into the wait counter at -6038. Without -6064 the handler
        // returns, so the wait starts on the next call.
        L7:
            c.V1 = mem.ReadU32(c.S4 - 22u);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S4 - 22u, c.V0);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = 2149253120u;
            c.V1 = mem.ReadU32(c.V1 - 6064u);
            if (c.V1 != 0u)
            {
                mem.WriteU8(c.S4, (byte)c.V0);
                goto L3;
            }
            mem.WriteU8(c.S4, (byte)c.V0);
            goto L49;
        // Without -6064, writes 8 to +50 of five nodes starting from the one stored at -6036, then
        // returns.
        L8:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6064u);
            if (c.V0 != 0u)
            {
                c.V1 = 8u;
                goto L3;
            }
            c.V1 = 8u;
            c.S1 = 2149253120u;
            c.S1 = mem.ReadU32(c.S1 - 6036u);
            // S0 counts from 1 to 5. The store comes before the exit test, so exactly five nodes
            // change.
            c.S0 = 0u;
            c.S0 = c.S0 + 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                mem.WriteU16(c.S1 + 50u, (ushort)c.V1);
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 1u;
            }
            c.S0 = c.S0 + 1u;
            goto L49;
        // Speaker setup with two operand bytes n and f; with the -6064 flag set, L15 skips both.
        // The node addressed by -6016 (reached as -6060+44) takes its values from tables.
        L9:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6064u);
            if (c.V0 != 0u)
            {
                goto L15;
            }
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.S0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 1u);
            c.S1 = mem.ReadU32(c.S1 + 44u);
            // +12/+36 and +24/+48 get a byte from the table at 2149056512+2912 indexed by f & 1,
            // and that value plus 47. The two are swapped when f has bit 128 set. +14 gets the
            // halfword at 2149056512+2920 indexed by n, and +26 gets 144.
            c.V0 = c.T2 & 1u;
            c.V1 = c.S0 << 1;
            c.At = 2149056512u;
            uint tmp_5_0 = c.At;
            uint tmp_5_1 = c.V0;
            c.At = tmp_5_0 + tmp_5_1;
            c.A0 = mem.ReadU8(c.At + 2912u);
            c.At = 2149056512u;
            uint tmp_6_0 = c.At;
            uint tmp_6_1 = c.V0;
            c.At = tmp_6_0 + tmp_6_1;
            c.A1 = mem.ReadU8(c.At + 2916u);
            c.At = 2149056512u;
            uint tmp_7_0 = c.At;
            uint tmp_7_1 = c.V1;
            c.At = tmp_7_0 + tmp_7_1;
            c.V1 = mem.ReadU16(c.At + 2920u);
            c.V0 = 144u;
            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = c.T2 & 128u;
            if (c.V0 == 0u)
            {
                mem.WriteU16(c.S1 + 14u, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S1 + 14u, (ushort)c.V1);
                c.V1 = c.A0;
                c.V0 = c.V1 + 47u;
                goto L10;
            }
            c.V0 = c.A0;
            c.V1 = c.V0 + 47u;
        // The bytes at +13/+25 get the value from the table at 2149056512+2916 indexed by f & 1,
        // and +37/+49 get that value plus 72.
        L10:
            mem.WriteU8(c.S1 + 36u, (byte)c.V0);
            mem.WriteU8(c.S1 + 12u, (byte)c.V0);
            mem.WriteU8(c.S1 + 48u, (byte)c.V1);
            mem.WriteU8(c.S1 + 24u, (byte)c.V1);
            c.V0 = c.A1;
            c.V1 = c.V0 + 72u;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            mem.WriteU8(c.S1 + 13u, (byte)c.V0);
            mem.WriteU8(c.S1 + 49u, (byte)c.V1);
            mem.WriteU8(c.S1 + 37u, (byte)c.V1);
            // +8, +20, +32 and +44 become the halfword at -6056 minus 30; +10, +22, +34 and +46
            // become the halfword at -6052 plus 36.
            c.V0 = mem.ReadU16(c.S3);
            c.V0 = c.V0 - 30u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 4u);
            c.V0 = c.V0 + 36u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
            // -6040 takes the halfword at 2149056512+2928 indexed by n. RBO2_CutsceneUnk4 copies
            // it into each line node's +14.
            c.V0 = c.S0 << 1;
            c.At = 2149056512u;
            uint tmp_8_0 = c.At;
            uint tmp_8_1 = c.V0;
            c.At = tmp_8_0 + tmp_8_1;
            c.V0 = mem.ReadU16(c.At + 2928u);
            mem.WriteU16(c.S3 + 16u, (ushort)c.V0);
            // Resets the cursor, prepares the line node, and sets this node's +38 = 510 and +50 =
            // 0.
            c.RA = 2149190448u;
            SoTN_rbo2.RBO2_CutsceneUnk1(c, m);
            c.RA = 2149190456u;
            SoTN_rbo2.RBO2_CutsceneUnk4(c, m);
            c.A0 = c.S0 & 65535u;
            c.A1 = c.S2;
            c.V0 = 510u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 50u, 0);
            c.RA = 2149190480u;
            // Draws name n, with the entity as the argument passed on allocation failure. Then
            // -6044 becomes 6, the countdown that L33 uses, and the state becomes 3.
            SoTN_rbo2.RBO2_DrawCutsceneActorName(c, m);
            c.V0 = 6u;
            mem.WriteU16(c.S3 + 12u, (ushort)c.V0);
            c.V0 = 3u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
        // Close handler. Without -6064, it writes 8 to +50 on five nodes from -6036.
        L11:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6064u);
            if (c.V0 != 0u)
            {
                c.V1 = 8u;
                goto L3;
            }
            c.V1 = 8u;
            c.S1 = 2149253120u;
            c.S1 = mem.ReadU32(c.S1 - 6036u);
            c.S0 = 0u;
            c.S0 = c.S0 + 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                mem.WriteU16(c.S1 + 50u, (ushort)c.V1);
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 1u;
            }
            c.S0 = c.S0 + 1u;
            // The name chain index at -6008 is released through 2147745792-14412 and replaced by
            // -1. Then -6044 becomes 6 and the state becomes 4.
            c.S0 = 2149253120u;
            c.S0 = c.S0 - 6008u;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149190588u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 4294967295u;
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 6u;
            c.At = 2149253120u;
            mem.WriteU16(c.At - 6044u, (ushort)c.V0);
            c.V0 = 4u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
        // Reads two bytes into -6056 and -6052 as halfwords, through S3 and S3+4. With the -6064
        // flag set, L15 skips them.
        L12:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6064u);
            if (c.V0 != 0u)
            {
                goto L15;
            }
            c.V1 = mem.ReadU32(c.S3 - 4u);
            c.S1 = mem.ReadU32(c.S3 + 40u);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S3 - 4u, c.V0);
            c.A0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S3 - 4u, c.V0);
            mem.WriteU16(c.S3, (ushort)c.A0);
            c.V0 = mem.ReadU8(c.V1 + 1u);
            mem.WriteU16(c.S3 + 4u, (ushort)c.V0);
            // The node after the one at -6016 gets the second byte at +10/+22 and that byte plus
            // 72 at +34/+46.
            c.S1 = mem.ReadU32(c.S1);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 4u);
            c.V0 = c.V0 + 72u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 4u);
            // The node after that gets the second byte minus 1 at +10 and byte 246 at +12. L44
            // later counts that byte down.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
            c.V0 = 246u;
            mem.WriteU8(c.S1 + 12u, (byte)c.V0);
            // -6044 becomes 24, the state becomes 5 and the substate becomes 0.
            c.V0 = 24u;
            mem.WriteU16(c.S3 + 12u, (ushort)c.V0);
            c.V0 = 5u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 46u, 0);
            goto L49;
        // Without -6064, -6044 becomes 24 and the state becomes 6.
        L13:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6064u);
            if (c.V0 != 0u)
            {
                c.V0 = 24u;
                goto L3;
            }
            c.V0 = 24u;
            c.At = 2149253120u;
            mem.WriteU16(c.At - 6044u, (ushort)c.V0);
            c.V0 = 6u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
        // When the -6064 flag is clear, this opcode runs exactly like L27 (a call with a two-byte
        // argument). When it is set, the two bytes are skipped.
        L14:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6064u);
            if (c.V0 == 0u)
            {
                goto L27;
            }
        // Steps the script pointer over two operand bytes and continues.
        L15:
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 + 2u;
            mem.WriteU32(c.S1, c.V0);
            goto L3;
        // Waits on the routine at 2147745792-14344: a nonzero result continues the script. A zero
        // result goes to L18, so this opcode runs again on the next call. With -6064 set there is
        // no call.
        L16:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6064u);
            if (c.V0 != 0u)
            {
                goto L3;
            }
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149190888u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u)
            {
                goto L3;
            }
            goto L18;
        // The same wait, but a result of exactly 1 sends control to L18, and any other result
        // continues.
        L17:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6064u);
            if (c.V0 != 0u)
            {
                goto L3;
            }
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149190944u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 1u;
            if (c.V0 != c.V1)
            {
                goto L3;
            }
        // Steps the pointer back over the opcode byte and returns, so the same opcode is read
        // again on the next call.
        L18:
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S1, c.V0);
            goto L49;
        // Reads four bytes as nibbles, ((b0*16 + b1)*16 + b2)*16 + b3, so 1, 2, 3, 4 give 4660.
        L19:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.A1 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 2u);
            c.V0 = c.V1 + 4u;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = c.T1 << 4;
            uint tmp_9_0 = c.T1;
            uint tmp_9_1 = c.A1;
            c.T1 = tmp_9_0 | tmp_9_1;
            c.T1 = c.T1 << 4;
            uint tmp_10_0 = c.T1;
            uint tmp_10_1 = c.A0;
            c.T1 = tmp_10_0 | tmp_10_1;
            c.A0 = mem.ReadU8(c.V1 + 3u);
            c.T1 = c.T1 << 4;
            uint tmp_11_0 = c.T1;
            uint tmp_11_1 = c.A0;
            c.A0 = tmp_11_0 | tmp_11_1;
            // Starts the timed stream at that value plus 1048576 through func_801A0220, and
            // reading continues.
            c.RA = 2149191060u;
            SoTN_rbo2.func_801A0220(c, m);
            goto L3;
        // Indexed jump. The four nibble bytes give an offset, and the byte at offset + 1048576 is
        // an index k.
        L20:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2u);
            c.A1 = c.V1 + 4u;
            mem.WriteU32(c.S1, c.A1);
            c.T1 = c.T1 << 4;
            uint tmp_12_0 = c.T1;
            uint tmp_12_1 = c.A0;
            c.T1 = tmp_12_0 | tmp_12_1;
            c.T1 = c.T1 << 4;
            uint tmp_13_0 = c.T1;
            uint tmp_13_1 = c.V0;
            c.T1 = tmp_13_0 | tmp_13_1;
            c.V0 = mem.ReadU8(c.V1 + 3u);
            c.T1 = c.T1 << 4;
            uint tmp_14_0 = c.T1;
            uint tmp_14_1 = c.V0;
            c.T1 = tmp_14_0 | tmp_14_1;
            // The jump entry is read as four nibble bytes starting 4k bytes after the operand.
            // With k = 2, the entry starts 8 bytes past it.
            c.At = 1048576u;
            uint tmp_15_0 = c.T1;
            uint tmp_15_1 = c.At;
            c.At = tmp_15_0 + tmp_15_1;
            c.V1 = mem.ReadU8(c.At);
            c.V1 = c.V1 << 2;
            uint tmp_16_0 = c.V1;
            uint tmp_16_1 = c.A1;
            c.V1 = tmp_16_0 + tmp_16_1;
            goto L22;
        // Plain jump: four nibble bytes at the pointer give the new script pointer, their value
        // plus 1048576.
        L21:
            c.V1 = mem.ReadU32(c.S1);
        // The fourth byte is read through -6060, which now points three bytes past the entry, so
        // all four bytes come from the same 4-byte entry.
        L22:
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2u);
            c.V1 = 2149253120u;
            c.V1 = mem.ReadU32(c.V1 - 6060u);
            c.T1 = c.T1 << 4;
            uint tmp_17_0 = c.T1;
            uint tmp_17_1 = c.A0;
            c.T1 = tmp_17_0 | tmp_17_1;
            c.T1 = c.T1 << 4;
            uint tmp_18_0 = c.T1;
            uint tmp_18_1 = c.V0;
            c.T1 = tmp_18_0 | tmp_18_1;
            c.V0 = mem.ReadU8(c.V1);
            c.T1 = c.T1 << 4;
            uint tmp_19_0 = c.T1;
            uint tmp_19_1 = c.V0;
            c.T1 = tmp_19_0 | tmp_19_1;
            c.V0 = 1048576u;
            uint tmp_20_0 = c.T1;
            uint tmp_20_1 = c.V0;
            c.V0 = tmp_20_0 + tmp_20_1;
            mem.WriteU32(c.S1, c.V0);
            goto L3;
        // Waits for flag bit n of -5888, where n is the byte at the script pointer; the byte is
        // read but not yet consumed.
        L23:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6060u);
            c.A0 = 2149253120u;
            c.A0 = mem.ReadU32(c.A0 - 5888u);
            c.V1 = mem.ReadU8(c.V0);
            uint tmp_21_0 = c.V1;
            uint tmp_21_1 = c.A0;
            // If the bit is clear, L47 rewinds over the opcode and returns. If it is set, the bit
            // is cleared, the operand byte is consumed and reading continues.
            c.V0 = tmp_21_1 >> ((int)tmp_21_0 & 31);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                goto L47;
            }
            c.V0 = 1u;
            uint tmp_22_0 = c.V1;
            uint tmp_22_1 = c.V0;
            c.V0 = tmp_22_1 << ((int)tmp_22_0 & 31);
            uint tmp_23_0 = 0u;
            uint tmp_23_1 = c.V0;
            c.V0 = ~(tmp_23_0 | tmp_23_1);
            c.V1 = mem.ReadU32(c.S1);
            uint tmp_24_0 = c.V0;
            uint tmp_24_1 = c.A0;
            c.V0 = tmp_24_0 & tmp_24_1;
            c.At = 2149253120u;
            mem.WriteU32(c.At - 5888u, c.V0);
            c.V1 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V1);
            goto L3;
        // Sets flag bit n of -5888 from the next byte and continues.
        L24:
            c.V1 = mem.ReadU32(c.S1);
            c.A0 = 2149253120u;
            c.A0 = mem.ReadU32(c.A0 - 5888u);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 1u;
            uint tmp_25_0 = c.V1;
            uint tmp_25_1 = c.V0;
            c.V0 = tmp_25_1 << ((int)tmp_25_0 & 31);
            uint tmp_26_0 = c.V0;
            uint tmp_26_1 = c.A0;
            c.V0 = tmp_26_0 | tmp_26_1;
            c.At = 2149253120u;
            mem.WriteU32(c.At - 5888u, c.V0);
            goto L3;
        // Stops the timed stream by clearing the run flag at -6000.
        L25:
            c.At = 2149253120u;
            mem.WriteU16(c.At - 6000u, 0);
            goto L3;
        // With the -6064 flag set, the five operand bytes are skipped. Otherwise four nibble bytes
        // plus 1048576 form A0. The fifth byte indexes the halfword table at 2149056512+2924 for
        // A3, with A1 = 1 and A2 = 0.
        L26:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6064u);
            if (c.V0 == 0u)
            {
                c.A1 = 1u;
            }
            else
            {
                c.A1 = 1u;
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 5u;
                mem.WriteU32(c.S1, c.V0);
                goto L3;
            }
            c.V1 = mem.ReadU32(c.S1);
            c.A2 = 0u;
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.T0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            mem.WriteU32(c.S1, c.V0);
            c.A3 = mem.ReadU8(c.V1 + 2u);
            c.V0 = c.V1 + 4u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 3u);
            c.V0 = c.V1 + 5u;
            mem.WriteU32(c.S1, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 4u);
            c.T1 = c.T1 << 4;
            uint tmp_27_0 = c.T1;
            uint tmp_27_1 = c.T0;
            c.T1 = tmp_27_0 | tmp_27_1;
            c.T1 = c.T1 << 4;
            uint tmp_28_0 = c.T1;
            uint tmp_28_1 = c.A3;
            c.T1 = tmp_28_0 | tmp_28_1;
            c.T1 = c.T1 << 4;
            uint tmp_29_0 = c.T1;
            uint tmp_29_1 = c.A0;
            c.T1 = tmp_29_0 | tmp_29_1;
            c.A0 = 1048576u;
            uint tmp_30_0 = c.T1;
            uint tmp_30_1 = c.A0;
            c.A0 = tmp_30_0 + tmp_30_1;
            c.V0 = c.T2 << 1;
            c.At = 2149056512u;
            uint tmp_31_0 = c.At;
            uint tmp_31_1 = c.V0;
            c.At = tmp_31_0 + tmp_31_1;
            // Stack arguments 256, 48 and 72 go to SP+16, SP+20 and SP+24 before
            // SoTN_main.LoadTPage, and then reading continues.
            c.A3 = mem.ReadU16(c.At + 2924u);
            c.V0 = 256u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 48u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 72u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149191600u;
            SoTN_main.LoadTPage(c, m);
            goto L3;
        // Calls the routine at 2147745792-14372 with A0 = b0*16 | b1; bytes 1 and 5 give 21.
        L27:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.A2 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A1 = c.A2 << 4;
            uint tmp_32_0 = c.A0;
            uint tmp_32_1 = c.A1;
            c.A0 = tmp_32_0 | tmp_32_1;
            c.RA = 2149191660u;
            Dispatcher.Call(c, m, c.V0);
            goto L3;
        // Clears the flag word -5888, the -6064 flag and -5884, and continues.
        L28:
            c.At = 2149253120u;
            mem.WriteU32(c.At - 5888u, 0u);
            c.At = 2149253120u;
            mem.WriteU32(c.At - 6064u, 0u);
            c.At = 2149253120u;
            mem.WriteU32(c.At - 5884u, 0u);
            goto L3;
        // Clears flag bit n of -5888 from the next byte and continues.
        L29:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.S1, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 1u;
            uint tmp_33_0 = c.V1;
            uint tmp_33_1 = c.V0;
            c.V0 = tmp_33_1 << ((int)tmp_33_0 & 31);
            c.V1 = 2149253120u;
            c.V1 = mem.ReadU32(c.V1 - 5888u);
            uint tmp_34_0 = 0u;
            uint tmp_34_1 = c.V0;
            c.V0 = ~(tmp_34_0 | tmp_34_1);
            uint tmp_35_0 = c.V0;
            uint tmp_35_1 = c.V1;
            c.V0 = tmp_35_0 & tmp_35_1;
            c.At = 2149253120u;
            mem.WriteU32(c.At - 5888u, c.V0);
            goto L3;
        // Same wait as L23, except that the bit is left set when it is found.
        L30:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6060u);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 5888u);
            uint tmp_36_0 = c.V1;
            uint tmp_36_1 = c.V0;
            c.V0 = tmp_36_1 >> ((int)tmp_36_0 & 31);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                goto L47;
            }
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 + 1u;
            mem.WriteU32(c.S1, c.V0);
            goto L3;
        // Glyph. With the -6064 flag set, nothing is drawn. The wait byte is reloaded from the
        // delay at -6037, which is why the next glyph waits.
        L31:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6064u);
            if (c.V0 != 0u)
            {
                goto L3;
            }
            c.V0 = mem.ReadU8(c.S1 + 23u);
            mem.WriteU8(c.S1 + 22u, (byte)c.V0);
            // Byte 32 is not drawn. It only moves -6050 on by 2 and returns.
            c.V0 = 32u;
            if (c.V1 != c.V0)
            {
                c.A0 = c.SP + 32u;
            }
            else
            {
                c.A0 = c.SP + 32u;
                c.V1 = 2149253120u;
                c.V1 = c.V1 - 6050u;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 + 2u;
                mem.WriteU16(c.V1, (ushort)c.V0);
                goto L49;
            }
            // Other glyph bytes b build four halfwords at SP+32: (b & 15)*2 + 896, (b & 240)/2 +
            // 240, 2 and 8. Byte 65 gives 898 and 272.
            c.V0 = c.A2 & 15u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 896u;
            mem.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = c.A2 & 240u;
            c.V0 = c.V0 >> 1;
            c.A1 = 2149253120u;
            c.A1 = (uint)(short)mem.ReadU16(c.A1 - 6050u);
            c.V1 = 2149253120u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 6046u);
            c.V0 = c.V0 + 240u;
            mem.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 2u;
            mem.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = 8u;
            mem.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.A2 = c.V1 << 1;
            uint tmp_37_0 = c.A2;
            uint tmp_37_1 = c.V1;
            c.A2 = tmp_37_0 + tmp_37_1;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + 384u;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149191988u;
            // When DialogueGlyphs.Draw returns false, SoTN_main.MoveImage is called with the same
            // registers.
            if (!DialogueGlyphs.Draw(c, mem))
            {
                SoTN_main.MoveImage(c, m);
            }
            // -6050 grows by 2 and the call ends, so each call draws at most one glyph.
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU16(c.V0 - 6050u);
            c.V0 = c.V0 + 2u;
            c.At = 2149253120u;
            mem.WriteU16(c.At - 6050u, (ushort)c.V0);
            goto L49;
        // Runs RBO2_ScaleCutsceneAvatar with step 2, which raises -6044 by one.
        L32:
            c.A0 = 2u;
            c.RA = 2149192028u;
            SoTN_rbo2.RBO2_ScaleCutsceneAvatar(c, m);
            c.V0 = 2149253120u;
            // While -6044 stays below 6 the state is kept. From 6 on, the state drops by one.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 - 6044u);
            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L49;
            }
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
        // Moves the fields of the node stored at -6016: +8/+32 fall by 4, +20/+44 rise by 4,
        // +10/+22 fall by 6, and +34/+46 rise by 6 on each call.
        L33:
            c.S1 = 2149253120u;
            c.S1 = mem.ReadU32(c.S1 - 6016u);
            c.V0 = mem.ReadU16(c.S1 + 32u);
            c.A0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = mem.ReadU16(c.S1 + 22u);
            c.A1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 4u;
            c.A0 = c.A0 + 4u;
            c.V1 = c.V1 - 6u;
            c.A1 = c.A1 + 6u;
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
            mem.WriteU16(c.S1 + 20u, (ushort)c.A0);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 46u, (ushort)c.A1);
            mem.WriteU16(c.S1 + 34u, (ushort)c.A1);
            // -6044 counts down. Starting from the 6 stored by L9, the motion lasts six calls.
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU16(c.V0 - 6044u);
            c.V0 = c.V0 - 1u;
            c.At = 2149253120u;
            mem.WriteU16(c.At - 6044u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
                goto L49;
            }
            c.V0 = 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            // At zero the state becomes 1, and every node of the name chain at -6008 gets 0 at
            // +50.
            c.V1 = 2149253120u;
            c.V1 = mem.ReadU32(c.V1 - 6008u);
            c.V0 = c.V1 << 1;
            uint tmp_38_0 = c.V0;
            uint tmp_38_1 = c.V1;
            c.V0 = tmp_38_0 + tmp_38_1;
            c.V0 = c.V0 << 2;
            uint tmp_39_0 = c.V0;
            uint tmp_39_1 = c.V1;
            c.V0 = tmp_39_0 + tmp_39_1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            uint tmp_40_0 = c.V0;
            uint tmp_40_1 = c.V1;
            c.S1 = tmp_40_0 + tmp_40_1;
            if (c.S1 == 0u)
            {
                goto L49;
            }
            mem.WriteU16(c.S1 + 50u, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = mem.ReadU32(c.S1);
                if (c.S1 == 0u)
                {
                    goto L49;
                }
                mem.WriteU16(c.S1 + 50u, 0);
            }
        // Moves the same node the opposite way by the same amounts.
        L34:
            c.S1 = 2149253120u;
            c.S1 = mem.ReadU32(c.S1 - 6016u);
            c.V0 = mem.ReadU16(c.S1 + 32u);
            c.A0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = mem.ReadU16(c.S1 + 22u);
            c.A1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 4u;
            c.A0 = c.A0 - 4u;
            c.V1 = c.V1 + 6u;
            c.A1 = c.A1 - 6u;
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
            mem.WriteU16(c.S1 + 20u, (ushort)c.A0);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 46u, (ushort)c.A1);
            mem.WriteU16(c.S1 + 34u, (ushort)c.A1);
            // Clamp: if +20 is not below the halfword at -6056 minus 2, +20 and +44 become -6056
            // minus 3. With -6056 = 20 and +20 = 19, they become 17.
            c.V1 = 2149253120u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 6056u);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 20u);
            c.A0 = c.V1;
            c.V1 = c.V1 - 2u;
            uint tmp_41_0 = c.V0;
            uint tmp_41_1 = c.V1;
            c.V0 = (uint)((int)tmp_41_0 < (int)tmp_41_1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 - 3u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            // -6044 counts down. When it reaches 0, L43 sets the state to 1.
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU16(c.V0 - 6044u);
            c.V0 = c.V0 - 1u;
            c.At = 2149253120u;
            mem.WriteU16(c.At - 6044u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            goto L43;
        // Substate dispatch: 0 goes to L36, 1 to L39 and 2 to L41. Any other substate returns.
        L35:
            c.V1 = mem.ReadU16(c.S2 + 46u);
            c.A2 = 1u;
            if (c.V1 == c.A2)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L39;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = 2u;
                    goto L36;
                }
                c.A0 = 2u;
                goto L49;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto L49;
            }
            goto L41;
        // Sets -5884 to 1 and asks the allocator for a chain with A0 = 2 and A1 = 72.
        L36:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.At = 2149253120u;
            mem.WriteU32(c.At - 5884u, c.A2);
            c.A1 = 72u;
            c.RA = 2149192504u;
            Dispatcher.Call(c, m, c.V0);
            // A result of -1 passes the entity to 2149207704 at L37.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 << 1;
                goto L38;
            }
            c.V0 = c.V1 << 1;
        // Also the target of L1's early exit. The entity in S2 goes to the routine at 2149207704.
        L37:
            c.A0 = c.S2;
            c.RA = 2149192532u;
            Dispatcher.Call(c, m, 2149207704u);
            goto L49;
        // Stores the chain index at -6012 and initialises every node with a running counter i.
        L38:
            c.A2 = 2149253120u;
            c.A2 = c.A2 - 6012u;
            mem.WriteU32(c.A2, c.V1);
            uint tmp_42_0 = c.V0;
            uint tmp_42_1 = c.V1;
            c.V0 = tmp_42_0 + tmp_42_1;
            c.V0 = c.V0 << 2;
            uint tmp_43_0 = c.V0;
            uint tmp_43_1 = c.V1;
            c.V0 = tmp_43_0 + tmp_43_1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            uint tmp_44_0 = c.V0;
            uint tmp_44_1 = c.V1;
            c.S1 = tmp_44_0 + tmp_44_1;
            if (c.S1 == 0u)
            {
                c.A0 = 0u;
                goto L40;
            }
            c.A0 = 0u;
            c.A1 = 127u;
            c.V1 = 247u;
            // T1 = -6012 - 40 = -6052. Each node gets 127 in the bytes +4/+16, zero in
            // +5/+6/+17/+18, 247 at +8/+20, 510 at +38, 0 at +50, i plus the halfword at -6052 at
            // +10/+22, and 3952 at +44.
            c.T1 = c.A2 - 40u;
            c.T0 = 510u;
            c.A3 = 2149056512u;
            c.A3 = c.A3 + 2936u;
            c.A2 = 3952u;
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S1 + 16u, (byte)c.A1);
                mem.WriteU8(c.S1 + 4u, (byte)c.A1);
                mem.WriteU8(c.S1 + 17u, 0);
                mem.WriteU8(c.S1 + 5u, 0);
                mem.WriteU8(c.S1 + 18u, 0);
                mem.WriteU8(c.S1 + 6u, 0);
                mem.WriteU16(c.S1 + 20u, (ushort)c.V1);
                mem.WriteU16(c.S1 + 8u, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.T1);
                mem.WriteU16(c.S1 + 38u, (ushort)c.T0);
                mem.WriteU16(c.S1 + 50u, 0);
                uint tmp_45_0 = c.A0;
                uint tmp_45_1 = c.V0;
                c.V0 = tmp_45_0 + tmp_45_1;
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                // +32 takes halfword i of the table at 2149056512+2936. i is sign-extended and
                // doubled by the shift pair.
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 15);
                uint tmp_46_0 = c.V0;
                uint tmp_46_1 = c.A3;
                c.V0 = tmp_46_0 + tmp_46_1;
                c.V0 = mem.ReadU16(c.V0);
                mem.WriteU16(c.S1 + 44u, (ushort)c.A2);
                mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                c.S1 = mem.ReadU32(c.S1);
                if (c.S1 == 0u)
                {
                    break;
                }
                c.A0 = c.A0 + 1u;
            }
            c.A0 = c.A0 + 1u;
            goto L40;
        // Moves every node of the -6012 chain: +44 -= +32, then +32 += 2. A node at 3952 with
        // speed 10 becomes 3942 with speed 12.
        L39:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32(c.V0 - 6012u);
            c.V1 = c.V0 << 1;
            uint tmp_47_0 = c.V1;
            uint tmp_47_1 = c.V0;
            c.V1 = tmp_47_0 + tmp_47_1;
            c.V1 = c.V1 << 2;
            uint tmp_48_0 = c.V1;
            uint tmp_48_1 = c.V0;
            c.V1 = tmp_48_0 + tmp_48_1;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            uint tmp_49_0 = c.V1;
            uint tmp_49_1 = c.V0;
            c.S1 = tmp_49_0 + tmp_49_1;
            if (c.S1 == 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.A1 = 4u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 44u);
                    c.V1 = mem.ReadU16(c.S1 + 32u);
                    uint tmp_50_0 = c.V0;
                    uint tmp_50_1 = c.V1;
                    c.V0 = tmp_50_0 - tmp_50_1;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 32u);
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 2u;
                    // +8 = +44 / 16, rounded toward zero by adding 15 to negative values, so -20
                    // gives -1.
                    if ((int)c.V1 >= 0)
                    {
                        mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                    }
                    else
                    {
                        mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        c.V1 = c.V1 + 15u;
                    }
                    c.V0 = (uint)((int)c.V1 >> 4);
                    mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
                    // A result below 5 is held at 4. Any node still at 5 or more sets A0 = 1, so
                    // the substate stays and the motion repeats on the next call.
                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        mem.WriteU16(c.S1 + 8u, (ushort)c.A1);
                    }
                    else
                    {
                        c.A0 = 1u;
                    }
                    c.S1 = mem.ReadU32(c.S1);
                }
                while (c.S1 != 0u);
            }
            // Once all nodes have settled, the -6012 chain is released and set to -1.
            c.V0 = c.A0 << 16;
            if (c.V0 != 0u)
            {
                goto L49;
            }
            c.S0 = 2149253120u;
            c.S0 = c.S0 - 6012u;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149192912u;
            Dispatcher.Call(c, m, c.V0);
            c.S1 = 2149253120u;
            c.S1 = mem.ReadU32(c.S1 - 6016u);
            c.V0 = 4294967295u;
            mem.WriteU32(c.S0, c.V0);
            // The two nodes after the one at -6016 get 17 and 81 at +50, and the substate
            // advances.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 17u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 81u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
        // Substate advance and return.
        L40:
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto L49;
        // Works on the node after -6016. Its +4 group drops by 16, or becomes 0 when it is below
        // 16. A0 notes whether anything is still changing.
        L41:
            c.S1 = 2149253120u;
            c.S1 = mem.ReadU32(c.S1 - 6016u);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.S1 + 4u);
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                mem.WriteU8(c.S1 + 40u, 0);
                mem.WriteU8(c.S1 + 28u, 0);
                mem.WriteU8(c.S1 + 16u, 0);
                mem.WriteU8(c.S1 + 4u, 0);
                goto L42;
            }
            c.V0 = mem.ReadU8(c.S1 + 40u);
            c.A0 = 1u;
            c.V0 = c.V0 - 16u;
            mem.WriteU8(c.S1 + 40u, (byte)c.V0);
            mem.WriteU8(c.S1 + 28u, (byte)c.V0);
            mem.WriteU8(c.S1 + 16u, (byte)c.V0);
            mem.WriteU8(c.S1 + 4u, (byte)c.V0);
        // +6/+18 rise by 8 until +6 reaches 127, where they are set to 127. The following node's
        // +4 to +6 drop by 15, down to 16.
        L42:
            c.V0 = mem.ReadU8(c.S1 + 6u);
            c.V0 = (uint)(c.V0 < 127u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 127u;
            }
            else
            {
                c.V0 = 127u;
                c.V0 = mem.ReadU8(c.S1 + 18u);
                c.A0 = 1u;
                c.V0 = c.V0 + 8u;
            }
            mem.WriteU8(c.S1 + 18u, (byte)c.V0);
            mem.WriteU8(c.S1 + 6u, (byte)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.S1 + 4u);
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 16u;
            }
            else
            {
                c.V0 = 16u;
                c.V0 = mem.ReadU8(c.S1 + 6u);
                c.A0 = 1u;
                c.V0 = c.V0 - 15u;
            }
            mem.WriteU8(c.S1 + 6u, (byte)c.V0);
            mem.WriteU8(c.S1 + 5u, (byte)c.V0);
            mem.WriteU8(c.S1 + 4u, (byte)c.V0);
            c.V0 = c.A0 << 16;
        // Shared end: nonzero V0 means work remains. Otherwise the state becomes 1.
        L43:
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
                goto L49;
            }
            c.V0 = 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
        // Counts -6044 down on the node after -6016 and its successor.
        L44:
            c.S1 = 2149253120u;
            c.S1 = mem.ReadU32(c.S1 - 6016u);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU16(c.V0 - 6044u);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            c.At = 2149253120u;
            mem.WriteU16(c.At - 6044u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
            // While the count is 12 or more, the byte at +12 of the second node after -6016 drops
            // by 20 on even counts and by 21 on odd ones, so 246 becomes 226 or 225.
            if (c.V0 == 0u)
            {
                c.S1 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU8(c.S1 + 12u);
                c.V0 = c.V1 + 236u;
                mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                c.V0 = 2149253120u;
                c.V0 = mem.ReadU16(c.V0 - 6044u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 - 21u;
                    goto L49;
                }
                c.V0 = c.V1 - 21u;
                mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                goto L49;
            }
            // Below 12, the first node after -6016 lowers +34/+46 by 6 on each call. At 0 the
            // state becomes 1 and that node gets 8 at +50.
            if (c.V1 != 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                c.V0 = 8u;
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                goto L45;
            }
            c.V0 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 6u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
        // The node after it gets 8 at +50 on both paths below 12.
        L45:
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 8u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            goto L49;
        // Counts the text wait byte down by one and returns.
        L46:
            c.V0 = mem.ReadU8(c.S4);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S4, (byte)c.V0);
            goto L49;
        // Steps the script pointer at -6060 back over the opcode byte, so the waiting opcode runs
        // again on the next call.
        L47:
            c.V1 = 2149253120u;
            c.V1 = c.V1 - 6060u;
            c.V0 = mem.ReadU32(c.V1);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.V1, c.V0);
            goto L49;
        // Passes the entity to 2149207704, sets the byte at 2147745792-16696 to 1, clears the word
        // at 2147745792-14588 and sets bit 262144 in the word at 2147745792-13564.
        L48:
            c.A0 = c.S2;
            c.RA = 2149193396u;
            Dispatcher.Call(c, m, 2149207704u);
            c.V0 = 1u;
            c.A0 = 2147745792u;
            c.A0 = c.A0 - 13564u;
            c.At = 2147745792u;
            mem.WriteU8(c.At - 16696u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = 262144u;
            c.At = 2147745792u;
            mem.WriteU32(c.At - 14588u, 0u);
            uint tmp_51_0 = c.V0;
            uint tmp_51_1 = c.V1;
            c.V0 = tmp_51_0 | tmp_51_1;
            mem.WriteU32(c.A0, c.V0);
        }
    // Common exit for the 72-byte frame.
    L49:
        c.RA = mem.ReadU32(c.SP + 68u);
        c.S4 = mem.ReadU32(c.SP + 64u);
        c.S3 = mem.ReadU32(c.SP + 60u);
        c.S2 = mem.ReadU32(c.SP + 56u);
        c.S1 = mem.ReadU32(c.SP + 52u);
        c.S0 = mem.ReadU32(c.SP + 48u);
        c.SP = c.SP + 72u;
        return;
    // The blocks from here to L62 are reached only through table entries that match their
    // addresses. They use S0 as the entity and S1 as a number, and they unwind at L62 with the
    // 32-byte layout.
    L50:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1112u;
        c.RA = 2149193776u;
        SoTN_rbo2.RBO2_InitializeEntity(c, m);
        goto L62;
    // Goes on only if S1 lies between 65 and 447: (S1 - 65) & 65535 must be below 383. 300 gives
    // 235 and passes; 40 wraps to 65511 and fails.
    L51:
        c.V0 = c.S1 - 65u;
        c.V0 = c.V0 & 65535u;
        c.V0 = (uint)(c.V0 < 383u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 1u;
            goto L62;
        }
        c.V0 = 1u;
        // Sets the word at 2148073472+29696 and the word at 2147942400+12028 to 1, clears the byte
        // at 2147942400+13584 and the word at 2147745792-14152, and advances S0's state.
        c.At = 2148073472u;
        mem.WriteU32(c.At + 29696u, c.V0);
        c.At = 2147942400u;
        mem.WriteU8(c.At + 13584u, 0);
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.At = 2147745792u;
        mem.WriteU32(c.At - 14152u, 0u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        // A nonzero result from func_801A1760 ends the block here.
        c.RA = 2149193852u;
        SoTN_rbo2.func_801A1760(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = c.S1 << 16;
            goto L62;
        }
        // For S1 below 256 the word at 2147942400+12020 becomes 8192. Otherwise it becomes 32768
        // and L60 advances the state once more.
        c.V0 = c.S1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 8192u;
        }
        else
        {
            c.V0 = 8192u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, c.V0);
            goto L62;
        }
        c.V0 = 32768u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12020u, c.V0);
        goto L60;
    // Clears the word at 2147942400+12020 and calls func_801A1760. A nonzero result goes to L58.
    L52:
        c.S2 = 2147942400u;
        c.S2 = c.S2 + 12020u;
        mem.WriteU32(c.S2, 0u);
        c.RA = 2149193928u;
        SoTN_rbo2.func_801A1760(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
            goto L58;
        }
        c.V0 = 1u;
        // For S1 below 128 the word becomes 8192. Otherwise bit 0 of -5888 is set and the word is
        // left at 0.
        c.V0 = c.S1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 8192u;
        }
        else
        {
            c.V0 = 8192u;
            mem.WriteU32(c.S2, c.V0);
            goto L53;
        }
        c.V0 = 2149253120u;
        c.V0 = mem.ReadU32(c.V0 - 5888u);
        c.V0 = c.V0 | 1u;
        c.At = 2149253120u;
        mem.WriteU32(c.At - 5888u, c.V0);
    // Calls 2149193476 with A0 = 64. If the word at 2148073472+29708 then equals 64, the state
    // advances by 2. Either way, L58 writes 1 to the word at 2147942400+12028.
    L53:
        c.A0 = 64u;
        c.RA = 2149193996u;
        Dispatcher.Call(c, m, 2149193476u);
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32(c.V1 + 29708u);
        c.V0 = 64u;
        if (c.V1 != c.V0)
        {
            c.V0 = 1u;
            goto L58;
        }
        c.V0 = 1u;
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 2u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L57;
    // Same as L52 with a limit of 385: below it, bit 0 of -5888 is set. From 385 on, the word at
    // 2147942400+12020 becomes 32768.
    L54:
        c.S2 = 2147942400u;
        c.S2 = c.S2 + 12020u;
        mem.WriteU32(c.S2, 0u);
        c.RA = 2149194052u;
        SoTN_rbo2.func_801A1760(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
            goto L58;
        }
        c.V0 = 1u;
        c.V0 = c.S1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = 32768u;
        }
        else
        {
            c.V0 = 32768u;
            mem.WriteU32(c.S2, c.V0);
            goto L55;
        }
        c.V0 = 2149253120u;
        c.V0 = mem.ReadU32(c.V0 - 5888u);
        c.V0 = c.V0 | 1u;
        c.At = 2149253120u;
        mem.WriteU32(c.At - 5888u, c.V0);
    // Calls 2149193476 with A0 = 192. A match at 2148073472+29708 advances the state by 1.
    L55:
        c.A0 = 192u;
        c.RA = 2149194120u;
        Dispatcher.Call(c, m, 2149193476u);
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32(c.V1 + 29708u);
        c.V0 = 192u;
        if (c.V1 != c.V0)
        {
            c.V0 = 1u;
            goto L58;
        }
        c.V0 = 1u;
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L57;
    // Needs bit 1 (value 2) of -5888. It clears the word at 2148073472+29696 if that word is
    // nonzero, sets the byte at 2147942400+13584 to 1, advances the state and calls 2149193476
    // with A0 = 128.
    L56:
        c.V0 = 2149253120u;
        c.V0 = mem.ReadU32(c.V0 - 5888u);
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u)
        {
            c.V0 = 1u;
            goto L58;
        }
        c.V0 = 1u;
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 29696u;
        c.V0 = mem.ReadU32(c.V1);
        if (c.V0 == 0u)
        {
            c.A0 = 128u;
        }
        else
        {
            c.A0 = 128u;
            mem.WriteU32(c.V1, 0u);
        }
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU8(c.At + 13584u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        c.RA = 2149194244u;
        Dispatcher.Call(c, m, 2149193476u);
    L57:
        c.V0 = 1u;
    // Each path that ends here stores V0 = 1 into the word at 2147942400+12028.
    L58:
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, c.V0);
        goto L62;
    // Sets the word at 2147745792-14152 to 1, calls 2149193476 with A0 = 128, and advances the
    // state at L60.
    L59:
        c.V0 = 1u;
        c.At = 2147745792u;
        mem.WriteU32(c.At - 14152u, c.V0);
        c.A0 = 128u;
        c.RA = 2149194284u;
        Dispatcher.Call(c, m, 2149193476u);
    L60:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L62;
    // Calls 2149193476 with A0 = 128. If the word at 2148073472+29708 then equals 128, the entity
    // in S0 goes to 2149207704.
    L61:
        c.A0 = 128u;
        c.RA = 2149194312u;
        Dispatcher.Call(c, m, 2149193476u);
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32(c.V1 + 29708u);
        c.V0 = 128u;
        if (c.V1 == c.V0)
        {
            c.A0 = c.S0;
            c.RA = 2149194340u;
            Dispatcher.Call(c, m, 2149207704u);
        }
    // Exit for the blocks from L50 onward.
    L62:
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    public static bool func_801A7B64(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo2", m, false)) { return true; }
        func_801A7B64_Body(c, m);
        return false;
    }

    /// <summary>
    /// Per-call update for the entity in A0, kept in S1. The state is at +44, and S4 = +48 &amp;
    /// 32767 is a record number, so 32770 gives 2. States 1 to 4 jump to state 5 when the byte at
    /// +72 is nonzero. States 0 to 9 dispatch through the table at 2149187584-20628, and state 10
    /// and above go straight to the shared update at L19.
    /// </summary>
    private static void func_801A7B64_Body(CpuContext c, IMemory m)
    {
        ScriptMemory mem = new ScriptMemory(m, "rbo2", 2149247060u, true);
        // 80-byte frame: RA at SP+72, S5 down to S2 at SP+68 to SP+56, S1 at SP+52 and S0 at
        // SP+48.
        c.SP = c.SP - 80u;
        mem.WriteU32(c.SP + 52u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 72u, c.RA);
        mem.WriteU32(c.SP + 68u, c.S5);
        mem.WriteU32(c.SP + 64u, c.S4);
        mem.WriteU32(c.SP + 60u, c.S3);
        mem.WriteU32(c.SP + 56u, c.S2);
        mem.WriteU32(c.SP + 48u, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V1 = mem.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.S4 = c.V0 & 32767u;
        }
        else
        {
            c.S4 = c.V0 & 32767u;
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                goto L0;
            }
            c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
            c.V0 = mem.ReadU8(c.S1 + 72u);
            if (c.V0 == 0u)
            {
                c.V0 = 5u;
            }
            else
            {
                c.V0 = 5u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S1 + 44u);
            }
        }
        c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
    L0:
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L19;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        uint tmp_0_0 = c.At;
        uint tmp_0_1 = c.V0;
        c.At = tmp_0_0 + tmp_0_1;
        // The handler address is read from the table and matched as in func_801A062C; an unmatched
        // entry goes to Dispatcher.Call and returns.
        c.V0 = mem.ReadU32(c.At - 20628u);
        uint switch_val_0 = c.V0;
        if (switch_val_0 <= 2149220688u)
        {
            if (switch_val_0 <= 2149219864u)
            {
                if (switch_val_0 == 2149219304u)
                {
                    goto L1;
                }
                if (switch_val_0 == 2149219768u)
                {
                    goto L5;
                }
                if (switch_val_0 == 2149219864u)
                {
                    goto L6;
                }
            }
            else
            {
                if (switch_val_0 == 2149220312u)
                {
                    goto L10;
                }
                if (switch_val_0 == 2149220512u)
                {
                    goto L11;
                }
                if (switch_val_0 == 2149220688u)
                {
                    goto L12;
                }
            }
        }
        else if (switch_val_0 <= 2149222296u)
        {
            if (switch_val_0 == 2149221064u)
            {
                goto L16;
            }
            if (switch_val_0 == 2149221416u)
            {
                goto L19;
            }
            if (switch_val_0 == 2149222296u)
            {
                goto L24;
            }
        }
        else if (switch_val_0 <= 2149223000u)
        {
            if (switch_val_0 == 2149222524u)
            {
                goto L25;
            }
            if (switch_val_0 == 2149223000u)
            {
                goto L27;
            }
        }
        else
        {
            if (switch_val_0 == 2149223216u)
            {
                goto L28;
            }
            if (switch_val_0 == 2149223476u)
            {
                goto L31;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // Setup. If bit 0 of the byte at 2148073472+31076+S4 is set, L17 passes the entity on to
    // 2149207704.
    L1:
        c.V0 = c.S4 & 65535u;
        c.At = 2148073472u;
        uint tmp_1_0 = c.At;
        uint tmp_1_1 = c.V0;
        c.At = tmp_1_0 + tmp_1_1;
        c.V0 = mem.ReadU8(c.At + 31076u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            goto L17;
        }
        // RBO2_InitializeEntity runs with A0 = 2149056512+1076. The search then looks for the
        // first zero halfword among the 31 at -5880.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1076u;
        c.S0 = 0u;
        c.RA = 2149219352u;
        SoTN_rbo2.RBO2_InitializeEntity(c, m);
        c.S5 = 2149253120u;
        c.S5 = c.S5 - 5880u;
        c.V0 = c.S0 << 16;
        // Slot i is at -5880 + 2i. The search stops at the first zero or when i reaches 31, and S3
        // gets the slot number; 31 means all slots are in use.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            uint tmp_2_0 = c.V0;
            uint tmp_2_1 = c.S5;
            c.V0 = tmp_2_0 + tmp_2_1;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0u)
            {
                c.V0 = c.S0 + 1u;
                goto L2;
            }
            c.V0 = c.S0 + 1u;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
    L2:
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        // With no free slot, or a -1 from the allocator (A0 = 4, A1 = 7), the state is set to 0 so
        // setup is tried again on the next call.
        c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A0 = 4u;
        }
        else
        {
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 7u;
            c.RA = 2149219452u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.S2 != c.V0)
            {
                c.V1 = 8388608u;
                goto L3;
            }
            c.V1 = 8388608u;
        }
        mem.WriteU16(c.S1 + 44u, 0);
        goto L23;
    // Takes the slot: +100 = chain index, +140 = slot, and +52 gains 8388608. The slot halfword
    // becomes 16, and L5 stores 16 there again on every call.
    L3:
        c.V0 = mem.ReadU32(c.S1 + 52u);
        mem.WriteU32(c.S1 + 100u, c.S2);
        mem.WriteU16(c.S1 + 140u, (ushort)c.S0);
        uint tmp_3_0 = c.V0;
        uint tmp_3_1 = c.V1;
        c.V0 = tmp_3_0 | tmp_3_1;
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = c.S3 << 1;
        uint tmp_4_0 = c.V0;
        uint tmp_4_1 = c.S5;
        c.V0 = tmp_4_0 + tmp_4_1;
        c.V1 = 16u;
        mem.WriteU16(c.V0, (ushort)c.V1);
        // The routine at 2147745792-14292 gets A0 and A1 from halfwords +8 and +10 of 16-byte
        // record S4 in the table whose address is the word at 2147745792-14256, and A2 = slot.
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14256u);
        c.V0 = c.S4 << 4;
        uint tmp_5_0 = c.V0;
        uint tmp_5_1 = c.V1;
        c.V0 = tmp_5_0 + tmp_5_1;
        c.A0 = mem.ReadU16(c.V0 + 8u);
        c.A1 = mem.ReadU16(c.V0 + 10u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14292u);
        c.A2 = c.S3;
        c.RA = 2149219560u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S2 << 1;
        uint tmp_6_0 = c.V0;
        uint tmp_6_1 = c.S2;
        c.V0 = tmp_6_0 + tmp_6_1;
        c.V0 = c.V0 << 2;
        uint tmp_7_0 = c.V0;
        uint tmp_7_1 = c.S2;
        c.V0 = tmp_7_0 + tmp_7_1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        uint tmp_8_0 = c.V0;
        uint tmp_8_1 = c.V1;
        c.A2 = tmp_8_0 + tmp_8_1;
        if (c.A2 == 0u)
        {
            c.A3 = 0u;
        }
        else
        {
            c.A3 = 0u;
            c.T3 = 8u;
            c.T2 = 26u;
            // Values from the slot: T0 = (slot & 7)*16 | 1, A1 = (slot & 7)*16 | 15, A0 = (slot &
            // 24)*2 | 129 and V1 = (slot & 24)*2 | 143. Slot 10 gives 33, 47, 145 and 159.
            c.T1 = c.S0 + 464u;
            c.V1 = c.S0;
            c.V0 = c.V1 & 7u;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 1u;
            c.A1 = c.V0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // The first node gets +26 = 26, +14 = slot + 464, those four values in its byte
                // pairs, and +50 = 6. Later nodes only get +50 = 8, and every node gets +38 = 126.
                if (c.A3 == 0u)
                {
                    c.V0 = 6u;
                }
                else
                {
                    c.V0 = 6u;
                    mem.WriteU16(c.A2 + 50u, (ushort)c.T3);
                    goto L4;
                }
                mem.WriteU16(c.A2 + 26u, (ushort)c.T2);
                mem.WriteU16(c.A2 + 14u, (ushort)c.T1);
                mem.WriteU8(c.A2 + 36u, (byte)c.T0);
                mem.WriteU8(c.A2 + 12u, (byte)c.T0);
                mem.WriteU8(c.A2 + 48u, (byte)c.A1);
                mem.WriteU8(c.A2 + 24u, (byte)c.A1);
                mem.WriteU8(c.A2 + 25u, (byte)c.A0);
                mem.WriteU8(c.A2 + 13u, (byte)c.A0);
                mem.WriteU8(c.A2 + 49u, (byte)c.V1);
                mem.WriteU8(c.A2 + 37u, (byte)c.V1);
                mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
            L4:
                c.V0 = 126u;
                mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.A2 = mem.ReadU32(c.A2);
                if (c.A2 == 0u)
                {
                    break;
                }
                c.A3 = c.A3 + 1u;
            }
            c.A3 = c.A3 + 1u;
        }
        // Starts the motion: the halfword at +4 = 32768 (the low 16 bits of 4294934528), +12 =
        // 16384, +144 = 64 as a step counter, and +148 = -512 as the step.
        c.V0 = 4294934528u;
        mem.WriteU16(c.S1 + 4u, (ushort)c.V0);
        c.V0 = 16384u;
        mem.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.S1 + 144u, (ushort)c.V0);
        c.V0 = 4294966784u;
        mem.WriteU32(c.S1 + 148u, c.V0);
        goto L19;
    // +12 moves by +148 on each call. When the counter at +144 hits 0, it resets to 64 and the
    // step changes sign, so +12 swings between 16384 and 16384 - 64*512 = -16384.
    L5:
        c.V0 = mem.ReadU32(c.S1 + 12u);
        c.V1 = mem.ReadU16(c.S1 + 144u);
        c.A0 = mem.ReadU32(c.S1 + 148u);
        c.V1 = c.V1 - 1u;
        uint tmp_9_0 = c.V0;
        uint tmp_9_1 = c.A0;
        c.V0 = tmp_9_0 + tmp_9_1;
        mem.WriteU16(c.S1 + 144u, (ushort)c.V1);
        c.V1 = c.V1 & 65535u;
        if (c.V1 != 0u)
        {
            mem.WriteU32(c.S1 + 12u, c.V0);
        }
        else
        {
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 148u);
            c.V1 = 64u;
            mem.WriteU16(c.S1 + 144u, (ushort)c.V1);
            uint tmp_10_0 = 0u;
            uint tmp_10_1 = c.V0;
            c.V0 = tmp_10_0 - tmp_10_1;
            mem.WriteU32(c.S1 + 148u, c.V0);
        }
        // Calls the routine at 2149208652, then sets this entity's slot at -5880 back to 16.
        c.RA = 2149219832u;
        Dispatcher.Call(c, m, 2149208652u);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140u);
        c.V1 = 16u;
        c.V0 = c.V0 << 1;
        c.At = 2149253120u;
        uint tmp_11_0 = c.At;
        uint tmp_11_1 = c.V0;
        c.At = tmp_11_0 + tmp_11_1;
        mem.WriteU16(c.At - 5880u, (ushort)c.V1);
        goto L19;
    // Calls 2147745792-14264 with A0 = S4 and A1 = 8192. It then sets bit 65536 in +52 and clears
    // a block of halfwords 0, 256, 64 and 16 at SP+32 through DialogueGlyphs.Clear.
    L6:
        c.S0 = c.S4 & 65535u;
        c.A0 = c.S0;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14264u);
        c.A1 = 8192u;
        c.RA = 2149219892u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.S0 < 22u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.A0 = c.SP + 32u;
        }
        else
        {
            c.A0 = c.SP + 32u;
            c.V0 = (uint)(c.S0 < 20u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A1 = 0u;
                goto L7;
            }
            c.A1 = 0u;
            c.At = 2148073472u;
            uint tmp_12_0 = c.At;
            uint tmp_12_1 = c.S0;
            c.At = tmp_12_0 + tmp_12_1;
            c.V0 = mem.ReadU8(c.At + 31076u);
            c.V0 = c.V0 ^ 2u;
            c.At = 2148073472u;
            uint tmp_13_0 = c.At;
            uint tmp_13_1 = c.S0;
            c.At = tmp_13_0 + tmp_13_1;
            mem.WriteU8(c.At + 31076u, (byte)c.V0);
        }
        c.A1 = 0u;
    L7:
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 65536u;
        uint tmp_14_0 = c.V0;
        uint tmp_14_1 = c.V1;
        c.V0 = tmp_14_0 | tmp_14_1;
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 256u;
        mem.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.V0 = 16u;
        mem.WriteU16(c.SP + 32u, 0);
        mem.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 2149220008u;
        DialogueGlyphs.Clear(c, mem);
        c.A3 = 0u;
        c.T0 = 16u;
        c.A0 = 128u;
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.A1 = 167u;
        c.V0 = c.V1 << 1;
        uint tmp_15_0 = c.V0;
        uint tmp_15_1 = c.V1;
        c.V0 = tmp_15_0 + tmp_15_1;
        c.V0 = c.V0 << 2;
        uint tmp_16_0 = c.V0;
        uint tmp_16_1 = c.V1;
        c.V0 = tmp_16_0 + tmp_16_1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        uint tmp_17_0 = c.V0;
        uint tmp_17_1 = c.V1;
        c.A2 = tmp_17_0 + tmp_17_1;
        // First node: +7 = 6, +8 = +26 = 16, +10 = 160, +14 = 417, +24 = 240, +25 = 16, +12 = +13
        // = 0, +38 = 510 and +50 = 8.
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 != 0u)
            {
                c.V0 = 3u;
            }
            else
            {
                c.V0 = 3u;
                c.V0 = 6u;
                mem.WriteU8(c.A2 + 7u, (byte)c.V0);
                c.V0 = 160u;
                mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = 240u;
                mem.WriteU8(c.A2 + 24u, (byte)c.V0);
                c.V0 = 417u;
                mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
                c.V0 = 510u;
                mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.V0 = 8u;
                mem.WriteU16(c.A2 + 26u, (ushort)c.T0);
                mem.WriteU16(c.A2 + 8u, (ushort)c.T0);
                mem.WriteU8(c.A2 + 12u, 0);
                mem.WriteU8(c.A2 + 13u, 0);
                mem.WriteU8(c.A2 + 25u, (byte)c.T0);
                goto L9;
            }
            // The next two nodes get +7 = 3, 128 in +8/+20/+32/+44 and 167 in +10/+22/+34/+46,
            // with all twelve bytes from +4 to +42 zeroed.
            mem.WriteU8(c.A2 + 7u, (byte)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.A2 + 44u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 32u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 20u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 8u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 46u, (ushort)c.A1);
            mem.WriteU16(c.A2 + 34u, (ushort)c.A1);
            mem.WriteU16(c.A2 + 22u, (ushort)c.A1);
            mem.WriteU16(c.A2 + 10u, (ushort)c.A1);
            mem.WriteU8(c.A2 + 40u, 0);
            mem.WriteU8(c.A2 + 28u, 0);
            mem.WriteU8(c.A2 + 16u, 0);
            mem.WriteU8(c.A2 + 4u, 0);
            mem.WriteU8(c.A2 + 41u, 0);
            mem.WriteU8(c.A2 + 29u, 0);
            mem.WriteU8(c.A2 + 17u, 0);
            mem.WriteU8(c.A2 + 5u, 0);
            mem.WriteU8(c.A2 + 42u, 0);
            mem.WriteU8(c.A2 + 30u, 0);
            mem.WriteU8(c.A2 + 18u, 0);
            // The second node then gets 128 in the +6 group and the third node 128 in the +5
            // group. Both get +38 = 509 and +50 = 17, and the state advances through L15.
            if (c.A3 != c.V0)
            {
                mem.WriteU8(c.A2 + 6u, 0);
            }
            else
            {
                mem.WriteU8(c.A2 + 6u, 0);
                mem.WriteU8(c.A2 + 42u, (byte)c.A0);
                mem.WriteU8(c.A2 + 30u, (byte)c.A0);
                mem.WriteU8(c.A2 + 18u, (byte)c.A0);
                mem.WriteU8(c.A2 + 6u, (byte)c.A0);
                goto L8;
            }
            mem.WriteU8(c.A2 + 41u, (byte)c.A0);
            mem.WriteU8(c.A2 + 29u, (byte)c.A0);
            mem.WriteU8(c.A2 + 17u, (byte)c.A0);
            mem.WriteU8(c.A2 + 5u, (byte)c.A0);
        L8:
            c.V0 = 509u;
            mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
            c.V0 = 17u;
        L9:
            mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        }
        while (c.V0 != 0u);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto L15;
    // Clears the 3072 bytes at 2148007936-4124; A3 counts from 3071 down to -1.
    L10:
        c.S0 = 0u;
        c.S3 = 2148007936u;
        c.S3 = c.S3 - 4124u;
        c.V0 = c.S3;
        c.A0 = 2149056512u;
        c.A0 = mem.ReadU32(c.A0 + 5412u);
        c.A3 = 3071u;
        mem.WriteU16(c.SP + 40u, 0);
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.V0, 0);
            c.A3 = c.A3 - 1u;
            if ((int)c.A3 < 0)
            {
                break;
            }
            c.V0 = c.V0 + 1u;
        }
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.SP + 40u, 0);
        c.S2 = c.S4 << 4;
        // Blits two strings with RBO2_BlitChar (A1 = SP+40, A2 = the buffer, A3 = 192). The first
        // string is at the address held in the word at 2149056512+5412. At its terminating zero,
        // A0 switches to word 0 of record S4 in the 16-byte table at 2147745792-14256, and the
        // second zero ends the loop.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 != 0u)
            {
                c.A1 = c.SP + 40u;
            }
            else
            {
                c.A1 = c.SP + 40u;
                if (c.S0 != 0u)
                {
                    c.S0 = 1u;
                    break;
                }
                c.S0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14256u);
                uint tmp_18_0 = c.S2;
                uint tmp_18_1 = c.V0;
                c.V0 = tmp_18_0 + tmp_18_1;
                c.A0 = mem.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 192u;
            c.RA = 2149220432u;
            SoTN_rbo2.RBO2_BlitChar(c, m);
            // The next byte address is taken from V0 after each blit.
            c.A0 = c.V0;
        }
        // SoTN_main.LoadTPage gets the buffer with A1 to A3 = 0 and stack words 256, 384 and 16.
        // Then +124 = 0, +126 takes the halfword left at SP+40, and the state advances.
        c.A0 = c.S3;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = 256u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = 384u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = 16u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149220484u;
        SoTN_main.LoadTPage(c, m);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        mem.WriteU16(c.S1 + 124u, 0);
        c.V1 = mem.ReadU16(c.SP + 40u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 126u, (ushort)c.V1);
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L19;
    // Moves the two nodes after the first node of the +100 chain apart. The first loses 4 at +22
    // and 3 at +32 and gains 2 at +46 and 3 at +44. The second loses 2 at +22 and 3 at +8 and
    // gains 4 at +46 and 3 at +20. +10 and +34 copy +22 and +46.
    L11:
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 0u;
        c.V0 = c.V1 << 1;
        uint tmp_19_0 = c.V0;
        uint tmp_19_1 = c.V1;
        c.V0 = tmp_19_0 + tmp_19_1;
        c.V0 = c.V0 << 2;
        uint tmp_20_0 = c.V0;
        uint tmp_20_1 = c.V1;
        c.V0 = tmp_20_0 + tmp_20_1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        uint tmp_21_0 = c.At;
        uint tmp_21_1 = c.V0;
        c.At = tmp_21_0 + tmp_21_1;
        c.A2 = mem.ReadU32(c.At + 28652u);
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 == 0u)
            {
                c.A0 = mem.ReadU16(c.A2 + 22u);
                c.A1 = mem.ReadU16(c.A2 + 46u);
                c.V0 = mem.ReadU16(c.A2 + 32u);
                c.V1 = mem.ReadU16(c.A2 + 44u);
                c.A0 = c.A0 - 4u;
                c.A1 = c.A1 + 2u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
            }
            else
            {
                c.A0 = mem.ReadU16(c.A2 + 22u);
                c.A1 = mem.ReadU16(c.A2 + 46u);
                c.V0 = mem.ReadU16(c.A2 + 8u);
                c.V1 = mem.ReadU16(c.A2 + 20u);
                c.A0 = c.A0 - 2u;
                c.A1 = c.A1 + 4u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 20u, (ushort)c.V1);
            }
            mem.WriteU16(c.A2 + 22u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 10u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 46u, (ushort)c.A1);
            mem.WriteU16(c.A2 + 34u, (ushort)c.A1);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
        }
        while (c.V0 != 0u);
        goto L14;
    // Placement from the counter k = +124: V1 = 12(k+1), T1 = 128 - V1 and T0 = 128 + V1.
    L12:
        c.A3 = 0u;
        c.A2 = 2454257664u;
        c.A1 = mem.ReadU16(c.S1 + 124u);
        c.A2 = c.A2 | 9363u;
        c.V0 = c.A1 + 1u;
        c.V1 = c.V0 << 1;
        uint tmp_22_0 = c.V1;
        uint tmp_22_1 = c.V0;
        c.V1 = tmp_22_0 + tmp_22_1;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        uint tmp_23_0 = c.A0;
        uint tmp_23_1 = c.A1;
        c.A0 = tmp_23_0 - tmp_23_1;
        // A0 = 120k / 7, rounded toward zero, computed from the high half of a 64-bit multiply
        // followed by a shift and a sign correction. k = 1 gives A0 = 17, V1 = 24, T1 = 104 and T0
        // = 152.
        c.A0 = c.A0 << 3;
        uint tmp_24_0 = c.A0;
        uint tmp_24_1 = c.A2;
        long tmp_24_2 = (long)(int)tmp_24_0 * (long)(int)tmp_24_1;
        c.LO = (uint)tmp_24_2;
        c.HI = (uint)(tmp_24_2 >> 32);
        c.V0 = 128u;
        uint tmp_25_0 = c.V0;
        uint tmp_25_1 = c.V1;
        c.T1 = tmp_25_0 - tmp_25_1;
        c.T0 = c.V1 + 128u;
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        uint tmp_26_0 = c.V0;
        uint tmp_26_1 = c.V1;
        c.V0 = tmp_26_0 + tmp_26_1;
        c.V0 = c.V0 << 2;
        uint tmp_27_0 = c.V0;
        uint tmp_27_1 = c.V1;
        c.V0 = tmp_27_0 + tmp_27_1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        uint tmp_28_0 = c.At;
        uint tmp_28_1 = c.V0;
        c.At = tmp_28_0 + tmp_28_1;
        c.A2 = mem.ReadU32(c.At + 28652u);
        c.V0 = c.HI;
        uint tmp_29_0 = c.V0;
        uint tmp_29_1 = c.A0;
        c.V0 = tmp_29_0 + tmp_29_1;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        uint tmp_30_0 = c.V0;
        uint tmp_30_1 = c.A0;
        c.A0 = tmp_30_0 - tmp_30_1;
        do
        {
            Interrupts.Poll(c, m);
            // The first of the three nodes after the chain head takes +32 = A0 + 104, +44 = 152 -
            // A0, +20 = T1 and +8 = T0. Its +22/+10 and +46/+34 come from the halfword tables at
            // 2149056512+5432 and +5416 indexed by k, plus 167, and its +30/+42 lose 16.
            if (c.A3 != 0u)
            {
                c.V0 = c.A0 + 104u;
            }
            else
            {
                c.V0 = c.A0 + 104u;
                mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
                c.V0 = 152u;
                uint tmp_31_0 = c.V0;
                uint tmp_31_1 = c.A0;
                c.V0 = tmp_31_0 - tmp_31_1;
                mem.WriteU16(c.A2 + 20u, (ushort)c.T1);
                mem.WriteU16(c.A2 + 8u, (ushort)c.T0);
                mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
                c.At = 2149056512u;
                uint tmp_32_0 = c.At;
                uint tmp_32_1 = c.A1;
                c.At = tmp_32_0 + tmp_32_1;
                c.V0 = mem.ReadU16(c.At + 5432u);
                c.V0 = c.V0 + 167u;
                mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.A2 + 42u);
                c.At = 2149056512u;
                uint tmp_33_0 = c.At;
                uint tmp_33_1 = c.A1;
                c.At = tmp_33_0 + tmp_33_1;
                c.V1 = mem.ReadU16(c.At + 5416u);
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                mem.WriteU8(c.A2 + 42u, (byte)c.V0);
                mem.WriteU8(c.A2 + 30u, (byte)c.V0);
                goto L13;
            }
            // The other two nodes mirror the first: +8 = A0 + 104, +20 = 152 - A0, +44 = T1 and
            // +32 = T0. Their tables are at +5448 and +5464, and they fade +5/+17 by 16. With A0 =
            // 17 the values are 121 and 135.
            mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V0 = 152u;
            uint tmp_34_0 = c.V0;
            uint tmp_34_1 = c.A0;
            c.V0 = tmp_34_0 - tmp_34_1;
            mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 44u, (ushort)c.T1);
            mem.WriteU16(c.A2 + 32u, (ushort)c.T0);
            c.At = 2149056512u;
            uint tmp_35_0 = c.At;
            uint tmp_35_1 = c.A1;
            c.At = tmp_35_0 + tmp_35_1;
            c.V0 = mem.ReadU16(c.At + 5448u);
            c.V0 = c.V0 + 167u;
            mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.A2 + 17u);
            c.At = 2149056512u;
            uint tmp_36_0 = c.At;
            uint tmp_36_1 = c.A1;
            c.At = tmp_36_0 + tmp_36_1;
            c.V1 = mem.ReadU16(c.At + 5464u);
            c.V0 = c.V0 - 16u;
            c.V1 = c.V1 + 167u;
            mem.WriteU8(c.A2 + 17u, (byte)c.V0);
            mem.WriteU8(c.A2 + 5u, (byte)c.V0);
        L13:
            mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
            mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        }
        while (c.V0 != 0u);
    // +124 counts calls. At 8 it resets to 0 and the state advances.
    L14:
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V1 = 8u;
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = c.V0 & 65535u;
        if (c.V0 != c.V1)
        {
            goto L19;
        }
        c.V0 = mem.ReadU16(c.S1 + 44u);
        mem.WriteU16(c.S1 + 124u, 0);
        c.V0 = c.V0 + 1u;
    L15:
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L19;
    // The first node gets +50 = 0 and +8 = 128 - +126. +124 counts on each call, and once it
    // reaches 97 the entity is passed on at L17.
    L16:
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.V0 = c.V1 << 1;
        uint tmp_37_0 = c.V0;
        uint tmp_37_1 = c.V1;
        c.V0 = tmp_37_0 + tmp_37_1;
        c.V0 = c.V0 << 2;
        uint tmp_38_0 = c.V0;
        uint tmp_38_1 = c.V1;
        c.V0 = tmp_38_0 + tmp_38_1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        uint tmp_39_0 = c.V0;
        uint tmp_39_1 = c.V1;
        c.A2 = tmp_39_0 + tmp_39_1;
        c.V1 = mem.ReadU16(c.S1 + 126u);
        c.V0 = 128u;
        mem.WriteU16(c.A2 + 50u, 0);
        uint tmp_40_0 = c.V0;
        uint tmp_40_1 = c.V1;
        c.V0 = tmp_40_0 - tmp_40_1;
        mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V0 = (uint)(c.V0 < 97u ? 1 : 0);
        if (c.V0 != 0u)
        {
            goto L19;
        }
    // Passes the entity to 2149207704 and returns without the shared update.
    L17:
        c.A0 = c.S1;
        c.RA = 2149221168u;
        Dispatcher.Call(c, m, 2149207704u);
        goto L23;
    // Fills a node whose +50 was 8: +26 = 26, +14 = 433, 16 and 96 in its byte pairs, and 80 at
    // +13/+25.
    L18:
        Interrupts.Poll(c, m);
        c.V0 = 26u;
        mem.WriteU16(c.A2 + 26u, (ushort)c.V0);
        c.V0 = 433u;
        mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
        c.V0 = 16u;
        mem.WriteU8(c.A2 + 48u, (byte)c.V0);
        mem.WriteU8(c.A2 + 24u, (byte)c.V0);
        c.V0 = 80u;
        mem.WriteU8(c.A2 + 25u, (byte)c.V0);
        mem.WriteU8(c.A2 + 13u, (byte)c.V0);
        c.V0 = 96u;
        mem.WriteU8(c.A2 + 36u, 0);
        mem.WriteU8(c.A2 + 12u, 0);
        mem.WriteU8(c.A2 + 49u, (byte)c.V0);
        mem.WriteU8(c.A2 + 37u, (byte)c.V0);
        // i = +130 & 7 selects entries of the halfword tables at 2149056512+5480 and +5496. Entity
        // +2 plus the first entry, minus 6 and plus 6, goes to +8/+32 and +20/+44; entity +6 plus
        // the second entry does the same for +10/+22 and +34/+46.
        c.V1 = mem.ReadU16(c.S1 + 130u);
        c.S0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = c.V1 & 7u;
        c.V1 = c.V1 << 1;
        c.At = 2149056512u;
        uint tmp_41_0 = c.At;
        uint tmp_41_1 = c.V1;
        c.At = tmp_41_0 + tmp_41_1;
        c.V0 = mem.ReadU16(c.At + 5480u);
        uint tmp_42_0 = c.S0;
        uint tmp_42_1 = c.V0;
        c.V0 = tmp_42_0 + tmp_42_1;
        c.A0 = c.V0 - 6u;
        c.V0 = c.V0 + 6u;
        mem.WriteU16(c.A2 + 32u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 8u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
        c.S0 = mem.ReadU16(c.S1 + 6u);
        c.At = 2149056512u;
        uint tmp_43_0 = c.At;
        uint tmp_43_1 = c.V1;
        c.At = tmp_43_0 + tmp_43_1;
        c.V1 = mem.ReadU16(c.At + 5496u);
        // All twelve bytes from +4 to +42 become 128, +38 = 127, +19 = 0 and +50 = 55. L22 counts
        // +19 up to retire the node.
        c.V0 = 128u;
        mem.WriteU8(c.A2 + 40u, (byte)c.V0);
        mem.WriteU8(c.A2 + 28u, (byte)c.V0);
        mem.WriteU8(c.A2 + 16u, (byte)c.V0);
        mem.WriteU8(c.A2 + 4u, (byte)c.V0);
        mem.WriteU8(c.A2 + 41u, (byte)c.V0);
        mem.WriteU8(c.A2 + 29u, (byte)c.V0);
        mem.WriteU8(c.A2 + 17u, (byte)c.V0);
        mem.WriteU8(c.A2 + 5u, (byte)c.V0);
        mem.WriteU8(c.A2 + 42u, (byte)c.V0);
        mem.WriteU8(c.A2 + 30u, (byte)c.V0);
        uint tmp_44_0 = c.S0;
        uint tmp_44_1 = c.V1;
        c.V1 = tmp_44_0 + tmp_44_1;
        c.A0 = c.V1 - 6u;
        c.V1 = c.V1 + 6u;
        mem.WriteU16(c.A2 + 22u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 10u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
        mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
        mem.WriteU8(c.A2 + 18u, (byte)c.V0);
        mem.WriteU8(c.A2 + 6u, (byte)c.V0);
        c.V0 = 127u;
        mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
        c.V0 = 55u;
        mem.WriteU8(c.A2 + 19u, 0);
        mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
        goto L20;
    // Shared update. While the state is below 2, RBO2_BlinkItem runs with A0 = entity and A1 = the
    // halfword at 2147745792-13928.
    L19:
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 == 0u)
        {
            goto L22;
        }
        c.A1 = 2147745792u;
        c.A1 = mem.ReadU16(c.A1 - 13928u);
        c.A0 = c.S1;
        c.RA = 2149221452u;
        SoTN_rbo2.RBO2_BlinkItem(c, m);
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        uint tmp_45_0 = c.V1;
        uint tmp_45_1 = c.V0;
        c.V1 = tmp_45_0 + tmp_45_1;
        c.V1 = c.V1 << 2;
        uint tmp_46_0 = c.V1;
        uint tmp_46_1 = c.V0;
        c.V1 = tmp_46_0 + tmp_46_1;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        uint tmp_47_0 = c.V1;
        uint tmp_47_1 = c.V0;
        c.A2 = tmp_47_0 + tmp_47_1;
        // The walk starts three links past the chain head, so the fourth node is the first one
        // used.
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        }
        while ((int)c.A3 >= 0);
        // A timer at +128 counts down in L21. At zero, the first of four nodes from the fourth
        // node with +50 == 8 is filled by L18.
        c.V0 = mem.ReadU16(c.S1 + 128u);
        if (c.V0 != 0u)
        {
            c.A3 = 0u;
            goto L21;
        }
        c.A3 = 0u;
        c.V1 = 8u;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A2 + 50u);
            if (c.V0 == c.V1)
            {
                c.A3 = c.A3 + 1u;
                goto L18;
            }
            c.A3 = c.A3 + 1u;
            c.A2 = mem.ReadU32(c.A2);
            c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
        }
        while (c.V0 != 0u);
    // The timer restarts at 4 and +130 counts how many nodes were filled, which varies the table
    // pick in L18. This also runs when no spare node was found.
    L20:
        c.V0 = mem.ReadU16(c.S1 + 130u);
        c.V1 = 4u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
        goto L22;
    L21:
        c.V0 = mem.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
    // Advances every node from the fourth onward whose +50 is not 8.
    L22:
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        uint tmp_48_0 = c.V1;
        uint tmp_48_1 = c.V0;
        c.V1 = tmp_48_0 + tmp_48_1;
        c.V1 = c.V1 << 2;
        uint tmp_49_0 = c.V1;
        uint tmp_49_1 = c.V0;
        c.V1 = tmp_49_0 + tmp_49_1;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        uint tmp_50_0 = c.V1;
        uint tmp_50_1 = c.V0;
        c.A2 = tmp_50_0 + tmp_50_1;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        }
        while ((int)c.A3 >= 0);
        if (c.A2 == 0u)
        {
            c.A3 = 8u;
        }
        else
        {
            c.A3 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 50u);
                if (c.V0 != c.A3)
                {
                    // On calls where +19 & 3 is nonzero, +22 and +46 drop by 1 and their old
                    // values go to +10 and +34. Otherwise +46/+34 drop by 2, +32 rises by 1 and
                    // +44 falls by 1, with the old values written to +8 and +20.
                    c.V0 = mem.ReadU8(c.A2 + 19u);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 != 0u)
                    {
                        c.V1 = mem.ReadU16(c.A2 + 22u);
                        c.A0 = mem.ReadU16(c.A2 + 46u);
                        c.V0 = c.V1 - 1u;
                        mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
                        c.V0 = c.A0 - 1u;
                        mem.WriteU16(c.A2 + 10u, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 34u, (ushort)c.A0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A2 + 46u);
                        c.V1 = mem.ReadU16(c.A2 + 32u);
                        c.A0 = mem.ReadU16(c.A2 + 44u);
                        c.V0 = c.V0 - 2u;
                        mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
                        c.V0 = c.V1 + 1u;
                        mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
                        c.V0 = c.A0 - 1u;
                        mem.WriteU16(c.A2 + 8u, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 20u, (ushort)c.A0);
                    }
                    // Each of the three byte groups loses 6, and +19 counts up. At 17 the node
                    // gets +50 = 8 and stops, so a node filled with 128 lasts 17 calls and ends at
                    // 26.
                    c.V1 = mem.ReadU8(c.A2 + 40u);
                    c.A0 = mem.ReadU8(c.A2 + 41u);
                    c.V0 = mem.ReadU8(c.A2 + 19u);
                    c.V1 = c.V1 - 6u;
                    c.V0 = c.V0 + 1u;
                    mem.WriteU8(c.A2 + 19u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A2 + 42u);
                    c.A1 = mem.ReadU8(c.A2 + 19u);
                    c.A0 = c.A0 - 6u;
                    mem.WriteU8(c.A2 + 40u, (byte)c.V1);
                    mem.WriteU8(c.A2 + 28u, (byte)c.V1);
                    mem.WriteU8(c.A2 + 16u, (byte)c.V1);
                    mem.WriteU8(c.A2 + 4u, (byte)c.V1);
                    mem.WriteU8(c.A2 + 41u, (byte)c.A0);
                    mem.WriteU8(c.A2 + 29u, (byte)c.A0);
                    mem.WriteU8(c.A2 + 17u, (byte)c.A0);
                    mem.WriteU8(c.A2 + 5u, (byte)c.A0);
                    c.V0 = c.V0 - 6u;
                    c.A1 = (uint)(c.A1 < 17u ? 1 : 0);
                    mem.WriteU8(c.A2 + 42u, (byte)c.V0);
                    mem.WriteU8(c.A2 + 30u, (byte)c.V0);
                    mem.WriteU8(c.A2 + 18u, (byte)c.V0);
                    if (c.A1 != 0u)
                    {
                        mem.WriteU8(c.A2 + 6u, (byte)c.V0);
                    }
                    else
                    {
                        mem.WriteU8(c.A2 + 6u, (byte)c.V0);
                        mem.WriteU16(c.A2 + 50u, (ushort)c.A3);
                    }
                }
                c.A2 = mem.ReadU32(c.A2);
            }
            while (c.A2 != 0u);
        }
    // Exit for the handlers above, with the frame layout saved at entry.
    L23:
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S5 = mem.ReadU32(c.SP + 68u);
        c.S4 = mem.ReadU32(c.SP + 64u);
        c.S3 = mem.ReadU32(c.SP + 60u);
        c.S2 = mem.ReadU32(c.SP + 56u);
        c.S1 = mem.ReadU32(c.SP + 52u);
        c.S0 = mem.ReadU32(c.SP + 48u);
        c.SP = c.SP + 80u;
        return;
    // From here to L32 the steps match RBO2_EntityMessageBox's handlers and work on the entity in
    // S0. RBO2_InitializeEntity runs with A0 = 2149056512+1076.
    L24:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1076u;
        c.RA = 2149222312u;
        SoTN_rbo2.RBO2_InitializeEntity(c, m);
        // +52 gains 65536 and has 134217728 toggled. +48 is set to 96 when it is zero; L31 counts
        // against it.
        c.V1 = 65536u;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.A0 = mem.ReadU16(c.S0 + 48u);
        uint tmp_51_0 = c.V0;
        uint tmp_51_1 = c.V1;
        c.V0 = tmp_51_0 | tmp_51_1;
        c.V1 = 134217728u;
        uint tmp_52_0 = c.V0;
        uint tmp_52_1 = c.V1;
        c.V0 = tmp_52_0 ^ tmp_52_1;
        if (c.A0 != 0u)
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 96u;
            mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }
        // Allocates with A0 = 4 and A1 = 3. A result of -1 puts the state back to 0. Otherwise
        // +100 = index, +52 gains 8388608 and every node gets +50 = 8.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 3u;
        c.RA = 2149222376u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 44u, 0);
            goto L32;
        }
        uint tmp_53_0 = c.V0;
        uint tmp_53_1 = c.A0;
        c.V0 = tmp_53_0 + tmp_53_1;
        c.V0 = c.V0 << 2;
        uint tmp_54_0 = c.V0;
        uint tmp_54_1 = c.A0;
        c.V0 = tmp_54_0 + tmp_54_1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        uint tmp_55_0 = c.V0;
        uint tmp_55_1 = c.V1;
        c.A1 = tmp_55_0 + tmp_55_1;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S0 + 100u, c.A0);
        uint tmp_56_0 = c.V0;
        uint tmp_56_1 = c.V1;
        c.V0 = tmp_56_0 | tmp_56_1;
        if (c.A1 == 0u)
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                c.A1 = mem.ReadU32(c.A1);
            }
            while (c.A1 != 0u);
        }
        // The text at +124 starts with two header bytes: +128 takes the first and +130 the second,
        // and the pointer moves past them.
        c.A0 = mem.ReadU32(c.S0 + 124u);
        c.V0 = mem.ReadU8(c.A0);
        mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 124u);
        c.V1 = mem.ReadU8(c.A0 + 1u);
        c.V0 = c.V0 + 2u;
        mem.WriteU32(c.S0 + 124u, c.V0);
        mem.WriteU16(c.S0 + 130u, (ushort)c.V1);
        goto L32;
    // Clears a block of halfwords 0, 384, 64 and +130 through DialogueGlyphs.Clear. The chain is
    // then laid out around the point given by entity +2 and +6.
    L25:
        c.A0 = c.SP + 32u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 384u;
        mem.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.SP + 32u, 0);
        mem.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        mem.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 2149222572u;
        DialogueGlyphs.Clear(c, mem);
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        uint tmp_57_0 = c.V0;
        uint tmp_57_1 = c.V1;
        c.V0 = tmp_57_0 + tmp_57_1;
        c.V0 = c.V0 << 2;
        uint tmp_58_0 = c.V0;
        uint tmp_58_1 = c.V1;
        c.V0 = tmp_58_0 + tmp_58_1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        uint tmp_59_0 = c.V0;
        uint tmp_59_1 = c.V1;
        c.A1 = tmp_59_0 + tmp_59_1;
        if (c.A1 == 0u)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            c.A0 = 128u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // First node: +7 = 6, +26 = 16, +8 = +2 - +128/2, +10 = +6 - +130/2, +12 = 0, +13
                // = 128, +24 and +25 = the low bytes of +128 and +130, +14 = 417, +38 = 509 and
                // +50 = 8.
                if (c.A2 != 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    mem.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V0 = 16u;
                    mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.V1 = mem.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 >> 1;
                    uint tmp_60_0 = c.V1;
                    uint tmp_60_1 = c.V0;
                    c.V1 = tmp_60_0 - tmp_60_1;
                    mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    c.V1 = mem.ReadU16(c.S0 + 6u);
                    mem.WriteU8(c.A1 + 12u, 0);
                    mem.WriteU8(c.A1 + 13u, (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    uint tmp_61_0 = c.V1;
                    uint tmp_61_1 = c.V0;
                    c.V1 = tmp_61_0 - tmp_61_1;
                    mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.S0 + 128u);
                    mem.WriteU8(c.A1 + 24u, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.S0 + 130u);
                    c.V0 = 417u;
                    mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
                    c.V0 = 509u;
                    mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 8u;
                    mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    mem.WriteU8(c.A1 + 25u, (byte)c.V1);
                    goto L26;
                }
                // Other nodes: +7 = 3, +8/+32 = +2 - +128/2 - 4 and +20/+44 = +2 + +128/2 + 4.
                // With +2 = 128 and +128 = 64, that is 92 and 164 against the first node's 96.
                mem.WriteU8(c.A1 + 7u, (byte)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 128u);
                c.V0 = mem.ReadU16(c.S0 + 2u);
                c.V1 = c.V1 >> 1;
                uint tmp_62_0 = c.V0;
                uint tmp_62_1 = c.V1;
                c.V0 = tmp_62_0 - tmp_62_1;
                c.V0 = c.V0 - 4u;
                mem.WriteU16(c.A1 + 32u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 128u);
                c.V0 = mem.ReadU16(c.S0 + 2u);
                mem.WriteU8(c.A1 + 40u, 0);
                mem.WriteU8(c.A1 + 28u, 0);
                mem.WriteU8(c.A1 + 16u, 0);
                mem.WriteU8(c.A1 + 4u, 0);
                mem.WriteU8(c.A1 + 41u, 0);
                mem.WriteU8(c.A1 + 29u, 0);
                mem.WriteU8(c.A1 + 17u, 0);
                mem.WriteU8(c.A1 + 5u, 0);
                mem.WriteU8(c.A1 + 42u, 0);
                mem.WriteU8(c.A1 + 30u, 0);
                mem.WriteU8(c.A1 + 18u, 0);
                mem.WriteU8(c.A1 + 6u, 0);
                c.V1 = c.V1 >> 1;
                uint tmp_63_0 = c.V0;
                uint tmp_63_1 = c.V1;
                c.V0 = tmp_63_0 + tmp_63_1;
                c.V0 = c.V0 + 4u;
                mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = 1u;
                // The second node gets 128 in the +6 group and +10 to +46 = +6 - +130/2 - 4. Later
                // nodes get 128 in the +5 group and +6 + +130/2 + 4. All get +38 = 508 and +50 =
                // 17.
                if (c.A2 == c.V0)
                {
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    mem.WriteU8(c.A1 + 42u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 30u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 18u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 6u, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    uint tmp_64_0 = c.V0;
                    uint tmp_64_1 = c.V1;
                    c.V0 = tmp_64_0 - tmp_64_1;
                    c.V0 = c.V0 - 4u;
                }
                else
                {
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    mem.WriteU8(c.A1 + 41u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 29u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 17u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 5u, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    uint tmp_65_0 = c.V0;
                    uint tmp_65_1 = c.V1;
                    c.V0 = tmp_65_0 + tmp_65_1;
                    c.V0 = c.V0 + 4u;
                }
                mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = 508u;
                mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.V0 = 17u;
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
            L26:
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        goto L30;
    // Clears (+128/2) * +130 bytes at 2148007936-4124, so 64 and 24 clear 768. Nothing is cleared
    // when the product is 0 or less.
    L27:
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.V1 = mem.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 >> 1;
        uint tmp_66_0 = c.V0;
        uint tmp_66_1 = c.V1;
        long tmp_66_2 = (long)(int)tmp_66_0 * (long)(int)tmp_66_1;
        c.LO = (uint)tmp_66_2;
        c.HI = (uint)(tmp_66_2 >> 32);
        c.S2 = 2148007936u;
        c.S2 = c.S2 - 4124u;
        c.S1 = c.S2;
        c.A0 = mem.ReadU32(c.S0 + 124u);
        c.A2 = 0u;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
            mem.WriteU16(c.SP + 40u, 0);
        }
        else
        {
            mem.WriteU16(c.SP + 40u, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S1, 0);
                c.V0 = mem.ReadU16(c.S0 + 128u);
                c.V1 = mem.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                uint tmp_67_0 = c.V0;
                uint tmp_67_1 = c.V1;
                long tmp_67_2 = (long)(int)tmp_67_0 * (long)(int)tmp_67_1;
                c.LO = (uint)tmp_67_2;
                c.HI = (uint)(tmp_67_2 >> 32);
                c.A2 = c.A2 + 1u;
                c.V0 = c.LO;
                uint tmp_68_0 = c.A2;
                uint tmp_68_1 = c.V0;
                c.V0 = (uint)((int)tmp_68_0 < (int)tmp_68_1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S1 = c.S1 + 1u;
            }
            c.S1 = c.S1 + 1u;
            c.S1 = c.S2;
        }
        // Blits the text at +124 with RBO2_BlitChar and A3 = +128/2. Byte 1 resets SP+40 to 0 and
        // moves the write address to the buffer plus 8 * +128. Byte 0 ends the text.
        c.S3 = 1u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 == 0u)
            {
                c.A1 = 0u;
                break;
            }
            c.A1 = 0u;
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 40u;
            }
            else
            {
                c.A1 = c.SP + 40u;
                c.V0 = mem.ReadU16(c.S0 + 128u);
                c.A0 = c.A0 + 1u;
                mem.WriteU16(c.SP + 40u, 0);
                c.V0 = c.V0 << 3;
                uint tmp_69_0 = c.S2;
                uint tmp_69_1 = c.V0;
                c.S1 = tmp_69_0 + tmp_69_1;
                continue;
            }
            c.A3 = mem.ReadU16(c.S0 + 128u);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 2149223160u;
            SoTN_rbo2.RBO2_BlitChar(c, m);
            c.A0 = c.V0;
        }
        // LoadTPage takes the buffer with A2 = A3 = 0 and stack words 384, +128 and +130, and L29
        // advances the state.
        c.A0 = c.S2;
        c.V0 = 384u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.A2 = 0u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149223208u;
        SoTN_main.LoadTPage(c, m);
        goto L29;
    // +134 counts calls. d = (+130 + 8) * +134 / 8, rounded toward zero; 24 and 3 give 12.
    L28:
        c.V0 = mem.ReadU16(c.S0 + 134u);
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        uint tmp_70_0 = c.V0;
        uint tmp_70_1 = c.V1;
        c.V0 = tmp_70_0 + tmp_70_1;
        c.V0 = c.V0 << 2;
        uint tmp_71_0 = c.V0;
        uint tmp_71_1 = c.V1;
        c.V0 = tmp_71_0 + tmp_71_1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        uint tmp_72_0 = c.At;
        uint tmp_72_1 = c.V0;
        c.At = tmp_72_0 + tmp_72_1;
        c.A1 = mem.ReadU32(c.At + 28652u);
        if (c.A1 == 0u)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // The second node of the chain gets +34/+46 = its +10 + d and loses 16 from
                // +6/+18. Later nodes get +10/+22 = their +34 - d and lose 16 from +29/+41.
                if (c.A2 == 0u)
                {
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    c.V1 = mem.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 8u;
                    uint tmp_73_0 = c.V0;
                    uint tmp_73_1 = c.V1;
                    long tmp_73_2 = (long)(int)tmp_73_0 * (long)(int)tmp_73_1;
                    c.LO = (uint)tmp_73_2;
                    c.HI = (uint)(tmp_73_2 >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 10u);
                    c.A0 = mem.ReadU8(c.A1 + 18u);
                    uint tmp_74_0 = c.V1;
                    uint tmp_74_1 = c.V0;
                    c.V1 = tmp_74_0 + tmp_74_1;
                    c.A0 = c.A0 - 16u;
                    mem.WriteU16(c.A1 + 46u, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 34u, (ushort)c.V1);
                    mem.WriteU8(c.A1 + 18u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 6u, (byte)c.A0);
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    c.V1 = mem.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 8u;
                    uint tmp_75_0 = c.V0;
                    uint tmp_75_1 = c.V1;
                    long tmp_75_2 = (long)(int)tmp_75_0 * (long)(int)tmp_75_1;
                    c.LO = (uint)tmp_75_2;
                    c.HI = (uint)(tmp_75_2 >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 34u);
                    c.A0 = mem.ReadU8(c.A1 + 41u);
                    uint tmp_76_0 = c.V1;
                    uint tmp_76_1 = c.V0;
                    c.V1 = tmp_76_0 - tmp_76_1;
                    c.A0 = c.A0 - 16u;
                    mem.WriteU16(c.A1 + 22u, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
                    mem.WriteU8(c.A1 + 41u, (byte)c.A0);
                    mem.WriteU8(c.A1 + 29u, (byte)c.A0);
                }
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        // When +134 reaches 8, L29 clears it and the state advances.
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = 8u;
        if (c.V1 != c.V0)
        {
            goto L32;
        }
    L29:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 134u, 0);
        c.V0 = c.V0 + 1u;
    L30:
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L32;
    // Sets +50 of the chain's first node to 0 on every call; 28702 = 28652 + 50.
    L31:
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        uint tmp_77_0 = c.V0;
        uint tmp_77_1 = c.V1;
        c.V0 = tmp_77_0 + tmp_77_1;
        c.V0 = c.V0 << 2;
        uint tmp_78_0 = c.V0;
        uint tmp_78_1 = c.V1;
        c.V0 = tmp_78_0 + tmp_78_1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        uint tmp_79_0 = c.At;
        uint tmp_79_1 = c.V0;
        c.At = tmp_79_0 + tmp_79_1;
        mem.WriteU16(c.At + 28702u, 0);
        // +134 counts up. Once it exceeds +48, the entity goes to 2149207704, which with the
        // default of 96 happens on the 97th call.
        c.V0 = mem.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        uint tmp_80_0 = c.V0;
        uint tmp_80_1 = c.V1;
        c.V0 = (uint)(tmp_80_0 < tmp_80_1 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.A0 = c.S0;
            c.RA = 2149223564u;
            Dispatcher.Call(c, m, 2149207704u);
        }
    // Reloads RA and S3 to S0 and releases the 80-byte frame.
    L32:
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }

    public static bool RBO2_EntityMessageBox(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo2", m, false)) { return true; }
        RBO2_EntityMessageBox_Body(c, m);
        return false;
    }

    /// <summary>
    /// Per-call update of a text box entity in A0. States 0 to 4 jump through the table at
    /// 2149187584-20588, and higher states return at once. The handlers allocate a three-node chain
    /// and read a two-byte header from the text pointer at +124, build the frame around entity
    /// point +2/+6, render the text into a buffer, widen the nodes over eight calls, and hold the
    /// result for +48 calls.
    /// </summary>
    private static void RBO2_EntityMessageBox_Body(CpuContext c, IMemory m)
    {
        ScriptMemory mem = new ScriptMemory(m, "rbo2", 2149247060u, true);
        // 80-byte frame: RA at SP+72, S3 to S1 at SP+68 to SP+60 and S0 at SP+56. S0 keeps the
        // entity for every handler.
        c.SP = c.SP - 80u;
        mem.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 72u, c.RA);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            uint tmp_0_0 = c.At;
            uint tmp_0_1 = c.V0;
            c.At = tmp_0_0 + tmp_0_1;
            c.V0 = mem.ReadU32(c.At - 20588u);
            uint switch_val_0 = c.V0;
            if (switch_val_0 <= 2149222524u)
            {
                if (switch_val_0 == 2149222296u)
                {
                    goto L0;
                }
                if (switch_val_0 == 2149222524u)
                {
                    goto L1;
                }
            }
            else
            {
                if (switch_val_0 == 2149223000u)
                {
                    goto L3;
                }
                if (switch_val_0 == 2149223216u)
                {
                    goto L4;
                }
                if (switch_val_0 == 2149223476u)
                {
                    goto L7;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Setup. With +48 at 0, the lifetime becomes 96 calls. Bit 134217728 of +52 flips on every
        // entry here, so two runs cancel each other.
        L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1076u;
            c.RA = 2149222312u;
            SoTN_rbo2.RBO2_InitializeEntity(c, m);
            c.V1 = 65536u;
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.A0 = mem.ReadU16(c.S0 + 48u);
            uint tmp_1_0 = c.V0;
            uint tmp_1_1 = c.V1;
            c.V0 = tmp_1_0 | tmp_1_1;
            c.V1 = 134217728u;
            uint tmp_2_0 = c.V0;
            uint tmp_2_1 = c.V1;
            c.V0 = tmp_2_0 ^ tmp_2_1;
            if (c.A0 != 0u)
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Allocation with A0 = 4 and A1 = 3. A result of -1 sets the state to 0, so setup
            // repeats on the next call.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149222376u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 44u, 0);
                goto L8;
            }
            uint tmp_3_0 = c.V0;
            uint tmp_3_1 = c.A0;
            c.V0 = tmp_3_0 + tmp_3_1;
            c.V0 = c.V0 << 2;
            uint tmp_4_0 = c.V0;
            uint tmp_4_1 = c.A0;
            c.V0 = tmp_4_0 + tmp_4_1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            uint tmp_5_0 = c.V0;
            uint tmp_5_1 = c.V1;
            c.A1 = tmp_5_0 + tmp_5_1;
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S0 + 100u, c.A0);
            uint tmp_6_0 = c.V0;
            uint tmp_6_1 = c.V1;
            c.V0 = tmp_6_0 | tmp_6_1;
            if (c.A1 == 0u)
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = mem.ReadU32(c.A1);
                }
                while (c.A1 != 0u);
            }
            // Header bytes 48 and 16 would give +128 = 48 and +130 = 16, and +124 then points at
            // the first text byte.
            c.A0 = mem.ReadU32(c.S0 + 124u);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 124u);
            c.V1 = mem.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            mem.WriteU32(c.S0 + 124u, c.V0);
            mem.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L8;
        // The cleared block uses +130 as its fourth halfword, so a taller header clears more.
        L1:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            mem.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            mem.WriteU16(c.SP + 32u, 0);
            mem.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            mem.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 2149222572u;
            DialogueGlyphs.Clear(c, mem);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            uint tmp_7_0 = c.V0;
            uint tmp_7_1 = c.V1;
            c.V0 = tmp_7_0 + tmp_7_1;
            c.V0 = c.V0 << 2;
            uint tmp_8_0 = c.V0;
            uint tmp_8_1 = c.V1;
            c.V0 = tmp_8_0 + tmp_8_1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            uint tmp_9_0 = c.V0;
            uint tmp_9_1 = c.V1;
            c.A1 = tmp_9_0 + tmp_9_1;
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 128u;
                // With +2 = 160 and +6 = 120 and header values 64 and 16, the first node gets +8 =
                // 128 and +10 = 112.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        mem.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 16u;
                        mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 128u);
                        c.V1 = mem.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        uint tmp_10_0 = c.V1;
                        uint tmp_10_1 = c.V0;
                        c.V1 = tmp_10_0 - tmp_10_1;
                        mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 12u, 0);
                        mem.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        uint tmp_11_0 = c.V1;
                        uint tmp_11_1 = c.V0;
                        c.V1 = tmp_11_0 - tmp_11_1;
                        mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        c.V0 = mem.ReadU8(c.S0 + 128u);
                        mem.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 509u;
                        mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        mem.WriteU8(c.A1 + 25u, (byte)c.V1);
                        goto L2;
                    }
                    // For the same values the other nodes span 124 to 196. The second node's +10
                    // to +46 become 120 - 8 - 4 = 108, and the third node's become 132.
                    mem.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 128u);
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    uint tmp_12_0 = c.V0;
                    uint tmp_12_1 = c.V1;
                    c.V0 = tmp_12_0 - tmp_12_1;
                    c.V0 = c.V0 - 4u;
                    mem.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 128u);
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    mem.WriteU8(c.A1 + 40u, 0);
                    mem.WriteU8(c.A1 + 28u, 0);
                    mem.WriteU8(c.A1 + 16u, 0);
                    mem.WriteU8(c.A1 + 4u, 0);
                    mem.WriteU8(c.A1 + 41u, 0);
                    mem.WriteU8(c.A1 + 29u, 0);
                    mem.WriteU8(c.A1 + 17u, 0);
                    mem.WriteU8(c.A1 + 5u, 0);
                    mem.WriteU8(c.A1 + 42u, 0);
                    mem.WriteU8(c.A1 + 30u, 0);
                    mem.WriteU8(c.A1 + 18u, 0);
                    mem.WriteU8(c.A1 + 6u, 0);
                    c.V1 = c.V1 >> 1;
                    uint tmp_13_0 = c.V0;
                    uint tmp_13_1 = c.V1;
                    c.V0 = tmp_13_0 + tmp_13_1;
                    c.V0 = c.V0 + 4u;
                    mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    c.V0 = 1u;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = mem.ReadU16(c.S0 + 130u);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 42u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 30u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 18u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        uint tmp_14_0 = c.V0;
                        uint tmp_14_1 = c.V1;
                        c.V0 = tmp_14_0 - tmp_14_1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = mem.ReadU16(c.S0 + 130u);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 41u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 29u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 17u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        uint tmp_15_0 = c.V0;
                        uint tmp_15_1 = c.V1;
                        c.V0 = tmp_15_0 + tmp_15_1;
                        c.V0 = c.V0 + 4u;
                    }
                    mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = 508u;
                    mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 17u;
                    mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                L2:
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L6;
        // For header values 64 and 16 the clear covers 32 * 16 = 512 bytes. Each 1 byte in the
        // text moves output to the buffer plus 512.
        L3:
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.V1 = mem.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            uint tmp_16_0 = c.V0;
            uint tmp_16_1 = c.V1;
            long tmp_16_2 = (long)(int)tmp_16_0 * (long)(int)tmp_16_1;
            c.LO = (uint)tmp_16_2;
            c.HI = (uint)(tmp_16_2 >> 32);
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                mem.WriteU16(c.SP + 40u, 0);
            }
            else
            {
                mem.WriteU16(c.SP + 40u, 0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1, 0);
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    uint tmp_17_0 = c.V0;
                    uint tmp_17_1 = c.V1;
                    long tmp_17_2 = (long)(int)tmp_17_0 * (long)(int)tmp_17_1;
                    c.LO = (uint)tmp_17_2;
                    c.HI = (uint)(tmp_17_2 >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    uint tmp_18_0 = c.A2;
                    uint tmp_18_1 = c.V0;
                    c.V0 = (uint)((int)tmp_18_0 < (int)tmp_18_1 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            c.S3 = 1u;
            // Rendering stops at the first zero byte. A1 = 0 is left for LoadTPage.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    mem.WriteU16(c.SP + 40u, 0);
                    c.V0 = c.V0 << 3;
                    uint tmp_19_0 = c.S2;
                    uint tmp_19_1 = c.V0;
                    c.S1 = tmp_19_0 + tmp_19_1;
                    continue;
                }
                c.A3 = mem.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149223160u;
                SoTN_rbo2.RBO2_BlitChar(c, m);
                c.A0 = c.V0;
            }
            c.A0 = c.S2;
            c.V0 = 384u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149223208u;
            SoTN_main.LoadTPage(c, m);
            goto L5;
        // With +130 = 16, d grows by 3 per call: 3, 6, 9 and so on up to 24 at the eighth call,
        // when the state advances.
        L4:
            c.V0 = mem.ReadU16(c.S0 + 134u);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            uint tmp_20_0 = c.V0;
            uint tmp_20_1 = c.V1;
            c.V0 = tmp_20_0 + tmp_20_1;
            c.V0 = c.V0 << 2;
            uint tmp_21_0 = c.V0;
            uint tmp_21_1 = c.V1;
            c.V0 = tmp_21_0 + tmp_21_1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            uint tmp_22_0 = c.At;
            uint tmp_22_1 = c.V0;
            c.At = tmp_22_0 + tmp_22_1;
            c.A1 = mem.ReadU32(c.At + 28652u);
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        uint tmp_23_0 = c.V0;
                        uint tmp_23_1 = c.V1;
                        long tmp_23_2 = (long)(int)tmp_23_0 * (long)(int)tmp_23_1;
                        c.LO = (uint)tmp_23_2;
                        c.HI = (uint)(tmp_23_2 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 10u);
                        c.A0 = mem.ReadU8(c.A1 + 18u);
                        uint tmp_24_0 = c.V1;
                        uint tmp_24_1 = c.V0;
                        c.V1 = tmp_24_0 + tmp_24_1;
                        c.A0 = c.A0 - 16u;
                        mem.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 18u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 6u, (byte)c.A0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        uint tmp_25_0 = c.V0;
                        uint tmp_25_1 = c.V1;
                        long tmp_25_2 = (long)(int)tmp_25_0 * (long)(int)tmp_25_1;
                        c.LO = (uint)tmp_25_2;
                        c.HI = (uint)(tmp_25_2 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 34u);
                        c.A0 = mem.ReadU8(c.A1 + 41u);
                        uint tmp_26_0 = c.V1;
                        uint tmp_26_1 = c.V0;
                        c.V1 = tmp_26_0 - tmp_26_1;
                        c.A0 = c.A0 - 16u;
                        mem.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 41u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0)
            {
                goto L8;
            }
        L5:
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU16(c.S0 + 134u, 0);
            c.V0 = c.V0 + 1u;
        L6:
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L8;
        // Holds the box: the first node's +50 is zeroed on every call until +134 passes +48.
        L7:
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            uint tmp_27_0 = c.V0;
            uint tmp_27_1 = c.V1;
            c.V0 = tmp_27_0 + tmp_27_1;
            c.V0 = c.V0 << 2;
            uint tmp_28_0 = c.V0;
            uint tmp_28_1 = c.V1;
            c.V0 = tmp_28_0 + tmp_28_1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            uint tmp_29_0 = c.At;
            uint tmp_29_1 = c.V0;
            c.At = tmp_29_0 + tmp_29_1;
            mem.WriteU16(c.At + 28702u, 0);
            c.V0 = mem.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            uint tmp_30_0 = c.V0;
            uint tmp_30_1 = c.V1;
            c.V0 = (uint)(tmp_30_0 < tmp_30_1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149223564u;
                Dispatcher.Call(c, m, 2149207704u);
            }
        }
    // Common exit for all handlers except the unmatched-table path.
    L8:
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }
}
