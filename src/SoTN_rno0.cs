#pragma warning disable CS0219 // Local variable is assigned but never used

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled {
public static partial class SoTN_rno0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80180F18(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // RA holds 0x80180F20, the address a jal here returns to, for the callee at 0x84103010.
        c.RA = 0x80180F20u;
        Dispatcher.Call(c, m, 0x84103010u); // jal 0x84103010
        c.T8 = (uint)(sbyte)mem.ReadU8(0xED0u); // lb $t8, 0xED0 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0xED8u); // lb $t8, 0xED8 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0xEE0u); // lb $t8, 0xEE0 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0xEE8u); // lb $t8, 0xEE8 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0xEF0u); // lb $t8, 0xEF0 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0xEF8u); // lb $t8, 0xEF8 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0xF00u); // lb $t8, 0xF00 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0xF08u); // lb $t8, 0xF08 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0xF18u); // lb $t8, 0xF18 ($zero)
        Dispatcher.Call(c, m, 0x80202020u); // jal 0x80202020
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80182618(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.T8 = (uint)(sbyte)mem.ReadU8(0x251Cu); // lb $t8, 0x251C ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0x2530u); // lb $t8, 0x2530 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0x2544u); // lb $t8, 0x2544 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0x2558u); // lb $t8, 0x2558 ($zero)
        Dispatcher.Call(c, m, 0u);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80182C14_rno0(CpuContext c, IMemory m) {
        Dispatcher.Call(c, m, 0x80182C18u); // jal 0x80182C18
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80183018(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.T8 = (uint)(sbyte)mem.ReadU8(0x2F1Cu); // lb $t8, 0x2F1C ($zero)
        c.LO = (uint)0;
        c.HI = (uint)(0 >> 32);
        c.T8 = (uint)(sbyte)mem.ReadU8(0x2F38u); // lb $t8, 0x2F38 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0x2F54u); // lb $t8, 0x2F54 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0x2F70u); // lb $t8, 0x2F70 ($zero)
        Dispatcher.Call(c, m, 0u);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801831EC(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.T8 = (uint)(sbyte)mem.ReadU8(0x318Cu); // lb $t8, 0x318C ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0x31A8u); // lb $t8, 0x31A8 ($zero)
        c.T8 = (uint)(sbyte)mem.ReadU8(0x31B0u); // lb $t8, 0x31B0 ($zero)
        Dispatcher.Call(c, m, 0u);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80183364(CpuContext c, IMemory m) {
        c.RA = 0x80183374u;
        Dispatcher.Call(c, m, 0x8C000000u); // jal 0x8C000000
        Dispatcher.Call(c, m, 0u);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80183394(CpuContext c, IMemory m) {
        Dispatcher.Call(c, m, 0u);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80183D00(CpuContext c, IMemory m) {
        ((PSMemory)m).WriteU8(c.V0 + 0x80u, (byte)(uint)(c.T1 & 0xFF)); // sb $t1, 0x80 ($v0)
        // The byte store happens before the jump through T4, so the target sees the new value at
        // V0+0x80.
        Dispatcher.Call(c, m, c.T4);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801845BC(CpuContext c, IMemory m) {
        Dispatcher.Call(c, m, c.A0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80184E8C(CpuContext c, IMemory m) {
        ((PSMemory)m).WriteU8(0x64u, (byte)(uint)(c.S1 & 0xFF)); // sb $s1, 0x64 ($zero)
        // The byte at 0x64 is written before the jump through T2, so the target sees it.
        Dispatcher.Call(c, m, c.T2);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B443C(CpuContext c, IMemory m) {
        Dispatcher.Call(c, m, c.V0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6228(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The frame is 0x20 bytes. S0, S1 and RA are saved at 0x10, 0x14 and 0x18 and reloaded
        // from the same slots before return, so a frame change must touch both ends.
        c.SP -= 0x20u; // addiu $sp, $sp, -0x20
        mem.WriteU32(c.SP + 0x10u, c.S0); // sw $s0, 0x10 ($sp)
            c.S0 = c.A0; // addu $s0, $a0, $zero
        mem.WriteU32(c.SP + 0x18u, c.RA); // sw $ra, 0x18 ($sp)
        mem.WriteU32(c.SP + 0x14u, c.S1); // sw $s1, 0x14 ($sp)
        c.V0 = mem.ReadU16(c.S0 + 0x2Cu); // lhu $v0, 0x2C ($s0)
        c.S1 = mem.ReadU16(c.S0 + 0x30u); // lhu $s1, 0x30 ($s0)
        if (c.V0 != 0) { // bne $v0, $zero
            c.V0 = c.S1 << 2;
        } else {
            c.V0 = c.S1 << 2;
            c.A0 = 0x80180000u; // lui $a0, 0x8018
            c.A0 += 0xAB0u; // addiu $a0, $a0, 0xAB0
            c.RA = 0x801B625Cu;
            RNO0_InitializeEntity(c, m);
            c.A0 = c.S1 & 0xFFFF;
            c.V1 = c.A0 << 1;
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.V1;
            c.V0 = mem.ReadU16(c.At + 0xC18u); // lhu $v0, 0xC18 ($at)
            mem.WriteU16(c.S0 + 0x54u, (ushort)(c.V0)); // sh $v0, 0x54 ($s0)
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.V1;
            c.V0 = mem.ReadU16(c.At + 0xC74u); // lhu $v0, 0xC74 ($at)
            mem.WriteU16(c.S0 + 0x24u, (ushort)(c.V0)); // sh $v0, 0x24 ($s0)
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.V1;
            c.V0 = mem.ReadU16(c.At + 0xC9Cu); // lhu $v0, 0xC9C ($at)
            mem.WriteU16(c.S0 + 0x5Au, (ushort)(c.V0)); // sh $v0, 0x5A ($s0)
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.V1;
            c.V0 = mem.ReadU16(c.At + 0xCC4u); // lhu $v0, 0xCC4 ($at)
            mem.WriteU16(c.S0 + 0x16u, (ushort)(c.V0)); // sh $v0, 0x16 ($s0)
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.V1;
            // The byte tables at 0xCEC and 0xD14 are indexed with params*2, like the halfword
            // tables, so their entries sit two bytes apart.
            c.V0 = mem.ReadU8(c.At + 0xCECu); // lbu $v0, 0xCEC ($at)
            mem.WriteU8(c.S0 + 0x19u, (byte)(c.V0)); // sb $v0, 0x19 ($s0)
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.V1;
            c.V0 = mem.ReadU8(c.At + 0xD14u); // lbu $v0, 0xD14 ($at)
            // The word table needs params*4. For params 3 the halfword reads use byte 6 and this
            // word read uses byte 12.
            c.A0 = c.A0 << 2;
            mem.WriteU8(c.S0 + 0x18u, (byte)(c.V0)); // sb $v0, 0x18 ($s0)
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.A0;
            c.V0 = mem.ReadU32(c.At + 0xD3Cu); // lw $v0, 0xD3C ($at)
            // A zero entry in the 0xD3C table leaves offset 0x34 as RNO0_InitializeEntity left it;
            // only nonzero entries replace it.
            if (c.V0 != 0) {
                mem.WriteU32(c.S0 + 0x34u, c.V0); // sw $v0, 0x34 ($s0)
            }
            // V0 was used for the table reads, so params*4 is rebuilt here for the shared tail,
            // matching what the nonzero-step path computes.
            c.V0 = c.S1 << 2;
        }
        c.At = 0x80180000u; // lui $at, 0x8018
        c.At += c.V0;
        // Both paths end here. The word at 0x80180DD4 + params*4 goes to 0x801BA86C in A0, with
        // the entity in A1, so the setup call also runs it.
        c.A0 = mem.ReadU32(c.At + 0xDD4u); // lw $a0, 0xDD4 ($at)
        c.A1 = c.S0;
        c.RA = 0x801B6310u;
        Dispatcher.Call(c, m, 0x801BA86Cu); // jal 0x801BA86C
        c.RA = mem.ReadU32(c.SP + 0x18u); // lw $ra, 0x18 ($sp)
        c.S1 = mem.ReadU32(c.SP + 0x14u); // lw $s1, 0x14 ($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10u); // lw $s0, 0x10 ($sp)
        c.SP += 0x20u; // addiu $sp, $sp, 0x20
        return; // jr $ra
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6328_rno0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x20u; // addiu $sp, $sp, -0x20
        mem.WriteU32(c.SP + 0x10u, c.S0); // sw $s0, 0x10 ($sp)
            c.S0 = c.A0; // addu $s0, $a0, $zero
        mem.WriteU32(c.SP + 0x18u, c.RA); // sw $ra, 0x18 ($sp)
        mem.WriteU32(c.SP + 0x14u, c.S1); // sw $s1, 0x14 ($sp)
        c.S1 = mem.ReadU16(c.S0 + 0x30u); // lhu $s1, 0x30 ($s0)
        c.V0 = mem.ReadU16(c.S0 + 0x2Cu); // lhu $v0, 0x2C ($s0)
        if (c.V0 == 0) {
            mem.WriteU8(c.S0 + 0x6Du, (byte)0); // sb $zero, 0x6D ($s0)
            c.A0 = 0x80180000u; // lui $a0, 0x8018
            c.A0 += 0xAA4u; // addiu $a0, $a0, 0xAA4
            c.RA = 0x801B6478u;
            RNO0_InitializeEntity(c, m);
            c.V1 = c.S1 & 0xFFFF;
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.V1;
            c.V0 = mem.ReadU8(c.At + 0xE58u); // lbu $v0, 0xE58 ($at)
            // A nonzero flag byte from 0xE58 is kept at 0x7C and swaps two fields. With the flag
            // zero, 0x46 gets 16 and 0x47 gets the 0xE50 byte; with the flag nonzero, it is the
            // other way round.
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 0x7Cu, (ushort)(c.V0)); // sh $v0, 0x7C ($s0)
                c.V0 = 16;
                mem.WriteU8(c.S0 + 0x46u, (byte)(c.V0)); // sb $v0, 0x46 ($s0)
                c.At = 0x80180000u; // lui $at, 0x8018
                c.At += c.V1;
                c.V0 = mem.ReadU8(c.At + 0xE50u); // lbu $v0, 0xE50 ($at)
                mem.WriteU8(c.S0 + 0x47u, (byte)(c.V0)); // sb $v0, 0x47 ($s0)
            } else {
                mem.WriteU16(c.S0 + 0x7Cu, (ushort)(c.V0)); // sh $v0, 0x7C ($s0)
                c.At = 0x80180000u; // lui $at, 0x8018
                c.At += c.V1;
                c.V1 = mem.ReadU8(c.At + 0xE50u); // lbu $v1, 0xE50 ($at)
                c.V0 = 16;
                mem.WriteU8(c.S0 + 0x47u, (byte)(c.V0)); // sb $v0, 0x47 ($s0)
                mem.WriteU8(c.S0 + 0x46u, (byte)(c.V1)); // sb $v1, 0x46 ($s0)
            }
        } else {
            mem.WriteU8(c.S0 + 0x6Du, (byte)0); // sb $zero, 0x6D ($s0)
            c.V1 = c.S1 & 0xFFFF;
            // Params below 4 always reach the copy below. Params 4 and 5 reach it only while the
            // word at 0x800730C0 is zero. Params 6 reaches it only while bit 0x10 of the halfword
            // at 0x80097490 is clear. Values above 6 always reach it.
            c.V0 = (int)c.V1 < 4 ? 1u : 0;
            bool done = false;
            if (c.V0 != 0) {
                c.V0 = (int)c.V1 < 6 ? 1u : 0;
            } else {
                c.V0 = (int)c.V1 < 6 ? 1u : 0;
                if (c.V0 != 0) {
                    c.V0 = 6;
                    c.V0 = 0x80070000u; // lui $v0, 0x8007
                    // This word is also the first one the copy below writes, so once a nonzero
                    // value has been copied in, params 4 and 5 stop rewriting the four words.
                    c.V0 = mem.ReadU32(c.V0 + 0x30C0u); // lw $v0, 0x30C0 ($v0)
                    done = c.V0 != 0;
                } else {
                    c.V0 = 6;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x80090000u; // lui $v0, 0x8009
                        c.V0 = mem.ReadU16(c.V0 + 0x7490u); // lhu $v0, 0x7490 ($v0)
                        c.V0 &= 0x10;
                        if (c.V0 == 0) {
                            c.V0 = 1280; // ori $v0, $zero, 0x500
                        } else {
                            c.V0 = 1280; // ori $v0, $zero, 0x500
                            c.At = 0x80070000u; // lui $at, 0x8007
                            mem.WriteU32(c.At + 0x30C0u, 0); // sw $zero, 0x30C0 ($at)
                            c.At = 0x80070000u; // lui $at, 0x8007
                            mem.WriteU32(c.At + 0x30C8u, c.V0); // sw $v0, 0x30C8 ($at)
                            c.V0 = mem.ReadU16(c.S0 + 0x2Cu); // lhu $v0, 0x2C ($s0)
                            c.V0++; // addiu $v0, $v0, 1
                            mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0)); // sh $v0, 0x2C ($s0)
                            done = true;
                        }
                    }
                }
            }
            if (!done) {
                c.V0 = mem.ReadU16(c.S0 + 0x44u); // lhu $v0, 0x44 ($s0)
                if (c.V0 != 0) {
                    c.RA = 0x801B63E8u;
                    RNO0_GetSideToPlayer(c, m);
                    c.V1 = mem.ReadU16(c.S0 + 0x7Cu); // lhu $v1, 0x7C ($s0)
                    // With 0x7C nonzero, bit 1 of the side result selects the group; otherwise bit
                    // 0 does. Either way V1 ends as 0 or 4.
                    if (c.V1 != 0) {
                        c.V0 = c.V0 & 2;
                        c.V1 = c.V0 << 1;
                    } else {
                        c.V0 = c.V0 & 1;
                        c.V1 = c.V0 << 2;
                    }
                    c.V0 = c.S1 << 3;
                    // Each params value owns eight halfwords in the table at 0x80180E60, and the
                    // side bit picks the first or the second group of four. For params 2 with the
                    // bit set, S1 is 2*8+4 = 20, so the reads start at byte 40, at 0x80180E88.
                    c.S1 = c.V1 + c.V0;
                    c.V0 = c.S1 & 0xFFFF;
                    c.V0 = c.V0 << 1;
                    c.V1 = 0x80180000u; // lui $v1, 0x8018
                    c.V1 += 0xE60u; // addiu $v1, $v1, 0xE60
                    c.V0 = c.V0 + c.V1;
                    c.V1 = mem.ReadU16(c.V0 + 0x0u); // lhu $v1, 0x0 ($v0)
                    c.V0 = c.V0 + 2;
                    // The four halfwords are widened into four consecutive words from 0x800730C0
                    // to 0x800730CC.
                    c.At = 0x80070000u; // lui $at, 0x8007
                    mem.WriteU32(c.At + 0x30C0u, c.V1); // sw $v1, 0x30C0 ($at)
                    c.V1 = mem.ReadU16(c.V0 + 0x0u); // lhu $v1, 0x0 ($v0)
                    c.V0 = c.V0 + 2;
                    c.At = 0x80070000u; // lui $at, 0x8007
                    mem.WriteU32(c.At + 0x30C4u, c.V1); // sw $v1, 0x30C4 ($at)
                    c.V1 = mem.ReadU16(c.V0 + 0x0u); // lhu $v1, 0x0 ($v0)
                    c.At = 0x80070000u; // lui $at, 0x8007
                    mem.WriteU32(c.At + 0x30C8u, c.V1); // sw $v1, 0x30C8 ($at)
                    c.V0 = mem.ReadU16(c.V0 + 0x2u); // lhu $v0, 0x2 ($v0)
                    c.At = 0x80070000u; // lui $at, 0x8007
                    mem.WriteU32(c.At + 0x30CCu, c.V0); // sw $v0, 0x30CC ($at)
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x18u); // lw $ra, 0x18 ($sp)
        c.S1 = mem.ReadU32(c.SP + 0x14u); // lw $s1, 0x14 ($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10u); // lw $s0, 0x10 ($sp)
        c.SP += 0x20u; // addiu $sp, $sp, 0x20
        return; // jr $ra
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B64E4(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x20u; // addiu $sp, $sp, -0x20
        mem.WriteU32(c.SP + 0x14u, c.S1); // sw $s1, 0x14 ($sp)
            c.S1 = c.A0; // addu $s1, $a0, $zero
        mem.WriteU32(c.SP + 0x1Cu, c.RA); // sw $ra, 0x1C ($sp)
        mem.WriteU32(c.SP + 0x18u, c.S2); // sw $s2, 0x18 ($sp)
        mem.WriteU32(c.SP + 0x10u, c.S0); // sw $s0, 0x10 ($sp)
        c.V0 = mem.ReadU16(c.S1 + 0x30u); // lhu $v0, 0x30 ($s1)
        c.V1 = mem.ReadU16(c.S1 + 0x2Cu); // lhu $v1, 0x2C ($s1)
        if (c.V1 == 0) {
            // The top four bits of params select the variant, 0 to 15; params 0x2005 gives 2.
            c.S2 = c.V0 >> 12;
            c.A0 = 0x80180000u; // lui $a0, 0x8018
            c.A0 += 0xA38u; // addiu $a0, $a0, 0xA38
            c.RA = 0x801B65D4u;
            RNO0_InitializeEntity(c, m);
            c.V0 = 0x80090000u; // lui $v0, 0x8009
            c.V0 = mem.ReadU16(c.V0 + 0x7408u); // lhu $v0, 0x7408 ($v0)
            c.V1 = c.S2 & 0xFFFF;
            // Offset 0x24 is set 20 below the halfword at 0x80097408.
            c.V0 -= 20;
            mem.WriteU16(c.S1 + 0x24u, (ushort)(c.V0)); // sh $v0, 0x24 ($s1)
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.V1;
            c.V0 = mem.ReadU8(c.At + 0xF74u); // lbu $v0, 0xF74 ($at)
            mem.WriteU8(c.S1 + 0x18u, (byte)(c.V0)); // sb $v0, 0x18 ($s1)
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.V1;
            c.V0 = mem.ReadU8(c.At + 0xF48u); // lbu $v0, 0xF48 ($at)
            mem.WriteU8(c.S1 + 0x47u, (byte)(c.V0)); // sb $v0, 0x47 ($s1)
            c.V0 = c.V1 << 1;
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.V0;
            c.V0 = mem.ReadU16(c.At + 0xF60u); // lhu $v0, 0xF60 ($at)
            // Only variant 0 also gets 4 at 0x19 and 2048 at 0x1E. Later steps clear both again
            // once 0x44 is nonzero.
            if (c.V1 != 0) {
                mem.WriteU16(c.S1 + 0x54u, (ushort)(c.V0)); // sh $v0, 0x54 ($s1)
            } else {
                mem.WriteU16(c.S1 + 0x54u, (ushort)(c.V0)); // sh $v0, 0x54 ($s1)
                c.V0 = 4;
                mem.WriteU8(c.S1 + 0x19u, (byte)(c.V0)); // sb $v0, 0x19 ($s1)
                c.V0 = 2048;
                mem.WriteU16(c.S1 + 0x1Eu, (ushort)(c.V0)); // sh $v0, 0x1E ($s1)
            }
        } else {
            c.S2 = c.V0 >> 12;
            c.S0 = c.S2 & 0xFFFF;
            c.V0 = c.S0 << 2;
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At += c.V0;
            // Later steps run the word from 0xF24 + variant*4 through 0x801BA86C on every call,
            // before the 0x44 check.
            c.A0 = mem.ReadU32(c.At + 0xF24u); // lw $a0, 0xF24 ($at)
            c.A1 = c.S1;
            c.RA = 0x801B652Cu;
            Dispatcher.Call(c, m, 0x801BA86Cu); // jal 0x801BA86C
            c.V0 = mem.ReadU16(c.S1 + 0x44u); // lhu $v0, 0x44 ($s1)
            if (c.V0 != 0) {
                if (c.S0 != 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    mem.WriteU8(c.S1 + 0x19u, (byte)0); // sb $zero, 0x19 ($s1)
                    mem.WriteU16(c.S1 + 0x1Eu, (ushort)0); // sh $zero, 0x1E ($s1)
                }
                // The argument is 1662 for every variant except 1, which uses 1563. The routine
                // called is whatever address the word at 0x8003C7DC holds.
                if (c.S0 != c.V0) {
                    c.A0 = 1662;
                    c.V0 = 0x80040000u; // lui $v0, 0x8004
                    c.V0 = mem.ReadU32(c.V0 - 0x3824u); // lw $v0, -0x3824 ($v0)
                } else {
                    c.A0 = 1662;
                    c.V0 = 0x80040000u; // lui $v0, 0x8004
                    c.V0 = mem.ReadU32(c.V0 - 0x3824u); // lw $v0, -0x3824 ($v0)
                    c.A0 = 1563;
                }
                c.RA = 0x801B6578u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000u; // lui $a0, 0x8008
                c.A0 -= 0x27A8u; // addiu $a0, $a0, -0x27A8
                // The range passed to RNO0_AllocEntity runs from 0x8007D858 to 0x1780 bytes past
                // it, 0x8007EFD8.
                c.A1 = c.A0 + 6016;
                c.RA = 0x801B6588u;
                RNO0_AllocEntity(c, m);
                c.S0 = c.V0;
                // A zero result skips the child setup, but 0x801BBB34 still runs for this entity.
                if (c.S0 == 0) {
                    c.A0 = 2;
                } else {
                    c.A0 = 2;
                    c.A1 = c.S0;
                    c.RA = 0x801B659Cu;
                    RNO0_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = c.S2 & 0xFFFF;
                    c.At = 0x80180000u; // lui $at, 0x8018
                    c.At += c.V0;
                    c.V0 = mem.ReadU8(c.At + 0xF54u); // lbu $v0, 0xF54 ($at)
                    // The child's params come from the byte table at 0xF54, indexed by this
                    // entity's variant.
                    mem.WriteU16(c.S0 + 0x30u, (ushort)(c.V0)); // sh $v0, 0x30 ($s0)
                }
                c.A0 = c.S1;
                c.RA = 0x801B65BCu;
                Dispatcher.Call(c, m, 0x801BBB34u); // jal 0x801BBB34
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x1Cu); // lw $ra, 0x1C ($sp)
        c.S2 = mem.ReadU32(c.SP + 0x18u); // lw $s2, 0x18 ($sp)
        c.S1 = mem.ReadU32(c.SP + 0x14u); // lw $s1, 0x14 ($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10u); // lw $s0, 0x10 ($sp)
        c.SP += 0x20u; // addiu $sp, $sp, 0x20
        return; // jr $ra
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6654(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A2 = c.A1; // addu $a2, $a1, $zero
            c.A1 -= 32; // addiu $a1, $a1, -0x20
        // Every value here is written to two offsets, so both copies match after this routine. A2
        // keeps the original A1 because A1 is lowered by 32 first.
        mem.WriteU16(c.A0 + 0x20u, (ushort)(c.A2)); // sh $a2, 0x20 ($a0)
        mem.WriteU16(c.A0 + 0x8u, (ushort)(c.A2)); // sh $a2, 0x8 ($a0)
        c.V0 = 2;
        mem.WriteU16(c.A0 + 0x32u, (ushort)(c.V0)); // sh $v0, 0x32 ($a0)
        c.V0 = 80;
        mem.WriteU8(c.A0 + 0x19u, (byte)(c.V0)); // sb $v0, 0x19 ($a0)
        mem.WriteU8(c.A0 + 0xDu, (byte)(c.V0)); // sb $v0, 0xD ($a0)
        c.V0 = 96;
        mem.WriteU8(c.A0 + 0x31u, (byte)(c.V0)); // sb $v0, 0x31 ($a0)
        mem.WriteU8(c.A0 + 0x25u, (byte)(c.V0)); // sb $v0, 0x25 ($a0)
        c.V0 = 188;
        mem.WriteU16(c.A0 + 0x16u, (ushort)(c.V0)); // sh $v0, 0x16 ($a0)
        mem.WriteU16(c.A0 + 0xAu, (ushort)(c.V0)); // sh $v0, 0xA ($a0)
        c.V0 = 204;
        mem.WriteU16(c.A0 + 0x2Eu, (ushort)(c.V0)); // sh $v0, 0x2E ($a0)
        mem.WriteU16(c.A0 + 0x22u, (ushort)(c.V0)); // sh $v0, 0x22 ($a0)
        c.V0 = 2;
        mem.WriteU8(c.A0 + 0x24u, (byte)(c.V0)); // sb $v0, 0x24 ($a0)
        mem.WriteU8(c.A0 + 0xCu, (byte)(c.V0)); // sb $v0, 0xC ($a0)
        // The test uses A1-32 truncated and sign-extended to 16 bits, so inputs below 112,
        // including ones that wrap negative, take the clipped path.
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 80 ? 1u : 0;
        if (c.V0 == 0) {
            c.A2 = c.A1;
            c.V0 = 34;
            mem.WriteU8(c.A0 + 0x30u, (byte)(c.V0)); // sb $v0, 0x30 ($a0)
            mem.WriteU8(c.A0 + 0x18u, (byte)(c.V0)); // sb $v0, 0x18 ($a0)
            mem.WriteU16(c.A0 + 0x2Cu, (ushort)(c.A2)); // sh $a2, 0x2C ($a0)
            mem.WriteU16(c.A0 + 0x14u, (ushort)(c.A2)); // sh $a2, 0x14 ($a0)
        } else {
            // On the clipped path the 0x2C/0x14 fields are pinned at 80, and the 0x30/0x18 byte
            // shrinks by the shortfall. For A1 = 100, A1-32 = 68, the shortfall is 12, the byte is
            // 22 and the routine returns 0. A shortfall above 34 makes the difference negative,
            // and only its low byte is stored.
            c.A2 = c.A1;
            c.V0 = 80;
            c.V0 -= c.A1;
            c.V1 = 34;
            c.V1 -= c.V0;
            c.A2 = 0;
            c.V0 = 80;
            mem.WriteU8(c.A0 + 0x30u, (byte)(c.V1)); // sb $v1, 0x30 ($a0)
            mem.WriteU8(c.A0 + 0x18u, (byte)(c.V1)); // sb $v1, 0x18 ($a0)
            mem.WriteU16(c.A0 + 0x2Cu, (ushort)(c.V0)); // sh $v0, 0x2C ($a0)
            mem.WriteU16(c.A0 + 0x14u, (ushort)(c.V0)); // sh $v0, 0x14 ($a0)
        }
        // V0 returns A2 sign-extended from 16 bits: A1-32 when it reached 80, else 0. For example,
        // A1 = 150 returns 118.
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B6708(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A2 = c.A0; // addu $a2, $a0, $zero
        c.T1 = 80;
        c.T0 = 96;
        mem.WriteU8(c.A2 + 0x24u, (byte)(c.T1)); // sb $t1, 0x24 ($a2)
        mem.WriteU8(c.A2 + 0xCu, (byte)(c.T1)); // sb $t1, 0xC ($a2)
        mem.WriteU8(c.A2 + 0x30u, (byte)(c.T0)); // sb $t0, 0x30 ($a2)
        mem.WriteU8(c.A2 + 0x18u, (byte)(c.T0)); // sb $t0, 0x18 ($a2)
        c.V1 = 0x80070000u; // lui $v1, 0x8007
        // The word at 0x8006C3B8 is used as a pointer. The halfword at its +2 places the 0x20/0x8
        // fields 8 below it and 0x2C 8 above it.
        c.V1 = mem.ReadU32(c.V1 - 0x3C48u); // lw $v1, -0x3C48 ($v1)
        c.T2 = 2;
        mem.WriteU16(c.A2 + 0x32u, (ushort)(c.T2)); // sh $t2, 0x32 ($a2)
        c.V0 = mem.ReadU16(c.V1 + 0x2u); // lhu $v0, 0x2 ($v1)
        c.A3 = c.A1; // addu $a3, $a1, $zero
        c.V0 -= 8;
        mem.WriteU16(c.A2 + 0x20u, (ushort)(c.V0)); // sh $v0, 0x20 ($a2)
        mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0)); // sh $v0, 0x8 ($a2)
        c.A0 = mem.ReadU16(c.V1 + 0x2u); // lhu $a0, 0x2 ($v1)
        c.V0 = c.A1 + 32;
        mem.WriteU16(c.A2 + 0x2Eu, (ushort)(c.A3)); // sh $a3, 0x2E ($a2)
        mem.WriteU16(c.A2 + 0x22u, (ushort)(c.A3)); // sh $a3, 0x22 ($a2)
        c.A3 = c.V0;
        c.V1 = 38;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // A1+32 is compared as a sign-extended 16-bit value against 192. Below that, one primitive
        // covers the span and the routine returns A1+32; for A1 = 100 it returns 132.
        c.V0 = (int)c.V0 < 192 ? 1u : 0;
        mem.WriteU8(c.A2 + 0x31u, (byte)(c.V1)); // sb $v1, 0x31 ($a2)
        mem.WriteU8(c.A2 + 0x25u, (byte)(c.V1)); // sb $v1, 0x25 ($a2)
        c.A0 += 8;
        mem.WriteU16(c.A2 + 0x2Cu, (ushort)(c.A0)); // sh $a0, 0x2C ($a2)
        if (c.V0 != 0) {
            mem.WriteU16(c.A2 + 0x14u, (ushort)(c.A0)); // sh $a0, 0x14 ($a2)
            c.V0 = 6;
            mem.WriteU8(c.A2 + 0x19u, (byte)(c.V0)); // sb $v0, 0x19 ($a2)
            mem.WriteU8(c.A2 + 0xDu, (byte)(c.V0)); // sb $v0, 0xD ($a2)
            mem.WriteU16(c.A2 + 0x16u, (ushort)(c.A3)); // sh $a3, 0x16 ($a2)
            mem.WriteU16(c.A2 + 0xAu, (ushort)(c.A3)); // sh $a3, 0xA ($a2)
        } else {
            mem.WriteU16(c.A2 + 0x14u, (ushort)(c.A0)); // sh $a0, 0x14 ($a2)
            // Past 192 the first primitive stops at 192, and the overflow A1-160 spills into the
            // primitive linked at offset 0. For A1 = 170 the overflow is 10, so bytes 0x19/0xD
            // become 16, the second primitive's 0x24/0xC byte becomes 24, and the routine returns
            // 10.
            c.A1 -= 160;
            c.A3 = c.A1;
            c.A0 = c.A3;
            c.V0 = c.A0 + 6;
            mem.WriteU8(c.A2 + 0x19u, (byte)(c.V0)); // sb $v0, 0x19 ($a2)
            mem.WriteU8(c.A2 + 0xDu, (byte)(c.V0)); // sb $v0, 0xD ($a2)
            c.V0 = 192;
            c.V1 = 34;
            c.V1 -= c.A0;
            mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0)); // sh $v0, 0x16 ($a2)
            mem.WriteU16(c.A2 + 0xAu, (ushort)(c.V0)); // sh $v0, 0xA ($a2)
            // The word at offset 0 is followed without a zero check, so this path needs it to
            // point to a second primitive.
            c.A2 = mem.ReadU32(c.A2 + 0x0u); // lw $a2, 0x0 ($a2)
            c.V0 = 188;
            mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0)); // sh $v0, 0x16 ($a2)
            mem.WriteU16(c.A2 + 0xAu, (ushort)(c.V0)); // sh $v0, 0xA ($a2)
            c.V0 = 34;
            mem.WriteU8(c.A2 + 0x19u, (byte)(c.T1)); // sb $t1, 0x19 ($a2)
            mem.WriteU8(c.A2 + 0xDu, (byte)(c.T1)); // sb $t1, 0xD ($a2)
            mem.WriteU8(c.A2 + 0x31u, (byte)(c.T0)); // sb $t0, 0x31 ($a2)
            mem.WriteU8(c.A2 + 0x25u, (byte)(c.T0)); // sb $t0, 0x25 ($a2)
            mem.WriteU8(c.A2 + 0x24u, (byte)(c.V1)); // sb $v1, 0x24 ($a2)
            mem.WriteU8(c.A2 + 0xCu, (byte)(c.V1)); // sb $v1, 0xC ($a2)
            mem.WriteU8(c.A2 + 0x30u, (byte)(c.V0)); // sb $v0, 0x30 ($a2)
            mem.WriteU8(c.A2 + 0x18u, (byte)(c.V0)); // sb $v0, 0x18 ($a2)
            // V1 was reused for 34 minus the overflow, so the pointer is loaded again before its
            // +2 halfword is read.
            c.V1 = 0x80070000u; // lui $v1, 0x8007
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u); // lw $v1, -0x3C48 ($v1)
            c.V0 = 204;
            mem.WriteU16(c.A2 + 0x32u, (ushort)(c.T2)); // sh $t2, 0x32 ($a2)
            mem.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V0)); // sh $v0, 0x2E ($a2)
            mem.WriteU16(c.A2 + 0x22u, (ushort)(c.V0)); // sh $v0, 0x22 ($a2)
            c.V0 = mem.ReadU16(c.V1 + 0x2u); // lhu $v0, 0x2 ($v1)
            mem.WriteU16(c.A2 + 0x20u, (ushort)(c.V0)); // sh $v0, 0x20 ($a2)
            mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0)); // sh $v0, 0x8 ($a2)
            c.V0 = mem.ReadU16(c.V1 + 0x2u); // lhu $v0, 0x2 ($v1)
            c.V0 -= c.A1;
            mem.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V0)); // sh $v0, 0x2C ($a2)
            mem.WriteU16(c.A2 + 0x14u, (ushort)(c.V0)); // sh $v0, 0x14 ($a2)
        }
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }
}
}
