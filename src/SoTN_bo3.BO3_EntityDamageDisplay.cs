using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo3 {
    /// <summary>
    /// a0 is the entity. s0-s2 and ra are saved in a 0x20 frame, and every path leaves through the
    /// restore at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void BO3_EntityDamageDisplay(CpuContext c, IMemory m) { PSMemory _m = (PSMemory)m;
        c.SP -= 0x20;  //addiu $sp, $sp, -0x20
        _m.WriteU32(c.SP + 0x0010, c.S0); //sw $s0, 0x0010($sp)
        c.S0 = c.A0;   //addu $s0, $a0, $zero
        _m.WriteU32(c.SP + 0x001C, c.RA); //sw $ra, 0x001C($sp)
        _m.WriteU32(c.SP + 0x0018, c.S2); //sw $s2, 0x0018($sp)
        _m.WriteU32(c.SP + 0x0014, c.S1); //sw $s1, 0x0014($sp)
        c.V0 = _m.ReadU16(c.S0 + 0x0088); //lhu $v0, 0x0088($s0)
        // When +0x88 is nonzero, +0 and +4 are reset each call from the words at 0x800333D8 and
        // 0x800333DC, the second less 0x100000 (adding 0xFFF00000 wraps to a subtraction).
        if (c.V0 == 0) {
            c.V1 = 0xFFF00000;  //lui $v1, 0xFFF0
        } else {
            c.V1 = 0xFFF00000;  //lui $v1, 0xFFF0
            c.V0 = 0x80030000;  //lui $v0, 0x8003
            c.V0 = _m.ReadU32(c.V0 + 0x33D8); //lw $v0, 0x33D8($v0)
            _m.WriteU32(c.S0 + 0x0000, c.V0); //sw $v0, 0x0000($s0)
            c.V0 = 0x80030000;  //lui $v0, 0x8003
            c.V0 = _m.ReadU32(c.V0 + 0x33DC); //lw $v0, 0x33DC($v0)
            c.V0 = c.V0 + c.V1;   //addu $v0, $v0, $v1
            _m.WriteU32(c.S0 + 0x0004, c.V0); //sw $v0, 0x0004($s0)
        }
        // Step +0x2C: 0 sets up, 1 counts down, any other value returns with nothing changed.
        c.V1 = _m.ReadU16(c.S0 + 0x002C); //lhu $v1, 0x002C($s0)
        if (c.V1 == 0) {
            c.V0 = 0x1;  //addiu $v0, $zero, 0x0001
        } else {
            c.V0 = 0x1;  //addiu $v0, $zero, 0x0001
            if (c.V1 == c.V0) {
                c.V0 = 0xFFFF;
                goto case_1;
            }
            c.V0 = 0xFFFF;
            goto jlbl_80031D44;
        }
        // A substep of 9 destroys the entity; nonzero substeps below 9 skip digit setup and go
        // straight to the record request.
        c.V1 = _m.ReadU16(c.S0 + 0x002E); //lhu $v1, 0x002E($s0)
        c.V0 = 0x9;  //addiu $v0, $zero, 0x0009
        if (c.V1 == c.V0) {
            goto case_0;
        }
        // Bits 0-13 of +0x30 are the number shown (up to 16383); bits 14-15 are flags tested below
        // and in step 1.
        c.S1 = _m.ReadU16(c.S0 + 0x0030); //lhu $s1, 0x0030($s0)
        if (c.V1 != 0) {
            c.S2 = c.S0 + 0x7E; //addiu $s2, $s0, 0x007E
        } else {
            c.S2 = c.S0 + 0x7E; //addiu $s2, $s0, 0x007E
            c.A0 = 0x80180000;  //lui $a0, 0x8018
            c.A0 = c.A0 + 0x594;
            c.RA = 0x801A7CE8;
            BO3_InitializeEntity(c, m);
            c.V1 = c.S1 & 0xFFFF;
            c.V0 = 0xC000;
            // A value of exactly 0xC000 (both flag bits, number zero) stores no digits and
            // requests one record only.
            if (c.V1 == c.V0) {
                _m.WriteU16(c.S0 + 0x002C, 0x0); //sh $zero, 0x002C($s0)
            } else {
                _m.WriteU16(c.S0 + 0x002C, 0x0); //sh $zero, 0x002C($s0)
                c.V0 = 0x10620000;  //lui $v0, 0x1062
                c.V0 = c.V0 | 0x4DD3;  //ori $v0, $v0, 0x4DD3
                c.A2 = c.S1 & 0x3FFF;
                // Multiply-high by 0x10624DD3, then shift right 6, gives n / 1000 for n up to
                // 0x3FFF; 2345 gives 2.
                ulong product = (ulong)c.A2 * (ulong)c.V0; //multu $a2, $v0
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 6;
                c.A1 = c.A0 & 0xFFFF;
                // The thousands digit counts toward +0x7C and +0x7E only when it is nonzero, so
                // leading zeros take no slot.
                if (c.A1 == 0) {
                    c.V0 = c.A1 << 5;
                } else {
                    c.V0 = c.A1 << 5;
                    c.V0 = _m.ReadU16(c.S0 + 0x007C); //lhu $v0, 0x007C($s0)
                    c.V1 = _m.ReadU16(c.S0 + 0x007E); //lhu $v1, 0x007E($s0)
                    c.V0 = c.V0 + 0x1;  //addiu $v0, $v0, 0x0001
                    c.V1 = c.V1 + 0x1;  //addiu $v1, $v1, 0x0001
                    _m.WriteU16(c.S0 + 0x007C, (ushort)c.V0); //sh $v0, 0x007C($s0)
                    _m.WriteU16(c.S0 + 0x007E, (ushort)c.V1); //sh $v1, 0x007E($s0)
                    c.V0 = c.A1 << 5;
                }
                // These shifts and adds build 1000 * a1 as ((32a - a) * 4 + a) * 8, so t0 keeps
                // the remainder below 1000; 2345 leaves 345.
                c.V0 = c.V0 - c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 3;
                c.T0 = c.A2 - c.V0;
                c.V1 = 0x51EB0000;  //lui $v1, 0x51EB
                c.V1 = c.V1 | 0x851F;  //ori $v1, $v1, 0x851F
                c.V0 = c.T0 & 0xFFFF;
                // Multiply-high by 0x51EB851F, then shift 5, gives t0 / 100; 345 gives 3.
                ulong product2 = (ulong)c.V0 * (ulong)c.V1; //multu $v0, $v1
                c.LO = (uint)product2;
                c.HI = (uint)(product2 >> 32);
                _m.WriteU8(c.S0 + 0x0080, (byte)c.A0); //sb $a0, 0x0080($s0)
                c.V0 = c.HI;
                c.A0 = c.V0 >> 5;
                c.V0 = c.A0 & 0xFFFF;
                // The hundreds digit counts when nonzero or when a higher digit was already
                // counted (+0x7E nonzero), so an inner zero still shows, as in 305.
                if (c.V0 == 0) {
                    c.V0 = _m.ReadU16(c.S0 + 0x007E); //lhu $v0, 0x007E($s0)
                    if (c.V0 == 0) {
                        c.V1 = c.A0 & 0xFFFF;
                        goto jlbl_800319A4;
                    }
                    c.V1 = c.A0 & 0xFFFF;
                }
                c.V0 = _m.ReadU16(c.S0 + 0x007C); //lhu $v0, 0x007C($s0)
                c.V1 = _m.ReadU16(c.S0 + 0x007E); //lhu $v1, 0x007E($s0)
                c.V0 = c.V0 + 0x1;  //addiu $v0, $v0, 0x0001
                c.V1 = c.V1 + 0x1;  //addiu $v1, $v1, 0x0001
                _m.WriteU16(c.S0 + 0x007C, (ushort)c.V0); //sh $v0, 0x007C($s0)
                _m.WriteU16(c.S0 + 0x007E, (ushort)c.V1); //sh $v1, 0x007E($s0)
                c.V1 = c.A0 & 0xFFFF;
                jlbl_800319A4:
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.T0 = c.T0 - c.V0;
                c.V1 = 0xCCCC0000;  //lui $v1, 0xCCCC
                c.V1 = c.V1 | 0xCCCD;  //ori $v1, $v1, 0xCCCD
                c.V0 = c.T0 & 0xFFFF;
                // Multiply-high by 0xCCCCCCCD, then shift 3, gives t0 / 10; 45 gives 4.
                ulong product3 = (ulong)c.V0 * (ulong)c.V1; //multu $v0, $v1
                c.LO = (uint)product3;
                c.HI = (uint)(product3 >> 32);
                _m.WriteU8(c.S0 + 0x0081, (byte)c.A0); //sb $a0, 0x0081($s0)
                c.V0 = c.HI;
                c.A0 = c.V0 >> 3;
                c.V0 = c.A0 & 0xFFFF;
                if (c.V0 == 0) {
                    c.V0 = _m.ReadU16(c.S2); //lhu $v0, 0x0000($s2)
                    if (c.V0 == 0) {
                        goto jlbl_800319E4;
                    }
                }
                c.V0 = _m.ReadU16(c.S0 + 0x007C); //lhu $v0, 0x007C($s0)
                c.V0 = c.V0 + 0x1;  //addiu $v0, $v0, 0x0001
                _m.WriteU16(c.S0 + 0x007C, (ushort)c.V0); //sh $v0, 0x007C($s0)
                c.V0 = _m.ReadU16(c.S2); //lhu $v0, 0x0000($s2)
                c.V0 = c.V0 + 0x1;  //addiu $v0, $v0, 0x0001
                _m.WriteU16(c.S2, (ushort)c.V0); //sh $v0, 0x0000($s2)
                // The ones digit is always counted, so a value of 0 still shows one digit. +0x7C
                // counts records to request and +0x7E counts shown digits; for 305 both grow by 3.
                jlbl_800319E4:
                c.V0 = _m.ReadU16(c.S0 + 0x007C); //lhu $v0, 0x007C($s0)
                c.V1 = c.A0 & 0xFFFF;
                _m.WriteU8(c.S0 + 0x0082, (byte)c.A0); //sb $a0, 0x0082($s0)
                c.V0 = c.V0 + 0x1;  //addiu $v0, $v0, 0x0001
                _m.WriteU16(c.S0 + 0x007C, (ushort)c.V0); //sh $v0, 0x007C($s0)
                // Subtracting 10 * tens leaves the ones digit for +0x83. Digits sit at
                // +0x80..+0x83, most significant first, leading zeros included.
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.T0 = c.T0 - c.V0;
                c.V1 = _m.ReadU16(c.S2); //lhu $v1, 0x0000($s2)
                c.V0 = c.S1 & 0x4000;
                c.V1 = c.V1 + 0x1;  //addiu $v1, $v1, 0x0001
                _m.WriteU16(c.S2, (ushort)c.V1); //sh $v1, 0x0000($s2)
                // Bit 0x4000 of +0x30 adds one record to +0x7C beyond the digits.
                if (c.V0 == 0) {
                    _m.WriteU8(c.S0 + 0x0083, (byte)c.T0); //sb $t0, 0x0083($s0)
                    goto jlbl_80031A8C;
                }
                _m.WriteU8(c.S0 + 0x0083, (byte)c.T0); //sb $t0, 0x0083($s0)
            }
            c.V0 = _m.ReadU16(c.S0 + 0x007C); //lhu $v0, 0x007C($s0)
            c.V0 = c.V0 + 0x1;  //addiu $v0, $v0, 0x0001
            _m.WriteU16(c.S0 + 0x007C, (ushort)c.V0); //sh $v0, 0x007C($s0)
        }
        jlbl_80031A8C:
        c.V0 = 0x80040000;  //lui $v0, 0x8004
        c.V0 = _m.ReadU32(c.V0 - 0x3848); //lw $v0, -0x3848($v0)
        c.A1 = _m.ReadU16(c.S0 + 0x007C); //lhu $a1, 0x007C($s0)
        c.A0 = 0x4;  //addiu $a0, $zero, 0x0004
        c.RA = 0x801A7E70;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); //jalr $v0
        c.V0 = c.V0 << 16;
        c.A0 = unchecked((uint)((int)c.V0 >> 16));
        // A zero result skips all setup. The substep still increments below, so later calls retry
        // this request, and a substep of 9 destroys the entity.
        if (c.A0 == 0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;  //lui $v1, 0x8008
            c.V1 = c.V1 + 0x6FEC;
            // The record address is 0x80086FEC + index * 0x34 (index * 13 * 4); index 2 gives
            // 0x80087054.
            c.A3 = c.V0 + c.V1;
            c.T2 = 0;
            c.V0 = _m.ReadU32(c.S0 + 0x0034); //lw $v0, 0x0034($s0)
            c.V1 = 0x00800000;  //lui $v1, 0x0080
            // The index is kept at +0x64 so step 1 can rebuild the same record address.
            _m.WriteU32(c.S0 + 0x0064, c.A0); //sw $a0, 0x0064($s0)
            c.A0 = 0x4;  //addiu $a0, $zero, 0x0004
            c.V0 = c.V0 | c.V1;   //or $v0, $v0, $v1
            _m.WriteU32(c.S0 + 0x0034, c.V0); //sw $v0, 0x0034($s0)
            c.V1 = _m.ReadU16(c.S2); //lhu $v1, 0x0000($s2)
            c.V0 = _m.ReadU16(c.S2); //lhu $v0, 0x0000($s2)
            // a0 = 4 - digit count is where the shown digits start in +0x80..+0x83. t0 = -2 *
            // count is the first x offset, advanced by 4 per digit; 3 digits read +0x81..+0x83 at
            // -6, -2 and 2.
            c.A0 = c.A0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A3 == 0) {
                c.T0 = 0 - c.V0;
            } else {
                c.T0 = 0 - c.V0;
                c.T5 = c.S1 & 0xC000;
                c.T1 = 0x4A;  //addiu $t1, $zero, 0x004A
                c.A2 = 0x52;  //addiu $a2, $zero, 0x0052
                c.T3 = 0x5;  //addiu $t3, $zero, 0x0005
                c.T4 = 0xFFFFFFF0;  //addiu $t4, $zero, -0x0010
                c.V1 = c.S1 & 0x4000;
                c.V0 = c.T2 & 0xFFFF;
                // Walks the chain through each record's first word until it reads 0. t2 is zero
                // only on the first pass, which decides whether that record is the extra one or a
                // digit.
                for (;;) {
                    Interrupts.Poll(c, m);
                    if (c.V0 != 0) {
                        c.V0 = 0xC000;
                    } else {
                        c.V0 = 0xC000;
                        // 0xC000 and 0x4000 alone each fill the first record with their own fixed
                        // bytes, size and offset before the digits.
                        if (c.T5 != c.V0) {
                            c.T2 = c.T2 + 1;
                        } else {
                            c.T2 = c.T2 + 1;
                            c.V0 = 0x43;  //addiu $v0, $zero, 0x0043
                            _m.WriteU8(c.A3 + 0x0024, (byte)c.V0); //sb $v0, 0x0024($a3)
                            _m.WriteU8(c.A3 + 0x000C, (byte)c.V0); //sb $v0, 0x000C($a3)
                            c.V0 = 0x59;  //addiu $v0, $zero, 0x0059
                            _m.WriteU8(c.A3 + 0x0030, (byte)c.V0); //sb $v0, 0x0030($a3)
                            _m.WriteU8(c.A3 + 0x0018, (byte)c.V0); //sb $v0, 0x0018($a3)
                            c.V0 = 0xB;  //addiu $v0, $zero, 0x000B
                            _m.WriteU8(c.A3 + 0x0019, (byte)c.T1); //sb $t1, 0x0019($a3)
                            _m.WriteU8(c.A3 + 0x000D, (byte)c.T1); //sb $t1, 0x000D($a3)
                            _m.WriteU8(c.A3 + 0x0031, (byte)c.A2); //sb $a2, 0x0031($a3)
                            _m.WriteU8(c.A3 + 0x0025, (byte)c.A2); //sb $a2, 0x0025($a3)
                            _m.WriteU16(c.A3 + 0x001C, (ushort)c.V0); //sh $v0, 0x001C($a3)
                            _m.WriteU16(c.A3 + 0x001E, (ushort)c.T3); //sh $t3, 0x001E($a3)
                            _m.WriteU16(c.A3 + 0x0010, 0x0); //sh $zero, 0x0010($a3)
                            _m.WriteU16(c.A3 + 0x0012, (ushort)c.T4); //sh $t4, 0x0012($a3)
                            goto jlbl_80031C98;
                        }
                        // Without bit 0x4000, this jumps to the chain test without advancing a3,
                        // so the first record is reused for the first digit.
                        if (c.V1 == 0) {
                            c.V0 = 0x20;  //addiu $v0, $zero, 0x0020
                            goto jlbl_80031C80;
                        }
                        c.V0 = 0x20;  //addiu $v0, $zero, 0x0020
                        _m.WriteU8(c.A3 + 0x0024, (byte)c.V0); //sb $v0, 0x0024($a3)
                        _m.WriteU8(c.A3 + 0x000C, (byte)c.V0); //sb $v0, 0x000C($a3)
                        c.V0 = 0x42;  //addiu $v0, $zero, 0x0042
                        _m.WriteU8(c.A3 + 0x0030, (byte)c.V0); //sb $v0, 0x0030($a3)
                        _m.WriteU8(c.A3 + 0x0018, (byte)c.V0); //sb $v0, 0x0018($a3)
                        c.V0 = 0x11;  //addiu $v0, $zero, 0x0011
                        _m.WriteU16(c.A3 + 0x001C, (ushort)c.V0); //sh $v0, 0x001C($a3)
                        c.V0 = 0xFFFFFFE8;  //addiu $v0, $zero, -0x0018
                        _m.WriteU8(c.A3 + 0x0019, (byte)c.T1); //sb $t1, 0x0019($a3)
                        _m.WriteU8(c.A3 + 0x000D, (byte)c.T1); //sb $t1, 0x000D($a3)
                        _m.WriteU8(c.A3 + 0x0031, (byte)c.A2); //sb $a2, 0x0031($a3)
                        _m.WriteU8(c.A3 + 0x0025, (byte)c.A2); //sb $a2, 0x0025($a3)
                        _m.WriteU16(c.A3 + 0x001E, (ushort)c.T3); //sh $t3, 0x001E($a3)
                        _m.WriteU16(c.A3 + 0x0010, 0x0); //sh $zero, 0x0010($a3)
                        _m.WriteU16(c.A3 + 0x0012, (ushort)c.V0); //sh $v0, 0x0012($a3)
                        goto jlbl_80031C98;
                    }
                    _m.WriteU16(c.A3 + 0x0010, (ushort)c.T0); //sh $t0, 0x0010($a3)
                    // Digit size at +0x1C/+0x1E starts at 3 by 5 with bit 0x4000, else 0x17 by 0;
                    // step 1 changes these each call.
                    if (c.V1 == 0) {
                        _m.WriteU16(c.A3 + 0x0012, (ushort)c.T4); //sh $t4, 0x0012($a3)
                    } else {
                        _m.WriteU16(c.A3 + 0x0012, (ushort)c.T4); //sh $t4, 0x0012($a3)
                        c.V0 = 0x3;  //addiu $v0, $zero, 0x0003
                        _m.WriteU16(c.A3 + 0x001C, (ushort)c.V0); //sh $v0, 0x001C($a3)
                        _m.WriteU16(c.A3 + 0x001E, (ushort)c.T3); //sh $t3, 0x001E($a3)
                        goto jlbl_80031CD8;
                    }
                    c.V0 = 0x17;  //addiu $v0, $zero, 0x0017
                    _m.WriteU16(c.A3 + 0x001C, (ushort)c.V0); //sh $v0, 0x001C($a3)
                    _m.WriteU16(c.A3 + 0x001E, 0x0); //sh $zero, 0x001E($a3)
                    jlbl_80031CD8:
                    c.V0 = c.A0 & 0xFFFF;
                    c.V0 = c.S0 + c.V0;
                    c.V0 = _m.ReadU8(c.V0 + 0x0080); //lbu $v0, 0x0080($v0)
                    // A nonzero digit d uses 8d + 0x18 and 8d + 0x1E for the paired bytes; zero
                    // uses 0x68 and 0x6E, just past the 0x60 and 0x66 of 9.
                    if (c.V0 == 0) {
                        c.V0 = c.V0 << 3;
                    } else {
                        c.V0 = c.V0 << 3;
                        c.A1 = c.V0 + 0x18;
                        c.V0 = c.V0 + 0x1E;
                        _m.WriteU8(c.A3 + 0x0024, (byte)c.A1); //sb $a1, 0x0024($a3)
                        _m.WriteU8(c.A3 + 0x000C, (byte)c.A1); //sb $a1, 0x000C($a3)
                        goto jlbl_80031D08;
                    }
                    c.V0 = 0x68;  //addiu $v0, $zero, 0x0068
                    _m.WriteU8(c.A3 + 0x0024, (byte)c.V0); //sb $v0, 0x0024($a3)
                    _m.WriteU8(c.A3 + 0x000C, (byte)c.V0); //sb $v0, 0x000C($a3)
                    c.V0 = 0x6E;  //addiu $v0, $zero, 0x006E
                    jlbl_80031D08:
                    _m.WriteU8(c.A3 + 0x0030, (byte)c.V0); //sb $v0, 0x0030($a3)
                    _m.WriteU8(c.A3 + 0x0018, (byte)c.V0); //sb $v0, 0x0018($a3)
                    c.T0 = c.T0 + 0x4;  //addiu $t0, $t0, 0x0004
                    c.A0 = c.A0 + 0x1;  //addiu $a0, $a0, 0x0001
                    c.V0 = 0x40;  //addiu $v0, $zero, 0x0040
                    _m.WriteU8(c.A3 + 0x0019, (byte)c.V0); //sb $v0, 0x0019($a3)
                    _m.WriteU8(c.A3 + 0x000D, (byte)c.V0); //sb $v0, 0x000D($a3)
                    c.V0 = 0x49;  //addiu $v0, $zero, 0x0049
                    _m.WriteU8(c.A3 + 0x0031, (byte)c.V0); //sb $v0, 0x0031($a3)
                    _m.WriteU8(c.A3 + 0x0025, (byte)c.V0); //sb $v0, 0x0025($a3)
                    // Values every filled record gets; a3 then follows the link word.
                    jlbl_80031C98:
                    c.V0 = 0x1A;  //addiu $v0, $zero, 0x001A
                    _m.WriteU16(c.A3 + 0x001A, (ushort)c.V0); //sh $v0, 0x001A($a3)
                    c.V0 = 0x1F8;  //addiu $v0, $zero, 0x01F8
                    _m.WriteU16(c.A3 + 0x0026, (ushort)c.V0); //sh $v0, 0x0026($a3)
                    c.V0 = 0x8;  //addiu $v0, $zero, 0x0008
                    _m.WriteU16(c.A3 + 0x0032, (ushort)c.V0); //sh $v0, 0x0032($a3)
                    c.A3 = _m.ReadU32(c.A3);
                    jlbl_80031C80:
                    if (c.A3 == 0) {
                        break;
                    }
                    c.V0 = c.T2 & 0xFFFF;
                }
                c.V0 = c.T2 & 0xFFFF;
            }
            // Step goes to 1 with +0x84 = 0x40 as a countdown. The substep is zeroed here and then
            // incremented below, leaving 1.
            c.V0 = _m.ReadU16(c.S0 + 0x002C); //lhu $v0, 0x002C($s0)
            c.V1 = 0x40;  //addiu $v1, $zero, 0x0040
            _m.WriteU16(c.S0 + 0x002E, 0x0); //sh $zero, 0x002E($s0)
            _m.WriteU16(c.S0 + 0x0084, (ushort)c.V1); //sh $v1, 0x0084($s0)
            c.V0 = c.V0 + 0x1;  //addiu $v0, $v0, 0x0001
            _m.WriteU16(c.S0 + 0x002C, (ushort)c.V0); //sh $v0, 0x002C($s0)
        }
        c.V0 = _m.ReadU16(c.S0 + 0x002E); //lhu $v0, 0x002E($s0)
        c.V0 = c.V0 + 0x1;  //addiu $v0, $v0, 0x0001
        _m.WriteU16(c.S0 + 0x002E, (ushort)c.V0); //sh $v0, 0x002E($s0)
        goto jlbl_80031D44;
        case_1:
        c.V1 = _m.ReadU16(c.S0 + 0x0084); //lhu $v1, 0x0084($s0)
        // Adding 0xFFFF to the 16-bit +0x84 lowers it by one. At 0 the entity is destroyed, so a
        // start of 0x40 gives 63 more calls.
        c.A0 = c.V1 + c.V0;
        c.V0 = c.A0;
        _m.WriteU16(c.S0 + 0x0084, (ushort)c.V0); //sh $v0, 0x0084($s0)
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 != 0) {
            goto jlbl_800319E0;
        }
        case_0:
        c.A0 = c.S0;  //addu $a0, $s0, $zero
        c.RA = 0x801A812C;
        DestroyEntity_bo3(c, m);
        goto jlbl_80031D44;
        jlbl_800319E0:
        c.V1 = _m.ReadU32(c.S0 + 0x0064); //lw $v1, 0x0064($s0)
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;  //lui $v1, 0x8008
        c.V1 = c.V1 + 0x6FEC;
        c.A3 = c.V0 + c.V1;
        c.V1 = _m.ReadU16(c.S0 + 0x0030); //lhu $v1, 0x0030($s0)
        // Table index = bits 14-15 of +0x30 (as 0, 2, 4 or 6) ORed with the timer's low bit, so
        // the u16 read from 0x801814D4 for +0x0E alternates each call.
        c.V0 = c.A0 & 0x1;
        c.V1 = c.V1 >> 13;
        c.V1 = c.V1 & 0x6;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;  //lui $at, 0x8018
        c.At = c.At + c.V0;
        c.T0 = _m.ReadU16(c.At + 0x14D4); //lhu $t0, 0x14D4($at)
        // Parts 0 (no flag) and 4 (0x8000 alone) use the second loop; 2 and 6 (bit 0x4000 set) use
        // the first.
        if (c.V1 == 0) {
            c.V0 = 0x4;  //addiu $v0, $zero, 0x0004
        } else {
            c.V0 = 0x4;  //addiu $v0, $zero, 0x0004
            if (c.V1 != c.V0) {
                if (c.A3 != 0) {
                    c.T1 = 0xFFFF;
                    do {
                        Interrupts.Poll(c, m);
                        c.V1 = _m.ReadU16(c.S0 + 0x0084); //lhu $v1, 0x0084($s0)
                        // Size grows by 1 while the timer is 60..63 and shrinks by 1 at 56..59,
                        // ending where it began; below 56 it holds.
                        c.V0 = c.V1 < 0x3C ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = c.V1 < 0x38 ? 1u : 0u;
                        } else {
                            c.V0 = c.V1 < 0x38 ? 1u : 0u;
                            c.V0 = _m.ReadU16(c.A3 + 0x001C); //lhu $v0, 0x001C($a3)
                            c.V1 = _m.ReadU16(c.A3 + 0x001E); //lhu $v1, 0x001E($a3)
                            c.V0 = c.V0 + 0x1;  //addiu $v0, $v0, 0x0001
                            c.V1 = c.V1 + 0x1;  //addiu $v1, $v1, 0x0001
                            goto jlbl_80031A8C_2;
                        }
                        if (c.V0 != 0) {
                            goto jlbl_80031ACC;
                        }
                        c.V0 = _m.ReadU16(c.A3 + 0x001C); //lhu $v0, 0x001C($a3)
                        c.V1 = _m.ReadU16(c.A3 + 0x001E); //lhu $v1, 0x001E($a3)
                        c.V0 = c.V0 + c.T1;
                        c.V1 = c.V1 + c.T1;
                        jlbl_80031A8C_2:
                        _m.WriteU16(c.A3 + 0x001C, (ushort)c.V0); //sh $v0, 0x001C($a3)
                        _m.WriteU16(c.A3 + 0x001E, (ushort)c.V1); //sh $v1, 0x001E($a3)
                        jlbl_80031ACC:
                        c.V1 = _m.ReadU16(c.S0 + 0x0002); //lhu $v1, 0x0002($s0)
                        c.A2 = _m.ReadU16(c.S0 + 0x0006); //lhu $a2, 0x0006($s0)
                        c.V0 = _m.ReadU16(c.A3 + 0x0010); //lhu $v0, 0x0010($a3)
                        c.A1 = _m.ReadU16(c.A3 + 0x001C); //lhu $a1, 0x001C($a3)
                        c.A0 = _m.ReadU16(c.A3 + 0x001C); //lhu $a0, 0x001C($a3)
                        c.V1 = c.V1 + c.V0;
                        c.A1 = c.V1 - c.A1;
                        c.A0 = c.A0 + c.V1;
                        c.V0 = _m.ReadU16(c.A3 + 0x0012); //lhu $v0, 0x0012($a3)
                        c.V1 = _m.ReadU16(c.A3 + 0x001E); //lhu $v1, 0x001E($a3)
                        _m.WriteU16(c.A3 + 0x000E, (ushort)c.T0); //sh $t0, 0x000E($a3)
                        _m.WriteU16(c.A3 + 0x0020, (ushort)c.A1); //sh $a1, 0x0020($a3)
                        _m.WriteU16(c.A3 + 0x0008, (ushort)c.A1); //sh $a1, 0x0008($a3)
                        _m.WriteU16(c.A3 + 0x002C, (ushort)c.A0); //sh $a0, 0x002C($a3)
                        _m.WriteU16(c.A3 + 0x0014, (ushort)c.A0); //sh $a0, 0x0014($a3)
                        c.A2 = c.A2 + c.V0;
                        c.V0 = _m.ReadU16(c.A3 + 0x001E); //lhu $v0, 0x001E($a3)
                        c.V1 = c.V1 + c.A2;
                        _m.WriteU16(c.A3 + 0x002E, (ushort)c.V1); //sh $v1, 0x002E($a3)
                        _m.WriteU16(c.A3 + 0x0022, (ushort)c.V1); //sh $v1, 0x0022($a3)
                        c.V0 = c.A2 - c.V0;
                        _m.WriteU16(c.A3 + 0x0016, (ushort)c.V0); //sh $v0, 0x0016($a3)
                        _m.WriteU16(c.A3 + 0x000A, (ushort)c.V0); //sh $v0, 0x000A($a3)
                        c.V0 = _m.ReadU16(c.S0 + 0x0084); //lhu $v0, 0x0084($s0)
                        // +0x32 is 0x13 for the last 5 calls (timer below 6) and 2 before.
                        c.V0 = c.V0 < 6 ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = 0x13;  //addiu $v0, $zero, 0x0013
                        } else {
                            c.V0 = 0x13;  //addiu $v0, $zero, 0x0013
                            c.V0 = 0x2;  //addiu $v0, $zero, 0x0002
                        }
                        _m.WriteU16(c.A3 + 0x0032, (ushort)c.V0); //sh $v0, 0x0032($a3)
                        c.A3 = _m.ReadU32(c.A3);
                    } while (c.A3 != 0);
                }
                // Only this path checks +0x88; when it is set, the upward move at the end is
                // skipped.
                c.V0 = _m.ReadU16(c.S0 + 0x0088); //lhu $v0, 0x0088($s0)
                if (c.V0 != 0) {
                    goto jlbl_80031D44;
                }
                goto jlbl_80031CF8;
            }
        }
        if (c.A3 != 0) {
            do {
                Interrupts.Poll(c, m);
                c.V0 = _m.ReadU16(c.A3 + 0x001C); //lhu $v0, 0x001C($a3)
                c.V0 = c.V0 < 4 ? 1u : 0u;
                // Width +0x1C shrinks by 1 per call down to 3 and height +0x1E grows up to 10;
                // from 0x17 by 0 that takes 20 and 10 calls.
                if (c.V0 == 0) {
                    c.V0 = _m.ReadU16(c.A3 + 0x001C); //lhu $v0, 0x001C($a3)
                    c.V0 = c.V0 - 0x1;  //addiu $v0, $v0, -0x0001
                    _m.WriteU16(c.A3 + 0x001C, (ushort)c.V0); //sh $v0, 0x001C($a3)
                }
                c.V0 = _m.ReadU16(c.A3 + 0x001E); //lhu $v0, 0x001E($a3)
                c.V0 = c.V0 < 10 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = _m.ReadU16(c.A3 + 0x001E); //lhu $v0, 0x001E($a3)
                    c.V0 = c.V0 + 0x1;  //addiu $v0, $v0, 0x0001
                    _m.WriteU16(c.A3 + 0x001E, (ushort)c.V0); //sh $v0, 0x001E($a3)
                }
                c.A1 = _m.ReadU16(c.S0 + 0x0002); //lhu $a1, 0x0002($s0)
                c.A0 = _m.ReadU16(c.S0 + 0x0006); //lhu $a0, 0x0006($s0)
                c.V1 = _m.ReadU16(c.A3 + 0x0012); //lhu $v1, 0x0012($a3)
                c.V0 = _m.ReadU16(c.A3 + 0x001E); //lhu $v0, 0x001E($a3)
                c.A2 = _m.ReadU16(c.A3 + 0x001E); //lhu $a2, 0x001E($a3)
                _m.WriteU16(c.A3 + 0x000E, (ushort)c.T0); //sh $t0, 0x000E($a3)
                // The bottom edge stays at centre y + 5 with the top h above it. Top corners use
                // width +0x1C, bottom corners a fixed ±3.
                c.A0 = c.A0 + c.V1;
                c.V0 = c.V0 - 0x5;  //addiu $v0, $v0, -0x0005
                c.A0 = c.A0 - c.V0;
                c.A2 = c.A2 + c.A0;
                c.V0 = _m.ReadU16(c.A3 + 0x0010); //lhu $v0, 0x0010($a3)
                c.V1 = _m.ReadU16(c.A3 + 0x001C); //lhu $v1, 0x001C($a3)
                _m.WriteU16(c.A3 + 0x0016, (ushort)c.A0); //sh $a0, 0x0016($a3)
                _m.WriteU16(c.A3 + 0x000A, (ushort)c.A0); //sh $a0, 0x000A($a3)
                _m.WriteU16(c.A3 + 0x002E, (ushort)c.A2); //sh $a2, 0x002E($a3)
                _m.WriteU16(c.A3 + 0x0022, (ushort)c.A2); //sh $a2, 0x0022($a3)
                c.A1 = c.A1 + c.V0;
                c.V0 = _m.ReadU16(c.A3 + 0x001C); //lhu $v0, 0x001C($a3)
                c.V1 = c.A1 + c.V1;
                _m.WriteU16(c.A3 + 0x0014, (ushort)c.V1); //sh $v1, 0x0014($a3)
                c.V0 = c.A1 - c.V0;
                _m.WriteU16(c.A3 + 0x0008, (ushort)c.V0); //sh $v0, 0x0008($a3)
                c.V0 = c.A1 - 0x3;  //addiu $v0, $a1, -0x0003
                c.A1 = c.A1 + 0x3;  //addiu $a1, $a1, 0x0003
                _m.WriteU16(c.A3 + 0x0020, (ushort)c.V0); //sh $v0, 0x0020($a3)
                _m.WriteU16(c.A3 + 0x002C, (ushort)c.A1); //sh $a1, 0x002C($a3)
                c.V0 = _m.ReadU16(c.S0 + 0x0084); //lhu $v0, 0x0084($s0)
                c.V0 = c.V0 < 6 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 0x13;  //addiu $v0, $zero, 0x0013
                } else {
                    c.V0 = 0x13;  //addiu $v0, $zero, 0x0013
                    c.V0 = 0x2;  //addiu $v0, $zero, 0x0002
                }
                _m.WriteU16(c.A3 + 0x0032, (ushort)c.V0); //sh $v0, 0x0032($a3)
                c.A3 = _m.ReadU32(c.A3);
            } while (c.A3 != 0);
        }
        jlbl_80031CF8:
        c.V0 = _m.ReadU32(c.S0 + 0x0004); //lw $v0, 0x0004($s0)
        c.V1 = 0xFFFF8000;
        c.V0 = c.V0 + c.V1;
        _m.WriteU32(c.S0 + 0x0004, c.V0); //sw $v0, 0x0004($s0)
        // All exits, including the one after DestroyEntity_bo3, restore the registers saved on
        // entry.
        jlbl_80031D44:
        c.RA = _m.ReadU32(c.SP + 0x001C); //lw $ra, 0x001C($sp)
        c.S2 = _m.ReadU32(c.SP + 0x0018); //lw $s2, 0x0018($sp)
        c.S1 = _m.ReadU32(c.SP + 0x0014); //lw $s1, 0x0014($sp)
        c.S0 = _m.ReadU32(c.SP + 0x0010); //lw $s0, 0x0010($sp)
        c.SP += 0x20;
    }
    // void BO3_CreateEntityFromLayout(struct Entity* self, struct Entity* layoutEntity)
    [MethodImpl(MethodImplOptions.NoInlining)] public static void BO3_CreateEntityFromLayout(CpuContext c, IMemory m) { PSMemory _m = (PSMemory)m;
        c.SP -= 0x20;  //addiu $sp, $sp, -0x20
        _m.WriteU32(c.SP + 0x0010, c.S0); //sw $s0, 0x0010($sp)
        c.S0 = c.A0;   //addu $s0, $a0, $zero
        _m.WriteU32(c.SP + 0x0014, c.S1); //sw $s1, 0x0014($sp)
        _m.WriteU32(c.SP + 0x0018, c.RA); //sw $ra, 0x0018($sp)
        c.S1 = c.A1;   //addu $s1, $a1, $zero
        c.RA = 0x801A8310;
        // DestroyEntity_bo3 runs on self before any field is written here.
        DestroyEntity_bo3(c, m);
        c.V0 = _m.ReadU16(c.S1 + 0x0004); //lhu $v0, 0x0004($s1)
        // Layout +4 packs the id in bits 0-9 (0..1023), a 3-bit value in bits 10-12 kept at +0x68,
        // and bits 13-15 read by the range check.
        c.V0 = c.V0 & 0x3FF;
        _m.WriteU16(c.S0 + 0x0026, (ushort)c.V0); //sh $v0, 0x0026($s0)
        c.V0 = _m.ReadU16(c.S0 + 0x0026); //lhu $v0, 0x0026($s0)
        // Id * 4 indexes a table of words at 0x80180424; id 5 reads 0x80180438.
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;  //lui $at, 0x8018
        c.At = c.At + c.V0;
        c.V0 = _m.ReadU32(c.At + 0x0424); //lw $v0, 0x0424($at)
        _m.WriteU32(c.S0 + 0x0028, c.V0); //sw $v0, 0x0028($s0)
        c.V0 = _m.ReadU16(c.S1 + 0x0000); //lhu $v0, 0x0000($s1)
        c.V1 = 0x80030000;  //lui $v1, 0x8003
        c.V1 = _m.ReadU16(c.V1 + 0x308E); //lhu $v1, 0x308E($v1)
        // Layout x and y are made relative to the u16 values at 0x8003308E and 0x80033092,
        // truncated to 16 bits.
        c.V0 = c.V0 - c.V1;
        _m.WriteU16(c.S0 + 0x0002, (ushort)c.V0); //sh $v0, 0x0002($s0)
        c.V0 = _m.ReadU16(c.S1 + 0x0002); //lhu $v0, 0x0002($s1)
        c.V1 = 0x80030000;  //lui $v1, 0x8003
        c.V1 = _m.ReadU16(c.V1 + 0x3092); //lhu $v1, 0x3092($v1)
        c.V0 = c.V0 - c.V1;
        _m.WriteU16(c.S0 + 0x0006, (ushort)c.V0); //sh $v0, 0x0006($s0)
        c.V0 = _m.ReadU16(c.S1 + 0x0008); //lhu $v0, 0x0008($s1)
        _m.WriteU16(c.S0 + 0x0030, (ushort)c.V0); //sh $v0, 0x0030($s0)
        c.V0 = _m.ReadU16(c.S1 + 0x0006); //lhu $v0, 0x0006($s1)
        // Only the high byte of layout +6 is kept; the low byte selects the slot in the range
        // check.
        c.V0 = c.V0 >> 8;
        _m.WriteU16(c.S0 + 0x0032, (ushort)c.V0); //sh $v0, 0x0032($s0)
        c.V0 = _m.ReadU16(c.S1 + 0x0004); //lhu $v0, 0x0004($s1)
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 0x7;
        _m.WriteU16(c.S0 + 0x0068, (ushort)c.V0); //sh $v0, 0x0068($s0)
        c.RA = _m.ReadU32(c.SP + 0x0018); //lw $ra, 0x0018($sp)
        c.S1 = _m.ReadU32(c.SP + 0x0014); //lw $s1, 0x0014($sp)
        c.S0 = _m.ReadU32(c.SP + 0x0010); //lw $s0, 0x0010($sp)
        c.SP += 0x20;
    }
    // void BO3_CreateEntityWhenInVerticalRange(struct Entity* layoutEntity)
    [MethodImpl(MethodImplOptions.NoInlining)] public static void BO3_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m) { if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
            // When the hook returns false, the range check below does not run.
            return;
        }
        BO3_CreateEntityWhenInVerticalRange_Impl(c,m);}
    [MethodImpl(MethodImplOptions.NoInlining)] public static void BO3_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m) { PSMemory _m = (PSMemory)m;
        c.SP -= 0x18;  //addiu $sp, $sp, -0x18
        c.V1 = 0x80030000;  //lui $v1, 0x8003
        c.V1 = _m.ReadU16(c.V1 + 0x3092); //lhu $v1, 0x3092($v1)
        c.A1 = c.A0;   //addu $a1, $a0, $zero
        _m.WriteU32(c.SP + 0x0010, c.RA); //sw $ra, 0x0010($sp)
        // The lower bound is v1 - 0x40, clamped to 0 when negative as a 16-bit value; the upper
        // bound v1 + 0x120 is not clamped. v1 = 0x30 gives 0..0x150.
        c.V0 = c.V1 - 0x40;
        c.A0 = c.V0;   //addu $a0, $v0, $zero
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.A2 = c.V1 + 0x120;
        } else {
            c.A2 = c.V1 + 0x120;
            c.A0 = 0x0;  //addu $a0, $zero, $zero
        }
        // Layout y is compared as signed 16-bit and spawns only when low <= y <= high.
        c.V1 = unchecked((uint)(short)_m.ReadU16(c.A1 + 0x0002)); //lh $v1, 0x0002($a1)
        c.V0 = c.A0 << 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = c.A2 << 16;
        } else {
            c.V0 = c.A2 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = _m.ReadU16(c.A1 + 0x0004); //lhu $v0, 0x0004($a1)
                // Mode is bits 13-15 of layout +4. 0 spawns only into a slot whose +0x26 is zero,
                // 0xA000 spawns regardless, and 0x8000 or any other value never spawns here.
                c.V1 = c.V0 & 0xE000;
                c.V0 = 0x8000;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    if (c.V0 == 0) {
                        if (c.V1 != 0) {
                            goto jlbl_80031F80;
                        }
                    } else {
                        c.V0 = 0xA000;
                        if (c.V1 != c.V0) {
                            goto jlbl_80031F80;
                        }
                        goto jlbl_80031F24;
                    }
                    c.V1 = _m.ReadU8(c.A1 + 0x0006); //lbu $v1, 0x0006($a1)
                    // The slot address is 0x800362D8 + byte(+6) * 0xBC, built as ((3b * 16) - b) *
                    // 4; byte 3 gives 0x8003650C.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80030000;  //lui $v1, 0x8003
                    c.V1 = c.V1 + 0x62D8;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = _m.ReadU16(c.A0 + 0x0026); //lhu $v0, 0x0026($a0)
                    if (c.V0 != 0) {
                        goto jlbl_80031F80;
                    }
                    goto jlbl_80031F70;
                    jlbl_80031F24:
                    c.V0 = _m.ReadU8(c.A1 + 0x0006); //lbu $v0, 0x0006($a1)
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80030000;  //lui $v0, 0x8003
                    c.V0 = c.V0 + 0x62D8;
                    c.A0 = c.A0 + c.V0;
                    jlbl_80031F70:
                    c.RA = 0x801A84C0;
                    BO3_CreateEntityFromLayout(c, m);
                }
            }
        }
        jlbl_80031F80:
        c.RA = _m.ReadU32(c.SP + 0x0010); //lw $ra, 0x0010($sp)
        c.SP += 0x18;
    }
    // void BO3_CreateEntityWhenInHorizontalRange(struct Entity* layoutEntity)
    [MethodImpl(MethodImplOptions.NoInlining)] public static void BO3_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m) { if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
            // Same hook rule as the vertical check: a false result skips the body.
            return;
        }
        BO3_CreateEntityWhenInHorizontalRange_Impl(c,m);}
}
