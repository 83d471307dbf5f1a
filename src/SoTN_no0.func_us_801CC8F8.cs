using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_no0 {
    /// <summary>
    /// Keeps the position at +2 within -64..320 by shifting it a full 384 when it leaves that
    /// range, so -70 becomes 314 and 330 becomes -54. The setup call does no wrapping.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static  void func_us_801CC8F8(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 40;
        // S0 is callee-saved under the MIPS convention, so it is spilled before it holds the
        // entity pointer across the calls below, and the epilogue restores it.
        a.WriteU32(c.SP + 32, c.S0);                        // sw         $s0, $32($sp)
        c.S0 = c.A0;                                         // addu       $s0, $a0, $zero
        a.WriteU32(c.SP + 36, c.RA);                        // sw         $ra, $36($sp)
        c.V0 = a.ReadU16(c.S0 + 44);                        // lhu        $v0, 0x2c($s0)
        if (c.V0 == 0) goto L_801CC914;                      // beq        $v0, $zero, L_801CC914
        // nop

        c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);            // lh         $v0, 0x2($s0)
        c.V1 = c.V0;                                         // addu       $v1, $v0, $zero
        c.V0 = (uint)((int)c.V0 < -64L ? 1 : 0);         // slti       $v0, $v0, -0x40
        // beql runs its delay slot only when taken, so on that path the sum is computed but not
        // stored.
        if (c.V0 == 0) { c.V0 = c.V1 + 384; goto L_801CC934; } // beql       $v0, $zero, L_801CC934

        c.V0 = c.V1 + 384;                                   // addiu      $v0, $v1, 0x180
        a.WriteU16(c.S0 + 2, (ushort)c.V0);               // sh         $v0, $2($s0)
        L_801CC934:
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);            // lh         $v0, 0x2($s0)
        c.V1 = c.V0;                                         // addu       $v1, $v0, $zero
        // This is rechecked after the first adjustment. A value raised by 384 is at most 319, so
        // one call never applies both shifts.
        c.V0 = (uint)((int)c.V0 < 321L ? 1 : 0);         // slti       $v0, $v0, 0x141
        if (c.V0 != 0) { c.V0 = c.V1 - 384; goto L_801CC968; } // bnel       $v0, $zero, L_801CC968

        c.V0 = c.V1 - 384;                                   // addiu      $v0, $v1, -0x180
        a.WriteU16(c.S0 + 2, (ushort)c.V0);               // sh         $v0, $2($s0)
        goto L_801CC968;

        L_801CC914:
        c.A0 = 0x80180000 + 2792;                            // addiu      $a0, $a0, 0xAE8
        c.RA = 0x801CC928;                                   // jal        InitializeEntity
        InitializeEntity_no0(c, m);
        // The mask 0xDFFFFFFF clears only bit 29 of the word at +52.
        c.A0 = 0xDFFF0000;                                   // lui        $a0, 0xDFFF
        c.A0 |= 0xFFFF;                                      // ori        $a0, $a0, 0xFFFF
        c.V0 = 0xFFFF8001;                                   // addiu      $v0, $zero, -0x7FFF
        a.WriteU16(c.S0 + 84, (ushort)c.V0);              // sh         $v0, 0x54($s0)
        c.V0 = 3;                                         // addiu      $v0, $zero, 0x3
        a.WriteU16(c.S0 + 86, (ushort)c.V0);              // sh         $v0, 0x56($s0)
        c.V1 = 0x80090000;                                   // lui        $v1, 0x8009
        // +36 receives the global halfword at 0x80097408 minus 84.
        c.V1 = a.ReadU16(c.V1 + 29704);                     // lhu        $v1, 0x7408($v1)
        c.V0 = 192;                                       // addiu      $v0, $zero, 0xC0
        a.WriteU16(c.S0 + 104, (ushort)c.V0);             // sh         $v0, 0x68($s0)
        c.V0 = a.ReadU32(c.S0 + 52);                        // lw         $v0, 0x34($s0)
        c.V1 -= 84;                                      // addiu      $v1, $v1, -0x54
        c.V0 &= c.A0;                                     // and        $v0, $v0, $a0
        a.WriteU16(c.S0 + 36, (ushort)c.V1);              // sh         $v1, 0x24($s0)
        a.WriteU32(c.S0 + 52, c.V0);                        // sw         $v0, 0x34($s0)
        L_801CC968:
        c.RA = a.ReadU32(c.SP + 36);                        // lw         $ra, $36($sp)
        c.S0 = a.ReadU32(c.SP + 32);                        // lw         $s0, $32($sp)
        c.SP += 40;                                      // addiu      $sp, $sp, 0x28
        return;
    }

    /// <summary>
    /// Steers toward one of eight fixed points. A new target angle is picked at intervals, and the
    /// current angle at +124 is adjusted toward it with threshold 8, then used for speed-4
    /// movement.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static  void func_us_801CC9B4(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 20, c.S1);                        // sw         $s1, $20($sp)
        c.S1 = c.A0;                                         // addu       $s1, $a0, $zero
        a.WriteU32(c.SP + 24, c.RA);                        // sw         $ra, $24($sp)
        a.WriteU32(c.SP + 16, c.S0);                        // sw         $s0, $16($sp)
        c.V0 = a.ReadU16(c.S1 + 44);                        // lhu        $v0, 0x2c($s1)
        if (c.V0 == 0) goto L_801CC9D4;                      // beq        $v0, $zero, L_801CC9D4
        // nop

        c.V0 = 0x80040000;                                   // lui        $v0, 0x8004
        // A new target is chosen only when the low four bits of the word at 0x8003C8C4 are zero.
        // Otherwise the target at +125 is kept.
        c.V0 = a.ReadU32(c.V0 - 14140);                     // lw         $v0, -0x373C($v0)
        c.V0 &= 0xF;                                      // andi       $v0, $v0, 0xF
        if (c.V0 != 0) goto L_801CCA30;                      // bne        $v0, $zero, L_801CCA30
        // nop

        c.RA = 0x801CCA3C;
        Random_no0(c, m);
        // Three random bits pick one of eight entries, and doubling turns the index into a
        // halfword offset. The tables at 0x80181C14 and 0x80181C24 are each one eight-halfword
        // block.
        c.V0 &= 0x7;                                      // andi       $v0, $v0, 0x7
        c.V0 <<= 1;                                       // sll        $v0, $v0, 1
        c.At = 0x80180000;                                   // lui        $at, 0x8018
        c.At += c.V0;                                     // addu       $at, $at, $v0
        c.A0 = (uint)(short)a.ReadU16(c.At + 7188);        // lh         $a0, 0x1C14($at)
        c.At = 0x80180000;                                   // lui        $at, 0x8018
        c.At += c.V0;                                     // addu       $at, $at, $v0
        c.A1 = (uint)(short)a.ReadU16(c.At + 7204);        // lh         $a1, 0x1C24($at)
        c.RA = 0x801CCA64;
        GetAnglePointToEntityShifted_no0(c, m);
        // Angles are kept in bytes, so they wrap modulo 256.
        a.WriteU8(c.S1 + 125, (byte)c.V0);                    // sb         $v0, 0x7d($s1)
        L_801CCA30:
        c.A1 = a.ReadU8(c.S1 + 124);                        // lbu        $a1, 0x7c($s1)
        c.A2 = a.ReadU8(c.S1 + 125);                        // lbu        $a2, 0x7d($s1)
        c.A0 = 8;                                         // addiu      $a0, $zero, 0x8
        c.RA = 0x801CCA78;
        AdjustValueWithinThreshold_no0(c, m);
        c.S0 = c.V0;                                         // addu       $s0, $v0, $zero
        c.A0 = c.S0 & (0xFF);                                     // andi       $a0, $s0, 0xFF
        c.A1 = 4;                                         // addiu      $a1, $zero, 0x4
        c.RA = 0x801CCA88;
        SetEntityVelocityFromAngle_no0(c, m);
        c.RA = 0x801CCA90;
        MoveEntity_no0(c, m);
        // +124 is written after the move, so the next call starts from the adjusted angle.
        a.WriteU8(c.S1 + 124, (byte)c.S0);                    // sb         $s0, 0x7c($s1)
        goto L_801CCA40;

        L_801CC9D4:
        c.A0 = 0x80180000 + 2792;                            // addiu      $a0, $a0, 0xAE8
        c.RA = 0x801CC9E8;                                   // jal        InitializeEntity
        InitializeEntity_no0(c, m);
        // The mask 0xF7FFFFFF clears only bit 27 of +52. The starting angle at +124 is 0.
        c.A0 = 0xF7FF0000;                                   // lui        $a0, 0xF7FF
        c.A0 |= 0xFFFF;                                      // ori        $a0, $a0, 0xFFFF
        c.V1 = a.ReadU32(c.S1 + 52);                        // lw         $v1, 0x34($s1)
        c.V0 = 0xFFFF8001;                                   // addiu      $v0, $zero, -0x7FFF
        a.WriteU16(c.S1 + 84, (ushort)c.V0);              // sh         $v0, 0x54($s1)
        c.V0 = 5;                                         // addiu      $v0, $zero, 0x5
        a.WriteU16(c.S1 + 86, (ushort)c.V0);              // sh         $v0, 0x56($s1)
        c.V0 = 1;                                         // addiu      $v0, $zero, 0x1
        a.WriteU16(c.S1 + 36, (ushort)c.V0);              // sh         $v0, 0x24($s1)
        a.WriteU8(c.S1 + 124, (byte)0);                       // sb         $zero, 0x7c($s1)
        c.V1 &= c.A0;                                     // and        $v1, $v1, $a0
        a.WriteU32(c.S1 + 52, c.V1);                        // sw         $v1, 0x34($s1)
        L_801CCA40:
        c.RA = a.ReadU32(c.SP + 24);                        // lw         $ra, $24($sp)
        c.S1 = a.ReadU32(c.SP + 20);                        // lw         $s1, $20($sp)
        c.S0 = a.ReadU32(c.SP + 16);                        // lw         $s0, $16($sp)
        c.SP += 32;                                      // addiu      $sp, $sp, 0x20
        return;
    }

    /// <summary>
    /// Derives two angles on a 3600-per-turn scale from the tick counter at +136. The word at +1064
    /// becomes (halfword +1068 + tick * word +1072 / 512) mod 3600, and the word at +1252 becomes
    /// (halfword +1256 - tick * word +1260 / 512) mod 3600. Example: tick 10, rate 1024 and base
    /// 3590 give 3590 + 20 = 3610, which is stored as 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static  void func_us_801CCAAC(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);                        // sw         $s0, $16($sp)
        c.S0 = c.A0;                                         // addu       $s0, $a0, $zero
        a.WriteU32(c.SP + 20, c.RA);                        // sw         $ra, $20($sp)
        // The callback below runs only when the counter's low five bits are zero before the
        // increment, so it runs once every 32 calls, including a call that sees the counter at 0.
        c.V0 = a.ReadU16(c.S0 + 136);                        // lhu        $v0, 0x88($s0)
        c.V0 &= 31;                                     // andi       $v0, $v0, 0x1F
        // A0 is set ahead of the branch, but it only feeds the indirect call. It is reloaded from
        // +1260 before any later use.
        c.A0 = 1543;                                      // addiu      $a0, $zero, 0x607
        if (c.V0 != 0) goto L_801CCB38;                      // bne        $v0, $zero, L_801CCB38

        c.V0 = 0x80040000;                                   // lui        $v0, 0x8004
        // This is an indirect call through the function pointer stored at 0x8003C858, with 1543,
        // 64 and 0 as arguments.
        c.V0 = a.ReadU32(c.V0 - 14248);                     // lw         $v0, -0x37A8($v0)
        c.A1 = 64;                                        // addiu      $a1, $zero, 0x40
        c.A2 = 0;                                         // addu       $a2, $zero, $zero
        c.RA = 0x801CCAE4;                                   // jalr       $v0
        Dispatcher.Call(c, m, c.V0);
        L_801CCB38:
        c.V0 = a.ReadU16(c.S0 + 136);                        // lhu        $v0, 0x88($s0)
        c.V0++;                                          // addiu      $v0, $v0, 0x1
        // The counter is stored as 16 bits and read back, so after 65535 it wraps to 0 and both
        // derived angles return to their base values.
        a.WriteU16(c.S0 + 136, (ushort)c.V0);             // sh         $v0, 0x88($s0)
        c.V1 = a.ReadU16(c.S0 + 136);                       // lhu        $v1, 0x88($s0)
        c.V0 = a.ReadU32(c.S0 + 1072);                      // lw         $v0, 0x430($s0)

        long result_0 = (long)(int)c.V1 * (long)(int)c.V0;  // mult       $v1, $v0
        c.LO = (uint)result_0; c.HI = (uint)(result_0 >> 32);

        c.V1 = c.LO;                                         // mflo       $v1
        // 0x91A2B3C5 is the fixed-point reciprocal of 3600. Take the high word of the product, add
        // the dividend back, shift right 11 and subtract the sign bit, and the result is the
        // quotient truncated toward zero.
        c.A3 = 0x91A20000;                                   // lui        $a3, 0x91A2
        // Adding 511 to a negative product before the arithmetic shift makes the divide by 512
        // round toward zero, as a C division does. -1000 gives -1 rather than -2.
        if ((int)c.V1 >= 0) goto L_801CCB68;                 // bgez       $v1, L_801CCB68

        c.V1 += (0x1FF);                                  // addiu      $v1, $v1, 0x1FF

        L_801CCB68:
        c.A3 |= (0xB3C5);                                 // ori        $a3, $a3, 0xB3C5
        c.V0 = a.ReadU16(c.S0 + 1068);                       // lhu        $v0, 0x42c($s0)
        c.V1 = (uint)((int)c.V1 >> 9);                       // sra        $v1, $v1, 9
        c.V0 += c.V1;                                     // addu       $v0, $v0, $v1
        c.V0 <<= 16;                                      // sll        $v0, $v0, 16
        // Sign-extending makes base plus offset a signed halfword before the modulo, so a sum
        // above 32767 becomes negative.
        c.A1 = (uint)((int)c.V0 >> 16);                       // sra        $a1, $v0, 16

        long result_1 = (long)(int)c.A1 * (long)(int)c.A3;  // mult       $a1, $a3
        c.LO = (uint)result_1; c.HI = (uint)(result_1 >> 32);

        c.A2 = a.ReadU16(c.S0 + 136);                       // lhu        $a2, 0x88($s0)
        c.A0 = a.ReadU32(c.S0 + 1260);                      // lw         $a0, 0x4ec($s0)
        // HI must be copied here, because the next mult overwrites HI and LO with the second
        // product.
        c.V1 = c.HI;

        // V0 still holds the sum shifted left 16, so this gives -1 for a negative dividend and 0
        // otherwise. Subtracting it rounds the quotient toward zero.
        c.V0 = (uint)((int)c.V0 >> 31);                      // sra        $v0, $v0, 31

        c.V1 += c.A1;                                     // addu       $v1, $v1, $a1

        long result_2 = (long)(int)c.A2 * (long)(int)c.A0;  // mult       $a2, $a0
        c.LO = (uint)result_2; c.HI = (uint)(result_2 >> 32);

        c.V1 = (uint)((int)c.V1 >> 11);                      // sra        $v1, $v1, 11

        c.V1 -= c.V0;                                     // subu       $v1, $v1, $v0
        // Here q*8 - q = 7q, shifted left 5 gives 224q, plus q gives 225q, shifted left 4 gives
        // 3600q. Subtracting that leaves a remainder with the dividend's sign, so -3610 yields
        // -10.
        c.V0 = c.V1 << 3;                                    // sll        $v0, $v1, 3
        c.V0 -= c.V1;                                     // subu       $v0, $v0, $v1
        c.V0 <<= 5;                                       // sll        $v0, $v0, 5
        c.V0 += c.V1;                                     // addu       $v0, $v0, $v1
        c.V0 <<= 4;                                       // sll        $v0, $v0, 4
        c.A1 -= c.V0;                                     // subu       $a1, $a1, $v0
        c.A1 <<= 16;                                      // sll        $a1, $a1, 16
        c.A1 = (uint)((int)c.A1 >> 16);                       // sra        $a1, $a1, 16
        // LO is read only now, so it still holds the tick * word +1260 product issued above.
        c.V1 = c.LO;                                         // mflo       $v1
        a.WriteU32(c.S0 + 1064, c.A1);                      // sw         $a1, 0x428($s0)
        if ((int)c.V1 >= 0) goto L_801CCC0C;                 // bgez       $v1, L_801CCC0C

        c.V1 += (0x1FF);                                  // addiu      $v1, $v1, 0x1FF

        L_801CCC0C:
        c.V0 = a.ReadU16(c.S0 + 1256);                       // lhu        $v0, 0x4e8($s0)
        c.V1 = (uint)((int)c.V1 >> 9);                       // sra        $v1, $v1, 9
        // This offset is subtracted, so for rates of the same sign this angle runs opposite to the
        // one at +1064.
        c.V0 -= c.V1;                                     // subu       $v0, $v0, $v1
        c.V0 <<= 16;                                      // sll        $v0, $v0, 16
        c.A0 = (uint)((int)c.V0 >> 16);                       // sra        $a0, $v0, 16

        long result_3 = (long)(int)c.A0 * (long)(int)c.A3;  // mult       $a0, $a3
        c.LO = (uint)result_3; c.HI = (uint)(result_3 >> 32);

        c.V0 = (uint)((int)c.V0 >> 31);                      // sra        $v0, $v0, 31
        c.V1 = c.HI;
        c.V1 += c.A0;                                     // addu       $v1, $v1, $a0
        c.V1 = (uint)((int)c.V1 >> 11);                      // sra        $v1, $v1, 11
        c.V1 -= c.V0;                                     // subu       $v1, $v1, $v0
        c.V0 = c.V1 << 3;                                    // sll        $v0, $v1, 3
        c.V0 -= c.V1;                                     // subu       $v0, $v0, $v1
        c.V0 <<= 5;                                       // sll        $v0, $v0, 5
        c.V0 += c.V1;                                     // addu       $v0, $v0, $v1
        c.V0 <<= 4;                                       // sll        $v0, $v0, 4
        c.A0 -= c.V0;                                     // subu       $a0, $a0, $v0
        c.A0 <<= 16;                                      // sll        $a0, $a0, 16
        c.A0 = (uint)((int)c.A0 >> 16);                       // sra        $a0, $a0, 16
        a.WriteU32(c.S0 + 1252, c.A0);                      // sw         $a0, 0x4E4($s0)
        c.RA = a.ReadU32(c.SP + 20);                        // lw         $ra, $20($sp)
        c.S0 = a.ReadU32(c.SP + 16);                        // lw         $s0, $16($sp)
        c.SP += 24;                                      // addiu      $sp, $sp, 0x18
        return;
    }

    /// <summary>
    /// Sets +128 of the entities 1316 and 1504 bytes past A0 to 1 or 0. The first becomes 1 when A1
    /// is in 10..29, the second when A1 is in 30..49.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static  void UpdateBirdcages(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = c.A1 - 10;                                // addiu      $v0, $a1, -0xA
        // Subtracting the low bound and comparing unsigned checks both bounds at once. A1 = 5
        // becomes 0xFFFFFFFB and fails, 29 becomes 19 and passes, and 30 becomes 20 and fails.
        c.V0 = (uint)(c.V0 < 20 ? 1 : 0);                   // sltiu      $v0, $v0, 0x14
        c.A0 = c.A0 + 1316;                                  // addiu      $a0, $a0, 0x524
        if (c.V0 == 0) goto L_801CCE3C;                      // beql       $v0, $zero, L_801CCE3C

        c.V0 = 1;                                         // addiu      $v0, $zero, 0x1
        // Rewriting the same value every call is harmless to the door routine in this file, which
        // acts only when +128 differs from its copy at +126.
        a.WriteU16(c.A0 + 128, (ushort)c.V0);             // sh         $v0, 0x80($a0)
        goto L_801CCE54;
        // nop

        L_801CCE3C:
        a.WriteU16(c.A0 + 128, (ushort)0);                // sh         $zero, 0x80($a0)
        L_801CCE54:
        c.V0 = c.A1 - 30;                                // addiu      $v0, $a1, -0x1E
        c.V0 = (uint)(c.V0 < 20 ? 1 : 0);                   // sltiu      $v0, $v0, 0x14
        // 188 is the slot stride used throughout this file, so this moves to the next entity.
        c.A0 = c.A0 + 188;                                   // addiu      $a0, $a0, 0xBC
        if (c.V0 == 0) goto L_801CCE94;                      // beql       $v0, $zero, L_801CCE94

        c.V0 = 1;                                         // addiu      $v0, $zero, 0x1
        a.WriteU16(c.A0 + 128, (ushort)c.V0);             // sh         $v0, 0x80($a0)
        return;
        // nop

        L_801CCE94:
        a.WriteU16(c.A0 + 128, (ushort)0);                // sh         $zero, 0x80($a0)
    }

    /// <summary>
    /// This writes two values on a 3600-per-turn scale into the words at A0+1064 and A0+1252. The
    /// first is 60 times the word at A1+720. The second is 300 times the word at A1+716 plus 5
    /// times the word at A1+720. For example, 3 and 30 give 1800 and 1050.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static  void UpdateClockHands(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V1 = a.ReadU32(c.A1 + 720);                       // lw         $v1, 0x2D0($a1)
        c.A0 = c.A0 + 940;                                   // addiu      $a0, $a0, 0x3AC
        // (v << 4) - v is 15v, and shifting left 2 makes it 60v.
        c.V0 = c.V1 << 4;                                    // sll        $v0, $v1, 4
        c.V0 -= c.V1;                                     // subu       $v0, $v0, $v1
        c.V0 <<= 2;                                       // sll        $v0, $v0, 2
        a.WriteU32(c.A0 + 124, c.V0);                       // sw         $v0, 0x7C($a0)
        c.V1 = a.ReadU32(c.A1 + 716);                       // lw         $v1, 0x2CC($a1)
        c.A1 = a.ReadU32(c.A1 + 720);                       // lw         $a1, 0x2D0($a1)
        // This forms 5w, then (5w << 4) - 5w = 75w, then shifting left 2 gives 300w.
        c.V0 = c.V1 << 2;                                    // sll        $v0, $v1, 2
        c.V0 += c.V1;                                     // addu       $v0, $v0, $v1
        c.V1 = c.V0 << 4;                                    // sll        $v1, $v0, 4
        c.V1 -= c.V0;                                     // subu       $v1, $v1, $v0
        c.V1 <<= 2;                                       // sll        $v1, $v1, 2
        c.V0 = c.A1 << 2;                                    // sll        $v0, $a1, 2
        c.V0 += c.A1;                                     // addu       $v0, $v0, $a1
        c.V1 += c.V0;                                     // addu       $v1, $v1, $v0
        // +312 from the adjusted A0 is +124 of the slot 188 bytes after the first one.
        a.WriteU32(c.A0 + 312, c.V1);                       // sw         $v1, 0x138($a0)
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityClockRoomController_no0(CpuContext c, IMemory m) {
        RandoPatch.EntityClockRoomController_no0(c, m);
    }

    /// <summary>
    /// Converts the 3600-per-turn word at +124 into a 4096-per-turn rotation at +30, and copies it
    /// to the companion 940 bytes on. On setup it also spawns that companion and gives it the same
    /// +84, +86 and +36 values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static  void EntityClockHands_no0(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 48;
        a.WriteU32(c.SP + 28, c.S3);                        // sw         $s3, $28($sp)
        c.S3 = c.A0;                                         // addu       $s3, $a0, $zero
        a.WriteU32(c.SP + 36, c.S5);                        // sw         $s5, $36($sp)
        a.WriteU32(c.SP + 40, c.RA);                        // sw         $ra, $40($sp)
        a.WriteU32(c.SP + 32, c.S4);                        // sw         $s4, $32($sp)
        a.WriteU32(c.SP + 24, c.S2);                        // sw         $s2, $24($sp)
        a.WriteU32(c.SP + 20, c.S1);                        // sw         $s1, $20($sp)
        a.WriteU32(c.SP + 16, c.S0);                        // sw         $s0, $16($sp)
        c.V0 = a.ReadU16(c.S3 + 44);                        // lhu        $v0, 0x2c($s3)
        c.S4 = a.ReadU16(c.S3 + 48);                        // lhu        $s4, 0x30($s3)
        c.S5 = c.S3 + 940;                                   // addiu      $s5, $s3, 0x3AC
        if (c.V0 != 0) goto L_801CD148;                      // bne        $v0, $zero, L_801CD148

        c.A0 = 0x80180000 + 2792;                            // addiu      $a0, $a0, 0xAE8
        c.S2 = 0xFFFF8001;                                   // addiu      $s2, $zero, -0x7FFF
        // jal        InitializeEntity
        c.RA = 0x801CD794;
        InitializeEntity_no0(c, m);

        c.A0 = 32;                                        // addiu      $a0, $zero, 0x20
        // With +48 equal to 0 or 1, +86 gets 25 or 26 and +36 gets 63 or 62.
        c.S1 = c.S4 + 25;                                 // addiu      $s1, $s4, 0x19
        c.S0 = 63;                                        // addiu      $s0, $zero, 0x3F
        c.S0 = c.S0 - c.S4;                               // subu       $s0, $s0, $s4
        c.V0 = 4;                                         // addiu      $v0, $zero, 0x4
        c.A1 = c.S5;                                         // addu       $a1, $s5, $zero
        a.WriteU16(c.S3 + 84, (ushort)c.S2);              // sh         $s2, 0x54($s3)
        a.WriteU16(c.S3 + 86, (ushort)c.S1);              // sh         $s1, 0x56($s3)
        a.WriteU16(c.S3 + 36, (ushort)c.S0);              // sh         $s0, 0x24($s3)
        a.WriteU8(c.S3 + 25, (byte)c.V0);                     // sb         $v0, 0x19($s3)
        c.RA = 0x801CD7C0;
        CreateEntityFromCurrentEntity_no0(c, m);
        c.V0 = 12;                                        // addiu      $v0, $zero, 0xC
        a.WriteU8(c.S3 + 965, (byte)c.V0);                    // sb         $v0, 0x3C5($s3)
        c.V0 = 16;                                        // addiu      $v0, $zero, 0x10
        a.WriteU8(c.S3 + 964, (byte)c.V0);                    // sb         $v0, 0x3C4($s3)
        // The companion's halfword at +6 is read after CreateEntityFromCurrentEntity_no0 returns,
        // then raised by 4.
        c.V0 = a.ReadU16(c.S3 + 946);                        // lhu        $v0, 0x3B2($s3)
        c.V1 = 0x8C000000;                                   // lui        $v1, 0x8C00
        a.WriteU16(c.S3 + 1024, (ushort)c.S2);            // sh         $s2, 0x400($s3)
        a.WriteU16(c.S3 + 1026, (ushort)c.S1);            // sh         $s1, 0x402($s3)
        a.WriteU16(c.S3 + 976, (ushort)c.S0);             // sh         $s0, 0x3D0($s3)
        a.WriteU32(c.S3 + 992, c.V1);                       // sw         $v1, 0x3E0($s3)
        c.V0 += 4;                                       // addiu      $v0, $v0, 0x4
        a.WriteU16(c.S3 + 946, (ushort)c.V0);             // sh         $v0, 0x3B2($s3)
        // Setup falls through to this point, so the rotation is already set on the first call.
        L_801CD148:
        c.V0 = 0x91A20000;                                   // lui        $v0, 0x91A2
        c.V1 = a.ReadU32(c.S3 + 124);                       // lw         $v1, 0x7C($s3)
        c.V0 |= (0xB3C5);                                 // ori        $v0, $v0, 0xB3C5
        // Shifting left 12 and then dividing by 3600 rescales to 4096 per turn, so 900 becomes
        // 1024. The shift keeps the sign only for words below 524288.
        c.V1 <<= 12;                                      // sll        $v1, $v1, 12

        long result_0 = (long)(int)c.V1 * (long)(int)c.V0;  // mult       $v1, $v0
        c.LO = (uint)result_0; c.HI = (uint)(result_0 >> 32);

        c.V0 = c.HI;
        c.V0 += c.V1;                                     // addu       $v0, $v0, $v1
        c.V0 = (uint)((int)c.V0 >> 11);                      // sra        $v0, $v0, 11
        c.V1 = (uint)((int)c.V1 >> 31);                      // sra        $v1, $v1, 31
        c.V0 -= c.V1;                                     // subu       $v0, $v0, $v1
        a.WriteU16(c.S3 + 30, (ushort)c.V0);              // sh         $v0, 0x1E($s3)
        // A nonzero +48 adds a quarter turn, 1024 of 4096.
        if (c.S4 == 0) goto L_801CD1D0;                      // beq        $s4, $zero, L_801CD1D0

        c.V0 += 1024;                                    // addiu      $v0, $v0, 0x400
        a.WriteU16(c.S3 + 30, (ushort)c.V0);              // sh         $v0, 0x1E($s3)
        L_801CD1D0:
        c.V0 = a.ReadU16(c.S3 + 30);                         // lhu        $v0, 0x1E($s3)
        // The 12-bit mask keeps the rotation within 0..4095. For example, 3600 maps to 4096, plus
        // 1024 gives 5120, which wraps to 1024.
        c.V0 &= (0xFFF);                                  // andi       $v0, $v0, 0xFFF
        a.WriteU16(c.S3 + 30, (ushort)c.V0);              // sh         $v0, 0x1E($s3)
        // Offset 970 is +30 of the companion at +940, so both entities share the same rotation.
        a.WriteU16(c.S3 + 970, (ushort)c.V0);             // sh         $v0, 0x3CA($s3)
        c.RA = a.ReadU32(c.SP + 40);                        // lw         $ra, $40($sp)
        c.S5 = a.ReadU32(c.SP + 36);                        // lw         $s5, $36($sp)
        c.S4 = a.ReadU32(c.SP + 32);                        // lw         $s4, $32($sp)
        c.S3 = a.ReadU32(c.SP + 28);                        // lw         $s3, $28($sp)
        c.S2 = a.ReadU32(c.SP + 24);                        // lw         $s2, $24($sp)
        c.S1 = a.ReadU32(c.SP + 20);                        // lw         $s1, $20($sp)
        c.S0 = a.ReadU32(c.SP + 16);                        // lw         $s0, $16($sp)
        c.SP += 48;                                      // addiu      $sp, $sp, 0x30
        return;
    }

    /// <summary>
    /// This is a six-step state machine on the halfword at +44. Step 0 sets up, and step 1 waits
    /// for +128 to differ from the copy kept at +126. Steps 2 to 5 each last 64 calls, counted down
    /// in +124, and step 5 returns to step 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static  void EntityBirdcageDoor_no0(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);                        // sw         $s0, $16($sp)
        c.S0 = c.A0;                                         // addu       $s0, $a0, $zero
        a.WriteU32(c.SP + 24, c.RA);                        // sw         $ra, $24($sp)
        a.WriteU32(c.SP + 20, c.S1);                        // sw         $s1, $20($sp)
        c.V1 = a.ReadU16(c.S0 + 44);                        // lhu        $v1, 0x2c($s0)
        c.S1 = a.ReadU16(c.S0 + 48);                        // lhu        $s1, 0x30($s0)
        c.V0 = (uint)(c.V1 < 6 ? 1 : 0);                   // sltiu      $v0, $v1, 0x6
        // The compare is unsigned, so step 6 and above skip the table and leave the entity
        // unchanged. beql runs its delay slot only when taken, and the shifted value is unused on
        // that path.
        if (c.V0 == 0) { c.V0 = c.V1 << 2; goto loc_801CD55C; } // beql       $v0, $zero, loc_801CD55C

        c.V0 = c.V1 << 2;                                    // sll        $v0, $v1, 2
        c.At = 0x801C0000;                                   // lui        $at, 0x801C
        c.At += c.V0;                                     // addu       $at, $at, $v0
        // This reads a six-word jump table at 0x801C1490, indexed by step*4.
        c.V0 = a.ReadU32(c.At + 5264);                       // lw         $v0, 0x1490($at)
        switch (c.V0) { // jr         $v0
            case 0x801CD8A4:goto L_801CD2B4;
            case 0x801CD944:goto L_801CD384;
            case 0x801CD978:goto L_801CD3B8;
            case 0x801CD9BC:goto L_801CD474;
            case 0x801CDA28:goto L_801CD508;
            case 0x801CDA80:goto L_801CD540;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }

        L_801CD2B4:
        c.A0 = 0x80180000 + 2792;                            // addiu      $a0, $a0, 0xAE8
        // jal        InitializeEntity
        c.RA = 0x801CD8B4;
        InitializeEntity_no0(c, m);

        // Bit 0 of +128 picks one of two halfwords at 0x80181C5C for +86. Copying +128 into +126
        // means step 1 starts with no pending change.
        c.V0 = a.ReadU16(c.S0 + 128);                        // lhu        $v0, 0x80($s0)
        c.V1 = 0xFFFF8001;                                   // addiu      $v1, $zero, -0x7FFF
        a.WriteU16(c.S0 + 84, (ushort)c.V1);              // sh         $v1, 0x54($s0)
        c.V1 = a.ReadU16(c.S0 + 128);                        // lhu        $v1, 0x80($s0)
        c.V0 &= 0x1;                                      // andi       $v0, $v0, 0x1
        c.V0 <<= 1;                                       // sll        $v0, $v0, 1
        c.At = 0x80180000;                                   // lui        $at, 0x8018
        c.At += c.V0;                                     // addu       $at, $at, $v0
        c.A0 = a.ReadU16(c.At + 7260);                      // lhu        $a0, 0x1C5C($at)
        c.V0 = 0x3C;                                      // addiu      $v0, $zero, 0x3C
        a.WriteU16(c.S0 + 36, (ushort)c.V0);              // sh         $v0, 0x24($s0)
        c.V0 = 0x100;                                     // addiu      $v0, $zero, 0x100
        a.WriteU16(c.S0 + 28, (ushort)c.V0);              // sh         $v0, 0x1C($s0)
        a.WriteU16(c.S0 + 26, (ushort)c.V0);              // sh         $v0, 0x1A($s0)
        c.V0 = 0x80;                                      // addiu      $v0, $zero, 0x80
        a.WriteU16(c.S0 + 126, (ushort)c.V1);             // sh         $v1, 0x7E($s0)
        a.WriteU8(c.S0 + 108, (byte)c.V0);                    // sb         $v0, 0x6C($s0)
        a.WriteU16(c.S0 + 86, (ushort)c.A0);              // sh         $a0, 0x56($s0)
        // The halfword at +48 indexes halfword tables at 0x80181C34 and 0x80181C38. A global
        // halfword is subtracted from each entry to give +2 and +6.
        c.A0 = c.S1 << 1;                                    // sll        $a0, $s1, 1
        c.At = 0x80180000;                                   // lui        $at, 0x8018
        c.At += c.A0;                                     // addu       $at, $at, $a0
        c.V0 = a.ReadU16(c.At + 7220);                      // lhu        $v0, 0x1C34($at)
        c.V1 = 0x80070000;                                   // lui        $v1, 0x8007
        c.V1 = a.ReadU16(c.V1 + 12430);                     // lhu        $v1, 0x308E($v1)
        c.V0 -= c.V1;                                     // subu       $v0, $v0, $v1
        a.WriteU16(c.S0 + 2, (ushort)c.V0);               // sh         $v0, 0x2($s0)
        c.At = 0x80180000;                                   // lui        $at, 0x8018
        c.At += c.A0;                                     // addu       $at, $at, $a0
        c.V0 = a.ReadU16(c.At + 7224);                      // lhu        $v0, 0x1C38($at)
        c.V1 = 0x80070000;                                   // lui        $v1, 0x8007
        c.V1 = a.ReadU16(c.V1 + 12434);                     // lhu        $v1, 0x3092($v1)
        c.V0 -= c.V1;                                     // subu       $v0, $v0, $v1
        a.WriteU16(c.S0 + 6, (ushort)c.V0);               // sh         $v0, 0x6($s0)
        goto loc_801CD55C;
        // nop

        L_801CD384:
        c.V1 = a.ReadU16(c.S0 + 126);                        // lhu        $v1, 0x7E($s0)
        c.V0 = a.ReadU16(c.S0 + 128);                        // lhu        $v0, 0x80($s0)
        // While +128 is unchanged the door stays in step 1. The 11 placed in the delay slot is
        // discarded.
        if (c.V1 == c.V0) { c.V0 = 11; goto loc_801CD55C; }  // beql       $v1, $v0, loc_801CD55C

        c.V0 = 11;                                        // addiu      $v0, $zero, 0xB
        a.WriteU8(c.S0 + 25, (byte)c.V0);                     // sb         $v0, 0x19($s0)
        c.V0 = 0x40;                                      // addiu      $v0, $zero, 0x40
        a.WriteU16(c.S0 + 124, (ushort)c.V0);             // sh         $v0, 0x7C($s0)
        c.V0 = a.ReadU16(c.S0 + 44);                         // lhu        $v0, 0x2C($s0)
        c.V1 = a.ReadU16(c.S0 + 128);                        // lhu        $v1, 0x80($s0)
        c.V0 += 1;                                       // addiu      $v0, $v0, 0x1
        // Copying +128 into +126 acknowledges the change, so one change starts exactly one cycle.
        a.WriteU16(c.S0 + 126, (ushort)c.V1);             // sh         $v1, 0x7E($s0)
        goto L_801CD524;

        L_801CD3B8:
        c.V0 = a.ReadU16(c.S0 + 28);                         // lhu        $v0, 0x1C($s0)
        c.A0 = a.ReadU16(c.S0 + 124);                        // lhu        $a0, 0x7C($s0)
        c.V1 = a.ReadU8(c.S0 + 108);                        // lbu        $v1, 0x6C($s0)
        c.V0 -= 2;                                       // addiu      $v0, $v0, -0x2
        c.A0 -= 1;                                       // addiu      $a0, $a0, -0x1
        // Adding 255 to a byte decrements it by one modulo 256. Over 64 calls, +28 and +26 fall
        // from 0x100 to 0x80 and +108 falls from 0x80 to 0x40.
        c.V1 += 255;                                     // addiu      $v1, $v1, 0xFF
        a.WriteU16(c.S0 + 124, (ushort)c.A0);             // sh         $a0, 0x7C($s0)
        c.A0 = c.A0 & (0xFFFF);                                   // andi       $a0, $a0, 0xFFFF
        a.WriteU16(c.S0 + 28, (ushort)c.V0);              // sh         $v0, 0x1C($s0)
        a.WriteU16(c.S0 + 26, (ushort)c.V0);              // sh         $v0, 0x1A($s0)
        a.WriteU8(c.S0 + 108, (byte)c.V1);                    // sb         $v1, 0x6C($s0)
        if (c.A0 != 0) goto loc_801CD55C;                    // bnel       $a0, $zero, loc_801CD55C

        c.V0 = a.ReadU16(c.S0 + 44);                         // lhu        $v0, 0x2C($s0)
        c.V1 = 0x40;                                      // addiu      $v1, $zero, 0x40
        a.WriteU16(c.S0 + 124, (ushort)c.V1);             // sh         $v1, 0x7C($s0)
        // +36 is cleared here, and step 4 sets it back to 0x3C, the value step 0 gave it.
        a.WriteU16(c.S0 + 36, (ushort)0);                 // sh         $zero, 0x24($s0)
        goto L_801CD51C;
        // nop

        L_801CD474:
        c.V1 = a.ReadU16(c.S0 + 124);                        // lhu        $v1, 0x7C($s0)
        c.V0 = a.ReadU32(c.S0);                              // lw         $v0, 0x0($s0)
        c.V1 -= 1;                                       // addiu      $v1, $v1, -0x1
        // Adding 0x2000 per call for 64 calls adds 0x80000 to the word at +0. That raises its
        // upper halfword at +2 by 8 in this little-endian layout.
        c.V0 += 8192;                                    // addiu      $v0, $v0, 0x2000
        a.WriteU16(c.S0 + 124, (ushort)c.V1);             // sh         $v1, 0x7C($s0)
        c.V1 = c.V1 & (0xFFFF);                                   // andi       $v1, $v1, 0xFFFF
        a.WriteU32(c.S0, c.V0);                             // sw         $v0, 0x0($s0)
        if (c.V1 != 0) goto loc_801CD55C;                    // bnel       $v1, $zero, loc_801CD55C

        c.A0 = a.ReadU16(c.S0 + 44);                         // lhu        $a0, 0x2C($s0)
        c.V0 = 0x40;                                      // addiu      $v0, $zero, 0x40
        a.WriteU16(c.S0 + 124, (ushort)c.V0);             // sh         $v0, 0x7C($s0)
        c.V0 = a.ReadU16(c.S0 + 128);                        // lhu        $v0, 0x80($s0)
        c.V1 = a.ReadU16(c.S0 + 6);                          // lhu        $v1, 0x6($s0)
        c.A0 += 1;                                       // addiu      $a0, $a0, 0x1
        c.V0 &= 0x1;                                      // andi       $v0, $v0, 0x1
        c.V0 <<= 1;                                       // sll        $v0, $v0, 1
        c.At = 0x80180000;                                   // lui        $at, 0x8018
        c.At += c.V0;                                     // addu       $at, $at, $v0
        c.A1 = a.ReadU16(c.At + 7260);                      // lhu        $a1, 0x1C5C($at)
        c.V0 = a.ReadU16(c.S0 + 2);                          // lhu        $v0, 0x2($s0)
        // The -8 at +2 cancels the rise just made. The +8 at +6 is cancelled by step 4, which
        // lowers the word at +4 by 0x80000, so both halfwords end where step 0 put them.
        c.V1 += 8;                                       // addiu      $v1, $v1, 0x8
        a.WriteU16(c.S0 + 6, (ushort)c.V1);               // sh         $v1, 0x6($s0)
        a.WriteU16(c.S0 + 44, (ushort)c.A0);              // sh         $a0, 0x2C($s0)
        c.V0 -= 8;                                       // addiu      $v0, $v0, -0x8
        a.WriteU16(c.S0 + 2, (ushort)c.V0);               // sh         $v0, 0x2($s0)
        a.WriteU16(c.S0 + 86, (ushort)c.A1);              // sh         $a1, 0x56($s0)
        // The step was already stored above, so this skips the shared store and goes straight to
        // the callback.
        goto L_801CD52C;
        // nop

        L_801CD508:
        c.V1 = a.ReadU16(c.S0 + 124);                        // lhu        $v1, 0x7C($s0)
        c.V0 = a.ReadU32(c.S0 + 4);                          // lw         $v0, 0x4($s0)
        c.V1 -= 1;                                       // addiu      $v1, $v1, -0x1
        c.V0 -= 8192;                                    // addiu      $v0, $v0, -0x2000
        a.WriteU16(c.S0 + 124, (ushort)c.V1);             // sh         $v1, 0x7C($s0)
        c.V1 = c.V1 & (0xFFFF);                                   // andi       $v1, $v1, 0xFFFF
        a.WriteU32(c.S0 + 4, c.V0);                         // sw         $v0, 0x4($s0)
        if (c.V1 != 0) goto loc_801CD55C;                    // bnel       $v1, $zero, loc_801CD55C

        c.V0 = 0x40;                                      // addiu      $v0, $zero, 0x40
        a.WriteU16(c.S0 + 124, (ushort)c.V0);             // sh         $v0, 0x7C($s0)
        c.V0 = a.ReadU16(c.S0 + 44);                         // lhu        $v0, 0x2C($s0)
        c.V1 = 0x3C;                                      // addiu      $v1, $zero, 0x3C
        a.WriteU16(c.S0 + 36, (ushort)c.V1);              // sh         $v1, 0x24($s0)
        L_801CD51C:
        c.V0 += 1;                                       // addiu      $v0, $v0, 0x1
        L_801CD524:
        a.WriteU16(c.S0 + 44, (ushort)c.V0);              // sh         $v0, 0x2C($s0)
        L_801CD52C:
        c.V0 = 0x80040000;                                   // lui        $v0, 0x8004
        c.V0 = a.ReadU32(c.V0 - 14372);                     // lw         $v0, -0x3824($v0)
        c.A0 = 1544;                                      // addiu      $a0, $zero, 0x608
        // jalr       $v0
        c.RA = 0x801CDA78;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        goto loc_801CD55C;
        L_801CD540:
        c.V0 = a.ReadU16(c.S0 + 28);                         // lhu        $v0, 0x1C($s0)
        c.A0 = a.ReadU16(c.S0 + 124);                        // lhu        $a0, 0x7C($s0)
        c.V1 = a.ReadU8(c.S0 + 108);                        // lbu        $v1, 0x6C($s0)
        // This mirrors step 2: +28 and +26 climb back from 0x80 to 0x100 and +108 from 0x40 to
        // 0x80, restoring the step 0 values.
        c.V0 += 2;                                       // addiu      $v0, $v0, 0x2
        c.A0 -= 1;                                       // addiu      $a0, $a0, -0x1
        c.V1 += 1;                                       // addiu      $v1, $v1, 0x1
        a.WriteU16(c.S0 + 124, (ushort)c.A0);             // sh         $a0, 0x7C($s0)
        c.A0 = c.A0 & (0xFFFF);                                   // andi       $a0, $a0, 0xFFFF
        a.WriteU16(c.S0 + 28, (ushort)c.V0);              // sh         $v0, 0x1C($s0)
        a.WriteU16(c.S0 + 26, (ushort)c.V0);              // sh         $v0, 0x1A($s0)
        a.WriteU8(c.S0 + 108, (byte)c.V1);                    // sb         $v1, 0x6C($s0)
        if (c.A0 != 0) goto loc_801CD55C;                    // bne        $a0, $zero, loc_801CD55C

        // Returning to step 1 rather than 0 keeps setup from running again, and the door waits for
        // the next change at +128.
        c.V0 = 1;                                         // addiu      $v0, $zero, 0x1
        a.WriteU8(c.S0 + 25, (byte)0);                    // sb         $zero, 0x19($s0)
        a.WriteU16(c.S0 + 44, (ushort)c.V0);              // sh         $v0, 0x2C($s0)
        loc_801CD55C:
        c.RA = a.ReadU32(c.SP + 24);                        // lw         $ra, $24($sp)
        c.S1 = a.ReadU32(c.SP + 20);                        // lw         $s1, $20($sp)
        c.S0 = a.ReadU32(c.SP + 16);                        // lw         $s0, $16($sp)
        c.SP += 32;                                      // addiu      $sp, $sp, 0x20
        return;
    }

    /// <summary>
    /// Stores A1 into the halfword grid whose pointer is held at 0x80073084: two adjacent entries
    /// in each of six rows, 16 entries apart, starting at index A0. A0 = 34 fills 34, 35, 50, 51,
    /// and so on up to 114, 115.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static  void UpdateStatueTiles_no0(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.A2 = c.A0;                                         // addu       $a2, $a0, $zero
        c.A3 = 0;                                         // addu       $a3, $zero, $zero
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.A2 << 1;                                    // sll        $v0, $a2, 1
            c.A2++;                                          // addiu      $a2, $a2, 0x1
            c.A0 = c.A2 << 1;                                    // sll        $a0, $a2, 1
            c.V1 = 0x80070000;                                   // lui        $v1, 0x8007
            c.V1 = a.ReadU32(c.V1 + 12420);                     // lw         $v1, 0x3084($v1)
            // After the +1 above, adding 15 advances the start index by 16, one full row.
            c.A2 += 15;                                      // addiu      $a2, $a2, 0xF
            c.V0 += c.V1;                                     // addu       $v0, $v0, $v1
            a.WriteU16(c.V0, (ushort)c.A1);                   // sh         $a1, 0x0($v0)
            c.V0 = 0x80070000;                                   // lui        $v0, 0x8007
            c.V0 = a.ReadU32(c.V0 + 12420);                     // lw         $v0, 0x3084($v0)
            c.A3++;                                          // addiu      $a3, $a3, 0x1
            c.A0 += c.V0;                                     // addu       $a0, $a0, $v0
            c.V0 = (uint)(c.A3 < 6 ? 1 : 0);                   // sltiu      $v0, $a3, 0x6
            a.WriteU16(c.A0, (ushort)c.A1);                   // sh         $a1, 0x0($a0)
        } while (c.V0 != 0);
    }



};
};
