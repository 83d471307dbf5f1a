/*
 * Updates an object addressed by S1 and a linked chain of 52-byte records, then writes four 16-bit
 * values into a grid. It first stores V0 into the object's field 44 and, unless that value is 1,
 * calls two routines through a pointer table. Fields 2 and 134 give a base coordinate in S4. The
 * chain walk starts at the record chosen by field 100: the first node is placed using rcos and
 * rsin of the angle in field 132, later nodes copy that result, and several byte fields are set
 * from the angle and from field 132's low bits. Field 130 swings back and forth to drive field 22,
 * and a final pass copies four halfwords from a 16-byte row, chosen by fields 48 and 86, into the
 * grid near the object's position.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_no0 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801DDBA0(CpuContext c, IMemory m) {
    // IMemory is cast to PSMemory for its sized reads and writes; the incoming V0 is stored as a
    // halfword and read back, so only its low 16 bits decide the test below.
    PSMemory a = (PSMemory)m;
    a.WriteU16(c.S1 + 44, (ushort)c.V0);
    c.V1 = a.ReadU16(c.S1 + 44);
    c.V0 = 1;
    // When the stored value is 1 both calls are skipped; A0 ends as 1 on either path.
    if (c.V1 == c.V0) {
        c.A0 = 1;
    } else {
        c.A0 = 1;
        // Both routines are fetched as 32-bit pointers from adjacent table words 4 bytes apart and
        // run through Dispatcher.Call; each gets A0 = 1, with A1 = 32 for the first and 1 for the
        // second, and RA is set to a return address value before each call.
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14304);
        c.A1 = 32;
        c.RA = 2149440456;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 1;
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14300);
        c.A1 = 1;
        c.RA = 2149440480;
        Dispatcher.Call(c, m, c.V0);
    }
    // S4 is field 2 minus field 134, moved by one according to bit 0x100 of field 48: minus one
    // when the bit is set, plus one when clear. For example, 200 and 40 give 159 with the bit set
    // and 161 without.
    c.A0 = a.ReadU16(c.S1 + 2);
    c.V1 = a.ReadU16(c.S1 + 134);
    c.V0 = a.ReadU16(c.S1 + 48);
    c.V0 = c.V0 & 256;
    if (c.V0 == 0) {
        c.A0 = c.A0 - c.V1;
    } else {
        c.A0 = c.A0 - c.V1;
        c.S4 = c.A0 - 1;
        goto L0;
    }
    c.S4 = c.A0 + 1;
    L0:
    c.V1 = a.ReadU32(c.S1 + 100);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.S0 = c.V0 + c.V1;
    // The first word of each record links to the next; a zero link here skips the loop and leaves
    // S0 on the table record itself for the writes after the loop.
    c.V0 = a.ReadU32(c.S0);
    c.V1 = a.ReadU16(c.S1 + 132);
    if (c.V0 == 0) {
        c.S2 = 0;
    } else {
        c.S2 = 0;
        // S3 is field 132 sign-extended from 16 bits; the S3 < 3585 result is kept in the stack
        // slot at SP+16 and reread for each node.
        c.V0 = c.V1 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.T3 = (uint)((int)c.S3 < (int)3585 ? 1 : 0);
        a.WriteU32(c.SP + 16, c.T3);
        // FP takes bits 4 to 9 of field 132, a value from 0 to 63; S6 keeps it and S5 is it plus
        // 63. For example, 677 & 1023 = 677, and 677 >> 4 = 42, so S5 = 105.
        c.V0 = c.V1 & 1023;
        c.FP = c.V0 >> 4;
        c.S6 = c.FP;
        c.S5 = c.FP + 63;
        while (true) {
            // Each pass polls interrupts, then leaves untouched any node whose halfword at offset
            // 50 has bit 8 set.
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S0 + 50);
            c.V0 = c.V0 & 8;
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0) {
                    // S2 counts nodes walked, skipped ones included, so only the node at S2 = 0
                    // computes a fresh position; later nodes copy S4 and S7.
                    if (c.S2 != 0) {
                        c.V0 = 4096;
                    } else {
                        c.V0 = 4096;
                        c.A0 = c.S3;
                        c.RA = 2149440664;
                        SoTN_main.rcos(c, m);
                        // The rcos result is shifted right by 8 and doubled before being added to
                        // S4; a result of 4096 adds 32, and -4096 subtracts 32.
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        a.WriteU16(c.S0 + 32, (ushort)c.S7);
                        a.WriteU16(c.S0 + 8, (ushort)c.S7);
                        c.RA = 2149440696;
                        SoTN_main.rsin(c, m);
                        // The rsin result becomes (r >> 4) * 3 >> 7, so 4096 gives 768 >> 7 = 6,
                        // which is subtracted from S7 to give offsets 44 and 20.
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = a.ReadU16(c.S0 + 8);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU16(c.S0 + 44, (ushort)c.V0);
                        a.WriteU16(c.S0 + 20, (ushort)c.V0);
                        // From angle 3969 upward the rsin term is dropped, and offsets 44 and 20
                        // become offset 8 plus one.
                        c.V0 = (uint)((int)c.S3 < (int)3969 ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = a.ReadU16(c.S0 + 8);
                            c.V0 = c.V0 + 1;
                            a.WriteU16(c.S0 + 44, (ushort)c.V0);
                            a.WriteU16(c.S0 + 20, (ushort)c.V0);
                        }
                        // The saved S3 < 3585 flag picks the byte pair: below 3585 writes 3 and
                        // 13, otherwise 4 and 12, into offsets 36/12 and 48/24.
                        c.T3 = a.ReadU32(c.SP + 16);
                        if (c.T3 != 0) {
                            c.V0 = 4;
                        } else {
                            c.V0 = 4;
                            a.WriteU8(c.S0 + 36, (byte)c.V0);
                            a.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 12;
                            goto L1;
                        }
                        c.V0 = 3;
                        a.WriteU8(c.S0 + 36, (byte)c.V0);
                        a.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 13;
                        L1:
                        a.WriteU8(c.S0 + 48, (byte)c.V0);
                        a.WriteU8(c.S0 + 24, (byte)c.V0);
                        // At exactly 4096 the bytes at 16, 17, 18, 40, 41 and 42 get 63; any other
                        // angle gives them 127 minus FP through L5.
                        c.V0 = 4096;
                        if (c.S3 != c.V0) {
                            c.V0 = 127;
                            goto L5;
                        }
                        c.V0 = 127;
                        c.V0 = 63;
                        goto L6;
                    }
                    // Later nodes with bit 0x100 clear take the first node's S4 and S7, and fill
                    // bytes 4 to 6 and 28 to 30 with 63 when the angle is 4096, or with FP
                    // otherwise.
                    a.WriteU16(c.S0 + 32, (ushort)c.S4);
                    a.WriteU16(c.S0 + 8, (ushort)c.S4);
                    a.WriteU16(c.S0 + 44, (ushort)c.S7);
                    if (c.S3 != c.V0) {
                        a.WriteU16(c.S0 + 20, (ushort)c.S7);
                    } else {
                        a.WriteU16(c.S0 + 20, (ushort)c.S7);
                        c.V0 = 63;
                        goto L2;
                    }
                    a.WriteU8(c.S0 + 5, (byte)c.S6);
                    a.WriteU8(c.S0 + 6, (byte)c.S6);
                    a.WriteU8(c.S0 + 4, (byte)c.S6);
                    a.WriteU8(c.S0 + 29, (byte)c.S6);
                    a.WriteU8(c.S0 + 30, (byte)c.S6);
                    a.WriteU8(c.S0 + 28, (byte)c.S6);
                    goto L7;
                }
                // With bit 0x100 set the two coordinate pairs swap roles: the first node puts S7
                // into offsets 44/20 and adds the rsin term to get offsets 32/8.
                if (c.S2 != 0) {
                    c.V0 = c.S7 - 1;
                    goto L4;
                }
                c.V0 = c.S7 - 1;
                c.A0 = c.S3;
                c.RA = 2149440908;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 << 1;
                c.V0 = c.S4 + c.V0;
                c.S7 = c.V0;
                c.A0 = c.S3;
                a.WriteU16(c.S0 + 44, (ushort)c.S7);
                a.WriteU16(c.S0 + 20, (ushort)c.S7);
                c.RA = 2149440940;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = a.ReadU16(c.S0 + 20);
                c.V1 = (uint)((int)c.V1 >> 7);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S0 + 32, (ushort)c.V0);
                a.WriteU16(c.S0 + 8, (ushort)c.V0);
                // Below 2176, offsets 32/8 instead become offset 20 minus one. The byte pairs then
                // split at 2560: below it the node gets 4 and 12, above it 3 and 13, and at
                // exactly 2560 neither pair is written.
                c.V0 = (uint)((int)c.S3 < (int)2176 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = (uint)((int)c.S3 < (int)2560 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.S3 < (int)2560 ? 1 : 0);
                    c.V0 = a.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 - 1;
                    a.WriteU16(c.S0 + 32, (ushort)c.V0);
                    a.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S3 < (int)2560 ? 1 : 0);
                }
                if (c.V0 == 0) {
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    a.WriteU8(c.S0 + 36, (byte)c.V0);
                    a.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = 12;
                    a.WriteU8(c.S0 + 48, (byte)c.V0);
                    a.WriteU8(c.S0 + 24, (byte)c.V0);
                }
                c.V0 = (uint)((int)c.S3 < (int)2561 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 2048;
                } else {
                    c.V0 = 2048;
                    c.V0 = 3;
                    a.WriteU8(c.S0 + 36, (byte)c.V0);
                    a.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = 13;
                    a.WriteU8(c.S0 + 48, (byte)c.V0);
                    a.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = 2048;
                }
                // Angle 2048 fills bytes 4 to 6 and 28 to 30 with 127 via L2; any other angle uses
                // S5, FP plus 63, via L3.
                if (c.S3 != c.V0) {
                    c.V0 = 127;
                    goto L3;
                }
                c.V0 = 127;
                L2:
                a.WriteU8(c.S0 + 5, (byte)c.V0);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                a.WriteU8(c.S0 + 4, (byte)c.V0);
                a.WriteU8(c.S0 + 29, (byte)c.V0);
                a.WriteU8(c.S0 + 30, (byte)c.V0);
                a.WriteU8(c.S0 + 28, (byte)c.V0);
                goto L7;
                L3:
                a.WriteU8(c.S0 + 5, (byte)c.S5);
                a.WriteU8(c.S0 + 6, (byte)c.S5);
                a.WriteU8(c.S0 + 4, (byte)c.S5);
                a.WriteU8(c.S0 + 29, (byte)c.S5);
                a.WriteU8(c.S0 + 30, (byte)c.S5);
                a.WriteU8(c.S0 + 28, (byte)c.S5);
                goto L7;
                L4:
                a.WriteU16(c.S0 + 32, (ushort)c.V0);
                a.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = 2048;
                a.WriteU16(c.S0 + 44, (ushort)c.S4);
                if (c.S3 != c.V0) {
                    a.WriteU16(c.S0 + 20, (ushort)c.S4);
                } else {
                    a.WriteU16(c.S0 + 20, (ushort)c.S4);
                    c.V0 = 63;
                    goto L6;
                }
                c.V0 = 63;
                L5:
                c.V0 = c.V0 - c.FP;
                L6:
                a.WriteU8(c.S0 + 17, (byte)c.V0);
                a.WriteU8(c.S0 + 18, (byte)c.V0);
                a.WriteU8(c.S0 + 16, (byte)c.V0);
                a.WriteU8(c.S0 + 41, (byte)c.V0);
                a.WriteU8(c.S0 + 42, (byte)c.V0);
                a.WriteU8(c.S0 + 40, (byte)c.V0);
            }
            L7:
            c.S0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.S2 = c.S2 + 1;
        }
        c.S2 = c.S2 + 1;
    }
    // The node left in S0 gets 51 at offset 50 when field 86 is nonzero and 10 when it is zero. It
    // also gets a copy of field 22 at offset 14, taken before field 22 is recomputed.
    c.V0 = (uint)(short)a.ReadU16(c.S1 + 86);
    if (c.V0 != 0) {
        c.V0 = 51;
    } else {
        c.V0 = 51;
        c.V0 = 10;
    }
    a.WriteU16(c.S0 + 50, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S1 + 22);
    a.WriteU16(c.S0 + 14, (ushort)c.V0);
    // Field 130 grows by 32 per call; once the sign-extended sum reaches 897 it is stored negated,
    // so it swings between -928 and 896. Its absolute value shifted right by 8 (0 to 3), plus 581,
    // becomes field 22: 880 becomes 912, then -912, giving 584.
    c.V0 = a.ReadU16(c.S1 + 130);
    c.V1 = c.V0 + 32;
    c.V0 = c.V1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < (int)897 ? 1 : 0);
    if (c.V0 != 0) {
        a.WriteU16(c.S1 + 130, (ushort)c.V1);
    } else {
        a.WriteU16(c.S1 + 130, (ushort)c.V1);
        c.V0 = 0 - c.V1;
        a.WriteU16(c.S1 + 130, (ushort)c.V0);
    }
    c.V0 = (uint)(short)a.ReadU16(c.S1 + 130);
    if ((int)c.V0 < 0) {
        c.V0 = 0 - c.V0;
    }
    c.V0 = (uint)((int)c.V0 >> 8);
    c.V0 = c.V0 + 581;
    a.WriteU16(c.S1 + 22, (ushort)c.V0);
    // Field 86 picks which half of a 16-byte row is copied: when nonzero, the halfwords at row
    // offsets 0 to 6; when zero, those at 8 to 14. The row is chosen by the low byte of field 48
    // times 16.
    c.V0 = (uint)(short)a.ReadU16(c.S1 + 86);
    c.A0 = a.ReadU8(c.S1 + 48);
    if (c.V0 == 0) {
        c.S2 = 0;
    } else {
        c.S2 = 0;
        c.A3 = 2147942400;
        c.A3 = c.A3 + 12430;
        c.V1 = 2149056512;
        c.V1 = c.V1 + 10120;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272;
        // Each of four passes writes one halfword into a grid whose base pointer sits 10 bytes
        // before A3. The row is (field 6 + A1 + halfword at A3+4), sign-extended and shifted right
        // by 4; the column is (field 2 + halfword at A3), treated the same way. The cell address
        // is base + 2 * (column + 16 * row * word at A3+22). A1 steps through -24, -8, 8 and 24,
        // so the rows are 16 units apart; with field 6 = 100 and a zero offset, the first row is
        // 76 >> 4 = 4.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S1 + 6);
            c.V1 = a.ReadU16(c.A3 + 4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = a.ReadU32(c.A3 + 22);
            c.V0 = (uint)((int)c.V0 >> 20);
            long l3 = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)l3;
            c.HI = (uint)(l3 >> 32);
            c.A0 = a.ReadU16(c.A2);
            c.A2 = c.A2 + 2;
            c.S2 = c.S2 + 1;
            c.S4 = a.ReadU16(c.S1 + 2);
            c.V1 = a.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 + 12420);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < (int)4 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.A1 + 16;
        }
        c.A1 = c.A1 + 16;
        goto L8;
    }
    c.A3 = 2147942400;
    c.A3 = c.A3 + 12430;
    c.V1 = 2149056512;
    c.V1 = c.V1 + 10120;
    c.V0 = c.A0 << 4;
    c.A2 = c.V0 + c.V1;
    c.A1 = 4294967272;
    // Same four-cell write as the loop above, but reading the source halfwords from row offset 8
    // onward.
    while (true) {
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU16(c.S1 + 6);
        c.V1 = a.ReadU16(c.A3 + 4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = a.ReadU32(c.A3 + 22);
        c.V0 = (uint)((int)c.V0 >> 20);
        long l4 = (long)(int)c.V0 * (int)c.V1;
        c.LO = (uint)l4;
        c.HI = (uint)(l4 >> 32);
        c.A0 = a.ReadU16(c.A2 + 8);
        c.A2 = c.A2 + 2;
        c.S2 = c.S2 + 1;
        c.S4 = a.ReadU16(c.S1 + 2);
        c.V1 = a.ReadU16(c.A3);
        c.V1 = c.S4 + c.V1;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V1 + c.V0;
        c.V1 = 2147942400;
        c.V1 = a.ReadU32(c.V1 + 12420);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        a.WriteU16(c.V0, (ushort)c.A0);
        c.V0 = (uint)((int)c.S2 < (int)4 ? 1 : 0);
        if (c.V0 == 0) {
            break;
        }
        c.A1 = c.A1 + 16;
    }
    c.A1 = c.A1 + 16;
    L8:
    c.RA = a.ReadU32(c.SP + 60);
    c.FP = a.ReadU32(c.SP + 56);
    c.S7 = a.ReadU32(c.SP + 52);
    c.S6 = a.ReadU32(c.SP + 48);
    c.S5 = a.ReadU32(c.SP + 44);
    c.S4 = a.ReadU32(c.SP + 40);
    c.S3 = a.ReadU32(c.SP + 36);
    c.S2 = a.ReadU32(c.SP + 32);
    c.S1 = a.ReadU32(c.SP + 28);
    c.S0 = a.ReadU32(c.SP + 24);
    c.SP = c.SP + 64;
    return;
}
}
