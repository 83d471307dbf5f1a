/*
 * Runs one frame of an entity's state machine: A0 holds the entity, the halfword at +44 is the
 * step, and the step indexes a table of code addresses whose handler runs before the sparkle pass
 * or the epilogue. Handlers claim an entry in a 31-entry halfword table and a chain of 52-byte
 * records at 0x80086FEC, with the chain index kept at +100. Over fixed frame counts at +124 and
 * +134 they lay out and move those records, render bytes into a scratch buffer uploaded with
 * LoadTPage, and finally call DestroyEntity_rcen. Each record's word at offset 0 links to the next
 * one.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;

public static partial class SoTN_rcen {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCEN_EntityRelicOrb_Impl(CpuContext c, IMemory m) {
        var psm = (PSMemory) m;
        // Reserves 80 bytes of emulated stack. RA and S0-S5 are stored at SP+48..72 and reloaded
        // at L_23.
        c.SP -= 80;
        psm.WriteU32(c.SP + 52, c.S1);
        // S1 keeps the entity pointer from A0 for the handlers up to L_22.
        c.S1 = c.A0;
        psm.WriteU32(c.SP + 72, c.RA);
        psm.WriteU32(c.SP + 68, c.S5);
        psm.WriteU32(c.SP + 64, c.S4);
        psm.WriteU32(c.SP + 60, c.S3);
        psm.WriteU32(c.SP + 56, c.S2);
        psm.WriteU32(c.SP + 48, c.S0);
        // +48 holds a parameter whose low 15 bits (S4) select per-entity table entries further
        // down; +44 is the step.
        c.V0 = psm.ReadU16(c.S1 + 48);
        c.V1 = psm.ReadU16(c.S1 + 44);
        // Step 0 goes straight to the bound check. For steps 1 to 4, a nonzero byte at entity+72
        // forces the step to 5, and V1 is reread so dispatch uses 5. Steps 5 and up skip that byte
        // test.
        if (c.V1 == 0) {
            c.S4 = c.V0 & 0x7FFF;
        } else {
            c.S4 = c.V0 & 0x7FFF;
            c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
                goto L_0;
            }
            c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
            c.V0 = psm.ReadU8(c.S1 + 72);
            if (c.V0 == 0) {
                c.V0 = 5;
            } else {
                c.V0 = 5;
                psm.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V1 = psm.ReadU16(c.S1 + 44);
            }
        }
        c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
        // Steps of 10 or more have no table entry and go directly to the shared pass at L_19.
        L_0:
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L_19;
        }
        c.V0 = c.V1 << 2;
        // The table holds 4-byte code addresses at 0x801A0000 - 24012. Step 3, for example, reads
        // the word 12 bytes in.
        c.At = 0x801A0000u;
        c.At += c.V0;
        c.V0 = psm.ReadU32(c.At - 24012);
        uint target = c.V0;
        // Each known handler address continues at its label in this method.
        switch (target) {
            case 0x801A65D4u:
                goto L_1;
            case 0x801A67A4u:
                goto L_5;
            case 0x801A6804u:
                goto L_6;
            case 0x801A69C4u:
                goto L_10;
            case 0x801A6A8Cu:
                goto L_11;
            case 0x801A6B3Cu:
                goto L_12;
            case 0x801A6CB4u:
                goto L_16;
            case 0x801A6E14u:
                goto L_19;
            case 0x801A7190u:
                goto L_24;
            case 0x801A7274u:
                goto L_25;
            case 0x801A7450u:
                goto L_27;
            case 0x801A7528u:
                goto L_28;
            case 0x801A762Cu:
                goto L_31;
        }
        // An address outside this list is run through Dispatcher.Call, and the method returns
        // right after it.
        Dispatcher.Call(c, m, c.V0);
        return;
        L_1:
        c.V0 = c.S4 & 0xFFFF;
        c.At = 0x80090000u;
        c.At += c.V0;
        c.V0 = psm.ReadU8(c.At + 0x7964);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            goto L_17;
        }
        // Calls the routine at 0x801A4594 with A0 = 0x80180504 before any table entry is claimed.
        c.A0 = 0x80180000u;
        c.A0 += 0x504;
        c.S0 = 0;
        c.RA = 0x801A6604u;
        Dispatcher.Call(c, m, 0x801A4594u);
        // S5 = 0x801AD394, a table of halfwords. The loop looks for the first zero entry and
        // leaves its index in S0. Example: if entries 0 and 1 are nonzero and entry 2 is zero, the
        // loop exits to L_2 with S0 = 2.
        c.S5 = 0x801B0000u;
        c.S5 -= 0x2C6C;
        c.V0 = c.S0 << 16;
        while (true) {
            Poll(c, m);
            // A signed (S0 << 16) >> 15 yields the sign-extended halfword index times 2, which is
            // the byte offset into the table.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 += c.S5;
            c.V0 = psm.ReadU16(c.V0);
            if (c.V0 == 0) {
                c.V0 = c.S0 + 1;
                goto L_2;
            }
            c.V0 = c.S0 + 1;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The loop stops after index 30, so at most 31 entries are checked. A full table
            // leaves S0 = 31.
            c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
        L_2:
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        // An index of 31 or more means no zero entry was found. That case falls through to write
        // step 0 and return.
        c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
        if (c.V0 == 0) {
            c.A0 = 0x4;
        } else {
            c.A0 = 0x4;
            // Calls the function whose address is stored at 0x80040000 - 14408, with A0 = 4 and A1
            // = 7. Its 16-bit result, sign-extended into S2, is used as the record-chain index,
            // and -1 is treated as failure.
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0 - 14408);
            c.A1 = 0x7;
            c.RA = 0x801A6668u;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the 16-bit return so that 0xFFFF compares equal to -1.
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S2 != c.V0) {
                c.V1 = 0x800000;
                goto L_3;
            }
            c.V1 = 0x800000;
        }
        // On either failure the step is written back as 0 and the method returns without touching
        // the records.
        psm.WriteU16(c.S1 + 44, (ushort)0);
        goto L_23;
        L_3:
        c.V0 = psm.ReadU32(c.S1 + 52);
        psm.WriteU32(c.S1 + 100, c.S2);
        psm.WriteU16(c.S1 + 140, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        psm.WriteU32(c.S1 + 52, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 += c.S5;
        c.V1 = 0x10;
        psm.WriteU16(c.V0, (ushort)c.V1);
        // Finds this entity's 16-byte entry (low 15 bits of +48, times 16) in the table whose
        // address is stored at 0x80040000 - 14256. Its halfwords at +8 and +10, plus the table
        // index, are passed to the function stored at 0x80040000 - 14292.
        c.V1 = 0x80040000u;
        c.V1 = psm.ReadU32(c.V1 - 14256);
        c.V0 = c.S4 << 4;
        c.V0 += c.V1;
        c.A0 = psm.ReadU16(c.V0 + 8);
        c.A1 = psm.ReadU16(c.V0 + 10);
        c.V0 = 0x80040000u;
        c.V0 = psm.ReadU32(c.V0 - 14292);
        c.A2 = c.S3;
        c.RA = 0x801A66D4u;
        Dispatcher.Call(c, m, c.V0);
        // Builds 52 * S2 from shifts and adds, giving 3, then 12, then 13, then 52 times S2. Index
        // 2 gives 104, so A2 = 0x80087054, the first record of the chain.
        c.V0 = c.S2 << 1;
        c.V0 += c.S2;
        c.V0 = c.V0 << 2;
        c.V0 += c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FEC;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0) {
            c.A3 = 0;
        } else {
            c.A3 = 0;
            // Per-index byte values: bits 0-2 of the index pick a 16-unit column and bits 3-4 a
            // 16-unit row. For index 10 this gives T0 = 0x21, A1 = 0x2F, A0 = 0x91, V1 = 0x9F and
            // T1 = 0x1DA.
            c.T3 = 0x8;
            c.T2 = 0x1A;
            c.T1 = c.S0 + 0x1D0;
            c.V1 = c.S0;
            c.V0 = c.V1 & 7;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 1;
            c.A1 = c.V0 | 0xF;
            c.V1 = c.V1 & 0x18;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 0x81;
            c.V1 = c.V1 | 0x8F;
            while (true) {
                Poll(c, m);
                // Only the first record gets byte pairs (T0,A0), (A1,A0), (T0,V1), (A1,V1) at
                // 12/13, 24/25, 36/37 and 48/49. It also gets 0x1A at +26, T1 at +14 and 6 at +50.
                // Each later record only gets 8 at +50, and every record gets 0x7E at +38.
                if (c.A3 == 0) {
                    c.V0 = 0x6;
                } else {
                    c.V0 = 0x6;
                    psm.WriteU16(c.A2 + 50, (ushort)c.T3);
                    goto L_4;
                }
                psm.WriteU16(c.A2 + 26, (ushort)c.T2);
                psm.WriteU16(c.A2 + 14, (ushort)c.T1);
                psm.WriteU8(c.A2 + 36, (byte)c.T0);
                psm.WriteU8(c.A2 + 12, (byte)c.T0);
                psm.WriteU8(c.A2 + 48, (byte)c.A1);
                psm.WriteU8(c.A2 + 24, (byte)c.A1);
                psm.WriteU8(c.A2 + 25, (byte)c.A0);
                psm.WriteU8(c.A2 + 13, (byte)c.A0);
                psm.WriteU8(c.A2 + 49, (byte)c.V1);
                psm.WriteU8(c.A2 + 37, (byte)c.V1);
                psm.WriteU16(c.A2 + 50, (ushort)c.V0);
                L_4:
                c.V0 = 0x7E;
                psm.WriteU16(c.A2 + 38, (ushort)c.V0);
                c.A2 = psm.ReadU32(c.A2);
                if (c.A2 == 0) {
                    break;
                }
                c.A3 += 1;
            }
            c.A3 += 1;
        }
        // Sets up the motion used by L_5: halfword 0x8000 at +4, 0x4000 in the word at +12, a
        // 64-frame countdown at +144, and a per-frame delta of -0x200 at +148.
        c.V0 = 0xFFFF8000;
        psm.WriteU16(c.S1 + 4, (ushort)c.V0);
        c.V0 = 0x4000;
        psm.WriteU32(c.S1 + 12, c.V0);
        c.V0 = 0x40;
        psm.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = 0xFFFFFE00;
        psm.WriteU32(c.S1 + 148, c.V0);
        goto L_19;
        L_5:
        c.V0 = psm.ReadU32(c.S1 + 12);
        c.V1 = psm.ReadU16(c.S1 + 144);
        c.A0 = psm.ReadU32(c.S1 + 148);
        c.V1 -= 1;
        c.V0 += c.A0;
        psm.WriteU16(c.S1 + 144, (ushort)c.V1);
        c.V1 = c.V1 & 0xFFFF;
        if (c.V1 != 0) {
            psm.WriteU32(c.S1 + 12, c.V0);
        } else {
            psm.WriteU32(c.S1 + 12, c.V0);
            c.V0 = psm.ReadU32(c.S1 + 148);
            c.V1 = 0x40;
            psm.WriteU16(c.S1 + 144, (ushort)c.V1);
            c.V0 = 0 - c.V0;
            psm.WriteU32(c.S1 + 148, c.V0);
        }
        // Calls func_801A3C38, then rewrites 0x10 into this entity's table entry (sign-extended
        // index from +140), keeping that entry nonzero.
        c.RA = 0x801A67E4u;
        func_801A3C38(c, m);
        c.V0 = (uint)(short)psm.ReadU16(c.S1 + 140);
        c.V1 = 0x10;
        c.V0 = c.V0 << 1;
        c.At = 0x801B0000u;
        c.At += c.V0;
        psm.WriteU16(c.At - 11372, (ushort)c.V1);
        goto L_19;
        L_6:
        c.S0 = c.S4 & 0xFFFF;
        c.A0 = c.S0;
        c.V0 = 0x80040000u;
        c.V0 = psm.ReadU32(c.V0 - 14264);
        c.A1 = 0x2000;
        c.RA = 0x801A6820u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)((c.S0 < 0x16) ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = c.SP + 32;
        } else {
            c.A0 = c.SP + 32;
            c.V0 = (uint)((c.S0 < 0x14) ? 1 : 0);
            if (c.V0 == 0) {
                c.A1 = 0;
                goto L_7;
            }
            c.A1 = 0;
            c.At = 0x80090000u;
            c.At += c.S0;
            c.V0 = psm.ReadU8(c.At + 0x7964);
            c.V0 = c.V0 ^ 0x2;
            c.At = 0x80090000u;
            c.At += c.S0;
            psm.WriteU8(c.At + 0x7964, (byte)c.V0);
        }
        c.A1 = 0;
        L_7:
        c.A2 = 0;
        c.A3 = 0;
        // Sets bit 0x10000 in the flags at +52. It then builds the rectangle x 0, y 0x100, w 0x40,
        // h 0x10 at SP+32, which ClearImage fills with colour 0,0,0 from A1-A3.
        c.V0 = psm.ReadU32(c.S1 + 52);
        c.V1 = 0x10000;
        c.V0 = c.V0 | c.V1;
        psm.WriteU32(c.S1 + 52, c.V0);
        c.V0 = 0x100;
        psm.WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 0x40;
        psm.WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = 0x10;
        psm.WriteU16(c.SP + 32, (ushort)0);
        psm.WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 0x801A6894u;
        SoTN_main.ClearImage(c, m);
        // Lays out exactly three records, starting from the first one in the chain; A3 counts 0,
        // 1, 2.
        c.A3 = 0;
        c.T0 = 0x10;
        c.A0 = 0x80;
        c.V1 = psm.ReadU32(c.S1 + 100);
        c.A1 = 0xA7;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FEC;
        c.A2 = c.V0 + c.V1;
        do {
            Poll(c, m);
            if (c.A3 != 0) {
                c.V0 = 0x3;
            } else {
                c.V0 = 0x3;
                // First record: 6 at +7, halfwords 0x10 at +8, 0xA0 at +10, 0x10 at +26, 0x1A1 at
                // +14 and 0x1FE at +38. Bytes 0 and 0 go to +12/13 and 0xF0 and 0x10 to +24/25,
                // then V0 writes 8 to +50.
                c.V0 = 0x6;
                psm.WriteU8(c.A2 + 7, (byte)c.V0);
                c.V0 = 0xA0;
                psm.WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = 0xF0;
                psm.WriteU8(c.A2 + 24, (byte)c.V0);
                c.V0 = 0x1A1;
                psm.WriteU16(c.A2 + 14, (ushort)c.V0);
                c.V0 = 0x1FE;
                psm.WriteU16(c.A2 + 38, (ushort)c.V0);
                c.V0 = 0x8;
                psm.WriteU16(c.A2 + 26, (ushort)c.T0);
                psm.WriteU16(c.A2 + 8, (ushort)c.T0);
                psm.WriteU8(c.A2 + 12, (byte)0);
                psm.WriteU8(c.A2 + 13, (byte)0);
                psm.WriteU8(c.A2 + 25, (byte)c.T0);
                goto L_9;
            }
            // Second and third records: 3 at +7, and the pair (0x80, 0xA7) written to 8/10, 20/22,
            // 32/34 and 44/46. All twelve bytes at 4-6, 16-18, 28-30 and 40-42 start cleared.
            psm.WriteU8(c.A2 + 7, (byte)c.V0);
            c.V0 = 0x1;
            psm.WriteU16(c.A2 + 44, (ushort)c.A0);
            psm.WriteU16(c.A2 + 32, (ushort)c.A0);
            psm.WriteU16(c.A2 + 20, (ushort)c.A0);
            psm.WriteU16(c.A2 + 8, (ushort)c.A0);
            psm.WriteU16(c.A2 + 46, (ushort)c.A1);
            psm.WriteU16(c.A2 + 34, (ushort)c.A1);
            psm.WriteU16(c.A2 + 22, (ushort)c.A1);
            psm.WriteU16(c.A2 + 10, (ushort)c.A1);
            psm.WriteU8(c.A2 + 40, (byte)0);
            psm.WriteU8(c.A2 + 28, (byte)0);
            psm.WriteU8(c.A2 + 16, (byte)0);
            psm.WriteU8(c.A2 + 4, (byte)0);
            psm.WriteU8(c.A2 + 41, (byte)0);
            psm.WriteU8(c.A2 + 29, (byte)0);
            psm.WriteU8(c.A2 + 17, (byte)0);
            psm.WriteU8(c.A2 + 5, (byte)0);
            psm.WriteU8(c.A2 + 42, (byte)0);
            psm.WriteU8(c.A2 + 30, (byte)0);
            psm.WriteU8(c.A2 + 18, (byte)0);
            // The second record (A3 = 1) gets 0x80 in the last byte of each triple (6, 18, 30,
            // 42). The third gets it in the middle byte (5, 17, 29, 41). Both then get 0x1FD at
            // +38 and 0x11 at +50.
            if (c.A3 != c.V0) {
                psm.WriteU8(c.A2 + 6, (byte)0);
            } else {
                psm.WriteU8(c.A2 + 6, (byte)0);
                psm.WriteU8(c.A2 + 42, (byte)c.A0);
                psm.WriteU8(c.A2 + 30, (byte)c.A0);
                psm.WriteU8(c.A2 + 18, (byte)c.A0);
                psm.WriteU8(c.A2 + 6, (byte)c.A0);
                goto L_8;
            }
            psm.WriteU8(c.A2 + 41, (byte)c.A0);
            psm.WriteU8(c.A2 + 29, (byte)c.A0);
            psm.WriteU8(c.A2 + 17, (byte)c.A0);
            psm.WriteU8(c.A2 + 5, (byte)c.A0);
            L_8:
            c.V0 = 0x1FD;
            psm.WriteU16(c.A2 + 38, (ushort)c.V0);
            c.V0 = 0x11;
            L_9:
            psm.WriteU16(c.A2 + 50, (ushort)c.V0);
            c.A2 = psm.ReadU32(c.A2);
            c.A3 += 1;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0);
        // Advances the step by one through L_15.
        c.V0 = psm.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L_15;
        L_10:
        c.S0 = 0;
        c.S3 = 0x80080000u;
        c.S3 -= 0x101C;
        c.V0 = c.S3;
        c.A0 = 0x80180000u;
        // A0 starts at the zero-terminated byte string whose address is stored at 0x80181380.
        c.A0 = psm.ReadU32(c.A0 + 0x1380);
        c.A3 = 0xBFF;
        psm.WriteU16(c.SP + 40, (ushort)0);
        while (true) {
            Poll(c, m);
            psm.WriteU8(c.V0, (byte)0);
            c.A3 -= 1;
            if ((int)c.A3 < 0) {
                break;
            }
            c.V0 += 1;
        }
        c.V0 += 1;
        psm.WriteU16(c.SP + 40, (ushort)0);
        // Renders two zero-terminated strings into the buffer. The first is the one at A0. At its
        // terminator, the loop switches to the string addressed by the word at offset 0 of this
        // entity's 16-byte table entry. S0 records that the switch has happened, so the second
        // terminator ends the loop.
        c.S2 = c.S4 << 4;
        while (true) {
            Poll(c, m);
            c.V0 = psm.ReadU8(c.A0);
            if (c.V0 != 0) {
                c.A1 = c.SP + 40;
            } else {
                c.A1 = c.SP + 40;
                if (c.S0 != 0) {
                    c.S0 = 1;
                    break;
                }
                c.S0 = 1;
                c.V0 = 0x80040000u;
                c.V0 = psm.ReadU32(c.V0 - 14256);
                c.V0 = c.S2 + c.V0;
                c.A0 = psm.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 0xC0;
            c.RA = 0x801A6A3Cu;
            // For each nonzero byte, the routine at 0x801A62A0 gets the string pointer, the
            // address SP+40, the buffer and 0xC0. It returns the pointer to continue from.
            Dispatcher.Call(c, m, 0x801A62A0u);
            c.A0 = c.V0;
        }
        // Uploads the buffer with LoadTPage. A0 is the buffer, A1-A3 are 0, and the stack words at
        // SP+16, +20 and +24 carry 0x100, 0x180 and 0x10, which LoadTPage's parameter order reads
        // as y, width and height.
        c.A0 = c.S3;
        c.A1 = 0x0;
        c.A2 = 0x0;
        c.A3 = 0x0;
        c.V0 = 0x100;
        psm.WriteU32(c.SP + 16, c.V0);
        c.V0 = 0x180;
        psm.WriteU32(c.SP + 20, c.V0);
        c.V0 = 0x10;
        psm.WriteU32(c.SP + 24, c.V0);
        c.RA = 0x801A6A70u;
        SoTN_main.LoadTPage(c, m);
        // Clears the frame counter at +124, keeps the final SP+40 value at +126 for L_16, and
        // advances the step.
        c.V0 = psm.ReadU16(c.S1 + 44);
        psm.WriteU16(c.S1 + 124, (ushort)0);
        c.V1 = psm.ReadU16(c.SP + 40);
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S1 + 126, (ushort)c.V1);
        psm.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L_19;
        L_11:
        c.V1 = psm.ReadU32(c.S1 + 100);
        c.A3 = 0;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At += c.V0;
        c.A2 = psm.ReadU32(c.At + 0x6FEC);
        do {
            Poll(c, m);
            if (c.A3 == 0) {
                c.A0 = psm.ReadU16(c.A2 + 22);
                c.A1 = psm.ReadU16(c.A2 + 46);
                c.V0 = psm.ReadU16(c.A2 + 32);
                c.V1 = psm.ReadU16(c.A2 + 44);
                c.A0 -= 4;
                c.A1 += 2;
                c.V0 -= 3;
                c.V1 += 3;
                psm.WriteU16(c.A2 + 32, (ushort)c.V0);
                psm.WriteU16(c.A2 + 44, (ushort)c.V1);
            } else {
                c.A0 = psm.ReadU16(c.A2 + 22);
                c.A1 = psm.ReadU16(c.A2 + 46);
                c.V0 = psm.ReadU16(c.A2 + 8);
                c.V1 = psm.ReadU16(c.A2 + 20);
                c.A0 -= 2;
                c.A1 += 4;
                c.V0 -= 3;
                c.V1 += 3;
                psm.WriteU16(c.A2 + 8, (ushort)c.V0);
                psm.WriteU16(c.A2 + 20, (ushort)c.V1);
            }
            // For both records, +10 and +34 take the new +22 and +46.
            psm.WriteU16(c.A2 + 22, (ushort)c.A0);
            psm.WriteU16(c.A2 + 10, (ushort)c.A0);
            psm.WriteU16(c.A2 + 46, (ushort)c.A1);
            psm.WriteU16(c.A2 + 34, (ushort)c.A1);
            c.A2 = psm.ReadU32(c.A2);
            c.A3 += 1;
            c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
        } while (c.V0 != 0);
        // Shares the eight-frame counter at L_14.
        goto L_14;
        L_12:
        c.A3 = 0;
        c.A2 = 0x92490000u;
        c.A1 = psm.ReadU16(c.S1 + 124);
        c.A2 = c.A2 | 0x2493;
        c.V0 = c.A1 + 1;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 -= c.A1;
        c.A0 = c.A0 << 3;
        // Multiplying by 0x92492493, taking HI, adding the dividend, shifting right by 2 and
        // subtracting the sign bit performs signed division by 7. For n = 7, 840 / 7 = 120, so a
        // halfword set to A0 + 0x68 becomes 224 and one set to 0x98 - A0 becomes 32.
        long divProduct = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)divProduct;
        c.HI = (uint)(divProduct >> 32);
        c.V0 = 0x80;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 0x80;
        c.V1 = psm.ReadU32(c.S1 + 100);
        // A1 = 2n indexes four 8-halfword tables at 0x80181384, 0x80181394, 0x801813A4 and
        // 0x801813B4. Every value read from them gets 0xA7 added.
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At += c.V0;
        c.A2 = psm.ReadU32(c.At + 0x6FEC);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        do {
            Poll(c, m);
            // The second record takes the first branch: +8 = T0, +20 = T1, +32 = A0 + 0x68 and +44
            // = 0x98 - A0, and its bytes at 42 and 30 drop by 0x10. The third and fourth records
            // take the mirrored branch, where bytes 17 and 5 drop instead.
            if (c.A3 != 0) {
                c.V0 = c.A0 + 0x68;
            } else {
                c.V0 = c.A0 + 0x68;
                psm.WriteU16(c.A2 + 32, (ushort)c.V0);
                c.V0 = 0x98;
                c.V0 = c.V0 - c.A0;
                psm.WriteU16(c.A2 + 20, (ushort)c.T1);
                psm.WriteU16(c.A2 + 8, (ushort)c.T0);
                psm.WriteU16(c.A2 + 44, (ushort)c.V0);
                c.At = 0x80180000u;
                c.At += c.A1;
                c.V0 = psm.ReadU16(c.At + 0x1394);
                c.V0 = c.V0 + 0xA7;
                psm.WriteU16(c.A2 + 22, (ushort)c.V0);
                psm.WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = psm.ReadU8(c.A2 + 42);
                c.At = 0x80180000u;
                c.At += c.A1;
                c.V1 = psm.ReadU16(c.At + 0x1384);
                c.V0 = c.V0 - 0x10;
                c.V1 = c.V1 + 0xA7;
                psm.WriteU8(c.A2 + 42, (byte)c.V0);
                psm.WriteU8(c.A2 + 30, (byte)c.V0);
                goto L_13;
            }
            psm.WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = 0x98;
            c.V0 = c.V0 - c.A0;
            psm.WriteU16(c.A2 + 20, (ushort)c.V0);
            psm.WriteU16(c.A2 + 44, (ushort)c.T1);
            psm.WriteU16(c.A2 + 32, (ushort)c.T0);
            c.At = 0x80180000u;
            c.At += c.A1;
            c.V0 = psm.ReadU16(c.At + 0x13A4);
            c.V0 = c.V0 + 0xA7;
            psm.WriteU16(c.A2 + 22, (ushort)c.V0);
            psm.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = psm.ReadU8(c.A2 + 17);
            c.At = 0x80180000u;
            c.At += c.A1;
            c.V1 = psm.ReadU16(c.At + 0x13B4);
            c.V0 = c.V0 - 0x10;
            c.V1 = c.V1 + 0xA7;
            psm.WriteU8(c.A2 + 17, (byte)c.V0);
            psm.WriteU8(c.A2 + 5, (byte)c.V0);
            L_13:
            psm.WriteU16(c.A2 + 46, (ushort)c.V1);
            psm.WriteU16(c.A2 + 34, (ushort)c.V1);
            c.A2 = psm.ReadU32(c.A2);
            c.A3 += 1;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0);
        L_14:
        c.V0 = psm.ReadU16(c.S1 + 124);
        c.V1 = 0x8;
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 != c.V1) {
            goto L_19;
        }
        c.V0 = psm.ReadU16(c.S1 + 44);
        psm.WriteU16(c.S1 + 124, (ushort)0);
        c.V0 = c.V0 + 1;
        L_15:
        psm.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L_19;
        L_16:
        c.V1 = psm.ReadU32(c.S1 + 100);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FEC;
        c.A2 = c.V0 + c.V1;
        c.V1 = psm.ReadU16(c.S1 + 126);
        c.V0 = 0x80;
        psm.WriteU16(c.A2 + 50, (ushort)0);
        c.V0 = c.V0 - c.V1;
        psm.WriteU16(c.A2 + 8, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.S1 + 124);
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.S1 + 124);
        // While the counter at +124 is below 0x61 the frame ends normally. On the frame it becomes
        // 97, control falls into L_17.
        c.V0 = (uint)((c.V0 < 0x61) ? 1 : 0);
        if (c.V0 != 0) {
            goto L_19;
        }
        L_17:
        c.A0 = c.S1;
        c.RA = 0x801A6D1Cu;
        DestroyEntity_rcen(c, m);
        goto L_23;
        L_18:
        Poll(c, m);
        c.V0 = 0x1A;
        psm.WriteU16(c.A2 + 26, (ushort)c.V0);
        c.V0 = 0x1B1;
        psm.WriteU16(c.A2 + 14, (ushort)c.V0);
        c.V0 = 0x10;
        psm.WriteU8(c.A2 + 48, (byte)c.V0);
        psm.WriteU8(c.A2 + 24, (byte)c.V0);
        c.V0 = 0x50;
        psm.WriteU8(c.A2 + 25, (byte)c.V0);
        psm.WriteU8(c.A2 + 13, (byte)c.V0);
        c.V0 = 0x60;
        psm.WriteU8(c.A2 + 36, (byte)0);
        psm.WriteU8(c.A2 + 12, (byte)0);
        psm.WriteU8(c.A2 + 49, (byte)c.V0);
        psm.WriteU8(c.A2 + 37, (byte)c.V0);
        // The spawn count at +130, masked to 0-7, indexes two 8-halfword offset tables at
        // 0x801813C4 and 0x801813D4. The offsets are added to entity +2 and +6, with a 12-unit box
        // spanning 6 either side. Example: +2 = 100 and an offset of 10 give 104 at +8/+32 and 116
        // at +20/+44.
        c.V1 = psm.ReadU16(c.S1 + 130);
        c.S0 = psm.ReadU16(c.S1 + 2);
        c.V1 = c.V1 & 0x7;
        c.V1 = c.V1 << 1;
        c.At = 0x80180000u;
        c.At += c.V1;
        c.V0 = psm.ReadU16(c.At + 0x13C4);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6;
        c.V0 = c.V0 + 6;
        psm.WriteU16(c.A2 + 32, (ushort)c.A0);
        psm.WriteU16(c.A2 + 8, (ushort)c.A0);
        psm.WriteU16(c.A2 + 44, (ushort)c.V0);
        psm.WriteU16(c.A2 + 20, (ushort)c.V0);
        c.S0 = psm.ReadU16(c.S1 + 6);
        c.At = 0x80180000u;
        c.At += c.V1;
        c.V1 = psm.ReadU16(c.At + 0x13D4);
        c.V0 = 0x80;
        psm.WriteU8(c.A2 + 40, (byte)c.V0);
        psm.WriteU8(c.A2 + 28, (byte)c.V0);
        psm.WriteU8(c.A2 + 16, (byte)c.V0);
        psm.WriteU8(c.A2 + 4, (byte)c.V0);
        psm.WriteU8(c.A2 + 41, (byte)c.V0);
        psm.WriteU8(c.A2 + 29, (byte)c.V0);
        psm.WriteU8(c.A2 + 17, (byte)c.V0);
        psm.WriteU8(c.A2 + 5, (byte)c.V0);
        psm.WriteU8(c.A2 + 42, (byte)c.V0);
        psm.WriteU8(c.A2 + 30, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6;
        c.V1 = c.V1 + 6;
        psm.WriteU16(c.A2 + 22, (ushort)c.A0);
        psm.WriteU16(c.A2 + 10, (ushort)c.A0);
        psm.WriteU16(c.A2 + 46, (ushort)c.V1);
        psm.WriteU16(c.A2 + 34, (ushort)c.V1);
        psm.WriteU8(c.A2 + 18, (byte)c.V0);
        psm.WriteU8(c.A2 + 6, (byte)c.V0);
        c.V0 = 0x7F;
        psm.WriteU16(c.A2 + 38, (ushort)c.V0);
        c.V0 = 0x37;
        psm.WriteU8(c.A2 + 19, (byte)0);
        psm.WriteU16(c.A2 + 50, (ushort)c.V0);
        goto L_20;
        L_19:
        c.V0 = psm.ReadU16(c.S1 + 44);
        c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
        if (c.V0 == 0) {
            goto L_22;
        }
        // RCEN_BlinkItem receives the entity and the halfword stored at 0x80040000 - 13928.
        c.A1 = 0x80040000u;
        c.A1 = psm.ReadU16(c.A1 - 13928);
        c.A0 = c.S1;
        c.RA = 0x801A6E38u;
        RCEN_BlinkItem(c, m);
        c.V0 = psm.ReadU32(c.S1 + 100);
        // Follows three links from the first record, so A2 lands on the fourth record, where this
        // pass starts.
        c.A3 = 0x2;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 += 0x6FEC;
        c.A2 = c.V1 + c.V0;
        do {
            Poll(c, m);
            c.A2 = psm.ReadU32(c.A2);
            c.A3 -= 1;
        } while ((int)c.A3 >= 0);
        // +128 is a countdown, and a nonzero value is just decremented at L_21. At zero, up to
        // four records from the fourth on are checked for +50 = 8, and the first match is filled
        // by L_18. In both cases L_20 reloads 4 and bumps +130, so a spawn is tried every fifth
        // frame.
        c.V0 = psm.ReadU16(c.S1 + 128);
        if (c.V0 != 0) {
            c.A3 = 0;
            goto L_21;
        }
        c.A3 = 0;
        c.V1 = 0x8;
        do {
            Poll(c, m);
            c.V0 = psm.ReadU16(c.A2 + 50);
            if (c.V0 == c.V1) {
                c.A3 += 1;
                goto L_18;
            }
            c.A3 += 1;
            c.A2 = psm.ReadU32(c.A2);
            c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
        } while (c.V0 != 0);
        L_20:
        c.V0 = psm.ReadU16(c.S1 + 130);
        c.V1 = 0x4;
        psm.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S1 + 130, (ushort)c.V0);
        goto L_22;
        L_21:
        c.V0 = psm.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        psm.WriteU16(c.S1 + 128, (ushort)c.V0);
        L_22:
        c.V0 = psm.ReadU32(c.S1 + 100);
        c.A3 = 0x2;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 += 0x6FEC;
        c.A2 = c.V1 + c.V0;
        do {
            Poll(c, m);
            c.A2 = psm.ReadU32(c.A2);
            c.A3 -= 1;
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0) {
            c.A3 = 0x8;
        } else {
            c.A3 = 0x8;
            do {
                Poll(c, m);
                c.V0 = psm.ReadU16(c.A2 + 50);
                if (c.V0 != c.A3) {
                    c.V0 = psm.ReadU8(c.A2 + 19);
                    c.V0 = c.V0 & 3;
                    // When bits 0-1 of +19 are nonzero, +22 and +46 drop by 1, and +10 and +34
                    // take their old values. Otherwise +46 drops by 2, +32 rises by 1 and +44
                    // drops by 1, with +8 and +20 taking the old +32 and +44.
                    if (c.V0 != 0) {
                        c.V1 = psm.ReadU16(c.A2 + 22);
                        c.A0 = psm.ReadU16(c.A2 + 46);
                        c.V0 = c.V1 - 1;
                        psm.WriteU16(c.A2 + 22, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        psm.WriteU16(c.A2 + 10, (ushort)c.V1);
                        psm.WriteU16(c.A2 + 46, (ushort)c.V0);
                        psm.WriteU16(c.A2 + 34, (ushort)c.A0);
                    } else {
                        c.V0 = psm.ReadU16(c.A2 + 46);
                        c.V1 = psm.ReadU16(c.A2 + 32);
                        c.A0 = psm.ReadU16(c.A2 + 44);
                        c.V0 = c.V0 - 2;
                        psm.WriteU16(c.A2 + 46, (ushort)c.V0);
                        psm.WriteU16(c.A2 + 34, (ushort)c.V0);
                        c.V0 = c.V1 + 1;
                        psm.WriteU16(c.A2 + 32, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        psm.WriteU16(c.A2 + 8, (ushort)c.V1);
                        psm.WriteU16(c.A2 + 44, (ushort)c.V0);
                        psm.WriteU16(c.A2 + 20, (ushort)c.A0);
                    }
                    // Each active record loses 6 from each of its twelve triple bytes, and its
                    // counter at +19 rises by one. When the counter reaches 17, +50 is set back to
                    // 8. Starting from 0x80, the bytes stand at 0x80 - 17*6 = 26 at that point.
                    c.V1 = psm.ReadU8(c.A2 + 40);
                    c.A0 = psm.ReadU8(c.A2 + 41);
                    c.V0 = psm.ReadU8(c.A2 + 19);
                    c.V1 = c.V1 - 6;
                    c.V0 = c.V0 + 1;
                    psm.WriteU8(c.A2 + 19, (byte)c.V0);
                    c.V0 = psm.ReadU8(c.A2 + 42);
                    c.A1 = psm.ReadU8(c.A2 + 19);
                    c.A0 = c.A0 - 6;
                    psm.WriteU8(c.A2 + 40, (byte)c.V1);
                    psm.WriteU8(c.A2 + 28, (byte)c.V1);
                    psm.WriteU8(c.A2 + 16, (byte)c.V1);
                    psm.WriteU8(c.A2 + 4, (byte)c.V1);
                    psm.WriteU8(c.A2 + 41, (byte)c.A0);
                    psm.WriteU8(c.A2 + 29, (byte)c.A0);
                    psm.WriteU8(c.A2 + 17, (byte)c.A0);
                    psm.WriteU8(c.A2 + 5, (byte)c.A0);
                    c.V0 = c.V0 - 6;
                    c.A1 = (uint)((c.A1 < 0x11) ? 1 : 0);
                    psm.WriteU8(c.A2 + 42, (byte)c.V0);
                    psm.WriteU8(c.A2 + 30, (byte)c.V0);
                    psm.WriteU8(c.A2 + 18, (byte)c.V0);
                    if (c.A1 != 0) {
                        psm.WriteU8(c.A2 + 6, (byte)c.V0);
                    } else {
                        psm.WriteU8(c.A2 + 6, (byte)c.V0);
                        psm.WriteU16(c.A2 + 50, (ushort)c.A3);
                    }
                }
                c.A2 = psm.ReadU32(c.A2);
            } while (c.A2 != 0);
        }
        L_23:
        c.RA = psm.ReadU32(c.SP + 72);
        c.S5 = psm.ReadU32(c.SP + 68);
        c.S4 = psm.ReadU32(c.SP + 64);
        c.S3 = psm.ReadU32(c.SP + 60);
        c.S2 = psm.ReadU32(c.SP + 56);
        c.S1 = psm.ReadU32(c.SP + 52);
        c.S0 = psm.ReadU32(c.SP + 48);
        c.SP += 80;
        return;
        L_24:
        c.A0 = 0x80180000u;
        c.A0 += 0x504;
        c.RA = 0x801A71A0u;
        Dispatcher.Call(c, m, 0x801A4594u);
        c.V1 = 0x10000;
        c.V0 = psm.ReadU32(c.S0 + 52);
        c.A0 = psm.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0) {
            psm.WriteU32(c.S0 + 52, c.V0);
        } else {
            psm.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 0x60;
            psm.WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        // Uses the same allocator as L_1 but with A1 = 3, and a -1 result writes step 0 and
        // returns. Otherwise the index goes to +100, bit 0x800000 is set, and every record in the
        // chain is marked 8 at +50.
        c.A0 = 0x4;
        c.V0 = 0x80040000u;
        c.V0 = psm.ReadU32(c.V0 - 14408);
        c.A1 = 0x3;
        c.RA = 0x801A71E0u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            psm.WriteU16(c.S0 + 44, (ushort)0);
            goto L_32;
        }
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FEC;
        c.A1 = c.V0 + c.V1;
        c.V0 = psm.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        psm.WriteU32(c.S0 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0) {
            psm.WriteU32(c.S0 + 52, c.V0);
        } else {
            psm.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 0x8;
            do {
                Poll(c, m);
                psm.WriteU16(c.A1 + 50, (ushort)c.V0);
                c.A1 = psm.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // The word at +124 points at a byte stream. Its first two bytes become the halfwords at
        // +128 and +130, which later steps use as width and height, and the pointer moves past
        // them.
        c.A0 = psm.ReadU32(c.S0 + 124);
        c.V0 = psm.ReadU8(c.A0);
        psm.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = psm.ReadU32(c.S0 + 124);
        c.V1 = psm.ReadU8(c.A0 + 0x1);
        c.V0 = c.V0 + 2;
        psm.WriteU32(c.S0 + 124, c.V0);
        psm.WriteU16(c.S0 + 130, (ushort)c.V1);
        goto L_32;
        L_25:
        c.A0 = c.SP + 32;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 0x180;
        psm.WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 0x40;
        psm.WriteU16(c.SP + 32, (ushort)0);
        psm.WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.S0 + 130);
        c.A3 = 0;
        psm.WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 0x801A72A4u;
        SoTN_main.ClearImage(c, m);
        c.V1 = psm.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FEC;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0) {
            c.A2 = 0;
        } else {
            c.A2 = 0;
            c.A0 = 0x80;
            while (true) {
                Poll(c, m);
                if (c.A2 != 0) {
                    c.V0 = 0x3;
                } else {
                    c.V0 = 0x3;
                    c.V0 = 0x6;
                    psm.WriteU8(c.A1 + 7, (byte)c.V0);
                    c.V0 = 0x10;
                    psm.WriteU16(c.A1 + 26, (ushort)c.V0);
                    // The first record is centred on +2/+6; with +2 = 0x80 and width 0x20, its +8
                    // is 0x70. It gets 0x80 at +13, the width and height bytes at +24/+25, 0x1A1
                    // at +14, 0x1FD at +38 and 8 at +50.
                    c.V0 = psm.ReadU16(c.S0 + 128);
                    c.V1 = psm.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    psm.WriteU16(c.A1 + 8, (ushort)c.V1);
                    c.V0 = psm.ReadU16(c.S0 + 130);
                    c.V1 = psm.ReadU16(c.S0 + 6);
                    psm.WriteU8(c.A1 + 12, (byte)0);
                    psm.WriteU8(c.A1 + 13, (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    psm.WriteU16(c.A1 + 10, (ushort)c.V1);
                    c.V0 = psm.ReadU8(c.S0 + 128);
                    psm.WriteU8(c.A1 + 24, (byte)c.V0);
                    c.V1 = psm.ReadU8(c.S0 + 130);
                    c.V0 = 0x1A1;
                    psm.WriteU16(c.A1 + 14, (ushort)c.V0);
                    c.V0 = 0x1FD;
                    psm.WriteU16(c.A1 + 38, (ushort)c.V0);
                    c.V0 = 0x8;
                    psm.WriteU16(c.A1 + 50, (ushort)c.V0);
                    psm.WriteU8(c.A1 + 25, (byte)c.V1);
                    goto L_26;
                }
                // Later records span 4 units past each side: with +2 = 0x80 and width 0x20, +8/+32
                // get 0x6C and +20/+44 get 0x94. All four second halfwords get one value, 4 above
                // the top (+6 - height/2 - 4) for the second record and 4 below the bottom for the
                // rest. Each record gets 0x80 in one byte of every triple, 0x1FC at +38 and 0x11
                // at +50.
                psm.WriteU8(c.A1 + 7, (byte)c.V0);
                c.V1 = psm.ReadU16(c.S0 + 128);
                c.V0 = psm.ReadU16(c.S0 + 2);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4;
                psm.WriteU16(c.A1 + 32, (ushort)c.V0);
                psm.WriteU16(c.A1 + 8, (ushort)c.V0);
                c.V1 = psm.ReadU16(c.S0 + 128);
                c.V0 = psm.ReadU16(c.S0 + 2);
                psm.WriteU8(c.A1 + 40, (byte)0);
                psm.WriteU8(c.A1 + 28, (byte)0);
                psm.WriteU8(c.A1 + 16, (byte)0);
                psm.WriteU8(c.A1 + 4, (byte)0);
                psm.WriteU8(c.A1 + 41, (byte)0);
                psm.WriteU8(c.A1 + 29, (byte)0);
                psm.WriteU8(c.A1 + 17, (byte)0);
                psm.WriteU8(c.A1 + 5, (byte)0);
                psm.WriteU8(c.A1 + 42, (byte)0);
                psm.WriteU8(c.A1 + 30, (byte)0);
                psm.WriteU8(c.A1 + 18, (byte)0);
                psm.WriteU8(c.A1 + 6, (byte)0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4;
                psm.WriteU16(c.A1 + 44, (ushort)c.V0);
                psm.WriteU16(c.A1 + 20, (ushort)c.V0);
                c.V0 = 0x1;
                if (c.A2 == c.V0) {
                    c.V1 = psm.ReadU16(c.S0 + 130);
                    c.V0 = psm.ReadU16(c.S0 + 6);
                    psm.WriteU8(c.A1 + 42, (byte)c.A0);
                    psm.WriteU8(c.A1 + 30, (byte)c.A0);
                    psm.WriteU8(c.A1 + 18, (byte)c.A0);
                    psm.WriteU8(c.A1 + 6, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                } else {
                    c.V1 = psm.ReadU16(c.S0 + 130);
                    c.V0 = psm.ReadU16(c.S0 + 6);
                    psm.WriteU8(c.A1 + 41, (byte)c.A0);
                    psm.WriteU8(c.A1 + 29, (byte)c.A0);
                    psm.WriteU8(c.A1 + 17, (byte)c.A0);
                    psm.WriteU8(c.A1 + 5, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                }
                psm.WriteU16(c.A1 + 46, (ushort)c.V0);
                psm.WriteU16(c.A1 + 34, (ushort)c.V0);
                psm.WriteU16(c.A1 + 22, (ushort)c.V0);
                psm.WriteU16(c.A1 + 10, (ushort)c.V0);
                c.V0 = 0x1FC;
                psm.WriteU16(c.A1 + 38, (ushort)c.V0);
                c.V0 = 0x11;
                psm.WriteU16(c.A1 + 50, (ushort)c.V0);
                L_26:
                c.A1 = psm.ReadU32(c.A1);
                if (c.A1 == 0) {
                    break;
                }
                c.A2 += 1;
            }
            c.A2 += 1;
        }
        // Advances the step through L_30.
        c.V0 = psm.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        goto L_30;
        L_27:
        c.V0 = psm.ReadU16(c.S0 + 128);
        c.V1 = psm.ReadU16(c.S0 + 130);
        c.V0 = c.V0 >> 1;
        long areaProduct = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)areaProduct;
        c.HI = (uint)(areaProduct >> 32);
        c.S2 = 0x80080000u;
        c.S2 -= 0x101C;
        c.S1 = c.S2;
        c.A0 = psm.ReadU32(c.S0 + 124);
        c.A2 = 0;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0) {
            psm.WriteU16(c.SP + 40, (ushort)0);
        } else {
            psm.WriteU16(c.SP + 40, (ushort)0);
            while (true) {
                Poll(c, m);
                psm.WriteU8(c.S1, (byte)0);
                c.V0 = psm.ReadU16(c.S0 + 128);
                c.V1 = psm.ReadU16(c.S0 + 130);
                c.V0 = c.V0 >> 1;
                long loopProduct = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)loopProduct;
                c.HI = (uint)(loopProduct >> 32);
                c.A2 = c.A2 + 1;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            c.S1 = c.S2;
        }
        // Renders the rest of the stream into the buffer. A 0 byte ends it, and a 1 byte resets
        // SP+40 and moves the write position to the buffer start plus width*8, so width 0x20 gives
        // buffer+0x100. Any other byte goes to 0x801A62A0 with width/2 in A3.
        c.S3 = 0x1;
        while (true) {
            Poll(c, m);
            c.V0 = psm.ReadU8(c.A0);
            if (c.V0 == 0) {
                c.A1 = 0x0;
                break;
            }
            c.A1 = 0x0;
            if (c.V0 != c.S3) {
                c.A1 = c.SP + 40;
            } else {
                c.A1 = c.SP + 40;
                c.V0 = psm.ReadU16(c.S0 + 0x80);
                c.A0 += 0x1;
                psm.WriteU16(c.SP + 0x28, (ushort)0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = psm.ReadU16(c.S0 + 0x80);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801A74F0u;
            Dispatcher.Call(c, m, 0x801A62A0u);
            c.A0 = c.V0;
        }
        // Uploads with LoadTPage, using the buffer in A0, zeros in A1-A3, and stack words 0x180,
        // width and height. L_29 then resets +134 and advances the step.
        c.A0 = c.S2;
        c.V0 = 0x180;
        psm.WriteU32(c.SP + 16, c.V0);
        c.V0 = psm.ReadU16(c.S0 + 128);
        c.A2 = 0;
        psm.WriteU32(c.SP + 20, c.V0);
        c.V0 = psm.ReadU16(c.S0 + 130);
        c.A3 = 0;
        psm.WriteU32(c.SP + 24, c.V0);
        c.RA = 0x801A7520u;
        SoTN_main.LoadTPage(c, m);
        goto L_29;
        L_28:
        c.V0 = psm.ReadU16(c.S0 + 134);
        c.V1 = psm.ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At += c.V0;
        c.A1 = psm.ReadU32(c.At + 0x6FEC);
        if (c.A1 == 0) {
            c.A2 = 0;
        } else {
            c.A2 = 0;
            while (true) {
                Poll(c, m);
                if (c.A2 == 0) {
                    c.V0 = psm.ReadU16(c.S0 + 130);
                    c.V1 = psm.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 0x8;
                    long lowerProduct = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)lowerProduct;
                    c.HI = (uint)(lowerProduct >> 32);
                    c.V0 = c.LO;
                    // Adding 7 before the arithmetic shift makes a negative product round toward
                    // zero, as signed division by 8 does.
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = psm.ReadU16(c.A1 + 10);
                    c.A0 = psm.ReadU8(c.A1 + 18);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 0x10;
                    psm.WriteU16(c.A1 + 46, (ushort)c.V1);
                    psm.WriteU16(c.A1 + 34, (ushort)c.V1);
                    psm.WriteU8(c.A1 + 18, (byte)c.A0);
                    psm.WriteU8(c.A1 + 6, (byte)c.A0);
                } else {
                    c.V0 = psm.ReadU16(c.S0 + 130);
                    c.V1 = psm.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 0x8;
                    long upperProduct = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)upperProduct;
                    c.HI = (uint)(upperProduct >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = psm.ReadU16(c.A1 + 34);
                    c.A0 = psm.ReadU8(c.A1 + 41);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 0x10;
                    psm.WriteU16(c.A1 + 22, (ushort)c.V1);
                    psm.WriteU16(c.A1 + 10, (ushort)c.V1);
                    psm.WriteU8(c.A1 + 41, (byte)c.A0);
                    psm.WriteU8(c.A1 + 29, (byte)c.A0);
                }
                c.A1 = psm.ReadU32(c.A1);
                if (c.A1 == 0) {
                    break;
                }
                c.A2 += 1;
            }
            c.A2 += 1;
        }
        // After eight frames the counter is reset and the step advances; before that the frame
        // simply ends.
        c.V1 = psm.ReadU16(c.S0 + 134);
        c.V0 = 0x8;
        if (c.V1 != c.V0) {
            goto L_32;
        }
        L_29:
        c.V0 = psm.ReadU16(c.S0 + 44);
        psm.WriteU16(c.S0 + 134, (ushort)0);
        c.V0 = c.V0 + 1;
        L_30:
        psm.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L_32;
        L_31:
        c.V1 = psm.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At += c.V0;
        psm.WriteU16(c.At + 0x701E, (ushort)0);
        c.V0 = psm.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V1 = psm.ReadU16(c.S0 + 134);
        c.V0 = psm.ReadU16(c.S0 + 48);
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = c.S0;
            c.RA = 0x801A7784u;
            DestroyEntity_rcen(c, m);
        }
        L_32:
        c.RA = psm.ReadU32(c.SP + 72);
        c.S3 = psm.ReadU32(c.SP + 68);
        c.S2 = psm.ReadU32(c.SP + 64);
        c.S1 = psm.ReadU32(c.SP + 60);
        c.S0 = psm.ReadU32(c.SP + 56);
        c.SP += 80;
    }
}
