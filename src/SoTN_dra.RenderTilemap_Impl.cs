using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {

public static partial class SoTN_dra {
    /// <summary>
    /// This draws the room layer and then up to 16 stage layers into the tile and draw-mode
    /// buffers. It uses scratch memory at 0x1F800000 and keeps frame-wide counts of what it
    /// emitted.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RenderTilemap_Impl (CpuContext c, IMemory m) {
        // The method requires m to be a PSMemory. Any other IMemory makes this cast throw.
        PSMemory a = (PSMemory)m;
        // The 72-byte frame holds S0 to S7, FP and RA at SP+32 to SP+68. SP+16 is the
        // fifth-argument slot and SP+24 holds the X pixel offset. Anything stored to the frame
        // must stay clear of the saved-register slots.
        c.SP = c.SP + unchecked((uint)(int)-72);                 /* addiu $sp, $sp, -0x48 */
        a.WriteU32(c.SP + 32, c.S0);             /* sw $s0, 0x20($sp) */
        // S0 points 16 bytes into 0x1F800000. Every S0 offset used below is 16 less than the same
        // address written through At.
        c.S0 = 0x1F800000;                        /* lui $s0, 0x1f80 */
        c.S0 = c.S0 | 0x10;                          /* ori $s0, $s0, 0x10 */
        c.A1 = 0x10000;                         /* lui $a1, 0x1 */
        c.A1 = c.A1 | 0x17F4;                        /* ori $a1, $a1, 0x17f4 */
        // The block at S0+48 is set to 0, 0, 255, 255 as four halfwords. Bytes 3 and 7 of the tile
        // template get 3 and 0x7C.
        c.V0 = 0xFF;                       /* ori $v0, $r0, 0xff */
        c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
        a.WriteU16(c.At + 68, (ushort)c.V0);              /* sh $v0, 0x44($at) */
        c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
        a.WriteU16(c.At + 70, (ushort)c.V0);              /* sh $v0, 0x46($at) */
        c.V0 = 3;                        /* ori $v0, $r0, 0x3 */
        c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
        a.WriteU8(c.At + 3, (byte)c.V0);               /* sb $v0, 0x3($at) */
        // V0 must keep 0x7C until it is stored into template byte 7. The steps in between must not
        // reuse V0.
        c.V0 = 0x7C;                       /* ori $v0, $r0, 0x7c */
        c.A0 = 0x80070000;                      /* lui $a0, 0x8007 */
        // A0 is the one base for the slot array (+0x474), the draw-mode entries (+0xC74) and the
        // tile entries (+0x117F4).
        c.A0 = a.ReadU32(c.A0 + unchecked((uint)(int)-15492));           /* lw $a0, -0x3c84($a0) */
        c.A3 = 0x80090000;                      /* lui $a3, 0x8009 */
        c.A3 = c.A3 + 0x7940;                       /* addiu $a3, $a3, 0x7940 */
        a.WriteU32(c.SP + 40, c.S2);             /* sw $s2, 0x28($sp) */
        a.WriteU32(c.SP + 68, c.RA);             /* sw $ra, 0x44($sp) */
        a.WriteU32(c.SP + 64, c.FP);             /* sw $fp, 0x40($sp) */
        a.WriteU32(c.SP + 60, c.S7);             /* sw $s7, 0x3c($sp) */
        a.WriteU32(c.SP + 56, c.S6);             /* sw $s6, 0x38($sp) */
        a.WriteU32(c.SP + 52, c.S5);             /* sw $s5, 0x34($sp) */
        a.WriteU32(c.SP + 48, c.S4);             /* sw $s4, 0x30($sp) */
        a.WriteU32(c.SP + 44, c.S3);             /* sw $s3, 0x2c($sp) */
        a.WriteU32(c.SP + 36, c.S1);             /* sw $s1, 0x24($sp) */
        c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
        a.WriteU16(c.At + 64, (ushort)0);              /* sh $r0, 0x40($at) */
        c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
        a.WriteU16(c.At + 66, (ushort)0);              /* sh $r0, 0x42($at) */
        c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
        a.WriteU8(c.At + 7, (byte)c.V0);               /* sb $v0, 0x7($at) */
        // The tile cursor is A0 + 0x117F4 + count*16, so it resumes after entries already counted
        // this frame. Example: with count 3, the cursor is A0 + 0x11824.
        c.V0 = a.ReadU32(c.A3);                  /* lw $v0, 0x0($a3) */
        c.V1 = c.A0 + unchecked((uint)(int)0x474);                       /* addiu $v1, $a0, 0x474 */
        c.V0 = c.V0 << 4;                         /* sll $v0, $v0, 4 */
        c.V0 = c.V0 + c.A1;                          /* addu $v0, $v0, $a1 */
        c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
        a.WriteU32(c.At + 52, c.V1);             /* sw $v1, 0x34($at) */
        c.V1 = 0x80090000;                      /* lui $v1, 0x8009 */
        c.V1 = a.ReadU32(c.V1 + 31020);            /* lw $v1, 0x792c($v1) */
        c.A1 = 0x80070000;                      /* lui $a1, 0x8007 */
        // Origin Y goes to S0+2 and origin X goes to S0+0.
        c.A1 = a.ReadU16(c.A1 + unchecked((uint)(int)-15456));           /* lhu $a1, -0x3c60($a1) */
        c.V0 = c.V0 + c.A0;                          /* addu $v0, $v0, $a0 */
        c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
        a.WriteU32(c.At + 56, c.V0);             /* sw $v0, 0x38($at) */
        // count*12 is built as ((v<<1)+v)<<2. For v = 5 that is (10+5)*4 = 60, so the draw-mode
        // cursor is A0 + 0xC74 + 60.
        c.V0 = c.V1 << 1;                         /* sll $v0, $v1, 1 */
        c.V0 = c.V0 + c.V1;                          /* addu $v0, $v0, $v1 */
        c.V0 = c.V0 << 2;                         /* sll $v0, $v0, 2 */
        c.V0 = c.V0 + 0xC74;                        /* addiu $v0, $v0, 0xc74 */
        c.V1 = 0x80070000;                      /* lui $v1, 0x8007 */
        c.V1 = a.ReadU16(c.V1 + unchecked((uint)(int)-15460));           /* lhu $v1, -0x3c64($v1) */
        c.V0 = c.V0 + c.A0;                          /* addu $v0, $v0, $a0 */
        c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
        a.WriteU32(c.At + 60, c.V0);             /* sw $v0, 0x3c($at) */
        a.WriteU16(c.S0 + 0, (ushort)c.V1);               /* sh $v1, 0x0($s0) */
        c.V0 = 0x80070000;                      /* lui $v0, 0x8007 */
        c.V0 = a.ReadU32(c.V0 + 12460);                  /* lw $v0, 0x30ac($v0) */
        c.T8 = 0x80070000;                      /* lui $t8, 0x8007 */
        c.T8 = c.T8 + 12420;                             /* addiu $t8, $t8, 0x3084 */
        c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
        a.WriteU16(c.At + 18, (ushort)c.A1);              /* sh $a1, 0x12($at) */
        // A nonzero countdown skips the room layer for this frame and is decremented by one. Only
        // at zero is the layer drawn, so the value never wraps below zero here.
        if (c.V0 == 0) {                  /* beq $v0, $r0 */
            c.S2 = 0x1F800000;                        /* lui $s2, 0x1f80 */
        } else {
            c.S2 = 0x1F800000;                        /* lui $s2, 0x1f80 */
            c.V0 = c.V0 - 1;                         /* addiu $v0, $v0, -0x1 */
            c.At = 0x80070000;                           /* lui $at, 0x8007 */
            a.WriteU32(c.At + 12460, c.V0);              /* sw $v0, 0x30ac($at) */
            // S7 becomes the stage record index from here on, whichever path reaches the stage
            // layers.
            c.S7 = 0;                        /* or $s7, $r0, $r0 */
            goto L_StageLayers;
        }
        c.A1 = 0x80070000;                      /* lui $a1, 0x8007 */
        c.A1 = a.ReadU16(c.A1 + 12448);                  /* lhu $a1, 0x30a0($a1) */
        c.V0 = c.A1 & 1;                          /* andi $v0, $a1, 0x1 */
        c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
        a.WriteU16(c.At + 20, (ushort)c.A1);              /* sh $a1, 0x14($at) */
        // Flag bit 0 clear skips the room layer entirely. Only the countdown and flag copy have
        // happened by then.
        if (c.V0 == 0) {                  /* beq $v0, $r0 */
            c.V0 = c.A1 & 512;                        /* andi $v0, $a1, 0x200 */
        } else {
            c.V0 = c.A1 & 512;                        /* andi $v0, $a1, 0x200 */
            c.V1 = 0x80070000;                      /* lui $v1, 0x8007 */
            c.V1 = a.ReadU16(c.V1 + 12430);                  /* lhu $v1, 0x308e($v1) */
            c.A0 = 0x80070000;                      /* lui $a0, 0x8007 */
            c.A0 = a.ReadU32(c.A0 + 12424);                  /* lw $a0, 0x3088($a0) */
            c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
            // S0+6 holds flag bit 0x200 and selects the second 2-byte table.
            a.WriteU16(c.At + 22, (ushort)c.V0);              /* sh $v0, 0x16($at) */
            // The X scroll is split into a pixel offset and a signed tile column. Example: 0x0123
            // gives offset 3 and column 18. 0xFFF5 (-11) gives offset 5 and column -1, because the
            // 16-bit value is sign-extended before the shift.
            c.T9 = c.V1 & 15;                         /* andi $t9, $v1, 0xf */
            c.V1 = c.V1 << 16;                        /* sll $v1, $v1, 16 */
            a.WriteU32(c.SP + 24, c.T9);             /* sw $t9, 0x18($sp) */
            // The three tables for page byte, nibble pair and table index come from the pointer
            // block at 0x80073088, in that order.
            c.V0 = a.ReadU32(c.A0);                  /* lw $v0, 0x0($a0) */
            c.T7 = (uint)((int)c.V1 >> 20);                       /* sra $t7, $v1, 20 */
            c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
            a.WriteU32(c.At + 40, c.V0);             /* sw $v0, 0x28($at) */
            c.V0 = 0x80070000;                      /* lui $v0, 0x8007 */
            c.V0 = a.ReadU16(c.V0 + 12434);                  /* lhu $v0, 0x3092($v0) */
            c.V1 = a.ReadU32(c.A0 + 4);              /* lw $v1, 0x4($a0) */
            // Y uses the same split: A2 is the pixel offset and S4 is the signed tile row.
            c.A2 = c.V0 & 15;                         /* andi $a2, $v0, 0xf */
            c.V0 = c.V0 << 16;                        /* sll $v0, $v0, 16 */
            c.S4 = (uint)((int)c.V0 >> 20);                       /* sra $s4, $v0, 20 */
            c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
            a.WriteU32(c.At + 44, c.V1);             /* sw $v1, 0x2c($at) */
            c.A0 = a.ReadU32(c.A0 + 8);              /* lw $a0, 0x8($a0) */
            c.V1 = 0x80070000;                      /* lui $v1, 0x8007 */
            c.V1 = a.ReadU16(c.V1 + 12444);                  /* lhu $v1, 0x309c($v1) */
            c.V0 = 0x80070000;                      /* lui $v0, 0x8007 */
            c.V0 = a.ReadU32(c.V0 + 12452);                  /* lw $v0, 0x30a4($v0) */
            c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
            // These are zeroed before the 0x80 test for the same reason: only a layer with that
            // bit sets them.
            a.WriteU16(c.At + 28, (ushort)0);              /* sh $r0, 0x1c($at) */
            c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
            a.WriteU16(c.At + 26, (ushort)0);              /* sh $r0, 0x1a($at) */
            c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
            a.WriteU16(c.At + 24, (ushort)c.V1);              /* sh $v1, 0x18($at) */
            c.V1 = 0x80070000;                      /* lui $v1, 0x8007 */
            c.V1 = a.ReadU32(c.V1 + 12456);                  /* lw $v1, 0x30a8($v1) */
            // Width and height are stored counts times 16. Example: a stored 2 means 32 tiles.
            c.V0 = c.V0 << 4;                         /* sll $v0, $v0, 4 */
            c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
            a.WriteU16(c.At + 30, (ushort)c.V0);              /* sh $v0, 0x1e($at) */
            c.V0 = c.A1 & 128;                        /* andi $v0, $a1, 0x80 */
            c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
            a.WriteU32(c.At + 48, c.A0);             /* sw $a0, 0x30($at) */
            c.V1 = c.V1 << 4;                         /* sll $v1, $v1, 4 */
            c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
            a.WriteU16(c.At + 32, (ushort)c.V1);              /* sh $v1, 0x20($at) */
            if (c.V0 == 0) {                  /* beq $v0, $r0 */
                c.S1 = 0;                        /* or $s1, $r0, $r0 */
            } else {
                c.S1 = 0;                        /* or $s1, $r0, $r0 */
                c.V0 = 1;                        /* ori $v0, $r0, 0x1 */
                c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
                a.WriteU16(c.At + 26, (ushort)c.V0);              /* sh $v0, 0x1a($at) */
                c.V0 = c.A1 & 96;                         /* andi $v0, $a1, 0x60 */
                c.At = 0x1F800000;                           /* lui $at, 0x1f80 */
                a.WriteU16(c.At + 28, (ushort)c.V0);              /* sh $v0, 0x1c($at) */
            }
            // S6 and S7 address the two 256-entry halfword tables. In the stage pass the same pair
            // is FP and 0x8003C304.
            c.S6 = 0x80040000;                      /* lui $s6, 0x8004 */
            c.S6 = c.S6 - 16124;                             /* addiu $s6, $s6, -0x3efc */
            c.S7 = c.S6 + 512;                       /* addiu $s7, $s6, 0x200 */
            c.S3 = unchecked((uint)c.A3) & 0xFFFFFFFF;               /* or $s3, $a3, $r0 */
            c.T6 = 0xFF0000;                       /* lui $t6, 0xff */
            c.T6 = c.T6 | 65535;                        /* ori $t6, $t6, 0xffff */
            c.V0 = 0x1F800000;                        /* lui $v0, 0x1f80 */
            c.V0 = a.ReadU16(c.V0 + 18);                     /* lhu $v0, 0x12($v0) */
            c.S5 = 0xFF000000;                      /* lui $s5, 0xff00 */
            // The first row's Y is origin Y minus the pixel offset, and each later row adds 16.
            c.T5 = c.V0 - c.A2;                          /* subu $t5, $v0, $a2 */
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S0 + 0);                      /* lhu $v0, 0x0($s0) */
                c.T9 = a.ReadU32(c.SP + 24);             /* lw $t9, 0x18($sp) */
                c.A0 = c.S4 + c.S1;                          /* addu $a0, $s4, $s1 */
                if ((int)c.A0 < 0) {                  /* bltz $a0 */
                    // Each row restarts X at origin X minus the pixel offset.
                    c.T3 = c.V0 - c.T9;                          /* subu $t3, $v0, $t9 */
                } else {
                    c.T3 = c.V0 - c.T9;                          /* subu $t3, $v0, $t9 */
                    c.V0 = a.ReadU16(c.S0 + 16);                     /* lhu $v0, 0x10($s0) */
                    c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);                   /* slt $v0, $a0, $v0 */
                    // A row at or past the height ends all remaining rows of this layer and moves
                    // on to the draw-mode entries. A negative row is skipped but still uses one of
                    // the 16 row steps.
                    if (c.V0 == 0) goto L_LayerRowsDone;                  /* beq $v0, $r0 */
                    c.V0 = a.ReadU16(c.S0 + 14);                     /* lhu $v0, 0xe($s0) */
                    {
                        // HI is filled as mult leaves it. Only LO, the low 32 bits of row*width,
                        // is used.
                        long _mult = (long)(int)c.A0 * (long)(int)c.V0; c.LO = (uint)_mult; c.HI = (uint)(_mult >> 32); /* mult $a0, $v0 */
                    }
                    c.T1 = 0;                        /* or $t1, $r0, $r0 */
                    c.A3 = c.T7;                             /* or $a3, $t7, $r0 */
                    c.V1 = a.ReadU32(c.T8);                  /* lw $v1, 0x0($t8) */
                    c.T4 = c.LO;                          /* mflo $t4 */
                    // Map entry address = map base + (column + row*width)*2. Example: with width
                    // 32, row 3 and column 5, that is base + 202.
                    c.V0 = c.T7 + c.T4;                          /* addu $v0, $t7, $t4 */
                    c.V0 = c.V0 << 1;                         /* sll $v0, $v0, 1 */
                    c.V0 = c.V0 + c.V1;                          /* addu $v0, $v0, $v1 */
                    a.WriteU32(c.S0 + 20, c.V0);             /* sw $v0, 0x14($s0) */
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Only columns 0 to width-1 are drawn. A column at or past the width ends
                        // the rest of this row.
                        if ((int)c.A3 >= 0) {                  /* bltz $a3 */
                            c.V0 = a.ReadU16(c.S0 + 14);                     /* lhu $v0, 0xe($s0) */
                            c.V0 = (uint)((int)c.A3 < (int)c.V0 ? 1 : 0);                   /* slt $v0, $a3, $v0 */
                            if (c.V0 == 0) goto L_NextLayerRow;                  /* beq $v0, $r0 */
                            c.V1 = a.ReadU32(c.S0 + 20);             /* lw $v1, 0x14($s0) */
                            c.V0 = c.V1 + 2;                         /* addiu $v0, $v1, 0x2 */
                            a.WriteU32(c.S0 + 20, c.V0);             /* sw $v0, 0x14($s0) */
                            c.A0 = a.ReadU16(c.V1 + 0);                      /* lhu $a0, 0x0($v1) */
                            // Tile id 0 draws nothing. The map pointer has already moved on, so
                            // the next column reads the next entry.
                            if (c.A0 != 0) {                  /* beq $a0, $r0 */
                                c.V0 = a.ReadU32(c.S0 + 24);             /* lw $v0, 0x18($s0) */
                                c.V1 = a.ReadU32(c.S0 + 28);             /* lw $v1, 0x1c($s0) */
                                c.V0 = c.V0 + c.A0;                          /* addu $v0, $v0, $a0 */
                                c.V1 = c.V1 + c.A0;                          /* addu $v1, $v1, $a0 */
                                c.T2 = a.ReadU8(c.V0 + 0);                       /* lbu $t2, 0x0($v0) */
                                c.V1 = a.ReadU8(c.V1 + 0);                       /* lbu $v1, 0x0($v1) */
                                c.V0 = a.ReadU32(c.S0 + 32);             /* lw $v0, 0x20($s0) */
                                // The second table byte gives two bytes. Byte 12 is the low nibble
                                // times 16 and byte 13 is the high nibble times 16. Example: 0x3A
                                // gives 0xA0 and 0x30.
                                c.T0 = c.V1 << 4;                         /* sll $t0, $v1, 4 */
                                c.V0 = c.V0 + c.A0;                          /* addu $v0, $v0, $a0 */
                                c.A2 = c.V1 & 240;                        /* andi $a2, $v1, 0xf0 */
                                c.V0 = a.ReadU8(c.V0 + 0);                       /* lbu $v0, 0x0($v0) */
                                c.V1 = a.ReadU16(c.S0 + 6);                      /* lhu $v1, 0x6($s0) */
                                // The third table byte indexes 2-byte entries. The table at
                                // 0x8003C104 is read first. When S0+6 (flag bit 0x200) is nonzero,
                                // the value is replaced from the table 512 bytes later.
                                c.A0 = c.V0 << 1;                         /* sll $a0, $v0, 1 */
                                c.V0 = c.A0 + c.S6;                          /* addu $v0, $a0, $s6 */
                                c.A1 = a.ReadU16(c.V0 + 0);                      /* lhu $a1, 0x0($v0) */
                                if (c.V1 == 0) {                  /* beq $v1, $r0 */
                                    c.V0 = c.A0 + c.S7;                          /* addu $v0, $a0, $s7 */
                                } else {
                                    c.V0 = c.A0 + c.S7;                          /* addu $v0, $a0, $s7 */
                                    c.A1 = a.ReadU16(c.V0 + 0);                      /* lhu $a1, 0x0($v0) */
                                }
                                // The 640 cap counts tiles from the room pass and all stage layers
                                // together. The count at 0x80097940 and the cursor at S0+40 are
                                // never reset in this method. Once the cap is reached, tiles are
                                // still walked and the map pointer still advances, but nothing is
                                // written.
                                c.V0 = a.ReadU32(c.S3 + 0);                      /* lw $v0, 0x0($s3) */
                                c.V0 = (uint)(c.V0 < 640 ? 1 : 0);                   /* sltiu $v0, $v0, 0x280 */
                                if (c.V0 != 0) {                  /* beq $v0, $r0 */
                                    c.V0 = a.ReadU16(c.S0 + 10);                     /* lhu $v0, 0xa($s0) */
                                    a.WriteU16(c.S2 + 14, (ushort)c.A1);              /* sh $a1, 0xe($s2) */
                                    a.WriteU16(c.S2 + 8, (ushort)c.T3);               /* sh $t3, 0x8($s2) */
                                    a.WriteU16(c.S2 + 10, (ushort)c.T5);              /* sh $t5, 0xa($s2) */
                                    a.WriteU8(c.S2 + 12, (byte)c.T0);               /* sb $t0, 0xc($s2) */
                                    if (c.V0 == 0) {                  /* beq $v0, $r0 */
                                        a.WriteU8(c.S2 + 13, (byte)c.A2);               /* sb $a2, 0xd($s2) */
                                    } else {
                                        a.WriteU8(c.S2 + 13, (byte)c.A2);               /* sb $a2, 0xd($s2) */
                                        c.V0 = a.ReadU8(c.S2 + 7);                  /* lbu $v0, 0x7($s2) */
                                        // Bit 1 of the template's byte 7 follows S0+10 for every
                                        // tile. It must be cleared as well as set, because the
                                        // template at 0x1F800000 persists across tiles and layers.
                                        // Bit 0 is then always set.
                                        c.V0 = c.V0 | 2;                         /* ori $v0, $v0, 0x2 */
                                        goto L_TileFlagSet;
                                    }
                                    c.V0 = a.ReadU8(c.S2 + 7);                  /* lbu $v0, 0x7($s2) */
                                    c.V0 = c.V0 & 253;                        /* andi $v0, $v0, 0xfd */
                                L_TileFlagSet:
                                    a.WriteU8(c.S2 + 7, (byte)c.V0);               /* sb $v0, 0x7($s2) */
                                    c.V0 = a.ReadU8(c.S2 + 7);                  /* lbu $v0, 0x7($s2) */
                                    c.V1 = a.ReadU32(c.S0 + 40);             /* lw $v1, 0x28($s0) */
                                    c.V0 = c.V0 | 1;                         /* ori $v0, $v0, 0x1 */
                                    a.WriteU8(c.S2 + 7, (byte)c.V0);               /* sb $v0, 0x7($s2) */
                                    // The 16-byte template is copied only after its fields and
                                    // byte 7 are final. Each tile therefore gets its own copy at
                                    // the cursor, and the template can be reused.
                                    c.V0 = a.ReadU32(c.S2 + 0);                      /* lw $v0, 0x0($s2) */
                                    c.A0 = a.ReadU32(c.S2 + 4);              /* lw $a0, 0x4($s2) */
                                    c.A1 = a.ReadU32(c.S2 + 8);              /* lw $a1, 0x8($s2) */
                                    c.A2 = a.ReadU32(c.S2 + 12);             /* lw $a2, 0xc($s2) */
                                    a.WriteU32(c.V1 + 0, c.V0);               /* sw $v0, 0x0($v1) */
                                    a.WriteU32(c.V1 + 4, c.A0);               /* sw $a0, 0x4($v1) */
                                    a.WriteU32(c.V1 + 8, c.A1);               /* sw $a1, 0x8($v1) */
                                    a.WriteU32(c.V1 + 12, c.A2);              /* sw $a2, 0xc($v1) */
                                    // This links the entry into slot (S0+8 + page byte) of the
                                    // 4-byte slot array at S0+36. First the entry's own first word
                                    // takes the slot's low 24 link bits. Then the slot takes the
                                    // entry's low 24 address bits. Each word keeps its own top
                                    // byte (masks 0xFF000000 and 0x00FFFFFF). The slot must be
                                    // read before it is overwritten, or the chain behind it is
                                    // lost. Example: with S0+8 = 0x60 and page byte 2, the slot is
                                    // 0x62, at S0+36 plus 0x188.
                                    c.A1 = c.T2 & 65535;                        /* andi $a1, $t2, 0xffff */
                                    c.V1 = a.ReadU16(c.S0 + 8);                      /* lhu $v1, 0x8($s0) */
                                    c.V0 = a.ReadU32(c.S0 + 36);             /* lw $v0, 0x24($s0) */
                                    c.A0 = a.ReadU32(c.S0 + 40);             /* lw $a0, 0x28($s0) */
                                    c.V1 = c.V1 + c.A1;                          /* addu $v1, $v1, $a1 */
                                    c.V1 = c.V1 << 2;                         /* sll $v1, $v1, 2 */
                                    c.V1 = c.V1 + c.V0;                          /* addu $v1, $v1, $v0 */
                                    c.V0 = a.ReadU32(c.A0 + 0);              /* lw $v0, 0x0($a0) */
                                    c.V1 = a.ReadU32(c.V1 + 0);              /* lw $v1, 0x0($v1) */
                                    c.V0 = c.V0 & c.S5;                          /* and $v0, $v0, $s5 */
                                    c.V1 = c.V1 & c.T6;                          /* and $v1, $v1, $t6 */
                                    c.V0 = c.V0 | c.V1;                          /* or $v0, $v0, $v1 */
                                    a.WriteU32(c.A0 + 0, c.V0);               /* sw $v0, 0x0($a0) */
                                    c.A0 = a.ReadU16(c.S0 + 8);                      /* lhu $a0, 0x8($s0) */
                                    c.V0 = a.ReadU32(c.S0 + 36);             /* lw $v0, 0x24($s0) */
                                    c.V1 = a.ReadU32(c.S0 + 40);             /* lw $v1, 0x28($s0) */
                                    c.A0 = c.A0 + c.A1;                          /* addu $a0, $a0, $a1 */
                                    c.A0 = c.A0 << 2;                         /* sll $a0, $a0, 2 */
                                    c.A0 = c.A0 + c.V0;                          /* addu $a0, $a0, $v0 */
                                    c.V0 = a.ReadU32(c.A0 + 0);              /* lw $v0, 0x0($a0) */
                                    c.V1 = c.V1 & c.T6;                          /* and $v1, $v1, $t6 */
                                    c.V0 = c.V0 & c.S5;                          /* and $v0, $v0, $s5 */
                                    c.V0 = c.V0 | c.V1;                          /* or $v0, $v0, $v1 */
                                    a.WriteU32(c.A0 + 0, c.V0);               /* sw $v0, 0x0($a0) */
                                    c.V0 = a.ReadU32(c.S0 + 40);             /* lw $v0, 0x28($s0) */
                                    c.V1 = a.ReadU32(c.S3 + 0);              /* lw $v1, 0x0($s3) */
                                    c.V0 = c.V0 + 16;                        /* addiu $v0, $v0, 0x10 */
                                    c.V1 = c.V1 + 1;                         /* addiu $v1, $v1, 0x1 */
                                    a.WriteU32(c.S0 + 40, c.V0);             /* sw $v0, 0x28($s0) */
                                    a.WriteU32(c.S3 + 0, c.V1);              /* sw $v1, 0x0($s3) */
                                }
                            }
                        }
                        c.T1 = c.T1 + 1;                         /* addiu $t1, $t1, 0x1 */
                        c.T3 = c.T3 + 16;                        /* addiu $t3, $t3, 0x10 */
                        // A row has 17 columns of 16 pixels because the first column is shifted
                        // left by 0 to 15. Example: with offset 5, X runs from origin-5 to
                        // origin+251.
                        c.V0 = (uint)((int)c.T1 < 17 ? 1 : 0);                   /* slti $v0, $t1, 0x11 */
                        if (c.V0 == 0) break;                  /* beq $v0, $r0 */
                        c.A3 = c.A3 + 1;                         /* addiu $a3, $a3, 0x1 */
                    }
                    c.A3 = c.A3 + 1;                         /* addiu $a3, $a3, 0x1 */
                }
            L_NextLayerRow:
                c.S1 = c.S1 + 1;                         /* addiu $s1, $s1, 0x1 */
                // 16 rows are walked per layer, regardless of the layer height.
                c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);                   /* slti $v0, $s1, 0x10 */
                if (c.V0 == 0) break;                  /* beq $v0, $r0 */
                c.T5 = c.T5 + 16;                        /* addiu $t5, $t5, 0x10 */
            }
            c.T5 = c.T5 + 16;                        /* addiu $t5, $t5, 0x10 */
        L_LayerRowsDone:
            c.S1 = 0;                        /* or $s1, $r0, $r0 */
            c.S3 = 0x80090000;                      /* lui $s3, 0x8009 */
            c.S3 = c.S3 + 31020;                             /* addiu $s3, $s3, 0x792c */
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The 1024 cap counts draw-mode entries across all layers this frame. Once it is
                // reached, the rest of this layer's 24 entries are skipped.
                c.V0 = a.ReadU32(c.S3 + 0);              /* lw $v0, 0x0($s3) */
                c.V0 = (uint)(c.V0 < 1024 ? 1 : 0);                  /* sltiu $v0, $v0, 0x400 */
                if (c.V0 == 0) goto L_LayerDone;                  /* beq $v0, $r0 */
                c.V0 = a.ReadU16(c.S0 + 12);                     /* lhu $v0, 0xc($s0) */
                // The draw-mode value is 8 + entry index + S0+12, plus 128 when flag bit 0x100 is
                // set, then cut to 16 bits. Example: index 3 with S0+12 = 0x20 and bit 0x100 gives
                // 0xAB.
                c.V1 = c.S1 + 8;                         /* addiu $v1, $s1, 0x8 */
                c.V1 = c.V1 + c.V0;                          /* addu $v1, $v1, $v0 */
                c.V0 = a.ReadU16(c.S0 + 4);                      /* lhu $v0, 0x4($s0) */
                c.V0 = c.V0 & 256;                        /* andi $v0, $v0, 0x100 */
                if (c.V0 == 0) {                  /* beq $v0, $r0 */
                    c.A3 = c.V1;                             /* or $a3, $v1, $r0 */
                } else {
                    c.A3 = c.V1;                             /* or $a3, $v1, $r0 */
                    c.A3 = c.V1 + 128;                       /* addiu $a3, $v1, 0x80 */
                }
                c.A1 = 0;                        /* or $a1, $r0, $r0 */
                c.A2 = 0;                        /* or $a2, $r0, $r0 */
                c.A3 = c.A3 & 65535;                        /* andi $a3, $a3, 0xffff */
                c.A0 = a.ReadU32(c.S0 + 44);             /* lw $a0, 0x2c($s0) */
                // SetDrawMode takes its fifth argument, the address of the block at S0+48, from
                // stack slot SP+16.
                c.V0 = c.S0 + 48;                        /* addiu $v0, $s0, 0x30 */
                a.WriteU32(c.SP + 16, c.V0);             /* sw $v0, 0x10($sp) */
                c.RA = 0x800ED2D4;                             /* jal SetDrawMode */
                SoTN_main.SetDrawMode(c, m);
                // Draw-mode entry i is linked into slot S0+8+i. Its 24 entries cover the slots a
                // tile gets for page bytes 0 to 23.
                c.A0 = a.ReadU16(c.S0 + 8);                      /* lhu $a0, 0x8($s0) */
                c.A1 = a.ReadU32(c.S0 + 44);             /* lw $a1, 0x2c($s0) */
                c.V0 = a.ReadU32(c.S0 + 36);             /* lw $v0, 0x24($s0) */
                c.A0 = c.S1 + c.A0;                          /* addu $a0, $s1, $a0 */
                c.A0 = c.A0 << 2;                         /* sll $a0, $a0, 2 */
                c.A0 = c.A0 + c.V0;                          /* addu $a0, $a0, $v0 */
                c.RA = 0x800ED2F0;                             /* jal AddPrim */
                SoTN_main.AddPrim(c, m);
                c.S1 = c.S1 + 1;                         /* addiu $s1, $s1, 0x1 */
                c.V0 = a.ReadU32(c.S0 + 44);             /* lw $v0, 0x2c($s0) */
                c.V1 = a.ReadU32(c.S3 + 0);              /* lw $v1, 0x0($s3) */
                c.V0 = c.V0 + 12;                        /* addiu $v0, $v0, 0xc */
                c.V1 = c.V1 + 1;                         /* addiu $v1, $v1, 0x1 */
                a.WriteU32(c.S0 + 44, c.V0);             /* sw $v0, 0x2c($s0) */
                // The incremented count is stored on both the continue and exit paths, so the last
                // entry is counted too.
                c.V0 = (uint)((int)c.S1 < 24 ? 1 : 0);                   /* slti $v0, $s1, 0x18 */
                if (c.V0 == 0) break;                  /* beq $v0, $r0 */
                a.WriteU32(c.S3 + 0, c.V1);              /* sw $v1, 0x0($s3) */
            }
            a.WriteU32(c.S3 + 0, c.V1);              /* sw $v1, 0x0($s3) */
        }
    L_LayerDone:
        c.S7 = 0;                        /* or $s7, $r0, $r0 */
    L_StageLayers:
        c.S5 = 0x80070000;                      /* lui $s5, 0x8007 */
        c.S5 = c.S5 + 12504;                             /* addiu $s5, $s5, 0x30d8 */
        c.FP = 0x80040000;                      /* lui $fp, 0x8004 */
        c.FP = c.FP - 16124;                             /* addiu $fp, $fp, -0x3efc */
        c.S6 = 0x80090000;                      /* lui $s6, 0x8009 */
        c.S6 = c.S6 + 31040;                             /* addiu $s6, $s6, 0x7940 */
        // S3 must stay at S5+14. Both advance 48 bytes per record; if only one moves, the map
        // pointer and the other fields come from different records.
        c.S3 = c.S5 + 14;                        /* addiu $s3, $s5, 0xe */
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.S3 + 26);             /* lw $v0, 0x1a($s3) */
            // This is the same countdown rule per stage record: nonzero means decrement and skip.
            // At zero the decremented value is computed but not stored.
            if (c.V0 == 0) {                  /* beq $v0, $r0 */
                c.V0 = c.V0 - 1;                         /* addiu $v0, $v0, -0x1 */
            } else {
                c.V0 = c.V0 - 1;                         /* addiu $v0, $v0, -0x1 */
                a.WriteU32(c.S3 + 26, c.V0);             /* sw $v0, 0x1a($s3) */
                goto L_NextStageLayer;
            }
            c.V1 = a.ReadU16(c.S3 + 14);                     /* lhu $v1, 0xe($s3) */
            c.V0 = c.V1 & 1;                          /* andi $v0, $v1, 0x1 */
            if (c.V0 == 0) {                  /* beq $v0, $r0 */
                a.WriteU16(c.S0 + 4, (ushort)c.V1);               /* sh $v1, 0x4($s0) */
            } else {
                a.WriteU16(c.S0 + 4, (ushort)c.V1);               /* sh $v1, 0x4($s0) */
                c.V0 = c.V1 & 512;                        /* andi $v0, $v1, 0x200 */
                a.WriteU16(c.S0 + 6, (ushort)c.V0);               /* sh $v0, 0x6($s0) */
                c.V0 = a.ReadU32(c.S3 - 10);            /* lw $v0, -0xa($s3) */
                c.V0 = a.ReadU32(c.V0 + 0);              /* lw $v0, 0x0($v0) */
                a.WriteU32(c.S0 + 24, c.V0);             /* sw $v0, 0x18($s0) */
                c.V0 = a.ReadU32(c.S3 - 10);            /* lw $v0, -0xa($s3) */
                c.V0 = a.ReadU32(c.V0 + 4);              /* lw $v0, 0x4($v0) */
                a.WriteU32(c.S0 + 28, c.V0);             /* sw $v0, 0x1c($s0) */
                c.V0 = a.ReadU32(c.S3 - 10);            /* lw $v0, -0xa($s3) */
                c.V0 = a.ReadU32(c.V0 + 8);              /* lw $v0, 0x8($v0) */
                a.WriteU32(c.S0 + 32, c.V0);             /* sw $v0, 0x20($s0) */
                c.V0 = a.ReadU16(c.S3 + 10);                     /* lhu $v0, 0xa($s3) */
                a.WriteU16(c.S0 + 8, (ushort)c.V0);               /* sh $v0, 0x8($s0) */
                c.V0 = a.ReadU32(c.S3 + 18);             /* lw $v0, 0x12($s3) */
                c.V0 = c.V0 << 4;                         /* sll $v0, $v0, 4 */
                a.WriteU16(c.S0 + 14, (ushort)c.V0);              /* sh $v0, 0xe($s0) */
                c.V0 = a.ReadU32(c.S3 + 22);             /* lw $v0, 0x16($s3) */
                c.V0 = c.V0 << 4;                         /* sll $v0, $v0, 4 */
                a.WriteU16(c.S0 + 16, (ushort)c.V0);              /* sh $v0, 0x10($s0) */
                c.V0 = a.ReadU16(c.S3 - 4);                     /* lhu $v0, -0x4($s3) */
                c.T9 = c.V0 & 15;                         /* andi $t9, $v0, 0xf */
                c.V0 = c.V0 << 16;                        /* sll $v0, $v0, 16 */
                c.T7 = (uint)((int)c.V0 >> 20);                       /* sra $t7, $v0, 20 */
                a.WriteU32(c.SP + 24, c.T9);             /* sw $t9, 0x18($sp) */
                c.V1 = a.ReadU16(c.S3 + 0);                      /* lhu $v1, 0x0($s3) */
                c.V0 = a.ReadU16(c.S0 + 4);                      /* lhu $v0, 0x4($s0) */
                c.A2 = c.V1 & 15;                         /* andi $a2, $v1, 0xf */
                c.V1 = c.V1 << 16;                        /* sll $v1, $v1, 16 */
                c.V0 = c.V0 & 4096;                       /* andi $v0, $v0, 0x1000 */
                // Flag bit 0x1000 wraps the layer. The start row and column are taken modulo 16,
                // and so are the row index and each column index. Example: start row 14 plus row
                // step 3 gives row 1.
                if (c.V0 == 0) {                  /* beq $v0, $r0 */
                    c.S4 = (uint)((int)c.V1 >> 20);                       /* sra $s4, $v1, 20 */
                } else {
                    c.S4 = (uint)((int)c.V1 >> 20);                       /* sra $s4, $v1, 20 */
                    c.T7 = c.T7 & 15;                         /* andi $t7, $t7, 0xf */
                    c.S4 = c.S4 & 15;                         /* andi $s4, $s4, 0xf */
                }
                c.V0 = a.ReadU16(c.S0 + 4);                      /* lhu $v0, 0x4($s0) */
                // S0+10 and S0+12 are reset for every layer. A layer without flag bit 0x80 must
                // not inherit them from the previous one.
                a.WriteU16(c.S0 + 12, (ushort)0);              /* sh $r0, 0xc($s0) */
                c.V0 = c.V0 & 128;                        /* andi $v0, $v0, 0x80 */
                if (c.V0 == 0) {                  /* beq $v0, $r0 */
                    a.WriteU16(c.S0 + 10, (ushort)0);              /* sh $r0, 0xa($s0) */
                } else {
                    a.WriteU16(c.S0 + 10, (ushort)0);              /* sh $r0, 0xa($s0) */
                    c.V1 = a.ReadU16(c.S0 + 4);                      /* lhu $v1, 0x4($s0) */
                    c.V0 = 1;                        /* ori $v0, $r0, 0x1 */
                    a.WriteU16(c.S0 + 10, (ushort)c.V0);              /* sh $v0, 0xa($s0) */
                    c.V1 = c.V1 & 96;                         /* andi $v1, $v1, 0x60 */
                    a.WriteU16(c.S0 + 12, (ushort)c.V1);              /* sh $v1, 0xc($s0) */
                }
                c.S1 = 0;                        /* or $s1, $r0, $r0 */
                c.T6 = 0xFF0000;                       /* lui $t6, 0xff */
                c.T6 = c.T6 | 65535;                        /* ori $t6, $t6, 0xffff */
                c.V0 = a.ReadU16(c.S0 + 2);                      /* lhu $v0, 0x2($s0) */
                c.T8 = 0xFF000000;                      /* lui $t8, 0xff00 */
                c.T5 = c.V0 - c.A2;                          /* subu $t5, $v0, $a2 */
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S4 + c.S1;                          /* addu $a0, $s4, $s1 */
                    c.V1 = a.ReadU16(c.S0 + 0);                      /* lhu $v1, 0x0($s0) */
                    // T9 is reloaded from SP+24 on every row because the stage pass overwrites T9
                    // with the alternate table address inside the column loop.
                    c.T9 = a.ReadU32(c.SP + 24);             /* lw $t9, 0x18($sp) */
                    c.V0 = a.ReadU16(c.S0 + 4);                      /* lhu $v0, 0x4($s0) */
                    c.V0 = c.V0 & 4096;                       /* andi $v0, $v0, 0x1000 */
                    if (c.V0 == 0) {                  /* beq $v0, $r0 */
                        c.T3 = c.V1 - c.T9;                          /* subu $t3, $v1, $t9 */
                    } else {
                        c.T3 = c.V1 - c.T9;                          /* subu $t3, $v1, $t9 */
                        c.A0 = c.A0 & 15;                         /* andi $a0, $a0, 0xf */
                    }
                    if ((int)c.A0 >= 0) {                  /* bltz $a0 */
                        c.V0 = a.ReadU16(c.S0 + 16);                     /* lhu $v0, 0x10($s0) */
                        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);                   /* slt $v0, $a0, $v0 */
                        if (c.V0 == 0) goto L_StageRowsDone;                  /* beq $v0, $r0 */
                        c.V0 = a.ReadU16(c.S0 + 14);                     /* lhu $v0, 0xe($s0) */
                        {
                            long _mult = (long)(int)c.A0 * (long)(int)c.V0; c.LO = (uint)_mult; c.HI = (uint)(_mult >> 32); /* mult $a0, $v0 */
                        }
                        c.T1 = 0;                        /* or $t1, $r0, $r0 */
                        c.A3 = c.T7;                             /* or $a3, $t7, $r0 */
                        c.V1 = a.ReadU32(c.S5);                  /* lw $v1, 0x0($s5) */
                        c.T4 = c.LO;                          /* mflo $t4 */
                        c.V0 = c.T7 + c.T4;                          /* addu $v0, $t7, $t4 */
                        c.V0 = c.V0 << 1;                         /* sll $v0, $v0, 1 */
                        c.V0 = c.V0 + c.V1;                          /* addu $v0, $v0, $v1 */
                        a.WriteU32(c.S0 + 20, c.V0);             /* sw $v0, 0x14($s0) */
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = a.ReadU16(c.S0 + 4);                      /* lhu $v0, 0x4($s0) */
                            c.V0 = c.V0 & 4096;                       /* andi $v0, $v0, 0x1000 */
                            // In wrap mode the map pointer is recomputed from the masked column
                            // every time, so column 16 reads column 0 again. Example: column 17
                            // reads entry (1 + row*width).
                            if (c.V0 != 0) {                  /* beq $v0, $r0 */
                                c.A3 = c.A3 & 15;                         /* andi $a3, $a3, 0xf */
                                c.V0 = c.A3 + c.T4;                          /* addu $v0, $a3, $t4 */
                                c.V1 = a.ReadU32(c.S5);                  /* lw $v1, 0x0($s5) */
                                c.V0 = c.V0 << 1;                         /* sll $v0, $v0, 1 */
                                c.V0 = c.V0 + c.V1;                          /* addu $v0, $v0, $v1 */
                                a.WriteU32(c.S0 + 20, c.V0);             /* sw $v0, 0x14($s0) */
                            }
                            if ((int)c.A3 >= 0) {                  /* bltz $a3 */
                                c.V0 = a.ReadU16(c.S0 + 14);                     /* lhu $v0, 0xe($s0) */
                                c.V0 = (uint)((int)c.A3 < (int)c.V0 ? 1 : 0);                   /* slt $v0, $a3, $v0 */
                                if (c.V0 == 0) goto L_NextStageRow;                  /* beq $v0, $r0 */
                                c.V1 = a.ReadU32(c.S0 + 20);             /* lw $v1, 0x14($s0) */
                                c.V0 = c.V1 + 2;                         /* addiu $v0, $v1, 0x2 */
                                a.WriteU32(c.S0 + 20, c.V0);             /* sw $v0, 0x14($s0) */
                                c.A0 = a.ReadU16(c.V1 + 0);                      /* lhu $a0, 0x0($v1) */
                                if (c.A0 != 0) {                  /* beq $a0, $r0 */
                                    c.V0 = a.ReadU32(c.S0 + 24);             /* lw $v0, 0x18($s0) */
                                    c.V1 = a.ReadU32(c.S0 + 28);             /* lw $v1, 0x1c($s0) */
                                    c.V0 = c.V0 + c.A0;                          /* addu $v0, $v0, $a0 */
                                    c.V1 = c.V1 + c.A0;                          /* addu $v1, $v1, $a0 */
                                    c.T2 = a.ReadU8(c.V0 + 0);                       /* lbu $t2, 0x0($v0) */
                                    c.V1 = a.ReadU8(c.V1 + 0);                       /* lbu $v1, 0x0($v1) */
                                    c.V0 = a.ReadU32(c.S0 + 32);             /* lw $v0, 0x20($s0) */
                                    c.T0 = c.V1 << 4;                         /* sll $t0, $v1, 4 */
                                    c.V0 = c.V0 + c.A0;                          /* addu $v0, $v0, $a0 */
                                    c.A2 = c.V1 & 240;                        /* andi $a2, $v1, 0xf0 */
                                    c.V0 = a.ReadU8(c.V0 + 0);                       /* lbu $v0, 0x0($v0) */
                                    c.V1 = a.ReadU16(c.S0 + 6);                      /* lhu $v1, 0x6($s0) */
                                    c.A0 = c.V0 << 1;                         /* sll $a0, $v0, 1 */
                                    c.V0 = c.A0 + c.FP;                          /* addu $v0, $a0, $fp */
                                    c.A1 = a.ReadU16(c.V0 + 0);                      /* lhu $a1, 0x0($v0) */
                                    if (c.V1 != 0) {                  /* beq $v1, $r0 */
                                        c.T9 = 0x80040000;                      /* lui $t9, 0x8004 */
                                        c.T9 = c.T9 - 15612;                             /* addiu $t9, $t9, -0x3cfc */
                                        c.V0 = c.A0 + c.T9;                          /* addu $v0, $a0, $t9 */
                                        c.A1 = a.ReadU16(c.V0 + 0);                      /* lhu $a1, 0x0($v0) */
                                    }
                                    c.V0 = a.ReadU32(c.S6 + 0);              /* lw $v0, 0x0($s6) */
                                    c.V0 = (uint)(c.V0 < 640 ? 1 : 0);                   /* sltiu $v0, $v0, 0x280 */
                                    if (c.V0 != 0) {                  /* beq $v0, $r0 */
                                        c.V0 = a.ReadU16(c.S0 + 10);                     /* lhu $v0, 0xa($s0) */
                                        a.WriteU16(c.S2 + 14, (ushort)c.A1);              /* sh $a1, 0xe($s2) */
                                        a.WriteU16(c.S2 + 8, (ushort)c.T3);               /* sh $t3, 0x8($s2) */
                                        a.WriteU16(c.S2 + 10, (ushort)c.T5);              /* sh $t5, 0xa($s2) */
                                        a.WriteU8(c.S2 + 12, (byte)c.T0);               /* sb $t0, 0xc($s2) */
                                        if (c.V0 == 0) {                  /* beq $v0, $r0 */
                                            a.WriteU8(c.S2 + 13, (byte)c.A2);               /* sb $a2, 0xd($s2) */
                                        } else {
                                            a.WriteU8(c.S2 + 13, (byte)c.A2);               /* sb $a2, 0xd($s2) */
                                            c.V0 = a.ReadU8(c.S2 + 7);                  /* lbu $v0, 0x7($s2) */
                                            c.V0 = c.V0 | 2;                         /* ori $v0, $v0, 0x2 */
                                            goto L_StageFlagSet;
                                        }
                                        c.V0 = a.ReadU8(c.S2 + 7);                  /* lbu $v0, 0x7($s2) */
                                        c.V0 = c.V0 & 253;                        /* andi $v0, $v0, 0xfd */
                                    L_StageFlagSet:
                                        a.WriteU8(c.S2 + 7, (byte)c.V0);               /* sb $v0, 0x7($s2) */
                                        c.V0 = a.ReadU8(c.S2 + 7);                  /* lbu $v0, 0x7($s2) */
                                        c.V1 = a.ReadU32(c.S0 + 40);             /* lw $v1, 0x28($s0) */
                                        c.V0 = c.V0 | 1;                         /* ori $v0, $v0, 0x1 */
                                        a.WriteU8(c.S2 + 7, (byte)c.V0);               /* sb $v0, 0x7($s2) */
                                        c.V0 = a.ReadU32(c.S2 + 0);                      /* lw $v0, 0x0($s2) */
                                        c.A0 = a.ReadU32(c.S2 + 4);              /* lw $a0, 0x4($s2) */
                                        c.A1 = a.ReadU32(c.S2 + 8);              /* lw $a1, 0x8($s2) */
                                        c.A2 = a.ReadU32(c.S2 + 12);             /* lw $a2, 0xc($s2) */
                                        a.WriteU32(c.V1 + 0, c.V0);               /* sw $v0, 0x0($v1) */
                                        a.WriteU32(c.V1 + 4, c.A0);               /* sw $a0, 0x4($v1) */
                                        a.WriteU32(c.V1 + 8, c.A1);               /* sw $a1, 0x8($v1) */
                                        a.WriteU32(c.V1 + 12, c.A2);              /* sw $a2, 0xc($v1) */
                                        c.A1 = c.T2 & 65535;                        /* andi $a1, $t2, 0xffff */
                                        c.V0 = a.ReadU16(c.S0 + 8);                      /* lhu $v0, 0x8($s0) */
                                        c.V1 = a.ReadU32(c.S0 + 36);             /* lw $v1, 0x24($s0) */
                                        c.A0 = a.ReadU32(c.S0 + 40);             /* lw $a0, 0x28($s0) */
                                        c.V0 = c.V0 + c.A1;                          /* addu $v0, $v0, $a1 */
                                        c.V0 = c.V0 << 2;                         /* sll $v0, $v0, 2 */
                                        c.V0 = c.V0 + c.V1;                          /* addu $v0, $v0, $v1 */
                                        c.V1 = a.ReadU32(c.A0 + 0);              /* lw $v1, 0x0($a0) */
                                        c.V0 = a.ReadU32(c.V0 + 0);              /* lw $v0, 0x0($v0) */
                                        c.V1 = c.V1 & c.T8;                          /* and $v1, $v1, $t8 */
                                        c.V0 = c.V0 & c.T6;                          /* and $v0, $v0, $t6 */
                                        c.V1 = c.V1 | c.V0;                          /* or $v1, $v1, $v0 */
                                        a.WriteU32(c.A0 + 0, c.V1);               /* sw $v1, 0x0($a0) */
                                        c.A0 = a.ReadU16(c.S0 + 8);                      /* lhu $a0, 0x8($s0) */
                                        c.V0 = a.ReadU32(c.S0 + 36);             /* lw $v0, 0x24($s0) */
                                        c.A0 = c.A0 + c.A1;                          /* addu $a0, $a0, $a1 */
                                        c.A0 = c.A0 << 2;                         /* sll $a0, $a0, 2 */
                                        c.A0 = c.A0 + c.V0;                          /* addu $a0, $a0, $v0 */
                                        c.V1 = a.ReadU32(c.A0 + 0);              /* lw $v1, 0x0($a0) */
                                        c.V0 = a.ReadU32(c.S0 + 40);             /* lw $v0, 0x28($s0) */
                                        c.V1 = c.V1 & c.T8;                          /* and $v1, $v1, $t8 */
                                        c.V0 = c.V0 & c.T6;                          /* and $v0, $v0, $t6 */
                                        c.V1 = c.V1 | c.V0;                          /* or $v1, $v1, $v0 */
                                        a.WriteU32(c.A0 + 0, c.V1);               /* sw $v1, 0x0($a0) */
                                        c.V0 = a.ReadU32(c.S0 + 40);             /* lw $v0, 0x28($s0) */
                                        c.V1 = a.ReadU32(c.S6 + 0);              /* lw $v1, 0x0($s6) */
                                        c.V0 = c.V0 + 16;                        /* addiu $v0, $v0, 0x10 */
                                        c.V1 = c.V1 + 1;                         /* addiu $v1, $v1, 0x1 */
                                        a.WriteU32(c.S0 + 40, c.V0);             /* sw $v0, 0x28($s0) */
                                        a.WriteU32(c.S6 + 0, c.V1);              /* sw $v1, 0x0($s6) */
                                    }
                                }
                            }
                            c.T1 = c.T1 + 1;                         /* addiu $t1, $t1, 0x1 */
                            c.T3 = c.T3 + 16;                        /* addiu $t3, $t3, 0x10 */
                            c.V0 = (uint)((int)c.T1 < 17 ? 1 : 0);                   /* slti $v0, $t1, 0x11 */
                            if (c.V0 == 0) break;                  /* beq $v0, $r0 */
                            c.A3 = c.A3 + 1;                         /* addiu $a3, $a3, 0x1 */
                        }
                        c.A3 = c.A3 + 1;                         /* addiu $a3, $a3, 0x1 */
                    }
                L_NextStageRow:
                    c.S1 = c.S1 + 1;                         /* addiu $s1, $s1, 0x1 */
                    c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);                   /* slti $v0, $s1, 0x10 */
                    if (c.V0 == 0) break;                  /* beq $v0, $r0 */
                    c.T5 = c.T5 + 16;                        /* addiu $t5, $t5, 0x10 */
                }
                c.T5 = c.T5 + 16;                        /* addiu $t5, $t5, 0x10 */
            L_StageRowsDone:
                c.S1 = 0;                        /* or $s1, $r0, $r0 */
                c.S4 = 0x80090000;                      /* lui $s4, 0x8009 */
                c.S4 = c.S4 + 31020;                             /* addiu $s4, $s4, 0x792c */
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.S4 + 0);              /* lw $v0, 0x0($s4) */
                    c.V0 = (uint)(c.V0 < 1024 ? 1 : 0);                  /* sltiu $v0, $v0, 0x400 */
                    if (c.V0 == 0) goto L_NextStageLayer;                  /* beq $v0, $r0 */
                    c.V0 = a.ReadU16(c.S0 + 12);                     /* lhu $v0, 0xc($s0) */
                    c.V1 = c.S1 + 8;                         /* addiu $v1, $s1, 0x8 */
                    c.V1 = c.V1 + c.V0;                          /* addu $v1, $v1, $v0 */
                    c.V0 = a.ReadU16(c.S0 + 4);                      /* lhu $v0, 0x4($s0) */
                    c.V0 = c.V0 & 256;                        /* andi $v0, $v0, 0x100 */
                    if (c.V0 == 0) {                  /* beq $v0, $r0 */
                        c.A3 = c.V1;                             /* or $a3, $v1, $r0 */
                    } else {
                        c.A3 = c.V1;                             /* or $a3, $v1, $r0 */
                        c.A3 = c.V1 + 128;                       /* addiu $a3, $v1, 0x80 */
                    }
                    c.A1 = 0;                        /* or $a1, $r0, $r0 */
                    c.A2 = 0;                        /* or $a2, $r0, $r0 */
                    c.A3 = c.A3 & 65535;                        /* andi $a3, $a3, 0xffff */
                    c.A0 = a.ReadU32(c.S0 + 44);             /* lw $a0, 0x2c($s0) */
                    c.V0 = c.S0 + 48;                        /* addiu $v0, $s0, 0x30 */
                    a.WriteU32(c.SP + 16, c.V0);             /* sw $v0, 0x10($sp) */
                    c.RA = 0x800ED6EC;                             /* jal SetDrawMode */
                    SoTN_main.SetDrawMode(c, m);
                    c.A0 = a.ReadU16(c.S0 + 8);                      /* lhu $a0, 0x8($s0) */
                    c.A1 = a.ReadU32(c.S0 + 44);             /* lw $a1, 0x2c($s0) */
                    c.V0 = a.ReadU32(c.S0 + 36);             /* lw $v0, 0x24($s0) */
                    c.A0 = c.S1 + c.A0;                          /* addu $a0, $s1, $a0 */
                    c.A0 = c.A0 << 2;                         /* sll $a0, $a0, 2 */
                    c.A0 = c.A0 + c.V0;                          /* addu $a0, $a0, $v0 */
                    c.RA = 0x800ED708;                             /* jal AddPrim */
                    SoTN_main.AddPrim(c, m);
                    c.S1 = c.S1 + 1;                         /* addiu $s1, $s1, 0x1 */
                    c.V0 = a.ReadU32(c.S0 + 44);             /* lw $v0, 0x2c($s0) */
                    c.V1 = a.ReadU32(c.S4 + 0);              /* lw $v1, 0x0($s4) */
                    c.V0 = c.V0 + 12;                        /* addiu $v0, $v0, 0xc */
                    c.V1 = c.V1 + 1;                         /* addiu $v1, $v1, 0x1 */
                    a.WriteU32(c.S0 + 44, c.V0);             /* sw $v0, 0x2c($s0) */
                    c.V0 = (uint)((int)c.S1 < 24 ? 1 : 0);                   /* slti $v0, $s1, 0x18 */
                    if (c.V0 == 0) break;                  /* beq $v0, $r0 */
                    a.WriteU32(c.S4 + 0, c.V1);              /* sw $v1, 0x0($s4) */
                }
                a.WriteU32(c.S4 + 0, c.V1);              /* sw $v1, 0x0($s4) */
            }
        L_NextStageLayer:
            c.S7 = c.S7 + 1;                         /* addiu $s7, $s7, 0x1 */
            c.S3 = c.S3 + 48;                        /* addiu $s3, $s3, 0x30 */
            c.V0 = (uint)((int)c.S7 < 16 ? 1 : 0);                   /* slti $v0, $s7, 0x10 */
            if (c.V0 == 0) break;                  /* beq $v0, $r0 */
            c.S5 = c.S5 + 48;                        /* addiu $s5, $s5, 0x30 */
        }
        c.S5 = c.S5 + 48;                        /* addiu $s5, $s5, 0x30 */
        // The saved registers return from the slots the prologue used, and SP returns to its value
        // on entry.
        c.RA = a.ReadU32(c.SP + 68);             /* lw $ra, 0x44($sp) */
        c.FP = a.ReadU32(c.SP + 64);             /* lw $fp, 0x40($sp) */
        c.S7 = a.ReadU32(c.SP + 60);             /* lw $s7, 0x3c($sp) */
        c.S6 = a.ReadU32(c.SP + 56);             /* lw $s6, 0x38($sp) */
        c.S5 = a.ReadU32(c.SP + 52);             /* lw $s5, 0x34($sp) */
        c.S4 = a.ReadU32(c.SP + 48);             /* lw $s4, 0x30($sp) */
        c.S3 = a.ReadU32(c.SP + 44);             /* lw $s3, 0x2c($sp) */
        c.S2 = a.ReadU32(c.SP + 40);             /* lw $s2, 0x28($sp) */
        c.S1 = a.ReadU32(c.SP + 36);             /* lw $s1, 0x24($sp) */
        c.S0 = a.ReadU32(c.SP + 32);             /* lw $s0, 0x20($sp) */
        c.SP = c.SP + 72;                        /* addiu $sp, $sp, 0x48 */
    }

    /// <summary>
    /// This wraps the foreground-layer setup with hooks.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetRoomForegroundLayer (CpuContext c, IMemory m) {
        // When the pre-hook returns false, neither the setup nor the post-hook runs.
        if (!ZalriVel.Runtime.Context.PreHook.Run(LevelEventHooks.PreForegroundLayer, c, m)) return;
        SetRoomForegroundLayer_Impl(c, m);
        // The post-hook runs only after the setup has completed.
        LevelEventHooks.PostForegroundLayer(c, m);
    }

}

}
