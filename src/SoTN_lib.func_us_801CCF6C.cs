/*
 * Drives a record that sets itself up from an 8-byte table entry when its halfword at +0x2C is
 * zero, selecting the entry by its halfword at +0x30. On each call a countdown at +0x42 gates a
 * batch of up to +0x1E new records, obtained through the routine pointer stored at
 * 0x80040000-0x3834. Each new record is passed to DestroyEntity_lib and then given this record's
 * +0x1A, the +0x8C pointer, words 0 and 4, and an offset +0x30. A running total at +0x22 is
 * checked against the limit at +0x1C. Reaching that limit, or failing to obtain a record while
 * +0x10 is 1, makes the record call DestroyEntity_lib on itself.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_lib {
    // 0x801CCF6C
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801CCF6C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        
        c.SP -= 0x30;
        a.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x2C, c.RA);
        a.WriteU32(c.SP + 0x28, c.S4);
        a.WriteU32(c.SP + 0x24, c.S3);
        a.WriteU32(c.SP + 0x20, c.S2);
        a.WriteU32(c.SP + 0x1C, c.S1);
        c.V0 = a.ReadU16(c.S0 + 0x2C);
        c.S2 = a.ReadU16(c.S0 + 0x30);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 += 0x830;
            c.RA = 0x801CCFAC;
            InitializeEntity_lib(c, m);  // jal	InitializeEntity
            // Entries are 8 bytes wide from 0x80182AE0, so index 3 reads the entry at 0x80182AF8.
            // S2 is reused later as the loop counter.
            c.V1 = c.S2 << 3;
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU8(c.At + 0x2AE0);
            a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU8(c.At + 0x2AE2);
            a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x2AE4);
            // Halfword 2 packs a batch size in its low 7 bits, a flag in bit 7 and a signed mode
            // in its high byte. For example, 0x0283 gives a size of 3, a flag of 1 and a mode of
            // 2.
            c.V0 = c.V0 & 0x7F;
            a.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x2AE6);
            // Halfword 3 keeps its low 7 bits as the timer reload in +0x20. Bit 7 presets +0x42 to
            // that reload, and the high byte goes to +0x3E.
            c.A0 = c.V0 & 0x7F;
            a.WriteU16(c.S0 + 0x20, (ushort)c.A0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x2AE6);
            c.V0 = c.V0 & 0x80;
            if (c.V0 != 0) {
                a.WriteU16(c.S0 + 0x42, (ushort)c.A0);
            }

            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x2AE6);
            c.V0 = c.V0 << 16;
            // Shifting left 16 and then arithmetic right 24 sign-extends bits 8 to 15, so 0xFF05
            // becomes -1 and is stored as 0xFFFF.
            c.V0 = (uint)((int)c.V0 >> 24);  // sra	$v0, $v0, 24
            a.WriteU16(c.S0 + 0x3E, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x2AE4);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 24);  // sra	$v0, $v0, 24
            a.WriteU16(c.S0 + 0x44, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x2AE4);
            c.V0 = c.V0 >> 7;
            c.V0 = c.V0 & 0x1;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x2AE0);
            c.V0 = c.V0 & 0xFF00;
            a.WriteU16(c.S0 + 0x6A, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x2AE2);
            c.V1 = a.ReadU16(c.S0 + 0x44);
            a.WriteU16(c.S0 + 0x22, (ushort)0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 24);  // sra	$v0, $v0, 24
            a.WriteU16(c.S0 + 0x10, (ushort)c.V0);
            c.V0 = 0x1;
            // +0x44 is read back unsigned, so a negative mode matches no case. Mode 0 sets bit
            // 0x8000000 in the word at +0x34, and mode 2 copies words 0 and 4. Any other mode does
            // neither.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // slti $v0, $v1, 0x2
                goto label;
            }

            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // slti $v0, $v1, 0x2
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.V1 = 0x8000000;  // lui	$v1, 0x800
                    goto label_1;
                }

                c.V1 = 0x8000000;  // lui	$v1, 0x800
                goto label;
            }

            c.V0 = 0x2;
            if (c.V1 != c.V0) {
                goto label;
            }

            goto label_11;

        label_1:
            c.V0 = a.ReadU32(c.S0 + 0x34);
            c.V0 |= c.V1;
            a.WriteU32(c.S0 + 0x34, c.V0);
            goto label;
        }

        // On later calls only mode 2 acts, recopying words 0 and 4 from the +0x8C record every
        // time.
        c.V1 = a.ReadU16(c.S0 + 0x44);
        if ((int)c.V1 < 0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // slti $v0, $v1, 0x2
            goto label;
        }

        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // slti $v0, $v1, 0x2
        if (c.V0 != 0) {
            c.V0 = 0x2;
            goto label;
        }

        c.V0 = 0x2;
        if (c.V1 != c.V0) {
            goto label;
        }

    label_11:
        c.S1 = a.ReadU32(c.S0 + 0x8C);
        c.V0 = a.ReadU32(c.S1);
        a.WriteU32(c.S0, c.V0);
        c.V0 = a.ReadU32(c.S1 + 0x4);
        a.WriteU32(c.S0 + 0x4, c.V0);

    label:
        c.V0 = a.ReadU16(c.S0 + 0x42);
        if (c.V0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.V0 = a.ReadU16(c.S0 + 0x42);
            c.V0 -= 0x1;
            a.WriteU16(c.S0 + 0x42, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0) {
                goto label_4;
            }

            c.V0 = a.ReadU16(c.S0 + 0x20);
            a.WriteU16(c.S0 + 0x42, (ushort)c.V0);
        }

        // A batch size of zero skips the loop but still reloads the timer.
        c.S3 = (uint)(short)a.ReadU16(c.S0 + 0x1E);  // lh	$s3, 0x1E($s0)
        if ((int)c.S3 > 0) {
            c.S4 = 0x1;

            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x3E);  // lh	$v0, 0x3E($s0)
                // +0x3E picks the call arguments: 0 uses 0xA0 and 0xC0, and 1 uses 0xE0 and 0x100.
                if (c.V0 != 0) {
                    c.A0 = 0xA0;
                } else {
                    c.A0 = 0xA0;
                    c.V0 = 0x80040000;
                    // lw $v0, -0x3834($v0)
                    c.V0 = a.ReadU32(c.V0 - 0x3834);
                    c.A1 = 0xC0;
                    c.RA = 0x801CD1B0;
                    // jalr $v0
                    Dispatcher.Call(c, m, c.V0);
                    c.S1 = c.V0;
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x3E);  // lh	$v0, 0x3E($s0)
                }

                if (c.V0 != c.S4) {
                    c.A0 = 0xE0;
                } else {
                    c.A0 = 0xE0;
                    c.V0 = 0x80040000;
                    // lw $v0, -0x3834($v0)
                    c.V0 = a.ReadU32(c.V0 - 0x3834);
                    c.A1 = 0x100;
                    c.RA = 0x801CD1D8;
                    // jalr $v0
                    Dispatcher.Call(c, m, c.V0);
                    c.S1 = c.V0;
                }

                // When no record was obtained the batch stops, and the timer reload after the loop
                // is skipped.
                if (c.S1 != 0) {
                    goto label_6;
                }

                c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x10);  // lh	$v0, 0x10($s0)
                if (c.V0 != c.S4) {
                    goto label_4;
                }

            label_7:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801CD1FC;
                DestroyEntity_lib(c, m);  // jal	DestroyEntity
                goto label_4;

            label_6:
                c.A0 = c.S1;
                c.RA = 0x801CD20C;
                DestroyEntity_lib(c, m);  // jal	DestroyEntity
                c.V0 = a.ReadU16(c.S0 + 0x1A);
                a.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x1A);  // lh	$v0, 0x1A($s0)
                // A zero in +0x1A never returns; execution spins here, only polling interrupts.
                if (c.V0 == 0) {
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                    }
                }

                // The value indexes a table of 4-byte words at 0x801806C4, so 0x39 reads from
                // 0x801807A8.
                c.V0 = a.ReadU16(c.S1 + 0x26);
                c.V0 <<= 2;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = a.ReadU32(c.At + 0x6C4);
                a.WriteU32(c.S1 + 0x28, c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x6A);
                a.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + 0x8C);
                a.WriteU32(c.S1 + 0x8C, c.V0);
                c.V0 = a.ReadU32(c.S0);
                a.WriteU32(c.S1, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0x4);
                a.WriteU32(c.S1 + 0x4, c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x14);
                a.WriteU16(c.S1 + 0x14, (ushort)c.V0);

                // When the +0x32 flag is set, the offset is the running total in +0x22, which
                // keeps growing across batches. Otherwise it is the index within this batch, which
                // restarts at 0.
                c.V0 = a.ReadU16(c.S0 + 0x32);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S1 + 0x30);
                    c.V1 = a.ReadU16(c.S0 + 0x22);
                    c.V0 += c.V1;
                } else {
                    c.V0 = a.ReadU16(c.S1 + 0x30);
                    c.V0 += c.S2;
                }

                a.WriteU16(c.S1 + 0x30, (ushort)c.V0);

                // With a limit of 4 in +0x1C, the fourth record made ends the spawning record and
                // the function returns at once.
                c.V0 = a.ReadU16(c.S0 + 0x22);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x1C);  // lh	$v1, 0x1C($s0)
                c.V0 += 0x1;
                a.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);  // sra	$v0, $v0, 16
                if (c.V0 == c.V1) {
                    c.S2 += 0x1;
                    goto label_7;
                }

                c.S2 += 0x1;
                c.V0 = (uint)((int)c.S2 < (int)c.S3 ? 1 : 0);  // slt	$v0, $s2, $s3
            } while (c.V0 != 0);
        }

        // A completed batch reloads the timer, so the next batch waits that many calls.
        c.V0 = a.ReadU16(c.S0 + 0x20);
        a.WriteU16(c.S0 + 0x42, (ushort)c.V0);

    label_4:
        c.RA = a.ReadU32(c.SP + 0x2C);
        c.S4 = a.ReadU32(c.SP + 0x28);
        c.S3 = a.ReadU32(c.SP + 0x24);
        c.S2 = a.ReadU32(c.SP + 0x20);
        c.S1 = a.ReadU32(c.SP + 0x1C);
        c.S0 = a.ReadU32(c.SP + 0x18);
        c.SP += 0x30;
        return;
    }
}
