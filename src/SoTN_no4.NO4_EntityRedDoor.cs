/*
 * Updates one entity, whose address arrives in A0 and stays in S1, through a six-step state
 * machine held in the halfword at +44. Step 0 sets the entity up and fills a linked list of
 * records that starts at 0x80086FEC + 52 × (+100). Steps 1 to 5 move the value at +132 between
 * 0xC00 and either 0x1000 or 0x800, with bit 256 of +48 choosing which end. Several steps also
 * write the shared words at 0x80070000+12020 and +12028. Most paths then reach a common tail,
 * which derives offsets and byte values for each list record from +132 through rcos and rsin. The
 * tail then copies four halfwords from a table into a 16-bit array reached through the pointer at
 * 0x80070000+12420.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_no4 { 

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NO4_EntityRedDoor(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Reserves a 64-byte stack frame. Offsets 24 to 60 hold RA, FP and S0 to S7, and offset 16
        // is a spill slot for the tail loop. The epilogue reads the same layout back.
        c.SP = c.SP - 64u;
        p.WriteU32(c.SP + 28u, c.S1);
        // S1 holds the entity address for the whole call, because A0 is reused as an argument
        // register by every callee below.
        c.S1 = c.A0;
        p.WriteU32(c.SP + 60u, c.RA);
        p.WriteU32(c.SP + 56u, c.FP);
        p.WriteU32(c.SP + 52u, c.S7);
        p.WriteU32(c.SP + 48u, c.S6);
        p.WriteU32(c.SP + 44u, c.S5);
        p.WriteU32(c.SP + 40u, c.S4);
        p.WriteU32(c.SP + 36u, c.S3);
        p.WriteU32(c.SP + 32u, c.S2);
        p.WriteU32(c.SP + 24u, c.S0);
        // The step number selects the work. Values 0 to 5 index a six-entry table of jump targets
        // four bytes apart. A larger value skips all step code and reaches the tail with V1 still
        // holding the step.
        c.V1 = p.ReadU16(c.S1 + 44u);
        c.V0 = (uint)((c.V1 < 6u) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 2820);
            // Each table entry matching a known target jumps to that step. Any other entry is
            // called through Dispatcher.Call, and the method returns at once, skipping both the
            // tail and the epilogue.
            switch (c.V0) {
                case 0x801CCE2C: goto L_801CCE2C;
                case 0x801CD178: goto L_801CD178;
                case 0x801CD304: goto L_801CD304;
                case 0x801CD3B4: goto L_801CD3B4;
                case 0x801CD400: goto L_801CD400;
                case 0x801CD448: goto L_801CD448;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
        L_801CCE2C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3040;
            c.RA = 0x801CCE3C;
            InitializeEntity_no4(c, m);
            c.V0 = 7;
            p.WriteU16(c.S1 + 84, (ushort)(c.V0));
            c.V0 = 1;
            p.WriteU16(c.S1 + 86, (ushort)(c.V0));
            c.V0 = 0x80070000;
            // The halfword global at 0x80070000+13308, minus 32, is stored at +36. The same
            // expression is written to offset 38 of every record below.
            c.V0 = p.ReadU16(c.V0 + 13308);
            c.V1 = p.ReadU16(c.S1 + 48);
            p.WriteU16(c.S1 + 20, (ushort)(0));
            c.V0 = c.V0 - 32;
            p.WriteU16(c.S1 + 36, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 6);
            // Bit 256 of +48 picks one of two variants throughout this method. Here it sets +134
            // to −4 (0xFFFC) when the bit is set and to 4 when it is clear.
            c.V1 = c.V1 & 256;
            // +6 is raised by 31 here. The record setup below gets the pre-increment value back as
            // +6 − 31.
            c.V0 = c.V0 + 31;
            if (c.V1 == 0) {
                p.WriteU16(c.S1 + 6, (ushort)(c.V0));
            } else {
                p.WriteU16(c.S1 + 6, (ushort)(c.V0));
                c.V0 = 0xFFFFFFFC;
                goto L_80880D18;
            }
            c.V0 = 4;
        L_80880D18:
            p.WriteU16(c.S1 + 134, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 2);
            c.V1 = p.ReadU16(c.S1 + 134);
            c.A0 = 4;
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.S1 + 2, (ushort)(c.V0));
            c.V0 = 0x80040000;
            // Calls the function whose address is stored at 0x80040000−14408, with A0 = 4 and A1 =
            // 3. The low 16 bits of its V0, sign-extended, become the list index stored at +100.
            c.V0 = p.ReadU32(c.V0 - 14408);
            c.A1 = 3;
            c.RA = 0x801CCEB0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            // A result of −1 is still stored at +100. The entity is then passed to
            // DestroyEntity_no4 and the method exits through the epilogue without running the
            // tail.
            if (c.V0 != c.V1) {
                p.WriteU32(c.S1 + 100, c.V0);
            } else {
                p.WriteU32(c.S1 + 100, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801CCECC;
                DestroyEntity_no4(c, m);
                goto L_Epilogue;
            }
            c.T0 = 0x80180000;
            c.T0 = c.T0 + 7648;
            c.S2 = 0;
            c.V1 = p.ReadU32(c.S1 + 100);
            c.A0 = p.ReadU16(c.S1 + 6);
            // Multiplies the index by 52 using shifts and adds: (2v + v) << 2 = 12v, plus v = 13v,
            // then << 2 = 52v. For example, index 3 gives S0 = 0x80086FEC + 156. Every later list
            // walk repeats this computation.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // A3 is the pre-increment +6 and A2 is that value + 62, because +6 already holds the
            // +31. They are written to record offsets 10/22 and 34/46 respectively.
            c.A3 = c.A0 - 31;
            c.V0 = p.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            // Sets bit 0x800000 of the word at +52 before the records are filled.
            c.V0 = c.V0 | c.V1;
            // The walk runs only when the computed start address is nonzero. It follows the next
            // pointer at offset 0 of each record until that pointer reads 0.
            if (c.S0 == 0) {
                p.WriteU32(c.S1 + 52, c.V0);
            } else {
                p.WriteU32(c.S1 + 52, c.V0);
                c.A2 = c.A0 + 31;
                c.A1 = 127;
                // T0 walks an 8-byte-per-record source table at 0x80180000+7648. A0 trails it as
                // T0 + 7, so the seven relative reads below address the same row.
                c.A0 = c.T0 + 7;
                while (true) {
                    Interrupts.Poll(c, m);
                    // The eight source bytes go to record offsets 12, 24, 36, 48, 13, 25, 37 and
                    // 49, in that order. Offsets 14 and 26 get the fixed halfwords 408 and 31.
                    c.V0 = p.ReadU8(c.T0);
                    p.WriteU8(c.S0 + 12, (byte)(c.V0));
                    c.V0 = p.ReadU8(c.A0 - 6);
                    p.WriteU8(c.S0 + 24, (byte)(c.V0));
                    c.V0 = p.ReadU8(c.A0 - 5);
                    p.WriteU8(c.S0 + 36, (byte)(c.V0));
                    c.V0 = p.ReadU8(c.A0 - 4);
                    p.WriteU8(c.S0 + 48, (byte)(c.V0));
                    c.V0 = p.ReadU8(c.A0 - 3);
                    p.WriteU8(c.S0 + 13, (byte)(c.V0));
                    c.V0 = p.ReadU8(c.A0 - 2);
                    p.WriteU8(c.S0 + 25, (byte)(c.V0));
                    c.V0 = p.ReadU8(c.A0 - 1);
                    p.WriteU8(c.S0 + 37, (byte)(c.V0));
                    c.V1 = p.ReadU8(c.A0);
                    c.V0 = 31;
                    p.WriteU16(c.S0 + 26, (ushort)(c.V0));
                    c.V0 = 408;
                    p.WriteU16(c.S0 + 14, (ushort)(c.V0));
                    p.WriteU8(c.S0 + 49, (byte)(c.V1));
                    c.V0 = 0x80070000;
                    c.V0 = p.ReadU16(c.V0 + 13308);
                    p.WriteU16(c.S0 + 22, (ushort)(c.A3));
                    p.WriteU16(c.S0 + 10, (ushort)(c.A3));
                    p.WriteU16(c.S0 + 46, (ushort)(c.A2));
                    p.WriteU16(c.S0 + 34, (ushort)(c.A2));
                    c.V0 = c.V0 - 32;
                    if (c.S2 == 0) {
                        p.WriteU16(c.S0 + 38, (ushort)(c.V0));
                        p.WriteU16(c.S0 + 22, (ushort)(c.A3));
                        p.WriteU16(c.S0 + 10, (ushort)(c.A3));
                        p.WriteU16(c.S0 + 46, (ushort)(c.A2));
                        p.WriteU16(c.S0 + 34, (ushort)(c.A2));
                    } else {
                        p.WriteU16(c.S0 + 38, (ushort)(c.V0));
                    }
                    c.V0 = 6;
                    p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    c.V0 = 2;
                    // Twelve bytes per record, at offsets 4–6, 16–18, 28–30 and 40–42, are set to
                    // 127 (A1). The tail later overwrites them for visible records.
                    p.WriteU8(c.S0 + 5, (byte)(c.A1));
                    p.WriteU8(c.S0 + 6, (byte)(c.A1));
                    p.WriteU8(c.S0 + 4, (byte)(c.A1));
                    p.WriteU8(c.S0 + 17, (byte)(c.A1));
                    p.WriteU8(c.S0 + 18, (byte)(c.A1));
                    p.WriteU8(c.S0 + 16, (byte)(c.A1));
                    p.WriteU8(c.S0 + 29, (byte)(c.A1));
                    p.WriteU8(c.S0 + 30, (byte)(c.A1));
                    p.WriteU8(c.S0 + 28, (byte)(c.A1));
                    p.WriteU8(c.S0 + 41, (byte)(c.A1));
                    p.WriteU8(c.S0 + 42, (byte)(c.A1));
                    // Bit 8 of record offset 50 is set on record 2 when entity bit 256 is clear,
                    // and on record 1 when it is set. The tail ignores any record with that bit,
                    // so each variant starts with one of those two records left out.
                    if (c.S2 == c.V0) {
                        p.WriteU8(c.S0 + 40, (byte)(c.A1));
                        c.V0 = p.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            goto L_80880EF8;
                        }
                        c.V0 = 1;
                        c.V0 = p.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8;
                        p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    } else {
                        p.WriteU8(c.S0 + 40, (byte)(c.A1));
                    }
                    c.V0 = 1;
                L_80880EF8:
                    if (c.S2 != c.V0) {
                        c.A0 = c.A0 + 8;
                    } else {
                        c.A0 = c.A0 + 8;
                        c.V0 = p.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0) {
                            c.V0 = p.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        }
                    }
                    // S2 counts records. After the last record, T0 is advanced one extra row,
                    // which nothing below reads.
                    c.S2 = c.S2 + 1;
                    c.S0 = p.ReadU32(c.S0);
                    if (c.S0 == 0) {
                        break;
                    }
                    c.T0 = c.T0 + 8;
                }
                c.T0 = c.T0 + 8;
            }
            c.A0 = c.S1;
            c.RA = 0x801CD07C;
            // If EntityIsNearPlayer_no4 returns 0, this path leaves +44 unwritten, sets +132 to
            // 3072 (0xC00) and marks the first three records with bit 8.
            EntityIsNearPlayer_no4(c, m);
            if (c.V0 == 0) {
                c.V0 = 3072;
            } else {
                c.V0 = 3072;
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0) {
                    c.A0 = 1602;
                } else {
                    c.A0 = 1602;
                    c.A1 = 96;
                    c.V0 = 0x80040000;
                    // With bit 256 clear, the function pointer at 0x80040000−14248 is called with
                    // A0 = 1602, A1 = 96 and A2 = −6. Bit 256 is then re-read, and only if it is
                    // now set does the second call with A2 = 6 run. When the bit is set from the
                    // start, only the A2 = 6 call runs.
                    c.V0 = p.ReadU32(c.V0 - 14248);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801CD0B0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = p.ReadU16(c.S1 + 48);
                    c.V1 = 4096;
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0) {
                        // +132 starts at 4096 (0x1000) for the clear variant and at 2048 (0x800)
                        // for the set variant. These are the two end values that steps 2 and 5
                        // move between.
                        p.WriteU16(c.S1 + 132, (ushort)(c.V1));
                        goto L_80880F50;
                    }
                    p.WriteU16(c.S1 + 132, (ushort)(c.V1));
                    c.A0 = 1602;
                }
                c.A1 = 96;
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 14248);
                c.A2 = 6;
                c.RA = 0x801CD0E0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2048;
                p.WriteU16(c.S1 + 132, (ushort)(c.V0));
            L_80880F50:
                c.V0 = 4;
                // Jumps straight to step 4. It clears +86 and resets the shared words:
                // 0x80070000+13284 = 0, +12020 = 0 and +12028 = 24.
                p.WriteU16(c.S1 + 44, (ushort)(c.V0));
                c.V0 = 24;
                p.WriteU16(c.S1 + 86, (ushort)(0));
                c.At = 0x80070000;
                p.WriteU32(c.At + 13284, 0);
                c.At = 0x80070000;
                p.WriteU32(c.At + 12020, 0);
                c.At = 0x80070000;
                p.WriteU32(c.At + 12028, c.V0);
                goto L_ReadStep;
            }
            // On the not-near path V0 still holds 3072, which is stored as +132 before the records
            // are marked.
            c.V1 = p.ReadU32(c.S1 + 100);
            p.WriteU16(c.S1 + 132, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0) {
                c.S2 = 0;
                goto L_ReadStep;
            }
            c.S2 = 0;
            c.V1 = 3;
            // The counter is incremented before it is compared with 3, so records 0, 1 and 2 get
            // bit 8 and the walk then stops. A shorter list stops at its null next pointer
            // instead.
            do {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 50);
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 | 8;
                if (c.S2 == c.V1) {
                    p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    goto L_ReadStep;
                }
                p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
            goto L_ReadStep;
        L_801CD178:
            c.S0 = 0x80070000;
            c.S0 = p.ReadU16(c.S0 + 13292);
            c.RA = 0x801CD188;
            GetSideToPlayer_no4(c, m);
            if (c.S0 == c.V0) {
                c.V0 = 25;
                goto L_ReadStep;
            }
            c.V0 = 25;
            c.V1 = 0x80070000;
            // Otherwise it continues only when the halfword at 0x80070000+13316 is 1, or is 25
            // while the word at 0x80040000−13920 is nonzero. Any other value leaves the step
            // unchanged.
            c.V1 = p.ReadU16(c.V1 + 13316);
            if (c.V1 != c.V0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 13920);
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L_CheckNear;
                }
                c.V0 = 1;
            }
            if (c.V1 != c.V0) {
                goto L_ReadStep;
            }
        L_CheckNear:
            c.A0 = c.S1;
            c.RA = 0x801CD1C8;
            // The entity must also pass EntityIsNearPlayer_no4. The same −6/6 call pattern with A0
            // = 1602 as in step 0 follows.
            EntityIsNearPlayer_no4(c, m);
            if (c.V0 == 0) {
                goto L_ReadStep;
            }
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.A0 = 1602;
            } else {
                c.A0 = 1602;
                c.A1 = 96;
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 14248);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x801CD1FC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0) {
                    c.A0 = 1602;
                    goto L_ShowPanels;
                }
                c.A0 = 1602;
            }
            c.A1 = 96;
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 14248);
            c.A2 = 6;
            c.RA = 0x801CD228;
            Dispatcher.Call(c, m, c.V0);
        L_ShowPanels:
            c.V0 = p.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.A0 = 1;
                c.V1 = 2;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0) {
                        c.V0 = p.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 == 0) {
                            c.V0 = p.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 0xFFF7;
                            p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        }
                    }
                    if (c.S2 == c.V1) {
                        c.V0 = p.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0) {
                            c.V0 = p.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 0xFFF7;
                            p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        }
                    }
                    if (c.S2 == 0) {
                        c.V0 = p.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 & 0xFFF7;
                        p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    }
                    c.S0 = p.ReadU32(c.S0);
                    if (c.S0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // Sets +86 = 0, shared word +12020 = 0 and +12028 = 2, then advances to step 2.
            c.V0 = 2;
            p.WriteU16(c.S1 + 86, (ushort)(0));
            c.At = 0x80070000;
            p.WriteU32(c.At + 12020, 0);
            c.At = 0x80070000;
            p.WriteU32(c.At + 12028, c.V0);
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto L_80887FC4;
        L_801CD304:
            c.V0 = 24;
            c.At = 0x80070000;
            p.WriteU32(c.At + 12020, 0);
            c.At = 0x80070000;
            p.WriteU32(c.At + 12028, c.V0);
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32;
                p.WriteU16(c.S1 + 132, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The comparison uses the sign-extended halfword. Any value at or above 0x1000 is
                // replaced by exactly 0x1000, so the equality test below can succeed.
                c.V0 = (uint)(((int)c.V0 < 0x1000) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0x1000;
                } else {
                    c.V0 = 0x1000;
                    p.WriteU16(c.S1 + 132, (ushort)(c.V0));
                }
                c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
                c.V0 = 0x1000;
                if (c.V1 != c.V0) {
                    goto L_ReadStep;
                }
                c.V0 = p.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto L_80887FC4;
            }
            c.V0 = p.ReadU16(c.S1 + 132);
            c.V0 = c.V0 - 32;
            p.WriteU16(c.S1 + 132, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Values at or below 0x801 − 1 = 0x800 are clamped to exactly 0x800 before the
            // equality test.
            c.V0 = (uint)(((int)c.V0 < 0x801) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0x800;
            } else {
                c.V0 = 0x800;
                p.WriteU16(c.S1 + 132, (ushort)(c.V0));
            }
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
            c.V0 = 0x800;
            if (c.V1 != c.V0) {
                goto L_ReadStep;
            }
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto L_80887FC4;
        L_801CD3B4:
            c.V0 = 0x80070000;
            c.V0 = p.ReadU32(c.V0 + 12028);
            c.V0 = (uint)(((int)c.V0 < 4) ? 1 : 0);
            if (c.V0 == 0) {
                goto L_Epilogue;
            }
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.V0 = 0x2000;
            } else {
                c.V0 = 0x2000;
                c.V0 = 0x8000;
            }
            c.At = 0x80070000;
            p.WriteU32(c.At + 12020, c.V0);
            c.V0 = 3;
            c.At = 0x80070000;
            p.WriteU32(c.At + 12028, c.V0);
            goto L_ReadStep;
        L_801CD400:
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.V0 = 0x8000;
            } else {
                c.V0 = 0x8000;
                c.V0 = 0x2000;
            }
            c.At = 0x80070000;
            p.WriteU32(c.At + 12020, c.V0);
            c.V0 = 4;
            c.At = 0x80070000;
            p.WriteU32(c.At + 12028, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801CD434;
            EntityIsNearPlayer_no4(c, m);
            if (c.V0 != 0) {
                goto L_ReadStep;
            }
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto L_80887FC4;
        L_801CD448:
            c.V0 = 4;
            c.At = 0x80070000;
            p.WriteU32(c.At + 12020, 0);
            c.At = 0x80070000;
            p.WriteU32(c.At + 12028, c.V0);
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 32;
                p.WriteU16(c.S1 + 132, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Clear variant: values still above 0xC00 skip the clamp. At or below 0xC00, +132
                // becomes exactly 0xC00.
                c.V0 = (uint)(((int)c.V0 < 0xC01) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0xC00;
                    goto L_880870A8;
                }
                c.V0 = 0xC00;
            } else {
                c.V0 = p.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32;
                p.WriteU16(c.S1 + 132, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Set variant: values still below 0xC00 skip the clamp. At or above 0xC00, +132
                // becomes exactly 0xC00.
                c.V0 = (uint)(((int)c.V0 < 0xC00) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0xC00;
                    goto L_880870A8;
                }
                c.V0 = 0xC00;
            }
            p.WriteU16(c.S1 + 132, (ushort)(c.V0));
        L_880870A8:
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 132);
            c.V0 = 0xC00;
            if (c.V1 != c.V0) {
                goto L_ReadStep;
            }
            // Once +132 equals 0xC00, every record in the list gets bit 8 and the call pair with
            // A0 = 1615 runs in the same −6/6 pattern. Then +86 becomes 1 and the step returns to
            // 1.
            c.V0 = p.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 8;
                    p.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.A0 = 1615;
            } else {
                c.A0 = 1615;
                c.A1 = 96;
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 14248);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x801CD550;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0) {
                    c.A0 = 1615;
                    goto L_880871F8;
                }
                c.A0 = 1615;
            }
            c.A1 = 96;
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 14248);
            c.A2 = 6;
            c.RA = 0x801CD57C;
            Dispatcher.Call(c, m, c.V0);
        L_880871F8:
            c.V0 = 1;
            p.WriteU16(c.S1 + 86, (ushort)(c.V0));
        L_80887FC4:
            p.WriteU16(c.S1 + 44, (ushort)(c.V0));
        L_ReadStep:
            c.V1 = p.ReadU16(c.S1 + 44);
        }
        // Unless the step is 1, calls the function pointers at 0x80040000−14304 with (1, 32) and
        // at 0x80040000−14300 with (1, 1).
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.A0 = 1;
        } else {
            c.A0 = 1;
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 14304);
            c.A1 = 32;
            c.RA = 0x801CD5AC;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 14300);
            c.A1 = 1;
            c.RA = 0x801CD5C4;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is the base value for the tail: +2 minus +134, then +1 for the clear variant or −1
        // for the set variant.
        c.A0 = p.ReadU16(c.S1 + 2);
        c.V1 = p.ReadU16(c.S1 + 134);
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0) {
            c.A0 = c.A0 - c.V1;
        } else {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1;
            goto L_80887284;
        }
        c.S4 = c.A0 + 1;
    L_80887284:
        c.V0 = p.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        // The tail reuses the record list from the steps and takes the sign-extended +132 as the
        // angle S3 passed to rcos and rsin.
        c.V1 = p.ReadU16(c.S1 + 132);
        if (c.S0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            // The flag S3 ≤ 0xE00 is spilled to SP+16 because the loop calls rcos and rsin and
            // reloads T1 from the stack afterwards.
            c.T1 = (uint)(((int)c.S3 < 0xE01) ? 1 : 0);
            p.WriteU32(c.SP + 16, c.T1);
            // FP is the low ten bits of +132 divided by 16, so it ranges from 0 to 63. For
            // example, +132 = 0xE40 gives 0x240 >> 4 = 36. At the end values 0x800, 0xC00 and
            // 0x1000, FP is 0. S6 = FP and S5 = FP + 63 are later written to record bytes.
            c.V0 = c.V1 & 0x3FF;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 8;
                // Records with bit 8 set at offset 50 are skipped entirely, keeping their earlier
                // contents.
                if (c.V0 == 0) {
                    c.V0 = p.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0) {
                        if (c.S2 != 0) {
                            c.V0 = 0x1000;
                        } else {
                            c.V0 = 0x1000;
                            // For record 0 in the clear variant, S7 = S4 + 2 × (rcos(S3) >> 8),
                            // written to offsets 8 and 32. A cosine of 4096 gives S4 + 32, and one
                            // of 0 gives S4. Later records reuse this S7.
                            c.A0 = c.S3;
                            c.RA = 0x801CD678;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            p.WriteU16(c.S0 + 32, (ushort)(c.S7));
                            p.WriteU16(c.S0 + 8, (ushort)(c.S7));
                            c.RA = 0x801CD698;
                            SoTN_main.rsin(c, m);
                            // Offsets 20 and 44 get offset 8 minus (3 × (rsin >> 4)) >> 7. For
                            // example, rsin = −4096 gives −256, then × 3 = −768, then >> 7 = −6,
                            // so the result is offset 8 + 6. From S3 ≥ 0xF81 this is replaced by
                            // offset 8 + 1.
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = p.ReadU16(c.S0 + 8);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            p.WriteU16(c.S0 + 44, (ushort)(c.V0));
                            p.WriteU16(c.S0 + 20, (ushort)(c.V0));
                            c.V0 = (uint)(((int)c.S3 < 0xF81) ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = p.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 + 1;
                                p.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                p.WriteU16(c.S0 + 20, (ushort)(c.V0));
                            }
                            c.T1 = p.ReadU32(c.SP + 16);
                            // Offsets 12/36 get 0xB1 and 24/48 get 0xB7 while S3 ≤ 0xE00. Above
                            // 0xE00 they get 0xB2 and 0xB6 instead.
                            if (c.T1 != 0) {
                                c.V0 = 0xB2;
                            } else {
                                c.V0 = 0xB2;
                                p.WriteU8(c.S0 + 36, (byte)(c.V0));
                                p.WriteU8(c.S0 + 12, (byte)(c.V0));
                                c.V0 = 0xB6;
                                goto L_8808742C;
                            }
                            c.V0 = 0xB1;
                            p.WriteU8(c.S0 + 36, (byte)(c.V0));
                            p.WriteU8(c.S0 + 12, (byte)(c.V0));
                            c.V0 = 0xB7;
                        L_8808742C:
                            p.WriteU8(c.S0 + 48, (byte)(c.V0));
                            p.WriteU8(c.S0 + 24, (byte)(c.V0));
                            c.V0 = 0x1000;
                            // Bytes 16–18 and 40–42 get 0x7F − FP, or exactly 0x3F when S3 is
                            // 0x1000.
                            if (c.S3 != c.V0) {
                                c.V0 = 0x7F;
                                goto L_SubtractFade;
                            }
                            c.V0 = 0x7F;
                            c.V0 = 0x3F;
                            goto L_880873F0;
                        }
                        // For later records in the clear variant, offsets 8/32 take S4 and 20/44
                        // take record 0's S7. Bytes 4–6 and 28–30 get FP, or 0x3F when S3 is
                        // 0x1000.
                        p.WriteU16(c.S0 + 32, (ushort)(c.S4));
                        p.WriteU16(c.S0 + 8, (ushort)(c.S4));
                        p.WriteU16(c.S0 + 44, (ushort)(c.S7));
                        if (c.S3 != c.V0) {
                            p.WriteU16(c.S0 + 20, (ushort)(c.S7));
                        } else {
                            p.WriteU16(c.S0 + 20, (ushort)(c.S7));
                            c.V0 = 0x3F;
                            goto L_88087640;
                        }
                        p.WriteU8(c.S0 + 5, (byte)(c.S6));
                        p.WriteU8(c.S0 + 6, (byte)(c.S6));
                        p.WriteU8(c.S0 + 4, (byte)(c.S6));
                        p.WriteU8(c.S0 + 29, (byte)(c.S6));
                        p.WriteU8(c.S0 + 30, (byte)(c.S6));
                        p.WriteU8(c.S0 + 28, (byte)(c.S6));
                        goto L_8808747C;
                    }
                    // For record 0 in the set variant, S7 from the same cosine formula goes to
                    // offsets 20/44. Offsets 8/32 get offset 20 plus (3 × (rsin >> 4)) >> 7, or
                    // offset 20 − 1 while S3 < 0x880.
                    if (c.S2 != 0) {
                        c.V0 = c.S7 - 1;
                        goto L_LaterPanels;
                    }
                    c.V0 = c.S7 - 1;
                    c.A0 = c.S3;
                    c.RA = 0x801CD76C;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    p.WriteU16(c.S0 + 44, (ushort)(c.S7));
                    p.WriteU16(c.S0 + 20, (ushort)(c.S7));
                    c.RA = 0x801CD78C;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = p.ReadU16(c.S0 + 20);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    p.WriteU16(c.S0 + 32, (ushort)(c.V0));
                    p.WriteU16(c.S0 + 8, (ushort)(c.V0));
                    c.V0 = (uint)(((int)c.S3 < 0x880) ? 1 : 0);
                    // The byte pairs get 0xB2/0xB6 below 0xA00 and 0xB1/0xB7 above it. At exactly
                    // 0xA00 neither write runs, so those bytes keep their previous values.
                    if (c.V0 == 0) {
                        c.V0 = (uint)(((int)c.S3 < 0xA00) ? 1 : 0);
                    } else {
                        c.V0 = (uint)(((int)c.S3 < 0xA00) ? 1 : 0);
                        c.V0 = p.ReadU16(c.S0 + 20);
                        c.V0 = c.V0 - 1;
                        p.WriteU16(c.S0 + 32, (ushort)(c.V0));
                        p.WriteU16(c.S0 + 8, (ushort)(c.V0));
                        c.V0 = (uint)(((int)c.S3 < 0xA00) ? 1 : 0);
                    }
                    if (c.V0 == 0) {
                        c.V0 = 0xB2;
                    } else {
                        c.V0 = 0xB2;
                        p.WriteU8(c.S0 + 36, (byte)(c.V0));
                        p.WriteU8(c.S0 + 12, (byte)(c.V0));
                        c.V0 = 0xB6;
                        p.WriteU8(c.S0 + 48, (byte)(c.V0));
                        p.WriteU8(c.S0 + 24, (byte)(c.V0));
                    }
                    c.V0 = (uint)(((int)c.S3 < 0xA01) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 0x800;
                    } else {
                        c.V0 = 0x800;
                        c.V0 = 0xB1;
                        p.WriteU8(c.S0 + 36, (byte)(c.V0));
                        p.WriteU8(c.S0 + 12, (byte)(c.V0));
                        c.V0 = 0xB7;
                        p.WriteU8(c.S0 + 48, (byte)(c.V0));
                        p.WriteU8(c.S0 + 24, (byte)(c.V0));
                        c.V0 = 0x800;
                    }
                    // Bytes 4–6 and 28–30 get S5 = FP + 63, or 0x7F when S3 is exactly 0x800.
                    if (c.S3 != c.V0) {
                        c.V0 = 0x7F;
                        goto L_88087660;
                    }
                    c.V0 = 0x7F;
                L_88087640:
                    p.WriteU8(c.S0 + 5, (byte)(c.V0));
                    p.WriteU8(c.S0 + 6, (byte)(c.V0));
                    p.WriteU8(c.S0 + 4, (byte)(c.V0));
                    p.WriteU8(c.S0 + 29, (byte)(c.V0));
                    p.WriteU8(c.S0 + 30, (byte)(c.V0));
                    p.WriteU8(c.S0 + 28, (byte)(c.V0));
                    goto L_8808747C;
                L_88087660:
                    p.WriteU8(c.S0 + 5, (byte)(c.S5));
                    p.WriteU8(c.S0 + 6, (byte)(c.S5));
                    p.WriteU8(c.S0 + 4, (byte)(c.S5));
                    p.WriteU8(c.S0 + 29, (byte)(c.S5));
                    p.WriteU8(c.S0 + 30, (byte)(c.S5));
                    p.WriteU8(c.S0 + 28, (byte)(c.S5));
                    goto L_8808747C;
                L_LaterPanels:
                    p.WriteU16(c.S0 + 32, (ushort)(c.V0));
                    p.WriteU16(c.S0 + 8, (ushort)(c.V0));
                    c.V0 = 0x800;
                    p.WriteU16(c.S0 + 44, (ushort)(c.S4));
                    if (c.S3 != c.V0) {
                        p.WriteU16(c.S0 + 20, (ushort)(c.S4));
                    } else {
                        p.WriteU16(c.S0 + 20, (ushort)(c.S4));
                        c.V0 = 0x3F;
                        goto L_880873F0;
                    }
                    c.V0 = 0x3F;
                L_SubtractFade:
                    c.V0 = c.V0 - c.FP;
                L_880873F0:
                    p.WriteU8(c.S0 + 17, (byte)(c.V0));
                    p.WriteU8(c.S0 + 18, (byte)(c.V0));
                    p.WriteU8(c.S0 + 16, (byte)(c.V0));
                    p.WriteU8(c.S0 + 41, (byte)(c.V0));
                    p.WriteU8(c.S0 + 42, (byte)(c.V0));
                    p.WriteU8(c.S0 + 40, (byte)(c.V0));
                }
            L_8808747C:
                c.S0 = p.ReadU32(c.S0);
                if (c.S0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 1;
            }
            c.S2 = c.S2 + 1;
        }
        // +86 selects which half of a 16-byte row is copied: the first four halfwords when
        // nonzero, and the four at row offset 8 when zero. The low byte of +48 picks the row in
        // the table at 0x80180000+3372.
        c.V0 = (uint)(short)p.ReadU16(c.S1 + 86);
        c.A0 = p.ReadU8(c.S1 + 48);
        if (c.V0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 12430;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 3372;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 takes the values −24, −8, 8 and 24 over the four iterations, giving four vertical
            // offsets 16 apart around +6.
            c.A1 = 0xFFFFFFE8;
            while (true) {
                Interrupts.Poll(c, m);
                // Row = sign-extended (+6 + A1 + halfword at A3+4) >> 4, and column =
                // sign-extended (+2 + halfword at A3) >> 4. The target is column + row × (word at
                // A3+22) × 16 halfwords past the pointer at 0x80070000+12420. For example, +6 =
                // 0x80 with 0 at A3+4 gives rows 6, 7, 8 and 9.
                c.V0 = p.ReadU16(c.S1 + 6);
                c.V1 = p.ReadU16(c.A3 + 4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = p.ReadU32(c.A3 + 22);
                c.V0 = (uint)((int)c.V0 >> 20);
                {
                    // Forms the signed 64-bit product in the HI/LO pair. Only the low 32 bits in
                    // LO feed the index below.
                    var product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                }
                c.A0 = p.ReadU16(c.A2);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                c.S4 = p.ReadU16(c.S1 + 2);
                c.V1 = p.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = p.ReadU32(c.V1 + 12420);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.V0, (ushort)(c.A0));
                // Exactly four halfwords are written; the loop ends when S2 reaches 4, then the
                // epilogue runs.
                c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.A1 + 16;
            }
            c.A1 = c.A1 + 16;
            goto L_Epilogue;
        }
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 12430;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 3372;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU16(c.S1 + 6);
            c.V1 = p.ReadU16(c.A3 + 4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = p.ReadU32(c.A3 + 22);
            c.V0 = (uint)((int)c.V0 >> 20);
            {
                var product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            // Same four writes as the loop above, but reading the second half of the row (offset
            // 8), which is used when +86 is zero.
            c.A0 = p.ReadU16(c.A2 + 8);
            c.A2 = c.A2 + 2;
            c.S2 = c.S2 + 1;
            c.S4 = p.ReadU16(c.S1 + 2);
            c.V1 = p.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000;
            c.V1 = p.ReadU32(c.V1 + 12420);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.V0, (ushort)(c.A0));
            c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.A1 + 16;
        }
        c.A1 = c.A1 + 16;
    L_Epilogue:
        c.RA = p.ReadU32(c.SP + 60);
        c.FP = p.ReadU32(c.SP + 56);
        c.S7 = p.ReadU32(c.SP + 52);
        c.S6 = p.ReadU32(c.SP + 48);
        c.S5 = p.ReadU32(c.SP + 44);
        c.S4 = p.ReadU32(c.SP + 40);
        c.S3 = p.ReadU32(c.SP + 36);
        c.S2 = p.ReadU32(c.SP + 32);
        c.S1 = p.ReadU32(c.SP + 28);
        c.S0 = p.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
