using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

/// <summary>
/// Stage routines for dialogue scripts, the timed cutscene list, the item orb and the message box,
/// as in ScriptFunctions_bo6. Each entry point returns true without touching state when
/// ScriptMemory.Enabled reports false, and returns false after running its body: the overlay's own
/// routine with memory seen through ScriptMemory, whose script reader is the word at 0x801B553C.
/// </summary>
public static class ScriptFunctions_bo5
{
    /// <summary>The script-aware copy of SoTN_bo5.BO5_CutsceneUnk1_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool BO5_CutsceneUnk1(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo5", m, true))
        {
            return true;
        }

        BO5_CutsceneUnk1_Body(c, m);
        return false;
    }

    /// <summary>
    /// Resets the line state with no stack frame: 2 goes to 0x801B5548 and 0x801B5546, 0x801B554A,
    /// 0x801B554E and the byte at 0x801B5552 are zeroed, the byte at 0x801B5553 becomes 8, and
    /// 0x801B5542 becomes the halfword at 0x801B5544 plus 20. The character step in
    /// func_801A4E40_Body copies 0x801B5553 into the countdown at 0x801B5552 after every character,
    /// so 8 is the countdown each character starts from until a script opcode changes it.
    /// </summary>
    private static void BO5_CutsceneUnk1_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "bo5", 0x801B553Cu, true);

        c.V0 = 2u;
        // 2149253120 is 0x801B0000, so these two stores land at 0x801B5548 (offset 21832) and
        // 0x801B5546 (offset 21830), and every 2149253120 base below addresses the same dialogue
        // block.
        c.At = 2149253120u;
        a.WriteU16(c.At + 21832u, (ushort)c.V0);
        c.At = 2149253120u;
        a.WriteU16(c.At + 21830u, (ushort)c.V0);
        c.V0 = 2149253120u;
        c.V0 = a.ReadU16(c.V0 + 21828u);
        c.V1 = 8u;
        c.At = 2149253120u;
        a.WriteU16(c.At + 21834u, (ushort)0u);
        c.At = 2149253120u;
        a.WriteU16(c.At + 21838u, (ushort)0u);
        c.At = 2149253120u;
        a.WriteU8(c.At + 21842u, (byte)0u);
        c.At = 2149253120u;
        a.WriteU8(c.At + 21843u, (byte)c.V1);
        // Example: a halfword of 100 at 0x801B5544 puts 120 into 0x801B5542; the addition is done
        // in 32 bits and the store keeps only the low 16.
        c.V0 = c.V0 + 20u;
        c.At = 2149253120u;
        a.WriteU16(c.At + 21826u, (ushort)c.V0);
    }

    /// <summary>The script-aware copy of SoTN_bo5.BO5_SetCutsceneScript_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool BO5_SetCutsceneScript(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo5", m, true))
        {
            return true;
        }

        BO5_SetCutsceneScript_Body(c, m);
        return false;
    }

    /// <summary>
    /// Points the script reader at the resolved script and claims and lays out the records the
    /// dialogue draws into. V0 comes back as 1 on success and as 0 when the record request returned
    /// -1; func_801A4E40_Body tests the low byte of V0 and, on 0, leaves its step unchanged so the
    /// whole call is retried on the next frame.
    /// </summary>
    private static void BO5_SetCutsceneScript_Body(CpuContext c, IMemory m)
    {
        // ResolveStart runs before anything is saved, so the address that ends up in the reader at
        // 0x801B553C is the resolved one, not the A0 the caller passed in.
        c.A0 = DialogueScripts.ResolveStart("bo5", c.A0, m);
        var a = new ScriptMemory(m, "bo5", 0x801B553Cu, true);

        // 32-byte frame: S0 at +16, S1 at +20, RA at +24. Both the -1 path and the success path
        // restore them at L_801A47B8, so every exit leaves SP as it was on entry.
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        c.A0 = 6u;
        c.V0 = 2147745792u;
        // 2147745792 is 0x80040000, and minus 14408 reads the word at 0x8003C7B8; the routine at
        // that address is called with A0 = 6 and A1 = 7, and its result decides whether anything
        // else happens.
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 7u;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        c.RA = 2149205528u;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 2149253120u;
        c.S0 = c.S0 + 21876u;
        // The result is sign-extended from 16 bits, so a returned 0xFFFF compares equal to the
        // 0xFFFFFFFF in V1 and takes the else branch.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295u;
        // Either way the result is stored at 0x801B5574. On -1 that word is then overwritten with
        // 0 and V0 = 0 is returned, leaving the reader, the pointer table and the records
        // untouched.
        if (c.V0 != c.V1)
        {
            a.WriteU32(c.S0, c.V0);
        } else
        {
            a.WriteU32(c.S0, c.V0);
            a.WriteU32(c.S0, 0u);
            c.V0 = 0u;
            goto L_801A47B8;
        }
        c.At = 2149253120u;
        // The reader at 0x801B553C takes the script start, 0x801B5578 is cleared so
        // func_801A4E40_Body does not drive BO5_CutsceneRun until an opcode starts a timed list,
        // and 0x801B5570 and 0x801B556C both get -1, since V1 still holds 0xFFFFFFFF from the
        // comparison.
        a.WriteU32(c.At + 21820u, c.S1);
        c.At = 2149253120u;
        a.WriteU16(c.At + 21880u, (ushort)0u);
        c.At = 2149253120u;
        a.WriteU32(c.At + 21872u, c.V1);
        c.At = 2149253120u;
        a.WriteU32(c.At + 21868u, c.V1);
        c.RA = 2149205608u;
        SoTN_bo5.BO5_CutsceneUnk1(c, m);
        c.V1 = a.ReadU32(c.S0 + 0u);
        // The shifts and adds compute index times 52: (2v + v) << 2 is 12v, plus v is 13v, << 2 is
        // 52v. Added to 0x80086FEC (2148007936 + 28652) this is the address of record number
        // index. Example: index 3 gives 0x80086FEC + 156 = 0x80087088.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.V0 = c.V0 + c.V1;
        c.At = 2149253120u;
        // The first record and the five reached after it through each record's link word at +0 are
        // kept as pointers at 0x801B5554, 0x801B5558, 0x801B555C, 0x801B5560, 0x801B5564 and
        // 0x801B5568, and each of those six gets 8 at +50. The first five are the line records
        // that BO5_CutsceneUnk4 and BO5_ScaleCutsceneAvatar index by line.
        a.WriteU32(c.At + 21844u, c.V0);
        c.V1 = a.ReadU32(c.V0 + 0u);
        c.A2 = 8u;
        a.WriteU16(c.V0 + 50u, (ushort)c.A2);
        c.At = 2149253120u;
        a.WriteU32(c.At + 21848u, c.V1);
        c.V0 = a.ReadU32(c.V1 + 0u);
        a.WriteU16(c.V1 + 50u, (ushort)c.A2);
        c.At = 2149253120u;
        a.WriteU32(c.At + 21852u, c.V0);
        c.V1 = a.ReadU32(c.V0 + 0u);
        a.WriteU16(c.V0 + 50u, (ushort)c.A2);
        c.At = 2149253120u;
        a.WriteU32(c.At + 21856u, c.V1);
        c.A0 = a.ReadU32(c.V1 + 0u);
        a.WriteU16(c.V1 + 50u, (ushort)c.A2);
        c.At = 2149253120u;
        a.WriteU32(c.At + 21860u, c.A0);
        c.A1 = a.ReadU32(c.A0 + 0u);
        // V0 = 1 is not written again before the frame is popped, so it is the success result the
        // caller tests.
        c.V0 = 1u;
        a.WriteU16(c.A0 + 50u, (ushort)c.A2);
        c.At = 2149253120u;
        a.WriteU32(c.At + 21864u, c.A1);
        c.V1 = a.ReadU32(c.A1 + 0u);
        c.A0 = 4u;
        // The sixth record, whose pointer is at 0x801B5568, gets byte 4 at +7. The seventh,
        // reached through its link, gets byte 3 at +7, 255 at bytes +4, +16, +28 and +40, zeros in
        // the two bytes after each of those, 4 at +8 and +32, 248 at +20 and +44, 509 at +38 and 8
        // at +50.
        a.WriteU8(c.A1 + 7u, (byte)c.A0);
        c.A0 = 3u;
        a.WriteU16(c.A1 + 50u, (ushort)c.A2);
        c.A1 = 255u;
        a.WriteU8(c.V1 + 7u, (byte)c.A0);
        c.A0 = 4u;
        a.WriteU8(c.V1 + 40u, (byte)c.A1);
        a.WriteU8(c.V1 + 28u, (byte)c.A1);
        a.WriteU8(c.V1 + 16u, (byte)c.A1);
        a.WriteU8(c.V1 + 4u, (byte)c.A1);
        a.WriteU8(c.V1 + 41u, (byte)0u);
        a.WriteU8(c.V1 + 29u, (byte)0u);
        a.WriteU8(c.V1 + 17u, (byte)0u);
        a.WriteU8(c.V1 + 5u, (byte)0u);
        a.WriteU8(c.V1 + 42u, (byte)0u);
        a.WriteU8(c.V1 + 30u, (byte)0u);
        a.WriteU8(c.V1 + 18u, (byte)0u);
        a.WriteU8(c.V1 + 6u, (byte)0u);
        a.WriteU16(c.V1 + 32u, (ushort)c.A0);
        a.WriteU16(c.V1 + 8u, (ushort)c.A0);
        c.A0 = 248u;
        a.WriteU16(c.V1 + 44u, (ushort)c.A0);
        a.WriteU16(c.V1 + 20u, (ushort)c.A0);
        c.A0 = 509u;
        a.WriteU16(c.V1 + 38u, (ushort)c.A0);
        a.WriteU16(c.V1 + 50u, (ushort)c.A2);
        // The eighth record is the seventh's link: byte 1 at +7, 3 at +8, 47 at +10, 74 at byte
        // +13, 255 at bytes +4, +5 and +6, 508 at +38 and 8 at +50. Its address is not stored
        // anywhere; later steps reach the seventh and eighth records through the links that start
        // at the record pointed to from 0x801B5568.
        c.V1 = a.ReadU32(c.V1 + 0u);
        c.A0 = 1u;
        a.WriteU8(c.V1 + 7u, (byte)c.A0);
        c.A0 = 3u;
        a.WriteU16(c.V1 + 8u, (ushort)c.A0);
        c.A0 = 47u;
        a.WriteU16(c.V1 + 10u, (ushort)c.A0);
        c.A0 = 74u;
        a.WriteU8(c.V1 + 13u, (byte)c.A0);
        c.A0 = 508u;
        a.WriteU8(c.V1 + 6u, (byte)c.A1);
        a.WriteU8(c.V1 + 5u, (byte)c.A1);
        a.WriteU8(c.V1 + 4u, (byte)c.A1);
        a.WriteU16(c.V1 + 38u, (ushort)c.A0);
        a.WriteU16(c.V1 + 50u, (ushort)c.A2);
    // Both the -1 path and the success path arrive here, so the registers saved at entry are
    // always restored.
    L_801A47B8:;
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>The script-aware copy of SoTN_bo5.BO5_CutsceneUnk3_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool BO5_CutsceneUnk3(CpuContext c, IMemory m)
    {
        // This entry, BO5_EntityRelicOrb and BO5_EntityMessageBox pass false as the third argument
        // to Enabled, while the other entries in this class pass true.
        if (!ScriptMemory.Enabled("bo5", m, false))
        {
            return true;
        }

        BO5_CutsceneUnk3_Body(c, m);
        return false;
    }

    private static void BO5_CutsceneUnk3_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "bo5", 0x801B553Cu, true);

        c.SP = c.SP - 32u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // (2a + a) << 2 is 12a. With 384 added, this is the same 12*line + 0x180 row that the
        // character step of func_801A4E40_Body passes to DialogueGlyphs.Draw, so each of the five
        // lines owns 12 rows starting at 384.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 384u;
        a.WriteU16(c.SP + 18u, (ushort)c.V0);
        c.V0 = 64u;
        a.WriteU16(c.SP + 20u, (ushort)c.V0);
        c.V0 = 12u;
        c.A0 = c.SP + 16u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU16(c.SP + 16u, (ushort)0u);
        a.WriteU16(c.SP + 22u, (ushort)c.V0);
        // RA is set to the address the overlay's call would have returned to, as it is before
        // every call in this file; Clear is given the ScriptMemory view a rather than the raw
        // memory.
        c.RA = 2149206016u;
        DialogueGlyphs.Clear(c, a);
        c.RA = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 32u;
    }

    /// <summary>The script-aware copy of SoTN_bo5.BO5_CutsceneUnk4_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool BO5_CutsceneUnk4(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo5", m, true))
        {
            return true;
        }

        BO5_CutsceneUnk4_Body(c, m);
        return false;
    }

    /// <summary>
    /// Starts a new dialogue line. DialogueGlyphs.PrepareLine runs first, then the line's band is
    /// cleared through BO5_CutsceneUnk3 and its record is filled; DialogueGlyphs.BeginLine runs
    /// only after the frame has been popped. The record is the one whose pointer is at 0x801B5554 +
    /// 4*line.
    /// </summary>
    private static void BO5_CutsceneUnk4_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "bo5", 0x801B553Cu, true);
        // PrepareLine runs before SP is lowered and before the line index is read, so any change
        // it makes to the dialogue state is seen by everything below.
        DialogueGlyphs.PrepareLine(c, a);

        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 2149253120u;
        // S0 = 0x801B554A, the current line index. It is kept in S0 because the BO5_CutsceneUnk3
        // call may change the temporaries, and it is read again after that call.
        c.S0 = c.S0 + 21834u;
        a.WriteU32(c.SP + 20u, c.RA);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 0u);
        c.RA = 2149206064u;
        SoTN_bo5.BO5_CutsceneUnk3(c, m);
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0u);
        c.V0 = c.V0 << 2;
        c.V0 = c.S0 + c.V0;
        c.V1 = a.ReadU32(c.V0 + 10u);
        c.V0 = 16u;
        a.WriteU16(c.V1 + 26u, (ushort)c.V0);
        // The record gets 16 at +26, the halfword at 0x801B5550 at +14, byte 0 at +12, the
        // halfword at 0x801B5542 at +10, and the halfword at 0x801B5540 plus 4 at +8.
        c.V0 = 2149253120u;
        c.V0 = a.ReadU16(c.V0 + 21840u);
        a.WriteU16(c.V1 + 14u, (ushort)c.V0);
        c.V0 = 2149253120u;
        c.V0 = a.ReadU16(c.V0 + 21826u);
        a.WriteU8(c.V1 + 12u, (byte)0u);
        a.WriteU16(c.V1 + 10u, (ushort)c.V0);
        c.V0 = 2149253120u;
        c.V0 = a.ReadU16(c.V0 + 21824u);
        c.V0 = c.V0 + 4u;
        a.WriteU16(c.V1 + 8u, (ushort)c.V0);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 0u);
        // 192 goes to byte +24 and 12 to byte +25. BO5_ScaleCutsceneAvatar_Body later subtracts
        // its step from +25 and adds it to +13, and marks the record with 8 at +50 once +25
        // reaches 0, so 12 is where that countdown starts.
        c.V0 = 192u;
        a.WriteU8(c.V1 + 24u, (byte)c.V0);
        c.V0 = 12u;
        a.WriteU8(c.V1 + 25u, (byte)c.V0);
        c.V0 = 511u;
        a.WriteU16(c.V1 + 38u, (ushort)c.V0);
        a.WriteU16(c.V1 + 50u, (ushort)0u);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - 128u;
        a.WriteU8(c.V1 + 13u, (byte)c.V0);
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        // BeginLine runs after the frame is popped and after S0 and RA are restored, so it sees
        // the caller's stack pointer and saved registers.
        DialogueGlyphs.BeginLine(a);
    }

    /// <summary>The script-aware copy of SoTN_bo5.BO5_DrawCutsceneActorName_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool BO5_DrawCutsceneActorName(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo5", m, true))
        {
            return true;
        }

        BO5_DrawCutsceneActorName_Body(c, m);
        return false;
    }

    /// <summary>
    /// A0 is a name index and A1 an entity. The name string is found through the word at 0x80180C1C
    /// + 4*index. Its glyphs are counted, that count is passed in A1 to the routine at 0x8003C7B8
    /// together with A0 = 6, and each record handed out gets the cell of one string byte. When that
    /// routine returns -1, the entity in A1 is destroyed.
    /// </summary>
    private static void BO5_DrawCutsceneActorName_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "bo5", 0x801B553Cu, true);

        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = c.S0 & 65535u;
        c.V0 = c.V0 << 2;
        c.A1 = 0u;
        a.WriteU32(c.SP + 24u, c.RA);
        // 2149056512 is 0x80180000; adding 4*index and then 3100 (0xC1C) reads the string pointer.
        // Example: index 5 reads the word at 0x80180C30.
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.A2 = a.ReadU32(c.At + 3100u);
        c.V0 = 255u;
    // Counting pass. A 0xFF byte is read together with the byte after it, and 0xFF followed by 0
    // ends the string. Every other nonzero byte adds 1 to A1, and so does each 0xFF pair whose
    // second byte is nonzero; zero bytes are passed over without counting. Example: 41 00 42 FF 07
    // FF 00 counts 3.
    L_801A4A2C:;
        // Each pass polls pending interrupts, as every loop in this file does.
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = a.ReadU8(c.A2 + 0u);
        if (c.V1 != c.V0)
        {
            c.A2 = c.A2 + 1u;
        }
        else
        {
            c.A2 = c.A2 + 1u;
            c.V1 = a.ReadU8(c.A2 + 0u);
            if (c.V1 == 0u)
            {
                c.A2 = c.A2 + 1u;
                goto L_801A4A78;
            }
            c.A2 = c.A2 + 1u;
        }
        if (c.V1 != 0u)
        {
            c.A1 = c.A1 + 1u;
        }
        goto L_801A4A2C;
    L_801A4A78:;
        c.A0 = 6u;
        c.V0 = 2147745792u;
        // The word at 0x8003C7B8 is read again, because the counting loop used V0 for the 255 it
        // compared against.
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = c.A1 & 65535u;
        c.RA = 2149206340u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        // A result of -1 destroys the entity that came in A1 (kept in S1) and jumps to L_801A4A48,
        // which only restores the frame.
        c.V0 = 4294967295u;
        if (c.A1 != c.V0)
        {
            c.V0 = c.A1 << 1;
        }
        else
        {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 2149206368u;
            SoTN_bo5.DestroyEntity_bo5(c, m);
            goto L_801A4A48;
        }
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        // A0 = the first record handed out, at 52*index + 0x80086FEC. The index is also stored at
        // 0x801B5570; the L12 step of func_801A4E40_Body passes it to the routine at 0x8003C7B4
        // and then sets it to -1, and L34 walks the records it names.
        c.A0 = c.V0 + c.V1;
        c.V1 = 2149253120u;
        c.V1 = c.V1 + 21872u;
        c.V0 = c.S0 & 65535u;
        c.V0 = c.V0 << 2;
        a.WriteU32(c.V1 + 0u, c.A1);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        // A2 is reloaded with the string start for the drawing pass, and A3, which each record
        // takes at +8, starts at 56.
        c.A2 = a.ReadU32(c.At + 3100u);
        if (c.A0 == 0u)
        {
            c.A3 = 56u;
        } else
        {
            c.A3 = 56u;
            c.T4 = 6u;
            c.T3 = 30u;
            c.T2 = 406u;
            c.T1 = 511u;
            c.A1 = 8u;
            c.T0 = c.V1 - 44u;
        // Drawing pass: one record per nonzero byte. A zero byte only moves A3 on by 4 and is
        // given no record. The loop stops when the link word at +0 of the record just filled is 0,
        // not when the string's terminator is reached.
        L_801A4A38:;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = a.ReadU8(c.A2 + 0u);
            if (c.V1 != 0u) {
                c.A2 = c.A2 + 1u;
            } else
            {
                c.A2 = c.A2 + 1u;
                c.A3 = c.A3 + 4u;
                goto L_801A4A38;
            }
            // The byte selects a cell: the low nibble times 8 goes to byte +12, and the high
            // nibble shifted right once goes to byte +13. Example: 0x3A gives 10*8 = 80 and 0x30
            // >> 1 = 24.
            c.V0 = c.V1 & 15u;
            c.V0 = c.V0 << 3;
            a.WriteU8(c.A0 + 12u, (byte)c.V0);
            c.V0 = c.V1 & 240u;
            c.V0 = c.V0 >> 1;
            a.WriteU8(c.A0 + 7u, (byte)c.T4);
            a.WriteU16(c.A0 + 26u, (ushort)c.T3);
            a.WriteU16(c.A0 + 14u, (ushort)c.T2);
            a.WriteU8(c.A0 + 13u, (byte)c.V0);
            a.WriteU8(c.A0 + 25u, (byte)c.A1);
            a.WriteU8(c.A0 + 24u, (byte)c.A1);
            a.WriteU16(c.A0 + 38u, (ushort)c.T1);
            a.WriteU16(c.A0 + 50u, (ushort)c.A1);
            // +8 takes A3, which then grows by 8, so glyphs sit 8 apart with 4 more for each zero
            // byte; +10 is the halfword at 0x801B5544 plus 6. Example: bytes 41 00 42 put the two
            // records at 56 and 68.
            a.WriteU16(c.A0 + 8u, (ushort)c.A3);
            c.V0 = a.ReadU16(c.T0 + 0u);
            c.A3 = c.A3 + 8u;
            c.V0 = c.V0 + 6u;
            a.WriteU16(c.A0 + 10u, (ushort)c.V0);
            c.A0 = a.ReadU32(c.A0 + 0u);
            if (c.A0 != 0u) {
                goto L_801A4A38;
            }
        }
    L_801A4A48:;
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>The script-aware copy of SoTN_bo5.func_801A4A4C_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool func_801A4A4C(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo5", m, true))
        {
            return true;
        }

        func_801A4A4C_Body(c, m);
        return false;
    }

    /// <summary>
    /// Starts the timed list that BO5_CutsceneRun_Body steps: 0x801B557C gets A0 + 0x100000, the
    /// call count at 0x801B557A is zeroed, and 0x801B5578 becomes 1, which makes func_801A4E40_Body
    /// call BO5_CutsceneRun on each frame while its step is nonzero. Example: A0 = 0x1234 starts
    /// the list at 0x101234.
    /// </summary>
    private static void func_801A4A4C_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "bo5", 0x801B553Cu, true);

        c.V0 = 1048576u;
        c.A0 = c.A0 + c.V0;
        c.V0 = 1u;
        c.At = 2149253120u;
        a.WriteU32(c.At + 21884u, c.A0);
        c.At = 2149253120u;
        a.WriteU16(c.At + 21882u, (ushort)0u);
        c.At = 2149253120u;
        a.WriteU16(c.At + 21880u, (ushort)c.V0);
    }

    /// <summary>The script-aware copy of SoTN_bo5.BO5_CutsceneRun_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool BO5_CutsceneRun(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo5", m, true))
        {
            return true;
        }

        BO5_CutsceneRun_Body(c, m);
        return false;
    }

    /// <summary>
    /// Steps the timed list once per call. The halfword at 0x801B557A counts calls, and the word at
    /// 0x801B557C is the list cursor. Each entry starts with a 16-bit time stored high byte first,
    /// then an opcode byte and an argument byte. Every entry whose time is not above the count runs
    /// in order within the same call; the first entry whose time is still ahead is left for a later
    /// call.
    /// </summary>
    private static void BO5_CutsceneRun_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "bo5", 0x801B553Cu, true);
        // 40-byte frame saving S0 to S3 and RA; every exit leaves through L6, which restores them.
        c.SP = c.SP - 40u;
        c.A0 = 2149253120u;
        c.A0 = c.A0 + 21882u;
        a.WriteU32(c.SP + 32u, c.RA);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        // The count is raised before it is tested. Once it reaches 65535 (65534 < count), the list
        // is switched off by clearing 0x801B5578 and nothing else runs on that call.
        c.V0 = a.ReadU16(c.A0);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A0, (ushort)c.V0);
        c.V1 = a.ReadU16(c.A0);
        c.V0 = 65534u;
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.S1 = c.A0 + 2u;
            goto L2;
        }
        c.S1 = c.A0 + 2u;
        c.At = 2149253120u;
        a.WriteU16(c.At + 21880u, (ushort)0);
        goto L6;
        // Reached when the entry's time is still ahead: the cursor is set back to the entry's
        // first byte, undoing the advance made by the two time reads, and the call ends.
        L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        a.WriteU32(c.S1, c.A1);
        goto L6;
        // Reached when an opcode-2 entry finds its bit clear: the cursor goes back to the entry
        // start and the count is lowered by 1. The count therefore stands still until the bit is
        // set, and every later time in the list is shifted by the length of the wait.
        L1:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = a.ReadU16(c.S3);
        a.WriteU32(c.S1, c.A1);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S3, (ushort)c.V0);
        goto L6;
        // S3 keeps the address of the count and S2 the constant 1 for the rest of the loop; opcode
        // 1 is compared against S2 and the bit masks are built from it.
        L2:
        c.S3 = c.A0;
        c.S2 = 1u;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = a.ReadU32(c.S1);
            // The time is read high byte first, and the cursor is written back after each byte.
            // Example: bytes 01 2C are time 300 and run on the call that brings the count to 300
            // or on any later call.
            c.V1 = a.ReadU16(c.S1 - 2u);
            c.V0 = c.A1 + 1u;
            a.WriteU32(c.S1, c.V0);
            c.A0 = a.ReadU8(c.A1);
            c.V0 = c.A1 + 2u;
            a.WriteU32(c.S1, c.V0);
            c.V0 = a.ReadU8(c.A1 + 1u);
            c.A0 = c.A0 << 8;
            c.V0 = c.V0 | c.A0;
            c.V1 = (uint)((c.V1 < c.V0) ? 1 : 0);
            if (c.V1 != 0u)
            {
                c.V0 = c.A1 + 3u;
                goto L0;
            }
            c.V0 = c.A1 + 3u;
            a.WriteU32(c.S1, c.V0);
            // The opcode is entry byte 2. Opcode 0 sets up a stage entity, 1 destroys one, 2 waits
            // on a bit of 0x801B55E8 and clears it, and 3 sets a bit.
            c.V1 = a.ReadU8(c.A1 + 2u);
            if (c.V1 == c.S2)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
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
                // Opcode 0: byte 3 picks a stage slot at 0x800762D8 + 188*index (2147942400 +
                // 25304 is 0x800762D8, the Entities.StageFirst address), and that slot is
                // destroyed and then refilled. Example: index 2 gives 0x80076450.
                L3:
                a.WriteU32(c.S1, c.V0);
                c.V1 = a.ReadU8(c.A1 + 3u);
                // (2v + v) << 4 is 48v, minus v is 47v, and << 2 is 188v, which is Entity.Size.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 25304u;
                c.S0 = c.V0 + c.V1;
                c.A0 = c.S0;
                c.RA = 2149206944u;
                SoTN_bo5.DestroyEntity_bo5(c, m);
                c.V1 = a.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                a.WriteU32(c.S1, c.V0);
                c.V0 = a.ReadU8(c.V1);
                // The next byte becomes the id at +38, and +40 takes the routine address from the
                // table at 0x80180398 (0x80180000 + 920), indexed by id*4, in the way
                // MakeEntityFromId_wrp fills +40 from its own table.
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 38u);
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 920u);
                a.WriteU32(c.S0 + 40u, c.V0);
                c.V1 = a.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                a.WriteU32(c.S1, c.V0);
                c.V0 = a.ReadU8(c.V1);
                // Four more bytes build +2 and +6: each one is the first byte shifted left by 4
                // and ORed with the second. Example: 0x12 and 0x05 give 0x125. A full opcode-0
                // entry is therefore 8 bytes long: time, opcode, slot, id and these four.
                c.V0 = c.V0 << 4;
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                a.WriteU32(c.S1, c.V0);
                c.V0 = a.ReadU8(c.V1);
                c.V1 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 | c.V1;
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                a.WriteU32(c.S1, c.V0);
                c.V0 = a.ReadU8(c.V1);
                c.V0 = c.V0 << 4;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                a.WriteU32(c.S1, c.V0);
                c.V0 = a.ReadU8(c.V1);
                c.V1 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 | c.V1;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                continue;
            }
            // Opcode 1 only destroys the slot chosen by byte 3; the cursor moves past the 4-byte
            // entry and the loop goes on.
            c.V0 = c.A1 + 4u;
            a.WriteU32(c.S1, c.V0);
            c.V0 = a.ReadU8(c.A1 + 3u);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 25304u;
            c.A0 = c.A0 + c.V0;
            c.RA = 2149207196u;
            SoTN_bo5.DestroyEntity_bo5(c, m);
            continue;
            // Opcode 2: byte 3 numbers a bit of the word at 0x801B55E8, with its low 5 bits used
            // as the shift. A clear bit parks the list at this entry through L1; a set bit is
            // cleared and the list goes on. Example: byte 5 with 0x801B55E8 = 0x20 clears it to 0
            // and continues.
            L4:
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21884u);
            c.V1 = 2149253120u;
            c.V1 = a.ReadU32(c.V1 + 21992u);
            c.V0 = a.ReadU8(c.V0);
            c.V0 = c.V1 >> ((int)(c.V0) & 31);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A1 + 4u;
                goto L1;
            }
            c.V0 = c.A1 + 4u;
            a.WriteU32(c.S1, c.V0);
            c.V0 = a.ReadU8(c.A1 + 3u);
            c.V0 = c.S2 << ((int)(c.V0) & 31);
            c.V0 = ~(0u | c.V0);
            c.V0 = c.V0 & c.V1;
            c.At = 2149253120u;
            a.WriteU32(c.At + 21992u, c.V0);
            continue;
            // Opcode 3 sets the bit numbered by byte 3 in 0x801B55E8; opcode-2 entries and the
            // script's bit opcodes in func_801A4E40_Body test the same word. Example: the entry 00
            // 3C 03 05 sets bit 5 once the count reaches 60.
            L5:
            a.WriteU32(c.S1, c.V0);
            c.V0 = a.ReadU8(c.A1 + 3u);
            c.V1 = 2149253120u;
            c.V1 = a.ReadU32(c.V1 + 21992u);
            c.V0 = c.S2 << ((int)(c.V0) & 31);
            c.V0 = c.V0 | c.V1;
            c.At = 2149253120u;
            a.WriteU32(c.At + 21992u, c.V0);
        }
        L6:
        c.RA = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
        return;
    }

    /// <summary>The script-aware copy of SoTN_bo5.BO5_ScaleCutsceneAvatar_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool BO5_ScaleCutsceneAvatar(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo5", m, true))
        {
            return true;
        }

        BO5_ScaleCutsceneAvatar_Body(c, m);
        return false;
    }

    /// <summary>
    /// A0 is a step. One line's record has its byte +25 lowered and its byte +13 raised by the
    /// step, the +10 halfword of the other four lines' records is lowered by the step, and the call
    /// is counted in 0x801B554C. The L33 step of func_801A4E40_Body calls this with 2.
    /// </summary>
    private static void BO5_ScaleCutsceneAvatar_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "bo5", 0x801B553Cu, true);
        c.V0 = 2149253120u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 21834u);
        // A3 starts as the signed line index at 0x801B554A plus a.LineCount minus
        // DialogueGlyphs.VisibleLines(a).
        c.A3 = c.V0 + (uint)(a.LineCount - DialogueGlyphs.VisibleLines(a));
        // Values of 5 or more are reduced by 5 until they fall below 5 (the -5 and +5 after the
        // loop cancel out), so the result indexes the five pointers from 0x801B5554. Example: 7
        // becomes 2, and 12 also becomes 2.
        c.V0 = (uint)(((int)c.A3 < 5) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A3 = c.A3 - 5u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)(((int)c.A3 < 5) ? 1 : 0);
                if (c.V0 != 0u) break;
                c.A3 = c.A3 - 5u;
            }
            c.A3 = c.A3 - 5u;
            c.A3 = c.A3 + 5u;
        }
        // 2147942400 - 15432 reads the pointer at 0x8006C3B8, and the halfword at +46 of what it
        // points to decides the branch: when that halfword is nonzero, the chosen record is left
        // alone and only the other four lines move.
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.V0 = a.ReadU16(c.V0 + 46u);
        if (c.V0 != 0u)
        {
            c.V1 = 0u;
        }
        else
        {
            c.V1 = 0u;
            c.V0 = c.A3 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.A1 = a.ReadU32(c.At + 21844u);
            c.V0 = a.ReadU8(c.A1 + 25u);
            // Byte +25 loses the step and byte +13 gains it. From the 12 that
            // BO5_CutsceneUnk4_Body writes, a step of 2 reaches 0 on the sixth call; at that point
            // the halfword at +46 is raised by 1 and the record gets 8 at +50.
            c.V0 = c.V0 - c.A0;
            a.WriteU8(c.A1 + 25u, (byte)c.V0);
            c.V0 = a.ReadU8(c.A1 + 13u);
            c.V1 = a.ReadU8(c.A1 + 25u);
            c.V0 = c.A0 + c.V0;
            if (c.V1 != 0u)
            {
                a.WriteU8(c.A1 + 13u, (byte)c.V0);
            }
            else
            {
                a.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15432u);
                c.V1 = a.ReadU16(c.V0 + 46u);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.V0 + 46u, (ushort)c.V1);
                c.V0 = 8u;
                a.WriteU16(c.A1 + 50u, (ushort)c.V0);
            }
            c.V1 = 0u;
        }
        c.A0 = c.A0 & 255u;
        c.A2 = 2149253120u;
        c.A2 = c.A2 + 21844u;
        // The loop visits all five slots from 0x801B5554 and skips index A3, lowering the +10
        // halfword of each other record by the low 8 bits of the step.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.V1 != c.A3)
            {
                c.A1 = a.ReadU32(c.A2);
                c.V0 = a.ReadU16(c.A1 + 10u);
                c.V0 = c.V0 - c.A0;
                a.WriteU16(c.A1 + 10u, (ushort)c.V0);
            }
            c.V1 = c.V1 + 1u;
            c.V0 = (uint)(((int)c.V1 < 5) ? 1 : 0);
            if (c.V0 == 0u) break;
            c.A2 = c.A2 + 4u;
        }
        c.A2 = c.A2 + 4u;
        // The call count at 0x801B554C rises by 1 on every call, whichever branch ran; L33
        // compares it with 6.
        c.V1 = 2149253120u;
        c.V1 = c.V1 + 21836u;
        c.V0 = a.ReadU16(c.V1);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.V1, (ushort)c.V0);
        return;
    }

    /// <summary>The script-aware copy of SoTN_bo5.func_801A4E40_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool func_801A4E40(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo5", m, true))
        {
            return true;
        }

        func_801A4E40_Body(c, m);
        return false;
    }

    /// <summary>
    /// Per-frame update of the dialogue entity in A0 (kept in S2). Before the step dispatch it
    /// handles a request to hurry the script and drives BO5_CutsceneRun; then the step halfword at
    /// +0x2C picks one of eight entries from the table at 0x8019F864. The entries load the script,
    /// interpret opcodes until one ends the frame, or move and fade the records reached from
    /// 0x801B5568 and 0x801B556C.
    /// </summary>
    private static void func_801A4E40_Body(CpuContext c, IMemory m)
    {
        var ps = new ScriptMemory(m, "bo5", 0x801B553Cu, true);
        // 72-byte frame: S0 at +48, S1 at +52, S2 at +56, S3 at +60, S4 at +64 and RA at +68; L50
        // restores them.
        c.SP = c.SP - 72u;
        ps.WriteU32(c.SP + 56u, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 68u, c.RA);
        ps.WriteU32(c.SP + 64u, c.S4);
        ps.WriteU32(c.SP + 60u, c.S3);
        ps.WriteU32(c.SP + 52u, c.S1);
        ps.WriteU32(c.SP + 48u, c.S0);
        c.V0 = ps.ReadU16(c.S2 + 44u);
        // The hurry test runs only once the step has left 0, only while 0x801B55EC is nonzero, and
        // only while 0x801B5538 is still 0. While 0x801B5538 is set, the script step passes over
        // waits, characters and line work instead of stopping for them.
        if (c.V0 != 0x0u)
        {
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55ECu);
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 == 0x0u)
                {
                    // It also needs the 0x200 bit of the word at 0x8003CB04 or a nonzero word at
                    // 0x8003BDE0, and the halfword at 0x80097494 equal to 0x800. When the first
                    // pair fails, control goes straight to L0, and any other halfword value also
                    // ends at L0.
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 0x34FCu);
                    c.V0 = c.V0 & 0x200u;
                    if (c.V0 == 0x0u)
                    {
                        c.V0 = 0x80040000u;
                        c.V0 = ps.ReadU32(c.V0 - 0x4220u);
                        if (c.V0 == 0x0u) goto L0;
                    }
                    c.V1 = 0x80090000u;
                    c.V1 = ps.ReadU16(c.V1 + 0x7494u);
                    c.V0 = 0x800u;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 0x1u;
                    }
                    else
                    {
                        c.V0 = 0x1u;
                        // When all three hold, 0x801B5538 becomes 1 and the routine at 0x8003C7B4
                        // is called with the record index at +0x64. The 0x800000 bit of the flags
                        // at +0x34 is toggled, the same routine is called again with 0x801B5570
                        // and with 0x801B556C when they are not -1 (S1 holds -1 for both
                        // comparisons), the routine at 0x8003C7DC gets A0 = 10, and the entity
                        // goes to step 1 with sub-step +0x2E at 0.
                        c.S0 = 0x80040000u;
                        c.S0 = c.S0 - 0x384Cu;
                        c.A0 = ps.ReadU32(c.S2 + 0x64u);
                        c.V1 = ps.ReadU32(c.S0);
                        c.At = 0x801B0000u;
                        ps.WriteU32(c.At + 0x5538u, c.V0);
                        c.S1 = 0xFFFFFFFFu;
                        c.RA = 0x801A4EF8u;
                        Dispatcher.Call(c, m, c.V1);
                        c.V0 = ps.ReadU32(c.S2 + 0x34u);
                        c.V1 = 0x800000u;
                        c.V0 = c.V0 ^ c.V1;
                        ps.WriteU32(c.S2 + 0x34u, c.V0);
                        c.A0 = 0x801B0000u;
                        c.A0 = ps.ReadU32(c.A0 + 0x5570u);
                        if (c.A0 != c.S1)
                        {
                            c.V0 = ps.ReadU32(c.S0);
                            c.RA = 0x801A4F2Cu;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        c.A0 = 0x801B0000u;
                        c.A0 = ps.ReadU32(c.A0 + 0x556Cu);
                        if (c.A0 != c.S1)
                        {
                            c.V0 = ps.ReadU32(c.S0);
                            c.RA = 0x801A4F50u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        c.V0 = 0x80040000u;
                        c.V0 = ps.ReadU32(c.V0 - 0x3824u);
                        c.A0 = 0xAu;
                        c.RA = 0x801A4F64u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 0x1u;
                        ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                        ps.WriteU16(c.S2 + 0x2Eu, (ushort)0u);
                    }
                }
            }
            // Whatever the hurry test decided, a nonzero step together with a nonzero 0x801B5578
            // (set by func_801A4A4C) runs one step of the timed list before the step dispatch.
            L0:
            c.V0 = ps.ReadU16(c.S2 + 0x2Cu);
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU16(c.V0 + 0x5578u);
                if (c.V0 != 0x0u)
                {
                    c.RA = 0x801A4F9Cu;
                    SoTN_bo5.BO5_CutsceneRun(c, m);
                }
            }
        }
        c.V1 = ps.ReadU16(c.S2 + 0x2Cu);
        // Steps of 8 or more match no table entry and fall through to L50, so nothing more happens
        // on that frame.
        c.V0 = (uint)(c.V1 < 0x8u ? 1 : 0);
        if (c.V0 == 0x0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // 0x801A0000 - 0x79C is 0x8019F864, and the word at step*4 is a code address. Each
            // known address maps to a label in this method; any other address is run through
            // Dispatcher.Call, which ends the method.
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 0x79Cu);
            switch (c.V0)
            {
                case 0x801A4FC8u: goto L1;
                case 0x801A5080u: goto L3;
                case 0x801A5094u: goto L4;
                case 0x801A50F8u: goto L5;
                case 0x801A5104u: goto L6;
                case 0x801A51B0u: goto L7;
                case 0x801A51DCu: goto L8;
                case 0x801A520Cu: goto L9;
                case 0x801A524Cu: goto L10;
                case 0x801A5384u: goto L12;
                case 0x801A53FCu: goto L13;
                case 0x801A5490u: goto L14;
                case 0x801A54B8u: goto L15;
                case 0x801A54E0u: goto L17;
                case 0x801A5518u: goto L18;
                case 0x801A5560u: goto L20;
                case 0x801A55BCu: goto L21;
                case 0x801A5620u: goto L22;
                case 0x801A5680u: goto L24;
                case 0x801A56CCu: goto L25;
                case 0x801A5700u: goto L26;
                case 0x801A5710u: goto L27;
                case 0x801A57D0u: goto L28;
                case 0x801A580Cu: goto L29;
                case 0x801A582Cu: goto L30;
                case 0x801A5868u: goto L31;
                case 0x801A596Cu: goto L33;
                case 0x801A59A0u: goto L34;
                case 0x801A5A64u: goto L35;
                case 0x801A5AFCu: goto L36;
                case 0x801A5DECu: goto L45;
                case 0x801A5EC4u: goto L49;
                case 0x801A5F04u: goto L50;
                case 0x801A5FD0u: goto L51;
                case 0x801A5FE8u: goto L52;
                case 0x801A60CCu: goto L54;
                case 0x801A6124u: goto L55;
                case 0x801A6214u: goto L57;
                case 0x801A6248u: goto L58;
                case 0x801A6324u: goto L63;
                case 0x801A636Cu: goto L64;
                case 0x801A637Cu: goto L65;
                case 0x801A63ACu: goto L67;
                case 0x801A63E4u: goto L68;
                case 0x801A641Cu: goto L69;
                case 0x801A6454u: goto L70;
                case 0x801A648Cu: goto L71;
                case 0x801A64C4u: goto L72;
                case 0x801A64FCu: goto L73;
                case 0x801A6534u: goto L74;
                case 0x801A656Cu: goto L75;
                case 0x801A65A4u: goto L76;
                case 0x801A65DCu: goto L77;
                case 0x801A6608u: goto L78;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // L1: when the byte at 0x8003BE4E, the word at 0x80097914 or the word at 0x8003C9A0 is
            // nonzero, the word at 0x801806DC is cleared and the entity destroys itself through
            // L38. L49 sets 0x8003BE4E to 1, so once a dialogue has finished, a later instance is
            // removed here.
            L1:
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU8(c.V0 - 0x41B2u);
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x80090000u;
                c.V0 = ps.ReadU32(c.V0 + 0x7914u);
                if (c.V0 == 0x0u)
                {
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 0x3660u);
                    if (c.V0 == 0x0u) goto L2;
                }
            }
            c.At = 0x80180000u;
            ps.WriteU32(c.At + 0x6DCu, 0u);
            goto L38;
            // L2: otherwise the script at 0x80181D5C is loaded through BO5_SetCutsceneScript. A
            // low byte of 0 in the result leaves the step unchanged, so loading is attempted again
            // on the next frame.
            L2:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1D5Cu;
            c.RA = 0x801A5024u;
            SoTN_bo5.BO5_SetCutsceneScript(c, m);
            c.V0 = c.V0 & 0xFFu;
            if (c.V0 == 0x0u)
            {
                c.A0 = 0x800000u;
                goto L50;
            }
            // On success the bit set at 0x801B55E8, 0x801B55EC and 0x801B5538 are cleared, the
            // word at 0x8003C704 becomes 1 (L49 clears it again), the flags at +0x34 gain
            // 0x802000, the step advances, and +0x64 takes the record index that
            // BO5_SetCutsceneScript_Body stored at 0x801B5574.
            c.A0 = 0x800000u;
            c.A0 = c.A0 | 0x2000u;
            c.V0 = ps.ReadU32(c.S2 + 0x34u);
            c.V1 = 0x1u;
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x55E8u, 0u);
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x55ECu, 0u);
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x5538u, 0u);
            c.At = 0x80040000u;
            ps.WriteU32(c.At - 0x38FCu, c.V1);
            c.V0 = c.V0 | c.A0;
            ps.WriteU32(c.S2 + 0x34u, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 0x2Cu);
            c.V1 = 0x801B0000u;
            c.V1 = ps.ReadU32(c.V1 + 0x5574u);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            ps.WriteU32(c.S2 + 0x64u, c.V1);
            goto L50;
            // Script step setup: S4 = 0x801B5552 (the character countdown), S1 = 0x801B553C (the
            // reader), S0 = 0x801B5546 and S3 = 0x801B5540. The opcodes below address the dialogue
            // state through these four bases.
            L3:
            c.S4 = 0x801B0000u;
            c.S4 = c.S4 + 0x5552u;
            c.S1 = c.S4 - 0x16u;
            c.S0 = c.S4 - 0xCu;
            c.S3 = c.S4 - 0x12u;
            // Interpreter loop. A nonzero countdown at 0x801B5552 goes to L47, which lowers it by
            // 1 and ends the frame, unless 0x801B5538 is set, in which case the countdown is
            // ignored. Otherwise one byte is read and the reader advanced past it.
            L4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ps.ReadU8(c.S4);
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 == 0x0u) goto L47;
            }
            c.V0 = ps.ReadU32(c.S1);
            c.V1 = c.V0 + 0x1u;
            ps.WriteU32(c.S1, c.V1);
            c.A2 = ps.ReadU8(c.V0);
            c.V1 = c.A2 & 0xFFFFu;
            // Bytes of 0x19 or more are characters and go to L32; smaller ones index the opcode
            // table at 0x8019F884 (0x801A0000 - 0x77C), which is matched in the same way as the
            // step table.
            c.V0 = (uint)(c.V1 < 0x19u ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.V0 = c.V1 << 2;
                goto L32;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 0x77Cu);
            switch (c.V0)
            {
                case 0x801A5094u: goto L4;
                case 0x801A50F8u: goto L5;
                case 0x801A5104u: goto L6;
                case 0x801A51B0u: goto L7;
                case 0x801A51DCu: goto L8;
                case 0x801A520Cu: goto L9;
                case 0x801A524Cu: goto L10;
                case 0x801A5384u: goto L12;
                case 0x801A53FCu: goto L13;
                case 0x801A5490u: goto L14;
                case 0x801A54B8u: goto L15;
                case 0x801A54E0u: goto L17;
                case 0x801A5518u: goto L18;
                case 0x801A5560u: goto L20;
                case 0x801A55BCu: goto L21;
                case 0x801A5620u: goto L22;
                case 0x801A5680u: goto L24;
                case 0x801A56CCu: goto L25;
                case 0x801A5700u: goto L26;
                case 0x801A5710u: goto L27;
                case 0x801A57D0u: goto L28;
                case 0x801A580Cu: goto L29;
                case 0x801A582Cu: goto L30;
                case 0x801A5868u: goto L31;
                case 0x801A5F04u: goto L50;
                case 0x801A5FD0u: goto L51;
                case 0x801A5FE8u: goto L52;
                case 0x801A60CCu: goto L54;
                case 0x801A6124u: goto L55;
                case 0x801A6214u: goto L57;
                case 0x801A6248u: goto L58;
                case 0x801A6324u: goto L63;
                case 0x801A636Cu: goto L64;
                case 0x801A637Cu: goto L65;
                case 0x801A63ACu: goto L67;
                case 0x801A63E4u: goto L68;
                case 0x801A641Cu: goto L69;
                case 0x801A6454u: goto L70;
                case 0x801A648Cu: goto L71;
                case 0x801A64C4u: goto L72;
                case 0x801A64FCu: goto L73;
                case 0x801A6534u: goto L74;
                case 0x801A656Cu: goto L75;
                case 0x801A65A4u: goto L76;
                case 0x801A65DCu: goto L77;
                case 0x801A6608u: goto L78;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // L5 sets step 7 and ends the frame; the step table has no entry for 7.
            L5:
            c.V0 = 0x7u;
            ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            goto L50;
            // L6, line break, is passed over while 0x801B5538 is set. Bit 0 of 0x801B554E decides
            // whether 0x801B5542 grows by 12; the column at 0x801B5546 is reset from 0x801B5548,
            // and the line index at 0x801B554A goes up by 1 and wraps to 0 at 5. Example: index 4
            // becomes 0.
            L6:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x5538u);
            if (c.V0 != 0x0u) goto L4;
            c.V0 = ps.ReadU16(c.S0 + 0x8u);
            c.V1 = ps.ReadU16(c.S0 + 0x2u);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0x0u)
            {
                ps.WriteU16(c.S0, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S0, (ushort)c.V1);
                c.V0 = ps.ReadU16(c.S0 - 0x4u);
                c.V0 = c.V0 + 0xCu;
                ps.WriteU16(c.S0 - 0x4u, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S0 + 0x4u);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU16(c.S0 + 0x4u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)((int)(c.V0) < 0x5 ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                ps.WriteU16(c.S0 + 0x4u, (ushort)0u);
            }
            // BO5_CutsceneUnk4 then clears the new line's band and fills its record.
            c.RA = 0x801A516Cu;
            SoTN_bo5.BO5_CutsceneUnk4(c, m);
            // While bit 0 of 0x801B554E is clear and the new index is below 4, interpretation
            // continues in the same frame. At index 4 the bit is set; from then on, 0x801B554C
            // (the count BO5_ScaleCutsceneAvatar_Body raises) and +0x2E are zeroed and the step
            // advances, ending the frame.
            c.V1 = ps.ReadU16(c.S0 + 0x8u);
            c.V0 = c.V1 & 0x1u;
            if (c.V0 == 0x0u)
            {
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x4u);
                c.V0 = (uint)((int)(c.V0) < 0x4 ? 1 : 0);
                if (c.V0 != 0x0u)
                {
                    c.V0 = c.V1 | 0x1u;
                    goto L4;
                }
                c.V0 = c.V1 | 0x1u;
                ps.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
            }
            ps.WriteU16(c.S0 + 0x6u, (ushort)0u);
            c.V0 = ps.ReadU16(c.S2 + 0x2Cu);
            ps.WriteU16(c.S2 + 0x2Eu, (ushort)0u);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            goto L50;
            // L7 reads the next script byte into 0x801B5553, the value the character step copies
            // into the countdown, and interpretation continues.
            L7:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x553Cu);
            c.V1 = c.V0 + 0x1u;
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x553Cu, c.V1);
            c.V0 = ps.ReadU8(c.V0);
            c.At = 0x801B0000u;
            ps.WriteU8(c.At + 0x5553u, (byte)c.V0);
            goto L4;
            // L8 reads a byte into the countdown at 0x801B5552. Without 0x801B5538 the frame ends
            // here, so the wait starts on the next frame.
            L8:
            c.V1 = ps.ReadU32(c.S4 - 0x16u);
            c.V0 = c.V1 + 0x1u;
            ps.WriteU32(c.S4 - 0x16u, c.V0);
            c.V0 = ps.ReadU8(c.V1);
            c.V1 = 0x801B0000u;
            c.V1 = ps.ReadU32(c.V1 + 0x5538u);
            if (c.V1 != 0x0u)
            {
                ps.WriteU8(c.S4, (byte)c.V0);
                goto L4;
            }
            ps.WriteU8(c.S4, (byte)c.V0);
            goto L50;
            // L9: unless 0x801B5538 is set, 8 is written to +0x32 of the five records chained from
            // the pointer at 0x801B5554 (S0 counts 1 to 5) and the frame ends; the reader has
            // already moved past the opcode.
            L9:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x5538u);
            if (c.V0 != 0x0u)
            {
                c.V1 = 0x8u;
                goto L4;
            }
            c.V1 = 0x8u;
            c.S1 = 0x801B0000u;
            c.S1 = ps.ReadU32(c.S1 + 0x5554u);
            c.S0 = 0u;
            c.S0 = c.S0 + 0x1u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int)(c.S0) < 0x5 ? 1 : 0);
                ps.WriteU16(c.S1 + 0x32u, (ushort)c.V1);
                c.S1 = ps.ReadU32(c.S1);
                if (c.V0 == 0x0u) break;
                c.S0 = c.S0 + 0x1u;
            }
            c.S0 = c.S0 + 0x1u;
            goto L50;
            // L10 takes two argument bytes and works on the record at 0x801B5568 (S1 + 0x2C). The
            // first byte (S0) indexes halfword tables at 0x80180B80 and 0x80180B88 and later
            // becomes the name index. Bit 0 of the second picks bytes from 0x80180B78 and
            // 0x80180B7C.
            L10:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x5538u);
            if (c.V0 != 0x0u) goto L16;
            c.V1 = ps.ReadU32(c.S1);
            c.V0 = c.V1 + 0x1u;
            ps.WriteU32(c.S1, c.V0);
            c.S0 = ps.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            ps.WriteU32(c.S1, c.V0);
            c.T2 = ps.ReadU8(c.V1 + 0x1u);
            c.S1 = ps.ReadU32(c.S1 + 0x2Cu);
            c.V0 = c.T2 & 0x1u;
            c.V1 = c.S0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A0 = ps.ReadU8(c.At + 0xB78u);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A1 = ps.ReadU8(c.At + 0xB7Cu);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = ps.ReadU16(c.At + 0xB80u);
            c.V0 = 0x90u;
            ps.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
            // Bit 0x80 of the second byte swaps which corner bytes get A0 and which get A0 + 0x2F;
            // the byte pair from 0x80180B7C always goes to +0xD and +0x19, with 0x48 added at
            // +0x25 and +0x31.
            c.V0 = c.T2 & 0x80u;
            if (c.V0 == 0x0u)
            {
                ps.WriteU16(c.S1 + 0xEu, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S1 + 0xEu, (ushort)c.V1);
                c.V1 = c.A0;
                c.V0 = c.V1 + 0x2Fu;
                goto L11;
            }
            c.V0 = c.A0;
            c.V1 = c.V0 + 0x2Fu;
            L11:
            ps.WriteU8(c.S1 + 0x24u, (byte)c.V0);
            ps.WriteU8(c.S1 + 0xCu, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x30u, (byte)c.V1);
            ps.WriteU8(c.S1 + 0x18u, (byte)c.V1);
            c.V0 = c.A1;
            c.V1 = c.V0 + 0x48u;
            ps.WriteU8(c.S1 + 0x19u, (byte)c.V0);
            ps.WriteU8(c.S1 + 0xDu, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x31u, (byte)c.V1);
            ps.WriteU8(c.S1 + 0x25u, (byte)c.V1);
            // Corner halfwords: the halfword at 0x801B5540 minus 0x1E goes to +0x8, +0x14, +0x20
            // and +0x2C, and the halfword at 0x801B5544 plus 0x24 goes to +0xA, +0x16, +0x22 and
            // +0x2E. 0x801B5550 takes the halfword from 0x80180B88.
            c.V0 = ps.ReadU16(c.S3);
            c.V0 = c.V0 - 0x1Eu;
            ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S3 + 0x4u);
            c.V0 = c.V0 + 0x24u;
            ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
            c.V0 = c.S0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 0xB88u);
            ps.WriteU16(c.S3 + 0x10u, (ushort)c.V0);
            c.RA = 0x801A5350u;
            SoTN_bo5.BO5_CutsceneUnk1(c, m);
            c.RA = 0x801A5358u;
            SoTN_bo5.BO5_CutsceneUnk4(c, m);
            c.A0 = c.S0 & 0xFFFFu;
            c.A1 = c.S2;
            c.V0 = 0x1FEu;
            ps.WriteU16(c.S1 + 0x26u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x32u, (ushort)0u);
            c.RA = 0x801A5370u;
            SoTN_bo5.BO5_DrawCutsceneActorName(c, m);
            c.V0 = 0x6u;
            ps.WriteU16(c.S3 + 0xCu, (ushort)c.V0);
            c.V0 = 0x3u;
            ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            goto L50;
            // L12, unless 0x801B5538 is set, hides the five line records as L9 does.
            L12:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x5538u);
            if (c.V0 != 0x0u)
            {
                c.V1 = 0x8u;
                goto L4;
            }
            c.V1 = 0x8u;
            c.S1 = 0x801B0000u;
            c.S1 = ps.ReadU32(c.S1 + 0x5554u);
            c.S0 = 0u;
            c.S0 = c.S0 + 0x1u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int)(c.S0) < 0x5 ? 1 : 0);
                ps.WriteU16(c.S1 + 0x32u, (ushort)c.V1);
                c.S1 = ps.ReadU32(c.S1);
                if (c.V0 == 0x0u) break;
                c.S0 = c.S0 + 0x1u;
            }
            c.S0 = c.S0 + 0x1u;
            // The index at 0x801B5570 is passed to the routine at 0x8003C7B4 and replaced by -1,
            // so the hurry test does not pass it a second time. Then 0x801B554C = 6 and step 4 end
            // the frame.
            c.S0 = 0x801B0000u;
            c.S0 = c.S0 + 0x5570u;
            c.A0 = ps.ReadU32(c.S0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x384Cu);
            c.RA = 0x801A53DCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0xFFFFFFFFu;
            ps.WriteU32(c.S0, c.V0);
            c.V0 = 0x6u;
            c.At = 0x801B0000u;
            ps.WriteU16(c.At + 0x554Cu, (ushort)c.V0);
            c.V0 = 0x4u;
            ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            goto L50;
            // L13: two bytes replace 0x801B5540 and 0x801B5544. The seventh record takes the
            // second byte at +0xA and +0x16 and that byte plus 0x48 at +0x22 and +0x2E; the eighth
            // takes it minus 1 at +0xA and 0xF6 at byte +0xC. Then 0x801B554C = 0x18, step 5 and
            // sub-step 0. Example: 0x20 spans 0x20 to 0x68.
            L13:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x5538u);
            if (c.V0 != 0x0u) goto L16;
            c.V1 = ps.ReadU32(c.S3 - 0x4u);
            c.S1 = ps.ReadU32(c.S3 + 0x28u);
            c.V0 = c.V1 + 0x1u;
            ps.WriteU32(c.S3 - 0x4u, c.V0);
            c.A0 = ps.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            ps.WriteU32(c.S3 - 0x4u, c.V0);
            ps.WriteU16(c.S3, (ushort)c.A0);
            c.V0 = ps.ReadU8(c.V1 + 0x1u);
            ps.WriteU16(c.S3 + 0x4u, (ushort)c.V0);
            c.S1 = ps.ReadU32(c.S1);
            ps.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S3 + 0x4u);
            c.V0 = c.V0 + 0x48u;
            ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S3 + 0x4u);
            c.S1 = ps.ReadU32(c.S1);
            c.V0 = c.V0 - 0x1u;
            ps.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
            c.V0 = 0xF6u;
            ps.WriteU8(c.S1 + 0xCu, (byte)c.V0);
            c.V0 = 0x18u;
            ps.WriteU16(c.S3 + 0xCu, (ushort)c.V0);
            c.V0 = 0x5u;
            ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            ps.WriteU16(c.S2 + 0x2Eu, (ushort)0u);
            goto L50;
            // L14 sets 0x801B554C = 0x18 and step 6, ending the frame; with 0x801B5538 set it only
            // continues interpreting.
            L14:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x5538u);
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x18u;
                goto L4;
            }
            c.V0 = 0x18u;
            c.At = 0x801B0000u;
            ps.WriteU16(c.At + 0x554Cu, (ushort)c.V0);
            c.V0 = 0x6u;
            ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            goto L50;
            // L15 behaves as L28 while 0x801B5538 is clear; while it is set, L16 passes over its
            // two argument bytes.
            L15:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x5538u);
            if (c.V0 == 0x0u) goto L28;
            // L16 is shared by L10, L13 and L15 when 0x801B5538 is set: two argument bytes are
            // passed over and interpretation continues.
            L16:
            c.V0 = ps.ReadU32(c.S1);
            c.V0 = c.V0 + 0x2u;
            ps.WriteU32(c.S1, c.V0);
            goto L4;
            // L17 calls the routine at 0x8003C7F8. A nonzero result continues; zero goes to L19,
            // which moves the reader back one byte so the same opcode runs again on the next
            // frame.
            L17:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x5538u);
            if (c.V0 != 0x0u) goto L4;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3808u);
            c.RA = 0x801A5508u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0x0u) goto L4;
            goto L19;
            // L18 is L17 with a stricter test: only a result of exactly 1 lets interpretation
            // continue.
            L18:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x5538u);
            if (c.V0 != 0x0u) goto L4;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3808u);
            c.RA = 0x801A5540u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x1u;
            if (c.V0 != c.V1) goto L4;
            // L19 moves the reader back onto the opcode and ends the frame, making L17 and L18
            // wait frame by frame.
            L19:
            c.V0 = ps.ReadU32(c.S1);
            c.V0 = c.V0 - 0x1u;
            ps.WriteU32(c.S1, c.V0);
            goto L50;
            // L20 folds four bytes as ((b0 << 4 | b1) << 4 | b2) << 4 | b3, ORing whole bytes
            // rather than nibbles, and passes the result to func_801A4A4C to start the timed list.
            // Example: 01 02 03 04 gives 0x1234.
            L20:
            c.V1 = ps.ReadU32(c.S1);
            c.V0 = c.V1 + 0x1u;
            ps.WriteU32(c.S1, c.V0);
            c.T1 = ps.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            ps.WriteU32(c.S1, c.V0);
            c.A1 = ps.ReadU8(c.V1 + 0x1u);
            c.V0 = c.V1 + 0x3u;
            ps.WriteU32(c.S1, c.V0);
            c.A0 = ps.ReadU8(c.V1 + 0x2u);
            c.V0 = c.V1 + 0x4u;
            ps.WriteU32(c.S1, c.V0);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A1;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = ps.ReadU8(c.V1 + 0x3u);
            c.T1 = c.T1 << 4;
            c.A0 = c.T1 | c.A0;
            c.RA = 0x801A55B4u;
            SoTN_bo5.func_801A4A4C(c, m);
            goto L4;
            // L21 is an indexed jump: the four bytes fold to an address whose halfword, times 4,
            // picks a 4-byte entry in a table that follows the four bytes, and L23 reads that
            // entry as a jump. Example: a halfword of 2 selects the entry 8 bytes after the four.
            L21:
            c.V1 = ps.ReadU32(c.S1);
            c.V0 = c.V1 + 0x1u;
            ps.WriteU32(c.S1, c.V0);
            c.T1 = ps.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            ps.WriteU32(c.S1, c.V0);
            c.A0 = ps.ReadU8(c.V1 + 0x1u);
            c.V0 = c.V1 + 0x3u;
            ps.WriteU32(c.S1, c.V0);
            c.V0 = ps.ReadU8(c.V1 + 0x2u);
            c.A1 = c.V1 + 0x4u;
            ps.WriteU32(c.S1, c.A1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = ps.ReadU8(c.V1 + 0x3u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V1 = ps.ReadU16(c.T1);
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A1;
            goto L23;
            // L22 is a plain jump: the next four bytes fold the same way, and the reader is set to
            // the result plus 0x100000.
            L22:
            c.V1 = ps.ReadU32(c.S1);
            L23:
            c.V0 = c.V1 + 0x1u;
            ps.WriteU32(c.S1, c.V0);
            c.T1 = ps.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            ps.WriteU32(c.S1, c.V0);
            c.A0 = ps.ReadU8(c.V1 + 0x1u);
            c.V0 = c.V1 + 0x3u;
            ps.WriteU32(c.S1, c.V0);
            c.V0 = ps.ReadU8(c.V1 + 0x2u);
            // The fourth byte is read through the reader word just updated, which at this point
            // holds the address of the entry's fourth byte.
            c.V1 = 0x801B0000u;
            c.V1 = ps.ReadU32(c.V1 + 0x553Cu);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = ps.ReadU8(c.V1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = 0x100000u;
            c.V0 = c.T1 + c.V0;
            ps.WriteU32(c.S1, c.V0);
            goto L4;
            // L24 waits on a bit: the byte at the reader numbers a bit of 0x801B55E8. A set bit is
            // cleared and the byte passed over; a clear bit goes to L48, which moves the reader
            // back onto the opcode so the test repeats on the next frame.
            L24:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x553Cu);
            c.A0 = 0x801B0000u;
            c.A0 = ps.ReadU32(c.A0 + 0x55E8u);
            c.V1 = ps.ReadU8(c.V0);
            c.V0 = c.A0 >> ((int)c.V1 & 31);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x1u;
                goto L48;
            }
            c.V0 = 0x1u;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = ~(0x0u | c.V0);
            c.V1 = ps.ReadU32(c.S1);
            c.V0 = c.V0 & c.A0;
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x55E8u, c.V0);
            c.V1 = c.V1 + 0x1u;
            ps.WriteU32(c.S1, c.V1);
            goto L4;
            // L25 sets the bit numbered by the next byte in 0x801B55E8 and continues; opcode 2 in
            // BO5_CutsceneRun_Body can wait on the same bits.
            L25:
            c.V1 = ps.ReadU32(c.S1);
            c.A0 = 0x801B0000u;
            c.A0 = ps.ReadU32(c.A0 + 0x55E8u);
            c.V0 = c.V1 + 0x1u;
            ps.WriteU32(c.S1, c.V0);
            c.V1 = ps.ReadU8(c.V1);
            c.V0 = 0x1u;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = c.V0 | c.A0;
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x55E8u, c.V0);
            goto L4;
            // L26 clears 0x801B5578, so L0 stops calling BO5_CutsceneRun.
            L26:
            c.At = 0x801B0000u;
            ps.WriteU16(c.At + 0x5578u, (ushort)0u);
            goto L4;
            // L27: with 0x801B5538 set, its five argument bytes are passed over. Otherwise four
            // bytes fold to an address plus 0x100000 in A0, the fifth indexes halfwords at
            // 0x80180B84 for A3, A1 = 1 and A2 = 0, and 0x100, 0x30 and 0x48 are the stack
            // arguments at SP+0x10 to SP+0x18 for SoTN_main.LoadTPage.
            L27:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x5538u);
            if (c.V0 == 0x0u)
            {
                c.A1 = 0x1u;
            }
            else
            {
                c.A1 = 0x1u;
                c.V0 = ps.ReadU32(c.S1);
                c.V0 = c.V0 + 0x5u;
                ps.WriteU32(c.S1, c.V0);
                goto L4;
            }
            c.V1 = ps.ReadU32(c.S1);
            c.A2 = 0x0u;
            c.V0 = c.V1 + 0x1u;
            ps.WriteU32(c.S1, c.V0);
            c.T1 = ps.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            ps.WriteU32(c.S1, c.V0);
            c.T0 = ps.ReadU8(c.V1 + 0x1u);
            c.V0 = c.V1 + 0x3u;
            ps.WriteU32(c.S1, c.V0);
            c.A3 = ps.ReadU8(c.V1 + 0x2u);
            c.V0 = c.V1 + 0x4u;
            ps.WriteU32(c.S1, c.V0);
            c.A0 = ps.ReadU8(c.V1 + 0x3u);
            c.V0 = c.V1 + 0x5u;
            ps.WriteU32(c.S1, c.V0);
            c.T2 = ps.ReadU8(c.V1 + 0x4u);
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
            c.A3 = ps.ReadU16(c.At + 0xB84u);
            c.V0 = 0x100u;
            ps.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = 0x30u;
            ps.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = 0x48u;
            ps.WriteU32(c.SP + 0x18u, c.V0);
            c.RA = 0x801A57C8u;
            SoTN_main.LoadTPage(c, m);
            goto L4;
            // L28 combines two bytes as b1 | b0 << 4 in A0 for the routine at 0x8003C7DC, the
            // routine the hurry path calls with 10.
            L28:
            c.V1 = ps.ReadU32(c.S1);
            c.V0 = c.V1 + 0x1u;
            ps.WriteU32(c.S1, c.V0);
            c.A2 = ps.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            ps.WriteU32(c.S1, c.V0);
            c.A0 = ps.ReadU8(c.V1 + 0x1u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3824u);
            c.A1 = c.A2 << 4;
            c.A0 = c.A0 | c.A1;
            c.RA = 0x801A5804u;
            Dispatcher.Call(c, m, c.V0);
            goto L4;
            // The dispatch ends with goto L4, so interpretation continues in the same frame after
            // the call.
            L29:
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x55E8u, 0u);
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x5538u, 0u);
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x55ECu, 0u);
            goto L4;
            // L29 clears 0x801B55E8, 0x801B5538 and 0x801B55EC and continues; after it the hurry
            // test can no longer pass until 0x801B55EC is set again.
            L30:
            c.V1 = ps.ReadU32(c.S1);
            c.V0 = c.V1 + 0x1u;
            ps.WriteU32(c.S1, c.V0);
            c.V1 = ps.ReadU8(c.V1);
            c.V0 = 0x1u;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V1 = 0x801B0000u;
            c.V1 = ps.ReadU32(c.V1 + 0x55E8u);
            c.V0 = ~(0x0u | c.V0);
            c.V0 = c.V0 & c.V1;
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x55E8u, c.V0);
            goto L4;
            // L31 is like L24 except that a set bit is left set: only the byte is passed over.
            L31:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x553Cu);
            c.V1 = ps.ReadU8(c.V0);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 >> ((int)c.V1 & 31);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0x0u) goto L48;
            c.V0 = ps.ReadU32(c.S1);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU32(c.S1, c.V0);
            goto L4;
            // L32 handles a character, which is passed over while 0x801B5538 is set. Otherwise the
            // countdown at 0x801B5552 is reloaded from 0x801B5553, and a space (0x20) only moves
            // the column at 0x801B5546 by 2.
            L32:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x5538u);
            if (c.V0 != 0x0u) goto L4;
            c.V0 = ps.ReadU8(c.S1 + 0x17u);
            ps.WriteU8(c.S1 + 0x16u, (byte)c.V0);
            c.V0 = 0x20u;
            // V1 still holds the character code from the dispatch test, and A2 holds the same byte
            // for the source halfwords below.
            if (c.V1 != c.V0)
            {
                c.A0 = c.SP + 0x20u;
            }
            else
            {
                c.A0 = c.SP + 0x20u;
                c.V1 = 0x801B0000u;
                c.V1 = c.V1 + 0x5546u;
                c.V0 = ps.ReadU16(c.V1);
                c.V0 = c.V0 + 0x2u;
                ps.WriteU16(c.V1, (ushort)c.V0);
                goto L50;
            }
            // Source halfwords at SP+0x20: x = low nibble * 2 + 0x380, y = (high nibble >> 1) +
            // 0xF0, then 2 and 8. Example: 0x4A gives x = 0x394 and y = 0x110.
            c.V0 = c.A2 & 0xFu;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 0x380u;
            ps.WriteU16(c.SP + 0x20u, (ushort)c.V0);
            c.V0 = c.A2 & 0xF0u;
            c.V0 = c.V0 >> 1;
            c.A1 = 0x801B0000u;
            c.A1 = (uint)(short)ps.ReadU16(c.A1 + 0x5546u);
            c.V1 = 0x801B0000u;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x554Au);
            c.V0 = c.V0 + 0xF0u;
            ps.WriteU16(c.SP + 0x22u, (ushort)c.V0);
            c.V0 = 0x2u;
            ps.WriteU16(c.SP + 0x24u, (ushort)c.V0);
            c.V0 = 0x8u;
            ps.WriteU16(c.SP + 0x26u, (ushort)c.V0);
            c.A2 = c.V1 << 1;
            c.A2 = c.A2 + c.V1;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + 0x180u;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)(c.A2) >> 16);
            c.RA = 0x801A594Cu;
            if (!DialogueGlyphs.Draw(c, ps)) { SoTN_main.MoveImage(c, m); }
            // Each drawn character moves the column by 2 and ends the frame, so while 0x801B5538
            // is clear at most one character appears per frame.
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU16(c.V0 + 0x5546u);
            c.V0 = c.V0 + 0x2u;
            c.At = 0x801B0000u;
            ps.WriteU16(c.At + 0x5546u, (ushort)c.V0);
            goto L50;
            // L33 calls BO5_ScaleCutsceneAvatar with 2, which raises 0x801B554C. Until that count
            // reaches 6 the frame ends; at 6 the step goes back by 1. Starting from the 0 that L6
            // writes, this is six calls, the same number that takes +25 from 12 to 0.
            L33:
            c.A0 = 0x2u;
            c.RA = 0x801A5974u;
            SoTN_bo5.BO5_ScaleCutsceneAvatar(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x554Cu);
            c.V0 = (uint)((int)(c.V0) < 0x6 ? 1 : 0);
            if (c.V0 != 0x0u) goto L50;
            c.V0 = ps.ReadU16(c.S2 + 0x2Cu);
            c.V0 = c.V0 - 0x1u;
            ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            goto L50;
            // L34 grows the record at 0x801B5568 on each frame: +0x8 and +0x20 fall by 4, +0x14
            // and +0x2C rise by 4, +0xA and +0x16 fall by 6, and +0x22 and +0x2E rise by 6, for as
            // many frames as 0x801B554C counts down (L10 sets 6, a total of 24 and 36).
            L34:
            c.S1 = 0x801B0000u;
            c.S1 = ps.ReadU32(c.S1 + 0x5568u);
            c.V0 = ps.ReadU16(c.S1 + 0x20u);
            c.A0 = ps.ReadU16(c.S1 + 0x2Cu);
            c.V1 = ps.ReadU16(c.S1 + 0x16u);
            c.A1 = ps.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 - 0x4u;
            c.A0 = c.A0 + 0x4u;
            c.V1 = c.V1 - 0x6u;
            c.A1 = c.A1 + 0x6u;
            ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.A0);
            ps.WriteU16(c.S1 + 0x14u, (ushort)c.A0);
            ps.WriteU16(c.S1 + 0x16u, (ushort)c.V1);
            ps.WriteU16(c.S1 + 0xAu, (ushort)c.V1);
            ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.A1);
            ps.WriteU16(c.S1 + 0x22u, (ushort)c.A1);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU16(c.V0 + 0x554Cu);
            c.V0 = c.V0 - 0x1u;
            c.At = 0x801B0000u;
            ps.WriteU16(c.At + 0x554Cu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x1u;
                goto L50;
            }
            c.V0 = 0x1u;
            ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            c.V1 = 0x801B0000u;
            c.V1 = ps.ReadU32(c.V1 + 0x5570u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S1 = c.V0 + c.V1;
            if (c.S1 == 0x0u) goto L50;
            ps.WriteU16(c.S1 + 0x32u, (ushort)0u);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S1 = ps.ReadU32(c.S1);
                if (c.S1 == 0x0u) goto L50;
                ps.WriteU16(c.S1 + 0x32u, (ushort)0u);
            }
            // L35 reverses L34 with the same amounts. Once +0x14 is no longer below 0x801B5540 -
            // 2, +0x14 and +0x2C are held at 0x801B5540 - 3. When 0x801B554C reaches 0 (L12 sets
            // 6), L44 sets step 1.
            L35:
            c.S1 = 0x801B0000u;
            c.S1 = ps.ReadU32(c.S1 + 0x5568u);
            c.V0 = ps.ReadU16(c.S1 + 0x20u);
            c.A0 = ps.ReadU16(c.S1 + 0x2Cu);
            c.V1 = ps.ReadU16(c.S1 + 0x16u);
            c.A1 = ps.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 0x4u;
            c.A0 = c.A0 - 0x4u;
            c.V1 = c.V1 + 0x6u;
            c.A1 = c.A1 - 0x6u;
            ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.A0);
            ps.WriteU16(c.S1 + 0x14u, (ushort)c.A0);
            ps.WriteU16(c.S1 + 0x16u, (ushort)c.V1);
            ps.WriteU16(c.S1 + 0xAu, (ushort)c.V1);
            ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.A1);
            ps.WriteU16(c.S1 + 0x22u, (ushort)c.A1);
            c.V1 = 0x801B0000u;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x5540u);
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x14u);
            c.A0 = c.V1;
            c.V1 = c.V1 - 0x2u;
            c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.V0 = c.A0 - 0x3u;
                ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            }
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU16(c.V0 + 0x554Cu);
            c.V0 = c.V0 - 0x1u;
            c.At = 0x801B0000u;
            ps.WriteU16(c.At + 0x554Cu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            goto L44;
            // L36 branches on the sub-step +0x2E: 0 runs L37, 1 runs L40, 2 runs L42, and any
            // other value does nothing.
            L36:
            c.V1 = ps.ReadU16(c.S2 + 0x2Eu);
            c.A2 = 0x1u;
            if (c.V1 == c.A2)
            {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                goto L40;
            }
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0x0u)
            {
                if (c.V1 == 0x0u)
                {
                    c.A0 = 0x2u;
                    goto L37;
                }
                c.A0 = 0x2u;
                goto L50;
            }
            c.V0 = 0x2u;
            if (c.V1 != c.V0) goto L50;
            goto L42;
            // L37 sets 0x801B55EC = 1, which enables the hurry test, and requests records from the
            // routine at 0x8003C7B8 with A0 = 2 and A1 = 0x48; -1 destroys the entity at L38.
            L37:
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3848u);
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x55ECu, c.A2);
            c.A1 = 0x48u;
            c.RA = 0x801A5B50u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)(c.V0) >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 << 1;
                goto L39;
            }
            c.V0 = c.V1 << 1;
            L38:
            c.A0 = c.S2;
            c.RA = 0x801A5B6Cu;
            SoTN_bo5.DestroyEntity_bo5(c, m);
            goto L50;
            // L39 stores the index at 0x801B556C and fills every chained record: 0xF7 at +0x8 and
            // +0x14, the halfword at 0x801B5544 plus the record's ordinal at +0xA and +0x16, 0xF70
            // at +0x2C, a halfword from the table at 0x80180B8C indexed by ordinal at +0x20, 0x7F
            // at bytes +0x4 and +0x10, 0x1FE at +0x26 and 0 at +0x32.
            L39:
            c.A2 = 0x801B0000u;
            c.A2 = c.A2 + 0x556Cu;
            ps.WriteU32(c.A2, c.V1);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S1 = c.V0 + c.V1;
            if (c.S1 == 0x0u)
            {
                c.A0 = 0x0u;
                goto L41;
            }
            c.A0 = 0x0u;
            c.A1 = 0x7Fu;
            c.V1 = 0xF7u;
            c.T1 = c.A2 - 0x28u;
            c.T0 = 0x1FEu;
            c.A3 = 0x80180000u;
            c.A3 = c.A3 + 0xB8Cu;
            c.A2 = 0xF70u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ps.WriteU8(c.S1 + 0x10u, (byte)c.A1);
                ps.WriteU8(c.S1 + 0x4u, (byte)c.A1);
                ps.WriteU8(c.S1 + 0x11u, (byte)0u);
                ps.WriteU8(c.S1 + 0x5u, (byte)0u);
                ps.WriteU8(c.S1 + 0x12u, (byte)0u);
                ps.WriteU8(c.S1 + 0x6u, (byte)0u);
                ps.WriteU16(c.S1 + 0x14u, (ushort)c.V1);
                ps.WriteU16(c.S1 + 0x8u, (ushort)c.V1);
                c.V0 = ps.ReadU16(c.T1);
                ps.WriteU16(c.S1 + 0x26u, (ushort)c.T0);
                ps.WriteU16(c.S1 + 0x32u, (ushort)0u);
                c.V0 = c.A0 + c.V0;
                ps.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)(c.V0) >> 15);
                c.V0 = c.V0 + c.A3;
                c.V0 = ps.ReadU16(c.V0);
                ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.A2);
                ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                c.S1 = ps.ReadU32(c.S1);
                if (c.S1 == 0x0u) break;
                c.A0 = c.A0 + 0x1u;
            }
            c.A0 = c.A0 + 0x1u;
            goto L41;
            // L40: each record's +0x2C falls by its +0x20, which then rises by 2; +0x8 = +0x2C /
            // 16, rounded toward zero, and held at 4 once below 5. 0xF70 / 16 is 0xF7, the value
            // L39 gave +0x8. While any record stays at 5 or more, A0 is 1 and the sub-step waits.
            L40:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x556Cu);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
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
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S1 + 0x2Cu);
                    c.V1 = ps.ReadU16(c.S1 + 0x20u);
                    c.V0 = c.V0 - c.V1;
                    ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 0x20u);
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x2Cu);
                    c.V0 = c.V0 + 0x2u;
                    if ((int)(c.V1) >= 0)
                    {
                        ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                    }
                    else
                    {
                        ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                        c.V1 = c.V1 + 0xFu;
                    }
                    c.V0 = (uint)((int)(c.V1) >> 4);
                    ps.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
                    c.V0 = (uint)((int)(c.V0) < 0x5 ? 1 : 0);
                    if (c.V0 != 0x0u)
                    {
                        ps.WriteU16(c.S1 + 0x8u, (ushort)c.A1);
                    }
                    else
                    {
                        c.A0 = 0x1u;
                    }
                    c.S1 = ps.ReadU32(c.S1);
                } while (c.S1 != 0x0u);
            }
            // When every record is below 5, the chain is passed to the routine at 0x8003C7B4,
            // 0x801B556C becomes -1, and the seventh and eighth records get 0x11 and 0x51 at +0x32
            // before the sub-step advances.
            c.V0 = c.A0 << 16;
            if (c.V0 != 0x0u) goto L50;
            c.S0 = 0x801B0000u;
            c.S0 = c.S0 + 0x556Cu;
            c.A0 = ps.ReadU32(c.S0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x384Cu);
            c.RA = 0x801A5CE8u;
            Dispatcher.Call(c, m, c.V0);
            c.S1 = 0x801B0000u;
            c.S1 = ps.ReadU32(c.S1 + 0x5568u);
            c.V0 = 0xFFFFFFFFu;
            ps.WriteU32(c.S0, c.V0);
            c.S1 = ps.ReadU32(c.S1);
            c.V0 = 0x11u;
            ps.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
            c.S1 = ps.ReadU32(c.S1);
            c.V0 = 0x51u;
            ps.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
            L41:
            c.V0 = ps.ReadU16(c.S2 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            goto L50;
            // L42 fades the seventh record: bytes +0x4, +0x10, +0x1C and +0x28 fall by 0x10 and
            // are zeroed once +0x4 is below 0x10, and bytes +0x6 and +0x12 rise by 8 up to 0x7F.
            // A0 is set to 1 whenever one of these groups is still moving.
            L42:
            c.S1 = 0x801B0000u;
            c.S1 = ps.ReadU32(c.S1 + 0x5568u);
            c.S1 = ps.ReadU32(c.S1);
            c.V0 = ps.ReadU8(c.S1 + 0x4u);
            c.V0 = (uint)(c.V0 < 0x10u ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.A0 = 0x0u;
            }
            else
            {
                c.A0 = 0x0u;
                ps.WriteU8(c.S1 + 0x28u, (byte)0u);
                ps.WriteU8(c.S1 + 0x1Cu, (byte)0u);
                ps.WriteU8(c.S1 + 0x10u, (byte)0u);
                ps.WriteU8(c.S1 + 0x4u, (byte)0u);
                goto L43;
            }
            c.V0 = ps.ReadU8(c.S1 + 0x28u);
            c.A0 = 0x1u;
            c.V0 = c.V0 - 0x10u;
            ps.WriteU8(c.S1 + 0x28u, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x1Cu, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x10u, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x4u, (byte)c.V0);
            // The eighth record's bytes +0x4 to +0x6 fall by 0xF from +0x6 until +0x4 is below
            // 0x10, and are then set to 0x10. L44 sets step 1 only when A0 stayed 0.
            L43:
            c.V0 = ps.ReadU8(c.S1 + 0x6u);
            c.V0 = (uint)(c.V0 < 0x7Fu ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x7Fu;
            }
            else
            {
                c.V0 = 0x7Fu;
                c.V0 = ps.ReadU8(c.S1 + 0x12u);
                c.A0 = 0x1u;
                c.V0 = c.V0 + 0x8u;
            }
            ps.WriteU8(c.S1 + 0x12u, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x6u, (byte)c.V0);
            c.S1 = ps.ReadU32(c.S1);
            c.V0 = ps.ReadU8(c.S1 + 0x4u);
            c.V0 = (uint)(c.V0 < 0x10u ? 1 : 0);
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x10u;
            }
            else
            {
                c.V0 = 0x10u;
                c.V0 = ps.ReadU8(c.S1 + 0x6u);
                c.A0 = 0x1u;
                c.V0 = c.V0 - 0xFu;
            }
            ps.WriteU8(c.S1 + 0x6u, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x5u, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x4u, (byte)c.V0);
            c.V0 = c.A0 << 16;
            // L44 is shared by L35 and L42: V0 holds the counter or A0 shifted left by 16, and 0
            // ends the animation by returning to step 1.
            L44:
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x1u;
                goto L50;
            }
            c.V0 = 0x1u;
            ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            goto L50;
            // L45 counts 0x801B554C down. From 12 upward, the eighth record's byte +0xC falls by
            // 20 (0xEC added modulo 256) on even counts and by 21 on odd ones. Below 12 the
            // seventh record's +0x22 and +0x2E fall by 6 and the eighth gets 8 at +0x32; at 0 the
            // step returns to 1 and both get 8 at +0x32.
            L45:
            c.S1 = 0x801B0000u;
            c.S1 = ps.ReadU32(c.S1 + 0x5568u);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU16(c.V0 + 0x554Cu);
            c.S1 = ps.ReadU32(c.S1);
            c.V0 = c.V0 - 0x1u;
            c.At = 0x801B0000u;
            ps.WriteU16(c.At + 0x554Cu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)((int)(c.V1) < 0xC ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.S1 = ps.ReadU32(c.S1);
                c.V1 = ps.ReadU8(c.S1 + 0xCu);
                c.V0 = c.V1 + 0xECu;
                ps.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU16(c.V0 + 0x554Cu);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 == 0x0u)
                {
                    c.V0 = c.V1 - 0x15u;
                    goto L50;
                }
                c.V0 = c.V1 - 0x15u;
                ps.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                goto L50;
            }
            if (c.V1 != 0x0u)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                c.V0 = 0x8u;
                ps.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                goto L46;
            }
            c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 - 0x6u;
            ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            ps.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
            L46:
            c.S1 = ps.ReadU32(c.S1);
            c.V0 = 0x8u;
            ps.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
            goto L50;
            // L47 lowers the character countdown by 1 and ends the frame.
            L47:
            c.V0 = ps.ReadU8(c.S4);
            c.V0 = c.V0 - 0x1u;
            ps.WriteU8(c.S4, (byte)c.V0);
            goto L50;
            // L48 moves the reader back one byte onto the waiting opcode and ends the frame, so
            // L24 and L31 test again on the next frame.
            L48:
            c.V1 = 0x801B0000u;
            c.V1 = c.V1 + 0x553Cu;
            c.V0 = ps.ReadU32(c.V1);
            c.V0 = c.V0 - 0x1u;
            ps.WriteU32(c.V1, c.V0);
            goto L50;
            // L49 ends the dialogue: the entity destroys itself, the bytes at 0x8003BE4E and
            // 0x8003BE71 become 1, the word at 0x8003C704 is cleared, and the word at 0x8003CB04
            // is written twice, ending as its old value with 0x300 set.
            L49:
            c.A0 = c.S2;
            c.RA = 0x801A5ECCu;
            SoTN_bo5.DestroyEntity_bo5(c, m);
            c.A0 = 0x80040000u;
            c.A0 = c.A0 - 0x34FCu;
            c.V1 = ps.ReadU32(c.A0);
            c.V0 = 0x1u;
            c.At = 0x80040000u;
            ps.WriteU8(c.At - 0x41B2u, (byte)c.V0);
            c.At = 0x80040000u;
            ps.WriteU8(c.At - 0x418Fu, (byte)c.V0);
            c.At = 0x80040000u;
            ps.WriteU32(c.At - 0x38FCu, 0u);
            c.V0 = c.V1 | 0x200u;
            c.V1 = c.V1 | 0x300u;
            ps.WriteU32(c.A0, c.V0);
            ps.WriteU32(c.A0, c.V1);
        }
        // Normal exit for this method's own labels: the six saved registers are restored and the
        // 72-byte frame is popped.
        L50:
        c.RA = ps.ReadU32(c.SP + 68u);
        c.S4 = ps.ReadU32(c.SP + 64u);
        c.S3 = ps.ReadU32(c.SP + 60u);
        c.S2 = ps.ReadU32(c.SP + 56u);
        c.S1 = ps.ReadU32(c.SP + 52u);
        c.S0 = ps.ReadU32(c.SP + 48u);
        c.SP = c.SP + 72u;
        return;
        // The labels from here to L79 are reached only when a table entry holds their address.
        // They use S0 as their entity and end at L62 or L79. L51 initializes S0 from 0x80180478.
        L51:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x478u;
        c.RA = 0x801A5FE0u;
        SoTN_bo5.BO5_InitializeEntity(c, m);
        goto L62;
        // L52 branches on sub-step +0x2E. Sub-step 0 scans the 32 records from 0x8007A958 (0x1780
        // bytes, 188 apart), and for each whose halfword at +0x26 is 3 it stores that address at
        // +0x7C and raises the sub-step.
        L52:
        c.V1 = ps.ReadU16(c.S0 + 0x2Eu);
        c.V0 = 0x1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0x0u)
            {
                if (c.V1 != 0x0u) goto L62;
            }
            else
            {
                c.V0 = 0x2u;
                if (c.V1 != c.V0) goto L62;
                goto L53;
            }
            c.A1 = 0x80080000u;
            c.A1 = c.A1 - 0x56A8u;
            c.V1 = c.A1 + 0x1780u;
            c.V0 = (uint)(c.A1 < c.V1 ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.A0 = 0x3u;
                goto L62;
            }
            c.A0 = 0x3u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.A1 + 0x26u);
                if (c.V0 == c.A0)
                {
                    c.V0 = ps.ReadU16(c.S0 + 0x2Eu);
                    ps.WriteU32(c.S0 + 0x7Cu, c.A1);
                    c.V0 = c.V0 + 0x1u;
                    ps.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
                }
                c.A1 = c.A1 + 0xBCu;
                c.V0 = (uint)(c.A1 < c.V1 ? 1 : 0);
            } while (c.V0 != 0x0u);
            goto L62;
        }
        // Sub-step 1 waits until the stored record's +0x26 is no longer 3, then clears the word at
        // 0x801806DC, sets 0x8000 in 0x801B55E8 and advances.
        c.A1 = ps.ReadU32(c.S0 + 0x7Cu);
        c.V1 = ps.ReadU16(c.A1 + 0x26u);
        c.V0 = 0x3u;
        if (c.V1 == c.V0) goto L62;
        c.V0 = ps.ReadU16(c.S0 + 0x2Eu);
        c.V1 = 0x801B0000u;
        c.V1 = ps.ReadU32(c.V1 + 0x55E8u);
        c.At = 0x80180000u;
        ps.WriteU32(c.At + 0x6DCu, 0u);
        c.V0 = c.V0 + 0x1u;
        c.V1 = c.V1 | 0x8000u;
        ps.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
        c.At = 0x801B0000u;
        ps.WriteU32(c.At + 0x55E8u, c.V1);
        goto L62;
        // L53, sub-step 2, calls func_801AAC0C with 2.
        L53:
        c.A0 = 0x2u;
        c.RA = 0x801A60C4u;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L62;
        // L54 clears the word at 0x8003C8B8, sets the word at 0x80097400 to 1, writes 0x2000 to
        // 0x80072EF4 and then 2 over it when 0x80072F2C & 4 is nonzero, sets 0x80072EFC to 1 and
        // advances the step.
        L54:
        c.A1 = 0x1u;
        c.A0 = 0x80070000u;
        c.A0 = c.A0 + 0x2EF4u;
        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU32(c.V0 + 0x2F2Cu);
        c.V1 = 0x2000u;
        c.At = 0x80040000u;
        ps.WriteU32(c.At - 0x3748u, 0u);
        c.At = 0x80090000u;
        ps.WriteU32(c.At + 0x7400u, c.A1);
        c.V0 = c.V0 & 0x4u;
        if (c.V0 == 0x0u)
        {
            ps.WriteU32(c.A0, c.V1);
        }
        else
        {
            ps.WriteU32(c.A0, c.V1);
            c.V0 = 0x2u;
            ps.WriteU32(c.A0, c.V0);
        }
        c.At = 0x80070000u;
        ps.WriteU32(c.At + 0x2EFCu, c.A1);
        c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
        c.V0 = c.V0 + 0x1u;
        ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        goto L62;
        // L55 writes 0x2000 to 0x80072EF4 when 0x80072F2C & 4 is clear. The sum of the halfwords
        // at A1+2 and A3+0xA is then tested: from 0x121 it ORs 1 into 0x801B55E8; from 0x141 it
        // sets A1+2 to 0x140 minus A3+0xA, clears 0x80072EF4 and advances the step. When the & 4
        // test is set, 0x80072EF4 takes 2 only if bit 0 of 0x8003C998 is set.
        L55:
        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU32(c.V0 + 0x2F2Cu);
        c.V1 = 0x80070000u;
        c.V1 = c.V1 + 0x2EF4u;
        c.V0 = c.V0 & 0x4u;
        if (c.V0 == 0x0u)
        {
            ps.WriteU32(c.V1, 0u);
        }
        else
        {
            ps.WriteU32(c.V1, 0u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3668u);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x2u;
                goto L56;
            }
            c.V0 = 0x2u;
            ps.WriteU32(c.V1, c.V0);
            goto L56;
        }
        c.V0 = 0x2000u;
        ps.WriteU32(c.V1, c.V0);
        c.V0 = ps.ReadU16(c.A1 + 0x2u);
        c.V1 = ps.ReadU16(c.A3 + 0xAu);
        c.V0 = c.V0 + c.V1;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)(c.V0) >> 16);
        c.V0 = (uint)((int)(c.V0) < 0x121 ? 1 : 0);
        if (c.V0 != 0x0u)
        {
            c.V0 = c.A0 << 16;
        }
        else
        {
            c.V0 = c.A0 << 16;
            c.V1 = 0x801B0000u;
            c.V1 = ps.ReadU32(c.V1 + 0x55E8u);
            c.V0 = c.V1 & 0x1u;
            if (c.V0 != 0x0u)
            {
                c.V0 = c.A0 << 16;
            }
            else
            {
                c.V0 = c.A0 << 16;
                c.V0 = c.V1 | 0x1u;
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x55E8u, c.V0);
                c.V0 = c.A0 << 16;
            }
        }
        // A sum below 0x100 is raised to 0x100 before func_801A5F28; larger sums are passed as
        // they are. Example: 0xC0 is passed as 0x100.
        c.A2 = (uint)((int)(c.V0) >> 16);
        c.V0 = (uint)((int)(c.A2) < 0x141 ? 1 : 0);
        if (c.V0 != 0x0u)
        {
            c.V0 = (uint)((int)(c.A2) < 0x100 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)(c.A2) < 0x100 ? 1 : 0);
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x2EF4u, 0u);
            c.V0 = ps.ReadU16(c.A3 + 0xAu);
            c.V1 = 0x140u;
            c.V1 = c.V1 - c.V0;
            ps.WriteU16(c.A1 + 0x2u, (ushort)c.V1);
            c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            c.V0 = (uint)((int)(c.A2) < 0x100 ? 1 : 0);
        }
        if (c.V0 != 0x0u)
        {
            c.A0 = 0x100u;
        }
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)(c.A0) >> 16);
        c.RA = 0x801A620Cu;
        SoTN_bo5.func_801A5F28(c, m);
        L56:
        c.V0 = 0x1u;
        goto L61;
        // L57 calls func_801A5F28 with 0x140. The step advances only when 0x801B55E8 has 2 set,
        // the value L78 ORs in; either way 0x80072EF4 is cleared and 0x80072EFC set to 1.
        L57:
        c.A0 = 0x140u;
        c.RA = 0x801A621Cu;
        SoTN_bo5.func_801A5F28(c, m);
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x2u;
        if (c.V0 == 0x0u)
        {
            c.V0 = 0x1u;
            goto L60;
        }
        c.V0 = 0x1u;
        c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
        c.V0 = c.V0 + 0x1u;
        ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        goto L59;
        // L58 calls func_801A5F28 with 0x100. When the word at 0x8009740C is 0x80, 0x8003C8B8
        // becomes 1, 0x80097400 is cleared if nonzero, and the entity is destroyed.
        L58:
        c.A0 = 0x100u;
        c.RA = 0x801A6250u;
        SoTN_bo5.func_801A5F28(c, m);
        c.V1 = 0x80090000u;
        c.V1 = ps.ReadU32(c.V1 + 0x740Cu);
        c.V0 = 0x80u;
        if (c.V1 != c.V0)
        {
            c.V0 = 0x1u;
            goto L60;
        }
        c.V0 = 0x1u;
        c.V1 = 0x80090000u;
        c.V1 = ps.ReadU32(c.V1 + 0x7400u);
        c.At = 0x80040000u;
        ps.WriteU32(c.At - 0x3748u, c.V0);
        if (c.V1 != 0x0u)
        {
            c.At = 0x80090000u;
            ps.WriteU32(c.At + 0x7400u, 0u);
        }
        c.A0 = c.S0;
        c.RA = 0x801A628Cu;
        SoTN_bo5.DestroyEntity_bo5(c, m);
        L59:
        c.V0 = 0x1u;
        L60:
        c.At = 0x80070000u;
        ps.WriteU32(c.At + 0x2EF4u, 0u);
        L61:
        c.At = 0x80070000u;
        ps.WriteU32(c.At + 0x2EFCu, c.V0);
        L62:
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
        // L63 initializes from 0x80180460, then sets 0x8004 at +0x54 (0xFFFF8004 cut to 16 bits),
        // 1 at +0x56, 0x50 at +0x5A, 0x220 at +0x16, 0 at +0x3C, and +0x2 = 0x1C0 minus S1's +0xA.
        L63:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x460u;
        c.RA = 0x801A6334u;
        SoTN_bo5.BO5_InitializeEntity(c, m);
        c.V0 = 0xFFFF8004u;
        ps.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
        c.V0 = 0x1u;
        ps.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
        c.V0 = 0x50u;
        ps.WriteU16(c.S0 + 0x5Au, (ushort)c.V0);
        c.V0 = 0x220u;
        ps.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x3Cu, (ushort)0u);
        c.V1 = ps.ReadU16(c.S1 + 0xAu);
        c.V0 = 0x1C0u;
        c.V0 = c.V0 - c.V1;
        ps.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
        goto L79;
        // L64 tests 0x801B55E8 & 4; L65 sets +0x56 = 2 and tests & 8; L66 advances the step when
        // the tested bit is set.
        L64:
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x4u;
        goto L66;
        L65:
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V1 = 0x2u;
        ps.WriteU16(c.S0 + 0x56u, (ushort)c.V1);
        c.V0 = c.V0 & 0x8u;
        L66:
        if (c.V0 == 0x0u) goto L79;
        c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
        c.V0 = c.V0 + 0x1u;
        ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        goto L79;
        // L67 to L76 share one pattern: BO5_AnimateEntity with a table between 0x80180C24 and
        // 0x80180CC0 and the entity, then func_801AAC0C with k when bit k of 0x801B55E8 is set,
        // for k from 4 (0x10) to 13 (0x2000). Example: L70 tests 0x80 and passes 7.
        L67:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xC24u;
        c.A1 = c.S0;
        c.RA = 0x801A63BCu;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x10u;
        if (c.V0 == 0x0u) goto L79;
        c.A0 = 0x4u;
        c.RA = 0x801A63DCu;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L79;
        L68:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xC48u;
        c.A1 = c.S0;
        c.RA = 0x801A63F4u;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x20u;
        if (c.V0 == 0x0u) goto L79;
        c.A0 = 0x5u;
        c.RA = 0x801A6414u;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L79;
        L69:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xC5Cu;
        c.A1 = c.S0;
        c.RA = 0x801A642Cu;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x40u;
        if (c.V0 == 0x0u) goto L79;
        c.A0 = 0x6u;
        c.RA = 0x801A644Cu;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L79;
        L70:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xC6Cu;
        c.A1 = c.S0;
        c.RA = 0x801A6464u;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x80u;
        if (c.V0 == 0x0u) goto L79;
        c.A0 = 0x7u;
        c.RA = 0x801A6484u;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L79;
        L71:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xC74u;
        c.A1 = c.S0;
        c.RA = 0x801A649Cu;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 == 0x0u) goto L79;
        c.A0 = 0x8u;
        c.RA = 0x801A64BCu;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L79;
        L72:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xC84u;
        c.A1 = c.S0;
        c.RA = 0x801A64D4u;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x200u;
        if (c.V0 == 0x0u) goto L79;
        c.A0 = 0x9u;
        c.RA = 0x801A64F4u;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L79;
        L73:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xC90u;
        c.A1 = c.S0;
        c.RA = 0x801A650Cu;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x400u;
        if (c.V0 == 0x0u) goto L79;
        c.A0 = 0xAu;
        c.RA = 0x801A652Cu;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L79;
        L74:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xC98u;
        c.A1 = c.S0;
        c.RA = 0x801A6544u;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x800u;
        if (c.V0 == 0x0u) goto L79;
        c.A0 = 0xBu;
        c.RA = 0x801A6564u;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L79;
        L75:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xCA8u;
        c.A1 = c.S0;
        c.RA = 0x801A657Cu;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x1000u;
        if (c.V0 == 0x0u) goto L79;
        c.A0 = 0xCu;
        c.RA = 0x801A659Cu;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L79;
        L76:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xCC0u;
        c.A1 = c.S0;
        c.RA = 0x801A65B4u;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        c.V0 = 0x801B0000u;
        c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
        c.V0 = c.V0 & 0x2000u;
        if (c.V0 == 0x0u) goto L79;
        c.A0 = 0xDu;
        c.RA = 0x801A65D4u;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L79;
        L77:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xCCCu;
        c.A1 = c.S0;
        c.RA = 0x801A65ECu;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        if (c.V0 != 0x0u)
        {
            c.V0 = 0xC000u;
            goto L79;
        }
        c.V0 = 0xC000u;
        ps.WriteU32(c.S0 + 0x8u, c.V0);
        c.A0 = 0xEu;
        c.RA = 0x801A6600u;
        SoTN_bo5.func_801AAC0C(c, m);
        goto L79;
        // L77 is the same pattern with a result test: when BO5_AnimateEntity returns 0, the word
        // at +0x8 becomes 0xC000 and func_801AAC0C gets 14.
        L78:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xCD4u;
        c.A1 = c.S0;
        c.RA = 0x801A6618u;
        SoTN_bo5.BO5_AnimateEntity(c, m);
        c.RA = 0x801A6620u;
        SoTN_bo5.func_801AA380(c, m);
        c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x2u);
        c.V0 = (uint)((int)(c.V0) < 0x111 ? 1 : 0);
        if (c.V0 == 0x0u)
        {
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 | 0x2u;
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x55E8u, c.V0);
            c.A0 = c.S0;
            c.RA = 0x801A6654u;
            SoTN_bo5.DestroyEntity_bo5(c, m);
        }
        L79:
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>The script-aware copy of SoTN_bo5.BO5_EntityRelicOrb_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool BO5_EntityRelicOrb(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo5", m, false))
        {
            return true;
        }

        BO5_EntityRelicOrb_Body(c, m);
        return false;
    }

    /// <summary>
    /// Entity update for A0, kept in S1; S4 is +0x30 without bit 15. The step at +0x2C picks one of
    /// ten entries from the table at 0x8019FA18, and the labels matched set up the records, float,
    /// collect, render and show the name, or run the text steps. Most paths end in l_common, which
    /// in steps 0 and 1 blinks the entity and starts sparkles, and in every step ages them.
    /// </summary>
    private static void BO5_EntityRelicOrb_Body(CpuContext c, IMemory m)
    {
        var p = new ScriptMemory(m, "bo5", 0x801B553Cu, true);
        // 80-byte frame saving S0 to S5 and RA; l_return restores it.
        c.SP -= 0x50u;
        p.WriteU32(c.SP + 0x34u, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 0x48u, c.RA);
        p.WriteU32(c.SP + 0x44u, c.S5);
        p.WriteU32(c.SP + 0x40u, c.S4);
        p.WriteU32(c.SP + 0x3Cu, c.S3);
        p.WriteU32(c.SP + 0x38u, c.S2);
        p.WriteU32(c.SP + 0x30u, c.S0);
        c.V0 = p.ReadU16(c.S1 + 0x30u);
        c.V1 = p.ReadU16(c.S1 + 0x2Cu);
        // In steps 1 to 4, a nonzero byte at +0x48 moves the entity straight to step 5 and
        // dispatches on 5 in the same frame. Steps of 10 or more skip the table and go to
        // l_common.
        if (c.V1 == 0)
        {
            c.S4 = c.V0 & 0x7FFFu;
        }
        else
        {
            c.S4 = c.V0 & 0x7FFFu;
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 < 10u ? 1u : 0u;
                goto l_checkState;
            }
            c.V0 = c.V1 < 10u ? 1u : 0u;
            c.V0 = p.ReadU8(c.S1 + 0x48u);
            if (c.V0 == 0u)
            {
                c.V0 = 5u;
            }
            else
            {
                c.V0 = 5u;
                p.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
                c.V1 = p.ReadU16(c.S1 + 0x2Cu);
            }
        }
        c.V0 = c.V1 < 10u ? 1u : 0u;
        l_checkState:
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto l_common;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000u;
        c.At = c.At + c.V0;
        // 0x8019FA18
        c.V0 = p.ReadU32(c.At - 0x5E8u);
        // The table entry is compared with known code addresses. An unmatched one goes to
        // Dispatcher.Call, and the method returns without running l_return.
        uint jumpTarget = c.V0;
        if (jumpTarget <= 0x801AD284u)
        {
            if (jumpTarget <= 0x801ACF4Cu)
            {
                if (jumpTarget == 0x801ACD1Cu)
                {
                    goto l_initialize;
                }

                if (jumpTarget == 0x801ACEECu)
                {
                    goto l_float;
                }

                if (jumpTarget == 0x801ACF4Cu)
                {
                    goto l_collect;
                }
            }
            else
            {
                if (jumpTarget == 0x801AD10Cu)
                {
                    goto l_renderName;
                }

                if (jumpTarget == 0x801AD1D4u)
                {
                    goto l_openBox;
                }

                if (jumpTarget == 0x801AD284u)
                {
                    goto l_stretchBox;
                }
            }
        }
        else if (jumpTarget <= 0x801AD8CCu)
        {
            if (jumpTarget == 0x801AD3FCu)
            {
                goto l_showName;
            }

            if (jumpTarget == 0x801AD55Cu)
            {
                goto l_common;
            }

            if (jumpTarget == 0x801AD8CCu)
            {
                goto l_textInit;
            }
        }
        else if (jumpTarget <= 0x801ADB8Cu)
        {
            if (jumpTarget == 0x801AD9B0u)
            {
                goto l_textBox;
            }

            if (jumpTarget == 0x801ADB8Cu)
            {
                goto l_textRender;
            }
        }
        else
        {
            if (jumpTarget == 0x801ADC64u)
            {
                goto l_textReveal;
            }

            if (jumpTarget == 0x801ADD68u)
            {
                goto l_textHold;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        // l_initialize destroys the entity when bit 0 of the byte at 0x80097964 + S4 is set.
        // Otherwise it initializes it from 0x80180460 and searches the 31 halfwords at 0x801B55F0
        // for a zero.
        l_initialize:
        c.V0 = c.S4 & 0xFFFFu;
        c.At = 0x80090000u;
        c.At = c.At + c.V0;
        // 0x80097964
        c.V0 = p.ReadU8(c.At + 0x7964u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            goto l_destroy;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x460u;
        c.S0 = 0u;
        c.RA = 0x801ACD4Cu;
        SoTN_bo5.BO5_InitializeEntity(c, m);
        c.S5 = 0x801B0000u;
        c.S5 = c.S5 + 0x55F0u;
        // The search stops S0 at the first zero halfword; when none of 0 to 30 is free, S0 ends at
        // 31 (0x1F). Example: halfwords 10, 10, 0 give slot 2.
        c.V0 = c.S0 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = p.ReadU16(c.V0 + 0x0);
            if (c.V0 == 0)
            {
                c.V0 = c.S0 + 1u;
                goto l_slotSearchDone;
            }
            c.V0 = c.S0 + 1u;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0x1F ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
        l_slotSearchDone:
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        // No free slot, or -1 from the routine at 0x8003C7B8 (A0 = 4, A1 = 7), sets the step to 0
        // and returns, so the search runs again on the next frame.
        c.V0 = (int)c.S3 < 0x1F ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.A0 = 4u;
        }
        else
        {
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32(c.V0 - 0x3848u);
            c.A1 = 7u;
            c.RA = 0x801ACDB0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.S2 != c.V0)
            {
                c.V1 = 0x00800000u;
                goto l_primsAllocated;
            }
            c.V1 = 0x00800000u;
        }
        p.WriteU16(c.S1 + 0x2Cu, 0);
        goto l_return;
        // The record index goes to +0x64 and the slot to +0x8C, the flags gain 0x800000, and the
        // slot is marked taken with 0x10. The routine at 0x8003C82C is then called with the
        // halfwords at +8 and +0xA of the 16-byte entry S4 in the table whose address is the word
        // at 0x8003C850, and with the slot in A2.
        l_primsAllocated:
        c.V0 = p.ReadU32(c.S1 + 0x34u);
        p.WriteU32(c.S1 + 0x64u, c.S2);
        p.WriteU16(c.S1 + 0x8Cu, (ushort)(c.S0));
        c.V0 = c.V0 | c.V1;
        p.WriteU32(c.S1 + 0x34u, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x10u;
        p.WriteU16(c.V0 + 0x0, (ushort)(c.V1));
        c.V1 = 0x80040000u;
        c.V1 = p.ReadU32(c.V1 - 0x37B0u);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = p.ReadU16(c.V0 + 0x8u);
        c.A1 = p.ReadU16(c.V0 + 0xAu);
        c.V0 = 0x80040000u;
        c.V0 = p.ReadU32(c.V0 - 0x37D4u);
        c.A2 = c.S3;
        c.RA = 0x801ACE1Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0u)
        {
            c.A3 = 0u;
        }
        else
        {
            c.A3 = 0u;
            c.T3 = 8u;
            c.T2 = 0x1Au;
            // The slot gives the first record's cell: +0xE = slot + 0x1D0, corner bytes (slot & 7)
            // << 4 | 1 and | 0xF, and (slot & 0x18) << 1 | 0x81 and | 0x8F. Example: slot 9 gives
            // 0x1D9, 0x11 and 0x1F, and 0x91 and 0x9F.
            c.T1 = c.S0 + 0x1D0u;
            c.V1 = c.S0;
            c.V0 = c.V1 & 7u;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 1u;
            c.A1 = c.V0 | 0xFu;
            c.V1 = c.V1 & 0x18u;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 0x81u;
            c.V1 = c.V1 | 0x8Fu;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Only the first record gets the cell and 6 at +0x32; the rest get 8 at +0x32, the
                // value l_common looks for when it places a sparkle. Every record gets 0x7E at
                // +0x26.
                if (c.A3 == 0u)
                {
                    c.V0 = 6u;
                }
                else
                {
                    c.V0 = 6u;
                    p.WriteU16(c.A2 + 0x32u, (ushort)(c.T3));
                    goto l_setClut;
                }
                p.WriteU16(c.A2 + 0x1Au, (ushort)(c.T2));
                p.WriteU16(c.A2 + 0xEu, (ushort)(c.T1));
                p.WriteU8(c.A2 + 0x24u, (byte)(c.T0));
                p.WriteU8(c.A2 + 0xCu, (byte)(c.T0));
                p.WriteU8(c.A2 + 0x30u, (byte)(c.A1));
                p.WriteU8(c.A2 + 0x18u, (byte)(c.A1));
                p.WriteU8(c.A2 + 0x19u, (byte)(c.A0));
                p.WriteU8(c.A2 + 0xDu, (byte)(c.A0));
                p.WriteU8(c.A2 + 0x31u, (byte)(c.V1));
                p.WriteU8(c.A2 + 0x25u, (byte)(c.V1));
                p.WriteU16(c.A2 + 0x32u, (ushort)(c.V0));
                l_setClut:
                c.V0 = 0x7Eu;
                p.WriteU16(c.A2 + 0x26u, (ushort)(c.V0));
                c.A2 = p.ReadU32(c.A2 + 0x0);
                if (c.A2 == 0u)
                {
                    break;
                }
                c.A3 = c.A3 + 1u;
            }
            c.A3 = c.A3 + 1u;
        }
        // The floating motion starts with +0x4 = 0x8000, the word +0xC = 0x4000, the counter +0x90
        // = 0x40 and the per-frame step +0x94 = -0x200.
        c.V0 = 0xFFFF8000u;
        p.WriteU16(c.S1 + 0x4u, (ushort)(c.V0));
        c.V0 = 0x00004000u;
        p.WriteU32(c.S1 + 0xCu, c.V0);
        c.V0 = 0x40u;
        p.WriteU16(c.S1 + 0x90u, (ushort)(c.V0));
        c.V0 = 0xFFFFFE00u;
        p.WriteU32(c.S1 + 0x94u, c.V0);
        goto l_common;
        // l_float adds +0x94 to +0xC on each frame. When +0x90 counts down to 0 it restarts at
        // 0x40 and +0x94 is negated, so +0xC swings 64 * 0x200 = 0x8000 one way and then back.
        l_float:
        c.V0 = p.ReadU32(c.S1 + 0xCu);
        c.V1 = p.ReadU16(c.S1 + 0x90u);
        c.A0 = p.ReadU32(c.S1 + 0x94u);
        c.V1 = c.V1 - 1u;
        c.V0 = c.V0 + c.A0;
        p.WriteU16(c.S1 + 0x90u, (ushort)(c.V1));
        c.V1 = c.V1 & 0xFFFFu;
        if (c.V1 != 0u)
        {
            p.WriteU32(c.S1 + 0xCu, c.V0);
        }
        else
        {
            p.WriteU32(c.S1 + 0xCu, c.V0);
            c.V0 = p.ReadU32(c.S1 + 0x94u);
            c.V1 = 0x40u;
            p.WriteU16(c.S1 + 0x90u, (ushort)(c.V1));
            c.V0 = 0u - c.V0;
            p.WriteU32(c.S1 + 0x94u, c.V0);
        }
        c.RA = 0x801ACF2Cu;
        SoTN_bo5.func_801AA380(c, m);
        // While floating, the slot's halfword at 0x801B55F0 + 2*slot is written with 0x10 again on
        // every frame.
        c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x8Cu);
        c.V1 = 0x10u;
        c.V0 = c.V0 << 1;
        c.At = 0x801B0000u;
        c.At = c.At + c.V0;
        p.WriteU16(c.At + 0x55F0u, (ushort)(c.V1));
        goto l_common;
        // l_collect calls the routine at 0x8003C848 with the id in A0 and 0x2000 in A1; ids below
        // 0x16 and ids from 0x16 up both continue at l_clearImage.
        l_collect:
        c.S0 = c.S4 & 0xFFFFu;
        c.A0 = c.S0;
        c.V0 = 0x80040000u;
        c.V0 = p.ReadU32(c.V0 - 0x37B8u);
        c.A1 = 0x2000u;
        c.RA = 0x801ACF68u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S0 < 0x16u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.A0 = c.SP + 0x20u;
        }
        else
        {
            c.A0 = c.SP + 0x20u;
            c.V0 = c.S0 < 0x14u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A1 = 0u;
                goto l_clearImage;
            }
            c.A1 = 0u;
            c.At = 0x80090000u;
            c.At = c.At + c.S0;
            // 0x80097964
            c.V0 = p.ReadU8(c.At + 0x7964u);
            c.V0 = c.V0 ^ 2u;
            c.At = 0x80090000u;
            c.At = c.At + c.S0;
            // 0x80097964
            p.WriteU8(c.At + 0x7964u, (byte)(c.V0));
        }
        c.A1 = 0u;
        // l_clearImage sets 0x10000 in the flags and passes the halfwords 0, 0x100, 0x40 and 0x10
        // at SP+0x20 to DialogueGlyphs.Clear.
        l_clearImage:
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = p.ReadU32(c.S1 + 0x34u);
        c.V1 = 0x00010000u;
        c.V0 = c.V0 | c.V1;
        p.WriteU32(c.S1 + 0x34u, c.V0);
        c.V0 = 0x100u;
        p.WriteU16(c.SP + 0x22u, (ushort)(c.V0));
        c.V0 = 0x40u;
        p.WriteU16(c.SP + 0x24u, (ushort)(c.V0));
        c.V0 = 0x10u;
        p.WriteU16(c.SP + 0x20u, 0);
        p.WriteU16(c.SP + 0x26u, (ushort)(c.V0));
        c.RA = 0x801ACFDCu;
        DialogueGlyphs.Clear(c, p);
        // Three records from +0x64 follow. The first gets 6 at byte +7, 0xA0 at +0xA, 0x1A1 at
        // +0xE, 0x1FE at +0x26, 0x10 at +0x8 and +0x1A, and 8 at +0x32. The second and third get
        // 0x80 in every horizontal corner, 0xA7 in every vertical one, 0x80 colour on one edge
        // each, 0x1FD at +0x26 and 0x11 at +0x32. The step then advances.
        c.A3 = 0u;
        c.T0 = 0x10u;
        c.A0 = 0x80u;
        c.V1 = p.ReadU32(c.S1 + 0x64u);
        c.A1 = 0xA7u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.A2 = c.V0 + c.V1;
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
                p.WriteU8(c.A2 + 0x7u, (byte)(c.V0));
                c.V0 = 0xA0u;
                p.WriteU16(c.A2 + 0xAu, (ushort)(c.V0));
                c.V0 = 0xF0u;
                p.WriteU8(c.A2 + 0x18u, (byte)(c.V0));
                c.V0 = 0x1A1u;
                p.WriteU16(c.A2 + 0xEu, (ushort)(c.V0));
                c.V0 = 0x1FEu;
                p.WriteU16(c.A2 + 0x26u, (ushort)(c.V0));
                c.V0 = 8u;
                p.WriteU16(c.A2 + 0x1Au, (ushort)(c.T0));
                p.WriteU16(c.A2 + 0x8u, (ushort)(c.T0));
                p.WriteU8(c.A2 + 0xCu, (byte)(0));
                p.WriteU8(c.A2 + 0xDu, (byte)(0));
                p.WriteU8(c.A2 + 0x19u, (byte)(c.T0));
                goto l_setDrawMode;
            }
            p.WriteU8(c.A2 + 0x7u, (byte)(c.V0));
            c.V0 = 1u;
            p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.A0));
            p.WriteU16(c.A2 + 0x20u, (ushort)(c.A0));
            p.WriteU16(c.A2 + 0x14u, (ushort)(c.A0));
            p.WriteU16(c.A2 + 0x8u, (ushort)(c.A0));
            p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.A1));
            p.WriteU16(c.A2 + 0x22u, (ushort)(c.A1));
            p.WriteU16(c.A2 + 0x16u, (ushort)(c.A1));
            p.WriteU16(c.A2 + 0xAu, (ushort)(c.A1));
            p.WriteU8(c.A2 + 0x28u, (byte)(0));
            p.WriteU8(c.A2 + 0x1Cu, (byte)(0));
            p.WriteU8(c.A2 + 0x10u, (byte)(0));
            p.WriteU8(c.A2 + 0x4u, (byte)(0));
            p.WriteU8(c.A2 + 0x29u, (byte)(0));
            p.WriteU8(c.A2 + 0x1Du, (byte)(0));
            p.WriteU8(c.A2 + 0x11u, (byte)(0));
            p.WriteU8(c.A2 + 0x5u, (byte)(0));
            p.WriteU8(c.A2 + 0x2Au, (byte)(0));
            p.WriteU8(c.A2 + 0x1Eu, (byte)(0));
            p.WriteU8(c.A2 + 0x12u, (byte)(0));
            if (c.A3 != c.V0)
            {
                p.WriteU8(c.A2 + 0x6u, 0);
            }
            else
            {
                p.WriteU8(c.A2 + 0x6u, 0);
                p.WriteU8(c.A2 + 0x2Au, (byte)(c.A0));
                p.WriteU8(c.A2 + 0x1Eu, (byte)(c.A0));
                p.WriteU8(c.A2 + 0x12u, (byte)(c.A0));
                p.WriteU8(c.A2 + 0x6u, (byte)(c.A0));
                goto l_setBlend;
            }
            p.WriteU8(c.A2 + 0x29u, (byte)(c.A0));
            p.WriteU8(c.A2 + 0x1Du, (byte)(c.A0));
            p.WriteU8(c.A2 + 0x11u, (byte)(c.A0));
            p.WriteU8(c.A2 + 0x5u, (byte)(c.A0));
            l_setBlend:
            c.V0 = 0x1FDu;
            p.WriteU16(c.A2 + 0x26u, (ushort)(c.V0));
            c.V0 = 0x11u;
            l_setDrawMode:
            p.WriteU16(c.A2 + 0x32u, (ushort)(c.V0));
            c.A2 = p.ReadU32(c.A2 + 0x0);
            c.A3 = c.A3 + 1u;
            c.V0 = (int)c.A3 < 3 ? 1u : 0u;
        }
        while (c.V0 != 0u);
        c.V0 = p.ReadU16(c.S1 + 0x2Cu);
        c.V0 = c.V0 + 1u;
        goto l_storeState;
        // l_renderName zeroes 0xC00 bytes at 0x8007EFE4 (A3 runs from 0xBFF down past 0). It then
        // sends two strings to BO5_BlitChar with A3 = 0xC0: first the one whose address is the
        // word at 0x80181654, then entry S4's string from the table at 0x8003C850. The halfword at
        // SP+0x28 carries across the calls and ends in +0x7E.
        l_renderName:
        c.S0 = 0u;
        c.S3 = 0x80080000u;
        c.S3 = c.S3 - 0x101Cu;
        c.V0 = c.S3;
        c.A0 = 0x80180000u;
        c.A0 = p.ReadU32(c.A0 + 0x1654u);
        c.A3 = 0xBFFu;
        p.WriteU16(c.SP + 0x28u, 0);
        while (true)
        {
            Interrupts.Poll(c, m);
            p.WriteU8(c.V0 + 0x0, (byte)(0));
            c.A3 = c.A3 - 1u;
            if ((int)c.A3 < 0)
            {
                break;
            }
            c.V0 = c.V0 + 1u;
        }
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.SP + 0x28u, 0);
        c.S2 = c.S4 << 4;
        // A zero byte ends the first string by switching A0 to the second; a zero byte when S0 is
        // already 1 ends the loop. Each BO5_BlitChar result becomes the next string address.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU8(c.A0 + 0x0);
            if (c.V0 != 0u)
            {
                c.A1 = c.SP + 0x28u;
            }
            else
            {
                c.A1 = c.SP + 0x28u;
                if (c.S0 != 0u)
                {
                    c.S0 = 1u;
                    break;
                }
                c.S0 = 1u;
                c.V0 = 0x80040000u;
                c.V0 = p.ReadU32(c.V0 - 0x37B0u);
                c.V0 = c.S2 + c.V0;
                c.A0 = p.ReadU32(c.V0 + 0x0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 0xC0u;
            c.RA = 0x801AD184u;
            SoTN_bo5.BO5_BlitChar(c, m);
            c.A0 = c.V0;
        }
        // The buffer goes to SoTN_main.LoadTPage with A1 to A3 zero and 0x100, 0x180 and 0x10 on
        // the stack. +0x7C is zeroed for the timed steps that follow, and the step advances.
        c.A0 = c.S3;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = 0x100u;
        p.WriteU32(c.SP + 0x10u, c.V0);
        c.V0 = 0x180u;
        p.WriteU32(c.SP + 0x14u, c.V0);
        c.V0 = 0x10u;
        p.WriteU32(c.SP + 0x18u, c.V0);
        c.RA = 0x801AD1B8u;
        SoTN_main.LoadTPage(c, m);
        c.V0 = p.ReadU16(c.S1 + 0x2Cu);
        p.WriteU16(c.S1 + 0x7Cu, 0);
        c.V1 = p.ReadU16(c.SP + 0x28u);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S1 + 0x7Eu, (ushort)(c.V1));
        p.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
        goto l_common;
        // l_openBox works on the two records after the one at +0x64. The first moves +0x20 and
        // +0x2C apart by 3 each, its +0xA and +0x16 down by 4 and its +0x22 and +0x2E up by 2; the
        // second does the same with +0x8 and +0x14 and steps of 2 and 4.
        l_openBox:
        c.V1 = p.ReadU32(c.S1 + 0x64u);
        c.A3 = 0u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        c.A2 = p.ReadU32(c.At + 0x6FECu);
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 == 0u)
            {
                c.A0 = p.ReadU16(c.A2 + 0x16u);
                c.A1 = p.ReadU16(c.A2 + 0x2Eu);
                c.V0 = p.ReadU16(c.A2 + 0x20u);
                c.V1 = p.ReadU16(c.A2 + 0x2Cu);
                c.A0 = c.A0 - 4u;
                c.A1 = c.A1 + 2u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                p.WriteU16(c.A2 + 0x20u, (ushort)(c.V0));
                p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V1));
            }
            else
            {
                c.A0 = p.ReadU16(c.A2 + 0x16u);
                c.A1 = p.ReadU16(c.A2 + 0x2Eu);
                c.V0 = p.ReadU16(c.A2 + 0x8u);
                c.V1 = p.ReadU16(c.A2 + 0x14u);
                c.A0 = c.A0 - 2u;
                c.A1 = c.A1 + 4u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                p.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
                p.WriteU16(c.A2 + 0x14u, (ushort)(c.V1));
            }
            p.WriteU16(c.A2 + 0x16u, (ushort)(c.A0));
            p.WriteU16(c.A2 + 0xAu, (ushort)(c.A0));
            p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.A1));
            p.WriteU16(c.A2 + 0x22u, (ushort)(c.A1));
            c.A2 = p.ReadU32(c.A2 + 0x0);
            c.A3 = c.A3 + 1u;
            c.V0 = (int)c.A3 < 2 ? 1u : 0u;
        }
        while (c.V0 != 0u);
        // Both this step and l_stretchBox go through l_advanceTimer, which counts +0x7C to 8 and
        // then zeroes it and advances the step, so each lasts eight frames.
        goto l_advanceTimer;
        // l_stretchBox, with t = +0x7C: V1 = 12*(t+1) and A0 = 120*t/7, obtained from the
        // multiply-high by 0x92492493, the add, the shift by 2 and the sign correction; T1 = 0x80
        // - V1 and T0 = 0x80 + V1. Example: t = 3 gives V1 = 48, A0 = 51, T1 = 0x50 and T0 = 0xB0.
        l_stretchBox:
        c.A3 = 0u;
        c.A2 = 0x92490000u;
        c.A1 = p.ReadU16(c.S1 + 0x7Cu);
        c.A2 = c.A2 | 0x2493u;
        c.V0 = c.A1 + 1u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        {
            var product = (long)(int)c.A0 * (int)c.A2;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        c.V0 = 0x80u;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 0x80u;
        c.V1 = p.ReadU32(c.S1 + 0x64u);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        c.A2 = p.ReadU32(c.At + 0x6FECu);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        // This covers the three records after the head. The first takes A0 + 0x68 and 0x98 - A0 at
        // +0x20 and +0x2C, T1 and T0 at +0x14 and +0x8, and vertical values from the halfword
        // tables at 0x80181668 and 0x80181658 at index 2t, plus 0xA7. The others swap these roles
        // and use 0x80181678 and 0x80181688. Each pass also lowers one colour byte pair by 0x10.
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 != 0u)
            {
                c.V0 = c.A0 + 0x68u;
            }
            else
            {
                c.V0 = c.A0 + 0x68u;
                p.WriteU16(c.A2 + 0x20u, (ushort)(c.V0));
                c.V0 = 0x98u;
                c.V0 = c.V0 - c.A0;
                p.WriteU16(c.A2 + 0x14u, (ushort)(c.T1));
                p.WriteU16(c.A2 + 0x8u, (ushort)(c.T0));
                p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V0));
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V0 = p.ReadU16(c.At + 0x1668u);
                c.V0 = c.V0 + 0xA7u;
                p.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
                p.WriteU16(c.A2 + 0xAu, (ushort)(c.V0));
                c.V0 = p.ReadU8(c.A2 + 0x2Au);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = p.ReadU16(c.At + 0x1658u);
                c.V0 = c.V0 - 0x10u;
                c.V1 = c.V1 + 0xA7u;
                p.WriteU8(c.A2 + 0x2Au, (byte)(c.V0));
                p.WriteU8(c.A2 + 0x1Eu, (byte)(c.V0));
                goto l_stretchVertical;
            }
            p.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
            c.V0 = 0x98u;
            c.V0 = c.V0 - c.A0;
            p.WriteU16(c.A2 + 0x14u, (ushort)(c.V0));
            p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.T1));
            p.WriteU16(c.A2 + 0x20u, (ushort)(c.T0));
            c.At = 0x80180000u;
            c.At = c.At + c.A1;
            c.V0 = p.ReadU16(c.At + 0x1678u);
            c.V0 = c.V0 + 0xA7u;
            p.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
            p.WriteU16(c.A2 + 0xAu, (ushort)(c.V0));
            c.V0 = p.ReadU8(c.A2 + 0x11u);
            c.At = 0x80180000u;
            c.At = c.At + c.A1;
            c.V1 = p.ReadU16(c.At + 0x1688u);
            c.V0 = c.V0 - 0x10u;
            c.V1 = c.V1 + 0xA7u;
            p.WriteU8(c.A2 + 0x11u, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x5u, (byte)(c.V0));
            l_stretchVertical:
            p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V1));
            p.WriteU16(c.A2 + 0x22u, (ushort)(c.V1));
            c.A2 = p.ReadU32(c.A2 + 0x0);
            c.A3 = c.A3 + 1u;
            c.V0 = (int)c.A3 < 3 ? 1u : 0u;
        }
        while (c.V0 != 0u);
        // Shared timer: +0x7C rises by 1 and, on reaching 8, is zeroed as the step advances.
        l_advanceTimer:
        c.V0 = p.ReadU16(c.S1 + 0x7Cu);
        c.V1 = 8u;
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S1 + 0x7Cu, (ushort)(c.V0));
        c.V0 = c.V0 & 0xFFFFu;
        if (c.V0 != c.V1)
        {
            goto l_common;
        }
        c.V0 = p.ReadU16(c.S1 + 0x2Cu);
        p.WriteU16(c.S1 + 0x7Cu, 0);
        c.V0 = c.V0 + 1u;
        l_storeState:
        p.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
        goto l_common;
        // l_showName shows the head record (0 at +0x32), puts 0x80 minus +0x7E at +0x8, and counts
        // +0x7C. Past 0x60 the entity is destroyed; since l_advanceTimer left +0x7C at 0, that
        // happens on the 97th frame of this step.
        l_showName:
        c.V1 = p.ReadU32(c.S1 + 0x64u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.A2 = c.V0 + c.V1;
        c.V1 = p.ReadU16(c.S1 + 0x7Eu);
        c.V0 = 0x80u;
        p.WriteU16(c.A2 + 0x32u, 0);
        c.V0 = c.V0 - c.V1;
        p.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S1 + 0x7Cu);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S1 + 0x7Cu, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S1 + 0x7Cu);
        c.V0 = c.V0 < 0x61u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            goto l_common;
        }
        l_destroy:
        c.A0 = c.S1;
        c.RA = 0x801AD464u;
        SoTN_bo5.DestroyEntity_bo5(c, m);
        goto l_return;
        // l_spawnSparkle turns the record found by l_common into a 12-by-12 figure around the
        // entity: +0x82 & 7 indexes halfwords at 0x80181698 and 0x801816A8 that are added to +0x2
        // and +0x6, with corners 6 either side. Colour bytes become 0x80, +0x13 = 0 and +0x32 =
        // 0x37. Example: +0x2 = 100 with table value 4 gives 98 and 110.
        l_spawnSparkle:
        Interrupts.Poll(c, m);
        c.V0 = 0x1Au;
        p.WriteU16(c.A2 + 0x1Au, (ushort)(c.V0));
        c.V0 = 0x1B1u;
        p.WriteU16(c.A2 + 0xEu, (ushort)(c.V0));
        c.V0 = 0x10u;
        p.WriteU8(c.A2 + 0x30u, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x18u, (byte)(c.V0));
        c.V0 = 0x50u;
        p.WriteU8(c.A2 + 0x19u, (byte)(c.V0));
        p.WriteU8(c.A2 + 0xDu, (byte)(c.V0));
        c.V0 = 0x60u;
        p.WriteU8(c.A2 + 0x24u, (byte)(0));
        p.WriteU8(c.A2 + 0xCu, (byte)(0));
        p.WriteU8(c.A2 + 0x31u, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x25u, (byte)(c.V0));
        c.V1 = p.ReadU16(c.S1 + 0x82u);
        c.S0 = p.ReadU16(c.S1 + 0x2u);
        c.V1 = c.V1 & 7u;
        c.V1 = c.V1 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V0 = p.ReadU16(c.At + 0x1698u);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6u;
        c.V0 = c.V0 + 6u;
        p.WriteU16(c.A2 + 0x20u, (ushort)(c.A0));
        p.WriteU16(c.A2 + 0x8u, (ushort)(c.A0));
        p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V0));
        p.WriteU16(c.A2 + 0x14u, (ushort)(c.V0));
        c.S0 = p.ReadU16(c.S1 + 0x6u);
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V1 = p.ReadU16(c.At + 0x16A8u);
        c.V0 = 0x80u;
        p.WriteU8(c.A2 + 0x28u, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x1Cu, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x10u, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x4u, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x29u, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x1Du, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x11u, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x5u, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x2Au, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x1Eu, (byte)(c.V0));
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6u;
        c.V1 = c.V1 + 6u;
        p.WriteU16(c.A2 + 0x16u, (ushort)(c.A0));
        p.WriteU16(c.A2 + 0xAu, (ushort)(c.A0));
        p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V1));
        p.WriteU16(c.A2 + 0x22u, (ushort)(c.V1));
        p.WriteU8(c.A2 + 0x12u, (byte)(c.V0));
        p.WriteU8(c.A2 + 0x6u, (byte)(c.V0));
        c.V0 = 0x7Fu;
        p.WriteU16(c.A2 + 0x26u, (ushort)(c.V0));
        c.V0 = 0x37u;
        p.WriteU8(c.A2 + 0x13u, 0);
        p.WriteU16(c.A2 + 0x32u, (ushort)(c.V0));
        goto l_resetSparkleTimer;
        // l_common: in steps 0 and 1 the entity blinks through BO5_BlinkItem with the halfword at
        // 0x8003C998, and a sparkle is started every fifth frame. +0x80 counts down from 4, and at
        // 0 up to four records from the fourth on are searched for 8 at +0x32. Steps 2 and later
        // only age sparkles that already exist.
        l_common:
        c.V0 = p.ReadU16(c.S1 + 0x2Cu);
        c.V0 = c.V0 < 2u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            goto l_animateSparkles;
        }
        c.A1 = 0x80040000u;
        c.A1 = p.ReadU16(c.A1 - 0x3668u);
        c.A0 = c.S1;
        c.RA = 0x801AD580u;
        SoTN_bo5.BO5_BlinkItem(c, m);
        c.V0 = p.ReadU32(c.S1 + 0x64u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FECu;
        c.A2 = c.V1 + c.V0;
        // Three link reads from the record at +0x64 pass over the first three records, leaving A2
        // on the fourth, where the sparkle records begin.
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = p.ReadU32(c.A2 + 0x0);
            c.A3 = c.A3 - 1u;
        }
        while ((int)c.A3 >= 0);
        // Found or not, l_resetSparkleTimer sets +0x80 to 4 and moves +0x82 on by 1, so each
        // search uses the next of the eight offsets.
        c.V0 = p.ReadU16(c.S1 + 0x80u);
        if (c.V0 != 0u)
        {
            c.A3 = 0u;
            goto l_decSparkleTimer;
        }
        c.A3 = 0u;
        c.V1 = 8u;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU16(c.A2 + 0x32u);
            if (c.V0 == c.V1)
            {
                c.A3 = c.A3 + 1u;
                goto l_spawnSparkle;
            }
            c.A3 = c.A3 + 1u;
            c.A2 = p.ReadU32(c.A2 + 0x0);
            c.V0 = (int)c.A3 < 4 ? 1u : 0u;
        }
        while (c.V0 != 0u);
        l_resetSparkleTimer:
        c.V0 = p.ReadU16(c.S1 + 0x82u);
        c.V1 = 4u;
        p.WriteU16(c.S1 + 0x80u, (ushort)(c.V1));
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
        goto l_animateSparkles;
        l_decSparkleTimer:
        c.V0 = p.ReadU16(c.S1 + 0x80u);
        c.V0 = c.V0 - 1u;
        p.WriteU16(c.S1 + 0x80u, (ushort)(c.V0));
        l_animateSparkles:
        c.V0 = p.ReadU32(c.S1 + 0x64u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FECu;
        c.A2 = c.V1 + c.V0;
        // Every record from the fourth on whose +0x32 is not 8 ages by one frame, and +0x13 counts
        // those frames.
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = p.ReadU32(c.A2 + 0x0);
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
                c.V0 = p.ReadU16(c.A2 + 0x32u);
                if (c.V0 != c.A3)
                {
                    // On three frames out of four (+0x13 & 3 nonzero), the vertical halfwords
                    // +0x16 and +0x2E move down by 1, and the old values go to +0xA and +0x22. On
                    // the fourth, +0x22 and +0x2E drop by 2 and the horizontal pairs close in by
                    // 1.
                    c.V0 = p.ReadU8(c.A2 + 0x13u);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 != 0u)
                    {
                        c.V1 = p.ReadU16(c.A2 + 0x16u);
                        c.A0 = p.ReadU16(c.A2 + 0x2Eu);
                        c.V0 = c.V1 - 1u;
                        p.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
                        c.V0 = c.A0 - 1u;
                        p.WriteU16(c.A2 + 0xAu, (ushort)(c.V1));
                        p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V0));
                        p.WriteU16(c.A2 + 0x22u, (ushort)(c.A0));
                    }
                    else
                    {
                        c.V0 = p.ReadU16(c.A2 + 0x2Eu);
                        c.V1 = p.ReadU16(c.A2 + 0x20u);
                        c.A0 = p.ReadU16(c.A2 + 0x2Cu);
                        c.V0 = c.V0 - 2u;
                        p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V0));
                        p.WriteU16(c.A2 + 0x22u, (ushort)(c.V0));
                        c.V0 = c.V1 + 1u;
                        p.WriteU16(c.A2 + 0x20u, (ushort)(c.V0));
                        c.V0 = c.A0 - 1u;
                        p.WriteU16(c.A2 + 0x8u, (ushort)(c.V1));
                        p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V0));
                        p.WriteU16(c.A2 + 0x14u, (ushort)(c.A0));
                    }
                    c.V1 = p.ReadU8(c.A2 + 0x28u);
                    c.A0 = p.ReadU8(c.A2 + 0x29u);
                    c.V0 = p.ReadU8(c.A2 + 0x13u);
                    c.V1 = c.V1 - 6u;
                    c.V0 = c.V0 + 1u;
                    p.WriteU8(c.A2 + 0x13u, (byte)(c.V0));
                    c.V0 = p.ReadU8(c.A2 + 0x2Au);
                    c.A1 = p.ReadU8(c.A2 + 0x13u);
                    c.A0 = c.A0 - 6u;
                    p.WriteU8(c.A2 + 0x28u, (byte)(c.V1));
                    p.WriteU8(c.A2 + 0x1Cu, (byte)(c.V1));
                    p.WriteU8(c.A2 + 0x10u, (byte)(c.V1));
                    p.WriteU8(c.A2 + 0x4u, (byte)(c.V1));
                    p.WriteU8(c.A2 + 0x29u, (byte)(c.A0));
                    p.WriteU8(c.A2 + 0x1Du, (byte)(c.A0));
                    p.WriteU8(c.A2 + 0x11u, (byte)(c.A0));
                    p.WriteU8(c.A2 + 0x5u, (byte)(c.A0));
                    c.V0 = c.V0 - 6u;
                    // All colour bytes fall by 6 per frame. When +0x13 reaches 0x11 the record
                    // gets 8 at +0x32 and becomes free again; from 0x80 this leaves 0x80 - 17*6 =
                    // 26.
                    c.A1 = c.A1 < 0x11u ? 1u : 0u;
                    p.WriteU8(c.A2 + 0x2Au, (byte)(c.V0));
                    p.WriteU8(c.A2 + 0x1Eu, (byte)(c.V0));
                    p.WriteU8(c.A2 + 0x12u, (byte)(c.V0));
                    if (c.A1 != 0u)
                    {
                        p.WriteU8(c.A2 + 0x6u, (byte)(c.V0));
                    }
                    else
                    {
                        p.WriteU8(c.A2 + 0x6u, (byte)(c.V0));
                        p.WriteU16(c.A2 + 0x32u, (ushort)(c.A3));
                    }
                }
                c.A2 = p.ReadU32(c.A2 + 0x0);
            }
            while (c.A2 != 0u);
        }
        // Restores S0 to S5 and RA and pops the 80-byte frame.
        l_return:
        c.RA = p.ReadU32(c.SP + 0x48u);
        c.S5 = p.ReadU32(c.SP + 0x44u);
        c.S4 = p.ReadU32(c.SP + 0x40u);
        c.S3 = p.ReadU32(c.SP + 0x3Cu);
        c.S2 = p.ReadU32(c.SP + 0x38u);
        c.S1 = p.ReadU32(c.SP + 0x34u);
        c.S0 = p.ReadU32(c.SP + 0x30u);
        c.SP = c.SP + 0x50u;
        return;
        // l_textInit and the labels after it are the message-box steps, also reached from
        // BO5_EntityMessageBox_Body. Here they take S0 as the entity and leave through
        // l_returnAlt.
        l_textInit:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x460u;
        c.RA = 0x801AD8DCu;
        SoTN_bo5.BO5_InitializeEntity(c, m);
        c.V1 = 0x00010000u;
        c.V0 = p.ReadU32(c.S0 + 0x34u);
        c.A0 = p.ReadU16(c.S0 + 0x30u);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x08000000u;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0u)
        {
            p.WriteU32(c.S0 + 0x34u, c.V0);
        }
        else
        {
            p.WriteU32(c.S0 + 0x34u, c.V0);
            c.V0 = 0x60u;
            p.WriteU16(c.S0 + 0x30u, (ushort)(c.V0));
        }
        c.A0 = 4u;
        c.V0 = 0x80040000u;
        c.V0 = p.ReadU32(c.V0 - 0x3848u);
        c.A1 = 3u;
        c.RA = 0x801AD91Cu;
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
            p.WriteU16(c.S0 + 0x2Cu, 0);
            goto l_returnAlt;
        }
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.A1 = c.V0 + c.V1;
        c.V0 = p.ReadU32(c.S0 + 0x34u);
        c.V1 = 0x00800000u;
        p.WriteU32(c.S0 + 0x64u, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0u)
        {
            p.WriteU32(c.S0 + 0x34u, c.V0);
        }
        else
        {
            p.WriteU32(c.S0 + 0x34u, c.V0);
            c.V0 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                p.WriteU16(c.A1 + 0x32u, (ushort)(c.V0));
                c.A1 = p.ReadU32(c.A1 + 0x0);
            }
            while (c.A1 != 0u);
        }
        // The text pointer at +0x7C supplies two header bytes, the first going to +0x80 and the
        // second to +0x82, and the pointer moves past them.
        c.A0 = p.ReadU32(c.S0 + 0x7Cu);
        c.V0 = p.ReadU8(c.A0 + 0x0);
        p.WriteU16(c.S0 + 0x80u, (ushort)(c.V0));
        c.V0 = p.ReadU32(c.S0 + 0x7Cu);
        c.V1 = p.ReadU8(c.A0 + 0x1u);
        c.V0 = c.V0 + 2u;
        p.WriteU32(c.S0 + 0x7Cu, c.V0);
        p.WriteU16(c.S0 + 0x82u, (ushort)(c.V1));
        goto l_returnAlt;
        // l_textBox lays out the box as L_Frame in BO5_EntityMessageBox_Body does, with +0x80 and
        // +0x82 in place of +128 and +130, and then advances the step.
        l_textBox:
        c.A0 = c.SP + 0x20u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 0x180u;
        p.WriteU16(c.SP + 0x22u, (ushort)(c.V0));
        c.V0 = 0x40u;
        p.WriteU16(c.SP + 0x20u, 0);
        p.WriteU16(c.SP + 0x24u, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S0 + 0x82u);
        c.A3 = 0u;
        p.WriteU16(c.SP + 0x26u, (ushort)(c.V0));
        c.RA = 0x801AD9E0u;
        DialogueGlyphs.Clear(c, p);
        c.V1 = p.ReadU32(c.S0 + 0x64u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0u)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            c.A0 = 0x80u;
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
                    p.WriteU8(c.A1 + 0x7u, (byte)(c.V0));
                    c.V0 = 0x10u;
                    p.WriteU16(c.A1 + 0x1Au, (ushort)(c.V0));
                    c.V0 = p.ReadU16(c.S0 + 0x80u);
                    c.V1 = p.ReadU16(c.S0 + 0x2u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    p.WriteU16(c.A1 + 0x8u, (ushort)(c.V1));
                    c.V0 = p.ReadU16(c.S0 + 0x82u);
                    c.V1 = p.ReadU16(c.S0 + 0x6u);
                    p.WriteU8(c.A1 + 0xCu, (byte)(0));
                    p.WriteU8(c.A1 + 0xDu, (byte)(c.A0));
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    p.WriteU16(c.A1 + 0xAu, (ushort)(c.V1));
                    c.V0 = p.ReadU8(c.S0 + 0x80u);
                    p.WriteU8(c.A1 + 0x18u, (byte)(c.V0));
                    c.V1 = p.ReadU8(c.S0 + 0x82u);
                    c.V0 = 0x1A1u;
                    p.WriteU16(c.A1 + 0xEu, (ushort)(c.V0));
                    c.V0 = 0x1FDu;
                    p.WriteU16(c.A1 + 0x26u, (ushort)(c.V0));
                    c.V0 = 8u;
                    p.WriteU16(c.A1 + 0x32u, (ushort)(c.V0));
                    p.WriteU8(c.A1 + 0x19u, (byte)(c.V1));
                    goto l_nextBoxPrim;
                }
                p.WriteU8(c.A1 + 0x7u, (byte)(c.V0));
                c.V1 = p.ReadU16(c.S0 + 0x80u);
                c.V0 = p.ReadU16(c.S0 + 0x2u);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4u;
                p.WriteU16(c.A1 + 0x20u, (ushort)(c.V0));
                p.WriteU16(c.A1 + 0x8u, (ushort)(c.V0));
                c.V1 = p.ReadU16(c.S0 + 0x80u);
                c.V0 = p.ReadU16(c.S0 + 0x2u);
                p.WriteU8(c.A1 + 0x28u, (byte)(0));
                p.WriteU8(c.A1 + 0x1Cu, (byte)(0));
                p.WriteU8(c.A1 + 0x10u, (byte)(0));
                p.WriteU8(c.A1 + 0x4u, (byte)(0));
                p.WriteU8(c.A1 + 0x29u, (byte)(0));
                p.WriteU8(c.A1 + 0x1Du, (byte)(0));
                p.WriteU8(c.A1 + 0x11u, (byte)(0));
                p.WriteU8(c.A1 + 0x5u, (byte)(0));
                p.WriteU8(c.A1 + 0x2Au, (byte)(0));
                p.WriteU8(c.A1 + 0x1Eu, (byte)(0));
                p.WriteU8(c.A1 + 0x12u, (byte)(0));
                p.WriteU8(c.A1 + 0x6u, (byte)(0));
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4u;
                p.WriteU16(c.A1 + 0x2Cu, (ushort)(c.V0));
                p.WriteU16(c.A1 + 0x14u, (ushort)(c.V0));
                c.V0 = 1u;
                if (c.A2 == c.V0)
                {
                    c.V1 = p.ReadU16(c.S0 + 0x82u);
                    c.V0 = p.ReadU16(c.S0 + 0x6u);
                    p.WriteU8(c.A1 + 0x2Au, (byte)(c.A0));
                    p.WriteU8(c.A1 + 0x1Eu, (byte)(c.A0));
                    p.WriteU8(c.A1 + 0x12u, (byte)(c.A0));
                    p.WriteU8(c.A1 + 0x6u, (byte)(c.A0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                }
                else
                {
                    c.V1 = p.ReadU16(c.S0 + 0x82u);
                    c.V0 = p.ReadU16(c.S0 + 0x6u);
                    p.WriteU8(c.A1 + 0x29u, (byte)(c.A0));
                    p.WriteU8(c.A1 + 0x1Du, (byte)(c.A0));
                    p.WriteU8(c.A1 + 0x11u, (byte)(c.A0));
                    p.WriteU8(c.A1 + 0x5u, (byte)(c.A0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                }
                p.WriteU16(c.A1 + 0x2Eu, (ushort)(c.V0));
                p.WriteU16(c.A1 + 0x22u, (ushort)(c.V0));
                p.WriteU16(c.A1 + 0x16u, (ushort)(c.V0));
                p.WriteU16(c.A1 + 0xAu, (ushort)(c.V0));
                c.V0 = 0x1FCu;
                p.WriteU16(c.A1 + 0x26u, (ushort)(c.V0));
                c.V0 = 0x11u;
                p.WriteU16(c.A1 + 0x32u, (ushort)(c.V0));
                l_nextBoxPrim:
                c.A1 = p.ReadU32(c.A1 + 0x0);
                if (c.A1 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        c.V0 = p.ReadU16(c.S0 + 0x2Cu);
        c.V0 = c.V0 + 1u;
        goto l_storeStateAlt;
        // l_textRender zeroes (+0x80 >> 1) * +0x82 bytes at 0x8007EFE4 and then blits the text:
        // byte 1 restarts the pen on the row +0x80*8 bytes in, and byte 0 ends the text.
        l_textRender:
        c.V0 = p.ReadU16(c.S0 + 0x80u);
        c.V1 = p.ReadU16(c.S0 + 0x82u);
        c.V0 = c.V0 >> 1;
        {
            var product =
                (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        c.S2 = 0x80080000u;
        c.S2 = c.S2 - 0x101Cu;
        c.S1 = c.S2;
        c.A0 = p.ReadU32(c.S0 + 0x7Cu);
        c.A2 = 0u;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
            p.WriteU16(c.SP + 0x28u, 0);
        }
        else
        {
            p.WriteU16(c.SP + 0x28u, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                p.WriteU8(c.S1 + 0x0, (byte)(0));
                c.V0 = p.ReadU16(c.S0 + 0x80u);
                c.V1 = p.ReadU16(c.S0 + 0x82u);
                c.V0 = c.V0 >> 1;
                {
                    var product = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                }
                c.A2 = c.A2 + 1u;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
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
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU8(c.A0 + 0x0);
            if (c.V0 == 0u)
            {
                c.A1 = 0u;
                break;
            }
            c.A1 = 0u;
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 0x28u;
            }
            else
            {
                c.A1 = c.SP + 0x28u;
                c.V0 = p.ReadU16(c.S0 + 0x80u);
                c.A0 = c.A0 + 1u;
                p.WriteU16(c.SP + 0x28u, (ushort)(0));
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = p.ReadU16(c.S0 + 0x80u);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801ADC2Cu;
            SoTN_bo5.BO5_BlitChar(c, m);
            c.A0 = c.V0;
        }
        c.A0 = c.S2;
        c.V0 = 0x180u;
        p.WriteU32(c.SP + 0x10u, c.V0);
        c.V0 = p.ReadU16(c.S0 + 0x80u);
        c.A2 = 0u;
        p.WriteU32(c.SP + 0x14u, c.V0);
        c.V0 = p.ReadU16(c.S0 + 0x82u);
        c.A3 = 0u;
        p.WriteU32(c.SP + 0x18u, c.V0);
        c.RA = 0x801ADC5Cu;
        SoTN_main.LoadTPage(c, m);
        goto l_resetTextTimer;
        // l_textReveal moves the box records apart vertically by ((+0x82 + 8) * t) / 8 over eight
        // frames, counted in +0x86, while their colour bytes fall by 0x10 per frame.
        l_textReveal:
        c.V0 = p.ReadU16(c.S0 + 0x86u);
        c.V1 = p.ReadU32(c.S0 + 0x64u);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S0 + 0x86u, (ushort)(c.V0));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        c.A1 = p.ReadU32(c.At + 0x6FECu);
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
                    c.V0 = p.ReadU16(c.S0 + 0x82u);
                    c.V1 = p.ReadU16(c.S0 + 0x86u);
                    c.V0 = c.V0 + 8u;
                    {
                        var product = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                    }
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = p.ReadU16(c.A1 + 0xAu);
                    c.A0 = p.ReadU8(c.A1 + 0x12u);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 0x10u;
                    p.WriteU16(c.A1 + 0x2Eu, (ushort)(c.V1));
                    p.WriteU16(c.A1 + 0x22u, (ushort)(c.V1));
                    p.WriteU8(c.A1 + 0x12u, (byte)(c.A0));
                    p.WriteU8(c.A1 + 0x6u, (byte)(c.A0));
                }
                else
                {
                    c.V0 = p.ReadU16(c.S0 + 0x82u);
                    c.V1 = p.ReadU16(c.S0 + 0x86u);
                    c.V0 = c.V0 + 8u;
                    {
                        var product = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                    }
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = p.ReadU16(c.A1 + 0x22u);
                    c.A0 = p.ReadU8(c.A1 + 0x29u);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 0x10u;
                    p.WriteU16(c.A1 + 0x16u, (ushort)(c.V1));
                    p.WriteU16(c.A1 + 0xAu, (ushort)(c.V1));
                    p.WriteU8(c.A1 + 0x29u, (byte)(c.A0));
                    p.WriteU8(c.A1 + 0x1Du, (byte)(c.A0));
                }
                c.A1 = p.ReadU32(c.A1 + 0x0);
                if (c.A1 == 0u)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        c.V1 = p.ReadU16(c.S0 + 0x86u);
        c.V0 = 8u;
        if (c.V1 != c.V0)
        {
            goto l_returnAlt;
        }
        l_resetTextTimer:
        c.V0 = p.ReadU16(c.S0 + 0x2Cu);
        p.WriteU16(c.S0 + 0x86u, 0);
        c.V0 = c.V0 + 1u;
        l_storeStateAlt:
        p.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
        goto l_returnAlt;
        // l_textHold clears +0x32 of the head record and destroys the entity once +0x86 exceeds
        // +0x30.
        l_textHold:
        c.V1 = p.ReadU32(c.S0 + 0x64u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        p.WriteU16(c.At + 0x701Eu, (ushort)(0));
        c.V0 = p.ReadU16(c.S0 + 0x86u);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S0 + 0x86u, (ushort)(c.V0));
        c.V1 = p.ReadU16(c.S0 + 0x86u);
        c.V0 = p.ReadU16(c.S0 + 0x30u);
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.A0 = c.S0;
            c.RA = 0x801ADDC0u;
            SoTN_bo5.DestroyEntity_bo5(c, m);
        }
        l_returnAlt:
        c.RA = p.ReadU32(c.SP + 0x48u);
        c.S3 = p.ReadU32(c.SP + 0x44u);
        c.S2 = p.ReadU32(c.SP + 0x40u);
        c.S1 = p.ReadU32(c.SP + 0x3Cu);
        c.S0 = p.ReadU32(c.SP + 0x38u);
        c.SP = c.SP + 0x50u;
    }

    /// <summary>The script-aware copy of SoTN_bo5.BO5_EntityMessageBox_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool BO5_EntityMessageBox(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo5", m, false))
        {
            return true;
        }

        BO5_EntityMessageBox_Body(c, m);
        return false;
    }

    /// <summary>
    /// Entity update for the message box in A0, kept in S0, stepped by +44 through five entries of
    /// the table at 0x8019FA40. L_Init requests records and reads two header bytes from the text at
    /// +124, L_Frame lays out the records, L_Text draws the text into a buffer and loads it, L_Open
    /// opens the box over eight frames, and L_Close waits +48 frames and then destroys the entity.
    /// Steps of 5 or more only restore the frame.
    /// </summary>
    private static void BO5_EntityMessageBox_Body(CpuContext c, IMemory m)
    {
        var p = new ScriptMemory(m, "bo5", 0x801B553Cu, true);
        // 80-byte frame: S0 at +56, S1 at +60, S2 at +64, S3 at +68 and RA at +72; every step ends
        // at L_Restore.
        c.SP = c.SP - 80u;
        p.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 72u, c.RA);
        p.WriteU32(c.SP + 68u, c.S3);
        p.WriteU32(c.SP + 64u, c.S2);
        p.WriteU32(c.SP + 60u, c.S1);
        c.V1 = p.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            // 2149187584 is 0x801A0000, and minus 1472 gives the table at 0x8019FA40. An unmatched
            // entry goes to Dispatcher.Call and returns without running L_Restore.
            c.V0 = p.ReadU32(c.At - 1472u);
            uint bo5_switch_v0_722 = c.V0;
            if (bo5_switch_v0_722 <= 0x801AD9B0u)
            {
                if (bo5_switch_v0_722 == 0x801AD8CCu) goto L_Init;
                if (bo5_switch_v0_722 == 0x801AD9B0u) goto L_Frame;
            }
            else
            {
                if (bo5_switch_v0_722 == 0x801ADB8Cu) goto L_Text;
                if (bo5_switch_v0_722 == 0x801ADC64u) goto L_Open;
                if (bo5_switch_v0_722 == 0x801ADD68u) goto L_Close;
            }
            Dispatcher.Call(c, m, c.V0);
            return;

        // L_Init initializes the entity from 0x80180460, sets 0x10000 in the flags at +52, toggles
        // 0x08000000 (EntityFlags.PosCameraLocked), and gives +48 the default 96 when it is 0.
        L_Init:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1120u;
            c.RA = 0x801AD8DCu;
            SoTN_bo5.BO5_InitializeEntity(c, m);
            c.V1 = 65536u;
            c.V0 = p.ReadU32(c.S0 + 52u);
            c.A0 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u)
            {
                p.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                p.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                p.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Records are requested from the routine at 0x8003C7B8 with A0 = 4 and A1 = 3. A
            // result of -1 resets the step to 0, so the request runs again on the next frame.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 0x801AD91Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                p.WriteU16(c.S0 + 44u, (ushort)0);
                goto L_Restore;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            // +100 keeps the record index, the flags gain 0x800000, and every chained record gets
            // 8 at +50.
            p.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u)
            {
                p.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                p.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = p.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // Two header bytes at the text pointer +124 go to +128 and +130, and the pointer moves
            // past them to the text itself. Example: the header 40 10 gives +128 = 64 and +130 =
            // 16.
            c.A0 = p.ReadU32(c.S0 + 124u);
            c.V0 = p.ReadU8(c.A0);
            p.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = p.ReadU32(c.S0 + 124u);
            c.V1 = p.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            p.WriteU32(c.S0 + 124u, c.V0);
            p.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L_Restore;

        // L_Frame passes the halfwords 0, 384, 64 and +130 at SP+32 to DialogueGlyphs.Clear. Then
        // the first record becomes a cell of +128 by +130 whose corner is at the entity's +2 and
        // +6 minus half of each size, so the cell is centred on them.
        L_Frame:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            p.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            p.WriteU16(c.SP + 32u, (ushort)0);
            p.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            p.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 0x801AD9E0u;
            DialogueGlyphs.Clear(c, p);
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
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
                    if (c.A2 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        p.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 16u;
                        p.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        // Example: +2 = 128 and +128 = 64 put +8 at 96; +6 = 112 and +130 = 16 put
                        // +10 at 104.
                        c.V0 = p.ReadU16(c.S0 + 128u);
                        c.V1 = p.ReadU16(c.S0 + 2u);
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V1 = c.V1 - c.V0;
                        p.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        c.V1 = p.ReadU16(c.S0 + 6u);
                        p.WriteU8(c.A1 + 12u, (byte)0);
                        p.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V1 = c.V1 - c.V0;
                        p.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        c.V0 = p.ReadU8(c.S0 + 128u);
                        p.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = p.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        p.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 509u;
                        p.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        p.WriteU8(c.A1 + 25u, (byte)c.V1);
                        goto L_NextPrim;
                    }
                    // Every later record runs horizontally from +2 - +128/2 - 4 to +2 + +128/2 +
                    // 4, with all colour bytes zeroed first; with the example above that is 92 to
                    // 164.
                    p.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V1 = p.ReadU16(c.S0 + 128u);
                    c.V0 = p.ReadU16(c.S0 + 2u);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    p.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    p.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V1 = p.ReadU16(c.S0 + 128u);
                    c.V0 = p.ReadU16(c.S0 + 2u);
                    p.WriteU8(c.A1 + 40u, (byte)0);
                    p.WriteU8(c.A1 + 28u, (byte)0);
                    p.WriteU8(c.A1 + 16u, (byte)0);
                    p.WriteU8(c.A1 + 4u, (byte)0);
                    p.WriteU8(c.A1 + 41u, (byte)0);
                    p.WriteU8(c.A1 + 29u, (byte)0);
                    p.WriteU8(c.A1 + 17u, (byte)0);
                    p.WriteU8(c.A1 + 5u, (byte)0);
                    p.WriteU8(c.A1 + 42u, (byte)0);
                    p.WriteU8(c.A1 + 30u, (byte)0);
                    p.WriteU8(c.A1 + 18u, (byte)0);
                    p.WriteU8(c.A1 + 6u, (byte)0);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    p.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    p.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    // The second record sits at +6 - +130/2 - 4 and has colour 128 on bytes +6,
                    // +18, +30 and +42. Later records sit at +6 + +130/2 + 4 and have colour on
                    // +5, +17, +29 and +41. All four vertical halfwords take one value, so each
                    // starts flat: 100 and 124 in the example.
                    c.V0 = 1u;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = p.ReadU16(c.S0 + 130u);
                        c.V0 = p.ReadU16(c.S0 + 6u);
                        p.WriteU8(c.A1 + 42u, (byte)c.A0);
                        p.WriteU8(c.A1 + 30u, (byte)c.A0);
                        p.WriteU8(c.A1 + 18u, (byte)c.A0);
                        p.WriteU8(c.A1 + 6u, (byte)c.A0);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = p.ReadU16(c.S0 + 130u);
                        c.V0 = p.ReadU16(c.S0 + 6u);
                        p.WriteU8(c.A1 + 41u, (byte)c.A0);
                        p.WriteU8(c.A1 + 29u, (byte)c.A0);
                        p.WriteU8(c.A1 + 17u, (byte)c.A0);
                        p.WriteU8(c.A1 + 5u, (byte)c.A0);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    p.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    p.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    p.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    p.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = 508u;
                    p.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 17u;
                    p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                L_NextPrim:
                    c.A1 = p.ReadU32(c.A1);
                    if (c.A1 == 0u) break;
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V0 = p.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_StoreStep;

        // L_Text zeroes (+128 >> 1) * +130 bytes of the buffer at 0x8007EFE4, recomputing the
        // product on every pass; 64 and 16 give 512 bytes.
        L_Text:
            c.V0 = p.ReadU16(c.S0 + 128u);
            c.V1 = p.ReadU16(c.S0 + 130u);
            c.V0 = (uint)((int)c.V0 >> 1);
            long byteCount = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)byteCount;
            c.HI = (uint)(byteCount >> 32);
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = p.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                p.WriteU16(c.SP + 40u, (ushort)0);
            }
            else
            {
                p.WriteU16(c.SP + 40u, (ushort)0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    p.WriteU8(c.S1, (byte)0);
                    c.V0 = p.ReadU16(c.S0 + 128u);
                    c.V1 = p.ReadU16(c.S0 + 130u);
                    c.V0 = (uint)((int)c.V0 >> 1);
                    long byteLimit = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)byteLimit;
                    c.HI = (uint)(byteLimit >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (((int)c.A2 < (int)c.V0) ? 1u : 0u);
                    if (c.V0 == 0u) break;
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            // Text bytes: 0 ends the text. 1 resets the pen halfword at SP+40 and points the
            // destination at the buffer plus +128*8, which at +128/2 bytes per row is 16 rows
            // down; every byte 1 picks that same offset. Any other byte goes to BO5_BlitChar with
            // the destination in A2 and +128/2 in A3, and the value it returns is the next text
            // address.
            c.S3 = 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A0);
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
                    c.V0 = p.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    p.WriteU16(c.SP + 40u, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = p.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = (uint)((int)c.A3 >> 1);
                c.RA = 0x801ADC2Cu;
                SoTN_bo5.BO5_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // The buffer is loaded through SoTN_main.LoadTPage with A1 to A3 zero and 384, +128
            // and +130 on the stack, then L_NextStep advances.
            c.A0 = c.S2;
            c.V0 = 384u;
            p.WriteU32(c.SP + 16u, c.V0);
            c.V0 = p.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            p.WriteU32(c.SP + 20u, c.V0);
            c.V0 = p.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            p.WriteU32(c.SP + 24u, c.V0);
            c.RA = 0x801ADC5Cu;
            SoTN_main.LoadTPage(c, m);
            goto L_NextStep;

        // L_Open counts frames in +134. The record after the head moves +34 and +46 to +10 plus
        // ((+130 + 8) * t) / 8, and later records move +10 and +22 to +34 minus the same amount,
        // while their colour bytes fall by 16 per frame. Example: +130 = 16 opens by 3t, reaching
        // 24 at t = 8, and the colour 128 reaches 0.
        L_Open:
            c.V0 = p.ReadU16(c.S0 + 134u);
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A1 = p.ReadU32(c.At + 28652u);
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
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        c.V1 = p.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long product = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = c.LO;
                        // The division rounds toward zero: a negative product gets 7 added before
                        // the arithmetic shift by 3.
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = p.ReadU16(c.A1 + 10u);
                        c.A0 = p.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        p.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        p.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        p.WriteU8(c.A1 + 18u, (byte)c.A0);
                        p.WriteU8(c.A1 + 6u, (byte)c.A0);
                    }
                    else
                    {
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        c.V1 = p.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long product = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = p.ReadU16(c.A1 + 34u);
                        c.A0 = p.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        p.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        p.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        p.WriteU8(c.A1 + 41u, (byte)c.A0);
                        p.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }
                    c.A1 = p.ReadU32(c.A1);
                    if (c.A1 == 0u) break;
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V1 = p.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0) goto L_Restore;
        // Shared by L_Text and L_Open: +134 is zeroed so the next timed step counts from 0, and
        // the step advances by 1.
        L_NextStep:
            c.V0 = p.ReadU16(c.S0 + 44u);
            p.WriteU16(c.S0 + 134u, (ushort)0);
            c.V0 = c.V0 + 1u;
        L_StoreStep:
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_Restore;

        // L_Close clears +50 of the head record (0x80086FEC + 0x32 = 0x8008701E, offset by 52 per
        // index) and counts +134. Once +134 exceeds +48 the entity is destroyed; with the default
        // 96 that is the 97th frame of this step.
        L_Close:
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            p.WriteU16(c.At + 28702u, (ushort)0);
            c.V0 = p.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = p.ReadU16(c.S0 + 134u);
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801ADDC0u;
                SoTN_bo5.DestroyEntity_bo5(c, m);
            }
        }
    // Common exit of every matched step and of steps of 5 or more: the five saved registers are
    // restored and the 80-byte frame is popped.
    L_Restore:
        c.RA = p.ReadU32(c.SP + 72u);
        c.S3 = p.ReadU32(c.SP + 68u);
        c.S2 = p.ReadU32(c.SP + 64u);
        c.S1 = p.ReadU32(c.SP + 60u);
        c.S0 = p.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }
}
