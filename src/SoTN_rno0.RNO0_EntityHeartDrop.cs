/*
 * These routines update objects held in memory. They work on the register context c and the memory
 * m, keep working values at fixed byte offsets from a base address, and return results in V0. The
 * three entity routines take the entity's base address in A0 and branch on a step counter at
 * offset 44. Helpers are called either directly or through Dispatcher.Call with a 32-bit address
 * loaded from memory. Routines that need a stack frame lower SP and spill RA and the S registers
 * they use into it, then reload them before releasing the frame. The message box works on a linked
 * list of 52-byte records chosen by an index it keeps at offset 100, and the collider check
 * returns a bitmask in V0.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.Translation.TextPatches;

public static partial class SoTN_rno0 {
/// <summary>
/// Runs one update of the entity whose address arrives in A0 and is kept in A2. On step 0 it either
/// destroys the entity or stores one of two handler addresses at offset 184. On steps 1 to 4 it may
/// set its bit and jump to step 5. Every path that does not destroy the entity ends by calling the
/// handler at offset 184.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void RNO0_EntityHeartDrop(CpuContext c, IMemory m) {
PSMemory mp = (PSMemory) m;
c.SP -= 24;
c.A2 = c.A0;
mp.WriteU32(c.SP + 16, c.RA);
// A step of zero selects the setup path below.
c.V0 = mp.ReadU16(c.A2 + 44);
if (c.V0 == 0) {
c.V0 = (uint) (c.V0 < 5 ? 1 : 0);
// Offset 48 holds a parameter. The parameter plus 312 is saved at offset 180 as the bit number
// tested here and set again on a later step.
c.V0 = mp.ReadU16(c.A2 + 48);
c.A0 = c.V0 + 312;
c.V0 = c.A0;
mp.WriteU16(c.A2 + 180, (ushort) c.V0);
c.V0 = c.V0 & 0xFFFF;
// The bit number splits into a byte index (>>3) and a bit within that byte (&7). For example,
// parameter 5 gives 317, which is bit 5 of byte 39 in the table at 0x80040000 - 0x4114.
c.V0 = c.V0 >> 3;
c.At = 0x80040000;
c.At = c.At + c.V0;
c.V0 = mp.ReadU8(c.At - 0x4114);
c.V1 = c.A0 & 0x7;
c.V0 = (uint) ((int) c.V0 >> (int) (c.V1 & 31));
c.V0 = c.V0 & 0x1;
c.A0 = c.A0 - 312;
// If the bit is already set, the entity is destroyed and the method returns without calling any
// handler.
if (c.V0 != 0) {
c.A0 = c.A2;
c.RA = 0x801BDF38;
DestroyEntity_rno0(c, m);
c.RA = mp.ReadU32(c.SP + 16);
c.SP += 24;
return;
}
// A0 is back to the raw parameter and is used as a halfword index into the table at 0x80180000 +
// 3980.
c.V0 = c.A0 & 0xFFFF;
c.V0 = c.V0 << 1;
c.At = 0x80180000;
c.At = c.At + c.V0;
c.A0 = mp.ReadU16(c.At + 3980);
// Table values below 128 select the first handler address. Values of 128 and up select the second
// and have 128 removed, so 130 gives the second handler and the value 2.
c.V0 = (uint) (c.A0 < 128 ? 1 : 0);
if (c.V0 != 0) {
c.V0 = 0x801C0000;
c.V0 = c.V0 - 16036;
mp.WriteU32(c.A2 + 184, c.V0);
} else {
c.V0 = 0x801C0000;
c.V0 = c.V0 - 13456;
mp.WriteU32(c.A2 + 184, c.V0);
c.A0 = c.A0 - 128;
}
// The remaining value goes back to offset 48 with bit 15 set, so 2 becomes 0x8002.
c.V0 = 32768;
c.V0 = c.A0 + c.V0;
mp.WriteU16(c.A2 + 48, (ushort) c.V0);
} else {
// Only steps 1 to 4 can set the bit; step 5 and above go straight to the handler call.
c.V0 = (uint) (c.V0 < 5 ? 1 : 0);
c.A0 = mp.ReadU16(c.A2 + 180);
if (c.V0 != 0) {
// A nonzero byte at offset 72 ORs the bit numbered by offset 180 into the same table and sets the
// step to 5. While the step stays at 5, this branch is skipped.
c.V0 = mp.ReadU8(c.A2 + 72);
c.A1 = c.A0 >> 3;
if (c.V0 != 0) {
c.A0 = c.A0 & 0x7;
c.V0 = 1;
c.At = 0x80040000;
c.At = c.At + c.A1;
c.V1 = mp.ReadU8(c.At - 0x4114);
c.V0 = c.V0 << (int) (c.A0 & 31);
c.V1 = c.V1 | c.V0;
c.V0 = 5;
c.At = 0x80040000;
c.At = c.At + c.A1;
mp.WriteU8(c.At - 0x4114, (byte) c.V1);
mp.WriteU16(c.A2 + 44, (ushort) c.V0);
}
}
}
// Both live paths end here and call the handler stored by the step-0 path, with the entity again
// in A0.
c.V0 = mp.ReadU32(c.A2 + 184);
c.A0 = c.A2;
c.RA = 0x801BDFF0;
Dispatcher.Call(c, m, c.V0);
c.RA = mp.ReadU32(c.SP + 16);
c.SP += 24;
}

[MethodImpl(MethodImplOptions.NoInlining)] public static void RNO0_EntityMessageBox(CpuContext c, IMemory m) {
// PreHook.Run gets the first chance with MessageBox; if it returns false, the built-in body is
// skipped entirely.
if (!PreHook.Run(MessageBox, c, m)) return;
RNO0_EntityMessageBox_Impl(c, m);
}

/// <summary>
/// Runs a five-step sequence on the entity in S0. Step 0 sets up and picks a record, step 1 lays
/// out the list nodes, and step 2 fills a byte buffer from the text and passes it to LoadTPage.
/// Step 3 animates the nodes over 8 calls, and step 4 counts down and then destroys the entity.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void RNO0_EntityMessageBox_Impl(CpuContext c, IMemory m) {
PSMemory mp = (PSMemory) m;
c.SP -= 80;
mp.WriteU32(c.SP + 56, c.S0);
c.S0 = c.A0;
mp.WriteU32(c.SP + 72, c.RA);
mp.WriteU32(c.SP + 68, c.S3);
mp.WriteU32(c.SP + 64, c.S2);
mp.WriteU32(c.SP + 60, c.S1);
c.V1 = mp.ReadU16(c.S0 + 44);
// Steps 5 and above do nothing. Otherwise the step indexes a 4-byte entry in the jump table at
// 0x801B0000 + 0x5BD8.
c.V0 = (uint) (c.V1 < 5 ? 1 : 0);
if (c.V0 == 0) {
c.V0 = c.V1 << 2;
goto L_Return;
}
c.V0 = c.V1 << 2;
c.At = 0x801B0000;
c.At = c.At + c.V0;
c.V0 = mp.ReadU32(c.At + 0x5BD8);
// The five known entry addresses map to local labels. Any other value is called through the
// dispatcher, and the method returns straight from there.
switch (c.V0) {
    case 0x801BE048: goto L_801BE048;
    case 0x801BE12C: goto L_801BE12C;
    case 0x801BE308: goto L_801BE308;
    case 0x801BE3E0: goto L_801BE3E0;
    case 0x801BE4E4: goto L_801BE4E4;
    default: {
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
    }
}
L_801BE048:
c.A0 = 0x80180000;
c.A0 = c.A0 + 0xA44;
c.RA = 0x801BE058;
RNO0_InitializeEntity(c, m);
// Sets bit 16 and toggles bit 27 of the flags word at offset 52. If the limit at offset 48, which
// step 4 compares against, is zero, it defaults to 0x60.
c.V1 = 0x10000;
c.V0 = mp.ReadU32(c.S0 + 52);
c.A0 = mp.ReadU16(c.S0 + 48);
c.V0 = c.V0 | c.V1;
c.V1 = 0x8000000;
c.V0 = c.V0 ^ c.V1;
mp.WriteU32(c.S0 + 52, c.V0);
if (c.A0 == 0) {
c.V0 = 0x60;
mp.WriteU16(c.S0 + 48, (ushort) c.V0);
}
// Calls the function whose address is stored at 0x80040000 - 0x3848, with A0 = 4 and A1 = 3. A
// result of -1 writes step 0 again, so the same work is retried on the next update.
c.A0 = 0x4;
c.V0 = 0x80040000;
c.V0 = mp.ReadU32(c.V0 - 0x3848);
c.A1 = 0x3;
c.RA = 0x801BE098;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.A0 = (uint) ((int) c.V0 >> 16);
c.V0 = 0xFFFFFFFF;
if (c.A0 == c.V0) {
c.V0 = c.A0 << 1;
mp.WriteU16(c.S0 + 44, (ushort) 0);
goto L_Return;
}
// The shifts and adds multiply the index by 52, as ((a*3)*4 + a)*4. Index 2 gives 104, so A1 is
// 0x80086FEC + 104.
c.V0 = c.A0 << 1;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V1 = 0x80080000;
c.V1 = c.V1 + 0x6FEC;
c.A1 = c.V0 + c.V1;
c.V0 = mp.ReadU32(c.S0 + 52);
c.V1 = 0x800000;
// The index is kept at offset 100 so steps 1, 3 and 4 can rebuild the same record address. Bit 23
// of the flags is also set.
mp.WriteU32(c.S0 + 100, c.A0);
c.V0 = c.V0 | c.V1;
mp.WriteU32(c.S0 + 52, c.V0);
// Each node reached through the next pointer at offset 0, starting with the record itself, gets 8
// in its halfword at offset 50.
if (c.A1 != 0) {
c.V0 = 0x8;
do {
ZalriVel.Runtime.Interrupts.Poll(c, m);
mp.WriteU16(c.A1 + 50, (ushort) c.V0);
c.A1 = mp.ReadU32(c.A1);
} while (c.A1 != 0);
}
// The text at offset 124 begins with two size bytes: width goes to offset 128 and height to offset
// 130, and the pointer skips past both. This step does not change offset 44 itself.
c.A0 = mp.ReadU32(c.S0 + 124);
c.V0 = mp.ReadU8(c.A0);
mp.WriteU16(c.S0 + 128, (ushort) c.V0);
c.V0 = mp.ReadU32(c.S0 + 124);
c.V1 = mp.ReadU8(c.A0 + 0x1);
c.V0 = c.V0 + 0x2;
mp.WriteU32(c.S0 + 124, c.V0);
mp.WriteU16(c.S0 + 130, (ushort) c.V1);
goto L_Return;
L_801BE12C:
c.A0 = c.SP + 32;
c.A1 = 0;
c.A2 = 0;
c.V0 = 384;
mp.WriteU16(c.SP + 34, (ushort) c.V0);
c.V0 = 64;
mp.WriteU16(c.SP + 32, (ushort) 0);
mp.WriteU16(c.SP + 36, (ushort) c.V0);
c.V0 = mp.ReadU16(c.S0 + 130);
c.A3 = 0;
mp.WriteU16(c.SP + 38, (ushort) c.V0);
c.RA = 0x801BE15C;
SoTN_main.ClearImage(c, m);
c.V1 = mp.ReadU32(c.S0 + 100);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 0x80080000;
c.V1 = c.V1 + 0x6FEC;
c.A1 = c.V0 + c.V1;
c.A2 = 0;
if (c.A1 != 0) {
c.A0 = 0x80;
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = 0x3;
// Node 0 takes the entity position at offsets 2 and 6, moved left by half the width and up by half
// the height. It also gets the two size bytes at offsets 24 and 25.
if (c.A2 == 0) {
c.V0 = 0x6;
mp.WriteU8(c.A1 + 7, (byte) c.V0);
c.V0 = 0x10;
mp.WriteU16(c.A1 + 26, (ushort) c.V0);
c.V0 = mp.ReadU16(c.S0 + 128);
c.V1 = mp.ReadU16(c.S0 + 2);
c.V0 = c.V0 >> 1;
c.V1 = c.V1 - c.V0;
mp.WriteU16(c.A1 + 8, (ushort) c.V1);
c.V0 = mp.ReadU16(c.S0 + 130);
c.V1 = mp.ReadU16(c.S0 + 6);
mp.WriteU8(c.A1 + 12, (byte) 0);
mp.WriteU8(c.A1 + 13, (byte) c.A0);
c.V0 = c.V0 >> 1;
c.V1 = c.V1 - c.V0;
mp.WriteU16(c.A1 + 10, (ushort) c.V1);
c.V0 = mp.ReadU8(c.S0 + 128);
mp.WriteU8(c.A1 + 24, (byte) c.V0);
c.V1 = mp.ReadU8(c.S0 + 130);
c.V0 = 0x1A1;
mp.WriteU16(c.A1 + 14, (ushort) c.V0);
c.V0 = 0x1FD;
mp.WriteU16(c.A1 + 38, (ushort) c.V0);
c.V0 = 0x8;
mp.WriteU16(c.A1 + 50, (ushort) c.V0);
mp.WriteU8(c.A1 + 25, (byte) c.V1);
} else {
// Each later node gets x/y pairs at 8/10, 20/22, 32/34 and 44/46 and has the three bytes before
// each pair cleared. The x values sit 4 beyond each side, so entity x 128 with width 100 gives 74
// and 182.
mp.WriteU8(c.A1 + 7, (byte) c.V0);
c.V1 = mp.ReadU16(c.S0 + 128);
c.V0 = mp.ReadU16(c.S0 + 2);
c.V1 = c.V1 >> 1;
c.V0 = c.V0 - c.V1;
c.V0 = c.V0 - 0x4;
mp.WriteU16(c.A1 + 32, (ushort) c.V0);
mp.WriteU16(c.A1 + 8, (ushort) c.V0);
c.V1 = mp.ReadU16(c.S0 + 128);
c.V0 = mp.ReadU16(c.S0 + 2);
mp.WriteU8(c.A1 + 40, (byte) 0);
mp.WriteU8(c.A1 + 28, (byte) 0);
mp.WriteU8(c.A1 + 16, (byte) 0);
mp.WriteU8(c.A1 + 4, (byte) 0);
mp.WriteU8(c.A1 + 41, (byte) 0);
mp.WriteU8(c.A1 + 29, (byte) 0);
mp.WriteU8(c.A1 + 17, (byte) 0);
mp.WriteU8(c.A1 + 5, (byte) 0);
mp.WriteU8(c.A1 + 42, (byte) 0);
mp.WriteU8(c.A1 + 30, (byte) 0);
mp.WriteU8(c.A1 + 18, (byte) 0);
mp.WriteU8(c.A1 + 6, (byte) 0);
c.V1 = c.V1 >> 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 0x4;
mp.WriteU16(c.A1 + 44, (ushort) c.V0);
mp.WriteU16(c.A1 + 20, (ushort) c.V0);
c.V0 = 0x1;
// Node 1 uses 4 above the top edge and sets bytes 6, 18, 30 and 42 to 0x80. Every node after it
// uses 4 below the bottom edge and sets bytes 5, 17, 29 and 41 instead.
if (c.A2 == c.V0) {
c.V1 = mp.ReadU16(c.S0 + 130);
c.V0 = mp.ReadU16(c.S0 + 6);
mp.WriteU8(c.A1 + 42, (byte) c.A0);
mp.WriteU8(c.A1 + 30, (byte) c.A0);
mp.WriteU8(c.A1 + 18, (byte) c.A0);
mp.WriteU8(c.A1 + 6, (byte) c.A0);
c.V1 = c.V1 >> 1;
c.V0 = c.V0 - c.V1;
c.V0 = c.V0 - 0x4;
} else {
c.V1 = mp.ReadU16(c.S0 + 130);
c.V0 = mp.ReadU16(c.S0 + 6);
mp.WriteU8(c.A1 + 41, (byte) c.A0);
mp.WriteU8(c.A1 + 29, (byte) c.A0);
mp.WriteU8(c.A1 + 17, (byte) c.A0);
mp.WriteU8(c.A1 + 5, (byte) c.A0);
c.V1 = c.V1 >> 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 0x4;
}
mp.WriteU16(c.A1 + 46, (ushort) c.V0);
mp.WriteU16(c.A1 + 34, (ushort) c.V0);
mp.WriteU16(c.A1 + 22, (ushort) c.V0);
mp.WriteU16(c.A1 + 10, (ushort) c.V0);
c.V0 = 0x1FC;
mp.WriteU16(c.A1 + 38, (ushort) c.V0);
c.V0 = 0x11;
mp.WriteU16(c.A1 + 50, (ushort) c.V0);
}
c.A1 = mp.ReadU32(c.A1);
if (c.A1 == 0) break;
c.A2 = c.A2 + 0x1;
}
c.A2 = c.A2 + 0x1;
}
c.V0 = mp.ReadU16(c.S0 + 44);
c.V0 = c.V0 + 0x1;
goto L_SetState;
L_801BE308:
c.V0 = mp.ReadU16(c.S0 + 128);
c.V1 = mp.ReadU16(c.S0 + 130);
c.V0 = c.V0 >> 1;
long area = (long) (int) c.V0 * (long) (int) c.V1;
c.LO = (uint) area;
c.HI = (uint) (area >> 32);
c.S2 = 0x80080000;
c.S2 = c.S2 - 4124;
c.S1 = c.S2;
c.A0 = mp.ReadU32(c.S0 + 124);
c.A2 = 0;
c.V0 = c.LO;
mp.WriteU16(c.SP + 40, (ushort) 0);
if ((int) c.V0 > 0) {
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
mp.WriteU8(c.S1, (byte) 0);
c.V0 = mp.ReadU16(c.S0 + 128);
c.V1 = mp.ReadU16(c.S0 + 130);
c.V0 = c.V0 >> 1;
long rowArea = (long) (int) c.V0 * (long) (int) c.V1;
c.LO = (uint) rowArea;
c.HI = (uint) (rowArea >> 32);
c.A2 = c.A2 + 0x1;
c.V0 = c.LO;
c.V0 = (uint) ((int) c.A2 < (int) c.V0 ? 1 : 0);
if (c.V0 == 0) break;
c.S1 = c.S1 + 0x1;
}
c.S1 = c.S1 + 0x1;
c.S1 = c.S2;
}
// Reads text bytes until a 0 byte. A byte of 1 resets the cursor at stack 40 and points the output
// at buffer + width*8, which is 16 rows down at the width/2 stride. Any other byte goes to
// RNO0_BlitChar, which returns the next text position in V0.
c.S3 = 0x1;
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = mp.ReadU8(c.A0);
c.A1 = 0;
if (c.V0 == 0) break;
c.A1 = c.SP + 40;
if (c.V0 == c.S3) {
c.V0 = mp.ReadU16(c.S0 + 128);
c.A0 = c.A0 + 0x1;
mp.WriteU16(c.SP + 40, (ushort) 0);
c.V0 = c.V0 << 3;
c.S1 = c.S2 + c.V0;
continue;
}
c.A3 = mp.ReadU16(c.S0 + 128);
c.A2 = c.S1;
c.A3 = c.A3 >> 1;
c.RA = 0x801BE3A8;
RNO0_BlitChar(c, m);
c.A0 = c.V0;
}
// Hands the buffer to LoadTPage with 384, width and height as the stack arguments at 16, 20 and
// 24, then moves to the next step.
c.A0 = c.S2;
c.V0 = 384;
mp.WriteU32(c.SP + 16, c.V0);
c.V0 = mp.ReadU16(c.S0 + 128);
c.A2 = 0;
mp.WriteU32(c.SP + 20, c.V0);
c.V0 = mp.ReadU16(c.S0 + 130);
c.A3 = 0;
mp.WriteU32(c.SP + 24, c.V0);
c.RA = 0x801BE3D8;
SoTN_main.LoadTPage(c, m);
goto L_NextState;
L_801BE3E0:
c.V0 = mp.ReadU16(c.S0 + 134);
c.V1 = mp.ReadU32(c.S0 + 100);
c.V0 = c.V0 + 0x1;
mp.WriteU16(c.S0 + 134, (ushort) c.V0);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.At = 0x80080000;
c.At = c.At + c.V0;
c.A1 = mp.ReadU32(c.At + 0x6FEC);
c.A2 = 0;
if (c.A1 != 0) {
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
// The first node keeps its top y and moves its lower points to top + (height+8)*count/8. Later
// nodes keep their bottom y and move their upper points up by the same amount; height 16 at count
// 3 gives 24*3/8 = 9. The 0x80 bytes from step 1 drop by 0x10 per call and reach 0 on call 8.
if (c.A2 == 0) {
c.V0 = mp.ReadU16(c.S0 + 130);
c.V1 = mp.ReadU16(c.S0 + 134);
c.V0 = c.V0 + 0x8;
long grow = (long) (int) c.V0 * (long) (int) c.V1;
c.LO = (uint) grow;
c.HI = (uint) (grow >> 32);
c.V0 = c.LO;
// Adding 7 before the shift makes a negative product round toward zero, like a signed divide by 8.
if ((int) c.V0 < 0) { c.V0 = c.V0 + 0x7; }
c.V0 = (uint) ((int) c.V0 >> 3);
c.V1 = mp.ReadU16(c.A1 + 10);
c.A0 = mp.ReadU8(c.A1 + 18);
c.V1 = c.V1 + c.V0;
c.A0 = c.A0 - 0x10;
mp.WriteU16(c.A1 + 46, (ushort) c.V1);
mp.WriteU16(c.A1 + 34, (ushort) c.V1);
mp.WriteU8(c.A1 + 18, (byte) c.A0);
mp.WriteU8(c.A1 + 6, (byte) c.A0);
} else {
c.V0 = mp.ReadU16(c.S0 + 130);
c.V1 = mp.ReadU16(c.S0 + 134);
c.V0 = c.V0 + 0x8;
long grow = (long) (int) c.V0 * (long) (int) c.V1;
c.LO = (uint) grow;
c.HI = (uint) (grow >> 32);
c.V0 = c.LO;
if ((int) c.V0 < 0) { c.V0 = c.V0 + 0x7; }
c.V0 = (uint) ((int) c.V0 >> 3);
c.V1 = mp.ReadU16(c.A1 + 34);
c.A0 = mp.ReadU8(c.A1 + 41);
c.V1 = c.V1 - c.V0;
c.A0 = c.A0 - 0x10;
mp.WriteU16(c.A1 + 22, (ushort) c.V1);
mp.WriteU16(c.A1 + 10, (ushort) c.V1);
mp.WriteU8(c.A1 + 41, (byte) c.A0);
mp.WriteU8(c.A1 + 29, (byte) c.A0);
}
c.A1 = mp.ReadU32(c.A1);
if (c.A1 == 0) break;
c.A2 = c.A2 + 0x1;
}
c.A2 = c.A2 + 0x1;
}
// The step advances and the count resets only when the count is exactly 8.
c.V1 = mp.ReadU16(c.S0 + 134);
c.V0 = 0x8;
if (c.V1 != c.V0) goto L_Return;
L_NextState:
c.V0 = mp.ReadU16(c.S0 + 44);
mp.WriteU16(c.S0 + 134, (ushort) 0);
c.V0 = c.V0 + 0x1;
L_SetState:
mp.WriteU16(c.S0 + 44, (ushort) c.V0);
goto L_Return;
L_801BE4E4:
c.V1 = mp.ReadU32(c.S0 + 100);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.At = 0x80080000;
c.At = c.At + c.V0;
mp.WriteU16(c.At + 0x701E, (ushort) 0);
// The count restarts from 0 here. The entity is destroyed once the count exceeds offset 48, so the
// default 0x60 ends it on call 97 of this step.
c.V0 = mp.ReadU16(c.S0 + 134);
c.V0 = c.V0 + 0x1;
mp.WriteU16(c.S0 + 134, (ushort) c.V0);
c.V1 = mp.ReadU16(c.S0 + 134);
c.V0 = mp.ReadU16(c.S0 + 48);
c.V0 = (uint) (c.V0 < c.V1 ? 1 : 0);
if (c.V0 != 0) {
c.A0 = c.S0;
c.RA = 0x801BE53C;
DestroyEntity_rno0(c, m);
}
L_Return:
c.RA = mp.ReadU32(c.SP + 72);
c.S3 = mp.ReadU32(c.SP + 68);
c.S2 = mp.ReadU32(c.SP + 64);
c.S1 = mp.ReadU32(c.SP + 60);
c.S0 = mp.ReadU32(c.SP + 56);
c.SP += 80;
}

/// <summary>
/// A0 points at pairs of halfwords ended by a first halfword of 0xFF. If A1's low byte is 0, each x
/// offset is subtracted from x at offset 2 of the object pointed to from 0x80070000 - 15432;
/// otherwise it is added. Each y offset is added to that object's offset 6.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void RNO0_CheckColliderOffsets(CpuContext c, IMemory m) {
PSMemory mp = (PSMemory) m;
c.SP -= 88;
mp.WriteU32(c.SP + 72, c.S0);
c.S0 = c.A0;
mp.WriteU32(c.SP + 76, c.S1);
c.S1 = 0;
mp.WriteU32(c.SP + 80, c.S2);
c.S2 = c.A1;
c.V0 = 0xFF;
mp.WriteU32(c.SP + 84, c.RA);
while (true) {
c.V1 = (uint) (short) mp.ReadU16(c.S0);
c.A0 = mp.ReadU16(c.S0);
if (c.V1 == c.V0) break;
c.V0 = c.S2 & 0xFF;
ZalriVel.Runtime.Interrupts.Poll(c, m);
// Each pair shifts the mask left, and bit 0 is set when the word written to stack 16 by the called
// function has bit 0 set. Results of hit, miss, hit give 0b101 = 5.
c.S1 = c.S1 << 1;
if (c.V0 == 0) {
c.V0 = 0x80070000;
c.V0 = mp.ReadU32(c.V0 - 15432);
c.V1 = mp.ReadU16(c.S0);
c.V0 = mp.ReadU16(c.V0 + 0x2);
c.S0 = c.S0 + 0x2;
c.V0 = c.V0 - c.V1;
} else {
c.V0 = 0x80070000;
c.V0 = mp.ReadU32(c.V0 - 15432);
c.V0 = mp.ReadU16(c.V0 + 0x2);
c.S0 = c.S0 + 0x2;
c.V0 = c.V0 + c.A0;
}
c.A0 = c.V0;
// Both coordinates are cut to signed 16 bits. They are then passed with SP+16 and 0 to the
// function whose address is read from 0x80040000 - 0x3844.
c.A0 = c.A0 << 16;
c.A0 = (uint) ((int) c.A0 >> 16);
c.V0 = 0x80070000;
c.V0 = mp.ReadU32(c.V0 - 15432);
c.A2 = c.SP + 16;
c.A1 = mp.ReadU16(c.V0 + 0x6);
c.V0 = mp.ReadU16(c.S0);
c.A3 = 0;
c.A1 = c.A1 + c.V0;
c.A1 = c.A1 << 16;
c.V0 = 0x80040000;
c.V0 = mp.ReadU32(c.V0 - 0x3844);
c.A1 = (uint) ((int) c.A1 >> 16);
c.RA = 0x801BE600;
Dispatcher.Call(c, m, c.V0);
c.V0 = mp.ReadU32(c.SP + 16);
c.V0 = c.V0 & 0x1;
c.S0 = c.S0 + 0x2;
if (c.V0 != 0) {
c.S1 = c.S1 | 0x1;
}
c.V0 = 0xFF;
}
c.V0 = c.S2 & 0xFF;
// Only 8 bits are returned, so with more than 8 pairs the earliest results are shifted out.
c.V0 = c.S1 & 0xFF;
c.RA = mp.ReadU32(c.SP + 84);
c.S2 = mp.ReadU32(c.SP + 80);
c.S1 = mp.ReadU32(c.SP + 76);
c.S0 = mp.ReadU32(c.SP + 72);
c.SP += 88;
}

/// <summary>
/// Follows the parent entity pointed to at offset 128, spawns a new entity every few calls, and
/// destroys itself when the parent's halfword at 38 changes.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void RNO0_EntityUnkId13(CpuContext c, IMemory m) {
PSMemory mp = (PSMemory) m;
c.SP -= 32;
mp.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
mp.WriteU32(c.SP + 24, c.RA);
mp.WriteU32(c.SP + 20, c.S1);
c.V1 = mp.ReadU16(c.S0 + 44);
c.V0 = 0x1;
// Step 0 initializes from 0x80180A98, saves the parent's offset-38 value at offset 140, and falls
// into the step-1 body in the same call. Steps other than 0 and 1 return at once.
if (c.V1 == 0) {
c.A0 = 0x80180000;
c.A0 = c.A0 + 0xA98;
c.RA = 0x801BE690;
RNO0_InitializeEntity(c, m);
c.V0 = mp.ReadU32(c.S0 + 128);
c.V0 = mp.ReadU16(c.V0 + 38);
mp.WriteU16(c.S0 + 140, (ushort) c.V0);
} else if (c.V1 != c.V0) {
goto L_Return;
}
// The byte at 124 counts calls and triggers a spawn when the value read is 5 or more. Counting
// from 0, it fires on the sixth call and resets to 0 even when allocation gives 0.
c.V0 = mp.ReadU8(c.S0 + 124);
c.V1 = c.V0 + 0x1;
c.V0 = (uint) (c.V0 < 5 ? 1 : 0);
mp.WriteU8(c.S0 + 124, (byte) c.V1);
if (c.V0 == 0) {
c.A0 = 0x80080000;
c.A0 = c.A0 - 0x27A8;
c.A1 = c.A0 + 0x1780;
c.RA = 0x801BE6CC;
// RNO0_AllocEntity receives the range from 0x80080000 - 0x27A8 to 0x1780 bytes later; a zero
// result skips the setup.
RNO0_AllocEntity(c, m);
c.S1 = c.V0;
c.A0 = 0x2;
if (c.S1 != 0) {
c.A1 = c.S0;
c.A2 = c.S1;
c.RA = 0x801BE6E4;
// The new entity is built from this one with A0 = 2. It then gets 2 at offset 38, the address
// 0x801C0000 - 13872 at offset 40, and this entity's offset-48 value.
RNO0_CreateEntityFromEntity(c, m);
c.V0 = 0x2;
mp.WriteU16(c.S1 + 38, (ushort) c.V0);
c.V0 = 0x801C0000;
c.V0 = c.V0 - 13872;
mp.WriteU32(c.S1 + 40, c.V0);
c.V0 = mp.ReadU16(c.S0 + 48);
mp.WriteU16(c.S1 + 48, (ushort) c.V0);
}
mp.WriteU8(c.S0 + 124, (byte) 0);
}
// Each call copies the position halfwords at offsets 2 and 6 from the parent.
c.V0 = mp.ReadU32(c.S0 + 128);
c.V1 = mp.ReadU32(c.S0 + 128);
c.V0 = mp.ReadU16(c.V0 + 2);
mp.WriteU16(c.S0 + 2, (ushort) c.V0);
c.V0 = mp.ReadU16(c.V1 + 6);
c.V1 = mp.ReadU32(c.S0 + 128);
mp.WriteU16(c.S0 + 6, (ushort) c.V0);
c.V1 = mp.ReadU16(c.V1 + 38);
c.V0 = mp.ReadU16(c.S0 + 140);
// If the parent's offset-38 value differs from the one saved in step 0, this entity is destroyed.
if (c.V1 != c.V0) {
c.A0 = c.S0;
c.RA = 0x801BE744;
DestroyEntity_rno0(c, m);
}
L_Return:
c.RA = mp.ReadU32(c.SP + 24);
c.S1 = mp.ReadU32(c.SP + 20);
c.S0 = mp.ReadU32(c.SP + 16);
c.SP += 32;
}
}
