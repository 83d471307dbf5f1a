/*
 * Cutscene and dialogue script routines, run against a CPU register context (c) and a memory view
 * (wm) that wraps the raw memory for the "cen" area. Each public entry point first checks
 * ScriptMemory.Enabled and only then runs its private _Body method. The bodies share a block of
 * globals just below 0x801A0000: a saved script start, a table of six node addresses, a selected
 * node index, position halfwords, a tick counter, a script read pointer and a flag word.
 * SetCutsceneScript records the node addresses that CutsceneUnk4 later looks up by the index at
 * -0x2C7A. SetCutsceneEnd sets the read pointer and resets the counter that CutsceneRun then
 * advances on every call.
 */
namespace Recompiled.Translation;
using ZalriVel.Runtime; using Dispatch = ZalriVel.Runtime.Dispatch.Dispatcher;
public static partial class ScriptFunctions_cen {
/// <summary>
/// Returns true and changes nothing when ScriptMemory.Enabled reports false; otherwise runs the
/// body and returns false.
/// </summary>
public static bool CutsceneUnk1_cen(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { if (!ScriptMemory.Enabled("cen", m, true)) { return true; } CutsceneUnk1_cen_Body(c, m); return false; }
/// <summary>
/// Seeds layout globals: both halfwords at -0x2C7C and -0x2C7E become 2, the byte at -0x2C71
/// becomes 8, and -0x2C7A, -0x2C76 and -0x2C72 are cleared.
/// </summary>
private static void CutsceneUnk1_cen_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var wm = new ScriptMemory(m, "cen", 0x8019D378U, layout: true);
    c.V0 = 0x0002;
    c.At = 0x801A_0000;
    wm.WriteU16(c.At-0x2C7C, (ushort)c.V0);
    c.At = 0x801A_0000;
    wm.WriteU16(c.At-0x2C7E, (ushort)c.V0);
    c.V0 = 0x801A_0000;
    c.V0 = wm.ReadU16(c.V0-0x2C80);
    c.V1 = 0x0008;
    c.At = 0x801A_0000;
    wm.WriteU16(c.At-0x2C7A, 0x0000);
    c.At = 0x801A_0000;
    wm.WriteU16(c.At-0x2C76, 0x0000);
    c.At = 0x801A_0000;
    wm.WriteU8(c.At-0x2C72, 0x00);
    c.At = 0x801A_0000;
    wm.WriteU8(c.At-0x2C71, (byte)c.V1);
    // The halfword at -0x2C82 is derived from the one at -0x2C80 plus 0x14, so a stored value of
    // 100 gives 120; the result is cut to 16 bits.
    c.V0 += 0x0014;
    c.At = 0x801A_0000;
    wm.WriteU16(c.At-0x2C82, (ushort)c.V0);
    return;
}
public static bool SetCutsceneScript_cen(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { if (!ScriptMemory.Enabled("cen", m, true)) { return true; } SetCutsceneScript_cen_Body(c, m); return false; }
private static void SetCutsceneScript_cen_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var wm = new ScriptMemory(m, "cen", 0x8019D378U, layout: true);
    // The script start is resolved before S1 is saved, so S1 ends up holding the resolved address.
    c.A0 = DialogueScripts.ResolveStart("cen", c.A0, m);
    c.SP -= 0x0020;
    wm.WriteU32(c.SP + 0x0014, c.S1);
    c.S1 = c.A0;
    c.A0 = 0x0006;
    c.V0 = 0x8004_0000;
    c.V0 = wm.ReadU32(c.V0-0x3848);
    c.A1 = 0x0007;
    // RA is saved to the frame before it is overwritten with the return address for the dispatched
    // call; the epilogue at L0 restores RA, S1 and S0.
    wm.WriteU32(c.SP + 0x0018, c.RA);
    wm.WriteU32(c.SP + 0x0010, c.S0);
    c.RA = 0x8018DF88;
    // The call target is the word read from 0x80040000-0x3848, called with A0=6 and A1=7; its
    // result is used as an index into 52-byte records.
    Dispatch.Call(c, m, c.V0);
    c.S0 = 0x801A_0000;
    c.S0 -= 0x2C50;
    // The low 16 bits of the result are sign-extended, so 0xFFFF becomes 0xFFFFFFFF and matches
    // the failure value in V1.
    c.V0 = (uint)((int)c.V0 << 16 >> 16);
    c.V1 = 0xFFFFFFFF;
    if (c.V0 != c.V1) {
        wm.WriteU32(c.S0, c.V0);
    } else {
        // On failure, -1 is written to -0x2C50 and then overwritten with 0. The method returns
        // with V0 = 0 and stores no node addresses.
        wm.WriteU32(c.S0, c.V0);
        wm.WriteU32(c.S0, 0x00000000);
        c.V0 = 0x00000000;
        goto L0;
    }
    c.At = 0x801A_0000;
    // On success, the script start goes to -0x2C88, -0x2C4C is cleared, and -1 is written to both
    // -0x2C54 and -0x2C58 before the fixed call at 0x8018DF0C.
    wm.WriteU32(c.At-0x2C88, c.S1);
    c.At = 0x801A_0000;
    wm.WriteU16(c.At-0x2C4C, 0x0000);
    c.At = 0x801A_0000;
    wm.WriteU32(c.At-0x2C54, c.V1);
    c.At = 0x801A_0000;
    wm.WriteU32(c.At-0x2C58, c.V1);
    c.RA = 0x8018DFD8;
    Dispatch.Call(c, m, 0x8018DF0C);
    // The index is read back from -0x2C50 after the call and turned into an address at 0x80086FEC
    // + index*52 (2i, +i, *4, +i, *4). For index 2 this gives 0x80087054.
    c.V1 = wm.ReadU32(c.S0);
    c.V0 = c.V1 << 1;
    {uint ___rt = c.V0, ___rs = c.V1; c.V0 = ___rs + ___rt;}
    c.V0 = c.V0 << 2;
    {uint ___rt = c.V0, ___rs = c.V1; c.V0 = ___rs + ___rt;}
    c.V0 = c.V0 << 2;
    c.V1 = 0x8008_0000;
    c.V1 = c.V1 + 0x6FEC;
    {uint ___rt = c.V0, ___rs = c.V1; c.V0 = ___rs + ___rt;}
    c.At = 0x801A_0000;
    // The record's first word is treated as a next pointer. Six nodes in that chain are stored at
    // -0x2C70 through -0x2C5C in steps of 4, and each gets halfword +0x32 set to 8.
    wm.WriteU32(c.At-0x2C70, c.V0);
    c.V1 = wm.ReadU32(c.V0);
    c.A2 = 0x0008;
    wm.WriteU16(c.V0 + 0x0032, (ushort)c.A2);
    c.At = 0x801A_0000;
    wm.WriteU32(c.At-0x2C6C, c.V1);
    c.V0 = wm.ReadU32(c.V1);
    wm.WriteU16(c.V1 + 0x0032, (ushort)c.A2);
    c.At = 0x801A_0000;
    wm.WriteU32(c.At-0x2C68, c.V0);
    c.V1 = wm.ReadU32(c.V0);
    wm.WriteU16(c.V0 + 0x0032, (ushort)c.A2);
    c.At = 0x801A_0000;
    wm.WriteU32(c.At-0x2C64, c.V1);
    c.A0 = wm.ReadU32(c.V1);
    wm.WriteU16(c.V1 + 0x0032, (ushort)c.A2);
    c.At = 0x801A_0000;
    wm.WriteU32(c.At-0x2C60, c.A0);
    c.A1 = wm.ReadU32(c.A0);
    // V0 stays 1 from here to the epilogue and is the success result.
    c.V0 = 0x0001;
    wm.WriteU16(c.A0 + 0x0032, (ushort)c.A2);
    c.At = 0x801A_0000;
    wm.WriteU32(c.At-0x2C5C, c.A1);
    c.V1 = wm.ReadU32(c.A1);
    c.A0 = 0x0004;
    // The sixth node gets byte +7 = 4. The node after it gets byte +7 = 3, repeating 0xFF/0/0 byte
    // groups at +4, +0x10, +0x1C and +0x28, and fixed halfwords.
    wm.WriteU8(c.A1 + 0x0007, (byte)c.A0);
    c.A0 = 0x0003;
    wm.WriteU16(c.A1 + 0x0032, (ushort)c.A2);
    c.A1 = 0x00FF;
    wm.WriteU8(c.V1 + 0x0007, (byte)c.A0);
    c.A0 = 0x0004;
    wm.WriteU8(c.V1 + 0x0028, (byte)c.A1);
    wm.WriteU8(c.V1 + 0x001C, (byte)c.A1);
    wm.WriteU8(c.V1 + 0x0010, (byte)c.A1);
    wm.WriteU8(c.V1 + 0x0004, (byte)c.A1);
    wm.WriteU8(c.V1 + 0x0029, 0x00);
    wm.WriteU8(c.V1 + 0x001D, 0x00);
    wm.WriteU8(c.V1 + 0x0011, 0x00);
    wm.WriteU8(c.V1 + 0x0005, 0x00);
    wm.WriteU8(c.V1 + 0x002A, 0x00);
    wm.WriteU8(c.V1 + 0x001E, 0x00);
    wm.WriteU8(c.V1 + 0x0012, 0x00);
    wm.WriteU8(c.V1 + 0x0006, 0x00);
    wm.WriteU16(c.V1 + 0x0020, (ushort)c.A0);
    wm.WriteU16(c.V1 + 0x0008, (ushort)c.A0);
    c.A0 = 0x00F8;
    wm.WriteU16(c.V1 + 0x002C, (ushort)c.A0);
    wm.WriteU16(c.V1 + 0x0014, (ushort)c.A0);
    c.A0 = 0x01FD;
    wm.WriteU16(c.V1 + 0x0026, (ushort)c.A0);
    wm.WriteU16(c.V1 + 0x0032, (ushort)c.A2);
    // An eighth node, reached through the seventh node's next pointer, gets its own fixed fields
    // and +0x32 = 8.
    c.V1 = wm.ReadU32(c.V1);
    c.A0 = 0x0001;
    wm.WriteU8(c.V1 + 0x0007, (byte)c.A0);
    c.A0 = 0x0003;
    wm.WriteU16(c.V1 + 0x0008, (ushort)c.A0);
    c.A0 = 0x002F;
    wm.WriteU16(c.V1 + 0x000A, (ushort)c.A0);
    c.A0 = 0x004A;
    wm.WriteU8(c.V1 + 0x000D, (byte)c.A0);
    c.A0 = 0x01FC;
    wm.WriteU8(c.V1 + 0x0006, (byte)c.A1);
    wm.WriteU8(c.V1 + 0x0005, (byte)c.A1);
    wm.WriteU8(c.V1 + 0x0004, (byte)c.A1);
    wm.WriteU16(c.V1 + 0x0026, (ushort)c.A0);
    wm.WriteU16(c.V1 + 0x0032, (ushort)c.A2);
L0:
    c.RA = wm.ReadU32(c.SP + 0x0018);
    c.S1 = wm.ReadU32(c.SP + 0x0014);
    c.S0 = wm.ReadU32(c.SP + 0x0010);
    c.SP += 0x0020;
    return;
}
/// <summary>
/// Same gate as the other entry points, but passes false as the third argument to Enabled.
/// </summary>
public static bool CutsceneUnk3_cen(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { if (!ScriptMemory.Enabled("cen", m, false)) { return true; } CutsceneUnk3_cen_Body(c, m); return false; }
private static void CutsceneUnk3_cen_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var wm = new ScriptMemory(m, "cen", 0x8019D378U, layout: true);
    c.SP -= 0x0020;
    // The 16-bit argument a produces a halfword of a*12 + 0x180; for a = 2 this is 0x198.
    c.A0 = (uint)((int)c.A0 << 16 >> 16);
    c.V0 = c.A0 << 1;
    {uint ___rt = c.V0, ___rs = c.A0; c.V0 = ___rs + ___rt;}
    c.V0 = c.V0 << 2;
    c.V0 += 0x0180;
    wm.WriteU16(c.SP + 0x0012, (ushort)c.V0);
    c.V0 = 0x0040;
    wm.WriteU16(c.SP + 0x0014, (ushort)c.V0);
    c.V0 = 0x000C;
    c.A0 = c.SP + 0x0010;
    c.A1 = 0x0000;
    c.A2 = 0x0000;
    c.A3 = 0x0000;
    wm.WriteU32(c.SP + 0x0018, c.RA);
    // Builds four halfwords at SP+0x10: 0, the derived value, 0x40 and 0x0C. A0 points at them and
    // A1 to A3 are zero for DialogueGlyphs.Clear.
    wm.WriteU16(c.SP + 0x0010, 0x0000);
    wm.WriteU16(c.SP + 0x0016, (ushort)c.V0);
    c.RA = 0x8018E170;
    DialogueGlyphs.Clear(c, wm);
    c.RA = wm.ReadU32(c.SP + 0x0018);
    c.SP += 0x0020;
    return;
}
public static bool CutsceneUnk4_cen(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { if (!ScriptMemory.Enabled("cen", m, true)) { return true; } CutsceneUnk4_cen_Body(c, m); return false; }
private static void CutsceneUnk4_cen_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var wm = new ScriptMemory(m, "cen", 0x8019D378U, layout: true);
    // PrepareLine runs before the frame is set up, and BeginLine runs only after the frame is torn
    // down.
    DialogueGlyphs.PrepareLine(c, wm);
    c.SP -= 0x0018;
    wm.WriteU32(c.SP + 0x0010, c.S0);
    // S0 points at the node index halfword at -0x2C7A, which is sign-extended at each read.
    c.S0 = 0x801A_0000;
    c.S0 -= 0x2C7A;
    wm.WriteU32(c.SP + 0x0014, c.RA);
    c.A0 = (uint)(short)wm.ReadU16(c.S0);
    c.RA = 0x8018E1A0;
    // The same index is passed to SoTN_cen.CutsceneUnk3_cen before the node is changed.
    SoTN_cen.CutsceneUnk3_cen(c, m);
    c.V0 = (uint)(short)wm.ReadU16(c.S0);
    // S0 + 4i + 0xA equals -0x2C70 + 4i, which is the node table filled by SetCutsceneScript.
    // Index 1 reads the node address saved at -0x2C6C.
    c.V0 = c.V0 << 2;
    {uint ___rt = c.V0, ___rs = c.S0; c.V0 = ___rs + ___rt;}
    c.V1 = wm.ReadU32(c.V0 + 0x000A);
    c.V0 = 0x0010;
    wm.WriteU16(c.V1 + 0x001A, (ushort)c.V0);
    c.V0 = 0x801A_0000;
    c.V0 = wm.ReadU16(c.V0-0x2C74);
    wm.WriteU16(c.V1 + 0x000E, (ushort)c.V0);
    c.V0 = 0x801A_0000;
    // Position fields come from the globals: +0x0A from -0x2C82 as set by CutsceneUnk1, +0x08 from
    // -0x2C84 plus 4, and +0x0E from -0x2C74.
    c.V0 = wm.ReadU16(c.V0-0x2C82);
    wm.WriteU8(c.V1 + 0x000C, 0x00);
    wm.WriteU16(c.V1 + 0x000A, (ushort)c.V0);
    c.V0 = 0x801A_0000;
    c.V0 = wm.ReadU16(c.V0-0x2C84);
    c.V0 += 0x0004;
    wm.WriteU16(c.V1 + 0x0008, (ushort)c.V0);
    c.A0 = (uint)(short)wm.ReadU16(c.S0);
    c.V0 = 0x00C0;
    wm.WriteU8(c.V1 + 0x0018, (byte)c.V0);
    c.V0 = 0x000C;
    wm.WriteU8(c.V1 + 0x0019, (byte)c.V0);
    c.V0 = 0x01FF;
    wm.WriteU16(c.V1 + 0x0026, (ushort)c.V0);
    // The selected node's +0x32 is cleared to 0, where SetCutsceneScript sets it to 8.
    wm.WriteU16(c.V1 + 0x0032, 0x0000);
    // Byte +0x0D is i*12 - 0x80 cut to 8 bits; for i = 2, 24 - 128 = -104 is stored as 0x98.
    c.V0 = c.A0 << 1;
    {uint ___rt = c.V0, ___rs = c.A0; c.V0 = ___rs + ___rt;}
    c.V0 = c.V0 << 2;
    c.V0 -= 0x0080;
    wm.WriteU8(c.V1 + 0x000D, (byte)c.V0);
    c.RA = wm.ReadU32(c.SP + 0x0014);
    c.S0 = wm.ReadU32(c.SP + 0x0010);
    c.SP += 0x0018;
    DialogueGlyphs.BeginLine(wm);
    return;
}
public static bool DrawCutsceneActorName_cen(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { if (!ScriptMemory.Enabled("cen", m, true)) { return true; } DrawCutsceneActorName_cen_Body(c, m); return false; }
private static void DrawCutsceneActorName_cen_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var wm = new ScriptMemory(m, "cen", 0x8019D378U, layout: true);
    c.SP -= 0x0020;
    wm.WriteU32(c.SP + 0x0014, c.S1);
    // S1 keeps the entity address passed in A1 for DestroyEntity_cen on failure, and S0 keeps the
    // name index.
    c.S1 = c.A1;
    wm.WriteU32(c.SP + 0x0010, c.S0);
    c.S0 = c.A0;
    c.V0 = c.S0 & 0xFFFF;
    c.V0 = c.V0 << 2;
    c.A1 = 0x0000;
    wm.WriteU32(c.SP + 0x0018, c.RA);
    // The name string's address comes from the word table at 0x80180684, indexed by the low 16
    // bits of A0 times 4.
    c.At = 0x8018_0000;
    {uint ___rt = c.V0, ___rs = c.At; c.At = ___rs + ___rt;}
    c.A2 = wm.ReadU32(c.At + 0x0684);
    c.V0 = 0x00FF;
    // Counts characters until the pair 0xFF 0x00. A 0xFF with a nonzero byte after it counts as
    // one, and a plain zero byte is not counted. For 41 00 42 FF 10 FF 00 the count A1 is 3.
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V1 = wm.ReadU8(c.A2);
    if (c.V1 != c.V0) {
    c.A2 += 0x0001;
    } else {
    c.A2 += 0x0001;
    c.V1 = wm.ReadU8(c.A2);
    if (c.V1 == 0) {
    c.A2 += 0x0001;
    break;
    }
    c.A2 += 0x0001;
    }
    if (c.V1 != 0) { c.A1 += 0x0001; }
}
    c.A0 = 0x0006;
    c.V0 = 0x8004_0000;
    c.V0 = wm.ReadU32(c.V0-0x3848);
    c.A1 = c.A1 & 0xFFFF;
    c.RA = 0x8018E2B4;
    // The same word-table call as in SetCutsceneScript, with A0 = 6 and A1 = the count cut to 16
    // bits.
    Dispatch.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A1 = (uint)((int)c.V0 >> 16);
    c.V0 = 0xFFFFFFFF;
    if (c.A1 != c.V0) {
    c.V0 = c.A1 << 1;
    } else {
    // A result of -1 destroys the entity in S1 and skips all glyph writes.
    c.V0 = c.A1 << 1;
    c.A0 = c.S1;
    c.RA = 0x8018E2D0;
    SoTN_cen.DestroyEntity_cen(c, m);
    goto L0;
    }
    {uint ___rt = c.V0, ___rs = c.A1; c.V0 = ___rs + ___rt;}
    c.V0 = c.V0 << 2;
    {uint ___rt = c.V0, ___rs = c.A1; c.V0 = ___rs + ___rt;}
    c.V0 = c.V0 << 2;
    c.V1 = 0x8008_0000;
    c.V1 = c.V1 + 0x6FEC;
    {uint ___rt = c.V0, ___rs = c.V1; c.A0 = ___rs + ___rt;}
    c.V1 = 0x801A_0000;
    c.V1 -= 0x2C54;
    c.V0 = c.S0 & 0xFFFF;
    c.V0 = c.V0 << 2;
    // The index is stored at -0x2C54, and the string pointer is reloaded because the first loop
    // moved A2 past the end.
    wm.WriteU32(c.V1, c.A1);
    c.At = 0x8018_0000;
    {uint ___rt = c.V0, ___rs = c.At; c.At = ___rs + ___rt;}
    c.A2 = wm.ReadU32(c.At + 0x0684);
    if (c.A0 == 0x00000000) {
    c.A3 = 0x0038;
    } else {
    c.A3 = 0x0038;
    c.T4 = 0x0006;
    c.T3 = 0x001E;
    c.T2 = 0x0196;
    c.T1 = 0x01FF;
    c.A1 = 0x0008;
    // T0 = -0x2C54 - 0x2C = -0x2C80, the base halfword that CutsceneUnk1 also reads.
    c.T0 = c.V1 - 0x002C;
    // Walks the record chain from the first record until a next pointer of zero, not until the
    // string's end marker.
    do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = wm.ReadU8(c.A2);
        if (c.V1 != 0) {
        c.A2 += 0x0001;
        } else {
        // A zero byte moves A3 on by 4 and uses no record, so the same record takes the next
        // glyph.
        c.A2 += 0x0001;
        c.A3 += 0x0004;
        continue;
        }
        // The byte's low and high nibbles, each times 8, go to +0x0C and +0x0D; 0x4A gives 0x50
        // and 0x20.
        c.V0 = c.V1 & 0xF;
        c.V0 = c.V0 << 3;
        wm.WriteU8(c.A0 + 0x000C, (byte)c.V0);
        c.V0 = c.V1 & 0xF0;
        c.V0 = c.V0 >> 1;
        wm.WriteU8(c.A0 + 0x0007, (byte)c.T4);
        wm.WriteU16(c.A0 + 0x001A, (ushort)c.T3);
        wm.WriteU16(c.A0 + 0x000E, (ushort)c.T2);
        wm.WriteU8(c.A0 + 0x000D, (byte)c.V0);
        wm.WriteU8(c.A0 + 0x0019, (byte)c.A1);
        wm.WriteU8(c.A0 + 0x0018, (byte)c.A1);
        wm.WriteU16(c.A0 + 0x0026, (ushort)c.T1);
        wm.WriteU16(c.A0 + 0x0032, (ushort)c.A1);
        // A3 starts at 0x38 and moves by 8 per glyph: 0x38, then 0x40, then 0x44 after a zero
        // byte.
        wm.WriteU16(c.A0 + 0x0008, (ushort)c.A3);
        c.V0 = wm.ReadU16(c.T0);
        c.A3 += 0x0008;
        c.V0 += 0x0006;
        // Each glyph's +0x0A is the halfword at -0x2C80 plus 6.
        wm.WriteU16(c.A0 + 0x000A, (ushort)c.V0);
        c.A0 = wm.ReadU32(c.A0);
    } while (c.A0 != 0);
    }
L0:
    c.RA = wm.ReadU32(c.SP + 0x0018);
    c.S1 = wm.ReadU32(c.SP + 0x0014);
    c.S0 = wm.ReadU32(c.SP + 0x0010);
    c.SP += 0x0020;
    return;
}
public static bool SetCutsceneEnd_cen(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { if (!ScriptMemory.Enabled("cen", m, true)) { return true; } SetCutsceneEnd_cen_Body(c, m); return false; }
private static void SetCutsceneEnd_cen_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var wm = new ScriptMemory(m, "cen", 0x8019D378U, layout: true);
    // Stores A0 + 0x100000 at -0x2C48 as the script read pointer; 0x80012345 becomes 0x80112345.
    c.V0 = 0x00100000;
    {uint ___rt = c.V0, ___rs = c.A0; c.A0 = ___rs + ___rt;}
    c.V0 = 0x0001;
    c.At = 0x801A_0000;
    wm.WriteU32(c.At-0x2C48, c.A0);
    c.At = 0x801A_0000;
    // The counter at -0x2C4A restarts at 0, and -0x2C4C is set to 1.
    wm.WriteU16(c.At-0x2C4A, 0x0000);
    c.At = 0x801A_0000;
    wm.WriteU16(c.At-0x2C4C, (ushort)c.V0);
    return;
}
public static bool CutsceneRun_cen(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { if (!ScriptMemory.Enabled("cen", m, true)) { return true; } CutsceneRun_cen_Body(c, m); return false; }
private static void CutsceneRun_cen_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var wm = new ScriptMemory(m, "cen", 0x8019D378U, layout: true);
    c.SP -= 0x0020;
    c.A0 = 0x801A_0000;
    c.A0 -= 0x2C4A;
    wm.WriteU32(c.SP + 0x001C, c.RA);
    wm.WriteU32(c.SP + 0x0018, c.S2);
    wm.WriteU32(c.SP + 0x0014, c.S1);
    wm.WriteU32(c.SP + 0x0010, c.S0);
    // Increments the 16-bit counter on each call. When the counter reaches 0xFFFF, -0x2C4C is
    // cleared and no commands run.
    c.V0 = wm.ReadU16(c.A0);
    c.V0 += 0x0001;
    wm.WriteU16(c.A0, (ushort)c.V0);
    c.V1 = wm.ReadU16(c.A0);
    c.V0 = 0xFFFE;
    {uint ___rt = c.V1, ___rs = c.V0; c.V0 = (uint)(___rs < ___rt ? 1 : 0);}
    if (c.V0 == 0) {
    c.S1 = c.A0 + 0x0002;
    goto L2;
    }
    c.S1 = c.A0 + 0x0002;
    c.At = 0x801A_0000;
    wm.WriteU16(c.At-0x2C4C, 0x0000);
    goto L6;
L0:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    wm.WriteU32(c.S1, c.A1);
    goto L6;
L1:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    wm.WriteU32(c.S1, c.A2);
    goto L6;
L2:
    c.S2 = 0x0001;
    // Runs commands in order for as long as their 16-bit time is not greater than the counter.
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.A1 = wm.ReadU32(c.S1);
    c.V1 = wm.ReadU16(c.S1 - 0x0002);
    c.V0 = c.A1 + 0x0001;
    wm.WriteU32(c.S1, c.V0);
    // Each command starts with a big-endian time from two bytes; 00 3C means 60.
    c.A0 = wm.ReadU8(c.A1);
    c.A2 = c.A1 + 0x0002;
    wm.WriteU32(c.S1, c.A2);
    c.V0 = wm.ReadU8(c.A1 + 0x0001);
    c.A0 = c.A0 << 8;
    {uint ___rt = c.V0, ___rs = c.A0; c.V0 = ___rs | ___rt;}
    {uint ___rt = c.V0, ___rs = c.V1; c.V1 = (uint)(___rs < ___rt ? 1 : 0);}
    // When the time is still ahead of the counter, the pointer is put back to the command start so
    // the same command is read again on a later call.
    if (c.V1 != 0) {
    c.V0 = c.A1 + 0x0003;
    goto L0;
    }
    c.V0 = c.A1 + 0x0003;
    // The pointer moves to the byte after the opcode, so any opcode other than 0 to 3 uses 3
    // bytes.
    wm.WriteU32(c.S1, c.V0);
    c.V1 = wm.ReadU8(c.A1 + 0x0002);
    if (c.V1 == c.S2) {
    {uint ___rs = c.V1; c.V0 = (uint)((int)___rs < 2 ? 1 : 0);}
    } else {
    {uint ___rs = c.V1; c.V0 = (uint)((int)___rs < 2 ? 1 : 0);}
    // Only opcode 0 can satisfy this test here, because opcode 1 was taken by the other branch.
    if (c.V0 != 0) {
    {uint ___rt = c.V1, ___rs = 0; if (___rs == ___rt) {
    c.V0 = c.A1 + 0x0004;
    goto L3;
    }}
    c.V0 = c.A1 + 0x0004;
    continue;
    }
    // Opcode 2 goes to L4 and opcode 3 to L5.
    c.V0 = 0x0002;
    {uint ___rt = c.V1, ___rs = c.V0; if (___rs == ___rt) {
    c.V0 = 0x0003;
    goto L4;
    }}
    c.V0 = 0x0003;
    {uint ___rt = c.V1, ___rs = c.V0; if (___rs == ___rt) {
    c.V0 = c.A1 + 0x0004;
    goto L5;
    }}
    c.V0 = c.A1 + 0x0004;
    continue;
// Opcode 0 is 9 bytes long: time, opcode, slot, a type byte, and two pairs of coordinate bytes.
L3:
    wm.WriteU32(c.S1, c.V0);
    c.V1 = wm.ReadU8(c.A1 + 0x0003);
    // The slot byte b selects the entity at 0x800762D8 + b*188 (3b, *16, -b, *4). For b = 1 this
    // is 0x80076394, which is destroyed first.
    c.V0 = c.V1 << 1;
    {uint ___rt = c.V0, ___rs = c.V1; c.V0 = ___rs + ___rt;}
    c.V0 = c.V0 << 4;
    {uint ___rt = c.V1, ___rs = c.V0; c.V0 = ___rs - ___rt;}
    c.V0 = c.V0 << 2;
    c.V1 = 0x8007_0000;
    c.V1 = c.V1 + 0x62D8;
    {uint ___rt = c.V0, ___rs = c.V1; c.S0 = ___rs + ___rt;}
    c.A0 = c.S0;
    c.RA = 0x8018E4FC;
    SoTN_cen.DestroyEntity_cen(c, m);
    c.V1 = wm.ReadU32(c.S1);
    c.V0 = c.V1 + 0x0001;
    wm.WriteU32(c.S1, c.V0);
    c.V0 = wm.ReadU8(c.V1);
    // The type byte is stored at +0x26 and also indexes the word table at 0x80180390; the word
    // found there goes to +0x28.
    wm.WriteU16(c.S0 + 0x0026, (ushort)c.V0);
    c.V0 = wm.ReadU16(c.S0 + 0x0026);
    c.V0 = c.V0 << 2;
    c.At = 0x8018_0000;
    {uint ___rt = c.V0, ___rs = c.At; c.At = ___rs + ___rt;}
    c.V0 = wm.ReadU32(c.At + 0x0390);
    wm.WriteU32(c.S0 + 0x0028, c.V0);
    c.V1 = wm.ReadU32(c.S1);
    c.V0 = c.V1 + 0x0001;
    wm.WriteU32(c.S1, c.V0);
    c.V0 = wm.ReadU8(c.V1);
    // Each coordinate is first byte shifted left by 4 and ORed with the second, so 0x12 and 0x05
    // give 0x125.
    c.V0 = c.V0 << 4;
    wm.WriteU16(c.S0 + 0x0002, (ushort)c.V0);
    c.V1 = wm.ReadU32(c.S1);
    c.V0 = c.V1 + 0x0001;
    wm.WriteU32(c.S1, c.V0);
    c.V0 = wm.ReadU8(c.V1);
    c.V1 = wm.ReadU16(c.S0 + 0x0002);
    {uint ___rt = c.V0, ___rs = c.V1; c.V0 = ___rs | ___rt;}
    wm.WriteU16(c.S0 + 0x0002, (ushort)c.V0);
    c.V1 = wm.ReadU32(c.S1);
    c.V0 = c.V1 + 0x0001;
    wm.WriteU32(c.S1, c.V0);
    c.V0 = wm.ReadU8(c.V1);
    c.V0 = c.V0 << 4;
    wm.WriteU16(c.S0 + 0x0006, (ushort)c.V0);
    c.V1 = wm.ReadU32(c.S1);
    c.V0 = c.V1 + 0x0001;
    wm.WriteU32(c.S1, c.V0);
    c.V0 = wm.ReadU8(c.V1);
    c.V1 = wm.ReadU16(c.S0 + 0x0006);
    {uint ___rt = c.V0, ___rs = c.V1; c.V0 = ___rs | ___rt;}
    wm.WriteU16(c.S0 + 0x0006, (ushort)c.V0);
    // Halfwords at 0x8007308E and 0x80073092 are subtracted from the two coordinates.
    c.V0 = wm.ReadU16(c.S0 + 0x0002);
    c.V1 = 0x8007_0000;
    c.V1 = wm.ReadU16(c.V1+0x308E);
    {uint ___rt = c.V1, ___rs = c.V0; c.V0 = ___rs - ___rt;}
    wm.WriteU16(c.S0 + 0x0002, (ushort)c.V0);
    c.V0 = wm.ReadU16(c.S0 + 0x0006);
    c.V1 = 0x8007_0000;
    c.V1 = wm.ReadU16(c.V1+0x3092);
    {uint ___rt = c.V1, ___rs = c.V0; c.V0 = ___rs - ___rt;}
    wm.WriteU16(c.S0 + 0x0006, (ushort)c.V0);
    continue;
    }
    // Opcode 1 is 4 bytes and only destroys the entity chosen by the slot byte.
    c.V0 = c.A1 + 0x0004;
    wm.WriteU32(c.S1, c.V0);
    c.V0 = wm.ReadU8(c.A1 + 0x0003);
    c.A0 = c.V0 << 1;
    {uint ___rt = c.V0, ___rs = c.A0; c.A0 = ___rs + ___rt;}
    c.A0 = c.A0 << 4;
    {uint ___rt = c.V0, ___rs = c.A0; c.A0 = ___rs - ___rt;}
    c.A0 = c.A0 << 2;
    c.V0 = 0x8007_0000;
    c.V0 = c.V0 + 0x62D8;
    {uint ___rt = c.V0, ___rs = c.A0; c.A0 = ___rs + ___rt;}
    c.RA = 0x8018E628;
    SoTN_cen.DestroyEntity_cen(c, m);
    continue;
// Opcode 2 reads a bit index from the byte at the current pointer and tests that bit in the flag
// word at -0x2BDC.
L4:
    c.V0 = 0x801A_0000;
    c.V0 = wm.ReadU32(c.V0-0x2C48);
    c.V1 = 0x801A_0000;
    c.V1 = wm.ReadU32(c.V1-0x2BDC);
    c.V0 = wm.ReadU8(c.V0);
    uint shift1045 = c.V0;
    // The shift count is taken modulo 32.
    c.V0 = c.V1 >> ((int)(shift1045 & 31));
    {uint ___rt = 1; c.V0 = c.V0 & ___rt;}
    {uint ___rt = 0; if (c.V0 == ___rt) {
    c.V0 = c.A1 + 0x0004;
    // When the bit is clear, A1+2 is stored as the pointer and the method returns.
    goto L1;
    }}
    c.V0 = c.A1 + 0x0004;
    wm.WriteU32(c.S1, c.V0);
    c.V0 = wm.ReadU8(c.A1 + 0x0003);
    uint shift1046 = c.V0;
    c.V0 = c.S2;
    // When the bit is set, it is cleared and the loop goes on; bit 3 in 0b1010 leaves 0b0010.
    c.V0 = c.V0 << (int)(shift1046 & 31);
    {uint ___rt = c.V0; c.V0 = (uint)~___rt;}
    {uint ___rt = c.V0, ___rs = c.V1; c.V0 = ___rs & ___rt;}
    c.At = 0x801A_0000;
    wm.WriteU32(c.At-0x2BDC, c.V0);
    continue;
// Opcode 3 sets bit b of the flag word, for example 1 << 3, and goes on to the next command.
L5:
    wm.WriteU32(c.S1, c.V0);
    c.V0 = wm.ReadU8(c.A1 + 0x0003);
    c.V1 = 0x801A_0000;
    c.V1 = wm.ReadU32(c.V1-0x2BDC);
    uint shift1047 = c.V0;
    c.V0 = c.S2;
    c.V0 = c.V0 << (int)(shift1047 & 31);
    {uint ___rt = c.V0, ___rs = c.V1; c.V0 = ___rs | ___rt;}
    c.At = 0x801A_0000;
    wm.WriteU32(c.At-0x2BDC, c.V0);
    }
// Shared exit that restores RA and S0 to S2 and frees the 0x20-byte frame.
L6:
    c.RA = wm.ReadU32(c.SP + 0x001C);
    c.S2 = wm.ReadU32(c.SP + 0x0018);
    c.S1 = wm.ReadU32(c.SP + 0x0014);
    c.S0 = wm.ReadU32(c.SP + 0x0010);
    c.SP += 0x0020;
    return;
}
/// <summary>
/// Same Enabled gate as the other entry points: returns true when disabled, otherwise runs the body
/// and returns false.
/// </summary>
public static bool ScaleCutsceneAvatar_cen(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { if (!ScriptMemory.Enabled("cen", m, true)) { return true; } ScaleCutsceneAvatar_cen_Body(c, m); return false; }
}
