/*
 * Per-frame entity routines that work on the CpuContext registers and the PSMemory view, taking an
 * entity pointer in A0 and keeping it in S0 or S4. Most save their callee-saved registers in a
 * stack frame below SP, and the entity routines run RNO4_InitializeEntity once, while the halfword
 * at entity+44 is zero. func_801C8514 turns positions and a table record into a value clamped to
 * 0..127 and calls one of two indirect routines, with a flag word at 0x80180000+4172 choosing
 * between them. RNO4_EntityBoatElevatorChains walks a linked list of 52-byte records and writes
 * corner coordinates into each one. The remaining routines fill or clamp halfwords in tables and
 * in a buffer whose base is the word at 0x80070000+12420.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno4 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C8514(CpuContext c, IMemory m) {
var a = (PSMemory)m;
// RA and S0 are saved at SP+16 and SP+20, so every exit has to pass through L_801C8660, which
// restores them.
c.SP -= 24;
a.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
a.WriteU32(c.SP + 20, c.RA);
c.V0 = a.ReadU16(c.S0 + 44);
if (c.V0 == 0) {
    c.A0 = 0x80180000;
    c.A0 += 2828;
    c.RA = 0x801C8544;
    RNO4_InitializeEntity(c, m);
    a.WriteU16(c.S0 + 84, 0);
}
// The halfword at entity+48 selects an 8-byte record (index << 3) in the table at 0x80180000+5352.
// For example, index 2 gives +5368. A1 then steps through its four signed halfwords: base,
// multiplier, offset and an extra argument.
c.V0 = a.ReadU16(c.S0 + 48);
c.V1 = 0x80180000;
c.V1 += 5352;
c.V0 <<= 3;
c.A1 = c.V0 + c.V1;
c.V0 = 0x80070000;
c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274);
c.V1 = 0x80070000;
c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430);
c.A0 = (uint)(short)a.ReadU16(c.A1);
c.A1 += 2;
c.V0 += c.V1;
c.V1 = (uint)(short)a.ReadU16(c.A1);
// The signed sum of the halfwords at 0x80070000+13274 and +12430, minus the record's base, is the
// distance that the multiplier scales.
c.A3 = c.V0 - c.A0;
// The product is signed and 64-bit, but only LO is kept, so products that need more than 32 bits
// wrap.
long b = (long)(int)c.A3 * (int)c.V1;
c.LO = (uint)b; c.HI = (uint)(b >> 32);
c.V0 = c.LO;
if ((int)c.V0 >= 0) {
    c.A1 += 2;
}
else {
    c.A1 += 2;
    // Adding 4095 before the arithmetic shift by 12 rounds negative products toward zero, as a
    // signed division by 4096 would. For example, -5000 gives -905 >> 12 = -1 instead of -2.
    c.V0 += 4095;
}
c.A3 = (uint)((int)c.V0 >> 12);
c.V0 = (uint)(short)a.ReadU16(c.A1);
c.A3 += c.V0;
// After the record's offset is added, the value is clamped to 0..127. A negative result jumps
// straight to the zero case. For example, a product of 8192 gives 2, and adding an offset of 130
// gives 132, which is clamped to 127.
if ((int)c.A3 >= 0) {
    c.A1 += 2;
}
else {
    c.A1 += 2;
    c.A3 = 0;
    goto L;
}
c.V0 = (uint)((int)c.A3 < 128 ? 1 : 0);
if (c.V0 == 0) {
c.A3 = 127;
}
L:
if (c.A3 == 0) {
    c.V0 = 0x80180000;
    c.V0 = a.ReadU32(c.V0 + 4172);
    if (c.V0 == 0) {
    c.A0 = 1943;
    goto L_801C862C;
    }
    c.A0 = 1943;
    c.V0 = 0x80040000;
    c.V0 = a.ReadU32(c.V0 - 14372);
    c.At = 0x80180000;
    a.WriteU32(c.At + 4172, 0);
    c.A0 = 166;
    c.RA = 0x801C85F8;
    Dispatcher.Call(c, m, c.V0);
    goto L_801C8660;
}
c.V0 = 0x80180000;
c.V0 = a.ReadU32(c.V0 + 4172);
if (c.V0 == 0) {
    c.A0 = 1943;
}
else {
    c.A0 = 1943;
    // For a nonzero value with the flag set, the routine at 0x80040000-14244 gets A0 = the clamped
    // value and A1 = the record's fourth halfword, and the flag stays set.
    c.A1 = (uint)(short)a.ReadU16(c.A1);
    c.V0 = 0x80040000;
    c.V0 = a.ReadU32(c.V0 - 14244);
    c.A0 = c.A3;
    c.RA = 0x801C862C;
    Dispatcher.Call(c, m, c.V0);
    goto L_801C8660;
}
L_801C862C:
c.V0 = 0x80040000;
c.V0 = a.ReadU32(c.V0 - 14248);
c.A2 = (uint)(short)a.ReadU16(c.A1);
c.A1 = c.A3;
c.RA = 0x801C8648;
Dispatcher.Call(c, m, c.V0);
c.V0 = 1;
c.At = 0x80180000;
a.WriteU32(c.At + 4172, c.V0);
L_801C8660:
c.RA = a.ReadU32(c.SP + 20);
c.S0 = a.ReadU32(c.SP + 16);
c.SP += 24;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C8668(CpuContext c, IMemory m) {
var a = (PSMemory)m;
c.SP -= 32;
a.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
a.WriteU32(c.SP + 24, c.RA);
a.WriteU32(c.SP + 20, c.S1);
c.V0 = a.ReadU16(c.S0 + 44);
// S1 keeps the address of the base pointer, and the pointer is read again before each loop.
c.S1 = 0x80070000;
c.S1 += 12420;
if (c.V0 == 0) {
    c.A0 = 0x80180000;
    c.A0 += 2828;
    c.RA = 0x801C86A0;
    RNO4_InitializeEntity(c, m);
    c.A1 = 2759;
    a.WriteU16(c.S0 + 84, 0);
    c.V0 = a.ReadU32(c.S1);
    c.V1 = 4;
    c.A0 = c.V0 + 8356;
    // V1 counts down from 4 to -1, so 2759 lands in five halfwords at base+8356..8364. The
    // increment after the loop moves A0 to base+8366, which receives 1437.
    do {
    Poll(c, m);
    a.WriteU16(c.A0, (ushort)c.A1);
    c.V1 -= 1;
    if ((int)c.V1 < 0) {
        break;
    }
    c.A0 += 2;
    } while (true);
    c.A0 += 2;
    c.A1 = 2759;
    c.V0 = 1437;
    a.WriteU16(c.A0, (ushort)c.V0);
    c.V0 = a.ReadU32(c.S1);
    c.V1 = 9;
    c.A0 = c.V0 + 8388;
    // V1 counts down from 9, so ten halfwords from base+8388 to base+8406 receive 2759.
    do {
    Poll(c, m);
    a.WriteU16(c.A0, (ushort)c.A1);
    c.V1 -= 1;
    if ((int)c.V1 < 0) {
        break;
    }
    c.A0 += 2;
    } while (true);
    c.A0 += 2;
}
c.RA = a.ReadU32(c.SP + 24);
c.S1 = a.ReadU32(c.SP + 20);
c.S0 = a.ReadU32(c.SP + 16);
c.SP += 32;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C8704(CpuContext c, IMemory m) {
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C870C(CpuContext c, IMemory m) {
var a = (PSMemory)m;
// A zero halfword at entity+48 selects base+646; any other value selects base+166. Ten halfwords
// from there are then zeroed.
c.V0 = a.ReadU16(c.A0 + 48);
if (c.V0 == 0) {
    c.V0 = 0x80070000;
    c.V0 = a.ReadU32(c.V0 + 12420);
    c.V1 = c.V0 + 646;
} else {
    c.V0 = 0x80070000;
    c.V0 = a.ReadU32(c.V0 + 12420);
    c.V1 = c.V0 + 166;
}
c.A0 = 0;
do {
Poll(c, m);
a.WriteU16(c.V1, (ushort)0);
c.V0 = c.A0 + 1;
c.A0 = c.V0;
c.V0 <<= 16;
// The counter is sign-extended from 16 bits before the compare, so the body runs for counts 0
// through 9.
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V0 < 10 ? 1 : 0);
if (c.V0 == 0) {
break;
}
c.V1 += 2;
} while (true);
c.V1 += 2;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C8768(CpuContext c, IMemory m) {
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C8770(CpuContext c, IMemory m) {
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO4_EntityBoatElevatorChains(CpuContext c, IMemory m) {
var a = (PSMemory)m;
// The 56-byte frame holds S0..S7, FP and RA, and both exits reach L_801C9070.
c.SP -= 56;
a.WriteU32(c.SP + 44, c.S7);
c.S7 = 0x80070000;
// S7 and S6 are signed halfwords from 0x80070000+12430 and +12434. They are subtracted from table
// coordinates to give the coordinates written below.
c.S7 = (uint)(short)a.ReadU16(c.S7 + 12430);
a.WriteU32(c.SP + 32, c.S4);
c.S4 = c.A0;
a.WriteU32(c.SP + 52, c.RA);
a.WriteU32(c.SP + 48, c.FP);
a.WriteU32(c.SP + 40, c.S6);
a.WriteU32(c.SP + 36, c.S5);
a.WriteU32(c.SP + 28, c.S3);
a.WriteU32(c.SP + 24, c.S2);
a.WriteU32(c.SP + 20, c.S1);
a.WriteU32(c.SP + 16, c.S0);
c.V0 = a.ReadU16(c.S4 + 44);
c.S6 = 0x80070000;
c.S6 = (uint)(short)a.ReadU16(c.S6 + 12434);
if (c.V0 == 0) {
    c.A0 = 0x80180000;
    c.A0 += 2828;
    c.RA = 0x801C87D4;
    RNO4_InitializeEntity(c, m);
    // The indirect call with A0 = 4 and A1 = 13 returns a 16-bit index. A value of -1 resets
    // entity+44 to zero, so setup runs again on the next call.
    c.A0 = 4;
    c.V0 = 0x80040000;
    c.V0 = a.ReadU32(c.V0 - 14408);
    c.A1 = 13;
    c.RA = 0x801C87EC;
    Dispatcher.Call(c, m, c.V0);
    c.V0 <<= 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.V0 = 0xFFFFFFFF;
    if (c.A0 == c.V0) {
    c.V0 = c.A0 << 1;
    } else {
    // The shifts and adds multiply the index by 52 and add the result to 0x80080000+28652. For
    // example, index 3 gives +156.
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000;
    c.V1 += 28652;
    c.S0 = c.V0 + c.V1;
    c.V0 = a.ReadU32(c.S4 + 52);
    c.V1 = 0x800000;
    a.WriteU32(c.S4 + 100, c.A0);
    c.V0 = c.V0 | c.V1;
    if (c.S0 == 0) {
        a.WriteU32(c.S4 + 52, c.V0);
    } else {
        a.WriteU32(c.S4 + 52, c.V0);
        c.T0 = 15;
        c.A3 = 95;
        c.A2 = 128;
        c.A1 = 8;
        c.A0 = 0x80180000;
        c.A0 += 5384;
        // Each list node takes the next halfword from 0x80180000+5384, which selects a 4-byte
        // entry in 0x80180000+5416. The entry's bytes are copied in pairs into the node, and the
        // loop follows the word at node+0 until it reads zero.
        do {
        Poll(c, m);
        a.WriteU16(c.S0 + 26, (ushort)c.T0);
        a.WriteU16(c.S0 + 14, (ushort)c.A3);
        c.V0 = a.ReadU16(c.A0);
        c.V1 = 0x80180000;
        c.V1 += 5416;
        c.V0 <<= 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = a.ReadU8(c.V1);
        c.V1 += 1;
        a.WriteU8(c.S0 + 36, (byte)c.V0);
        a.WriteU8(c.S0 + 12, (byte)c.V0);
        c.V0 = a.ReadU8(c.V1);
        c.V1 += 1;
        a.WriteU8(c.S0 + 48, (byte)c.V0);
        a.WriteU8(c.S0 + 24, (byte)c.V0);
        c.V0 = a.ReadU8(c.V1);
        a.WriteU8(c.S0 + 25, (byte)c.V0);
        a.WriteU8(c.S0 + 13, (byte)c.V0);
        c.V0 = a.ReadU8(c.V1+1);
        a.WriteU16(c.S0 + 38, (ushort)c.A2);
        a.WriteU16(c.S0 + 50, (ushort)c.A1);
        a.WriteU8(c.S0 + 49, (byte)c.V0);
        a.WriteU8(c.S0 + 37, (byte)c.V0);
        c.S0 = a.ReadU32(c.S0);
        if (c.S0 == 0) {
        break;
        }
        c.A0 += 2;
        } while (true);
        c.A0 += 2;
    }
    c.V0 = 512;
    a.WriteU16(c.S4 + 30, (ushort)c.V0);
    goto L_801C88A4;
    }
    a.WriteU16(c.S4 + 44, 0);
    goto L_801C9070;
}
L_801C88A4:
c.V0 = (uint)(short)a.ReadU16(c.S4 + 124);
if (c.V0 == 0) {
    c.S5 = 0;
} else {
    c.S5 = 0;
    if ((int)c.V0 < 0) {
    c.V0 = a.ReadU16(c.S4 + 126);
    c.V1 = a.ReadU16(c.S4 + 30);
    c.V0 += 1;
    c.V1 += 16;
    } else {
    c.V0 = a.ReadU16(c.S4 + 126);
    c.V1 = a.ReadU16(c.S4 + 30);
    c.V0 -= 1;
    c.V1 -= 16;
    }
    a.WriteU16(c.S4 + 126, (ushort)c.V0);
    a.WriteU16(c.S4 + 30, (ushort)c.V1);
    c.S5 = 0;
}
c.V1 = a.ReadU32(c.S4 + 100);
c.A0 = 0x80080000;
c.A0 += 28652;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = a.ReadU16(c.S4 + 126);
c.S0 = c.V0 + c.A0;
c.V1 = c.V1 & 15;
if (c.S0 == 0) {
    a.WriteU16(c.S4 + 126, (ushort)c.V1);
    goto L_801C9070;
}
a.WriteU16(c.S4 + 126, (ushort)c.V1);
c.FP = 2;
do {
Poll(c, m);
// Nodes from the fourth onward (S5 >= 3) read a three-halfword entry of type, x and y at
// 0x80180000+5448 + (30*(+48) + 3*(S5-3))*2. For example, +48 = 1 and S5 = 4 give +66.
if ((int)c.S5 >= 3) {
c.A0 = c.S5 - 3;
c.V0 = a.ReadU16(c.S4 + 48);
c.V1 = c.V0 << 4;
c.V1 -= c.V0;
c.V1 <<= 1;
c.V0 = c.A0 << 1;
c.V0 += c.A0;
c.V1 += c.V0;
c.V1 <<= 1;
c.V0 = 0x80180000;
c.V0 += 5448;
c.V1 += c.V0;
c.S2 = a.ReadU16(c.V1);
c.V1 += 2;
c.V0 = a.ReadU16(c.V1);
c.V1 = a.ReadU16(c.V1 + 2);
c.A1 = c.V0 - c.S7;
c.A0 = c.V1 - c.S6;
c.V0 = c.S2 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = 1;
// Types 0 and 1 give a strip 8 wide and 96 tall around x, with y shifted by +126 forward or back.
// Types 2 and 3 give a strip 8 tall with x shifted instead. Any other type only stores 2 at
// node+50.
if (c.V1 == c.V0) {
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
goto L_801C89E8;
}
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
if (c.V0 != 0) {
if (c.V1 == 0) {
    c.V0 = c.A1 - 4;
    goto L_801C8A54;
}
c.V0 = c.A1 - 4;
c.V0 = 2;
goto L_801C8B68;
}
if (c.V1 == c.FP) {
c.V0 = 3;
goto L_801C8AC4;
}
c.V0 = 3;
if (c.V1 == c.V0) {
c.V0 = c.A0 - 4;
goto L_801C8AF8;
}
c.V0 = c.A0 - 4;
c.V0 = 2;
goto L_801C8B68;
L_801C8A54:
c.V1 = c.A1 + 4;
a.WriteU16(c.S0 + 32, (ushort)c.V0);
a.WriteU16(c.S0 + 8, (ushort)c.V0);
a.WriteU16(c.S0 + 44, (ushort)c.V1);
a.WriteU16(c.S0 + 20, (ushort)c.V1);
c.V0 = a.ReadU16(c.S4 + 126);
c.V0 = c.A0 + c.V0;
goto L_801C8AB4;
L_801C89E8:
c.V0 = c.A1 - 4;
c.V1 = c.A1 + 4;
a.WriteU16(c.S0 + 32, (ushort)c.V0);
a.WriteU16(c.S0 + 8, (ushort)c.V0);
a.WriteU16(c.S0 + 44, (ushort)c.V1);
a.WriteU16(c.S0 + 20, (ushort)c.V1);
c.V0 = a.ReadU16(c.S4 + 126);
c.V0 = c.A0 - c.V0;
L_801C8AB4:
c.S3 = c.V0;
c.V0 += 96;
a.WriteU16(c.S0 + 22, (ushort)c.S3);
a.WriteU16(c.S0 + 10, (ushort)c.S3);
a.WriteU16(c.S0 + 46, (ushort)c.V0);
a.WriteU16(c.S0 + 34, (ushort)c.V0);
goto L_801C898C;
L_801C8AC4:
c.V0 = c.A0 - 4;
c.V1 = a.ReadU16(c.S4 + 126);
c.A0 += 4;
a.WriteU16(c.S0 + 46, (ushort)c.V0);
a.WriteU16(c.S0 + 22, (ushort)c.V0);
a.WriteU16(c.S0 + 34, (ushort)c.A0);
a.WriteU16(c.S0 + 10, (ushort)c.A0);
c.V1 = c.A1 - c.V1;
goto L_801C8B58;
L_801C8AF8:
c.V1 = a.ReadU16(c.S4 + 126);
c.A0 += 4;
a.WriteU16(c.S0 + 46, (ushort)c.V0);
a.WriteU16(c.S0 + 22, (ushort)c.V0);
a.WriteU16(c.S0 + 34, (ushort)c.A0);
a.WriteU16(c.S0 + 10, (ushort)c.A0);
c.V1 = c.A1 + c.V1;
L_801C8B58:
c.S1 = c.V1;
c.V1 += 96;
a.WriteU16(c.S0 + 20, (ushort)c.S1);
a.WriteU16(c.S0 + 8, (ushort)c.S1);
a.WriteU16(c.S0 + 44, (ushort)c.V1);
a.WriteU16(c.S0 + 32, (ushort)c.V1);
L_801C898C:
c.V0 = 2;
L_801C8B68:
a.WriteU16(c.S0 + 50, (ushort)c.V0);
} else {
// Each of the first three nodes reads an x,y pair at 0x80180000+5424 + (3*(+48) + S5)*4. The angle
// at +30 is negated when +48 is nonzero.
c.A0 = c.S5 - 3;
c.A0 = a.ReadU16(c.S4 + 48);
c.V1 = 0x80180000;
c.V1 += 5424;
c.V0 = c.A0 << 1;
c.V0 = c.V0 + c.A0;
c.V0 = c.S5 + c.V0;
c.V0 = c.V0 << 2;
c.V1 = c.V0 + c.V1;
c.V0 = a.ReadU16(c.V1);
c.V1 = a.ReadU16(c.V1 + 2);
c.S1 = c.V0 - c.S7;
if (c.A0 == 0) {
    c.S3 = c.V1 - c.S6;
    goto L_801C89A0;
}
c.S3 = c.V1 - c.S6;
c.A0 = (uint)(short)a.ReadU16(c.S4 + 30);
c.A0 = 0 - c.A0;
c.RA = 0x801C899C;
SoTN_main.rsin(c, m);
// The sine is scaled by 13/2048, so 4096 becomes 26. The shift is logical, but only the low 16
// bits are stored, and those match a signed shift.
c.V1 = c.V0 << 1;
c.V1 += c.V0;
c.V1 <<= 2;
c.V1 += c.V0;
c.A0 = (uint)(short)a.ReadU16(c.S4 + 30);
c.S2 = c.V1 >> 11;
c.A0 = 0 - c.A0;
goto L_801C8A14;
L_801C89A0:
c.A0 = (uint)(short)a.ReadU16(c.S4 + 30);
c.RA = 0x801C89C8;
SoTN_main.rsin(c, m);
c.V1 = c.V0 << 1;
c.V1 += c.V0;
c.V1 <<= 2;
c.V1 += c.V0;
c.A0 = (uint)(short)a.ReadU16(c.S4 + 30);
c.S2 = c.V1 >> 11;
L_801C8A14:
c.RA = 0x801C89E8;
SoTN_main.rcos(c, m);
c.V1 = c.V0 << 1;
c.V1 += c.V0;
c.V1 <<= 2;
c.V1 += c.V0;
c.V1 = c.V1 >> 11;
// The four corners are (x-c, y-s), (x+s, y-c), (x-s, y+c) and (x+c, y+s), which is a square
// rotated around the table point.
c.V0 = c.S1 - c.V1;
a.WriteU16(c.S0 + 8, (ushort)c.V0);
c.V0 = c.S1 + c.S2;
a.WriteU16(c.S0 + 20, (ushort)c.V0);
c.V0 = c.S1 - c.S2;
a.WriteU16(c.S0 + 32, (ushort)c.V0);
c.V0 = c.S1 + c.V1;
a.WriteU16(c.S0 + 44, (ushort)c.V0);
c.V0 = c.S3 - c.S2;
a.WriteU16(c.S0 + 10, (ushort)c.V0);
c.V0 = c.S3 - c.V1;
a.WriteU16(c.S0 + 22, (ushort)c.V0);
c.V0 = c.S3 + c.V1;
a.WriteU16(c.S0 + 34, (ushort)c.V0);
c.V0 = c.S3 + c.S2;
a.WriteU16(c.S0 + 46, (ushort)c.V0);
a.WriteU16(c.S0 + 50, (ushort)c.FP);
}
c.S0 = a.ReadU32(c.S0);
if (c.S0 == 0) {
break;
}
c.S5 += 1;
} while (true);
c.S5 += 1;
L_801C9070:
c.RA = a.ReadU32(c.SP + 52);
c.FP = a.ReadU32(c.SP + 48);
c.S7 = a.ReadU32(c.SP + 44);
c.S6 = a.ReadU32(c.SP + 40);
c.S5 = a.ReadU32(c.SP + 36);
c.S4 = a.ReadU32(c.SP + 32);
c.S3 = a.ReadU32(c.SP + 28);
c.S2 = a.ReadU32(c.SP + 24);
c.S1 = a.ReadU32(c.SP + 20);
c.S0 = a.ReadU32(c.SP + 16);
c.SP += 56;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C8BD4(CpuContext c, IMemory m) {
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C8BDC(CpuContext c, IMemory m) {
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO4_LoadFerrymanGateTiles(CpuContext c, IMemory m) {
var a = (PSMemory)m;
c.T1 = 0x80070000;
c.T1 += 12420;
c.T0 = 3977;
c.A2 = 0x80180000;
c.A2 += 5568;
c.A3 = 0;
do {
Poll(c, m);
c.A1 = a.ReadU16(c.A2);
c.A2 += 2;
// Shifting left by 16 and then arithmetically right by 15 turns the 16-bit index into a doubled
// byte offset. Each of the seven passes writes a pair of halfwords from 0x80180000+5568 at index
// T0 and T0+1, and then adds 208 to T0. For example, the second pass writes at indices 4185 and
// 4186.
c.V1 = c.T0 << 16;
c.V0 = c.T0 + 1;
c.T0 = c.V0 + 207;
c.A3 += 1;
c.V1 = (uint)((int)c.V1 >> 15);
c.V0 <<= 16;
c.A0 = a.ReadU32(c.T1);
c.V0 = (uint)((int)c.V0 >> 15);
c.V1 += c.A0;
a.WriteU16(c.V1, (ushort)c.A1);
c.A0 = a.ReadU16(c.A2);
c.V1 = a.ReadU32(c.T1);
c.V0 += c.V1;
a.WriteU16(c.V0, (ushort)c.A0);
c.V0 = (uint)((int)c.A3 < 7 ? 1 : 0);
if (c.V0 == 0) {
break;
}
c.A2 += 2;
} while (true);
c.A2 += 2;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C8C54(CpuContext c, IMemory m) {
var a = (PSMemory)m;
c.SP -= 24;
a.WriteU32(c.SP + 16, c.S0);
a.WriteU32(c.SP + 20, c.RA);
// S0 keeps the entity across the first call, so it can be passed again in A0 to
// DestroyEntity_rno4.
c.S0 = c.A0;
c.RA = 0x801C8C68;
RNO4_LoadFerrymanGateTiles(c, m);
c.A0 = c.S0;
c.RA = 0x801C8C70;
DestroyEntity_rno4(c, m);
c.RA = a.ReadU32(c.SP + 20);
c.S0 = a.ReadU32(c.SP + 16);
c.SP += 24;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C8C84(CpuContext c, IMemory m) {
var a = (PSMemory)m;
c.A0 = 0x80180000;
c.A0 += 5604;
c.A2 = 0x80180000;
c.A2 += 4716;
c.A1 = 0x80180000;
c.A1 += 4468;
c.A3 = 0x80180000;
c.A3 = a.ReadU16(c.A3 + 5596);
c.V0 = 216;
// The first value is 216 minus the halfword at 0x80180000+5596, and a signed result below 24
// becomes 0. For example, 100 gives 116, and 200 gives 16, which becomes 0.
c.V0 -= c.A3;
c.V1 = c.V0;
c.V0 <<= 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V0 < 24 ? 1 : 0);
if (c.V0 != 0) {
c.V1 = 0;
}
a.WriteU16(c.A0, (ushort)c.V1);
c.A0 += 8;
a.WriteU16(c.A2, (ushort)c.V1);
c.A2 += 8;
a.WriteU16(c.A1, (ushort)c.V1);
c.V0 = c.A3 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
// An input below 192 gives 240; otherwise the result is 424 minus the input. The halfwords at
// +5612 and +5620 keep this unclamped value. The halfwords at +4478 and +4488 are capped at 232,
// and +4724 and +4732 get the capped value plus 1. For example, 100 stores 240, 232 and 233.
c.V0 = (uint)((int)c.V0 < 192 ? 1 : 0);
if (c.V0 == 0) {
c.A1 += 10;
} else {
c.A1 += 10;
c.V1 = 240;
goto L_801C8D38;
}
c.V0 = 424;
c.V1 = c.V0 - c.A3;
L_801C8D38:
c.V0 = c.V1 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V0 < 233 ? 1 : 0);
a.WriteU16(c.A0, (ushort)c.V1);
if (c.V0 != 0) {
a.WriteU16(c.A0 + 8, (ushort)c.V1);
} else {
a.WriteU16(c.A0 + 8, (ushort)c.V1);
c.V1 = 232;
}
a.WriteU16(c.A1, (ushort)c.V1);
a.WriteU16(c.A1 + 10, (ushort)c.V1);
c.V1 += 1;
a.WriteU16(c.A2, (ushort)c.V1);
a.WriteU16(c.A2 + 8, (ushort)c.V1);
}
}
