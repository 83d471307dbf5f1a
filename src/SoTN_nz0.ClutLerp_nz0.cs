using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

/// <summary>
/// Routines for one stage area: a palette blend uploaded one row per step, a positional sound
/// effect, and a homing orb entity. Each method keeps its register state in CpuContext and its
/// stack frame in emulated memory.
/// </summary>
public static partial class SoTN_nz0
{
    /// <summary>
    /// Blends two 16-entry palettes over A3 steps. A1 and A2 are palette indices, each scaled by 32
    /// bytes into the table at 0x8007_0000 - 0x3434. A0 points to a halfword x,y pair. The fifth
    /// argument comes from the caller's outgoing-argument area at old SP + 0x10 and is the first
    /// slot of the CLUT-id table that gets filled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClutLerp_nz0(CpuContext c, IMemory m)
    {
        // Throws InvalidCastException unless the memory object is a PSMemory.
        var mem = (PSMemory)m;
        // addiu $sp, $sp, -0x60
        c.SP = c.SP - 0x60u;
        // sw $s5, 0x54($sp)
        mem.WriteU32(c.SP + 0x54u, c.S5);
        // lhu $s5, 0x70($sp)
        c.S5 = mem.ReadU16(c.SP + 0x70u);
        // sw $s2, 0x48($sp)
        mem.WriteU32(c.SP + 0x48u, c.S2);
        // addu $s2, $zero, $a0
        c.S2 = c.A0;
        // sw $s0, 0x40($sp)
        mem.WriteU32(c.SP + 0x40u, c.S0);
        // addu $s0, $zero, $zero
        c.S0 = 0u;
        // sw $ra, 0x5C($sp)
        mem.WriteU32(c.SP + 0x5Cu, c.RA);
        // sw $s6, 0x58($sp)
        mem.WriteU32(c.SP + 0x58u, c.S6);
        // sw $s4, 0x50($sp)
        mem.WriteU32(c.SP + 0x50u, c.S4);
        // sw $s3, 0x4C($sp)
        mem.WriteU32(c.SP + 0x4Cu, c.S3);
        // sw $s1, 0x44($sp)
        mem.WriteU32(c.SP + 0x44u, c.S1);
        // lhu $v1, 0($s2)
        c.V1 = mem.ReadU16(c.S2);
        // addiu $v0, $zero, 0x10
        c.V0 = 16u;
        // sh $v0, 0x34($sp)
        mem.WriteU16(c.SP + 0x34u, (ushort)c.V0);
        // addiu $v0, $zero, 1
        c.V0 = 1u;
        // addu $s1, $zero, $a3
        c.S1 = c.A3;
        // andi $a1, $a1, 0xFFFF
        c.A1 = c.A1 & 0xFFFFu;
        // sll $a1, $a1, 5
        c.A1 = c.A1 << 5;
        // sh $v0, 0x36($sp)
        mem.WriteU16(c.SP + 0x36u, (ushort)c.V0);
        // lui $v0, 0x8007
        c.V0 = 2147942400u; 
        // addiu $v0, $v0, -0x3434
        c.V0 = c.V0 - 13364u;
        // addu $s4, $a1, $v0
        c.S4 = c.A1 + c.V0;
        // andi $a2, $a2, 0xFFFF
        c.A2 = c.A2 & 0xFFFFu;
        // sll $a2, $a2, 5
        c.A2 = c.A2 << 5;
        // addu $s3, $a2, $v0
        c.S3 = c.A2 + c.V0;
        // blez $s1, 0x13C
        if ((int)c.S1 <= 0)
        {
            // sh $v1, 0x30($sp)
            mem.WriteU16(c.SP + 0x30u, (ushort)c.V1);
            // With a count of zero or less, nothing is blended, uploaded or recorded. Only the
            // saved registers are restored.
            goto L_000DAAE0;
        }
        // sh $v1, 0x30($sp)
        mem.WriteU16(c.SP + 0x30u, (ushort)c.V1);
        // addiu $s6, $zero, 0x1000
        c.S6 = 4096u;
        // sll $v0, $s0, 12
        c.V0 = c.S0 << 12;
// One pass per step. S0 runs from 0 to count-1, and V0 holds step << 12 on entry.
L_000DA850:
        Interrupts.Poll(c, m);
        // The weight of palette B is a 4.12 fraction, t = (step << 12) / count. For a count of 4
        // and step 1 that gives 4096 / 4 = 1024, so B gets 1024 and A gets 3072.
        if (c.S1 != 0u) // bnez $s1, 0xDA880
        {
            // div $zero, $v0, $s1
            if (c.V0 == 0x80000000u && c.S1 == 0xffffffffu) { c.LO = 0x80000000u; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.S1); c.HI = (uint)((int)c.V0 % (int)c.S1); }
        }
        if (c.S1 == 0u) // teq $s1, $zero, 7
        {
            // This trap is never reached here, because the count was checked positive before the
            // loop.
            Bios.Break(c, m); // Integer divide by zero
        }
        // addiu $at, $zero, -1
        c.At = 4294967295u;
        // A positive count is never -1, so the overflow trap below cannot fire from this method.
        if (c.S1 != c.At) // bne $s1, $at, 0xDA880
        {
            // lui $at, 0x8000
            c.At = 2147483648u; /* 0x80000000 */
        }
        else
        {
            // lui $at, 0x8000
            c.At = 2147483648u; // 0x80000000
            if (c.V0 == c.At) // teq $v0, $at, 6
            {
                Bios.Break(c, m); // Signed overflow
            }
        }
        // mflo $t5
        c.T5 = c.LO;
        // addu $t4, $zero, $zero
        c.T4 = 0u;
        // addu $t3, $zero, $s3
        c.T3 = c.S3;
        // addu $t2, $zero, $s4
        c.T2 = c.S4;
        // subu $t6, $s6, $t5
        c.T6 = c.S6 - c.T5;
// One pass per colour. T2 walks palette A and T3 walks palette B, two bytes per entry. Red, green
// and blue are the 5-bit fields at bits 0, 5 and 10.
L_000DA8B0:
        Interrupts.Poll(c, m);
        // lhu $a1, 0($t2)
        c.A1 = mem.ReadU16(c.T2);
        // andi $v0, $a1, 0x1F
        c.V0 = c.A1 & 0x1Fu;
        // mult $v0, $t6
        {
            // Each product is at most 31 * 4096 = 126976, so HI stays zero and only LO is used.
            long p = (long)(int)c.V0 * (int)c.T6;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
        }
        // lhu $t0, 0($t3)
        c.T0 = mem.ReadU16(c.T3);
        // mflo $a3
        c.A3 = c.LO;
        // andi $v0, $t0, 0x1F
        c.V0 = c.T0 & 0x1Fu;
        // mult $v0, $t5
        {
            long p = (long)(int)c.V0 * (int)c.T5;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
        }
        // lhu $a0, 0($t2)
        c.A0 = mem.ReadU16(c.T2);
        // mflo $t1
        c.T1 = c.LO;
        // srl $v0, $a0, 5
        c.V0 = c.A0 >> 5;
        // andi $v0, $v0, 0x1F
        c.V0 = c.V0 & 0x1Fu;
        // mult $v0, $t6
        {
            long p = (long)(int)c.V0 * (int)c.T6;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
        }
        // lhu $v1, 0($t3)
        c.V1 = mem.ReadU16(c.T3);
        // mflo $a2
        c.A2 = c.LO;
        // srl $v0, $v1, 5
        c.V0 = c.V1 >> 5;
        // andi $v0, $v0, 0x1F
        c.V0 = c.V0 & 0x1Fu;
        // mult $v0, $t5
        {
            long p = (long)(int)c.V0 * (int)c.T5;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
        }
        // mflo $v0
        c.V0 = c.LO;
        // srl $a0, $a0, 10
        c.A0 = c.A0 >> 10;
        // andi $a0, $a0, 0x1F
        c.A0 = c.A0 & 0x1Fu;
        // mult $a0, $t6
        {
            long p = (long)(int)c.A0 * (int)c.T6;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
        }
        // addiu $t3, $t3, 2
        c.T3 = c.T3 + 2u;
        // addiu $t2, $t2, 2
        c.T2 = c.T2 + 2u;
        // andi $a1, $a1, 0x8000
        c.A1 = c.A1 & 0x8000u;
        // andi $t0, $t0, 0x8000
        c.T0 = c.T0 & 0x8000u;
        // or $a1, $a1, $t0
        c.A1 = c.A1 | c.T0;
        // mflo $a0
        c.A0 = c.LO;
        // srl $v1, $v1, 10
        c.V1 = c.V1 >> 10;
        // andi $v1, $v1, 0x1F
        c.V1 = c.V1 & 0x1Fu;
        // mult $v1, $t5
        {
            long p = (long)(int)c.V1 * (int)c.T5;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
        }
        // addiu $t0, $sp, 0x10
        c.T0 = c.SP + 0x10u;
        // addu $a3, $a3, $t1
        c.A3 = c.A3 + c.T1;
        // srl $a3, $a3, 0xc
        c.A3 = c.A3 >> 12;
        // or $a1, $a1, $a3
        c.A1 = c.A1 | c.A3;
        // addu $a2, $a2, $v0
        c.A2 = c.A2 + c.V0;
        // srl $a2, $a2, 0xc
        c.A2 = c.A2 >> 12;
        // sll $a2, $a2, 5
        c.A2 = c.A2 << 5;
        // or $a1, $a1, $a2
        c.A1 = c.A1 | c.A2;
        // sll $v1, $t4, 1
        c.V1 = c.T4 << 1;
        // addiu $t4, $t4, 1
        c.T4 = c.T4 + 1u;
        // addu $v1, $v1, $t0
        c.V1 = c.V1 + c.T0;
        // mflo $v0
        c.V0 = c.LO;
        // addu $a0, $a0, $v0
        c.A0 = c.A0 + c.V0;
        // srl $a0, $a0, 0xc
        c.A0 = c.A0 >> 12;
        // sll $a0, $a0, 0xa
        c.A0 = c.A0 << 10;
        // or $a1, $a1, $a0
        c.A1 = c.A1 | c.A0;
        // slti $v0, $t4, 0x10
        c.V0 = ((int)c.T4 < (int)16u) ? 1u : 0u;
        // T4 is already incremented, so the exit comes after 16 entries. The 16th entry is stored
        // after the loop.
        if (c.V0 == 0u) // beqz $v0, 0xDA980
        {
            goto L_000DA980;
        }
        // sh $a1, 0($v1)
        mem.WriteU16(c.V1, (ushort)c.A1);
        // j 0xDA8B0
        goto L_000DA8B0;
// The stack rect at SP+0x30 is x from A0[0], y = A0[1] + step, width 16 and height 1. The buffer
// at SP+0x10 holds the blended row. Each step therefore lands on its own row below the base y.
L_000DA980:
        // sh $a1, 0($v1)
        mem.WriteU16(c.V1, (ushort)c.A1);
        // addiu $a0, $sp, 0x30
        c.A0 = c.SP + 0x30u;
        // lhu $v0, 2($s2)
        c.V0 = mem.ReadU16(c.S2 + 2u);
        // addu $a1, $zero, $t0
        c.A1 = c.T0;
        // addu $v0, $v0, $s0
        c.V0 = c.V0 + c.S0;
        // sh $v0, 0x32($sp)
        mem.WriteU16(c.SP + 0x32u, (ushort)c.V0);
        // jal 0x800CA580
        c.RA = 2149329232u;
        // nop 

        SoTN_main.LoadImage(c, m);
        // lh $a0, 0x30($sp)
        c.A0 = (uint)(int)(short)mem.ReadU16(c.SP + 0x30u);
        // jal 0x800CA3B0
        c.RA = 2149329248u;
        // lh $a1, 0x32($sp)
        c.A1 = (uint)(int)(short)mem.ReadU16(c.SP + 0x32u);

        // GetClut gets the same x,y sign-extended. Its result is stored as a halfword in the table
        // at 0x8004_0000 - 0x3EFC, slot (fifth argument + step). Slots first..first+count-1 are
        // written.
        SoTN_main.GetClut(c, m);
        // addu $v1, $s5, $s0
        c.V1 = c.S5 + c.S0;
        // addiu $s0, $s0, 1
        c.S0 = c.S0 + 1u;
        // sll $v1, $v1, 1
        c.V1 = c.V1 << 1;
        // lui $at, 0x8004
        c.At = 2147745792u; 
        // addu $at, $at, $v1
        c.At = c.At + c.V1;
        // sh $v0, -0x3EFC($at)
        mem.WriteU16(c.At - 16124u, (ushort)c.V0);
        // slt $v0, $s0, $s1
        c.V0 = ((int)c.S0 < (int)c.S1) ? 1u : 0u;
        // Steps stop at count-1. Step 0 reproduces palette A exactly, because (a * 4096) >> 12 =
        // a. The last step still carries weight (count-1)/count of B, so B itself is never
        // uploaded.
        if (c.V0 == 0u) // beqz $v0, 0xDAAD0
        {
            // nop 

            goto L_000DAAD0;
        }
        // sll $v0, $s0, 12
        c.V0 = c.S0 << 12;
        // j 0xDA850
        goto L_000DA850;
L_000DAAD0:
        // sll $v0, $s0, 12
        c.V0 = c.S0 << 12;
// This exit is shared with the empty-count path.
L_000DAAE0:
        // lw $ra, 0x5C($sp)
        c.RA = mem.ReadU32(c.SP + 0x5Cu);
        // lw $s6, 0x58($sp)
        c.S6 = mem.ReadU32(c.SP + 0x58u);
        // lw $s5, 0x54($sp)
        c.S5 = mem.ReadU32(c.SP + 0x54u);
        // lw $s4, 0x50($sp)
        c.S4 = mem.ReadU32(c.SP + 0x50u);
        // lw $s3, 0x4C($sp)
        c.S3 = mem.ReadU32(c.SP + 0x4Cu);
        // lw $s2, 0x48($sp)
        c.S2 = mem.ReadU32(c.SP + 0x48u);
        // lw $s1, 0x44($sp)
        c.S1 = mem.ReadU32(c.SP + 0x44u);
        // lw $s0, 0x40($sp)
        c.S0 = mem.ReadU32(c.SP + 0x40u);
        // addiu $sp, $sp, 0x60
        c.SP = c.SP + 0x60u;
        // jr $ra
        return;
    }
    /// <summary>
    /// Plays sound A0 with pan and volume taken from halfwords +2 (x) and +6 (y) of the structure
    /// pointed to by 0x8007_0000 - 0x3C48. Both are measured from a centre of 128.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_nz0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // lui $v0, 0x8007
        c.V0 = 2147942400u; 
        // lw $v0, -0x3C48($v0)
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        // addiu $sp, $sp, -0x18
        c.SP = c.SP - 24u;
        // sw $ra, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.RA);
        // lh $v0, 2($v0)
        c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2u);
        // addiu $a1, $v0, -0x80
        c.A1 = c.V0 - 128u; /* -0x80u */
        // bgez $a1, 0xDC5B4
        if ((int)c.A1 >= 0)
        {
            // addu $v0, $zero, $a1
            c.V0 = c.A1;
            // j 0xDC5BC
            goto L_000DC5BC;
        }
        // addu $v0, $zero, $a1
        c.V0 = c.A1;
        // subu $v0, $zero, $v0
        c.V0 = 0u - c.V0;
// Pan = (|x - 128| - 32) >> 5, sign-extended to 16 bits. For x = 224 that is (96 - 32) >> 5 = 2.
// For x = 0 it is (128 - 32) >> 5 = 3 before the side sign is applied.
L_000DC5BC:
        // addiu $v0, $v0, -0x20
        c.V0 = c.V0 - 32u; /* -0x20u */
        // sra $v0, $v0, 5
        c.V0 = (uint)((int)c.V0 >> 5);
        // addu $a2, $zero, $v0
        c.A2 = c.V0;
        // sll $v0, $v0, 0x10
        c.V0 = c.V0 << 16;
        // sra $v1, $v0, 0x10
        c.V1 = (uint)((int)c.V0 >> 16);
        // slti $v0, $v1, 9
        c.V0 = ((int)c.V1 < (int)9u) ? 1u : 0u;
        // A pan of 9 or more is clamped to 8. A value within 32 of centre comes out negative and
        // is clamped to 0.
        if (c.V0 == 0u) // beqz $v0, 0xDC5DC
        {
            // addiu $a2, $zero, 8
            c.A2 = 8u;

            goto L_000DC5D0;
        }
        // bgez $v1, 0xDC5D0
        if ((int)c.V1 >= 0)
        {
            // nop 

            goto L_000DC5D0;
        }
        // addu $a2, $zero, $zero
        c.A2 = 0u;
// Left of centre (x - 128 < 0) negates the pan, so x = 0 ends at -3.
L_000DC5D0:
        // bgez $a1, 0xDC5F4
        if ((int)c.A1 >= 0)
        {
            // nop 

            goto L_000DC5F4;
        }
        // subu $a2, $zero, $a2
        c.A2 = 0u - c.A2;
L_000DC5F4:
        // bgez $a1, 0xDC604
        if ((int)c.A1 >= 0)
        {
            // addu $v0, $zero, $a1
            c.V0 = c.A1;
            // j 0xDC60C
            goto L_000DC60C;
        }
        // addu $v0, $zero, $a1
        c.V0 = c.A1;
        // subu $v0, $zero, $v0
        c.V0 = 0u - c.V0;
// The distance starts as |x - 128| - 96, so the first 96 pixels either side cost nothing.
L_000DC60C:
        // lui $v1, 0x8007
        c.V1 = 2147942400u; 
        // lw $v1, -0x3C48($v1)
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        // addiu $a1, $v0, -0x60
        c.A1 = c.V0 - 96u; /* -0x60u */
        // lh $v0, 6($v1)
        c.V0 = (uint)(int)(short)mem.ReadU16(c.V1 + 6u);
        // addiu $v0, $v0, -0x80
        c.V0 = c.V0 - 128u; /* -0x80u */
        // bgez $v0, 0xDC65C
        if ((int)c.V0 >= 0)
        {
            // nop 

            goto L_000DC65C;
        }
        // subu $v0, $zero, $v0
        c.V0 = 0u - c.V0;
// The vertical offset only adds once |y - 128| exceeds 112.
L_000DC65C:
        // addiu $v0, $v0, -0x70
        c.V0 = c.V0 - 112u; /* -0x70 */
        // blez $v0, 0xDC670
        if ((int)c.V0 <= 0)
        {
            // addu $v1, $zero, $a1
            c.V1 = c.A1;

            goto L_000DC670;
        }
        // addu $v1, $zero, $a1
        c.V1 = c.A1;
        // addu $v1, $a1, $v0
        c.V1 = c.A1 + c.V0;
// A distance that is negative as a 16-bit value becomes 0. The shift of 17 after 16 halves it.
L_000DC670:
        // sll $v0, $v1, 0x10
        c.V0 = c.V1 << 16;
        // bgez $v0, 0xDC6B8
        if ((int)c.V0 >= 0)
        {
            // sra $v0, $v0, 0x11
            c.V0 = (uint)((int)c.V0 >> 17);

            goto L_000DC6B8;
        }
        // sra $v0, $v0, 0x11
        c.V0 = (uint)((int)c.V0 >> 17);
        // addu $v1, $zero, $zero
        c.V1 = 0u;
        // sll $v0, $v1, 0x10
        c.V0 = c.V1 << 16;
        // sra $v0, $v0, 0x11
        c.V0 = (uint)((int)c.V0 >> 17);
// Volume = 127 - distance / 2. For x = 0 and y = 128 the distance is 32, which gives 127 - 16 =
// 111. Near centre the volume is 127.
L_000DC6B8:
        // addiu $v1, $zero, 0x7F
        c.V1 = 127u;
        // subu $a1, $v1, $v0
        c.A1 = c.V1 - c.V0;
        // blez $a1, 0xDC730
        if ((int)c.A1 <= 0)
        {
            // sll $a0, $a0, 0x10
            c.A0 = c.A0 << 16;

            // Once the distance reaches 254 the volume is 0 or less and no sound is issued.
            goto L_000DC730;
        }
        // sll $a0, $a0, 0x10
        c.A0 = c.A0 << 16;
        // sll $a2, $a2, 0x10
        c.A2 = c.A2 << 16;
        // lui $v0, 0x8004
        c.V0 = 2147745792u; 
        // lw $v0, -0x37A8($v0)
        c.V0 = mem.ReadU32(c.V0 - 14248u);
        // sra $a0, $a0, 0x10
        c.A0 = (uint)((int)c.A0 >> 16);
        // sra $a2, $a2, 0x10
        c.A2 = (uint)((int)c.A2 >> 16);
        // jal 0x800CACD8
        c.RA = 2149329560u;
        // nop 

        Dispatcher.Call(c, m, c.V0);
// Only the call site above passes A0 (sign-extended id), A1 (volume) and A2 (pan) to the routine
// held at 0x8004_0000 - 0x37A8.
L_000DC730:
        // lw $ra, 0x10($sp)
        c.RA = mem.ReadU32(c.SP + 0x10u);
        // addiu $sp, $sp, 0x18
        c.SP = c.SP + 24u;
        // jr $ra
        return;
    }
    /// <summary>
    /// Per-frame handler with two states, chosen by the halfword at +0x2C. State 0 sets the orb up
    /// and returns. State 1 steers, moves and redraws it. Any other value returns untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySoulStealOrb_nz0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // addiu $sp, $sp, -0x20
        c.SP = c.SP - 32u;
        // sw $s1, 0x14($sp)
        mem.WriteU32(c.SP + 20u, c.S1);
        // addu $s1, $zero, $a0
        c.S1 = c.A0;
        // sw $ra, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.RA);
        // sw $s0, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.S0);
        // lhu $v1, 0x2C($s1)
        c.V1 = mem.ReadU16(c.S1 + 44u);
        // beqz $v1, 0xD411C
        if (c.V1 == 0u)
        {
            // addiu $v0, $zero, 1
            c.V0 = 1u;

            // State 0 runs the setup only. Movement begins on the next call.
            goto L_000D411C;
        }
        // addiu $v0, $zero, 1
        c.V0 = 1u;
        // beq $v1, $v0, 0xD4168
        if (c.V1 == c.V0)
        {
            // addiu $v1, $zero, 0x10
            c.V1 = 16u;

            // State 1 is the per-frame update. Other states fall to the exit.
            goto L_000D4168;
        }
        // addiu $v1, $zero, 0x10
        c.V1 = 16u;
        // j 0xD429C
        goto L_000D429C;
// The routine at 0x8004_0000 - 0x3848 is called with (4, 1), and its result is read as a signed
// 16-bit index. -1 destroys the entity. Otherwise the index is kept at +0x64 and picks a 52-byte
// record (index * 13 * 4) in the table at 0x8008_6FEC. Halfword +0x32 of that record is set to 8,
// +0x54 is cleared and bit 0x800000 is set in +0x34.
L_000D411C:
        // addiu $a0, $zero, 4
        c.A0 = 4u;
        // lui $v0, 0x8004
        c.V0 = 2147745792u; 
        // lw $v0, -0x3848($v0)
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        // addiu $a1, $zero, 1
        c.A1 = 1u;
        // jal 0x800CACD8
        c.RA = 2149329652u;
        // nop 

        Dispatcher.Call(c, m, c.V0);
        // sll $v0, $v0, 0x10
        c.V0 = c.V0 << 16;
        // sra $s0, $v0, 0x10
        c.S0 = (uint)((int)c.V0 >> 16);
        // addiu $v0, $zero, -1
        c.V0 = 4294967295u;
        // beq $s0, $v0, 0xD41F0
        if (c.S0 == c.V0)
        {
            // nop 

            goto L_000D41F0;
        }
        // lui $a0, 0x8018
        c.A0 = 2149056512u; // 0x80180000
        // addiu $a0, $a0, 0xBD4
        c.A0 = c.A0 + 3028u; /* 0xBD4 */
        // jal 0xD4274
        c.RA = 2149329688u;
        // nop 

        InitializeEntity_nz0(c, m);
        // addu $a0, $zero, $s1
        c.A0 = c.S1;
        // lui $a1, 0x8007
        c.A1 = 2147942400u; 
        // addiu $a1, $a1, 0x33D8
        c.A1 = c.A1 + 13272u; /* 0x33D8 */
        // sll $v0, $s0, 1
        c.V0 = c.S0 << 1;
        // addu $v0, $v0, $s0
        c.V0 = c.V0 + c.S0;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // addu $v0, $v0, $s0
        c.V0 = c.V0 + c.S0;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // addiu $v1, $zero, 8
        c.V1 = 8u;
        // lui $at, 0x8008
        c.At = 2148007936u; 
        // addu $at, $at, $v0
        c.At = c.At + c.V0;
        // sh $v1, 0x701E($at)
        mem.WriteU16(c.At + 28702u, (ushort)c.V1);
        // lw $v0, 0x34($s1)
        c.V0 = mem.ReadU32(c.S1 + 52u);
        // lui $v1, 0x80
        c.V1 = 8388608u; /* 0x800000 */
        // sw $s0, 0x64($s1)
        mem.WriteU32(c.S1 + 100u, c.S0);
        // sh $zero, 0x54($s1)
        mem.WriteU16(c.S1 + 84u, (ushort)0);
        // or $v0, $v0, $v1
        c.V0 = c.V0 | c.V1;
        // sw $v0, 0x34($s1)
        mem.WriteU32(c.S1 + 52u, c.V0);
        // jal 0xD3E1C
        c.RA = 2149329764u;
        // nop 

        GetAngleBetweenEntities_nz0(c, m);
        // addu $s0, $zero, $v0
        c.S0 = c.V0;
        // lh $v1, 6($s1)
        c.V1 = (uint)(int)(short)mem.ReadU16(c.S1 + 6u);
        // lui $a0, 0x8007
        c.A0 = 2147942400u; 
        // lh $a0, 0x33DA($a0)
        c.A0 = (uint)(int)(short)mem.ReadU16(c.A0 + 13274u);
        // slti $a2, $v1, 0x71
        c.A2 = ((int)c.V1 < (int)113u) ? 1u : 0u;
        // lh $v1, 2($s1)
        c.V1 = (uint)(int)(short)mem.ReadU16(c.S1 + 2u);
        // slt $v1, $v1, $a0
        c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
        // beqz $v1, 0xD414C
        if (c.V1 == 0u)
        {
            // xori $a1, $a2, 1
            c.A1 = c.A2 ^ 1u;

            goto L_000D414C;
        }
        // xori $a1, $a2, 1
        c.A1 = c.A2 ^ 1u;
        // addu $a1, $zero, $a2
        c.A1 = c.A2;
// The side flag is (y < 113) when x is left of the target's x at 0x8007_33DA, and its inverse
// otherwise. A set flag subtracts the random deflection from the direct angle, and a clear flag
// adds it.
L_000D414C:
        // andi $v0, $a1, 0xFFFF
        c.V0 = c.A1 & 0xFFFFu;
        // beqz $v0, 0xD418C
        if (c.V0 == 0u)
        {
            // nop 

            goto L_000D418C;
        }
        // jal 0xD4880
        c.RA = 2149329828u;
        // nop 

        Random_nz0(c, m);
        // andi $v0, $v0, 7
        c.V0 = c.V0 & 7u;
        // sll $v0, $v0, 1
        c.V0 = c.V0 << 1;
        // lui $at, 0x8018
        c.At = 2149056512u; 
        // addu $at, $at, $v0
        c.At = c.At + c.V0;
        // lhu $v0, 0x1F80($at)
        c.V0 = mem.ReadU16(c.At + 8064u);
        // subu $v0, $s0, $v0
        c.V0 = c.S0 - c.V0;
        // j 0xD41A4
        goto L_000D41A4;
// The deflection is one of 8 halfwords at 0x8018_1F80, picked by the low 3 bits of Random_nz0.
L_000D418C:
        // jal 0xD4880
        c.RA = 2149329864u;
        // nop 

        Random_nz0(c, m);
        // andi $v0, $v0, 7
        c.V0 = c.V0 & 7u;
        // sll $v0, $v0, 1
        c.V0 = c.V0 << 1;
        // lui $at, 0x8018
        c.At = 2149056512u; 
        // addu $at, $at, $v0
        c.At = c.At + c.V0;
        // lhu $v0, 0x1F80($at)
        c.V0 = mem.ReadU16(c.At + 8064u);
        // addu $v0, $v0, $s0
        c.V0 = c.V0 + c.S0;
// Starting state: heading at +0x7C, speed 0x400 at +0x80, turn rate 0 at +0x7E and +0x3C cleared.
L_000D41A4:
        // sh $v0, 0x7C($s1)
        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
        // addiu $v0, $zero, 0x400
        c.V0 = 1024u;
        // sh $v0, 0x80($s1)
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        // sh $zero, 0x7E($s1)
        mem.WriteU16(c.S1 + 126u, (ushort)0);
        // sh $zero, 0x3C($s1)
        mem.WriteU16(c.S1 + 60u, (ushort)0);
        // j 0xD429C
        goto L_000D429C;
// +0x82 counts update frames. +0x3C becomes 1 only on the frame it reaches exactly 16.
L_000D4168:
        // lhu $v0, 0x82($s1)
        c.V0 = mem.ReadU16(c.S1 + 130u);
        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1u;
        // sh $v0, 0x82($s1)
        mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
        // sll $v0, $v0, 0x10
        c.V0 = c.V0 << 16;
        // sra $v0, $v0, 0x10
        c.V0 = (uint)((int)c.V0 >> 16);
        // bne $v0, $v1, 0xD4198
        if (c.V0 != c.V1)
        {
            // addiu $v0, $zero, 1
            c.V0 = 1u;

            goto L_000D4198;
        }
        // addiu $v0, $zero, 1
        c.V0 = 1u;
        // sh $v0, 0x3C($s1)
        mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
// A nonzero byte at +0x48 ends the orb. The halfword at 0x8007_2F76 is set to 1 and 0x8007_2F78 to
// 8 only when that flag was still zero. Destruction happens either way.
L_000D4198:
        // lbu $v0, 0x48($s1)
        c.V0 = mem.ReadU8(c.S1 + 72u);
        // beqz $v0, 0xD4220
        if (c.V0 == 0u)
        {
            // nop 

            goto L_000D4220;
        }
        // lui $v1, 0x8007
        c.V1 = 2147942400u; 
        // addiu $v1, $v1, 0x2F76
        c.V1 = c.V1 + 12150u; /* 0x2F76 */
        // lhu $v0, 0($v1)
        c.V0 = mem.ReadU16(c.V1);
        // bnez $v0, 0xD41F0
        if (c.V0 != 0u)
        {
            // addiu $v0, $zero, 1
            c.V0 = 1u;

            goto L_000D41F0;
        }
        // addiu $v0, $zero, 1
        c.V0 = 1u;
        // sh $v0, 0($v1)
        mem.WriteU16(c.V1, (ushort)c.V0);
        // addiu $v0, $zero, 8
        c.V0 = 8u;
        // lui $at, 0x8007
        c.At = 2147942400u; 
        // sh $v0, 0x2F78($at)
        mem.WriteU16(c.At + 12152u, (ushort)c.V0);
// This destroy is shared by a failed setup and the +0x48 exit.
L_000D41F0:
        // addu $a0, $zero, $s1
        c.A0 = c.S1;
        // jal 0xD4340
        c.RA = 2149330016u;
        // nop 

        DestroyEntity_nz0(c, m);
        // j 0xD429C
        goto L_000D429C;
// Each frame +0x1C grows by 16 and is copied to +0x1A while +0x1A is under 256. The turn rate
// grows by 2 up to 512 and the speed by 4 up to 2048. The checks come before each add, so from 0
// and 0x400 the last two end exactly at 512 and 2048.
L_000D4220:
        // lh $v0, 0x1A($s1)
        c.V0 = (uint)(int)(short)mem.ReadU16(c.S1 + 26u);
        // slti $v0, $v0, 0x100
        c.V0 = ((int)c.V0 < (int)256u) ? 1u : 0u;
        // beqz $v0, 0xD4248
        if (c.V0 != 0u)
        {
            // lhu $v0, 0x1C($s1)
            c.V0 = mem.ReadU16(c.S1 + 28u);
            // addiu $v0, $v0, 0x10
            c.V0 = c.V0 + 16u;
            // sh $v0, 0x1C($s1)
            mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
            // sh $v0, 0x1A($s1)
            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
        }
        // lhu $v0, 0x7E($s1)
        c.V0 = mem.ReadU16(c.S1 + 126u);
        // sltiu $v0, $v0, 0x200
        c.V0 = (c.V0 < 512u) ? 1u : 0u;
        // beqz $v0, 0xD4278
        if (c.V0 != 0u)
        {
            // lhu $v0, 0x7E($s1)
            c.V0 = mem.ReadU16(c.S1 + 126u);
            // addiu $v0, $v0, 2
            c.V0 = c.V0 + 2u;
            // sh $v0, 0x7E($s1)
            mem.WriteU16(c.S1 + 126u, (ushort)c.V0);
        }
        // lhu $v0, 0x80($s1)
        c.V0 = mem.ReadU16(c.S1 + 128u);
        // sltiu $v0, $v0, 0x800
        c.V0 = (c.V0 < 2048u) ? 1u : 0u;
        // beqz $v0, 0xD427C
        if (c.V0 != 0u)
        {
            // lhu $v0, 0x80($s1)
            c.V0 = mem.ReadU16(c.S1 + 128u);
            // addiu $v0, $v0, 4
            c.V0 = c.V0 + 4u;
            // sh $v0, 0x80($s1)
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        }
        // lui $a1, 0x8007
        c.A1 = 2147942400u; 
        // addiu $a1, $a1, 0x33D8
        c.A1 = c.A1 + 13272u; /* 0x33D8 */
        // jal 0xD3E1C
        c.RA = 2149330152u;
        // addu $a0, $zero, $s1
        c.A0 = c.S1;

        // The target angle is recomputed every frame. GetNormalizedAngle gets (turn rate, current
        // heading, target), and its result becomes the new heading at +0x7C, stored in the delay
        // slot.
        GetAngleBetweenEntities_nz0(c, m);
        // lhu $a0, 0x7E($s1)
        c.A0 = mem.ReadU16(c.S1 + 126u);
        // lhu $a1, 0x7C($s1)
        c.A1 = mem.ReadU16(c.S1 + 124u);
        // andi $a2, $v0, 0xFFFF
        c.A2 = c.V0 & 0xFFFFu;
        // jal 0xD3F28
        c.RA = 2149330168u;
        // nop 

        GetNormalizedAngle_nz0(c, m);
        // lhu $a1, 0x80($s1)
        c.A1 = mem.ReadU16(c.S1 + 128u);
        // andi $a0, $v0, 0xFFFF
        c.A0 = c.V0 & 0xFFFFu;
        // jal 0xD47E4
        c.RA = 2149330184u;
        // sh $v0, 0x7C($s1)
        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);

        // UnkEntityFunc0 gets the new heading and the speed, and then MoveEntity runs. After
        // AnimateEntity, record +0x64 is refilled from row (frame at +0x56) - 1 of the 16-byte
        // rows at 0x8018_1F90; frame 2 starts 16 bytes in. Corners 0/2 get x + dx and 1/3 that
        // plus the width. Corners 0/1 get y + dy and 2/3 that plus the height. The four UV bytes
        // sit at every other byte. The record's +0x1A gets 0x18, +0xE gets 0x194, +0x26 takes
        // entity +0x24, and +0x32 is cleared.
        UnkEntityFunc0_nz0(c, m);
        // addu $a0, $zero, $s1
        c.A0 = c.S1;
        // jal 0xD4724
        c.RA = 2149330192u;
        // nop 

        MoveEntity_nz0(c, m);
        // lui $a0, 0x8018
        c.A0 = 2149056512u; 
        // addiu $a0, $a0, 0x1FF0
        c.A0 = c.A0 + 8176u; /* 0x1FF0 */
        // lw $v1, 0x64($s1)
        c.V1 = mem.ReadU32(c.S1 + 100u);
        // addu $a1, $zero, $s1
        c.A1 = c.S1;
        // sll $v0, $v1, 1
        c.V0 = c.V1 << 1;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // lui $v1, 0x8008
        c.V1 = 2148007936u; 
        // addiu $v1, $v1, 0x6FEC
        c.V1 = c.V1 + 28652u; /* 0x6FEC */
        // addu $s0, $v0, $v1
        c.S0 = c.V0 + c.V1;
        // jal 0xD477C
        c.RA = 2149330244u;
        // nop 

        AnimateEntity_nz0(c, m);
        // addiu $v0, $zero, 0x18
        c.V0 = 24u;
        // sh $v0, 0x1A($s0)
        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
        // addiu $v0, $zero, 0x194
        c.V0 = 404u;
        // sh $v0, 0xE($s0)
        mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
        // lhu $v0, 0x56($s1)
        c.V0 = mem.ReadU16(c.S1 + 86u);
        // lui $v1, 0x8018
        c.V1 = 2149056512u; 
        // addiu $v1, $v1, 0x1F90
        c.V1 = c.V1 + 8080u; /* 0x1F90 */
        // sll $v0, $v0, 3
        c.V0 = c.V0 << 3;
        // addiu $v0, $v0, -8
        c.V0 = c.V0 - 8u; /* -8 */
        // andi $v0, $v0, 0xFFFF
        c.V0 = c.V0 & 0xFFFFu;
        // sll $v0, $v0, 1
        c.V0 = c.V0 << 1;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // lhu $v1, 2($s1)
        c.V1 = mem.ReadU16(c.S1 + 2u);
        // lhu $a0, 0($v0)
        c.A0 = mem.ReadU16(c.V0);
        // addiu $v0, $v0, 2
        c.V0 = c.V0 + 2u;
        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;
        // sh $v1, 0x20($s0)
        mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
        // sh $v1, 8($s0)
        mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
        // lhu $v1, 6($s1)
        c.V1 = mem.ReadU16(c.S1 + 6u);
        // lhu $a0, 0($v0)
        c.A0 = mem.ReadU16(c.V0);
        // addiu $v0, $v0, 2
        c.V0 = c.V0 + 2u;
        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;
        // sh $v1, 0x16($s0)
        mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
        // sh $v1, 0xA($s0)
        mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
        // lhu $v1, 8($s0)
        c.V1 = mem.ReadU16(c.S0 + 8u);
        // lhu $a0, 0($v0)
        c.A0 = mem.ReadU16(c.V0);
        // addiu $v0, $v0, 2
        c.V0 = c.V0 + 2u;
        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;
        // sh $v1, 0x2C($s0)
        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
        // sh $v1, 0x14($s0)
        mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
        // lhu $v1, 0xA($s0)
        c.V1 = mem.ReadU16(c.S0 + 10u);
        // lhu $a0, 0($v0)
        c.A0 = mem.ReadU16(c.V0);
        // addiu $v0, $v0, 2
        c.V0 = c.V0 + 2u;
        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;
        // sh $v1, 0x2E($s0)
        mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
        // sh $v1, 0x22($s0)
        mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
        // lbu $v1, 0($v0)
        c.V1 = mem.ReadU8(c.V0);
        // addiu $v0, $v0, 2
        c.V0 = c.V0 + 2u;
        // sb $v1, 0x24($s0)
        mem.WriteU8(c.S0 + 36u, (byte)c.V1);
        // sb $v1, 0xC($s0)
        mem.WriteU8(c.S0 + 12u, (byte)c.V1);
        // lbu $v1, 0($v0)
        c.V1 = mem.ReadU8(c.V0);
        // addiu $v0, $v0, 2
        c.V0 = c.V0 + 2u;
        // sb $v1, 0x19($s0)
        mem.WriteU8(c.S0 + 25u, (byte)c.V1);
        // sb $v1, 0xD($s0)
        mem.WriteU8(c.S0 + 13u, (byte)c.V1);
        // lbu $v1, 0($v0)
        c.V1 = mem.ReadU8(c.V0);
        // sb $v1, 0x30($s0)
        mem.WriteU8(c.S0 + 48u, (byte)c.V1);
        // sb $v1, 0x18($s0)
        mem.WriteU8(c.S0 + 24u, (byte)c.V1);
        // lbu $v0, 2($v0)
        c.V0 = mem.ReadU8(c.V0 + 2u);
        // sb $v0, 0x31($s0)
        mem.WriteU8(c.S0 + 49u, (byte)c.V0);
        // sb $v0, 0x25($s0)
        mem.WriteU8(c.S0 + 37u, (byte)c.V0);
        // lhu $v0, 0x24($s1)
        c.V0 = mem.ReadU16(c.S1 + 36u);
        // sh $v0, 0x26($s0)
        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
        // sh $zero, 0x32($s0)
        mem.WriteU16(c.S0 + 50u, (ushort)0);
// Exit shared by all states, including setup and destruction.
L_000D429C:
        // lw $ra, 0x18($sp)
        c.RA = mem.ReadU32(c.SP + 24u);
        // lw $s1, 0x14($sp)
        c.S1 = mem.ReadU32(c.SP + 20u);
        // lw $s0, 0x10($sp)
        c.S0 = mem.ReadU32(c.SP + 16u);
        // addiu $sp, $sp, 0x20
        c.SP = c.SP + 32u;
        // jr $ra
        return;
    }
}
