/*
 * Runs a step machine for the entity whose address arrives in A0 and is kept in S1. The halfword
 * at +44 picks the step: 0, 1, 18 and 32 are handled at entry. For step 1, the halfword at +46
 * picks a sub-step whose handler address is read from a word table and matched in a switch against
 * 23 labelled handlers. Step 0 builds a chain of records linked through each record's first word
 * and stores pointers into it at +124, +136 and +132, so it must run before the step-1 handlers
 * that read those fields. Two global locations tie calls together: a byte 16918 below 0x80040000
 * that step 0 reads and step 32 sets, and a word at 0x80180000 + 6548 that one handler tests
 * against +48 and another ORs +48 into.
 */
using System;
using System.Collections.Concurrent;
using System.Numerics;
using System.Text.Json;
using System.Runtime.CompilerServices;
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_te1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C953C_te1(CpuContext c, IMemory m) {
            // The typed 8-, 16- and 32-bit reads and writes below go through this cast of the
            // memory argument.
            PSMemory a = (PSMemory)m;
            // Opens a 272-byte stack frame and saves S1, RA and S0 at +260, +264 and +256;
            // lbl_return restores them from the same offsets and releases the frame.
            c.SP = c.SP-272;
            a.WriteU32(c.SP+260, c.S1);
            // S1 holds the entity address for the rest of the method, and every +N below is
            // relative to it unless a record is named.
            c.S1 = c.A0;
            a.WriteU32(c.SP+264, c.RA);
            a.WriteU32(c.SP+256, c.S0);
            // The step halfword is unsigned, so a value such as 0xFFFF compares as 65535 and falls
            // through to lbl_return untouched.
            c.V1 = a.ReadU16(c.S1+44);
            c.V0 = 1;
            // Step 1 skips the set-up block and goes straight to the sub-step dispatch after it.
            if (c.V1 == c.V0) {
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V1), 0) < 2 ? 1u : 0u;
            } else {
                // Step 0 passes the tests below and runs the set-up block; step 18 goes to
                // lbl_closing, step 32 to lbl_countdown, and any other value returns.
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V1), 0) < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) goto lbl_return;
                } else {
                    c.V0 = 18;
                    if (c.V1 == c.V0) {
                        c.V0 = 32;
                        goto lbl_closing;
                    }
                    c.V0 = 32;
                    if (c.V1 != c.V0) goto lbl_return;
                    goto lbl_countdown;
                }
                // If the byte 16918 below 0x80040000 is nonzero the entity goes to lbl_destroy at
                // once. lbl_countdown sets this byte to 1, so after one countdown ends, later
                // entities reaching step 0 take this path instead of building records.
                c.V0 = 2147745792;
                c.V0 = a.ReadU8(c.V0 - 16918);
                if (c.V0 != 0) goto lbl_destroy;
                // TE1_InitializeEntity receives 0x80180000 + 2432 in A0; S1 is read after the call
                // as the same entity address.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 2432);
                c.RA = 2149356984;
                TE1_InitializeEntity(c, m);
                c.A0 = 4;
                a.WriteU8(c.S1+140, 0);
                // Calls the routine whose address is stored 14668 below 0x80040000, with A0 = 4
                // and A1 = 181, through Dispatcher so the target is resolved at run time.
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14668);
                c.A1 = 181;
                c.RA = 2149357012;
                Dispatcher.Call(c, m, c.V0);
                // The low 16 bits of the result are sign-extended, so 0xFFFF becomes -1 and sends
                // the entity to lbl_destroy; any other value is used as a record index.
                c.V0 = (uint)((int)(c.V0) << 16);
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0) {
                    c.V0 = (uint)((int)(c.A0) << 1);
                    goto lbl_destroy;
                }
                // Multiplies the index by 52 with shifts and adds: index 3 gives 6, 9, 36, 39 and
                // then 156. The first record's address is 0x80080000 + 27292 plus that product.
                c.V0 = (uint)((int)(c.A0) << 1);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) << 2);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) << 2);
                c.V1 = 2148007936;
                c.V1 = (uint)(c.V1 + 27292);
                c.S0 = (uint)(c.V0 + c.V1);
                // These constants go into the first two records: 64 to +8/+32, 192 to +20/+44, 157
                // to +10/+22, 196 to +34/+46, and 128, 39 and 120 to byte fields.
                c.A2 = 0;
                c.T5 = 64;
                c.T4 = 157;
                c.T3 = 196;
                c.T2 = 128;
                c.T1 = 39;
                c.T0 = 120;
                c.A3 = 192;
                c.V0 = a.ReadU32(c.S1+52);
                c.V1 = 0x800000;
                // Keeps the record index at +100 and the first record's address at +124, and ORs
                // bit 0x800000 into the word at +52.
                a.WriteU32(c.S1+100, c.A0);
                a.WriteU32(c.S1+124, c.S0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S1+52, c.V0);
                c.V0 = 17;
                // Runs exactly twice, with A2 = 0 and then 1, writing one record per pass and then
                // following the link at +0. After the loop S0 points at the third record in the
                // chain.
                while (true) {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S0+26, (ushort)c.V0);
                    c.V0 = 415;
                    // Both arms write 415 to +14, but the second arm then overwrites it with 413,
                    // so the first record ends with 415 and the second with 413.
                    if (c.A2 == 0) {
                        a.WriteU16(c.S0+14, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.S0+14, (ushort)c.V0);
                        c.V0 = 413;
                        a.WriteU16(c.S0+14, (ushort)c.V0);
                    }
                    c.V0 = 168;
                    a.WriteU16(c.S0+8, (ushort)c.T5);
                    a.WriteU16(c.S0+32, (ushort)c.T5);
                    a.WriteU16(c.S0+10, (ushort)c.T4);
                    a.WriteU16(c.S0+22, (ushort)c.T4);
                    a.WriteU16(c.S0+20, (ushort)c.A3);
                    a.WriteU16(c.S0+44, (ushort)c.A3);
                    a.WriteU16(c.S0+34, (ushort)c.T3);
                    a.WriteU16(c.S0+46, (ushort)c.T3);
                    a.WriteU8(c.S0+12, 0);
                    a.WriteU8(c.S0+36, 0);
                    a.WriteU8(c.S0+25, 0);
                    a.WriteU8(c.S0+13, 0);
                    a.WriteU8(c.S0+48, (byte)c.T2);
                    a.WriteU8(c.S0+24, (byte)c.T2);
                    a.WriteU8(c.S0+49, (byte)c.T1);
                    a.WriteU8(c.S0+37, (byte)c.T1);
                    a.WriteU8(c.S0+4, (byte)c.T0);
                    a.WriteU8(c.S0+5, (byte)c.T0);
                    // On the second pass, bytes +4, +5 and +6 are cleared after +6 is written, so
                    // only the first record keeps 120, 120 and 168 there.
                    if (c.A2 == 0) {
                        a.WriteU8(c.S0+6, (byte)c.V0);
                    } else {
                        a.WriteU8(c.S0+6, (byte)c.V0);
                        a.WriteU8(c.S0+5, 0);
                        a.WriteU8(c.S0+6, 0);
                        a.WriteU8(c.S0+4, 0);
                    }
                    // The word at +4, holding the bytes just written together with byte +7, is
                    // copied to +16, +28 and +40 of the same record.
                    c.V1 = a.ReadU32(c.S0+4);
                    c.A0 = a.ReadU32(c.S0+4);
                    c.A1 = a.ReadU32(c.S0+4);
                    // Gives +38 the value 192 on the first pass and 191 on the second.
                    c.V0 = (uint)(c.A3 - c.A2);
                    a.WriteU16(c.S0+38, (ushort)c.V0);
                    c.V0 = 4;
                    a.WriteU16(c.S0+50, (ushort)c.V0);
                    a.WriteU32(c.S0+16, c.V1);
                    a.WriteU32(c.S0+28, c.A0);
                    // +50 ends as 4 in the first record and 29 in the second, because the second
                    // arm overwrites the 4 written before the branch.
                    if (c.A2 == 0) {
                        a.WriteU32(c.S0+40, c.A1);
                    } else {
                        a.WriteU32(c.S0+40, c.A1);
                        c.V0 = 29;
                        a.WriteU16(c.S0+50, (ushort)c.V0);
                    }
                    // Steps to the next record through the link word; the loop ends when the
                    // signed test A2 < 2 fails after the increment.
                    c.S0 = a.ReadU32(c.S0+0);
                    c.A2 = (uint)(c.A2 + 1);
                    c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.A2), 0) < 2 ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.V0 = 17;
                }
                // The third record's address is stored at +136 and passed in A0 to
                // TE1_UnkPolyFunc2; S0 is used after the call as the same record.
                c.V0 = 17;
                c.A0 = c.S0;
                a.WriteU32(c.S1+136, c.S0);
                c.RA = 2149357324;
                TE1_UnkPolyFunc2(c, m);
                c.A3 = 26;
                // The bytes read back from +12 (0) and +24 (16) are copied into +36 and +48, so
                // those pairs match.
                a.WriteU8(c.S0+12, 0);
                c.V1 = a.ReadU8(c.S0+12);
                c.T0 = 16;
                a.WriteU8(c.S0+24, (byte)c.T0);
                c.A0 = a.ReadU8(c.S0+24);
                c.V0 = 414;
                a.WriteU16(c.S0+14, (ushort)c.V0);
                c.V0 = 80;
                a.WriteU8(c.S0+37, (byte)c.V0);
                a.WriteU8(c.S0+49, (byte)c.V0);
                c.V0 = a.ReadU32(c.S0+0);
                c.A2 = 64;
                a.WriteU16(c.S0+26, (ushort)c.A3);
                a.WriteU8(c.S0+13, (byte)c.A2);
                a.WriteU8(c.S0+25, (byte)c.A2);
                a.WriteU8(c.S0+36, (byte)c.V1);
                c.V1 = 14;
                a.WriteU8(c.S0+48, (byte)c.A0);
                // Halfwords +28 and +30 of the fourth record, reached through the third record's
                // link, become 14, and its byte +42 becomes 128.
                a.WriteU16(c.V0+28, (ushort)c.V1);
                c.V0 = a.ReadU32(c.S0+0);
                c.A1 = 8;
                a.WriteU16(c.V0+30, (ushort)c.V1);
                c.V1 = a.ReadU32(c.S0+0);
                c.V0 = 128;
                a.WriteU8(c.V1+42, (byte)c.V0);
                c.V0 = 192;
                a.WriteU16(c.S0+38, (ushort)c.V0);
                a.WriteU16(c.S0+50, (ushort)c.A1);
                // Two link hops skip the fourth record, and the fifth record's address is stored
                // at +132.
                c.S0 = a.ReadU32(c.S0+0);
                c.S0 = a.ReadU32(c.S0+0);
                a.WriteU32(c.S1+132, c.S0);
                a.WriteU8(c.S0+12, 0);
                c.V1 = a.ReadU8(c.S0+12);
                a.WriteU8(c.S0+24, (byte)c.A2);
                c.A0 = a.ReadU8(c.S0+24);
                // Sets up the fifth record: byte +7 = 3, +14 = 351, +13/+25 = 192, +37/+49 = 255,
                // +10/+22 = 155, +20/+44 = 248, +34/+46 = 198 and +8/+32 = 8, with bytes +4 to +6
                // set to 16, 40 and 0.
                c.V0 = 3;
                a.WriteU8(c.S0+7, (byte)c.V0);
                c.V0 = 351;
                a.WriteU16(c.S0+14, (ushort)c.V0);
                c.V0 = 192;
                a.WriteU16(c.S0+26, (ushort)c.A3);
                a.WriteU8(c.S0+13, (byte)c.V0);
                a.WriteU8(c.S0+36, (byte)c.V1);
                a.WriteU8(c.S0+48, (byte)c.A0);
                a.WriteU8(c.S0+25, (byte)c.V0);
                c.V0 = 255;
                a.WriteU8(c.S0+37, (byte)c.V0);
                a.WriteU8(c.S0+49, (byte)c.V0);
                c.V0 = 155;
                a.WriteU16(c.S0+10, (ushort)c.V0);
                a.WriteU16(c.S0+22, (ushort)c.V0);
                c.V0 = 248;
                a.WriteU16(c.S0+20, (ushort)c.V0);
                a.WriteU16(c.S0+44, (ushort)c.V0);
                c.V0 = 198;
                a.WriteU16(c.S0+34, (ushort)c.V0);
                a.WriteU16(c.S0+46, (ushort)c.V0);
                c.V0 = 40;
                a.WriteU8(c.S0+4, (byte)c.T0);
                a.WriteU8(c.S0+5, (byte)c.V0);
                a.WriteU8(c.S0+6, 0);
                // As in the loop, the word at +4 is copied to +16; the word at +28, whose first
                // three bytes are set to 8, 0 and 56, is copied to +40.
                c.V1 = a.ReadU32(c.S0+4);
                c.V0 = 8;
                a.WriteU8(c.S0+28, (byte)c.V0);
                c.V0 = 56;
                a.WriteU8(c.S0+29, 0);
                a.WriteU8(c.S0+30, (byte)c.V0);
                c.A0 = a.ReadU32(c.S0+28);
                c.V0 = 176;
                a.WriteU16(c.S0+38, (ushort)c.V0);
                c.V0 = 21;
                a.WriteU16(c.S0+50, (ushort)c.V0);
                c.V0 = 1;
                a.WriteU16(c.S0+8, (ushort)c.A1);
                a.WriteU16(c.S0+32, (ushort)c.A1);
                a.WriteU32(c.S0+16, c.V1);
                a.WriteU32(c.S0+40, c.A0);
                // Setting step 1 here lets the same call fall through into the sub-step dispatch,
                // so a handler chosen by whatever +46 holds runs in the call that built the
                // records.
                a.WriteU16(c.S1+44, (ushort)c.V0);
            }
            // Sub-steps 0 to 4 are accepted; a value of 5 or more returns without doing anything.
            c.V1 = a.ReadU16(c.S1+46);
            c.V0 = c.V1 < 5 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = (uint)((int)(c.V1) << 2);
                goto lbl_return;
            }
            // Each table entry is a 4-byte word, so sub-step 3 reads the word 12 bytes into the
            // table that starts 5652 bytes below 0x801C0000.
            c.V0 = (uint)((int)(c.V1) << 2);
            c.At = 2149318656;
            c.At = (uint)(c.At + c.V0);
            c.V0 = a.ReadU32(c.At - 5652);
            // Each case jumps to the label of the same address. A word that matches none of them
            // is passed to Dispatcher.Call below, and the method returns right after that call.
            switch (c.V0) {
                case 0x801C987Cu: goto lbl_801C987C;
                case 0x801C9934u: goto lbl_801C9934;
                case 0x801C99E4u: goto lbl_801C99E4;
                case 0x801C9A84u: goto lbl_801C9A84;
                case 0x801C9B40u: goto lbl_801C9B40;
                case 0x801C9CDCu: goto lbl_801C9CDC;
                case 0x801C9D28u: goto lbl_801C9D28;
                case 0x801C9D58u: goto lbl_801C9D58;
                case 0x801C9E60u: goto lbl_801C9E60;
                case 0x801C9EB0u: goto lbl_801C9EB0;
                case 0x801C9F68u: goto lbl_801C9F68;
                case 0x801CA250u: goto lbl_801CA250;
                case 0x801CA2CCu: goto lbl_801CA2CC;
                case 0x801CA2F8u: goto lbl_801CA2F8;
                case 0x801CA360u: goto lbl_801CA360;
                case 0x801CA3D8u: goto lbl_801CA3D8;
                case 0x801CA4B4u: goto lbl_801CA4B4;
                case 0x801CA5C4u: goto lbl_801CA5C4;
                case 0x801CA710u: goto lbl_801CA710;
                case 0x801CAA60u: goto lbl_801CAA60;
                case 0x801CAAACu: goto lbl_801CAAAC;
                case 0x801CAAFCu: goto lbl_801CAAFC;
                case 0x801CABDCu: goto lbl_801CABDC;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        lbl_801C987C:
            c.S0 = a.ReadU32(c.S1+124);
            c.A2 = 0;
            c.T2 = 128;
            c.T1 = 20;
            c.T0 = 22;
            c.A3 = 177;
            c.A1 = 192;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.A3;
                c.A3 = (uint)(c.A3 + 2);
                c.V0 = c.A1;
                a.WriteU16(c.S0+10, (ushort)c.A0);
                c.V1 = a.ReadU16(c.S0+10);
                c.A2 = (uint)(c.A2 + 1);
                a.WriteU16(c.S0+20, (ushort)c.V0);
                a.WriteU16(c.S0+44, (ushort)c.V0);
                a.WriteU16(c.S0+32, (ushort)c.V0);
                a.WriteU16(c.S0+8, (ushort)c.V0);
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.A2), 0) < 2 ? 1u : 0u;
                // On both passes, bytes +12/+36 get 128, +13/+25 get 20 and +37/+49 get 22.
                a.WriteU8(c.S0+36, (byte)c.T2);
                a.WriteU8(c.S0+12, (byte)c.T2);
                a.WriteU8(c.S0+25, (byte)c.T1);
                a.WriteU8(c.S0+13, (byte)c.T1);
                a.WriteU8(c.S0+49, (byte)c.T0);
                a.WriteU8(c.S0+37, (byte)c.T0);
                a.WriteU16(c.S0+22, (ushort)c.A0);
                c.V1 = (uint)(c.V1 + 2);
                a.WriteU16(c.S0+34, (ushort)c.V1);
                a.WriteU16(c.S0+46, (ushort)c.V1);
                c.S0 = a.ReadU32(c.S0+0);
                if (c.V0 == 0) break;
                c.A1 = (uint)(c.A1 + 3);
            }
            c.A1 = (uint)(c.A1 + 3);
            // The fifth record gets 128 in all of +8, +20, +32 and +44 and 176 in all of +10, +22,
            // +34 and +46. The entity's sub-step is then incremented, and control falls into the
            // next handler in the same call.
            c.S0 = a.ReadU32(c.S1+132);
            c.V0 = 128;
            a.WriteU16(c.S0+32, (ushort)c.V0);
            a.WriteU16(c.S0+8, (ushort)c.V0);
            a.WriteU16(c.S0+44, (ushort)c.V0);
            a.WriteU16(c.S0+20, (ushort)c.V0);
            c.V0 = 176;
            a.WriteU16(c.S0+22, (ushort)c.V0);
            a.WriteU16(c.S0+10, (ushort)c.V0);
            a.WriteU16(c.S0+46, (ushort)c.V0);
            a.WriteU16(c.S0+34, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1+46);
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16(c.S1+46, (ushort)c.V0);
        lbl_801C9934:
            c.S0 = a.ReadU32(c.S1+132);
            c.V0 = (uint)(int)(short)a.ReadU16(c.S0+10);
            c.V1 = c.V0;
            // Worked example: starting from 176, +10 passes 172, 168, 164, 160, 156 and 152, then
            // stops on the seventh check. Starting from 128, +8 needs 14 moves to reach 16, so the
            // handler advances on the fifteenth call.
            c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) < 156 ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 0;
            } else {
                c.A0 = 0;
                c.A0 = 1;
                c.V0 = a.ReadU16(c.S0+34);
                c.V1 = (uint)(c.V1 - 4);
                a.WriteU16(c.S0+10, (ushort)c.V1);
                a.WriteU16(c.S0+22, (ushort)c.V1);
                c.V0 = (uint)(c.V0 + 4);
                a.WriteU16(c.S0+34, (ushort)c.V0);
                a.WriteU16(c.S0+46, (ushort)c.V0);
            }
            c.V0 = (uint)(int)(short)a.ReadU16(c.S0+8);
            c.V1 = c.V0;
            c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) < 17 ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = c.A0 & 255;
            } else {
                c.V0 = c.A0 & 255;
                c.A0 = c.A0 | 1;
                c.V0 = a.ReadU16(c.S0+20);
                c.V1 = (uint)(c.V1 - 8);
                a.WriteU16(c.S0+8, (ushort)c.V1);
                a.WriteU16(c.S0+32, (ushort)c.V1);
                c.V0 = (uint)(c.V0 + 8);
                a.WriteU16(c.S0+20, (ushort)c.V0);
                a.WriteU16(c.S0+44, (ushort)c.V0);
                c.V0 = c.A0 & 255;
            }
            // While either pair still moved, the handler returns. On the first call where neither
            // moved, it advances the sub-step, writes 21 to +50 of the second record and 53 to +50
            // of the third.
            if (c.V0 != 0) goto lbl_return;
            c.V0 = a.ReadU16(c.S1+46);
            c.S0 = a.ReadU32(c.S1+124);
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16(c.S1+46, (ushort)c.V0);
            c.S0 = a.ReadU32(c.S0+0);
            c.V0 = 21;
            a.WriteU16(c.S0+50, (ushort)c.V0);
            c.S0 = a.ReadU32(c.S1+136);
            c.V0 = 53;
            a.WriteU16(c.S0+50, (ushort)c.V0);
            goto lbl_return;
        lbl_801C99E4:
            c.S0 = a.ReadU32(c.S1+124);
            c.A2 = 0;
            c.A2 = (uint)(c.A2 + 1);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.S0+12);
                c.V1 = a.ReadU16(c.S0+8);
                c.A0 = a.ReadU16(c.S0+10);
                // Adding 0xF8 and storing a byte subtracts 8 modulo 256, so 128 becomes 120.
                c.V0 = (uint)(c.V0 + 0xF8);
                c.V1 = (uint)(c.V1 - 8);
                a.WriteU8(c.S0+12, (byte)c.V0);
                a.WriteU8(c.S0+36, (byte)c.V0);
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.A2), 0) < 2 ? 1u : 0u;
                a.WriteU16(c.S0+8, (ushort)c.V1);
                a.WriteU16(c.S0+32, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S0+8);
                c.S0 = a.ReadU32(c.S0+0);
                if (c.V0 == 0) break;
                c.A2 = (uint)(c.A2 + 1);
            }
            // The second pass's new +8 and its +10 are copied to +20 and +10 of the fourth record,
            // whose +26 then drops by 128. TE1_UnkPrimHelper is then called with the third record.
            c.A2 = (uint)(c.A2 + 1);
            c.S0 = a.ReadU32(c.S1+136);
            c.V0 = a.ReadU32(c.S0+0);
            a.WriteU16(c.V0+20, (ushort)c.V1);
            c.V0 = a.ReadU32(c.S0+0);
            a.WriteU16(c.V0+10, (ushort)c.A0);
            c.V1 = a.ReadU32(c.S0+0);
            c.V0 = a.ReadU16(c.V1+26);
            c.A0 = c.S0;
            c.V0 = (uint)(c.V0 - 128);
            a.WriteU16(c.V1+26, (ushort)c.V0);
            c.RA = 2149358180;
            TE1_UnkPrimHelper(c, m);
            // When the first record's byte +12 reaches 0, the sub-step becomes 3; starting from
            // 128, that takes 16 calls.
            c.S0 = a.ReadU32(c.S1+124);
            c.V0 = a.ReadU8(c.S0+12);
            if (c.V0 != 0) {
                c.V0 = 3;
                goto lbl_return;
            }
            c.V0 = 3;
            a.WriteU16(c.S1+46, (ushort)c.V0);
            goto lbl_return;
        lbl_801C9A84:
            c.A0 = a.ReadU32(c.S1+136);
            c.A1 = 4;
            c.RA = 2149358224;
            TE1_PrimDecreaseBrightness(c, m);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14252);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.A2 = 4;
                goto lbl_return;
            }
            c.A2 = 4;
            c.S0 = a.ReadU32(c.S1+124);
            c.A1 = 196;
            c.A0 = 157;
            // Makes two passes with bounds A0 = 157, 159 and A1 = 196, 198. A record's +10
            // (mirrored to +22) drops by 1 while it exceeds A0, taking byte +13/+25 down with it.
            // Its +34 (mirrored to +46) rises by 1 while below A1, taking byte +37/+49 up.
            do {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(int)(short)a.ReadU16(c.S0+10);
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.A0), 0) < BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU8(c.S0+13);
                    c.V1 = a.ReadU16(c.S0+10);
                    c.V0 = (uint)(c.V0 - 1);
                    c.V1 = (uint)(c.V1 - 1);
                    a.WriteU8(c.S0+13, (byte)c.V0);
                    a.WriteU8(c.S0+25, (byte)c.V0);
                    a.WriteU16(c.S0+10, (ushort)c.V1);
                    a.WriteU16(c.S0+22, (ushort)c.V1);
                } else {
                    // Sub-step 4 is written as soon as any record's +10 is at or below its bound.
                    // From 177 and 179, both records need 20 moves, so they reach it on the same
                    // call.
                    a.WriteU16(c.S1+46, (ushort)c.A2);
                }
                c.V0 = (uint)(int)(short)a.ReadU16(c.S0+34);
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) < BitConverter.ToInt32(BitConverter.GetBytes(c.A1), 0) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A1 = (uint)(c.A1 + 2);
                } else {
                    c.A1 = (uint)(c.A1 + 2);
                    c.V0 = a.ReadU8(c.S0+37);
                    c.V1 = a.ReadU16(c.S0+34);
                    c.V0 = (uint)(c.V0 + 1);
                    c.V1 = (uint)(c.V1 + 1);
                    a.WriteU8(c.S0+37, (byte)c.V0);
                    a.WriteU8(c.S0+49, (byte)c.V0);
                    a.WriteU16(c.S0+34, (ushort)c.V1);
                    a.WriteU16(c.S0+46, (ushort)c.V1);
                }
                c.S0 = a.ReadU32(c.S0+0);
                c.A0 = (uint)(c.A0 + 2);
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.A0), 0) < 161 ? 1u : 0u;
            } while (c.V0 != 0);
            goto lbl_return;
        lbl_801C9B40:
            c.V0 = 32;
            a.WriteU16(c.S1+44, (ushort)c.V0);
            a.WriteU16(c.S1+128, (ushort)c.V0);
            goto lbl_return;
        lbl_closing:
            c.V0 = a.ReadU16(c.S1+46);
            if (c.V0 != 0) {
                c.A2 = 0;
                goto lbl_return;
            }
            c.A2 = 0;
            // Each call pulls the fifth record's +20/+44 in by 4, and A1 keeps the new value as a
            // signed bound for the first two records.
            c.S0 = a.ReadU32(c.S1+132);
            c.V0 = a.ReadU16(c.S0+20);
            c.A3 = 8;
            c.V0 = (uint)(c.V0 - 4);
            c.V1 = (uint)((int)(c.V0) << 16);
            c.A1 = (uint)((int)(c.V1) >> 16);
            a.WriteU16(c.S0+20, (ushort)c.V0);
            a.WriteU16(c.S0+44, (ushort)c.V0);
            c.S0 = a.ReadU32(c.S1+124);
            do {
                Interrupts.Poll(c, m);
                // A record whose +20 is still above the bound also moves in by 4 and its byte
                // +24/+48 drops by 4. Once its +20 falls below its own +8, its +50 becomes 8.
                c.V0 = (uint)(int)(short)a.ReadU16(c.S0+20);
                c.V1 = c.V0;
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.A1), 0) < BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = (uint)(c.V1 - 4);
                } else {
                    c.V0 = (uint)(c.V1 - 4);
                    a.WriteU16(c.S0+20, (ushort)c.V0);
                    c.V1 = (uint)(int)(short)a.ReadU16(c.S0+20);
                    c.A0 = (uint)(int)(short)a.ReadU16(c.S0+8);
                    c.V1 = BitConverter.ToInt32(BitConverter.GetBytes(c.V1), 0) < BitConverter.ToInt32(BitConverter.GetBytes(c.A0), 0) ? 1u : 0u;
                    if (c.V1 == 0) {
                        a.WriteU16(c.S0+44, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.S0+44, (ushort)c.V0);
                        a.WriteU16(c.S0+50, (ushort)c.A3);
                    }
                    // Adding 0xFC to a byte subtracts 4 modulo 256, so 16 becomes 12.
                    c.V0 = a.ReadU8(c.S0+24);
                    c.V0 = (uint)(c.V0 + 0xFC);
                    a.WriteU8(c.S0+24, (byte)c.V0);
                    a.WriteU8(c.S0+48, (byte)c.V0);
                }
                c.S0 = a.ReadU32(c.S0+0);
                c.A2 = (uint)(c.A2 + 1);
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.A2), 0) < 2 ? 1u : 0u;
            } while (c.V0 != 0);
            // The entity is released once the fifth record's +20 falls below its +8. For example,
            // with +20 = 240 and +8 = 16, the 57th call leaves +20 at 12 and releases it.
            c.S0 = a.ReadU32(c.S1+132);
            c.V1 = (uint)(int)(short)a.ReadU16(c.S0+8);
            c.V0 = (uint)(int)(short)a.ReadU16(c.S0+20);
            c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) < BitConverter.ToInt32(BitConverter.GetBytes(c.V1), 0) ? 1u : 0u;
            if (c.V0 == 0) goto lbl_return;
        lbl_destroy:
            c.A0 = c.S1;
            c.RA = 2149358612;
            TE1_DestroyEntity(c, m);
            goto lbl_return;
        lbl_countdown:
            c.V0 = a.ReadU16(c.S1+128);
            c.V0 = (uint)(c.V0 - 1);
            a.WriteU16(c.S1+128, (ushort)c.V0);
            c.V0 = (uint)((int)(c.V0) << 16);
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                // On expiry, the global byte that step 0 checks is set to 1, the sub-step is
                // cleared and the step becomes 18.
                c.At = 2147745792;
                a.WriteU8(c.At - 16918, (byte)c.V0);
                c.V0 = 18;
                a.WriteU16(c.S1+46, 0);
                a.WriteU16(c.S1+44, (ushort)c.V0);
            }
        lbl_return:
            c.RA = a.ReadU32(c.SP+264);
            c.S1 = a.ReadU32(c.SP+260);
            c.S0 = a.ReadU32(c.SP+256);
            c.SP = c.SP+272;
            return;
        lbl_801C9CDC:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2540);
            c.RA = 2149358828;
            TE1_InitializeEntity(c, m);
            c.RA = 2149358836;
            TE1_GetSideToPlayer(c, m);
            c.V1 = a.ReadU16(c.S1+48);
            c.V0 = c.V0 & 1;
            c.V1 = c.V1 & 256;
            if (c.V1 == 0) {
                a.WriteU16(c.S1+20, (ushort)c.V0);
                goto lbl_return_s3;
            }
            a.WriteU16(c.S1+20, (ushort)c.V0);
            c.V0 = 9;
            a.WriteU16(c.S1+86, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S1+25);
            c.V1 = 4;
            a.WriteU16(c.S1+44, (ushort)c.V1);
            c.V0 = c.V0 | 4;
            a.WriteU8(c.S1+25, (byte)c.V0);
            goto lbl_return_s3;
        lbl_801C9D28:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6508);
            c.RA = 2149358904;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) goto lbl_return_s3;
            c.V0 = a.ReadU16(c.S1+44);
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16(c.S1+44, (ushort)c.V0);
            goto lbl_return_s3;
        lbl_801C9D58:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6524);
            c.A1 = c.S1;
            c.RA = 2149358952;
            TE1_AnimateEntity(c, m);
            // TE1_PlaySfxPositional with 0x6B0 runs only when the low three bits of the word 14252
            // below 0x80040000 are zero, which is one value in every eight of that word.
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14252);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0) {
                c.A0 = 0x6B0;
                c.RA = 2149358984;
                TE1_PlaySfxPositional(c, m);
            }
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6500);
            c.RA = 2149359000;
            TE1_UnkCollisionFunc2(c, m);
            // A zero result from TE1_UnkCollisionFunc2 adds 0x4000 to the word at +12; any other
            // result clears it. The result stays in V1 for the test against 128 below.
            c.V1 = c.V0;
            if (c.V1 == 0) {
                c.V0 = a.ReadU32(c.S1+12);
                c.V0 = (uint)(c.V0 + 0x4000);
                a.WriteU32(c.S1+12, c.V0);
            } else {
                a.WriteU32(c.S1+12, 0);
            }
            // The word at +8 becomes 0xC000 when +20 is 0 and 0xFFFF4000 (-0xC000) otherwise. A
            // nonzero signed +132 then doubles it to ±0x18000.
            c.V0 = a.ReadU16(c.S1+20);
            if (c.V0 == 0) {
                c.V0 = 0xFFFF0000;
            } else {
                c.V0 = 0xFFFF0000;
                c.V0 = c.V0 | 0x4000;
                goto lbl_set_speed;
            }
            c.V0 = 0xC000;
        lbl_set_speed:
            a.WriteU32(c.S1+8, c.V0);
            c.V0 = (uint)(int)(short)a.ReadU16(c.S1+132);
            if (c.V0 == 0) {
                c.V0 = 128;
            } else {
                c.V0 = 128;
                c.V0 = a.ReadU32(c.S1+8);
                c.V0 = (uint)((int)(c.V0) << 1);
                a.WriteU32(c.S1+8, c.V0);
                c.V0 = 128;
            }
            // A result of exactly 128 from TE1_UnkCollisionFunc2 sets +12 to 0xFFFC0000 (-0x40000)
            // and calls Dispatcher target 2149336440 with A0 = 1.
            if (c.V1 != c.V0) {
                c.V0 = 0xFFFC0000;
            } else {
                c.V0 = 0xFFFC0000;
                a.WriteU32(c.S1+12, c.V0);
                c.A0 = 1;
                c.RA = 2149359124;
                Dispatcher.Call(c, m, 2149336440);
            }
            c.RA = 2149359132;
            // The result of target 2149333476 is compared, signed, with 64. Below 64, if bit 0 of
            // TE1_GetSideToPlayer equals +20, the handler sets bit 0 of +132, calls target
            // 2149336440 with A0 = 3 and sets +128 to 32.
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) < 64 ? 1u : 0u;
            if (c.V0 == 0) goto lbl_return_s3;
            c.RA = 2149359152;
            TE1_GetSideToPlayer(c, m);
            c.V1 = a.ReadU16(c.S1+20);
            c.V0 = c.V0 & 1;
            if (c.V0 != c.V1) {
                c.A0 = 3;
                goto lbl_return_s3;
            }
            c.A0 = 3;
            c.V0 = a.ReadU16(c.S1+132);
            c.V0 = c.V0 | 1;
            a.WriteU16(c.S1+132, (ushort)c.V0);
            c.RA = 2149359188;
            Dispatcher.Call(c, m, 2149336440);
            c.V0 = 32;
            a.WriteU16(c.S1+128, (ushort)c.V0);
            goto lbl_return_s3;
        lbl_801C9E60:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6540);
            c.A1 = c.S1;
            c.RA = 2149359216;
            TE1_AnimateEntity(c, m);
            c.V0 = a.ReadU16(c.S1+128);
            c.V0 = (uint)(c.V0 - 1);
            a.WriteU16(c.S1+128, (ushort)c.V0);
            c.V0 = (uint)((int)(c.V0) << 16);
            if (c.V0 != 0) goto lbl_return_s3;
            c.RA = 2149359252;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            a.WriteU16(c.S1+20, (ushort)c.V0);
            c.A0 = 2;
            c.RA = 2149359272;
            Dispatcher.Call(c, m, 2149336440);
            goto lbl_return_s3;
        lbl_801C9EB0:
            c.RA = 2149359288;
            // func_801C3A98 runs on every call before the sub-step test; sub-steps other than 0
            // and 1 return right after it.
            func_801C3A98(c, m);
            c.V1 = a.ReadU16(c.S1+46);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) goto lbl_return_s3;
                goto lbl_sway;
            }
            // Sub-step 0 adds 0x2000 to the signed word at +12 and waits while the result is 0 or
            // below. For example, from 0xFFFFA000 (-0x6000) it passes -0x4000, -0x2000 and 0; the
            // fourth call reaches 0x2000, clears +12, sets the top two bits of +52 and moves to
            // sub-step 1.
            c.V0 = a.ReadU32(c.S1+12);
            c.V0 = (uint)(c.V0 + 0x2000);
            if ((int)c.V0 <= 0) {
                a.WriteU32(c.S1+12, c.V0);
                goto lbl_return_s3;
            }
            a.WriteU32(c.S1+12, c.V0);
            c.V0 = a.ReadU16(c.S1+46);
            c.V1 = a.ReadU32(c.S1+52);
            c.A0 = 0xC0000000;
            a.WriteU32(c.S1+12, 0);
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = c.V1 | c.A0;
            a.WriteU32(c.S1+52, c.V1);
            a.WriteU16(c.S1+46, (ushort)c.V0);
            goto lbl_return_s3;
        lbl_sway:
            c.V0 = a.ReadU32(c.S1+12);
            c.A0 = (uint)(int)(short)a.ReadU16(c.S1+128);
            c.V0 = (uint)(c.V0 + 0x400);
            a.WriteU32(c.S1+12, c.V0);
            c.RA = 2149359396;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)(c.V0) << 4);
            a.WriteU32(c.S1+8, c.V0);
            c.V0 = a.ReadU16(c.S1+128);
            c.V1 = a.ReadU32(c.S1+8);
            c.V0 = (uint)(c.V0 + 0x20);
            // Halfword +30 falls by 0x40 when the new +8 is positive and rises by 0x40 when it is
            // zero or negative.
            if ((int)c.V1 <= 0) {
                a.WriteU16(c.S1+128, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1+128, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1+30);
                c.V0 = (uint)(c.V0 - 0x40);
                a.WriteU16(c.S1+30, (ushort)c.V0);
                goto lbl_return_s3;
            }
            c.V0 = a.ReadU16(c.S1+30);
            c.V0 = (uint)(c.V0 + 0x40);
            a.WriteU16(c.S1+30, (ushort)c.V0);
            goto lbl_return_s3;
        lbl_801C9F68:
            c.V1 = a.ReadU16(c.S1+46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V1), 0) < 2 ? 1u : 0u;
            } else {
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V1), 0) < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 16;
                        goto lbl_start_burst;
                    }
                    c.V0 = 16;
                    goto lbl_return_s3;
                }
                c.V0 = 2;
                if (c.V1 != c.V0) goto lbl_return_s3;
                goto lbl_spawn_single;
            lbl_start_burst:
                a.WriteU16(c.S1+128, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1+46);
                c.V1 = a.ReadU8(c.S1+25);
                c.V0 = (uint)(c.V0 + 1);
                c.V1 = c.V1 | 4;
                a.WriteU16(c.S1+46, (ushort)c.V0);
                a.WriteU8(c.S1+25, (byte)c.V1);
            }
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6540);
            c.A1 = c.S1;
            c.RA = 2149359568;
            TE1_AnimateEntity(c, m);
            // Halfword +30 drops by 128 on each call.
            c.V0 = a.ReadU16(c.S1+30);
            c.V1 = a.ReadU16(c.S1+128);
            c.V0 = (uint)(c.V0 - 128);
            // A burst of five allocation attempts runs when the low two bits of +128 are 0 before
            // the decrement. Starting at 16, that happens at 16, 12, 8 and 4, four bursts over 16
            // calls, after which the sub-step becomes 2.
            c.V1 = c.V1 & 3;
            if (c.V1 != 0) {
                a.WriteU16(c.S1+30, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1+30, (ushort)c.V0);
                c.S2 = 0;
                c.S3 = 2148007936;
                c.S3 = (uint)(c.S3 - 11512);
                c.A0 = c.S3;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A1 = (uint)(c.S3 + 6016);
                    c.RA = 2149359616;
                    // TE1_AllocEntity gets A0 = 0x80080000 - 11512 and A1 = A0 + 6016. A zero
                    // result skips this slot but still counts towards the five.
                    TE1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 22;
                    } else {
                        c.A0 = 22;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149359640;
                        // The new entity is built from this one with A0 = 22 and then given +48 =
                        // 256.
                        TE1_CreateEntityFromEntity(c, m);
                        c.V0 = 256;
                        a.WriteU16(c.S0+48, (ushort)c.V0);
                        c.RA = 2149359652;
                        // +8 gets (Random & 7) << 13, a value from 0 to 0xE000. It keeps its sign
                        // only in the first slot (S2 = 0) and is negated in the other four.
                        Random_te1(c, m);
                        c.V0 = c.V0 & 7;
                        c.V0 = (uint)((int)(c.V0) << 13);
                        if (c.S2 == 0) {
                            a.WriteU32(c.S0+8, c.V0);
                        } else {
                            a.WriteU32(c.S0+8, c.V0);
                            c.V0 = 0u - c.V0;
                            a.WriteU32(c.S0+8, c.V0);
                        }
                        // +12 gets -(Random & 0x3F) << 12, from 0 down to -0x3F000; for example, 5
                        // gives -0x5000.
                        c.RA = 2149359684;
                        Random_te1(c, m);
                        c.V0 = c.V0 & 0x3F;
                        c.V0 = 0u - c.V0;
                        c.V0 = (uint)((int)(c.V0) << 12);
                        a.WriteU32(c.S0+12, c.V0);
                        // +2 is shifted by (Random & 0x1F) - 16, a range of -16 to +15.
                        c.RA = 2149359704;
                        Random_te1(c, m);
                        c.V1 = a.ReadU16(c.S0+2);
                        c.V0 = c.V0 & 0x1F;
                        c.V1 = (uint)(c.V1 - 0x10);
                        c.V1 = (uint)(c.V1 + c.V0);
                        a.WriteU16(c.S0+2, (ushort)c.V1);
                        // +128 gets the random value shifted left by 4, keeping its low 16 bits.
                        c.RA = 2149359728;
                        Random_te1(c, m);
                        c.V0 = (uint)((int)(c.V0) << 4);
                        a.WriteU16(c.S0+128, (ushort)c.V0);
                    }
                    c.S2 = (uint)(c.S2 + 1);
                    c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.S2), 0) < 5 ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.A0 = c.S3;
                }
                c.A0 = c.S3;
            }
            // Decrements +128 and tests its low 16 bits; reaching 0 advances the sub-step.
            c.V0 = a.ReadU16(c.S1+128);
            c.V0 = (uint)(c.V0 - 1);
            a.WriteU16(c.S1+128, (ushort)c.V0);
            c.V0 = (uint)((int)(c.V0) << 16);
            if (c.V0 != 0) goto lbl_return_s3;
            c.V0 = a.ReadU16(c.S1+46);
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16(c.S1+46, (ushort)c.V0);
            goto lbl_return_s3;
        lbl_spawn_single:
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 11512);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149359816;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149359840;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = 1;
                a.WriteU16(c.S0+48, (ushort)c.V0);
            }
            c.A0 = c.S1;
            c.RA = 2149359856;
            TE1_DestroyEntity(c, m);
        lbl_return_s3:
            c.RA = a.ReadU32(c.SP+32);
            c.S3 = a.ReadU32(c.SP+28);
            c.S2 = a.ReadU32(c.SP+24);
            c.S1 = a.ReadU32(c.SP+20);
            c.S0 = a.ReadU32(c.SP+16);
            c.SP = c.SP+40;
            return;
        lbl_801CA250:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2552);
            c.RA = 2149360224;
            TE1_InitializeEntity(c, m);
            c.V0 = a.ReadU16(c.S1+48);
            if (c.V0 == 0) {
                c.A1 = 0x3FFF0000;
            } else {
                c.A1 = 0x3FFF0000;
                c.A1 = c.A1 | 0xF3FF;
                // A nonzero +48 is added to +22, and the mask 0x3FFFF3FF clears bits 10, 11, 30
                // and 31 of +52. +156 gets the sum of the signed halfword 0x2B3E above 0x80070000
                // and the signed +2.
                c.V0 = a.ReadU16(c.S1+22);
                c.A0 = a.ReadU16(c.S1+48);
                c.V1 = a.ReadU32(c.S1+52);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V1 = c.V1 & c.A1;
                a.WriteU16(c.S1+22, (ushort)c.V0);
                a.WriteU32(c.S1+52, c.V1);
                c.V0 = 2147942400;
                c.V0 = (uint)(int)(short)a.ReadU16(c.V0 + 0x2B3E);
                c.A0 = (uint)(int)(short)a.ReadU16(c.S1+2);
                c.V1 = a.ReadU16(c.S1+48);
                c.A1 = 2149056512;
                c.A1 = a.ReadU32(c.A1 + 6548);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V1 = c.V1 & c.A1;
                // If +48 shares any bit with the word at 0x80180000 + 6548, the entity is released
                // without the byte set-up; lbl_pieces_done ORs +48 values into that same word.
                if (c.V1 != 0) {
                    a.WriteU32(c.S1+156, c.V0);
                    goto lbl_destroy_self;
                }
                a.WriteU32(c.S1+156, c.V0);
            }
            c.V0 = 80;
            a.WriteU8(c.S1+124, (byte)c.V0);
            a.WriteU8(c.S1+128, 0);
            a.WriteU8(c.S1+132, 0);
            goto lbl_return_s4;
        lbl_801CA2CC:
            c.A0 = 2149056512;
            // On a nonzero TE1_UnkCollisionFunc3 result, the step advances. Then, if +48 is
            // nonzero, target 2149336440 is called with A0 = 6.
            c.A0 = (uint)(c.A0 + 6756);
            c.RA = 2149360348;
            TE1_UnkCollisionFunc3(c, m);
            if (c.V0 == 0) goto lbl_return_s4;
            c.V0 = a.ReadU16(c.S1+44);
            c.V1 = a.ReadU16(c.S1+48);
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16(c.S1+44, (ushort)c.V0);
            goto lbl_check_param;
        lbl_801CA2F8:
            c.A0 = 2149056512;
            // After animating, +20 is reset from TE1_GetSideToPlayer when TE1_AnimateEntity
            // returns 0. Byte +128 then copies byte +20, and +8 becomes 0x8000 when it is nonzero
            // or 0xFFFF8000 when it is zero.
            c.A0 = (uint)(c.A0 + 6552);
            c.A1 = c.S1;
            c.RA = 2149360392;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.RA = 2149360408;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                a.WriteU16(c.S1+20, (ushort)c.V0);
            }
            c.V0 = a.ReadU8(c.S1+20);
            a.WriteU8(c.S1+128, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1+128);
            if (c.V0 != 0) {
                c.V0 = 0x8000;
            } else {
                c.V0 = 0x8000;
                c.V0 = 0xFFFF8000;
            }
            a.WriteU32(c.S1+8, c.V0);
            // A value below 76 from target 2149333476 sets the step to 3;
            // TE1_BoneScimitarAttackCheck runs either way.
            c.RA = 2149360460;
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) < 76 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 3;
                goto lbl_attack_check;
            }
            c.V0 = 3;
            a.WriteU16(c.S1+44, (ushort)c.V0);
            goto lbl_attack_check;
        lbl_801CA360:
            c.A0 = 2149056512;
            // Follows the previous handler's pattern with table 6568, but byte +128 is the inverse
            // of byte +20, so +8 takes the opposite sign. A value of 93 or more from target
            // 2149333476 sets the step to 2.
            c.A0 = (uint)(c.A0 + 6568);
            c.A1 = c.S1;
            c.RA = 2149360496;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.RA = 2149360512;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                a.WriteU16(c.S1+20, (ushort)c.V0);
            }
            c.V0 = a.ReadU8(c.S1+20);
            c.V0 = c.V0 ^ 1;
            a.WriteU8(c.S1+128, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1+128);
            if (c.V0 != 0) {
                c.V0 = 0x8000;
            } else {
                c.V0 = 0x8000;
                c.V0 = 0xFFFF8000;
            }
            a.WriteU32(c.S1+8, c.V0);
            c.RA = 2149360568;
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) < 93 ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                a.WriteU16(c.S1+44, (ushort)c.V0);
            }
        lbl_attack_check:
            c.RA = 2149360592;
            TE1_BoneScimitarAttackCheck(c, m);
            goto lbl_return_s4;
        lbl_801CA3D8:
            c.A0 = 2149056512;
            // The result of TE1_AnimateEntity is kept in S0 for the test after the field writes
            // below.
            c.A0 = (uint)(c.A0 + 6584);
            c.A1 = c.S1;
            c.RA = 2149360616;
            TE1_AnimateEntity(c, m);
            c.S0 = c.V0;
            // When the signed +86 is 12, bytes +70/+71 become 0x14/0x11 and +16/+18 become
            // -11/-14. For any other value they become 8/0x12 and -1/0.
            c.V1 = (uint)(int)(short)a.ReadU16(c.S1+86);
            c.V0 = 0xC;
            if (c.V1 != c.V0) {
                c.V0 = 8;
            } else {
                c.V0 = 8;
                c.V0 = 0x14;
                a.WriteU8(c.S1+70, (byte)c.V0);
                c.V0 = 0x11;
                a.WriteU8(c.S1+71, (byte)c.V0);
                c.V0 = 0xFFFFFFF5;
                a.WriteU16(c.S1+16, (ushort)c.V0);
                c.V0 = 0xFFFFFFF2;
                a.WriteU16(c.S1+18, (ushort)c.V0);
                goto lbl_hitbox_done;
            }
            a.WriteU8(c.S1+70, (byte)c.V0);
            c.V0 = 0x12;
            a.WriteU8(c.S1+71, (byte)c.V0);
            c.V0 = 0xFFFFFFFF;
            a.WriteU16(c.S1+16, (ushort)c.V0);
            a.WriteU16(c.S1+18, 0);
        lbl_hitbox_done:
            c.V1 = a.ReadU32(c.S1+80);
            c.V0 = 7;
            if (c.V1 != c.V0) {
                c.V0 = c.S0 & 255;
            } else {
                c.V0 = c.S0 & 255;
                c.A0 = 0x669;
                c.RA = 2149360720;
                TE1_PlaySfxPositional(c, m);
                c.V0 = c.S0 & 255;
            }
            // A nonzero low byte from TE1_AnimateEntity ends the call here. A zero byte calls
            // target 2149336440 with A0 = 3 and picks a new +124.
            if (c.V0 != 0) goto lbl_return_s4;
            c.A0 = 3;
            c.RA = 2149360740;
            Dispatcher.Call(c, m, 2149336440);
            // Byte +132 is incremented, and +124 is read from 0x80180000 + 6748 + (+48 & 1) × 4 +
            // (new +132 & 3). For example, an odd +48 with +132 going from 2 to 3 reads offset
            // 6748 + 4 + 3.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6748);
            c.V1 = a.ReadU8(c.S1+132);
            c.V0 = a.ReadU16(c.S1+48);
            c.V1 = (uint)(c.V1 + 1);
            c.V0 = c.V0 & 1;
            c.V0 = (uint)((int)(c.V0) << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            a.WriteU8(c.S1+132, (byte)c.V1);
            c.V1 = c.V1 & 3;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = a.ReadU8(c.V0);
            c.V1 = a.ReadU16(c.S1+48);
            a.WriteU8(c.S1+124, (byte)c.V0);
        lbl_check_param:
            if (c.V1 == 0) goto lbl_return_s4;
            c.A0 = 6;
            c.RA = 2149360812;
            Dispatcher.Call(c, m, 2149336440);
            goto lbl_return_s4;
        lbl_801CA4B4:
            c.V1 = a.ReadU16(c.S1+46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V1), 0) < 2 ? 1u : 0u;
            } else {
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V1), 0) < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) goto lbl_return_s4;
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) goto lbl_return_s4;
                    goto lbl_landing;
                }
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 6612);
                c.A1 = c.S1;
                c.RA = 2149360896;
                TE1_AnimateEntity(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) goto lbl_return_s4;
                // The direction comes from byte +128, flipped when (Random & 3) is 0, one roll in
                // four. Nonzero gives +8 = 0x20000 and zero gives 0xFFFE0000.
                c.S0 = a.ReadU8(c.S1+128);
                c.RA = 2149360920;
                Random_te1(c, m);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0) {
                    c.V0 = c.S0 & 255;
                } else {
                    c.V0 = c.S0 & 255;
                    c.S0 = c.S0 ^ 1;
                    c.V0 = c.S0 & 255;
                }
                if (c.V0 != 0) {
                    c.V0 = 0x20000;
                } else {
                    c.V0 = 0x20000;
                    c.V0 = 0xFFFE0000;
                }
                a.WriteU32(c.S1+8, c.V0);
                c.V1 = a.ReadU16(c.S1+46);
                // +12 becomes 0xFFFD0000 (-0x30000), +80 and +82 are cleared, and the sub-step
                // moves to 1.
                c.V0 = 0xFFFD0000;
                a.WriteU32(c.S1+12, c.V0);
                a.WriteU16(c.S1+80, 0);
                a.WriteU16(c.S1+82, 0);
                c.V1 = (uint)(c.V1 + 1);
                a.WriteU16(c.S1+46, (ushort)c.V1);
                goto lbl_return_s4;
            }
            // The sub-step advances when TE1_UnkCollisionFunc3 returns nonzero.
            // TE1_CheckFieldCollision, with 0x80180000 + 6780 and A1 = 2, runs on every sub-step-1
            // call.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6756);
            c.RA = 2149361004;
            TE1_UnkCollisionFunc3(c, m);
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1+46);
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16(c.S1+46, (ushort)c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6780);
            c.A1 = 2;
            c.RA = 2149361044;
            TE1_CheckFieldCollision(c, m);
            goto lbl_return_s4;
        lbl_landing:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6624);
            c.A1 = c.S1;
            c.RA = 2149361068;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) goto lbl_return_s4;
            c.A0 = 3;
            c.RA = 2149361084;
            Dispatcher.Call(c, m, 2149336440);
            goto lbl_return_s4;
        lbl_801CA5C4:
            c.RA = 2149361100;
            // +20 gets the inverse of bit 0 from TE1_GetSideToPlayer. The animation table then
            // depends on whether the sign bit of +8 equals +20: 6568 when they match, 6552 when
            // they differ.
            TE1_GetSideToPlayer(c, m);
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6772);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            a.WriteU16(c.S1+20, (ushort)c.V0);
            c.RA = 2149361124;
            TE1_UnkCollisionFunc2(c, m);
            c.V0 = a.ReadU32(c.S1+8);
            c.V1 = a.ReadU16(c.S1+20);
            c.V0 = c.V0 >> 31;
            c.V0 = c.V0 ^ c.V1;
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6568);
            if (c.V0 != 0) {
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 6552);
            }
            c.A1 = c.S1;
            c.RA = 2149361172;
            TE1_AnimateEntity(c, m);
            // Sub-step 0 sets +8 to 0x8000 and sub-step 1 sets it to 0xFFFF8000; other values
            // leave +8 alone and go to the timer.
            c.V1 = a.ReadU16(c.S1+46);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = 0xFFFF8000;
                    goto lbl_walk_back;
                }
                c.V0 = 0xFFFF8000;
                goto lbl_timer;
            }
            c.V0 = 0x8000;
            a.WriteU32(c.S1+8, c.V0);
            // The offset is the halfword 0x2B3E above 0x80070000, plus +2, minus the +156 recorded
            // at set-up, sign-extended from 16 bits. Sub-step 0 switches to 1 once it reaches 33;
            // for example, +156 = 500 with a sum of 533.
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 0x2B3E);
            c.V1 = a.ReadU16(c.S1+2);
            c.A0 = a.ReadU16(c.S1+156);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 - c.A0);
            c.V0 = (uint)((int)(c.V0) << 16);
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) < 33 ? 1u : 0u;
            if (c.V0 != 0) goto lbl_timer;
            c.V0 = a.ReadU16(c.S1+46);
            c.V0 = (uint)(c.V0 + 1);
            goto lbl_set_substep;
        lbl_walk_back:
            a.WriteU32(c.S1+8, c.V0);
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 0x2B3E);
            c.V1 = a.ReadU16(c.S1+2);
            c.A0 = a.ReadU16(c.S1+156);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 - c.A0);
            c.V0 = (uint)((int)(c.V0) << 16);
            c.V0 = (uint)((int)(c.V0) >> 16);
            // Sub-step 1 switches back to 0 once the offset drops below -32.
            c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) < -32 ? 1u : 0u;
            if (c.V0 == 0) goto lbl_timer;
            c.V0 = a.ReadU16(c.S1+46);
            c.V0 = (uint)(c.V0 - 1);
        lbl_set_substep:
            a.WriteU16(c.S1+46, (ushort)c.V0);
        lbl_timer:
            c.V0 = a.ReadU8(c.S1+124);
            if (c.V0 != 0) {
                c.V0 = a.ReadU8(c.S1+124);
                c.V0 = (uint)(c.V0 - 1);
                a.WriteU8(c.S1+124, (byte)c.V0);
                goto lbl_return_s4;
            }
            c.RA = 2149361376;
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) < 48 ? 1u : 0u;
            if (c.V0 == 0) goto lbl_return_s4;
            c.RA = 2149361396;
            func_801C3A20(c, m);
            c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V0), 0) < 32 ? 1u : 0u;
            if (c.V0 == 0) goto lbl_return_s4;
            c.A0 = 4;
            c.RA = 2149361416;
            Dispatcher.Call(c, m, 2149336440);
            goto lbl_return_s4;
        lbl_801CA710:
            c.A0 = 0x62D;
            c.S2 = 0;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14632);
            c.S3 = 2149056512;
            c.S3 = (uint)(c.S3 + 6716);
            c.S4 = 0;
            c.RA = 2149361456;
            Dispatcher.Call(c, m, c.V0);
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = 2148007936;
                c.A0 = (uint)(c.A0 - 11512);
                c.A1 = (uint)(c.A0 + 6016);
                c.RA = 2149361472;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 24;
                    goto lbl_pieces_done;
                }
                c.A0 = 24;
                c.A1 = c.S0;
                c.RA = 2149361492;
                // Each piece is built with A0 = 24. It gets its index in +48, this entity's +20,
                // byte +136 from 0x80180000 + 6652 + index, and words +8 and +12 from the tables
                // at 6660 and 6688, indexed by index × 4.
                TE1_CreateEntityFromCurrentEntity(c, m);
                c.V0 = a.ReadU16(c.S1+20);
                a.WriteU16(c.S0+48, (ushort)c.S2);
                a.WriteU16(c.S0+20, (ushort)c.V0);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.S2);
                c.V0 = a.ReadU8(c.At + 6652);
                a.WriteU8(c.S0+136, (byte)c.V0);
                c.V0 = a.ReadU16(c.S1+20);
                // The halfword read through S3 (starting at 0x80180000 + 6716, advancing 2 bytes
                // per piece) is subtracted from +2 when this entity's +20 is nonzero and added
                // otherwise. The halfword at 6732 + 2 × index is added to +6.
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S0+2);
                    c.V1 = a.ReadU16(c.S3);
                    c.V0 = (uint)(c.V0 - c.V1);
                } else {
                    c.V0 = a.ReadU16(c.S0+2);
                    c.V1 = a.ReadU16(c.S3);
                    c.V0 = (uint)(c.V0 + c.V1);
                }
                a.WriteU16(c.S0+2, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0+6);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.S4);
                c.V1 = a.ReadU16(c.At + 6732);
                c.S4 = (uint)(c.S4 + 2);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V1 = (uint)((int)(c.S2) << 2);
                a.WriteU16(c.S0+6, (ushort)c.V0);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V1);
                c.V0 = a.ReadU32(c.At + 6660);
                c.S3 = (uint)(c.S3 + 2);
                a.WriteU32(c.S0+8, c.V0);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V1);
                c.V0 = a.ReadU32(c.At + 6688);
                c.S2 = (uint)(c.S2 + 1);
                a.WriteU32(c.S0+12, c.V0);
                // This entity's +48, shifted left by 8, is ORed into the piece's +48, so the index
                // sits in the low byte; parent +48 = 3 and piece 2 give 0x0302.
                c.V0 = a.ReadU16(c.S1+48);
                c.V1 = a.ReadU16(c.S0+48);
                c.V0 = (uint)((int)(c.V0) << 8);
                c.V1 = c.V1 | c.V0;
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.S2), 0) < 7 ? 1u : 0u;
                if (c.V0 == 0) break;
                a.WriteU16(c.S0+48, (ushort)c.V1);
            }
            // The seventh piece gets its combined +48 here, after the loop exits.
            a.WriteU16(c.S0+48, (ushort)c.V1);
        lbl_pieces_done:
            c.V0 = a.ReadU16(c.S1+48);
            if (c.V0 == 0) {
                c.S0 = (uint)(c.S1 + 188);
            } else {
                c.S0 = (uint)(c.S1 + 188);
                c.A0 = 10;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149361708;
                TE1_CreateEntityFromEntity(c, m);
                // +236 becomes 19 when +48 is odd and 26 when it is even. Bit 0x8000 is then ORed
                // into the same halfword, giving 0x8013 or 0x801A.
                c.V0 = a.ReadU16(c.S1+48);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = 19;
                } else {
                    c.V0 = 19;
                    c.V0 = 26;
                }
                a.WriteU16(c.S1+236, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0+48);
                c.V1 = 2149056512;
                c.V1 = a.ReadU32(c.V1 + 6548);
                c.V0 = c.V0 | 0x8000;
                a.WriteU16(c.S0+48, (ushort)c.V0);
                // This entity's +48 bits are recorded in the word at 0x80180000 + 6548, which
                // lbl_801CA250 tests.
                c.V0 = a.ReadU16(c.S1+48);
                c.V0 = c.V0 | c.V1;
                c.At = 2149056512;
                a.WriteU32(c.At + 6548, c.V0);
            }
        lbl_destroy_self:
            c.A0 = c.S1;
            c.RA = 2149361784;
            TE1_DestroyEntity(c, m);
        lbl_return_s4:
            c.RA = a.ReadU32(c.SP+36);
            c.S4 = a.ReadU32(c.SP+32);
            c.S3 = a.ReadU32(c.SP+28);
            c.S2 = a.ReadU32(c.SP+24);
            c.S1 = a.ReadU32(c.SP+20);
            c.S0 = a.ReadU32(c.SP+16);
            c.SP = c.SP+40;
            return;
        lbl_801CAA60:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2576);
            c.RA = 2149362288;
            TE1_InitializeEntity(c, m);
            c.V0 = a.ReadU16(c.S1+48);
            if (c.V0 == 0) {
                c.V0 = 3;
                func_801CAFA4(c, m);
                return;
            }
            c.V0 = 3;
            a.WriteU8(c.S1+71, (byte)c.V0);
            c.V0 = 0xFFFFFFFF;
            a.WriteU16(c.S1+18, (ushort)c.V0);
            c.V0 = 0x7FFF;
            a.WriteU16(c.S1+62, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.S1+60, (ushort)c.V0);
            c.V0 = 6;
            a.WriteU16(c.S1+44, (ushort)c.V0);
            a.WriteU16(c.S1+86, 0);
            func_801CAFA4(c, m);
            return;
        lbl_801CAAAC:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6872);
            c.RA = 2149362364;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                func_801CAFA4(c, m);
                return;
            }
            c.RA = 2149362384;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            a.WriteU16(c.S1+20, (ushort)c.V0);
            c.V0 = 32;
            a.WriteU16(c.S1+130, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1+44);
            c.V1 = 64;
            a.WriteU16(c.S1+128, (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16(c.S1+44, (ushort)c.V0);
            func_801CAFA4(c, m);
            return;
        lbl_801CAAFC:
            c.V1 = a.ReadU16(c.S1+46);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) goto lbl_turn_back;
                func_801CAFA4(c, m);
                return;
            }
            c.V0 = 1;
            a.WriteU16(c.S1+86, (ushort)c.V0);
            c.RA = 2149362472;
            Random_te1(c, m);
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S1+46);
                a.WriteU16(c.S1+82, 0);
                a.WriteU16(c.S1+80, 0);
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16(c.S1+46, (ushort)c.V0);
            }
            // While +130 is nonzero, it and then +128 count down, with
            // TE1_PlaySfxPositional(0x792) on each call where both are nonzero. +130 at 0 calls
            // target 2149336440 with A0 = 3, and +128 at 0 calls it with A0 = 4. Starting from 32
            // and 64 with no other writes, +130 runs out after 32 calls, leaving +128 at 32.
            c.V0 = (uint)(int)(short)a.ReadU16(c.S1+130);
            if (c.V0 != 0) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.A0 = 3;
                c.RA = 2149362524;
                Dispatcher.Call(c, m, 2149336440);
                func_801CAFA4(c, m);
                return;
            }
            c.V1 = (uint)(int)(short)a.ReadU16(c.S1+128);
            c.V0 = (uint)(c.A0 - 1);
            a.WriteU16(c.S1+130, (ushort)c.V0);
            if (c.V1 != 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.A0 = 4;
                c.RA = 2149362560;
                Dispatcher.Call(c, m, 2149336440);
                func_801CAFA4(c, m);
                return;
            }
            c.V0 = (uint)(c.V0 - 1);
            a.WriteU16(c.S1+128, (ushort)c.V0);
            c.A0 = 0x792;
            c.RA = 2149362584;
            TE1_PlaySfxPositional(c, m);
            func_801CAFA4(c, m);
            return;
        lbl_turn_back:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6792);
            c.A1 = c.S1;
            c.RA = 2149362608;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) {
                func_801CAFA4(c, m);
                return;
            }
            c.RA = 2149362624;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V1 = a.ReadU16(c.S1+46);
            c.V0 = c.V0 ^ 1;
            a.WriteU16(c.S1+20, (ushort)c.V0);
            c.V1 = (uint)(c.V1 - 1);
            a.WriteU16(c.S1+46, (ushort)c.V1);
            func_801CAFA4(c, m);
            return;
        lbl_801CABDC:
            c.V1 = a.ReadU16(c.S1+46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V1), 0) < 2 ? 1u : 0u;
                Dispatcher.Call(c, m, 2149362864);
                return;
            }
            c.V0 = BitConverter.ToInt32(BitConverter.GetBytes(c.V1), 0) < 2 ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    func_801CAFA4(c, m);
                    return;
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.A1 = c.S1;
                    func_801CADB0(c, m);
                    return;
                }
                c.A1 = c.S1;
                func_801CAFA4(c, m);
                return;
            }
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6804);
            c.A1 = c.S1;
            c.RA = 2149362728;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) {
                func_801CAFA4(c, m);
                return;
            }
            c.RA = 2149362744;
            // A random index from 0 to 3 picks the word at 0x80180000 + 6948 + index × 8 for +8.
            // It is used as is when +20 is nonzero and negated when +20 is 0, before handing off
            // to func_801CAC64.
            Random_te1(c, m);
            c.V0 = c.V0 & 3;
            c.V1 = (uint)((int)(c.V0) << 3);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V1);
            c.A0 = a.ReadU32(c.At + 6948);
            c.V0 = a.ReadU16(c.S1+20);
            if (c.V0 != 0) {
                a.WriteU32(c.S1+8, c.A0);
                func_801CAC64(c, m);
                return;
            }
            a.WriteU32(c.S1+8, c.A0);
            c.V0 = 0u - c.A0;
            a.WriteU32(c.S1+8, c.V0);
            func_801CAC64(c, m);
        }
    }
}
