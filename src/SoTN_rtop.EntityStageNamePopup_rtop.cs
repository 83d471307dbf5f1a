using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rtop
    {
        /// <summary>
        /// Per-frame update for the stage-name popup entity. Its address arrives in A0 and stays in
        /// S2 for the whole call. The halfword at +0x2C picks the phase. 0 builds 87 linked records
        /// and then runs the substep table in the same call. 1 runs the substep table on +0x2E. 2
        /// waits out the +0x80 countdown. 3 fades, dissolves and closes the banner. Most paths that
        /// keep the entity end at L15, which prints +0x2C and +0x2E with FntPrint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityStageNamePopup_rtop(CpuContext c, IMemory m)
        {
            // This method requires the PSMemory implementation. Any other IMemory throws
            // InvalidCastException here.
            PSMemory a = (PSMemory)m;

            // The 168-byte frame holds S0-S4 and RA at +0x90 through +0xA4.
            c.SP -= 168u;                        // 0x80049C94: addiu       $sp, $sp, -0xa8
            a.WriteU32(c.SP + 152u, c.S2);       // 0x80049C98: sw          $s2, 0x98($sp)
            // S2 keeps the entity address across every call below, since S registers are
            // callee-saved under the MIPS convention.
            c.S2 = c.A0;                         // 0x80049C9C: move        $s2, $a0
            a.WriteU32(c.SP + 164u, c.RA);       // 0x80049CA0: sw          $ra, 0xa4($sp)
            a.WriteU32(c.SP + 160u, c.S4);       // 0x80049CA4: sw          $s4, 0xa0($sp)
            a.WriteU32(c.SP + 156u, c.S3);       // 0x80049CA8: sw          $s3, 0x9c($sp)
            a.WriteU32(c.SP + 148u, c.S1);       // 0x80049CAC: sw          $s1, 0x94($sp)
            a.WriteU32(c.SP + 144u, c.S0);       // 0x80049CB0: sw          $s0, 0x90($sp)
            c.A0 = a.ReadU16(c.S2 + 44u);        // 0x80049CB4: lhu         $a0, 0x2c($s2)
            c.A2 = 1u;                           // 0x80049CB8: addiu       $a2, $zero, 0x1
            if (c.A0 == c.A2)
            {
                c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0); // 0x80049CC0: slti        $v0, $a0, 0x2
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0); // 0x80049CD0: slti        $v0, $a0, 0x2
                if (c.V0 == 0)
                {
                    c.A1 = 2u;                   // 0x80049CC8: addiu       $a1, $zero, 0x2
                }
                else
                {
                    c.A1 = 2u;                   // 0x80049CD8: addiu       $a1, $zero, 0x2
                    if (c.A0 != 0) goto L15;
                    goto L0;
                }
                if (c.A0 == c.A1)
                {
                    c.V0 = 3u;
                    goto L7;
                }
                c.V0 = 3u;                       // 0x80049CE4: addiu       $v0, $zero, 0x3
                if (c.A0 != c.V0) goto L15;      // 0x80049CE8: bne         $a0, $v0, L15
                goto L8;
            L0: ;
                // Either guest flag being nonzero destroys the entity before InitializeEntity_rtop
                // runs.
                c.V0 = 2148073472u;              // 0x80049CEC: lui         $v0, 0x7FFE
                c.V0 = a.ReadU32(c.V0 + 30996u); // 0x80049CF0: lw          $v0, 0x76F4($v0)
                if (c.V0 != 0) goto L14;
                // L6 writes 1 to this same byte. Once a popup has reached L6, a new one still in
                // step 0 destroys itself here until that byte is cleared again.
                c.V0 = 2147745792u;              // 0x80049CFC: lui         $v0, 0x7FE4
                c.V0 = a.ReadU8(c.V0 - 16914u);  // 0x80049D00: lbu         $v0, -0x42D2($v0)
                if (c.V0 != 0) goto L14;
                c.A0 = 2149056512u;              // 0x80049D2C: lui         $a0, 0x8005
                c.A0 += 1400u;                   // 0x80049D30: addiu       $a0, $a0, 0x578
                // RA is set to the guest return address before each call, as the guest call would,
                // for code that saves or reads RA.
                c.RA = 2149236016u;              // 0x80049D34: jal         InitializeEntity
                InitializeEntity_rtop(c, m);
                // Calls the function whose address is stored in that guest word, with arguments 4
                // and 87. The setup below walks exactly 87 linked records: 4 for the frame pairs,
                // 2 at +0x88, 1 at +0x84 and 40 + 40 rows from +0x8C. So the list it yields must
                // hold at least that many.
                c.A0 = 4u;                       // 0x80049D3C: addiu       $a0, $zero, 0x4
                c.V0 = 2147745792u;              // 0x80049D40: lui         $v0, 0x7FE4
                c.V0 = a.ReadU32(c.V0 - 14408u); // 0x80049D44: lw          $v0, -0x3848($v0)
                c.A1 = 87u;                      // 0x80049D48: addiu       $a1, $zero, 0x57
                c.RA = 2149236040u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Only the low 16 bits of the result count, sign-extended. A returned 0xFFFF
                // therefore reads as -1 and sends the entity straight to L14.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);  // 0x80049D54: sra         $a0, $v0, 16
                c.V0 = uint.MaxValue;            // 0x80049D64: addiu       $v0, $zero, -0x1
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L14;
                }
                // Shift-and-add form of index * 52: ((i*2 + i)*4 + i)*4 = 52i, so index 2 lands
                // 104 bytes past the base. 52 bytes covers offsets 0x00 through 0x33, the highest
                // offset written to each record below.
                c.V0 = c.A0 << 1;                // 0x80049D6C: sll         $v0, $a0, 1
                c.V0 = c.V0 + c.A0;              // 0x80049D70: addu        $v0, $v0, $a0
                c.V0 = c.V0 << 2;                // 0x80049D74: sll         $v0, $v0, 2
                c.V0 = c.V0 + c.A0;              // 0x80049D78: addu        $v0, $v0, $a0
                c.V0 = c.V0 << 2;                // 0x80049D7C: sll         $v0, $v0, 2
                c.V1 = 2148007936u;              // 0x80049D80: lui         $v1, 0x7FD0
                c.V1 = c.V1 + 28652u;            // 0x80049D84: addiu       $v1, $v1, 0x6FEC
                c.S0 = c.V0 + c.V1;              // 0x80049D88: addu        $s0, $v0, $v1
                // Bit 0x800000 of +0x34 is set on both paths, even when the list is empty.
                c.V0 = a.ReadU32(c.S2 + 52u);    // 0x80049D80: lw          $v0, 0x34($s2)
                c.V1 = 8388608u;                 // 0x80049D84: lui         $v1, 0x80
                a.WriteU32(c.S2 + 100u, c.A0);   // 0x80049D8C: sw          $a0, 0x64($s2)
                a.WriteU32(c.S2 + 124u, c.S0);   // 0x80049D90: sw          $s0, 0x7c($s2)
                c.V0 = c.V0 | c.V1;              // 0x80049D94: or          $v0, $v0, $v1
                if (c.S0 == 0u)
                {
                    a.WriteU32(c.S2 + 52u, c.V0);
                }
                else
                {
                    a.WriteU32(c.S2 + 52u, c.V0);    // 0x80049DA0: sw          $v0, 0x34($s2)
                    // Every record in the chain gets +0x32 = 8 before the setup below overwrites
                    // individual records. The walk ends at the first zero link.
                    c.V0 = 8u;                       // 0x80049DA4: addiu       $v0, $zero, 0x8
                    do
                    {
                        Interrupts.Poll(c, m);
                        a.WriteU16(c.S0 + 50u, (ushort)c.V0); // 0x80049DB8: sh          $v0, 0x32($s0)
                        c.S0 = a.ReadU32(c.S0);          // 0x80049DBC: lw          $s0, 0x0($s0)
                    } while (c.S0 != 0);
                }
                // Restarts from the head stored at +0x7C.
                c.S0 = a.ReadU32(c.S2 + 124u);   // 0x80049DD0: lw          $s0, 0x7c($s2)
                c.S1 = 0u;                       // 0x80049DD4: move        $s1, $zero
                c.S3 = 17u;                      // 0x80049DD8: addiu       $s3, $zero, 0x11
                c.T7 = 415u;                     // 0x80049DDC: addiu       $t7, $zero, 0x19F
                c.T2 = 4u;                       // 0x80049DE0: addiu       $t2, $zero, 0x4
                c.T1 = 120u;                     // 0x80049DE4: addiu       $t1, $zero, 0x78
                c.T0 = 40u;                      // 0x80049DE8: addiu       $t0, $zero, 0x28
                c.A3 = 12u;                      // 0x80049DEC: addiu       $a3, $zero, 0xc
                c.A2 = 157u;                     // 0x80049DF0: addiu       $a2, $zero, 0x9d
                c.A1 = 128u;                     // 0x80049DF4: addiu       $a1, $zero, 0x80
                c.A0 = 197u;                     // 0x80049DF8: addiu       $a0, $zero, 0xc5
                c.V1 = 8u;                       // 0x80049DFC: addiu       $v1, $zero, 0x8
                c.V0 = 192u;                     // 0x80049E00: addiu       $v0, $zero, 0xc0
                // Two passes, two records each, give records 0-3. Each pair is a left half (x
                // 12-128) and a right half (x 128-244), both from y 157 to 197. The pairs differ
                // only in +0x26: 192 on the first pass and 191 on the second.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 - c.S1;                  // 0x80049E08: subu        $v0, $v0, $s1
                    c.S1 = c.S1 + 1u;                    // 0x80049E0C: addiu       $s1, $s1, 0x1
                    c.T4 = 124u;                         // 0x80049E10: addiu       $t4, $zero, 0x7c
                    c.T6 = 64u;                          // 0x80049E14: addiu       $t6, $zero, 0x40
                    c.T3 = 104u;                         // 0x80049E18: addiu       $t3, $zero, 0x68
                    a.WriteU16(c.S0 + 26u, (ushort)c.S3);  // 0x80049E1C: sh          $s3, 0x1a($s0)
                    a.WriteU16(c.S0 + 14u, (ushort)c.T7);  // 0x80049E20: sh          $t7, 0xe($s0)
                    a.WriteU8(c.S0 + 36u, (byte)c.T2);     // 0x80049E30: sb          $t2, 0x24($s0)
                    a.WriteU8(c.S0 + 12u, (byte)c.T2);     // 0x80049E34: sb          $t2, 0xc($s0)
                    a.WriteU8(c.S0 + 48u, (byte)c.T1);     // 0x80049E38: sb          $t1, 0x30($s0)
                    a.WriteU8(c.S0 + 24u, (byte)c.T1);     // 0x80049E3C: sb          $t1, 0x18($s0)
                    a.WriteU8(c.S0 + 25u, (byte)0);        // 0x80049E40: sb          $zero, 0x19($s0)
                    a.WriteU8(c.S0 + 13u, (byte)0);        // 0x80049E44: sb          $zero, 0xd($s0)
                    a.WriteU8(c.S0 + 49u, (byte)c.T0);     // 0x80049E48: sb          $t0, 0x31($s0)
                    a.WriteU8(c.S0 + 37u, (byte)c.T0);     // 0x80049E4C: sb          $t0, 0x25($s0)
                    a.WriteU16(c.S0 + 8u, (ushort)c.A3);   // 0x80049E50: sh          $a3, 0x8($s0)
                    a.WriteU16(c.S0 + 32u, (ushort)c.A3);  // 0x80049E54: sh          $a3, 0x20($s0)
                    a.WriteU16(c.S0 + 10u, (ushort)c.A2);  // 0x80049E58: sh          $a2, 0xa($s0)
                    a.WriteU16(c.S0 + 22u, (ushort)c.A2);  // 0x80049E5C: sh          $a2, 0x16($s0)
                    a.WriteU16(c.S0 + 20u, (ushort)c.A1);  // 0x80049E68: sh          $a1, 0x14($s0)
                    a.WriteU16(c.S0 + 44u, (ushort)c.A1);  // 0x80049E6C: sh          $a1, 0x2c($s0)
                    a.WriteU16(c.S0 + 34u, (ushort)c.A0);  // 0x80049E80: sh          $a0, 0x22($s0)
                    a.WriteU16(c.S0 + 46u, (ushort)c.A0);  // 0x80049E84: sh          $a0, 0x2e($s0)
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);  // 0x80049E70: sh          $v0, 0x26($s0)
                    a.WriteU16(c.S0 + 50u, (ushort)c.V1);  // 0x80049E88: sh          $v1, 0x32($s0)
                    c.S0 = a.ReadU32(c.S0);              // 0x80049E8C: lw          $s0, 0x0($s0)
                    c.T5 = 244u;                         // 0x80049E58: addiu       $t5, $zero, 0xf4
                    a.WriteU16(c.S0 + 26u, (ushort)c.S3);  // 0x80049E5C: sh          $s3, 0x1a($s0)
                    a.WriteU16(c.S0 + 14u, (ushort)c.T7);  // 0x80049E60: sh          $t7, 0xe($s0)
                    a.WriteU8(c.S0 + 36u, (byte)c.V1);     // 0x80049E68: sb          $v1, 0x24($s0)
                    a.WriteU8(c.S0 + 12u, (byte)c.V1);     // 0x80049E6C: sb          $v1, 0xc($s0)
                    a.WriteU8(c.S0 + 48u, (byte)c.T4);     // 0x80049E70: sb          $t4, 0x30($s0)
                    a.WriteU8(c.S0 + 24u, (byte)c.T4);     // 0x80049E74: sb          $t4, 0x18($s0)
                    a.WriteU8(c.S0 + 25u, (byte)c.T6);     // 0x80049E80: sb          $t6, 0x19($s0)
                    a.WriteU8(c.S0 + 13u, (byte)c.T6);     // 0x80049E84: sb          $t6, 0xd($s0)
                    a.WriteU8(c.S0 + 49u, (byte)c.T3);     // 0x80049E8C: sb          $t3, 0x31($s0)
                    a.WriteU8(c.S0 + 37u, (byte)c.T3);     // 0x80049E90: sb          $t3, 0x25($s0)
                    a.WriteU16(c.S0 + 8u, (ushort)c.A1);   // 0x80049E98: sh          $a1, 0x8($s0)
                    a.WriteU16(c.S0 + 32u, (ushort)c.A1);  // 0x80049E9C: sh          $a1, 0x20($s0)
                    a.WriteU16(c.S0 + 10u, (ushort)c.A2);  // 0x80049EA4: sh          $a2, 0xa($s0)
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);  // 0x80049EA8: sh          $v0, 0x26($s0)
                    // V0 is reused as the loop flag only after its value has been written to +0x26
                    // of the second record.
                    c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0); // 0x80049EA0: slti        $v0, $s1, 0x2
                    a.WriteU16(c.S0 + 22u, (ushort)c.A2);  // 0x80049EB0: sh          $a2, 0x16($s0)
                    a.WriteU16(c.S0 + 20u, (ushort)c.T5);  // 0x80049EAC: sh          $t5, 0x14($s0)
                    a.WriteU16(c.S0 + 44u, (ushort)c.T5);  // 0x80049EB4: sh          $t5, 0x2c($s0)
                    a.WriteU16(c.S0 + 34u, (ushort)c.A0);  // 0x80049EB8: sh          $a0, 0x22($s0)
                    a.WriteU16(c.S0 + 46u, (ushort)c.A0);  // 0x80049EBC: sh          $a0, 0x2e($s0)
                    a.WriteU16(c.S0 + 50u, (ushort)c.V1);  // 0x80049EC0: sh          $v1, 0x32($s0)
                    c.S0 = a.ReadU32(c.S0);              // 0x80049EB8: lw          $s0, 0x0($s0)
                    if (c.V0 == 0) break;
                    c.V0 = 192u;                         // 0x80049EA8: addiu       $v0, $zero, 0xc0
                }
                c.V0 = 192u;                         // 0x80049EC8: addiu       $v0, $zero, 0xc0
                c.S1 = 0u;                           // 0x80049ECC: move        $s1, $zero
                c.T8 = 17u;                          // 0x80049ED0: addiu       $t8, $zero, 0x11
                c.S4 = 415u;                         // 0x80049ED4: addiu       $s4, $zero, 0x19f
                c.T2 = 17u;                          // 0x80049ED8: addiu       $t2, $zero, 0x11
                c.A2 = 413u;                         // 0x80049EDC: addiu       $a2, $zero, 0x19d
                c.V0 = 4u;                           // 0x80049EE0: addiu       $v0, $zero, 0x4
                // +0x88 keeps record 4, the first of the two records that L3, L4 and L6 recolor.
                a.WriteU32(c.S2 + 136u, c.S0);       // 0x80049EE4: sw          $s0, 0x88($s2)
                a.WriteU8(c.S0 + 36u, (byte)c.V0);     // 0x80049ED8: sb          $v0, 0x24($s0)
                a.WriteU8(c.S0 + 12u, (byte)c.V0);     // 0x80049EDC: sb          $v0, 0xc($s0)
                c.V0 = 120u;                         // 0x80049EEC: addiu       $v0, $zero, 0x78
                c.T1 = 40u;                          // 0x80049EF0: addiu       $t1, $zero, 0x28
                c.A1 = 12u;                          // 0x80049EF4: addiu       $a1, $zero, 0xc
                c.A0 = 157u;                         // 0x80049EF8: addiu       $a0, $zero, 0x9d
                a.WriteU8(c.S0 + 48u, (byte)c.V0);     // 0x80049EE8: sb          $v0, 0x30($s0)
                a.WriteU8(c.S0 + 24u, (byte)c.V0);     // 0x80049EEC: sb          $v0, 0x18($s0)
                c.V0 = 128u;                         // 0x80049F0C: addiu       $v0, $zero, 0x80
                c.V1 = 197u;                         // 0x80049F10: addiu       $v1, $zero, 0xc5
                c.T0 = 191u;                         // 0x80049F14: addiu       $t0, $zero, 0xbf
                c.A3 = 8u;                           // 0x80049F18: addiu       $a3, $zero, 0x8
                a.WriteU16(c.S0 + 26u, (ushort)c.T2);  // 0x80049F01: sh          $t2, 0x1a($s0)
                // +0x0E gets 413 here, where records 0-3 got 415. Otherwise records 4 and 5 repeat
                // the left and right halves, with +0x26 = 191 on both.
                a.WriteU16(c.S0 + 14u, (ushort)c.A2);  // 0x80049F05: sh          $a2, 0xe($s0)
                a.WriteU8(c.S0 + 25u, (byte)0);        // 0x80049F0B: sb          $zero, 0x19($s0)
                a.WriteU8(c.S0 + 13u, (byte)0);        // 0x80049F0F: sb          $zero, 0xd($s0)
                a.WriteU8(c.S0 + 49u, (byte)c.T1);     // 0x80049F1F: sb          $t1, 0x31($s0)
                a.WriteU8(c.S0 + 37u, (byte)c.T1);     // 0x80049F23: sb          $t1, 0x25($s0)
                a.WriteU16(c.S0 + 8u, (ushort)c.A1);   // 0x80049F0C: sh          $a1, 0x8($s0)
                a.WriteU16(c.S0 + 32u, (ushort)c.A1);  // 0x80049F10: sh          $a1, 0x20($s0)
                a.WriteU16(c.S0 + 10u, (ushort)c.A0);  // 0x80049F14: sh          $a0, 0xa($s0)
                a.WriteU16(c.S0 + 22u, (ushort)c.A0);  // 0x80049F28: sh          $a0, 0x16($s0)
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);  // 0x80049F2C: sh          $v0, 0x14($s0)
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);  // 0x80049F30: sh          $v0, 0x2c($s0)
                a.WriteU16(c.S0 + 34u, (ushort)c.V1);  // 0x80049F34: sh          $v1, 0x22($s0)
                a.WriteU16(c.S0 + 46u, (ushort)c.V1);  // 0x80049F38: sh          $v1, 0x2e($s0)
                a.WriteU16(c.S0 + 38u, (ushort)c.T0);  // 0x80049F18: sh          $t0, 0x26($s0)
                a.WriteU16(c.S0 + 50u, (ushort)c.A3);  // 0x80049F1C: sh          $a3, 0x32($s0)
                c.S0 = a.ReadU32(c.S0);              // 0x80049F3C: lw          $s0, 0x0($s0)
                // T7 = 12 serves both as the left edge and as the +0x32 value of every row record
                // in the next loop.
                c.T7 = 12u;                          // 0x80049F40: addiu       $t7, $zero, 0xc
                a.WriteU16(c.S0 + 14u, (ushort)c.A2);  // 0x80049F48: sh          $a2, 0xe($s0)
                c.A2 = 8u;                           // 0x80049F4C: addiu       $a2, $zero, 0x8
                a.WriteU16(c.S0 + 26u, (ushort)c.T2);  // 0x80049F28: sh          $t2, 0x1a($s0)
                a.WriteU8(c.S0 + 36u, (byte)c.A2);     // 0x80049F2C: sb          $a2, 0x24($s0)
                a.WriteU8(c.S0 + 12u, (byte)c.A2);     // 0x80049F30: sb          $a2, 0xc($s0)
                // T4, T6, T3 and T5 still hold 124, 64, 104 and 244 from the frame loop above.
                a.WriteU8(c.S0 + 48u, (byte)c.T4);     // 0x80049EF0: sb          $t4, 0x30($s0)
                a.WriteU8(c.S0 + 24u, (byte)c.T4);     // 0x80049EF4: sb          $t4, 0x18($s0)
                a.WriteU8(c.S0 + 25u, (byte)c.T6);     // 0x80049F04: sb          $t6, 0x19($s0)
                a.WriteU8(c.S0 + 13u, (byte)c.T6);     // 0x80049F08: sb          $t6, 0xd($s0)
                a.WriteU8(c.S0 + 49u, (byte)c.T3);     // 0x80049F0C: sb          $t3, 0x31($s0)
                a.WriteU8(c.S0 + 37u, (byte)c.T3);     // 0x80049F10: sb          $t3, 0x25($s0)
                a.WriteU16(c.S0 + 8u, (ushort)c.V0);   // 0x80049F60: sh          $v0, 0x8($s0)
                a.WriteU16(c.S0 + 32u, (ushort)c.V0);  // 0x80049F64: sh          $v0, 0x20($s0)
                a.WriteU16(c.S0 + 10u, (ushort)c.A0);  // 0x80049F5C: sh          $a0, 0xa($s0)
                a.WriteU16(c.S0 + 22u, (ushort)c.A0);  // 0x80049F68: sh          $a0, 0x16($s0)
                a.WriteU16(c.S0 + 20u, (ushort)c.T5);  // 0x80049F74: sh          $t5, 0x14($s0)
                a.WriteU16(c.S0 + 44u, (ushort)c.T5);  // 0x80049F78: sh          $t5, 0x2c($s0)
                a.WriteU16(c.S0 + 34u, (ushort)c.V1);  // 0x80049F7C: sh          $v1, 0x22($s0)
                a.WriteU16(c.S0 + 46u, (ushort)c.V1);  // 0x80049F80: sh          $v1, 0x2e($s0)
                a.WriteU16(c.S0 + 38u, (ushort)c.T0);  // 0x80049F84: sh          $t0, 0x26($s0)
                a.WriteU16(c.S0 + 50u, (ushort)c.A3);  // 0x80049F88: sh          $a3, 0x32($s0)
                c.S0 = a.ReadU32(c.S0);              // 0x80049F6C: lw          $s0, 0x0($s0)
                c.S3 = 128u;                         // 0x80049F8C: addiu       $s3, $zero, 0x80
                // +0x84 keeps record 6, the single box that L1, L2 and L13 reshape.
                a.WriteU32(c.S2 + 132u, c.S0);       // 0x80049F98: sw          $s0, 0x84($s2)
                // Each byte is written and then read back, so +0x24 and +0x30 below take the same
                // 0 and 64 as +0x0C and +0x18.
                a.WriteU8(c.S0 + 12u, (byte)0);        // 0x80049F90: sb          $zero, 0xc($s0)
                c.V1 = a.ReadU8(c.S0 + 12u);           // 0x80049F94: lbu         $v1, 0xc($s0)
                c.A3 = 4u;                           // 0x80049F98: addiu       $a3, $zero, 0x4
                a.WriteU8(c.S0 + 24u, (byte)c.T6);     // 0x80049F9C: sb          $t6, 0x18($s0)
                c.A0 = a.ReadU8(c.S0 + 24u);           // 0x80049FA0: lbu         $a0, 0x18($s0)
                c.V0 = 3u;                           // 0x80049FAC: addiu       $v0, $zero, 0x3
                a.WriteU8(c.S0 + 7u, (byte)c.V0);      // 0x80049FA4: sb          $v0, 0x7($s0)
                c.V0 = 26u;                          // 0x80049FB0: addiu       $v0, $zero, 0x1a
                a.WriteU16(c.S0 + 26u, (ushort)c.V0);  // 0x80049FB4: sh          $v0, 0x1a($s0)
                c.V0 = 351u;                         // 0x80049FB8: addiu       $v0, $zero, 0x15f
                a.WriteU16(c.S0 + 14u, (ushort)c.V0);  // 0x80049FBC: sh          $v0, 0xe($s0)
                c.V0 = 192u;                         // 0x80049FC0: addiu       $v0, $zero, 0xc0
                a.WriteU8(c.S0 + 13u, (byte)c.V0);     // 0x80049FC4: sb          $v0, 0xd($s0)
                a.WriteU8(c.S0 + 25u, (byte)c.V0);     // 0x80049FC8: sb          $v0, 0x19($s0)
                c.V0 = 255u;                         // 0x80049FD8: addiu       $v0, $zero, -0x1
                a.WriteU8(c.S0 + 37u, (byte)c.V0);     // 0x80049FDC: sb          $v0, 0x25($s0)
                a.WriteU8(c.S0 + 49u, (byte)c.V0);     // 0x80049FE0: sb          $v0, 0x31($s0)
                c.V0 = 155u;                         // 0x80049FE4: addiu       $v0, $zero, 0x9b
                a.WriteU16(c.S0 + 10u, (ushort)c.V0);  // 0x80049FE8: sh          $v0, 0xa($s0)
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);  // 0x80049FEC: sh          $v0, 0x16($s0)
                c.V0 = 199u;                         // 0x80049FF0: addiu       $v0, $zero, 0xc7
                a.WriteU16(c.S0 + 34u, (ushort)c.V0);  // 0x80049FF4: sh          $v0, 0x22($s0)
                a.WriteU16(c.S0 + 46u, (ushort)c.V0);  // 0x80049FF8: sh          $v0, 0x2e($s0)
                c.V0 = 16u;                          // 0x80049FFC: addiu       $v0, $zero, 0x10
                a.WriteU16(c.S0 + 8u, (ushort)c.A1);   // 0x8004A000: sh          $a1, 0x8($s0)
                a.WriteU16(c.S0 + 32u, (ushort)c.A1);  // 0x8004A004: sh          $a1, 0x20($s0)
                a.WriteU16(c.S0 + 20u, (ushort)c.T5);  // 0x8004A008: sh          $t5, 0x14($s0)
                a.WriteU16(c.S0 + 44u, (ushort)c.T5);  // 0x8004A00C: sh          $t5, 0x2c($s0)
                a.WriteU8(c.S0 + 4u, (byte)c.V0);      // 0x8004A010: sb          $v0, 0x4($s0)
                a.WriteU8(c.S0 + 5u, (byte)c.T1);      // 0x8004A014: sb          $t1, 0x5($s0)
                a.WriteU8(c.S0 + 36u, (byte)c.V1);     // 0x8004A018: sb          $v1, 0x24($s0)
                a.WriteU8(c.S0 + 48u, (byte)c.A0);     // 0x8004A01C: sb          $a0, 0x30($s0)
                a.WriteU8(c.S0 + 6u, (byte)0);         // 0x8004A020: sb          $zero, 0x6($s0)
                // The whole word at +4 is copied to +0x10, so bytes +0x10 to +0x13 equal 16, 40, 0
                // and the 3 stored at +7.
                c.V1 = a.ReadU32(c.S0 + 4u);         // 0x8004A024: lw          $v1, 0x4($s0)
                c.V0 = 56u;                          // 0x8004A028: addiu       $v0, $zero, 0x38
                a.WriteU8(c.S0 + 28u, (byte)c.A2);     // 0x8004A02C: sb          $a2, 0x1c($s0)
                a.WriteU8(c.S0 + 29u, (byte)0);        // 0x8004A050: sb          $zero, 0x1d($s0)
                a.WriteU8(c.S0 + 30u, (byte)c.V0);     // 0x8004A054: sb          $v0, 0x1e($s0)
                // Word copy of the second color, 8, 0, 56 plus the byte at +0x1F, into +0x28.
                c.A0 = a.ReadU32(c.S0 + 28u);        // 0x8004A034: lw          $a0, 0x1c($s0)
                c.V0 = 176u;                         // 0x8004A038: addiu       $v0, $zero, 0xb0
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);  // 0x8004A044: sh          $v0, 0x26($s0)
                c.V0 = 29u;                          // 0x8004A048: addiu       $v0, $zero, 0x1d
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);  // 0x8004A05C: sh          $v0, 0x32($s0)
                a.WriteU32(c.S0 + 16u, c.V1);        // 0x8004A060: sw          $v1, 0x10($s0)
                a.WriteU32(c.S0 + 40u, c.A0);        // 0x8004A068: sw          $a0, 0x28($s0)
                c.S0 = a.ReadU32(c.S0);              // 0x8004A06C: lw          $s0, 0x0($s0)
                c.A2 = 120u;                         // 0x8004A070: addiu       $a2, $zero, 0x78
                // +0x8C is the eighth record (index 7), so walking it to a zero link visits the 80
                // row records.
                a.WriteU32(c.S2 + 140u, c.S0);       // 0x8004A078: sw          $s0, 0x8c($s2)
                c.V1 = c.S1 + 157u;                  // 0x8004A088: addiu       $v1, $s1, 0x9d
                // Row records for the left half, one per pass. Row n spans y n+157 to n+158 and
                // the byte pairs n to n+1 at +0x0D/+0x19 and +0x25/+0x31. For n = 0..39 this
                // covers y 157-197 and 0-40, the same band as the left frame half.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 158u;                  // 0x8004A0B8: addiu       $a0, $s1, 0x9e
                    c.A1 = c.S1;                         // 0x8004A0BC: move        $a1, $s1
                    c.V0 = c.S1 + 1u;                    // 0x8004A074: addiu       $v0, $s1, 0x1
                    c.S1 = c.V0;                         // 0x8004A07C: move        $s1, $v0
                    c.V0 = c.S1;                         // 0x8004A080: move        $v0, $s1
                    a.WriteU8(c.S0 + 49u, (byte)c.V0);     // 0x8004A084: sb          $v0, 0x31($s0)
                    a.WriteU8(c.S0 + 37u, (byte)c.V0);     // 0x8004A08C: sb          $v0, 0x25($s0)
                    c.V0 = 168u;                         // 0x8004A090: addiu       $v0, $zero, 0xa8
                    a.WriteU16(c.S0 + 10u, (ushort)c.V1);  // 0x8004A094: sh          $v1, 0xa($s0)
                    a.WriteU16(c.S0 + 22u, (ushort)c.V1);  // 0x8004A098: sh          $v1, 0x16($s0)
                    a.WriteU8(c.S0 + 4u, (byte)c.A2);      // 0x8004A09C: sb          $a2, 0x4($s0)
                    a.WriteU8(c.S0 + 5u, (byte)c.A2);      // 0x8004A0A0: sb          $a2, 0x5($s0)
                    a.WriteU8(c.S0 + 6u, (byte)c.V0);      // 0x8004A0A4: sb          $v0, 0x6($s0)
                    c.V1 = a.ReadU32(c.S0 + 4u);         // 0x8004A0A8: lw          $v1, 0x4($s0)
                    a.WriteU16(c.S0 + 34u, (ushort)c.A0);  // 0x8004A0AC: sh          $a0, 0x22($s0)
                    a.WriteU16(c.S0 + 46u, (ushort)c.A0);  // 0x8004A0B0: sh          $a0, 0x2e($s0)
                    // A0 still holds the bottom edge until it has been stored at +0x22 and +0x2E.
                    // Only after that is it reused for the color word, so these lines cannot be
                    // reordered.
                    c.A0 = a.ReadU32(c.S0 + 4u);         // 0x8004A0B4: lw          $a0, 0x4($s0)
                    a.WriteU8(c.S0 + 25u, (byte)c.A1);     // 0x8004A0C0: sb          $a1, 0x19($s0)
                    a.WriteU8(c.S0 + 13u, (byte)c.A1);     // 0x8004A0C4: sb          $a1, 0xd($s0)
                    // A1 carries the old row number into +0x19 and +0x0D first. Only then is it
                    // reused for the third copy of the color word.
                    c.A1 = a.ReadU32(c.S0 + 4u);         // 0x8004A0C8: lw          $a1, 0x4($s0)
                    c.V0 = 192u;                         // 0x8004A0CC: addiu       $v0, $zero, 0xc0
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);  // 0x8004A0D0: sh          $v0, 0x26($s0)
                    c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0); // 0x8004A0E4: slti        $v0, $s1, 0x28
                    a.WriteU16(c.S0 + 26u, (ushort)c.T8);  // 0x8004A0D8: sh          $t8, 0x1a($s0)
                    a.WriteU16(c.S0 + 14u, (ushort)c.S4);  // 0x8004A0DC: sh          $s4, 0xe($s0)
                    a.WriteU16(c.S0 + 8u, (ushort)c.T7);   // 0x8004A0E8: sh          $t7, 0x8($s0)
                    a.WriteU16(c.S0 + 32u, (ushort)c.T7);  // 0x8004A0EC: sh          $t7, 0x20($s0)
                    a.WriteU16(c.S0 + 20u, (ushort)c.S3);  // 0x8004A0F0: sh          $s3, 0x14($s0)
                    a.WriteU16(c.S0 + 44u, (ushort)c.S3);  // 0x8004A0F4: sh          $s3, 0x2c($s0)
                    a.WriteU8(c.S0 + 12u, (byte)c.A3);     // 0x8004A0F8: sb          $a3, 0xc($s0)
                    a.WriteU8(c.S0 + 36u, (byte)c.A3);     // 0x8004A0FC: sb          $a3, 0x24($s0)
                    a.WriteU8(c.S0 + 48u, (byte)c.A2);     // 0x8004A068: sb          $a2, 0x30($s0)
                    a.WriteU8(c.S0 + 24u, (byte)c.A2);     // 0x8004A06C: sb          $a2, 0x18($s0)
                    a.WriteU16(c.S0 + 50u, (ushort)c.T7);  // 0x8004A070: sh          $t7, 0x32($s0)
                    a.WriteU32(c.S0 + 16u, c.V1);        // 0x8004A074: sw          $v1, 0x10($s0)
                    a.WriteU32(c.S0 + 28u, c.A0);        // 0x8004A078: sw          $a0, 0x1c($s0)
                    a.WriteU32(c.S0 + 40u, c.A1);        // 0x8004A07C: sw          $a1, 0x28($s0)
                    c.S0 = a.ReadU32(c.S0);              // 0x8004A080: lw          $s0, 0x0($s0)
                    if (c.V0 == 0) break;
                    c.V1 = c.S1 + 157u;                  // 0x8004A0E8: addiu       $v1, $s1, 0x9d
                }
                c.V1 = c.S1 + 157u;                  // 0x8004A118: addiu       $v1, $s1, 0x9d
                c.S1 = 0u;                           // 0x8004A12C: move        $s1, $zero
                c.T4 = 17u;                          // 0x8004A130: addiu       $t4, $zero, 0x11
                c.T3 = 128u;                         // 0x8004A134: addiu       $t3, $zero, 0x80
                c.T2 = 244u;                         // 0x8004A138: addiu       $t2, $zero, 0xf4
                c.T1 = 8u;                           // 0x8004A13C: addiu       $t1, $zero, 0x8
                c.T0 = 124u;                         // 0x8004A140: addiu       $t0, $zero, 0x7c
                c.A3 = 120u;                         // 0x8004A144: addiu       $a3, $zero, 0x78
                c.V1 = c.S1 + 157u;                  // 0x8004A148: addiu       $v1, $s1, 0x9d
                // Row records for the right half: x 128-244, byte pairs 8/124 and n+64 to n+65.
                // Forty passes cover 64-104, the span of the right frame half.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 158u;                  // 0x8004A188: addiu       $a0, $s1, 0x9e
                    // A0, A1 and A2 take S1 before it is incremented, giving y n+158, bytes n+64
                    // and n+65. V1 at the bottom of the loop uses the incremented S1 for the next
                    // row's top edge.
                    c.A1 = c.S1 + 64u;                   // 0x8004A08C: addiu       $a1, $s1, 0x40
                    c.V0 = 415u;                         // 0x8004A090: addiu       $v0, $zero, 0x19f
                    a.WriteU16(c.S0 + 14u, (ushort)c.V0);  // 0x8004A094: sh          $v0, 0xe($s0)
                    c.V0 = 168u;                         // 0x8004A098: addiu       $v0, $zero, 0xa8
                    a.WriteU16(c.S0 + 10u, (ushort)c.V1);  // 0x8004A09C: sh          $v1, 0xa($s0)
                    a.WriteU16(c.S0 + 22u, (ushort)c.V1);  // 0x8004A0A0: sh          $v1, 0x16($s0)
                    a.WriteU8(c.S0 + 4u, (byte)c.A3);      // 0x8004A0A4: sb          $a3, 0x4($s0)
                    a.WriteU8(c.S0 + 5u, (byte)c.A3);      // 0x8004A0A8: sb          $a3, 0x5($s0)
                    a.WriteU8(c.S0 + 6u, (byte)c.V0);      // 0x8004A0AC: sb          $v0, 0x6($s0)
                    c.V1 = a.ReadU32(c.S0 + 4u);         // 0x8004A0B0: lw          $v1, 0x4($s0)
                    c.A2 = c.S1 + 65u;                   // 0x8004A0B4: addiu       $a2, $s1, 0x41
                    a.WriteU16(c.S0 + 34u, (ushort)c.A0);  // 0x8004A148: sh          $a0, 0x22($s0)
                    a.WriteU16(c.S0 + 46u, (ushort)c.A0);  // 0x8004A14C: sh          $a0, 0x2e($s0)
                    c.A0 = a.ReadU32(c.S0 + 4u);         // 0x8004A150: lw          $a0, 0x4($s0)
                    c.S1 = c.S1 + 1u;                    // 0x8004A154: addiu       $s1, $s1, 0x1
                    a.WriteU8(c.S0 + 25u, (byte)c.A1);     // 0x8004A158: sb          $a1, 0x19($s0)
                    a.WriteU8(c.S0 + 13u, (byte)c.A1);     // 0x8004A15C: sb          $a1, 0xd($s0)
                    c.A1 = a.ReadU32(c.S0 + 4u);         // 0x8004A168: lw          $a1, 0x4($s0)
                    c.V0 = 192u;                         // 0x8004A16C: addiu       $v0, $zero, 0xc0
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);  // 0x8004A170: sh          $v0, 0x26($s0)
                    c.V0 = 12u;                          // 0x8004A174: addiu       $v0, $zero, 0xc
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);  // 0x8004A158: sh          $v0, 0x32($s0)
                    c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0); // 0x8004A178: slti        $v0, $s1, 0x28
                    a.WriteU16(c.S0 + 26u, (ushort)c.T4);  // 0x8004A080: sh          $t4, 0x1a($s0)
                    a.WriteU16(c.S0 + 8u, (ushort)c.T3);   // 0x8004A084: sh          $t3, 0x8($s0)
                    a.WriteU16(c.S0 + 32u, (ushort)c.T3);  // 0x8004A088: sh          $t3, 0x20($s0)
                    a.WriteU16(c.S0 + 20u, (ushort)c.T2);  // 0x8004A08C: sh          $t2, 0x14($s0)
                    a.WriteU16(c.S0 + 44u, (ushort)c.T2);  // 0x8004A090: sh          $t2, 0x2c($s0)
                    a.WriteU8(c.S0 + 12u, (byte)c.T1);     // 0x8004A094: sb          $t1, 0xc($s0)
                    a.WriteU8(c.S0 + 36u, (byte)c.T1);     // 0x8004A0C0: sb          $t1, 0x24($s0)
                    a.WriteU8(c.S0 + 48u, (byte)c.T0);     // 0x8004A0C4: sb          $t0, 0x30($s0)
                    a.WriteU8(c.S0 + 24u, (byte)c.T0);     // 0x8004A0C8: sb          $t0, 0x18($s0)
                    a.WriteU8(c.S0 + 49u, (byte)c.A2);     // 0x8004A0CC: sb          $a2, 0x31($s0)
                    a.WriteU8(c.S0 + 37u, (byte)c.A2);     // 0x8004A0D0: sb          $a2, 0x25($s0)
                    a.WriteU32(c.S0 + 16u, c.V1);        // 0x8004A0D4: sw          $v1, 0x10($s0)
                    a.WriteU32(c.S0 + 28u, c.A0);        // 0x8004A0D8: sw          $a0, 0x1c($s0)
                    a.WriteU32(c.S0 + 40u, c.A1);        // 0x8004A0E4: sw          $a1, 0x28($s0)
                    c.S0 = a.ReadU32(c.S0);              // 0x8004A0E8: lw          $s0, 0x0($s0)
                    if (c.V0 == 0) break;
                    c.V1 = c.S1 + 157u;                  // 0x8004A170: addiu       $v1, $s1, 0x9d
                }
                c.V1 = c.S1 + 157u;
                // L1 decrements +0x80 once per call and builds the box only on the call that finds
                // it already 0. A start of 32 therefore delays the box until the 33rd call.
                c.V0 = 32u;                          // 0x8004A17C: addiu       $v0, $zero, 0x20
                a.WriteU32(c.S2 + 128u, c.V0);       // 0x8004A1D8: sw          $v0, 0x80($s2)
            }
            // Steps 0 and 1 both reach here. Substeps 0-4 select a word from the table; anything 5
            // or above only prints.
            c.V1 = a.ReadU16(c.S2 + 46u);        // 0x8004A1DC: lhu         $v1, 0x2e($s2)
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);   // 0x8004A1E8: sltiu       $v0, $v1, 0x5
            if (c.V0 == 0)                        // 0x8004A1EC: beqz        $v0, L15
            {
                c.V0 = c.V1 << 2;                // 0x8004A11C: sll         $v0, $v1, 2
                goto L15;
            }
            c.V0 = c.V1 << 2;                    // 0x8004A120: sll         $v0, $v1, 2
            // Table index is substep * 4; substep 3 reads the word 12 bytes into the table.
            c.At = 2149187584u;                  // 0x8004A124: lui         $at, 0x803C
            c.At = c.At + c.V0;                  // 0x8004A128: addu        $at, $at, $v0
            c.V0 = a.ReadU32(c.At - 616u);       // 0x8004A130: lw          $v0, -0x268($at)
            uint b = c.V0;
            // The nesting is a binary search over the eight guest addresses handled inline below.
            // The thresholds must stay in ascending order, or a valid target falls through to the
            // dispatcher.
            if (b <= 2149237620u)
            {
                if (b <= 2149237324u)
                {
                    if (b == 2149237244u) goto L1;
                    if (b == 2149237324u) goto L2;
                }
                else
                {
                    if (b == 2149237476u) goto L3;
                    if (b == 2149237620u) goto L4;
                }
            }
            else
            {
                if (b <= 2149242988u)
                {
                    if (b == 2149237996u) goto L6;
                    if (b == 2149242988u) goto L17;
                }
                else
                {
                    if (b == 2149243028u) goto L18;
                    if (b == 2149243124u) goto L19;
                }
            }
            // A table word that matches none of the inlined targets is called through the
            // dispatcher, and this method returns right after.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        L1: ;
            // A nonzero count is decremented and kept; the box is built only when the count is
            // already 0.
            c.V0 = a.ReadU32(c.S2 + 128u);       // 0x8004A1EC: lw          $v0, 0x80($s2)
            if (c.V0 == 0)
            {
                c.V0 = c.V0 - 1u;                // 0x8004A1F4: addiu       $v0, $v0, -0x1
            }
            else
            {
                c.V0 = c.V0 - 1u;                // 0x8004A1F8: addiu       $v0, $v0, -0x1
                a.WriteU32(c.S2 + 128u, c.V0);   // 0x8004A1FC: sw          $v0, 0x80($s2)
                goto L15;
            }
            // Collapses the +0x84 box to the single point x 128, y 177; the next substep grows it
            // from there.
            c.S0 = a.ReadU32(c.S2 + 132u);       // 0x8004A220: lw          $s0, 0x84($s2)
            c.V0 = 128u;                         // 0x8004A224: addiu       $v0, $zero, 0x80
            a.WriteU16(c.S0 + 32u, (ushort)c.V0);  // 0x8004A228: sh          $v0, 0x20($s0)
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);   // 0x8004A22C: sh          $v0, 0x8($s0)
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);  // 0x8004A230: sh          $v0, 0x2c($s0)
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);  // 0x8004A234: sh          $v0, 0x14($s0)
            c.V0 = 177u;                         // 0x8004A244: addiu       $v0, $zero, 0xb1
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);  // 0x8004A238: sh          $v0, 0x16($s0)
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);  // 0x8004A23C: sh          $v0, 0xa($s0)
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);  // 0x8004A240: sh          $v0, 0x2e($s0)
            a.WriteU16(c.S0 + 34u, (ushort)c.V0);  // 0x8004A244: sh          $v0, 0x22($s0)
            c.V0 = 21u;                          // 0x8004A248: addiu       $v0, $zero, 0x15
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);  // 0x8004A250: sh          $v0, 0x32($s0)
            goto L11;
        L2: ;
            c.S0 = a.ReadU32(c.S2 + 132u);       // 0x8004A258: lw          $s0, 0x84($s2)
            // Opens the +0x84 box from the point L1 set. The top moves up 4 and the bottom down 4
            // per call until the top is below 156. The left edge moves 8 left and the right 8
            // right until the left is below 13. From 128,177 the vertical edges stop after 6 calls
            // at 153/201 and the horizontal after 15 calls at 8/248.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u); // 0x8004A25C: lh          $v0, 0xa($s0)
            c.V1 = c.V0;                         // 0x8004A298: move        $v1, $v0
            c.V0 = (uint)((int)c.V0 < 156 ? 1 : 0); // 0x8004A29C: slti        $v0, $v0, 0x9c
            if (c.V0 != 0)
            {
                c.A0 = 0u;                       // 0x8004A2BC: move        $a0, $zero
            }
            else
            {
                c.A0 = 0u;                       // 0x8004A2DC: move        $a0, $zero
                c.A0 = 1u;                       // 0x8004A2E4: ori         $a0, $zero, 0x1
                c.V0 = a.ReadU16(c.S0 + 34u);    // 0x8004A2E0: lhu         $v0, 0x22($s0)
                c.V1 = c.V1 - 4u;                // 0x8004A2E4: addiu       $v1, $v1, -0x4
                a.WriteU16(c.S0 + 10u, (ushort)c.V1);  // 0x8004A2E0: sh          $v1, 0xa($s0)
                a.WriteU16(c.S0 + 22u, (ushort)c.V1);  // 0x8004A2E4: sh          $v1, 0x16($s0)
                c.V0 = c.V0 + 4u;                // 0x8004A2A4: addiu       $v0, $v0, 0x4
                a.WriteU16(c.S0 + 34u, (ushort)c.V0);  // 0x8004A2A8: sh          $v0, 0x22($s0)
                a.WriteU16(c.S0 + 46u, (ushort)c.V0);  // 0x8004A2B0: sh          $v0, 0x2e($s0)
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 8u); // 0x8004A2EC: lh          $v0, 0x8($s0)
            c.V1 = c.V0;                         // 0x8004A318: move        $v1, $v0
            c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0); // 0x8004A31C: slti        $v0, $v0, 0xd
            if (c.V0 != 0)
            {
                c.V0 = c.A0 & 255u;              // 0x8004A2F0: andi        $v0, $a0, 0xff
            }
            else
            {
                c.V0 = c.A0 & 255u;              // 0x8004A338: andi        $v0, $a0, 0xff
                c.A0 = c.A0 | 1u;                // 0x8004A33C: ori         $a0, $a0, 0x1
                c.V0 = a.ReadU16(c.S0 + 20u);    // 0x8004A300: lhu         $v0, 0x14($s0)
                c.V1 = c.V1 - 8u;                // 0x8004A304: addiu       $v1, $v1, -0x8
                a.WriteU16(c.S0 + 8u, (ushort)c.V1);   // 0x8004A308: sh          $v1, 0x8($s0)
                a.WriteU16(c.S0 + 32u, (ushort)c.V1);  // 0x8004A30C: sh          $v1, 0x20($s0)
                c.V0 = c.V0 + 8u;                // 0x8004A32C: addiu       $v0, $v0, 0x8
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);  // 0x8004A330: sh          $v0, 0x14($s0)
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);  // 0x8004A340: sh          $v0, 0x2c($s0)
                c.V0 = c.A0 & 255u;              // 0x8004A344: andi        $v0, $a0, 0xff
            }
            // A0 is nonzero whenever any edge moved on this call. The substep advances only on the
            // first call where nothing moved, the 16th from the point above.
            if (c.V0 != 0) goto L15;             // 0x8004A38C: bnez        $v0, L15
            c.V0 = a.ReadU16(c.S2 + 46u);        // 0x8004A380: lhu         $v0, 0x2e($s2)
            // Clears the countdown and both fade levels, +0x90 and +0x92, so the fade substeps
            // start from 0.
            a.WriteU32(c.S2 + 128u, 0u);       // 0x8004A394: sw          $zero, 0x80($s2)
            a.WriteU16(c.S2 + 144u, (ushort)0);  // 0x8004A398: sh          $zero, 0x90($s2)
            a.WriteU16(c.S2 + 146u, (ushort)0);  // 0x8004A39C: sh          $zero, 0x92($s2)
            goto L12;
        L3: ;
            // Fade-in level in +0x90 climbs 3 per call: 3, 6, ..., 126, 129. The call that reaches
            // 129, the 43rd, advances the substep but still writes that level.
            c.V0 = a.ReadU16(c.S2 + 144u);       // 0x8004A3AC: lhu         $v0, 0x90($s2)
            c.V0 = c.V0 + 3u;                    // 0x8004A3B0: addiu       $v0, $v0, 0x3
            a.WriteU16(c.S2 + 144u, (ushort)c.V0);  // 0x8004A3B4: sh          $v0, 0x90($s2)
            c.V0 = c.V0 << 16;                   // 0x8004A3B8: sll         $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16);      // 0x8004A3BC: sra         $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0); // 0x8004A3C8: slti        $v0, $v0, 0x80
            if (c.V0 != 0)
            {
                c.S1 = 0u;                       // 0x8004A3E4: move        $s1, $zero
            }
            else
            {
                c.S1 = 0u;
                c.V0 = a.ReadU16(c.S2 + 46u);    // 0x8004A40C: lhu         $v0, 0x2e($s2)
                c.V0 = c.V0 + 1u;                // 0x8004A410: addiu       $v0, $v0, 0x1
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);  // 0x8004A414: sh          $v0, 0x2e($s2)
            }
            // Records 4 and 5 get +0x32 = 117. The next record's +0x32 is written at the bottom of
            // the loop only when another pass follows, so the record after the pair keeps its
            // value.
            c.S0 = a.ReadU32(c.S2 + 136u);       // 0x8004A418: lw          $s0, 0x88($s2)
            c.V1 = 117u;                         // 0x8004A41C: addiu       $v1, $zero, 0x75
            a.WriteU16(c.S0 + 50u, (ushort)c.V1);
            while (true)
            {
                Interrupts.Poll(c, m);
                // Only the low byte of +0x90 is copied into all twelve color bytes; the level
                // never exceeds 129 here, so the byte holds it whole.
                c.V0 = a.ReadU8(c.S2 + 144u);        // 0x8004A42C: lbu         $v0, 0x90($s2)
                c.S1 = c.S1 + 1u;                    // 0x8004A430: addiu       $s1, $s1, 0x1
                a.WriteU8(c.S0 + 42u, (byte)c.V0);     // 0x8004A434: sb          $v0, 0x2a($s0)
                a.WriteU8(c.S0 + 41u, (byte)c.V0);     // 0x8004A438: sb          $v0, 0x29($s0)
                a.WriteU8(c.S0 + 40u, (byte)c.V0);     // 0x8004A43C: sb          $v0, 0x28($s0)
                a.WriteU8(c.S0 + 30u, (byte)c.V0);     // 0x8004A440: sb          $v0, 0x1e($s0)
                a.WriteU8(c.S0 + 29u, (byte)c.V0);     // 0x8004A444: sb          $v0, 0x1d($s0)
                a.WriteU8(c.S0 + 28u, (byte)c.V0);     // 0x8004A448: sb          $v0, 0x1c($s0)
                a.WriteU8(c.S0 + 18u, (byte)c.V0);     // 0x8004A44C: sb          $v0, 0x12($s0)
                a.WriteU8(c.S0 + 17u, (byte)c.V0);     // 0x8004A450: sb          $v0, 0x11($s0)
                a.WriteU8(c.S0 + 16u, (byte)c.V0);     // 0x8004A454: sb          $v0, 0x10($s0)
                a.WriteU8(c.S0 + 6u, (byte)c.V0);      // 0x8004A458: sb          $v0, 0x6($s0)
                a.WriteU8(c.S0 + 5u, (byte)c.V0);      // 0x8004A45C: sb          $v0, 0x5($s0)
                a.WriteU8(c.S0 + 4u, (byte)c.V0);      // 0x8004A460: sb          $v0, 0x4($s0)
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0); // 0x8004A424: slti        $v0, $s1, 0x2
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) goto L15;
                a.WriteU16(c.S0 + 50u, (ushort)c.V1);  // 0x8004A428: sh          $v1, 0x32($s0)
            }
        L4: ;
            // +0x90 falls by 2 per call and is clamped to 0 once it goes negative. Records 4 and 5
            // get that level with +0x32 = 53.
            c.V0 = a.ReadU16(c.S2 + 144u);       // 0x8004A464: lhu         $v0, 0x90($s2)
            c.V0 = c.V0 - 2u;                    // 0x8004A468: addiu       $v0, $v0, -0x2
            a.WriteU16(c.S2 + 144u, (ushort)c.V0);  // 0x8004A46C: sh          $v0, 0x90($s2)
            c.V0 = c.V0 << 16;                   // 0x8004A470: sll         $v0, $v0, 16
            if ((int)c.V0 >= 0)
            {
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;                       // 0x8004A4AC: move        $s1, $zero
                a.WriteU16(c.S2 + 144u, (ushort)0);  // 0x8004A4B4: sh          $zero, 0x90($s2)
            }
            c.S0 = a.ReadU32(c.S2 + 136u);       // 0x8004A4D4: lw          $s0, 0x88($s2)
            c.V1 = 53u;                          // 0x8004A4E4: addiu       $v1, $zero, 0x35
            do
            {
                Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 50u, (ushort)c.V1);  // 0x8004A500: sh          $v1, 0x32($s0)
                c.V0 = a.ReadU8(c.S2 + 144u);        // 0x8004A4F8: lbu         $v0, 0x90($s2)
                c.S1 = c.S1 + 1u;                    // 0x8004A4FC: addiu       $s1, $s1, 0x1
                a.WriteU8(c.S0 + 42u, (byte)c.V0);     // 0x8004A500: sb          $v0, 0x2a($s0)
                a.WriteU8(c.S0 + 41u, (byte)c.V0);     // 0x8004A504: sb          $v0, 0x29($s0)
                a.WriteU8(c.S0 + 40u, (byte)c.V0);     // 0x8004A508: sb          $v0, 0x28($s0)
                a.WriteU8(c.S0 + 30u, (byte)c.V0);     // 0x8004A50C: sb          $v0, 0x1e($s0)
                a.WriteU8(c.S0 + 29u, (byte)c.V0);     // 0x8004A510: sb          $v0, 0x1d($s0)
                a.WriteU8(c.S0 + 28u, (byte)c.V0);     // 0x8004A514: sb          $v0, 0x1c($s0)
                a.WriteU8(c.S0 + 18u, (byte)c.V0);     // 0x8004A518: sb          $v0, 0x12($s0)
                a.WriteU8(c.S0 + 17u, (byte)c.V0);     // 0x8004A51C: sb          $v0, 0x11($s0)
                a.WriteU8(c.S0 + 16u, (byte)c.V0);     // 0x8004A520: sb          $v0, 0x10($s0)
                a.WriteU8(c.S0 + 6u, (byte)c.V0);      // 0x8004A524: sb          $v0, 0x6($s0)
                a.WriteU8(c.S0 + 5u, (byte)c.V0);      // 0x8004A528: sb          $v0, 0x5($s0)
                a.WriteU8(c.S0 + 4u, (byte)c.V0);      // 0x8004A52C: sb          $v0, 0x4($s0)
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0); // 0x8004A4E0: slti        $v0, $s1, 0x2
                c.S0 = a.ReadU32(c.S0);              // 0x8004A534: lw          $s0, 0x0($s0)
            } while (c.V0 != 0);
            // While +0x90 is nonzero, +0x92 mirrors 128 - +0x90. After that, +0x92 climbs by 4.
            // Entering at 129, +0x92 runs 1, 3, ..., 127 over 64 calls. On the 65th call +0x90
            // clamps to 0, +0x92 reaches 131, is capped at 128, and the substep advances.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 144u); // 0x8004A4F8: lh          $v0, 0x90($s2)
            if (c.V0 == 0)
            {
                c.V1 = c.V0;                     // 0x8004A4E4: move        $v1, $v0
            }
            else
            {
                c.V1 = c.V0;                     // 0x8004A524: move        $v1, $v0
                c.V0 = 128u;                     // 0x8004A528: addiu       $v0, $zero, 0x80
                c.V0 = c.V0 - c.V1;              // 0x8004A50C: subu        $v0, $v0, $v1
                goto L5;
            }
            c.V0 = a.ReadU16(c.S2 + 146u);       // 0x8004A544: lhu         $v0, 0x92($s2)
            c.V0 = c.V0 + 4u;                    // 0x8004A548: addiu       $v0, $v0, 0x4
        L5: ;
            a.WriteU16(c.S2 + 146u, (ushort)c.V0);  // 0x8004A580: sh          $v0, 0x92($s2)
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 146u); // 0x8004A530: lh          $v0, 0x92($s2)
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0); // 0x8004A55C: slti        $v0, $v0, 0x80
            if (c.V0 != 0)
            {
                c.S1 = 0u;                       // 0x8004A5B0: move        $s1, $zero
            }
            else
            {
                c.S1 = 0u;
                c.V0 = a.ReadU16(c.S2 + 46u);    // 0x8004A558: lhu         $v0, 0x2e($s2)
                c.V1 = 128u;                     // 0x8004A560: addiu       $v1, $zero, 0x80
                a.WriteU16(c.S2 + 146u, (ushort)c.V1);  // 0x8004A564: sh          $v1, 0x92($s2)
                c.V0 = c.V0 + 1u;                // 0x8004A568: addiu       $v0, $v0, 0x1
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);  // 0x8004A56C: sh          $v0, 0x2e($s2)
            }
            // Level +0x92 goes to records 0 and 1 with +0x32 = 53, then to records 2 and 3 with
            // +0x32 = 21.
            c.S0 = a.ReadU32(c.S2 + 124u);       // 0x8004A589: lw          $s0, 0x7c($s2)
            c.V1 = 53u;                          // 0x8004A590: addiu       $v1, $zero, 0x35
            do
            {
                Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 50u, (ushort)c.V1);  // 0x8004A5AC: sh          $v1, 0x32($s0)
                c.V0 = a.ReadU8(c.S2 + 146u);        // 0x8004A5A4: lbu         $v0, 0x92($s2)
                c.S1 = c.S1 + 1u;                    // 0x8004A5A8: addiu       $s1, $s1, 0x1
                a.WriteU8(c.S0 + 42u, (byte)c.V0);     // 0x8004A5AC: sb          $v0, 0x2a($s0)
                a.WriteU8(c.S0 + 41u, (byte)c.V0);     // 0x8004A5B0: sb          $v0, 0x29($s0)
                a.WriteU8(c.S0 + 40u, (byte)c.V0);     // 0x8004A5B4: sb          $v0, 0x28($s0)
                a.WriteU8(c.S0 + 30u, (byte)c.V0);     // 0x8004A5B8: sb          $v0, 0x1e($s0)
                a.WriteU8(c.S0 + 29u, (byte)c.V0);     // 0x8004A5BC: sb          $v0, 0x1d($s0)
                a.WriteU8(c.S0 + 28u, (byte)c.V0);     // 0x8004A5C0: sb          $v0, 0x1c($s0)
                a.WriteU8(c.S0 + 18u, (byte)c.V0);     // 0x8004A5C4: sb          $v0, 0x12($s0)
                a.WriteU8(c.S0 + 17u, (byte)c.V0);     // 0x8004A5C8: sb          $v0, 0x11($s0)
                a.WriteU8(c.S0 + 16u, (byte)c.V0);     // 0x8004A5CC: sb          $v0, 0x10($s0)
                a.WriteU8(c.S0 + 6u, (byte)c.V0);      // 0x8004A5D0: sb          $v0, 0x6($s0)
                a.WriteU8(c.S0 + 5u, (byte)c.V0);      // 0x8004A5D4: sb          $v0, 0x5($s0)
                a.WriteU8(c.S0 + 4u, (byte)c.V0);      // 0x8004A5D8: sb          $v0, 0x4($s0)
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0); // 0x8004A59C: slti        $v0, $s1, 0x2
                c.S0 = a.ReadU32(c.S0);              // 0x8004A59C: lw          $s0, 0x0($s0)
            } while (c.V0 != 0);
            c.S1 = 0u;                           // 0x8004A608: move        $s1, $zero
            c.V1 = 21u;                          // 0x8004A5D4: addiu       $v1, $zero, 0x15
            a.WriteU16(c.S0 + 50u, (ushort)c.V1);  // 0x8004A5E0: sh          $v1, 0x32($s0)
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.S2 + 146u);        // 0x8004A5F8: lbu         $v0, 0x92($s2)
                c.S1 = c.S1 + 1u;                    // 0x8004A5FC: addiu       $s1, $s1, 0x1
                a.WriteU8(c.S0 + 42u, (byte)c.V0);     // 0x8004A600: sb          $v0, 0x2a($s0)
                a.WriteU8(c.S0 + 41u, (byte)c.V0);     // 0x8004A604: sb          $v0, 0x29($s0)
                a.WriteU8(c.S0 + 40u, (byte)c.V0);     // 0x8004A608: sb          $v0, 0x28($s0)
                a.WriteU8(c.S0 + 30u, (byte)c.V0);     // 0x8004A60C: sb          $v0, 0x1e($s0)
                a.WriteU8(c.S0 + 29u, (byte)c.V0);     // 0x8004A610: sb          $v0, 0x1d($s0)
                a.WriteU8(c.S0 + 28u, (byte)c.V0);     // 0x8004A614: sb          $v0, 0x1c($s0)
                a.WriteU8(c.S0 + 18u, (byte)c.V0);     // 0x8004A618: sb          $v0, 0x12($s0)
                a.WriteU8(c.S0 + 17u, (byte)c.V0);     // 0x8004A61C: sb          $v0, 0x11($s0)
                a.WriteU8(c.S0 + 16u, (byte)c.V0);     // 0x8004A620: sb          $v0, 0x10($s0)
                a.WriteU8(c.S0 + 6u, (byte)c.V0);      // 0x8004A624: sb          $v0, 0x6($s0)
                a.WriteU8(c.S0 + 5u, (byte)c.V0);      // 0x8004A628: sb          $v0, 0x5($s0)
                a.WriteU8(c.S0 + 4u, (byte)c.V0);      // 0x8004A62C: sb          $v0, 0x4($s0)
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0); // 0x8004A5F4: slti        $v0, $s1, 0x2
                c.S0 = a.ReadU32(c.S0);              // 0x8004A5F4: lw          $s0, 0x0($s0)
                if (c.V0 == 0) goto L15;
                a.WriteU16(c.S0 + 50u, (ushort)c.V1);  // 0x8004A5E0: sh          $v1, 0x32($s0)
            }
        L6: ;
            // Ends step 1. Record 4 goes back to +0x32 = 8, the step becomes 2 with substep 0, and
            // +0x80 = 64 feeds L7.
            c.S0 = a.ReadU32(c.S2 + 136u);       // 0x8004A298: lw          $s0, 0x88($s2)
            c.V0 = 8u;                           // 0x8004A29C: addiu       $v0, $zero, 0x8
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);  // 0x8004A2A0: sh          $v0, 0x32($s0)
            c.V0 = 64u;                          // 0x8004A2A4: addiu       $v0, $zero, 0x40
            a.WriteU32(c.S2 + 128u, c.V0);       // 0x8004A2A8: sw          $v0, 0x80($s2)
            c.V0 = 2u;                           // 0x8004A2AC: addiu       $v0, $zero, 0x2
            a.WriteU16(c.S2 + 44u, (ushort)c.V0);  // 0x8004A2B0: sh          $v0, 0x2c($s2)
            c.V0 = 1u;                           // 0x8004A2B4: addiu       $v0, $zero, 0x1
            a.WriteU16(c.S2 + 46u, (ushort)0); // 0x8004A2B0: sh          $zero, 0x2e($s2)
            c.At = 2147745792u;                  // 0x8004A2B4: lui         $at, 0x7FE4
            // This is the byte L0 tests, so later popups in step 0 destroy themselves.
            a.WriteU8(c.At - 16914u, (byte)c.V0); // 0x8004A2D8: sb          $v0, -0x42d2($at)
            goto L15;
        L7: ;
            // Counts +0x80 down and stores it on every call. Starting from 64, the 64th call
            // reaches 0 and moves to step 3 with substep 0.
            c.V0 = a.ReadU32(c.S2 + 128u);       // 0x8004A1C8: lw          $v0, 0x80($s2)
            c.V0 = c.V0 - 1u;                    // 0x8004A1E8: addiu       $v0, $v0, -0x1
            if (c.V0 != 0)
            {
                a.WriteU32(c.S2 + 128u, c.V0);   // 0x8004A204: sw          $v0, 0x80($s2)
                goto L15;
            }
            a.WriteU32(c.S2 + 128u, c.V0);       // 0x8004A208: sw          $v0, 0x80($s2)
            c.V0 = 3u;                           // 0x8004A20C: addiu       $v0, $zero, 0x3
            a.WriteU16(c.S2 + 46u, (ushort)0); // 0x8004A210: sh          $zero, 0x2e($s2)
            a.WriteU16(c.S2 + 44u, (ushort)c.V0);  // 0x8004A214: sh          $v0, 0x2c($s2)
            goto L15;
        L8: ;
            // A2 = 1, A1 = 2 and A0 = 3 (the step just matched) are still live from the step
            // dispatch at the top. L8 compares the substep against these registers rather than
            // loading constants, so nothing on the way here may change them.
            c.V1 = a.ReadU16(c.S2 + 46u);
            if (c.V1 == c.A2)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.S1 = 0u;
                        goto L9;
                    }
                    c.S1 = 0u;
                    goto L15;
                }
                if (c.V1 == c.A1) goto L10;
                if (c.V1 != c.A0) goto L15;
                goto L13;
            L9: ;
                // Skips two links to reach records 2 and 3, the second frame pair. They get +0x32
                // = 21 and the current +0x92 level.
                c.S0 = a.ReadU32(c.S2 + 124u);
                c.S0 = a.ReadU32(c.S0);
                c.V1 = 21u;
                c.S0 = a.ReadU32(c.S0);
                do
                {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    c.V0 = a.ReadU8(c.S2 + 146u);
                    c.S1 = c.S1 + 1u;
                    a.WriteU8(c.S0 + 42u, (byte)c.V0);
                    a.WriteU8(c.S0 + 41u, (byte)c.V0);
                    a.WriteU8(c.S0 + 40u, (byte)c.V0);
                    a.WriteU8(c.S0 + 30u, (byte)c.V0);
                    a.WriteU8(c.S0 + 29u, (byte)c.V0);
                    a.WriteU8(c.S0 + 28u, (byte)c.V0);
                    a.WriteU8(c.S0 + 18u, (byte)c.V0);
                    a.WriteU8(c.S0 + 17u, (byte)c.V0);
                    a.WriteU8(c.S0 + 16u, (byte)c.V0);
                    a.WriteU8(c.S0 + 6u, (byte)c.V0);
                    a.WriteU8(c.S0 + 5u, (byte)c.V0);
                    a.WriteU8(c.S0 + 4u, (byte)c.V0);
                    c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.V0 != 0);
                // The level is written before it drops by 4. From 128 the 33rd call writes 0, then
                // goes negative, is clamped to 0, and advances the substep.
                c.V0 = a.ReadU16(c.S2 + 146u);       // 0x8004A648: lhu         $v0, 0x92($s2)
                c.V0 = c.V0 - 4u;                    // 0x8004A64C: addiu       $v0, $v0, -0x4
                a.WriteU16(c.S2 + 146u, (ushort)c.V0);  // 0x8004A650: sh          $v0, 0x92($s2)
                c.V0 = c.V0 << 16;                   // 0x8004A654: sll         $v0, $v0, 16
                if ((int)c.V0 >= 0) goto L15;        // 0x8004A678: bgez        $v0, L15
                c.V0 = a.ReadU16(c.S2 + 46u);        // 0x8004A5CC: lhu         $v0, 0x2e($s2)
                a.WriteU16(c.S2 + 146u, (ushort)0);  // 0x8004A668: sh          $zero, 0x92($s2)
                goto L12;
            }
            // Substep 1 of step 3. It resets the frame pairs and turns the 80 row records into
            // particles.
            c.S0 = a.ReadU32(c.S2 + 124u);
            c.S1 = 0u;                           // 0x8004A688: move        $s1, $zero
            c.V1 = 8u;                           // 0x8004A68C: addiu       $v1, $zero, 0x8
            // S1 starts at 1 and the test sits before the write, so exactly four records (0-3) get
            // +0x32 = 8.
            c.S1 = c.S1 + 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0); // 0x8004A6B0: slti        $v0, $s1, 0x4
                a.WriteU16(c.S0 + 50u, (ushort)c.V1);  // 0x8004A6C0: sh          $v1, 0x32($s0)
                c.S0 = a.ReadU32(c.S0);              // 0x8004A6B4: lw          $s0, 0x0($s0)
                if (c.V0 == 0) break;
                c.S1 = c.S1 + 1u;                // 0x8004A6BC: addiu       $s1, $s1, 0x1
            }
            c.S1 = c.S1 + 1u;                    // 0x8004A6C4: addiu       $s1, $s1, 0x1
            // Four passes of 20 cover the 80 rows from +0x8C: left rows 0-19, left rows 20-39,
            // right rows 0-19, right rows 20-39. Each row's three copied color words return to
            // 128, 128, 128.
            c.S0 = a.ReadU32(c.S2 + 140u);       // 0x8004A6D4: lw          $s0, 0x8c($s2)
            c.S1 = 0u;                           // 0x8004A6D8: move        $s1, $zero
            c.S3 = 128u;                         // 0x8004A6DC: addiu       $s3, $zero, 0x80
            c.S4 = 53u;                          // 0x8004A6E0: addiu       $s4, $zero, 0x35
            c.A1 = c.S1 << 2;                    // 0x8004A6E4: sll         $a1, $s1, 2
            while (true)
            {
                Interrupts.Poll(c, m);
                a.WriteU8(c.S0 + 4u, (byte)c.S3);      // 0x8004A6E8: sb          $s3, 0x4($s0)
                a.WriteU8(c.S0 + 5u, (byte)c.S3);      // 0x8004A6EC: sb          $s3, 0x5($s0)
                a.WriteU8(c.S0 + 6u, (byte)c.S3);      // 0x8004A6F0: sb          $s3, 0x6($s0)
                c.V0 = a.ReadU32(c.S0 + 4u);         // 0x8004A6F4: lw          $v0, 0x4($s0)
                c.V1 = a.ReadU32(c.S0 + 4u);         // 0x8004A6F8: lw          $v1, 0x4($s0)
                c.A0 = a.ReadU32(c.S0 + 4u);         // 0x8004A714: lw          $a0, 0x4($s0)
                c.S1 = c.S1 + 1u;                    // 0x8004A71C: addiu       $s1, $s1, 0x1
                a.WriteU32(c.S0 + 16u, c.V0);        // 0x8004A720: sw          $v0, 0x10($s0)
                a.WriteU32(c.S0 + 28u, c.V1);        // 0x8004A724: sw          $v1, 0x1c($s0)
                a.WriteU32(c.S0 + 40u, c.A0);        // 0x8004A728: sw          $a0, 0x28($s0)
                // Byte +0x13 overrides the byte carried in by the color word copy. Rows 0-19 of
                // each half get 0, 4, ..., 76.
                a.WriteU8(c.S0 + 19u, (byte)c.A1);     // 0x8004A72C: sb          $a1, 0x13($s0)
                c.RA = 2149238392u;                  // 0x8004A730: jal         sub_80120FDC
                // Only the low two bits of the result are kept, so +0x1F ends up 0-3.
                Random_rtop(c, m);
                c.V0 = c.V0 & 3u;                    // 0x8004A78C: andi        $v0, $v0, 0x3
                a.WriteU8(c.S0 + 31u, (byte)c.V0);     // 0x8004A790: sb          $v0, 0x1f($s0)
                c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0); // 0x8004A79C: slti        $v0, $s1, 0x14
                a.WriteU8(c.S0 + 43u, (byte)0);        // 0x8004A7A0: sb          $zero, 0x2b($s0)
                a.WriteU16(c.S0 + 50u, (ushort)c.S4);  // 0x8004A794: sh          $s4, 0x32($s0)
                c.S0 = a.ReadU32(c.S0);              // 0x8004A79C: lw          $s0, 0x0($s0)
                if (c.V0 == 0) break;
                // A1 and V0 are rebuilt from S1 after each Random_rtop call, since argument and
                // result registers are not preserved across a call. S0, S1, S3 and S4 are
                // callee-saved under the MIPS convention.
                c.A1 = c.S1 << 2;                    // 0x8004A6E4: sll         $a1, $s1, 2
            }
            c.A1 = c.S1 << 2;                    // 0x8004A7AC: sll         $a1, $s1, 2
            c.S1 = 0u;                           // 0x8004A7B4: move        $s1, $zero
            c.S3 = 128u;                         // 0x8004A7B8: addiu       $s3, $zero, 0x80
            c.V0 = 20u;                          // 0x8004A7BC: addiu       $v0, $zero, 0x14
            while (true)
            {
                Interrupts.Poll(c, m);
                // Rows 20-39 of each half get -(20 - S1) * 4: -80, -76, ..., -4, stored as the low
                // byte (176 through 252).
                c.V0 = c.V0 - c.S1;                  // 0x8004A7C0: subu        $v0, $v0, $s1
                c.S1 = c.S1 + 1u;                    // 0x8004A7CC: addiu       $s1, $s1, 0x1
                c.V0 = c.V0 << 2;                    // 0x8004A7D0: sll         $v0, $v0, 2
                a.WriteU8(c.S0 + 4u, (byte)c.S3);      // 0x8004A7D4: sb          $s3, 0x4($s0)
                a.WriteU8(c.S0 + 5u, (byte)c.S3);      // 0x8004A7D8: sb          $s3, 0x5($s0)
                a.WriteU8(c.S0 + 6u, (byte)c.S3);      // 0x8004A7DC: sb          $s3, 0x6($s0)
                c.V1 = a.ReadU32(c.S0 + 4u);         // 0x8004A7E0: lw          $v1, 0x4($s0)
                c.A0 = a.ReadU32(c.S0 + 4u);         // 0x8004A7E4: lw          $a0, 0x4($s0)
                c.A1 = a.ReadU32(c.S0 + 4u);         // 0x8004A7E8: lw          $a1, 0x4($s0)
                c.V0 = 0u - c.V0;                    // 0x8004A7EC: negu        $v0, $v0
                a.WriteU32(c.S0 + 16u, c.V1);        // 0x8004A7F0: sw          $v1, 0x10($s0)
                a.WriteU32(c.S0 + 28u, c.A0);        // 0x8004A7F4: sw          $a0, 0x1c($s0)
                a.WriteU32(c.S0 + 40u, c.A1);        // 0x8004A7F8: sw          $a1, 0x28($s0)
                a.WriteU8(c.S0 + 19u, (byte)c.V0);     // 0x8004A7FC: sb          $v0, 0x13($s0)
                c.RA = 2149238496u;                  // 0x8004A800: jal         sub_80120FDC
                Random_rtop(c, m);
                c.V0 = c.V0 & 3u;                    // 0x8004A858: andi        $v0, $v0, 0x3
                a.WriteU8(c.S0 + 31u, (byte)c.V0);     // 0x8004A85C: sb          $v0, 0x1f($s0)
                c.V0 = 53u;                          // 0x8004A860: addiu       $v0, $zero, 0x35
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);  // 0x8004A864: sh          $v0, 0x32($s0)
                c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0); // 0x8004A870: slti        $v0, $s1, 0x14
                a.WriteU8(c.S0 + 43u, (byte)0);        // 0x8004A874: sb          $zero, 0x2b($s0)
                c.S0 = a.ReadU32(c.S0);              // 0x8004A868: lw          $s0, 0x0($s0)
                if (c.V0 == 0) break;
                // V0 held the random value and the loop flag, so the base of 20 is reloaded before
                // the next pass.
                c.V0 = 20u;                          // 0x8004A80C: addiu       $v0, $zero, 0x14
            }
            c.V0 = 20u;
            c.S1 = 0u;                           // 0x8004A884: move        $s1, $zero
            c.S3 = 128u;                         // 0x8004A900: addiu       $s3, $zero, 0x80
            c.S4 = 53u;                          // 0x8004A904: addiu       $s4, $zero, 0x35
            c.A1 = c.S1 << 2;                    // 0x8004A908: sll         $a1, $s1, 2
            while (true)
            {
                Interrupts.Poll(c, m);
                a.WriteU8(c.S0 + 4u, (byte)c.S3);      // 0x8004A90C: sb          $s3, 0x4($s0)
                a.WriteU8(c.S0 + 5u, (byte)c.S3);      // 0x8004A910: sb          $s3, 0x5($s0)
                a.WriteU8(c.S0 + 6u, (byte)c.S3);      // 0x8004A914: sb          $s3, 0x6($s0)
                c.V0 = a.ReadU32(c.S0 + 4u);         // 0x8004A918: lw          $v0, 0x4($s0)
                c.V1 = a.ReadU32(c.S0 + 4u);         // 0x8004A91C: lw          $v1, 0x4($s0)
                c.A0 = a.ReadU32(c.S0 + 4u);         // 0x8004A920: lw          $a0, 0x4($s0)
                c.S1 = c.S1 + 1u;                    // 0x8004A944: addiu       $s1, $s1, 0x1
                a.WriteU32(c.S0 + 16u, c.V0);        // 0x8004A948: sw          $v0, 0x10($s0)
                a.WriteU32(c.S0 + 28u, c.V1);        // 0x8004A954: sw          $v1, 0x1c($s0)
                a.WriteU32(c.S0 + 40u, c.A0);        // 0x8004A958: sw          $a0, 0x28($s0)
                a.WriteU8(c.S0 + 19u, (byte)c.A1);     // 0x8004A95C: sb          $a1, 0x13($s0)
                c.RA = 2149238596u;                  // 0x8004A960: jal         sub_80120FDC
                Random_rtop(c, m);
                c.V0 = c.V0 & 3u;                    // 0x8004A9A4: andi        $v0, $v0, 0x3
                a.WriteU8(c.S0 + 31u, (byte)c.V0);     // 0x8004A9A8: sb          $v0, 0x1f($s0)
                c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0); // 0x8004A9B4: slti        $v0, $s1, 0x14
                a.WriteU8(c.S0 + 43u, (byte)0);        // 0x8004A9B8: sb          $zero, 0x2b($s0)
                a.WriteU16(c.S0 + 50u, (ushort)c.S4);  // 0x8004A9BC: sh          $s4, 0x32($s0)
                c.S0 = a.ReadU32(c.S0);              // 0x8004A9B4: lw          $s0, 0x0($s0)
                if (c.V0 == 0) break;
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0u;                           // 0x8004A9D8: move        $s1, $zero
            c.S3 = 128u;                         // 0x8004A9DC: addiu       $s3, $zero, 0x80
            c.V0 = 20u;                          // 0x8004A9E0: addiu       $v0, $zero, 0x14
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;                  // 0x8004A9E4: subu        $v0, $v0, $s1
                c.S1 = c.S1 + 1u;                    // 0x8004A9F0: addiu       $s1, $s1, 0x1
                c.V0 = c.V0 << 2;                    // 0x8004A9F4: sll         $v0, $v0, 2
                a.WriteU8(c.S0 + 4u, (byte)c.S3);      // 0x8004A9F8: sb          $s3, 0x4($s0)
                a.WriteU8(c.S0 + 5u, (byte)c.S3);      // 0x8004A9FC: sb          $s3, 0x5($s0)
                a.WriteU8(c.S0 + 6u, (byte)c.S3);      // 0x8004AA00: sb          $s3, 0x6($s0)
                c.V1 = a.ReadU32(c.S0 + 4u);         // 0x8004AA04: lw          $v1, 0x4($s0)
                c.A0 = a.ReadU32(c.S0 + 4u);         // 0x8004AA08: lw          $a0, 0x4($s0)
                c.A1 = a.ReadU32(c.S0 + 4u);         // 0x8004AA0C: lw          $a1, 0x4($s0)
                c.V0 = 0u - c.V0;                    // 0x8004AA10: negu        $v0, $v0
                a.WriteU32(c.S0 + 16u, c.V1);        // 0x8004AA14: sw          $v1, 0x10($s0)
                a.WriteU32(c.S0 + 28u, c.A0);        // 0x8004AA18: sw          $a0, 0x1c($s0)
                a.WriteU32(c.S0 + 40u, c.A1);        // 0x8004AA1C: sw          $a1, 0x28($s0)
                a.WriteU8(c.S0 + 19u, (byte)c.V0);     // 0x8004AA20: sb          $v0, 0x13($s0)
                c.RA = 2149238700u;                  // 0x8004AA24: jal         sub_80120FDC
                Random_rtop(c, m);
                c.V0 = c.V0 & 3u;                    // 0x8004AA7C: andi        $v0, $v0, 0x3
                a.WriteU8(c.S0 + 31u, (byte)c.V0);     // 0x8004AA80: sb          $v0, 0x1f($s0)
                c.V0 = 53u;                          // 0x8004AA84: addiu       $v0, $zero, 0x35
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);  // 0x8004AA88: sh          $v0, 0x32($s0)
                c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0); // 0x8004AA94: slti        $v0, $s1, 0x14
                a.WriteU8(c.S0 + 43u, (byte)0);        // 0x8004AA98: sb          $zero, 0x2b($s0)
                c.S0 = a.ReadU32(c.S0);              // 0x8004AA8C: lw          $s0, 0x0($s0)
                if (c.V0 == 0) break;
                c.V0 = 20u;
            }
            c.V0 = 20u;                          // 0x8004AA30: addiu       $v0, $zero, 0x14
            c.V0 = a.ReadU16(c.S2 + 46u);        // 0x8004AA90: lhu         $v0, 0x2e($s2)
            c.V1 = 112u;                         // 0x8004AA94: addiu       $v1, $zero, 0x70
            // +0x80 = 112 feeds the L10 countdown.
            a.WriteU32(c.S2 + 128u, c.V1);       // 0x8004AA98: sw          $v1, 0x80($s2)
            goto L12;
        L10: ;
            // Runs StageNamePopupDissolver_rtop on each record from +0x8C to the zero link, once
            // per call.
            c.S0 = a.ReadU32(c.S2 + 140u);       // 0x8004A2AC: lw          $s0, 0x8c($s2)
            if (c.S0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;                     // 0x8004A2B4: move        $a0, $s0
                    c.RA = 2149238776u;              // 0x8004A2B8: jal         sub_8004A598
                    StageNamePopupDissolver_rtop(c, m);
                    c.S0 = a.ReadU32(c.S0);          // 0x8004A2C0: lw          $s0, 0x0($s0)
                } while (c.S0 != 0);
            }
            // L10 advances on the call that takes +0x80 to 0: the 112th call after a start of 112.
            c.V0 = a.ReadU32(c.S2 + 128u);       // 0x8004A3C0: lw          $v0, 0x80($s2)
            c.V0 = c.V0 - 1u;                    // 0x8004A3DC: addiu       $v0, $v0, -0x1
            if (c.V0 != 0)
            {
                a.WriteU32(c.S2 + 128u, c.V0);
                goto L15;
            }
            a.WriteU32(c.S2 + 128u, c.V0);       // 0x8004A3E0: sw          $v0, 0x80($s2)
        L11: ;
            c.V0 = a.ReadU16(c.S2 + 46u);        // 0x8004A2A0: lhu         $v0, 0x2e($s2)
        L12: ;
            c.V0 = c.V0 + 1u;                    // 0x8004A3C0: addiu       $v0, $v0, 0x1
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);  // 0x8004A3C4: sh          $v0, 0x2e($s2)
            goto L15;
        L13: ;
            // The last substep keeps dissolving the particles while it closes the +0x84 box.
            c.S0 = a.ReadU32(c.S2 + 140u);
            if (c.S0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149238856u;
                    StageNamePopupDissolver_rtop(c, m);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Each call moves the top edge down 2 and the bottom up 2. The left x at +0x08 and
            // +0x20 drops by 2 and the right x at +0x14 and +0x2C rises by 2.
            c.S0 = a.ReadU32(c.S2 + 132u);
            c.V0 = a.ReadU16(c.S0 + 10u);
            c.V1 = a.ReadU16(c.S0 + 8u);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 34u);
            c.V1 = c.V1 - 2u;
            a.WriteU16(c.S0 + 8u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 32u);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 10u);
            c.V0 = c.V0 - 2u;
            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 20u);
            c.V1 = c.V1 - 2u;
            a.WriteU16(c.S0 + 32u, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 34u);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            // The entity is destroyed only once the bottom is strictly above the top. With the
            // 153/201 that L2 leaves, the edges meet at 177 after 12 calls, and the 13th call (179
            // against 175) destroys.
            c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            c.V0 = c.V0 + 2u;
            if (c.V1 == 0)
            {
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L15;
            }
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        L14: ;
            // Destroying the entity skips the two FntPrint calls and goes straight to the register
            // restore.
            c.A0 = c.S2;
            c.RA = 2149238984u;
            DestroyEntity_rtop(c, m);
            goto L16;
        L15: ;
            // Prints the step and then the substep, each with its own format string in guest
            // memory.
            c.A1 = a.ReadU16(c.S2 + 44u);
            c.A0 = 2149187584u;
            c.A0 = c.A0 - 648u;
            c.RA = 2149239012u;
            SoTN_main.FntPrint(c, m);
            c.A1 = a.ReadU16(c.S2 + 46u);
            c.A0 = 2149187584u;
            c.A0 = c.A0 - 632u;
            c.RA = 2149239032u;
            SoTN_main.FntPrint(c, m);
        L16: ;
            // Restores from the same offsets the prologue saved to. The two lists must change
            // together.
            c.RA = a.ReadU32(c.SP + 164u);       // 0x8004A220: lw          $ra, 0xa4($sp)
            c.S4 = a.ReadU32(c.SP + 160u);       // 0x8004A224: lw          $s4, 0xa0($sp)
            c.S3 = a.ReadU32(c.SP + 156u);       // 0x8004A228: lw          $s3, 0x9c($sp)
            c.S2 = a.ReadU32(c.SP + 152u);       // 0x8004A24C: lw          $s2, 0x98($sp)
            c.S1 = a.ReadU32(c.SP + 148u);       // 0x8004A250: lw          $s1, 0x94($sp)
            c.S0 = a.ReadU32(c.SP + 144u);       // 0x8004A254: lw          $s0, 0x90($sp)
            c.SP = c.SP + 168u;                  // 0x8004A258: addiu       $sp, $sp, 0xa8
            return;                              // 0x8004A25C: jr          $ra
        L17: ;
            // These three targets work on the record in S1 and leave through the dispatcher at
            // fixed guest addresses.
            c.A0 = 2149056512u;                  // 0x8004A600: lui         $a0, 0x8005
            c.A0 = c.A0 + 1496u;                 // 0x8004A60C: addiu       $a0, $a0, 0x5D8
            c.RA = 2149243004u;                  // 0x8004A610: jal         InitializeEntity
            InitializeEntity_rtop(c, m);
            c.V0 = 24u;                          // 0x8004A618: addiu       $v0, $zero, 0x18
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);  // 0x8004A61C: sh          $v0, 0x56($s1)
            c.V0 = uint.MaxValue;                // 0x8004A620: addiu       $v0, $zero, -0x1
            a.WriteU16(c.S1 + 16u, (ushort)c.V0);  // 0x8004A624: sh          $v0, 0x10($s1)
            c.V0 = 2u;                           // 0x8004A628: addiu       $v0, $zero, 0x2
            a.WriteU16(c.S1 + 18u, (ushort)c.V0);  // 0x8004A62C: sh          $v0, 0x12($s1)
        // L17 has no jump at its end and runs on into L18.
        L18: ;
            c.A0 = 2149056512u;                  // 0x8004A630: lui         $a0, 0x8005
            c.A0 = c.A0 + 5224u;                 // 0x8004A63C: addiu       $a0, $a0, 0x1468
            c.RA = 2149243044u;
            UnkCollisionFunc3_rtop(c, m);
            c.V0 = c.V0 & 1u;                    // 0x8004A648: andi        $v0, $v0, 0x1
            if (c.V0 == 0)
            {
                c.A0 = 35u;                      // 0x8004A654: addiu       $a0, $zero, 0x23
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149244168u);
                return;
            }
            c.A0 = 35u;                          // 0x8004A658: addiu       $a0, $zero, 0x23
            c.A1 = c.S1;                         // 0x8004A66C: move        $a1, $s1
            c.V0 = 2147942400u;                  // 0x8004A670: lui         $v0, 0x7FD5
            // Both halfwords are sign-extended before the sum is stored at +0x84.
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430u);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.A2 = c.S1 + 188u;                  // 0x8004A684: addiu       $a2, $s1, 0xbc
            c.V0 = c.V0 + c.V1;                  // 0x8004A680: addu        $v0, $v0, $v1
            a.WriteU32(c.S1 + 132u, c.V0);       // 0x8004A684: sw          $v0, 0x84($s1)
            c.RA = 2149243088u;
            CreateEntityFromEntity_rtop(c, m);
            // +0x84 is written before CreateEntityFromEntity_rtop and read back after it. +0x140
            // gets whatever +0x84 holds once that call returns.
            c.A0 = a.ReadU32(c.S1 + 132u);       // 0x8004A68C: lw          $a0, 0x84($s1)
            c.V1 = a.ReadU16(c.S1 + 44u);        // 0x8004A690: lhu         $v1, 0x2c($s1)
            c.V0 = a.ReadU16(c.S1 + 190u);       // 0x8004A674: lhu         $v0, 0xbe($s1)
            c.V1 = c.V1 + 1u;                    // 0x8004A69C: addiu       $v1, $v1, 0x1
            c.V0 = c.V0 + 4u;                    // 0x8004A6A0: addiu       $v0, $v0, 0x4
            a.WriteU32(c.S1 + 320u, c.A0);       // 0x8004A678: sw          $a0, 0x140($s1)
            a.WriteU16(c.S1 + 190u, (ushort)c.V0); // 0x8004A67C: sh          $v0, 0xbe($s1)
            a.WriteU16(c.S1 + 44u, (ushort)c.V1);  // 0x8004A6B4: sh          $v1, 0x2c($s1)
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149244168u);
            return;
        L19: ;
            // S2 is computed before SetStep_rtop runs, so the sign test below uses values read
            // before the call.
            c.S0 = c.S1 + 188u;                  // 0x8004A6D0: addiu       $s0, $s1, 0xbc
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 190u);
            c.A0 = a.ReadU8(c.S1 + 324u);        // 0x8004A68C: lbu         $a0, 0x144($s1)
            if (c.A0 == 0)
            {
                c.S2 = c.V0 - c.V1;              // 0x8004A694: subu        $s2, $v0, $v1
            }
            else
            {
                c.S2 = c.V0 - c.V1;              // 0x8004A694: subu        $s2, $v0, $v1
                c.A0 = 3u;                       // 0x8004A698: addiu       $a0, $zero, 0x3
                c.RA = 2149243160u;              // 0x8004A69C: jal         sub_80120C78
                SetStep_rtop(c, m);
            }
            // A difference of zero or less takes the first dispatcher target; a positive one takes
            // the second.
            if ((int)c.S2 <= 0)
            {
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149243176u);
                return;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149243164u);
        }
    }
}
