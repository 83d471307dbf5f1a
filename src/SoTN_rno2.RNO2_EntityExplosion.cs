/*
 * Three entity update routines that work on CPU registers held in a CpuContext and on memory
 * reached through PSMemory, with the entity address passed in A0. RNO2_EntityExplosion sets an
 * entity up from the parameter halfword at +48 on its first call. On later calls it moves the
 * entity and animates it, and destroys it when the animation ends. RNO2_EntityEquipItemDrop is a
 * step machine keyed on the halfword at +44. It claims a free slot in a 32-entry halfword table
 * and a record index from an external routine, then stores that index at +100. RNO2_BlinkItem uses
 * the index at +100 to rewrite a 52-byte record in the array at 2148007936+28652 around the
 * entity's position, so it relies on that index having been set first.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_rno2 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_EntityExplosion(CpuContext c, IMemory m) {
    // The cast throws InvalidCastException if m is any other IMemory; every later read and write
    // goes through pm.
    var pm = (PSMemory)m;
    // Reserves a 24-byte frame on the stack in memory and saves S0 and RA there; both are restored
    // before returning.
    c.SP = c.SP - 24;
    pm.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    pm.WriteU32(c.SP + 20, c.RA);
    // The halfword at +44 is the step. Zero means this is the first call, so the entity is set up;
    // any other value runs the motion and animation branch.
    c.V0 = pm.ReadU16(c.S0 + 44);
    if (c.V0 == 0) {
        // RA is loaded before each call with the return address the callee may read or save.
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2152;
        c.RA = 2149303244;
        RNO2_InitializeEntity(c, m);
        c.V0 = 2;
        pm.WriteU16(c.S0 + 84, (ushort)(c.V0));
        // The value at +48 holds packed parameters. Bits 4–7 choose the alternate setup, bits 8–15
        // go to +36, and bits 0–3 stay as a table index. Example 0x0312: 0x10 is nonzero, so +24
        // ends at 16 and +22 at 33173; 0x0300>>8 stores 3 at +36; +48 becomes 2.
        c.V0 = pm.ReadU16(c.S0 + 48);
        c.V1 = 48;
        pm.WriteU16(c.S0 + 80, 0);
        pm.WriteU16(c.S0 + 82, 0);
        c.V0 = (uint)(c.V0 & 240);
        if (c.V0 == 0) {
            pm.WriteU8(c.S0 + 24, (byte)(c.V1));
        } else {
            // 48 is written first and then overwritten with 16, so +24 ends at 16 on this branch.
            pm.WriteU8(c.S0 + 24, (byte)(c.V1));
            c.V0 = 33173;
            pm.WriteU16(c.S0 + 22, (ushort)(c.V0));
            c.V0 = 16;
            pm.WriteU8(c.S0 + 24, (byte)(c.V0));
        }
        c.V0 = pm.ReadU16(c.S0 + 48);
        c.V0 = (uint)(c.V0 & 65280);
        // When bits 8–15 are zero, nothing is written to +36 and its earlier value stays.
        if (c.V0 == 0) {
            c.V0 = (uint)((int)c.V0 >> 8);
        } else {
            c.V0 = (uint)((int)c.V0 >> 8);
            pm.WriteU16(c.S0 + 36, (ushort)(c.V0));
        }
        // Once masked to its low nibble, +48 holds 0..15, so both word-table lookups (index ×4
        // from base+6012 and base+6184) stay within 16 entries.
        c.V0 = pm.ReadU16(c.S0 + 48);
        c.V0 = (uint)(c.V0 & 15);
        pm.WriteU16(c.S0 + 48, (ushort)(c.V0));
        c.V0 = pm.ReadU16(c.S0 + 48);
        c.V0 = (uint)(c.V0 << 2);
        c.At = 2149056512;
        c.At = c.At + c.V0;
        // With nibble 2, the word at base+6020 is copied into +12, which every later call adds to
        // +4.
        c.V0 = pm.ReadU32(c.At + 6012);
        pm.WriteU32(c.S0 + 12, c.V0);
    } else {
        c.V0 = pm.ReadU32(c.S0 + 4);
        c.A0 = pm.ReadU32(c.S0 + 12);
        c.V1 = pm.ReadU16(c.S0 + 48);
        // Adds the 32-bit value at +12 to the one at +4; the sum wraps modulo 2^32.
        c.V0 = c.V0 + c.A0;
        c.V1 = (uint)(c.V1 << 2);
        pm.WriteU32(c.S0 + 4, c.V0);
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.A0 = pm.ReadU32(c.At + 6184);
        c.A1 = c.S0;
        c.RA = 2149303412;
        RNO2_AnimateEntity(c, m);
        // A zero V0 from RNO2_AnimateEntity ends the explosion, and the entity is handed to
        // DestroyEntity_rno2.
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 2149303428;
            DestroyEntity_rno2(c, m);
        }
    }
    c.RA = pm.ReadU32(c.SP + 20);
    c.S0 = pm.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_BlinkItem(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    // A0 is the entity and A1 a flag. The x value at +2 gives edges 7 units either side.
    c.A2 = pm.ReadU16(c.A0 + 2);
    c.V1 = pm.ReadU32(c.A0 + 100);
    c.A3 = c.A2 - 7;
    c.A2 = c.A2 + 7;
    // Computes index*52 by shifts and adds: 2v+v=3v, <<2 gives 12v, +v gives 13v, <<2 gives 52v.
    // Index 3 selects the record at offset 156.
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.T0 = c.V0 + c.V1;
    // Four coordinate pairs 12 bytes apart form a 14-unit square centred on the entity: (x-7,y-7)
    // at +8/+10, (x+7,y-7) at +20/+22, (x-7,y+7) at +32/+34 and (x+7,y+7) at +44/+46. For x=100,
    // y=50 the edges are 93, 107, 43 and 57. Values below 7 wrap when truncated to 16 bits.
    pm.WriteU16(c.T0 + 32, (ushort)(c.A3));
    pm.WriteU16(c.T0 + 8, (ushort)(c.A3));
    pm.WriteU16(c.T0 + 44, (ushort)(c.A2));
    pm.WriteU16(c.T0 + 20, (ushort)(c.A2));
    c.V0 = pm.ReadU16(c.A0 + 6);
    // Only bit 1 of A1 matters: when set the value is 255, when clear it is 128.
    c.A1 = (uint)(c.A1 & 2);
    c.V1 = c.V0 - 7;
    c.V0 = c.V0 + 7;
    pm.WriteU16(c.T0 + 22, (ushort)(c.V1));
    pm.WriteU16(c.T0 + 10, (ushort)(c.V1));
    pm.WriteU16(c.T0 + 46, (ushort)(c.V0));
    if (c.A1 == 0) {
        pm.WriteU16(c.T0 + 34, (ushort)(c.V0));
        c.V0 = 128;
    } else {
        pm.WriteU16(c.T0 + 34, (ushort)(c.V0));
        c.V0 = 255;
    }
    // The same value goes into the three bytes before each corner pair (+4..+6, +16..+18,
    // +28..+30, +40..+42).
    pm.WriteU8(c.T0 + 42, (byte)(c.V0));
    pm.WriteU8(c.T0 + 30, (byte)(c.V0));
    pm.WriteU8(c.T0 + 18, (byte)(c.V0));
    pm.WriteU8(c.T0 + 6, (byte)(c.V0));
    pm.WriteU8(c.T0 + 41, (byte)(c.V0));
    pm.WriteU8(c.T0 + 29, (byte)(c.V0));
    pm.WriteU8(c.T0 + 17, (byte)(c.V0));
    pm.WriteU8(c.T0 + 5, (byte)(c.V0));
    pm.WriteU8(c.T0 + 40, (byte)(c.V0));
    pm.WriteU8(c.T0 + 28, (byte)(c.V0));
    pm.WriteU8(c.T0 + 16, (byte)(c.V0));
    pm.WriteU8(c.T0 + 4, (byte)(c.V0));
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_EntityEquipItemDrop(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    // Sets up a 96-byte frame. S0–S5 and RA are saved at +64..+88 and restored at L_80182904.
    c.SP = c.SP - 96;
    pm.WriteU32(c.SP + 64, c.S0);
    c.S0 = c.A0;
    pm.WriteU32(c.SP + 88, c.RA);
    pm.WriteU32(c.SP + 84, c.S5);
    pm.WriteU32(c.SP + 80, c.S4);
    pm.WriteU32(c.SP + 76, c.S3);
    pm.WriteU32(c.SP + 72, c.S2);
    pm.WriteU32(c.SP + 68, c.S1);
    c.V1 = pm.ReadU16(c.S0 + 48);
    c.V0 = pm.ReadU16(c.S0 + 44);
    // The unsigned test step-2 < 3 picks steps 2, 3 and 4; for those, a nonzero byte at +72 forces
    // the step to 5. Steps 0 and 1 wrap to large values and skip the check.
    c.V0 = c.V0 - 2;
    c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
    if (c.V0 == 0) {
        // S2 keeps the item id from +48 without bit 15, which is tested on its own in the
        // L_8018257C step.
        c.S2 = c.V1 & 32767;
    } else {
        c.S2 = c.V1 & 32767;
        c.V0 = pm.ReadU8(c.S0 + 72);
        if (c.V0 == 0) {
            c.V0 = 5;
        } else {
            c.V0 = 5;
            pm.WriteU16(c.S0 + 44, (ushort)(c.V0));
        }
    }
    c.V1 = pm.ReadU16(c.S0 + 44);
    // Steps 6 and above skip the table and go straight to the blink tail.
    c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
        goto L_80182874;
    }
    c.V0 = c.V1 << 2;
    // The word at table+step*4 is a code address. Known addresses jump to the matching label; any
    // other is run through Dispatcher.Call, and this method returns right after.
    c.At = 2149253120;
    c.At = c.At + c.V0;
    c.V0 = pm.ReadU32(c.At + 7556);
    switch (c.V0) {
    case 2149303740: goto L_80182500;
    case 2149303828: goto L_80182534;
    case 2149304380: goto L_80182538;
    case 2149304608: goto L_8018257C;
    case 2149304716: goto L_80182678;
    case 2149304828: goto L_80182710;
    default: Dispatcher.Call(c, m, c.V0); return;
    }
L_80182500:
    c.V0 = 2147745792;
    c.V0 = pm.ReadU32(c.V0 - 13920);
    if (c.V0 == 0) {
        c.A0 = 0;
    } else {
        c.A0 = 0;
        c.V0 = 2149318656;
        c.V0 = c.V0 - 17624;
        pm.WriteU32(c.S0 + 40, c.V0);
        c.V0 = 3;
        pm.WriteU16(c.S0 + 48, 0);
        pm.WriteU16(c.S0 + 38, (ushort)(c.V0));
        c.RA = 2149303788;
        func_801BAD48(c, m);
        c.A0 = c.S0;
        c.RA = 2149303796;
        RNO2_EntityPrizeDrop(c, m);
        goto L_80182904;
    }
    // Otherwise the entity is set up from the init data at base+2140, and the blink countdown at
    // +124 is cleared.
    c.A0 = 2149056512;
    c.A0 = c.A0 + 2140;
    c.RA = 2149303820;
    RNO2_InitializeEntity(c, m);
    pm.WriteU16(c.S0 + 124, 0);
    goto L_80182874;
L_80182534:
    c.A2 = c.SP + 16;
    c.A0 = (uint)(short)pm.ReadU16(c.S0 + 2);
    c.A1 = (uint)(short)pm.ReadU16(c.S0 + 6);
    c.V0 = 2147745792;
    c.V0 = pm.ReadU32(c.V0 - 14404);
    c.A3 = 0;
    c.RA = 2149303860;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = pm.ReadU32(c.SP + 16);
    c.V0 = (uint)(c.V0 & 7);
    if (c.V0 != 0) {
        c.S1 = 0;
        goto L_8018282C;
    }
    c.S1 = 0;
    // Scans the 32-entry halfword table at S5 for the first zero entry. S1 ends as that index, or
    // 32 if every entry is nonzero. The byte offset S1<<16>>15 is the sign-extended 16-bit index
    // doubled.
    c.S5 = 2149384192;
    c.S5 = c.S5 - 13928;
    c.V0 = c.S1 << 16;
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V0 = c.V0 + c.S5;
        c.V0 = pm.ReadU16(c.V0);
        if (c.V0 == 0) {
            c.V0 = c.S1 + 1;
            goto L_801825CC;
        }
        c.V0 = c.S1 + 1;
        c.S1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        if (c.V0 == 0) {
            break;
        }
        c.V0 = c.S1 << 16;
    }
    c.V0 = c.S1 << 16;
L_801825CC:
    c.V0 = c.S1 << 16;
    c.S4 = (uint)((int)c.V0 >> 16);
    // When no slot is free (S4 = 32), the entity is destroyed.
    c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
    if (c.V0 != 0) {
        // A nonzero halfword n at +148 sets bit (n-1)&7 of byte (n-1)>>3 in the bitfield at the
        // global base -16484. For n=10: 9 gives byte 1, mask 2.
        c.V0 = (uint)(short)pm.ReadU16(c.S0 + 148);
        if (c.V0 == 0) {
            c.A0 = c.V0;
        } else {
            c.A0 = c.V0;
            c.A0 = c.A0 - 1;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = (uint)(c.A0 & 7);
            c.V0 = 1;
            c.At = 2147745792;
            c.At = c.At + c.A1;
            c.V1 = pm.ReadU8(c.At - 16484);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V1 = (uint)(c.V1 | c.V0);
            c.At = 2147745792;
            c.At = c.At + c.A1;
            pm.WriteU8(c.At - 16484, (byte)(c.V1));
        }
        // Asks the routine at -14408 (A0=4, A1=1) for a record index. A 16-bit result of -1
        // destroys the entity; any other value becomes S3.
        c.A0 = 4;
        c.V0 = 2147745792;
        c.V0 = pm.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2149304052;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.S3 != c.V0) {
            c.V1 = 8388608;
            goto L_801826A0;
        }
        c.V1 = 8388608;
    }
    c.A0 = c.S0;
    c.RA = 2149304080;
    DestroyEntity_rno2(c, m);
    goto L_80182904;
L_801826A0:
    c.V0 = pm.ReadU32(c.S0 + 52);
    pm.WriteU32(c.S0 + 100, c.S3);
    c.V0 = (uint)(c.V0 | c.V1);
    pm.WriteU32(c.S0 + 52, c.V0);
    c.V0 = c.S4 << 1;
    c.V0 = c.V0 + c.S5;
    c.V1 = 480;
    pm.WriteU16(c.V0, (ushort)(c.V1));
    // Ids below 169 use the 52-byte record in the table at -14288 and read its halfwords +44 and
    // +46. Higher ids use the 32-byte record id-169 in the table at -14284 and read +24 and +26.
    // For example, id 170 reads entry 1 at offset 32.
    c.V1 = c.S2 & 65535;
    c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
    if (c.V0 == 0) {
        pm.WriteU16(c.S0 + 140, (ushort)(c.S1));
    } else {
        pm.WriteU16(c.S0 + 140, (ushort)(c.S1));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V1 = 2147745792;
        c.V1 = pm.ReadU32(c.V1 - 14288);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.A0 = pm.ReadU16(c.V0 + 44);
        c.A1 = pm.ReadU16(c.V0 + 46);
        goto L_80182734;
    }
    c.S2 = c.S2 - 169;
    c.V0 = c.S2 & 65535;
    c.V1 = 2147745792;
    c.V1 = pm.ReadU32(c.V1 - 14284);
    c.V0 = c.V0 << 5;
    c.V0 = c.V0 + c.V1;
    c.A0 = pm.ReadU16(c.V0 + 24);
    c.A1 = pm.ReadU16(c.V0 + 26);
L_80182734:
    c.V0 = 2147745792;
    c.V0 = pm.ReadU32(c.V0 - 14292);
    c.A2 = c.S4;
    c.RA = 2149304236;
    Dispatcher.Call(c, m, c.V0);
    // A3 is record S3 in the same 52-byte array that RNO2_BlinkItem writes.
    c.V0 = c.S3 << 1;
    c.V0 = c.V0 + c.S3;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.S3;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.A3 = c.V0 + c.V1;
    // The byte pairs +12/+13, +24/+25, +36/+37 and +48/+49 get 16*(slot&7)+{1,15} and
    // 16*((slot>>3)&3)+{129,143}. For slot 10 these are 33 and 47, then 145 and 159, and +14 gets
    // 474.
    c.V1 = c.S1;
    c.A0 = (uint)(c.V1 & 7);
    c.A0 = c.A0 << 4;
    c.A1 = (uint)(c.A0 | 1);
    c.A0 = (uint)(c.A0 | 15);
    c.V1 = (uint)(c.V1 & 24);
    c.V1 = c.V1 << 1;
    c.A2 = (uint)(c.V1 | 129);
    c.V1 = (uint)(c.V1 | 143);
    c.V0 = 26;
    pm.WriteU16(c.A3 + 26, (ushort)(c.V0));
    c.V0 = c.S1 + 464;
    pm.WriteU8(c.A3 + 49, (byte)(c.V1));
    pm.WriteU8(c.A3 + 37, (byte)(c.V1));
    c.V1 = 128;
    pm.WriteU16(c.A3 + 14, (ushort)(c.V0));
    c.V0 = 6;
    pm.WriteU8(c.A3 + 36, (byte)(c.A1));
    pm.WriteU8(c.A3 + 12, (byte)(c.A1));
    pm.WriteU8(c.A3 + 48, (byte)(c.A0));
    pm.WriteU8(c.A3 + 24, (byte)(c.A0));
    pm.WriteU8(c.A3 + 25, (byte)(c.A2));
    pm.WriteU8(c.A3 + 13, (byte)(c.A2));
    pm.WriteU16(c.A3 + 38, (ushort)(c.V1));
    pm.WriteU16(c.A3 + 50, (ushort)(c.V0));
    // The countdown at +124 starts at 128, and the step advances by one through L_80182750.
    c.V0 = pm.ReadU16(c.S0 + 44);
    pm.WriteU16(c.S0 + 124, (ushort)(c.V1));
    goto L_80182750;
L_80182538:
    c.V0 = pm.ReadU32(c.S0 + 12);
    if ((int)c.V0 >= 0) {
        c.A2 = c.SP + 16;
    } else {
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)pm.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)pm.ReadU16(c.S0 + 6);
        c.V0 = 2147745792;
        c.V0 = pm.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 - 7;
        c.RA = 2149304428;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = pm.ReadU32(c.SP + 16);
        c.V0 = (uint)(c.V0 & 5);
        if (c.V0 != 0) {
            pm.WriteU32(c.S0 + 12, 0);
        }
    }
    c.RA = 2149304460;
    func_801BA4BC(c, m);
    // Probes 7 units below. A hit while +12 is positive clears +8 and +12, sets +128 to 240, moves
    // y by the halfword at SP+40 from the result buffer, advances the step and skips
    // RNO2_FallEntity.
    c.A2 = c.SP + 16;
    c.A3 = 0;
    c.A0 = (uint)(short)pm.ReadU16(c.S0 + 2);
    c.A1 = (uint)(short)pm.ReadU16(c.S0 + 6);
    c.V0 = 2147745792;
    c.V0 = pm.ReadU32(c.V0 - 14404);
    c.A1 = c.A1 + 7;
    c.RA = 2149304496;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = pm.ReadU32(c.SP + 16);
    c.V0 = (uint)(c.V0 & 5);
    if (c.V0 != 0) {
        c.V0 = pm.ReadU32(c.S0 + 12);
        if ((int)c.V0 <= 0) {
            c.V0 = 240;
        } else {
            c.V0 = 240;
            pm.WriteU32(c.S0 + 8, 0);
            pm.WriteU32(c.S0 + 12, 0);
            c.A0 = pm.ReadU16(c.SP + 40);
            c.V1 = pm.ReadU16(c.S0 + 44);
            pm.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = pm.ReadU16(c.S0 + 6);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 + c.A0;
            pm.WriteU16(c.S0 + 6, (ushort)(c.V0));
            pm.WriteU16(c.S0 + 44, (ushort)(c.V1));
            goto L_80182640;
        }
    }
    c.RA = 2149304584;
    RNO2_FallEntity(c, m);
L_80182640:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 6000;
    c.A1 = 2;
    c.RA = 2149304600;
    RNO2_CheckFieldCollision(c, m);
    goto L_80182874;
L_8018257C:
    c.A0 = 1;
    c.RA = 2149304616;
    RNO2_PrizeDropFall2(c, m);
    // When bit 15 of +48 is set, the timer is not used and each call writes 16 into the claimed
    // slot, whose index is at +140.
    c.V0 = pm.ReadU16(c.S0 + 48);
    c.V0 = (uint)(c.V0 & 32768);
    if (c.V0 != 0) {
        c.V1 = 16;
        goto L_801826F0;
    }
    c.V1 = 16;
    // Otherwise +128 counts down by one per call; at zero it is reloaded with 80 and the step
    // advances.
    c.V0 = pm.ReadU8(c.S0 + 128);
    c.V0 = c.V0 - 1;
    pm.WriteU8(c.S0 + 128, (byte)(c.V0));
    c.V0 = (uint)(c.V0 & 255);
    if (c.V0 != 0) {
        c.V1 = 80;
        goto L_80182874;
    }
    c.V1 = 80;
    c.V0 = pm.ReadU16(c.S0 + 44);
    pm.WriteU8(c.S0 + 128, (byte)(c.V1));
L_80182750:
    c.V0 = c.V0 + 1;
    pm.WriteU16(c.S0 + 44, (ushort)(c.V0));
    goto L_80182874;
L_801826F0:
    c.V0 = (uint)(short)pm.ReadU16(c.S0 + 140);
    c.V0 = c.V0 << 1;
    c.At = 2149384192;
    c.At = c.At + c.V0;
    pm.WriteU16(c.At - 13928, (ushort)(c.V1));
    goto L_80182874;
L_80182678:
    c.A0 = 1;
    c.RA = 2149304724;
    RNO2_PrizeDropFall2(c, m);
    c.V0 = pm.ReadU8(c.S0 + 128);
    // V0+255 is the byte minus one plus 256, so bit 1 of A0 matches bit 1 of the new count. Counts
    // 79 and 78 write 8 to record +50, and 77 and 76 write 2. A count of zero destroys the entity.
    c.A0 = c.V0 + 255;
    c.V0 = c.A0;
    pm.WriteU8(c.S0 + 128, (byte)(c.V0));
    c.V0 = (uint)(c.V0 & 255);
    if (c.V0 == 0) {
        goto L_8018282C;
    }
    c.V1 = pm.ReadU32(c.S0 + 100);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.A3 = c.V0 + c.V1;
    c.V0 = (uint)(c.A0 & 2);
    if (c.V0 == 0) {
        c.V0 = 8;
    } else {
        c.V0 = 8;
        pm.WriteU16(c.A3 + 50, (ushort)(c.V0));
        goto L_80182874;
    }
    c.V0 = 2;
    pm.WriteU16(c.A3 + 50, (ushort)(c.V0));
    goto L_80182874;
L_80182710:
    c.S1 = 2148073472;
    c.S1 = c.S1 + 29712;
    c.V0 = pm.ReadU32(c.S1);
    if (c.V0 != 0) {
        c.A0 = 2148073472;
        c.A0 = pm.ReadU32(c.A0 + 29716);
        c.V0 = 2147745792;
        c.V0 = pm.ReadU32(c.V0 - 14412);
        c.RA = 2149304880;
        Dispatcher.Call(c, m, c.V0);
        pm.WriteU32(c.S1, 0);
    }
    c.V0 = 2147745792;
    c.V0 = pm.ReadU32(c.V0 - 14372);
    c.A0 = 1660;
    c.RA = 2149304904;
    Dispatcher.Call(c, m, c.V0);
    // The item is looked up with the same two-table rule as above. The routine at -14260 gets the
    // table index and 0 or 2, then the record's first word goes to RNO2_BottomCornerText with
    // A1=1.
    c.A0 = c.S2 & 65535;
    c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
    if (c.V0 == 0) {
        c.V0 = c.A0 << 1;
    } else {
        c.V0 = c.A0 << 1;
        c.A1 = 0;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V1 = 2147745792;
        c.V1 = pm.ReadU32(c.V1 - 14288);
        c.V0 = c.V0 << 2;
        goto L_801827E0;
    }
    c.S2 = c.S2 - 169;
    c.A0 = (uint)(c.S2 & 65535);
    c.A1 = 2;
    c.V1 = 2147745792;
    c.V1 = pm.ReadU32(c.V1 - 14284);
    c.V0 = c.A0 << 5;
L_801827E0:
    c.V0 = c.V0 + c.V1;
    c.V1 = 2147745792;
    c.V1 = pm.ReadU32(c.V1 - 14260);
    c.S1 = pm.ReadU32(c.V0);
    c.RA = 2149305000;
    Dispatcher.Call(c, m, c.V1);
    c.A0 = c.S1;
    c.A1 = 1;
    c.RA = 2149305012;
    RNO2_BottomCornerText(c, m);
L_8018282C:
    c.A0 = c.S0;
    c.RA = 2149305020;
    DestroyEntity_rno2(c, m);
L_80182874:
    c.V0 = pm.ReadU16(c.S0 + 44);
    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
    if (c.V0 != 0) {
        goto L_80182904;
    }
    c.V0 = pm.ReadU16(c.S0 + 124);
    if (c.V0 != 0) {
        c.V0 = pm.ReadU16(c.S0 + 124);
        c.V0 = c.V0 - 1;
        pm.WriteU16(c.S0 + 124, (ushort)(c.V0));
    }
    c.A1 = pm.ReadU16(c.S0 + 124);
    c.A0 = c.S0;
    c.RA = 2149305084;
    RNO2_BlinkItem(c, m);
L_80182904:
    c.RA = pm.ReadU32(c.SP + 88);
    c.S5 = pm.ReadU32(c.SP + 84);
    c.S4 = pm.ReadU32(c.SP + 80);
    c.S3 = pm.ReadU32(c.SP + 76);
    c.S2 = pm.ReadU32(c.SP + 72);
    c.S1 = pm.ReadU32(c.SP + 68);
    c.S0 = pm.ReadU32(c.SP + 64);
    c.SP = c.SP + 96;
    return;
}
}
