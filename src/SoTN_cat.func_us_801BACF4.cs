using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_cat
{
    /// <summary>
    /// Per-frame update for one entity, whose pointer arrives in A0 and is kept in S4. The step at
    /// +0x2C selects the work. Step 0 links and sets up the pieces. Step 1 raises the fade level at
    /// +0x7E. Step 2 lowers it and destroys the entity once it goes negative. Any other value only
    /// redraws. Every path that does not destroy the entity ends in the redraw at L_801BAEF4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BACF4(CpuContext c, IMemory m)
    {
        // Throws InvalidCastException unless m is a PSMemory; every access below goes through mem.
        var mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33DA); //$v0, $v0, 0x33DA
        // The frame is 0x68 bytes. S0-S7, FP and RA are saved at 0x40..0x64 and restored at
        // L_801BB044. The word at SP+0x10 receives the collision call's result. Every exit has to
        // pass through L_801BB044 so the saved registers are put back.
        c.SP -= 0x68; //$sp, $sp, 0x68
        mem.WriteU32(c.SP + 0x50, c.S4); //$s4, 0x50($sp)
        c.S4 = c.A0;
        mem.WriteU32(c.SP + 0x64, c.RA); //$ra, 0x64($sp)
        mem.WriteU32(c.SP + 0x60, c.FP); //$fp, 0x60($sp)
        mem.WriteU32(c.SP + 0x5C, c.S7); //$s7, 0x5C($sp)
        mem.WriteU32(c.SP + 0x58, c.S6); //$s6, 0x58($sp)
        mem.WriteU32(c.SP + 0x54, c.S5); //$s5, 0x54($sp)
        mem.WriteU32(c.SP + 0x4C, c.S3); //$s3, 0x4C($sp)
        mem.WriteU32(c.SP + 0x48, c.S2); //$s2, 0x48($sp)
        mem.WriteU32(c.SP + 0x44, c.S1); //$s1, 0x44($sp)
        mem.WriteU32(c.SP + 0x40, c.S0); //$s0, 0x40($sp)
        c.V1 = mem.ReadU16(c.S4 + 0x2C); //$v1, 0x2C($s4)
        // These halfwords are copied into +0x2 and +0x6 on every call, before the step is checked,
        // so they are refreshed even on the frame the entity is destroyed.
        mem.WriteU16(c.S4 + 0x002, (ushort)c.V0); //$v0, 0x2($s4)
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33DE); //$v0, $v0, 0x33DE
        mem.WriteU16(c.S4 + 0x006, (ushort)c.V0); //$v0, 0x6($s4)
        c.V0 = 0x00000001;
        if (c.V1 == c.V0) //Branch if $v1 == $v0
        {
            c.V0 = c.V1 < 2 ? 1U : 0U; //$v0, $v1, 2
        }
        else
        {
            c.V0 = c.V1 < 2 ? 1U : 0U; //$v0, $v1, 2
            if (c.V0 != 0) //Branch if $v0 != $zero
            {
                if (c.V1 != 0) //Branch if $v1 != $zero
                {
                    goto L_801BAEF4;
                }
            }
            else
            {
                c.V0 = 0x00000002;
                if (c.V1 != c.V0) //Branch if $v1 != $v0
                {
                    goto L_801BAEF4;
                }
                goto L_801BAF44;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x114C; //$a0, $a0, 0x114C
            c.RA = 0x801BAD8C;
            InitializeEntity_cat(c, m); //InitializeEntity_cat()
            // This call takes A0 = 3 and A1 = 0x31 and returns an index. 0x31 is 49: the 17 links
            // walked by the first loop below plus the 32 walked by the second.
            c.A0 = 0x00000003;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848); //$v0, -0x3848($v0)
            c.A1 = 0x00000031;
            c.RA = 0x801BADA4;
            Dispatcher.Call(c, m, c.V0); //$v0 Dispatched
            // Sign-extend the low 16 bits so that a result of 0xFFFF compares equal to -1.
            c.V0 = c.V0 << 16; //Shift Left Logical
            c.V0 = (uint)((int)c.V0 >> 16); //Shift Right Arithmetic
            c.V1 = 0xFFFFFFFF;
            if (c.V0 != c.V1) //Branch if $v0 != $v1
            {
                mem.WriteU32(c.S4 + 0x64, c.V0); //$v0, 0x64($s4)
            }
            else
            {
                // -1 is still stored at +0x64 before the entity is destroyed, and the function
                // returns without drawing.
                mem.WriteU32(c.S4 + 0x64, c.V0); //$v0, 0x64($s4)
                c.A0 = c.S4;
                c.RA = 0x801BADC0;
                DestroyEntity_cat(c, m);
                goto L_801BB044;
            }
            c.S3 = 0x00000000;
            c.T1 = 0x00000001;
            c.T0 = 0x00000008;
            c.A3 = 0x80180000;
            c.A3 = c.A3 + 0x1720; //$a3, $a3, 0x1720
            c.A2 = 0x00000001;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x16FC; //$a1, $a1, 0x16FC
            c.V1 = mem.ReadU32(c.S4 + 0x64); //$v1, 0x64($s4)
            c.V0 = 0x00840000;
            mem.WriteU32(c.S4 + 0x34, c.V0); //$v0, 0x34($s4)
            // The index is multiplied by 0x34 using shifts: ((i*3)*4 + i)*4 = 52i. For index 2 the
            // first link is 0x80086FEC + 104 = 0x80087054.
            c.V0 = c.V1 << 1; //Shift Left Logical
            c.V0 = c.V0 + c.V1; //$v0, $v0, $v1
            c.V0 = c.V0 << 2; //Shift Left Logical
            c.V0 = c.V0 + c.V1; //$v0, $v0, $v1
            c.V0 = c.V0 << 2; //Shift Left Logical
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC; //$v1, $v1, 0x6FEC
            c.S0 = c.V0 + c.V1; //$s0, $v0, $v1
            // +0x84 keeps the head of the chain. Each link's next pointer is its word at +0x0.
            mem.WriteU32(c.S4 + 0x84, c.S0); //$s0, 0x84($s4)
            // The first 17 links hold per-segment state for the redraw loop. This is the size at
            // +0x20 (1, 4, 7 … 49), table values at +0x22 and +0x2E, and two angles at +0x14 and
            // +0x2C.
            while (true) //Branching loop
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S0 + 0x7, (byte)c.T1); //$t1, 0x7($s0)
                mem.WriteU16(c.S0 + 0x32, (ushort)c.T0); //$t0, 0x32($s0)
                c.A0 = mem.ReadU16(c.A1 + 0); //$a0, 0x0($a1)
                mem.WriteU16(c.S0 + 0x20, (ushort)c.A2); //$a2, 0x20($s0)
                c.A2 = c.A2 + 3; //$a2, $a2, 3
                c.A1 = c.A1 + 2; //$a1, $a1, 2
                c.V0 = c.S3 << 10; //Shift Left Logical
                c.V1 = c.S3 << 7; //Shift Left Logical
                c.S3 = c.S3 + 1; //$s3, $s3, 1
                // Starting angles are kept in 12 bits. +0x2C steps by 0x400 and wraps every 4
                // links (0, 0x400, 0x800, 0xC00, 0 …). +0x14 steps by 0x80 and reaches 0x800 on
                // link 16.
                c.V0 = c.V0 & 0xFFF; //$v0, $v0, 0xFFF
                c.V1 = c.V1 & 0xFFF; //$v1, $v1, 0xFFF
                mem.WriteU16(c.S0 + 0x22, (ushort)c.A0); //$a0, 0x22($s0)
                c.A0 = mem.ReadU16(c.A3 + 0); //$a0, 0x0($a3)
                mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0); //$v0, 0x2C($s0)
                c.V0 = c.S3 < 17 ? 1U : 0U; //$v0, $s3, 0x11
                mem.WriteU16(c.S0 + 0x14, (ushort)c.V1); //$v1, 0x14($s0)
                mem.WriteU16(c.S0 + 0x2E, (ushort)c.A0); //$a0, 0x2E($s0)
                // S0 advances before the count test, so after the loop it already points at link
                // 18, where the second loop starts.
                c.S0 = mem.ReadU32(c.S0 + 0x0); //$s0, 0x0($s0)
                if (c.V0 == 0) //Branch if $v0 == $zero
                {
                    break;
                }
                c.A3 = c.A3 + 2; //$a3, $a3, 2
            }

            c.A3 = c.A3 + 2; //$a3, $a3, 2
            c.S3 = 0x00000000;
            c.T1 = 0x235;
            c.T0 = 0xCF;
            c.A3 = 0x5F;
            c.A2 = 0x204;
            c.A1 = 0x40;
            while (true) //Branching loop
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S0 + 0x32, (ushort)c.T1); //$t1, 0x32($s0)
                mem.WriteU16(c.S0 + 0x26, (ushort)c.T0); //$t0, 0x26($s0)
                c.V0 = mem.ReadU16(c.S4 + 0x30); //$v0, 0x30($s4)
                if (c.V0 == 0) //Branch if $v0 == $zero
                {
                    c.S3 = c.S3 + 1; //$s3, $s3, 1
                }
                else
                {
                    c.S3 = c.S3 + 1; //$s3, $s3, 1
                    mem.WriteU16(c.S0 + 0x26, (ushort)c.A3); //$a3, 0x26($s0)
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.A2); //$a2, 0x32($s0)
                }
                // All three bytes at +0x4..+0x6 get 0x40. The whole word at +0x4, byte 7 included,
                // is then copied to +0x10, +0x1C and +0x28 so all four words match.
                mem.WriteU8(c.S0 + 0x6, (byte)c.A1); //$a1, 0x6($s0)
                mem.WriteU8(c.S0 + 0x5, (byte)c.A1); //$a1, 0x5($s0)
                mem.WriteU8(c.S0 + 0x4, (byte)c.A1); //$a1, 0x4($s0)
                c.V0 = mem.ReadU32(c.S0 + 0x4); //$v0, 0x4($s0)
                c.V1 = mem.ReadU32(c.S0 + 0x4); //$v1, 0x4($s0)
                c.A0 = mem.ReadU32(c.S0 + 0x4); //$a0, 0x4($s0)
                mem.WriteU32(c.S0 + 0x10, c.V0); //$v0, 0x10($s0)
                c.V0 = c.S3 < 32 ? 1U : 0U; //$v0, $s3, 0x20
                mem.WriteU32(c.S0 + 0x1C, c.V1); //$v1, 0x1C($s0)
                mem.WriteU32(c.S0 + 0x28, c.A0); //$a0, 0x28($s0)
                c.S0 = mem.ReadU32(c.S0 + 0x0); //$s0, 0x0($s0)
                if (c.V0 == 0) //Branch if $v0 == $zero
                {
                    break;
                }
                c.V0 = 0x00000300;
            }

            // +0x80 is the fade ceiling: 0x300, or 0x500 when +0x30 is set.
            c.V0 = 0x00000300;
            c.V1 = mem.ReadU16(c.S4 + 0x30); //$v1, 0x30($s4)
            if (c.V1 != 0) //Branch if $v1 != $zero
            {
                mem.WriteU16(c.S4 + 0x80, (ushort)c.V0); //$v0, 0x80($s4)
                c.V0 = 0x500;
                mem.WriteU16(c.S4 + 0x80, (ushort)c.V0); //$v0, 0x80($s4)
            }
            else
            {
                mem.WriteU16(c.S4 + 0x80, (ushort)c.V0); //$v0, 0x80($s4)
            }
            c.V0 = 0x00000001;
            mem.WriteU16(c.S4 + 0x8A, (ushort)c.V0); //$v0, 0x8A($s4)
            c.V0 = 0x00000100;
            // The redraw multiplies sizes by +0x8E and shifts right by 8, so the starting value
            // 0x100 leaves them unchanged.
            mem.WriteU16(c.S4 + 0x8E, (ushort)c.V0); //$v0, 0x8E($s4)
            goto L_801BAEF4;
        }
        // Fade-in raises +0x7E by 40 per frame until it passes +0x80 (signed compare). It is then
        // clamped to +0x80, +0x3C is cleared and the step moves to 2. With a ceiling of 0x300 the
        // 20th frame reaches 800 and clamps. With 0x500 the 32nd frame reaches exactly 1280, which
        // is not past it, so the clamp comes on the 33rd.
        c.V0 = mem.ReadU16(c.S4 + 0x7E); //$v0, 0x7E($s4)
        c.At = 0x80180000;
        // V1 still holds the step value 1 here. The word at 0x801814F8 is set while fading in and
        // cleared when step 2 destroys the entity.
        mem.WriteU32(c.At + 0x14F8, c.V1); //sw        $v1, 0x14F8($at)
        c.V0 = c.V0 + 40; //$v0, $v0, 40
        mem.WriteU16(c.S4 + 0x7E, (ushort)c.V0); //$v0, 0x7E($s4)
        c.V0 = (uint)(short)mem.ReadU16(c.S4 + 0x80); //$v0, 0x80($s4)
        c.V1 = (uint)(short)mem.ReadU16(c.S4 + 0x7E); //$v1, 0x7E($s4)
        c.A0 = c.V0;
        c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U; //$v0, $v0, $v1
        if (c.V0 == 0) //Branch if $v0 == $zero
        {
            goto L_801BAEF4;
        }
        c.V0 = mem.ReadU16(c.S4 + 0x2C); //$v0, 0x2C($s4)
        mem.WriteU16(c.S4 + 0x7E, (ushort)c.A0); //$a0, 0x7E($s4)
        mem.WriteU16(c.S4 + 0x3C, (ushort)0); //$zero, 0x3C($s4)
        c.V0 = c.V0 + 1; //$v0, $v0, 1
        mem.WriteU16(c.S4 + 0x2C, (ushort)c.V0); //$v0, 0x2C($s4)
        goto L_801BAEF4;
        L_801BAF44:
        c.V0 = mem.ReadU16(c.S4 + 0x7E); //$v0, 0x7E($s4)
        c.V0 = c.V0 - 20; //$v0, $v0, 20
        mem.WriteU16(c.S4 + 0x7E, (ushort)c.V0); //$v0, 0x7E($s4)
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) //Branch if $v0 >= $zero
        {
            c.A0 = c.S4;
        }
        else
        {
            c.A0 = c.S4;
            c.At = 0x80180000;
            mem.WriteU32(c.At + 0x14F8, 0); //sw        $zero, 0x14F8($at)
            mem.WriteU16(c.A0 + 0x7E, (ushort)0); //$zero, 0x7E($a0)
            c.RA = 0x801BAF70;
            DestroyEntity_cat(c, m);
            goto L_801BB044;
        }
        L_801BAEF4:
        c.A1 = 0x80070000;
        c.A1 = c.A1 + 0x33D8; //$a1, $a1, 0x33D8
        c.V0 = mem.ReadU32(c.S4 + 0x88); //$v0, 0x88($s4)
        c.S0 = mem.ReadU32(c.S4 + 0x84); //$s0, 0x84($s4)
        // +0x88 is the 16.16 spacing between segments and grows by 0x2000 on every drawn frame.
        // Eight frames add 0x10000, which is one more pixel per segment.
        c.V0 = c.V0 + 0x2000; //$v0, $v0, 0x2000
        mem.WriteU32(c.S4 + 0x88, c.V0); //$v0, 0x88($s4)
        c.V0 = mem.ReadU16(c.S4 + 0x14); //$v0, 0x14($s4)
        c.S2 = 0x80070000;
        // X is kept in 16.16. The first segment starts 0x100000 (16 pixels) below the halfword at
        // 0x800733DA when +0x14 is set, and above it when clear. Each later segment steps a
        // further +0x88 in the same direction.
        c.S2 = (uint)(short)mem.ReadU16(c.S2 + 0x33DA) << 16;
        if (c.V0 != 0) //Branch if $v0 != $zero
        {
            c.S2 = c.S2 - 0x100000;
        }
        else
        {
            c.S2 = c.S2 + 0x100000;
        }
        c.S6 = 0x1F800000;
        c.S6 = c.S6 + 0x34; //$s6, $s6, 0x34
        c.S7 = 0x00000000;
        c.S3 = 0x00000000;
        c.S1 = 0x1F800000;
        c.S1 = c.S1 + 0x4C; //$s1, $s1, 0x4C
        c.S5 = mem.ReadU32(c.S4 + 0x88); //$s5, 0x88($s4)
        // FP is the y used for every collision probe this frame.
        c.FP = (uint)(short)mem.ReadU16(c.A1 + 0x6); //$fp, 0x6($a1)
        long temp_14;
        while (true) //Branching loop
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S4 + 0x14); //$v0, 0x14($s4)
            if (c.V0 != 0) //Branch if $v0 != $zero
            {
                c.S2 = c.S2 - c.S5;
            }
            else
            {
                c.S2 = c.S2 + c.S5;
            }
            // Only the first hit in a frame counts, because S7 stops further probes.
            if (c.S7 != 0) //Branch if $s7 != $zero
            {
                c.S3 = c.S3 + 1; //$s3, $s3, 1
            }
            else
            {
                c.S3 = c.S3 + 1; //$s3, $s3, 1
                // The probe uses the integer part of x and FP. Bit 0 of the word written to
                // SP+0x10 marks a hit.
                c.A0 = (uint)((int)c.S2 >> 16); //$a0, $s2, 0x10
                c.A1 = c.FP; //$a1, $fp, $zero
                c.A2 = c.SP + 0x10; //$a2, $sp, 0x10
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3844); //$v0, -0x3844($v0)
                c.A3 = 0x00000000;
                c.RA = 0x801BB018;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10); //$v0, 0x10($sp)
                c.V0 = c.V0 & 0x1; //$v0, $v0, 1
                if (c.V0 == 0) //Branch if $v0 == $zero
                {
                    c.V0 = (uint)((int)c.S2 >> 16);
                    goto L_801BB238;
                }
                c.V0 = (uint)((int)c.S2 >> 16);
                // After a hit the step is negated, so the rest of this frame's segments walk back
                // toward the start and the chain folds at the hit point. Each frame with a hit
                // also raises the scale at +0x8E by 16.
                c.S5 = 0 - c.S5; //$s5, $zero, $s5
                c.V0 = mem.ReadU16(c.S4 + 0x8E); //$v0, 0x8E($s4)
                c.S7 = 0x00000001;
                c.V0 = c.V0 + 16; //$v0, $v0, 0x10
                mem.WriteU16(c.S4 + 0x8E, (ushort)c.V0); //$v0, 0x8E($s4)
            }
            c.V0 = (uint)((int)c.S2 >> 16);
            L_801BB238:
            mem.WriteU16(c.S6 + 0, (ushort)c.V0); //$v0, 0x0($s6)
            c.V0 = mem.ReadU16(c.S0 + 0x2C); //$v0, 0x2C($s0)
            // Angle +0x2C advances 256 and +0x14 falls 64 every frame. Both are stored back into
            // the link so they carry over to the next frame.
            c.V0 = c.V0 + 256; //$v0, $v0, 0x100
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0); //$v0, 0x2C($s0)
            mem.WriteU16(c.S1 - 0x14, (ushort)c.V0); //$v0, -0x14($s1)
            c.V0 = mem.ReadU16(c.S0 + 0x14); //$v0, 0x14($s0)
            c.V0 = c.V0 - 64; //$v0, $v0, 0x40
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0); //$v0, 0x14($s0)
            mem.WriteU16(c.S1 - 0x12, (ushort)c.V0); //$v0, -0x12($s1)
            c.V0 = mem.ReadU16(c.S0 + 0x20); //$v0, 0x20($s0)
            mem.WriteU16(c.S1 - 0x10, (ushort)c.V0); //$v0, -0x10($s1)
            c.V0 = c.V0 << 16; //Shift Left Logical
            c.V1 = (uint)(short)mem.ReadU16(c.S4 + 0x8E); //$v1, 0x8E($s4)
            c.V0 = (uint)((int)c.V0 >> 16); //Shift Right Arithmetic
            // Scaled size = +0x20 * +0x8E >> 8. With +0x20 = 49 and one hit frame (+0x8E = 0x110),
            // 49 * 272 >> 8 = 52.
            temp_14 = (long)(int)c.V0 * (long)(int)c.V1; //Multiply
            c.LO = (uint)temp_14;
            c.HI = (uint)(temp_14 >> 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 - 0x12); //$a0, -0x12($s1)
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8); //Shift Right Arithmetic
            mem.WriteU16(c.S1 - 0x10, (ushort)c.V0); //$v0, -0x10($s1)
            c.V0 = mem.ReadU16(c.S0 + 0x22); //$v0, 0x22($s0)
            mem.WriteU16(c.S1 - 0xE, (ushort)c.V0); //$v0, -0xE($s1)
            c.V0 = mem.ReadU16(c.S0 + 0x2E); //$v0, 0x2E($s0)
            c.S6 = c.S6 + 28; //$s6, $s6, 0x1C
            mem.WriteU16(c.S1 - 0xC, (ushort)c.V0); //$v0, -0xC($s1)
            c.RA = 0x801BB0B8;
            SoTN_main.rcos(c, m); //rcos()
            c.A0 = (uint)(short)mem.ReadU16(c.S1 - 0x12); //$a0, -0x12($s1)
            c.V0 = (uint)((int)c.V0 >> 6); //Shift Right Arithmetic
            mem.WriteU32(c.S1 - 0x8, c.V0); //$v0, -0x8($s1)
            // The second cosine is taken 256 ahead of the first.
            c.A0 = c.A0 + 256; //$a0, $a0, 0x100
            c.RA = 0x801BB0CC;
            SoTN_main.rcos(c, m); //rcos()
            c.A0 = (uint)(short)mem.ReadU16(c.S1 - 0x14); //$a0, -0x14($s1)
            c.V0 = (uint)((int)c.V0 >> 6); //Shift Right Arithmetic
            mem.WriteU32(c.S1 - 0x4, c.V0); //$v0, -0x4($s1)
            c.RA = 0x801BB0DC;
            SoTN_main.rsin(c, m); //rsin()
            c.V0 = (uint)((int)c.V0 >> 4); //Shift Right Arithmetic
            mem.WriteU32(c.S1 + 0, c.V0); //$v0, 0x0($s1)
            // There are 17 segments, matching the 17 state links, so S0 ends on link 18, the first
            // drawn piece.
            c.V0 = c.S3 < 17 ? 1U : 0U; //$v0, $s3, 0x11
            c.S0 = mem.ReadU32(c.S0 + 0x0); //$s0, 0x0($s0)
            if (c.V0 == 0) //Branch if $v0 == $zero
            {
                break;
            }
            c.S1 = c.S1 + 28; //$s1, $s1, 0x1C
        }

        c.S1 = c.S1 + 28; //$s1, $s1, 0x1C
        c.A1 = 0x80070000;
        c.A1 = c.A1 + 0x33D8; //$a1, $a1, 0x33D8
        c.V0 = mem.ReadU16(c.S4 + 0x14); //$v0, 0x14($s4)
        c.S2 = 0x80070000;
        c.S2 = (uint)(short)mem.ReadU16(c.S2 + 0x33DA);
        // The anchor x here is a plain integer, not 16.16. When +0x14 is clear, the second
        // assignment (+16) is the one that holds.
        if (c.V0 != 0) //Branch if $v0 != $zero
        {
            c.S5 = c.S2 - 16;
        }
        else
        {
            c.S5 = c.S2 - 16;
            c.S5 = c.S2 + 16;
        }
        c.A0 = (uint)(short)mem.ReadU16(c.A1 + 0x1E); //$a0, 0x1E($a1)
        c.FP = (uint)(short)mem.ReadU16(c.A1 + 0x6); //$fp, 0x6($a1)
        c.RA = 0x801BB124;
        SoTN_main.rsin(c, m); //rsin()
        // This reads record 0 of the scratchpad: +0xA at 0x1F80003E, +0x18 at 0x1F80004C, +0x10 at
        // 0x1F800044, +0xC at 0x1F800040 and +0x8 at 0x1F80003C.
        c.A0 = 0x1F800000;
        c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0x3E); //$a0, 0x3E($a0)
        c.V1 = 0x1F800000;
        c.V1 = mem.ReadU32(c.V1 + 0x4C); //$v1, 0x4C($v1)
        long temp_15 = (long)(int)c.A0 * (long)(int)c.V1; //Multiply
        c.LO = (uint)temp_15;
        c.HI = (uint)(temp_15 >> 32);
        c.T2 = 0x1F800000;
        c.T2 = mem.ReadU32(c.T2 + 0x44); //$t2, 0x44($t2)
        c.A1 = c.LO;
        c.A2 = 0x1F800000;
        c.A2 = (uint)(short)mem.ReadU16(c.A2 + 0x40); //$a2, 0x40($a2)
        c.V1 = c.T2 + 65;
        temp_15 = (long)(int)c.V1 * (long)(int)c.A2; //Multiply
        c.LO = (uint)temp_15;
        c.HI = (uint)(temp_15 >> 32);
        c.V0 = (uint)((int)c.V0 >> 4); //Shift Right Arithmetic
        c.T0 = 0x1F800000;
        c.T0 = mem.ReadU16(c.T0 + 0x3C); //$t0, 0x3C($t0)
        c.V1 = mem.ReadU16(c.S4 + 0x7E); //$v1, 0x7E($s4)
        c.A1 = (uint)((int)c.A1 >> 9); //Shift Right Arithmetic
        c.V1 = c.V1 << 16; //Shift Left Logical
        // A3 is the signed fade level. Every colour byte below is (term + 65) * record +0xC *
        // level >> 16.
        c.A3 = (uint)((int)c.V1 >> 16); //Shift Right Arithmetic
        c.A0 = c.LO;
        // The base y is T1 = FP - 6 + (5 * (sine >> 4)) >> 7. For a shifted sine of 256, 1280 >> 7
        // = 10, so T1 = FP + 4.
        c.V1 = c.V0 << 2; //Shift Left Logical
        c.V1 = c.V1 + c.V0; //$v1, $v1, $v0
        temp_15 = (long)(int)c.A0 * (long)(int)c.A3; //Multiply
        c.LO = (uint)temp_15;
        c.HI = (uint)(temp_15 >> 32);
        c.V1 = (uint)((int)c.V1 >> 7); //Shift Right Arithmetic
        c.T1 = c.V1 - 6;
        c.T1 = c.T1 + c.FP;
        c.V0 = c.S5;
        c.V1 = c.T1 + c.A1;
        c.At = 0x1F800000;
        mem.WriteU16(c.At + 0x14, (ushort)c.V0); //sh        $v0, 0x14($at)
        c.At = 0x1F800000;
        mem.WriteU16(c.At + 0x2C, (ushort)c.V0); //sh        $v0, 0x2C($at)
        c.V0 = c.V1 - c.T0;
        c.At = 0x1F800000;
        mem.WriteU16(c.At + 0x16, (ushort)c.V1); //sh        $v1, 0x16($at)
        c.At = 0x1F800000;
        mem.WriteU16(c.At + 0x2E, (ushort)c.V0); //sh        $v0, 0x2E($at)
        c.A0 = c.LO;
        // A negative product gets 0xFFFF added so the shift by 16 rounds toward zero: -1 gives 0,
        // not -1.
        if ((int)c.A0 >= 0) //Branch if $a0 >= $zero
        {
            c.A1 = 0x1F800000;
        }
        else
        {
            c.A1 = 0x1F800000;
            c.V0 = 0x0000FFFF;
            c.A0 = c.A0 + c.V0; //$a0, $a0, $v0
        }
        c.V0 = 0x1F800000;
        c.V0 = mem.ReadU32(c.V0 + 0x48); //$v0, 0x48($v0)
        c.V0 = c.V0 + 65; //$v0, $v0, 0x41
        temp_15 = (long)(int)c.V0 * (long)(int)c.A2; //Multiply
        c.LO = (uint)temp_15;
        c.HI = (uint)(temp_15 >> 32);
        c.V0 = c.LO;
        temp_15 = (long)(int)c.V0 * (long)(int)c.A3; //Multiply
        c.LO = (uint)temp_15;
        c.HI = (uint)(temp_15 >> 32);
        c.V0 = (uint)((int)c.A0 >> 16); //$v0, $a0, 0x10
        c.At = 0x1F800000;
        // Anchor colour bytes 0x1F800010..12 use the first cosine, the second cosine and the
        // negated first cosine. For example, level 768, +0xC of 64 and a term of 0 give 65 * 64 *
        // 768 >> 16 = 48.
        mem.WriteU8(c.At + 0x10, (byte)c.V0); //$v0, 0x10($at)
        c.A0 = c.LO;
        if ((int)c.A0 >= 0) //Branch if $a0 >= $zero
        {
            c.V0 = 0 - c.T2; //$v0, $zero, $t2
        }
        else
        {
            c.V0 = 0 - c.T2; //$v0, $zero, $t2
            c.V0 = 0x0000FFFF;
            c.A0 = c.A0 + c.V0; //$a0, $a0, $v0
            c.V0 = 0 - c.T2; //$v0, $zero, $t2
        }
        c.V0 = c.V0 + 65; //$v0, $v0, 0x41
        temp_15 = (long)(int)c.V0 * (long)(int)c.A2; //Multiply
        c.LO = (uint)temp_15;
        c.HI = (uint)(temp_15 >> 32);
        c.V0 = c.LO;
        temp_15 = (long)(int)c.V0 * (long)(int)c.A3; //Multiply
        c.LO = (uint)temp_15;
        c.HI = (uint)(temp_15 >> 32);
        c.V0 = (uint)((int)c.A0 >> 16); //$v0, $a0, 0x10
        c.At = 0x1F800000;
        mem.WriteU8(c.At + 0x11, (byte)c.V0); //$v0, 0x11($at)
        c.A0 = c.LO;
        if ((int)c.A0 >= 0) //Branch if $a0 >= $zero
        {
            c.V1 = c.V1 << 16; //Shift Left Logical
        }
        else
        {
            c.V1 = c.V1 << 16; //Shift Left Logical
            c.V0 = 0x0000FFFF;
            c.A0 = c.A0 + c.V0; //$a0, $a0, $v0
        }
        c.V0 = (uint)((int)c.A0 >> 16); //$v0, $a0, 0x10
        c.At = 0x1F800000;
        mem.WriteU8(c.At + 0x12, (byte)c.V0); //$v0, 0x12($at)
        c.V1 = (uint)((int)c.V1 >> 16); //$v1, $v1, 0x10
        c.V0 = c.T0 << 16; //Shift Left Logical
        c.V0 = (uint)((int)c.V0 >> 16); //Shift Right Arithmetic
        // A2 = anchor y plus record 0's size, the y + size edge that the first mirrored piece
        // starts from.
        c.A2 = c.V1 + c.V0; //$a2, $v1, $v0
        c.S6 = 0x1F800000;
        c.S6 = c.S6 + 0x50; //$s6, $s6, 0x50
        c.S3 = 0x00000000;
        c.T0 = 0x0000FFFF;
        c.T2 = 0x00000003;
        c.A0 = 0x1F800000;
        c.A0 = c.A0 + 0x58; //$a0, $a0, 0x58
        // This loop makes 16 passes of two drawn links each, 32 in all. A1 (0x1F800000) carries
        // the previous segment's edge: x/y at +0x14, x/y - size at +0x2C and colour at +0x10. A0
        // walks field +0x8 of records 1..16.
        while (true) //Branching loop
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A1 + 0x14); //$v0, 0x14($a1)
            // The previous edge becomes vertices +0x8 and +0x20 and the current record supplies
            // +0x14 and +0x2C, so consecutive segments join.
            mem.WriteU32(c.A1 + 0x8, c.V0); //$v0, 0x8($a1)
            mem.WriteU32(c.S0 + 0x8, c.V0); //$v0, 0x8($s0)
            c.V0 = mem.ReadU32(c.A1 + 0x2C); //$v0, 0x2C($a1)
            mem.WriteU32(c.A1 + 0x20, c.V0); //$v0, 0x20($a1)
            mem.WriteU32(c.S0 + 0x20, c.V0); //$v0, 0x20($s0)
            c.V0 = mem.ReadU16(c.S6 + 0x0); //$v0, 0x0($s6)
            mem.WriteU16(c.A1 + 0x14, (ushort)c.V0); //$v0, 0x14($a1)
            mem.WriteU16(c.A1 + 0x2C, (ushort)c.V0); //$v0, 0x2C($a1)
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0); //$v0, 0x14($s0)
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0); //$v0, 0x2C($s0)
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x2); //$v1, 0x2($a0)
            c.V0 = mem.ReadU32(c.A0 + 0x10); //$v0, 0x10($a0)
            temp_15 = (long)(int)c.V1 * (long)(int)c.V0; //Multiply
            c.LO = (uint)temp_15;
            c.HI = (uint)(temp_15 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 9); //Shift Right Arithmetic
            // y = T1 + (record +0xA * sine) >> 9, and the +0x2C vertex sits one size above it.
            c.V0 = c.T1 + c.V0; //$v0, $t1, $v0
            mem.WriteU16(c.A1 + 0x16, (ushort)c.V0); //$v0, 0x16($a1)
            mem.WriteU16(c.S0 + 0x16, (ushort)c.V0); //$v0, 0x16($s0)
            c.V0 = mem.ReadU16(c.A1 + 0x16); //$v0, 0x16($a1)
            c.V1 = mem.ReadU16(c.A0 + 0x0); //$v1, 0x0($a0)
            c.V0 = c.V0 - c.V1; //$v0, $v0, $v1
            mem.WriteU16(c.A1 + 0x2E, (ushort)c.V0); //$v0, 0x2E($a1)
            mem.WriteU16(c.S0 + 0x2E, (ushort)c.V0); //$v0, 0x2E($s0)
            c.V0 = mem.ReadU32(c.A1 + 0x10); //$v0, 0x10($a1)
            mem.WriteU32(c.A1 + 0x4, c.V0); //$v0, 0x4($a1)
            mem.WriteU32(c.S0 + 0x4, c.V0); //$v0, 0x4($s0)
            c.V0 = mem.ReadU32(c.A0 + 0x8); //$v0, 0x8($a0)
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x4); //$v1, 0x4($a0)
            c.V0 = c.V0 + 65; //$v0, $v0, 0x41
            temp_15 = (long)(int)c.V0 * (long)(int)c.V1; //Multiply
            c.LO = (uint)temp_15;
            c.HI = (uint)(temp_15 >> 32);
            c.V0 = c.LO;
            temp_15 = (long)(int)c.V0 * (long)(int)c.A3; //Multiply
            c.LO = (uint)temp_15;
            c.HI = (uint)(temp_15 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) //Branch if $v0 < $zero
            {
                c.V0 = c.V0 + c.T0;
            }
            c.V0 = c.V0 >> 16;
            mem.WriteU8(c.A1 + 0x10, (byte)c.V0); //$v0, 0x10($a1)
            mem.WriteU8(c.S0 + 0x10, (byte)c.V0); //$v0, 0x10($s0)
            c.V0 = mem.ReadU32(c.A0 + 0xC); //$v0, 0xC($a0)
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x4); //$v1, 0x4($a0)
            c.V0 = c.V0 + 65; //$v0, $v0, 0x41
            temp_15 = (long)(int)c.V0 * (long)(int)c.V1; //Multiply
            c.LO = (uint)temp_15;
            c.HI = (uint)(temp_15 >> 32);
            c.V0 = c.LO;
            temp_15 = (long)(int)c.V0 * (long)(int)c.A3; //Multiply
            c.LO = (uint)temp_15;
            c.HI = (uint)(temp_15 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) //Branch if $v0 < $zero
            {
                c.V0 = c.V0 + c.T0;
            }
            c.V0 = c.V0 >> 16;
            mem.WriteU8(c.A1 + 0x11, (byte)c.V0); //$v0, 0x11($a1)
            mem.WriteU8(c.S0 + 0x11, (byte)c.V0); //$v0, 0x11($s0)
            c.V0 = mem.ReadU32(c.A0 + 0x8); //$v0, 0x8($a0)
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x4); //$v1, 0x4($a0)
            c.V0 = 0 - c.V0; //$v0, $zero, $v0
            c.V0 = c.V0 + 65; //$v0, $v0, 0x41
            temp_15 = (long)(int)c.V0 * (long)(int)c.V1; //Multiply
            c.LO = (uint)temp_15;
            c.HI = (uint)(temp_15 >> 32);
            c.V0 = c.LO;
            temp_15 = (long)(int)c.V0 * (long)(int)c.A3; //Multiply
            c.LO = (uint)temp_15;
            c.HI = (uint)(temp_15 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) //Branch if $v0 < $zero
            {
                c.V0 = c.V0 + c.T0;
            }
            c.V0 = (uint)c.V0 >> 16; //$v0, $v0, 0x10
            mem.WriteU8(c.A1 + 0x12, (byte)c.V0); //$v0, 0x12($a1)
            mem.WriteU8(c.S0 + 0x12, (byte)c.V0); //$v0, 0x12($s0)
            c.V0 = mem.ReadU16(c.S4 + 0x30); //$v0, 0x30($s4)
            // +0x1C and +0x28 get the previous and current colours only when +0x30 is set;
            // otherwise they are left as they are.
            if (c.V0 != 0) //Branch if $v0 != $zero
            {
                c.V0 = mem.ReadU32(c.A1 + 0x4); //$v0, 0x4($a1)
                mem.WriteU32(c.S0 + 0x1C, c.V0); //$v0, 0x1C($s0)
                c.V0 = mem.ReadU32(c.A1 + 0x10); //$v0, 0x10($a1)
                mem.WriteU32(c.S0 + 0x28, c.V0); //$v0, 0x28($s0)
            }
            // Byte 7 becomes 3 on both drawn links, whereas the state links were given 1.
            mem.WriteU8(c.S0 + 0x7, (byte)c.T2); //$t2, 0x7($s0)
            // The second piece of the pair copies the first's vertices and colours. It then sets
            // the y of +0x20 and +0x2C to y + size instead of y - size, mirroring the first across
            // their shared edge.
            c.S0 = mem.ReadU32(c.S0 + 0x0); //$s0, 0x0($s0)
            c.V0 = mem.ReadU32(c.A1 + 0x8); //$v0, 0x8($a1)
            mem.WriteU32(c.S0 + 0x8, c.V0); //$v0, 0x8($s0)
            c.V0 = mem.ReadU32(c.A1 + 0x14); //$v0, 0x14($a1)
            mem.WriteU32(c.S0 + 0x14, c.V0); //$v0, 0x14($s0)
            c.V0 = mem.ReadU32(c.A1 + 0x20); //$v0, 0x20($a1)
            mem.WriteU32(c.S0 + 0x20, c.V0); //$v0, 0x20($s0)
            c.V0 = mem.ReadU32(c.A1 + 0x2C); //$v0, 0x2C($a1)
            mem.WriteU32(c.S0 + 0x2C, c.V0); //$v0, 0x2C($s0)
            c.V0 = mem.ReadU32(c.A1 + 0x4); //$v0, 0x4($a1)
            mem.WriteU32(c.S0 + 0x4, c.V0); //$v0, 0x4($s0)
            c.V0 = mem.ReadU32(c.A1 + 0x10); //$v0, 0x10($a1)
            mem.WriteU32(c.S0 + 0x10, c.V0); //$v0, 0x10($s0)
            c.V0 = mem.ReadU16(c.S4 + 0x30); //$v0, 0x30($s4)
            if (c.V0 == 0) //Branch if $v0 == $zero
            {
                c.S3 = c.S3 + 1; //$s3, $s3, 1
            }
            else
            {
                c.S3 = c.S3 + 1; //$s3, $s3, 1
                c.V0 = mem.ReadU32(c.A1 + 0x4); //$v0, 0x4($a1)
                mem.WriteU32(c.S0 + 0x1C, c.V0); //$v0, 0x1C($s0)
                c.V0 = mem.ReadU32(c.A1 + 0x10); //$v0, 0x10($a1)
                mem.WriteU32(c.S0 + 0x28, c.V0); //$v0, 0x28($s0)
            }
            mem.WriteU16(c.S0 + 0x22, (ushort)c.A2); //$a2, 0x22($s0)
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x0); //$v1, 0x0($a0)
            c.A0 = c.A0 + 28; //$a0, $a0, 0x1C
            c.V0 = mem.ReadU16(c.A1 + 0x16); //$v0, 0x16($a1)
            mem.WriteU8(c.S0 + 0x7, (byte)c.T2); //$t2, 0x7($s0)
            c.V0 = c.V0 << 16; //Shift Left Logical
            c.V0 = (uint)((int)c.V0 >> 16); //Shift Right Arithmetic
            // A2 carries this y + size into the next pass as the previous edge.
            c.A2 = c.V0 + c.V1; //$a2, $v0, $v1
            c.V0 = c.S3 < 16 ? 1U : 0U; //$v0, $s3, 0x10
            mem.WriteU16(c.S0 + 0x2E, (ushort)c.A2); //$a2, 0x2E($s0)
            c.S0 = mem.ReadU32(c.S0 + 0x0); //$s0, 0x0($s0)
            if (c.V0 == 0) //Branch if $v0 == $zero
            {
                break;
            }
            c.S6 = c.S6 + 28; //$s6, $s6, 0x1C
        }

        c.S6 = c.S6 + 28; //$s6, $s6, 0x1C
        L_801BB044:
        c.RA = mem.ReadU32(c.SP + 0x64); //$ra, 0x64($sp)
        c.FP = mem.ReadU32(c.SP + 0x60); //$fp, 0x60($sp)
        c.S7 = mem.ReadU32(c.SP + 0x5C); //$s7, 0x5C($sp)
        c.S6 = mem.ReadU32(c.SP + 0x58); //$s6, 0x58($sp)
        c.S5 = mem.ReadU32(c.SP + 0x54); //$s5, 0x54($sp)
        c.S4 = mem.ReadU32(c.SP + 0x50); //$s4, 0x50($sp)
        c.S3 = mem.ReadU32(c.SP + 0x4C); //$s3, 0x4C($sp)
        c.S2 = mem.ReadU32(c.SP + 0x48); //$s2, 0x48($sp)
        c.S1 = mem.ReadU32(c.SP + 0x44); //$s1, 0x44($sp)
        c.S0 = mem.ReadU32(c.SP + 0x40); //$s0, 0x40($sp)
        c.SP = c.SP + 0x68; //$sp, $sp, 0x68
    }
}
