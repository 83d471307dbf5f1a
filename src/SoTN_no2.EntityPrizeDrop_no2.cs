using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_no2
{
    /// <summary>
    /// Per-frame update for one prize drop. The entity pointer arrives in A0 and stays in S0. The
    /// step at +0x2C selects the handler, and the item id is the low 15 bits of +0x30. Steps 8 and
    /// above run only the shared checks.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_no2(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x58;
        a.WriteU32(c.SP + 0x48, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x50, c.RA);
        a.WriteU32(c.SP + 0x4C, c.S1);
        c.V0 = a.ReadU16(c.S0 + 0x30); // lhu $v0, 0x30($s0)
        c.V1 = a.ReadU16(c.S0 + 0x2C); // lhu $v1, 0x2c($s0)
        // Bit 15 of +0x30 is masked off because steps 3 and the timer handler read it as a
        // separate hold flag. S1 gets the same id on both arms.
        if (c.V1 == 0)
        {
            c.S1 = c.V0 & 0x7FFF; // andi $s1, $v0, 0x7fff
        }
        else
        {
            c.S1 = c.V0 & 0x7FFF; // andi $s1, $v0, 0x7fff
            c.V0 = c.S1 << 2; // sll $v0, $s1, 2
            // Every step except 0 calls 0x801BBC5C with the word from the table at 0x801817F0 for
            // this id (id*4 bytes in) and the entity in A1. Example: id 5 reads 0x80181804.
            c.At = unchecked((uint)(0x80180000)); // lui $at, 0x8018
            c.At = c.At + c.V0; // addu $at, $at, $v0
            c.A0 = a.ReadU32(c.At + 0x17F0); // lw $a0, 0x17f0($at)
            c.A1 = c.S0; // or $a1, $s0, $zero
            c.RA = 0x801BD58C; // jal 0x801bbc5c
            Dispatcher.Call(c, m, 0x801BBC5C);
        }
        // Subtracting 2 and testing unsigned below 3 accepts only steps 2, 3 and 4, because steps
        // 0 and 1 wrap to huge values. In those steps a nonzero byte at +0x48 forces step 5, the
        // collect handler.
        c.V0 = a.ReadU16(c.S0 + 0x2C); // lhu $v0, 0x2c($s0)
        c.V0 = c.V0 - 2; // addiu $v0, $v0, -0x2
        c.V0 = c.V0 < 3 ? 1u : 0; // sltiu $v0, $v0, 0x3
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU8(c.S0 + 0x48); // lbu $v0, 0x48($s0)
            // Both arms load 5, so V0 holds 5 afterwards whichever way the test goes. Only the
            // second arm stores it as the step.
            if (c.V0 == 0)
            {
                c.V0 = 5; // addiu $v0, $zero, 0x5
            }
            else
            {
                c.V0 = 5; // addiu $v0, $zero, 0x5
                a.WriteU16(c.S0 + 0x2C,  (ushort)(c.V0)); // sh $v0, 0x2c($s0)
            }
        }
        // +0x16 is cleared every frame. It is set to 0x815F only when byte +0x6D is 24 or more,
        // bit 1 of the word at 0x8003C8C4 is clear, and the params are not exactly 1.
        c.V0 = a.ReadU8(c.S0 + 0x6D); // lbu $v0, 0x6d($s0)
        c.V0 = c.V0 < 24 ? 1u : 0; // sltiu $v0, $v0, 0x18
        if (c.V0 != 0u)
        {
            a.WriteU16(c.S0 + 0x16,  (ushort)(0)); // sh $zero, 0x16($s0)
        }
        else
        {
            a.WriteU16(c.S0 + 0x16,  (ushort)(0)); // sh $zero, 0x16($s0)
            c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
            c.V0 = a.ReadU32(c.V0 - 0x373C); // lw $v0, -0x373c($v0)
            c.V0 = c.V0 & 2; // andi $v0, $v0, 0x2
            if (c.V0 != 0u)
            {
                c.V0 = 1; // addiu $v0, $zero, 0x1
            }
            else
            {
                c.V0 = 1; // addiu $v0, $zero, 0x1
                c.V1 = a.ReadU16(c.S0 + 0x30); // lhu $v1, 0x30($s0)
                if (c.V1 == c.V0)
                {
                    c.V0 = 33119; // addiu $v0, $zero, 0x815f
                }
                else
                {
                    c.V0 = 33119; // addiu $v0, $zero, 0x815f
                    a.WriteU16(c.S0 + 0x16,  (ushort)(c.V0)); // sh $v0, 0x16($s0)
                }
            }
        }
        // Steps 0 to 7 index the word table at 0x801B2F44 at step*4. Higher steps skip straight to
        // the epilogue.
        c.V1 = a.ReadU16(c.S0 + 0x2C); // lhu $v1, 0x2c($s0)
        c.V0 = c.V1 < 8 ? 1u : 0; // sltiu $v0, $v1, 0x8
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2; // sll $v0, $v1, 2
        }
        else
        {
            c.V0 = c.V1 << 2; // sll $v0, $v1, 2
            c.At = unchecked((uint)(0x801B0000)); // lui $at, 0x801b
            c.At = c.At + c.V0; // addu $at, $at, $v0
            c.V0 = a.ReadU32(c.At + 0x2F44); // lw $v0, 0x2f44($at)
            uint b0 = c.V0;
            if (b0 <= 0x801BD92C)
            {
                if (b0 <= 0x801BD760)
                {
                    if (b0 == 0x801BD624) { goto label_801BD624; }
                    if (b0 == 0x801BD6B8) { goto label_801BD6B8; }
                    if (b0 == 0x801BD760) { goto label_801BD760; }
                }
                else
                {
                    if (b0 == 0x801BD894) { goto label_801BD894; }
                    if (b0 == 0x801BD8F4) { goto label_801BD8F4; }
                    if (b0 == 0x801BD92C) { goto label_801BD92C; }
                }
            }
            else if (b0 <= 0x801BE038)
            {
                if (b0 == 0x801BD9D4) { goto label_801BD9D4; }
                if (b0 == 0x801BDFE0) { goto label_801BDFE0; }
                if (b0 == 0x801BE038) { goto label_801BE038; }
            }
            else if (b0 <= 0x801BE344)
            {
                if (b0 == 0x801BE260) { goto label_801BE260; }
                if (b0 == 0x801BE344) { goto label_801BE344; }
            }
            else
            {
                if (b0 == 0x801BE3B0) { goto label_801BE3B0; }
                if (b0 == 0x801BE420) { goto label_801BE420; }
            }
            // A table entry that matches none of the listed addresses is run through the
            // dispatcher, and this function then returns at once without reaching the epilogue
            // below.
            Dispatcher.Call(c, m, c.V0);
            return;
            label_801BD624:;
            c.A0 = unchecked((uint)(0x80180000)); // lui $a0, 0x8018
            c.A0 = c.A0 + 0x82C; // addiu $a0, $a0, 0x82c
            c.RA = 0x801BD634;
            InitializeEntity_no2(c, m);
            c.V0 = unchecked((uint)(0x80090000)); // lui $v0, 0x8009
            c.V0 = a.ReadU16(c.V0 + 0x7408); // lhu $v0, 0x7408($v0)
            a.WriteU8(c.S0 + 0x18,  (byte)(0)); // sb $zero, 0x18($s0)
            c.V0 = c.V0 - 20; // addiu $v0, $v0, -0x14
            a.WriteU16(c.S0 + 0x24,  (ushort)(c.V0)); // sh $v0, 0x24($s0)
            // Ids 24 and above are rewritten to 0 in both the params and S1, so the drop continues
            // as item 0.
            c.V0 = c.S1 < 24 ? 1u : 0; // sltiu $v0, $s1, 0x18
            if (c.V0 != 0u)
            {
                c.V0 = c.S1 - 14; // addiu $v0, $s1, -0xe
            }
            else
            {
                c.V0 = c.S1 - 14; // addiu $v0, $s1, -0xe
                a.WriteU16(c.S0 + 0x30,  (ushort)(0)); // sh $zero, 0x30($s0)
                c.S1 = 0; // or $s1, $zero, $zero
                c.V0 = c.S1 - 14; // addiu $v0, $s1, -0xe
            }
            // For ids 14 to 22 (id minus 14 is unsigned below 9), the id is compared with the u16
            // at 0x8018178C, indexed by the word at 0x80097BFC. S1 ends as 1 on both arms. Only on
            // a match are the params rewritten to 1 and A0 changed to 1; otherwise A0 keeps the
            // original id for the test below.
            c.V0 = c.V0 < 9 ? 1u : 0; // sltiu $v0, $v0, 0x9
            if (c.V0 == 0u)
            {
                c.A0 = c.S1 & 0xFFFF; // andi $a0, $s1, 0xffff
            }
            else
            {
                c.A0 = c.S1 & 0xFFFF; // andi $a0, $s1, 0xffff
                c.V0 = unchecked((uint)(0x80090000)); // lui $v0, 0x8009
                c.V0 = a.ReadU32(c.V0 + 0x7BFC); // lw $v0, 0x7bfc($v0)
                c.V0 = c.V0 << 1; // sll $v0, $v0, 1
                c.At = unchecked((uint)(0x80180000)); // lui $at, 0x8018
                c.At = c.At + c.V0; // addu $at, $at, $v0
                c.V0 = a.ReadU16(c.At + 0x178C); // lhu $v0, 0x178c($at)
                if (c.S1 != c.V0)
                {
                    c.S1 = 1; // addiu $s1, $zero, 0x1
                }
                else
                {
                    c.S1 = 1; // addiu $s1, $zero, 0x1
                    a.WriteU16(c.S0 + 0x30,  (ushort)(c.S1)); // sh $s1, 0x30($s0)
                    c.A0 = c.S1 & 0xFFFF; // andi $a0, $s1, 0xffff
                }
            }
            // Items 0 and 2 (after the rewrite above) get byte +0x46 set to 4; all other ids leave
            // it.
            if (c.A0 == 0u)
            {
                c.V0 = 2; // addiu $v0, $zero, 0x2
            }
            else
            {
                c.V0 = 2; // addiu $v0, $zero, 0x2
                if (c.A0 != c.V0)
                {
                    goto label_801BDDA8;
                }
            }
            c.V0 = 4; // addiu $v0, $zero, 0x4
            a.WriteU8(c.S0 + 0x46,  (byte)(c.V0)); // sb $v0, 0x46($s0)
            goto label_801BDDA8;
            label_801BD6B8:;
            // Step 1 probes collision at the spawn point through the function at 0x8003C7BC. A2
            // points at a stack block whose first word holds hit flags and whose halfword at
            // SP+0x28 later serves as a Y correction.
            c.A2 = c.SP + 0x10; // addiu $a2, $sp, 0x10
            c.A0 = (uint)(int)(short)a.ReadU16(c.S0 + 0x2); // lh $a0, 0x2($s0)
            c.A1 = (uint)(int)(short)a.ReadU16(c.S0 + 0x6); // lh $a1, 0x6($s0)
            c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
            c.V0 = a.ReadU32(c.V0 - 0x3844); // lw $v0, -0x3844($v0)
            c.A3 = 0; // or $a3, $zero, $zero
            c.RA = 0x801BD6D8; // jalr $v0
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10); // lw $v0, 0x10($sp)
            // Any of the low three flag bits destroys the drop, but the marking and item-0 writes
            // below still run in the same frame.
            c.V0 = c.V0 & 7; // andi $v0, $v0, 0x7
            if (c.V0 != 0u)
            {
                c.A0 = c.S0; // or $a0, $s0, $zero
                c.RA = 0x801BD6F4;
                DestroyEntity_no2(c, m);
            }
            else
            {
                c.V0 = a.ReadU16(c.S0 + 0x2C); // lhu $v0, 0x2c($s0)
                c.V1 = (uint)(int)(short)a.ReadU16(c.S0 + 0x94); // lh $v1, 0x94($s0)
                c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                c.A2 = c.V1; // or $a2, $v1, $zero
                // A nonzero +0x94 sets bit n-1 in the byte array at 0x8003BF9C: byte (n-1)>>3, bit
                // (n-1)&7. Shifting left 16 then arithmetic right 19 does the >>3 on the 16-bit
                // signed value. Example: n=10 gives n-1=9, so byte 1, mask 0x02.
                if (c.V1 == 0u)
                {
                    a.WriteU16(c.S0 + 0x2C,  (ushort)(c.V0)); // sh $v0, 0x2c($s0)
                }
                else
                {
                    a.WriteU16(c.S0 + 0x2C,  (ushort)(c.V0)); // sh $v0, 0x2c($s0)
                    c.A0 = c.A2 - 1; // addiu $a0, $a2, -0x1
                    c.A1 = c.A0 << 16; // sll $a1, $a0, 16
                    c.A1 = (uint)((int)c.A1 >> 19); // sra $a1, $a1, 19
                    c.A0 = c.A0 & 7; // andi $a0, $a0, 0x7
                    c.V0 = 1; // addiu $v0, $zero, 0x1
                    c.At = unchecked((uint)(0x80040000)); // lui $at, 0x8004
                    c.At = c.At + c.A1; // addu $at, $at, $a1
                    c.V1 = a.ReadU8(c.At - 0x4064); // lbu $v1, -0x4064($at)
                    c.V0 = c.V0 << ((int)(c.A0 & 31)); // sllv $v0, $v0, $a0
                    c.V1 = c.V1 | c.V0; // or $v1, $v1, $v0
                    c.At = unchecked((uint)(0x80040000)); // lui $at, 0x8004
                    c.At = c.At + c.A1; // addu $at, $at, $a1
                    a.WriteU8(c.At - 0x4064,  (byte)(c.V1)); // sb $v1, -0x4064($at)
                }
            }
            // Only item 0 gets the starting values at +0x84 and +0x88.
            if (c.S1 != 0u)
            {
                c.V0 = 0xFFFF0000; // lui $v0, 0xffff
                goto label_801BDDA8;
            }
            c.V0 = 0xFFFF0000; // lui $v0, 0xffff
            a.WriteU32(c.S0 + 0x84,  (c.V0)); // sw $v0, 0x84($s0)
            c.V0 = 0x800; // addiu $v0, $zero, 0x800
            a.WriteU16(c.S0 + 0x88,  (ushort)(c.V0)); // sh $v0, 0x88($s0)
            goto label_801BDDA8;
            label_801BD760:;
            // In step 2, while +0xC is negative (moving up), the probe runs 7 units above the
            // centre. A hit on bit 0 or 2 zeroes the upward speed.
            c.V0 = a.ReadU32(c.S0 + 0xC); // lw $v0, 0xc($s0)
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 0x10; // addiu $a2, $sp, 0x10
            }
            else
            {
                c.A2 = c.SP + 0x10; // addiu $a2, $sp, 0x10
                c.A3 = 0; // or $a3, $zero, $zero
                c.A0 = (uint)(int)(short)a.ReadU16(c.S0 + 0x2); // lh $a0, 0x2($s0)
                c.A1 = (uint)(int)(short)a.ReadU16(c.S0 + 0x6); // lh $a1, 0x6($s0)
                c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
                c.V0 = a.ReadU32(c.V0 - 0x3844); // lw $v0, -0x3844($v0)
                c.A1 = c.A1 - 7; // addiu $a1, $a1, -0x7
                c.RA = 0x801BD790; // jalr $v0
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x10); // lw $v0, 0x10($sp)
                c.V0 = c.V0 & 5; // andi $v0, $v0, 0x5
                if (c.V0 != 0u)
                {
                    a.WriteU32(c.S0 + 0xC,  (0)); // sw $zero, 0xc($s0)
                }
            }
            c.RA = 0x801BD7B0;
            MoveEntity_no2(c, m);
            // This probe runs 7 units below after moving, and both item branches below read its
            // result block.
            c.A2 = c.SP + 0x10; // addiu $a2, $sp, 0x10
            c.A3 = 0; // or $a3, $zero, $zero
            c.A0 = (uint)(int)(short)a.ReadU16(c.S0 + 0x2); // lh $a0, 0x2($s0)
            c.A1 = (uint)(int)(short)a.ReadU16(c.S0 + 0x6); // lh $a1, 0x6($s0)
            c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
            c.V0 = a.ReadU32(c.V0 - 0x3844); // lw $v0, -0x3844($v0)
            c.A1 = c.A1 + 7; // addiu $a1, $a1, 0x7
            c.RA = 0x801BD7D4; // jalr $v0
            Dispatcher.Call(c, m, c.V0);
            if (c.S1 != 0u)
            {
                c.V0 = a.ReadU32(c.SP + 0x10); // lw $v0, 0x10($sp)
                c.V0 = c.V0 & 5; // andi $v0, $v0, 0x5
                if (c.V0 != 0u)
                {
                    // Landing needs a floor hit and a positive +0xC. On landing the speeds are
                    // cleared, the timer at +0x80 becomes 240, Y is shifted by the probe's
                    // correction, and the step advances.
                    c.V0 = a.ReadU32(c.S0 + 0xC); // lw $v0, 0xc($s0)
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = 240; // addiu $v0, $zero, 0xf0
                    }
                    else
                    {
                        c.V0 = 240; // addiu $v0, $zero, 0xf0
                        a.WriteU32(c.S0 + 0x8,  (0)); // sw $zero, 0x8($s0)
                        a.WriteU32(c.S0 + 0xC,  (0)); // sw $zero, 0xc($s0)
                        c.A0 = a.ReadU16(c.SP + 0x28); // lhu $a0, 0x28($sp)
                        c.V1 = a.ReadU16(c.S0 + 0x2C); // lhu $v1, 0x2c($s0)
                        a.WriteU8(c.S0 + 0x80, (byte)(c.V0)); // sb $v0, 0x80($s0)
                        c.V0 = a.ReadU16(c.S0 + 0x6); // lhu $v0, 0x6($s0)
                        c.V1 = c.V1 + 1; // addiu $v1, $v1, 0x1
                        c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
                        a.WriteU16(c.S0 + 0x6,  (ushort)(c.V0)); // sh $v0, 0x6($s0)
                        a.WriteU16(c.S0 + 0x2C,  (ushort)(c.V1)); // sh $v1, 0x2c($s0)
                        goto label_801BD834;
                    }
                }
                c.RA = 0x801BD834;
                FallEntity_no2(c, m);
                label_801BD834:;
                c.A0 = unchecked((uint)(0x80180000)); // lui $a0, 0x8018
                c.A0 = c.A0 + 0x1850; // addiu $a0, $a0, 0x1850
                c.A1 = 2; // addiu $a1, $zero, 0x2
                c.RA = 0x801BD844;
                CheckFieldCollision_no2(c, m);
                goto label_801BDDA8;
            }
            // Item 0 lands on any floor hit, whatever its speed, and starts a 96-frame timer.
            // Otherwise PrizeDropFall moves it.
            c.V0 = a.ReadU32(c.SP + 0x10); // lw $v0, 0x10($sp)
            c.V0 = c.V0 & 5; // andi $v0, $v0, 0x5
            if (c.V0 == 0u)
            {
                c.V0 = 96; // addiu $v0, $zero, 0x60
            }
            else
            {
                c.V0 = 96; // addiu $v0, $zero, 0x60
                c.A0 = a.ReadU16(c.SP + 0x28); // lhu $a0, 0x28($sp)
                c.V1 = a.ReadU16(c.S0 + 0x2C); // lhu $v1, 0x2c($s0)
                a.WriteU8(c.S0 + 0x80, (byte)(c.V0)); // sb $v0, 0x80($s0)
                c.V0 = a.ReadU16(c.S0 + 0x6); // lhu $v0, 0x6($s0)
                c.V1 = c.V1 + 1; // addiu $v1, $v1, 0x1
                c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
                a.WriteU16(c.S0 + 0x6,  (ushort)(c.V0)); // sh $v0, 0x6($s0)
                a.WriteU16(c.S0 + 0x2C,  (ushort)(c.V1)); // sh $v1, 0x2c($s0)
                goto label_801BDDA8;
            }
            c.RA = 0x801BD88C;
            PrizeDropFall_no2(c, m);
            goto label_801BDDA8;
            label_801BD894:;
            c.S1 = c.S1 & 0xFFFF; // andi $s1, $s1, 0xffff
            c.A0 = c.S1; // or $a0, $s1, $zero
            c.RA = 0x801BD8A0;
            PrizeDropFall2_no2(c, m);
            // In step 3, bit 15 of the params freezes the +0x80 timer and holds the drop here.
            // When the byte reaches 0 it is reloaded for step 4: 64 frames for item 0, 80 for all
            // others.
            c.V0 = a.ReadU16(c.S0 + 0x30); // lhu $v0, 0x30($s0)
            c.V0 = c.V0 & 0x8000; // andi $v0, $v0, 0x8000
            if (c.V0 != 0u)
            {
                goto label_801BDDA8;
            }
            c.V0 = a.ReadU8(c.S0 + 0x80); // lbu $v0, 0x80($s0)
            c.V0 = c.V0 - 1; // addiu $v0, $v0, -0x1
            a.WriteU8(c.S0 + 0x80,  (byte)(c.V0)); // sb $v0, 0x80($s0)
            c.V0 = c.V0 & 0xFF; // andi $v0, $v0, 0xff
            if (c.V0 != 0u)
            {
                goto label_801BDDA8;
            }
            if (c.S1 != 0u)
            {
                c.V0 = 80; // addiu $v0, $zero, 0x50
            }
            else
            {
                c.V0 = 80; // addiu $v0, $zero, 0x50
                c.V0 = 64; // addiu $v0, $zero, 0x40
            }
            a.WriteU8(c.S0 + 0x80,  (byte)(c.V0)); // sb $v0, 0x80($s0)
            c.V0 = a.ReadU16(c.S0 + 0x2C); // lhu $v0, 0x2c($s0)
            c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
            a.WriteU16(c.S0 + 0x2C,  (ushort)(c.V0)); // sh $v0, 0x2c($s0)
            goto label_801BDDA8;
            label_801BD8F4:;
            c.A0 = c.S1; // or $a0, $s1, $zero
            c.RA = 0x801BD8FC;
            PrizeDropFall2_no2(c, m);
            c.V0 = a.ReadU8(c.S0 + 0x80); // lbu $v0, 0x80($s0)
            // Adding 255 to the byte is a decrement modulo 256. Reaching 0 destroys the drop.
            // Otherwise +0x56 is cleared whenever bit 1 of the new count is set, which is two
            // frames in every four (counts 7, 6, 3, 2, ...).
            c.V1 = c.V0 + 255; // addiu $v1, $v0, 0xff
            c.V0 = c.V1; // or $v0, $v1, $zero
            a.WriteU8(c.S0 + 0x80,  (byte)(c.V0)); // sb $v0, 0x80($s0)
            c.V0 = c.V0 & 0xFF; // andi $v0, $v0, 0xff
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 2; // andi $v0, $v1, 0x2
                goto label_801BD9C4;
            }
            c.V0 = c.V1 & 2; // andi $v0, $v1, 0x2
            if (c.V0 == 0u)
            {
                goto label_801BDDA8;
            }
            a.WriteU16(c.S0 + 0x56,  (ushort)(0)); // sh $zero, 0x56($s0)
            goto label_801BDDA8;
            label_801BD92C:;
            // Step 5 routes by id: 0..1 to 0x801BD1BC, 2..11 CollectGold, 12 to 0x801BD430, 13 to
            // 0x801BD524, 14..22 CollectSubweapon, 23 CollectLifeVessel. Any other id is destroyed
            // with no award.
            c.A0 = c.S1 & 0xFFFF; // andi $a0, $s1, 0xffff
            c.V0 = c.A0 < 2 ? 1u : 0; // sltiu $v0, $a0, 0x2
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 < 12 ? 1u : 0; // sltiu $v0, $a0, 0xc
            }
            else
            {
                c.V0 = c.A0 < 12 ? 1u : 0; // sltiu $v0, $a0, 0xc
                c.RA = 0x801BD944; // jal 0x801bd1bc
                Dispatcher.Call(c, m, 0x801BD1BC);
                goto label_801BDDA8;
            }
            if (c.V0 == 0u)
            {
                c.V0 = 12; // addiu $v0, $zero, 0xc
            }
            else
            {
                c.V0 = 12; // addiu $v0, $zero, 0xc
                c.RA = 0x801BD95C;
                CollectGold_no2(c, m);
                goto label_801BDDA8;
            }
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 < 14 ? 1u : 0; // sltiu $v0, $a0, 0xe
            }
            else
            {
                c.V0 = c.A0 < 14 ? 1u : 0; // sltiu $v0, $a0, 0xe
                c.RA = 0x801BD974; // jal 0x801bd430
                Dispatcher.Call(c, m, 0x801BD430);
                goto label_801BDDA8;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 < 23 ? 1u : 0; // sltiu $v0, $a0, 0x17
            }
            else
            {
                c.V0 = c.A0 < 23 ? 1u : 0; // sltiu $v0, $a0, 0x17
                c.RA = 0x801BD98C; // jal 0x801bd524
                Dispatcher.Call(c, m, 0x801BD524);
                goto label_801BDDA8;
            }
            if (c.V0 == 0u)
            {
                c.V0 = 23; // addiu $v0, $zero, 0x17
            }
            else
            {
                c.V0 = 23; // addiu $v0, $zero, 0x17
                c.RA = 0x801BD9A4;
                CollectSubweapon_no2(c, m);
                goto label_801BDDA8;
            }
            if (c.A0 == c.V0)
            {
                c.RA = 0x801BD9BC;
                CollectLifeVessel_no2(c, m);
                goto label_801BDDA8;
            }
            label_801BD9C4:;
            c.A0 = c.S0; // or $a0, $s0, $zero
            c.RA = 0x801BD9CC;
            DestroyEntity_no2(c, m);
            goto label_801BDDA8;
            label_801BD9D4:;
            // Step 6 branches on substep +0x2E. Substep 0 sets up a record, 1 falls and lands, and
            // 2 plays the growing then shrinking effect. Negative values and values above 2 do
            // nothing.
            c.V1 = a.ReadU16(c.S0 + 0x2E); // lhu $v1, 0x2e($s0)
            c.V0 = 1; // addiu $v0, $zero, 0x1
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0; // slti $v0, $v1, 0x2
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0; // slti $v0, $v1, 0x2
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = c.S1 - 14; // addiu $v0, $s1, -0xe
                        goto label_801BDA1C;
                    }
                    c.V0 = c.S1 - 14; // addiu $v0, $s1, -0xe
                    goto label_801BDDA8;
                }
                c.V0 = 2; // addiu $v0, $zero, 0x2
                if (c.V1 != c.V0)
                {
                    goto label_801BDDA8;
                }
                goto label_801BDC60;
                label_801BDA1C:;
                c.V0 = c.V0 < 9 ? 1u : 0; // sltiu $v0, $v0, 0x9
                if (c.V0 == 0u)
                {
                    a.WriteU16(c.S0 + 0x56,  (ushort)(0)); // sh $zero, 0x56($s0)
                }
                else
                {
                    a.WriteU16(c.S0 + 0x56,  (ushort)(0)); // sh $zero, 0x56($s0)
                    c.V0 = unchecked((uint)(0x80090000)); // lui $v0, 0x8009
                    c.V0 = a.ReadU32(c.V0 + 0x7BFC); // lw $v0, 0x7bfc($v0)
                    c.V0 = c.V0 << 1; // sll $v0, $v0, 1
                    c.At = unchecked((uint)(0x80180000)); // lui $at, 0x8018
                    c.At = c.At + c.V0; // addu $at, $at, $v0
                    c.V0 = a.ReadU16(c.At + 0x178C); // lhu $v0, 0x178c($at)
                    if (c.S1 != c.V0)
                    {
                        c.A0 = 4; // addiu $a0, $zero, 0x4
                        goto label_801BDA54;
                    }
                    c.A0 = 4; // addiu $a0, $zero, 0x4
                    c.S1 = 1; // addiu $s1, $zero, 0x1
                    a.WriteU16(c.S0 + 0x30,  (ushort)(c.S1)); // sh $s1, 0x30($s0)
                }
                c.A0 = 4; // addiu $a0, $zero, 0x4
                label_801BDA54:;
                // Requests a record from the function at 0x8003C7B8 with arguments 4 and 1. A
                // result of -1 leaves the substep at 0, so the request repeats next frame.
                c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
                c.V0 = a.ReadU32(c.V0 - 0x3848); // lw $v0, -0x3848($v0)
                c.A1 = 1; // addiu $a1, $zero, 0x1
                c.RA = 0x801BDA64; // jalr $v0
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16; // sll $v0, $v0, 16
                c.A0 = (uint)((int)c.V0 >> 16); // sra $a0, $v0, 16
                c.V0 = 0xFFFFFFFF; // addiu $v0, $zero, -0x1
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1; // sll $v0, $a0, 1
                    goto label_801BDDA8;
                }
                // Record address = 0x80086FEC + index*52, built as ((i*3)*4 + i)*4. Example: index
                // 3 is 156 bytes in, at 0x80087088. The index is kept at +0x64, and bit 23 of
                // +0x34 stays set while the record is held.
                c.V0 = c.A0 << 1; // sll $v0, $a0, 1
                c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
                c.V0 = c.V0 << 2; // sll $v0, $v0, 2
                c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
                c.V0 = c.V0 << 2; // sll $v0, $v0, 2
                c.V1 = unchecked((uint)(0x80080000)); // lui $v1, 0x8008
                c.V1 = c.V1 + 0x6FEC; // addiu $v1, $v1, 0x6fec
                c.A1 = c.V0 + c.V1; // addu $a1, $v0, $v1
                c.V0 = a.ReadU32(c.S0 + 0x34); // lw $v0, 0x34($s0)
                c.V1 = 8388608; // lui $v1, 0x80
                a.WriteU32(c.S0 + 0x64,  (c.A0)); // sw $a0, 0x64($s0)
                c.V0 = c.V0 | c.V1; // or $v0, $v0, $v1
                a.WriteU32(c.S0 + 0x34,  (c.V0)); // sw $v0, 0x34($s0)
                c.V0 = 26; // addiu $v0, $zero, 0x1a
                a.WriteU16(c.A1 + 0x1A,  (ushort)(c.V0)); // sh $v0, 0x1a($a1)
                c.V0 = 368; // addiu $v0, $zero, 0x170
                a.WriteU16(c.A1 + 0xE,  (ushort)(c.V0)); // sh $v0, 0xe($a1)
                c.V0 = 32; // addiu $v0, $zero, 0x20
                a.WriteU8(c.A1 + 0x31,  (byte)(c.V0)); // sb $v0, 0x31($a1)
                a.WriteU8(c.A1 + 0x25,  (byte)(c.V0)); // sb $v0, 0x25($a1)
                a.WriteU8(c.A1 + 0x30,  (byte)(c.V0)); // sb $v0, 0x30($a1)
                a.WriteU8(c.A1 + 0x18,  (byte)(c.V0)); // sb $v0, 0x18($a1)
                c.V0 = 128; // addiu $v0, $zero, 0x80
                a.WriteU8(c.A1 + 0x2A,  (byte)(c.V0)); // sb $v0, 0x2a($a1)
                a.WriteU8(c.A1 + 0x1E,  (byte)(c.V0)); // sb $v0, 0x1e($a1)
                a.WriteU8(c.A1 + 0x12,  (byte)(c.V0)); // sb $v0, 0x12($a1)
                a.WriteU8(c.A1 + 0x6,  (byte)(c.V0)); // sb $v0, 0x6($a1)
                a.WriteU8(c.A1 + 0x29,  (byte)(c.V0)); // sb $v0, 0x29($a1)
                a.WriteU8(c.A1 + 0x1D,  (byte)(c.V0)); // sb $v0, 0x1d($a1)
                a.WriteU8(c.A1 + 0x11,  (byte)(c.V0)); // sb $v0, 0x11($a1)
                a.WriteU8(c.A1 + 0x5,  (byte)(c.V0)); // sb $v0, 0x5($a1)
                a.WriteU8(c.A1 + 0x28,  (byte)(c.V0)); // sb $v0, 0x28($a1)
                a.WriteU8(c.A1 + 0x1C,  (byte)(c.V0)); // sb $v0, 0x1c($a1)
                a.WriteU8(c.A1 + 0x10,  (byte)(c.V0)); // sb $v0, 0x10($a1)
                a.WriteU8(c.A1 + 0x4,  (byte)(c.V0)); // sb $v0, 0x4($a1)
                c.V0 = 8; // addiu $v0, $zero, 0x8
                a.WriteU8(c.A1 + 0x19,  (byte)(0)); // sb $zero, 0x19($a1)
                a.WriteU8(c.A1 + 0xD,  (byte)(0)); // sb $zero, 0xd($a1)
                a.WriteU8(c.A1 + 0x24,  (byte)(0)); // sb $zero, 0x24($a1)
                a.WriteU8(c.A1 + 0xC,  (byte)(0)); // sb $zero, 0xc($a1)
                a.WriteU16(c.A1 + 0x32,  (ushort)(c.V0)); // sh $v0, 0x32($a1)
                c.V0 = a.ReadU16(c.S0 + 0x24); // lhu $v0, 0x24($s0)
                c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                a.WriteU16(c.A1 + 0x26,  (ushort)(c.V0)); // sh $v0, 0x26($a1)
                c.V0 = a.ReadU16(c.S0 + 0x2E); // lhu $v0, 0x2e($s0)
                c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                a.WriteU16(c.S0 + 0x2E,  (ushort)(c.V0)); // sh $v0, 0x2e($s0)
                goto label_801BDDA8;
            }
            // Substep 1 uses the same landing rule as step 2, but it advances +0x2E instead of the
            // step.
            c.RA = 0x801BDB44;
            MoveEntity_no2(c, m);
            c.A2 = c.SP + 0x10; // addiu $a2, $sp, 0x10
            c.A3 = 0; // or $a3, $zero, $zero
            c.A0 = (uint)(int)(short)a.ReadU16(c.S0 + 0x2); // lh $a0, 0x2($s0)
            c.A1 = (uint)(int)(short)a.ReadU16(c.S0 + 0x6); // lh $a1, 0x6($s0)
            c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
            c.V0 = a.ReadU32(c.V0 - 0x3844); // lw $v0, -0x3844($v0)
            c.A1 = c.A1 + 7; // addiu $a1, $a1, 0x7
            c.RA = 0x801BDB68; // jalr $v0
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10); // lw $v0, 0x10($sp)
            c.V0 = c.V0 & 5; // andi $v0, $v0, 0x5
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU32(c.S0 + 0xC); // lw $v0, 0xc($s0)
                if ((int)c.V0 > 0)
                {
                    c.V0 = a.ReadU16(c.S0 + 0x6); // lhu $v0, 0x6($s0)
                    c.V1 = a.ReadU16(c.S0 + 0x2E); // lhu $v1, 0x2e($s0)
                    a.WriteU32(c.S0 + 0x8,  (0)); // sw $zero, 0x8($s0)
                    a.WriteU32(c.S0 + 0xC,  (0)); // sw $zero, 0xc($s0)
                    c.A0 = a.ReadU16(c.SP + 0x28); // lhu $a0, 0x28($sp)
                    c.V1 = c.V1 + 1; // addiu $v1, $v1, 0x1
                    c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
                    a.WriteU16(c.S0 + 0x6,  (ushort)(c.V0)); // sh $v0, 0x6($s0)
                    a.WriteU16(c.S0 + 0x2E,  (ushort)(c.V1)); // sh $v1, 0x2e($s0)
                    goto label_801BDBBC;
                }
            }
            c.RA = 0x801BDBBC;
            FallEntity_no2(c, m);
            label_801BDBBC:;
            c.A0 = unchecked((uint)(0x80180000)); // lui $a0, 0x8018
            c.A0 = c.A0 + 0x1850; // addiu $a0, $a0, 0x1850
            c.A1 = 2; // addiu $a1, $zero, 0x2
            c.RA = 0x801BDBCC;
            CheckFieldCollision_no2(c, m);
            // While +0x8A is nonzero it only counts down. Once it is zero, the record corners are
            // placed one unit around X and Y every frame.
            c.V0 = (uint)(int)(short)a.ReadU16(c.S0 + 0x8A); // lh $v0, 0x8a($s0)
            a.WriteU16(c.S0 + 0x56,  (ushort)(0)); // sh $zero, 0x56($s0)
            if (c.V0 == 0u)
            {
                c.V1 = c.V0; // or $v1, $v0, $zero
            }
            else
            {
                c.V1 = c.V0; // or $v1, $v0, $zero
                c.V0 = c.V1 - 1; // addiu $v0, $v1, -0x1
                a.WriteU16(c.S0 + 0x8A,  (ushort)(c.V0)); // sh $v0, 0x8a($s0)
                goto label_801BDDA8;
            }
            c.V1 = a.ReadU32(c.S0 + 0x64); // lw $v1, 0x64($s0)
            c.A0 = unchecked((uint)(0x80080000)); // lui $a0, 0x8008
            c.A0 = c.A0 + 0x6FEC; // addiu $a0, $a0, 0x6fec
            c.V0 = c.V1 << 1; // sll $v0, $v1, 1
            c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V1 = a.ReadU16(c.S0 + 0x2); // lhu $v1, 0x2($s0)
            c.A1 = c.V0 + c.A0; // addu $a1, $v0, $a0
            c.V1 = c.V1 - 1; // addiu $v1, $v1, -0x1
            a.WriteU16(c.A1 + 0x20,  (ushort)(c.V1)); // sh $v1, 0x20($a1)
            a.WriteU16(c.A1 + 0x8,  (ushort)(c.V1)); // sh $v1, 0x8($a1)
            c.V0 = a.ReadU16(c.S0 + 0x2); // lhu $v0, 0x2($s0)
            c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
            a.WriteU16(c.A1 + 0x2C,  (ushort)(c.V0)); // sh $v0, 0x2c($a1)
            a.WriteU16(c.A1 + 0x14,  (ushort)(c.V0)); // sh $v0, 0x14($a1)
            c.V0 = a.ReadU16(c.S0 + 0x6); // lhu $v0, 0x6($s0)
            c.V0 = c.V0 - 1; // addiu $v0, $v0, -0x1
            a.WriteU16(c.A1 + 0x16,  (ushort)(c.V0)); // sh $v0, 0x16($a1)
            a.WriteU16(c.A1 + 0xA,  (ushort)(c.V0)); // sh $v0, 0xa($a1)
            c.V0 = a.ReadU16(c.S0 + 0x6); // lhu $v0, 0x6($s0)
            c.V1 = 55; // addiu $v1, $zero, 0x37
            a.WriteU16(c.A1 + 0x32,  (ushort)(c.V1)); // sh $v1, 0x32($a1)
            c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
            a.WriteU16(c.A1 + 0x2E,  (ushort)(c.V0)); // sh $v0, 0x2e($a1)
            a.WriteU16(c.A1 + 0x22,  (ushort)(c.V0)); // sh $v0, 0x22($a1)
            goto label_801BDDA8;
            label_801BDC60:;
            c.A0 = c.S1; // or $a0, $s1, $zero
            c.RA = 0x801BDC68;
            PrizeDropFall2_no2(c, m);
            c.V1 = a.ReadU32(c.S0 + 0x64); // lw $v1, 0x64($s0)
            c.A0 = a.ReadU16(c.S0 + 0x8A); // lhu $a0, 0x8a($s0)
            c.V0 = c.V1 << 1; // sll $v0, $v1, 1
            c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V1 = unchecked((uint)(0x80080000)); // lui $v1, 0x8008
            c.V1 = c.V1 + 0x6FEC; // addiu $v1, $v1, 0x6fec
            c.A1 = c.V0 + c.V1; // addu $a1, $v0, $v1
            // Substep 2 counts +0x8A up once per frame. Up to 16 the half-size equals the count;
            // from 17 on it is 32 minus the count. In that second phase the bytes at +0x28..+0x2A
            // drop by 8 each frame and are copied to the other three corners. The 16 frames at
            // counts 17 through 32 take them from the 128 written in substep 0 down to 0.
            c.A0 = c.A0 + 1; // addiu $a0, $a0, 0x1
            c.V1 = c.A0; // or $v1, $a0, $zero
            c.V0 = c.A0 << 16; // sll $v0, $a0, 16
            c.V0 = (uint)((int)c.V0 >> 16); // sra $v0, $v0, 16
            c.V0 = (int)c.V0 < 17 ? 1u : 0; // slti $v0, $v0, 0x11
            if (c.V0 == 0u)
            {
                a.WriteU16(c.S0 + 0x8A,  (ushort)(c.V1)); // sh $v1, 0x8a($s0)
            }
            else
            {
                a.WriteU16(c.S0 + 0x8A,  (ushort)(c.V1)); // sh $v1, 0x8a($s0)
                c.A2 = c.V1; // or $a2, $v1, $zero
                a.WriteU16(c.S0 + 0x56,  (ushort)(0)); // sh $zero, 0x56($s0)
                goto label_801BDD20;
            }
            c.V1 = 32; // addiu $v1, $zero, 0x20
            c.A2 = c.V1 - c.A0; // subu $a2, $v1, $a0
            c.V0 = a.ReadU8(c.A1 + 0x28); // lbu $v0, 0x28($a1)
            c.V1 = a.ReadU8(c.A1 + 0x29); // lbu $v1, 0x29($a1)
            c.A0 = a.ReadU8(c.A1 + 0x2A); // lbu $a0, 0x2a($a1)
            c.V0 = c.V0 - 8; // addiu $v0, $v0, -0x8
            c.V1 = c.V1 - 8; // addiu $v1, $v1, -0x8
            c.A0 = c.A0 - 8; // addiu $a0, $a0, -0x8
            a.WriteU8(c.A1 + 0x28,  (byte)(c.V0)); // sb $v0, 0x28($a1)
            a.WriteU8(c.A1 + 0x1C,  (byte)(c.V0)); // sb $v0, 0x1c($a1)
            a.WriteU8(c.A1 + 0x10,  (byte)(c.V0)); // sb $v0, 0x10($a1)
            a.WriteU8(c.A1 + 0x4,  (byte)(c.V0)); // sb $v0, 0x4($a1)
            a.WriteU8(c.A1 + 0x29,  (byte)(c.V1)); // sb $v1, 0x29($a1)
            a.WriteU8(c.A1 + 0x1D,  (byte)(c.V1)); // sb $v1, 0x1d($a1)
            a.WriteU8(c.A1 + 0x11,  (byte)(c.V1)); // sb $v1, 0x11($a1)
            a.WriteU8(c.A1 + 0x5,  (byte)(c.V1)); // sb $v1, 0x5($a1)
            a.WriteU8(c.A1 + 0x2A,  (byte)(c.A0)); // sb $a0, 0x2a($a1)
            a.WriteU8(c.A1 + 0x1E,  (byte)(c.A0)); // sb $a0, 0x1e($a1)
            a.WriteU8(c.A1 + 0x12,  (byte)(c.A0)); // sb $a0, 0x12($a1)
            a.WriteU8(c.A1 + 0x6,  (byte)(c.A0)); // sb $a0, 0x6($a1)
            // Corners are set at X±A2 and Y±A2. Example: half-size 12 at X 100 gives 88 and 112.
            label_801BDD20:;
            c.V0 = a.ReadU16(c.S0 + 0x2); // lhu $v0, 0x2($s0)
            c.V0 = c.V0 - c.A2; // subu $v0, $v0, $a2
            a.WriteU16(c.A1 + 0x20,  (ushort)(c.V0)); // sh $v0, 0x20($a1)
            a.WriteU16(c.A1 + 0x8,  (ushort)(c.V0)); // sh $v0, 0x8($a1)
            c.V0 = a.ReadU16(c.S0 + 0x2); // lhu $v0, 0x2($s0)
            c.V0 = c.A2 + c.V0; // addu $v0, $a2, $v0
            a.WriteU16(c.A1 + 0x2C,  (ushort)(c.V0)); // sh $v0, 0x2c($a1)
            a.WriteU16(c.A1 + 0x14,  (ushort)(c.V0)); // sh $v0, 0x14($a1)
            c.V0 = a.ReadU16(c.S0 + 0x6); // lhu $v0, 0x6($s0)
            c.V0 = c.V0 - c.A2; // subu $v0, $v0, $a2
            a.WriteU16(c.A1 + 0x16,  (ushort)(c.V0)); // sh $v0, 0x16($a1)
            a.WriteU16(c.A1 + 0xA,  (ushort)(c.V0)); // sh $v0, 0xa($a1)
            c.V0 = a.ReadU16(c.S0 + 0x6); // lhu $v0, 0x6($s0)
            c.V0 = c.A2 + c.V0; // addu $v0, $a2, $v0
            a.WriteU16(c.A1 + 0x2E,  (ushort)(c.V0)); // sh $v0, 0x2e($a1)
            a.WriteU16(c.A1 + 0x22,  (ushort)(c.V0)); // sh $v0, 0x22($a1)
            // At count 32 the record is released through the function at 0x8003C7B4, and bit 23 of
            // +0x34 is cleared with mask 0xFF7FFFFF. The drop then returns to step 3 with a
            // 208-frame timer and substep 0.
            c.V1 = (uint)(int)(short)a.ReadU16(c.S0 + 0x8A); // lh $v1, 0x8a($s0)
            c.V0 = 32; // addiu $v0, $zero, 0x20
            if (c.V1 == c.V0)
            {
                c.A0 = a.ReadU32(c.S0 + 0x64); // lw $a0, 0x64($s0)
                c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
                c.V0 = a.ReadU32(c.V0 - 0x384C); // lw $v0, -0x384c($v0)
                c.RA = 0x801BDD80; // jalr $v0
                Dispatcher.Call(c, m, c.V0);
                c.A0 = unchecked((uint)(0xFF7F0000)); // lui $a0, 0xff7f
                c.A0 = c.A0 | 0xFFFF; // ori $a0, $a0, 0xffff
                c.V1 = a.ReadU32(c.S0 + 0x34); // lw $v1, 0x34($s0)
                c.V0 = 208; // addiu $v0, $zero, 0xd0
                a.WriteU8(c.S0 + 0x80,  (byte)(c.V0)); // sb $v0, 0x80($s0)
                c.V0 = 3; // addiu $v0, $zero, 0x3
                a.WriteU16(c.S0 + 0x2C,  (ushort)(c.V0)); // sh $v0, 0x2c($s0)
                a.WriteU16(c.S0 + 0x2E,  (ushort)(0)); // sh $zero, 0x2e($s0)
                c.V1 = c.V1 & c.A0; // and $v1, $v1, $a0
                a.WriteU32(c.S0 + 0x34,  (c.V1)); // sw $v1, 0x34($s0)
            }
        }
        // Epilogue for the handlers above: restores S0, S1 and RA from the 0x58-byte frame set up
        // at entry.
        label_801BDDA8:;
        c.RA = a.ReadU32(c.SP + 0x50); // lw $ra, 0x50($sp)
        c.S1 = a.ReadU32(c.SP + 0x4C); // lw $s1, 0x4c($sp)
        c.S0 = a.ReadU32(c.SP + 0x48); // lw $s0, 0x48($sp)
        c.SP = c.SP + 0x58; // addiu $sp, $sp, 0x58
        return;
        // When the word at 0x8003C9A0 is nonzero, +0x28 becomes 0x801BD54C, the params are
        // cleared, and +0x26 becomes 3. That routine then runs this same frame. Otherwise the
        // normal init runs and +0x7C is cleared.
        label_801BDFE0:;
        c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
        c.V0 = a.ReadU32(c.V0 - 0x3660); // lw $v0, -0x3660($v0)
        if (c.V0 == 0u)
        {
            c.A0 = 0; // or $a0, $zero, $zero
        }
        else
        {
            c.A0 = 0; // or $a0, $zero, $zero
            c.V0 = unchecked((uint)(0x801C0000)); // lui $v0, 0x801c
            c.V0 = c.V0 - 0x2AB4; // addiu $v0, $v0, -0x2ab4
            a.WriteU32(c.S0 + 0x28,  (c.V0)); // sw $v0, 0x28($s0)
            c.V0 = 3; // addiu $v0, $zero, 0x3
            a.WriteU16(c.S0 + 0x30,  (ushort)(0)); // sh $zero, 0x30($s0)
            a.WriteU16(c.S0 + 0x26,  (ushort)(c.V0)); // sh $v0, 0x26($s0)
            c.RA = 0x801BE010;
            SetStep_no2(c, m);
            c.A0 = c.S0; // or $a0, $s0, $zero
            c.RA = 0x801BE018; // jal 0x801bd54c
            Dispatcher.Call(c, m, 0x801BD54C);
            goto label_801BE520;
        }
        c.A0 = unchecked((uint)(0x80180000)); // lui $a0, 0x8018
        c.A0 = c.A0 + 0x82C; // addiu $a0, $a0, 0x82c
        c.RA = 0x801BE030;
        InitializeEntity_no2(c, m);
        a.WriteU16(c.S0 + 0x7C,  (ushort)(0)); // sh $zero, 0x7c($s0)
        goto label_801BE4E0;
        label_801BE038:;
        // Any of the low three flag bits at the spawn point destroys the drop before a slot is
        // looked for.
        c.A2 = c.SP + 0x10; // addiu $a2, $sp, 0x10
        c.A0 = (uint)(int)(short)a.ReadU16(c.S0 + 0x2); // lh $a0, 0x2($s0)
        c.A1 = (uint)(int)(short)a.ReadU16(c.S0 + 0x6); // lh $a1, 0x6($s0)
        c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
        c.V0 = a.ReadU32(c.V0 - 0x3844); // lw $v0, -0x3844($v0)
        c.A3 = 0; // or $a3, $zero, $zero
        c.RA = 0x801BE058; // jalr $v0
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10); // lw $v0, 0x10($sp)
        c.V0 = c.V0 & 7; // andi $v0, $v0, 0x7
        if (c.V0 != 0u)
        {
            c.S1 = 0; // or $s1, $zero, $zero
            goto label_801BE4D8;
        }
        c.S1 = 0; // or $s1, $zero, $zero
        // Scans the 32-entry u16 table at 0x801CFD7C for the first zero slot. Shifting the 16-bit
        // index left 16 then arithmetic right 15 yields index*2, the byte offset. Example: with
        // slots 0 to 2 busy, S1 ends at 3 and the offset is 6. If all 32 slots are busy, S1
        // reaches 32 and the drop is destroyed.
        c.S5 = unchecked((uint)(0x801D0000)); // lui $s5, 0x801d
        c.S5 = c.S5 - 0x284; // addiu $s5, $s5, -0x284
        c.V0 = c.S1 << 16; // sll $v0, $s1, 16
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15); // sra $v0, $v0, 15
            c.V0 = c.V0 + c.S5; // addu $v0, $v0, $s5
            c.V0 = a.ReadU16(c.V0); // lhu $v0, 0x0($v0)
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 + 1; // addiu $v0, $s1, 0x1
                goto label_801BE0B4;
            }
            c.V0 = c.S1 + 1; // addiu $v0, $s1, 0x1
            c.S1 = c.V0; // or $s1, $v0, $zero
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16); // sra $v0, $v0, 16
            c.V0 = (int)c.V0 < 32 ? 1u : 0; // slti $v0, $v0, 0x20
            if (c.V0 == 0u)
            {
                break;
            }
            c.V0 = c.S1 << 16; // sll $v0, $s1, 16
        }
        c.V0 = c.S1 << 16; // sll $v0, $s1, 16
        label_801BE0B4:;
        c.V0 = c.S1 << 16; // sll $v0, $s1, 16
        c.S4 = (uint)((int)c.V0 >> 16); // sra $s4, $v0, 16
        c.V0 = (int)c.S4 < 32 ? 1u : 0; // slti $v0, $s4, 0x20
        if (c.V0 != 0u)
        {
            c.V0 = (uint)(int)(short)a.ReadU16(c.S0 + 0x94); // lh $v0, 0x94($s0)
            if (c.V0 == 0u)
            {
                c.A0 = c.V0; // or $a0, $v0, $zero
            }
            else
            {
                c.A0 = c.V0; // or $a0, $v0, $zero
                c.A0 = c.A0 - 1; // addiu $a0, $a0, -0x1
                c.A1 = c.A0 << 16; // sll $a1, $a0, 16
                c.A1 = (uint)((int)c.A1 >> 19); // sra $a1, $a1, 19
                c.A0 = c.A0 & 7; // andi $a0, $a0, 0x7
                c.V0 = 1; // addiu $v0, $zero, 0x1
                c.At = unchecked((uint)(0x80040000)); // lui $at, 0x8004
                c.At = c.At + c.A1; // addu $at, $at, $a1
                c.V1 = a.ReadU8(c.At - 0x4064); // lbu $v1, -0x4064($at)
                c.V0 = c.V0 << ((int)(c.A0 & 31)); // sllv $v0, $v0, $a0
                c.V1 = c.V1 | c.V0; // or $v1, $v1, $v0
                c.At = unchecked((uint)(0x80040000)); // lui $at, 0x8004
                c.At = c.At + c.A1; // addu $at, $at, $a1
                a.WriteU8(c.At - 0x4064,  (byte)(c.V1)); // sb $v1, -0x4064($at)
            }
            c.A0 = 4; // addiu $a0, $zero, 0x4
            c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
            c.V0 = a.ReadU32(c.V0 - 0x3848); // lw $v0, -0x3848($v0)
            c.A1 = 1; // addiu $a1, $zero, 0x1
            c.RA = 0x801BE118; // jalr $v0
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            c.S3 = (uint)((int)c.V0 >> 16); // sra $s3, $v0, 16
            c.V0 = 0xFFFFFFFF; // addiu $v0, $zero, -0x1
            // If no record can be had (-1), the drop is destroyed. The slot found above is written
            // only after this succeeds, so it stays free.
            if (c.S3 != c.V0)
            {
                c.V1 = 8388608; // lui $v1, 0x80
                goto label_801BE13C;
            }
            c.V1 = 8388608; // lui $v1, 0x80
        }
        c.A0 = c.S0; // or $a0, $s0, $zero
        c.RA = 0x801BE134;
        DestroyEntity_no2(c, m);
        goto label_801BE520;
        label_801BE13C:;
        c.V0 = a.ReadU32(c.S0 + 0x34); // lw $v0, 0x34($s0)
        a.WriteU32(c.S0 + 0x64,  (c.S3)); // sw $s3, 0x64($s0)
        c.V0 = c.V0 | c.V1; // or $v0, $v0, $v1
        a.WriteU32(c.S0 + 0x34,  (c.V0)); // sw $v0, 0x34($s0)
        // Marks the slot taken with 480 and keeps its index at +0x8C for the hold path in the
        // timer handler.
        c.V0 = c.S4 << 1; // sll $v0, $s4, 1
        c.V0 = c.V0 + c.S5; // addu $v0, $v0, $s5
        c.V1 = 480; // addiu $v1, $zero, 0x1e0
        a.WriteU16(c.V0,  (ushort)(c.V1)); // sh $v1, 0x0($v0)
        // S2 values below 169 index the table whose base is the word at 0x8003C830, 52 bytes per
        // entry, reading +0x2C and +0x2E. Higher values subtract 169 and index the table at
        // 0x8003C834, 32 bytes per entry, reading +0x18 and +0x1A. The pair goes to the function
        // at 0x8003C82C with the slot in A2.
        c.V1 = c.S2 & 0xFFFF; // andi $v1, $s2, 0xffff
        c.V0 = c.V1 < 169 ? 1u : 0; // sltiu $v0, $v1, 0xa9
        if (c.V0 == 0u)
        {
            a.WriteU16(c.S0 + 0x8C,  (ushort)(c.S1)); // sh $s1, 0x8c($s0)
        }
        else
        {
            a.WriteU16(c.S0 + 0x8C,  (ushort)(c.S1)); // sh $s1, 0x8c($s0)
            c.V0 = c.V1 << 1; // sll $v0, $v1, 1
            c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
            c.V1 = unchecked((uint)(0x80040000)); // lui $v1, 0x8004
            c.V1 = a.ReadU32(c.V1 - 0x37D0); // lw $v1, -0x37d0($v1)
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
            c.A0 = a.ReadU16(c.V0 + 0x2C); // lhu $a0, 0x2c($v0)
            c.A1 = a.ReadU16(c.V0 + 0x2E); // lhu $a1, 0x2e($v0)
            goto label_801BE1C0;
        }
        c.S2 = c.S2 - 169; // addiu $s2, $s2, -0xa9
        c.V0 = c.S2 & 0xFFFF; // andi $v0, $s2, 0xffff
        c.V1 = unchecked((uint)(0x80040000)); // lui $v1, 0x8004
        c.V1 = a.ReadU32(c.V1 - 0x37CC); // lw $v1, -0x37cc($v1)
        c.V0 = c.V0 << 5; // sll $v0, $v0, 5
        c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
        c.A0 = a.ReadU16(c.V0 + 0x18); // lhu $a0, 0x18($v0)
        c.A1 = a.ReadU16(c.V0 + 0x1A); // lhu $a1, 0x1a($v0)
        label_801BE1C0:;
        c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
        c.V0 = a.ReadU32(c.V0 - 0x37D4); // lw $v0, -0x37d4($v0)
        c.A2 = c.S4; // or $a2, $s4, $zero
        c.RA = 0x801BE1D0; // jalr $v0
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1; // sll $v0, $s3, 1
        c.V0 = c.V0 + c.S3; // addu $v0, $v0, $s3
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = c.V0 + c.S3; // addu $v0, $v0, $s3
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V1 = unchecked((uint)(0x80080000)); // lui $v1, 0x8008
        c.V1 = c.V1 + 0x6FEC; // addiu $v1, $v1, 0x6fec
        c.A3 = c.V0 + c.V1; // addu $a3, $v0, $v1
        // Texture coordinates come from the slot: column (slot&7)*16 and row (slot&24)*2, spanning
        // col|1..col|15 and row|129..row|143. Example: slot 10 gives column 32 and row 16, so
        // 33..47 across and 145..159 down.
        c.V1 = c.S1; // or $v1, $s1, $zero
        c.A0 = c.V1 & 7; // andi $a0, $v1, 0x7
        c.A0 = c.A0 << 4; // sll $a0, $a0, 4
        c.A1 = c.A0 | 1; // ori $a1, $a0, 0x1
        c.A0 = c.A0 | 15; // ori $a0, $a0, 0xf
        c.V1 = c.V1 & 24; // andi $v1, $v1, 0x18
        c.V1 = c.V1 << 1; // sll $v1, $v1, 1
        c.A2 = c.V1 | 129; // ori $a2, $v1, 0x81
        c.V1 = c.V1 | 143; // ori $v1, $v1, 0x8f
        c.V0 = 26; // addiu $v0, $zero, 0x1a
        a.WriteU16(c.A3 + 0x1A,  (ushort)(c.V0)); // sh $v0, 0x1a($a3)
        c.V0 = c.S1 + 464; // addiu $v0, $s1, 0x1d0
        a.WriteU8(c.A3 + 0x31,  (byte)(c.V1)); // sb $v1, 0x31($a3)
        a.WriteU8(c.A3 + 0x25,  (byte)(c.V1)); // sb $v1, 0x25($a3)
        c.V1 = 128; // addiu $v1, $zero, 0x80
        a.WriteU16(c.A3 + 0xE,  (ushort)(c.V0)); // sh $v0, 0xe($a3)
        c.V0 = 6; // addiu $v0, $zero, 0x6
        a.WriteU8(c.A3 + 0x24,  (byte)(c.A1)); // sb $a1, 0x24($a3)
        a.WriteU8(c.A3 + 0xC,  (byte)(c.A1)); // sb $a1, 0xc($a3)
        a.WriteU8(c.A3 + 0x30,  (byte)(c.A0)); // sb $a0, 0x30($a3)
        a.WriteU8(c.A3 + 0x18,  (byte)(c.A0)); // sb $a0, 0x18($a3)
        a.WriteU8(c.A3 + 0x19,  (byte)(c.A2)); // sb $a2, 0x19($a3)
        a.WriteU8(c.A3 + 0xD,  (byte)(c.A2)); // sb $a2, 0xd($a3)
        a.WriteU16(c.A3 + 0x26,  (ushort)(c.V1)); // sh $v1, 0x26($a3)
        a.WriteU16(c.A3 + 0x32,  (ushort)(c.V0)); // sh $v0, 0x32($a3)
        c.V0 = a.ReadU16(c.S0 + 0x2C); // lhu $v0, 0x2c($s0)
        // +0x7C starts at 128 here, and the shared tail counts it down.
        a.WriteU16(c.S0 + 0x7C,  (ushort)(c.V1)); // sh $v1, 0x7c($s0)
        goto label_801BE38C;
        label_801BE260:;
        c.V0 = a.ReadU32(c.S0 + 0xC); // lw $v0, 0xc($s0)
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.SP + 0x10; // addiu $a2, $sp, 0x10
        }
        else
        {
            c.A2 = c.SP + 0x10; // addiu $a2, $sp, 0x10
            c.A3 = 0; // or $a3, $zero, $zero
            c.A0 = (uint)(int)(short)a.ReadU16(c.S0 + 0x2); // lh $a0, 0x2($s0)
            c.A1 = (uint)(int)(short)a.ReadU16(c.S0 + 0x6); // lh $a1, 0x6($s0)
            c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
            c.V0 = a.ReadU32(c.V0 - 0x3844); // lw $v0, -0x3844($v0)
            c.A1 = c.A1 - 7; // addiu $a1, $a1, -0x7
            c.RA = 0x801BE290; // jalr $v0
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10); // lw $v0, 0x10($sp)
            c.V0 = c.V0 & 5; // andi $v0, $v0, 0x5
            if (c.V0 != 0u)
            {
                a.WriteU32(c.S0 + 0xC,  (0)); // sw $zero, 0xc($s0)
            }
        }
        c.RA = 0x801BE2B0;
        MoveEntity_no2(c, m);
        c.A2 = c.SP + 0x10; // addiu $a2, $sp, 0x10
        c.A3 = 0; // or $a3, $zero, $zero
        c.A0 = (uint)(int)(short)a.ReadU16(c.S0 + 0x2); // lh $a0, 0x2($s0)
        c.A1 = (uint)(int)(short)a.ReadU16(c.S0 + 0x6); // lh $a1, 0x6($s0)
        c.V0 = unchecked((uint)(0x80040000)); // lui $v0, 0x8004
        c.V0 = a.ReadU32(c.V0 - 0x3844); // lw $v0, -0x3844($v0)
        c.A1 = c.A1 + 7; // addiu $a1, $a1, 0x7
        c.RA = 0x801BE2D4; // jalr $v0
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10); // lw $v0, 0x10($sp)
        c.V0 = c.V0 & 5; // andi $v0, $v0, 0x5
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU32(c.S0 + 0xC); // lw $v0, 0xc($s0)
            if ((int)c.V0 <= 0)
            {
                c.V0 = 240; // addiu $v0, $zero, 0xf0
            }
            else
            {
                c.V0 = 240; // addiu $v0, $zero, 0xf0
                a.WriteU32(c.S0 + 0x8,  (0)); // sw $zero, 0x8($s0)
                a.WriteU32(c.S0 + 0xC,  (0)); // sw $zero, 0xc($s0)
                c.A0 = a.ReadU16(c.SP + 0x28); // lhu $a0, 0x28($sp)
                c.V1 = a.ReadU16(c.S0 + 0x2C); // lhu $v1, 0x2c($s0)
                a.WriteU8(c.S0 + 0x80, (byte)(c.V0)); // sb $v0, 0x80($s0)
                c.V0 = a.ReadU16(c.S0 + 0x6); // lhu $v0, 0x6($s0)
                c.V1 = c.V1 + 1; // addiu $v1, $v1, 0x1
                c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
                a.WriteU16(c.S0 + 0x6,  (ushort)(c.V0)); // sh $v0, 0x6($s0)
                a.WriteU16(c.S0 + 0x2C,  (ushort)(c.V1)); // sh $v1, 0x2c($s0)
                goto label_801BE32C;
            }
        }
        c.RA = 0x801BE32C;
        FallEntity_no2(c, m);
        label_801BE32C:;
        c.A0 = unchecked((uint)(0x80180000)); // lui $a0, 0x8018
        c.A0 = c.A0 + 0x1850; // addiu $a0, $a0, 0x1850
        c.A1 = 2; // addiu $a1, $zero, 0x2
        c.RA = 0x801BE33C;
        CheckFieldCollision_no2(c, m);
        goto label_801BE4E0;
        label_801BE344:;
        c.A0 = 1; // addiu $a0, $zero, 0x1
        c.RA = 0x801BE34C;
        PrizeDropFall2_no2(c, m);
        // While bit 15 of the params is set, 16 is written into this drop's slot entry and the
        // timer does not run.
        c.V0 = a.ReadU16(c.S0 + 0x30); // lhu $v0, 0x30($s0)
        c.V0 = c.V0 & 0x8000; // andi $v0, $v0, 0x8000
        if (c.V0 != 0u)
        {
            c.V1 = 16; // addiu $v1, $zero, 0x10
            goto label_801BE398;
        }
        c.V1 = 16; // addiu $v1, $zero, 0x10
        c.V0 = a.ReadU8(c.S0 + 0x80); // lbu $v0, 0x80($s0)
        c.V0 = c.V0 - 1; // addiu $v0, $v0, -0x1
        a.WriteU8(c.S0 + 0x80,  (byte)(c.V0)); // sb $v0, 0x80($s0)
        c.V0 = c.V0 & 0xFF; // andi $v0, $v0, 0xff
        if (c.V0 != 0u)
        {
            c.V1 = 80; // addiu $v1, $zero, 0x50
            goto label_801BE4E0;
        }
        c.V1 = 80; // addiu $v1, $zero, 0x50
        c.V0 = a.ReadU16(c.S0 + 0x2C); // lhu $v0, 0x2c($s0)
        a.WriteU8(c.S0 + 0x80,  (byte)(c.V1)); // sb $v1, 0x80($s0)
        label_801BE38C:;
        c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
        a.WriteU16(c.S0 + 0x2C,  (ushort)(c.V0)); // sh $v0, 0x2c($s0)
        goto label_801BE4E0;
        label_801BE398:;
        c.V0 = (uint)(int)(short)a.ReadU16(c.S0 + 0x8C); // lh $v0, 0x8c($s0)
        c.V0 = c.V0 << 1; // sll $v0, $v0, 1
        c.At = unchecked((uint)(0x801D0000)); // lui $at, 0x801d
        c.At = c.At + c.V0; // addu $at, $at, $v0
        a.WriteU16(c.At - 0x284,  (ushort)(c.V1)); // sh $v1, -0x284($at)
        goto label_801BE4E0;
        label_801BE3B0:;
        c.A0 = 1; // addiu $a0, $zero, 0x1
        c.RA = 0x801BE3B8;
        PrizeDropFall2_no2(c, m);
        // Decrements the timer byte; at 0 the drop is destroyed. Otherwise the record's +0x32 is 8
        // when bit 1 of the count is set and 2 when it is clear, switching every two frames.
        c.V0 = a.ReadU8(c.S0 + 0x80); // lbu $v0, 0x80($s0)
        c.A0 = c.V0 + 255; // addiu $a0, $v0, 0xff
        c.V0 = c.A0; // or $v0, $a0, $zero
        a.WriteU8(c.S0 + 0x80,  (byte)(c.V0)); // sb $v0, 0x80($s0)
        c.V0 = c.V0 & 0xFF; // andi $v0, $v0, 0xff
        if (c.V0 == 0u)
        {
            goto label_801BE4D8;
        }
        c.V1 = a.ReadU32(c.S0 + 0x64); // lw $v1, 0x64($s0)
        c.V0 = c.V1 << 1; // sll $v0, $v1, 1
        c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V1 = unchecked((uint)(0x80080000)); // lui $v1, 0x8008
        c.V1 = c.V1 + 0x6FEC; // addiu $v1, $v1, 0x6fec
        c.A3 = c.V0 + c.V1; // addu $a3, $v0, $v1
        c.V0 = c.A0 & 2; // andi $v0, $a0, 0x2
        if (c.V0 == 0u)
        {
            c.V0 = 8; // addiu $v0, $zero, 0x8
        }
        else
        {
            c.V0 = 8; // addiu $v0, $zero, 0x8
            a.WriteU16(c.A3 + 0x32,  (ushort)(c.V0)); // sh $v0, 0x32($a3)
            goto label_801BE4E0;
        }
        c.V0 = 2; // addiu $v0, $zero, 0x2
        a.WriteU16(c.A3 + 0x32,  (ushort)(c.V0)); // sh $v0, 0x32($a3)
        goto label_801BE4E0;
        label_801BE420:;
        // A nonzero word at 0x80097410 releases the record held at 0x80097414 through 0x8003C7B4.
        // The flag is then zeroed so the release happens once.
        c.S1 = unchecked((uint)(0x80090000)); // lui $s1, 0x8009
        c.S1 = c.S1 + 0x7410; // addiu $s1, $s1, 0x7410
        c.V0 = a.ReadU32(c.S1); // lw $v0, 0x0($s1)
        if (c.V0 != 0u)
        {
            c.A0 = unchecked((uint)(0x80090000)); // lui $a0, 0x8009
            c.A0 = a.ReadU32(c.A0 + 0x7414); // lw $a0, 0x7414($a0)
            c.V0 = 0x80040000u; // lui $v0, 0x8004
            c.V0 = a.ReadU32(c.V0 - 0x384C); // lw $v0, -0x384c($v0)
            c.RA = 0x801BE454; // jalr $v0
            Dispatcher.Call(c, m, c.V0);
            a.WriteU32(c.S1,  (0)); // sw $zero, 0x0($s1)
        }
        c.V0 = 0x80040000u; // lui $v0, 0x8004
        c.V0 = a.ReadU32(c.V0 - 0x3824); // lw $v0, -0x3824($v0)
        c.A0 = 1660; // addiu $a0, $zero, 0x67c
        c.RA = 0x801BE46C; // jalr $v0
        Dispatcher.Call(c, m, c.V0);
        // Same split at 169 as above. A1 is 0 for the first table and 2 for the second. The
        // entry's first word is kept in S1 across the call at 0x8003C84C, then passed to
        // BottomCornerText with 1.
        c.A0 = c.S2 & 0xFFFF; // andi $a0, $s2, 0xffff
        c.V0 = c.A0 < 169 ? 1u : 0; // sltiu $v0, $a0, 0xa9
        if (c.V0 == 0u)
        {
            c.V0 = c.A0 << 1; // sll $v0, $a0, 1
        }
        else
        {
            c.V0 = c.A0 << 1; // sll $v0, $a0, 1
            c.A1 = 0; // or $a1, $zero, $zero
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            c.V1 = unchecked((uint)(0x80040000)); // lui $v1, 0x8004
            c.V1 = a.ReadU32(c.V1 - 0x37D0); // lw $v1, -0x37d0($v1)
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            goto label_801BE4B4;
        }
        c.S2 = c.S2 - 169; // addiu $s2, $s2, -0xa9
        c.A0 = c.S2 & 0xFFFF; // andi $a0, $s2, 0xffff
        c.A1 = 2; // addiu $a1, $zero, 0x2
        c.V1 = unchecked((uint)(0x80040000)); // lui $v1, 0x8004
        c.V1 = a.ReadU32(c.V1 - 0x37CC); // lw $v1, -0x37cc($v1)
        c.V0 = c.A0 << 5; // sll $v0, $a0, 5
        label_801BE4B4:;
        c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
        c.V1 = unchecked((uint)(0x80040000)); // lui $v1, 0x8004
        c.V1 = a.ReadU32(c.V1 - 0x37B4); // lw $v1, -0x37b4($v1)
        c.S1 = a.ReadU32(c.V0); // lw $s1, 0x0($v0)
        c.RA = 0x801BE4CC; // jalr $v1
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1; // or $a0, $s1, $zero
        c.A1 = 1; // addiu $a1, $zero, 0x1
        c.RA = 0x801BE4D8;
        BottomCornerText_no2(c, m);
        label_801BE4D8:;
        c.A0 = c.S0; // or $a0, $s0, $zero
        c.RA = 0x801BE4E0;
        DestroyEntity_no2(c, m);
        label_801BE4E0:;
        // Shared tail for steps 2 and above. +0x7C counts down to 0 and stays there, and
        // 0x801BDEBC receives the entity and the current value every frame.
        c.V0 = a.ReadU16(c.S0 + 0x2C); // lhu $v0, 0x2c($s0)
        c.V0 = c.V0 < 2 ? 1u : 0; // sltiu $v0, $v0, 0x2
        if (c.V0 == 0u)
        {
            c.V0 = a.ReadU16(c.S0 + 0x7C); // lhu $v0, 0x7c($s0)
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(c.S0 + 0x7C); // lhu $v0, 0x7c($s0)
                c.V0 = c.V0 - 1; // addiu $v0, $v0, -0x1
                a.WriteU16(c.S0 + 0x7C,  (ushort)(c.V0)); // sh $v0, 0x7c($s0)
            }
            c.A1 = a.ReadU16(c.S0 + 0x7C); // lhu $a1, 0x7c($s0)
            c.A0 = c.S0; // or $a0, $s0, $zero
            c.RA = 0x801BE520; // jal 0x801bdebc
            Dispatcher.Call(c, m, 0x801BDEBC);
        }
        // Handlers from 0x801BDFE0 onward leave through here, restoring S0 to S5 and RA from
        // SP+0x40..0x58 and adding 0x60 to SP.
        label_801BE520:;
        c.RA = a.ReadU32(c.SP + 0x58); // lw $ra, 0x58($sp)
        c.S5 = a.ReadU32(c.SP + 0x54); // lw $s5, 0x54($sp)
        c.S4 = a.ReadU32(c.SP + 0x50); // lw $s4, 0x50($sp)
        c.S3 = a.ReadU32(c.SP + 0x4C); // lw $s3, 0x4c($sp)
        c.S2 = a.ReadU32(c.SP + 0x48); // lw $s2, 0x48($sp)
        c.S1 = a.ReadU32(c.SP + 0x44); // lw $s1, 0x44($sp)
        c.S0 = a.ReadU32(c.SP + 0x40); // lw $s0, 0x40($sp)
        c.SP = c.SP + 0x60; // addiu $sp, $sp, 0x60
    }
}
