namespace Recompiled;

public static partial class SoTN_dai
{
    

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityBlueRaven(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.SP -= 0x20; ps.WriteU32((uint)(c.SP + 16), (uint)c.S0); //sw       $s0, 16($sp)
    c.S0 = c.A0; //move     $s0, $a0
    ps.WriteU32((uint)(c.SP + 24), (uint)c.RA); //sw       $ra, 24($sp)
    ps.WriteU32((uint)(c.SP + 20), (uint)c.S1); //sw       $s1, 20($sp)
    c.V0 = ps.ReadU32((uint)(c.S0 + 52)); //lw       $v0, 52($s0)
    c.V0 = (uint)c.V0 & (uint)(256); //andi     $v0, $v0, 256
    // With flag 256 clear, the bird always runs its normal step.
    if ((int)c.V0 == 0) { c.V0 = 3; goto L_800F52AC; } // beql     $v0, $zero, L_800F52AC
    c.V0 = 3; //addiu    $v0, $zero, 3
    c.V1 = ps.ReadU16((uint)(c.S0 + 44)); //lh       $v1, 44($s0)
    // Step 3 is exempt from the flag-256 branch, so a bird in the middle of its descent keeps
    // running its step instead of taking the death path.
    if ((int)c.V1 == (int)c.V0) { goto L_800F52AC; } // beq      $v1, $v0, L_800F52AC
    c.V0 = ((int)c.V1 < (int)6) ? 1u : 0u; //slti     $v0, $v1, 6
    c.A0 = 1750; //addiu    $a0, $zero, 1750
        c.RA = 0x801D43FC;
        PlaySfxPositional_dai(c, m); //jal      SFX_PlayPositional
    c.A0 = (uint)(0x80080000 - 10152); //lui      $a0, 0x8008
    c.A1 = (uint)c.A0 + 6016; //addiu    $a1, $a0, 6016
        c.RA = 0x801D440C;
        AllocEntity_dai(c, m); //jal      AllocEntity
    c.S1 = c.V0; //move     $s1, $v0
    // When no entity can be allocated, the spawn is skipped but the call to 0x801C93A0 still runs.
    if ((int)c.S1 == 0) { c.A0 = 2; goto L_800F52A0; } // beql     $s1, $zero, L_800F52A0
    c.A0 = 2; //addiu    $a0, $zero, 2
    c.A1 = c.S0; //move     $a1, $s0
    c.A2 = c.S1; //move     $a2, $s1
        c.RA = 0x801D4424;
        CreateEntityFromEntity_dai(c, m); //jal      CreateEntityFromEntity
    ps.WriteU16((uint)(c.S1 + 48), 0 /* 0x0 */);
L_800F52A0:
    c.A0 = c.S0; //move     $a0, $s0
        c.RA = 0x801D4430;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C93A0); //jalr     $ra, $at
        goto L_800F58E0;
L_800F52AC:
    c.V1 = ps.ReadU16((uint)(c.S0 + 44)); //lh       $v1, 44($s0)
    c.V0 = ((int)c.V1 < (int)6) ? 1u : 0u; //slti     $v0, $v1, 6
    if ((int)c.V0 == 0) { c.V0 = (uint)((int)c.V1 << 2); goto L_800F54A4; } // beql     $v0, $zero, L_800F54A4
    c.V0 = (uint)((int)c.V1 << 2); //sll      $v0, $v1, 2
    c.At = 0x801C0000; //lui      $at, 0x801C
    c.At += c.V0; //addu     $at, $at, $v0
    c.V0 = ps.ReadU32((uint)(c.At + 440)); //lw       $v0, 440($at)
        uint jumpTarget = c.V0;
        if (jumpTarget == 0x801D4464) { goto L_800F531C; }
        if (jumpTarget == 0x801D449C) { goto L_800F535C; }
        if (jumpTarget == 0x801D4500) { goto L_800F5380; }
        if (jumpTarget == 0x801D4548) { goto L_800F53C8; }
        if (jumpTarget == 0x801D4588) { goto L_800F53F8; }
        if (jumpTarget == 0x801D45E8) { goto L_800F5448; }
        // Any other table target is called indirectly, and the method then returns without the
        // hitbox update.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); //jalr     $ra, $v0
            
            return;
L_800F531C:
    c.A0 = 0x80180000; //lui      $a0, 0x8018
    c.A0 = (uint)c.A0 + 2660; //addiu    $a0, $a0, 2660
        c.RA = 0x801D4474;
        InitializeEntity_dai(c, m); //jal      InitializeEntity
    c.V0 = 11; //ori      $v0, $zero, 11
    ps.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
    c.V1 = 0x80070000; //lui      $v1, 0x8007
    c.V1 = ps.ReadU32((uint)(c.V1 + 12432)); //lw       $v1, 12432($v1)
    c.A0 = ps.ReadU32((uint)(c.S0 + 4)); //lw       $a0, 4($s0)
    c.V0 = 176; //ori      $v0, $zero, 176
    ps.WriteU16((uint)(c.S0 + 36), (ushort)c.V0);
    c.V1 = (uint)c.V1 + c.A0;
    ps.WriteU32((uint)(c.S0 + 132), c.V1);
        goto L_800F54A4;
L_800F535C:
    c.A0 = 0x80180000; //lui      $a0, 0x8018
    c.A0 = (uint)c.A0 + 8072; //addiu    $a0, $a0, 8072
    c.A1 = c.S0; //move     $a1, $s0
        c.RA = 0x801D44AC;
        AnimateEntity_dai(c, m); //jal      AnimateEntity
    if ((int)c.V0 != 0) { goto L_800F5388; } // bnez     $v0, L_800F5388
        c.RA = 0x801D44BC;
        GetSideToPlayer_dai(c, m); //jal      func_800EA5E4
    c.V0 = (uint)c.V0 & (uint)(1); //andi     $v0, $v0, 1
    c.V0 = (uint)c.V0 ^ (uint)(1); //xori     $v0, $v0, 1
    // +20 holds the inverse of the low bit from GetSideToPlayer_dai, and later steps take their
    // velocity signs from it.
    ps.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
L_800F5388:
        c.RA = 0x801D44D0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C96A0); //jalr     $ra, $at
    c.V0 = ((int)c.V0 < (int)96) ? 1u : 0u; //slti     $v0, $v0, 96
    // Step 2 begins only when the returned value is below 96 and the vertical distance is below
    // 48.
    if ((int)c.V0 == 0) { goto L_800F54A4; } // beql     $v0, $zero, L_800F54A4
        c.RA = 0x801D44E4;
        GetDistanceToPlayerY_dai(c, m); //jal      func_800EA620
    c.V0 = ((int)c.V0 < (int)48) ? 1u : 0u; //slti     $v0, $v0, 48
    if ((int)c.V0 == 0) { goto L_800F54A4; } // beql     $v0, $zero, L_800F54A4
    c.A0 = 2; //addiu    $a0, $zero, 2
        c.RA = 0x801D44F8;
        SetStep_dai(c, m); //jal      func_800EA538
        goto L_800F54A4;
L_800F5380:
    c.V1 = 0x80070000; //lui      $v1, 0x8007
    c.V1 = (uint)(short)ps.ReadU16((uint)(c.V1 + 13278)); //lh       $v1, 13278($v1)
    c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 6)); //lh       $v0, 6($s0)
    // The vertical direction depends only on whether +6 is below the halfword at 0x800733DE: below
    // gives +0x10000, otherwise -0x10000.
    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u; //slt      $v0, $v0, $v1
    c.V0 = ((int)c.V0 != 0) ? 0x10000u : 0xFFFF0000u; //lui      $v0, 1 / 65535
    ps.WriteU32((uint)(c.S0 + 12), (uint)c.V0);
    ps.WriteU32((uint)(c.S0 + 8), 0 /* 0x0 */);
        c.RA = 0x801D452C;
        GetSideToPlayer_dai(c, m); //jal      func_800EA5E4
    c.A0 = 3; //addiu    $a0, $zero, 3
    c.V0 = (uint)c.V0 & (uint)(1); //andi     $v0, $v0, 1
    c.V0 = (uint)c.V0 ^ (uint)(1); //xori     $v0, $v0, 1
    ps.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
        c.RA = 0x801D4540;
        SetStep_dai(c, m); //jal      func_800EA538
        goto L_800F54A4;
L_800F53C8:
    c.A0 = 0x80180000; //lui      $a0, 0x8018
    c.A0 = (uint)c.A0 + 8080; //addiu    $a0, $a0, 8080
    c.A1 = c.S0; //move     $a1, $s0
        c.RA = 0x801D4558;
        AnimateEntity_dai(c, m); //jal      AnimateEntity
        c.RA = 0x801D4560;
        MoveEntity_dai(c, m); //jal      MoveEntity
        c.RA = 0x801D4568;
        GetDistanceToPlayerY_dai(c, m); //jal      func_800EA620
    c.V0 = ((int)c.V0 < (int)8) ? 1u : 0u; //slti     $v0, $v0, 8
    // The descent ends within 8 units of the player vertically, which sets a 32-frame wait counter
    // at +128 and moves to step 4.
    if ((int)c.V0 == 0) { c.V0 = 32; goto L_800F54A4; } // beql     $v0, $zero, L_800F54A4
    c.V0 = 32; //addiu    $v0, $zero, 32
    ps.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
    c.A0 = 4; //addiu    $a0, $zero, 4
        c.RA = 0x801D4580;
        SetStep_dai(c, m); //jal      func_800EA538
        goto L_800F54A4;
L_800F53F8:
    c.A0 = 0x80180000; //lui      $a0, 0x8018
    c.A0 = (uint)c.A0 + 8092; //addiu    $a0, $a0, 8092
    c.A1 = c.S0; //move     $a1, $s0
        c.RA = 0x801D4598;
        AnimateEntity_dai(c, m); //jal      AnimateEntity
    c.V0 = ps.ReadU16((uint)(c.S0 + 128)); //lh       $v0, 128($s0)
    c.V0 = (uint)c.V0 - (uint)(1); //addiu    $v0, $v0, -1
    ps.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
    c.V0 = (uint)((int)c.V0 << 16); //sll      $v0, $v0, 16
    // The counter is tested on its low 16 bits after the decrement, so 32 gives a 32-frame pause.
    // A counter already at 0 wraps to 0xFFFF and waits 65535 more frames.
    if ((int)c.V0 != 0) { goto L_800F54A4; } // bne      $v0, $zero, L_800F54A4
    c.V0 = ps.ReadU16((uint)(c.S0 + 20)); //lh       $v0, 20($s0)
    // The horizontal launch speed is ±0x20000 by facing, twice the size of the vertical speed set
    // in step 2.
    c.V0 = ((int)c.V0 != 0) ? 0x20000u : 0xFFFE0000u; //lui      $v0, 2 / 65534
    ps.WriteU32((uint)(c.S0 + 8), (uint)c.V0);
    c.A0 = 1751; //addiu    $a0, $zero, 1751
        c.RA = 0x801D45D4;
        PlaySfxPositional_dai(c, m); //jal      SFX_PlayPositional
    c.V0 = ps.ReadU16((uint)(c.S0 + 44)); //lh       $v0, 44($s0)
    c.V0 = (uint)c.V0 + (uint)(1); //addiu    $v0, $v0, 1
    // The step moves from 4 to 5 directly here rather than through SetStep_dai.
    ps.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        goto L_800F54A4;
L_800F5448:
    c.A0 = 0x80180000; //lui      $a0, 0x8018
    c.A0 = (uint)c.A0 + 8092; //addiu    $a0, $a0, 8092
    c.A1 = c.S0; //move     $a1, $s0
        c.RA = 0x801D45F8;
        AnimateEntity_dai(c, m); //jal      AnimateEntity
        c.RA = 0x801D4600;
        MoveEntity_dai(c, m); //jal      MoveEntity
    c.V0 = ps.ReadU32((uint)(c.S0 + 12)); //lw       $v0, 12($s0)
    c.V1 = ps.ReadU16((uint)(c.S0 + 20)); //lh       $v1, 20($s0)
    // Y velocity drops by 0x800 each frame, so a starting 0x10000 reaches zero after 32 frames and
    // then changes sign, which bends the exit into a curve.
    c.V0 = (uint)c.V0 - (uint)(2048); //addiu    $v0, $v0, -2048
    if ((int)c.V1 == 0) { ps.WriteU32((uint)(c.S0 + 12), (uint)c.V0); goto L_800F5498; } // beql     $v1, $zero, L_800F5498
    ps.WriteU32((uint)(c.S0 + 12), (uint)c.V0);
    // X velocity grows by 0x1000 per frame in the facing direction, so 0x20000 becomes 0x40000
    // after 32 frames.
    c.V0 = ps.ReadU32((uint)(c.S0 + 8)); //lw       $v0, 8($s0)
    c.V0 = (uint)c.V0 + (uint)(4096); //addiu    $v0, $v0, 4096
        goto L_800F54A0;
L_800F5498:
    c.V0 = ps.ReadU32((uint)(c.S0 + 8)); //lw       $v0, 8($s0)
    c.V0 = (uint)c.V0 - (uint)(4096); //addiu    $v0, $v0, -4096
L_800F54A0:
    ps.WriteU32((uint)(c.S0 + 8), (uint)c.V0);
// Every handled step, and any step of 6 or more, ends here, so the hitbox follows +86 every frame.
// The death path skips this update.
L_800F54A4:
    c.V0 = (uint)(short)ps.ReadU16((uint)(c.S0 + 86)); //lh       $v0, 86($s0)
    c.V1 = 0x80180000; //lui      $v1, 0x8018
    c.V1 = (uint)c.V1 + 8104; //addiu    $v1, $v1, 8104
    // Each hitbox entry is 8 bytes: two halfwords go to +16 and +18, and the bytes at entry+4 and
    // entry+6 go to +70 and +71. The index 11 set at init reads from offset 88.
    c.V0 = (uint)((int)c.V0 << 3); //sll      $v0, $v0, 3
    c.V0 = (uint)c.V0 + (uint)c.V1; //addu     $v0, $v0, $v1
    c.V1 = ps.ReadU16((uint)(c.V0 + 0)); //lhu      $v1, 0($v0)
    c.V0 = (uint)c.V0 + (uint)(2); //addiu    $v0, $v0, 2
    ps.WriteU16((uint)(c.S0 + 16), (ushort)c.V1);
    c.V1 = ps.ReadU16((uint)(c.V0 + 0)); //lhu      $v1, 0($v0)
    c.V0 = (uint)c.V0 + (uint)(2); //addiu    $v0, $v0, 2
    ps.WriteU16((uint)(c.S0 + 18), (ushort)c.V1);
    c.V1 = ps.ReadU8((uint)(c.V0 + 0)); //lbu      $v1, 0($v0)
    ps.WriteU8((uint)(c.S0 + 70), (byte)c.V1);
    c.V0 = ps.ReadU8((uint)(c.V0 + 2)); //lb       $v0, 2($v0)
    ps.WriteU8((uint)(c.S0 + 71), (byte)c.V0);
L_800F58E0:
    c.RA = ps.ReadU32((uint)(c.SP + 24)); //lw       $ra, 24($sp)
    c.S1 = ps.ReadU32((uint)(c.SP + 20)); //lw       $s1, 20($sp)
    c.S0 = ps.ReadU32((uint)(c.SP + 16)); //lw       $s0, 16($sp)
    c.SP += 32; //addiu    $sp, $sp, 32
    }
}
