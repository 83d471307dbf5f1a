using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled {
    public static partial class SoTN_rdai {
        /// <summary>
        /// Handler for a floating damage number in entity $a0. Step 0x2C = 0 splits the value and
        /// allocates draw records, step 1 animates them, and any other step returns at once. Every
        /// exit goes through Return so the 0x20-byte frame and s0-s2/ra are restored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_EntityDamageDisplay(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            /* addiu $sp, $sp, -0x20   */ c.SP = unchecked((uint)(((int)c.SP + -0x20)));
            /* sw $s0, 0x10($sp)   */ mem.WriteU32(c.SP + 0x10, c.S0);
            /* or $s0, $a0, $zero   */ c.S0 = c.A0;
            /* sw $ra, 0x1c($sp)   */ mem.WriteU32(c.SP + 0x1c, c.RA);
            /* sw $s2, 0x18($sp)   */ mem.WriteU32(c.SP + 0x18, c.S2);
            /* sw $s1, 0x14($sp)   */ mem.WriteU32(c.SP + 0x14, c.S1);
            /* lhu $v0, 0x88($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x88);
            // While the halfword at 0x88 is nonzero, each call pins the entity to the words at
            // 0x800733D8/0x800733DC. Adding 0xFFF00000 to the 16.16 Y word lifts it 16 whole
            // units, so 0x00800000 becomes 0x00700000.
            if (c.V0 == 0) {
                /* lui $v1, 0xfff0   */ c.V1 = 0xFFF00000U;
            } else {
                /* lui $v1, 0xfff0   */ c.V1 = 0xFFF00000U;
                /* lui $v0, 0x8007   */ c.V0 = 0x80070000U;
                /* lw $v0, 0x33d8($v0)   */ c.V0 = mem.ReadU32(c.V0 + 0x33D8);
                /* sw $v0, 0x0($s0)   */ mem.WriteU32(c.S0 + 0, c.V0);
                /* lui $v0, 0x8007   */ c.V0 = 0x80070000U;
                /* lw $v0, 0x33dc($v0)   */ c.V0 = mem.ReadU32(c.V0 + 0x33DC);
                /* addu $v0, $v0, $v1   */ c.V0 = unchecked(c.V0 + c.V1);
                /* sw $v0, 0x4($s0)   */ mem.WriteU32(c.S0 + 4, c.V0);
            }
            /* lhu $v1, 0x2c($s0)   */ c.V1 = mem.ReadU16(c.S0 + 0x2C);
            if (c.V1 == 0) {
                /* addiu $v0, $zero, 0x1   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x1)));
            } else {
                /* addiu $v0, $zero, 0x1   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x1)));
                // CountDown adds $v0 to the u16 timer, and truncation on the store turns 0xFFFF
                // into minus one: 64 + 0xFFFF stores 63.
                if (c.V1 == c.V0) {
                    /* ori $v0, $zero, 0xffff   */ c.V0 = unchecked((uint)(c.ZERO | 0xFFFF));
                    goto CountDown;
                }
                /* ori $v0, $zero, 0xffff   */ c.V0 = unchecked((uint)(c.ZERO | 0xFFFF));
                // Steps other than 0 and 1 leave the entity untouched.
                goto Return;
            }
            /* lhu $v1, 0x2e($s0)   */ c.V1 = mem.ReadU16(c.S0 + 0x2E);
            /* addiu $v0, $zero, 0x9   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x9)));
            // Substep 0x2E counts allocation attempts. Substeps 0-8 each try, and reaching 9
            // destroys the entity before it has drawn anything.
            if (c.V1 == c.V0) goto Destroy;
            /* lhu $s1, 0x30($s0)   */ c.S1 = mem.ReadU16(c.S0 + 0x30);
            // Digits are split only on the first attempt. Retries reuse 0x7C, 0x7E and bytes
            // 0x80-0x83.
            if (c.V1 != 0) {
                /* addiu $s2, $s0, 0x7e   */ c.S2 = unchecked((uint)(((int)c.S0 + 0x7E)));
            } else {
                /* addiu $s2, $s0, 0x7e   */ c.S2 = unchecked((uint)(((int)c.S0 + 0x7E)));
                /* lui $a0, 0x8018   */ c.A0 = 0x80180000U;
                /* addiu $a0, $a0, 0x848   */ c.A0 = unchecked((uint)(((int)c.A0 + 0x848)));
                c.RA = 0x801B5C10U; RDAI_InitializeEntity(c, m);
                /* andi $v1, $s1, 0xffff   */ c.V1 = unchecked((uint)(unchecked((int)c.S1 & 0xFFFF)));
                /* ori $v0, $zero, 0xc000   */ c.V0 = unchecked((uint)(c.ZERO | 0xC000));
                // Params of exactly 0xC000 carry no number: one record is added and no digit is
                // counted.
                if (c.V1 == c.V0) {
                    /* sh $zero, 0x2c($s0)   */ mem.WriteU16(c.S0 + 0x2C, 0);
                } else {
                    /* sh $zero, 0x2c($s0)   */ mem.WriteU16(c.S0 + 0x2C, 0);
                    /* lui $v0, 0x1062   */ c.V0 = 0x10620000U;
                    /* ori $v0, $v0, 0x4dd3   */ c.V0 = unchecked((uint)(c.V0 | 0x4DD3));
                    /* andi $a2, $s1, 0x3fff   */ c.A2 = unchecked((uint)(unchecked((int)c.S1 & 0x3FFF)));
                    /* multu $a2, $v0   */ { ulong _m = (ulong)c.A2 * (ulong)c.V0; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
                    /* mfhi $v0   */ c.V0 = c.HI;
                    /* srl $a0, $v0, 6   */ c.A0 = c.V0 >> 6;
                    /* andi $a1, $a0, 0xffff   */ c.A1 = unchecked((uint)(unchecked((int)c.A0 & 0xFFFF)));
                    // The value is params & 0x3FFF, so 0..16383. Multiplying by 0x10624DD3 and
                    // shifting the high word right by 6 divides exactly by 1000 for this range. A
                    // nonzero thousands digit bumps both the record count 0x7C and the digit count
                    // 0x7E.
                    if (c.A1 == 0) {
                        /* sll $v0, $a1, 5   */ c.V0 = unchecked(c.A1 << 5);
                    } else {
                        /* sll $v0, $a1, 5   */ c.V0 = unchecked(c.A1 << 5);
                        /* lhu $v0, 0x7c($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x7C);
                        /* lhu $v1, 0x7e($s0)   */ c.V1 = mem.ReadU16(c.S0 + 0x7E);
                        /* addiu $v0, $v0, 0x1   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x1)));
                        /* addiu $v1, $v1, 0x1   */ c.V1 = unchecked((uint)(((int)c.V1 + 0x1)));
                        /* sh $v0, 0x7c($s0)   */ mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
                        /* sh $v1, 0x7e($s0)   */ mem.WriteU16(c.S0 + 0x7E, (ushort)(c.V1));
                        /* sll $v0, $a1, 5   */ c.V0 = unchecked(c.A1 << 5);
                    }
                    /* subu $v0, $v0, $a1   */ c.V0 = unchecked(c.V0 - c.A1);
                    /* sll $v0, $v0, 2   */ c.V0 = unchecked(c.V0 << 2);
                    /* addu $v0, $v0, $a1   */ c.V0 = unchecked(c.V0 + c.A1);
                    /* sll $v0, $v0, 3   */ c.V0 = unchecked(c.V0 << 3);
                    /* subu $t0, $a2, $v0   */ c.T0 = unchecked(c.A2 - c.V0);
                    /* lui $v1, 0x51eb   */ c.V1 = 0x51EB0000U;
                    /* ori $v1, $v1, 0x851f   */ c.V1 = unchecked((uint)(c.V1 | 0x851F));
                    /* andi $v0, $t0, 0xffff   */ c.V0 = unchecked((uint)(unchecked((int)c.T0 & 0xFFFF)));
                    /* multu $v0, $v1   */ { ulong _m = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
                    /* sb $a0, 0x80($s0)   */ mem.WriteU8(c.S0 + 0x80, (byte)(c.A0));
                    /* mfhi $v0   */ c.V0 = c.HI;
                    /* srl $a0, $v0, 5   */ c.A0 = (uint)((uint)c.V0 >> 5);
                    /* andi $v0, $a0, 0xffff   */ c.V0 = unchecked((uint)(unchecked((int)c.A0 & 0xFFFF)));
                    // The subtraction above removed 1000 * thousands, built as ((t*31)*4 + t)*8.
                    // 0x51EB851F with a shift of 5 divides the remainder by 100. A zero hundreds
                    // digit is counted only when a higher digit was already counted (0x7E
                    // nonzero), which drops leading zeros.
                    if (c.V0 == 0) {
                        /* lhu $v0, 0x7e($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x7E);
                        if (c.V0 == 0) {
                            /* andi $v1, $a0, 0xffff   */ c.V1 = unchecked((uint)(unchecked((int)c.A0 & 0xFFFF)));
                            goto HundredsCounted;
                        }
                        /* andi $v1, $a0, 0xffff   */ c.V1 = unchecked((uint)(unchecked((int)c.A0 & 0xFFFF)));
                    }
                    /* lhu $v0, 0x7c($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x7C);
                    /* lhu $v1, 0x7e($s0)   */ c.V1 = mem.ReadU16(c.S0 + 0x7E);
                    /* addiu $v0, $v0, 0x1   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x1)));
                    /* addiu $v1, $v1, 0x1   */ c.V1 = unchecked((uint)(((int)c.V1 + 0x1)));
                    /* sh $v0, 0x7c($s0)   */ mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
                    /* sh $v1, 0x7e($s0)   */ mem.WriteU16(c.S0 + 0x7E, (ushort)(c.V1));
                    /* andi $v1, $a0, 0xffff   */ c.V1 = unchecked((uint)(unchecked((int)c.A0 & 0xFFFF)));
                    // 100 * hundreds is built as ((h*3)*8 + h)*4 = 25h*4.
                    HundredsCounted:
                    /* sll $v0, $v1, 1   */ c.V0 = unchecked(c.V1 << 1);
                    /* addu $v0, $v0, $v1   */ c.V0 = unchecked(c.V0 + c.V1);
                    /* sll $v0, $v0, 3   */ c.V0 = unchecked(c.V0 << 3);
                    /* addu $v0, $v0, $v1   */ c.V0 = unchecked(c.V0 + c.V1);
                    /* sll $v0, $v0, 2   */ c.V0 = unchecked(c.V0 << 2);
                    /* subu $t0, $t0, $v0   */ c.T0 = unchecked(c.T0 - c.V0);
                    /* lui $v1, 0xcccc   */ c.V1 = 0xCCCC0000U;
                    /* ori $v1, $v1, 0xcccd   */ c.V1 = unchecked((uint)(c.V1 | 0xCCCD));
                    /* andi $v0, $t0, 0xffff   */ c.V0 = unchecked((uint)(unchecked((int)c.T0 & 0xFFFF)));
                    /* multu $v0, $v1   */ { ulong _m = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
                    /* sb $a0, 0x81($s0)   */ mem.WriteU8(c.S0 + 0x81, (byte)(c.A0));
                    /* mfhi $v0   */ c.V0 = c.HI;
                    /* srl $a0, $v0, 3   */ c.A0 = (uint)((uint)c.V0 >> 3);
                    /* andi $v0, $a0, 0xffff   */ c.V0 = unchecked((uint)(unchecked((int)c.A0 & 0xFFFF)));
                    // 0xCCCCCCCD with a shift of 3 divides by 10. The leading-zero rule works as
                    // for hundreds, through $s2, which always points at 0x7E.
                    if (c.V0 == 0) {
                        /* lhu $v0, 0x0($s2)   */ c.V0 = mem.ReadU16(c.S2 + 0x0);
                        if (c.V0 == 0) goto TensCounted;
                    }
                    /* lhu $v0, 0x7c($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x7C);
                    /* addiu $v0, $v0, 0x1   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x1)));
                    /* sh $v0, 0x7c($s0)   */ mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
                    /* lhu $v0, 0x0($s2)   */ c.V0 = mem.ReadU16(c.S2 + 0x0);
                    /* addiu $v0, $v0, 0x1   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x1)));
                    /* sh $v0, 0x0($s2)   */ mem.WriteU16(c.S2 + 0x0, (ushort)(c.V0));
                    // The ones digit is always counted, so a value of 0 still shows a single 0.
                    // For example, 1234 stores 1,2,3,4 in 0x80-0x83 with 0x7E = 4, while 45 stores
                    // 0,0,4,5 with 0x7E = 2.
                    TensCounted:
                    /* lhu $v0, 0x7c($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x7C);
                    /* andi $v1, $a0, 0xffff   */ c.V1 = unchecked((uint)(unchecked((int)c.A0 & 0xFFFF)));
                    /* sb $a0, 0x82($s0)   */ mem.WriteU8(c.S0 + 0x82, (byte)(c.A0));
                    /* addiu $v0, $v0, 0x1   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x1)));
                    /* sh $v0, 0x7c($s0)   */ mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
                    /* sll $v0, $v1, 2   */ c.V0 = unchecked(c.V1 << 2);
                    /* addu $v0, $v0, $v1   */ c.V0 = unchecked(c.V0 + c.V1);
                    /* sll $v0, $v0, 1   */ c.V0 = unchecked(c.V0 << 1);
                    /* subu $t0, $t0, $v0   */ c.T0 = unchecked(c.T0 - c.V0);
                    /* lhu $v1, 0x0($s2)   */ c.V1 = mem.ReadU16(c.S2 + 0x0);
                    /* andi $v0, $s1, 0x4000   */ c.V0 = unchecked((uint)(unchecked((int)c.S1 & 0x4000)));
                    /* addiu $v1, $v1, 0x1   */ c.V1 = unchecked((uint)(((int)c.V1 + 0x1)));
                    /* sh $v1, 0x0($s2)   */ mem.WriteU16(c.S2 + 0x0, (ushort)(c.V1));
                    // Flag 0x4000 adds one record beyond the digits to hold the label; without it
                    // 0x7C ends equal to 0x7E.
                    if (c.V0 == 0) {
                        /* sb $t0, 0x83($s0)   */ mem.WriteU8(c.S0 + 0x83, (byte)(c.T0));
                        goto AllocateDigits;
                    }
                    /* sb $t0, 0x83($s0)   */ mem.WriteU8(c.S0 + 0x83, (byte)(c.T0));
                }
                /* lhu $v0, 0x7c($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x7C);
                /* addiu $v0, $v0, 0x1   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x1)));
                /* sh $v0, 0x7c($s0)   */ mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
            }
            // Asks the function pointer stored at 0x8003C7B8 for 0x7C records, with 4 in $a0. The
            // sign-extended 16-bit result is the first record's index. Zero skips setup, and the
            // substep increment below causes a retry on the next call.
            AllocateDigits:
            /* lui $v0, 0x8004   */ c.V0 = 0x80040000U;
            /* lw $v0, -0x3848($v0)   */ c.V0 = mem.ReadU32(unchecked(c.V0 - 0x3848));
            /* lhu $a1, 0x7c($s0)   */ c.A1 = mem.ReadU16(c.S0 + 0x7C);
            /* addiu $a0, $zero, 0x4   */ c.A0 = unchecked((uint)(((int)c.ZERO + 0x4)));
            /* jalr $ra, $v0   */ c.RA = 0x801B5D98U; Dispatcher.Call(c, m, c.V0);
            /* sll $v0, $v0, 16   */ c.V0 = unchecked(c.V0 << 16);
            /* sra $a0, $v0, 16   */ c.A0 = (uint)((int)c.V0 >> 16);
            // Record address is index * 0x34 + 0x80086FEC, built as ((i*3)*4 + i)*4 = 52i; index 2
            // gives 0x80087054. The index is kept at 0x64 so step 1 can find the chain again.
            // Records link through their first word, and a zero link ends the chain.
            if (c.A0 == 0) {
                /* sll $v0, $a0, 1   */ c.V0 = unchecked(c.A0 << 1);
            } else {
                /* sll $v0, $a0, 1   */ c.V0 = unchecked(c.A0 << 1);
                /* addu $v0, $v0, $a0   */ c.V0 = unchecked(c.V0 + c.A0);
                /* sll $v0, $v0, 2   */ c.V0 = unchecked(c.V0 << 2);
                /* addu $v0, $v0, $a0   */ c.V0 = unchecked(c.V0 + c.A0);
                /* sll $v0, $v0, 2   */ c.V0 = unchecked(c.V0 << 2);
                /* lui $v1, 0x8008   */ c.V1 = 0x80080000U;
                /* addiu $v1, $v1, 0x6fec   */ c.V1 = unchecked((uint)(((int)c.V1 + 0x6FEC)));
                /* addu $a3, $v0, $v1   */ c.A3 = unchecked(c.V0 + c.V1);
                /* or $t2, $zero, $zero   */ c.T2 = unchecked((uint)(c.ZERO | c.ZERO));
                /* lw $v0, 0x34($s0)   */ c.V0 = mem.ReadU32(c.S0 + 0x34);
                /* lui $v1, 0x80   */ c.V1 = 0x800000U;
                /* sw $a0, 0x64($s0)   */ mem.WriteU32(c.S0 + 0x64, c.A0);
                /* addiu $a0, $zero, 0x4   */ c.A0 = unchecked((uint)(((int)c.ZERO + 0x4)));
                /* or $v0, $v0, $v1   */ c.V0 = unchecked((uint)(c.V0 | c.V1));
                /* sw $v0, 0x34($s0)   */ mem.WriteU32(c.S0 + 0x34, c.V0);
                /* lhu $v1, 0x0($s2)   */ c.V1 = mem.ReadU16(c.S2 + 0x0);
                /* lhu $v0, 0x0($s2)   */ c.V0 = mem.ReadU16(c.S2 + 0x0);
                /* subu $a0, $a0, $v1   */ c.A0 = unchecked(c.A0 - c.V1);
                /* sll $v0, $v0, 1   */ c.V0 = unchecked(c.V0 << 1);
                // $t0 starts at -2 * digit count and moves 4 right per digit, which centres the
                // row: three digits sit at -6, -2 and 2. $a0 = 4 - digit count picks the first
                // byte shown, 0x81 for three digits, so suppressed leading digits are never drawn.
                if (c.A3 == 0) {
                    /* subu $t0, $zero, $v0   */ c.T0 = unchecked((uint)(c.ZERO - c.V0));
                } else {
                    /* subu $t0, $zero, $v0   */ c.T0 = unchecked((uint)(c.ZERO - c.V0));
                    /* andi $t5, $s1, 0xc000   */ c.T5 = unchecked((uint)(unchecked((int)c.S1 & 0xC000)));
                    /* addiu $t1, $zero, 0x4a   */ c.T1 = unchecked((uint)(((int)c.ZERO + 0x4A)));
                    /* addiu $a2, $zero, 0x52   */ c.A2 = unchecked((uint)(((int)c.ZERO + 0x52)));
                    /* addiu $t3, $zero, 0x5   */ c.T3 = unchecked((uint)(((int)c.ZERO + 0x5)));
                    /* addiu $t4, $zero, -0x10   */ c.T4 = unchecked((uint)(((int)c.ZERO + -0x10)));
                    /* andi $v1, $s1, 0x4000   */ c.V1 = unchecked((uint)(unchecked((int)c.S1 & 0x4000)));
                    /* andi $v0, $t2, 0xffff   */ c.V0 = unchecked((uint)(unchecked((int)c.T2 & 0xFFFF)));
                    while (true) {
                        // Polls pending interrupts once per record.
                        Interrupts.Poll(c, m);
                        if (c.V0 != 0) {
                            /* ori $v0, $zero, 0xc000   */ c.V0 = unchecked((uint)(c.ZERO | 0xC000));
                        } else {
                            /* ori $v0, $zero, 0xc000   */ c.V0 = unchecked((uint)(c.ZERO | 0xC000));
                            // When both top flag bits are set, the first record becomes a label
                            // with half-size 11x5 at offset (0,-16).
                            if (c.T5 != c.V0) {
                                /* addiu $t2, $t2, 0x1   */ c.T2 = unchecked((uint)(((int)c.T2 + 0x1)));
                            } else {
                                /* addiu $t2, $t2, 0x1   */ c.T2 = unchecked((uint)(((int)c.T2 + 0x1)));
                                /* addiu $v0, $zero, 0x43   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x43)));
                                /* sb $v0, 0x24($a3)   */ mem.WriteU8(c.A3 + 0x24, (byte)(c.V0));
                                /* sb $v0, 0xc($a3)   */ mem.WriteU8(c.A3 + 0xC, (byte)(c.V0));
                                /* addiu $v0, $zero, 0x59   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x59)));
                                /* sb $v0, 0x30($a3)   */ mem.WriteU8(c.A3 + 0x30, (byte)(c.V0));
                                /* sb $v0, 0x18($a3)   */ mem.WriteU8(c.A3 + 0x18, (byte)(c.V0));
                                /* addiu $v0, $zero, 0xb   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0xB)));
                                /* sb $t1, 0x19($a3)   */ mem.WriteU8(c.A3 + 0x19, (byte)(c.T1));
                                /* sb $t1, 0xd($a3)   */ mem.WriteU8(c.A3 + 0xD, (byte)(c.T1));
                                /* sb $a2, 0x31($a3)   */ mem.WriteU8(c.A3 + 0x31, (byte)(c.A2));
                                /* sb $a2, 0x25($a3)   */ mem.WriteU8(c.A3 + 0x25, (byte)(c.A2));
                                /* sh $v0, 0x1c($a3)   */ mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
                                /* sh $t3, 0x1e($a3)   */ mem.WriteU16(c.A3 + 0x1E, (ushort)(c.T3));
                                /* sh $zero, 0x10($a3)   */ mem.WriteU16(c.A3 + 0x10, 0);
                                /* sh $t4, 0x12($a3)   */ mem.WriteU16(c.A3 + 0x12, (ushort)(c.T4));
                                goto FinishPrim;
                            }
                            // Without flag 0x4000 the first record is not a label. $t2 is already
                            // 1 here, so jumping to NextPrim without following the link runs the
                            // loop again on the same record, this time as the first digit. With
                            // 0x4000 alone the label has half-size 17x5 and sits at offset
                            // (0,-24).
                            if (c.V1 == 0) {
                                /* addiu $v0, $zero, 0x20   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x20)));
                                goto NextPrim;
                            }
                            /* addiu $v0, $zero, 0x20   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x20)));
                            /* sb $v0, 0x24($a3)   */ mem.WriteU8(c.A3 + 0x24, (byte)(c.V0));
                            /* sb $v0, 0xc($a3)   */ mem.WriteU8(c.A3 + 0xC, (byte)(c.V0));
                            /* addiu $v0, $zero, 0x42   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x42)));
                            /* sb $v0, 0x30($a3)   */ mem.WriteU8(c.A3 + 0x30, (byte)(c.V0));
                            /* sb $v0, 0x18($a3)   */ mem.WriteU8(c.A3 + 0x18, (byte)(c.V0));
                            /* addiu $v0, $zero, 0x11   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x11)));
                            /* sh $v0, 0x1c($a3)   */ mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
                            /* addiu $v0, $zero, -0x18   */ c.V0 = unchecked((uint)(((int)c.ZERO + -0x18)));
                            /* sb $t1, 0x19($a3)   */ mem.WriteU8(c.A3 + 0x19, (byte)(c.T1));
                            /* sb $t1, 0xd($a3)   */ mem.WriteU8(c.A3 + 0xD, (byte)(c.T1));
                            /* sb $a2, 0x31($a3)   */ mem.WriteU8(c.A3 + 0x31, (byte)(c.A2));
                            /* sb $a2, 0x25($a3)   */ mem.WriteU8(c.A3 + 0x25, (byte)(c.A2));
                            /* sh $t3, 0x1e($a3)   */ mem.WriteU16(c.A3 + 0x1E, (ushort)(c.T3));
                            /* sh $zero, 0x10($a3)   */ mem.WriteU16(c.A3 + 0x10, 0);
                            /* sh $v0, 0x12($a3)   */ mem.WriteU16(c.A3 + 0x12, (ushort)(c.V0));
                            goto FinishPrim;
                        }
                        /* sh $t0, 0x10($a3)   */ mem.WriteU16(c.A3 + 0x10, (ushort)(c.T0));
                        // With the label flag, digits start at half-size 3x5 for the pulse loop;
                        // without it they start flat at 23x0 for the stretch loop.
                        if (c.V1 == 0) {
                            /* sh $t4, 0x12($a3)   */ mem.WriteU16(c.A3 + 0x12, (ushort)(c.T4));
                        } else {
                            /* sh $t4, 0x12($a3)   */ mem.WriteU16(c.A3 + 0x12, (ushort)(c.T4));
                            /* addiu $v0, $zero, 0x3   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x3)));
                            /* sh $v0, 0x1c($a3)   */ mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
                            /* sh $t3, 0x1e($a3)   */ mem.WriteU16(c.A3 + 0x1E, (ushort)(c.T3));
                            goto DigitSizeSet;
                        }
                        /* addiu $v0, $zero, 0x17   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x17)));
                        /* sh $v0, 0x1c($a3)   */ mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
                        /* sh $zero, 0x1e($a3)   */ mem.WriteU16(c.A3 + 0x1E, 0);
                        DigitSizeSet:
                        /* andi $v0, $a0, 0xffff   */ c.V0 = unchecked((uint)(unchecked((int)c.A0 & 0xFFFF)));
                        /* addu $v0, $s0, $v0   */ c.V0 = unchecked(c.S0 + c.V0);
                        /* lbu $v0, 0x80($v0)   */ c.V0 = mem.ReadU8(c.V0 + 0x80);
                        // Glyph columns: digits 1-9 use u = 0x18 + 8*d up to that plus 6, and 0
                        // uses the slot after 9 (0x68-0x6E). Digit 3 spans 0x30-0x36. Rows stay at
                        // v 0x40 (top) to 0x49 (bottom).
                        if (c.V0 == 0) {
                            /* sll $v0, $v0, 3   */ c.V0 = unchecked(c.V0 << 3);
                        } else {
                            /* sll $v0, $v0, 3   */ c.V0 = unchecked(c.V0 << 3);
                            /* addiu $a1, $v0, 0x18   */ c.A1 = unchecked((uint)(((int)c.V0 + 0x18)));
                            /* addiu $v0, $v0, 0x1e   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x1E)));
                            /* sb $a1, 0x24($a3)   */ mem.WriteU8(c.A3 + 0x24, (byte)(c.A1));
                            /* sb $a1, 0xc($a3)   */ mem.WriteU8(c.A3 + 0xC, (byte)(c.A1));
                            goto DigitUvSet;
                        }
                        /* addiu $v0, $zero, 0x68   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x68)));
                        /* sb $v0, 0x24($a3)   */ mem.WriteU8(c.A3 + 0x24, (byte)(c.V0));
                        /* sb $v0, 0xc($a3)   */ mem.WriteU8(c.A3 + 0xC, (byte)(c.V0));
                        /* addiu $v0, $zero, 0x6e   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x6E)));
                        DigitUvSet:
                        /* sb $v0, 0x30($a3)   */ mem.WriteU8(c.A3 + 0x30, (byte)(c.V0));
                        /* sb $v0, 0x18($a3)   */ mem.WriteU8(c.A3 + 0x18, (byte)(c.V0));
                        /* addiu $t0, $t0, 0x4   */ c.T0 = unchecked((uint)(((int)c.T0 + 0x4)));
                        /* addiu $a0, $a0, 0x1   */ c.A0 = unchecked((uint)(((int)c.A0 + 0x1)));
                        /* addiu $v0, $zero, 0x40   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x40)));
                        /* sb $v0, 0x19($a3)   */ mem.WriteU8(c.A3 + 0x19, (byte)(c.V0));
                        /* sb $v0, 0xd($a3)   */ mem.WriteU8(c.A3 + 0xD, (byte)(c.V0));
                        /* addiu $v0, $zero, 0x49   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x49)));
                        /* sb $v0, 0x31($a3)   */ mem.WriteU8(c.A3 + 0x31, (byte)(c.V0));
                        /* sb $v0, 0x25($a3)   */ mem.WriteU8(c.A3 + 0x25, (byte)(c.V0));
                        FinishPrim:
                        /* addiu $v0, $zero, 0x1a   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x1A)));
                        /* sh $v0, 0x1a($a3)   */ mem.WriteU16(c.A3 + 0x1A, (ushort)(c.V0));
                        /* addiu $v0, $zero, 0x1f8   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x1F8)));
                        /* sh $v0, 0x26($a3)   */ mem.WriteU16(c.A3 + 0x26, (ushort)(c.V0));
                        /* addiu $v0, $zero, 0x8   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x8)));
                        /* sh $v0, 0x32($a3)   */ mem.WriteU16(c.A3 + 0x32, (ushort)(c.V0));
                        /* lw $a3, 0x0($a3)   */ c.A3 = mem.ReadU32(c.A3 + 0x0);
                        NextPrim:
                        if (c.A3 == 0) break;
                        /* andi $v0, $t2, 0xffff   */ c.V0 = unchecked((uint)(unchecked((int)c.T2 & 0xFFFF)));
                    }
                    /* andi $v0, $t2, 0xffff   */ c.V0 = unchecked((uint)(unchecked((int)c.T2 & 0xFFFF)));
                }
                /* lhu $v0, 0x2c($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x2C);
                /* addiu $v1, $zero, 0x40   */ c.V1 = unchecked((uint)(((int)c.ZERO + 0x40)));
                /* sh $zero, 0x2e($s0)   */ mem.WriteU16(c.S0 + 0x2E, 0);
                /* sh $v1, 0x84($s0)   */ mem.WriteU16(c.S0 + 0x84, (ushort)(c.V1));
                /* addiu $v0, $v0, 0x1   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x1)));
                /* sh $v0, 0x2c($s0)   */ mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            }
            /* lhu $v0, 0x2e($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x2E);
            /* addiu $v0, $v0, 0x1   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x1)));
            /* sh $v0, 0x2e($s0)   */ mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
            // A successful allocation has set the timer at 0x84 to 64 and moved to step 1. The
            // substep increment just above runs on every step-0 call.
            goto Return;
            // The timer runs from 63 down to 1 on animated calls. The call that brings it to 0
            // destroys the entity, so step 1 lasts 64 calls.
            CountDown:
            /* lhu $v1, 0x84($s0)   */ c.V1 = mem.ReadU16(c.S0 + 0x84);
            /* addu $a0, $v1, $v0   */ c.A0 = unchecked(c.V1 + c.V0);
            /* or $v0, $a0, $zero   */ c.V0 = c.A0;
            /* sh $v0, 0x84($s0)   */ mem.WriteU16(c.S0 + 0x84, (ushort)(c.V0));
            /* andi $v0, $v0, 0xffff   */ c.V0 = unchecked((uint)(unchecked((int)c.V0 & 0xFFFF)));
            if (c.V0 != 0) goto AnimateDigits;
            Destroy:
            /* or $a0, $s0, $zero   */ c.A0 = c.S0;
            c.RA = 0x801B5FB4U; DestroyEntity_rdai(c, m);
            goto Return;
            // $t0 is a halfword from the table at 0x80181174, indexed by the two top params bits
            // and the low bit of the new timer. It alternates every call and goes to +0xE of each
            // record.
            AnimateDigits:
            /* lw $v1, 0x64($s0)   */ c.V1 = mem.ReadU32(c.S0 + 0x64);
            /* sll $v0, $v1, 1   */ c.V0 = unchecked(c.V1 << 1);
            /* addu $v0, $v0, $v1   */ c.V0 = unchecked(c.V0 + c.V1);
            /* sll $v0, $v0, 2   */ c.V0 = unchecked(c.V0 << 2);
            /* addu $v0, $v0, $v1   */ c.V0 = unchecked(c.V0 + c.V1);
            /* sll $v0, $v0, 2   */ c.V0 = unchecked(c.V0 << 2);
            /* lui $v1, 0x8008   */ c.V1 = 0x80080000U;
            /* addiu $v1, $v1, 0x6fec   */ c.V1 = unchecked((uint)(((int)c.V1 + 0x6FEC)));
            /* addu $a3, $v0, $v1   */ c.A3 = unchecked(c.V0 + c.V1);
            /* lhu $v1, 0x30($s0)   */ c.V1 = mem.ReadU16(c.S0 + 0x30);
            /* andi $v0, $a0, 0x1   */ c.V0 = unchecked((uint)(unchecked((int)c.A0 & 0x1)));
            /* srl $v1, $v1, 13   */ c.V1 = c.V1 >> 13;
            /* andi $v1, $v1, 0x6   */ c.V1 = unchecked((uint)(unchecked((int)c.V1 & 0x6)));
            /* or $v0, $v1, $v0   */ c.V0 = unchecked((uint)(c.V1 | c.V0));
            /* sll $v0, $v0, 1   */ c.V0 = unchecked(c.V0 << 1);
            /* lui $at, 0x8018   */ c.At = 0x80180000U;
            /* addu $at, $at, $v0   */ c.At = unchecked(c.At + c.V0);
            /* lhu $t0, 0x1174($at)   */ c.T0 = mem.ReadU16(c.At + 0x1174);
            // Bit 0x4000 (index 2 or 6) selects the pulse loop; 0 or 4 falls through to the
            // stretch loop.
            if (c.V1 == 0) {
                /* addiu $v0, $zero, 0x4   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x4)));
            } else {
                /* addiu $v0, $zero, 0x4   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x4)));
                if (c.V1 != c.V0) {
                    if (c.A3 != 0) {
                        /* ori $t1, $zero, 0xffff   */ c.T1 = unchecked((uint)(c.ZERO | 0xFFFF));
                        // Pulse: the half-size grows by 1 while the new timer is 60-63 and shrinks
                        // by 1 while it is 56-59. A 3x5 record peaks at 7x9 and is back to 3x5
                        // from timer 55 on. Adding 0xFFFF in $t1 and storing a u16 is the
                        // decrement.
                        do {
                            Interrupts.Poll(c, m);
                            /* lhu $v1, 0x84($s0)   */ c.V1 = mem.ReadU16(c.S0 + 0x84);
                            /* sltiu $v0, $v1, 0x3c   */ c.V0 = unchecked((uint)(c.V1 < 0x3C ? 1 : 0));
                            if (c.V0 != 0) {
                                /* sltiu $v0, $v1, 0x38   */ c.V0 = unchecked((uint)(c.V1 < 0x38 ? 1 : 0));
                            } else {
                                /* sltiu $v0, $v1, 0x38   */ c.V0 = unchecked((uint)(c.V1 < 0x38 ? 1 : 0));
                                /* lhu $v0, 0x1c($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x1C);
                                /* lhu $v1, 0x1e($a3)   */ c.V1 = mem.ReadU16(c.A3 + 0x1E);
                                /* addiu $v0, $v0, 0x1   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x1)));
                                /* addiu $v1, $v1, 0x1   */ c.V1 = unchecked((uint)(((int)c.V1 + 0x1)));
                                goto StoreSize;
                            }
                            if (c.V0 != 0) goto PositionDigit;
                            /* lhu $v0, 0x1c($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x1C);
                            /* lhu $v1, 0x1e($a3)   */ c.V1 = mem.ReadU16(c.A3 + 0x1E);
                            /* addu $v0, $v0, $t1   */ c.V0 = unchecked(c.V0 + c.T1);
                            /* addu $v1, $v1, $t1   */ c.V1 = unchecked(c.V1 + c.T1);
                            StoreSize:
                            /* sh $v0, 0x1c($a3)   */ mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
                            /* sh $v1, 0x1e($a3)   */ mem.WriteU16(c.A3 + 0x1E, (ushort)(c.V1));
                            // Corners are centre ± half-size, where the centre is the entity's
                            // integer position (+0x2, +0x6) plus the record offset (+0x10, +0x12).
                            // Vertex slots are top-left +0x8, top-right +0x14, bottom-left +0x20
                            // and bottom-right +0x2C.
                            PositionDigit:
                            /* lhu $v1, 0x2($s0)   */ c.V1 = mem.ReadU16(c.S0 + 0x2);
                            /* lhu $a2, 0x6($s0)   */ c.A2 = mem.ReadU16(c.S0 + 0x6);
                            /* lhu $v0, 0x10($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x10);
                            /* lhu $a1, 0x1c($a3)   */ c.A1 = mem.ReadU16(c.A3 + 0x1C);
                            /* lhu $a0, 0x1c($a3)   */ c.A0 = mem.ReadU16(c.A3 + 0x1C);
                            /* addu $v1, $v1, $v0   */ c.V1 = unchecked(c.V1 + c.V0);
                            /* subu $a1, $v1, $a1   */ c.A1 = unchecked(c.V1 - c.A1);
                            /* addu $a0, $a0, $v1   */ c.A0 = unchecked(c.A0 + c.V1);
                            /* lhu $v0, 0x12($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x12);
                            /* lhu $v1, 0x1e($a3)   */ c.V1 = mem.ReadU16(c.A3 + 0x1E);
                            /* sh $t0, 0xe($a3)   */ mem.WriteU16(c.A3 + 0xE, (ushort)(c.T0));
                            /* sh $a1, 0x20($a3)   */ mem.WriteU16(c.A3 + 0x20, (ushort)(c.A1));
                            /* sh $a1, 0x8($a3)   */ mem.WriteU16(c.A3 + 0x8, (ushort)(c.A1));
                            /* sh $a0, 0x2c($a3)   */ mem.WriteU16(c.A3 + 0x2C, (ushort)(c.A0));
                            /* sh $a0, 0x14($a3)   */ mem.WriteU16(c.A3 + 0x14, (ushort)(c.A0));
                            /* addu $a2, $a2, $v0   */ c.A2 = unchecked(c.A2 + c.V0);
                            /* lhu $v0, 0x1e($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x1E);
                            /* addu $v1, $v1, $a2   */ c.V1 = unchecked(c.V1 + c.A2);
                            /* sh $v1, 0x2e($a3)   */ mem.WriteU16(c.A3 + 0x2E, (ushort)(c.V1));
                            /* sh $v1, 0x22($a3)   */ mem.WriteU16(c.A3 + 0x22, (ushort)(c.V1));
                            /* subu $v0, $a2, $v0   */ c.V0 = unchecked(c.A2 - c.V0);
                            /* sh $v0, 0x16($a3)   */ mem.WriteU16(c.A3 + 0x16, (ushort)(c.V0));
                            /* sh $v0, 0xa($a3)   */ mem.WriteU16(c.A3 + 0xA, (ushort)(c.V0));
                            /* lhu $v0, 0x84($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x84);
                            /* sltiu $v0, $v0, 0x6   */ c.V0 = unchecked((uint)(c.V0 < 0x6 ? 1 : 0));
                            // +0x32 switches from 2 to 0x13 for the last five timer values, 5 down
                            // to 1.
                            if (c.V0 != 0) {
                                /* addiu $v0, $zero, 0x13   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x13)));
                            } else {
                                /* addiu $v0, $zero, 0x13   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x13)));
                                /* addiu $v0, $zero, 0x2   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x2)));
                            }
                            /* sh $v0, 0x32($a3)   */ mem.WriteU16(c.A3 + 0x32, (ushort)(c.V0));
                            /* lw $a3, 0x0($a3)   */ c.A3 = mem.ReadU32(c.A3 + 0x0);
                        } while (c.A3 != 0);
                    }
                    /* lhu $v0, 0x88($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x88);
                    // With 0x88 set the pulse variant does not rise.
                    if (c.V0 != 0) goto Return;
                    goto RiseUp;
                }
            }
            // Stretch: the half-width drops by 1 down to a floor of 3, and the half-height rises
            // by 1 up to a cap of 10. Starting from 23x0, the height reaches 10 after 10 calls and
            // the width reaches 3 after 20. The bottom edge stays at centre+5 with corners at ±3,
            // while the top edge sits at centre+5-h with corners at ±w. A wide, flat wedge
            // therefore narrows into an upright glyph.
            if (c.A3 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    /* lhu $v0, 0x1c($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x1C);
                    /* sltiu $v0, $v0, 0x4   */ c.V0 = unchecked((uint)(c.V0 < 0x4 ? 1 : 0));
                    if (c.V0 == 0) {
                        /* lhu $v0, 0x1c($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x1C);
                        /* addiu $v0, $v0, -0x1   */ c.V0 = unchecked((uint)(((int)c.V0 + -0x1)));
                        /* sh $v0, 0x1c($a3)   */ mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
                    }
                    /* lhu $v0, 0x1e($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x1E);
                    /* sltiu $v0, $v0, 0xa   */ c.V0 = unchecked((uint)(c.V0 < 0xA ? 1 : 0));
                    if (c.V0 != 0) {
                        /* lhu $v0, 0x1e($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x1E);
                        /* addiu $v0, $v0, 0x1   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x1)));
                        /* sh $v0, 0x1e($a3)   */ mem.WriteU16(c.A3 + 0x1E, (ushort)(c.V0));
                    }
                    /* lhu $a1, 0x2($s0)   */ c.A1 = mem.ReadU16(c.S0 + 0x2);
                    /* lhu $a0, 0x6($s0)   */ c.A0 = mem.ReadU16(c.S0 + 0x6);
                    /* lhu $v1, 0x12($a3)   */ c.V1 = mem.ReadU16(c.A3 + 0x12);
                    /* lhu $v0, 0x1e($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x1E);
                    /* lhu $a2, 0x1e($a3)   */ c.A2 = mem.ReadU16(c.A3 + 0x1E);
                    /* sh $t0, 0xe($a3)   */ mem.WriteU16(c.A3 + 0xE, (ushort)(c.T0));
                    /* addu $a0, $a0, $v1   */ c.A0 = unchecked(c.A0 + c.V1);
                    /* addiu $v0, $v0, -0x5   */ c.V0 = unchecked((uint)(((int)c.V0 + -0x5)));
                    /* subu $a0, $a0, $v0   */ c.A0 = unchecked(c.A0 - c.V0);
                    /* addu $a2, $a2, $a0   */ c.A2 = unchecked(c.A2 + c.A0);
                    /* lhu $v0, 0x10($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x10);
                    /* lhu $v1, 0x1c($a3)   */ c.V1 = mem.ReadU16(c.A3 + 0x1C);
                    /* sh $a0, 0x16($a3)   */ mem.WriteU16(c.A3 + 0x16, (ushort)(c.A0));
                    /* sh $a0, 0xa($a3)   */ mem.WriteU16(c.A3 + 0xA, (ushort)(c.A0));
                    /* sh $a2, 0x2e($a3)   */ mem.WriteU16(c.A3 + 0x2E, (ushort)(c.A2));
                    /* sh $a2, 0x22($a3)   */ mem.WriteU16(c.A3 + 0x22, (ushort)(c.A2));
                    /* addu $a1, $a1, $v0   */ c.A1 = unchecked(c.A1 + c.V0);
                    /* lhu $v0, 0x1c($a3)   */ c.V0 = mem.ReadU16(c.A3 + 0x1C);
                    /* addu $v1, $a1, $v1   */ c.V1 = unchecked(c.A1 + c.V1);
                    /* sh $v1, 0x14($a3)   */ mem.WriteU16(c.A3 + 0x14, (ushort)(c.V1));
                    /* subu $v0, $a1, $v0   */ c.V0 = unchecked(c.A1 - c.V0);
                    /* sh $v0, 0x8($a3)   */ mem.WriteU16(c.A3 + 0x8, (ushort)(c.V0));
                    /* addiu $v0, $a1, -0x3   */ c.V0 = unchecked((uint)(((int)c.A1 + -0x3)));
                    /* addiu $a1, $a1, 0x3   */ c.A1 = unchecked((uint)(((int)c.A1 + 0x3)));
                    /* sh $v0, 0x20($a3)   */ mem.WriteU16(c.A3 + 0x20, (ushort)(c.V0));
                    /* sh $a1, 0x2c($a3)   */ mem.WriteU16(c.A3 + 0x2C, (ushort)(c.A1));
                    /* lhu $v0, 0x84($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x84);
                    /* sltiu $v0, $v0, 0x6   */ c.V0 = unchecked((uint)(c.V0 < 0x6 ? 1 : 0));
                    if (c.V0 != 0) {
                        /* addiu $v0, $zero, 0x13   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x13)));
                    } else {
                        /* addiu $v0, $zero, 0x13   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x13)));
                        /* addiu $v0, $zero, 0x2   */ c.V0 = unchecked((uint)(((int)c.ZERO + 0x2)));
                    }
                    /* sh $v0, 0x32($a3)   */ mem.WriteU16(c.A3 + 0x32, (ushort)(c.V0));
                    /* lw $a3, 0x0($a3)   */ c.A3 = mem.ReadU32(c.A3 + 0x0);
                } while (c.A3 != 0);
            }
            // Subtracting 0x8000 from the 16.16 Y word moves the entity half a unit up per call.
            // With 0x88 set the Y word is rewritten at the top of each call, so the rise does not
            // accumulate.
            RiseUp:
            /* lw $v0, 0x4($s0)   */ c.V0 = mem.ReadU32(c.S0 + 0x4);
            /* addiu $v1, $zero, -0x8000   */ c.V1 = unchecked((uint)(((int)c.ZERO + -0x8000)));
            /* addu $v0, $v0, $v1   */ c.V0 = unchecked(c.V0 + c.V1);
            /* sw $v0, 0x4($s0)   */ mem.WriteU32(c.S0 + 0x4, c.V0);
            // The sole exit restores s0-s2 and ra and releases the frame; jumps must land here
            // rather than return early.
            Return:
            /* lw $ra, 0x1c($sp)   */ c.RA = mem.ReadU32(c.SP + 0x1C);
            /* lw $s2, 0x18($sp)   */ c.S2 = mem.ReadU32(c.SP + 0x18);
            /* lw $s1, 0x14($sp)   */ c.S1 = mem.ReadU32(c.SP + 0x14);
            /* lw $s0, 0x10($sp)   */ c.S0 = mem.ReadU32(c.SP + 0x10);
            /* addiu $sp, $sp, 0x20   */ c.SP = unchecked((uint)(((int)c.SP + 0x20)));
            return;
        }

        /// <summary>
        /// Fills entity $a0 from layout record $a1. Bits 0-9 of +4 give the id at 0x26; the id's
        /// 32-bit entry in the table at 0x80180714 goes to 0x28. Bits 10-12 go to 0x68, the high
        /// byte of +6 to 0x32, and +8 to 0x30 unchanged. For example, +4 = 0x1C05 gives id 5, table
        /// word 0x80180728, and 0x68 = 7. X and Y are the layout values minus the halfwords at
        /// 0x8007308E/0x80073092, stored as u16 into the integer halves of the 16.16 words. Results
        /// below zero wrap: 0x0050 - 0x0100 stores 0xFF50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CreateEntityFromLayout(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            /* addiu $sp, $sp, -0x20   */ c.SP = unchecked((uint)(((int)c.SP + -0x20)));
            /* sw $s0, 0x10($sp)   */ mem.WriteU32(c.SP + 0x10, c.S0);
            /* or $s0, $a0, $zero   */ c.S0 = c.A0;
            /* sw $s1, 0x14($sp)   */ mem.WriteU32(c.SP + 0x14, c.S1);
            /* sw $ra, 0x18($sp)   */ mem.WriteU32(c.SP + 0x18, c.RA);
            /* or $s1, $a1, $zero   */ c.S1 = c.A1;
            // This call runs before any field is written. Moving it later would let it act on the
            // freshly copied fields.
            c.RA = 0x801B6238U; DestroyEntity_rdai(c, m);
            /* lhu $v0, 0x4($s1)   */ c.V0 = mem.ReadU16(c.S1 + 0x4);
            /* andi $v0, $v0, 0x3ff   */ c.V0 = unchecked((uint)(unchecked((int)c.V0 & 0x3FF)));
            /* sh $v0, 0x26($s0)   */ mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            /* lhu $v0, 0x26($s0)   */ c.V0 = mem.ReadU16(c.S0 + 0x26);
            /* sll $v0, $v0, 2   */ c.V0 = unchecked(c.V0 << 2);
            /* lui $at, 0x8018   */ c.At = 0x80180000U;
            /* addu $at, $at, $v0   */ c.At = unchecked(c.At + c.V0);
            /* lw $v0, 0x714($at)   */ c.V0 = mem.ReadU32(c.At + 0x714);
            /* sw $v0, 0x28($s0)   */ mem.WriteU32(c.S0 + 0x28, c.V0);
            /* lhu $v0, 0x0($s1)   */ c.V0 = mem.ReadU16(c.S1 + 0x0);
            /* lui $v1, 0x8007   */ c.V1 = 0x80070000U;
            /* lhu $v1, 0x308e($v1)   */ c.V1 = mem.ReadU16(c.V1 + 0x308E);
            /* subu $v0, $v0, $v1   */ c.V0 = unchecked(c.V0 - c.V1);
            /* sh $v0, 0x2($s0)   */ mem.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
            /* lhu $v0, 0x2($s1)   */ c.V0 = mem.ReadU16(c.S1 + 0x2);
            /* lui $v1, 0x8007   */ c.V1 = 0x80070000U;
            /* lhu $v1, 0x3092($v1)   */ c.V1 = mem.ReadU16(c.V1 + 0x3092);
            /* subu $v0, $v0, $v1   */ c.V0 = unchecked(c.V0 - c.V1);
            /* sh $v0, 0x6($s0)   */ mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
            /* lhu $v0, 0x8($s1)   */ c.V0 = mem.ReadU16(c.S1 + 0x8);
            /* sh $v0, 0x30($s0)   */ mem.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
            /* lhu $v0, 0x6($s1)   */ c.V0 = mem.ReadU16(c.S1 + 0x6);
            /* srl $v0, $v0, 8   */ c.V0 = c.V0 >> 8;
            /* sh $v0, 0x32($s0)   */ mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            /* lhu $v0, 0x4($s1)   */ c.V0 = mem.ReadU16(c.S1 + 0x4);
            /* srl $v0, $v0, 10   */ c.V0 = c.V0 >> 10;
            /* andi $v0, $v0, 0x7   */ c.V0 = unchecked((uint)(unchecked((int)c.V0 & 0x7)));
            /* sh $v0, 0x68($s0)   */ mem.WriteU16(c.S0 + 0x68, (ushort)(c.V0));
            /* lw $ra, 0x18($sp)   */ c.RA = mem.ReadU32(c.SP + 0x18);
            /* lw $s1, 0x14($sp)   */ c.S1 = mem.ReadU32(c.SP + 0x14);
            /* lw $s0, 0x10($sp)   */ c.S0 = mem.ReadU32(c.SP + 0x10);
            /* addiu $sp, $sp, 0x20   */ c.SP = unchecked((uint)(((int)c.SP + 0x20)));
            return;
        }

        /// <summary>
        /// PreHook runs the widescreen variant first; a false result skips the body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
                return;
            }
            RDAI_CreateEntityWhenInVerticalRange_Impl(c, m);
        }

        /// <summary>
        /// Spawns from the layout record in $a0 when its signed Y at +2 lies in the inclusive
        /// window [ref-0x40, ref+0x120], where ref is the halfword at 0x80073092.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            /* addiu $sp, $sp, -0x18   */ c.SP = unchecked((uint)(((int)c.SP + -0x18)));
            /* lui $v1, 0x8007   */ c.V1 = 0x80070000U;
            /* lhu $v1, 0x3092($v1)   */ c.V1 = mem.ReadU16(c.V1 + 0x3092);
            /* or $a1, $a0, $zero   */ c.A1 = c.A0;
            /* sw $ra, 0x10($sp)   */ mem.WriteU32(c.SP + 0x10, c.RA);
            /* addiu $v0, $v1, -0x40   */ c.V0 = unchecked((uint)(((int)c.V1 + -0x40)));
            /* or $a0, $v0, $zero   */ c.A0 = c.V0;
            /* sll $v0, $v0, 16   */ c.V0 = unchecked(c.V0 << 16);
            // The lower bound becomes 0 when bit 15 of the 16-bit result is set. Ref 0x20 gives a
            // window of 0..0x140; ref 0x100 gives 0xC0..0x220.
            if ((int)c.V0 >= 0) {
                /* addiu $a2, $v1, 0x120   */ c.A2 = unchecked((uint)(((int)c.V1 + 0x120)));
            } else {
                /* addiu $a2, $v1, 0x120   */ c.A2 = unchecked((uint)(((int)c.V1 + 0x120)));
                /* or $a0, $zero, $zero   */ c.A0 = unchecked((uint)(c.ZERO | c.ZERO));
            }
            /* lh $v1, 0x2($a1)   */ c.V1 = unchecked((uint)(short)mem.ReadU16(c.A1 + 0x2));
            /* sll $v0, $a0, 16   */ c.V0 = unchecked(c.A0 << 16);
            /* sra $v0, $v0, 16   */ c.V0 = unchecked((uint)((int)c.V0 >> 16));
            /* slt $v0, $v1, $v0   */ c.V0 = unchecked((uint)((int)c.V1 < (int)c.V0 ? 1 : 0));
            if (c.V0 != 0) {
                /* sll $v0, $a2, 16   */ c.V0 = unchecked(c.A2 << 16);
            } else {
                /* sll $v0, $a2, 16   */ c.V0 = unchecked(c.A2 << 16);
                /* sra $v0, $v0, 16   */ c.V0 = unchecked((uint)((int)c.V0 >> 16));
                /* slt $v0, $v0, $v1   */ c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
                // The top three bits of +4 choose the rule. 0 spawns only into a slot whose
                // halfword at 0x26 is zero, and 0xA000 spawns regardless of that halfword. Every
                // other value, 0x8000 included, spawns nothing.
                if (c.V0 == 0) {
                    /* lhu $v0, 0x4($a1)   */ c.V0 = mem.ReadU16(c.A1 + 0x4);
                    /* andi $v1, $v0, 0xe000   */ c.V1 = unchecked((uint)(unchecked((int)c.V0 & 0xE000)));
                    /* ori $v0, $zero, 0x8000   */ c.V0 = unchecked((uint)(c.ZERO | 0x8000));
                    if (c.V1 == c.V0) {
                        /* slt $v0, $v0, $v1   */ c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
                    } else {
                        /* slt $v0, $v0, $v1   */ c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
                        if (c.V0 == 0) {
                            if (c.V1 != 0) {
                                goto Return;
                            }
                        } else {
                            /* ori $v0, $zero, 0xa000   */ c.V0 = unchecked((uint)(c.ZERO | 0xA000));
                            if (c.V1 != c.V0) {
                                goto Return;
                            }
                            goto LayoutAlways;
                        }
                        /* lbu $v1, 0x6($a1)   */ c.V1 = mem.ReadU8(c.A1 + 0x6);
                        /* sll $v0, $v1, 1   */ c.V0 = unchecked(c.V1 << 1);
                        /* addu $v0, $v0, $v1   */ c.V0 = unchecked(c.V0 + c.V1);
                        /* sll $v0, $v0, 4   */ c.V0 = unchecked(c.V0 << 4);
                        /* subu $v0, $v0, $v1   */ c.V0 = unchecked(c.V0 - c.V1);
                        /* sll $v0, $v0, 2   */ c.V0 = unchecked(c.V0 << 2);
                        /* lui $v1, 0x8007   */ c.V1 = 0x80070000U;
                        /* addiu $v1, $v1, 0x62d8   */ c.V1 = unchecked((uint)(((int)c.V1 + 0x62D8)));
                        /* addu $a0, $v0, $v1   */ c.A0 = unchecked(c.V0 + c.V1);
                        /* lhu $v0, 0x26($a0)   */ c.V0 = mem.ReadU16(c.A0 + 0x26);
                        // The slot is layout byte +6 times 0xBC past 0x800762D8, built as
                        // ((b*3)*16 - b)*4 = 188b; byte 3 gives 0x8007650C. This byte is the low
                        // half of the halfword whose high byte CreateEntityFromLayout copies to
                        // 0x32.
                        if (c.V0 != 0) {
                            goto Return;
                        }
                        goto CreateFromLayout;
                        LayoutAlways:
                        /* lbu $v0, 0x6($a1)   */ c.V0 = mem.ReadU8(c.A1 + 0x6);
                        /* sll $a0, $v0, 1   */ c.A0 = unchecked(c.V0 << 1);
                        /* addu $a0, $a0, $v0   */ c.A0 = unchecked(c.A0 + c.V0);
                        /* sll $a0, $a0, 4   */ c.A0 = unchecked(c.A0 << 4);
                        /* subu $a0, $a0, $v0   */ c.A0 = unchecked(c.A0 - c.V0);
                        /* sll $a0, $a0, 2   */ c.A0 = unchecked(c.A0 << 2);
                        /* lui $v0, 0x8007   */ c.V0 = 0x80070000U;
                        /* addiu $v0, $v0, 0x62d8   */ c.V0 = unchecked((uint)(((int)c.V0 + 0x62D8)));
                        /* addu $a0, $a0, $v0   */ c.A0 = unchecked(c.A0 + c.V0);
                        // Both spawning rules arrive with $a0 = slot and $a1 = layout record.
                        CreateFromLayout:
                        c.RA = 0x801B63E8U; RDAI_CreateEntityFromLayout(c, m);
                    }
                }
            }
            Return:
            /* lw $ra, 0x10($sp)   */ c.RA = mem.ReadU32(c.SP + 0x10);
            /* addiu $sp, $sp, 0x18   */ c.SP = unchecked((uint)(((int)c.SP + 0x18)));
            return;
        }

        /// <summary>
        /// Same hook order as the vertical variant: a false result from the widescreen routine
        /// skips the body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
                return;
            }
            RDAI_CreateEntityWhenInHorizontalRange_Impl(c, m);
        }
    }
}
