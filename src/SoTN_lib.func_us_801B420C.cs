using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        /// <summary>
        /// Draws the status panel into the node list starting at A0, using the record at A1. The
        /// later cases read and update fields 0x2E, 0x34, 0x64, 0x7C and 0x7E of the record at S3.
        /// Each node's first word is the next node, and a null link ends the list. Field 0x32 of a
        /// node gets 8 when the routine leaves it unfilled and 0 when it fills it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B420C(CpuContext c, IMemory m) {
            PSMemory mu = (PSMemory)(object)m;
            // The frame is 120 bytes. Saved registers sit at SP+80 to SP+116, and SP+16 to SP+79
            // hold stack arguments and scratch buffers.
            c.SP -= 120u;
            mu.WriteU32((c.SP + 88u), c.S2);
            c.S2 = c.A0;
            mu.WriteU32((c.SP + 100u), c.S5);
            c.S5 = c.A1;
            mu.WriteU32((c.SP + 96u), c.S4);
            // The count runs signed from 10 down to 0, so this walk follows 11 links before
            // drawing starts.
            c.S4 = 10u;
            mu.WriteU32((c.SP + 116u), c.RA);
            mu.WriteU32((c.SP + 112u), c.FP);
            mu.WriteU32((c.SP + 108u), c.S7);
            mu.WriteU32((c.SP + 104u), c.S6);
            mu.WriteU32((c.SP + 92u), c.S3);
            mu.WriteU32((c.SP + 84u), c.S1);
            mu.WriteU32((c.SP + 80u), c.S0);
            do {
                Poll(c, m);
                c.S2 = mu.ReadU32((c.S2 + 0u)); // lw $s2, 0x0($s2)
                c.S4 -= 1u; // addiu $s4, $s4, -0x1
            } while ((int)c.S4 >= 0);
            c.S4 = 0u;
            c.S4 += 1u; // addiu $s4, $s4, 0x1
            // Counts 1 through 8, so eight nodes get field 0x32 cleared, the last one after the
            // test fails.
            while (true) {
                Poll(c, m);
                c.V0 = (((int)c.S4 < 8) ? 1u : 0u); // slti $v0, $s4, 0x8
                mu.WriteU16((c.S2 + 50u), 0); // sh $zero, 0x32($s2)
                c.S2 = mu.ReadU32((c.S2 + 0u)); // lw $s2, 0x0($s2)
                if (c.V0 == 0) break;
                c.S4 += 1u; // addiu $s4, $s4, 0x1
            }
            c.S4 += 1u; // addiu $s4, $s4, 0x1
            c.A0 = c.S2;
            c.A2 = 8u;
            // A1 is the word at 0x80097BF0 and A2 is 8. The call returns the node to draw into
            // next, which becomes S2.
            c.A1 = 0x80090000u;
            c.A1 = mu.ReadU32((c.A1 + 0x7BF0u));
            c.S4 = 0u;
            // RA holds the address after the call site, as a MIPS call would leave it, for callees
            // that read it.
            c.RA = 0x801B4288u;
            func_us_801B3EC8(c, m);
            c.S2 = c.V0;
            c.S1 = c.S2; // or $s1, $s2, $zero
            // The index is the sum of the halfwords at 0x80 and 0x82 of the A1 record. Only its
            // low 16 bits are kept, so 0xFFFF + 2 becomes 1.
            c.V0 = mu.ReadU16((c.S5 + 128u)); // lhu $v0, 0x80($s5)
            c.V1 = mu.ReadU16((c.S5 + 130u)); // lhu $v1, 0x82($s5)
            c.A0 = 8u;
            c.V0 += c.V1; // addu $v0, $v0, $v1
            c.V1 = c.V0; // or $v1, $v0, $zero
            c.S4 += 1u; // addiu $s4, $s4, 0x1
            // Counts 1 through 11 with A0 fixed at 8, so eleven nodes from the returned one get 8
            // in field 0x32 and S1 ends just past them.
            while (true) {
                Poll(c, m);
                c.V0 = (((int)c.S4 < 11) ? 1u : 0u); // slti $v0, $s4, 0xB
                mu.WriteU16((c.S1 + 50u), (ushort)c.A0);
                c.S1 = mu.ReadU32((c.S1 + 0u)); // lw $s1, 0x0($s1)
                if (c.V0 == 0) break;
                c.S4 += 1u; // addiu $s4, $s4, 0x1
            }
            c.S4 += 1u; // addiu $s4, $s4, 0x1
            c.S4 -= 1u; // addiu $s4, $s4, -0x1
            // Halfword 0x30 of the A1 record picks the table: nonzero uses 8-byte entries at
            // 0x801814D8, zero uses 8-byte entries at 0x801D4364. Index 3 lands 24 bytes in. S3
            // keeps the entry for the read at 150.
            c.V0 = mu.ReadU16((c.S5 + 48u)); // lhu $v0, 0x30($s5)
            if (c.V0 == 0) {
                c.S0 = (c.V1 & 0xFFFFu); // andi $s0, $v1, 0xFFFF
            } else {
                c.S0 = (c.V1 & 0xFFFFu); // andi $s0, $v1, 0xFFFF
                c.V1 = c.S0 << 3; // sll $v1, $s0, 3
                c.V0 = 0x80180000u;
                c.V0 += 0x14D8u;
                c.S3 = (c.V1 + c.V0); // addu $s3, $v1, $v0
                c.A0 = c.S2;
                c.RA = 0x801B42E8u;
                func_us_801B4194(c, m);
                c.A0 = c.V0;
                c.S0 = c.S0 << 2; // sll $s0, $s0, 2
                c.At = 0x801D0000u;
                c.At += c.S0;
                // A1 is the word for this index in the 4-byte table at 0x801D425C, drawn with A2 =
                // 2.
                c.A1 = mu.ReadU32((c.At + 0x425Cu));
                c.A2 = 2u;
                c.RA = 0x801B4304u;
                func_us_801B3EC8(c, m);
                goto L_labels_done;
            }
            c.V1 = c.S0 << 3; // sll $v1, $s0, 3
            c.V0 = 0x801D0000u;
            c.V0 += 0x4364u;
            c.S3 = (c.V1 + c.V0); // addu $s3, $v1, $v0
            // A first halfword below 5 (unsigned) draws 99 minus the 0x801D425C word. For a word
            // of 20 that is 79.
            c.V0 = mu.ReadU16((c.S3 + 0u)); // lhu $v0, 0x0($s3)
            c.V0 = ((c.V0 < 5u) ? 1u : 0u); // sltiu $v0, $v0, 0x5
            if (c.V0 == 0) {
                c.V0 = c.S0 << 2; // sll $v0, $s0, 2
            } else {
                c.V0 = c.S0 << 2; // sll $v0, $s0, 2
                c.A0 = c.S2;
                c.RA = 0x801B4338u;
                func_us_801B4194(c, m);
                c.A0 = c.V0;
                c.A2 = 2u;
                c.V0 = c.S0 << 2; // sll $v0, $s0, 2
                c.At = 0x801D0000u;
                c.At += c.V0;
                c.V0 = mu.ReadU32((c.At + 0x425Cu));
                c.A1 = 0x63u;
                c.A1 -= c.V0;
                c.RA = 0x801B435Cu;
                func_us_801B3EC8(c, m);
                goto L_labels_done;
            }
            // Otherwise a nonzero 0x801D425C word calls with A1 = 0x9A and the word at 0x8018167C,
            // and a zero word with A1 = 0xB6 and the word at 0x80181678. Both use A2 = 0xB0.
            c.At = 0x801D0000u;
            c.At += c.V0;
            c.V0 = mu.ReadU32((c.At + 0x425Cu));
            if (c.V0 == 0) {
                c.A1 = 0x9Au;
            } else {
                c.A1 = 0x9Au;
                c.A0 = c.S2;
                c.A3 = 0x80180000u;
                c.A3 = mu.ReadU32((c.A3 + 0x167Cu));
                c.A2 = 0xB0u;
                goto L_draw_label;
            }
            c.A0 = c.S2;
            c.A1 = 0xB6u;
            c.A2 = 0xB0u;
            c.A3 = 0x80180000u;
            c.A3 = mu.ReadU32((c.A3 + 0x1678u));
            L_draw_label:
            c.V0 = 0x196u; // ori $v0, $zero, 0x196
            // 0x196 goes to SP+16, the fifth-argument slot after the 16 bytes kept for A0 to A3.
            mu.WriteU32((c.SP + 16u), c.V0); // sw $v0, 0x10($sp)
            c.RA = 0x801B43B0u;
            func_us_801B1064(c, m);
            L_labels_done:
            c.A0 = (c.SP + 56u);
            c.RA = 0x801B43B8u;
            func_us_801B4010(c, m);
            c.A0 = (c.SP + 24u);
            c.RA = 0x801B43C0u;
            func_us_801B40F0(c, m);
            // The entry's first halfword is the step index. The second, kept in S3, is the value
            // the storing cases below write.
            c.V1 = mu.ReadU16((c.S3 + 0u)); // lhu $v1, 0x0($s3)
            c.S3 = mu.ReadU16((c.S3 + 2u)); // lhu $s3, 0x2($s3)
            // The unsigned test sends any index of 6 or more past the table to the same path as
            // target 801B4588.
            c.V0 = ((c.V1 < 6u) ? 1u : 0u); // sltiu $v0, $v1, 0x6
            if (c.V0 == 0) {
                c.S2 = c.S1; // or $s2, $s1, $zero
            } else {
                c.S2 = c.S1; // or $s2, $s1, $zero
                // The jump table holds 4-byte code addresses from 0x801ACF48 (0x801B0000 -
                // 0x30B8). Index 2 reads 0x801ACF50.
                c.V0 = c.V1 << 2; // sll $v0, $v1, 2
                c.At = 0x801B0000u;
                c.At += c.V0;
                c.V0 = mu.ReadU32((c.At - 0x30B8u));
                switch (c.V0)
                {
                case 0x801B43F0u: goto L_case_801B43F0;
                case 0x801B4410u: goto L_case_801B4410;
                case 0x801B4428u: goto L_case_801B4428;
                case 0x801B4440u: goto L_case_801B4440;
                case 0x801B4458u: goto L_case_801B4458;
                case 0x801B4588u: goto L_case_801B4588;
                case 0x801B4890u: goto L_case_801B4890;
                case 0x801B4BE0u: goto L_case_801B4BE0;
                case 0x801B4C64u: goto L_case_801B4C64;
                case 0x801B4CF0u: goto L_case_801B4CF0;
                case 0x801B4D7Cu: goto L_case_801B4D7C;
                case 0x801B4DDCu: goto L_case_801B4DDC;
                case 0x801B4E98u: goto L_case_801B4E98;
                case 0x801B4EA0u: goto L_restore_short;
                }
                // A table value matching none of the labels is run through the dispatcher, and
                // this routine returns at once.
                Dispatcher.Call(c, m, c.V0);
                return;
                L_case_801B43F0:
                c.V0 = c.S3 << 16; // sll $v0, $s3, 16
                c.V0 = (uint)((int)c.V0 >> 16);
                c.At = 0x80090000u;
                mu.WriteU32((c.At + 0x7C00u), c.V0);
                c.At = 0x80090000u;
                mu.WriteU32((c.At + 0x7C04u), c.V0);
                c.S6 = (c.SP + 24u); // addiu $s6, $sp, 0x18
                goto L_compare_values;
                L_case_801B4410:
                c.V0 = c.S3 << 16; // sll $v0, $s3, 16
                c.V0 = (uint)((int)c.V0 >> 16);
                c.At = 0x80090000u;
                mu.WriteU32((c.At + 0x7C08u), c.V0);
                c.S6 = (c.SP + 24u); // addiu $s6, $sp, 0x18
                goto L_compare_values;
                L_case_801B4428:
                c.V0 = c.S3 << 16; // sll $v0, $s3, 16
                c.V0 = (uint)((int)c.V0 >> 16);
                c.At = 0x80090000u;
                mu.WriteU32((c.At + 0x7C0Cu), c.V0);
                c.S6 = (c.SP + 24u); // addiu $s6, $sp, 0x18
                goto L_compare_values;
                L_case_801B4440:
                c.V0 = c.S3 << 16; // sll $v0, $s3, 16
                c.V0 = (uint)((int)c.V0 >> 16);
                c.At = 0x80090000u;
                mu.WriteU32((c.At + 0x7C10u), c.V0);
                c.S6 = (c.SP + 24u); // addiu $s6, $sp, 0x18
                goto L_compare_values;
                L_case_801B4458:
                c.S0 = c.S3 << 16; // sll $s0, $s3, 16
                c.S1 = 0x80040000u;
                c.S1 -= 0x37A0u; // addiu $s1, $s1, -0x37A0
                c.V0 = mu.ReadU32((c.S1 + 0x0u)); // lw $v0, 0x0($s1)
                c.S0 = (uint)((int)c.S0 >> 16);
                c.At = 0x80090000u;
                mu.WriteU32((c.At + 0x7C14u), c.S0);
                // S4 = 3 picks slot 0x80097C14 for the final store. A lower result moves it to 4,
                // slot 0x80097C18.
                c.S4 = 3u; // ori $s4, $zero, 0x3
                c.RA = 0x801B447Cu;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = (c.SP + 26u);
                c.RA = 0x801B4484u;
                func_us_801B40F0(c, m);
                c.A0 = (c.SP + 56u);
                c.RA = 0x801B448Cu;
                func_us_801B4080(c, m);
                c.V0 = mu.ReadU32((c.S1 + 0x0u)); // lw $v0, 0x0($s1)
                c.At = 0x80090000u;
                mu.WriteU32((c.At + 0x7C18u), c.S0);
                c.RA = 0x801B44A0u;
                Dispatcher.Call(c, m, c.V0);
                // Sums two 16-bit differences between buffer halfwords and the stored figures at
                // 0x80097C1C and 0x80097C24. Sign extension makes the sum a signed 16-bit value,
                // so 3 - 5 reads as -2.
                c.V0 = mu.ReadU16((c.SP + 26u)); // lhu $v0, 0x1A($sp)
                c.A1 = 0x80090000u;
                c.A1 = mu.ReadU16((c.A1 + 0x7C1Cu));
                c.V1 = mu.ReadU16((c.SP + 34u)); // lhu $v1, 0x22($sp)
                c.A0 = 0x80090000u;
                c.A0 = mu.ReadU16((c.A0 + 0x7C24u));
                c.V0 = c.V0 - c.A1; // subu $v0, $v0, $a1
                c.V1 = c.V1 - c.A0; // subu $v1, $v1, $a0
                c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                c.V0 = c.V0 << 16; // sll $v0, $v0, 16
                c.V0 = (uint)((int)c.V0 >> 16);
                // A positive sum keeps S4 = 3 and a negative one sets 4. A zero sum falls to a
                // tie-break over four more buffer halfwords, each less the sum of two figures from
                // 0x80097BB8 to 0x80097BD4.
                if ((int)c.V0 >= 0) {
                    if (c.V0 != 0) goto L_store_result;
                    c.V0 = 0x80090000u;
                    c.V0 = mu.ReadU16((c.V0 + 0x7BB8u));
                    c.V1 = 0x80090000u;
                    c.V1 = mu.ReadU16((c.V1 + 0x7BC8u));
                    c.A0 = mu.ReadU16((c.SP + 38u)); // lhu $a0, 0x26($sp)
                    c.A1 = 0x80090000u;
                    c.A1 = mu.ReadU16((c.A1 + 0x7BCCu));
                    c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                    c.A0 = c.A0 - c.V0; // subu $a0, $a0, $v0
                    c.V1 = 0x80090000u;
                    c.V1 = mu.ReadU16((c.V1 + 0x7BBCu));
                    c.V0 = mu.ReadU16((c.SP + 42u)); // lhu $v0, 0x2A($sp)
                    c.V1 = c.V1 + c.A1; // addu $v1, $v1, $a1
                    c.V0 = c.V0 - c.V1; // subu $v0, $v0, $v1
                    c.A0 = c.A0 + c.V0; // addu $a0, $a0, $v0
                    c.V1 = 0x80090000u;
                    c.V1 = mu.ReadU16((c.V1 + 0x7BC0u));
                    c.A1 = 0x80090000u;
                    c.A1 = mu.ReadU16((c.A1 + 0x7BD0u));
                    c.V0 = mu.ReadU16((c.SP + 46u)); // lhu $v0, 0x2E($sp)
                    c.V1 = c.V1 + c.A1; // addu $v1, $v1, $a1
                    c.V0 = c.V0 - c.V1; // subu $v0, $v0, $v1
                    c.A0 = c.A0 + c.V0; // addu $a0, $a0, $v0
                    c.V1 = 0x80090000u;
                    c.V1 = mu.ReadU16((c.V1 + 0x7BC4u));
                    c.A1 = 0x80090000u;
                    c.A1 = mu.ReadU16((c.A1 + 0x7BD4u));
                    c.V0 = mu.ReadU16((c.SP + 50u)); // lhu $v0, 0x32($sp)
                    c.V1 = c.V1 + c.A1; // addu $v1, $v1, $a1
                    c.V0 = c.V0 - c.V1; // subu $v0, $v0, $v1
                    c.A0 = c.A0 + c.V0; // addu $a0, $a0, $v0
                    // Only bit 15 of the tie-break sum is tested after the shift. A set bit means
                    // negative and selects slot 4.
                    c.A0 = c.A0 << 16; // sll $a0, $a0, 16
                    if ((int)c.A0 >= 0) goto L_store_result;
                }
                c.S4 = 4u; // ori $s4, $zero, 0x4
                L_store_result:
                c.A0 = (c.SP + 56u);
                c.RA = 0x801B4570u;
                func_us_801B4080(c, m);
                // The slot address is 0x80097C08 + S4*4: 3 gives 0x80097C14 and 4 gives
                // 0x80097C18.
                c.V1 = c.S4 << 2; // sll $v1, $s4, 2
                c.V0 = c.S3 << 16; // sll $v0, $s3, 16
                c.V0 = (uint)((int)c.V0 >> 16);
                c.At = 0x80090000u;
                c.At += c.V1;
                mu.WriteU32((c.At + 0x7C08u), c.V0);
            }
            // Every value-storing case ends up here, either by goto or by running past the block
            // above.
            L_case_801B4588:
            c.S6 = (c.SP + 24u); // addiu $s6, $sp, 0x18
            L_compare_values:
            c.S0 = 0x80040000u;
            c.S0 -= 0x37A0u; // addiu $s0, $s0, -0x37A0
            c.V0 = mu.ReadU32((c.S0 + 0x0u)); // lw $v0, 0x0($s0)
            c.S4 = 0u; // or $s4, $zero, $zero
            c.RA = 0x801B45A4u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = (c.SP + 26u);
            c.RA = 0x801B45ACu;
            func_us_801B40F0(c, m);
            c.A0 = (c.SP + 56u);
            c.RA = 0x801B45B4u;
            func_us_801B4080(c, m);
            c.V0 = mu.ReadU32((c.S0 + 0x0u)); // lw $v0, 0x0($s0)
            // S1 = 8 is the mark for unfilled nodes, and S4 counts three values.
            c.S1 = 8u; // ori $s1, $zero, 0x8
            c.RA = 0x801B45C4u;
            Dispatcher.Call(c, m, c.V0);
            // Each pass draws one value with A2 = 3 and a sign-extended A1. S6 advances 2 bytes
            // per value when record halfword 0x30 is set and 4 bytes when it is clear, because
            // then the figure beside each value is read too.
            do {
                Poll(c, m);
                c.S0 = mu.ReadU16((c.S6 + 0u)); // lhu $s0, 0x0($s6)
                c.S6 += 2u; // addiu $s6, $s6, 0x2
                c.A0 = c.S2;
                c.A2 = 3u;
                c.A1 = c.S0 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801B45E0u;
                func_us_801B3EC8(c, m);
                c.V1 = mu.ReadU16((c.S5 + 48u)); // lhu $v1, 0x30($s5)
                // With halfword 0x30 set, the next four nodes are marked 8 and skipped instead of
                // drawing a comparison.
                if (c.V1 != 0) {
                    c.S2 = c.V0;
                } else {
                    c.S2 = c.V0;
                    c.V0 = mu.ReadU16((c.S6 + 0u)); // lhu $v0, 0x0($s6)
                    // Byte 0xC of the next node shows the sign of value minus figure: 0x28 when
                    // larger, 0x18 when smaller and 0x20 when equal. Byte 0xD is 0x70.
                    c.V0 = c.S0 - c.V0; // subu $v0, $s0, $v0
                    c.V0 = c.V0 << 16; // sll $v0, $v0, 16
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0) {
                        if ((int)c.V0 > 0) {
                            c.V0 = 0x28u;
                        } else {
                            c.V0 = 0x28u;
                            c.V0 = 0x18u;
                        }
                    } else {
                        c.V0 = 0x20u; // ori $v0, $zero, 0x20
                    }
                    mu.WriteU8((c.S2 + 12u), (byte)c.V0);
                    c.V0 = 0x70u; // ori $v0, $zero, 0x70
                    mu.WriteU8((c.S2 + 13u), (byte)c.V0); // sb $v0, 0xd($s2)
                    mu.WriteU16((c.S2 + 50u), 0); // sh $zero, 0x32($s2)
                    // The figure is passed as an unsigned halfword, unlike the sign-extended value
                    // at 316.
                    c.A1 = mu.ReadU16((c.S6 + 0u));
                    c.S6 += 2u; // addiu $s6, $s6, 0x2
                    c.A0 = mu.ReadU32((c.S2 + 0u));
                    c.A2 = 3u;
                    c.RA = 0x801B4644u;
                    func_us_801B3EC8(c, m);
                    c.S2 = c.V0;
                    goto L_next_pair;
                }
                mu.WriteU16((c.S2 + 50u), (ushort)c.S1); // sh $s1, 0x32($s2)
                c.S2 = mu.ReadU32((c.S2 + 0u)); // lw $s2, 0x0($s2)
                mu.WriteU16((c.S2 + 50u), (ushort)c.S1); // sh $s1, 0x32($s2)
                c.S2 = mu.ReadU32((c.S2 + 0u)); // lw $s2, 0x0($s2)
                mu.WriteU16((c.S2 + 50u), (ushort)c.S1); // sh $s1, 0x32($s2)
                c.S2 = mu.ReadU32((c.S2 + 0u)); // lw $s2, 0x0($s2)
                mu.WriteU16((c.S2 + 50u), (ushort)c.S1); // sh $s1, 0x32($s2)
                c.S2 = mu.ReadU32((c.S2 + 0u)); // lw $s2, 0x0($s2)
                L_next_pair:
                c.S4 += 1u; // addiu $s4, $s4, 0x1
                c.V0 = (((int)c.S4 < 3) ? 1u : 0u); // slti $v0, $s4, 0x3
            } while (c.V0 != 0);
            c.V0 = mu.ReadU16((c.S5 + 48u)); // lhu $v0, 0x30($s5)
            if (c.V0 != 0) {
                // 0x66666667 is the signed divide-by-10 multiplier: take HI, shift right 2, then
                // subtract the sign word. T0 is parked at SP+72 and reloaded before each use
                // because the calls in this loop may overwrite it.
                c.T0 = 0x66660000u;
            } else {
                c.T0 = 0x66660000u;
                c.S4 = 0u;
                c.T0 |= 0x6667u;
                mu.WriteU32((c.SP + 72u), c.T0); // sw $t0, 0x48($sp)
                // FP = 8 is the unfilled mark. S7 steps 3 bytes through the entries at 0x80181668,
                // one entry per pair.
                c.FP = 8u; // ori $fp, $zero, 0x8
                c.S7 = 0u; // or $s7, $zero, $zero
                // Four pairs of halfwords, each pair taking 4 bytes of S6. An equal pair marks six
                // nodes 8 and draws nothing.
                while (true) {
                    Poll(c, m);
                    c.S0 = mu.ReadU16((c.S6 + 0u)); // lhu $s0, 0x0($s6)
                    c.S6 += 2u; // addiu $s6, $s6, 0x2
                    c.S5 = mu.ReadU16((c.S6 + 0u)); // lhu $s5, 0x0($s6)
                    c.V0 = c.S0 << 16; // sll $v0, $s0, 16
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.S5 << 16; // sll $v0, $s5, 16
                    c.S1 = (uint)((int)c.V0 >> 16);
                    if (c.S3 == c.S1) {
                        c.S6 += 2u; // addiu $s6, $s6, 0x2
                    } else {
                        c.S6 += 2u; // addiu $s6, $s6, 0x2
                        c.A0 = c.S2;
                        c.A1 = 0x80180000u;
                        c.A1 += 0x1668u;
                        c.A1 = c.S7 + c.A1;
                        c.A2 = 3u;
                        c.A3 = 1u;
                        c.RA = 0x801B46ECu;
                        func_us_801B3FB4(c, m);
                        c.S2 = c.V0;
                        // If the second value is below the first, this draws first minus second
                        // with colour 0x68. Otherwise it draws second minus first with colour
                        // 0x58, so the drawn difference is not negative unless the 16-bit
                        // subtraction wraps.
                        c.V0 = (((int)c.S1 < (int)c.S3) ? 1u : 0u); // slt $v0, $s1, $s3
                        long product;
                        if (c.V0 == 0) {
                            c.A0 = c.S0 - c.S5; // subu $a0, $s0, $s5
                        } else {
                            c.A0 = c.S0 - c.S5; // subu $a0, $s0, $s5
                            c.V1 = c.A0 << 16; // sll $v1, $a0, 16
                            c.T0 = mu.ReadU32((c.SP + 72u)); // lw $t0, 0x48($sp)
                            c.V0 = (uint)((int)c.V1 >> 16);
                            // A difference of 37 gives HI = 14, and 14 >> 2 = 3, so two digits. A
                            // difference of 7 gives HI = 2, and 2 >> 2 = 0, so one digit.
                            // Subtracting the sign word adds 1 for negatives, so the quotient
                            // rounds toward zero.
                            product = (long)(int)c.V0 * (int)c.T0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.S5 = c.A0; // or $s5, $a0, $zero
                            c.V1 = (uint)((int)c.V1 >> 31);
                            c.V0 = c.HI; // mfhi $v0
                            c.V0 = (uint)((int)c.V0 >> 2);
                            c.V0 -= c.V1; // subu $v0, $v0, $v1
                            // Only the low 16 bits of the quotient are tested.
                            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
                            if (c.V0 != 0) {
                                c.S0 = 2u;
                            } else {
                                // For one digit, a node is marked 8 and skipped, so the colour and
                                // the value land one node later.
                                c.S0 = 2u;
                                c.S0 = 1u;
                                mu.WriteU16((c.S2 + 50u), (ushort)c.FP); // sh $fp, 0x32($s2)
                                c.S2 = mu.ReadU32((c.S2 + 0u)); // lw $s2, 0x0($s2)
                            }
                            c.V0 = 0x68u; // ori $v0, $zero, 0x68
                            goto L_write_segment;
                        }
                        c.A0 = c.S5 - c.S0; // subu $a0, $s5, $s0
                        c.V1 = c.A0 << 16; // sll $v1, $a0, 16
                        c.T0 = mu.ReadU32((c.SP + 72u)); // lw $t0, 0x48($sp)
                        c.V0 = (uint)((int)c.V1 >> 16);
                        product = (long)(int)c.V0 * (int)c.T0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.S5 = c.A0; // or $s5, $a0, $zero
                        c.V1 = (uint)((int)c.V1 >> 31);
                        c.V0 = c.HI; // mfhi $v0
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.V0 -= c.V1; // subu $v0, $v0, $v1
                        c.V0 = c.V0 << 16; // sll $v0, $v0, 16
                        if (c.V0 != 0) {
                            c.S0 = 2u;
                        } else {
                            c.S0 = 2u;
                            c.S0 = 1u;
                            mu.WriteU16((c.S2 + 50u), (ushort)c.FP); // sh $fp, 0x32($s2)
                            c.S2 = mu.ReadU32((c.S2 + 0u)); // lw $s2, 0x0($s2)
                        }
                        c.V0 = 0x58u; // ori $v0, $zero, 0x58
                        L_write_segment:
                        mu.WriteU8((c.S2 + 12u), (byte)c.V0); // sb $v0, 0xc($s2)
                        c.A1 = c.S5 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A0 = mu.ReadU32((c.S2 + 0u));
                        c.A2 = c.S0;
                        mu.WriteU8((c.S2 + 13u), 0); // sb $zero, 0xd($s2)
                        mu.WriteU16((c.S2 + 50u), 0); // sh $zero, 0x32($s2)
                        c.RA = 0x801B47A4u;
                        func_us_801B3EC8(c, m);
                        c.S2 = c.V0;
                        goto L_check_end;
                    }
                    // Counts 1 through 6, so six nodes are marked 8, the last after the test
                    // fails.
                    c.V1 = 0u; // or $v1, $zero, $zero
                    c.V1 += 1u; // addiu $v1, $v1, 0x1
                    while (true) {
                        Poll(c, m);
                        c.V0 = (((int)c.V1 < 6) ? 1u : 0u); // slti $v0, $v1, 0x6
                        mu.WriteU16((c.S2 + 50u), (ushort)c.FP); // sh $fp, 0x32($s2)
                        c.S2 = mu.ReadU32((c.S2 + 0u)); // lw $s2, 0x0($s2)
                        if (c.V0 == 0) break;
                        c.V1 += 1u; // addiu $v1, $v1, 0x1
                    }
                    c.V1 += 1u; // addiu $v1, $v1, 0x1
                    c.V1 -= 1u; // addiu $v1, $v1, -0x1
                    L_check_end:
                    if (c.S2 == 0) {
                        c.S4 += 1u; // addiu $s4, $s4, 0x1
                        goto L_restore_long;
                    }
                    c.S4 += 1u; // addiu $s4, $s4, 0x1
                    c.V0 = (((int)c.S4 < 4) ? 1u : 0u); // slti $v0, $s4, 0x4
                    if (c.V0 == 0) break;
                    c.S7 += 3u; // addiu $s7, $s7, 0x3
                }
                c.S7 += 3u; // addiu $s7, $s7, 0x3
            }
            // Every node left up to the end of the list is marked 8.
            if (c.S2 == 0) {
                c.V0 = 0x8u; // ori $v0, $zero, 0x8
            } else {
                c.V0 = 0x8u; // ori $v0, $zero, 0x8
                do {
                    Poll(c, m);
                    mu.WriteU16((c.S2 + 50u), (ushort)c.V0); // sh $v0, 0x32($s2)
                    c.S2 = mu.ReadU32((c.S2 + 0u)); // lw $s2, 0x0($s2)
                } while (c.S2 != 0);
            }
            L_restore_long:
            c.RA = mu.ReadU32((c.SP + 116u)); // lw $ra, 0x74($sp)
            c.FP = mu.ReadU32((c.SP + 112u)); // lw $fp, 0x70($sp)
            c.S7 = mu.ReadU32((c.SP + 108u)); // lw $s7, 0x6C($sp)
            c.S6 = mu.ReadU32((c.SP + 104u)); // lw $s6, 0x68($sp)
            c.S5 = mu.ReadU32((c.SP + 100u)); // lw $s5, 0x64($sp)
            c.S4 = mu.ReadU32((c.SP + 96u)); // lw $s4, 0x60($sp)
            c.S3 = mu.ReadU32((c.SP + 92u)); // lw $s3, 0x5C($sp)
            c.S2 = mu.ReadU32((c.SP + 88u)); // lw $s2, 0x58($sp)
            c.S1 = mu.ReadU32((c.SP + 84u)); // lw $s1, 0x54($sp)
            c.S0 = mu.ReadU32((c.SP + 80u)); // lw $s0, 0x50($sp)
            c.SP += 120u;
            return;
            L_case_801B4890:
            c.A0 = 6u;
            c.V0 = 0x80040000u;
            c.V0 = mu.ReadU32((c.V0 - 0x3848u));
            c.A1 = 0x53u;
            c.RA = 0x801B48A8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu; // addiu $v0, $zero, -0x1
            if (c.S1 == c.V0) goto L_restore_short;
            c.A0 = 0x80180000u;
            c.A0 += 0x854u; // addiu $a0, $a0, 0x854
            c.S2 = 0u; // or $s2, $zero, $zero
            c.RA = 0x801B48CCu;
            InitializeEntity_lib(c, m);
            // The node address is 0x80086FEC + index*52, built as ((index*3)*4 + index)*4. Index 3
            // gives 0x80087088.
            c.V0 = c.S1 << 1; // sll $v0, $s1, 1
            c.V0 += c.S1; // addu $v0, $v0, $s1
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V0 += c.S1; // addu $v0, $v0, $s1
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V1 = 0x80080000u;
            c.V1 += 0x6FECu;
            c.S0 = c.V0 + c.V1; // addu $s0, $v0, $v1
            // The index goes to record field 0x64, and bit 0x800000 is set in the word at 0x34.
            // Later steps rebuild the node address from 0x64.
            c.V0 = mu.ReadU32((c.S3 + 0x34u)); // lw $v0, 0x34($s3)
            c.V1 = 0x800000u; // lui $v1, 0x80
            mu.WriteU32((c.S3 + 0x64u), c.S1); // sw $s1, 0x64($s3)
            c.V0 |= c.V1; // or $v0, $v0, $v1
            if (c.S0 == 0) {
                mu.WriteU32((c.S3 + 0x34u), c.V0); // sw $v0, 0x34($s3)
                goto L_restore_short;
            }
            mu.WriteU32((c.S3 + 0x34u), c.V0); // sw $v0, 0x34($s3)
            // Loop constants are S1 = 8 for field 0x32, S3 = 0xBA, S7 = 0x7E and S5 = 0x80. S3 no
            // longer addresses the record inside this loop.
            c.S1 = 0x8u; // ori $s1, $zero, 0x8
            c.S3 = 0xBAu; // ori $s3, $zero, 0xBA
            c.S7 = 0x7Eu; // ori $s7, $zero, 0x7E
            c.S5 = 0x80u; // ori $s5, $zero, 0x80
            c.S6 = 0x80180000u;
            c.S6 += 0x1660u;
            // FP and the word at SP+48 both advance by 58 per node, whatever its kind. FP starts
            // at 0xFFFFFDB0, so its low byte is 0x80 at node 8 and 0xBA at node 9.
            c.T0 = 0xFFFFFDEAu;
            mu.WriteU32((c.SP + 48u), c.T0); // sw $t0, 0x30($sp)
            c.FP = 0xFFFFFDB0u;
            while (true) {
                Poll(c, m);
                // A node's layout follows its position: 0-5, 6-7, 8-9, 10, 11-14, and 15 onward.
                c.V0 = (((int)c.S2 < 6) ? 1u : 0u); // slti $v0, $s2, 0x6
                if (c.V0 == 0) {
                    c.V0 = 0x2u; // ori $v0, $zero, 0x2
                } else {
                    c.V0 = 0x2u; // ori $v0, $zero, 0x2
                    mu.WriteU8((c.S0 + 7u), (byte)c.V0); // sb $v0, 0x7($s0)
                    c.V0 = 0xC0u; // ori $v0, $zero, 0xC0
                    mu.WriteU8((c.S0 + 16u), (byte)c.S5); // sb $s5, 0x10($s0)
                    mu.WriteU8((c.S0 + 4u), (byte)c.S5); // sb $s5, 0x4($s0)
                    mu.WriteU8((c.S0 + 17u), (byte)c.S5); // sb $s5, 0x11($s0)
                    mu.WriteU8((c.S0 + 5u), (byte)c.S5); // sb $s5, 0x5($s0)
                    mu.WriteU8((c.S0 + 18u), (byte)c.S5); // sb $s5, 0x12($s0)
                    mu.WriteU8((c.S0 + 6u), (byte)c.S5); // sb $s5, 0x6($s0)
                    goto L_store_mode;
                }
                c.V0 = (((int)c.S2 < 8) ? 1u : 0u); // slti $v0, $s2, 0x8
                if (c.V0 == 0) {
                    c.V0 = 0x3u; // ori $v0, $zero, 0x3
                } else {
                    c.V0 = 0x3u; // ori $v0, $zero, 0x3
                    mu.WriteU8((c.S0 + 7u), (byte)c.V0); // sb $v0, 0x7($s0)
                    c.V0 = 0x76u; // ori $v0, $zero, 0x76
                    mu.WriteU16((c.S0 + 22u), (ushort)c.V0); // sh $v0, 0x16($s0)
                    mu.WriteU16((c.S0 + 10u), (ushort)c.V0); // sh $v0, 0xa($s0)
                    c.V0 = 0xCAu; // ori $v0, $zero, 0xCA
                    mu.WriteU16((c.S0 + 46u), (ushort)c.V0); // sh $v0, 0x2e($s0)
                    mu.WriteU16((c.S0 + 34u), (ushort)c.V0); // sh $v0, 0x22($s0)
                    c.V0 = 0xBFu; // ori $v0, $zero, 0xBF
                    mu.WriteU16((c.S0 + 44u), (ushort)c.S3); // sh $s3, 0x2c($s0)
                    mu.WriteU16((c.S0 + 32u), (ushort)c.S3); // sh $s3, 0x20($s0)
                    mu.WriteU16((c.S0 + 20u), (ushort)c.S3); // sh $s3, 0x14($s0)
                    mu.WriteU16((c.S0 + 8u), (ushort)c.S3); // sh $s3, 0x8($s0)
                    goto L_store_mode;
                }
                c.V0 = (((int)c.S2 < 10) ? 1u : 0u); // slti $v0, $s2, 0xA
                if (c.V0 == 0) {
                    c.V0 = 0x4u; // ori $v0, $zero, 0x4
                } else {
                    c.V0 = 0x4u; // ori $v0, $zero, 0x4
                    mu.WriteU8((c.S0 + 7u), (byte)c.V0); // sb $v0, 0x7($s0)
                    c.V0 = 0x114u; // ori $v0, $zero, 0x114
                    mu.WriteU16((c.S0 + 26u), (ushort)c.V0); // sh $v0, 0x1a($s0)
                    c.V0 = c.FP; // or $v0, $fp, $zero
                    mu.WriteU8((c.S0 + 36u), (byte)c.V0); // sb $v0, 0x24($s0)
                    mu.WriteU8((c.S0 + 12u), (byte)c.V0); // sb $v0, 0xc($s0)
                    c.V0 = mu.ReadU8((c.SP + 48u)); // lbu $v0, 0x30($sp)
                    mu.WriteU8((c.S0 + 25u), (byte)c.S7); // sb $s7, 0x19($s0)
                    mu.WriteU8((c.S0 + 13u), (byte)c.S7); // sb $s7, 0xd($s0)
                    mu.WriteU16((c.S0 + 44u), (ushort)c.S3); // sh $s3, 0x2c($s0)
                    mu.WriteU16((c.S0 + 32u), (ushort)c.S3); // sh $s3, 0x20($s0)
                    mu.WriteU16((c.S0 + 20u), (ushort)c.S3); // sh $s3, 0x14($s0)
                    mu.WriteU16((c.S0 + 8u), (ushort)c.S3); // sh $s3, 0x8($s0)
                    mu.WriteU16((c.S0 + 22u), (ushort)c.S7); // sh $s7, 0x16($s0)
                    mu.WriteU16((c.S0 + 10u), (ushort)c.S7); // sh $s7, 0xa($s0)
                    mu.WriteU16((c.S0 + 50u), (ushort)c.S1); // sh $s1, 0x32($s0)
                    mu.WriteU8((c.S0 + 48u), (byte)c.V0); // sb $v0, 0x30($s0)
                    mu.WriteU8((c.S0 + 24u), (byte)c.V0); // sb $v0, 0x18($s0)
                    c.V0 = 0xC2u; // ori $v0, $zero, 0xC2
                    mu.WriteU8((c.S0 + 49u), (byte)c.V0); // sb $v0, 0x31($s0)
                    mu.WriteU8((c.S0 + 37u), (byte)c.V0); // sb $v0, 0x25($s0)
                    c.V0 = 0xC2u; // ori $v0, $zero, 0xC2
                    mu.WriteU16((c.S0 + 46u), (ushort)c.V0); // sh $v0, 0x2e($s0)
                    mu.WriteU16((c.S0 + 34u), (ushort)c.V0); // sh $v0, 0x22($s0)
                    c.V0 = 0xC0u; // ori $v0, $zero, 0xC0
                    mu.WriteU16((c.S0 + 38u), (ushort)c.V0); // sh $v0, 0x26($s0)
                    // Nodes 8 and 9 write fields 0x26 and 0x32 themselves and bypass L_store_mode.
                    goto L_next_prim;
                }
                c.V0 = 0xAu; // ori $v0, $zero, 0xA
                if (c.S2 != c.V0) {
                    c.V0 = (((int)c.S2 < 15) ? 1u : 0u);
                } else {
                    c.V0 = (((int)c.S2 < 15) ? 1u : 0u);
                    c.A0 = 0x60u; // ori $a0, $zero, 0x60
                    c.A1 = 0x100u; // ori $a1, $zero, 0x100
                    c.A2 = 0x24u; // ori $a2, $zero, 0x24
                    c.A3 = 0x20u; // ori $a3, $zero, 0x20
                    c.RA = 0x801B4A30u;
                    func_us_801B11A0(c, m);
                    // S4 is first set here, to the halfword pairs at 0x80181530. Node 10 comes
                    // before the nodes that read from it.
                    c.S4 = 0x80180000u;
                    c.S4 += 0x1530u; // addiu $s4, $s4, 0x1530
                    c.V0 = 0x1A1u; // ori $v0, $zero, 0x1A1
                    mu.WriteU16((c.S0 + 14u), (ushort)c.V0); // sh $v0, 0xe($s0)
                    c.V0 = 0x10u; // ori $v0, $zero, 0x10
                    mu.WriteU16((c.S0 + 26u), (ushort)c.V0); // sh $v0, 0x1a($s0)
                    c.V0 = 0x60u; // ori $v0, $zero, 0x60
                    mu.WriteU8((c.S0 + 12u), (byte)c.V0); // sb $v0, 0xc($s0)
                    c.V0 = 0x24u; // ori $v0, $zero, 0x24
                    mu.WriteU8((c.S0 + 24u), (byte)c.V0); // sb $v0, 0x18($s0)
                    c.V0 = 0x20u; // ori $v0, $zero, 0x20
                    mu.WriteU8((c.S0 + 25u), (byte)c.V0); // sb $v0, 0x19($s0)
                    c.V0 = 0x11u; // ori $v0, $zero, 0x11
                    mu.WriteU8((c.S0 + 13u), 0); // sb $zero, 0xd($s0)
                    mu.WriteU16((c.S0 + 8u), (ushort)c.S5); // sh $s5, 0x8($s0)
                    mu.WriteU16((c.S0 + 10u), (ushort)c.S7); // sh $s7, 0xa($s0)
                    goto L_store_mode;
                }
                if (c.V0 == 0) {
                    c.V0 = 0xBu; // ori $v0, $zero, 0xB
                    goto L_tail_prim;
                }
                c.V0 = 0xBu; // ori $v0, $zero, 0xB
                if (c.S2 != c.V0) {
                    c.A0 = c.S0; // or $a0, $s0, $zero
                } else {
                    c.A0 = c.S0; // or $a0, $s0, $zero
                    // For node 11 only, four bytes at 0x80181660 are filled from the byte tables
                    // at 0x80181650 and 0x80181658. They are indexed by the words at 0x8003C9F8
                    // and 0x8003C9FC.
                    c.V1 = 0x80040000u;
                    c.V1 = mu.ReadU32((c.V1 - 0x3608u));
                    c.At = 0x80180000u;
                    c.At += c.V1;
                    c.V0 = mu.ReadU8((c.At + 0x1650u));
                    mu.WriteU8((c.S6 + 0u), (byte)c.V0); // sb $v0, 0x0($s6)
                    c.At = 0x80180000u;
                    c.At += c.V1;
                    c.V0 = mu.ReadU8((c.At + 0x1658u));
                    c.V1 = 0x80040000u;
                    c.V1 = mu.ReadU32((c.V1 - 0x3604u));
                    c.A1 = c.S6;
                    mu.WriteU8((c.S6 + 1u), (byte)c.V0); // sb $v0, 0x1($s6)
                    c.At = 0x80180000u;
                    c.At += c.V1;
                    c.V0 = mu.ReadU8((c.At + 0x1650u));
                    c.A2 = 8u;
                    mu.WriteU8((c.S6 + 2u), (byte)c.V0); // sb $v0, 0x2($s6)
                    c.At = 0x80180000u;
                    c.At += c.V1;
                    c.V0 = mu.ReadU8((c.At + 0x1658u));
                    c.A3 = 0u;
                    mu.WriteU8((c.S6 + 3u), (byte)c.V0); // sb $v0, 0x3($s6)
                    c.RA = 0x801B4AE8u;
                    func_us_801B3FB4(c, m);
                }
                // Each node from 11 on takes one halfword pair, offset by 186 and 160, and S4
                // advances 4 bytes.
                c.V0 = mu.ReadU16((c.S4 + 0u)); // lhu $v0, 0x0($s4)
                c.S4 += 2u; // addiu $s4, $s4, 0x2
                c.V0 += 186u;
                mu.WriteU16((c.S0 + 8u), (ushort)c.V0); // sh $v0, 0x8($s0)
                c.V0 = mu.ReadU16((c.S4 + 0u)); // lhu $v0, 0x0($s4)
                c.V1 = c.S2 - 11u;
                c.V0 += 160u;
                mu.WriteU16((c.S0 + 10u), (ushort)c.V0); // sh $v0, 0xa($s0)
                // (S2 - 11) / 2, rounded toward zero, picks the word at 0x8003C9F8 plus 4 times
                // that. Nodes 13 and 14 both read 0x8003C9FC.
                c.V0 = c.V1 >> 31;
                c.V0 = c.V1 + c.V0;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 = c.V0 << 2; // sll $v0, $v0, 2
                c.At = 0x80040000u;
                c.At += c.V0;
                c.V0 = mu.ReadU32((c.At - 0x3608u));
                // When that word is below 4 and S2 - 11 is odd, field 8 drops by 4. Node 14 has S2
                // - 11 = 3.
                c.V0 = (((int)c.V0 < 4) ? 1u : 0u);
                if (c.V0 == 0) {
                    c.S4 += 2u; // addiu $s4, $s4, 0x2
                } else {
                    c.S4 += 2u; // addiu $s4, $s4, 0x2
                    c.V0 = c.V1 & 1u; // andi $v0, $v1, 0x1
                    if (c.V0 == 0) {
                        c.V0 = 0x196u; // ori $v0, $zero, 0x196
                        goto L_store_clut;
                    }
                    c.V0 = 0x196u; // ori $v0, $zero, 0x196
                    c.V0 = mu.ReadU16((c.S0 + 8u)); // lhu $v0, 0x8($s0)
                    c.V0 -= 4u;
                    mu.WriteU16((c.S0 + 8u), (ushort)c.V0); // sh $v0, 0x8($s0)
                }
                c.V0 = 0x196u; // ori $v0, $zero, 0x196
                L_store_clut:
                mu.WriteU16((c.S0 + 14u), (ushort)c.V0); // sh $v0, 0xe($s0)
                c.V0 = 0x1Eu; // ori $v0, $zero, 0x1E
                mu.WriteU16((c.S0 + 26u), (ushort)c.V0); // sh $v0, 0x1a($s0)
                c.V0 = 0x11u; // ori $v0, $zero, 0x11
                mu.WriteU8((c.S0 + 24u), (byte)c.S1); // sb $s1, 0x18($s0)
                mu.WriteU8((c.S0 + 25u), (byte)c.S1); // sb $s1, 0x19($s0)
                L_store_mode:
                mu.WriteU16((c.S0 + 38u), (ushort)c.V0); // sh $v0, 0x26($s0)
                mu.WriteU16((c.S0 + 50u), (ushort)c.S1); // sh $s1, 0x32($s0)
                goto L_next_prim;
                L_tail_prim:
                c.V0 = mu.ReadU16((c.S4 + 0u)); // lhu $v0, 0x0($s4)
                c.S4 += 2u; // addiu $s4, $s4, 0x2
                c.V0 += 186u;
                mu.WriteU16((c.S0 + 8u), (ushort)c.V0); // sh $v0, 0x8($s0)
                c.V1 = mu.ReadU16((c.S4 + 0u));
                c.S4 += 2u; // addiu $s4, $s4, 0x2
                c.V0 = 0x196u; // ori $v0, $zero, 0x196
                mu.WriteU16((c.S0 + 14u), (ushort)c.V0); // sh $v0, 0xe($s0)
                c.V0 = 0x1Eu; // ori $v0, $zero, 0x1E
                mu.WriteU16((c.S0 + 26u), (ushort)c.V0); // sh $v0, 0x1a($s0)
                c.V0 = 0x11u; // ori $v0, $zero, 0x11
                mu.WriteU8((c.S0 + 24u), (byte)c.S1); // sb $s1, 0x18($s0)
                mu.WriteU8((c.S0 + 25u), (byte)c.S1); // sb $s1, 0x19($s0)
                mu.WriteU16((c.S0 + 38u), (ushort)c.V0); // sh $v0, 0x26($s0)
                mu.WriteU16((c.S0 + 50u), (ushort)c.S1); // sh $s1, 0x32($s0)
                c.V1 += 160u;
                mu.WriteU16((c.S0 + 10u), (ushort)c.V1);
                L_next_prim:
                c.FP += 58u;
                c.S2 += 1u; // addiu $s2, $s2, 0x1
                // The counter is advanced before the null test and written back after the loop, so
                // SP+48 ends one step past the last node.
                c.T0 = mu.ReadU32((c.SP + 48u)); // lw $t0, 0x30($sp)
                c.S0 = mu.ReadU32((c.S0 + 0u)); // lw $s0, 0x0($s0)
                c.T0 += 58u; // addiu $t0, $t0, 0x3A
                if (c.S0 == 0) break;
                mu.WriteU32((c.SP + 48u), c.T0); // sw $t0, 0x30($sp)
            }
            mu.WriteU32((c.SP + 48u), c.T0); // sw $t0, 0x30($sp)
            goto L_restore_short;
            L_case_801B4BE0:
            c.V0 = mu.ReadU16((c.S3 + 46u)); // lhu $v0, 0x2E($s3)
            if (c.V0 != 0) {
                c.S2 = 0u; // or $s2, $zero, $zero
            } else {
                c.S2 = 0u; // or $s2, $zero, $zero
                c.S1 = 0x104u; // ori $s1, $zero, 0x104
                c.S0 = 0x80180000u;
                c.S0 += 0x1528u;
                do {
                    Poll(c, m);
                    c.A0 = mu.ReadU32((c.S0 + 0x0u));
                    c.A1 = 0x1Au;
                    c.A2 = c.S1 & 0xFFFFu;
                    c.S1 += 16u; // addiu $s1, $s1, 0x10
                    c.S0 += 4u; // addiu $s0, $s0, 0x4
                    c.S2 += 1u; // addiu $s2, $s2, 0x1
                    c.RA = 0x801B4C18u;
                    func_us_801B0FBC(c, m);
                    c.V0 = (((int)c.S2 < 2) ? 1u : 0u); // slti $v0, $s2, 0x2
                } while (c.V0 != 0);
                c.V0 = mu.ReadU16((c.S3 + 46u)); // lhu $v0, 0x2E($s3)
                c.V0 += 1u;
                mu.WriteU16((c.S3 + 46u), (ushort)c.V0); // sh $v0, 0x2E($s3)
                goto L_restore_short;
            }
            c.V0 = 0x801D0000u;
            c.V0 = mu.ReadU32((c.V0 + 0x5284u));
            // Step 2 begins once bit 0x400 of the word at 0x801D5284 is set, with field 0x7C = 16
            // as a countdown.
            c.V0 &= 0x400u; // andi $v0, $v0, 0x400
            if (c.V0 == 0) goto L_restore_short;
            c.A0 = 2u;
            c.RA = 0x801B4C58u;
            SetStep_lib(c, m);
            c.V0 = 0x10u; // ori $v0, $zero, 0x10
            mu.WriteU16((c.S3 + 124u), (ushort)c.V0); // sh $v0, 0x7C($s3)
            goto L_restore_short;
            L_case_801B4C64:
            c.V0 = mu.ReadU16((c.S3 + 124u)); // lhu $v0, 0x7C($s3)
            c.V0 -= 1u;
            mu.WriteU16((c.S3 + 124u), (ushort)c.V0); // sh $v0, 0x7C($s3)
            c.V0 = c.V0 & 0xFFFFu; // andi $v0, $v0, 0xFFFF
            if (c.V0 != 0) {
                c.S2 = 0x9u; // ori $s2, $zero, 0x9
                goto L_restore_short;
            }
            c.S2 = 0x9u; // ori $s2, $zero, 0x9
            // Rebuilds the node from field 0x64 (index*52 + 0x80086FEC) and redraws through this
            // same routine.
            c.V0 = mu.ReadU32((c.S3 + 0x64u)); // lw $v0, 0x64($s3)
            c.V1 = c.V0 << 1; // sll $v1, $v0, 1
            c.V1 += c.V0; // addu $v1, $v1, $v0
            c.V1 = c.V1 << 2; // sll $v1, $v1, 2
            c.V1 += c.V0; // addu $v1, $v1, $v0
            c.V1 = c.V1 << 2; // sll $v1, $v1, 2
            c.V0 = 0x80080000u;
            c.V0 += 0x6FECu;
            c.S0 = c.V1 + c.V0; // addu $s0, $v1, $v0
            c.A0 = c.S0;
            c.RA = 0x801B4CB0u;
            func_us_801B420C(c, m);
            // S2 = 9 counted down to 0 follows 10 links. Then nodes 11 through 17 get field 0x32
            // cleared.
            do {
                Poll(c, m);
                c.S0 = mu.ReadU32((c.S0 + 0x0u)); // lw $s0, 0x0($s0)
                c.S2 -= 1u; // addiu $s2, $s2, -0x1
            } while ((int)c.S2 >= 0);
            c.S2 = 0u; // or $s2, $zero, $zero
            c.S2 += 1u; // addiu $s2, $s2, 0x1
            while (true) {
                Poll(c, m);
                c.V0 = (((int)c.S2 < 7) ? 1u : 0u); // slti $v0, $s2, 0x7
                mu.WriteU16((c.S0 + 50u), 0); // sh $zero, 0x32($s0)
                c.S0 = mu.ReadU32((c.S0 + 0u)); // lw $s0, 0x0($s0)
                if (c.V0 == 0) break;
                c.S2 += 1u; // addiu $s2, $s2, 0x1
            }
            c.S2 += 1u; // addiu $s2, $s2, 0x1
            c.A0 = 3u;
            c.RA = 0x801B4CE4u;
            SetStep_lib(c, m);
            // Fields 0x7C and 0x7E start from 0 for step 3.
            mu.WriteU16((c.S3 + 124u), 0); // sh $zero, 0x7C($s3)
            mu.WriteU16((c.S3 + 126u), 0); // sh $zero, 0x7E($s3)
            goto L_restore_short;
            L_case_801B4CF0:
            c.A3 = 0x42u;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FECu;
            c.A1 = mu.ReadU16((c.S3 + 124u));
            c.V0 = mu.ReadU32((c.S3 + 0x64u)); // lw $v0, 0x64($s3)
            c.A1 += 1u;
            c.A0 = c.V0 << 1;
            c.A0 += c.V0;
            c.A0 = c.A0 << 2;
            c.A0 += c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = mu.ReadU16((c.S3 + 126u)); // lhu $v0, 0x7E($s3)
            c.A0 += c.V1;
            mu.WriteU16((c.S3 + 124u), (ushort)c.A1);
            c.A2 = mu.ReadU16((c.S3 + 124u));
            c.V0 += 64u;
            mu.WriteU16((c.S3 + 126u), (ushort)c.V0); // sh $v0, 0x7E($s3)
            c.A1 = mu.ReadU16((c.S3 + 126u));
            c.V0 = 0x18u; // ori $v0, $zero, 0x18
            mu.WriteU32((c.SP + 16u), c.V0); // sw $v0, 0x10($sp)
            c.V0 = 0x32u; // ori $v0, $zero, 0x32
            mu.WriteU32((c.SP + 20u), c.V0); // sw $v0, 0x14($sp)
            c.V0 = 0x1u; // ori $v0, $zero, 0x1
            c.A2 = c.A2 << 1;
            c.A2 &= 0xFFFEu;
            mu.WriteU32((c.SP + 24u), c.V0); // sw $v0, 0x18($sp)
            c.RA = 0x801B4D5Cu;
            func_us_801B245C(c, m);
            c.V1 = mu.ReadU16((c.S3 + 124u)); // lhu $v1, 0x7C($s3)
            c.V0 = 0x10u; // ori $v0, $zero, 0x10
            // Step 4 follows when 0x7C reaches 16.
            if (c.V1 != c.V0) goto L_restore_short;
            c.A0 = 4u;
            c.RA = 0x801B4D74u;
            SetStep_lib(c, m);
            goto L_restore_short;
            L_case_801B4D7C:
            c.V0 = mu.ReadU32((c.S3 + 0x64u)); // lw $v0, 0x64($s3)
            c.A0 = c.V0 << 1;
            c.A0 += c.V0;
            c.A0 = c.A0 << 2;
            c.A0 += c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x80080000u;
            c.V0 += 0x6FECu;
            c.A0 += c.V0;
            c.RA = 0x801B4DA8u;
            func_us_801B420C(c, m);
            c.V0 = 0x801D0000u;
            c.V0 = mu.ReadU32((c.V0 + 0x5284u));
            c.V0 &= 0x400u; // andi $v0, $v0, 0x400
            // Unlike step 2, this waits until bit 0x400 is clear. It then presets 0x7E = 0x400 and
            // 0x7C = 16, the values step 3 ends on, and moves to step 8.
            if (c.V0 != 0) {
                c.A0 = 8u;
                goto L_restore_short;
            }
            c.A0 = 8u;
            c.V0 = 0x400u; // ori $v0, $zero, 0x400
            mu.WriteU16((c.S3 + 126u), (ushort)c.V0); // sh $v0, 0x7E($s3)
            c.V0 = 0x10u; // ori $v0, $zero, 0x10
            mu.WriteU16((c.S3 + 124u), (ushort)c.V0); // sh $v0, 0x7C($s3)
            c.RA = 0x801B4DD4u;
            SetStep_lib(c, m);
            goto L_restore_short;
            L_case_801B4DDC:
            c.A3 = 0x42u;
            // Mirror of step 3: 0x7C drops by 1 and 0x7E by 64 each pass, so both reach 0 after 16
            // passes.
            c.A1 = mu.ReadU16((c.S3 + 124u));
            c.V1 = mu.ReadU32((c.S3 + 0x64u)); // lw $v1, 0x64($s3)
            c.A1 -= 1u;
            c.V0 = c.V1 << 1; // sll $v0, $v1, 1
            c.V0 += c.V1; // addu $v0, $v0, $v1
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V0 += c.V1; // addu $v0, $v0, $v1
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V1 = 0x80080000u;
            c.V1 += 0x6FECu;
            c.S0 = c.V0 + c.V1; // addu $s0, $v0, $v1
            c.V0 = mu.ReadU16((c.S3 + 126u)); // lhu $v0, 0x7E($s3)
            c.A0 = c.S0;
            mu.WriteU16((c.S3 + 124u), (ushort)c.A1);
            c.A2 = mu.ReadU16((c.S3 + 124u));
            c.V0 -= 64u;
            mu.WriteU16((c.S3 + 126u), (ushort)c.V0); // sh $v0, 0x7E($s3)
            c.A1 = mu.ReadU16((c.S3 + 126u));
            c.V0 = 0x18u; // ori $v0, $zero, 0x18
            mu.WriteU32((c.SP + 16u), c.V0); // sw $v0, 0x10($sp)
            c.V0 = 0x32u; // ori $v0, $zero, 0x32
            mu.WriteU32((c.SP + 20u), c.V0); // sw $v0, 0x14($sp)
            c.V0 = 0x1u; // ori $v0, $zero, 0x1
            c.A2 = c.A2 << 1;
            c.A2 &= 0xFFFEu;
            mu.WriteU32((c.SP + 24u), c.V0); // sw $v0, 0x18($sp)
            c.RA = 0x801B4E4Cu;
            func_us_801B245C(c, m);
            c.V0 = mu.ReadU16((c.S3 + 124u)); // lhu $v0, 0x7C($s3)
            if (c.V0 != 0) {
                c.S2 = 0x9u; // ori $s2, $zero, 0x9
                goto L_restore_short;
            }
            c.S2 = 0x9u; // ori $s2, $zero, 0x9
            // At zero, the first 10 links are skipped and every later node is marked 8 before step
            // 9.
            do {
                Poll(c, m);
                c.S0 = mu.ReadU32((c.S0 + 0x0u)); // lw $s0, 0x0($s0)
                c.S2 -= 1u; // addiu $s2, $s2, -0x1
            } while ((int)c.S2 >= 0);
            if (c.S0 == 0) {
                c.V0 = 0x8u; // ori $v0, $zero, 0x8
            } else {
                c.V0 = 0x8u; // ori $v0, $zero, 0x8
                do {
                    Poll(c, m);
                    mu.WriteU16((c.S0 + 50u), (ushort)c.V0); // sh $v0, 0x32($s0)
                    c.S0 = mu.ReadU32((c.S0 + 0u)); // lw $s0, 0x0($s0)
                } while (c.S0 != 0);
            }
            c.A0 = 9u;
            c.RA = 0x801B4E90u;
            SetStep_lib(c, m);
            goto L_restore_short;
            L_case_801B4E98:
            c.A0 = c.S3;
            c.RA = 0x801B4EA0u;
            // The record is destroyed, and the routine leaves through the common exit below.
            DestroyEntity_lib(c, m);
            L_restore_short:
            c.RA = mu.ReadU32((c.SP + 92u)); // lw $ra, 0x5C($sp)
            c.FP = mu.ReadU32((c.SP + 88u)); // lw $fp, 0x58($sp)
            c.S7 = mu.ReadU32((c.SP + 84u)); // lw $s7, 0x54($sp)
            c.S6 = mu.ReadU32((c.SP + 80u)); // lw $s6, 0x50($sp)
            c.S5 = mu.ReadU32((c.SP + 76u)); // lw $s5, 0x4C($sp)
            c.S4 = mu.ReadU32((c.SP + 72u)); // lw $s4, 0x48($sp)
            c.S3 = mu.ReadU32((c.SP + 68u)); // lw $s3, 0x44($sp)
            c.S2 = mu.ReadU32((c.SP + 64u)); // lw $s2, 0x40($sp)
            c.S1 = mu.ReadU32((c.SP + 60u)); // lw $s1, 0x3C($sp)
            c.S0 = mu.ReadU32((c.SP + 56u)); // lw $s0, 0x38($sp)
            c.SP += 96u;
            return;
        }
    }
}
