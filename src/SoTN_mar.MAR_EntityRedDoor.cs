/*
 * Runs one update of an entity whose record pointer arrives in A0, using a six-step state machine
 * keyed by the halfword at +44 and then a shared drawing tail. Step 0 sets the entity up, obtains
 * a primitive index from a function pointer, and fills the chain of nodes linked through offset 0.
 * Steps 1 to 5 wait on the player's side and distance, move the angle at +132 by 32 per call
 * between 2048, 3072 and 4096, and write global words at 0x8007 offsets 12020 and 12028. The tail
 * places each unmarked node from rcos/rsin of that angle. It then writes four halfwords into a
 * grid, choosing the source half by +86. Callee-saved registers are spilled to a 64-byte stack
 * frame and restored in the epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_mar {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MAR_EntityRedDoor(CpuContext c, IMemory m) {
        PSMemory ram = m as PSMemory;
        // Opens a 64-byte frame and spills RA, FP and S0 to S7 so the epilogue can restore them.
        // S1 keeps the entity pointer for the whole method, so every +N offset below is relative
        // to that record.
        c.SP = c.SP - 64u;
        ram.WriteU32(c.SP + 28u, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 60u, c.RA);
        ram.WriteU32(c.SP + 56u, c.FP);
        ram.WriteU32(c.SP + 52u, c.S7);
        ram.WriteU32(c.SP + 48u, c.S6);
        ram.WriteU32(c.SP + 44u, c.S5);
        ram.WriteU32(c.SP + 40u, c.S4);
        ram.WriteU32(c.SP + 36u, c.S3);
        ram.WriteU32(c.SP + 32u, c.S2);
        ram.WriteU32(c.SP + 24u, c.S0);
        // V1 is the current step. A step of 6 or more skips the state machine and goes straight to
        // the drawing tail, with V1 already holding the step for the test there.
        c.V1 = ram.ReadU16(c.S1 + 44u);
        c.V0 = ((c.V1 < 6u) ? 1u : 0u);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L_800ABC58;
        }
        // The step times 4 indexes a six-entry table of 32-bit code addresses at 0x8019 shifted up
        // minus 21840. Each known address maps to its label below, and any other value is handed
        // to Dispatcher.Call.
        c.V0 = c.V1 << 2;
        c.At = 2149122048u; // lui               $at, 0x8019
        c.At = c.At + c.V0;
        c.V0 = ram.ReadU32(c.At - 21840);
        switch (c.V0) {
            case 0x8018F7AC: goto L_8018F7AC;
            case 0x8018FAF8: goto L_8018FAF8;
            case 0x8018FC84: goto L_8018FC84;
            case 0x8018FD34: goto L_8018FD34;
            case 0x8018FD80: goto L_8018FD80;
            case 0x8018FDC8: goto L_8018FDC8;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
    // Step 0: InitializeEntity_mar gets the table at 0x8018 shifted up plus 996. Then +84 becomes
    // 7 and +86 becomes 1. +86 later picks which half of each grid record the tail writes.
    L_8018F7AC:
        c.A0 = 2149056512u; // lui               $a0, 0x8018
        c.A0 = c.A0 + 996;
        c.RA = 2149119932u;
        InitializeEntity_mar(c, m);
        c.V0 = 7u; // ori               $v0, $zero, 0x7
        ram.WriteU16(c.S1 + 84, (ushort)(c.V0));
        c.V0 = 1u; // ori               $v0, $zero, 0x1
        ram.WriteU16(c.S1 + 86, (ushort)(c.V0));
        c.V0 = 2147942400u; // lui               $v0, 0x8007
        c.V0 = ram.ReadU16(c.V0 + 13308);
        c.V1 = ram.ReadU16(c.S1 + 48);
        ram.WriteU16(c.S1 + 20, (ushort)(0u));
        // +36 becomes the global halfword at 0x8007 offset 13308 minus 32, and +6 is raised by 31
        // on both branches. The 0x100 flag at +48 picks +134 = -4 (0xFFFC once truncated) when
        // set, or +4 when clear.
        c.V0 = c.V0 - 32u;
        ram.WriteU16(c.S1 + 36, (ushort)(c.V0));
        c.V0 = ram.ReadU16(c.S1 + 6);
        c.V1 = c.V1 & 256u;
        c.V0 = c.V0 + 31u;
        if (c.V1 == 0) {
            goto L_800AAE88;
        }
        ram.WriteU16(c.S1 + 6, (ushort)(c.V0));
        c.V0 = 4294967292u;
        goto L_800AAE90;
    L_800AAE88:
        ram.WriteU16(c.S1 + 6, (ushort)(c.V0));
        c.V0 = 4u; // ori               $v0, $zero, 0x4
    L_800AAE90:
        ram.WriteU16(c.S1 + 134, (ushort)(c.V0));
        // +2 is shifted by +134. For +2 = 100 it becomes 96 with the flag set and 104 with it
        // clear. The tail subtracts +134 again before placing nodes.
        c.V0 = ram.ReadU16(c.S1 + 2);
        c.V1 = ram.ReadU16(c.S1 + 134);
        c.A0 = 4u; // ori               $a0, $zero, 0x4
        c.V0 = c.V0 + c.V1;
        ram.WriteU16(c.S1 + 2, (ushort)(c.V0));
        // A function pointer read from 0x8004 offset -14408 is called with A0 = 4 and A1 = 3. Its
        // result is sign-extended from 16 bits, so 0xFFFF compares equal to -1.
        c.V0 = 2147745792u; // lui               $v0, 0x8004
        c.V0 = ram.ReadU32(c.V0 - 14408);
        c.A1 = 3u; // ori               $a1, $zero, 0x3
        c.RA = 2149120048u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V1 = uint.MaxValue;
        // A result of -1 is stored in +100, the entity is destroyed, and control jumps to the
        // epilogue without running the drawing tail.
        if (c.V0 != c.V1) {
            goto L_800AAEE4;
        }
        ram.WriteU32(c.S1 + 100, c.V0);
        c.A0 = c.S1;
        c.RA = 2149120076u;
        DestroyEntity_mar(c, m);
        goto L_800AC650;
    // The returned index is kept in +100. S0 = base + index * 52, built as ((index*2 + index)*4 +
    // index)*4; for index 2 that is ((4+2)*4+2)*4 = 104. T0 points at a source table with 8 bytes
    // per node, at 0x8018 shifted up plus 2896.
    L_800AAEE4:
        ram.WriteU32(c.S1 + 100, c.V0);
        c.T0 = 2149056512u; // lui               $t0, 0x8018
        c.T0 = c.T0 + 2896;
        c.S2 = 0u; // addu              $s2, $zero, $zero
        c.V1 = ram.ReadU32(c.S1 + 100);
        c.A0 = ram.ReadU16(c.S1 + 6);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u; // lui               $v1, 0x8008
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        // +6 already includes the +31 added above, so A3 equals the original +6 and A2 equals the
        // original +6 plus 62. For an original 200, A3 = 200 and A2 = 262.
        c.A3 = c.A0 - 31u;
        // Bit 0x800000 is set in the word at +52 on both paths, before the zero test on S0.
        c.V0 = ram.ReadU32(c.S1 + 52);
        c.V1 = 8388608u; // lui               $v1, 0x80
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0) {
            ram.WriteU32(c.S1 + 52, c.V0);
            goto L_800AB0FC;
        }
        ram.WriteU32(c.S1 + 52, c.V0);
        // A1 holds 127 for the byte fills, and A0 = T0 + 7, so A0-6 through A0 address bytes 1 to
        // 7 of the current source entry.
        c.A2 = c.A0 + 31u;
        c.A1 = 127u; // ori               $a1, $zero, 0x7f
        c.A0 = c.T0 + 7;
    // Fill loop. Each node gets eight source bytes at offsets 12, 24, 36, 48, 13, 25, 37 and 49,
    // plus 31 at +26 and 408 at +14. It also gets A3 at +10/+22, A2 at +34/+46, and the global
    // halfword minus 32 at +38. S2 counts nodes from 0.
    L_800AAF7C:
        Interrupts.Poll(c, m); // jump target
        c.V0 = ram.ReadU8(c.T0 + 0);
        ram.WriteU8(c.S0 + 12, (byte)(c.V0));
        c.V0 = ram.ReadU8(c.A0 - 6);
        ram.WriteU8(c.S0 + 24, (byte)(c.V0));
        c.V0 = ram.ReadU8(c.A0 - 5);
        ram.WriteU8(c.S0 + 36, (byte)(c.V0));
        c.V0 = ram.ReadU8(c.A0 - 4);
        ram.WriteU8(c.S0 + 48, (byte)(c.V0));
        c.V0 = ram.ReadU8(c.A0 - 3);
        ram.WriteU8(c.S0 + 13, (byte)(c.V0));
        c.V0 = ram.ReadU8(c.A0 - 2);
        ram.WriteU8(c.S0 + 25, (byte)(c.V0));
        c.V0 = ram.ReadU8(c.A0 - 1);
        ram.WriteU8(c.S0 + 37, (byte)(c.V0));
        c.V1 = ram.ReadU8(c.A0 + 0);
        c.V0 = 31u; // ori               $v0, $zero, 0x1f
        ram.WriteU16(c.S0 + 26, (ushort)(c.V0));
        c.V0 = 408u; // ori               $v0, $zero, 0x198
        ram.WriteU16(c.S0 + 14, (ushort)(c.V0));
        ram.WriteU8(c.S0 + 49, (byte)(c.V1));
        c.V0 = 2147942400u; // lui               $v0, 0x8007
        c.V0 = ram.ReadU16(c.V0 + 13308);
        ram.WriteU16(c.S0 + 22, (ushort)(c.A3));
        ram.WriteU16(c.S0 + 10, (ushort)(c.A3));
        ram.WriteU16(c.S0 + 46, (ushort)(c.A2));
        ram.WriteU16(c.S0 + 34, (ushort)(c.A2));
        c.V0 = c.V0 - 32u;
        // Both branches store the same +38 value. The S2 == 0 branch only repeats the
        // +10/+22/+34/+46 writes already made above.
        if (c.S2 == 0u) {
            goto L_800AB014;
        }
        ram.WriteU16(c.S0 + 38, (ushort)(c.V0));
        goto L_800AB01C;
    L_800AB014:
        ram.WriteU16(c.S0 + 38, (ushort)(c.V0));
        ram.WriteU16(c.S0 + 22, (ushort)(c.A3));
        ram.WriteU16(c.S0 + 10, (ushort)(c.A3));
        ram.WriteU16(c.S0 + 46, (ushort)(c.A2));
        ram.WriteU16(c.S0 + 34, (ushort)(c.A2));
    L_800AB01C:
        c.V0 = 6u; // ori               $v0, $zero, 0x6
        ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
        c.V0 = 2u; // ori               $v0, $zero, 0x2
        ram.WriteU8(c.S0 + 5, (byte)(c.A1));
        ram.WriteU8(c.S0 + 6, (byte)(c.A1));
        ram.WriteU8(c.S0 + 4, (byte)(c.A1));
        ram.WriteU8(c.S0 + 17, (byte)(c.A1));
        ram.WriteU8(c.S0 + 18, (byte)(c.A1));
        ram.WriteU8(c.S0 + 16, (byte)(c.A1));
        ram.WriteU8(c.S0 + 29, (byte)(c.A1));
        ram.WriteU8(c.S0 + 30, (byte)(c.A1));
        ram.WriteU8(c.S0 + 28, (byte)(c.A1));
        ram.WriteU8(c.S0 + 41, (byte)(c.A1));
        ram.WriteU8(c.S0 + 42, (byte)(c.A1));
        // Bit 8 of +50 is set on node 2 when the 0x100 flag is clear, and on node 1 when it is
        // set. The drawing tail skips every node carrying that bit.
        if (c.S2 != c.V0) {
            goto L_800AB08C;
        }
        ram.WriteU8(c.S0 + 40, (byte)(c.A1));
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            c.V0 = 1u; // ori               $v0, $zero, 0x1
            goto L_800AB094;
        }
        c.V0 = 1u; // ori               $v0, $zero, 0x1
        c.V0 = ram.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8u;
        ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
        goto L_800AB090;
    L_800AB08C:
        ram.WriteU8(c.S0 + 40, (byte)(c.A1));
    L_800AB090:
        c.V0 = 1u; // ori               $v0, $zero, 0x1
    L_800AB094:
        if (c.S2 == c.V0) {
            goto L_800AB0C0;
        }
        c.A0 = c.A0 + 8;
        goto L_800AB0D0;
    L_800AB0C0:
        c.A0 = c.A0 + 8;
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0) {
            goto L_800AB0D0;
        }
        c.V0 = ram.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8u;
        ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
    // S2 advances and S0 follows the link word at +0. The loop ends on a zero link, and T0 and A0
    // step 8 bytes so each node reads the next source entry.
    L_800AB0D0:
        c.S2 = c.S2 + 1u;
        c.S0 = ram.ReadU32(c.S0 + 0);
        if (c.S0 != 0) {
            c.T0 = c.T0 + 8;
            goto L_800AAF7C;
        }
        c.T0 = c.T0 + 8;
    // After the fill, EntityIsNearPlayer_mar picks the starting path: near jumps ahead to step 4,
    // far marks nodes and leaves the step untouched here.
    L_800AB0FC:
        c.A0 = c.S1;
        c.RA = 2149120508u;
        EntityIsNearPlayer_mar(c, m);
        if (c.V0 != 0) {
            goto L_800AB218;
        }
        c.V0 = 3072u; // ori               $v0, $zero, 0xc00
        goto L_800AB1E0;
    // Near path: with the 0x100 flag clear, the function pointer at 0x8004 offset -14248 is called
    // with 1602, 96 and -6, and +132 becomes 4096. With the flag set it is called with 1602, 96
    // and 6, and +132 becomes 2048. The flag is re-read after the first call, so if it became set,
    // the second call runs too and 2048 is stored last.
    L_800AB218:
        c.V0 = 3072u; // ori               $v0, $zero, 0xc00
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            c.A0 = 1602u; // ori               $a0, $zero, 0x642
            goto L_800AB15C;
        }
        c.A0 = 1602u; // ori               $a0, $zero, 0x642
        c.A1 = 96u; // ori               $a1, $zero, 0x60
        c.V0 = 2147745792u; // lui               $v0, 0x8004
        c.V0 = ram.ReadU32(c.V0 - 14248);
        c.A2 = 4294967290u;
        c.RA = 2149120560u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V1 = 4096u; // ori               $v1, $zero, 0x1000
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0) {
            ram.WriteU16(c.S1 + 132, (ushort)(c.V1));
            goto L_800AB178;
        }
        ram.WriteU16(c.S1 + 132, (ushort)(c.V1));
        c.A0 = 1602u; // ori               $a0, $zero, 0x642
    L_800AB15C:
        c.A1 = 96u; // ori               $a1, $zero, 0x60
        c.V0 = 2147745792u; // lui               $v0, 0x8004
        c.V0 = ram.ReadU32(c.V0 - 14248);
        c.A2 = 6u; // ori               $a2, $zero, 0x6
        c.RA = 2149120608u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2048u; // ori               $v0, $zero, 0x800
        ram.WriteU16(c.S1 + 132, (ushort)(c.V0));
    // The near start goes to step 4 and clears +86, so the tail writes the second half of each
    // grid record. It zeroes the globals at 0x8007 offsets 13284 and 12020 and stores 24 at offset
    // 12028.
    L_800AB178:
        c.V0 = 4u; // ori               $v0, $zero, 0x4
        ram.WriteU16(c.S1 + 44, (ushort)(c.V0));
        c.V0 = 24u; // ori               $v0, $zero, 0x18
        ram.WriteU16(c.S1 + 86, (ushort)(0u));
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 13284, 0u);
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12020, 0u);
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12028, c.V0);
        goto L_800ABC54;
    // Far path: +132 = 3072, and bit 8 is set in +50 of nodes 0, 1 and 2. S2 reaching 3 ends the
    // walk even when more nodes follow.
    L_800AB1E0:
        c.V1 = ram.ReadU32(c.S1 + 100);
        ram.WriteU16(c.S1 + 132, (ushort)(c.V0));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u; // lui               $v1, 0x8008
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        if (c.S0 == 0) {
            c.S2 = 0u; // addu              $s2, $zero, $zero
            goto L_800ABC54;
        }
        c.S2 = 0u; // addu              $s2, $zero, $zero
        c.V1 = 3u; // ori               $v1, $zero, 0x3
    L_800AB270:
        Interrupts.Poll(c, m); // jump target
        c.V0 = ram.ReadU16(c.S0 + 50);
        c.S2 = c.S2 + 1u;
        c.V0 = c.V0 | 8u;
        if (c.S2 != c.V1) {
            goto L_800AB2A8;
        }
        ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
        goto L_800ABC54;
    L_800AB2A8:
        ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
        c.S0 = ram.ReadU32(c.S0 + 0);
        if (c.S0 != 0) {
            goto L_800AB270;
        }
        goto L_800ABC54;
    // Step 1 waits while GetSideToPlayer_mar returns the global halfword at 0x8007 offset 13292.
    // Otherwise it continues only when the halfword at offset 13316 is 1, or is 25 while the word
    // at 0x8004 offset -13920 is non-zero. Any other value keeps waiting.
    L_8018FAF8:
        c.S0 = 2147942400u; // lui               $s0, 0x8007
        c.S0 = ram.ReadU16(c.S0 + 13292);
        c.RA = 2149120776u;
        GetSideToPlayer_mar(c, m);
        if (c.S0 != c.V0) {
            goto L_800AB40C;
        }
        c.V0 = 25u; // ori               $v0, $zero, 0x19
        goto L_800ABC54;
    L_800AB40C:
        c.V0 = 25u; // ori               $v0, $zero, 0x19
        c.V1 = 2147942400u; // lui               $v1, 0x8007
        c.V1 = ram.ReadU16(c.V1 + 13316);
        if (c.V1 != c.V0) {
            goto L_800AB440;
        }
        c.V0 = 1u; // ori               $v0, $zero, 0x1
        c.V0 = 2147745792u; // lui               $v0, 0x8004
        c.V0 = ram.ReadU32(c.V0 - 13920);
        if (c.V0 != 0) {
            c.V0 = 1u; // ori               $v0, $zero, 0x1
            goto L_800AB448;
        }
        c.V0 = 1u; // ori               $v0, $zero, 0x1
        goto L_800AB444;
    L_800AB440:
        c.V0 = 1u; // ori               $v0, $zero, 0x1
    L_800AB444:
        if (c.V1 != c.V0) {
            goto L_800ABC54;
        }
    L_800AB448:
        c.A0 = c.S1;
        c.RA = 2149120840u;
        // Step 1 also waits while EntityIsNearPlayer_mar returns 0. The 1602 calls then follow the
        // same flag-driven pattern as in step 0, but +132 is left as it is.
        EntityIsNearPlayer_mar(c, m);
        if (c.V0 == 0) {
            goto L_800ABC54;
        }
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            c.A0 = 1602u; // ori               $a0, $zero, 0x642
            goto L_800AB494;
        }
        c.A0 = 1602u; // ori               $a0, $zero, 0x642
        c.A1 = 96u; // ori               $a1, $zero, 0x60
        c.V0 = 2147745792u; // lui               $v0, 0x8004
        c.V0 = ram.ReadU32(c.V0 - 14248);
        c.A2 = 4294967290u;
        c.RA = 2149120892u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0) {
            c.A0 = 1602u; // ori               $a0, $zero, 0x642
            goto L_800AB4BC;
        }
        c.A0 = 1602u; // ori               $a0, $zero, 0x642
    L_800AB494:
        c.A1 = 96u; // ori               $a1, $zero, 0x60
        c.V0 = 2147745792u; // lui               $v0, 0x8004
        c.V0 = ram.ReadU32(c.V0 - 14248);
        c.A2 = 6u; // ori               $a2, $zero, 0x6
        c.RA = 2149120936u;
        Dispatcher.Call(c, m, c.V0);
    // Bit 8 is cleared (mask 0xFFF7) in +50 of node 0 in every case. It is also cleared on node 1
    // when the flag is clear and on node 2 when it is set, so those nodes are placed by the tail
    // again. The node marked during the fill for the current flag stays marked.
    L_800AB4BC:
        c.V0 = ram.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u; // lui               $v0, 0x8008
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        if (c.S0 != 0) {
            goto L_800AB524;
        }
        c.S2 = 0u; // addu              $s2, $zero, $zero
        goto L_800AB610;
    L_800AB524:
        c.S2 = 0u; // addu              $s2, $zero, $zero
        c.A0 = 1u; // ori               $a0, $zero, 0x1
        c.V1 = 2u; // ori               $v1, $zero, 0x2
    L_800AB550:
        Interrupts.Poll(c, m); // jump target
        if (c.S2 != c.A0) {
            goto L_800AB588;
        }
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            goto L_800AB588;
        }
        c.V0 = ram.ReadU16(c.S0 + 50);
        c.V0 = c.V0 & 65527u;
        ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
        goto L_800AB588;
    L_800AB588:
        if (c.S2 != c.V1) {
            goto L_800AB5B0;
        }
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0) {
            goto L_800AB5B0;
        }
        c.V0 = ram.ReadU16(c.S0 + 50);
        c.V0 = c.V0 & 65527u;
        ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
    L_800AB5B0:
        if (c.S2 != 0) {
            goto L_800AB5D0;
        }
        c.V0 = ram.ReadU16(c.S0 + 50);
        c.V0 = c.V0 & 65527u;
        ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
    L_800AB5D0:
        c.S0 = ram.ReadU32(c.S0 + 0);
        if (c.S0 == 0) {
            goto L_800AB604;
        }
        c.S2 = c.S2 + 1u;
        goto L_800AB550;
    L_800AB604:
        c.S2 = c.S2 + 1u;
    // +86 = 0, global 12020 = 0 and global 12028 = 2, and the step advances from 1 to 2 through
    // the shared store.
    L_800AB610:
        c.V0 = 2u; // ori               $v0, $zero, 0x2
        ram.WriteU16(c.S1 + 86, (ushort)(0u));
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12020, 0u);
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12028, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1u;
        goto L_800ABC50;
    // Step 2 writes 0 to global 12020 and 24 to global 12028 on every call. With the flag clear,
    // +132 rises by 32 and is capped at 4096; with it set, it falls by 32 and is held at 2048.
    // From 3072 either limit takes 32 calls (1024 / 32), and the step moves to 3 on the call that
    // reaches it.
    L_8018FC84:
        c.V0 = 24u; // ori               $v0, $zero, 0x18
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12020, 0u);
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12028, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            goto L_800AB80C;
        }
        c.V0 = ram.ReadU16(c.S1 + 132);
        c.V0 = c.V0 + 32u;
        ram.WriteU16(c.S1 + 132, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V0 = (((int)c.V0 < 4096) ? 1u : 0u);
        if (c.V0 != 0) {
            c.V0 = 4096u; // ori               $v0, $zero, 0x1000
            goto L_800AB7F0;
        }
        c.V0 = 4096u; // ori               $v0, $zero, 0x1000
        ram.WriteU16(c.S1 + 132, (ushort)(c.V0));
    L_800AB7F0:
        c.V1 = (uint)((short)ram.ReadU16(c.S1 + 132));
        c.V0 = 4096u; // ori               $v0, $zero, 0x1000
        if (c.V1 != c.V0) {
            goto L_800ABC54;
        }
        c.V0 = ram.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1u;
        goto L_800ABC50;
    L_800AB80C:
        c.V0 = ram.ReadU16(c.S1 + 132);
        c.V0 = c.V0 - 32u;
        ram.WriteU16(c.S1 + 132, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V0 = (((int)c.V0 < 2049) ? 1u : 0u);
        if (c.V0 == 0) {
            c.V0 = 2048u; // ori               $v0, $zero, 0x800
            goto L_800AB83C;
        }
        c.V0 = 2048u; // ori               $v0, $zero, 0x800
        ram.WriteU16(c.S1 + 132, (ushort)(c.V0));
    L_800AB83C:
        c.V1 = (uint)((short)ram.ReadU16(c.S1 + 132));
        c.V0 = 2048u; // ori               $v0, $zero, 0x800
        if (c.V1 != c.V0) {
            goto L_800ABC54;
        }
        c.V0 = ram.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1u;
        goto L_800ABC50;
    // Step 3: if the signed global word at offset 12028 is 4 or more, the method returns at once
    // and skips the drawing tail. Otherwise it stores 0x2000 (flag set) or 0x8000 (flag clear) in
    // global 12020 and 3 in 12028. The step does not advance here.
    L_8018FD34:
        c.V0 = 2147942400u; // lui               $v0, 0x8007
        c.V0 = ram.ReadU32(c.V0 + 12028);
        c.V0 = (((int)c.V0 < 4) ? 1u : 0u);
        if (c.V0 == 0) {
            goto L_800AC650;
        }
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            c.V0 = 8192u; // ori               $v0, $zero, 0x2000
            goto L_800AB924;
        }
        c.V0 = 8192u; // ori               $v0, $zero, 0x2000
        c.V0 = 32768u; // ori               $v0, $zero, 0x8000
    L_800AB924:
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12020, c.V0);
        c.V0 = 3u; // ori               $v0, $zero, 0x3
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12028, c.V0);
        goto L_800ABC54;
    // Step 4 uses the opposite choice, 0x8000 when set and 0x2000 when clear, for global 12020,
    // and writes 4 to 12028. The step advances to 5 only once EntityIsNearPlayer_mar returns 0.
    L_8018FD80:
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            c.V0 = 32768u; // ori               $v0, $zero, 0x8000
            goto L_800AB94C;
        }
        c.V0 = 32768u; // ori               $v0, $zero, 0x8000
        c.V0 = 8192u; // ori               $v0, $zero, 0x2000
    L_800AB94C:
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12020, c.V0);
        c.V0 = 4u; // ori               $v0, $zero, 0x4
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12028, c.V0);
        c.A0 = c.S1;
        c.RA = 2149121460u;
        EntityIsNearPlayer_mar(c, m);
        if (c.V0 != 0) {
            goto L_800ABC54;
        }
        c.V0 = ram.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1u;
        goto L_800ABC50;
    // Step 5 writes 0 to global 12020 and 4 to 12028. +132 moves 32 per call toward 3072, down
    // when the flag is clear and up when it is set, and the clamp stops it exactly on 3072.
    // Starting from 4096 or from 2048, this takes 32 calls.
    L_8018FDC8:
        c.V0 = 4u; // ori               $v0, $zero, 0x4
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12020, 0u);
        c.At = 2147942400u; // lui               $at, 0x8007
        ram.WriteU32(c.At + 12028, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            goto L_800ABAEC;
        }
        c.V0 = ram.ReadU16(c.S1 + 132);
        c.V0 = c.V0 - 32u;
        ram.WriteU16(c.S1 + 132, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V0 = (((int)c.V0 < 3073) ? 1u : 0u);
        if (c.V0 == 0) {
            c.V0 = 3072u; // ori               $v0, $zero, 0xc00
            goto L_800ABAF8;
        }
        c.V0 = 3072u; // ori               $v0, $zero, 0xc00
        goto L_800ABAF4;
    L_800ABAEC:
        c.V0 = ram.ReadU16(c.S1 + 132);
        c.V0 = c.V0 + 32u;
        ram.WriteU16(c.S1 + 132, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V0 = (((int)c.V0 < 3072) ? 1u : 0u);
        if (c.V0 != 0) {
            c.V0 = 3072u; // ori               $v0, $zero, 0xc00
            goto L_800ABAF8;
        }
        c.V0 = 3072u; // ori               $v0, $zero, 0xc00
    L_800ABAF4:
        ram.WriteU16(c.S1 + 132, (ushort)(c.V0));
    L_800ABAF8:
        c.V1 = (uint)((short)ram.ReadU16(c.S1 + 132));
        c.V0 = 3072u; // ori               $v0, $zero, 0xc00
        if (c.V1 != c.V0) {
            goto L_800ABC54;
        }
        // At 3072, every node in the chain gets bit 8 in +50. The function pointer then runs with
        // 1615, 96 and the flag-chosen -6/6, +86 is set to 1, and the step returns to 1.
        c.V0 = ram.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u; // lui               $v0, 0x8008
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0) {
            goto L_800ABB9C;
        }
    L_800ABB68:
        Interrupts.Poll(c, m); // jump target
        c.V0 = ram.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8u;
        ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
        c.S0 = ram.ReadU32(c.S0 + 0);
        if (c.S0 != 0) {
            goto L_800ABB68;
        }
    L_800ABB9C:
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            c.A0 = 1615u; // ori               $a0, $zero, 0x64f
            goto L_800ABC16;
        }
        c.A0 = 1615u; // ori               $a0, $zero, 0x64f
        c.A1 = 96u; // ori               $a1, $zero, 0x60
        c.V0 = 2147745792u; // lui               $v0, 0x8004
        c.V0 = ram.ReadU32(c.V0 - 14248);
        c.A2 = 4294967290u;
        c.RA = 2149121744u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0) {
            c.A0 = 1615u; // ori               $a0, $zero, 0x64f
            goto L_800ABC44;
        }
        c.A0 = 1615u; // ori               $a0, $zero, 0x64f
    L_800ABC16:
        c.A1 = 96u; // ori               $a1, $zero, 0x60
        c.V0 = 2147745792u; // lui               $v0, 0x8004
        c.V0 = ram.ReadU32(c.V0 - 14248);
        c.A2 = 6u; // ori               $a2, $zero, 0x6
        c.RA = 2149121788u;
        Dispatcher.Call(c, m, c.V0);
    L_800ABC44:
        c.V0 = 1u; // ori               $v0, $zero, 0x1
        ram.WriteU16(c.S1 + 86, (ushort)(c.V0));
    // Shared store for the step-changing paths. V0 holds the new step here.
    L_800ABC50:
        ram.WriteU16(c.S1 + 44, (ushort)(c.V0));
    // Drawing tail. Unless the step is 1, the function pointers at 0x8004 offsets -14304 and
    // -14300 are called with (1, 32) and (1, 1) first.
    L_800ABC54:
        c.V1 = ram.ReadU16(c.S1 + 44);
    L_800ABC58:
        c.V0 = 1u; // ori               $v0, $zero, 0x1
        if (c.V1 == c.V0) {
            c.A0 = 1u; // ori               $a0, $zero, 0x1
            goto L_800ABC68;
        }
        c.A0 = 1u; // ori               $a0, $zero, 0x1
        c.V0 = 2147745792u; // lui               $v0, 0x8004
        c.V0 = ram.ReadU32(c.V0 - 14304);
        c.A1 = 32u; // ori               $a1, $zero, 0x20
        c.RA = 2149121836u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 1u; // ori               $a0, $zero, 0x1
        c.V0 = 2147745792u; // lui               $v0, 0x8004
        c.V0 = ram.ReadU32(c.V0 - 14300);
        c.A1 = 1u; // ori               $a1, $zero, 0x1
        c.RA = 2149121860u;
        Dispatcher.Call(c, m, c.V0);
    // S4 is +2 with the +134 shift removed, plus 1 when the flag is clear and minus 1 when it is
    // set. For a stored +2 of 104 with +134 = 4, S4 = 101.
    L_800ABC68:
        c.A0 = ram.ReadU16(c.S1 + 2);
        c.V1 = ram.ReadU16(c.S1 + 134);
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            goto L_800ABC8C;
        }
        c.A0 = c.A0 - c.V1;
        goto L_800ABC94;
    L_800ABC8C:
        c.A0 = c.A0 - c.V1;
        c.S4 = c.A0 - 1u;
        goto L_800ABC9C;
    L_800ABC94:
        c.S4 = c.A0 + 1u;
    L_800ABC9C:
        c.V0 = ram.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u; // lui               $v0, 0x8008
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        c.V1 = ram.ReadU16(c.S1 + 132);
        if (c.S0 == 0) {
            c.S2 = 0u; // addu              $s2, $zero, $zero
            goto L_800AC1A4;
        }
        c.S2 = 0u; // addu              $s2, $zero, $zero
        // S3 is +132 sign-extended, and SP+16 holds whether S3 < 3585 so that value survives the
        // rcos/rsin calls. FP = (+132 & 1023) >> 4, giving 0 to 63. For 3584 that is 512 >> 4 =
        // 32, so S6 = 32 and S5 = 95; for 3072 or 4096 it is 0.
        c.V0 = c.V1 << 16;
        c.S3 = (uint)(((int)c.V0) >> 16);
        c.T1 = (((int)c.S3 < 3585) ? 1u : 0u);
        ram.WriteU32(c.SP + 16, c.T1);
        c.V0 = c.V1 & 1023u;
        c.FP = c.V0 >> 4;
        c.S6 = c.FP;
        c.S5 = c.FP + 63u;
    // Node loop. Nodes with bit 8 in +50 are skipped but still counted in S2, so index 0 means the
    // chain's first node, not the first one placed.
    L_800ABD1C:
        Interrupts.Poll(c, m); // jump target
        c.V0 = ram.ReadU16(c.S0 + 50);
        c.V0 = c.V0 & 8u;
        if (c.V0 != 0) {
            goto L_800AC170;
        }
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            goto L_800AC108;
        }
        // Flag clear, node 0: S7 = S4 + (rcos(S3) >> 8) * 2, stored to +8 and +32. A cosine of
        // 4096 adds 16 * 2 = 32. +20 and +44 then get +8 minus ((rsin(S3) >> 4) * 3) >> 7.
        if (c.S2 != 0) {
            c.V0 = 4096u; // ori               $v0, $zero, 0x1000
            goto L_800ABF40;
        }
        c.V0 = 4096u; // ori               $v0, $zero, 0x1000
        c.A0 = c.S3;
        c.RA = 2149122040u;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)(((int)c.V0) >> 8);
        c.V0 = c.V0 << 1;
        c.V0 = c.S4 + c.V0;
        c.S7 = c.V0;
        c.A0 = c.S3;
        ram.WriteU16(c.S0 + 32, (ushort)(c.S7));
        ram.WriteU16(c.S0 + 8, (ushort)(c.S7));
        c.RA = 2149122072u;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)(((int)c.V0) >> 4);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = ram.ReadU16(c.S0 + 8);
        c.V1 = (uint)(((int)c.V1) >> 7);
        c.V0 = c.V0 - c.V1;
        ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
        ram.WriteU16(c.S0 + 20, (ushort)(c.V0));
        // From S3 = 3969 upward, the +20/+44 pair is pinned to +8 + 1 instead of the sine-based
        // value.
        c.V0 = (((int)c.S3 < 3969) ? 1u : 0u);
        if (c.V0 != 0) {
            goto L_800ABE70;
        }
        c.V0 = ram.ReadU16(c.S0 + 8);
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
        ram.WriteU16(c.S0 + 20, (ushort)(c.V0));
    // Bytes 12/36 get 178 and bytes 24/48 get 182 when S3 >= 3585. Otherwise they get 177 and 183.
    L_800ABE70:
        c.T1 = ram.ReadU32(c.SP + 16);
        if (c.T1 != 0) {
            c.V0 = 178u; // ori               $v0, $zero, 0xb2
            goto L_800ABECC;
        }
        c.V0 = 178u; // ori               $v0, $zero, 0xb2
        ram.WriteU8(c.S0 + 36, (byte)(c.V0));
        ram.WriteU8(c.S0 + 12, (byte)(c.V0));
        c.V0 = 182u; // ori               $v0, $zero, 0xb6
        goto L_800ABEC0;
    L_800ABECC:
        c.V0 = 177u; // ori               $v0, $zero, 0xb1
        ram.WriteU8(c.S0 + 36, (byte)(c.V0));
        ram.WriteU8(c.S0 + 12, (byte)(c.V0));
        c.V0 = 183u; // ori               $v0, $zero, 0xb7
    L_800ABEC0:
        ram.WriteU8(c.S0 + 48, (byte)(c.V0));
        ram.WriteU8(c.S0 + 24, (byte)(c.V0));
        // Bytes 16-18 and 40-42 become 63 when S3 is exactly 4096, and 127 - FP otherwise. For
        // 3584 that gives 95.
        c.V0 = 4096u; // ori               $v0, $zero, 0x1000
        if (c.S3 != c.V0) {
            c.V0 = 127u; // ori               $v0, $zero, 0x7f
            goto L_800AC0F0;
        }
        c.V0 = 127u; // ori               $v0, $zero, 0x7f
        c.V0 = 63u; // ori               $v0, $zero, 0x3f
        goto L_800AC0F4;
    // Flag clear, later nodes: +8/+32 = S4 and +20/+44 = S7, the value computed by node 0 of this
    // pass. Bytes 4-6 and 28-30 take 63 at S3 = 4096, and FP otherwise.
    L_800ABF40:
        ram.WriteU16(c.S0 + 32, (ushort)(c.S4));
        ram.WriteU16(c.S0 + 8, (ushort)(c.S4));
        ram.WriteU16(c.S0 + 44, (ushort)(c.S7));
        if (c.S3 == c.V0) {
            ram.WriteU16(c.S0 + 20, (ushort)(c.S7));
            c.V0 = 63u; // ori               $v0, $zero, 0x3f
            goto L_800AC0B0;
        }
        ram.WriteU16(c.S0 + 20, (ushort)(c.S7));
        ram.WriteU8(c.S0 + 5, (byte)(c.S6));
        ram.WriteU8(c.S0 + 6, (byte)(c.S6));
        ram.WriteU8(c.S0 + 4, (byte)(c.S6));
        ram.WriteU8(c.S0 + 29, (byte)(c.S6));
        ram.WriteU8(c.S0 + 30, (byte)(c.S6));
        ram.WriteU8(c.S0 + 28, (byte)(c.S6));
        goto L_800AC170;
    // Flag set, node 0 mirrors the clear case: S7 goes to +20/+44, and +8/+32 = +20 plus the
    // scaled rsin term. Below S3 = 2176 that pair is forced to +20 - 1.
    L_800AC108:
        if (c.S2 != 0) {
            c.V0 = c.S7 - 1u;
            goto L_800AC0B4;
        }
        c.V0 = c.S7 - 1u;
        c.A0 = c.S3;
        c.RA = 2149122284u;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)(((int)c.V0) >> 8);
        c.V0 = c.V0 << 1;
        c.V0 = c.S4 + c.V0;
        c.S7 = c.V0;
        c.A0 = c.S3;
        ram.WriteU16(c.S0 + 44, (ushort)(c.S7));
        ram.WriteU16(c.S0 + 20, (ushort)(c.S7));
        c.RA = 2149122316u;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)(((int)c.V0) >> 4);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = ram.ReadU16(c.S0 + 20);
        c.V1 = (uint)(((int)c.V1) >> 7);
        c.V0 = c.V0 + c.V1;
        ram.WriteU16(c.S0 + 32, (ushort)(c.V0));
        ram.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.V0 = (((int)c.S3 < 2176) ? 1u : 0u);
        if (c.V0 == 0) {
            c.V0 = (((int)c.S3 < 2560) ? 1u : 0u);
            goto L_800ABFF8;
        }
        c.V0 = (((int)c.S3 < 2560) ? 1u : 0u);
        c.V0 = ram.ReadU16(c.S0 + 20);
        c.V0 = c.V0 - 1u;
        ram.WriteU16(c.S0 + 32, (ushort)(c.V0));
        ram.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.V0 = (((int)c.S3 < 2560) ? 1u : 0u);
    // Bytes 12/36 and 24/48 get 178/182 below 2560 and 177/183 above 2560. At exactly 2560 neither
    // store runs, so those bytes keep their previous values.
    L_800ABFF8:
        if (c.V0 == 0) {
            c.V0 = 178u; // ori               $v0, $zero, 0xb2
            goto L_800AC030;
        }
        c.V0 = 178u; // ori               $v0, $zero, 0xb2
        ram.WriteU8(c.S0 + 36, (byte)(c.V0));
        ram.WriteU8(c.S0 + 12, (byte)(c.V0));
        c.V0 = 182u; // ori               $v0, $zero, 0xb6
        ram.WriteU8(c.S0 + 48, (byte)(c.V0));
        ram.WriteU8(c.S0 + 24, (byte)(c.V0));
    L_800AC030:
        c.V0 = (((int)c.S3 < 2561) ? 1u : 0u);
        if (c.V0 != 0) {
            c.V0 = 2048u; // ori               $v0, $zero, 0x800
            goto L_800AC068;
        }
        c.V0 = 2048u; // ori               $v0, $zero, 0x800
        c.V0 = 177u; // ori               $v0, $zero, 0xb1
        ram.WriteU8(c.S0 + 36, (byte)(c.V0));
        ram.WriteU8(c.S0 + 12, (byte)(c.V0));
        c.V0 = 183u; // ori               $v0, $zero, 0xb7
        ram.WriteU8(c.S0 + 48, (byte)(c.V0));
        ram.WriteU8(c.S0 + 24, (byte)(c.V0));
        c.V0 = 2048u; // ori               $v0, $zero, 0x800
    // Bytes 4-6 and 28-30 get 127 when S3 is exactly 2048, and S5 = FP + 63 otherwise.
    L_800AC068:
        if (c.S3 != c.V0) {
            c.V0 = 127u; // ori               $v0, $zero, 0x7f
            goto L_800AC0AC;
        }
        c.V0 = 127u; // ori               $v0, $zero, 0x7f
    L_800AC0B0:
        ram.WriteU8(c.S0 + 5, (byte)(c.V0));
        ram.WriteU8(c.S0 + 6, (byte)(c.V0));
        ram.WriteU8(c.S0 + 4, (byte)(c.V0));
        ram.WriteU8(c.S0 + 29, (byte)(c.V0));
        ram.WriteU8(c.S0 + 30, (byte)(c.V0));
        ram.WriteU8(c.S0 + 28, (byte)(c.V0));
        goto L_800AC170;
    L_800AC0AC:
        ram.WriteU8(c.S0 + 5, (byte)(c.S5));
        ram.WriteU8(c.S0 + 6, (byte)(c.S5));
        ram.WriteU8(c.S0 + 4, (byte)(c.S5));
        ram.WriteU8(c.S0 + 29, (byte)(c.S5));
        ram.WriteU8(c.S0 + 30, (byte)(c.S5));
        ram.WriteU8(c.S0 + 28, (byte)(c.S5));
        goto L_800AC170;
    // Flag set, later nodes: +8/+32 = S7 - 1 and +20/+44 = S4. Bytes 16-18 and 40-42 get 63 at S3
    // = 2048, and 63 - FP otherwise.
    L_800AC0B4:
        ram.WriteU16(c.S0 + 32, (ushort)(c.V0));
        ram.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.V0 = 2048u; // ori               $v0, $zero, 0x800
        ram.WriteU16(c.S0 + 44, (ushort)(c.S4));
        if (c.S3 == c.V0) {
            ram.WriteU16(c.S0 + 20, (ushort)(c.S4));
            c.V0 = 63u; // ori               $v0, $zero, 0x3f
            goto L_800AC0F4;
        }
        ram.WriteU16(c.S0 + 20, (ushort)(c.S4));
        c.V0 = 63u; // ori               $v0, $zero, 0x3f
    L_800AC0F0:
        c.V0 = c.V0 - c.FP;
    L_800AC0F4:
        ram.WriteU8(c.S0 + 17, (byte)(c.V0));
        ram.WriteU8(c.S0 + 18, (byte)(c.V0));
        ram.WriteU8(c.S0 + 16, (byte)(c.V0));
        ram.WriteU8(c.S0 + 41, (byte)(c.V0));
        ram.WriteU8(c.S0 + 42, (byte)(c.V0));
        ram.WriteU8(c.S0 + 40, (byte)(c.V0));
    // Follow the link at +0. S2 counts every node visited, including the ones skipped.
    L_800AC170:
        c.S0 = ram.ReadU32(c.S0 + 0);
        if (c.S0 == 0) {
            goto L_800AC180;
        }
        c.S2 = c.S2 + 1u;
        goto L_800ABD1C;
    L_800AC180:
        c.S2 = c.S2 + 1u;
    // Four halfwords are then written into a grid. Its base pointer is the global word at 0x8007
    // offset 12420, and its row width is the word at offset 12430 + 22. The source is the 16-byte
    // entry at 0x8018 shifted up plus 1224, indexed by the low byte of +48. A non-zero +86 takes
    // the entry's first four halfwords, and zero takes its last four.
    L_800AC1A4:
        c.V0 = (uint)((short)ram.ReadU16(c.S1 + 86));
        c.A0 = ram.ReadU8(c.S1 + 48);
        if (c.V0 == 0) {
            c.S2 = 0u; // addu              $s2, $zero, $zero
            goto L_800AC2F0;
        }
        c.S2 = 0u; // addu              $s2, $zero, $zero
        c.A3 = 2147942400u; // lui               $a3, 0x8007
        c.A3 = c.A3 + 12430;
        c.V1 = 2149056512u; // lui               $v1, 0x8018
        c.V1 = c.V1 + 1224;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272u;
    // For i = 0 to 3: row = (+6 - 24 + 16*i + halfword at 12430+4) >> 4, and col = (+2 + halfword
    // at 12430+0) >> 4, each using the sign-extended low 16 bits. The cell address is base + (row
    // * width * 16 + col) * 2. With +6 = 200 and a zero offset, the rows are 11, 12, 13 and 14.
    L_800AC1E4:
        Interrupts.Poll(c, m); // jump target
        c.V0 = ram.ReadU16(c.S1 + 6);
        c.V1 = ram.ReadU16(c.A3 + 4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = ram.ReadU32(c.A3 + 22);
        c.V0 = (uint)(((int)c.V0) >> 20);
        {long _p = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_p; c.HI = (uint)(_p >> 32);}
        c.A0 = ram.ReadU16(c.A2 + 0);
        c.A2 = c.A2 + 2;
        c.S2 = c.S2 + 1u;
        c.S4 = ram.ReadU16(c.S1 + 2);
        c.V1 = ram.ReadU16(c.A3 + 0);
        c.V1 = c.S4 + c.V1;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)(((int)c.V1) >> 20);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V1 + c.V0;
        c.V1 = 2147942400u; // lui               $v1, 0x8007
        c.V1 = ram.ReadU32(c.V1 + 12420);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        ram.WriteU16(c.V0, (ushort)(c.A0));
        c.V0 = (((int)c.S2 < 4) ? 1u : 0u);
        if (c.V0 == 0) {
            goto L_800AC2E8;
        }
        c.A1 = c.A1 + 16;
        goto L_800AC1E4;
    L_800AC2E8:
        c.A1 = c.A1 + 16;
        goto L_800AC650;
    // Same four grid writes as above, but each halfword comes from offset 8 onward in the 16-byte
    // record.
    L_800AC2F0:
        c.A3 = 2147942400u; // lui               $a3, 0x8007
        c.A3 = c.A3 + 12430;
        c.V1 = 2149056512u; // lui               $v1, 0x8018
        c.V1 = c.V1 + 1224;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272u;
    L_800AC330:
        Interrupts.Poll(c, m); // jump target
        c.V0 = ram.ReadU16(c.S1 + 6);
        c.V1 = ram.ReadU16(c.A3 + 4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = ram.ReadU32(c.A3 + 22);
        c.V0 = (uint)(((int)c.V0) >> 20);
        {long _p = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_p; c.HI = (uint)(_p >> 32);}
        c.A0 = ram.ReadU16(c.A2 + 8);
        c.A2 = c.A2 + 2;
        c.S2 = c.S2 + 1u;
        c.S4 = ram.ReadU16(c.S1 + 2);
        c.V1 = ram.ReadU16(c.A3 + 0);
        c.V1 = c.S4 + c.V1;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)(((int)c.V1) >> 20);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V1 + c.V0;
        c.V1 = 2147942400u; // lui               $v1, 0x8007
        c.V1 = ram.ReadU32(c.V1 + 12420);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        ram.WriteU16(c.V0, (ushort)(c.A0));
        c.V0 = (((int)c.S2 < 4) ? 1u : 0u);
        if (c.V0 == 0) {
            goto L_800AC64C;
        }
        c.A1 = c.A1 + 16;
        goto L_800AC330;
    L_800AC64C:
        c.A1 = c.A1 + 16;
    // Restores the spilled registers and releases the 64-byte frame. The step 0 destroy exit and
    // the step 3 early return also arrive here.
    L_800AC650:
        c.RA = ram.ReadU32(c.SP + 60);
        c.FP = ram.ReadU32(c.SP + 56);
        c.S7 = ram.ReadU32(c.SP + 52);
        c.S6 = ram.ReadU32(c.SP + 48);
        c.S5 = ram.ReadU32(c.SP + 44);
        c.S4 = ram.ReadU32(c.SP + 40);
        c.S3 = ram.ReadU32(c.SP + 36);
        c.S2 = ram.ReadU32(c.SP + 32);
        c.S1 = ram.ReadU32(c.SP + 28);
        c.S0 = ram.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
