/*
 * Runs one update of an entity whose record pointer arrives in A0 and stays in S1. A step halfword
 * at offset 44 picks a handler from a six-word address table, and the handlers act on three kinds
 * of state. They set up the record and a linked list of sub-records, react to EntityIsNearPlayer
 * and GetSideToPlayer, and move an angle at offset 132 between 0xC00 and either 0x1000 or 0x800 in
 * steps of 0x20. They also write the shared words at 0x80072EF4 and 0x80072EFC. Unless a handler
 * exits early, the angle is turned into positions and byte values for each unmarked sub-record
 * through rcos and rsin. Four halfwords from a per-entity table row are then stored into the
 * buffer whose base is the word at 0x80073084. Bit 0x100 of the halfword at offset 48 mirrors
 * nearly every step: it sets the swing direction, offset signs, call arguments and which
 * sub-records get marked.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.SoTN_main;

namespace Recompiled {
public static partial class SoTN_wrp {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WRP_EntityRedDoor(CpuContext c, IMemory m) {
        // Memory is used through PSMemory's typed reads and writes. 64 bytes of stack are
        // reserved: S0 to S7, FP and RA go to offsets 24 to 60 and come back in the epilogue, and
        // offset 16 stays free as a scratch slot for the render loop.
        PSMemory psm = (PSMemory)m;
        // Prologue
        c.SP = c.SP - 64;
        psm.WriteU32(c.SP + 28, c.S1);
        // S1 holds the entity record for the whole call. Every offset such as +44 or +132 below is
        // relative to it.
        c.S1 = c.A0;
        psm.WriteU32(c.SP + 60, c.RA);
        psm.WriteU32(c.SP + 56, c.FP);
        psm.WriteU32(c.SP + 52, c.S7);
        psm.WriteU32(c.SP + 48, c.S6);
        psm.WriteU32(c.SP + 44, c.S5);
        psm.WriteU32(c.SP + 40, c.S4);
        psm.WriteU32(c.SP + 36, c.S3);
        psm.WriteU32(c.SP + 32, c.S2);
        psm.WriteU32(c.SP + 24, c.S0);
        // V1 keeps the step even when no handler runs, because the code after the handlers
        // compares it with 1.
        c.V1 = psm.ReadU16(c.S1 + 44);
        // Steps of 6 or more skip every handler and go straight to the shared drawing code with V1
        // still holding the step.
        c.V0 = c.V1 < 6 ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // The table entry sits at 0x80186EA8 plus step times 4. For example, step 2 reads the
            // word at 0x80186EB0.
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU32(c.At + 0x6EA8);
            // The word read from the table picks the handler. The order of table entries is not
            // assumed here; only the six known word values are matched.
            switch (c.V0) {
                case 0x8018AA24: goto l24;
                case 0x8018AD70: goto l8;
                case 0x8018AEFC: goto l18;
                case 0x8018AFAC: goto l21;
                case 0x8018AFF8: goto l22;
                case 0x8018B040: goto l25;
                // A table word that matches none of the six handlers is called through Dispatcher,
                // and the method returns at once without running any code below.
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            // Setup handler. It initializes the record, claims a list of sub-records, fills them,
            // and then picks either the waiting state or the open pose depending on
            // EntityIsNearPlayer.
            l24:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x494;
            // RA is loaded with a resume address before each call so that a callee that saves or
            // reads RA sees one. The C# call itself returns here normally.
            c.RA = 0x8018AA34;
            InitializeEntity_wrp(c, m);
            c.V0 = 7;
            // +84 becomes 7 and +86 becomes 1. +86 later decides which half of the halfword table
            // row is written into the buffer.
            psm.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 1;
            psm.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 0x80070000;
            // +36 gets the halfword at 0x800733FC minus 0x20, and +20 is cleared. The same base
            // value minus 0x20 is copied into each sub-record's +38 below.
            c.V0 = psm.ReadU16(c.V0 + 0x33FC);
            c.V1 = psm.ReadU16(c.S1 + 48);
            psm.WriteU16(c.S1 + 20, (ushort)0);
            c.V0 = c.V0 - 0x20;
            psm.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S1 + 6);
            c.V1 = c.V1 & 0x100;
            // +6 is raised by 0x1F. The sub-record edges below are built from this raised value,
            // so the two must stay in step.
            c.V0 = c.V0 + 0x1F;
            // With bit 0x100 of +48 set, +134 becomes -4 (stored as 0xFFFC). Otherwise it becomes
            // 4.
            if (c.V1 == 0) {
                psm.WriteU16(c.S1 + 6, (ushort)c.V0);
            } else {
                psm.WriteU16(c.S1 + 6, (ushort)c.V0);
                c.V0 = 0xFFFFFFFC;
                goto l1;
            }
            c.V0 = 4;
            l1:
            psm.WriteU16(c.S1 + 134, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S1 + 2);
            c.V1 = psm.ReadU16(c.S1 + 134);
            c.A0 = 4;
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = 0x80040000;
            // The function whose address is stored at 0x8003C7B8 is called with A0 4 and A1 3. Its
            // result is sign-extended from 16 bits, so 0xFFFF reads as -1.
            c.V0 = psm.ReadU32(c.V0 - 0x3848);
            c.A1 = 3;
            c.RA = 0x8018AAA8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint) ((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            // A result of -1 is still stored in +100. It then leads to DestroyEntity and a jump
            // straight to the epilogue, so nothing is drawn for this entity.
            if (c.V0 != c.V1) {
                psm.WriteU32(c.S1 + 100, c.V0);
            } else {
                psm.WriteU32(c.S1 + 100, c.V0);
                c.A0 = c.S1;
                c.RA = 0x8018AAC4;
                DestroyEntity_wrp(c, m); goto l23;
            }
            // T0 walks a table of 8-byte rows at 0x80180A7C, one row per sub-record.
            c.T0 = 0x80180000;
            c.T0 = c.T0 + 0xA7C;
            c.S2 = 0;
            c.V1 = psm.ReadU32(c.S1 + 100);
            c.A0 = psm.ReadU16(c.S1 + 6);
            // S0 = 0x80086FEC + index * 52, built as ((3i << 2) + i) << 2. For index 3: 9, then
            // 36, then 39, then 156, giving 0x80087088. The same computation recurs wherever the
            // list is walked again.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // A3 and A2 are the raised +6 value minus and plus 31. For an original +6 of 100, the
            // raised value is 131, so A3 is 100 and A2 is 162.
            c.A3 = c.A0 - 31;
            c.V0 = psm.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            // Bit 0x800000 is set in +52 before the loop, whether or not the list is walked.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0) {
                psm.WriteU32(c.S1 + 52, c.V0);
            } else {
                psm.WriteU32(c.S1 + 52, c.V0);
                c.A2 = c.A0 + 31;
                c.A1 = 127;
                // A0 points at the last byte of the current row, so A0 - 6 through A0 reach bytes
                // 1 to 7 while T0 reaches byte 0. Both pointers advance by 8 per sub-record.
                c.A0 = c.T0 + 7;
                do {
                    Interrupts.Poll(c, m);
                    // The eight row bytes go to sub-record offsets 12, 24, 36, 48, 13, 25, 37 and
                    // 49, in that order.
                    c.V0 = psm.ReadU8(c.T0);
                    psm.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = psm.ReadU8(c.A0 - 6);
                    psm.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = psm.ReadU8(c.A0 - 5);
                    psm.WriteU8(c.S0 + 36, (byte)c.V0);
                    c.V0 = psm.ReadU8(c.A0 - 4);
                    psm.WriteU8(c.S0 + 48, (byte)c.V0);
                    c.V0 = psm.ReadU8(c.A0 - 3);
                    psm.WriteU8(c.S0 + 13, (byte)c.V0);
                    c.V0 = psm.ReadU8(c.A0 - 2);
                    psm.WriteU8(c.S0 + 25, (byte)c.V0);
                    c.V0 = psm.ReadU8(c.A0 - 1);
                    psm.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V1 = psm.ReadU8(c.A0);
                    c.V0 = 31;
                    // Fixed values are stored: +26 = 31, +14 = 408, left edge A3 into +10 and +22,
                    // right edge A2 into +34 and +46. +38 gets the 0x800733FC value minus 0x20.
                    psm.WriteU16(c.S0 + 26, (ushort)c.V0);
                    c.V0 = 408;
                    psm.WriteU16(c.S0 + 14, (ushort)c.V0);
                    psm.WriteU8(c.S0 + 49, (byte)c.V1);
                    c.V0 = 0x80070000;
                    c.V0 = psm.ReadU16(c.V0 + 0x33FC);
                    psm.WriteU16(c.S0 + 22, (ushort)c.A3);
                    psm.WriteU16(c.S0 + 10, (ushort)c.A3);
                    psm.WriteU16(c.S0 + 46, (ushort)c.A2);
                    psm.WriteU16(c.S0 + 34, (ushort)c.A2);
                    c.V0 = c.V0 - 0x20;
                    // Both branches leave the same values. The first sub-record just repeats the
                    // four edge writes.
                    if (c.S2 != 0) {
                        psm.WriteU16(c.S0 + 38, (ushort)c.V0);
                    } else {
                        psm.WriteU16(c.S0 + 38, (ushort)c.V0);
                        psm.WriteU16(c.S0 + 22, (ushort)c.A3);
                        psm.WriteU16(c.S0 + 10, (ushort)c.A3);
                        psm.WriteU16(c.S0 + 46, (ushort)c.A2);
                        psm.WriteU16(c.S0 + 34, (ushort)c.A2);
                    }
                    // +50 starts at 6 with bit 3 clear. The twelve bytes at 4–6, 16–18, 28–30 and
                    // 40–42 are all set to 127.
                    c.V0 = 6;
                    psm.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = 2;
                    psm.WriteU8(c.S0 + 5, (byte)c.A1);
                    psm.WriteU8(c.S0 + 6, (byte)c.A1);
                    psm.WriteU8(c.S0 + 4, (byte)c.A1);
                    psm.WriteU8(c.S0 + 17, (byte)c.A1);
                    psm.WriteU8(c.S0 + 18, (byte)c.A1);
                    psm.WriteU8(c.S0 + 16, (byte)c.A1);
                    psm.WriteU8(c.S0 + 29, (byte)c.A1);
                    psm.WriteU8(c.S0 + 30, (byte)c.A1);
                    psm.WriteU8(c.S0 + 28, (byte)c.A1);
                    psm.WriteU8(c.S0 + 41, (byte)c.A1);
                    psm.WriteU8(c.S0 + 42, (byte)c.A1);
                    // On the third sub-record (S2 == 2), bit 3 of +50 is set only when bit 0x100
                    // of +48 is clear.
                    if (c.S2 != c.V0) {
                        psm.WriteU8(c.S0 + 40, (byte)c.A1);
                    } else {
                        psm.WriteU8(c.S0 + 40, (byte)c.A1);
                        c.V0 = psm.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            goto l4;
                        }
                        c.V0 = 1;
                        c.V0 = psm.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8;
                        psm.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.V0 = 1;
                    // On the second sub-record (S2 == 1), bit 3 of +50 is set only when bit 0x100
                    // of +48 is set. So exactly one of records 1 and 2 starts marked, depending on
                    // the flag.
                    l4:
                    if (c.S2 != c.V0) {
                        c.A0 = c.A0 + 8;
                    } else {
                        c.A0 = c.A0 + 8;
                        c.V0 = psm.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0) {
                            c.V0 = psm.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            psm.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    c.S2 = c.S2 + 1;
                    // Each sub-record starts with the address of the next one, and a zero word
                    // ends the list. S2 counts how many have been visited.
                    c.S0 = psm.ReadU32(c.S0);
                    if (c.S0 == 0) break;
                    c.T0 = c.T0 + 8;
                } while (true);
                c.T0 = c.T0 + 8;
            }
            // EntityIsNearPlayer decides the starting pose. A nonzero result opens to the final
            // angle at once; zero leads to the waiting pose at 0xC00.
            c.A0 = c.S1;
            c.RA = 0x8018AC74;
            EntityIsNearPlayer_wrp(c, m);
            if (c.V0 == 0) {
                c.V0 = 0xC00;
            } else {
                c.V0 = 0xC00;
                c.V0 = psm.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0) {
                    // The function at 0x8003C858 is called with A0 0x642, A1 0x60, and A2 set to
                    // -6 when bit 0x100 is clear or 6 when it is set. The re-read of +48 between
                    // the two calls picks which one runs.
                    c.A0 = 0x642;
                } else {
                    c.A0 = 0x642;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = psm.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x8018ACA8;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = psm.ReadU16(c.S1 + 48);
                    c.V1 = 0x1000;
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0) {
                        // Bit 0x100 clear stores angle 0x1000. Bit set stores 0x800 after the
                        // second call.
                        psm.WriteU16(c.S1 + 132, (ushort)c.V1);
                        goto l12;
                    }
                    psm.WriteU16(c.S1 + 132, (ushort)c.V1);
                    c.A0 = 0x642;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = psm.ReadU32(c.V0 - 0x37A8);
                c.A2 = 6;
                c.RA = 0x8018ACD8;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x800;
                psm.WriteU16(c.S1 + 132, (ushort)c.V0);
                // The near case moves to step 4 and clears +86 and the word at 0x800733E4. It also
                // sets 0x80072EF4 to 0 and 0x80072EFC to 0x18.
                l12:
                c.V0 = 4;
                psm.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V0 = 0x18;
                psm.WriteU16(c.S1 + 86, (ushort)0);
                c.At = 0x80070000;
                psm.WriteU32(c.At + 0x33E4, 0);
                c.At = 0x80070000;
                psm.WriteU32(c.At + 0x2EF4, 0);
                c.At = 0x80070000;
                psm.WriteU32(c.At + 0x2EFC, c.V0);
                goto l14;
            }
            // Not-near case: the angle is stored as 0xC00 and the step is left as it is. The list
            // pointer is rebuilt from +100.
            c.V1 = psm.ReadU32(c.S1 + 100);
            psm.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0) {
                c.S2 = 0;
                goto l14;
            }
            c.S2 = 0;
            c.V1 = 3;
            // Bit 3 of +50 is set on at most the first three sub-records. The walk stops after the
            // third or at the list end, whichever comes first.
            do {
                Interrupts.Poll(c, m);
                c.V0 = psm.ReadU16(c.S0 + 50);
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 | 8;
                if (c.S2 == c.V1) {
                    psm.WriteU16(c.S0 + 50, (ushort)c.V0);
                    goto l14;
                }
                psm.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = psm.ReadU32(c.S0);
            } while (c.S0 != 0);
            goto l14;
            // Waiting handler. Nothing happens while the halfword at 0x800733EC equals
            // GetSideToPlayer's result.
            l8:
            c.S0 = 0x80070000;
            c.S0 = psm.ReadU16(c.S0 + 0x33EC);
            c.RA = 0x8018AD80;
            GetSideToPlayer_wrp(c, m);
            if (c.S0 == c.V0) {
                c.V0 = 0x19;
                goto l14;
            }
            c.V0 = 0x19;
            c.V1 = 0x80070000;
            // Otherwise the handler continues when the halfword at 0x80073404 is 1, or when it is
            // 0x19 and the word at 0x8003C9A0 is nonzero. Every other value returns to the drawing
            // code with no change.
            c.V1 = psm.ReadU16(c.V1 + 0x3404);
            if (c.V1 != c.V0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V0 = 0x80040000;
                c.V0 = psm.ReadU32(c.V0 - 0x3660);
                if (c.V0 != 0) { c.V0 = 1; goto l13; }
                c.V0 = 1;
            }
            if (c.V1 != c.V0) {
                goto l14;
            }
            l13:
            c.A0 = c.S1;
            c.RA = 0x8018ADC0;
            // The entity must also pass EntityIsNearPlayer before anything changes.
            EntityIsNearPlayer_wrp(c, m);
            if (c.V0 == 0) {
                goto l14;
            }
            // This is the same two-way call to 0x8003C858 as in setup: argument 0x642 with A2 -6
            // or 6 chosen by bit 0x100.
            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.A0 = 0x642;
            } else {
                c.A0 = 0x642;
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = psm.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x8018ADF4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = psm.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0) {
                    c.A0 = 0x642;
                    goto l16;
                }
                c.A0 = 0x642;
            }
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 - 0x37A8);
            c.A2 = 6;
            c.RA = 0x8018AE20;
            Dispatcher.Call(c, m, c.V0);
            // Bit 3 of +50 is cleared on sub-record 0 always. It is cleared on record 1 when bit
            // 0x100 is clear and on record 2 when it is set, which undoes the marks setup made.
            l16:
            c.V0 = psm.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.A0 = 1;
                c.V1 = 2;
                do {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0) {
                        c.V0 = psm.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0) {
                            c.V0 = psm.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 0xFFF7;
                            psm.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1) {
                        c.V0 = psm.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0) {
                            c.V0 = psm.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 0xFFF7;
                            psm.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0) {
                        c.V0 = psm.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 & 0xFFF7;
                        psm.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.S0 = psm.ReadU32(c.S0);
                    if (c.S0 == 0) break;
                    c.S2 = c.S2 + 1;
                } while (true);
                c.S2 = c.S2 + 1;
            }
            // +86 becomes 0, 0x80072EF4 becomes 0 and 0x80072EFC becomes 2. The step is then
            // advanced by one through the shared store at l13_1.
            c.V0 = 2;
            psm.WriteU16(c.S1 + 86, (ushort)0);
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = psm.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto l13_1;
            // Swing handler. Each call moves the angle 0x20 toward its target and advances the
            // step on arrival. From 0xC00, either target is reached after 32 calls.
            l18:
            c.V0 = 0x18;
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x100;
            // Bit 0x100 clear: the angle rises and is clamped at 0x1000. The comparison uses the
            // sign-extended 16-bit value, so 4064 + 32 = 4096 passes the clamp and counts as
            // arrived.
            if (c.V0 == 0) {
                c.V0 = psm.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 0x20;
                psm.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint) ((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 4096 ? 1u : 0;
                if (c.V0 != 0) {
                    c.V0 = 0x1000;
                } else {
                    c.V0 = 0x1000;
                    psm.WriteU16(c.S1 + 132, (ushort)c.V0);
                }
                c.V1 = (uint) (short)psm.ReadU16(c.S1 + 132);
                c.V0 = 0x1000;
                if (c.V1 != c.V0) {
                    goto l14;
                }
                c.V0 = psm.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto l13_1;
            }
            // Bit 0x100 set: the angle falls and any value of 2048 or less is forced to exactly
            // 0x800 before the arrival test.
            c.V0 = psm.ReadU16(c.S1 + 132);
            c.V0 = c.V0 - 0x20;
            psm.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint) ((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 2049 ? 1u : 0;
            if (c.V0 == 0) {
                c.V0 = 0x800;
            } else {
                c.V0 = 0x800;
                psm.WriteU16(c.S1 + 132, (ushort)c.V0);
            }
            c.V1 = (uint) (short)psm.ReadU16(c.S1 + 132);
            c.V0 = 0x800;
            if (c.V1 != c.V0) {
                goto l14;
            }
            c.V0 = psm.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto l13_1;
            // This handler exits straight to the epilogue, skipping all drawing, when the signed
            // word at 0x80072EFC is already 4 or more.
            l21:
            c.V0 = 0x80070000;
            c.V0 = psm.ReadU32(c.V0 + 0x2EFC);
            c.V0 = (int)c.V0 < 4 ? 1u : 0;
            if (c.V0 == 0) {
                goto l23;
            }
            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x100;
            // Otherwise 0x80072EF4 gets 0x2000 when bit 0x100 is set or 0x8000 when it is clear,
            // and 0x80072EFC gets 3. The step does not change here.
            if (c.V0 != 0) {
                c.V0 = 0x2000;
            } else {
                c.V0 = 0x2000;
                c.V0 = 0x8000;
            }
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 3;
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x2EFC, c.V0);
            goto l14;
            // This handler writes the mirror of l21's values: 0x8000 when bit 0x100 is set, 0x2000
            // when clear, and 0x80072EFC becomes 4. It advances the step only once
            // EntityIsNearPlayer returns zero.
            l22:
            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.V0 = 0x8000;
            } else {
                c.V0 = 0x8000;
                c.V0 = 0x2000;
            }
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 4;
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x2EFC, c.V0);
            c.A0 = c.S1;
            c.RA = 0x8018B02C;
            EntityIsNearPlayer_wrp(c, m);
            if (c.V0 != 0) {
                goto l14;
            }
            c.V0 = psm.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto l13_1;
            // Closing handler. It clears 0x80072EF4, sets 0x80072EFC to 4, and moves the angle
            // 0x20 per call back toward 0xC00.
            l25:
            c.V0 = 4;
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x100;
            // Bit 0x100 clear: the angle falls from 0x1000 and is clamped at 0xC00 once it reaches
            // 3072 or less.
            if (c.V0 == 0) {
                c.V0 = psm.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 0x20;
                psm.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint) ((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 3073 ? 1u : 0;
                if (c.V0 == 0) {
                    c.V0 = 0xC00;
                    goto l23_1;
                }
                c.V0 = 0xC00;
            } else {
                // Bit 0x100 set: the angle rises from 0x800 and is clamped at 0xC00 once it
                // reaches 3072 or more.
                c.V0 = psm.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 0x20;
                psm.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint) ((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 3072 ? 1u : 0;
                if (c.V0 != 0) {
                    c.V0 = 0xC00;
                    goto l23_1;
                }
                c.V0 = 0xC00;
            }
            psm.WriteU16(c.S1 + 132, (ushort)c.V0);
            l23_1:
            c.V1 = (uint) (short)psm.ReadU16(c.S1 + 132);
            c.V0 = 0xC00;
            if (c.V1 != c.V0) {
                goto l14;
            }
            c.V0 = psm.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            // On arrival, bit 3 of +50 is set on every sub-record in the list, not just the first
            // three.
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = psm.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 8;
                    psm.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = psm.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // The function at 0x8003C858 is called with argument 0x64F, again with A2 -6 or 6
            // chosen by bit 0x100.
            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.A0 = 0x64F;
            } else {
                c.A0 = 0x64F;
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = psm.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x8018B148;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = psm.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0) {
                    c.A0 = 0x64F;
                    goto l26;
                }
                c.A0 = 0x64F;
            }
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 - 0x37A8);
            c.A2 = 6;
            c.RA = 0x8018B174;
            Dispatcher.Call(c, m, c.V0);
            l26:
            c.V0 = 1;
            psm.WriteU16(c.S1 + 86, (ushort)c.V0);
            l13_1:
            psm.WriteU16(c.S1 + 44, (ushort)c.V0);
            l14:
            c.V1 = psm.ReadU16(c.S1 + 44);
        }
        c.V0 = 1;
        // For any step other than 1, the functions at 0x8003C820 (A0 1, A1 0x20) and 0x8003C824
        // (A0 1, A1 1) are called in that order before drawing.
        if (c.V1 == c.V0) {
            c.A0 = 1;
        } else {
            c.A0 = 1;
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 - 0x37E0);
            c.A1 = 0x20;
            c.RA = 0x8018B1A4;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 - 0x37DC);
            c.A1 = 1;
            c.RA = 0x8018B1BC;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is +2 with the +134 shift removed, moved by one toward the flag side. For +2 of 104
        // and +134 of 4, S4 is 101; for +2 of 96 and +134 of -4, S4 is 99.
        c.A0 = psm.ReadU16(c.S1 + 2);
        c.V1 = psm.ReadU16(c.S1 + 134);
        c.V0 = psm.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) {
            c.A0 = c.A0 - c.V1;
        } else {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1;
            goto l27;
        }
        c.S4 = c.A0 + 1;
        l27:
        c.V0 = psm.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.S0 = c.V1 + c.V0;
        // The drawing loop reads the angle once, so every sub-record this frame uses the same S3
        // value.
        c.V1 = psm.ReadU16(c.S1 + 132);
        if (c.S0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.V0 = c.V1 << 16;
            c.S3 = (uint) ((int)c.V0 >> 16);
            // The angle < 3585 test is kept in the stack slot at offset 16. The rcos and rsin
            // calls in the loop may change T1, since T registers are not preserved across calls in
            // this register convention.
            c.T1 = (int)c.S3 < 3585 ? 1u : 0;
            psm.WriteU32(c.SP + 16, c.T1);
            // FP is the angle's low 10 bits divided by 16, a value from 0 to 63. For 0xE40, that
            // is 0x240 >> 4 = 36. S5 is FP + 63, which is 99 in that case.
            c.V0 = c.V1 & 0x3FF;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63;
            do {
                Interrupts.Poll(c, m);
                c.V0 = psm.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 8;
                // Sub-records with bit 3 of +50 set are skipped entirely; they keep the values
                // from earlier frames.
                if (c.V0 == 0) {
                    c.V0 = psm.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 0x100;
                    // Bit 0x100 clear: sub-record 0 is placed from rcos and rsin of the angle.
                    // Later sub-records reuse S7, which was computed on record 0.
                    if (c.V0 == 0) {
                        if (c.S2 != 0) {
                            c.V0 = 0x1000;
                        } else {
                            c.V0 = 0x1000;
                            // S7 = S4 + (rcos >> 8) * 2. A cosine result of 2048 gives 8, doubled
                            // to 16, so S7 = S4 + 16.
                            c.A0 = c.S3;
                            c.RA = 0x8018B270;
                            Recompiled.SoTN_main.rcos(c, m);
                            c.V0 = (uint) ((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            psm.WriteU16(c.S0 + 32, (ushort)c.S7);
                            psm.WriteU16(c.S0 + 8, (ushort)c.S7);
                            c.RA = 0x8018B290;
                            Recompiled.SoTN_main.rsin(c, m);
                            // The sine offset is ((rsin >> 4) * 3) >> 7. A result of 4096 gives
                            // 256, then 768, then 6, so +20 and +44 become +8 minus 6.
                            c.V0 = (uint) ((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = psm.ReadU16(c.S0 + 8);
                            c.V1 = (uint) ((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            psm.WriteU16(c.S0 + 44, (ushort)c.V0);
                            psm.WriteU16(c.S0 + 20, (ushort)c.V0);
                            // At angles of 3969 and up, +20 and +44 are forced to +8 plus one
                            // instead.
                            c.V0 = (int)c.S3 < 3969 ? 1u : 0;
                            if (c.V0 == 0) {
                                c.V0 = psm.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 + 1;
                                psm.WriteU16(c.S0 + 44, (ushort)c.V0);
                                psm.WriteU16(c.S0 + 20, (ushort)c.V0);
                            }
                            c.T1 = psm.ReadU32(c.SP + 16);
                            // Angles below 3585 store 0xB1 and 0xB7. Higher angles store 0xB2 and
                            // 0xB6. The pairs go to bytes 12/36 and 24/48.
                            if (c.T1 != 0) {
                                c.V0 = 0xB2;
                            } else {
                                c.V0 = 0xB2;
                                psm.WriteU8(c.S0 + 36, (byte)c.V0);
                                psm.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 0xB6;
                                goto l28;
                            }
                            c.V0 = 0xB1;
                            psm.WriteU8(c.S0 + 36, (byte)c.V0);
                            psm.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 0xB7;
                            l28:
                            psm.WriteU8(c.S0 + 48, (byte)c.V0);
                            psm.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = 0x1000;
                            // Bytes 16–18 and 40–42 get 0x7F minus FP, or 0x3F when the angle is
                            // exactly 0x1000. At 0xE40 that is 127 - 36 = 91.
                            if (c.S3 != c.V0) {
                                c.V0 = 0x7F;
                                goto l30;
                            }
                            c.V0 = 0x7F;
                            c.V0 = 0x3F;
                            goto l31;
                        }
                        // Later sub-records get left edges S4 and right edges S7, taken from
                        // sub-record 0 of the same pass.
                        psm.WriteU16(c.S0 + 32, (ushort)c.S4);
                        psm.WriteU16(c.S0 + 8, (ushort)c.S4);
                        psm.WriteU16(c.S0 + 44, (ushort)c.S7);
                        if (c.S3 != c.V0) {
                            psm.WriteU16(c.S0 + 20, (ushort)c.S7);
                        } else {
                            psm.WriteU16(c.S0 + 20, (ushort)c.S7);
                            c.V0 = 0x3F;
                            goto l35;
                        }
                        // Bytes 4–6 and 28–30 get FP, or 0x3F when the angle is exactly 0x1000
                        // (via l35).
                        psm.WriteU8(c.S0 + 5, (byte)c.S6);
                        psm.WriteU8(c.S0 + 6, (byte)c.S6);
                        psm.WriteU8(c.S0 + 4, (byte)c.S6);
                        psm.WriteU8(c.S0 + 29, (byte)c.S6);
                        psm.WriteU8(c.S0 + 30, (byte)c.S6);
                        psm.WriteU8(c.S0 + 28, (byte)c.S6);
                        goto l32;
                    }
                    // Bit 0x100 set: later sub-records take S7 - 1 as their left edges and S4 as
                    // their right edges (at l29).
                    if (c.S2 != 0) {
                        c.V0 = c.S7 - 1;
                        goto l29;
                    }
                    // Sub-record 0 on the flag side gets +20 and +44 from the cosine. The sine
                    // offset is added to form +8 and +32, mirroring the flag-clear case.
                    c.V0 = c.S7 - 1;
                    c.A0 = c.S3;
                    c.RA = 0x8018B364;
                    Recompiled.SoTN_main.rcos(c, m);
                    c.V0 = (uint) ((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    psm.WriteU16(c.S0 + 44, (ushort)c.S7);
                    psm.WriteU16(c.S0 + 20, (ushort)c.S7);
                    c.RA = 0x8018B384;
                    Recompiled.SoTN_main.rsin(c, m);
                    c.V0 = (uint) ((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = psm.ReadU16(c.S0 + 20);
                    c.V1 = (uint) ((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    psm.WriteU16(c.S0 + 32, (ushort)c.V0);
                    psm.WriteU16(c.S0 + 8, (ushort)c.V0);
                    // Below angle 2176, +8 and +32 are instead forced to +20 minus one.
                    c.V0 = (int)c.S3 < 2176 ? 1u : 0;
                    if (c.V0 == 0) {
                        c.V0 = (int)c.S3 < 2560 ? 1u : 0;
                    } else {
                        c.V0 = (int)c.S3 < 2560 ? 1u : 0;
                        c.V0 = psm.ReadU16(c.S0 + 20);
                        c.V0 = c.V0 - 1;
                        psm.WriteU16(c.S0 + 32, (ushort)c.V0);
                        psm.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = (int)c.S3 < 2560 ? 1u : 0;
                    }
                    // Below 2560 the byte pairs get 0xB2/0xB6, and above 2560 they get 0xB1/0xB7.
                    // At exactly 2560 neither pair is written, so earlier values remain.
                    if (c.V0 == 0) {
                        c.V0 = 0xB2;
                    } else {
                        c.V0 = 0xB2;
                        psm.WriteU8(c.S0 + 36, (byte)c.V0);
                        psm.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 0xB6;
                        psm.WriteU8(c.S0 + 48, (byte)c.V0);
                        psm.WriteU8(c.S0 + 24, (byte)c.V0);
                    }
                    c.V0 = (int)c.S3 < 2561 ? 1u : 0;
                    if (c.V0 != 0) {
                        c.V0 = 0x800;
                    } else {
                        c.V0 = 0x800;
                        c.V0 = 0xB1;
                        psm.WriteU8(c.S0 + 36, (byte)c.V0);
                        psm.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 0xB7;
                        psm.WriteU8(c.S0 + 48, (byte)c.V0);
                        psm.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = 0x800;
                    }
                    // Bytes 4–6 and 28–30 get S5 (FP + 63), or 0x7F when the angle is exactly
                    // 0x800.
                    if (c.S3 != c.V0) {
                        c.V0 = 0x7F;
                        goto l36;
                    }
                    c.V0 = 0x7F;
                    l35:
                    psm.WriteU8(c.S0 + 5, (byte)c.V0);
                    psm.WriteU8(c.S0 + 6, (byte)c.V0);
                    psm.WriteU8(c.S0 + 4, (byte)c.V0);
                    psm.WriteU8(c.S0 + 29, (byte)c.V0);
                    psm.WriteU8(c.S0 + 30, (byte)c.V0);
                    psm.WriteU8(c.S0 + 28, (byte)c.V0);
                    goto l32;
                    l36:
                    psm.WriteU8(c.S0 + 5, (byte)c.S5);
                    psm.WriteU8(c.S0 + 6, (byte)c.S5);
                    psm.WriteU8(c.S0 + 4, (byte)c.S5);
                    psm.WriteU8(c.S0 + 29, (byte)c.S5);
                    psm.WriteU8(c.S0 + 30, (byte)c.S5);
                    psm.WriteU8(c.S0 + 28, (byte)c.S5);
                    goto l32;
                    l29:
                    psm.WriteU16(c.S0 + 32, (ushort)c.V0);
                    psm.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.V0 = 0x800;
                    psm.WriteU16(c.S0 + 44, (ushort)c.S4);
                    if (c.S3 != c.V0) {
                        psm.WriteU16(c.S0 + 20, (ushort)c.S4);
                    } else {
                        psm.WriteU16(c.S0 + 20, (ushort)c.S4);
                        c.V0 = 0x3F;
                        goto l31;
                    }
                    c.V0 = 0x3F;
                    l30:
                    c.V0 = c.V0 - c.FP;
                    l31:
                    psm.WriteU8(c.S0 + 17, (byte)c.V0);
                    psm.WriteU8(c.S0 + 18, (byte)c.V0);
                    psm.WriteU8(c.S0 + 16, (byte)c.V0);
                    psm.WriteU8(c.S0 + 41, (byte)c.V0);
                    psm.WriteU8(c.S0 + 42, (byte)c.V0);
                    psm.WriteU8(c.S0 + 40, (byte)c.V0);
                }
                l32:
                c.S0 = psm.ReadU32(c.S0);
                if (c.S0 == 0) break;
                c.S2 = c.S2 + 1;
            } while (true);
            c.S2 = c.S2 + 1;
        }
        // A nonzero +86 writes the first four halfwords of the table row; zero writes the last
        // four. The low byte of +48 picks the row.
        c.V0 = (uint) (short)psm.ReadU16(c.S1 + 86);
        c.A0 = psm.ReadU8(c.S1 + 48);
        if (c.V0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            // A3 points at a block at 0x8007308E: halfwords at A3 and A3+4 offset X and Y, and the
            // word at A3+22 multiplies the row. Each row is 16 bytes at 0x80180508 + byte * 16.
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x308E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x508;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 starts at -24 and grows by 16, giving four rows at +6 plus -24, -8, 8 and 24.
            c.A1 = 0xFFFFFFE8;
            do {
                Interrupts.Poll(c, m);
                // Y is the sign-extended 16-bit sum divided by 16. For +6 of 128 and A3+4 of 16,
                // the first pass gives 120 >> 4 = 7.
                c.V0 = psm.ReadU16(c.S1 + 6);
                c.V1 = psm.ReadU16(c.A3 + 4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = psm.ReadU32(c.A3 + 22);
                c.V0 = (uint) ((int)c.V0 >> 20);
                // The signed 64-bit product goes into LO and HI; only LO is used below.
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product; c.HI = (uint)(product >> 32);
                c.A0 = psm.ReadU16(c.A2);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                // X is (+2 + halfword at A3) >> 4 on the sign-extended sum. For example, 64 gives
                // 4.
                c.S4 = psm.ReadU16(c.S1 + 2);
                c.V1 = psm.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint) ((int)c.V1 >> 20);
                c.V0 = c.LO;
                // The offset is X + (Y * width) << 4, doubled for halfwords. With Y 7, width 32
                // and X 4: 224 << 4 = 3584, plus 4 is 3588, giving 7176 bytes past the base word
                // at 0x80073084.
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = psm.ReadU32(c.V1 + 0x3084);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                psm.WriteU16(c.V0, (ushort)c.A0);
                // Exactly four halfwords are stored, one per pass, because S2 counts up to 4.
                c.V0 = (int)c.S2 < 4 ? 1u : 0;
                if (c.V0 == 0) break;
                c.A1 = c.A1 + 0x10;
            } while (true);
            c.A1 = c.A1 + 0x10;
            // After the first-half writes, the code jumps over the second-half loop to the
            // epilogue.
            goto l23;
        }
        // This loop mirrors the one above but reads each table value from A2 + 8, the row's second
        // half.
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 0x308E;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x508;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8;
        do {
            Interrupts.Poll(c, m);
            c.V0 = psm.ReadU16(c.S1 + 6);
            c.V1 = psm.ReadU16(c.A3 + 4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = psm.ReadU32(c.A3 + 22);
            c.V0 = (uint) ((int)c.V0 >> 20);
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product; c.HI = (uint)(product >> 32);
            c.A0 = psm.ReadU16(c.A2 + 8);
            c.A2 = c.A2 + 2;
            c.S2 = c.S2 + 1;
            c.S4 = psm.ReadU16(c.S1 + 2);
            c.V1 = psm.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint) ((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU32(c.V1 + 0x3084);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (int)c.S2 < 4 ? 1u : 0;
            if (c.V0 == 0) break;
            c.A1 = c.A1 + 0x10;
        } while (true);
        c.A1 = c.A1 + 0x10;
        l23:
        // Epilogue
        c.RA = psm.ReadU32(c.SP + 60);
        c.FP = psm.ReadU32(c.SP + 56);
        c.S7 = psm.ReadU32(c.SP + 52);
        c.S6 = psm.ReadU32(c.SP + 48);
        c.S5 = psm.ReadU32(c.SP + 44);
        c.S4 = psm.ReadU32(c.SP + 40);
        c.S3 = psm.ReadU32(c.SP + 36);
        c.S2 = psm.ReadU32(c.SP + 32);
        c.S1 = psm.ReadU32(c.SP + 28);
        c.S0 = psm.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
}
