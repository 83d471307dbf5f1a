using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo8
{
    /// <summary>
    /// Clears slot A1, gives it kind A0 and the table word for that kind, then copies the position
    /// from the object whose pointer is held at 0x80073C48. S0, S1 and RA are saved in a 0x20-byte
    /// frame and restored before returning.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_CreateEntityFromCurrentEntity(CpuContext c, IMemory m)
    {
        // A and V registers do not survive the call, so the kind and slot are kept in S0 and S1
        // across DestroyEntity_rbo8.
        PSMemory M = (PSMemory)m;
        // addiu       $sp, $sp, -0x20
        c.SP = unchecked((uint)((int)c.SP + (int)(short)0xFFE0)) ;
      // sw          $s1, 0x14($sp)
      M.WriteU32(c.SP + 20, c.S1);
      // or          $s1, $a1, $zero
      c.S1 = (uint)(c.A1 | 0);
      // sw          $s0, 0x10($sp)
      M.WriteU32(c.SP + 16, c.S0);
      // or          $s0, $a0, $zero
      c.S0 = (uint)(c.A0 | 0);
      // sw          $ra, 0x18($sp)
      M.WriteU32(c.SP + 24, c.RA);
      // or          $a0, $s1, $zero
      c.A0 = (uint)(c.S1 | 0);
      // jal         DestroyEntity_rbo8
      c.RA = 0x8019C430;
      // This runs before any field is written, so its changes to the slot are overlaid by the
      // kind, the table word and the position below. Moving the writes above it would expose them
      // to the call.
      DestroyEntity_rbo8(c, m);
      // sh          $s0, 0x26($s1)
      M.WriteU16(c.S1 + 38, (ushort)(c.S0));
      // andi        $s0, $s0, 0xFFFF
      c.S0 = (uint)(c.S0 & 0xFFFF);
      // sll         $s0, $s0, 2
      c.S0 = (uint)((int)(c.S0) << ((int)(0x2 & 0x1F)));
      // lui         $at, 0x8018
      c.At = (uint)(0x80180000);
      // addu        $at, $at, $s0
      c.At = (uint)(c.At + c.S0);
      // lw          $v0, 0x96C($at)
      c.V0 = M.ReadU32(c.At + 0x96C);
      // nop

      // lui         $v1, 0x8007
      c.V1 = (uint)(0x80070000);
      // lw          $v1, -0x3C48($v1)
      c.V1 = M.ReadU32(c.V1 - 0x3C48);
      // nop

      // sw          $v0, 0x28($s1)
      M.WriteU32(c.S1 + 40, c.V0);
      // lhu         $v0, 0x2($v1)
      c.V0 = M.ReadU16(c.V1 + 2);
      // nop

      // sh          $v0, 0x2($s1)
      M.WriteU16(c.S1 + 2, (ushort)(c.V0));
      // lhu         $v0, 0x6($v1)
      c.V0 = M.ReadU16(c.V1 + 6);
      // nop

      // sh          $v0, 0x6($s1)
      M.WriteU16(c.S1 + 6, (ushort)(c.V0));
      // lw          $ra, 0x18($sp)
      c.RA = M.ReadU32(c.SP + 24);
      // lw          $s1, 0x14($sp)
      c.S1 = M.ReadU32(c.SP + 20);
      // lw          $s0, 0x10($sp)
      c.S0 = M.ReadU32(c.SP + 16);
      // jr          $ra
      // addiu       $sp, $sp, 0x20
      c.SP = unchecked((uint)((int)c.SP + (int)(short)0x20));
      // RA, S1 and S0 come back from the frame, so the caller sees them unchanged.
      return;
    }

    /// <summary>
    /// Like the routine above, but the position comes from the object passed in A1 rather than from
    /// the pointer at 0x80073C48. Here A2 is the slot and A0 is the kind.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_CreateEntityFromEntity(CpuContext c, IMemory m)
    {
        // S2 is also saved because the source object pointer must outlive the call.
        PSMemory M = (PSMemory)m;
        // addiu       $sp, $sp, -0x20
        c.SP = unchecked((uint)((int)c.SP + (int)(short)0xFFE0)) ;
      // sw          $s2, 0x18($sp)
      M.WriteU32(c.SP + 24, c.S2);
      // or          $s2, $a1, $zero
      c.S2 = (uint)(c.A1 | 0);
      // sw          $s1, 0x14($sp)
      M.WriteU32(c.SP + 20, c.S1);
      // or          $s1, $a2, $zero
      c.S1 = (uint)(c.A2 | 0);
      // sw          $s0, 0x10($sp)
      M.WriteU32(c.SP + 16, c.S0);
      // or          $s0, $a0, $zero
      c.S0 = (uint)(c.A0 | 0);
      // sw          $ra, 0x1C($sp)
      M.WriteU32(c.SP + 28, c.RA);
      // or          $a0, $s1, $zero
      c.A0 = (uint)(c.S1 | 0);
      // jal         DestroyEntity_rbo8
      c.RA = 0x8019C4AC;
      // Runs before the writes for the same reason as in the first routine. The kind is masked to
      // 16 bits for the index, so kind 3 reads the word at 0x80180978.
      DestroyEntity_rbo8(c, m);
      // sh          $s0, 0x26($s1)
      M.WriteU16(c.S1 + 38, (ushort)(c.S0));
      // andi        $s0, $s0, 0xFFFF
      c.S0 = (uint)(c.S0 & 0xFFFF);
      // sll         $s0, $s0, 2
      c.S0 = (uint)((int)(c.S0) << ((int)(0x2 & 0x1F)));
      // lui         $at, 0x8018
      c.At = (uint)(0x80180000);
      // addu        $at, $at, $s0
      c.At = (uint)(c.At + c.S0);
      // lw          $v0, 0x96C($at)
      c.V0 = M.ReadU32(c.At + 0x96C);
      // nop

      // sw          $v0, 0x28($s1)
      M.WriteU32(c.S1 + 40, c.V0);
      // lhu         $v0, 0x2($s2)
      c.V0 = M.ReadU16(c.S2 + 2);
      // nop

      // sh          $v0, 0x2($s1)
      M.WriteU16(c.S1 + 2, (ushort)(c.V0));
      // lhu         $v0, 0x6($s2)
      c.V0 = M.ReadU16(c.S2 + 6);
      // nop

      // sh          $v0, 0x6($s1)
      M.WriteU16(c.S1 + 6, (ushort)(c.V0));
      // lw          $ra, 0x1C($sp)
      c.RA = M.ReadU32(c.SP + 28);
      // lw          $s2, 0x18($sp)
      c.S2 = M.ReadU32(c.SP + 24);
      // lw          $s1, 0x14($sp)
      c.S1 = M.ReadU32(c.SP + 20);
      // lw          $s0, 0x10($sp)
      c.S0 = M.ReadU32(c.SP + 16);
      // jr          $ra
      // addiu       $sp, $sp, 0x20
      c.SP = unchecked((uint)((int)c.SP + (int)(short)0x20));
      // All four saved registers come back from the frame before returning.
      return;
    }

    /// <summary>
    /// Sets V0 to 1 when the object in A0 is within 16 horizontally and 32 vertically of the
    /// halfwords at 0x800733DA and 0x800733DE, and to 0 otherwise. Differences wrap to 16 bits, so
    /// 5 minus 0xFFFE gives 7.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019C500(CpuContext c, IMemory m)
    {
        PSMemory M = (PSMemory)m;
        // 0x8019C500: lui         $v0, 0x8007
        c.V0 = (uint)(0x80070000);
        // 0x8019C504: lhu         $v0, 0x33DA($v0)
        c.V0 = M.ReadU16(c.V0 + 0x33DA);
        // 0x8019C508: lhu         $v1, 0x2($a0)
        c.V1 = M.ReadU16(c.A0 + 2);
        // 0x8019C50C: subu        $v0, $v0, $v1
        c.V0 = (uint)(c.V0 - c.V1);
        // 0x8019C510: sll         $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << ((int)(0x10 & 0x1F)));
        // 0x8019C514: sra         $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);
        // 0x8019C518: bgez        $v0, $pc + 0xC
        if ((int)c.V0 < 0)
        {
            // 0x8019C51C: subu        $v0, $zero, $v0
            c.V0 = (uint)(0 - c.V0);
            // 0x8019C520: b           $pc + 0x4
        }
        // 0x8019C524: nop
        // 0x8019C528: sll         $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << ((int)(0x10 & 0x1F)));
        // 0x8019C52C: sra         $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);
        // 0x8019C530: slti        $v0, $v0, 0x11
        c.V0 = (uint)((((int)c.V0 < 17)) ? 1 : 0);
        // 0x8019C534: beql        $v0, $zero, $pc + 0x44
        if (c.V0 == 0)
        {
            // 0x8019C578: or          $v0, $zero, $zero
            c.V0 = (uint)(0 | 0);
            // Too far horizontally, so the vertical check is skipped.
            return;
        }
        // 0x8019C538: or          $v0, $zero, $zero
        c.V0 = (uint)(0 | 0);
        // 0x8019C53C: lui         $v0, 0x8007
        c.V0 = (uint)(0x80070000);
        // 0x8019C540: lhu         $v0, 0x33DE($v0)
        c.V0 = M.ReadU16(c.V0 + 0x33DE);
        // 0x8019C544: lhu         $v1, 0x6($a0)
        c.V1 = M.ReadU16(c.A0 + 6);
        // 0x8019C548: subu        $v0, $v0, $v1
        c.V0 = (uint)(c.V0 - c.V1);
        // 0x8019C54C: sll         $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << ((int)(0x10 & 0x1F)));
        // 0x8019C550: sra         $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);
        // 0x8019C554: bgez        $v0, $pc + 0xC
        if ((int)c.V0 < 0)
        {
            // 0x8019C558: subu        $v0, $zero, $v0
            c.V0 = (uint)(0 - c.V0);
            // 0x8019C55C: b           $pc + 0x4
        }
        // 0x8019C560: nop
        // 0x8019C564: sll         $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << ((int)(0x10 & 0x1F)));
        // 0x8019C568: sra         $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);
        // 0x8019C56C: slti        $v0, $v0, 0x21
        c.V0 = (uint)((((int)c.V0 < 33)) ? 1 : 0);
      // 0x8019C574: nop

      // 0x8019C57C: jr          $ra
      // 0x8019C580: nop

      return;
    }
}
