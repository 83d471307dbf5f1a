using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_dra {
        /// <summary>
        /// Builds a save name at A0 by copying a 19-byte template, then adding the tens and units
        /// digits of A1 to bytes 16 and 17. Only A1 in 0..99 keeps each added digit within 0..9.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeMemcardPath_dra(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // 0x66666667 is the reciprocal constant for signed division by 10. The high word of
            // the product, shifted right 2 with a sign fix, gives A1 / 10 rounded toward zero.
            c.V0 = 0x66660000;              // lui $v0, 0x6666
            c.V0 = (uint)((int)c.V0 | 0x6667); // ori $v0, $v0, 0x6667
            // The product goes into HI/LO before V0 is reused for the copy below. HI is only read
            // afterwards, so the multiply must stay ahead of the loads.
            long temp_0 = (int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)temp_0;
            c.HI = (uint)(temp_0 >> 32);
            // The template starts at 0x800DC194. The lwl/lwr and swl/swr pairs let neither the
            // template nor the buffer at A0 be word-aligned.
            c.A3 = 0x800E0000;              // lui $a3, 0x800E
            c.A3 = c.A3 - 15980;            // addiu $a3, $a3, -0x3E6C
            c.V0 = p.ReadWordLeft(c.V0, c.A3 + 3);  // lwl $v0, 3($a3)
            c.V0 = p.ReadWordRight(c.V0, c.A3);      // lwr $v0, 0($a3)
            c.V1 = p.ReadWordLeft(c.V1, c.A3 + 7);   // lwl $v1, 7($a3)
            c.V1 = p.ReadWordRight(c.V1, c.A3 + 4);  // lwr $v1, 4($a3)
            c.A2 = p.ReadWordLeft(c.A2, c.A3 + 11);  // lwl $a2, 11($a3)
            c.A2 = p.ReadWordRight(c.A2, c.A3 + 8);  // lwr $a2, 8($a3)
            p.WriteWordLeft(c.A0 + 3, c.V0);         // swl $v0, 3($a0)
            p.WriteWordRight(c.A0, c.V0);            // swr $v0, 0($a0)
            p.WriteWordLeft(c.A0 + 7, c.V1);         // swl $v1, 7($a0)
            p.WriteWordRight(c.A0 + 4, c.V1);        // swr $v1, 4($a0)
            p.WriteWordLeft(c.A0 + 11, c.A2);        // swl $a2, 11($a0)
            p.WriteWordRight(c.A0 + 8, c.A2);        // swr $a2, 8($a0)
            c.V0 = p.ReadWordLeft(c.V0, c.A3 + 15);  // lwl $v0, 15($a3)
            c.V0 = p.ReadWordRight(c.V0, c.A3 + 12); // lwr $v0, 12($a3)
            c.V1 = (uint)(sbyte)p.ReadU8(c.A3 + 16); // lb $v1, 16($a3)
            c.A2 = (uint)(sbyte)p.ReadU8(c.A3 + 17); // lb $a2, 17($a3)
            p.WriteWordLeft(c.A0 + 15, c.V0);        // swl $v0, 15($a0)
            p.WriteWordRight(c.A0 + 12, c.V0);       // swr $v0, 12($a0)
            p.WriteU8(c.A0 + 16, (byte)c.V1);        // sb $v1, 16($a0)
            p.WriteU8(c.A0 + 17, (byte)c.A2);        // sb $a2, 17($a0)
            c.V0 = (uint)(sbyte)p.ReadU8(c.A3 + 18); // lb $v0, 18($a3)
            p.WriteU8(c.A0 + 18, (byte)c.V0);        // sb $v0, 18($a0)
            // This is -1 for a negative A1 and 0 otherwise. Subtracting it adds 1 to a negative
            // quotient, so it rounds toward zero.
            c.A2 = (uint)((int)c.A1 >> 31);               // sra $a2, $a1, 0x1f
            c.V1 = p.ReadU8(c.A0 + 16);              // lbu $v1, 16($a0)
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 2); // sra $v0, 2
            c.V0 = c.V0 - c.A2;
            c.V1 = c.V1 + c.V0;
            p.WriteU8(c.A0 + 16, (byte)c.V1);         // sb $v1, 16($a0)
            // Computes q*4 + q, then doubles it, giving q*10. For A1 = 37: q = 3, 3<<2 = 12, +3 =
            // 15, <<1 = 30, and 37 - 30 = 7.
            c.V1 = c.V0 << 2; // sll $v1, 2
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1; // sll $v1, 1
            c.V0 = p.ReadU8(c.A0 + 17);              // lbu $v0, 17($a0)
            c.A1 = c.A1 - c.V1;
            c.V0 = c.V0 + c.A1;
            // The byte cast wraps, so a template byte plus the digit above 255 wraps to the low 8
            // bits.
            p.WriteU8(c.A0 + 17, (byte)c.V0);         // sb $v0, 17($a0)
        }


        /// <summary>
        /// Releases entries in the 32-entry, 64-byte table at 0x8006C3C4 by zeroing the halfword at
        /// entry+8. Zero is what func_800EA5E4 treats as free.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800EA538(CpuContext c, IMemory m) {
           PSMemory p = (PSMemory)m;
            c.V1 = 0x8000; // li $v1, 0x8000
            c.V0 = c.A0 - 1; // addiu $v0, $a0, -0x1
            // A0 == 0 resets the whole table and zeroes the word at 0x8003C0F8, which
            // func_800EA5AC also writes.
            if (c.A0 == 0) { // beqz $a0, loc_800EA59C
                c.V1 = (uint)((int)c.V1 >> (int)((c.V0 + 0) & 31)); // sra $v1, $v1
            } else {
                // Mask is 0x8000 >> (A0-1), e.g. A0 = 3 gives 0x2000. A0 = 1..16 selects one bit,
                // and 17..32 shifts to 0, so nothing is cleared.
                c.V1 = (uint)((int)c.V1 >> (int)((c.V0 + 0) & 31)); // sra $v1, $v1
                c.A1 = 0; // move $a1, $zero
                c.A0 = 0x80070000; // lui $a0, 0x8007
                c.A0 -= 0x3C34; // addiu $a0, $a0, -0x3C34
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // A0 starts at 0x8006C3CC, the +8 halfword of entry 0. Every entry whose
                    // halfword has the mask bit is cleared.
                    c.V0 = p.ReadU16(c.A0); // lhu $v0, 0($a0)
                    c.V0 = c.V1 & c.V0; // and $v0, $v1, $v0
                    if (c.V0 == 0) { // beqz $v0, loc_800EA588
                        c.A1 = c.A1 + 1; // addiu $a1, $a1, 1
                    } else {
                        c.A1 = c.A1 + 1; // addiu $a1, $a1, 1
                        p.WriteU16(c.A0, 0); // sh $zero, 0($a0)
                    }
                    c.V0 = (uint)((int)c.A1 < 32 ? 1 : 0);
                    if (c.V0 == 0) { // beqz $v0, loc_800EA5A8
                        break;
                    }
                    c.A0 = c.A0 + 64;
                }
                c.A0 = c.A0 + 64;
                return;
            }
            c.At = 0x80040000; // lui $at, 0x8004
            p.WriteU32(c.At - 0x3F08, 0U); // sw $zero, -0x3F08($at)
            c.V0 = 0x80070000; // lui $v0, 0x8007
            c.V0 = c.V0 - 0x3C3C; // addiu $v0, $v0, -0x3C3C
            c.A1 = 0x1F; // li $a1, 0x1F
            // A1 runs 31 down to -1, so all 32 entries are cleared.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                p.WriteU16(c.V0 + 0x8, 0);    // sh $zero, 8($v0)
                c.A1 = c.A1 - 1; // addiu $a1, $a1, -0x1
                if ((int)c.A1 < 0) {
                    break;
                }
                c.V0 = c.V0 + 0x40; // addiu $v0, $v0, 0x40
            }
            c.V0 = c.V0 + 0x40; // addiu $v0, $v0, 0x40
        }


        /// <summary>
        /// Stores four settings as words. A0 goes to 0x8003C0F8, A1 to 0x8003C0EC, A2 to 0x8003C0F0
        /// and A3 to 0x8003C0F4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800EA5AC(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // The masks drop the upper bits, so 0x1FF passed in A1 is stored as 0xFF.
            c.A0 = c.A0 & 0xFFFF;                               // andi $a0, $a0, 0xFFFF
            c.A1 = c.A1 & 0xFF;                                 // andi $a1, $a1, 0xFF
            c.A2 = c.A2 & 0xFF;                                 // andi $a2, $a2, 0xFF
            c.A3 = c.A3 & 0xFF;                                 // andi $a3, $a3, 0xFF
            c.At = 0x80040000;                                // lui $at, 0x8004
            p.WriteU32(c.At - 0x3F08, c.A0);                  // sw $a0, -0x3F08($at)
            c.At = 0x80040000;                                // lui $at, 0x8004
            p.WriteU32(c.At - 0x3F14, c.A1);                  // sw $a1, -0x3F14($at)
            c.At = 0x80040000;                                // lui $at, 0x8004
            p.WriteU32(c.At - 0x3F10, c.A2);                  // sw $a2, -0x3F10($at)
            c.At = 0x80040000;                                // lui $at, 0x8004
            p.WriteU32(c.At - 0x3F0C, c.A3);                  // sw $a3, -0x3F0C($at)
        }


        /// <summary>
        /// Claims the first free table entry for a descriptor. Returns V0 = 1 if the descriptor's
        /// word 0 is 0 or 0xFFFFFFFF, 0 on claim, and 0xFFFFFFFF when all 32 entries are taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800EA5E4(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // The high byte of A0 is kept as flags. Bit 15 picks the table whose pointer is stored
            // at 0x8003C78C; otherwise the fixed table at 0x800A3BB8 is used. The low byte indexes
            // 4-byte pointers.
            c.V0 = c.A0 & 0xFF00;                        // andi $v0, $a0, 0xFF00
            c.A2 = c.V0;                        // move $a2, $v0
            c.V0 = c.V0 & 0x8000;              // andi $v0, $v0, 0x8000
            if (c.V0 == 0) {
                c.A0 = c.A0 & 0xFF;
                c.V0 = c.A0 << 2;
                c.At = 0x800A0000;
                c.At = c.At + c.V0;
                c.A0 = p.ReadU32(c.At + 0x3BB8);
            } else {
                c.A0 = c.A0 & 0xFF;                        // andi $a0, $a0, 0xFF
                c.V1 = 0x80040000;                        // lui $v1, 0x8004
                c.V1 = p.ReadU32(c.V1 - 0x3874);                          // lw $v1, -0x3874($v1)
                c.V0 = c.A0 << 2;                        // sll $v0, $a0, 2
                c.V0 = c.V0 + c.V1;                        // addu $v0, $v1
                c.A0 = p.ReadU32(c.V0);                   // lw $a0, 0($v0)
            }

            c.V1 = p.ReadU32(c.A0);                   // lw $v1, 0($a0)
            c.V0 = uint.MaxValue;                        // li $v0, 0xFFFFFFFF
            if (c.V1 == 0 || c.V1 == c.V0) {
                c.V1 = 0;
                c.V0 = 1;
                return;
            }
            c.V1 = 0;
            c.T0 = 0x80070000;
            c.T0 = c.T0 - 0x3C3C;
            c.A1 = c.A0 + 0xC;                        // addiu $a1, $a0, 0xC
            c.T1 = 1;
            c.A3 = c.T0 + 0xE;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A3-6 is entry+8, the in-use halfword.
                c.V0 = p.ReadU16(c.A3 - 6);                // lhu $v0, -6($a3)
                if (c.V0 != 0) {
                    c.V1 = c.V1 + 1;                // addiu $v1, $v1, 1
                } else {
                    c.V1 = c.V1 + 1;                // addiu $v1, $v1, 1
                    // Entry+0 gets the descriptor and entry+4 gets descriptor+12. Entry+8 gets the
                    // flags ORed with the descriptor's first halfword, and entry+10 and +12 are
                    // zeroed. If that OR is 0, the entry still reads as free.
                    p.WriteU32(c.T0, c.A0);
                    p.WriteU32(c.A3 - 10, c.A1);
                    c.V0 = p.ReadU16(c.A0);                  // lhu $v0, 0($a0)
                    c.V1 = 0x2F;
                    p.WriteU16(c.A3 - 4, 0);
                    p.WriteU16(c.A3 - 2, 0);
                    c.V0 = c.A2 | c.V0;                        // or $v0, $a2, $v0
                    p.WriteU16(c.A3 - 6, (ushort)c.V0);                  // sh $v0, -6($a3)
                    c.A1 = p.ReadU32(c.A0 + 4);                  // lw $a1, 4($a0)
                    c.V0 = p.ReadU32(c.A0 + 8);                  // lw $v0, 8($a0)
                    // Zeroes the 48 bytes at entry+16..entry+63, from the top down.
                    c.A0 = c.T0 + 0x2F;
                    c.V0 = c.A1 + c.V0;
                    c.A2 = c.V0 - 1;                        // addiu $a2, $v0, -0x1
                    // Marks one byte per 256-unit block covered by [start, start+len-1], using
                    // descriptor words 4 and 8. Start 0x300 and len 0x250 give end 0x54F, which
                    // marks bytes 3..5. A zero len marks nothing only when start is a multiple of
                    // 256.
                    c.A1 = c.A1 >> 8;
                    c.A2 = c.A2 >> 8;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        p.WriteU8(c.A0 + 0x10, 0);                // sb $zero, 16($a0)
                        c.V1 = c.V1 - 1;                        // addiu $v1, $v1, -0x1
                        if ((int)c.V1 < 0) {
                            break;
                        }
                        c.A0 = c.A0 - 1;                        // addiu $a0, $a0, -0x1
                    } while (true);
                    c.A0 = c.A0 - 1;                        // addiu $a0, $a0, -0x1
                    c.V1 = c.A1;
                    c.V0 = (uint)(c.A2 < c.V1 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = c.T0 + c.V1;
                    } else {
                        c.V0 = c.T0 + c.V1;
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            p.WriteU8(c.V0 + 0x10, (byte)c.T1);               // sb $t1, 16($v0)
                            c.V1 = c.V1 + 1;                        // addiu $v1, $v1, 1
                            c.V0 = (uint)(c.A2 < c.V1 ? 1 : 0);
                            if (c.V0 != 0) {
                                break;
                            }
                            c.V0 = c.T0 + c.V1;
                        } while (true);
                        c.V0 = c.T0 + c.V1;
                    }
                    // This reads the low byte of the entry+8 halfword, which comes from the
                    // descriptor. Only 2 or 16 set entry+14 to 31.
                    c.V1 = p.ReadU8(c.A3 - 6);
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 31;                        // li $v0, 0x1F
                        p.WriteU16(c.A3, (ushort)c.V0);
                    } else {
                        c.V0 = 31;                        // li $v0, 0x1F
                        c.V0 = 16;                        // li $v0, 0x10
                        if (c.V1 == c.V0) {
                            c.V0 = 31;                        // li $v0, 0x1F
                            p.WriteU16(c.A3, (ushort)c.V0);
                        } else {
                            c.V0 = 31;                        // li $v0, 0x1F
                        }
                    }
                    c.V0 = 0;
                    return;
                }
                c.A3 = c.A3 + 0x40;
                c.V0 = (uint)((int)c.V1 < 32 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.T0 = c.T0 + 0x40;
            } while (true);
            c.T0 = c.T0 + 0x40;
            c.V0 = uint.MaxValue;                        // li $v0, 0xFFFFFFFF
        }


        /// <summary>
        /// Moves each 5-bit field of colour A1 (bits 0-4, 5-9 and 10-14) one unit toward the field
        /// in target A0. Bit 15 of A1 is kept and bit 15 of A0 is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800EA720(CpuContext c, IMemory m) {
            c.A2 = c.A1 & 0x1F; // andi $a2, $a1, 0x1F
            c.A3 = c.A0 & 0x1F;
            // A field is raised only when it is below the target (at most 31) and lowered only
            // when above the target (at least 0), so it never leaves 0..31. For example, 0x0000
            // toward 0x7FFF gives 0x0421.
            c.V0 = (uint)((int)c.A2 < (int)c.A3 ? 1 : 0);
            if (c.V0 == 0) { // beqz $v0, loc_800EA740
                c.V1 = c.A1;
            } else {
                c.V1 = c.A1;
                c.V1 = c.A1 & 0xFFE0;
                c.V0 = c.A2 + 0x1;
                c.V1 = c.V1 | c.V0;
            }
            // This rereads the field after a possible increment. An increment leaves it at or
            // below the target, so the decrement test below fails and each field moves at most one
            // unit.
            c.A1 = c.V1 & 0x1F; // andi $a1, $v1, 0x1F
            c.V0 = (uint)((int)c.A3 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) { //beqz $v0, loc_800EA760
                c.A2 = c.A0 & 0x3E0; 
            } else {
                c.A2 = c.A0 & 0x3E0;
                c.V1 = c.V1 & 0xFFE0;
                c.V0 = c.A1 - 1;
                c.V1 = c.V0 | c.V1; 
            }
            c.A1 = c.V1 & 0x3E0;
            c.V0 = (uint)((int)c.A1 < (int)c.A2 ? 1 : 0);
            if (c.V0 == 0) { //beqz $v0, loc_800EA780
                c.V0 = c.A1 + 0x20;
                
            } else {
                c.V0 = c.A1 + 0x20;
                c.V1 = c.V1 & 0xFC1F;
                c.V1 = c.V1 | c.V0;
                c.A1 = c.V1 & 0x3E0;
            }

            c.V0 = (uint)((int)c.A2 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) { //beqz $v0, loc_800EA7A0
                
                c.A0 = c.A0 & 0x7C00;
                
            } else {
                c.A0 = c.A0 & 0x7C00;
                c.V1 = c.V1 & 0xFC1F;
                c.V0 = c.A1 - 0x20;
                c.V1 = c.V0 | c.V1;
                
            }

            c.A1 = c.V1 & 0x7C00;
            c.V0 = (uint)((int)c.A1 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0) { // beqz $v0, loc_800EA7C0
                c.V0 = c.A1 + 0x400;
                
            } else {
                c.V0 = c.A1 + 0x400;
                c.V1 = c.V1 & 0x83FF;
                c.V1 = c.V1 | c.V0;
                c.A1 = c.V1 & 0x7C00;
            }
            c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
            if (c.V0 != 0) { // bnez $v0, loc_800EA7E8
                c.V1 = c.V1 & 0x83FF;
                c.V0 = c.A1 - 1024;
                c.V1 = c.V0 | c.V1;
            }

            // The result is truncated to 16 bits in V0.
            c.V0 = c.V1 & 0xFFFF;
            return;



           
        }



    }
}
