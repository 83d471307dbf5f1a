using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

/// <summary>
/// Decodes codes from the stream at A0 into halfwords at A1. Returns V0 = 1 when output reaches T6
/// with state saved, and V0 = 0 after the stream's end marker and padding.
/// </summary>
public static partial class SoTN_sel {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecDCTvlc(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.T0 = 2149318656u - 21648u;
        c.A2 = 2149122048u + 27704u;
        c.A3 = 2149187584u + 27704u;
        // A0 == 0 means continue a previous call from the saved state instead of parsing a new
        // header.
        bool resume = c.A0 == 0u;
        // Output size in halfwords, doubled below to bytes: 0x800 gives T6 = A1 + 0x1000.
        c.T1 = mem.ReadU32(c.T0 + 0);
        if (resume) {
            // Slots 0..36 must match the layout written at the buffer-full exit. Slot 24 is
            // neither saved nor restored.
            c.T0 = 2149318656u - 20764u;
            c.A0 = mem.ReadU32(c.T0 + 0); // lw $a0, 0($t0)

            c.A1 = mem.ReadU32(c.T0 + 4); // lw $a1, 4($t0)

            c.V0 = mem.ReadU32(c.T0 + 8); // lw $v0, 8($t0)

            c.V1 = mem.ReadU32(c.T0 + 12); // lw $v1, 12($t0)

            c.T4 = mem.ReadU32(c.T0 + 16); // lw $t4, 16($t0)

            c.T5 = mem.ReadU32(c.T0 + 20); // lw $t5, 20($t0)

            c.T7 = mem.ReadU32(c.T0 + 28); // lw $t7, 28($t0)

            c.T8 = mem.ReadU32(c.T0 + 32); // lw $t8, 32($t0)

            c.T9 = mem.ReadU32(c.T0 + 36); // lw $t9, 36($t0)

            c.T1 = c.T1 + c.T1; // addu $t1, $t1, $t1

            c.T6 = c.A1 + c.T1; // addu $t6, $a1, $t1

        } else {
            c.T5 = 0u; // ori $t5, $zero, 0

            c.T7 = 0u; // ori $t7, $zero, 0

            c.T8 = 0u; // ori $t8, $zero, 0

            c.T9 = 0u; // ori $t9, $zero, 0

            c.T1 = c.T1 + c.T1; // addu $t1, $t1, $t1

            c.T6 = c.A1 + c.T1; // addu $t6, $a1, $t1

            // Twelve-byte header. The first two halfwords are copied to the output, the third
            // becomes the high bits of every block-start code, the fourth selects the mode, and
            // the last two prime the bit window.
            c.T0 = mem.ReadU16(c.A0 + 0); // lhu $t0, 0($a0)

            c.T1 = mem.ReadU16(c.A0 + 2); // lhu $t1, 2($a0)

            c.T4 = mem.ReadU16(c.A0 + 4); // lhu $t4, 4($a0)

            c.T2 = mem.ReadU16(c.A0 + 6); // lhu $t2, 6($a0)

            c.V0 = mem.ReadU16(c.A0 + 8); // lhu $v0, 8($a0)

            c.V1 = mem.ReadU16(c.A0 + 10); // lhu $v1, 10($a0)

            c.T2 = c.T2 - 3; // addiu $t2, $t2, -0x3

            // A mode value below 3 leaves T5 at 0, so every block start is a raw 10-bit value.
            // Three or more starts the six-block cycle at 1 with predicted values.
            if ((int)c.T2 < 0) {
                c.T4 = c.T4 << 10; // sll $t4, $t4, 10

            } else {
                c.T4 = c.T4 << 10; // sll $t4, $t4, 10

                c.T5 = 0b1; // ori $t5, $zero, 0x1

            }
            c.A0 = c.A0 + 12; // addiu $a0, $a0, 12

            // V0 is a 32-bit window whose next unread bit is bit 31. V1 counts bits consumed from
            // the newest halfword and stays in 0..15.
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16

            c.V0 = c.V0 | c.V1; // or $v0, $v0, $v1

            c.V1 = 0u; // ori $v1, $zero, 0

            mem.WriteU16(c.A1 + 0, (ushort)(c.T0)); // sh $t0, 0($a1)

            mem.WriteU16(c.A1 + 2, (ushort)(c.T1)); // sh $t1, 2($a1)

            // During block starts A1 points at the last halfword written, so every write there is
            // preceded by += 2.
            c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

        }

        while (true) {
            if (!resume) {
                Interrupts.Poll(c, mem);
                if (c.T5 == 0u) {
                    c.T0 = c.V0 >> 22; // srl $t0, $v0, 22

                    c.At = c.T0 ^ 511u; // xori $at, $t0, 0x1ff

                    // A raw 0x1ff in the top 10 bits ends the stream.
                    if (c.At == 0u) {
                        c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

                        break;
                    }
                    c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

                    c.V0 = c.V0 << 10; // sll $v0, $v0, 10

                    c.V1 = c.V1 + 10; // addiu $v1, $v1, 10

                    // Once 16 or more bits are consumed, a new halfword is shifted in at the freed
                    // bits. With V1 = 12, consuming 10 gives 22, so V1 becomes 6 and the halfword
                    // is shifted left by 6.
                    c.At = c.V1 & 16u; // andi $at, $v1, 0x10

                    if (c.At == 0u) {
                        c.V1 = c.V1 & 15u; // andi $v1, $v1, 0xf

                    } else {
                        c.V1 = c.V1 & 15u; // andi $v1, $v1, 0xf

                        c.T1 = mem.ReadU16(c.A0 + 0); // lhu $t1, 0($a0)

                        c.A0 = c.A0 + 2; // addiu $a0, $a0, 2

                        c.T1 = (uint)(c.T1 << (int)(c.V1 & 31)); // sllv $t1, $t1, $v1

                        c.V0 = c.V0 | c.T1; // or $v0, $v0, $t1

                    }
                    c.T0 = c.T4 | c.T0; // or $t0, $t4, $t0

                    mem.WriteU16(c.A1 + 0, (ushort)(c.T0)); // sh $t0, 0($a1)

                } else {
                    c.T0 = c.V0 >> 22; // srl $t0, $v0, 22

                    // In cycle mode 0x3ff in the top 10 bits ends the stream.
                    c.At = c.T0 ^ 1023u; // xori $at, $t0, 0x3ff

                    if (c.At == 0u) {
                        c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

                        break;
                    }
                    c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

                    c.At = c.T5 - 3; // addiu $at, $t5, -0x3

                    // Blocks 1 and 2 of the cycle use the table 0x400 below A2, and blocks 3 to 6
                    // use the one 0x800 below. Each 4-byte entry holds the code length and the
                    // count of value bits.
                    if ((int)c.At < 0) {
                        c.At = c.A2 - 0x400u; // addiu $at, $a2, -0x400

                    } else {
                        c.At = c.A2 - 0x400u; // addiu $at, $a2, -0x400

                        c.At = c.At - 0x400u; // addiu $at, $at, -0x400

                    }
                    c.T0 = c.V0 >> 24; // srl $t0, $v0, 24

                    c.T0 = c.T0 << 2; // sll $t0, $t0, 2

                    c.T0 = c.T0 + c.At; // addu $t0, $t0, $at

                    c.T1 = mem.ReadU16(c.T0 + 0); // lhu $t1, 0($t0)

                    c.T2 = mem.ReadU16(c.T0 + 2); // lhu $t2, 2($t0)

                    c.T0 = 0u; // ori $t0, $zero, 0

                    if (c.T2 == 0u) {
                        c.V0 = (uint)(c.V0 << (int)(c.T1 & 31)); // sllv $v0, $v0, $t1

                    } else {
                        c.V0 = (uint)(c.V0 << (int)(c.T1 & 31)); // sllv $v0, $v0, $t1

                        c.At = 32u; // ori $at, $zero, 32

                        c.At = c.At - c.T2; // subu $at, $at, $t2

                        c.T0 = c.V0 >> (int)(c.At & 31); // srlv $t0, $v0, $at

                        // A value whose top bit is clear is negative, so 2^n - 1 is subtracted.
                        // With n = 3, bits 010 give 2 - 7 = -5.
                        if ((int)c.V0 < 0) {
                            c.V0 = (uint)(c.V0 << (int)(c.T2 & 31)); // sllv $v0, $v0, $t2

                        } else {
                            c.V0 = (uint)(c.V0 << (int)(c.T2 & 31)); // sllv $v0, $v0, $t2

                            c.T3 = uint.MaxValue;

                            c.T3 = c.T3 >> (int)(c.At & 31); // srlv $t3, $t3, $at

                            c.T0 = c.T0 - c.T3; // subu $t0, $t0, $t3

                        }
                        c.V1 = c.V1 + c.T2; // addu $v1, $v1, $t2

                    }
                    c.V1 = c.V1 + c.T1; // addu $v1, $v1, $t1

                    c.At = c.V1 & 16u; // andi $at, $v1, 0x10

                    if (c.At == 0u) {
                        c.V1 = c.V1 & 15u; // andi $v1, $v1, 0xf

                    } else {
                        c.V1 = c.V1 & 15u; // andi $v1, $v1, 0xf

                        c.T1 = mem.ReadU16(c.A0 + 0); // lhu $t1, 0($a0)

                        c.A0 = c.A0 + 2; // addiu $a0, $a0, 2

                        c.T1 = (uint)(c.T1 << (int)(c.V1 & 31)); // sllv $t1, $t1, $v1

                        c.V0 = c.V0 | c.T1; // or $v0, $v0, $t1

                    }
                    // Differences add to a running value: T7 for block 1, T8 for block 2, T9 for
                    // blocks 3 to 6. These persist across blocks and calls.
                    c.At = c.T5 - 2; // addiu $at, $t5, -0x2

                    if ((int)c.At > 0) {
                        c.T1 = c.T9 + c.T0; // addu $t1, $t9, $t0

                        c.T9 = c.T9 + c.T0; // addu $t9, $t9, $t0

                    } else {
                        c.T1 = c.T9 + c.T0; // addu $t1, $t9, $t0

                        if (c.At == 0u) {
                            c.T1 = c.T8 + c.T0; // addu $t1, $t8, $t0

                            c.T8 = c.T8 + c.T0; // addu $t8, $t8, $t0

                        } else {
                            c.T1 = c.T8 + c.T0; // addu $t1, $t8, $t0

                            c.T1 = c.T7 + c.T0; // addu $t1, $t7, $t0

                            c.T7 = c.T7 + c.T0; // addu $t7, $t7, $t0

                        }
                    }
                    c.T1 = c.T1 << 2; // sll $t1, $t1, 2

                    c.T1 = c.T1 & 1023u; // andi $t1, $t1, 0x3ff

                    c.T1 = c.T4 | c.T1; // or $t1, $t4, $t1

                    c.T5 = c.T5 + 1; // addiu $t5, $t5, 1

                    // T5 cycles through 1..6, and reaching 7 wraps it back to 1.
                    c.At = c.T5 - 7; // addiu $at, $t5, -0x7

                    if (c.At != 0u) {
                        mem.WriteU16(c.A1 + 0, (ushort)(c.T1)); // sh $t1, 0($a1)

                    } else {
                        mem.WriteU16(c.A1 + 0, (ushort)(c.T1)); // sh $t1, 0($a1)

                        c.T5 = c.T5 - 6; // addiu $t5, $t5, -0x6

                    }
                }

                // The size check runs only after a block-start code. Codes that follow within the
                // block are never checked against T6, so they can be written past it.
                c.At = c.A1 - c.T6; // subu $at, $a1, $t6

                if ((int)c.At >= 0) {
                    // A1 is saved as the next free slot, the convention the inner loop uses,
                    // because resuming goes straight to the codes after a block start.
                    c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

                    c.T0 = 2149318656u - 20764u;
                    mem.WriteU32(c.T0 + 0, c.A0); // sw $a0, 0($t0)

                    mem.WriteU32(c.T0 + 4, c.A1); // sw $a1, 4($t0)

                    mem.WriteU32(c.T0 + 8, c.V0); // sw $v0, 8($t0)

                    mem.WriteU32(c.T0 + 12, c.V1); // sw $v1, 12($t0)

                    mem.WriteU32(c.T0 + 16, c.T4); // sw $t4, 16($t0)

                    mem.WriteU32(c.T0 + 20, c.T5); // sw $t5, 20($t0)

                    mem.WriteU32(c.T0 + 28, c.T7); // sw $t7, 28($t0)

                    mem.WriteU32(c.T0 + 32, c.T8); // sw $t8, 32($t0)

                    mem.WriteU32(c.T0 + 36, c.T9); // sw $t9, 36($t0)

                    c.V0 = 1u; // ori $v0, $zero, 0x1

                    return;
                }
                // Switches A1 from last-written to next-free for the inner loop.
                c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

            }
            resume = false;

            while (true) {
                Interrupts.Poll(c, mem);
                // The top 13 bits index 8-byte entries at A2. Byte 0 is the bit length, the high
                // halfword a code, and the second word holds up to two further codes, zero when
                // absent.
                c.T0 = c.V0 >> 19; // srl $t0, $v0, 19

                c.T0 = c.T0 << 3; // sll $t0, $t0, 3

                c.T0 = c.T0 + c.A2; // addu $t0, $t0, $a2

                c.T1 = mem.ReadU32(c.T0 + 0); // lw $t1, 0($t0)

                if (c.T1 != 0u) {
                    c.At = c.T1 & 255u; // andi $at, $t1, 0xff

                    c.T3 = mem.ReadU32(c.T0 + 4); // lw $t3, 4($t0)

                } else {
                    c.At = c.T1 & 255u; // andi $at, $t1, 0xff

                    // A zero entry marks a longer code. Eight bits are consumed, then the top 9
                    // bits index 4-byte entries at A3, which carry no extra codes.
                    c.V0 = c.V0 << 8; // sll $v0, $v0, 8

                    c.V1 = c.V1 + 8; // addiu $v1, $v1, 8

                    c.At = c.V1 & 16u; // andi $at, $v1, 0x10

                    if (c.At == 0u) {
                        c.V1 = c.V1 & 15u; // andi $v1, $v1, 0xf

                    } else {
                        c.V1 = c.V1 & 15u; // andi $v1, $v1, 0xf

                        c.T0 = mem.ReadU16(c.A0 + 0); // lhu $t0, 0($a0)

                        c.A0 = c.A0 + 2; // addiu $a0, $a0, 2

                        c.T0 = (uint)(c.T0 << (int)(c.V1 & 31)); // sllv $t0, $t0, $v1

                        c.V0 = c.V0 | c.T0; // or $v0, $v0, $t0

                    }
                    c.T0 = c.V0 >> 23; // srl $t0, $v0, 23

                    c.T0 = c.T0 << 2; // sll $t0, $t0, 2

                    c.T0 = c.T0 + c.A3; // addu $t0, $t0, $a3

                    c.T1 = mem.ReadU32(c.T0 + 0); // lw $t1, 0($t0)

                    c.T3 = 0u; // ori $t3, $zero, 0

                    c.At = c.T1 & 255u; // andi $at, $t1, 0xff

                }
                c.V0 = (uint)(c.V0 << (int)(c.At & 31)); // sllv $v0, $v0, $at

                c.V1 = c.V1 + c.At; // addu $v1, $v1, $at

                c.At = c.V1 & 16u; // andi $at, $v1, 0x10

                if (c.At == 0u) {
                    c.V1 = c.V1 & 15u; // andi $v1, $v1, 0xf

                } else {
                    c.V1 = c.V1 & 15u; // andi $v1, $v1, 0xf

                    c.T0 = mem.ReadU16(c.A0 + 0); // lhu $t0, 0($a0)

                    c.A0 = c.A0 + 2; // addiu $a0, $a0, 2

                    c.T0 = (uint)(c.T0 << (int)(c.V1 & 31)); // sllv $t0, $t0, $v1

                    c.V0 = c.V0 | c.T0; // or $v0, $v0, $t0

                }
                c.T1 = c.T1 >> 16; // srl $t1, $t1, 16

                // 0x7c1f is not written. It makes the next 16 stream bits be copied out as a raw
                // code at the end of the loop, and the extra codes below are treated the same way.
                c.At = c.T1 ^ 31775u; // xori $at, $t1, 0x7c1f

                if (c.At == 0u) {
                    c.At = c.T1 ^ 65024u; // xori $at, $t1, 0xfe00

                } else {
                    c.At = c.T1 ^ 65024u; // xori $at, $t1, 0xfe00

                    // 0xfe00 is written and ends the block, so control returns to the next block
                    // start.
                    if (c.At == 0u) {
                        mem.WriteU16(c.A1 + 0, (ushort)(c.T1)); // sh $t1, 0($a1)

                        break;
                    }
                    mem.WriteU16(c.A1 + 0, (ushort)(c.T1)); // sh $t1, 0($a1)

                    if (c.T3 == 0u) {
                        c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

                        continue;
                    }
                    c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

                    c.T2 = c.T3 & 65535u; // andi $t2, $t3, 0xffff

                    c.At = c.T2 ^ 31775u; // xori $at, $t2, 0x7c1f

                    if (c.At == 0u) {
                        c.At = c.T2 ^ 65024u; // xori $at, $t2, 0xfe00

                    } else {
                        c.At = c.T2 ^ 65024u; // xori $at, $t2, 0xfe00

                        if (c.At == 0u) {
                            mem.WriteU16(c.A1 + 0, (ushort)(c.T2)); // sh $t2, 0($a1)

                            break;
                        }
                        mem.WriteU16(c.A1 + 0, (ushort)(c.T2)); // sh $t2, 0($a1)

                        c.T2 = c.T3 >> 16; // srl $t2, $t3, 16

                        if (c.T2 == 0u) {
                            c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

                            continue;
                        }
                        c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

                        c.At = c.T2 ^ 31775u; // xori $at, $t2, 0x7c1f

                        if (c.At == 0u) {
                            c.At = c.T2 ^ 65024u; // xori $at, $t2, 0xfe00

                        } else {
                            c.At = c.T2 ^ 65024u; // xori $at, $t2, 0xfe00

                            if (c.At == 0u) {
                                mem.WriteU16(c.A1 + 0, (ushort)(c.T2)); // sh $t2, 0($a1)

                                break;
                            }
                            mem.WriteU16(c.A1 + 0, (ushort)(c.T2)); // sh $t2, 0($a1)

                            c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

                            continue;
                        }
                    }
                }
                c.T0 = c.V0 >> 16; // srl $t0, $v0, 16

                mem.WriteU16(c.A1 + 0, (ushort)(c.T0)); // sh $t0, 0($a1)

                c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

                // Exactly 16 bits were consumed, so V1 is unchanged and one halfword always
                // refills the window.
                c.T0 = mem.ReadU16(c.A0 + 0); // lhu $t0, 0($a0)

                c.A0 = c.A0 + 2; // addiu $a0, $a0, 2

                c.V0 = c.V0 << 16; // sll $v0, $v0, 16

                c.T0 = (uint)(c.T0 << (int)(c.V1 & 31)); // sllv $t0, $t0, $v1

                c.V0 = c.V0 | c.T0; // or $v0, $v0, $t0

            }
        }

        // Pads with 65 halfwords of 0xfe00, since V0 counts 64 down to 0 inclusive.
        c.T0 = 65024u; // ori $t0, $zero, 0xfe00

        c.V0 = 64u; // ori $v0, $zero, 0x40

        while (true) {
            Interrupts.Poll(c, mem);
            mem.WriteU16(c.A1 + 0, (ushort)(c.T0)); // sh $t0, 0($a1)

            c.A1 = c.A1 + 2; // addiu $a1, $a1, 2

            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.V0 - 1; // addiu $v0, $v0, -0x1

        }
        c.V0 = c.V0 - 1; // addiu $v0, $v0, -0x1

        c.T1 = c.SR;
        c.At = 0x20000u;

        c.T1 = c.T1 | c.At;
        c.SR = c.T1;
        c.V0 = 0u; // ori $v0, $zero, 0
    }
}
