using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

/// <summary>
/// Methods come in pairs: a public gate that checks ScriptMemory.Enabled for "nz0", and a private
/// _Body that does the work. Bodies reach other routines through SoTN_nz0, SoTN_main,
/// DialogueGlyphs or Dispatcher.Call, never by calling another _Body directly.
/// </summary>
public static class ScriptFunctions_nz0
{
    /// <summary>
    /// Returns true and touches neither registers nor memory when ScriptMemory.Enabled rejects
    /// "nz0" for this memory; otherwise it runs the body and returns false. Every public method
    /// below has this same shape; some pass false as a third argument to Enabled.
    /// </summary>
    public static bool CutsceneUnk1_nz0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("nz0", m)) return true;
        CutsceneUnk1_nz0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Resets the text-layout fields used by CutsceneUnk4_nz0 and by block5 and block31 of the
    /// cutscene driver. It sets the halfwords at -18796 and -18798 to 2, the line index at -18794
    /// and the word at -18790 to 0, the wait byte at -18786 to 0 and its reload byte at -18785 to
    /// 8. It also sets -18802 to the value at -18800 plus 20. Nothing here writes -18800 itself.
    /// </summary>
    private static void CutsceneUnk1_nz0_Body(CpuContext c, IMemory m)
    {
        // Each call builds a fresh ScriptMemory view over m for "nz0"; the view is a local and is
        // not kept between calls.
        var mem = new ScriptMemory(m, "nz0", 2149365384U);
        c.V0 = 2U;
        c.At = 2149384192U;
        // The same 2 goes to -18796 and -18798. Block5 of the driver copies -18796 back into
        // -18798 at each new line, so -18796 is the column every line restarts from, and -18798 is
        // the column that block31 advances by 2 per character.
        mem.WriteU16(c.At - 18796U, (ushort)c.V0);
        c.At = 2149384192U;
        mem.WriteU16(c.At - 18798U, (ushort)c.V0);
        c.V0 = 2149384192U;
        // The -18800 value is read into V0 here and used only at the end, so a value of 100 there
        // makes -18802 become 120.
        c.V0 = mem.ReadU16(c.V0 - 18800U);
        c.V1 = 8U;
        c.At = 2149384192U;
        // -18794 is the line index that CutsceneUnk4_nz0, ScaleCutsceneAvatar_nz0 and block31 read
        // as a signed 16-bit number. Zero restarts layout at the first cached node slot.
        mem.WriteU16(c.At - 18794U, 0);
        c.At = 2149384192U;
        // Bit 0 of -18790 is tested by block5 of the driver. Clearing it lets new lines move the
        // -18802 value on by 12 again, until the line index reaches 4 and the bit is set.
        mem.WriteU16(c.At - 18790U, 0);
        c.At = 2149384192U;
        // Wait byte tested at the top of the interpreter loop (block3). Zero lets the next script
        // byte run in the same call.
        mem.WriteU8(c.At - 18786U, 0);
        c.At = 2149384192U;
        // Reload value for the wait byte. Block31 copies this byte into -18786 after every
        // character it handles, so 8 here means eight idle driver calls between characters, until
        // opcode block6 writes a different value.
        mem.WriteU8(c.At - 18785U, (byte)(c.V1));
        // -18802 ends as -18800 plus 20. CutsceneUnk4_nz0 writes it into a line node's +10, and
        // block5 adds 12 to it per new line while bit 0 of -18790 is clear.
        c.V0 = c.V0 + 20U;
        c.At = 2149384192U;
        mem.WriteU16(c.At - 18802U, (ushort)c.V0);
    }

    /// <summary>
    /// After the body runs, the driver's block1 tests the low byte of V0: the body leaves 1 on
    /// success and 0 when no nodes could be had. When this gate returns true instead, V0 is left
    /// untouched.
    /// </summary>
    public static bool SetCutsceneScript_nz0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("nz0", m)) return true;
        SetCutsceneScript_nz0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Starts a dialogue script. It maps the script address through DialogueScripts.ResolveStart
    /// and asks the routine whose address is stored at 2147745792-14408 for a run of nodes (A0 = 6,
    /// A1 = 7). On success it records the node index, the script pointer and two empty held-index
    /// slots, and resets layout through CutsceneUnk1_nz0. It then caches the addresses of the first
    /// six nodes in the slots from -18784 to -18764 and fills the sixth, seventh and eighth nodes
    /// with fixed values.
    /// </summary>
    private static void SetCutsceneScript_nz0_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "nz0", 2149365384U);
        // The resolved address replaces A0 first, so S1 and the script pointer stored at -18808
        // hold the resolved address, not the one the caller passed.
        c.A0 = DialogueScripts.ResolveStart("nz0", c.A0, m);
        // A 32-byte frame on SP holds S0 at +16, S1 at +20 and RA at +24. The arm0 exit reloads
        // them, so both the success and the failure path end at arm0.
        c.SP = c.SP - 32U;
        mem.WriteU32(c.SP + 20U, c.S1);
        c.S1 = c.A0;
        c.A0 = 6U;
        c.V0 = 2147745792U;
        // The routine is found at run time by reading a word at 2147745792-14408 and is called
        // through Dispatcher.Call. RA is loaded with a fixed constant first, as before every call
        // in this file.
        c.V0 = mem.ReadU32(c.V0 - 14408U);
        c.A1 = 7U;
        mem.WriteU32(c.SP + 24U, c.RA);
        mem.WriteU32(c.SP + 16U, c.S0);
        c.RA = 2149283144U;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 2149384192U;
        c.S0 = c.S0 - 18752U;
        // A left shift then an arithmetic right shift by 16 sign-extends the low half of the
        // result. 0xFFFF becomes 0xFFFFFFFF, which equals V1 = 4294967295 (-1), the failure value;
        // 0x0005 stays 5.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295U;
        if (c.V0 != c.V1)
        {
            // Success path: the node index is kept at -18752. The driver's block1 copies it to the
            // entity's +100 field.
            mem.WriteU32(c.S0, c.V0);
        }
        else
        {
            // Failure path: -1 is written and at once replaced by 0, so -18752 ends at 0. V0 = 0
            // makes block1 leave the step unchanged, so the start is tried again on the next
            // driver call.
            mem.WriteU32(c.S0, c.V0);
            mem.WriteU32(c.S0, 0);
            c.V0 = 0U;
            goto arm0;
        }
        c.At = 2149384192U;
        // -18808 is the script read pointer that the interpreter advances byte by byte and that
        // the jump opcodes overwrite.
        mem.WriteU32(c.At - 18808U, c.S1);
        c.At = 2149384192U;
        // Clearing -18748 stops the driver from calling CutsceneRun_nz0 until SetCutsceneEnd_nz0
        // sets it to 1 again.
        mem.WriteU16(c.At - 18748U, 0);
        c.At = 2149384192U;
        // V1 still holds -1 from the comparison, so both held-index slots, -18756 and -18760,
        // start out as -1. The driver's pre-check and block11 and block39 treat -1 as nothing
        // held.
        mem.WriteU32(c.At - 18756U, c.V1);
        c.At = 2149384192U;
        mem.WriteU32(c.At - 18760U, c.V1);
        c.RA = 2149283224U;
        // CutsceneUnk1_nz0 runs after the pointer and index slots are set but before the node
        // addresses are cached. It does not touch -18752, so the index read back on the next line
        // is the one just stored.
        SoTN_nz0.CutsceneUnk1_nz0(c, m);
        c.V1 = mem.ReadU32(c.S0);
        // Node address = index * 52 + (2148007936 + 28652). The shift-add steps form 3x, 12x, 13x
        // and then 52x, so index 2 lands 104 bytes past the base. The same formula appears
        // wherever an index from -18752, -18756, -18760 or entity +100 is turned into a node.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652U;
        c.V0 = c.V0 + c.V1;
        c.At = 2149384192U;
        // Six slots, 4 bytes apart from -18784 up to -18764, receive the first six nodes in list
        // order. Each node's first word links to the next one, and each node visited gets 8 in its
        // +50 halfword.
        mem.WriteU32(c.At - 18784U, c.V0);
        c.V1 = mem.ReadU32(c.V0);
        c.A2 = 8U;
        mem.WriteU16(c.V0 + 50U, (ushort)(c.A2));
        c.At = 2149384192U;
        mem.WriteU32(c.At - 18780U, c.V1);
        c.V0 = mem.ReadU32(c.V1);
        mem.WriteU16(c.V1 + 50U, (ushort)(c.A2));
        c.At = 2149384192U;
        mem.WriteU32(c.At - 18776U, c.V0);
        c.V1 = mem.ReadU32(c.V0);
        mem.WriteU16(c.V0 + 50U, (ushort)(c.A2));
        c.At = 2149384192U;
        mem.WriteU32(c.At - 18772U, c.V1);
        c.A0 = mem.ReadU32(c.V1);
        mem.WriteU16(c.V1 + 50U, (ushort)(c.A2));
        c.At = 2149384192U;
        mem.WriteU32(c.At - 18768U, c.A0);
        c.A1 = mem.ReadU32(c.A0);
        // V0 = 1 is the success result. Nothing after this point writes V0, so 1 is what block1
        // sees.
        c.V0 = 1U;
        mem.WriteU16(c.A0 + 50U, (ushort)(c.A2));
        c.At = 2149384192U;
        mem.WriteU32(c.At - 18764U, c.A1);
        c.V1 = mem.ReadU32(c.A1);
        c.A0 = 4U;
        // The sixth node (slot -18764) gets byte +7 = 4. The seventh node, which has no slot,
        // gets: byte +7 = 3; bytes 255 at +4, +16, +28 and +40; zero at +5, +6, +17, +18, +29,
        // +30, +41 and +42; halfwords 4 at +8 and +32, 248 at +20 and +44, and 509 at +38.
        mem.WriteU8(c.A1 + 7U, (byte)(c.A0));
        c.A0 = 3U;
        mem.WriteU16(c.A1 + 50U, (ushort)(c.A2));
        c.A1 = 255U;
        mem.WriteU8(c.V1 + 7U, (byte)(c.A0));
        c.A0 = 4U;
        mem.WriteU8(c.V1 + 40U, (byte)(c.A1));
        mem.WriteU8(c.V1 + 28U, (byte)(c.A1));
        mem.WriteU8(c.V1 + 16U, (byte)(c.A1));
        mem.WriteU8(c.V1 + 4U, (byte)(c.A1));
        mem.WriteU8(c.V1 + 41U, 0);
        mem.WriteU8(c.V1 + 29U, 0);
        mem.WriteU8(c.V1 + 17U, 0);
        mem.WriteU8(c.V1 + 5U, 0);
        mem.WriteU8(c.V1 + 42U, 0);
        mem.WriteU8(c.V1 + 30U, 0);
        mem.WriteU8(c.V1 + 18U, 0);
        mem.WriteU8(c.V1 + 6U, 0);
        mem.WriteU16(c.V1 + 32U, (ushort)(c.A0));
        mem.WriteU16(c.V1 + 8U, (ushort)(c.A0));
        c.A0 = 248U;
        mem.WriteU16(c.V1 + 44U, (ushort)(c.A0));
        mem.WriteU16(c.V1 + 20U, (ushort)(c.A0));
        c.A0 = 509U;
        mem.WriteU16(c.V1 + 38U, (ushort)(c.A0));
        mem.WriteU16(c.V1 + 50U, (ushort)(c.A2));
        // The eighth node is reached through the seventh's link. It gets byte +7 = 1, +8 = 3, +10
        // = 47, byte +13 = 74, bytes +4 to +6 = 255 (A1 still holds 255) and +38 = 508. Every node
        // touched here ends with +50 = 8.
        c.V1 = mem.ReadU32(c.V1);
        c.A0 = 1U;
        mem.WriteU8(c.V1 + 7U, (byte)(c.A0));
        c.A0 = 3U;
        mem.WriteU16(c.V1 + 8U, (ushort)(c.A0));
        c.A0 = 47U;
        mem.WriteU16(c.V1 + 10U, (ushort)(c.A0));
        c.A0 = 74U;
        mem.WriteU8(c.V1 + 13U, (byte)(c.A0));
        c.A0 = 508U;
        mem.WriteU8(c.V1 + 6U, (byte)(c.A1));
        mem.WriteU8(c.V1 + 5U, (byte)(c.A1));
        mem.WriteU8(c.V1 + 4U, (byte)(c.A1));
        mem.WriteU16(c.V1 + 38U, (ushort)(c.A0));
        mem.WriteU16(c.V1 + 50U, (ushort)(c.A2));
    // Shared exit for both outcomes: restores RA, S1 and S0 and releases the 32-byte frame.
    arm0:
        c.RA = mem.ReadU32(c.SP + 24U);
        c.S1 = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U;
    }

    /// <summary>
    /// This gate passes false as the third argument to ScriptMemory.Enabled, unlike the gates for
    /// the cutscene driver's helpers.
    /// </summary>
    public static bool CutsceneUnk3_nz0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("nz0", m, false)) return true;
        CutsceneUnk3_nz0_Body(c, m);
        return false;
    }

    private static void CutsceneUnk3_nz0_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "nz0", 2149365384U);
        c.SP = c.SP - 32U;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 384U;
        mem.WriteU16(c.SP + 18U, (ushort)(c.V0));
        c.V0 = 64U;
        mem.WriteU16(c.SP + 20U, (ushort)(c.V0));
        c.V0 = 12U;
        c.A0 = c.SP + 16U;
        c.A1 = 0U;
        c.A2 = 0U;
        c.A3 = 0U;
        mem.WriteU32(c.SP + 24U, c.RA);
        mem.WriteU16(c.SP + 16U, 0);
        mem.WriteU16(c.SP + 22U, (ushort)(c.V0));
        c.RA = 2149283632U;
        DialogueGlyphs.Clear(c, mem);
        c.RA = mem.ReadU32(c.SP + 24U);
        c.SP = c.SP + 32U;
    }

    /// <summary>
    /// Gate for the line-preparation body; it uses the plain two-argument Enabled check.
    /// </summary>
    public static bool CutsceneUnk4_nz0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("nz0", m)) return true;
        CutsceneUnk4_nz0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Prepares the node for the current line. After DialogueGlyphs.PrepareLine, it calls the
    /// routine at the fixed address 2149283556 with the line index, then picks the node cached in
    /// slot number (line index) from -18784 onward. It writes that node's layout: +10 from -18802,
    /// +8 from -18804 plus 4, +14 from -18788, bytes 192 and 12 at +24 and +25, +38 = 511, +50 = 0,
    /// and byte +13 = line * 12 - 128. DialogueGlyphs.BeginLine runs last.
    /// </summary>
    private static void CutsceneUnk4_nz0_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "nz0", 2149365384U);
        DialogueGlyphs.PrepareLine(c, mem);
        c.SP = c.SP - 24U;
        mem.WriteU32(c.SP + 16U, c.S0);
        // S0 points at the line index (-18794) and is held across the call. The index is read from
        // memory again afterwards, both for the slot lookup and for the +13 value.
        c.S0 = 2149384192U;
        c.S0 = c.S0 - 18794U;
        mem.WriteU32(c.SP + 20U, c.RA);
        c.A0 = (uint)(short)mem.ReadU16(c.S0);
        c.RA = 2149283680U;
        Dispatcher.Call(c, m, 2149283556U);
        // Slot address = S0 + index * 4 + 10, and S0 + 10 is -18784, the first slot, so index 2
        // reads -18776, the third slot. Block5 keeps the index between 0 and 4 by wrapping 5 back
        // to 0.
        c.V0 = (uint)(short)mem.ReadU16(c.S0);
        c.V0 = c.V0 << 2;
        c.V0 = c.S0 + c.V0;
        c.V1 = mem.ReadU32(c.V0 + 10U);
        c.V0 = 16U;
        mem.WriteU16(c.V1 + 26U, (ushort)(c.V0));
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 - 18788U);
        mem.WriteU16(c.V1 + 14U, (ushort)(c.V0));
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 - 18802U);
        mem.WriteU8(c.V1 + 12U, 0);
        mem.WriteU16(c.V1 + 10U, (ushort)(c.V0));
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 - 18804U);
        c.V0 = c.V0 + 4U;
        mem.WriteU16(c.V1 + 8U, (ushort)(c.V0));
        c.A0 = (uint)(short)mem.ReadU16(c.S0);
        c.V0 = 192U;
        mem.WriteU8(c.V1 + 24U, (byte)(c.V0));
        c.V0 = 12U;
        mem.WriteU8(c.V1 + 25U, (byte)(c.V0));
        c.V0 = 511U;
        mem.WriteU16(c.V1 + 38U, (ushort)(c.V0));
        mem.WriteU16(c.V1 + 50U, (ushort)(0));
        // Byte +13 = index * 12 - 128, truncated to a byte: index 0 gives 128, index 1 gives 140
        // and index 4 gives 176. ScaleCutsceneAvatar_nz0 later adds to this byte while it takes
        // away from the 12 written to +25 just above.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - 128U;
        mem.WriteU8(c.V1 + 13U, (byte)(c.V0));
        c.RA = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
        // BeginLine gets only the ScriptMemory view and runs after SP and S0 have been restored.
        DialogueGlyphs.BeginLine(mem);
    }

    /// <summary>
    /// Gate for the speaker-name body.
    /// </summary>
    public static bool DrawCutsceneActorName_nz0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("nz0", m)) return true;
        DrawCutsceneActorName_nz0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Lays out a speaker name taken from a table of byte strings, indexed by the low 16 bits of
    /// A0. A first pass counts glyphs up to the 0xFF 0x00 terminator, and the routine at
    /// 2147745792-14408 is asked for that many nodes (A0 = 6). A second pass gives each nonzero
    /// byte a node whose cell comes from the byte's nibbles, with the horizontal value advancing
    /// from 56. If no nodes are available, the entity passed in A1 is destroyed. The new index is
    /// stored at -18756, where block11 and the pre-check pass it on to the routine at -14412.
    /// </summary>
    private static void DrawCutsceneActorName_nz0_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "nz0", 2149365384U);
        c.SP = c.SP - 32U;
        mem.WriteU32(c.SP + 20U, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        // String address = the word at 2149056512 + 5228 + index * 4, so index 3 reads the word 12
        // bytes past the table start.
        c.V0 = c.S0 & 65535U;
        c.V0 = c.V0 << 2;
        c.A1 = 0U;
        mem.WriteU32(c.SP + 24U, c.RA);
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU32(c.At + 5228U);
        c.V0 = 255U;
        // Counting pass. A byte other than 0xFF advances one place and is counted when nonzero.
        // After 0xFF the next byte ends the string when it is 0 and is counted otherwise. For the
        // bytes 0x21, 0x00, 0x35, 0xFF, 0x00 the count is 2, and A2 ends just past the terminator.
        while (true)
        {
            // Interrupts.Poll is called once on each pass, as in every loop in this file.
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.A2);
            if (c.V1 != c.V0)
            {
                c.A2 = c.A2 + 1U;
            }
            else
            {
                c.A2 = c.A2 + 1U;
                c.V1 = mem.ReadU8(c.A2);
                if (c.V1 == 0U)
                {
                    c.A2 = c.A2 + 1U;
                    break;
                }
                c.A2 = c.A2 + 1U;
            }
            if (c.V1 != 0U)
            {
                c.A1 = c.A1 + 1U;
            }
        }
        c.A0 = 6U;
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14408U);
        c.A1 = c.A1 & 65535U;
        c.RA = 2149283956U;
        Dispatcher.Call(c, m, c.V0);
        // Allocation request: A0 = 6 and A1 = the glyph count masked to 16 bits. The result is
        // sign-extended the same way as in SetCutsceneScript_nz0 and compared with -1.
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295U;
        if (c.A1 != c.V0)
        {
            c.V0 = c.A1 << 1;
        }
        else
        {
            // On failure, the entity that came in A1 (kept in S1) is destroyed and nothing else is
            // written; -18756 keeps its previous value.
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 2149283984U;
            SoTN_nz0.DestroyEntity_nz0(c, m);
            goto arm0;
        }
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652U;
        // A0 = first node of the new run (index * 52 + base, with the 3x, 12x, 13x, 52x steps
        // written out). The index is stored at -18756 before the address is tested for zero.
        c.A0 = c.V0 + c.V1;
        c.V1 = 2149384192U;
        c.V1 = c.V1 - 18756U;
        c.V0 = c.S0 & 65535U;
        c.V0 = c.V0 << 2;
        mem.WriteU32(c.V1, c.A1);
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        // The string address is looked up again because the counting pass left A2 past the
        // terminator.
        c.A2 = mem.ReadU32(c.At + 5228U);
        // A zero node address skips drawing; A3 = 56 is set on both paths.
        if (c.A0 == 0U)
        {
            c.A3 = 56U;
        }
        else
        {
            c.A3 = 56U;
            c.T4 = 6U;
            c.T3 = 30U;
            c.T2 = 406U;
            c.T1 = 511U;
            c.A1 = 8U;
            // T0 = -18756 - 44 = -18800. Its halfword plus 6 becomes each glyph's +10; the other
            // constants loaded here are written unchanged to every glyph node.
            c.T0 = c.V1 - 44U;
            // Drawing pass. It runs until the node links end, not until the terminator, so the
            // allocated run length decides how many bytes get a node. A zero byte uses no node and
            // moves the next glyph 4 to the right; each drawn glyph moves it 8.
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A2);
                if (c.V1 != 0U)
                {
                    c.A2 = c.A2 + 1U;
                }
                else
                {
                    c.A2 = c.A2 + 1U;
                    c.A3 = c.A3 + 4U;
                    continue;
                }
                // Glyph cell from the byte: +12 = low nibble * 8 and +13 = high nibble / 2, so
                // byte 0x4B gives +12 = 88 and +13 = 32.
                c.V0 = c.V1 & 15U;
                c.V0 = c.V0 << 3;
                mem.WriteU8(c.A0 + 12U, (byte)(c.V0));
                c.V0 = c.V1 & 240U;
                c.V0 = c.V0 >> 1;
                mem.WriteU8(c.A0 + 7U, (byte)(c.T4));
                mem.WriteU16(c.A0 + 26U, (ushort)(c.T3));
                mem.WriteU16(c.A0 + 14U, (ushort)(c.T2));
                mem.WriteU8(c.A0 + 13U, (byte)(c.V0));
                mem.WriteU8(c.A0 + 25U, (byte)(c.A1));
                mem.WriteU8(c.A0 + 24U, (byte)(c.A1));
                mem.WriteU16(c.A0 + 38U, (ushort)(c.T1));
                mem.WriteU16(c.A0 + 50U, (ushort)(c.A1));
                // The first glyph is placed at 56. With a zero byte between two glyphs, the second
                // lands at 56 + 8 + 4 = 68.
                mem.WriteU16(c.A0 + 8U, (ushort)(c.A3));
                c.V0 = mem.ReadU16(c.T0);
                c.A3 = c.A3 + 8U;
                c.V0 = c.V0 + 6U;
                mem.WriteU16(c.A0 + 10U, (ushort)(c.V0));
                // Moves to the next node through its link word; a zero link ends the loop.
                c.A0 = mem.ReadU32(c.A0);
            } while (c.A0 != 0U);
        }
    // Restores RA, S1 and S0 and pops the 32-byte frame on both the destroy path and the normal
    // path.
    arm0:
        c.RA = mem.ReadU32(c.SP + 24U);
        c.S1 = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U;
    }

    /// <summary>
    /// Gate for the timed-list arming body.
    /// </summary>
    public static bool SetCutsceneEnd_nz0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("nz0", m)) return true;
        SetCutsceneEnd_nz0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Arms the timed command list. It stores A0 + 0x100000 (1048576) at -18744 as the list
    /// pointer, zeroes the counter at -18746 and sets -18748 to 1. That flag makes the driver call
    /// CutsceneRun_nz0 on each call while the entity's step is nonzero. With A0 = 0x1234 the list
    /// pointer becomes 0x101234.
    /// </summary>
    private static void SetCutsceneEnd_nz0_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "nz0", 2149365384U);
        c.V0 = 1048576U;
        c.A0 = c.A0 + c.V0;
        c.V0 = 1U;
        c.At = 2149384192U;
        mem.WriteU32(c.At - 18744U, c.A0);
        c.At = 2149384192U;
        mem.WriteU16(c.At - 18746U, 0);
        c.At = 2149384192U;
        mem.WriteU16(c.At - 18748U, (ushort)(c.V0));
    }

    /// <summary>
    /// Gate for the timed-list runner.
    /// </summary>
    public static bool CutsceneRun_nz0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("nz0", m)) return true;
        CutsceneRun_nz0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Runs the list armed by SetCutsceneEnd_nz0. Each call adds one to the counter at -18746, then
    /// runs every entry whose big-endian 16-bit time is not above the counter, stopping at the
    /// first later entry and leaving the pointer on it. Entries by opcode byte: 0 destroys and
    /// refills an entity slot using nine bytes; 1 destroys an entity slot using four; 2 waits for a
    /// bit of the flag word -18636 and clears it; 3 sets such a bit.
    /// </summary>
    private static void CutsceneRun_nz0_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "nz0", 2149365384U);
        c.SP = c.SP - 32U;
        c.A0 = 2149384192U;
        c.A0 = c.A0 - 18746U;
        mem.WriteU32(c.SP + 28U, c.RA);
        mem.WriteU32(c.SP + 24U, c.S2);
        mem.WriteU32(c.SP + 20U, c.S1);
        mem.WriteU32(c.SP + 16U, c.S0);
        // Once the incremented counter exceeds 65534, that is reaches 65535, -18748 is cleared so
        // the driver stops calling here, and no entries run on that call.
        c.V0 = mem.ReadU16(c.A0);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.A0, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.A0);
        c.V0 = 65534U;
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0U)
        {
            // S1 = -18744, the list pointer. S1 - 2 is the counter, which is read fresh for every
            // entry.
            c.S1 = c.A0 + 2U;
            goto block2;
        }
        c.S1 = c.A0 + 2U;
        c.At = 2149384192U;
        mem.WriteU16(c.At - 18748U, 0);
        goto arm0;
    block0:
        Interrupts.Poll(c, m);
        mem.WriteU32(c.S1, c.A1);
        goto arm0;
    block1:
        Interrupts.Poll(c, m);
        mem.WriteU32(c.S1, c.A2);
        goto arm0;
    block2:
        c.S2 = 1U;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Entry time = byte0 << 8 | byte1, so the bytes 0x01, 0x2C mean tick 300. The pointer
            // is stored past the time before the time is tested.
            c.A1 = mem.ReadU32(c.S1);
            c.V1 = mem.ReadU16(c.S1 - 2U);
            c.V0 = c.A1 + 1U;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.A1);
            c.A2 = c.A1 + 2U;
            mem.WriteU32(c.S1, c.A2);
            c.V0 = mem.ReadU8(c.A1 + 1U);
            c.A0 = c.A0 << 8;
            c.V0 = c.V0 | c.A0;
            c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
            // Not due yet: block0 writes back A1, the entry's own start, so the same entry is
            // tested again on the next call.
            if (c.V1 != 0U)
            {
                c.V0 = c.A1 + 3U;
                goto block0;
            }
            c.V0 = c.A1 + 3U;
            mem.WriteU32(c.S1, c.V0);
            c.V1 = mem.ReadU8(c.A1 + 2U);
            // Opcode 1 skips the else part and lands on the destroy-only code after it. Opcode 0
            // goes to block3, 2 to block4 and 3 to block5.
            if (c.V1 == c.S2)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0U)
                {
                    if (c.V1 == 0U)
                    {
                        c.V0 = c.A1 + 4U;
                        goto block3;
                    }
                    c.V0 = c.A1 + 4U;
                    continue;
                }
                c.V0 = 2U;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3U;
                    goto block4;
                }
                c.V0 = 3U;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.A1 + 4U;
                    goto block5;
                }
                c.V0 = c.A1 + 4U;
                continue;
            // Opcode 0: slot = byte3, and entity address = slot * 188 + (2147942400 + 25304),
            // built as 3x, 48x, 47x, then 188x, so slot 2 is 376 bytes in. The entity is destroyed
            // first and then refilled from the next five bytes.
            block3:
                mem.WriteU32(c.S1, c.V0);
                c.V1 = mem.ReadU8(c.A1 + 3U);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2147942400U;
                c.V1 = c.V1 + 25304U;
                c.S0 = c.V0 + c.V1;
                c.A0 = c.S0;
                c.RA = 2149284540U;
                SoTN_nz0.DestroyEntity_nz0(c, m);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1U;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1);
                mem.WriteU16(c.S0 + 38U, (ushort)(c.V0));
                // +38 takes byte4, and +40 is then looked up in the word table at 2149056512 +
                // 2704 using the value just stored at +38, re-read as a halfword.
                c.V0 = mem.ReadU16(c.S0 + 38U);
                c.V0 = c.V0 << 2;
                c.At = 2149056512U;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 2704U);
                mem.WriteU32(c.S0 + 40U, c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1U;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1);
                // +2 = byte5 << 4 | byte6 and +6 = byte7 << 4 | byte8, so 0x0A and 0x05 give 0xA5
                // = 165. The pointer moves one byte per read, ending 9 bytes past the entry start.
                c.V0 = c.V0 << 4;
                mem.WriteU16(c.S0 + 2U, (ushort)(c.V0));
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1U;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1);
                c.V1 = mem.ReadU16(c.S0 + 2U);
                c.V0 = c.V0 | c.V1;
                mem.WriteU16(c.S0 + 2U, (ushort)(c.V0));
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1U;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1);
                c.V0 = c.V0 << 4;
                mem.WriteU16(c.S0 + 6U, (ushort)(c.V0));
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1U;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1);
                c.V1 = mem.ReadU16(c.S0 + 6U);
                c.V0 = c.V0 | c.V1;
                mem.WriteU16(c.S0 + 6U, (ushort)(c.V0));
                continue;
            }
            // Opcode 1: consumes four bytes and destroys the entity in slot byte3 with the same
            // 188-byte stride, writing nothing else.
            c.V0 = c.A1 + 4U;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.A1 + 3U);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 2147942400U;
            c.V0 = c.V0 + 25304U;
            c.A0 = c.A0 + c.V0;
            c.RA = 2149284792U;
            SoTN_nz0.DestroyEntity_nz0(c, m);
            continue;
        // Opcode 2: byte3 names a bit of -18636 (the shift uses it masked to 0..31). It is read
        // through the pointer just stored at -18744, which points at A1 + 3. If the bit is clear,
        // block1 writes A2 = A1 + 2 as the pointer and the call ends. If it is set, the bit is
        // cleared and the pointer moves to A1 + 4.
        block4:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18744U);
            c.V1 = 2149384192U;
            c.V1 = mem.ReadU32(c.V1 - 18636U);
            c.V0 = mem.ReadU8(c.V0);
            c.V0 = c.V1 >> (int)(c.V0 & 31U);
            c.V0 = c.V0 & 1U;
            if (c.V0 == 0U)
            {
                c.V0 = c.A1 + 4U;
                goto block1;
            }
            c.V0 = c.A1 + 4U;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.A1 + 3U);
            c.V0 = c.S2 << (int)(c.V0 & 31U);
            c.V0 = ~c.V0;
            c.V0 = c.V0 & c.V1;
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18636U, c.V0);
            continue;
        // Opcode 3: sets bit byte3 of -18636 (byte3 = 5 ORs in 32), and the loop goes straight on
        // to the next entry.
        block5:
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.A1 + 3U);
            c.V1 = 2149384192U;
            c.V1 = mem.ReadU32(c.V1 - 18636U);
            c.V0 = c.S2 << (int)(c.V0 & 31U);
            c.V0 = c.V0 | c.V1;
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18636U, c.V0);
        }
    // Restores RA and S2 to S0 and pops the 32-byte frame.
    arm0:
        c.RA = mem.ReadU32(c.SP + 28U);
        c.S2 = mem.ReadU32(c.SP + 24U);
        c.S1 = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U;
    }

    /// <summary>
    /// Gate for the slot-scrolling body.
    /// </summary>
    public static bool ScaleCutsceneAvatar_nz0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("nz0", m)) return true;
        ScaleCutsceneAvatar_nz0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Moves the cached line slots by one step of A0. It picks a slot from the line index at -18794
    /// plus mem.LineCount minus DialogueGlyphs.VisibleLines, reduced into 0 to 4. That slot's byte
    /// +25 shrinks and byte +13 grows by A0 until +25 reaches 0, and every other slot's +10 drops
    /// by the low byte of A0. Each call also adds 1 to -18792, which the driver's block32 compares
    /// with 6.
    /// </summary>
    private static void ScaleCutsceneAvatar_nz0_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "nz0", 2149365384U);
        c.V0 = 2149384192U;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 - 18794U);
        c.A3 = c.V0 + (uint)(mem.LineCount - DialogueGlyphs.VisibleLines(mem));
        // Repeated subtraction of 5 leaves a non-negative sum in 0 to 4: 7 becomes 2 and 12
        // becomes 2. A negative sum is left as it is. The closing -5 then +5 cancel out.
        c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
        if (c.V0 == 0U)
        {
            c.A3 = c.A3 - 5U;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
                if (c.V0 != 0U) break;
                c.A3 = c.A3 - 5U;
            }
            c.A3 = c.A3 - 5U;
            c.A3 = c.A3 + 5U;
        }
        // The halfword at +46 of the structure whose address is stored at 2147942400-15432 gates
        // the change to the chosen slot: when it is nonzero, only the other slots move.
        c.V0 = 2147942400U;
        c.V0 = mem.ReadU32(c.V0 - 15432U);
        c.V0 = mem.ReadU16(c.V0 + 46U);
        if (c.V0 != 0U)
        {
            c.V1 = 0U;
        }
        else
        {
            c.V1 = 0U;
            // Slot address = -18784 + index * 4. Byte +25 drops by the full A0.
            c.V0 = c.A3 << 2;
            c.At = 2149384192U;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At - 18784U);
            c.V0 = mem.ReadU8(c.A1 + 25U);
            c.V0 = c.V0 - c.A0;
            mem.WriteU8(c.A1 + 25U, (byte)(c.V0));
            // +13 gains A0 on both branches. Starting from the 12 that CutsceneUnk4_nz0 writes to
            // +25, A0 = 2 reaches 0 on the sixth call, by which point +13 has risen by 12.
            c.V0 = mem.ReadU8(c.A1 + 13U);
            c.V1 = mem.ReadU8(c.A1 + 25U);
            c.V0 = c.A0 + c.V0;
            if (c.V1 != 0U)
            {
                mem.WriteU8(c.A1 + 13U, (byte)(c.V0));
            }
            else
            {
                // When +25 reaches 0, the gating halfword read above is incremented, so later
                // calls skip the +25/+13 change, and the slot's node gets +50 = 8.
                mem.WriteU8(c.A1 + 13U, (byte)(c.V0));
                c.V0 = 2147942400U;
                c.V0 = mem.ReadU32(c.V0 - 15432U);
                c.V1 = mem.ReadU16(c.V0 + 46U);
                c.V1 = c.V1 + 1U;
                mem.WriteU16(c.V0 + 46U, (ushort)(c.V1));
                c.V0 = 8U;
                mem.WriteU16(c.A1 + 50U, (ushort)(c.V0));
            }
            c.V1 = 0U;
        }
        // Only the low byte of A0 is used for the other slots; the change to the chosen slot above
        // used all of A0.
        c.A0 = c.A0 & 255U;
        c.A2 = 2149384192U;
        c.A2 = c.A2 - 18784U;
        // Walks all five slots from -18784, skipping the one at index A3; V1 counts 0 to 4 and A2
        // steps 4 bytes per slot.
        while (true)
        {
            Interrupts.Poll(c, m);
            if (c.V1 != c.A3)
            {
                c.A1 = mem.ReadU32(c.A2);
                c.V0 = mem.ReadU16(c.A1 + 10U);
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A1 + 10U, (ushort)(c.V0));
            }
            c.V1 = c.V1 + 1U;
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0U) break;
            c.A2 = c.A2 + 4U;
        }
        // -18792 counts calls. Block5 sets it to 0 before the first scroll, so block32 acts on the
        // sixth call.
        c.A2 = c.A2 + 4U;
        c.V1 = 2149384192U;
        c.V1 = c.V1 - 18792U;
        c.V0 = mem.ReadU16(c.V1);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.V1, (ushort)(c.V0));
    }

    /// <summary>
    /// Gate for the cutscene driver.
    /// </summary>
    public static bool NZ0_EntityCutscene(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("nz0", m)) return true;
        NZ0_EntityCutscene_Body(c, m);
        return false;
    }

    /// <summary>
    /// Per-call driver for the cutscene entity in A0 (kept in S2). A pre-check can switch into skip
    /// mode and advances the timed list while one is armed. Then the step halfword at +44 picks a
    /// handler: its code address is loaded from the table at 2149253120 + 1636 and matched against
    /// known addresses by a comparison tree. Block2 sets up interpreter registers and falls into
    /// block3, which reads opcodes below 25 through a second table at +1668 and treats bytes of 25
    /// and up as characters. While the skip flag at -18812 is set, most opcodes continue in the
    /// same call instead of waiting.
    /// </summary>
    private static void NZ0_EntityCutscene_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "nz0", 2149365384U);
        // Frame of 72 bytes with S0 to S4 at +48 to +64 and RA at +68. Block26 also places call
        // arguments at SP+16 to SP+24, and block31 builds a rectangle at SP+32 to SP+38.
        c.SP = c.SP - 72U;
        mem.WriteU32(c.SP + 56U, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 68U, c.RA);
        mem.WriteU32(c.SP + 64U, c.S4);
        mem.WriteU32(c.SP + 60U, c.S3);
        mem.WriteU32(c.SP + 52U, c.S1);
        mem.WriteU32(c.SP + 48U, c.S0);
        // The pre-check runs only when the step is nonzero, -18628 is nonzero and the skip flag
        // -18812 is still 0.
        c.V0 = mem.ReadU16(c.S2 + 44U);
        if (c.V0 != 0U)
        {
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18628U);
            if (c.V0 != 0U)
            {
                c.V0 = 2149384192U;
                c.V0 = mem.ReadU32(c.V0 - 18812U);
                if (c.V0 == 0U)
                {
                    // It continues when bit 256 of the word at 2147745792-13564 is set or the word
                    // at -16928 is nonzero; with neither, it goes straight to block0. Block48 sets
                    // that same bit 256.
                    c.V0 = 2147745792U;
                    c.V0 = mem.ReadU32(c.V0 - 13564U);
                    c.V0 = c.V0 & 256U;
                    if (c.V0 == 0U)
                    {
                        c.V0 = 2147745792U;
                        c.V0 = mem.ReadU32(c.V0 - 16928U);
                        if (c.V0 == 0U) goto block0;
                    }
                    // The skip starts only when the halfword at 2148073472 + 29844 equals exactly
                    // 2048.
                    c.V1 = 2148073472U;
                    c.V1 = mem.ReadU16(c.V1 + 29844U);
                    c.V0 = 2048U;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 1U;
                    }
                    else
                    {
                        c.V0 = 1U;
                        c.S0 = 2147745792U;
                        c.S0 = c.S0 - 14412U;
                        c.A0 = mem.ReadU32(c.S2 + 100U);
                        c.V1 = mem.ReadU32(c.S0);
                        c.At = 2149384192U;
                        // Entering skip mode: -18812 = 1. The index at entity +100 is passed to
                        // the routine whose address is at 2147745792-14412, bit 0x800000 of entity
                        // +52 is toggled, and the held indices at -18756 and -18760 are passed to
                        // the same routine when they are not -1. The routine at -14372 is then
                        // called with 10, and the step is set back to 1 with substep 0.
                        mem.WriteU32(c.At - 18812U, c.V0);
                        c.S1 = 4294967295U;
                        c.RA = 2149285392U;
                        Dispatcher.Call(c, m, c.V1);
                        c.V0 = mem.ReadU32(c.S2 + 52U);
                        c.V1 = 8388608U;
                        c.V0 = c.V0 ^ c.V1;
                        mem.WriteU32(c.S2 + 52U, c.V0);
                        c.A0 = 2149384192U;
                        c.A0 = mem.ReadU32(c.A0 - 18756U);
                        if (c.A0 != c.S1)
                        {
                            c.V0 = mem.ReadU32(c.S0);
                            c.RA = 2149285444U;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        c.A0 = 2149384192U;
                        c.A0 = mem.ReadU32(c.A0 - 18760U);
                        if (c.A0 != c.S1)
                        {
                            c.V0 = mem.ReadU32(c.S0);
                            c.RA = 2149285480U;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        c.V0 = 2147745792U;
                        c.V0 = mem.ReadU32(c.V0 - 14372U);
                        c.A0 = 10U;
                        c.RA = 2149285500U;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 1U;
                        mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
                        mem.WriteU16(c.S2 + 46U, 0);
                    }
                }
            }
        // Block0: while the step is nonzero and SetCutsceneEnd_nz0 has left -18748 set, the timed
        // list advances once per driver call, before the step handler runs.
        block0:
            c.V0 = mem.ReadU16(c.S2 + 44U);
            if (c.V0 != 0U)
            {
                c.V0 = 2149384192U;
                c.V0 = mem.ReadU16(c.V0 - 18748U);
                if (c.V0 != 0U)
                {
                    c.RA = 2149285556U;
                    SoTN_nz0.CutsceneRun_nz0(c, m);
                }
            }
        }
        // Steps 0 to 7 load a code address from the table at 2149253120 + 1636 + step * 4; a step
        // of 8 or more skips the table load.
        c.V1 = mem.ReadU16(c.S2 + 44U);
        c.V0 = (uint)(c.V1 < 8U ? 1 : 0);
        if (c.V0 == 0U)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120U;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 1636U);
            // The nested comparisons search the known handler addresses in ascending ranges, and
            // each exact match jumps to its label.
            if (c.V0 <= 2149287680U)
            {
                if (c.V0 <= 2149286788U)
                {
                    if (c.V0 <= 2149286052U)
                    {
                        if (c.V0 <= 2149285768U)
                        {
                            if (c.V0 == 2149285600U)
                                goto block1;
                            if (c.V0 == 2149285748U)
                                goto block2;
                            if (c.V0 == 2149285768U)
                                goto block3;
                        }
                        else
                        {
                            if (c.V0 == 2149285868U)
                                goto block4;
                            if (c.V0 == 2149285880U)
                                goto block5;
                            if (c.V0 == 2149286052U)
                                goto block6;
                        }
                    }
                    else if (c.V0 <= 2149286208U)
                    {
                        if (c.V0 == 2149286096U)
                            goto block7;
                        if (c.V0 == 2149286144U)
                            goto block8;
                        if (c.V0 == 2149286208U)
                            goto block9;
                    }
                    else
                    {
                        if (c.V0 == 2149286520U)
                            goto block11;
                        if (c.V0 == 2149286640U)
                            goto block12;
                        if (c.V0 == 2149286788U)
                            goto block13;
                    }
                }
                else if (c.V0 <= 2149287188U)
                {
                    if (c.V0 <= 2149286924U)
                    {
                        if (c.V0 == 2149286828U)
                            goto block14;
                        if (c.V0 == 2149286868U)
                            goto block16;
                        if (c.V0 == 2149286924U)
                            goto block17;
                    }
                    else
                    {
                        if (c.V0 == 2149286996U)
                            goto block19;
                        if (c.V0 == 2149287088U)
                            goto block20;
                        if (c.V0 == 2149287188U)
                            goto block21;
                    }
                }
                else if (c.V0 <= 2149287412U)
                {
                    if (c.V0 == 2149287284U)
                        goto block23;
                    if (c.V0 == 2149287360U)
                        goto block24;
                    if (c.V0 == 2149287412U)
                        goto block25;
                }
                else
                {
                    if (c.V0 == 2149287428U)
                        goto block26;
                    if (c.V0 == 2149287620U)
                        goto block27;
                    if (c.V0 == 2149287680U)
                        goto block28;
                }
            }
            else if (c.V0 <= 2149290340U)
            {
                if (c.V0 <= 2149288432U)
                {
                    if (c.V0 <= 2149288032U)
                    {
                        if (c.V0 == 2149287712U)
                            goto block29;
                        if (c.V0 == 2149287772U)
                            goto block30;
                        if (c.V0 == 2149288032U)
                            goto block32;
                    }
                    else
                    {
                        if (c.V0 == 2149288084U)
                            goto block33;
                        if (c.V0 == 2149288280U)
                            goto block34;
                        if (c.V0 == 2149288432U)
                            goto block35;
                    }
                }
                else if (c.V0 <= 2149289448U)
                {
                    if (c.V0 == 2149289184U)
                        goto block44;
                    if (c.V0 == 2149289400U)
                        goto block48;
                    if (c.V0 == 2149289448U)
                        goto arm0;
                }
                else
                {
                    if (c.V0 == 2149290012U)
                        goto block50;
                    if (c.V0 == 2149290072U)
                        goto block51;
                    if (c.V0 == 2149290340U)
                        goto block52;
                }
            }
            else if (c.V0 <= 2149290724U)
            {
                if (c.V0 <= 2149290540U)
                {
                    if (c.V0 == 2149290380U)
                        goto block54;
                    if (c.V0 == 2149290456U)
                        goto block55;
                    if (c.V0 == 2149290540U)
                        goto block56;
                }
                else
                {
                    if (c.V0 == 2149290612U)
                        goto block57;
                    if (c.V0 == 2149290668U)
                        goto block58;
                    if (c.V0 == 2149290724U)
                        goto block59;
                }
            }
            else if (c.V0 <= 2149290892U)
            {
                if (c.V0 == 2149290780U)
                    goto block60;
                if (c.V0 == 2149290836U)
                    goto block61;
                if (c.V0 == 2149290892U)
                    goto block62;
            }
            else if (c.V0 <= 2149291004U)
            {
                if (c.V0 == 2149290948U)
                    goto block63;
                if (c.V0 == 2149291004U)
                    goto block64;
            }
            else
            {
                if (c.V0 == 2149291064U)
                    goto block65;
                if (c.V0 == 2149291144U)
                    goto block67;
            }
            // A value not matched above is handed to Dispatcher.Call, and the method returns
            // straight away.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Block1 starts the cutscene. If the byte at 2147745792-16783 or the word at -13920 is
        // nonzero, the entity destroys itself through block37. Block48 is what sets that byte, so
        // once block48 has run, later cutscene entities end here.
        block1:
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU8(c.V0 - 16783U);
            if (c.V0 != 0U) goto block37;
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 13920U);
            if (c.V0 != 0U) goto block37;
            // Starts the script at 2149056512 + 15116. A zero low byte in V0 means no nodes were
            // free; the step stays the same, so the start is retried on the next call.
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 15116U;
            c.RA = 2149285656U;
            SoTN_nz0.SetCutsceneScript_nz0(c, m);
            c.V0 = c.V0 & 255U;
            if (c.V0 == 0U)
            {
                c.A0 = 8388608U;
                goto arm0;
            }
            c.A0 = 8388608U;
            c.A0 = c.A0 | 8192U;
            // On success, the flag word -18636, -18628 and the skip flag -18812 are cleared, and
            // the word at 2147745792-14588 is set to 1 (block48 clears it). Entity +52 gains bits
            // 0x800000 and 0x2000, the step advances, and the node index from -18752 is kept at
            // entity +100.
            c.V0 = mem.ReadU32(c.S2 + 52U);
            c.V1 = 1U;
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18636U, 0U);
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18628U, 0U);
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18812U, 0U);
            c.At = 2147745792U;
            mem.WriteU32(c.At - 14588U, c.V1);
            c.V0 = c.V0 | c.A0;
            mem.WriteU32(c.S2 + 52U, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44U);
            c.V1 = 2149384192U;
            c.V1 = mem.ReadU32(c.V1 - 18752U);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
            mem.WriteU32(c.S2 + 100U, c.V1);
            goto arm0;
        // Block2 sets the interpreter's base registers: S4 = -18786 (wait byte), S1 = -18808
        // (script pointer), S0 = -18798 (column) and S3 = -18804. Handlers reach nearby fields as
        // offsets from these: S0 + 4 is the line index -18794, S0 - 4 is -18802, S3 + 4 is -18800
        // and S3 + 40 is slot -18764.
        block2:
            c.S4 = 2149384192U;
            c.S4 = c.S4 - 18786U;
            c.S1 = c.S4 - 22U;
            c.S0 = c.S4 - 12U;
            c.S3 = c.S4 - 18U;
        // Block3 is the interpreter loop head. Outside skip mode, a nonzero wait byte costs one
        // call: block46 decrements it and exits. Otherwise one script byte is read and the pointer
        // advanced. In skip mode the wait byte is ignored, so script bytes run back to back.
        block3:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S4);
            if (c.V0 != 0U)
            {
                c.V0 = 2149384192U;
                c.V0 = mem.ReadU32(c.V0 - 18812U);
                if (c.V0 == 0U) goto block46;
            }
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = c.V0 + 1U;
            mem.WriteU32(c.S1, c.V1);
            c.A2 = mem.ReadU8(c.V0);
            c.V1 = c.A2 & 65535U;
            // Bytes of 25 or more are characters and go to block31; smaller ones index the opcode
            // table at 2149253120 + 1668.
            c.V0 = (uint)(c.V1 < 25U ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.V0 = c.V1 << 2;
                goto block31;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120U;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 1668U);
            if (c.V0 <= 2149287428U)
            {
                if (c.V0 <= 2149286788U)
                {
                    if (c.V0 <= 2149286096U)
                    {
                        if (c.V0 <= 2149285868U)
                        {
                            if (c.V0 == 2149285768U)
                                goto block3;
                            if (c.V0 == 2149285868U)
                                goto block4;
                        }
                        else
                        {
                            if (c.V0 == 2149285880U)
                                goto block5;
                            if (c.V0 == 2149286052U)
                                goto block6;
                            if (c.V0 == 2149286096U)
                                goto block7;
                        }
                    }
                    else if (c.V0 <= 2149286208U)
                    {
                        if (c.V0 == 2149286144U)
                            goto block8;
                        if (c.V0 == 2149286208U)
                            goto block9;
                    }
                    else
                    {
                        if (c.V0 == 2149286520U)
                            goto block11;
                        if (c.V0 == 2149286640U)
                            goto block12;
                        if (c.V0 == 2149286788U)
                            goto block13;
                    }
                }
                else if (c.V0 <= 2149287088U)
                {
                    if (c.V0 <= 2149286868U)
                    {
                        if (c.V0 == 2149286828U)
                            goto block14;
                        if (c.V0 == 2149286868U)
                            goto block16;
                    }
                    else
                    {
                        if (c.V0 == 2149286924U)
                            goto block17;
                        if (c.V0 == 2149286996U)
                            goto block19;
                        if (c.V0 == 2149287088U)
                            goto block20;
                    }
                }
                else if (c.V0 <= 2149287284U)
                {
                    if (c.V0 == 2149287188U)
                        goto block21;
                    if (c.V0 == 2149287284U)
                        goto block23;
                }
                else
                {
                    if (c.V0 == 2149287360U)
                        goto block24;
                    if (c.V0 == 2149287412U)
                        goto block25;
                    if (c.V0 == 2149287428U)
                        goto block26;
                }
            }
            else if (c.V0 <= 2149290456U)
            {
                if (c.V0 <= 2149289448U)
                {
                    if (c.V0 <= 2149287680U)
                    {
                        if (c.V0 == 2149287620U)
                            goto block27;
                        if (c.V0 == 2149287680U)
                            goto block28;
                    }
                    else
                    {
                        if (c.V0 == 2149287712U)
                            goto block29;
                        if (c.V0 == 2149287772U)
                            goto block30;
                        if (c.V0 == 2149289448U)
                            goto arm0;
                    }
                }
                else if (c.V0 <= 2149290072U)
                {
                    if (c.V0 == 2149290012U)
                        goto block50;
                    if (c.V0 == 2149290072U)
                        goto block51;
                }
                else
                {
                    if (c.V0 == 2149290340U)
                        goto block52;
                    if (c.V0 == 2149290380U)
                        goto block54;
                    if (c.V0 == 2149290456U)
                        goto block55;
                }
            }
            else if (c.V0 <= 2149290780U)
            {
                if (c.V0 <= 2149290612U)
                {
                    if (c.V0 == 2149290540U)
                        goto block56;
                    if (c.V0 == 2149290612U)
                        goto block57;
                }
                else
                {
                    if (c.V0 == 2149290668U)
                        goto block58;
                    if (c.V0 == 2149290724U)
                        goto block59;
                    if (c.V0 == 2149290780U)
                        goto block60;
                }
            }
            else if (c.V0 <= 2149290948U)
            {
                if (c.V0 == 2149290836U)
                    goto block61;
                if (c.V0 == 2149290892U)
                    goto block62;
                if (c.V0 == 2149290948U)
                    goto block63;
            }
            else
            {
                if (c.V0 == 2149291004U)
                    goto block64;
                if (c.V0 == 2149291064U)
                    goto block65;
                if (c.V0 == 2149291144U)
                    goto block67;
            }
            // Unmatched opcode addresses go to Dispatcher.Call, which ends this call.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Block4: sets the step to 7 and ends the call, leaving the script pointer after the
        // opcode.
        block4:
            c.V0 = 7U;
            mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
            goto arm0;
        // Block5, the new-line opcode, does nothing in skip mode. Otherwise the column -18798
        // returns to the margin at -18796 and, while bit 0 of -18790 is clear, -18802 grows by 12.
        // The line index at -18794 then advances, wrapping from 5 to 0, before CutsceneUnk4_nz0
        // prepares the new line.
        block5:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18812U);
            if (c.V0 != 0U) goto block3;
            c.V0 = mem.ReadU16(c.S0 + 8U);
            c.V1 = mem.ReadU16(c.S0 + 2U);
            c.V0 = c.V0 & 1U;
            if (c.V0 != 0U)
            {
                mem.WriteU16(c.S0, (ushort)(c.V1));
            }
            else
            {
                mem.WriteU16(c.S0, (ushort)(c.V1));
                c.V0 = mem.ReadU16(c.S0 - 4U);
                c.V0 = c.V0 + 12U;
                mem.WriteU16(c.S0 - 4U, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S0 + 4U);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S0 + 4U, (ushort)(c.V0));
            // The sign-extended new index is compared with 5, so 4 + 1 = 5 wraps to 0.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
            if (c.V0 == 0U)
            {
                mem.WriteU16(c.S0 + 4U, 0);
            }
            c.RA = 2149285984U;
            SoTN_nz0.CutsceneUnk4_nz0(c, m);
            // Starting from index 0, three new-line opcodes keep parsing. The fourth reaches index
            // 4 and stores bit 0 of -18790. That one, and each later one, zeroes -18792 and the
            // substep, advances the step and ends the call.
            c.V1 = mem.ReadU16(c.S0 + 8U);
            c.V0 = c.V1 & 1U;
            if (c.V0 == 0U)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 4U);
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0U)
                {
                    c.V0 = c.V1 | 1U;
                    goto block3;
                }
                c.V0 = c.V1 | 1U;
                mem.WriteU16(c.S0 + 8U, (ushort)(c.V0));
            }
            mem.WriteU16(c.S0 + 6U, 0);
            c.V0 = mem.ReadU16(c.S2 + 44U);
            mem.WriteU16(c.S2 + 46U, 0);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
            goto arm0;
        // Block6 reads one operand byte as the new wait reload at -18785, the value block31 copies
        // into the wait byte after each character. It reads through -18808 directly, the same
        // field S1 points at.
        block6:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18808U);
            c.V1 = c.V0 + 1U;
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18808U, c.V1);
            c.V0 = mem.ReadU8(c.V0);
            c.At = 2149384192U;
            mem.WriteU8(c.At - 18785U, (byte)(c.V0));
            goto block3;
        // Block7 reads one operand byte into the wait byte itself. Outside skip mode the call ends
        // so the wait starts counting on the next call; in skip mode parsing goes on.
        block7:
            c.V1 = mem.ReadU32(c.S4 - 22U);
            c.V0 = c.V1 + 1U;
            mem.WriteU32(c.S4 - 22U, c.V0);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = 2149384192U;
            c.V1 = mem.ReadU32(c.V1 - 18812U);
            if (c.V1 != 0U)
            {
                mem.WriteU8(c.S4, (byte)(c.V0));
                goto block3;
            }
            mem.WriteU8(c.S4, (byte)(c.V0));
            goto arm0;
        // Block8, outside skip mode, writes 8 to +50 of five nodes, starting at the node in slot
        // -18784 and following links, then ends the call. S0 counts 1 to 5, and the fifth node is
        // written before the count check stops the loop.
        block8:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18812U);
            if (c.V0 != 0U)
            {
                c.V1 = 8U;
                goto block3;
            }
            c.V1 = 8U;
            c.S1 = 2149384192U;
            c.S1 = mem.ReadU32(c.S1 - 18784U);
            c.S0 = 0U;
            c.S0 = c.S0 + 1U;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                mem.WriteU16(c.S1 + 50U, (ushort)(c.V1));
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0U) break;
                c.S0 = c.S0 + 1U;
            }
            c.S0 = c.S0 + 1U;
            goto arm0;
        // Block9, the speaker opcode, takes two operand bytes. b0 picks entries in several tables
        // and the name to draw. Bit 0 of b1 picks between two byte pairs at 2149056512 + 5064 and
        // +5068, and bit 7 of b1 swaps where they go on the node in slot -18764. In skip mode the
        // two bytes are stepped over by block15.
        block9:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18812U);
            if (c.V0 != 0U) goto block15;
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1U;
            mem.WriteU32(c.S1, c.V0);
            c.S0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2U;
            mem.WriteU32(c.S1, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 1U);
            c.S1 = mem.ReadU32(c.S1 + 44U);
            c.V0 = c.T2 & 1U;
            c.V1 = c.S0 << 1;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU8(c.At + 5064U);
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU8(c.At + 5068U);
            c.At = 2149056512U;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 5072U);
            c.V0 = 144U;
            mem.WriteU16(c.S1 + 26U, (ushort)(c.V0));
            // Without bit 7, +12 and +36 get the table byte and +24 and +48 get it plus 47; with
            // bit 7 the two values trade places. A table byte of 16 gives 16 and 63, or 63 and 16.
            c.V0 = c.T2 & 128U;
            if (c.V0 == 0U)
            {
                mem.WriteU16(c.S1 + 14U, (ushort)(c.V1));
            }
            else
            {
                mem.WriteU16(c.S1 + 14U, (ushort)(c.V1));
                c.V1 = c.A0;
                c.V0 = c.V1 + 47U;
                goto block10;
            }
            c.V0 = c.A0;
            c.V1 = c.V0 + 47U;
        block10:
            mem.WriteU8(c.S1 + 36U, (byte)(c.V0));
            mem.WriteU8(c.S1 + 12U, (byte)(c.V0));
            mem.WriteU8(c.S1 + 48U, (byte)(c.V1));
            mem.WriteU8(c.S1 + 24U, (byte)(c.V1));
            // +13 and +25 get the second table byte, and +37 and +49 get that byte plus 72.
            c.V0 = c.A1;
            c.V1 = c.V0 + 72U;
            mem.WriteU8(c.S1 + 25U, (byte)(c.V0));
            mem.WriteU8(c.S1 + 13U, (byte)(c.V0));
            mem.WriteU8(c.S1 + 49U, (byte)(c.V1));
            mem.WriteU8(c.S1 + 37U, (byte)(c.V1));
            // The halfwords at +8, +20, +32 and +44 all get -18804 minus 30, and +10, +22, +34 and
            // +46 all get -18800 plus 36.
            c.V0 = mem.ReadU16(c.S3);
            c.V0 = c.V0 - 30U;
            mem.WriteU16(c.S1 + 44U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 32U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 20U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 8U, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S3 + 4U);
            c.V0 = c.V0 + 36U;
            mem.WriteU16(c.S1 + 46U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 34U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 22U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 10U, (ushort)(c.V0));
            // -18788 takes a per-speaker halfword from 2149056512 + 5080; CutsceneUnk4_nz0 copies
            // it into each line node's +14.
            c.V0 = c.S0 << 1;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 5080U);
            mem.WriteU16(c.S3 + 16U, (ushort)(c.V0));
            // Text layout is reset and the first line prepared before the name is drawn.
            c.RA = 2149286468U;
            SoTN_nz0.CutsceneUnk1_nz0(c, m);
            c.RA = 2149286476U;
            SoTN_nz0.CutsceneUnk4_nz0(c, m);
            // DrawCutsceneActorName_nz0 gets b0 in A0 and this entity in A1, so a failed node
            // request there destroys the cutscene entity.
            c.A0 = c.S0 & 65535U;
            c.A1 = c.S2;
            c.V0 = 510U;
            mem.WriteU16(c.S1 + 38U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 50U, (ushort)(0));
            c.RA = 2149286500U;
            SoTN_nz0.DrawCutsceneActorName_nz0(c, m);
            // Finishes with -18792 = 6 and step 3, then ends the call.
            c.V0 = 6U;
            mem.WriteU16(c.S3 + 12U, (ushort)(c.V0));
            c.V0 = 3U;
            mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
            goto arm0;
        // Block11, outside skip mode, sets +50 = 8 on five nodes from slot -18784 using the same
        // loop as block8. It passes the name index at -18756 to the routine at 2147745792-14412
        // and sets -18756 to -1, then sets -18792 = 6 and step 4.
        block11:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18812U);
            if (c.V0 != 0U)
            {
                c.V1 = 8U;
                goto block3;
            }
            c.V1 = 8U;
            c.S1 = 2149384192U;
            c.S1 = mem.ReadU32(c.S1 - 18784U);
            c.S0 = 0U;
            c.S0 = c.S0 + 1U;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                mem.WriteU16(c.S1 + 50U, (ushort)(c.V1));
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0U) break;
                c.S0 = c.S0 + 1U;
            }
            c.S0 = c.S0 + 1U;
            c.S0 = 2149384192U;
            c.S0 = c.S0 - 18756U;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14412U);
            c.RA = 2149286608U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 4294967295U;
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 6U;
            c.At = 2149384192U;
            mem.WriteU16(c.At - 18792U, (ushort)(c.V0));
            c.V0 = 4U;
            mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
            goto arm0;
        // Block12, outside skip mode, reads two operand bytes into -18804 and -18800. It sets
        // +10/+22 of the seventh node (the one after slot -18764) to b1 and +34/+46 to b1 + 72. On
        // the eighth node it sets +10 = b1 - 1 and byte +12 = 246. It finishes with -18792 = 24,
        // step 5 and substep 0.
        block12:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18812U);
            if (c.V0 != 0U) goto block15;
            c.V1 = mem.ReadU32(c.S3 - 4U);
            c.S1 = mem.ReadU32(c.S3 + 40U);
            c.V0 = c.V1 + 1U;
            mem.WriteU32(c.S3 - 4U, c.V0);
            c.A0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2U;
            mem.WriteU32(c.S3 - 4U, c.V0);
            mem.WriteU16(c.S3, (ushort)(c.A0));
            c.V0 = mem.ReadU8(c.V1 + 1U);
            mem.WriteU16(c.S3 + 4U, (ushort)(c.V0));
            c.S1 = mem.ReadU32(c.S1);
            mem.WriteU16(c.S1 + 22U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 10U, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S3 + 4U);
            c.V0 = c.V0 + 72U;
            mem.WriteU16(c.S1 + 46U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 34U, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S3 + 4U);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1U;
            mem.WriteU16(c.S1 + 10U, (ushort)(c.V0));
            c.V0 = 246U;
            mem.WriteU8(c.S1 + 12U, (byte)(c.V0));
            c.V0 = 24U;
            mem.WriteU16(c.S3 + 12U, (ushort)(c.V0));
            c.V0 = 5U;
            mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
            mem.WriteU16(c.S2 + 46U, 0);
            goto arm0;
        // Block13, outside skip mode, sets -18792 = 24 and step 6 and ends the call.
        block13:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18812U);
            if (c.V0 != 0U)
            {
                c.V0 = 24U;
                goto block3;
            }
            c.V0 = 24U;
            c.At = 2149384192U;
            mem.WriteU16(c.At - 18792U, (ushort)(c.V0));
            c.V0 = 6U;
            mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
            goto arm0;
        // Block14 runs as block27, a two-byte call, outside skip mode. In skip mode it falls into
        // block15 and its two operand bytes are stepped over.
        block14:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18812U);
            if (c.V0 == 0U) goto block27;
        // Block15 steps the script pointer over two operand bytes and returns to the loop.
        block15:
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 + 2U;
            mem.WriteU32(c.S1, c.V0);
            goto block3;
        // Block16, outside skip mode, calls the routine at 2147745792-14344 and continues only
        // when it returns nonzero. Otherwise block18 moves the pointer back onto this opcode so it
        // runs again on the next call.
        block16:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18812U);
            if (c.V0 != 0U) goto block3;
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14344U);
            c.RA = 2149286908U;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0U) goto block3;
            goto block18;
        // Block17 is the same wait, but it continues only when the routine returns exactly 1.
        block17:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18812U);
            if (c.V0 != 0U) goto block3;
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14344U);
            c.RA = 2149286964U;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 1U;
            if (c.V0 != c.V1) goto block3;
        // Steps the pointer back one byte, so the waiting opcode is read again on the next call.
        block18:
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1U;
            mem.WriteU32(c.S1, c.V0);
            goto arm0;
        // Block19 reads four nibble operands into A0 = b0 << 12 | b1 << 8 | b2 << 4 | b3, so bytes
        // 1, 2, 3, 4 give 0x1234. SetCutsceneEnd_nz0 then adds 0x100000 and arms the timed list.
        block19:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1U;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2U;
            mem.WriteU32(c.S1, c.V0);
            c.A1 = mem.ReadU8(c.V1 + 1U);
            c.V0 = c.V1 + 3U;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 2U);
            c.V0 = c.V1 + 4U;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A1;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = mem.ReadU8(c.V1 + 3U);
            c.T1 = c.T1 << 4;
            c.A0 = c.T1 | c.A0;
            c.RA = 2149287080U;
            SoTN_nz0.SetCutsceneEnd_nz0(c, m);
            goto block3;
        // Block20 is an indexed jump. Four nibble operands form an address, and the halfword there
        // is used as an index. The target is then read, like block21's, from the four bytes at
        // (pointer after the operands) + index * 4.
        block20:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1U;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2U;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1U);
            c.V0 = c.V1 + 3U;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2U);
            c.A1 = c.V1 + 4U;
            mem.WriteU32(c.S1, c.A1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = mem.ReadU8(c.V1 + 3U);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            // Index 2 selects the four-byte entry 8 bytes past the operands.
            c.V1 = mem.ReadU16(c.T1);
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A1;
            goto block22;
        // Block21 is a plain jump whose four target bytes follow the opcode directly.
        block21:
            c.V1 = mem.ReadU32(c.S1);
        // Block22: target = b0 << 12 | b1 << 8 | b2 << 4 | b3, plus 0x100000, stored as the new
        // script pointer. The fourth byte is read through -18808 after the pointer there has moved
        // on by three, so it is the same b3.
        block22:
            c.V0 = c.V1 + 1U;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2U;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1U);
            c.V0 = c.V1 + 3U;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2U);
            c.V1 = 2149384192U;
            c.V1 = mem.ReadU32(c.V1 - 18808U);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = mem.ReadU8(c.V1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = 1048576U;
            c.V0 = c.T1 + c.V0;
            mem.WriteU32(c.S1, c.V0);
            goto block3;
        // Block23 is wait-and-clear. The bit number is peeked without advancing. If that bit of
        // -18636 is clear, block47 rewinds onto the opcode and the call ends. If it is set, the
        // bit is cleared, the operand consumed and parsing continues; operand 3 tests and clears
        // the value 8.
        block23:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18808U);
            c.A0 = 2149384192U;
            c.A0 = mem.ReadU32(c.A0 - 18636U);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.A0 >> (int)(c.V1 & 31U);
            c.V0 = c.V0 & 1U;
            if (c.V0 == 0U)
            {
                c.V0 = 1U;
                goto block47;
            }
            c.V0 = 1U;
            c.V0 = c.V0 << (int)(c.V1 & 31U);
            c.V0 = ~c.V0;
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 & c.A0;
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18636U, c.V0);
            c.V1 = c.V1 + 1U;
            mem.WriteU32(c.S1, c.V1);
            goto block3;
        // Block24 sets the bit given by its operand in -18636 (operand 4 ORs in 16) and continues.
        block24:
            c.V1 = mem.ReadU32(c.S1);
            c.A0 = 2149384192U;
            c.A0 = mem.ReadU32(c.A0 - 18636U);
            c.V0 = c.V1 + 1U;
            mem.WriteU32(c.S1, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 1U;
            c.V0 = c.V0 << (int)(c.V1 & 31U);
            c.V0 = c.V0 | c.A0;
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18636U, c.V0);
            goto block3;
        // Block25 clears -18748, so the driver stops advancing the timed list.
        block25:
            c.At = 2149384192U;
            mem.WriteU16(c.At - 18748U, 0);
            goto block3;
        // Block26 takes five operand bytes: four nibbles plus 0x100000 give A0, and the fifth
        // picks a halfword from 2149056512 + 5076 for A3. With A1 = 1, A2 = 0 and 256, 48 and 72
        // placed at SP+16, +20 and +24, it calls SoTN_main.LoadTPage. In skip mode the five bytes
        // are stepped over.
        block26:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18812U);
            if (c.V0 == 0U)
            {
                c.A1 = 1U;
            }
            else
            {
                c.A1 = 1U;
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 5U;
                mem.WriteU32(c.S1, c.V0);
                goto block3;
            }
            c.V1 = mem.ReadU32(c.S1);
            c.A2 = 0U;
            c.V0 = c.V1 + 1U;
            mem.WriteU32(c.S1, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2U;
            mem.WriteU32(c.S1, c.V0);
            c.T0 = mem.ReadU8(c.V1 + 1U);
            c.V0 = c.V1 + 3U;
            mem.WriteU32(c.S1, c.V0);
            c.A3 = mem.ReadU8(c.V1 + 2U);
            c.V0 = c.V1 + 4U;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 3U);
            c.V0 = c.V1 + 5U;
            mem.WriteU32(c.S1, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 4U);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.T0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A3;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = 1048576U;
            c.A0 = c.T1 + c.A0;
            c.V0 = c.T2 << 1;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.A3 = mem.ReadU16(c.At + 5076U);
            c.V0 = 256U;
            mem.WriteU32(c.SP + 16U, c.V0);
            c.V0 = 48U;
            mem.WriteU32(c.SP + 20U, c.V0);
            c.V0 = 72U;
            mem.WriteU32(c.SP + 24U, c.V0);
            c.RA = 2149287612U;
            SoTN_main.LoadTPage(c, m);
            goto block3;
        // Block27 takes two operands and passes A0 = b0 << 4 | b1 to the routine at
        // 2147745792-14372; the pre-check calls the same routine with 10.
        block27:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1U;
            mem.WriteU32(c.S1, c.V0);
            c.A2 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2U;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1U);
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14372U);
            c.A1 = c.A2 << 4;
            c.A0 = c.A0 | c.A1;
            c.RA = 2149287672U;
            Dispatcher.Call(c, m, c.V0);
            goto block3;
        // Block28 clears the flag word, the skip flag and -18628, then continues.
        block28:
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18636U, 0U);
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18812U, 0U);
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18628U, 0U);
            goto block3;
        // Block29 clears the bit of -18636 given by its operand and continues.
        block29:
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V1 + 1U;
            mem.WriteU32(c.S1, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 1U;
            c.V0 = c.V0 << (int)(c.V1 & 31U);
            c.V1 = 2149384192U;
            c.V1 = mem.ReadU32(c.V1 - 18636U);
            c.V0 = ~c.V0;
            c.V0 = c.V0 & c.V1;
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18636U, c.V0);
            goto block3;
        // Block30 waits until the bit of -18636 given by its operand is set, but unlike block23 it
        // leaves the bit set.
        block30:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18808U);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18636U);
            c.V0 = c.V0 >> (int)(c.V1 & 31U);
            c.V0 = c.V0 & 1U;
            if (c.V0 == 0U) goto block47;
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = c.V0 + 1U;
            mem.WriteU32(c.S1, c.V0);
            goto block3;
        // Block31 handles character bytes of 25 and up. Outside skip mode it reloads the wait byte
        // from -18785, and a space (32) only moves the column on by 2. Any other byte draws a
        // 2-by-8 rectangle, built at SP+32, whose source comes from the byte's nibbles. It is
        // drawn at column -18798 and at 12 * line + 384, through DialogueGlyphs.Draw, with
        // SoTN_main.MoveImage used only when Draw returns false. The column then moves on by 2 and
        // the call ends.
        block31:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18812U);
            if (c.V0 != 0U) goto block3;
            // S1 + 23 is -18785 and S1 + 22 is the wait byte -18786, so each character resets the
            // wait from its reload value.
            c.V0 = mem.ReadU8(c.S1 + 23U);
            mem.WriteU8(c.S1 + 22U, (byte)(c.V0));
            c.V0 = 32U;
            if (c.V1 != c.V0)
            {
                c.A0 = c.SP + 32U;
            }
            else
            {
                c.A0 = c.SP + 32U;
                c.V1 = 2149384192U;
                c.V1 = c.V1 - 18798U;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 + 2U;
                mem.WriteU16(c.V1, (ushort)(c.V0));
                goto arm0;
            }
            // Source position: low nibble * 2 + 896 and high nibble / 2 + 240, so byte 0x41 gives
            // 898 and 272.
            c.V0 = c.A2 & 15U;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 896U;
            mem.WriteU16(c.SP + 32U, (ushort)(c.V0));
            c.V0 = c.A2 & 240U;
            c.V0 = c.V0 >> 1;
            c.A1 = 2149384192U;
            c.A1 = (uint)(short)mem.ReadU16(c.A1 - 18798U);
            c.V1 = 2149384192U;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 18794U);
            c.V0 = c.V0 + 240U;
            mem.WriteU16(c.SP + 34U, (ushort)(c.V0));
            c.V0 = 2U;
            mem.WriteU16(c.SP + 36U, (ushort)(c.V0));
            c.V0 = 8U;
            mem.WriteU16(c.SP + 38U, (ushort)(c.V0));
            // Line index 2 gives A2 = 2 * 12 + 384 = 408, sign-extended from 16 bits.
            c.A2 = c.V1 << 1;
            c.A2 = c.A2 + c.V1;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + 384U;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149288000U;
            // MoveImage runs only on the path where DialogueGlyphs.Draw reports false; the column
            // advance below happens either way.
            if (!DialogueGlyphs.Draw(c, mem))
            {
                SoTN_main.MoveImage(c, m);
            }
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU16(c.V0 - 18798U);
            c.V0 = c.V0 + 2U;
            c.At = 2149384192U;
            mem.WriteU16(c.At - 18798U, (ushort)(c.V0));
            goto arm0;
        // Block32 calls ScaleCutsceneAvatar_nz0 with A0 = 2. Once its counter at -18792 reaches 6
        // or more (signed), the step is moved back by one.
        block32:
            c.A0 = 2U;
            c.RA = 2149288040U;
            SoTN_nz0.ScaleCutsceneAvatar_nz0(c, m);
            c.V0 = 2149384192U;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 - 18792U);
            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0U) goto arm0;
            c.V0 = mem.ReadU16(c.S2 + 44U);
            c.V0 = c.V0 - 1U;
            mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
            goto arm0;
        // Block33 widens the node in slot -18764 on each call: 4 per side at +8/+32 and +20/+44,
        // and 6 at +10/+22 and +34/+46. Meanwhile -18792 counts down, so a count of 6 widens it by
        // 24 on each side. At zero the step returns to 1, and every node of the run indexed by
        // -18756 gets +50 = 0.
        block33:
            c.S1 = 2149384192U;
            c.S1 = mem.ReadU32(c.S1 - 18764U);
            c.V0 = mem.ReadU16(c.S1 + 32U);
            c.A0 = mem.ReadU16(c.S1 + 44U);
            c.V1 = mem.ReadU16(c.S1 + 22U);
            c.A1 = mem.ReadU16(c.S1 + 46U);
            c.V0 = c.V0 - 4U;
            c.A0 = c.A0 + 4U;
            c.V1 = c.V1 - 6U;
            c.A1 = c.A1 + 6U;
            mem.WriteU16(c.S1 + 32U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 8U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 44U, (ushort)(c.A0));
            mem.WriteU16(c.S1 + 20U, (ushort)(c.A0));
            mem.WriteU16(c.S1 + 22U, (ushort)(c.V1));
            mem.WriteU16(c.S1 + 10U, (ushort)(c.V1));
            mem.WriteU16(c.S1 + 46U, (ushort)(c.A1));
            mem.WriteU16(c.S1 + 34U, (ushort)(c.A1));
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU16(c.V0 - 18792U);
            c.V0 = c.V0 - 1U;
            c.At = 2149384192U;
            mem.WriteU16(c.At - 18792U, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0U)
            {
                c.V0 = 1U;
                goto arm0;
            }
            c.V0 = 1U;
            mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
            c.V1 = 2149384192U;
            c.V1 = mem.ReadU32(c.V1 - 18756U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.S1 = c.V0 + c.V1;
            // A zero run address skips the clearing loop; otherwise +50 is cleared on each node
            // until a zero link.
            if (c.S1 == 0U) goto arm0;
            mem.WriteU16(c.S1 + 50U, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = mem.ReadU32(c.S1);
                if (c.S1 == 0U) goto arm0;
                mem.WriteU16(c.S1 + 50U, 0);
            }
        // Block34 narrows the same node by the same amounts that block33 widens it, counting
        // -18792 down, and block43 sets the step to 1 when the count reaches zero.
        block34:
            c.S1 = 2149384192U;
            c.S1 = mem.ReadU32(c.S1 - 18764U);
            c.V0 = mem.ReadU16(c.S1 + 32U);
            c.A0 = mem.ReadU16(c.S1 + 44U);
            c.V1 = mem.ReadU16(c.S1 + 22U);
            c.A1 = mem.ReadU16(c.S1 + 46U);
            c.V0 = c.V0 + 4U;
            c.A0 = c.A0 - 4U;
            c.V1 = c.V1 + 6U;
            c.A1 = c.A1 - 6U;
            mem.WriteU16(c.S1 + 32U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 8U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 44U, (ushort)(c.A0));
            mem.WriteU16(c.S1 + 20U, (ushort)(c.A0));
            mem.WriteU16(c.S1 + 22U, (ushort)(c.V1));
            mem.WriteU16(c.S1 + 10U, (ushort)(c.V1));
            mem.WriteU16(c.S1 + 46U, (ushort)(c.A1));
            mem.WriteU16(c.S1 + 34U, (ushort)(c.A1));
            c.V1 = 2149384192U;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 18804U);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 20U);
            c.A0 = c.V1;
            c.V1 = c.V1 - 2U;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // Once +20 is no longer below -18804 - 2, +20 and +44 are clamped to -18804 - 3.
            if (c.V0 == 0U)
            {
                c.V0 = c.A0 - 3U;
                mem.WriteU16(c.S1 + 44U, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 20U, (ushort)(c.V0));
            }
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU16(c.V0 - 18792U);
            c.V0 = c.V0 - 1U;
            c.At = 2149384192U;
            mem.WriteU16(c.At - 18792U, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            goto block43;
        // The substep at +46 selects the phase: 0 goes to block36, 1 to block39, 2 to block41, and
        // any other value does nothing.
        block35:
            c.V1 = mem.ReadU16(c.S2 + 46U);
            c.A2 = 1U;
            if (c.V1 == c.A2)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto block39;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0U)
            {
                if (c.V1 == 0U)
                {
                    c.A0 = 2U;
                    goto block36;
                }
                c.A0 = 2U;
                goto arm0;
            }
            c.V0 = 2U;
            if (c.V1 != c.V0) goto arm0;
            goto block41;
        // Block36 sets -18628 = 1 and asks the allocator for nodes with A0 = 2 and A1 = 72. A
        // result of -1 destroys this entity through block37; otherwise block38 sets the nodes up.
        block36:
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14408U);
            c.At = 2149384192U;
            mem.WriteU32(c.At - 18628U, c.A2);
            c.A1 = 72U;
            c.RA = 2149288516U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295U;
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 << 1;
                goto block38;
            }
            c.V0 = c.V1 << 1;
        // Block37 destroys the entity in S2. Block1's early-out also lands here.
        block37:
            c.A0 = c.S2;
            c.RA = 2149288544U;
            SoTN_nz0.DestroyEntity_nz0(c, m);
            goto arm0;
        block38:
            c.A2 = 2149384192U;
            c.A2 = c.A2 - 18760U;
            mem.WriteU32(c.A2, c.V1);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.S1 = c.V0 + c.V1;
            if (c.S1 == 0U)
            {
                c.A0 = 0U;
                goto block40;
            }
            c.A0 = 0U;
            c.A1 = 127U;
            c.V1 = 247U;
            // T1 = -18760 - 40 = -18800, re-read for every node.
            c.T1 = c.A2 - 40U;
            c.T0 = 510U;
            c.A3 = 2149056512U;
            c.A3 = c.A3 + 5084U;
            c.A2 = 3952U;
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S1 + 16U, (byte)(c.A1));
                mem.WriteU8(c.S1 + 4U, (byte)(c.A1));
                mem.WriteU8(c.S1 + 17U, 0);
                mem.WriteU8(c.S1 + 5U, 0);
                mem.WriteU8(c.S1 + 18U, 0);
                mem.WriteU8(c.S1 + 6U, 0);
                mem.WriteU16(c.S1 + 20U, (ushort)(c.V1));
                mem.WriteU16(c.S1 + 8U, (ushort)(c.V1));
                c.V0 = mem.ReadU16(c.T1);
                mem.WriteU16(c.S1 + 38U, (ushort)(c.T0));
                mem.WriteU16(c.S1 + 50U, 0);
                c.V0 = c.A0 + c.V0;
                mem.WriteU16(c.S1 + 22U, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 10U, (ushort)(c.V0));
                // (A0 << 16) >> 15 gives the node number times 2 as a signed byte offset into the
                // halfword table.
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.A3;
                c.V0 = mem.ReadU16(c.V0);
                mem.WriteU16(c.S1 + 44U, (ushort)(c.A2));
                mem.WriteU16(c.S1 + 32U, (ushort)(c.V0));
                c.S1 = mem.ReadU32(c.S1);
                if (c.S1 == 0U) break;
                c.A0 = c.A0 + 1U;
            }
            c.A0 = c.A0 + 1U;
            goto block40;
        // Block39 moves each node of the run at -18760. +44 drops by +32, +32 grows by 2, and +8
        // becomes +44 / 16 rounded toward zero (15 is added first when negative), held at 4 once
        // it falls below 5. Example: +44 = 3952 and +32 = 8 give 3944, +32 = 10 and +8 = 246. A0 =
        // 1 records that some node is still at 5 or more.
        block39:
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU32(c.V0 - 18760U);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936U;
            c.V0 = c.V0 + 28652U;
            c.S1 = c.V1 + c.V0;
            if (c.S1 == 0U)
            {
                c.A0 = 0U;
            }
            else
            {
                c.A0 = 0U;
                c.A1 = 4U;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 44U);
                    c.V1 = mem.ReadU16(c.S1 + 32U);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S1 + 44U, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S1 + 32U);
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 44U);
                    c.V0 = c.V0 + 2U;
                    if ((int)c.V1 >= 0)
                    {
                        mem.WriteU16(c.S1 + 32U, (ushort)(c.V0));
                    }
                    else
                    {
                        mem.WriteU16(c.S1 + 32U, (ushort)(c.V0));
                        c.V1 = c.V1 + 15U;
                    }
                    c.V0 = (uint)((int)c.V1 >> 4);
                    mem.WriteU16(c.S1 + 8U, (ushort)(c.V0));
                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                    if (c.V0 != 0U)
                    {
                        mem.WriteU16(c.S1 + 8U, (ushort)(c.A1));
                    }
                    else
                    {
                        c.A0 = 1U;
                    }
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.S1 != 0U);
            }
            // When no node is still moving, the index at -18760 is passed to the routine at -14412
            // and set to -1, and the two nodes after slot -18764 get +50 = 17 and 81.
            c.V0 = c.A0 << 16;
            if (c.V0 != 0U) goto arm0;
            c.S0 = 2149384192U;
            c.S0 = c.S0 - 18760U;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14412U);
            c.RA = 2149288924U;
            Dispatcher.Call(c, m, c.V0);
            c.S1 = 2149384192U;
            c.S1 = mem.ReadU32(c.S1 - 18764U);
            c.V0 = 4294967295U;
            mem.WriteU32(c.S0, c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 17U;
            mem.WriteU16(c.S1 + 50U, (ushort)(c.V0));
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 81U;
            mem.WriteU16(c.S1 + 50U, (ushort)(c.V0));
        // Block40 advances the substep and ends the call.
        block40:
            c.V0 = mem.ReadU16(c.S2 + 46U);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S2 + 46U, (ushort)(c.V0));
            goto arm0;
        // Block41 works on the node after slot -18764. Its bytes +4, +16, +28 and +40 drop by 16
        // per call, and are set to 0 once +4 is below 16.
        block41:
            c.S1 = 2149384192U;
            c.S1 = mem.ReadU32(c.S1 - 18764U);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.S1 + 4U);
            c.V0 = (uint)(c.V0 < 16U ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.A0 = 0U;
            }
            else
            {
                c.A0 = 0U;
                mem.WriteU8(c.S1 + 40U, 0);
                mem.WriteU8(c.S1 + 28U, 0);
                mem.WriteU8(c.S1 + 16U, 0);
                mem.WriteU8(c.S1 + 4U, 0);
                goto block42;
            }
            c.V0 = mem.ReadU8(c.S1 + 40U);
            c.A0 = 1U;
            c.V0 = c.V0 - 16U;
            mem.WriteU8(c.S1 + 40U, (byte)(c.V0));
            mem.WriteU8(c.S1 + 28U, (byte)(c.V0));
            mem.WriteU8(c.S1 + 16U, (byte)(c.V0));
            mem.WriteU8(c.S1 + 4U, (byte)(c.V0));
        block42:
            c.V0 = mem.ReadU8(c.S1 + 6U);
            c.V0 = (uint)(c.V0 < 127U ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.V0 = 127U;
            }
            else
            {
                c.V0 = 127U;
                c.V0 = mem.ReadU8(c.S1 + 18U);
                c.A0 = 1U;
                c.V0 = c.V0 + 8U;
            }
            mem.WriteU8(c.S1 + 18U, (byte)(c.V0));
            mem.WriteU8(c.S1 + 6U, (byte)(c.V0));
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.S1 + 4U);
            c.V0 = (uint)(c.V0 < 16U ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.V0 = 16U;
            }
            else
            {
                c.V0 = 16U;
                c.V0 = mem.ReadU8(c.S1 + 6U);
                c.A0 = 1U;
                c.V0 = c.V0 - 15U;
            }
            mem.WriteU8(c.S1 + 6U, (byte)(c.V0));
            mem.WriteU8(c.S1 + 5U, (byte)(c.V0));
            mem.WriteU8(c.S1 + 4U, (byte)(c.V0));
            c.V0 = c.A0 << 16;
        // Block43 is a shared end test. A nonzero V0 (a change flag or a count, shifted left 16)
        // ends the call; zero sets the step to 1.
        block43:
            if (c.V0 != 0U)
            {
                c.V0 = 1U;
                goto arm0;
            }
            c.V0 = 1U;
            mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
            goto arm0;
        // Block44 counts -18792 down by one per call. While 12 or more remain, byte +12 of the
        // node two past slot -18764 becomes its old value minus 20 on even counts and minus 21 on
        // odd counts, so 246 gives 226 or 225. Below 12, +34 and +46 of the node after the slot
        // shrink by 6 per call. At zero the step becomes 1 and that node gets +50 = 8. In both
        // below-12 cases the next node gets +50 = 8.
        block44:
            c.S1 = 2149384192U;
            c.S1 = mem.ReadU32(c.S1 - 18764U);
            c.V0 = 2149384192U;
            c.V0 = mem.ReadU16(c.V0 - 18792U);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 1U;
            c.At = 2149384192U;
            mem.WriteU16(c.At - 18792U, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.S1 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU8(c.S1 + 12U);
                c.V0 = c.V1 + 236U;
                mem.WriteU8(c.S1 + 12U, (byte)(c.V0));
                c.V0 = 2149384192U;
                c.V0 = mem.ReadU16(c.V0 - 18792U);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0U)
                {
                    c.V0 = c.V1 - 21U;
                    goto arm0;
                }
                c.V0 = c.V1 - 21U;
                mem.WriteU8(c.S1 + 12U, (byte)(c.V0));
                goto arm0;
            }
            if (c.V1 != 0U)
            {
                c.V0 = 1U;
            }
            else
            {
                c.V0 = 1U;
                mem.WriteU16(c.S2 + 44U, (ushort)(c.V0));
                c.V0 = 8U;
                mem.WriteU16(c.S1 + 50U, (ushort)(c.V0));
                goto block45;
            }
            c.V0 = mem.ReadU16(c.S1 + 46U);
            c.V0 = c.V0 - 6U;
            mem.WriteU16(c.S1 + 46U, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 34U, (ushort)(c.V0));
        block45:
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 8U;
            mem.WriteU16(c.S1 + 50U, (ushort)(c.V0));
            goto arm0;
        // Block46 takes one off the wait byte and ends the call without reading a script byte.
        block46:
            c.V0 = mem.ReadU8(c.S4);
            c.V0 = c.V0 - 1U;
            mem.WriteU8(c.S4, (byte)(c.V0));
            goto arm0;
        // Block47 steps the script pointer back onto the opcode, so it is tried again on the next
        // call.
        block47:
            c.V1 = 2149384192U;
            c.V1 = c.V1 - 18808U;
            c.V0 = mem.ReadU32(c.V1);
            c.V0 = c.V0 - 1U;
            mem.WriteU32(c.V1, c.V0);
            goto arm0;
        // Block48 destroys this entity. It sets the byte that block1 tests, clears the word that
        // block1 set to 1, and sets bit 256 in the word the pre-check tests.
        block48:
            c.A0 = c.S2;
            c.RA = 2149289408U;
            SoTN_nz0.DestroyEntity_nz0(c, m);
            c.A0 = 2147745792U;
            c.A0 = c.A0 - 13564U;
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = 1U;
            c.At = 2147745792U;
            mem.WriteU8(c.At - 16783U, (byte)(c.V0));
            c.At = 2147745792U;
            mem.WriteU32(c.At - 14588U, 0U);
            c.V1 = c.V1 | 256U;
            mem.WriteU32(c.A0, c.V1);
        }
    // Restores RA and S4 to S0 and pops the 72-byte frame.
    arm0:
        c.RA = mem.ReadU32(c.SP + 68U);
        c.S4 = mem.ReadU32(c.SP + 64U);
        c.S3 = mem.ReadU32(c.SP + 60U);
        c.S2 = mem.ReadU32(c.SP + 56U);
        c.S1 = mem.ReadU32(c.SP + 52U);
        c.S0 = mem.ReadU32(c.SP + 48U);
        c.SP = c.SP + 72U;
        return;
    // The labels from here to the end of this method use S0 as their entity and leave through
    // arm1, which reads RA, S1 and S0 at +24, +20 and +16 and pops 32 bytes. Block50 initializes
    // the entity from 2149056512 + 3052 and sets +84, +86 = 1, +90 = 72, +22 = 567 and +2 to
    // 0xFFF0 (-16 as a signed halfword).
    block50:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 3052U;
        c.RA = 2149290028U;
        SoTN_nz0.InitializeEntity_nz0(c, m);
        c.V0 = 4294934543U;
        mem.WriteU16(c.S0 + 84U, (ushort)(c.V0));
        c.V0 = 1U;
        mem.WriteU16(c.S0 + 86U, (ushort)(c.V0));
        c.V0 = 72U;
        mem.WriteU16(c.S0 + 90U, (ushort)(c.V0));
        c.V0 = 567U;
        mem.WriteU16(c.S0 + 22U, (ushort)(c.V0));
        c.V0 = 4294967280U;
        mem.WriteU16(c.S0 + 2U, (ushort)(c.V0));
        goto arm1;
    // Block51 waits for the 4 bit of -18636, then calls the routine at 2147745792-14248 with 1602,
    // 96 and -6. It then walks the node run of the entity at 2148007936-16168, whose +100 index
    // lies at -16068. It clears the 8 bit of +50 on that run's first node; on the second node when
    // bit 256 of this entity's +48 is clear; and on the third when it is set. That entity's +86 is
    // zeroed, and both entities' steps advance.
    block51:
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V0 = c.V0 & 4U;
        if (c.V0 == 0U)
        {
            c.A0 = 1602U;
            goto arm1;
        }
        c.A0 = 1602U;
        c.A1 = 96U;
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14248U);
        c.A2 = 4294967290U;
        c.RA = 2149290120U;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 2148007936U;
        c.V1 = mem.ReadU32(c.V1 - 16068U);
        c.S1 = 2148007936U;
        c.S1 = c.S1 - 16168U;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652U;
        c.V1 = c.V0 + c.V1;
        if (c.V1 == 0U)
        {
            c.A0 = 0U;
        }
        else
        {
            c.A0 = 0U;
            c.A2 = 1U;
            c.A1 = 2U;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A0 == c.A2)
                {
                    c.V0 = mem.ReadU16(c.S0 + 48U);
                    c.V0 = c.V0 & 256U;
                    if (c.V0 == 0U)
                    {
                        c.V0 = mem.ReadU16(c.V1 + 50U);
                        // 65527 is 0xFFF7, so only the 8 bit of +50 is cleared.
                        c.V0 = c.V0 & 65527U;
                        mem.WriteU16(c.V1 + 50U, (ushort)(c.V0));
                    }
                }
                if (c.A0 == c.A1)
                {
                    c.V0 = mem.ReadU16(c.S0 + 48U);
                    c.V0 = c.V0 & 256U;
                    if (c.V0 != 0U)
                    {
                        c.V0 = mem.ReadU16(c.V1 + 50U);
                        c.V0 = c.V0 & 65527U;
                        mem.WriteU16(c.V1 + 50U, (ushort)(c.V0));
                    }
                }
                if (c.A0 == 0U)
                {
                    c.V0 = mem.ReadU16(c.V1 + 50U);
                    c.V0 = c.V0 & 65527U;
                    mem.WriteU16(c.V1 + 50U, (ushort)(c.V0));
                }
                c.V1 = mem.ReadU32(c.V1);
                if (c.V1 == 0U) break;
                c.A0 = c.A0 + 1U;
            }
            c.A0 = c.A0 + 1U;
        }
        c.V0 = mem.ReadU16(c.S1 + 44U);
        mem.WriteU16(c.S1 + 86U, 0);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S1 + 44U, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 44U);
        c.V0 = c.V0 + 1U;
        goto block53;
    // Block52 waits until the other entity's step equals 3 (2148007936-16124 is its +44). It then
    // sets this entity's word +8 to 49152 and advances the step.
    block52:
        c.V1 = 2148007936U;
        c.V1 = mem.ReadU16(c.V1 - 16124U);
        c.V0 = 3U;
        if (c.V1 != c.V0)
        {
            c.V1 = 49152U;
            goto arm1;
        }
        c.V1 = 49152U;
        c.V0 = mem.ReadU16(c.S0 + 44U);
        mem.WriteU32(c.S0 + 8U, c.V1);
        c.V0 = c.V0 + 1U;
    block53:
        mem.WriteU16(c.S0 + 44U, (ushort)(c.V0));
        goto arm1;
    // Block54 animates with the data at 2149056512 + 5236 and moves. Once +2 reaches 25 (signed),
    // it forces the other entity's step to 5, and block66 sets the 2 bit of -18636 and advances
    // this step.
    block54:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5236U;
        c.A1 = c.S0;
        c.RA = 2149290396U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.RA = 2149290404U;
        SoTN_nz0.MoveEntity_nz0(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2U);
        c.V0 = (uint)((int)c.V0 < 25 ? 1 : 0);
        if (c.V0 != 0U)
        {
            c.V0 = 5U;
            goto arm1;
        }
        c.V0 = 5U;
        c.At = 2148007936U;
        mem.WriteU16(c.At - 16124U, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.S0 + 44U);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V1 = c.V1 + 1U;
        c.V0 = c.V0 | 2U;
        goto block66;
    // Block55 animates the same way. Once +2 reaches 81, it sets the 1 bit of -18636, calls
    // SetStep_nz0 with 5 and clears the word at +8.
    block55:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5236U;
        c.A1 = c.S0;
        c.RA = 2149290472U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.RA = 2149290480U;
        SoTN_nz0.MoveEntity_nz0(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2U);
        c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
        if (c.V0 != 0U) goto arm1;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V0 = c.V0 | 1U;
        c.At = 2149384192U;
        mem.WriteU32(c.At - 18636U, c.V0);
        c.A0 = 5U;
        c.RA = 2149290532U;
        SoTN_nz0.SetStep_nz0(c, m);
        mem.WriteU32(c.S0 + 8U, 0U);
        goto arm1;
    // Block56 to block64 each animate with their own data and wait for one bit of -18636, then
    // call SetStep_nz0 with the next number: 8 gives 6, 16 gives 7, 32 gives 8, and so on up to
    // 2048 giving 14. Block56 also starts the 5280 animation right after its step change, and
    // block64 sets +8 back to 49152.
    block56:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5264U;
        c.A1 = c.S0;
        c.RA = 2149290556U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V0 = c.V0 & 8U;
        if (c.V0 == 0U) goto arm1;
        c.A0 = 6U;
        c.RA = 2149290588U;
        SoTN_nz0.SetStep_nz0(c, m);
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5280U;
        c.A1 = c.S0;
        c.RA = 2149290604U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        goto arm1;
    block57:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5280U;
        c.A1 = c.S0;
        c.RA = 2149290628U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V0 = c.V0 & 16U;
        if (c.V0 == 0U) goto arm1;
        c.A0 = 7U;
        c.RA = 2149290660U;
        SoTN_nz0.SetStep_nz0(c, m);
        goto arm1;
    block58:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5308U;
        c.A1 = c.S0;
        c.RA = 2149290684U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V0 = c.V0 & 32U;
        if (c.V0 == 0U) goto arm1;
        c.A0 = 8U;
        c.RA = 2149290716U;
        SoTN_nz0.SetStep_nz0(c, m);
        goto arm1;
    block59:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5320U;
        c.A1 = c.S0;
        c.RA = 2149290740U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V0 = c.V0 & 64U;
        if (c.V0 == 0U) goto arm1;
        c.A0 = 9U;
        c.RA = 2149290772U;
        SoTN_nz0.SetStep_nz0(c, m);
        goto arm1;
    block60:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5352U;
        c.A1 = c.S0;
        c.RA = 2149290796U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V0 = c.V0 & 128U;
        if (c.V0 == 0U) goto arm1;
        c.A0 = 10U;
        c.RA = 2149290828U;
        SoTN_nz0.SetStep_nz0(c, m);
        goto arm1;
    block61:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5368U;
        c.A1 = c.S0;
        c.RA = 2149290852U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V0 = c.V0 & 256U;
        if (c.V0 == 0U) goto arm1;
        c.A0 = 11U;
        c.RA = 2149290884U;
        SoTN_nz0.SetStep_nz0(c, m);
        goto arm1;
    block62:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5392U;
        c.A1 = c.S0;
        c.RA = 2149290908U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V0 = c.V0 & 512U;
        if (c.V0 == 0U) goto arm1;
        c.A0 = 12U;
        c.RA = 2149290940U;
        SoTN_nz0.SetStep_nz0(c, m);
        goto arm1;
    block63:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5404U;
        c.A1 = c.S0;
        c.RA = 2149290964U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V0 = c.V0 & 1024U;
        if (c.V0 == 0U) goto arm1;
        c.A0 = 13U;
        c.RA = 2149290996U;
        SoTN_nz0.SetStep_nz0(c, m);
        goto arm1;
    block64:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5424U;
        c.A1 = c.S0;
        c.RA = 2149291020U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V0 = c.V0 & 2048U;
        if (c.V0 == 0U) goto arm1;
        c.A0 = 14U;
        c.RA = 2149291052U;
        SoTN_nz0.SetStep_nz0(c, m);
        c.V0 = 49152U;
        mem.WriteU32(c.S0 + 8U, c.V0);
        goto arm1;
    // Block65 animates with 5432 and moves. When +2 reaches 225 or more, the 4096 bit is set and
    // the step advances through block66.
    block65:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5432U;
        c.A1 = c.S0;
        c.RA = 2149291080U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.RA = 2149291088U;
        SoTN_nz0.MoveEntity_nz0(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2U);
        c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
        if (c.V0 != 0U) goto arm1;
        c.V1 = mem.ReadU16(c.S0 + 44U);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 - 18636U);
        c.V1 = c.V1 + 1U;
        c.V0 = c.V0 | 4096U;
    // Block66 stores the updated flag word and the step together.
    block66:
        c.At = 2149384192U;
        mem.WriteU32(c.At - 18636U, c.V0);
        mem.WriteU16(c.S0 + 44U, (ushort)(c.V1));
        goto arm1;
    // Block67 animates and moves the same way, and destroys the entity in S0 once +2 reaches 273.
    block67:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 5432U;
        c.A1 = c.S0;
        c.RA = 2149291160U;
        SoTN_nz0.AnimateEntity_nz0(c, m);
        c.RA = 2149291168U;
        SoTN_nz0.MoveEntity_nz0(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2U);
        c.V0 = (uint)((int)c.V0 < 273 ? 1 : 0);
        if (c.V0 == 0U)
        {
            c.A0 = c.S0;
            c.RA = 2149291196U;
            SoTN_nz0.DestroyEntity_nz0(c, m);
        }
    // Restores RA, S1 and S0 and pops a 32-byte frame.
    arm1:
        c.RA = mem.ReadU32(c.SP + 24U);
        c.S1 = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U;
    }

    /// <summary>
    /// This gate passes false as the third argument to ScriptMemory.Enabled.
    /// </summary>
    public static bool EntityRelicOrb_nz0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("nz0", m, false)) return true;
        EntityRelicOrb_nz0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Step machine for the entity in A0 (kept in S1), with S4 = +48 masked to 15 bits as the item
    /// number. Steps below 10 come from the table at 2149253120 + 2008. Block1 claims a free entry
    /// in the 31-entry halfword array at -18624 and a run of nodes. Block5 moves the entity with a
    /// reversing step. Blocks 6 to 16 lay out, fill and animate three nodes and then remove the
    /// entity. Most handlers then continue into block19 to block22, which blink the item and
    /// recycle short-lived nodes from the fourth node on.
    /// </summary>
    private static void EntityRelicOrb_nz0_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "nz0", 2149365384U);
        c.SP = c.SP - 80U;
        mem.WriteU32(c.SP + 52U, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 72U, c.RA);
        mem.WriteU32(c.SP + 68U, c.S5);
        mem.WriteU32(c.SP + 64U, c.S4);
        mem.WriteU32(c.SP + 60U, c.S3);
        mem.WriteU32(c.SP + 56U, c.S2);
        mem.WriteU32(c.SP + 48U, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 48U);
        c.V1 = mem.ReadU16(c.S1 + 44U);
        if (c.V1 == 0U)
        {
            c.S4 = c.V0 & 32767U;
        }
        else
        {
            c.S4 = c.V0 & 32767U;
            // A nonzero byte at +72 forces any step from 1 to 4 to 5 before the table lookup.
            c.V0 = (uint)(c.V1 < 5U ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.V0 = (uint)(c.V1 < 10U ? 1 : 0);
                goto block0;
            }
            c.V0 = (uint)(c.V1 < 10U ? 1 : 0);
            c.V0 = mem.ReadU8(c.S1 + 72U);
            if (c.V0 == 0U)
            {
                c.V0 = 5U;
            }
            else
            {
                c.V0 = 5U;
                mem.WriteU16(c.S1 + 44U, (ushort)(c.V0));
                c.V1 = mem.ReadU16(c.S1 + 44U);
            }
        }
        // Steps of 10 or more skip the table and go straight to block19.
        c.V0 = (uint)(c.V1 < 10U ? 1 : 0);
    block0:
        if (c.V0 == 0U)
        {
            c.V0 = c.V1 << 2;
            goto block19;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149253120U;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 2008U);
        if (c.V0 <= 2149317540U)
        {
            if (c.V0 <= 2149316716U)
            {
                if (c.V0 == 2149316156U)
                    goto block1;
                if (c.V0 == 2149316620U)
                    goto block5;
                if (c.V0 == 2149316716U)
                    goto block6;
            }
            else
            {
                if (c.V0 == 2149317164U)
                    goto block10;
                if (c.V0 == 2149317364U)
                    goto block11;
                if (c.V0 == 2149317540U)
                    goto block12;
            }
        }
        else if (c.V0 <= 2149319160U)
        {
            if (c.V0 == 2149317916U)
                goto block16;
            if (c.V0 == 2149318268U)
                goto block19;
            if (c.V0 == 2149319160U)
                goto block24;
        }
        else if (c.V0 <= 2149319864U)
        {
            if (c.V0 == 2149319388U)
                goto block25;
            if (c.V0 == 2149319864U)
                goto block27;
        }
        else
        {
            if (c.V0 == 2149320080U)
                goto block28;
            if (c.V0 == 2149320340U)
                goto block31;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // Block1: if bit 0 of this item's byte at 2148073472 + 31076 is set, the entity is destroyed
    // at once through block17. Otherwise it is initialized from 2149056512 + 3028, and the array
    // at -18624 is searched for a zero halfword.
    block1:
        c.V0 = c.S4 & 65535U;
        c.At = 2148073472U;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At + 31076U);
        c.V0 = c.V0 & 1U;
        if (c.V0 != 0U) goto block17;
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 3028U;
        c.S0 = 0U;
        c.RA = 2149316204U;
        SoTN_nz0.InitializeEntity_nz0(c, m);
        c.S5 = 2149384192U;
        c.S5 = c.S5 - 18624U;
        // S0 counts up from 0. A zero entry leaves for block2 with that S0, and 31 nonzero entries
        // end the search with S0 = 31.
        c.V0 = c.S0 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0U)
            {
                c.V0 = c.S0 + 1U;
                goto block2;
            }
            c.V0 = c.S0 + 1U;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
            if (c.V0 == 0U) break;
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
    block2:
        c.V0 = c.S0 << 16;
        // With no free entry (31), or when the allocator at 2147745792-14408 (A0 = 4, A1 = 7)
        // returns -1, the step is set to 0 so the whole start runs again on the next call.
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
        if (c.V0 == 0U)
        {
            c.A0 = 4U;
        }
        else
        {
            c.A0 = 4U;
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14408U);
            c.A1 = 7U;
            c.RA = 2149316304U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295U;
            if (c.S2 != c.V0)
            {
                c.V1 = 8388608U;
                goto block3;
            }
            c.V1 = 8388608U;
        }
        mem.WriteU16(c.S1 + 44U, 0);
        goto arm0;
    // Block3 claims the entry: +100 = node index, +140 = entry number, +52 gains 0x800000, and the
    // entry is set to 16 (block5 writes 16 to it again on each call). The routine at
    // 2147745792-14292 gets the halfwords at +8 and +10 of this item's 16-byte record (record
    // table address read from 2147745792-14256), with the entry number in A2.
    block3:
        c.V0 = mem.ReadU32(c.S1 + 52U);
        mem.WriteU32(c.S1 + 100U, c.S2);
        mem.WriteU16(c.S1 + 140U, (ushort)(c.S0));
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52U, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 16U;
        mem.WriteU16(c.V0, (ushort)(c.V1));
        c.V1 = 2147745792U;
        c.V1 = mem.ReadU32(c.V1 - 14256U);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 8U);
        c.A1 = mem.ReadU16(c.V0 + 10U);
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14292U);
        c.A2 = c.S3;
        c.RA = 2149316412U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652U;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0U)
        {
            c.A3 = 0U;
        }
        else
        {
            c.A3 = 0U;
            c.T3 = 8U;
            c.T2 = 26U;
            // The first node's bytes come from the entry number: +12/+36 = (n & 7) * 16 | 1,
            // +24/+48 = the same | 15, +13/+25 = (n & 24) * 2 | 129, +37/+49 = that | 143, and +14
            // = n + 464. Entry 10 gives 33, 47, 145 and 159.
            c.T1 = c.S0 + 464U;
            c.V1 = c.S0;
            c.V0 = c.V1 & 7U;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 1U;
            c.A1 = c.V0 | 15U;
            c.V1 = c.V1 & 24U;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 129U;
            c.V1 = c.V1 | 143U;
            // Only the first node gets that full setup and +50 = 6. Each later node gets +50 = 8,
            // and every node gets +38 = 126.
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A3 == 0U)
                {
                    c.V0 = 6U;
                }
                else
                {
                    c.V0 = 6U;
                    mem.WriteU16(c.A2 + 50U, (ushort)(c.T3));
                    goto block4;
                }
                mem.WriteU16(c.A2 + 26U, (ushort)(c.T2));
                mem.WriteU16(c.A2 + 14U, (ushort)(c.T1));
                mem.WriteU8(c.A2 + 36U, (byte)(c.T0));
                mem.WriteU8(c.A2 + 12U, (byte)(c.T0));
                mem.WriteU8(c.A2 + 48U, (byte)(c.A1));
                mem.WriteU8(c.A2 + 24U, (byte)(c.A1));
                mem.WriteU8(c.A2 + 25U, (byte)(c.A0));
                mem.WriteU8(c.A2 + 13U, (byte)(c.A0));
                mem.WriteU8(c.A2 + 49U, (byte)(c.V1));
                mem.WriteU8(c.A2 + 37U, (byte)(c.V1));
                mem.WriteU16(c.A2 + 50U, (ushort)(c.V0));
            block4:
                c.V0 = 126U;
                mem.WriteU16(c.A2 + 38U, (ushort)(c.V0));
                c.A2 = mem.ReadU32(c.A2);
                if (c.A2 == 0U) break;
                c.A3 = c.A3 + 1U;
            }
            c.A3 = c.A3 + 1U;
        }
        // Motion state for block5: +12 = 16384, +144 = 64 calls before reversing, and +148 = -512
        // per call. +4 takes the low half 0x8000 of the constant.
        c.V0 = 4294934528U;
        mem.WriteU16(c.S1 + 4U, (ushort)(c.V0));
        c.V0 = 16384U;
        mem.WriteU32(c.S1 + 12U, c.V0);
        c.V0 = 64U;
        mem.WriteU16(c.S1 + 144U, (ushort)(c.V0));
        c.V0 = 4294966784U;
        mem.WriteU32(c.S1 + 148U, c.V0);
        goto block19;
    // Block5 adds +148 to the word +12 on each call. After 64 calls the counter at +144 is reset
    // and +148 negated, so with -512 the value falls by 32768 over 64 calls and then rises back.
    // The entity then moves, and its entry in the -18624 array is set to 16 again.
    block5:
        c.V0 = mem.ReadU32(c.S1 + 12U);
        c.V1 = mem.ReadU16(c.S1 + 144U);
        c.A0 = mem.ReadU32(c.S1 + 148U);
        c.V1 = c.V1 - 1U;
        c.V0 = c.V0 + c.A0;
        mem.WriteU16(c.S1 + 144U, (ushort)(c.V1));
        c.V1 = c.V1 & 65535U;
        if (c.V1 != 0U)
        {
            mem.WriteU32(c.S1 + 12U, c.V0);
        }
        else
        {
            mem.WriteU32(c.S1 + 12U, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 148U);
            c.V1 = 64U;
            mem.WriteU16(c.S1 + 144U, (ushort)(c.V1));
            c.V0 = 0U - c.V0;
            mem.WriteU32(c.S1 + 148U, c.V0);
        }
        c.RA = 2149316684U;
        SoTN_nz0.MoveEntity_nz0(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140U);
        c.V1 = 16U;
        c.V0 = c.V0 << 1;
        c.At = 2149384192U;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 18624U, (ushort)(c.V1));
        goto block19;
    // Block6 passes the item number and 8192 to the routine at 2147745792-14264. Every path from
    // here reaches block7 with A1 = 0.
    block6:
        c.S0 = c.S4 & 65535U;
        c.A0 = c.S0;
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14264U);
        c.A1 = 8192U;
        c.RA = 2149316744U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.S0 < 22U ? 1 : 0);
        if (c.V0 != 0U)
        {
            c.A0 = c.SP + 32U;
        }
        else
        {
            c.A0 = c.SP + 32U;
            c.V0 = (uint)(c.S0 < 20U ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.A1 = 0U;
                goto block7;
            }
            c.A1 = 0U;
            c.At = 2148073472U;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU8(c.At + 31076U);
            c.V0 = c.V0 ^ 2U;
            c.At = 2148073472U;
            c.At = c.At + c.S0;
            mem.WriteU8(c.At + 31076U, (byte)(c.V0));
        }
        c.A1 = 0U;
    // Block7 sets bit 0x10000 in +52 and clears the area {0, 256, 64, 16} described at SP+32
    // through DialogueGlyphs.Clear. It then sets up exactly three nodes. The first is a 16-by-16
    // piece at +8 = 16, +10 = 160 with +50 = 8. The other two get all x halfwords = 128, all y
    // halfwords = 167 and +50 = 17; node 1 also gets 128 in +6/+18/+30/+42 and node 2 in
    // +5/+17/+29/+41.
    block7:
        c.A2 = 0U;
        c.A3 = 0U;
        c.V0 = mem.ReadU32(c.S1 + 52U);
        c.V1 = 65536U;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52U, c.V0);
        c.V0 = 256U;
        mem.WriteU16(c.SP + 34U, (ushort)(c.V0));
        c.V0 = 64U;
        mem.WriteU16(c.SP + 36U, (ushort)(c.V0));
        c.V0 = 16U;
        mem.WriteU16(c.SP + 32U, 0);
        mem.WriteU16(c.SP + 38U, (ushort)(c.V0));
        c.RA = 2149316860U;
        DialogueGlyphs.Clear(c, mem);
        c.A3 = 0U;
        c.T0 = 16U;
        c.A0 = 128U;
        c.V1 = mem.ReadU32(c.S1 + 100U);
        c.A1 = 167U;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652U;
        c.A2 = c.V0 + c.V1;
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 != 0U)
            {
                c.V0 = 3U;
            }
            else
            {
                c.V0 = 3U;
                c.V0 = 6U;
                mem.WriteU8(c.A2 + 7U, (byte)(c.V0));
                c.V0 = 160U;
                mem.WriteU16(c.A2 + 10U, (ushort)(c.V0));
                c.V0 = 240U;
                mem.WriteU8(c.A2 + 24U, (byte)(c.V0));
                c.V0 = 417U;
                mem.WriteU16(c.A2 + 14U, (ushort)(c.V0));
                c.V0 = 510U;
                mem.WriteU16(c.A2 + 38U, (ushort)(c.V0));
                c.V0 = 8U;
                mem.WriteU16(c.A2 + 26U, (ushort)(c.T0));
                mem.WriteU16(c.A2 + 8U, (ushort)(c.T0));
                mem.WriteU8(c.A2 + 12U, 0);
                mem.WriteU8(c.A2 + 13U, 0);
                mem.WriteU8(c.A2 + 25U, (byte)(c.T0));
                goto block9;
            }
            mem.WriteU8(c.A2 + 7U, (byte)(c.V0));
            c.V0 = 1U;
            mem.WriteU16(c.A2 + 44U, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 32U, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 20U, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 8U, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 46U, (ushort)(c.A1));
            mem.WriteU16(c.A2 + 34U, (ushort)(c.A1));
            mem.WriteU16(c.A2 + 22U, (ushort)(c.A1));
            mem.WriteU16(c.A2 + 10U, (ushort)(c.A1));
            mem.WriteU8(c.A2 + 40U, 0);
            mem.WriteU8(c.A2 + 28U, 0);
            mem.WriteU8(c.A2 + 16U, 0);
            mem.WriteU8(c.A2 + 4U, 0);
            mem.WriteU8(c.A2 + 41U, 0);
            mem.WriteU8(c.A2 + 29U, 0);
            mem.WriteU8(c.A2 + 17U, 0);
            mem.WriteU8(c.A2 + 5U, 0);
            mem.WriteU8(c.A2 + 42U, 0);
            mem.WriteU8(c.A2 + 30U, 0);
            mem.WriteU8(c.A2 + 18U, 0);
            if (c.A3 != c.V0)
            {
                mem.WriteU8(c.A2 + 6U, 0);
            }
            else
            {
                mem.WriteU8(c.A2 + 6U, 0);
                mem.WriteU8(c.A2 + 42U, (byte)(c.A0));
                mem.WriteU8(c.A2 + 30U, (byte)(c.A0));
                mem.WriteU8(c.A2 + 18U, (byte)(c.A0));
                mem.WriteU8(c.A2 + 6U, (byte)(c.A0));
                goto block8;
            }
            mem.WriteU8(c.A2 + 41U, (byte)(c.A0));
            mem.WriteU8(c.A2 + 29U, (byte)(c.A0));
            mem.WriteU8(c.A2 + 17U, (byte)(c.A0));
            mem.WriteU8(c.A2 + 5U, (byte)(c.A0));
        block8:
            c.V0 = 509U;
            mem.WriteU16(c.A2 + 38U, (ushort)(c.V0));
            c.V0 = 17U;
        block9:
            mem.WriteU16(c.A2 + 50U, (ushort)(c.V0));
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1U;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0U);
        c.V0 = mem.ReadU16(c.S1 + 44U);
        c.V0 = c.V0 + 1U;
        // The step advances through block15.
        goto block15;
    // Block10 zeroes 3072 bytes at 2148007936-4124; A3 counts from 3071 down past 0. It then feeds
    // two strings to the routine at 2149315336: first the one whose pointer is stored at
    // 2149056512 + 7784, then the one in this item's record. Each call gets the string position in
    // A0, SP+40 in A1, the buffer in A2 and 192 in A3, and its V0 is used as the next read
    // position.
    block10:
        c.S0 = 0U;
        c.S3 = 2148007936U;
        c.S3 = c.S3 - 4124U;
        c.V0 = c.S3;
        c.A0 = 2149056512U;
        c.A0 = mem.ReadU32(c.A0 + 7784U);
        c.A3 = 3071U;
        mem.WriteU16(c.SP + 40U, 0);
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.V0, 0);
            c.A3 = c.A3 - 1U;
            if ((int)c.A3 < 0) break;
            c.V0 = c.V0 + 1U;
        }
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.SP + 40U, 0);
        c.S2 = c.S4 << 4;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 != 0U)
            {
                c.A1 = c.SP + 40U;
            }
            else
            {
                c.A1 = c.SP + 40U;
                // The first zero byte switches to the second string, and the second zero byte ends
                // the loop. Afterwards LoadTPage gets the buffer with 256, 384 and 16 on the
                // stack, and the halfword left at SP+40 is kept at +126.
                if (c.S0 != 0U)
                {
                    c.S0 = 1U;
                    break;
                }
                c.S0 = 1U;
                c.V0 = 2147745792U;
                c.V0 = mem.ReadU32(c.V0 - 14256U);
                c.V0 = c.S2 + c.V0;
                c.A0 = mem.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 192U;
            c.RA = 2149317284U;
            Dispatcher.Call(c, m, 2149315336U);
            c.A0 = c.V0;
        }
        c.A0 = c.S3;
        c.A1 = 0U;
        c.A2 = 0U;
        c.A3 = 0U;
        c.V0 = 256U;
        mem.WriteU32(c.SP + 16U, c.V0);
        c.V0 = 384U;
        mem.WriteU32(c.SP + 20U, c.V0);
        c.V0 = 16U;
        mem.WriteU32(c.SP + 24U, c.V0);
        c.RA = 2149317336U;
        SoTN_main.LoadTPage(c, m);
        c.V0 = mem.ReadU16(c.S1 + 44U);
        mem.WriteU16(c.S1 + 124U, 0);
        c.V1 = mem.ReadU16(c.SP + 40U);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S1 + 126U, (ushort)(c.V1));
        mem.WriteU16(c.S1 + 44U, (ushort)(c.V0));
        goto block19;
    // Block11 reads the link word of the run's first node, so it works on the second and third
    // nodes. The second node's +22 drops by 4, +46 rises by 2, +32 drops by 3 and +44 rises by 3.
    // The third node's +22 drops by 2, +46 rises by 4, +8 drops by 3 and +20 rises by 3. Both copy
    // the new +22 into +10 and +46 into +34, and block14 counts calls up to 8.
    block11:
        c.V1 = mem.ReadU32(c.S1 + 100U);
        c.A3 = 0U;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936U;
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU32(c.At + 28652U);
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 == 0U)
            {
                c.A0 = mem.ReadU16(c.A2 + 22U);
                c.A1 = mem.ReadU16(c.A2 + 46U);
                c.V0 = mem.ReadU16(c.A2 + 32U);
                c.V1 = mem.ReadU16(c.A2 + 44U);
                c.A0 = c.A0 - 4U;
                c.A1 = c.A1 + 2U;
                c.V0 = c.V0 - 3U;
                c.V1 = c.V1 + 3U;
                mem.WriteU16(c.A2 + 32U, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 44U, (ushort)(c.V1));
            }
            else
            {
                c.A0 = mem.ReadU16(c.A2 + 22U);
                c.A1 = mem.ReadU16(c.A2 + 46U);
                c.V0 = mem.ReadU16(c.A2 + 8U);
                c.V1 = mem.ReadU16(c.A2 + 20U);
                c.A0 = c.A0 - 2U;
                c.A1 = c.A1 + 4U;
                c.V0 = c.V0 - 3U;
                c.V1 = c.V1 + 3U;
                mem.WriteU16(c.A2 + 8U, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 20U, (ushort)(c.V1));
            }
            mem.WriteU16(c.A2 + 22U, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 10U, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 46U, (ushort)(c.A1));
            mem.WriteU16(c.A2 + 34U, (ushort)(c.A1));
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1U;
            c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
        } while (c.V0 != 0U);
        goto block14;
    // Block12 shapes the second to fourth nodes from the counter t at +124. V1 = (t + 1) * 12
    // gives T1 = 128 - V1 and T0 = 128 + V1, so t = 0 gives 116 and 140. A0 is derived from t *
    // 120 through a high-word multiply by the constant in A2, an add, a shift right by 2 and a
    // sign correction.
    block12:
        c.A3 = 0U;
        c.A2 = 2454257664U;
        c.A1 = mem.ReadU16(c.S1 + 124U);
        c.A2 = c.A2 | 9363U;
        c.V0 = c.A1 + 1U;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        // HI and LO get the two halves of the signed 64-bit product; only HI is used below.
        c.LO = (uint)((long)(int)c.A0 * (long)(int)c.A2);
        c.HI = (uint)(((long)(int)c.A0 * (long)(int)c.A2) >> 32);
        c.V0 = 128U;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128U;
        c.V1 = mem.ReadU32(c.S1 + 100U);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936U;
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU32(c.At + 28652U);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 != 0U)
            {
                c.V0 = c.A0 + 104U;
            }
            else
            {
                c.V0 = c.A0 + 104U;
                mem.WriteU16(c.A2 + 32U, (ushort)(c.V0));
                c.V0 = 152U;
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A2 + 20U, (ushort)(c.T1));
                mem.WriteU16(c.A2 + 8U, (ushort)(c.T0));
                mem.WriteU16(c.A2 + 44U, (ushort)(c.V0));
                c.At = 2149056512U;
                c.At = c.At + c.A1;
                c.V0 = mem.ReadU16(c.At + 7804U);
                c.V0 = c.V0 + 167U;
                mem.WriteU16(c.A2 + 22U, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 10U, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2 + 42U);
                c.At = 2149056512U;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU16(c.At + 7788U);
                c.V0 = c.V0 - 16U;
                c.V1 = c.V1 + 167U;
                mem.WriteU8(c.A2 + 42U, (byte)(c.V0));
                mem.WriteU8(c.A2 + 30U, (byte)(c.V0));
                goto block13;
            }
            mem.WriteU16(c.A2 + 8U, (ushort)(c.V0));
            c.V0 = 152U;
            c.V0 = c.V0 - c.A0;
            mem.WriteU16(c.A2 + 20U, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 44U, (ushort)(c.T1));
            mem.WriteU16(c.A2 + 32U, (ushort)(c.T0));
            c.At = 2149056512U;
            c.At = c.At + c.A1;
            c.V0 = mem.ReadU16(c.At + 7820U);
            c.V0 = c.V0 + 167U;
            mem.WriteU16(c.A2 + 22U, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 10U, (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.A2 + 17U);
            c.At = 2149056512U;
            c.At = c.At + c.A1;
            c.V1 = mem.ReadU16(c.At + 7836U);
            c.V0 = c.V0 - 16U;
            c.V1 = c.V1 + 167U;
            mem.WriteU8(c.A2 + 17U, (byte)(c.V0));
            mem.WriteU8(c.A2 + 5U, (byte)(c.V0));
        block13:
            mem.WriteU16(c.A2 + 46U, (ushort)(c.V1));
            mem.WriteU16(c.A2 + 34U, (ushort)(c.V1));
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1U;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0U);
    // Block14 counts +124 to 8; at 8 it resets the counter to 0 and advances the step.
    block14:
        c.V0 = mem.ReadU16(c.S1 + 124U);
        c.V1 = 8U;
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S1 + 124U, (ushort)(c.V0));
        c.V0 = c.V0 & 65535U;
        if (c.V0 != c.V1) goto block19;
        c.V0 = mem.ReadU16(c.S1 + 44U);
        mem.WriteU16(c.S1 + 124U, 0);
        c.V0 = c.V0 + 1U;
    block15:
        mem.WriteU16(c.S1 + 44U, (ushort)(c.V0));
        goto block19;
    // Block16 keeps the first node visible (+50 = 0) with +8 = 128 minus the value at +126, so 40
    // places it at 88. The entity is destroyed on the call where +124 reaches 97.
    block16:
        c.V1 = mem.ReadU32(c.S1 + 100U);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652U;
        c.A2 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.S1 + 126U);
        c.V0 = 128U;
        mem.WriteU16(c.A2 + 50U, 0);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.A2 + 8U, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 124U);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S1 + 124U, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 124U);
        c.V0 = (uint)(c.V0 < 97U ? 1 : 0);
        if (c.V0 != 0U) goto block19;
    // Block17 destroys the entity in S1 and exits through arm0, skipping the block19 update.
    block17:
        c.A0 = c.S1;
        c.RA = 2149318020U;
        SoTN_nz0.DestroyEntity_nz0(c, m);
        goto arm0;
    // Block18 reuses the node that block19 found with +50 = 8. It sets fixed size bytes and puts
    // its x halfwords at +2 plus an offset from 2149056512 + 7852, minus and plus 6, and its y
    // halfwords at +6 plus an offset from +7868, minus and plus 6; both tables are indexed by +130
    // & 7. Its byte groups are set to 128, +19 = 0, +38 = 127 and +50 = 55.
    block18:
        Interrupts.Poll(c, m);
        c.V0 = 26U;
        mem.WriteU16(c.A2 + 26U, (ushort)(c.V0));
        c.V0 = 433U;
        mem.WriteU16(c.A2 + 14U, (ushort)(c.V0));
        c.V0 = 16U;
        mem.WriteU8(c.A2 + 48U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 24U, (byte)(c.V0));
        c.V0 = 80U;
        mem.WriteU8(c.A2 + 25U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 13U, (byte)(c.V0));
        c.V0 = 96U;
        mem.WriteU8(c.A2 + 36U, 0);
        mem.WriteU8(c.A2 + 12U, 0);
        mem.WriteU8(c.A2 + 49U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 37U, (byte)(c.V0));
        c.V1 = mem.ReadU16(c.S1 + 130U);
        c.S0 = mem.ReadU16(c.S1 + 2U);
        c.V1 = c.V1 & 7U;
        c.V1 = c.V1 << 1;
        c.At = 2149056512U;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU16(c.At + 7852U);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6U;
        c.V0 = c.V0 + 6U;
        mem.WriteU16(c.A2 + 32U, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 8U, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 44U, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 20U, (ushort)(c.V0));
        c.S0 = mem.ReadU16(c.S1 + 6U);
        c.At = 2149056512U;
        c.At = c.At + c.V1;
        c.V1 = mem.ReadU16(c.At + 7868U);
        c.V0 = 128U;
        mem.WriteU8(c.A2 + 40U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 28U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 16U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 4U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 41U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 29U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 17U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 5U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 42U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 30U, (byte)(c.V0));
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6U;
        c.V1 = c.V1 + 6U;
        mem.WriteU16(c.A2 + 22U, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 10U, (ushort)(c.A0));
        mem.WriteU16(c.A2 + 46U, (ushort)(c.V1));
        mem.WriteU16(c.A2 + 34U, (ushort)(c.V1));
        mem.WriteU8(c.A2 + 18U, (byte)(c.V0));
        mem.WriteU8(c.A2 + 6U, (byte)(c.V0));
        c.V0 = 127U;
        mem.WriteU16(c.A2 + 38U, (ushort)(c.V0));
        c.V0 = 55U;
        mem.WriteU8(c.A2 + 19U, 0);
        mem.WriteU16(c.A2 + 50U, (ushort)(c.V0));
        goto block20;
    // Block19 runs only for steps 0 and 1. It calls BlinkItem_nz0 with the halfword at
    // 2147745792-13928, then runs a spawn timer on the nodes from the fourth onward. While +128 is
    // nonzero it only counts down (block21). At zero the next four nodes are searched for one with
    // +50 = 8 for block18 to reuse; whether or not one is found, +128 restarts at 4 and +130
    // advances.
    block19:
        c.V0 = mem.ReadU16(c.S1 + 44U);
        c.V0 = (uint)(c.V0 < 2U ? 1 : 0);
        if (c.V0 == 0U) goto block22;
        c.A1 = 2147745792U;
        c.A1 = mem.ReadU16(c.A1 - 13928U);
        c.A0 = c.S1;
        c.RA = 2149318304U;
        SoTN_nz0.BlinkItem_nz0(c, m);
        c.V0 = mem.ReadU32(c.S1 + 100U);
        c.A3 = 2U;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936U;
        c.V0 = c.V0 + 28652U;
        c.A2 = c.V1 + c.V0;
        // A3 counts 2, 1, 0, so the link is followed three times and A2 ends on the fourth node.
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 - 1U;
        } while ((int)c.A3 >= 0);
        c.V0 = mem.ReadU16(c.S1 + 128U);
        if (c.V0 != 0U)
        {
            c.A3 = 0U;
            goto block21;
        }
        c.A3 = 0U;
        c.V1 = 8U;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A2 + 50U);
            if (c.V0 == c.V1)
            {
                c.A3 = c.A3 + 1U;
                goto block18;
            }
            c.A3 = c.A3 + 1U;
            c.A2 = mem.ReadU32(c.A2);
            c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
        } while (c.V0 != 0U);
    block20:
        c.V0 = mem.ReadU16(c.S1 + 130U);
        c.V1 = 4U;
        mem.WriteU16(c.S1 + 128U, (ushort)(c.V1));
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S1 + 130U, (ushort)(c.V0));
        goto block22;
    block21:
        c.V0 = mem.ReadU16(c.S1 + 128U);
        c.V0 = c.V0 - 1U;
        mem.WriteU16(c.S1 + 128U, (ushort)(c.V0));
    // Block22 updates every node from the fourth to the end of the run that is not parked (+50 !=
    // 8). It uses one of two shape updates depending on whether +19 & 3 is zero, takes 6 from each
    // of its three byte groups and counts +19 up. At 17 the node is parked with +50 = 8 for reuse;
    // a byte starting at 128 ends at 26.
    block22:
        c.V0 = mem.ReadU32(c.S1 + 100U);
        c.A3 = 2U;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936U;
        c.V0 = c.V0 + 28652U;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 - 1U;
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0U)
        {
            c.A3 = 8U;
        }
        else
        {
            c.A3 = 8U;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 50U);
                if (c.V0 != c.A3)
                {
                    c.V0 = mem.ReadU8(c.A2 + 19U);
                    c.V0 = c.V0 & 3U;
                    if (c.V0 != 0U)
                    {
                        c.V1 = mem.ReadU16(c.A2 + 22U);
                        c.A0 = mem.ReadU16(c.A2 + 46U);
                        c.V0 = c.V1 - 1U;
                        mem.WriteU16(c.A2 + 22U, (ushort)(c.V0));
                        c.V0 = c.A0 - 1U;
                        mem.WriteU16(c.A2 + 10U, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 46U, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 34U, (ushort)(c.A0));
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A2 + 46U);
                        c.V1 = mem.ReadU16(c.A2 + 32U);
                        c.A0 = mem.ReadU16(c.A2 + 44U);
                        c.V0 = c.V0 - 2U;
                        mem.WriteU16(c.A2 + 46U, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 34U, (ushort)(c.V0));
                        c.V0 = c.V1 + 1U;
                        mem.WriteU16(c.A2 + 32U, (ushort)(c.V0));
                        c.V0 = c.A0 - 1U;
                        mem.WriteU16(c.A2 + 8U, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 44U, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 20U, (ushort)(c.A0));
                    }
                    c.V1 = mem.ReadU8(c.A2 + 40U);
                    c.A0 = mem.ReadU8(c.A2 + 41U);
                    c.V0 = mem.ReadU8(c.A2 + 19U);
                    c.V1 = c.V1 - 6U;
                    c.V0 = c.V0 + 1U;
                    mem.WriteU8(c.A2 + 19U, (byte)(c.V0));
                    c.V0 = mem.ReadU8(c.A2 + 42U);
                    c.A1 = mem.ReadU8(c.A2 + 19U);
                    c.A0 = c.A0 - 6U;
                    mem.WriteU8(c.A2 + 40U, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 28U, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 16U, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 4U, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 41U, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 29U, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 17U, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 5U, (byte)(c.A0));
                    c.V0 = c.V0 - 6U;
                    c.A1 = (uint)(c.A1 < 17U ? 1 : 0);
                    mem.WriteU8(c.A2 + 42U, (byte)(c.V0));
                    mem.WriteU8(c.A2 + 30U, (byte)(c.V0));
                    mem.WriteU8(c.A2 + 18U, (byte)(c.V0));
                    if (c.A1 != 0U)
                    {
                        mem.WriteU8(c.A2 + 6U, (byte)(c.V0));
                    }
                    else
                    {
                        mem.WriteU8(c.A2 + 6U, (byte)(c.V0));
                        mem.WriteU16(c.A2 + 50U, (ushort)(c.A3));
                    }
                }
                c.A2 = mem.ReadU32(c.A2);
            } while (c.A2 != 0U);
        }
    // Restores RA and S5 to S0 and pops the 80-byte frame saved at entry.
    arm0:
        c.RA = mem.ReadU32(c.SP + 72U);
        c.S5 = mem.ReadU32(c.SP + 68U);
        c.S4 = mem.ReadU32(c.SP + 64U);
        c.S3 = mem.ReadU32(c.SP + 60U);
        c.S2 = mem.ReadU32(c.SP + 56U);
        c.S1 = mem.ReadU32(c.SP + 52U);
        c.S0 = mem.ReadU32(c.SP + 48U);
        c.SP = c.SP + 80U;
        return;
    // Block24 to block31 repeat EntityMessageBox_nz0's block0 to block7 step for step, with the
    // entity in S0 and the exit through arm1.
    block24:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 3028U;
        c.RA = 2149319176U;
        SoTN_nz0.InitializeEntity_nz0(c, m);
        c.V1 = 65536U;
        c.V0 = mem.ReadU32(c.S0 + 52U);
        c.A0 = mem.ReadU16(c.S0 + 48U);
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728U;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0U)
        {
            mem.WriteU32(c.S0 + 52U, c.V0);
        }
        else
        {
            mem.WriteU32(c.S0 + 52U, c.V0);
            c.V0 = 96U;
            mem.WriteU16(c.S0 + 48U, (ushort)(c.V0));
        }
        c.A0 = 4U;
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14408U);
        c.A1 = 3U;
        c.RA = 2149319240U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295U;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 44U, 0);
            goto arm1;
        }
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652U;
        c.A1 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S0 + 52U);
        c.V1 = 8388608U;
        mem.WriteU32(c.S0 + 100U, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0U)
        {
            mem.WriteU32(c.S0 + 52U, c.V0);
        }
        else
        {
            mem.WriteU32(c.S0 + 52U, c.V0);
            c.V0 = 8U;
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A1 + 50U, (ushort)(c.V0));
                c.A1 = mem.ReadU32(c.A1);
            } while (c.A1 != 0U);
        }
        c.A0 = mem.ReadU32(c.S0 + 124U);
        c.V0 = mem.ReadU8(c.A0);
        mem.WriteU16(c.S0 + 128U, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 124U);
        c.V1 = mem.ReadU8(c.A0 + 1U);
        c.V0 = c.V0 + 2U;
        mem.WriteU32(c.S0 + 124U, c.V0);
        mem.WriteU16(c.S0 + 130U, (ushort)(c.V1));
        goto arm1;
    block25:
        c.A0 = c.SP + 32U;
        c.A1 = 0U;
        c.A2 = 0U;
        c.V0 = 384U;
        mem.WriteU16(c.SP + 34U, (ushort)(c.V0));
        c.V0 = 64U;
        mem.WriteU16(c.SP + 32U, 0);
        mem.WriteU16(c.SP + 36U, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 130U);
        c.A3 = 0U;
        mem.WriteU16(c.SP + 38U, (ushort)(c.V0));
        c.RA = 2149319436U;
        DialogueGlyphs.Clear(c, mem);
        c.V1 = mem.ReadU32(c.S0 + 100U);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652U;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0U)
        {
            c.A2 = 0U;
        }
        else
        {
            c.A2 = 0U;
            c.A0 = 128U;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A2 != 0U)
                {
                    c.V0 = 3U;
                }
                else
                {
                    c.V0 = 3U;
                    c.V0 = 6U;
                    mem.WriteU8(c.A1 + 7U, (byte)(c.V0));
                    c.V0 = 16U;
                    mem.WriteU16(c.A1 + 26U, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 128U);
                    c.V1 = mem.ReadU16(c.S0 + 2U);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 8U, (ushort)(c.V1));
                    c.V0 = mem.ReadU16(c.S0 + 130U);
                    c.V1 = mem.ReadU16(c.S0 + 6U);
                    mem.WriteU8(c.A1 + 12U, 0);
                    mem.WriteU8(c.A1 + 13U, (byte)(c.A0));
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 10U, (ushort)(c.V1));
                    c.V0 = mem.ReadU8(c.S0 + 128U);
                    mem.WriteU8(c.A1 + 24U, (byte)(c.V0));
                    c.V1 = mem.ReadU8(c.S0 + 130U);
                    c.V0 = 417U;
                    mem.WriteU16(c.A1 + 14U, (ushort)(c.V0));
                    c.V0 = 509U;
                    mem.WriteU16(c.A1 + 38U, (ushort)(c.V0));
                    c.V0 = 8U;
                    mem.WriteU16(c.A1 + 50U, (ushort)(c.V0));
                    mem.WriteU8(c.A1 + 25U, (byte)(c.V1));
                    goto block26;
                }
                mem.WriteU8(c.A1 + 7U, (byte)(c.V0));
                c.V1 = mem.ReadU16(c.S0 + 128U);
                c.V0 = mem.ReadU16(c.S0 + 2U);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4U;
                mem.WriteU16(c.A1 + 32U, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 8U, (ushort)(c.V0));
                c.V1 = mem.ReadU16(c.S0 + 128U);
                c.V0 = mem.ReadU16(c.S0 + 2U);
                mem.WriteU8(c.A1 + 40U, 0);
                mem.WriteU8(c.A1 + 28U, 0);
                mem.WriteU8(c.A1 + 16U, 0);
                mem.WriteU8(c.A1 + 4U, 0);
                mem.WriteU8(c.A1 + 41U, 0);
                mem.WriteU8(c.A1 + 29U, 0);
                mem.WriteU8(c.A1 + 17U, 0);
                mem.WriteU8(c.A1 + 5U, 0);
                mem.WriteU8(c.A1 + 42U, 0);
                mem.WriteU8(c.A1 + 30U, 0);
                mem.WriteU8(c.A1 + 18U, 0);
                mem.WriteU8(c.A1 + 6U, 0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4U;
                mem.WriteU16(c.A1 + 44U, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 20U, (ushort)(c.V0));
                c.V0 = 1U;
                if (c.A2 == c.V0)
                {
                    c.V1 = mem.ReadU16(c.S0 + 130U);
                    c.V0 = mem.ReadU16(c.S0 + 6U);
                    mem.WriteU8(c.A1 + 42U, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 30U, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 18U, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 6U, (byte)(c.A0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4U;
                }
                else
                {
                    c.V1 = mem.ReadU16(c.S0 + 130U);
                    c.V0 = mem.ReadU16(c.S0 + 6U);
                    mem.WriteU8(c.A1 + 41U, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 29U, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 17U, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 5U, (byte)(c.A0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4U;
                }
                mem.WriteU16(c.A1 + 46U, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 34U, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 22U, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 10U, (ushort)(c.V0));
                c.V0 = 508U;
                mem.WriteU16(c.A1 + 38U, (ushort)(c.V0));
                c.V0 = 17U;
                mem.WriteU16(c.A1 + 50U, (ushort)(c.V0));
            block26:
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0U) break;
                c.A2 = c.A2 + 1U;
            }
            c.A2 = c.A2 + 1U;
        }
        c.V0 = mem.ReadU16(c.S0 + 44U);
        c.V0 = c.V0 + 1U;
        goto block30;
    block27:
        c.V0 = mem.ReadU16(c.S0 + 128U);
        c.V1 = mem.ReadU16(c.S0 + 130U);
        c.V0 = c.V0 >> 1;
        c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
        c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
        c.S2 = 2148007936U;
        c.S2 = c.S2 - 4124U;
        c.S1 = c.S2;
        c.A0 = mem.ReadU32(c.S0 + 124U);
        c.A2 = 0U;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
            mem.WriteU16(c.SP + 40U, 0);
        }
        else
        {
            mem.WriteU16(c.SP + 40U, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S1, 0);
                c.V0 = mem.ReadU16(c.S0 + 128U);
                c.V1 = mem.ReadU16(c.S0 + 130U);
                c.V0 = c.V0 >> 1;
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.A2 = c.A2 + 1U;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0U) break;
                c.S1 = c.S1 + 1U;
            }
            c.S1 = c.S1 + 1U;
            c.S1 = c.S2;
        }
        c.S3 = 1U;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 == 0U)
            {
                c.A1 = 0U;
                break;
            }
            c.A1 = 0U;
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 40U;
            }
            else
            {
                c.A1 = c.SP + 40U;
                c.V0 = mem.ReadU16(c.S0 + 128U);
                c.A0 = c.A0 + 1U;
                mem.WriteU16(c.SP + 40U, 0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = mem.ReadU16(c.S0 + 128U);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 2149320024U;
            Dispatcher.Call(c, m, 2149315336U);
            c.A0 = c.V0;
        }
        c.A0 = c.S2;
        c.V0 = 384U;
        mem.WriteU32(c.SP + 16U, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 128U);
        c.A2 = 0U;
        mem.WriteU32(c.SP + 20U, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130U);
        c.A3 = 0U;
        mem.WriteU32(c.SP + 24U, c.V0);
        c.RA = 2149320072U;
        SoTN_main.LoadTPage(c, m);
        goto block29;
    block28:
        c.V0 = mem.ReadU16(c.S0 + 134U);
        c.V1 = mem.ReadU32(c.S0 + 100U);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S0 + 134U, (ushort)(c.V0));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936U;
        c.At = c.At + c.V0;
        c.A1 = mem.ReadU32(c.At + 28652U);
        if (c.A1 == 0U)
        {
            c.A2 = 0U;
        }
        else
        {
            c.A2 = 0U;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A2 == 0U)
                {
                    c.V0 = mem.ReadU16(c.S0 + 130U);
                    c.V1 = mem.ReadU16(c.S0 + 134U);
                    c.V0 = c.V0 + 8U;
                    c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                    c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7U;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 10U);
                    c.A0 = mem.ReadU8(c.A1 + 18U);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16U;
                    mem.WriteU16(c.A1 + 46U, (ushort)(c.V1));
                    mem.WriteU16(c.A1 + 34U, (ushort)(c.V1));
                    mem.WriteU8(c.A1 + 18U, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 6U, (byte)(c.A0));
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 130U);
                    c.V1 = mem.ReadU16(c.S0 + 134U);
                    c.V0 = c.V0 + 8U;
                    c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                    c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7U;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 34U);
                    c.A0 = mem.ReadU8(c.A1 + 41U);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16U;
                    mem.WriteU16(c.A1 + 22U, (ushort)(c.V1));
                    mem.WriteU16(c.A1 + 10U, (ushort)(c.V1));
                    mem.WriteU8(c.A1 + 41U, (byte)(c.A0));
                    mem.WriteU8(c.A1 + 29U, (byte)(c.A0));
                }
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0U) break;
                c.A2 = c.A2 + 1U;
            }
            c.A2 = c.A2 + 1U;
        }
        c.V1 = mem.ReadU16(c.S0 + 134U);
        c.V0 = 8U;
        if (c.V1 != c.V0) goto arm1;
    block29:
        c.V0 = mem.ReadU16(c.S0 + 44U);
        mem.WriteU16(c.S0 + 134U, 0);
        c.V0 = c.V0 + 1U;
    block30:
        mem.WriteU16(c.S0 + 44U, (ushort)(c.V0));
        goto arm1;
    block31:
        c.V1 = mem.ReadU32(c.S0 + 100U);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936U;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 28702U, 0);
        c.V0 = mem.ReadU16(c.S0 + 134U);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S0 + 134U, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.S0 + 134U);
        c.V0 = mem.ReadU16(c.S0 + 48U);
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 != 0U)
        {
            c.A0 = c.S0;
            c.RA = 2149320428U;
            SoTN_nz0.DestroyEntity_nz0(c, m);
        }
    // Restores RA and S3 to S0 from the frame layout that EntityMessageBox_nz0 uses, and pops 80
    // bytes.
    arm1:
        c.RA = mem.ReadU32(c.SP + 72U);
        c.S3 = mem.ReadU32(c.SP + 68U);
        c.S2 = mem.ReadU32(c.SP + 64U);
        c.S1 = mem.ReadU32(c.SP + 60U);
        c.S0 = mem.ReadU32(c.SP + 56U);
        c.SP = c.SP + 80U;
    }

    /// <summary>
    /// This gate passes false as the third argument to ScriptMemory.Enabled.
    /// </summary>
    public static bool EntityMessageBox_nz0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("nz0", m, false)) return true;
        EntityMessageBox_nz0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Message box entity in A0 (kept in S0), with steps 0 to 4 taken from the table at 2149253120
    /// + 2048. The steps: get three nodes and read width and height from the message data at +124;
    /// lay out the text piece and two edge nodes; render the text into a buffer and load it; open
    /// the nodes over 8 calls; then keep the box for +48 calls and destroy the entity.
    /// </summary>
    private static void EntityMessageBox_nz0_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "nz0", 2149365384U);
        c.SP = c.SP - 80U;
        mem.WriteU32(c.SP + 56U, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 72U, c.RA);
        mem.WriteU32(c.SP + 68U, c.S3);
        mem.WriteU32(c.SP + 64U, c.S2);
        mem.WriteU32(c.SP + 60U, c.S1);
        // Steps below 5 load a code address from the table; the address is then matched by the
        // comparison tree, and anything unmatched goes to Dispatcher.Call.
        c.V1 = mem.ReadU16(c.S0 + 44U);
        c.V0 = (uint)(c.V1 < 5U ? 1 : 0);
        if (c.V0 == 0U)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120U;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 2048U);
            if (c.V0 <= 2149319388U)
            {
                if (c.V0 == 2149319160U)
                    goto block0;
                if (c.V0 == 2149319388U)
                    goto block1;
            }
            else
            {
                if (c.V0 == 2149319864U)
                    goto block3;
                if (c.V0 == 2149320080U)
                    goto block4;
                if (c.V0 == 2149320340U)
                    goto block7;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Block0 initializes from 2149056512 + 3028, sets 0x10000 and toggles 0x8000000 in +52,
        // and sets the display time +48 to 96 when it is 0. If the allocator (A0 = 4, A1 = 3)
        // returns -1, the step is set to 0 so block0 runs again.
        block0:
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 3028U;
            c.RA = 2149319176U;
            SoTN_nz0.InitializeEntity_nz0(c, m);
            c.V1 = 65536U;
            c.V0 = mem.ReadU32(c.S0 + 52U);
            c.A0 = mem.ReadU16(c.S0 + 48U);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728U;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0U)
            {
                mem.WriteU32(c.S0 + 52U, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 52U, c.V0);
                c.V0 = 96U;
                mem.WriteU16(c.S0 + 48U, (ushort)(c.V0));
            }
            c.A0 = 4U;
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14408U);
            c.A1 = 3U;
            c.RA = 2149319240U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295U;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 44U, 0);
                goto arm0;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.A1 = c.V0 + c.V1;
            // On success, +100 holds the index, +52 gains 0x800000, and each node of the run gets
            // +50 = 8.
            c.V0 = mem.ReadU32(c.S0 + 52U);
            c.V1 = 8388608U;
            mem.WriteU32(c.S0 + 100U, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0U)
            {
                mem.WriteU32(c.S0 + 52U, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 52U, c.V0);
                c.V0 = 8U;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 50U, (ushort)(c.V0));
                    c.A1 = mem.ReadU32(c.A1);
                } while (c.A1 != 0U);
            }
            // Message data: the first byte is the width (+128) and the second the height (+130);
            // +124 moves past them to the text.
            c.A0 = mem.ReadU32(c.S0 + 124U);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 128U, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 124U);
            c.V1 = mem.ReadU8(c.A0 + 1U);
            c.V0 = c.V0 + 2U;
            mem.WriteU32(c.S0 + 124U, c.V0);
            mem.WriteU16(c.S0 + 130U, (ushort)(c.V1));
            goto arm0;
        // Block1 clears {0, 384, 64, height} through DialogueGlyphs.Clear, then places the nodes
        // around the entity's +2/+6 position. The first node is the text piece at (x - w/2, y -
        // h/2), sized w by h, with +14 = 417. Each other node is a flat line from x - w/2 - 4 to x
        // + w/2 + 4: node 1 at y - h/2 - 4, the rest at y + h/2 + 4. Width 96 at x = 128 puts the
        // text at 80 and the lines from 76 to 180.
        block1:
            c.A0 = c.SP + 32U;
            c.A1 = 0U;
            c.A2 = 0U;
            c.V0 = 384U;
            mem.WriteU16(c.SP + 34U, (ushort)(c.V0));
            c.V0 = 64U;
            mem.WriteU16(c.SP + 32U, 0);
            mem.WriteU16(c.SP + 36U, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 130U);
            c.A3 = 0U;
            mem.WriteU16(c.SP + 38U, (ushort)(c.V0));
            c.RA = 2149319436U;
            DialogueGlyphs.Clear(c, mem);
            c.V1 = mem.ReadU32(c.S0 + 100U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0U)
            {
                c.A2 = 0U;
            }
            else
            {
                c.A2 = 0U;
                c.A0 = 128U;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 != 0U)
                    {
                        c.V0 = 3U;
                    }
                    else
                    {
                        c.V0 = 3U;
                        c.V0 = 6U;
                        mem.WriteU8(c.A1 + 7U, (byte)(c.V0));
                        c.V0 = 16U;
                        mem.WriteU16(c.A1 + 26U, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 128U);
                        c.V1 = mem.ReadU16(c.S0 + 2U);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 8U, (ushort)(c.V1));
                        c.V0 = mem.ReadU16(c.S0 + 130U);
                        c.V1 = mem.ReadU16(c.S0 + 6U);
                        mem.WriteU8(c.A1 + 12U, 0);
                        mem.WriteU8(c.A1 + 13U, (byte)(c.A0));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 10U, (ushort)(c.V1));
                        c.V0 = mem.ReadU8(c.S0 + 128U);
                        mem.WriteU8(c.A1 + 24U, (byte)(c.V0));
                        c.V1 = mem.ReadU8(c.S0 + 130U);
                        c.V0 = 417U;
                        mem.WriteU16(c.A1 + 14U, (ushort)(c.V0));
                        c.V0 = 509U;
                        mem.WriteU16(c.A1 + 38U, (ushort)(c.V0));
                        c.V0 = 8U;
                        mem.WriteU16(c.A1 + 50U, (ushort)(c.V0));
                        mem.WriteU8(c.A1 + 25U, (byte)(c.V1));
                        goto block2;
                    }
                    mem.WriteU8(c.A1 + 7U, (byte)(c.V0));
                    c.V1 = mem.ReadU16(c.S0 + 128U);
                    c.V0 = mem.ReadU16(c.S0 + 2U);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4U;
                    mem.WriteU16(c.A1 + 32U, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 8U, (ushort)(c.V0));
                    c.V1 = mem.ReadU16(c.S0 + 128U);
                    c.V0 = mem.ReadU16(c.S0 + 2U);
                    mem.WriteU8(c.A1 + 40U, 0);
                    mem.WriteU8(c.A1 + 28U, 0);
                    mem.WriteU8(c.A1 + 16U, 0);
                    mem.WriteU8(c.A1 + 4U, 0);
                    mem.WriteU8(c.A1 + 41U, 0);
                    mem.WriteU8(c.A1 + 29U, 0);
                    mem.WriteU8(c.A1 + 17U, 0);
                    mem.WriteU8(c.A1 + 5U, 0);
                    mem.WriteU8(c.A1 + 42U, 0);
                    mem.WriteU8(c.A1 + 30U, 0);
                    mem.WriteU8(c.A1 + 18U, 0);
                    mem.WriteU8(c.A1 + 6U, 0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4U;
                    mem.WriteU16(c.A1 + 44U, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 20U, (ushort)(c.V0));
                    c.V0 = 1U;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = mem.ReadU16(c.S0 + 130U);
                        c.V0 = mem.ReadU16(c.S0 + 6U);
                        mem.WriteU8(c.A1 + 42U, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 30U, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 18U, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 6U, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4U;
                    }
                    else
                    {
                        c.V1 = mem.ReadU16(c.S0 + 130U);
                        c.V0 = mem.ReadU16(c.S0 + 6U);
                        mem.WriteU8(c.A1 + 41U, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 29U, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 17U, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 5U, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4U;
                    }
                    mem.WriteU16(c.A1 + 46U, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 34U, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 22U, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 10U, (ushort)(c.V0));
                    c.V0 = 508U;
                    mem.WriteU16(c.A1 + 38U, (ushort)(c.V0));
                    c.V0 = 17U;
                    mem.WriteU16(c.A1 + 50U, (ushort)(c.V0));
                block2:
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0U) break;
                    c.A2 = c.A2 + 1U;
                }
                c.A2 = c.A2 + 1U;
            }
            c.V0 = mem.ReadU16(c.S0 + 44U);
            c.V0 = c.V0 + 1U;
            goto block6;
        // Block3 zeroes (w / 2) * h bytes of the buffer at 2148007936-4124, and none when that
        // product is 0 or less, so width 96 and height 16 clear 768 bytes. It then renders the
        // text through the routine at 2149315336 with A1 = SP+40, A2 = output position and A3 = w
        // / 2. Byte 0 ends the text. Byte 1 moves output to the buffer start plus w * 8 and resets
        // SP+40. The buffer then goes to SoTN_main.LoadTPage with 384, w and h on the stack.
        block3:
            c.V0 = mem.ReadU16(c.S0 + 128U);
            c.V1 = mem.ReadU16(c.S0 + 130U);
            c.V0 = c.V0 >> 1;
            // LO holds the low word of (w / 2) * h; the product is computed again on every pass of
            // the clearing loop.
            c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
            c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
            c.S2 = 2148007936U;
            c.S2 = c.S2 - 4124U;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 124U);
            c.A2 = 0U;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                mem.WriteU16(c.SP + 40U, 0);
            }
            else
            {
                mem.WriteU16(c.SP + 40U, 0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1, 0);
                    c.V0 = mem.ReadU16(c.S0 + 128U);
                    c.V1 = mem.ReadU16(c.S0 + 130U);
                    c.V0 = c.V0 >> 1;
                    c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                    c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                    c.A2 = c.A2 + 1U;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0U) break;
                    c.S1 = c.S1 + 1U;
                }
                c.S1 = c.S1 + 1U;
                c.S1 = c.S2;
            }
            c.S3 = 1U;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 == 0U)
                {
                    c.A1 = 0U;
                    break;
                }
                c.A1 = 0U;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40U;
                }
                else
                {
                    c.A1 = c.SP + 40U;
                    c.V0 = mem.ReadU16(c.S0 + 128U);
                    c.A0 = c.A0 + 1U;
                    mem.WriteU16(c.SP + 40U, 0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = mem.ReadU16(c.S0 + 128U);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149320024U;
                Dispatcher.Call(c, m, 2149315336U);
                c.A0 = c.V0;
            }
            c.A0 = c.S2;
            c.V0 = 384U;
            mem.WriteU32(c.SP + 16U, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 128U);
            c.A2 = 0U;
            mem.WriteU32(c.SP + 20U, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130U);
            c.A3 = 0U;
            mem.WriteU32(c.SP + 24U, c.V0);
            c.RA = 2149320072U;
            SoTN_main.LoadTPage(c, m);
            goto block5;
        // Block4 opens the box over 8 calls, with t at +134. On the first node, +34/+46 become +10
        // + (h + 8) * t / 8, rounding toward zero; on the other nodes, +10/+22 become +34 - (h +
        // 8) * t / 8. One byte pair on each node drops by 16 per call. Height 16 gives 3 per step
        // and 24 at t = 8, when block5 resets t and advances the step.
        block4:
            c.V0 = mem.ReadU16(c.S0 + 134U);
            c.V1 = mem.ReadU32(c.S0 + 100U);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S0 + 134U, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936U;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At + 28652U);
            if (c.A1 == 0U)
            {
                c.A2 = 0U;
            }
            else
            {
                c.A2 = 0U;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0U)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 130U);
                        c.V1 = mem.ReadU16(c.S0 + 134U);
                        c.V0 = c.V0 + 8U;
                        c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                        c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7U;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 10U);
                        c.A0 = mem.ReadU8(c.A1 + 18U);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16U;
                        mem.WriteU16(c.A1 + 46U, (ushort)(c.V1));
                        mem.WriteU16(c.A1 + 34U, (ushort)(c.V1));
                        mem.WriteU8(c.A1 + 18U, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 6U, (byte)(c.A0));
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 130U);
                        c.V1 = mem.ReadU16(c.S0 + 134U);
                        c.V0 = c.V0 + 8U;
                        c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                        c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7U;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 34U);
                        c.A0 = mem.ReadU8(c.A1 + 41U);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16U;
                        mem.WriteU16(c.A1 + 22U, (ushort)(c.V1));
                        mem.WriteU16(c.A1 + 10U, (ushort)(c.V1));
                        mem.WriteU8(c.A1 + 41U, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 29U, (byte)(c.A0));
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0U) break;
                    c.A2 = c.A2 + 1U;
                }
                c.A2 = c.A2 + 1U;
            }
            c.V1 = mem.ReadU16(c.S0 + 134U);
            c.V0 = 8U;
            if (c.V1 != c.V0) goto arm0;
        // Block5 zeroes the counter at +134 and advances the step; block3 also ends here.
        block5:
            c.V0 = mem.ReadU16(c.S0 + 44U);
            mem.WriteU16(c.S0 + 134U, 0);
            c.V0 = c.V0 + 1U;
        block6:
            mem.WriteU16(c.S0 + 44U, (ushort)(c.V0));
            goto arm0;
        // Block7 shows the first node by writing 0 to +50 through the address index * 52 + 50, and
        // counts +134 up. The entity is destroyed once +134 exceeds +48, so with 96 that happens
        // on the call where +134 becomes 97.
        block7:
            c.V1 = mem.ReadU32(c.S0 + 100U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936U;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 28702U, 0);
            c.V0 = mem.ReadU16(c.S0 + 134U);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S0 + 134U, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 134U);
            c.V0 = mem.ReadU16(c.S0 + 48U);
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.A0 = c.S0;
                c.RA = 2149320428U;
                SoTN_nz0.DestroyEntity_nz0(c, m);
            }
        }
    // Restores RA and S3 to S0 and pops the 80-byte frame.
    arm0:
        c.RA = mem.ReadU32(c.SP + 72U);
        c.S3 = mem.ReadU32(c.SP + 68U);
        c.S2 = mem.ReadU32(c.SP + 64U);
        c.S1 = mem.ReadU32(c.SP + 60U);
        c.S0 = mem.ReadU32(c.SP + 56U);
        c.SP = c.SP + 80U;
    }
}
