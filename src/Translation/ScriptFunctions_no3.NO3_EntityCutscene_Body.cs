using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;
public static partial class ScriptFunctions_no3
{
#if false // Left out of the build (see README): needs SetCutsceneScript_no3, itself left out
	private static void NO3_EntityCutscene_Body(CpuContext c, IMemory m)
		{
			var w = new ScriptMemory(m, "no3", 0x801d7d24U, true);
c.SP = c.SP - 0x48; w.WriteU32(c.SP + 0x38, c.S2); c.S2 = c.A0; w.WriteU32(c.SP + 0x44, c.RA); w.WriteU32(c.SP + 0x40, c.S4); w.WriteU32(c.SP + 0x3c, c.S3); w.WriteU32(c.SP + 0x34, c.S1); w.WriteU32(c.SP + 0x30, c.S0);
// The skip and run hooks are checked only when the step is past 0. CutsceneSkip needs 0x801d7dd4
// set, 0x801d7d20 clear, and either a nonzero word at 0x8003dde0 or bit 2 of 0x8003cb04, which L46
// sets.
c.V0 = w.ReadU16(c.S2 + 0x2c); if (c.V0 != 0) { c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7dd4); if (c.V0 != 0) { c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 == 0) { c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x4220); if (c.V0 == 0) { c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x34fc); c.V0 = c.V0 & 4; if (c.V0 == 0) { goto skip_0; } } c.A0 = c.S2; c.RA = 2149314364U;
// The overlay routines called here hand over to this class's hooks while its scripts are enabled, as they are in this body, so the hooks are called directly.
// The step is read again because CutsceneSkip may change it. CutsceneRun is gated by the halfword
// at 0x801d7d60, which L26 clears.
SoTN_no3.CutsceneSkip_no3(c, m); }} skip_0: c.V0 = w.ReadU16(c.S2 + 0x2c); if (c.V0 != 0) { c.V0 = 0x801d0000U; c.V0 = w.ReadU16(c.V0 + 0x7d60); if (c.V0 != 0) { c.RA = 2149314408U;
SoTN_no3.CutsceneRun_no3(c, m); }} }
// Steps 8 and above go straight to the epilogue. Step n uses the word at 0x801b7458 + 4n, so step
// 3 reads 0x801b7464.
c.V1 = w.ReadU16(c.S2 + 0x2c); c.V0 = (uint)(c.V1 < 8U ? 1 : 0); uint v0;

        if (c.V0 == 0) {
c.V0 = c.V1 << 2; }

        else {
c.V0 = c.V1 << 2; c.At = 0x801b0000U; c.At = c.At + c.V0; c.V0 = w.ReadU32(c.At + 0x7458);
v0 = c.V0;
switch (v0)
{
    case 2149314452U: goto L1;
    case 2149314648U: goto L3;
    case 2149314668U: goto L4;
    case 2149314768U: goto L5;
    case 2149314780U: goto L6;
    case 2149314952U: goto L7;
    case 2149314996U: goto L8;
    case 2149315044U: goto L9;
    case 2149315108U: goto L10;
    case 2149315420U: goto L12;
    case 2149315540U: goto L13;
    case 2149315688U: goto L14;
    case 2149315728U: goto L15;
    case 2149315768U: goto L17;
    case 2149315824U: goto L18;
    case 2149315896U: goto L20;
    case 2149315988U: goto L21;
    case 2149316088U: goto L22;
    case 2149316184U: goto L24;
    case 2149316260U: goto L25;
    case 2149316312U: goto L26;
    case 2149316328U: goto L27;
    case 2149316520U: goto L28;
    case 2149316580U: goto L29;
    case 2149316612U: goto L30;
    case 2149316672U: goto L31;
    case 2149316932U: goto L33;
    case 2149316984U: goto L34;
    case 2149317180U: goto L35;
    case 2149317332U: goto L36;
    case 2149318076U: goto L42;
    case 2149318292U: goto L46;
    case 2149318364U: goto L48;
    case 2149318560U: goto L49;
    case 2149318644U: goto L50;
    case 2149318744U: goto L51;
    case 2149318908U: goto L53;
    case 2149319140U: goto L54;
    case 2149319304U: goto L55;
    case 2149319572U: goto L60;
    case 2149319596U: goto L61;
    case 2149319964U: goto L63;
    case 2149320008U: goto L64;
    case 2149320224U: goto L65;
    case 2149320460U: goto L66;
    case 2149320624U: goto L69;
}
// A table word that matches no label here is handed to Dispatcher.Call, and the method returns
// without running the epilogue at L48.
Dispatcher.Call(c, m, c.V0);
            return;
L1: c.A1 = 0x80080000U; c.A1 = c.A1 - 0x3f28; c.A0 = 0x17; c.RA = 2149314468U;
SoTN_no3.CreateEntityFromCurrentEntity_no3(c, m);
// Once byte 0x8003be21 is set by L46, or while the word at 0x8003c9a0 is nonzero, this entity
// destroys itself instead of starting the script.
c.V0 = 0x80040000U; c.V0 = w.ReadU8(c.V0 - 0x41df); if (c.V0 == 0) { c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x3660); if (c.V0 == 0) { c.V0 = 0x100; goto L2; } c.V0 = 0x100; }
c.A0 = c.S2; c.RA = 2149314516U;
SoTN_no3.DestroyEntity_no3(c, m);
c.At = 0x80080000U; w.WriteU16(c.At - 0x3ef8, 0);
goto L48;
L2: c.At = 0x80080000U; w.WriteU16(c.At - 0x3ef8, (ushort)c.V0); c.A0 = 0x80180000U; c.A0 = c.A0 + 0x4ce0; c.RA = 2149314556U;
SoTN_no3.SetCutsceneScript_no3(c, m);
// A zero low byte from SetCutsceneScript leaves the step at 0, so the start is retried next frame.
c.V0 = c.V0 & 0xff; if (c.V0 == 0) { c.A0 = 0x800000; goto L48; }
// Starting clears the flag word 0x801d7dd0 and both gate words, and sets bits 0x802000 in
// entity+0x34. Entity+0x64 comes from 0x801d7d5c. L46 clears the 1 written here to 0x8003c704.
c.A0 = 0x800000; c.A0 = c.A0 | 0x2000; c.V0 = w.ReadU32(c.S2 + 0x34); c.V1 = 1; c.At = 0x801d0000U; w.WriteU32(c.At + 0x7dd0, 0); c.At = 0x801d0000U; w.WriteU32(c.At + 0x7dd4, 0); c.At = 0x801d0000U; w.WriteU32(c.At + 0x7d20, 0); c.At = 0x80040000U; w.WriteU32(c.At - 0x38fc, c.V1); c.V0 = c.V0 | c.A0; w.WriteU32(c.S2 + 0x34, c.V0); c.V0 = w.ReadU16(c.S2 + 0x2c); c.V1 = 0x801d0000U; c.V1 = w.ReadU32(c.V1 + 0x7d5c); c.V0 = c.V0 + 1; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0); w.WriteU32(c.S2 + 0x64, c.V1);
goto L48;
// Fixed pointers for the command loop: S1 is the script pointer at 0x801d7d24, S0 the cursor block
// at 0x801d7d2e, S3 the position pair at 0x801d7d28, and S4 the wait counter at 0x801d7d3a.
L3: c.S4 = 0x801d0000U; c.S4 = c.S4 + 0x7d3a; c.S1 = c.S4 - 0x16; c.S0 = c.S4 - 0xc; c.S3 = c.S4 - 0x12;
L4: Interrupts.Poll(c, m); c.V0 = w.ReadU8(c.S4);
// A pending wait at 0x801d7d3a holds the script one frame at a time, but only while 0x801d7d20 is
// zero. While that word is set, waits are ignored and each command consumes its operands and loops
// without drawing.
if (c.V0 != 0) { c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 == 0) { goto L44; } }

// A2 keeps the raw command byte for the glyph path. Bytes 0..0x18 index the command table at
// 0x801b7478, which starts right after the eight 4-byte step entries at 0x801b7458. Bytes 0x19 and
// above are characters.
c.V0 = w.ReadU32(c.S1); c.V1 = c.V0 + 1; w.WriteU32(c.S1, c.V1); c.A2 = w.ReadU8(c.V0); c.V1 = c.A2 & 0xffff; c.V0 = (uint)(c.V1 < 0x19U ? 1 : 0);
if (c.V0 == 0) { c.V0 = c.V1 << 2; goto L32; }
c.V0 = c.V1 << 2; c.At = 0x801b0000U; c.At = c.At + c.V0; c.V0 = w.ReadU32(c.At + 0x7478);
v0 = c.V0;
switch (v0)
{
    case 2149314668U: goto L4;
    case 2149314768U: goto L5;
    case 2149314780U: goto L6;
    case 2149314952U: goto L7;
    case 2149314996U: goto L8;
    case 2149315044U: goto L9;
    case 2149315108U: goto L10;
    case 2149315420U: goto L12;
    case 2149315540U: goto L13;
    case 2149315688U: goto L14;
    case 2149315728U: goto L15;
    case 2149315768U: goto L17;
    case 2149315824U: goto L18;
    case 2149315896U: goto L20;
    case 2149315988U: goto L21;
    case 2149316088U: goto L22;
    case 2149316184U: goto L24;
    case 2149316260U: goto L25;
    case 2149316312U: goto L26;
    case 2149316328U: goto L27;
    case 2149316520U: goto L28;
    case 2149316580U: goto L29;
    case 2149316612U: goto L30;
    case 2149316672U: goto L31;
    case 2149318364U: goto L48;
    case 2149318560U: goto L49;
    case 2149318644U: goto L50;
    case 2149318744U: goto L51;
    case 2149318908U: goto L53;
    case 2149319140U: goto L54;
    case 2149319304U: goto L55;
    case 2149319572U: goto L60;
    case 2149319596U: goto L61;
    case 2149319964U: goto L63;
    case 2149320008U: goto L64;
    case 2149320224U: goto L65;
    case 2149320460U: goto L66;
    case 2149320624U: goto L69;
}
Dispatcher.Call(c, m, c.V0);
            return;
L5: c.V0 = 7; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
goto L48;
L6: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 != 0) { goto L4; }
c.V0 = w.ReadU16(c.S0 + 0x8); c.V1 = w.ReadU16(c.S0 + 0x2); c.V0 = c.V0 & 1;
// While bit 0 of 0x801d7d36 is clear, the base y at 0x801d7d2a moves down 12 per line. Once the
// bit is set, only the x cursor returns to the line start stored at 0x801d7d30.
if (c.V0 != 0) { w.WriteU16(c.S0, (ushort)c.V1); }
else { w.WriteU16(c.S0, (ushort)c.V1); c.V0 = w.ReadU16(c.S0 - 4); c.V0 = c.V0 + 0xc; w.WriteU16(c.S0 - 4, (ushort)c.V0); }
c.V0 = w.ReadU16(c.S0 + 0x4); c.V0 = c.V0 + 1; w.WriteU16(c.S0 + 0x4, (ushort)c.V0); c.V0 = c.V0 << 16; c.V0 = (uint)((int)c.V0 >> 16); c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
if (c.V0 == 0) { w.WriteU16(c.S0 + 0x4, 0); }
c.RA = 2149314884U;
SoTN_no3.CutsceneUnk4_no3(c, m);
// Until four lines are used, a newline continues in the same frame. At four lines, or if bit 0 is
// already set, it sets the bit, ends the frame and advances the step with sub-state +0x2e cleared.
c.V1 = w.ReadU16(c.S0 + 0x8); c.V0 = c.V1 & 1;
if (c.V0 == 0) {
c.V0 = (uint)(short)w.ReadU16(c.S0 + 0x4); c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
if (c.V0 != 0) {
c.V0 = c.V1 | 1; goto L4; }

c.V0 = c.V1 | 1; w.WriteU16(c.S0 + 0x8, (ushort)c.V0); }

w.WriteU16(c.S0 + 0x6, 0);
c.V0 = w.ReadU16(c.S2 + 0x2c); w.WriteU16(c.S2 + 0x2e, 0); c.V0 = c.V0 + 1; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
goto L48;
// Stores the per-glyph delay at 0x801d7d3b, which the glyph path copies into the wait counter.
L7: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d24); c.V1 = c.V0 + 1; c.At = 0x801d0000U; w.WriteU32(c.At + 0x7d24, c.V1); c.V0 = w.ReadU8(c.V0); c.At = 0x801d0000U; w.WriteU8(c.At + 0x7d3b, (byte)c.V0);
goto L4;
// Loads the wait counter directly. When 0x801d7d20 is clear it also ends the frame.
L8: c.V1 = w.ReadU32(c.S4 - 0x16); c.V0 = c.V1 + 1; w.WriteU32(c.S4 - 0x16, c.V0); c.V0 = w.ReadU8(c.V1); c.V1 = 0x801d0000U; c.V1 = w.ReadU32(c.V1 + 0x7d20); if (c.V1 != 0) { w.WriteU8(c.S4, (byte)c.V0);
goto L4;
 }

w.WriteU8(c.S4, (byte)c.V0);
goto L48;
L9: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 != 0) { c.V1 = 8;
goto L4;
 }

c.V1 = 8; c.S1 = 0x801d0000U; c.S1 = w.ReadU32(c.S1 + 0x7d3c); c.S0 = 0; c.S0 = c.S0 + 1;
// Writes 8 to +0x32 on the first five nodes of the list headed at 0x801d7d3c. Next pointers are
// followed with no null check, so the list must hold at least five nodes.
while (true) { Interrupts.Poll(c, m); c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0); w.WriteU16(c.S1 + 0x32, (ushort)c.V1); c.S1 = w.ReadU32(c.S1); if (c.V0 == 0) { break; } c.S0 = c.S0 + 1; }
c.S0 = c.S0 + 1;
goto L48;
L10: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 != 0) { goto L16; }
// Operands are an actor index, then a flag byte. Bit 0 picks the texture origin pair from
// 0x80181a28/0x80181a2c, and bit 7 mirrors the portrait by swapping left and right u.
c.V1 = w.ReadU32(c.S1); c.V0 = c.V1 + 1; w.WriteU32(c.S1, c.V0); c.S0 = w.ReadU8(c.V1); c.V0 = c.V1 + 2; w.WriteU32(c.S1, c.V0); c.T2 = w.ReadU8(c.V1 + 1); c.S1 = w.ReadU32(c.S1 + 0x2c); c.V0 = c.T2 & 1; c.V1 = c.S0 << 1;
c.At = 0x80180000U; c.At = c.At + c.V0; c.A0 = w.ReadU8(c.At + 0x1a28);
c.At = 0x80180000U; c.At = c.At + c.V0; c.A1 = w.ReadU8(c.At + 0x1a2c);
c.At = 0x80180000U; c.At = c.At + c.V1; c.V1 = w.ReadU16(c.At + 0x1a30);
c.V0 = 0x94; w.WriteU16(c.S1 + 0x1a, (ushort)c.V0); c.V0 = c.T2 & 0x80;
if (c.V0 == 0) { w.WriteU16(c.S1 + 0xe, (ushort)c.V1); }
else { w.WriteU16(c.S1 + 0xe, (ushort)c.V1); c.V1 = c.A0; c.V0 = c.V1 + 0x2f; goto L11; }
c.V0 = c.A0; c.V1 = c.V0 + 0x2f;
// u spans 0x2f past the origin and v spans 0x48. With origin 0, a mirrored portrait has u 0x2f on
// the left and 0 on the right.
L11: w.WriteU8(c.S1 + 0x24, (byte)c.V0); w.WriteU8(c.S1 + 0xc, (byte)c.V0); w.WriteU8(c.S1 + 0x30, (byte)c.V1); w.WriteU8(c.S1 + 0x18, (byte)c.V1); c.V0 = c.A1; c.V1 = c.V0 + 0x48; w.WriteU8(c.S1 + 0x19, (byte)c.V0); w.WriteU8(c.S1 + 0xd, (byte)c.V0); w.WriteU8(c.S1 + 0x31, (byte)c.V1); w.WriteU8(c.S1 + 0x25, (byte)c.V1);
// All four corners start at one point, 0x1e left of and 0x24 below the stored position. With 6 in
// 0x801d7d34, L34 grows the node 8 wide and 12 tall per frame, ending 0x30 by 0x48 and centred on
// that point.
c.V0 = w.ReadU16(c.S3); c.V0 = c.V0 - 0x1e; w.WriteU16(c.S1 + 0x2c, (ushort)c.V0); w.WriteU16(c.S1 + 0x20, (ushort)c.V0); w.WriteU16(c.S1 + 0x14, (ushort)c.V0); w.WriteU16(c.S1 + 0x8, (ushort)c.V0);
c.V0 = w.ReadU16(c.S3 + 0x4); c.V0 = c.V0 + 0x24; w.WriteU16(c.S1 + 0x2e, (ushort)c.V0); w.WriteU16(c.S1 + 0x22, (ushort)c.V0); w.WriteU16(c.S1 + 0x16, (ushort)c.V0); w.WriteU16(c.S1 + 0xa, (ushort)c.V0);
c.V0 = c.S0 << 1; c.At = 0x80180000U; c.At = c.At + c.V0; c.V0 = w.ReadU16(c.At + 0x1a38); w.WriteU16(c.S3 + 0x10, (ushort)c.V0);
c.RA = 2149315368U;
SoTN_no3.CutsceneUnk1_no3(c, m);
c.RA = 2149315376U;
SoTN_no3.CutsceneUnk4_no3(c, m);
c.A0 = c.S0 & 0xffff; c.A1 = c.S2; c.V0 = 0x1fe; w.WriteU16(c.S1 + 0x26, (ushort)c.V0); w.WriteU16(c.S1 + 0x32, 0);
c.RA = 2149315400U;
SoTN_no3.DrawCutsceneActorName_no3(c, m);
c.V0 = 6; w.WriteU16(c.S3 + 0xc, (ushort)c.V0); c.V0 = 3; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
goto L48;
L12: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 != 0) { c.V1 = 8;
goto L4;
 }

c.V1 = 8; c.S1 = 0x801d0000U; c.S1 = w.ReadU32(c.S1 + 0x7d3c); c.S0 = 0; c.S0 = c.S0 + 1;
while (true) { Interrupts.Poll(c, m); c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0); w.WriteU16(c.S1 + 0x32, (ushort)c.V1); c.S1 = w.ReadU32(c.S1); if (c.V0 == 0) { break; } c.S0 = c.S0 + 1; }
c.S0 = c.S0 + 1;
// Passes the index held at 0x801d7d58 to the pointer at 0x8003c7b4, then marks the slot -1.
c.S0 = 0x801d0000U; c.S0 = c.S0 + 0x7d58; c.A0 = w.ReadU32(c.S0); c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x384c); c.RA = 2149315508U;
Dispatcher.Call(c, m, c.V0);
c.V0 = 0xffffffffU; w.WriteU32(c.S0, c.V0); c.V0 = 6; c.At = 0x801d0000U; w.WriteU16(c.At + 0x7d34, (ushort)c.V0); c.V0 = 4; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
goto L48;
L13: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 != 0) { goto L16; }
// Operands are x then y for the position pair. The next node spans y to y + 0x48, and the node
// after it is placed at y - 1.
c.V1 = w.ReadU32(c.S3 - 4); c.S1 = w.ReadU32(c.S3 + 40); c.V0 = c.V1 + 1; w.WriteU32(c.S3 - 4, c.V0); c.A0 = w.ReadU8(c.V1); c.V0 = c.V1 + 2; w.WriteU32(c.S3 - 4, c.V0); w.WriteU16(c.S3, (ushort)c.A0); c.V0 = w.ReadU8(c.V1 + 1); w.WriteU16(c.S3 + 4, (ushort)c.V0); c.S1 = w.ReadU32(c.S1); w.WriteU16(c.S1 + 0x16, (ushort)c.V0); w.WriteU16(c.S1 + 0xa, (ushort)c.V0); c.V0 = w.ReadU16(c.S3 + 4); c.V0 = c.V0 + 0x48; w.WriteU16(c.S1 + 0x2e, (ushort)c.V0); w.WriteU16(c.S1 + 0x22, (ushort)c.V0); c.V0 = w.ReadU16(c.S3 + 4); c.S1 = w.ReadU32(c.S1); c.V0 = c.V0 - 1; w.WriteU16(c.S1 + 0xa, (ushort)c.V0); c.V0 = 0xf6; w.WriteU8(c.S1 + 0xc, (byte)c.V0); c.V0 = 0x18; w.WriteU16(c.S3 + 0xc, (ushort)c.V0); c.V0 = 5; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0); w.WriteU16(c.S2 + 0x2e, 0);
goto L48;
L14: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 != 0) { c.V0 = 0x18; goto L4; }
c.V0 = 0x18; c.At = 0x801d0000U; w.WriteU16(c.At + 0x7d34, (ushort)c.V0); c.V0 = 6; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
goto L48;
L15: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 == 0) { goto L28; }
L16: c.V0 = w.ReadU32(c.S1); c.V0 = c.V0 + 2; w.WriteU32(c.S1, c.V0);
goto L4;
L17: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 != 0) { goto L4; }
c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x3808); c.RA = 2149315808U;
Dispatcher.Call(c, m, c.V0);
if (c.V0 != 0) { goto L4; }
goto L19;
L18: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 != 0) { goto L4; }
c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x3808); c.RA = 2149315864U;
Dispatcher.Call(c, m, c.V0);
c.V1 = 1; if (c.V0 != c.V1) { goto L4; }
// Steps back onto the command byte so the wait repeats next frame. These two commands take no
// operands, so one byte is exact.
L19: c.V0 = w.ReadU32(c.S1); c.V0 = c.V0 - 1; w.WriteU32(c.S1, c.V0);
goto L48;
L20: c.V1 = w.ReadU32(c.S1); c.V0 = c.V1 + 1; w.WriteU32(c.S1, c.V0); c.T1 = w.ReadU8(c.V1); c.V0 = c.V1 + 2; w.WriteU32(c.S1, c.V0); c.A1 = w.ReadU8(c.V1 + 1); c.V0 = c.V1 + 3; w.WriteU32(c.S1, c.V0); c.A0 = w.ReadU8(c.V1 + 2); c.V0 = c.V1 + 4; w.WriteU32(c.S1, c.V0); c.T1 = c.T1 << 4; c.T1 = c.T1 | c.A1; c.T1 = c.T1 << 4; c.T1 = c.T1 | c.A0; c.A0 = w.ReadU8(c.V1 + 3); c.T1 = c.T1 << 4; c.A0 = c.T1 | c.A0; c.RA = 2149315980U;
SoTN_no3.SetCutsceneEnd_no3(c, m);
goto L4;
// Reads a halfword index at the address the four digits form. It then picks the 4-byte entry that
// many entries past the operands: index 2 selects the entry 8 bytes after them. L23 decodes that
// entry as a jump, the same way it does for L22.
L21: c.V1 = w.ReadU32(c.S1); c.V0 = c.V1 + 1; w.WriteU32(c.S1, c.V0); c.T1 = w.ReadU8(c.V1); c.V0 = c.V1 + 2; w.WriteU32(c.S1, c.V0); c.A0 = w.ReadU8(c.V1 + 1); c.V0 = c.V1 + 3; w.WriteU32(c.S1, c.V0); c.V0 = w.ReadU8(c.V1 + 2); c.A1 = c.V1 + 4; w.WriteU32(c.S1, c.A1); c.T1 = c.T1 << 4; c.T1 = c.T1 | c.A0; c.T1 = c.T1 << 4; c.T1 = c.T1 | c.V0; c.V0 = w.ReadU8(c.V1 + 3); c.T1 = c.T1 << 4; c.T1 = c.T1 | c.V0; c.V1 = w.ReadU16(c.T1); c.V1 = c.V1 << 2; c.V1 = c.V1 + c.A1;
goto L23;
L22: c.V1 = w.ReadU32(c.S1);
// Four operand bytes are packed a nibble apart, and 0x100000 is added to form the new script
// pointer. Bytes 0x1, 0x2, 0x3, 0x4 give 0x1234, so the script continues at 0x101234. The fourth
// byte is read through the stored pointer, which already points at it.
L23: c.V0 = c.V1 + 1; w.WriteU32(c.S1, c.V0); c.T1 = w.ReadU8(c.V1); c.V0 = c.V1 + 2; w.WriteU32(c.S1, c.V0); c.A0 = w.ReadU8(c.V1 + 1); c.V0 = c.V1 + 3; w.WriteU32(c.S1, c.V0); c.V0 = w.ReadU8(c.V1 + 2); c.V1 = 0x801d0000U; c.V1 = w.ReadU32(c.V1 + 0x7d24); c.T1 = c.T1 << 4; c.T1 = c.T1 | c.A0; c.T1 = c.T1 << 4; c.T1 = c.T1 | c.V0; c.V0 = w.ReadU8(c.V1); c.T1 = c.T1 << 4; c.T1 = c.T1 | c.V0; c.V0 = 0x100000; c.V0 = c.T1 + c.V0; w.WriteU32(c.S1, c.V0);
goto L4;
// Waits until bit n of 0x801d7dd0 is set, where n is the operand taken mod 32. It then clears the
// bit and consumes the operand. L31 waits the same way but leaves the bit set.
L24: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d24); c.A0 = 0x801d0000U; c.A0 = w.ReadU32(c.A0 + 0x7dd0); c.V1 = w.ReadU8(c.V0); c.V0 = c.A0 >> (int)(c.V1 & 31); c.V0 = c.V0 & 1;
if (c.V0 == 0) { c.V0 = 1; goto L45; }
c.V0 = 1; c.V0 = c.V0 << (int)(c.V1 & 31); c.V0 = ~(0u | c.V0); c.V1 = w.ReadU32(c.S1); c.V0 = c.V0 & c.A0; c.At = 0x801d0000U; w.WriteU32(c.At + 0x7dd0, c.V0); c.V1 = c.V1 + 1; w.WriteU32(c.S1, c.V1);
goto L4;
// Sets bit n (mod 32) of 0x801d7dd0, which L24 and L31 wait on.
L25: c.V1 = w.ReadU32(c.S1); c.A0 = 0x801d0000U; c.A0 = w.ReadU32(c.A0 + 0x7dd0); c.V0 = c.V1 + 1; w.WriteU32(c.S1, c.V0); c.V1 = w.ReadU8(c.V1); c.V0 = 1; c.V0 = c.V0 << (int)(c.V1 & 31); c.V0 = c.V0 | c.A0; c.At = 0x801d0000U; w.WriteU32(c.At + 0x7dd0, c.V0);
goto L4;
// Clearing 0x801d7d60 stops the CutsceneRun call at the top.
L26: c.At = 0x801d0000U; w.WriteU16(c.At + 0x7d60, 0);
goto L4;
L27: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 == 0) { c.A1 = 1; }

        else {
// While 0x801d7d20 is set, this command's five operand bytes are skipped unread. The count must
// match the five reads below.
c.A1 = 1; c.V0 = w.ReadU32(c.S1); c.V0 = c.V0 + 5; w.WriteU32(c.S1, c.V0);
goto L4;
 }
c.V1 = w.ReadU32(c.S1); c.A2 = 0; c.V0 = c.V1 + 1; w.WriteU32(c.S1, c.V0); c.T1 = w.ReadU8(c.V1); c.V0 = c.V1 + 2; w.WriteU32(c.S1, c.V0); c.T0 = w.ReadU8(c.V1 + 1); c.V0 = c.V1 + 3; w.WriteU32(c.S1, c.V0); c.A3 = w.ReadU8(c.V1 + 2); c.V0 = c.V1 + 4; w.WriteU32(c.S1, c.V0); c.A0 = w.ReadU8(c.V1 + 3); c.V0 = c.V1 + 5; w.WriteU32(c.S1, c.V0); c.T2 = w.ReadU8(c.V1 + 4); c.T1 = c.T1 << 4; c.T1 = c.T1 | c.T0; c.T1 = c.T1 << 4; c.T1 = c.T1 | c.A3; c.T1 = c.T1 << 4; c.T1 = c.T1 | c.A0; c.A0 = 0x100000; c.A0 = c.T1 + c.A0; c.V0 = c.T2 << 1; c.At = 0x80180000U; c.At = c.At + c.V0;
// LoadTPage arguments: tp 1, abr 0, x from the halfword table at 0x80181a34 indexed by the fifth
// operand, y 0x100, 0x30 wide and 0x48 tall.
c.A3 = w.ReadU16(c.At + 0x1a34); c.V0 = 0x100; w.WriteU32(c.SP + 0x10, c.V0); c.V0 = 0x30; w.WriteU32(c.SP + 0x14, c.V0); c.V0 = 0x48; w.WriteU32(c.SP + 0x18, c.V0); c.RA = 2149316512U;
SoTN_main.LoadTPage(c, m);
goto L4;
L28: c.V1 = w.ReadU32(c.S1); c.V0 = c.V1 + 1; w.WriteU32(c.S1, c.V0); c.A2 = w.ReadU8(c.V1); c.V0 = c.V1 + 2; w.WriteU32(c.S1, c.V0); c.A0 = w.ReadU8(c.V1 + 1); c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x3824); c.A1 = c.A2 << 4; c.A0 = c.A0 | c.A1; c.RA = 2149316572U;
Dispatcher.Call(c, m, c.V0);
goto L4;
L29: c.At = 0x801d0000U; w.WriteU32(c.At + 0x7dd0, 0); c.At = 0x801d0000U; w.WriteU32(c.At + 0x7d20, 0); c.At = 0x801d0000U; w.WriteU32(c.At + 0x7dd4, 0);
goto L4;
L30: c.V1 = w.ReadU32(c.S1); c.V0 = c.V1 + 1; w.WriteU32(c.S1, c.V0); c.V1 = w.ReadU8(c.V1); c.V0 = 1; c.V0 = c.V0 << (int)(c.V1 & 31); c.V1 = 0x801d0000U; c.V1 = w.ReadU32(c.V1 + 0x7dd0); c.V0 = ~(0u | c.V0); c.V0 = c.V0 & c.V1; c.At = 0x801d0000U; w.WriteU32(c.At + 0x7dd0, c.V0);
goto L4;
L31: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d24); c.V1 = w.ReadU8(c.V0); c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7dd0); c.V0 = c.V0 >> (int)(c.V1 & 31); c.V0 = c.V0 & 1;
if (c.V0 == 0) { goto L45; }
c.V0 = w.ReadU32(c.S1); c.V0 = c.V0 + 1; w.WriteU32(c.S1, c.V0);
goto L4;
L32: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d20); if (c.V0 != 0) { goto L4; }
// Reloads the wait at 0x801d7d3a from the delay byte at 0x801d7d3b (set by L7), so every character
// costs that many frames.
c.V0 = w.ReadU8(c.S1 + 0x17); w.WriteU8(c.S1 + 0x16, (byte)c.V0); c.V0 = 0x20;
// A space (0x20) only moves the cursor 2 units and ends the frame; nothing is drawn.
if (c.V1 != c.V0) { c.A0 = c.SP + 0x20; }
else { c.A0 = c.SP + 0x20; c.V1 = 0x801d0000U; c.V1 = c.V1 + 0x7d2e; c.V0 = w.ReadU16(c.V1); c.V0 = c.V0 + 2; w.WriteU16(c.V1, (ushort)c.V0); goto L48; }
c.V0 = c.A2 & 0xf; c.V0 = c.V0 << 1; c.V0 = c.V0 + 0x380; w.WriteU16(c.SP + 0x20, (ushort)c.V0); c.V0 = c.A2 & 0xf0; c.V0 = c.V0 >> 1; c.A1 = 0x801d0000U; c.A1 = (uint)(short)w.ReadU16(c.A1 + 0x7d2e); c.V1 = 0x801d0000U; c.V1 = (uint)(short)w.ReadU16(c.V1 + 0x7d32); c.V0 = c.V0 + 0xf0; w.WriteU16(c.SP + 0x22, (ushort)c.V0); c.V0 = 2; w.WriteU16(c.SP + 0x24, (ushort)c.V0); c.V0 = 8; w.WriteU16(c.SP + 0x26, (ushort)c.V0); c.A2 = c.V1 << 1; c.A2 = c.A2 + c.V1; c.A2 = c.A2 << 2; c.A2 = c.A2 + 0x100; c.A2 = c.A2 << 16; c.A2 = (uint)((int)c.A2 >> 16); c.RA = 2149316900U;
if (!DialogueGlyphs.Draw(c, w)) { SoTN_main.MoveImage(c, m); }
c.V0 = 0x801d0000U; c.V0 = w.ReadU16(c.V0 + 0x7d2e); c.V0 = c.V0 + 2; c.At = 0x801d0000U; w.WriteU16(c.At + 0x7d2e, (ushort)c.V0);
goto L48;
L33: c.A0 = 2; c.RA = 2149316940U;
SoTN_no3.ScaleCutsceneAvatar_no3(c, m);
c.V0 = 0x801d0000U; c.V0 = (uint)(short)w.ReadU16(c.V0 + 0x7d34); c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
if (c.V0 != 0) {
goto L48; }

c.V0 = w.ReadU16(c.S2 + 0x2c); c.V0 = c.V0 - 1; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
goto L48;
L34: c.S1 = 0x801d0000U; c.S1 = w.ReadU32(c.S1 + 0x7d50); c.V0 = w.ReadU16(c.S1 + 0x20); c.A0 = w.ReadU16(c.S1 + 0x2c); c.V1 = w.ReadU16(c.S1 + 0x16); c.A1 = w.ReadU16(c.S1 + 0x2e); c.V0 = c.V0 - 0x4; c.A0 = c.A0 + 0x4; c.V1 = c.V1 - 0x6; c.A1 = c.A1 + 0x6; w.WriteU16(c.S1 + 0x20, (ushort)c.V0); w.WriteU16(c.S1 + 0x8, (ushort)c.V0); w.WriteU16(c.S1 + 0x2c, (ushort)c.A0); w.WriteU16(c.S1 + 0x14, (ushort)c.A0); w.WriteU16(c.S1 + 0x16, (ushort)c.V1); w.WriteU16(c.S1 + 0xa, (ushort)c.V1); w.WriteU16(c.S1 + 0x2e, (ushort)c.A1); w.WriteU16(c.S1 + 0x22, (ushort)c.A1); c.V0 = 0x801d0000U; c.V0 = w.ReadU16(c.V0 + 0x7d34); c.V0 = c.V0 - 0x1; c.At = 0x801d0000U; w.WriteU16(c.At + 0x7d34, (ushort)c.V0); c.V0 = c.V0 << 16;
if (c.V0 != 0) { c.V0 = 1; goto L48; }
// Entries are 0x34 bytes apart from 0x80086fec, so index 2 gives 0x80087054.
c.V0 = 1; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0); c.V1 = 0x801d0000U; c.V1 = w.ReadU32(c.V1 + 0x7d58); c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = 0x80080000U; c.V1 = c.V1 + 0x6fec; c.S1 = c.V0 + c.V1;
if (c.S1 == 0) { goto L48; }
w.WriteU16(c.S1 + 0x32, 0);
while (true) { Interrupts.Poll(c, m); c.S1 = w.ReadU32(c.S1); if (c.S1 == 0) { goto L48; } w.WriteU16(c.S1 + 0x32, 0); }
L35: c.S1 = 0x801d0000U; c.S1 = w.ReadU32(c.S1 + 0x7d50); c.V0 = w.ReadU16(c.S1 + 0x20); c.A0 = w.ReadU16(c.S1 + 0x2c); c.V1 = w.ReadU16(c.S1 + 0x16); c.A1 = w.ReadU16(c.S1 + 0x2e); c.V0 = c.V0 + 0x4; c.A0 = c.A0 - 0x4; c.V1 = c.V1 + 0x6; c.A1 = c.A1 - 0x6; w.WriteU16(c.S1 + 0x20, (ushort)c.V0); w.WriteU16(c.S1 + 0x8, (ushort)c.V0); w.WriteU16(c.S1 + 0x2c, (ushort)c.A0); w.WriteU16(c.S1 + 0x14, (ushort)c.A0); w.WriteU16(c.S1 + 0x16, (ushort)c.V1); w.WriteU16(c.S1 + 0xa, (ushort)c.V1); w.WriteU16(c.S1 + 0x2e, (ushort)c.A1); w.WriteU16(c.S1 + 0x22, (ushort)c.A1);
// The right edge is clamped to 3 left of the stored x once it reaches x - 2.
c.V1 = 0x801d0000U; c.V1 = (uint)(short)w.ReadU16(c.V1 + 0x7d28); c.V0 = (uint)(short)w.ReadU16(c.S1 + 0x14); c.A0 = c.V1; c.V1 = c.V1 - 2; c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 == 0) { c.V0 = c.A0 - 3; w.WriteU16(c.S1 + 0x2c, (ushort)c.V0); w.WriteU16(c.S1 + 0x14, (ushort)c.V0); }
c.V0 = 0x801d0000U; c.V0 = w.ReadU16(c.V0 + 0x7d34); c.V0 = c.V0 - 1; c.At = 0x801d0000U; w.WriteU16(c.At + 0x7d34, (ushort)c.V0); c.V0 = c.V0 << 16;
goto L41;
// The sub-state at entity+0x2e selects the work: 0 allocates and lays out the chain, 1 slides it,
// 2 fades it. Any other value does nothing.
L36: c.V1 = w.ReadU16(c.S2 + 0x2e); c.A2 = 1;
if (c.V1 == c.A2) {
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); }
else {
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
if (c.V0 != 0) {
if (c.V1 == 0) { c.A0 = 2; goto L37; }
c.A0 = 2; goto L48; }
c.V0 = 2;
if (c.V1 != c.V0) { goto L48; }
goto L39;
// Requests a chain with arguments 2 and 0x48 through the pointer at 0x8003c7b8, and a -1 result
// destroys this entity. 0x801d7dd4 is set first, which the skip check at the top requires.
L37: c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x3848); c.At = 0x801d0000U; w.WriteU32(c.At + 0x7dd4, c.A2); c.A1 = 0x48; c.RA = 2149317416U;
Dispatcher.Call(c, m, c.V0);
// The result is sign-extended from 16 bits, so 0xffff counts as -1.
c.V0 = c.V0 << 16; c.V1 = (uint)((int)c.V0 >> 16); c.V0 = 0xffffffffU;
if (c.V1 != c.V0) {
c.V0 = c.V1 << 1; }
else { c.V0 = c.V1 << 1; c.A0 = c.S2; goto L47; }
c.A2 = 0x801d0000U; c.A2 = c.A2 + 0x7d54; w.WriteU32(c.A2, c.V1); c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = 0x80080000U; c.V1 = c.V1 + 0x6fec; c.S1 = c.V0 + c.V1; if (c.S1 == 0) { c.A0 = 0;
goto L38;
 }

// Each node gets colour 0x7f,0,0, x 0xf7, a y one more than the previous node's (starting from
// 0x801d7d2c), a speed from the halfword table at 0x80181a3c, and 0xf70 as x in 1/16 units (0xf70
// / 16 = 0xf7).
c.A0 = 0; c.A1 = 0x7f; c.V1 = 0xf7; c.T1 = c.A2 - 0x28; c.T0 = 0x1fe; c.A3 = 0x80180000U; c.A3 = c.A3 + 0x1a3c; c.A2 = 0xf70;
while (true) { Interrupts.Poll(c, m); w.WriteU8(c.S1 + 0x10, (byte)c.A1); w.WriteU8(c.S1 + 0x4, (byte)c.A1); w.WriteU8(c.S1 + 0x11, 0); w.WriteU8(c.S1 + 0x5, 0); w.WriteU8(c.S1 + 0x12, 0); w.WriteU8(c.S1 + 0x6, 0); w.WriteU16(c.S1 + 0x14, (ushort)c.V1); w.WriteU16(c.S1 + 0x8, (ushort)c.V1); c.V0 = w.ReadU16(c.T1); w.WriteU16(c.S1 + 0x26, (ushort)c.T0); w.WriteU16(c.S1 + 0x32, 0); c.V0 = c.A0 + c.V0; w.WriteU16(c.S1 + 0x16, (ushort)c.V0); w.WriteU16(c.S1 + 0xa, (ushort)c.V0); c.V0 = c.A0 << 16; c.V0 = (uint)((int)c.V0 >> 15); c.V0 = c.V0 + c.A3; c.V0 = w.ReadU16(c.V0); w.WriteU16(c.S1 + 0x2c, (ushort)c.A2); w.WriteU16(c.S1 + 0x20, (ushort)c.V0); c.S1 = w.ReadU32(c.S1);
if (c.S1 == 0) { break; }
c.A0 = c.A0 + 1; }
c.A0 = c.A0 + 1;
goto L38;
}
c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7d54); c.V1 = c.V0 << 1; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2; c.V0 = 0x80080000U; c.V0 = c.V0 + 0x6fec; c.S1 = c.V1 + c.V0;
if (c.S1 == 0) { c.A0 = 0; }
else { c.A0 = 0; c.A1 = 4;
// Subtracts the speed from the 1/16 position, then raises the speed by 2. Adding 15 before the
// shift rounds negatives toward zero, so -1 becomes 0.
do { Interrupts.Poll(c, m); c.V0 = w.ReadU16(c.S1 + 0x2c); c.V1 = w.ReadU16(c.S1 + 0x20); c.V0 = c.V0 - c.V1; w.WriteU16(c.S1 + 0x2c, (ushort)c.V0); c.V0 = w.ReadU16(c.S1 + 0x20); c.V1 = (uint)(short)w.ReadU16(c.S1 + 0x2c); c.V0 = c.V0 + 2;
if ((int)c.V1 >= 0) {
w.WriteU16(c.S1 + 0x20, (ushort)c.V0); }

else {
w.WriteU16(c.S1 + 0x20, (ushort)c.V0); c.V1 = c.V1 + 0xf; }

c.V0 = (uint)((int)c.V1 >> 4); w.WriteU16(c.S1 + 0x8, (ushort)c.V0); c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
// Nodes whose x would fall below 5 are pinned at 4. A0 stays 0 only when every node is pinned,
// which ends the slide.
if (c.V0 != 0) { w.WriteU16(c.S1 + 0x8, (ushort)c.A1); }
else { c.A0 = 1; }
c.S1 = w.ReadU32(c.S1); } while (c.S1 != 0); }
c.V0 = c.A0 << 16;
if (c.V0 != 0) { goto L48; }
c.S0 = 0x801d0000U; c.S0 = c.S0 + 0x7d54; c.A0 = w.ReadU32(c.S0); c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x384c); c.RA = 2149317816U;
Dispatcher.Call(c, m, c.V0);
c.S1 = 0x801d0000U; c.S1 = w.ReadU32(c.S1 + 0x7d50); c.V0 = 0xffffffffU; w.WriteU32(c.S0, c.V0);
c.S1 = w.ReadU32(c.S1); c.V0 = 0x11; w.WriteU16(c.S1 + 0x32, (ushort)c.V0);
c.S1 = w.ReadU32(c.S1); c.V0 = 0x51; w.WriteU16(c.S1 + 0x32, (ushort)c.V0);
L38: c.V0 = w.ReadU16(c.S2 + 0x2e); c.V0 = c.V0 + 1; w.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
goto L48;
L39: c.S1 = 0x801d0000U; c.S1 = w.ReadU32(c.S1 + 0x7d50); c.S1 = w.ReadU32(c.S1); c.V0 = w.ReadU8(c.S1 + 0x4); c.V0 = (uint)(c.V0 < 0x10U ? 1 : 0);
if (c.V0 == 0) {
c.A0 = 0; }
else { c.A0 = 0; w.WriteU8(c.S1 + 0x28, 0); w.WriteU8(c.S1 + 0x1c, 0); w.WriteU8(c.S1 + 0x10, 0); w.WriteU8(c.S1 + 0x4, 0);
goto L40;
 }
// Each channel steps toward its limit and sets A0 when it moves. L41 sets the step back to 1 only
// on a frame where nothing moved.
c.V0 = w.ReadU8(c.S1 + 0x28); c.A0 = 1; c.V0 = c.V0 - 0x10; w.WriteU8(c.S1 + 0x28, (byte)c.V0); w.WriteU8(c.S1 + 0x1c, (byte)c.V0); w.WriteU8(c.S1 + 0x10, (byte)c.V0); w.WriteU8(c.S1 + 0x4, (byte)c.V0);
L40: c.V0 = w.ReadU8(c.S1 + 0x6); c.V0 = (uint)(c.V0 < 0x7fU ? 1 : 0);
if (c.V0 == 0) {
c.V0 = 0x7f; }
else { c.V0 = 0x7f; c.V0 = w.ReadU8(c.S1 + 0x12); c.A0 = 1; c.V0 = c.V0 + 8; }

w.WriteU8(c.S1 + 0x12, (byte)c.V0); w.WriteU8(c.S1 + 0x6, (byte)c.V0); c.S1 = w.ReadU32(c.S1); c.V0 = w.ReadU8(c.S1 + 0x4); c.V0 = (uint)(c.V0 < 0x10U ? 1 : 0);
if (c.V0 != 0) {
c.V0 = 0x10; }
else { c.V0 = 0x10; c.V0 = w.ReadU8(c.S1 + 0x6); c.A0 = 1; c.V0 = c.V0 - 15; }
w.WriteU8(c.S1 + 0x6, (byte)c.V0); w.WriteU8(c.S1 + 0x5, (byte)c.V0); w.WriteU8(c.S1 + 0x4, (byte)c.V0); c.V0 = c.A0 << 16;
L41: if (c.V0 != 0) {
c.V0 = 1; goto L48; }

c.V0 = 1; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
goto L48;
L42: c.S1 = 0x801d0000U; c.S1 = w.ReadU32(c.S1 + 0x7d50); c.V0 = 0x801d0000U; c.V0 = w.ReadU16(c.V0 + 0x7d34); c.S1 = w.ReadU32(c.S1); c.V0 = c.V0 - 1; c.At = 0x801d0000U; w.WriteU16(c.At + 0x7d34, (ushort)c.V0); c.V0 = c.V0 << 16; c.V1 = (uint)((int)c.V0 >> 16); c.V0 = (uint)((int)c.V1 < 0xc ? 1 : 0);
// Starting from 24, the counter spends 12 frames lowering byte +0xc by 0x14 on even counts and
// 0x15 on odd ones. It then moves the bottom edge up 6 per frame, and at 0 it sets step 1.
if (c.V0 == 0) { c.S1 = w.ReadU32(c.S1); c.V1 = w.ReadU8(c.S1 + 0xc); c.V0 = c.V1 + 0xec; w.WriteU8(c.S1 + 0xc, (byte)c.V0); c.V0 = 0x801d0000U; c.V0 = w.ReadU16(c.V0 + 0x7d34); c.V0 = c.V0 & 1;
if (c.V0 == 0) { c.V0 = c.V1 - 0x15; goto L48; }
c.V0 = c.V1 - 0x15; w.WriteU8(c.S1 + 0xc, (byte)c.V0);
goto L48; }
if (c.V1 != 0) { c.V0 = 1; }
else { c.V0 = 1; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0); c.V0 = 8; w.WriteU16(c.S1 + 0x32, (ushort)c.V0); goto L43; }
c.V0 = w.ReadU16(c.S1 + 0x2e); c.V0 = c.V0 - 6; w.WriteU16(c.S1 + 0x2e, (ushort)c.V0); w.WriteU16(c.S1 + 0x22, (ushort)c.V0);
L43: c.S1 = w.ReadU32(c.S1); c.V0 = 8; w.WriteU16(c.S1 + 0x32, (ushort)c.V0);
goto L48;
L44: c.V0 = w.ReadU8(c.S4); c.V0 = c.V0 - 1; w.WriteU8(c.S4, (byte)c.V0);
goto L48;
// Moves the script pointer back one byte onto the command just read, so the same wait runs again
// next frame. Callers arrive here before consuming their operand.
L45: c.V1 = 0x801d0000U; c.V1 = c.V1 + 0x7d24; c.V0 = w.ReadU32(c.V1); c.V0 = c.V0 - 1; w.WriteU32(c.V1, c.V0);
goto L48;
// Setting byte 0x8003be21 makes step 0 destroy later entities instead of restarting. Bit 2 of
// 0x8003cb04 is the bit the skip check at the top accepts.
L46: c.A0 = 0x17; c.V1 = 0x80040000U; c.V1 = w.ReadU32(c.V1 - 0x37c0); c.V0 = 1; c.At = 0x80040000U; w.WriteU8(c.At - 0x41df, (byte)c.V0); c.A1 = 1; c.RA = 2149318324U;
Dispatcher.Call(c, m, c.V1);
c.V1 = 0x80040000U; c.V1 = c.V1 - 0x34fc; c.V0 = w.ReadU32(c.V1); c.A0 = c.S2; c.At = 0x80040000U; w.WriteU32(c.At - 0x38fc, 0); c.V0 = c.V0 | 4; w.WriteU32(c.V1, c.V0);
L47: c.RA = 2149318364U;
SoTN_no3.DestroyEntity_no3(c, m);
}
// Epilogue for the 0x48-byte frame built on entry.
L48: c.RA = w.ReadU32(c.SP + 0x44); c.S4 = w.ReadU32(c.SP + 0x40); c.S3 = w.ReadU32(c.SP + 0x3c); c.S2 = w.ReadU32(c.SP + 0x38); c.S1 = w.ReadU32(c.SP + 0x34); c.S0 = w.ReadU32(c.SP + 0x30); c.SP = c.SP + 0x48; return;
L49: c.A0 = 0x80180000U; c.A0 = c.A0 + 0xad0; c.RA = 2149318576U;
SoTN_no3.InitializeEntity_no3(c, m);
c.V0 = 0xfc; w.WriteU32(c.S0 + 0x40, c.V0); c.V0 = 0x2000; c.At = 0x80070000U; w.WriteU32(c.At + 0x2ef4, c.V0); c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7dd0); c.V1 = 1; c.At = 0x80040000U; w.WriteU32(c.At - 0x3748, 0); c.At = 0x80070000U; w.WriteU32(c.At + 0x2efc, c.V1); c.V0 = c.V0 | 0x100; c.At = 0x801d0000U; w.WriteU32(c.At + 0x7dd0, c.V0);
goto L59;
L50: c.V0 = (uint)(short)w.ReadU16(c.S4 + 0x2); c.V0 = (uint)((int)c.V0 < 0x34 ? 1 : 0);
if (c.V0 != 0) {
// Holds 0x2000 in 0x80072ef4 until the signed halfword at S4+2 reaches 0x34.
c.V0 = 1; c.At = 0x80070000U; w.WriteU8(c.At + 0x3510, (byte)c.V0); c.V0 = 0x2000; c.At = 0x80070000U; w.WriteU32(c.At + 0x2ef4, c.V0); c.V0 = 1;
goto L58;
 }

c.At = 0x80070000U; w.WriteU32(c.At + 0x2ef4, 0); c.V1 = w.ReadU16(c.S2 + 0x2c); c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7dd0); c.V1 = c.V1 + 1; c.V0 = c.V0 | 0x80; c.At = 0x801d0000U; w.WriteU32(c.At + 0x7dd0, c.V0); w.WriteU16(c.S2 + 0x2c, (ushort)c.V1); c.V0 = 1;
goto L58;
L51: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7dd0); c.V0 = c.V0 & 0x20; if (c.V0 == 0) { c.A0 = 1; }

        else {
c.A0 = 1; c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x37ac); c.S3 = 0x80080000U; c.S3 = c.S3 - 0x27a8; c.S1 = 0; c.RA = 2149318792U;
Dispatcher.Call(c, m, c.V0);
c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x3824); c.A0 = 0x6a2; c.RA = 2149318812U;
Dispatcher.Call(c, m, c.V0);
c.A0 = c.S3;
while (true) { Interrupts.Poll(c, m); c.A1 = c.S3 + 0x1780; c.RA = 2149318824U;
// Spawns up to six entities of type 0x59, stopping early when 0x801c54d4 returns null. Each
// spawned entity gets its index 0..5 at +0x30.
Dispatcher.Call(c, m, 0x801c54d4U);
c.S0 = c.V0;
if (c.S0 == 0) { c.A0 = 0x59; goto L52; }
c.A0 = 0x59; c.A1 = c.S4; c.A2 = c.S0; c.RA = 2149318848U;
SoTN_no3.CreateEntityFromEntity_no3(c, m);
w.WriteU16(c.S0 + 0x30, (ushort)c.S1); c.S1 = c.S1 + 1; c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
if (c.V0 == 0) { break; }
c.A0 = c.S3; }
c.A0 = c.S3;
L52: c.V0 = 0x10000; c.At = 0x80070000U; w.WriteU32(c.At + 0x2ef4, c.V0); c.V0 = w.ReadU16(c.S2 + 0x2c); c.V1 = 0x10; w.WriteU16(c.S2 + 0x7c, (ushort)c.V1); c.V0 = c.V0 + 1; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0); }
c.V0 = 1;
goto L58;
L53: c.V0 = 0x801d0000U; c.V0 = w.ReadU32(c.V0 + 0x7dd0); c.V0 = c.V0 & 0x40;
if (c.V0 == 0) { c.V0 = 1; goto L57; }
c.V0 = 1; c.V0 = w.ReadU16(c.S2 + 0x7c); c.V0 = c.V0 - 1; w.WriteU16(c.S2 + 0x7c, (ushort)c.V0); c.V0 = c.V0 & 0xffff;
if (c.V0 != 0) { c.V0 = 1; goto L57; }
// On a -1 result the +0x7c countdown is put back to 1, so the request repeats next frame.
c.V0 = 1; c.A0 = 1; c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x3848); c.A1 = 1; c.RA = 2149318984U;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16; c.S1 = (uint)((int)c.V0 >> 16); c.V0 = 0xffffffffU;
if (c.S1 == c.V0) {
c.V0 = c.S1 << 1; }
else {
c.V0 = c.S1 << 1; c.V0 = c.V0 + c.S1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.S1; c.V0 = c.V0 << 2; c.V1 = 0x80080000U; c.V1 = c.V1 + 0x6fec; c.A0 = c.V0 + c.V1; c.V0 = w.ReadU32(c.S2 + 0x34); c.V1 = 0x800000; w.WriteU32(c.S2 + 0x64, c.S1); c.V0 = c.V0 | c.V1; w.WriteU32(c.S2 + 0x34, c.V0); c.V0 = 0xff; w.WriteU8(c.A0 + 0xc, (byte)c.V0); w.WriteU8(c.A0 + 0xd, (byte)c.V0); c.V0 = 0x50; w.WriteU16(c.A0 + 0x26, (ushort)c.V0); c.V0 = 0x35; w.WriteU16(c.A0 + 0x8, 0); w.WriteU16(c.A0 + 0xa, 0); w.WriteU8(c.A0 + 0x5, 0); w.WriteU8(c.A0 + 0x6, 0); w.WriteU8(c.A0 + 0x4, 0); w.WriteU16(c.A0 + 0x32, (ushort)c.V0); c.V0 = w.ReadU16(c.S2 + 0x2c); c.V0 = c.V0 + 1; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
goto L56; }
c.V0 = w.ReadU16(c.S2 + 0x7c); c.V0 = c.V0 + 1; w.WriteU16(c.S2 + 0x7c, (ushort)c.V0);
goto L56;
L54: c.V1 = w.ReadU32(c.S2 + 0x64); c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = 0x80080000U; c.V1 = c.V1 + 0x6fec; c.A0 = c.V0 + c.V1; c.V0 = w.ReadU8(c.A0 + 0x6); c.V0 = c.V0 + 8; w.WriteU8(c.A0 + 0x4, (byte)c.V0); c.V1 = w.ReadU8(c.A0 + 0x4); w.WriteU8(c.A0 + 0x6, (byte)c.V0); c.V1 = (uint)(c.V1 < 0xf0U ? 1 : 0);
if (c.V1 != 0) { w.WriteU8(c.A0 + 0x5, (byte)c.V0);
goto L56;
 }

w.WriteU8(c.A0 + 0x5, (byte)c.V0); c.V0 = w.ReadU16(c.S2 + 0x2c); c.A0 = 0x80080000U; c.A0 = c.A0 - 0x3368; c.V0 = c.V0 + 1; w.WriteU16(c.S2 + 0x2c, (ushort)c.V0); c.RA = 2149319240U;
SoTN_no3.DestroyEntity_no3(c, m);
c.A0 = 0xa1; c.A1 = 0x80070000U; c.A1 = c.A1 + 0x30f4; c.S0 = 0x80040000U; c.S0 = c.S0 - 0x3824; c.V0 = w.ReadU32(c.A1); c.V1 = w.ReadU32(c.S0); c.V0 = c.V0 | 1; w.WriteU32(c.A1, c.V0); c.RA = 2149319280U;
Dispatcher.Call(c, m, c.V1);
c.V0 = w.ReadU32(c.S0); c.A0 = 0x30f; c.RA = 2149319296U;
Dispatcher.Call(c, m, c.V0);
c.V0 = 1;
goto L57;
L55: c.V1 = w.ReadU32(c.S2 + 0x64); c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = 0x80080000U; c.V1 = c.V1 + 0x6fec; c.A0 = c.V0 + c.V1; c.V0 = w.ReadU8(c.A0 + 0x6); c.V0 = c.V0 - 8; w.WriteU8(c.A0 + 0x4, (byte)c.V0); c.V1 = w.ReadU8(c.A0 + 0x4); w.WriteU8(c.A0 + 0x6, (byte)c.V0);
// The value falls by 8 and stops only at exactly 0, so it must start at a multiple of 8. From 0xf0
// it takes 30 frames.
if (c.V1 != 0) { w.WriteU8(c.A0 + 0x5, (byte)c.V0); }
else {
w.WriteU8(c.A0 + 0x5, (byte)c.V0); c.A0 = c.S2; c.RA = 2149319384U;
SoTN_no3.DestroyEntity_no3(c, m);
c.S4 = 0x80080000U; c.S4 = c.S4 - 0x3f28; c.V0 = 1; w.WriteU32(c.S0 + 0x40, 0); c.At = 0x80040000U; w.WriteU32(c.At - 0x3748, c.V0); c.A0 = c.S4; c.RA = 2149319416U;
SoTN_no3.DestroyEntity_no3(c, m);
c.A0 = 0x17; c.A1 = c.S4; c.RA = 2149319428U;
SoTN_no3.CreateEntityFromCurrentEntity_no3(c, m); }
L56: c.V0 = 1;
L57: c.At = 0x80070000U; w.WriteU32(c.At + 0x2ef4, 0);
L58: c.At = 0x80070000U; w.WriteU32(c.At + 0x2efc, c.V0);
// Pops a 0x28-byte frame with RA at +0x24.
L59: c.RA = w.ReadU32(c.SP + 0x24); c.S4 = w.ReadU32(c.SP + 0x20); c.S3 = w.ReadU32(c.SP + 0x1c); c.S2 = w.ReadU32(c.SP + 0x18); c.S1 = w.ReadU32(c.SP + 0x14); c.S0 = w.ReadU32(c.SP + 0x10); c.SP = c.SP + 0x28; return;
L60: c.A0 = 0x80180000U; c.A0 = c.A0 + 0xb00; c.RA = 2149319588U;
SoTN_no3.InitializeEntity_no3(c, m);
goto L70;
L61: c.A0 = 4; c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x3848); c.A1 = 1; c.RA = 2149319620U;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16; c.S2 = (uint)((int)c.V0 >> 16); c.V0 = 0xffffffffU;
if (c.S2 == c.V0) { c.V1 = 0x800000; goto L70; }
c.V1 = 0x800000; c.V0 = w.ReadU32(c.S1 + 0x34); w.WriteU32(c.S1 + 0x64, c.S2); c.V0 = c.V0 | c.V1; c.V1 = c.S0 & 0xffff; w.WriteU32(c.S1 + 0x34, c.V0); c.V0 = (uint)(c.V1 < 0xa9U ? 1 : 0);
if (c.V0 == 0) {
c.V0 = c.V1 << 1; }
else {
// IDs below 0xa9 index 0x34-byte records through the pointer at 0x8003c830. Other IDs have 0xa9
// subtracted and index 32-byte records through 0x8003c834.
c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.V1 = 0x80040000U; c.V1 = w.ReadU32(c.V1 - 0x37d0); c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.A0 = w.ReadU16(c.V0 + 0x2c); c.A1 = w.ReadU16(c.V0 + 0x2e);
goto L62; }
c.S0 = c.S0 - 0xa9; c.V0 = c.S0 & 0xffff; c.V1 = 0x80040000U; c.V1 = w.ReadU32(c.V1 - 0x37cc); c.V0 = c.V0 << 5; c.V0 = c.V0 + c.V1; c.A0 = w.ReadU16(c.V0 + 0x18); c.A1 = w.ReadU16(c.V0 + 0x1a);
L62: c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x37d4); c.A2 = c.S3; c.RA = 2149319768U;
Dispatcher.Call(c, m, c.V0);
// u = (S3 & 7) * 16 + 1..15 and v = (S3 & 0x18) * 2 + 0x81..0x8f. For example, S3 = 0x0b gives u
// 0x31..0x3f and v 0x91..0x9f, and +0xe gets S3 + 0x1d0.
c.V0 = c.S2 << 1; c.V0 = c.V0 + c.S2; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.S2; c.V0 = c.V0 << 2; c.V1 = 0x80080000U; c.V1 = c.V1 + 0x6fec; c.A3 = c.V0 + c.V1; c.V1 = c.S3; c.A0 = c.V1 & 7; c.A0 = c.A0 << 4; c.A1 = c.A0 | 1; c.A0 = c.A0 | 0xf; c.V1 = c.V1 & 0x18; c.V1 = c.V1 << 1; c.A2 = c.V1 | 0x81; c.V1 = c.V1 | 0x8f; c.V0 = 0x1a; w.WriteU16(c.A3 + 0x1a, (ushort)c.V0); c.V0 = c.S3 + 0x1d0; w.WriteU16(c.A3 + 0xe, (ushort)c.V0); c.V0 = 0x80;
w.WriteU8(c.A3 + 0x2a, (byte)c.V0); w.WriteU8(c.A3 + 0x1e, (byte)c.V0); w.WriteU8(c.A3 + 0x12, (byte)c.V0); w.WriteU8(c.A3 + 0x6, (byte)c.V0); w.WriteU8(c.A3 + 0x29, (byte)c.V0); w.WriteU8(c.A3 + 0x1d, (byte)c.V0); w.WriteU8(c.A3 + 0x11, (byte)c.V0); w.WriteU8(c.A3 + 0x5, (byte)c.V0); w.WriteU8(c.A3 + 0x28, (byte)c.V0); w.WriteU8(c.A3 + 0x1c, (byte)c.V0); w.WriteU8(c.A3 + 0x10, (byte)c.V0); w.WriteU8(c.A3 + 0x4, (byte)c.V0);
c.V0 = 0x80; w.WriteU16(c.A3 + 0x26, (ushort)c.V0); c.V0 = 8; w.WriteU8(c.A3 + 0x24, (byte)c.A1); w.WriteU8(c.A3 + 0xc, (byte)c.A1); w.WriteU8(c.A3 + 0x30, (byte)c.A0); w.WriteU8(c.A3 + 0x18, (byte)c.A0); w.WriteU8(c.A3 + 0x19, (byte)c.A2); w.WriteU8(c.A3 + 0xd, (byte)c.A2); w.WriteU8(c.A3 + 0x31, (byte)c.V1); w.WriteU8(c.A3 + 0x25, (byte)c.V1); w.WriteU16(c.A3 + 0x32, (ushort)c.V0); c.V0 = w.ReadU16(c.S1 + 0x2c); c.V0 = c.V0 + 1;
goto L68;
L63: c.V0 = c.S3 << 2; c.At = 0x80180000U; c.At = c.At + c.V0; c.A0 = (uint)(short)w.ReadU16(c.At + 0x1aec); c.At = 0x80180000U; c.At = c.At + c.V0; c.A1 = (uint)(short)w.ReadU16(c.At + 0x1aee); c.RA = 2149320000U;
SoTN_no3.UnkEntityFunc0_no3(c, m);
goto L67;
L64: c.S0 = w.ReadU16(c.S1 + 0x7c); c.S0 = c.S0 - 1; w.WriteU16(c.S1 + 0x7c, (ushort)c.S0); c.RA = 2149320028U;
SoTN_no3.MoveEntity_no3(c, m);
// The half-width is (16 - n) * 7 / 16. n = 15 gives 0 and n = 0 gives 7, so the quad opens to 14
// wide around the entity x.
c.S0 = c.S0 & 0xffff; c.V0 = 0x10; c.V0 = c.V0 - c.S0; c.V1 = c.V0 << 3; c.A0 = c.V1 - c.V0;
if ((int)c.A0 < 0) { c.A0 = c.A0 + 0xf; }
c.V1 = w.ReadU32(c.S1 + 0x64); c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = 0x80080000U; c.V1 = c.V1 + 0x6fec; c.A3 = c.V0 + c.V1; c.V0 = w.ReadU16(c.S1 + 0x2); c.V1 = (uint)((int)c.A0 >> 4); c.V0 = c.V0 - c.V1; w.WriteU16(c.A3 + 0x20, (ushort)c.V0); w.WriteU16(c.A3 + 0x8, (ushort)c.V0); c.A1 = w.ReadU16(c.S1 + 0x6); c.V0 = 6; w.WriteU16(c.A3 + 0x32, (ushort)c.V0); c.V0 = w.ReadU16(c.A3 + 0x8); c.A1 = c.A1 - c.V1; c.V1 = c.V1 & 0xffff; c.V1 = c.V1 << 1; w.WriteU16(c.A3 + 0xa, (ushort)c.A1); c.A0 = w.ReadU16(c.A3 + 0xa); c.V0 = c.V0 + c.V1; w.WriteU16(c.A3 + 0x16, (ushort)c.A1); w.WriteU16(c.A3 + 0x2c, (ushort)c.V0); w.WriteU16(c.A3 + 0x14, (ushort)c.V0); c.A0 = c.A0 + c.V1; w.WriteU16(c.A3 + 0x2e, (ushort)c.A0);
if (c.S0 != 0) { w.WriteU16(c.A3 + 0x22, (ushort)c.A0); goto L70; }
w.WriteU16(c.A3 + 0x22, (ushort)c.A0); c.V0 = c.S3 << 1; c.V1 = w.ReadU16(c.S1 + 0x2c); c.At = 0x80180000U; c.At = c.At + c.V0; c.V0 = w.ReadU16(c.At + 0x1ae0); c.V1 = c.V1 + 1; w.WriteU16(c.S1 + 0x7c, (ushort)c.V0); w.WriteU16(c.S1 + 0x2c, (ushort)c.V1);
goto L70;
L65: c.V0 = w.ReadU16(c.S1 + 0x7c); c.V0 = c.V0 - 1; w.WriteU16(c.S1 + 0x7c, (ushort)c.V0); c.V0 = c.V0 & 0xffff;
if (c.V0 != 0) { c.V0 = 8; }
else { c.V0 = 8; w.WriteU16(c.S1 + 0x7c, (ushort)c.V0); c.V0 = 0x80040000U; c.V0 = w.ReadU32(c.V0 - 0x3824); c.A0 = 0x7a2; c.RA = 2149320276U;
Dispatcher.Call(c, m, c.V0);
c.V0 = w.ReadU16(c.S1 + 0x2c); c.V0 = c.V0 + 1; w.WriteU16(c.S1 + 0x2c, (ushort)c.V0); }
// Bit 1 of the countdown switches the colour between 0xc0/0x40 and plain 0x80 every two frames.
c.V1 = w.ReadU32(c.S1 + 0x64); c.A0 = 0x80080000U; c.A0 = c.A0 + 0x6fec; c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = w.ReadU16(c.S1 + 0x7c); c.V1 = c.V1 & 2;
if (c.V1 == 0) { c.A3 = c.V0 + c.A0; }
else { c.A3 = c.V0 + c.A0; c.V0 = 0xc0; w.WriteU8(c.A3 + 0x28, (byte)c.V0); w.WriteU8(c.A3 + 0x1c, (byte)c.V0); w.WriteU8(c.A3 + 0x10, (byte)c.V0); w.WriteU8(c.A3 + 0x4, (byte)c.V0); c.V0 = 0x40; w.WriteU8(c.A3 + 0x2a, (byte)c.V0); w.WriteU8(c.A3 + 0x1e, (byte)c.V0); w.WriteU8(c.A3 + 0x12, (byte)c.V0); w.WriteU8(c.A3 + 0x6, (byte)c.V0); w.WriteU8(c.A3 + 0x29, (byte)c.V0); w.WriteU8(c.A3 + 0x1d, (byte)c.V0); w.WriteU8(c.A3 + 0x11, (byte)c.V0); w.WriteU8(c.A3 + 0x5, (byte)c.V0);
goto L70; }
c.V0 = 0x80; w.WriteU8(c.A3 + 0x2a, (byte)c.V0); w.WriteU8(c.A3 + 0x1e, (byte)c.V0); w.WriteU8(c.A3 + 0x12, (byte)c.V0); w.WriteU8(c.A3 + 0x6, (byte)c.V0); w.WriteU8(c.A3 + 0x29, (byte)c.V0); w.WriteU8(c.A3 + 0x1d, (byte)c.V0); w.WriteU8(c.A3 + 0x11, (byte)c.V0); w.WriteU8(c.A3 + 0x5, (byte)c.V0); w.WriteU8(c.A3 + 0x28, (byte)c.V0); w.WriteU8(c.A3 + 0x1c, (byte)c.V0); w.WriteU8(c.A3 + 0x10, (byte)c.V0); w.WriteU8(c.A3 + 0x4, (byte)c.V0);
goto L70;
// The top edge rises 0x20 per frame. While the countdown is 2 or more, the sides also close in by
// 1.
L66: c.V1 = w.ReadU32(c.S1 + 0x64); c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = 0x80080000U; c.V1 = c.V1 + 0x6fec; c.A3 = c.V0 + c.V1; c.V0 = w.ReadU16(c.A3 + 0x16); c.V0 = c.V0 - 0x20; w.WriteU16(c.A3 + 0x16, (ushort)c.V0); w.WriteU16(c.A3 + 0xa, (ushort)c.V0); c.V0 = w.ReadU16(c.S1 + 0x7c); c.V0 = (uint)(c.V0 < 2U ? 1 : 0);
if (c.V0 == 0) { c.V1 = w.ReadU16(c.A3 + 0x20); c.A0 = w.ReadU16(c.A3 + 0x2c); c.V0 = c.V1 + 1; w.WriteU16(c.A3 + 0x20, (ushort)c.V0); c.V0 = c.A0 - 1; w.WriteU16(c.A3 + 0x8, (ushort)c.V1); w.WriteU16(c.A3 + 0x2c, (ushort)c.V0); w.WriteU16(c.A3 + 0x14, (ushort)c.A0); }
c.V0 = w.ReadU16(c.S1 + 0x7c); c.V0 = c.V0 - 1; w.WriteU16(c.S1 + 0x7c, (ushort)c.V0); c.V0 = c.V0 & 0xffff;
if (c.V0 != 0) { goto L70; }
L67: c.V0 = w.ReadU16(c.S1 + 0x2c); c.V1 = 0x10; w.WriteU16(c.S1 + 0x7c, (ushort)c.V1); c.V0 = c.V0 + 1;
L68: w.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
goto L70;
L69: c.V1 = w.ReadU32(c.S1 + 0x64); c.V0 = c.V1 << 1; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.V1; c.V0 = c.V0 << 2; c.V1 = 0x80080000U; c.V1 = c.V1 + 0x6fec; c.A3 = c.V0 + c.V1; c.V0 = w.ReadU16(c.A3 + 0x2e); c.V0 = c.V0 - 0x10; w.WriteU16(c.A3 + 0x2e, (ushort)c.V0); w.WriteU16(c.A3 + 0x22, (ushort)c.V0); c.V0 = w.ReadU16(c.S1 + 0x7c); c.V0 = c.V0 - 1; w.WriteU16(c.S1 + 0x7c, (ushort)c.V0); c.V0 = c.V0 & 0xffff;
if (c.V0 != 0) { c.A0 = c.S1; }
else { c.A0 = c.S1; c.V0 = w.ReadU16(c.S1 + 0x2c); c.V0 = c.V0 + 1; w.WriteU16(c.A0 + 0x2c, (ushort)c.V0); c.RA = 2149320732U;
SoTN_no3.DestroyEntity_no3(c, m); }
// Pops a 0x30-byte frame with RA at +0x28.
L70: c.RA = w.ReadU32(c.SP + 0x28); c.S3 = w.ReadU32(c.SP + 0x24); c.S2 = w.ReadU32(c.SP + 0x20); c.S1 = w.ReadU32(c.SP + 0x1c); c.S0 = w.ReadU32(c.SP + 0x18); c.SP = c.SP + 0x30;
		}
#endif
}
