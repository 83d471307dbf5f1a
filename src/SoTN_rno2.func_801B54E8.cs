using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

using static ZalriVel.Runtime.Interrupts;

namespace Recompiled {
    public static partial class SoTN_rno2 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B54E8(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            bool advance = false;
            bool destroy = false;

            c.SP = c.SP - 40;
            p.WriteU32(c.SP + 24, c.S2);   // SW(S2, 24, SP)
            c.S2 = c.A0;                   // ADDU S2, A0, $zero
            p.WriteU32(c.SP + 32, c.RA);   // SW(RA, 32, SP)
            p.WriteU32(c.SP + 28, c.S3);   // SW(S3, 28, SP)
            p.WriteU32(c.SP + 20, c.S1);   // SW(S1, 20, SP)
            p.WriteU32(c.SP + 16, c.S0);   // SW(S0, 16, SP)
            c.V1 = p.ReadU16(c.S2 + 44);   // LHU V1, 44(S2)
            c.V0 = 1;                      // ADDIU V0, $zero, 0x0001
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                c.V0 = p.ReadU8(c.S2 + 72);    // LBU V0, 72(S2)
                if (c.V0 != 0) {
                    c.S1 = 0;                      // ADDU S1, $zero, $zero
                    c.S3 = 1;                      // ADDIU S3, $zero, 0x0001
                    // Calls RNO2_FindFirstUnkPrim on the list head at +124 exactly sixteen times,
                    // whatever it returns. Each non-zero result gets byte 43 set to 1, and a zero
                    // is skipped.
                    do {
                        Poll(c, m);
                        c.A0 = p.ReadU32(c.S2 + 124);  // LW A0, 124(S2)
                        c.RA = 0x801B56E0;
                        RNO2_FindFirstUnkPrim(c, m);
                        c.S0 = c.V0;                   // ADDU S0, V0, $zero
                        c.S1 = c.S1 + 1;               // ADDIU S1, S1, 0x0001
                        if (c.S0 != 0) {
                            p.WriteU8(c.S0 + 43, (Byte)c.S3);   // SB S3, 43(S0)
                        }
                        c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                    } while (c.V0 != 0);
                }
                c.S0 = p.ReadU32(c.S2 + 124);  // LW S0, 124(S2)
                if (c.S0 != 0) {
                    // Walks the list through the word at offset 0. func_801B5390 is called for
                    // each node whose byte 43 is nonzero, including the nodes just marked.
                    do {
                        Poll(c, m);
                        c.V0 = p.ReadU8(c.S0 + 43);    // LBU V0, 43(S0)
                        if (c.V0 != 0) {
                            c.A0 = c.S0;                   // ADDU A0, S0, $zero
                            c.RA = 0x801B5724;
                            func_801B5390(c, m);
                        }
                        c.S0 = p.ReadU32(c.S0);        // LW S0, 0(S0)
                    } while (c.S0 != 0);
                }
                // Only the state-0 list walk writes +132, and it leaves it at the last node of
                // that list. State 2 builds a new list at +124 without touching +132.
                c.S0 = p.ReadU32(c.S2 + 132);  // LW S0, 132(S2)
                c.V0 = 2;                      // ADDIU V0, $zero, 0x0002
                p.WriteU16(c.S0 + 10, (UInt16)0);   // SH ZERO, 10(S0)
                p.WriteU16(c.S0 + 8, (UInt16)0);   // SH ZERO, 8(S0)
                p.WriteU8(c.S0 + 12, (Byte)0);   // SB ZERO, 12(S0)
                p.WriteU16(c.S0 + 50, (UInt16)c.V0);   // SH V0, 50(S0)
                c.V0 = p.ReadU32(c.S2 + 52);   // LW V0, 52(S2)
                // Bit 0x100 of the flags at +52 ends state 1: +86 is cleared and the state moves
                // to 2. Without it, every call repeats the marking and the walk above.
                c.V0 = c.V0 & 0x100;           // ANDI V0, V0, 0x0100
                if (c.V0 != 0) {
                    c.V0 = p.ReadU16(c.S2 + 44);   // LHU V0, 44(S2)
                    p.WriteU16(c.S2 + 86, (UInt16)0);   // SH ZERO, 86(S2)
                    advance = true;
                }
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 0x80180000;             // LUI A0, 0x8018
                        c.A0 = c.A0 + 0x8BC;           // ADDIU A0, A0, 0x08bc
                        c.RA = 0x801B5558;
                        RNO2_InitializeEntity(c, m);
                        c.V0 = p.ReadU8(c.S2 + 25);    // LBU V0, 25(S2)
                        c.V1 = 0xC00;                  // ADDIU V1, $zero, 0x0c00
                        // +86, +30 and bit 0x4 of byte +25 are written before the global byte is
                        // checked, so an object that removes itself at once still gets them.
                        p.WriteU16(c.S2 + 86, (UInt16)0);   // SH ZERO, 86(S2)
                        p.WriteU16(c.S2 + 30, (UInt16)c.V1);   // SH V1, 30(S2)
                        c.V0 = c.V0 | 0x4;             // ORI V0, V0, 0x0004
                        p.WriteU8(c.S2 + 25, (Byte)c.V0);   // SB V0, 25(S2)
                        c.V0 = 0x80040000;             // LUI V0, 0x8004
                        // State 2 below sets this global byte to 1. If it is already nonzero when
                        // an object enters state 0, the object loads the 0xE44 colour entries and
                        // removes itself at once, with none of the later setup.
                        c.V0 = p.ReadU8(c.V0 - 16875);   // LBU V0, -16875(V0)
                        c.S1 = 0;                      // ADDU S1, $zero, $zero
                        if (c.V0 != 0) {
                            c.A2 = 0x80180000;             // LUI A2, 0x8018
                            c.A2 = c.A2 + 0xE44;           // ADDIU A2, A2, 0x0e44
                            c.A1 = 0x80180000;             // LUI A1, 0x8018
                            c.A1 = c.A1 + 0xE24;           // ADDIU A1, A1, 0x0e24
                            // Copies eight 16-bit colour entries from 0x80180E44 into the buffer
                            // addressed by the word at 0x80073084. Each entry goes to the index
                            // read from 0x80180E24, so index 5 lands at base + 10. The base
                            // pointer is read again on every pass.
                            while (true) {
                                Poll(c, m);
                                c.A0 = p.ReadU16(c.A2);        // LHU A0, 0(A2)
                                c.A2 = c.A2 + 2;               // ADDIU A2, A2, 0x0002
                                c.V0 = p.ReadU16(c.A1);        // LHU V0, 0(A1)
                                c.S1 = c.S1 + 1;               // ADDIU S1, S1, 0x0001
                                c.V1 = 0x80070000;             // LUI V1, 0x8007
                                c.V1 = p.ReadU32(c.V1 + 12420);   // LW V1, 12420(V1)
                                c.V0 = c.V0 << 1;              // SLL V0, V0, 1
                                c.V0 = c.V0 + c.V1;            // ADDU V0, V0, V1
                                p.WriteU16(c.V0, (UInt16)c.A0);   // SH A0, 0(V0)
                                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                                if (c.V0 == 0) break;
                                c.A1 = c.A1 + 2;               // ADDIU A1, A1, 0x0002
                            }
                            c.A1 = c.A1 + 2;               // ADDIU A1, A1, 0x0002
                            destroy = true;
                        } else {
                            c.A2 = 0x80180000;             // LUI A2, 0x8018
                            c.A2 = c.A2 + 0xE34;           // ADDIU A2, A2, 0x0e34
                            c.A1 = 0x80180000;             // LUI A1, 0x8018
                            c.A1 = c.A1 + 0xE24;           // ADDIU A1, A1, 0x0e24
                            while (true) {
                                Poll(c, m);
                                c.A0 = p.ReadU16(c.A2);        // LHU A0, 0(A2)
                                c.A2 = c.A2 + 2;               // ADDIU A2, A2, 0x0002
                                c.V0 = p.ReadU16(c.A1);        // LHU V0, 0(A1)
                                c.S1 = c.S1 + 1;               // ADDIU S1, S1, 0x0001
                                c.V1 = 0x80070000;             // LUI V1, 0x8007
                                c.V1 = p.ReadU32(c.V1 + 12420);   // LW V1, 12420(V1)
                                c.V0 = c.V0 << 1;              // SLL V0, V0, 1
                                c.V0 = c.V0 + c.V1;            // ADDU V0, V0, V1
                                p.WriteU16(c.V0, (UInt16)c.A0);   // SH A0, 0(V0)
                                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                                if (c.V0 == 0) break;
                                c.A1 = c.A1 + 2;               // ADDIU A1, A1, 0x0002
                            }
                            c.A1 = c.A1 + 2;               // ADDIU A1, A1, 0x0002
                            c.A0 = 0x11;                   // ADDIU A0, $zero, 0x0011
                            c.V0 = 2;                      // ADDIU V0, $zero, 0x0002
                            p.WriteU16(c.S2 + 60, (UInt16)c.V0);   // SH V0, 60(S2)
                            c.V0 = 0x10;                   // ADDIU V0, $zero, 0x0010
                            p.WriteU16(c.S2 + 62, (UInt16)c.V0);   // SH V0, 62(S2)
                            c.V0 = 0x10;                   // ADDIU V0, $zero, 0x0010
                            p.WriteU8(c.S2 + 70, (Byte)c.V0);   // SB V0, 70(S2)
                            c.V0 = 0x28;                   // ADDIU V0, $zero, 0x0028
                            p.WriteU8(c.S2 + 71, (Byte)c.V0);   // SB V0, 71(S2)
                            c.V0 = 0x80040000;             // LUI V0, 0x8004
                            // Calls through the pointer stored at 0x8003C7E0 with A0 = 0x11 and A1
                            // = 0x1E. Only the low 16 bits of its result are used.
                            c.V0 = p.ReadU32(c.V0 - 14368);   // LW V0, -14368(V0)
                            c.A1 = 0x1E;                   // ADDIU A1, $zero, 0x001e
                            c.RA = 0x801B5644;
                            Dispatcher.Call(c, m, c.V0);   // JALR RA, V0
                            // Sign-extends the low 16 bits so that a result of 0xFFFF equals -1.
                            // That value removes the object, and nothing below is set up.
                            c.V0 = c.V0 << 16;             // SLL V0, V0, 16
                            c.A0 = (uint)((int)c.V0 >> 16);   // SRA A0, V0, 16
                            c.V0 = 0xFFFFFFFF;             // ADDIU V0, $zero, -0x0001
                            if (c.A0 == c.V0) {
                                c.V0 = c.A0 << 1;              // SLL V0, A0, 1
                                destroy = true;
                            } else {
                                c.V0 = c.A0 << 1;              // SLL V0, A0, 1
                                c.V0 = c.V0 + c.A0;            // ADDU V0, V0, A0
                                // Multiplies the slot index by 52, as ((a*2 + a) * 4 + a) * 4. For
                                // a = 3 this gives 156, so the part list starts at 0x80086FEC +
                                // 156.
                                c.V0 = c.V0 << 2;              // SLL V0, V0, 2
                                c.V0 = c.V0 + c.A0;            // ADDU V0, V0, A0
                                c.V0 = c.V0 << 2;              // SLL V0, V0, 2
                                c.V1 = 0x80080000;             // LUI V1, 0x8008
                                c.V1 = c.V1 + 0x6FEC;          // ADDIU V1, V1, 0x6fec
                                c.S0 = c.V0 + c.V1;            // ADDU S0, V0, V1
                                c.V0 = p.ReadU32(c.S2 + 52);   // LW V0, 52(S2)
                                c.V1 = 0x800000;               // LUI V1, 0x0080
                                // +100 keeps the slot index. State 2 later hands it to the
                                // function at 0x8003C7B4 and then clears bit 0x800000 of +52, the
                                // bit set here.
                                p.WriteU32(c.S2 + 100, c.A0);   // SW A0, 100(S2)
                                p.WriteU32(c.S2 + 124, c.S0);   // SW S0, 124(S2)
                                c.V0 = c.V0 | c.V1;            // OR V0, V0, V1
                                p.WriteU32(c.S2 + 52, c.V0);   // SW V0, 52(S2)
                                if (c.S0 != 0) {
                                    c.V1 = 8;                      // ADDIU V1, $zero, 0x0008
                                    c.V0 = 0x68;                   // ADDIU V0, $zero, 0x0068
                                    p.WriteU16(c.S0 + 50, (UInt16)c.V1);   // SH V1, 50(S0)
                                    while (true) {
                                        Poll(c, m);
                                        p.WriteU16(c.S0 + 38, (UInt16)c.V0);   // SH V0, 38(S0)
                                        p.WriteU32(c.S2 + 132, c.S0);   // SW S0, 132(S2)
                                        c.S0 = p.ReadU32(c.S0);        // LW S0, 0(S0)
                                        if (c.S0 == 0) break;
                                        p.WriteU16(c.S0 + 50, (UInt16)c.V1);   // SH V1, 50(S0)
                                    }
                                }
                            }
                        }
                    }
                } else {
                    c.V0 = 2;                      // ADDIU V0, $zero, 0x0002
                    if (c.V1 == c.V0) {
                        c.V0 = 3;                      // ADDIU V0, $zero, 0x0003
                        c.A0 = p.ReadU32(c.S2 + 100);  // LW A0, 100(S2)
                        c.V0 = 0x80040000;             // LUI V0, 0x8004
                        c.V0 = p.ReadU32(c.V0 - 14412);   // LW V0, -14412(V0)
                        c.S1 = 0;                      // ADDU S1, $zero, $zero
                        c.RA = 0x801B5784;
                        Dispatcher.Call(c, m, c.V0);   // JALR RA, V0
                        c.V1 = 0xFF7F0000;             // LUI V1, 0xff7f
                        c.V1 = c.V1 | 0xFFFF;          // ORI V1, V1, 0xffff
                        c.V0 = p.ReadU32(c.S2 + 52);   // LW V0, 52(S2)
                        c.V0 = c.V0 & c.V1;            // AND V0, V0, V1
                        p.WriteU32(c.S2 + 52, c.V0);   // SW V0, 52(S2)
                        c.V1 = 0x80040000;             // LUI V1, 0x8004
                        c.V1 = p.ReadU32(c.V1 - 14228);   // LW V1, -14228(V1)
                        c.V0 = 1;                      // ADDIU V0, $zero, 0x0001
                        c.At = 0x80040000;             // LUI AT, 0x8004
                        p.WriteU8(c.At - 16875, (Byte)c.V0);   // SB V0, -16875(AT)
                        c.A0 = 0x29;                   // ADDIU A0, $zero, 0x0029
                        c.RA = 0x801B57B8;
                        Dispatcher.Call(c, m, c.V1);   // JALR RA, V1
                        c.A2 = 0x80180000;             // LUI A2, 0x8018
                        c.A2 = c.A2 + 0xE44;           // ADDIU A2, A2, 0x0e44
                        c.A1 = 0x80180000;             // LUI A1, 0x8018
                        c.A1 = c.A1 + 0xE24;           // ADDIU A1, A1, 0x0e24
                        while (true) {
                            Poll(c, m);
                            c.A0 = p.ReadU16(c.A2);        // LHU A0, 0(A2)
                            c.A2 = c.A2 + 2;               // ADDIU A2, A2, 0x0002
                            c.V0 = p.ReadU16(c.A1);        // LHU V0, 0(A1)
                            c.S1 = c.S1 + 1;               // ADDIU S1, S1, 0x0001
                            c.V1 = 0x80070000;             // LUI V1, 0x8007
                            c.V1 = p.ReadU32(c.V1 + 12420);   // LW V1, 12420(V1)
                            c.V0 = c.V0 << 1;              // SLL V0, V0, 1
                            c.V0 = c.V0 + c.V1;            // ADDU V0, V0, V1
                            p.WriteU16(c.V0, (UInt16)c.A0);   // SH A0, 0(V0)
                            c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                            if (c.V0 == 0) break;
                            c.A1 = c.A1 + 2;               // ADDIU A1, A1, 0x0002
                        }
                        c.A1 = c.A1 + 2;               // ADDIU A1, A1, 0x0002
                        c.A0 = 4;                      // ADDIU A0, $zero, 0x0004
                        c.V0 = 0x80040000;             // LUI V0, 0x8004
                        // Same request as in state 0, but through the pointer at 0x8003C7B8 with
                        // A0 = 4 and A1 = 0x18. A result of -1 removes the object before the grid
                        // and debris are made.
                        c.V0 = p.ReadU32(c.V0 - 14408);   // LW V0, -14408(V0)
                        c.A1 = 0x18;                   // ADDIU A1, $zero, 0x0018
                        c.RA = 0x801B5810;
                        Dispatcher.Call(c, m, c.V0);   // JALR RA, V0
                        c.V0 = c.V0 << 16;             // SLL V0, V0, 16
                        c.A0 = (uint)((int)c.V0 >> 16);   // SRA A0, V0, 16
                        c.V0 = 0xFFFFFFFF;             // ADDIU V0, $zero, -0x0001
                        if (c.A0 == c.V0) {
                            c.V0 = c.A0 << 1;              // SLL V0, A0, 1
                            destroy = true;
                        } else {
                            c.V0 = c.A0 << 1;              // SLL V0, A0, 1
                            c.V0 = c.V0 + c.A0;            // ADDU V0, V0, A0
                            c.V0 = c.V0 << 2;              // SLL V0, V0, 2
                            c.V0 = c.V0 + c.A0;            // ADDU V0, V0, A0
                            c.V0 = c.V0 << 2;              // SLL V0, V0, 2
                            c.V1 = 0x80080000;             // LUI V1, 0x8008
                            c.V1 = c.V1 + 0x6FEC;          // ADDIU V1, V1, 0x6fec
                            c.S0 = c.V0 + c.V1;            // ADDU S0, V0, V1
                            c.V0 = p.ReadU32(c.S2 + 52);   // LW V0, 52(S2)
                            c.V1 = 0x800000;               // LUI V1, 0x0080
                            p.WriteU32(c.S2 + 100, c.A0);   // SW A0, 100(S2)
                            p.WriteU32(c.S2 + 124, c.S0);   // SW S0, 124(S2)
                            c.V0 = c.V0 | c.V1;            // OR V0, V0, V1
                            p.WriteU32(c.S2 + 52, c.V0);   // SW V0, 52(S2)
                            if (c.S0 != 0) {
                                c.V0 = 8;                      // ADDIU V0, $zero, 0x0008
                                do {
                                    Poll(c, m);
                                    p.WriteU16(c.S0 + 50, (UInt16)c.V0);   // SH V0, 50(S0)
                                    c.S0 = p.ReadU32(c.S0);        // LW S0, 0(S0)
                                } while (c.S0 != 0);
                            }
                            c.S0 = p.ReadU32(c.S2 + 124);  // LW S0, 124(S2)
                            c.S1 = 0;                      // ADDU S1, $zero, $zero
                            // Places four node pairs in a 2×2 grid around the object. Each pass
                            // writes the node after S0 and then steps S0 two links, so eight nodes
                            // are touched. Every link is followed without a zero check, so the
                            // list must hold at least eight nodes.
                            do {
                                Poll(c, m);
                                c.A0 = c.S0;                   // ADDU A0, S0, $zero
                                c.RA = 0x801B5884;
                                RNO2_UnkPolyFunc2(c, m);
                                // This rounds S1 / 2 toward zero for negative values. S1 only runs
                                // 0..3 here, so the added bit is always 0.
                                c.A0 = c.S1 >> 31;
                                c.A0 = c.S1 + c.A0;            // ADDU A0, S1, A0
                                c.A0 = (uint)((int)c.A0 >> 1);   // SRA A0, A0, 1
                                c.V0 = c.A0 << 1;              // SLL V0, A0, 1
                                // The column offset (S1 % 2) * 16 - 8 is -8 or +8, and the row
                                // offset (S1 / 2) * 16 is 0 or 16. For S1 = 3: +20 = object's +2
                                // plus 8, +10 = object's +6 plus 16, and byte +40 = 15.
                                c.V0 = c.S1 - c.V0;            // SUBU V0, S1, V0
                                c.V0 = c.V0 << 4;              // SLL V0, V0, 4
                                c.V0 = c.V0 - 8;               // ADDIU V0, V0, -0x0008
                                c.A0 = c.A0 << 4;
                                c.V1 = p.ReadU16(c.S2 + 2);    // LHU V1, 2(S2)
                                c.A1 = p.ReadU32(c.S0);        // LW A1, 0(S0)
                                c.V1 = c.V1 + c.V0;            // ADDU V1, V1, V0
                                p.WriteU16(c.A1 + 20, (UInt16)c.V1);   // SH V1, 20(A1)
                                c.V0 = p.ReadU16(c.S2 + 6);    // LHU V0, 6(S2)
                                c.V1 = p.ReadU32(c.S0);        // LW V1, 0(S0)
                                c.V0 = c.V0 + c.A0;            // ADDU V0, V0, A0
                                p.WriteU16(c.V1 + 10, (UInt16)c.V0);   // SH V0, 10(V1)
                                c.V0 = c.S1 + 12;              // ADDIU V0, S1, 0x000c
                                c.V1 = p.ReadU32(c.S0);        // LW V1, 0(S0)
                                c.S1 = c.S1 + 1;               // ADDIU S1, S1, 0x0001
                                p.WriteU8(c.V1 + 40, (Byte)c.V0);   // SB V0, 40(V1)
                                c.S0 = p.ReadU32(c.S0);        // LW S0, 0(S0)
                                c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                                c.S0 = p.ReadU32(c.S0);        // LW S0, 0(S0)
                            } while (c.V0 != 0);
                            c.S3 = 0x80080000;             // LUI S3, 0x8008
                            c.S3 = c.S3 - 0x27A8;          // ADDIU S3, S3, 0xd858
                            c.A0 = c.S3;                   // ADDU A0, S3, $zero
                            // Allocation searches from 0x8007D858 up to 0x1780 bytes past it. A
                            // zero result skips the setup for that piece.
                            c.A1 = c.S3 + 0x1780;          // ADDIU A1, S3, 0x1780
                            c.RA = 0x801B58FC;
                            RNO2_AllocEntity(c, m);
                            c.S0 = c.V0;                   // ADDU S0, V0, $zero
                            c.S1 = 0;                      // ADDU S1, $zero, $zero
                            if (c.S0 != 0) {
                                // Makes one piece with A0 = 2 from this object, then sets its +48
                                // to 0xAA13 and raises its +6 by 0x20.
                                c.A0 = 2;                      // ADDIU A0, $zero, 0x0002
                                c.A1 = c.S2;                   // ADDU A1, S2, $zero
                                c.A2 = c.S0;                   // ADDU A2, S0, $zero
                                c.RA = 0x801B5918;
                                RNO2_CreateEntityFromEntity(c, m);
                                c.V0 = p.ReadU16(c.S0 + 6);    // LHU V0, 6(S0)
                                c.V1 = 0xAA13;                 // ADDIU V1, $zero, 0xaa13
                                p.WriteU16(c.S0 + 48, (UInt16)c.V1);   // SH V1, 48(S0)
                                c.V0 = c.V0 + 0x20;            // ADDIU V0, V0, 0x0020
                                p.WriteU16(c.S0 + 6, (UInt16)c.V0);   // SH V0, 6(S0)
                            }
                            c.A0 = c.S3;                   // ADDU A0, S3, $zero
                            // Eight attempts, not eight successes. S1 counts every call, so a zero
                            // from RNO2_AllocEntity leaves one fewer piece. A0 is reloaded at 347
                            // because the calls in the body overwrite it.
                            while (true) {
                                Poll(c, m);
                                c.A1 = c.S3 + 0x1780;          // ADDIU A1, S3, 0x1780
                                c.RA = 0x801B5938;
                                RNO2_AllocEntity(c, m);
                                c.S0 = c.V0;                   // ADDU S0, V0, $zero
                                c.S1 = c.S1 + 1;               // ADDIU S1, S1, 0x0001
                                if (c.S0 != 0) {
                                    c.A0 = 6;                      // ADDIU A0, $zero, 0x0006
                                    c.A1 = c.S2;                   // ADDU A1, S2, $zero
                                    c.A2 = c.S0;                   // ADDU A2, S0, $zero
                                    c.RA = 0x801B5954;
                                    RNO2_CreateEntityFromEntity(c, m);
                                    c.RA = 0x801B595C;
                                    Random_rno2(c, m);
                                    c.V1 = p.ReadU16(c.S0 + 2);    // LHU V1, 2(S0)
                                    c.V0 = c.V0 & 0x1F;            // ANDI V0, V0, 0x001f
                                    c.V1 = c.V1 + 0xF;             // ADDIU V1, V1, 0x000f
                                    // +2 moves by 15 - (random & 31), which ranges from -16 to
                                    // +15: a masked value of 0 gives +15 and 31 gives -16. The
                                    // second random value, masked the same way, adds 0..31 to +6.
                                    c.V1 = c.V1 - c.V0;            // SUBU V1, V1, V0
                                    p.WriteU16(c.S0 + 2, (UInt16)c.V1);   // SH V1, 2(S0)
                                    c.RA = 0x801B5974;
                                    Random_rno2(c, m);
                                    c.V1 = 0xAA10;                 // ADDIU V1, $zero, 0xaa10
                                    p.WriteU16(c.S0 + 48, (UInt16)c.V1);   // SH V1, 48(S0)
                                    c.V1 = p.ReadU16(c.S0 + 6);    // LHU V1, 6(S0)
                                    c.V0 = c.V0 & 0x1F;            // ANDI V0, V0, 0x001f
                                    c.V1 = c.V1 + c.V0;            // ADDU V1, V1, V0
                                    p.WriteU16(c.S0 + 6, (UInt16)c.V1);   // SH V1, 6(S0)
                                }
                                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                                if (c.V0 == 0) break;
                                c.A0 = c.S3;                   // ADDU A0, S3, $zero
                            }
                            c.A0 = c.S3;                   // ADDU A0, S3, $zero
                            c.V0 = 0x80040000;             // LUI V0, 0x8004
                            c.V0 = p.ReadU32(c.V0 - 14372);   // LW V0, -14372(V0)
                            // Calls the pointer at 0x8003C7DC with A0 = 0x644 after the debris is
                            // made. The state then moves to 3.
                            c.A0 = 0x644;                  // ADDIU A0, $zero, 0x0644
                            c.RA = 0x801B59AC;
                            Dispatcher.Call(c, m, c.V0);   // JALR RA, V0
                            c.V0 = p.ReadU16(c.S2 + 44);   // LHU V0, 44(S2)
                            advance = true;
                        }
                    } else {
                        c.V0 = 3;                      // ADDIU V0, $zero, 0x0003
                        if (c.V1 == c.V0) {
                            // State 3 keeps the object while any node in the +124 list has bit 0x8
                            // of byte 43 set, and passes each such node to func_801B459C. An empty
                            // list, or one with no such node, removes the object.
                            c.S0 = p.ReadU32(c.S2 + 124);  // LW S0, 124(S2)
                            c.S1 = 1;                      // ADDIU S1, $zero, 0x0001
                            if (c.S0 != 0) {
                                do {
                                    Poll(c, m);
                                    c.V0 = p.ReadU8(c.S0 + 43);    // LBU V0, 43(S0)
                                    c.V0 = c.V0 & 0x8;             // ANDI V0, V0, 0x0008
                                    if (c.V0 != 0) {
                                        c.S1 = 0;                      // ADDU S1, $zero, $zero
                                        c.A0 = c.S0;                   // ADDU A0, S0, $zero
                                        c.RA = 0x801B59F0;
                                        func_801B459C(c, m);
                                    }
                                    c.S0 = p.ReadU32(c.S0);        // LW S0, 0(S0)
                                } while (c.S0 != 0);
                            }
                            if (c.S1 != 0) {
                                destroy = true;
                            }
                        }
                    }
                }
            }
            // V0 must still hold the state read from +44 at this point. Both paths that set
            // advance reload it just before, so state 1 becomes 2 and state 2 becomes 3. No path
            // sets both advance and destroy.
            if (advance) {
                c.V0 = c.V0 + 1;               // ADDIU V0, V0, 0x0001
                p.WriteU16(c.S2 + 44, (UInt16)c.V0);   // SH V0, 44(S2)
            }
            if (destroy) {
                c.A0 = c.S2;                   // ADDU A0, S2, $zero
                c.RA = 0x801B5A10;
                DestroyEntity_rno2(c, m);
            }
            c.RA = p.ReadU32(c.SP + 32);   // LW RA, 32(SP)
            c.S3 = p.ReadU32(c.SP + 28);   // LW S3, 28(SP)
            c.S2 = p.ReadU32(c.SP + 24);   // LW S2, 24(SP)
            c.S1 = p.ReadU32(c.SP + 20);   // LW S1, 20(SP)
            c.S0 = p.ReadU32(c.SP + 16);   // LW S0, 16(SP)
            c.SP = c.SP + 40;              // ADDIU SP, SP, 0x0028
        }
    }
}
