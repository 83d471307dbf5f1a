using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno2
    {
        /// <summary>
        /// Sets up a foreground entity from a 20-byte table entry chosen by the halfword at
        /// entity+48, then animates it. A0 is the entity. S0, S1 and RA are saved in a 32-byte
        /// frame and restored at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntityRoomForeground(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP -= 32;
            memory.WriteU32(c.SP + 16,       c.S0); // sw        $s0, 0x0010($sp)
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 24,       c.RA); // sw        $ra, 0x0018($sp)
            memory.WriteU32(c.SP + 20,       c.S1); // sw        $s1, 0x0014($sp)
            c.V1 = memory.ReadU16(c.S0 + 48); // lhu       $v1, 0x0030($s0)
            c.A0 = memory.ReadU16(c.S0 + 44); // lhu       $a0, 0x002c($s0)
            // Index times 20 by shifts: (v<<2)+v = 5v, then <<2 = 20v. Index 3 gives offset 60, so
            // S1 = 0x801819EC + 60 = 0x80181A28.
            c.V0 = c.V1 << 2;             // sll       $v0, $v1,  2
            c.V0 = c.V0 + c.V1;           // addu      $v0, $v0, $v1
            c.V0 = c.V0 << 2;             // sll       $v0, $v0,  2
            c.V1 = 2149056512;            // lui       $v1, 0x8018
            c.V1 = c.V1 + 6636;           // addiu     $v1, $v1, 0x19ec
            // Setup runs only while the halfword at entity+44 is zero. Otherwise only the animate
            // call below runs, with S1 already pointing at the entry.
            if (c.A0 != 0)
            {
                // Both branches set S1 because the animate call after the branch reads entry+16
                // through it.
                c.S1 = c.V0 + c.V1;           // addu      $s1, $v0, $v1
            }
            else
            {
                c.S1 = c.V0 + c.V1;           // addu      $s1, $v0, $v1
                c.A0 = 2149056512;            // lui       $a0, 0x8018
                c.A0 = c.A0 + 2212;           // addiu     $a0, $a0, 0x08a4
                c.RA = 0x801C19A4;
                // A0 = 0x801808A4 goes to the init routine before the table fields are copied, so
                // the copies below overwrite whatever it set in those fields.
                RNO2_InitializeEntity(c, m);
                c.V0 = memory.ReadU16(c.S1 + 0); // lhu       $v0, 0x0000($s1)
                memory.WriteU16(c.S0 + 84,       (System.UInt16)c.V0); // sh        $v0, 0x0054($s0)
                c.V0 = memory.ReadU16(c.S1 + 2); // lhu       $v0, 0x0002($s1)
                memory.WriteU16(c.S0 + 36,       (System.UInt16)c.V0); // sh        $v0, 0x0024($s0)
                c.V0 = memory.ReadU16(c.S1 + 4); // lhu       $v0, 0x0004($s1)
                memory.WriteU16(c.S0 + 90,       (System.UInt16)c.V0); // sh        $v0, 0x005a($s0)
                c.V0 = memory.ReadU16(c.S1 + 6); // lhu       $v0, 0x0006($s1)
                memory.WriteU16(c.S0 + 22,       (System.UInt16)c.V0); // sh        $v0, 0x0016($s0)
                c.V0 = memory.ReadU8(c.S1 + 8); // lbu       $v0, 0x0008($s1)
                memory.WriteU8(c.S0 + 25,        (System.Byte)c.V0); // sb        $v0, 0x0019($s0)
                c.V0 = memory.ReadU8(c.S1 + 10); // lbu       $v0, 0x000a($s1)
                memory.WriteU8(c.S0 + 24,        (System.Byte)c.V0); // sb        $v0, 0x0018($s0)
                c.V0 = memory.ReadU32(c.S1 + 12); // lw        $v0, 0x000c($s1)
                // A zero word at entry+12 leaves entity+52 as it was, keeping what the init call
                // wrote there.
                if (c.V0 != 0)
                {
                    memory.WriteU32(c.S0 + 52,       (System.UInt32)c.V0); // sw        $v0, 0x0034($s0)
                }
                c.V0 = memory.ReadU16(c.S0 + 48); // lhu       $v0, 0x0030($s0)
                // Unsigned compare, so only indices 0 to 4 skip this step. Index 5 and above get
                // 0x800 at entity+30 and bit 4 set in the byte at entity+25.
                c.V0 =(uint) ((c.V0 < 5) ? 1 : 0); // sltiu     $v0, $v0,  0x5
                if (c.V0 != 0)
                {
                    c.V1 = 2048;                  // ori       $v1, $zero, 0x0800
                }
                else
                {
                    c.V1 = 2048;                  // ori       $v1, $zero, 0x0800
                    c.V0 = memory.ReadU8(c.S0 + 25); // lbu       $v0, 0x0019($s0)
                    memory.WriteU16(c.S0 + 30,       (System.UInt16)c.V1); // sh        $v1, 0x001e($s0)
                    // The OR has to come after the byte from entry+8 was stored at entity+25.
                    // Otherwise that copy would clear bit 4 again.
                    c.V0 = c.V0 | 4;              // ori       $v0, $v0,  0x4
                    memory.WriteU8(c.S0 + 25,        (System.Byte)c.V0); // sb        $v0, 0x0019($s0)
                }
            }
            // The word at entry+16 is the first argument to the animate routine, and the entity is
            // the second.
            c.A0 = memory.ReadU32(c.S1 + 16); // lw        $a0, 0x0010($s1)
            c.A1 = c.S0;                  // or        $a1, $s0, $zero
            c.RA = 0x801C1A30;
            RNO2_AnimateEntity(c, m);
            c.RA = memory.ReadU32(c.SP + 24); // lw        $ra, 0x0018($sp)
            c.S1 = memory.ReadU32(c.SP + 20); // lw        $s1, 0x0014($sp)
            c.S0 = memory.ReadU32(c.SP + 16); // lw        $s0, 0x0010($sp)
            c.SP += 32;
        }

        /// <summary>
        /// Builds the banner. A0 points to the encoded message, and the low byte of A1 picks the
        /// placement. The 96-byte frame holds a 64-byte work buffer at SP+16, with S0, S1 and RA
        /// stored at SP+80 to SP+88.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_BottomCornerText(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP -= 96;
            memory.WriteU32(c.SP + 84,       c.S1); // sw        $s1, 0x0054($sp)
            c.S1 = c.A1;                  // or        $s1, $a1, $zero
            c.A1 = c.SP + 16;             // addiu     $a1, $sp, 0x0010
            memory.WriteU32(c.SP + 80,       c.S0); // sw        $s0, 0x0050($sp)
            c.S0 = 0;                     // or        $s0, $zero, $zero
            c.T5 = 0;                     // or        $t5, $zero, $zero
            // Clears the 64 bytes from SP+16 to SP+79. The loop stores for counts 63 down to 0, so
            // the decoded message is always followed by zeros.
            c.V0 = 63;                    // ori       $v0, $zero, 0x003f
            memory.WriteU32(c.SP + 88,       c.RA); // sw        $ra, 0x0058($sp)
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                memory.WriteU8(c.A1, (byte)0); // sb        $zero, 0x0000($a1)
                c.V0 = c.V0 - 1;              // addiu     $v0, $v0, -0x1
                if ((int)c.V0 < 0)
                {
                    break;
                }
                c.A1 = c.A1 + 1;              // addiu     $a1, $a1, 0x1
            }
            c.A1 = c.A1 + 1;              // addiu     $a1, $a1, 0x1
            c.A1 = c.SP + 16;             // addiu     $a1, $sp, 0x0010
            c.V0 = 255;                   // ori       $v0, $zero, 0x00ff
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Decoding rule: any byte other than 0xFF is copied as is. 0xFF followed by 0x00
                // ends the message. 0xFF followed by any other byte copies that byte, so 0xFF
                // works as an escape. Example: 41 FF 05 FF 00 stores 41, 05.
                c.V1 = memory.ReadU8(c.A0);      // lbu       $v1, 0x0000($a0)
                if (c.V1 != c.V0)
                {
                    c.A0 = c.A0 + 1;              // addiu     $a0, $a0, 0x1
                }
                else
                {
                    c.A0 = c.A0 + 1;              // addiu     $a0, $a0, 0x1
                    c.V1 = memory.ReadU8(c.A0);      // lbu       $v1, 0x0000($a0)
                    if (c.V1 == 0)
                    {
                        c.A0 = c.A0 + 1;              // addiu     $a0, $a0, 0x1
                        break;
                    }
                    c.A0 = c.A0 + 1;              // addiu     $a0, $a0, 0x1
                }
                memory.WriteU8(c.A1, (byte)c.V1); // sb        $v1, 0x0000($a1)
                // S0 tallies the width. A zero byte adds 4. Any other byte adds 8 and counts as a
                // glyph in T5. Bytes 41 00 42 give S0 = 20, T5 = 2.
                if (c.V1 == 0)
                {
                    c.A1 = c.A1 + 1;              // addiu     $a1, $a1, 0x1
                    c.S0 = c.S0 + 4;              // addiu     $s0, $s0, 0x4
                }
                else
                {
                    c.A1 = c.A1 + 1;              // addiu     $a1, $a1, 0x1
                    c.T5 = c.T5 + 1;              // addiu     $t5, $t5, 0x1
                    c.S0 = c.S0 + 8;              // addiu     $s0, $s0, 0x8
                }
            }
            // The glyph count is cut to 16 bits and 4 is added. That matches the chain walked
            // below: four frame nodes, then one node per glyph. Two glyphs give A1 = 6. A0 = 6 is
            // passed alongside.
            c.A1 = c.T5 & 65535;             // andi      $a1, $t5, 0xffff
            c.A0 = 6;                     // ori       $a0, $zero, 0x0006
            c.V0 = 2147745792;            // lui       $v0, 0x8004
            c.V0 = memory.ReadU32(c.V0 - 14408); // lw        $v0, -0x3848($v0)
            c.A1 = c.A1 + 4;              // addiu     $a1, $a1, 0x4
            c.RA = 0x801C1AE0;
            // Calls through the function pointer held at 0x8003C7B8.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits so a 0xFFFF result compares equal to -1. The extended
            // value is stored at 0x80097414 in either case.
            c.V0 = c.V0 << 16;            // sll       $v0, $v0, 16
            c.V1 =(uint) ((int)c.V0 >> 16); // sra       $v1, $v0, 16
            c.V0 = 0xFFFFFFFF;
            c.At = 2148073472;            // lui       $at, 0x8009
            memory.WriteU32(c.At + 29716,    (System.UInt32)c.V1); // sw        $v1, 0x7414($at)
            // On -1 nothing is placed and 0x80097410 is left unchanged.
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;             // sll       $v0, $v1,  1
            }
            else
            {
                // Slot times 52 by shifts: 2v+v = 3v, <<2 = 12v, +v = 13v, <<2 = 52v. Slot 2 gives
                // T4 = 0x80086FEC + 104 = 0x80087054.
                c.V0 = c.V1 << 1;             // sll       $v0, $v1,  1
                c.V0 = c.V0 + c.V1;           // addu      $v0, $v0, $v1
                c.V0 = c.V0 << 2;             // sll       $v0, $v0,  2
                c.V0 = c.V0 + c.V1;           // addu      $v0, $v0, $v1
                c.V0 = c.V0 << 2;             // sll       $v0, $v0,  2
                c.V1 = 2148007936;            // lui       $v1, 0x8008
                c.V1 = c.V1 + 28652;          // addiu     $v1, $v1, 0x6fec
                c.T4 = c.V0 + c.V1;           // addu      $t4, $v0, $v1
                c.V0 = 3;                     // ori       $v0, $zero, 0x0003
                memory.WriteU8(c.T4 + 7,         (System.Byte)c.V0); // sb        $v0, 0x0007($t4)
                c.V0 = c.S1 & 255;               // andi      $v0, $s1, 0x00ff
                memory.WriteU8(c.T4 + 40,        (System.Byte)0); // sb        $zero, 0x0028($t4)
                memory.WriteU8(c.T4 + 28,        (System.Byte)0); // sb        $zero, 0x001c($t4)
                memory.WriteU8(c.T4 + 16,        (System.Byte)0); // sb        $zero, 0x0010($t4)
                memory.WriteU8(c.T4 + 4,         (System.Byte)0); // sb        $zero, 0x0004($t4)
                memory.WriteU8(c.T4 + 41,        (System.Byte)0); // sb        $zero, 0x0029($t4)
                memory.WriteU8(c.T4 + 29,        (System.Byte)0); // sb        $zero, 0x001d($t4)
                memory.WriteU8(c.T4 + 17,        (System.Byte)0); // sb        $zero, 0x0011($t4)
                memory.WriteU8(c.T4 + 5,         (System.Byte)0); // sb        $zero, 0x0005($t4)
                memory.WriteU8(c.T4 + 42,        (System.Byte)0); // sb        $zero, 0x002a($t4)
                memory.WriteU8(c.T4 + 30,        (System.Byte)0); // sb        $zero, 0x001e($t4)
                memory.WriteU8(c.T4 + 18,        (System.Byte)0); // sb        $zero, 0x0012($t4)
                // When the low byte of the flag is zero, the text is right-aligned so that it ends
                // at 212 (T5 = 212 - S0). Otherwise it starts at 7, and 4 more is added to the
                // width.
                if (c.V0 == 0)
                {
                    memory.WriteU8(c.T4 + 6,         (System.Byte)0); // sb        $zero, 0x0006($t4)
                    c.V0 = 95;                    // ori       $v0, $zero, 0x005f
                    memory.WriteU8(c.T4 + 17,        (System.Byte)c.V0); // sb        $v0, 0x0011($t4)
                    memory.WriteU8(c.T4 + 5,         (System.Byte)c.V0); // sb        $v0, 0x0005($t4)
                }
                else
                {
                    memory.WriteU8(c.T4 + 6,         (System.Byte)0); // sb        $zero, 0x0006($t4)
                    c.V0 = 175;                   // ori       $v0, $zero, 0x00af
                    memory.WriteU8(c.T4 + 18,        (System.Byte)c.V0); // sb        $v0, 0x0012($t4)
                    memory.WriteU8(c.T4 + 6,         (System.Byte)c.V0); // sb        $v0, 0x0006($t4)
                }
                c.V0 = c.S1 & 255;               // andi      $v0, $s1, 0x00ff
                // Worked example with width 20: a zero flag gives T5 = 192 and V1 = 212. A nonzero
                // flag gives T5 = 7, S0 = 24 and V1 = 31.
                if (c.V0 == 0)
                {
                    c.T5 = 7;                     // ori       $t5, $zero, 0x0007
                    c.V0 = 212;                   // ori       $v0, $zero, 0x00d4
                    c.T5 = c.V0 - c.S0;           // subu      $t5, $v0, $s0
                }
                else
                {
                    c.T5 = 7;                     // ori       $t5, $zero, 0x0007
                    c.S0 = c.S0 + 4;              // addiu     $s0, $s0, 0x4
                }
                // V1 is the right end (T5 + S0). The frame nodes below are placed from T5 and V1,
                // and T2 and T3 are derived from them for the fourth node.
                c.V1 = c.T5 + c.S0;           // addu      $v1, $t5, $s0
                c.V0 = c.V1 + 32;             // addiu     $v0, $v1, 0x0020
                c.T2 = c.T5 + 10;             // addiu     $t2, $t5, 0xa
                c.T3 = c.V1 + 24;             // addiu     $t3, $v1, 0x18
                memory.WriteU16(c.T4 + 44,       (System.UInt16)c.V0); // sh        $v0, 0x002c($t4)
                memory.WriteU16(c.T4 + 20,       (System.UInt16)c.V0); // sh        $v0, 0x0014($t4)
                c.V0 = 208;                   // ori       $v0, $zero, 0x00d0
                memory.WriteU16(c.T4 + 22,       (System.UInt16)c.V0); // sh        $v0, 0x0016($t4)
                memory.WriteU16(c.T4 + 10,       (System.UInt16)c.V0); // sh        $v0, 0x000a($t4)
                c.V0 = 223;                   // ori       $v0, $zero, 0x00df
                memory.WriteU16(c.T4 + 46,       (System.UInt16)c.V0); // sh        $v0, 0x002e($t4)
                memory.WriteU16(c.T4 + 34,       (System.UInt16)c.V0); // sh        $v0, 0x0022($t4)
                c.V0 = 494;                   // ori       $v0, $zero, 0x01ee
                memory.WriteU16(c.T4 + 38,       (System.UInt16)c.V0); // sh        $v0, 0x0026($t4)
                c.V0 = 17;                    // ori       $v0, $zero, 0x0011
                c.A1 = 31;                    // ori       $a1, $zero, 0x001f
                c.A0 = 407;                   // ori       $a0, $zero, 0x0197
                memory.WriteU16(c.T4 + 50,       (System.UInt16)c.V0); // sh        $v0, 0x0032($t4)
                c.V0 = c.T5 - 6;              // addiu     $v0, $t5, -0x6
                c.T1 = 203;                   // ori       $t1, $zero, 0x00cb
                c.T0 = 16;                    // ori       $t0, $zero, 0x0010
                c.A2 = 24;                    // ori       $a2, $zero, 0x0018
                c.A3 = 495;                   // ori       $a3, $zero, 0x01ef
                memory.WriteU16(c.T4 + 32,       (System.UInt16)c.T5); // sh        $t5, 0x0020($t4)
                memory.WriteU16(c.T4 + 8,        (System.UInt16)c.T5); // sh        $t5, 0x0008($t4)
                // Glyph placement starts 16 to the right of the frame's left value.
                c.T5 = c.T5 + 16;             // addiu     $t5, $t5, 0x10
                // The first word of each node links to the next. The first four nodes form the
                // banner frame, and the rest take one glyph each.
                c.T4 = memory.ReadU32(c.T4);     // lw        $t4, 0x0000($t4)
                c.V1 = c.V1 + 22;             // addiu     $v1, $v1, 0x16
                memory.WriteU16(c.T4 + 8,        (System.UInt16)c.V0); // sh        $v0, 0x0008($t4)
                c.V0 = 128;                   // ori       $v0, $zero, 0x0080
                memory.WriteU16(c.T4 + 26,       (System.UInt16)c.A1); // sh        $a1, 0x001a($t4)
                memory.WriteU16(c.T4 + 14,       (System.UInt16)c.A0); // sh        $a0, 0x000e($t4)
                memory.WriteU16(c.T4 + 10,       (System.UInt16)c.T1); // sh        $t1, 0x000a($t4)
                memory.WriteU8(c.T4 + 12,        (System.Byte)c.V0); // sb        $v0, 0x000c($t4)
                memory.WriteU8(c.T4 + 13,        (System.Byte)0); // sb        $zero, 0x000d($t4)
                memory.WriteU8(c.T4 + 24,        (System.Byte)c.T0); // sb        $t0, 0x0018($t4)
                memory.WriteU8(c.T4 + 25,        (System.Byte)c.A2); // sb        $a2, 0x0019($t4)
                memory.WriteU16(c.T4 + 38,       (System.UInt16)c.A3); // sh        $a3, 0x0026($t4)
                memory.WriteU16(c.T4 + 50,       (System.UInt16)0); // sh        $zero, 0x0032($t4)
                c.T4 = memory.ReadU32(c.T4);     // lw        $t4, 0x0000($t4)
                c.V0 = 168;                   // ori       $v0, $zero, 0x00a8
                memory.WriteU16(c.T4 + 26,       (System.UInt16)c.A1); // sh        $a1, 0x001a($t4)
                memory.WriteU16(c.T4 + 14,       (System.UInt16)c.A0); // sh        $a0, 0x000e($t4)
                memory.WriteU16(c.T4 + 8,        (System.UInt16)c.V1); // sh        $v1, 0x0008($t4)
                memory.WriteU16(c.T4 + 10,       (System.UInt16)c.T1); // sh        $t1, 0x000a($t4)
                memory.WriteU8(c.T4 + 12,        (System.Byte)c.V0); // sb        $v0, 0x000c($t4)
                memory.WriteU8(c.T4 + 13,        (System.Byte)0); // sb        $zero, 0x000d($t4)
                memory.WriteU8(c.T4 + 24,        (System.Byte)c.T0); // sb        $t0, 0x0018($t4)
                memory.WriteU8(c.T4 + 25,        (System.Byte)c.A2); // sb        $a2, 0x0019($t4)
                memory.WriteU16(c.T4 + 38,       (System.UInt16)c.A3); // sh        $a3, 0x0026($t4)
                memory.WriteU16(c.T4 + 50,       (System.UInt16)0); // sh        $zero, 0x0032($t4)
                c.T4 = memory.ReadU32(c.T4);     // lw        $t4, 0x0000($t4)
                c.V0 = 4;                     // ori       $v0, $zero, 0x0004
                memory.WriteU8(c.T4 + 7,         (System.Byte)c.V0); // sb        $v0, 0x0007($t4)
                c.V0 = 205;                   // ori       $v0, $zero, 0x00cd
                memory.WriteU16(c.T4 + 22,       (System.UInt16)c.V0); // sh        $v0, 0x0016($t4)
                memory.WriteU16(c.T4 + 10,       (System.UInt16)c.V0); // sh        $v0, 0x000a($t4)
                c.V0 = 225;                   // ori       $v0, $zero, 0x00e1
                memory.WriteU16(c.T4 + 46,       (System.UInt16)c.V0); // sh        $v0, 0x002e($t4)
                memory.WriteU16(c.T4 + 34,       (System.UInt16)c.V0); // sh        $v0, 0x0022($t4)
                c.V0 = 152;                   // ori       $v0, $zero, 0x0098
                memory.WriteU8(c.T4 + 36,        (System.Byte)c.V0); // sb        $v0, 0x0024($t4)
                memory.WriteU8(c.T4 + 12,        (System.Byte)c.V0); // sb        $v0, 0x000c($t4)
                c.V0 = 156;                   // ori       $v0, $zero, 0x009c
                memory.WriteU8(c.T4 + 48,        (System.Byte)c.V0); // sb        $v0, 0x0030($t4)
                memory.WriteU8(c.T4 + 24,        (System.Byte)c.V0); // sb        $v0, 0x0018($t4)
                c.V0 = 2;                     // ori       $v0, $zero, 0x0002
                memory.WriteU8(c.T4 + 25,        (System.Byte)c.V0); // sb        $v0, 0x0019($t4)
                memory.WriteU8(c.T4 + 13,        (System.Byte)c.V0); // sb        $v0, 0x000d($t4)
                c.V0 = 22;                    // ori       $v0, $zero, 0x0016
                memory.WriteU16(c.T4 + 26,       (System.UInt16)c.A1); // sh        $a1, 0x001a($t4)
                memory.WriteU16(c.T4 + 14,       (System.UInt16)c.A0); // sh        $a0, 0x000e($t4)
                memory.WriteU16(c.T4 + 32,       (System.UInt16)c.T2); // sh        $t2, 0x0020($t4)
                memory.WriteU16(c.T4 + 8,        (System.UInt16)c.T2); // sh        $t2, 0x0008($t4)
                memory.WriteU16(c.T4 + 44,       (System.UInt16)c.T3); // sh        $t3, 0x002c($t4)
                memory.WriteU16(c.T4 + 20,       (System.UInt16)c.T3); // sh        $t3, 0x0014($t4)
                memory.WriteU8(c.T4 + 49,        (System.Byte)c.V0); // sb        $v0, 0x0031($t4)
                memory.WriteU8(c.T4 + 37,        (System.Byte)c.V0); // sb        $v0, 0x0025($t4)
                memory.WriteU16(c.T4 + 38,       (System.UInt16)c.A3); // sh        $a3, 0x0026($t4)
                memory.WriteU16(c.T4 + 50,       (System.UInt16)0); // sh        $zero, 0x0032($t4)
                c.T4 = memory.ReadU32(c.T4);     // lw        $t4, 0x0000($t4)
                // A zero link here means no glyph nodes follow, so the loop is skipped.
                if (c.T4 == 0)
                {
                    c.A1 = c.SP + 16;             // addiu     $a1, $sp, 0x0010
                }
                else
                {
                    c.A1 = c.SP + 16;             // addiu     $a1, $sp, 0x0010
                    c.T1 = 30;                    // ori       $t1, $zero, 0x001e
                    c.T0 = 406;                   // ori       $t0, $zero, 0x0196
                    c.A0 = 8;                     // ori       $a0, $zero, 0x0008
                    c.A3 = 496;                   // ori       $a3, $zero, 0x01f0
                    c.A2 = 212;                   // ori       $a2, $zero, 0x00d4
                    // The walk ends on a zero link, not at the end of the buffer. A zero byte
                    // moves x by 4 without using a node, so gaps stay in the layout.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = memory.ReadU8(c.A1);      // lbu       $v1, 0x0000($a1)
                        if (c.V1 == 0)
                        {
                            c.A1 = c.A1 + 1;              // addiu     $a1, $a1, 0x1
                            c.T5 = c.T5 + 4;              // addiu     $t5, $t5, 0x4
                        }
                        else
                        {
                            c.A1 = c.A1 + 1;              // addiu     $a1, $a1, 0x1
                            memory.WriteU16(c.T4 + 8,        (System.UInt16)c.T5); // sh        $t5, 0x0008($t4)
                            // The low nibble times 8 goes to +12 and the high nibble times 8 to
                            // +13. Byte 0x23 gives 24 and 16. Each glyph node then moves x by 8.
                            c.V0 = c.V1 & 15;             // andi      $v0, $v1, 0x000f
                            c.V0 = c.V0 << 3;             // sll       $v0, $v0,  3
                            memory.WriteU8(c.T4 + 12,        (System.Byte)c.V0); // sb        $v0, 0x000c($t4)
                            c.V0 = c.V1 & 240;            // andi      $v0, $v1, 0x00f0
                            c.V0 = c.V0 >> 1;             // sra       $v0, $v0,  1
                            memory.WriteU16(c.T4 + 26,       (System.UInt16)c.T1); // sh        $t1, 0x001a($t4)
                            memory.WriteU16(c.T4 + 14,       (System.UInt16)c.T0); // sh        $t0, 0x000e($t4)
                            memory.WriteU8(c.T4 + 13,        (System.Byte)c.V0); // sb        $v0, 0x000d($t4)
                            memory.WriteU8(c.T4 + 25,        (System.Byte)c.A0); // sb        $a0, 0x0019($t4)
                            memory.WriteU8(c.T4 + 24,        (System.Byte)c.A0); // sb        $a0, 0x0018($t4)
                            memory.WriteU16(c.T4 + 38,       (System.UInt16)c.A3); // sh        $a3, 0x0026($t4)
                            memory.WriteU16(c.T4 + 50,       (System.UInt16)0); // sh        $zero, 0x0032($t4)
                            memory.WriteU16(c.T4 + 10,       (System.UInt16)c.A2); // sh        $a2, 0x000a($t4)
                            c.T4 = memory.ReadU32(c.T4);     // lw        $t4, 0x0000($t4)
                            c.T5 = c.T5 + 8;              // addiu     $t5, $t5, 0x8
                        }
                    } while (c.T4 != 0);
                }
                // Written only when a slot was obtained.
                c.V0 = 304;                   // ori       $v0, $zero, 0x0130
                c.At = 2148073472;            // lui       $at, 0x8009
                memory.WriteU32(c.At + 29712,    (System.UInt32)c.V0); // sw        $v0, 0x7410($at)
            }
            c.RA = memory.ReadU32(c.SP + 88); // lw        $ra, 0x0058($sp)
            c.S1 = memory.ReadU32(c.SP + 84); // lw        $s1, 0x0054($sp)
            c.S0 = memory.ReadU32(c.SP + 80); // lw        $s0, 0x0050($sp)
            c.SP += 96;
        }
    }
}
