/*
 * Two routines that work on an entity record passed in A0 and branch on the halfword step at
 * offset 0x2C. func_us_801AFA80 sets the record up on step 0: a position from a table, a linked
 * chain of records obtained through a function pointer, and three bytes copied to two global
 * places. On steps 0 and 1 it builds a rotation and translation, projects one point, and lays out
 * a 4 by 4 grid of quads in that chain. func_us_801AFE0C is a step machine that picks its branch
 * from an address table. Its steps clamp the signed halfword at 0x800733D8+2, write paired values
 * to the words at 0x80072EF4 and 0x80072EFC, test bits at 0x801D5284, and advance the step or the
 * substate at 0x2E. All progress lives in the record and those globals, so each call continues
 * from where the last one stopped.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_lib {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801AFA80(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The frame is 0x68 bytes. S1, RA and S0 are saved at 0x5C, 0x60 and 0x58 and restored in
        // the epilogue. The bytes below them hold a 3x3 matrix, a translation vector and the
        // projected outputs.
        c.SP = c.SP - 0x68;
        mem.WriteU32(c.SP + 0x5C, c.S1);
        // S1 keeps the entity pointer for the whole routine, because A0 is reused as an argument
        // for each call.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x60, c.RA);
        mem.WriteU32(c.SP + 0x58, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        // Step 0 runs setup and then falls into the per-call transform work. Step 1 skips straight
        // to that work. Any other step returns without touching the record.
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto L_801AFB9C;
            }
            goto L_801AFB98;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x830;
        c.RA = 0x801AFAC4;
        InitializeEntity_lib(c, m);
        // The halfword at 0x30 selects an entry of 4 bytes (two halfwords) in the table at
        // 0x80180E78. The first halfword becomes x and the second becomes y. For example, entry 2
        // reads 0x80180E80 and 0x80180E82.
        c.V0 = mem.ReadU16(c.S1 + 0x30);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU16(c.A0 + 0x308E);
        c.V1 = mem.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16(c.At + 0xE78);
        c.V1 = c.V1 << 2;
        // The table values are offset by the halfwords at 0x8007308E and 0x80073092 before being
        // stored at 0x02 and 0x06.
        c.V0 = c.V0 - c.A0;
        mem.WriteU16(c.S1 + 0x02, (ushort)c.V0);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU16(c.At + 0xE7A);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x3092);
        c.A1 = 0x10;
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S1 + 0x06, (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = (uint)mem.ReadU32(c.V0 - 0x3820);
        c.A0 = 4;
        c.RA = 0x801AFB24;
        // Calls the function whose address is stored at 0x8003C7E0, with A0=4 and A1=0x10. Its
        // 16-bit signed result is an index, and -1 means failure.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        // The result is sign-extended from 16 bits, so 0xFFFF in the low half compares equal to
        // -1.
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A1 == c.V0) {
            // On -1, control falls through to DestroyEntity_lib below, and the entity is removed
            // before it is ever drawn.
            c.V0 = c.A1 << 1;
        } else {
            // These shifts and adds compute index*0x34 (2a, 3a, 12a, 13a, 52a). For index 3 the
            // record starts at 0x80086FEC + 0x9C = 0x80087088.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A0 = c.V0 + c.V1;
            c.T2 = 0;
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            // The index is kept at 0x64 and the head record pointer at 0x7C. The drawing loop
            // below restarts from 0x7C on every call.
            mem.WriteU32(c.S1 + 0x64, c.A1);
            mem.WriteU32(c.S1 + 0x7C, c.A0);
            // Sets bit 0x800000 in the word at 0x34 before any record is touched. Both branches
            // store the same value.
            c.V0 = c.V0 | c.V1;
            // A zero head pointer skips the record setup, but the same global bytes are still
            // written through L_801AFACC.
            if (c.A0 == 0) {
                mem.WriteU32(c.S1 + 0x34, c.V0);
                goto L_801AFACC;
            }
            mem.WriteU32(c.S1 + 0x34, c.V0);
            c.T3 = 0xF;
            c.T1 = 0x2F;
            c.A1 = 0x88;
            c.V1 = 0xFE;
            c.A3 = 0x81;
            c.A2 = 0xFF;
            c.T0 = 0x20;
            // Walks the chain through the pointer in each record's first word and stops when that
            // pointer is zero. T2 counts records so that their parity can be tested.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.T2 & 1;
                mem.WriteU16(c.A0 + 0x1A, (ushort)c.T3);
                // Parity of the record count swaps 0xFE and 0x88 between offsets 0x24/0x0C and
                // 0x30/0x18. Record 0 gets 0xFE at 0x24, record 1 gets 0x88 there, record 2 gets
                // 0xFE again.
                if (c.V0 == 0) {
                    mem.WriteU16(c.A0 + 0x0E, (ushort)c.T1);
                } else {
                    mem.WriteU16(c.A0 + 0x0E, (ushort)c.T1);
                    mem.WriteU8(c.A0 + 0x24, (byte)c.A1);
                    mem.WriteU8(c.A0 + 0x0C, (byte)c.A1);
                    mem.WriteU8(c.A0 + 0x30, (byte)c.V1);
                    mem.WriteU8(c.A0 + 0x18, (byte)c.V1);
                    goto L_801AFB48;
                }
                mem.WriteU8(c.A0 + 0x24, (byte)c.V1);
                mem.WriteU8(c.A0 + 0x0C, (byte)c.V1);
                mem.WriteU8(c.A0 + 0x30, (byte)c.A1);
                mem.WriteU8(c.A0 + 0x18, (byte)c.A1);
                L_801AFB48:
                c.V0 = 2;
                mem.WriteU8(c.A0 + 0x19, (byte)c.A3);
                mem.WriteU8(c.A0 + 0x0D, (byte)c.A3);
                mem.WriteU8(c.A0 + 0x31, (byte)c.A2);
                mem.WriteU8(c.A0 + 0x25, (byte)c.A2);
                mem.WriteU16(c.A0 + 0x26, (ushort)c.T0);
                mem.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0) {
                    break;
                }
                c.T2 = c.T2 + 1;
            }
            // The same three bytes are written to 0x8003CB25–0x8003CB27 and to
            // 0x80054319–0x8005431B. Control then continues into the transform work, so the first
            // call draws as well.
            c.T2 = c.T2 + 1;
            c.A0 = 0x40;
            goto L_801AFB90;
        }
        // Reached only when the index request returned -1. The routine returns right after, with
        // the step still 0.
        c.A0 = c.S1;
        c.RA = 0x801AFC00;
        DestroyEntity_lib(c, m);
        goto L_801AFB9C;
        L_801AFACC:
        c.A0 = 0x40;
        L_801AFB90:
        c.V1 = 0x38;
        c.V0 = 0x28;
        c.At = 0x80040000;
        mem.WriteU8(c.At - 0x34DB, (byte)c.A0);
        c.At = 0x80040000;
        mem.WriteU8(c.At - 0x34DA, (byte)c.V1);
        c.At = 0x80040000;
        mem.WriteU8(c.At - 0x34D9, (byte)c.V0);
        c.At = 0x80050000;
        mem.WriteU8(c.At + 0x4319, (byte)c.A0);
        c.At = 0x80050000;
        mem.WriteU8(c.At + 0x431A, (byte)c.V1);
        c.At = 0x80050000;
        mem.WriteU8(c.At + 0x431B, (byte)c.V0);
        L_801AFB98:
        c.A0 = 0x400;
        c.RA = 0x801AFC4C;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = 0x80;
        c.A1 = 0x80;
        c.RA = 0x801AFC58;
        SoTN_main.SetGeomOffset(c, m);
        // Builds a matrix at SP+0x28 from the source data at 0x80180E88. S0 keeps that stack
        // address for the next four calls.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xE88;
        c.S0 = c.SP + 0x28;
        c.A1 = c.S0;
        c.RA = 0x801AFC6C;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S0;
        // The translation vector at SP+0x18 is (x-0x80, y-0x80, 0x400). It uses the signed
        // halfwords at 0x02 and 0x06, so a stored x of 0x100 gives 0x80.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x02);
        c.A1 = c.SP + 0x18;
        c.V0 = c.V0 - 0x80;
        mem.WriteU32(c.SP + 0x18, c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x06);
        c.V1 = 0x400;
        mem.WriteU32(c.SP + 0x20, c.V1);
        c.V0 = c.V0 - 0x80;
        mem.WriteU32(c.SP + 0x1C, c.V0);
        c.RA = 0x801AFC98;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801AFCA0;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801AFCA8;
        SoTN_main.SetTransMatrix(c, m);
        // Projects the point at 0x80180DF0. The screen x and y land as halfwords at SP+0x48 and
        // SP+0x4A; the other two output slots are SP+0x4C and SP+0x50.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xDF0;
        c.A1 = c.SP + 0x48;
        c.A2 = c.SP + 0x4C;
        c.A3 = c.SP + 0x50;
        c.RA = 0x801AFCC0;
        SoTN_main.RotTransPers(c, m);
        c.T2 = 0;
        c.T3 = 8;
        // The screen x is read unsigned and the screen y signed. They seed the column and row
        // positions of the grid.
        c.S0 = mem.ReadU16(c.SP + 0x48);
        c.A0 = mem.ReadU32(c.S1 + 0x7C);
        c.V0 = mem.ReadU16(c.S1 + 0x30);
        c.T1 = (uint)(short)mem.ReadU16(c.SP + 0x4A);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        // The entry for the same 0x30 index in the table at 0x80180E68 is a pointer to a byte grid
        // 5 bytes wide. T5 steps one row of it per outer pass.
        c.T5 = mem.ReadU32(c.At + 0xE68);
        // The outer loop runs exactly 4 rows (T2 = 0..3). T1 rises by 0x80 each row, so each quad
        // spans y from T1-0x100 to T1-0x80.
        while (true) {
            Interrupts.Poll(c, m);
            c.A3 = 0;
            // The row's top y is T0 and its bottom y is T4. T7 records whether the sign-extended
            // top is below 0x101, and T6 holds the sign-extended bottom.
            c.V0 = c.T1 - 0x100;
            c.T0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.T7 = (uint)(((int)c.V0 < 0x101) ? 1 : 0);
            c.T4 = c.T1 - 0x80;
            c.V0 = c.T4 << 16;
            c.T6 = (uint)((int)c.V0 >> 16);
            c.A1 = c.T5;
            c.A2 = c.S0;
            // The inner loop runs exactly 4 columns (A3 = 0..3) and advances A0 to the next record
            // on every column. It never tests for a zero pointer, so the chain must hold at least
            // 16 records.
            while (true) {
                Interrupts.Poll(c, m);
                // The halfword at 0x32 starts at 0x404 for each quad. It becomes 8 if any of the
                // four range tests below fails.
                c.V0 = 0x404;
                mem.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                // The left x is A2-0xF0 and the right x is A2-0x78, so each quad is 0x78 wide and
                // columns are 0x78 apart. With screen x 0x200, column 0 spans 0x110 to 0x188, and
                // its left edge (0x110, at least 0x101) sets the halfword to 8.
                c.V0 = c.A2 - 0xF0;
                c.V1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x101) ? 1 : 0);
                mem.WriteU16(c.A0 + 0x20, (ushort)c.V1);
                if (c.V0 != 0) {
                    mem.WriteU16(c.A0 + 0x08, (ushort)c.V1);
                } else {
                    mem.WriteU16(c.A0 + 0x08, (ushort)c.V1);
                    mem.WriteU16(c.A0 + 0x32, (ushort)c.T3);
                }
                c.V1 = c.A2 - 0x78;
                c.V0 = c.V1;
                c.V1 = c.V1 << 16;
                mem.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
                // Bit 31 after the shift is the sign of the 16-bit right x. A negative right edge
                // marks the quad with 8.
                if ((int)c.V1 >= 0) {
                    mem.WriteU16(c.A0 + 0x14, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.A0 + 0x14, (ushort)c.V0);
                    mem.WriteU16(c.A0 + 0x32, (ushort)c.T3);
                }
                mem.WriteU16(c.A0 + 0x16, (ushort)c.T0);
                if (c.T7 != 0) {
                    mem.WriteU16(c.A0 + 0x0A, (ushort)c.T0);
                } else {
                    mem.WriteU16(c.A0 + 0x0A, (ushort)c.T0);
                    mem.WriteU16(c.A0 + 0x32, (ushort)c.T3);
                }
                c.V0 = c.T4;
                mem.WriteU16(c.A0 + 0x2E, (ushort)c.V0);
                if ((int)c.T6 >= 0) {
                    mem.WriteU16(c.A0 + 0x22, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.A0 + 0x22, (ushort)c.V0);
                    mem.WriteU16(c.A0 + 0x32, (ushort)c.T3);
                }
                // Each corner copies one grid byte into three adjacent bytes. The corners use
                // offsets 0, 1, 5 and 6 from A1, which are the cell and its right, lower and
                // lower-right neighbours. Column 3 of row 0 reads bytes 3, 4, 8 and 9.
                c.V0 = mem.ReadU8(c.A1);
                mem.WriteU8(c.A0 + 0x06, (byte)c.V0);
                mem.WriteU8(c.A0 + 0x05, (byte)c.V0);
                mem.WriteU8(c.A0 + 0x04, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A1 + 0x01);
                c.A2 = c.A2 + 0x78;
                mem.WriteU8(c.A0 + 0x12, (byte)c.V0);
                mem.WriteU8(c.A0 + 0x11, (byte)c.V0);
                mem.WriteU8(c.A0 + 0x10, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A1 + 0x05);
                c.A3 = c.A3 + 0x01;
                mem.WriteU8(c.A0 + 0x1E, (byte)c.V0);
                mem.WriteU8(c.A0 + 0x1D, (byte)c.V0);
                mem.WriteU8(c.A0 + 0x1C, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A1 + 0x06);
                mem.WriteU8(c.A0 + 0x2A, (byte)c.V0);
                mem.WriteU8(c.A0 + 0x29, (byte)c.V0);
                mem.WriteU8(c.A0 + 0x28, (byte)c.V0);
                c.V0 = (uint)(((int)c.A3 < 0x04) ? 1 : 0);
                c.A0 = mem.ReadU32(c.A0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.A1 + 1;
            }
            // A1 skips the grid's fifth column byte. Then T5 moves to the next 5-byte row, so the
            // last quad reads bytes 18, 19, 23 and 24 of the 25.
            c.A1 = c.A1 + 1;
            c.T5 = c.T5 + 0x05;
            c.T2 = c.T2 + 1;
            c.V0 = (uint)(((int)c.T2 < 0x04) ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.T1 = c.T1 + 0x80;
        }
        c.T1 = c.T1 + 0x80;
        L_801AFB9C:
        c.RA = mem.ReadU32(c.SP + 0x60);
        c.S1 = mem.ReadU32(c.SP + 0x5C);
        c.S0 = mem.ReadU32(c.SP + 0x58);
        c.SP = c.SP + 0x68;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801AFE0C(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The frame is 0x20 bytes. S0 holds the entity for the whole routine, and S1 is the fixed
        // global 0x800733D8, whose halfword at +2 most steps read as signed.
        c.SP = c.SP - 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 0x2C);
        c.S1 = 0x80070000;
        c.S1 = c.S1 + 0x33D8;
        // Steps 0 to 0x11 pick a target from the 4-byte entries at 0x801ACD98. Any step of 0x12 or
        // more returns with no effect.
        c.V0 = (uint)((c.V1 < 0x12) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 0x3268);
            // Only listed targets run in place. Any other address stored in the table is handed to
            // Dispatcher.Call.
            switch (c.V0) {
            case 0x801AFE50: goto L_801AFE50;
            case 0x801AFEA4: goto L_801AFEA4;
            case 0x801AFF20: goto L_801AFF20;
            case 0x801AFFD4: goto L_801AFFD4;
            case 0x801B0058: goto L_801B0058;
            case 0x801B007C: goto L_801B007C;
            case 0x801B00BC: goto L_801B00BC;
            case 0x801B00DC: goto L_801B00DC;
            case 0x801B00EC: goto L_801B00EC;
            case 0x801B0278: goto L_801B0278;
            case 0x801B02D4: goto L_801B02D4;
            case 0x801B0314: goto L_801B0314;
            case 0x801B0348: goto L_801B0348;
            case 0x801B0364: goto L_801B0364;
            default: break;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // First step: InitializeEntity_lib runs with data at 0x80180824. If the signed
            // halfword at 0x800733D8+2 is under 0x100, it calls the function at 0x8003C7DC with
            // 0x202.
            L_801AFE50:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x824;
            c.RA = 0x801AFE60;
            InitializeEntity_lib(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x02);
            c.V0 = (uint)(((int)c.V0 < 0x100) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0x80040000;
                c.V0 = (uint)mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x202;
                c.RA = 0x801AFE88;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU8(c.V0 - 0x41A2);
            // A nonzero byte at 0x8003BE5E forces the step to 8. Otherwise the step keeps whatever
            // value InitializeEntity_lib left.
            if (c.V0 == 0) {
                c.V0 = 0x08;
                goto L_801B0364;
            }
            c.V0 = 0x08;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L_801B0364;
            L_801AFEA4:
            c.V0 = 1;
            c.V1 = 1;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 + 0x2F2C);
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 0x2EF4;
            c.At = 0x80070000;
            mem.WriteU8(c.At + 0x3510, (byte)c.V0);
            c.V0 = 0x8000;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x3748, 0);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x7400, c.V1);
            mem.WriteU32(c.A1, c.V0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V1);
            c.V0 = c.A0 & 1;
            if (c.V0 != 0) {
                c.V0 = 0x8;
            } else {
                c.V0 = 0x8;
                c.V0 = c.A0 & 2;
                if (c.V0 != 0) {
                    c.V0 = 0x4;
                } else {
                    c.V0 = 0x4;
                    c.V0 = c.A0 & 4;
                    if (c.V0 == 0) {
                        c.V0 = 2;
                        goto L_801AFEA4_1;
                    }
                    c.V0 = 2;
                }
            }
            mem.WriteU32(c.A1, c.V0);
            L_801AFEA4_1:
            c.V0 = 1;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            // This branch always ends with SetStep_lib(2).
            c.A0 = 0x02;
            goto L_801B0348_1;
            L_801AFF20:
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x02);
            c.V0 = (uint)(((int)c.V0 < 0xE9) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0xE8;
            } else {
                c.V0 = 0xE8;
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 0x2F2C;
                c.V1 = mem.ReadU32(c.A0);
                c.V0 = c.V1 & 7;
                // With none of bits 1, 2 or 4 set, the word gets 0x8000. Otherwise it is cleared
                // first.
                if (c.V0 == 0) {
                    c.V0 = 0x8000;
                    goto L_801AFFD4_1;
                }
                c.V0 = 0x8000;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3668);
                c.V0 = c.V0 & 1;
                // The 8, 4 or 2 choice is made only when bit 0 of 0x8003C998 is set. Otherwise the
                // word stays 0.
                if (c.V0 == 0) {
                    // 0x80072F2C - 0x38 is 0x80072EF4, the same word written elsewhere.
                    mem.WriteU32(c.A0 - 0x38, 0);
                    goto L_801AFFD4_4;
                }
                mem.WriteU32(c.A0 - 0x38, 0);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0) {
                    c.V0 = 8;
                } else {
                    c.V0 = 8;
                    mem.WriteU32(c.A0 - 0x38, c.V0);
                    goto L_801AFFD4_4;
                }
                c.V0 = c.V1 & 2;
                if (c.V0 == 0) {
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    mem.WriteU32(c.A0 - 0x38, c.V0);
                    goto L_801AFFD4_4;
                }
                c.V0 = c.V1 & 4;
                if (c.V0 == 0) {
                    c.V0 = 2;
                    goto L_801AFFD4_4;
                }
                c.V0 = 2;
                mem.WriteU32(c.A0 - 0x38, c.V0);
                goto L_801AFFD4_4;
            }
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0);
            mem.WriteU16(c.S1 + 0x02, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = 0x801D0000;
            c.V0 = mem.ReadU32(c.V0 + 0x5284);
            c.V1 = c.V1 + 0x01;
            c.V0 = c.V0 | 1;
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 0x5284, c.V0);
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
            goto L_801AFFD4_4;
            L_801AFFD4:
            c.V0 = 0x801D0000;
            c.V0 = mem.ReadU32(c.V0 + 0x5284);
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                c.V0 = 0xE8;
                goto L_801AFFD4_3;
            }
            c.V0 = 0xE8;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x02);
            c.V0 = (uint)(((int)c.V0 < 0x75) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0x74;
                goto L_801AFFD4_2;
            }
            // While still at 0x75 or more, the step stores byte 1 at 0x80073510 and 0x8000 at
            // 0x80072EF4.
            c.V0 = 0x74;
            c.V0 = 1;
            c.At = 0x80070000;
            mem.WriteU8(c.At + 0x3510, (byte)c.V0);
            c.V0 = 0x8000;
            L_801AFFD4_1:
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 1;
            goto L_801AFFD4_5;
            L_801AFFD4_2:
            mem.WriteU16(c.S1 + 0x02, (ushort)c.V0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0);
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x01;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L_801AFFD4_4;
            L_801AFFD4_3:
            mem.WriteU16(c.S1 + 0x02, (ushort)c.V0);
            L_801AFFD4_4:
            c.V0 = 1;
            L_801AFFD4_5:
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            goto L_801B0364;
            L_801B0058:
            c.V0 = 0x20000;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 1;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x01;
            goto L_801B0314_1;
            L_801B007C:
            c.A0 = 0x19;
            c.V0 = 1;
            c.At = 0x80040000;
            mem.WriteU8(c.At - 0x41A2, (byte)c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37C0);
            c.A1 = 1;
            c.RA = 0x801B00A0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x01;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            L_801B00BC:
            c.V1 = 0x801D0000;
            c.V1 = mem.ReadU32(c.V1 + 0x5284);
            c.V0 = c.V1 & 0x100;
            if (c.V0 != 0) {
                c.V0 = c.V1 | 0x2000;
                goto L_801B02D4_1;
            }
            c.V0 = c.V1 | 0x2000;
            c.V0 = 0x74;
            goto L_801B0278_1;
            L_801B00DC:
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x01;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            L_801B00EC:
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x02);
            c.V0 = (uint)(((int)c.V1 < 0x100) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)(((int)c.V1 < 0x75) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.V1 < 0x75) ? 1 : 0);
                c.V0 = 0x80040000;
                c.V0 = (uint)mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x07;
                c.RA = 0x801B0114;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S0;
                c.RA = 0x801B011C;
                DestroyEntity_lib(c, m);
                goto L_801B0364;
            }
            if (c.V0 == 0) {
                c.A0 = 1;
                goto L_801B0364;
            }
            c.A0 = 1;
            // Substate 0 sets the globals up and moves to 1. Substate 1 (the code after this
            // block) waits on the bits at 0x80072F2C. Substate 2 calls SetStep_lib(10). Higher
            // values only clamp. Every path below 0x75 stores 0x74 at +2.
            c.V1 = mem.ReadU16(c.S0 + 0x2E);
            if (c.V1 == c.A0) {
                c.V0 = (uint)(((int)c.V1 < 0x02) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.V1 < 0x02) ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 1;
                        goto L_801B00EC_1;
                    }
                    c.V0 = 1;
                    c.V0 = 0x74;
                    goto L_801B0278_1;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 0x80;
                    goto L_801B00EC_3;
                }
                c.V0 = 0x80;
                c.V0 = 0x74;
                goto L_801B0278_1;
                L_801B00EC_1:
                c.At = 0x80070000;
                mem.WriteU8(c.At + 0x3510, (byte)c.V0);
                c.V0 = 0x10;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7400, c.A0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 0x2E);
                c.V1 = 0x801D0000;
                c.V1 = mem.ReadU32(c.V1 + 0x5284);
                c.At = 0x80040000;
                mem.WriteU32(c.At - 0x3748, 0);
                c.V0 = c.V0 + 0x01;
                c.V1 = c.V1 | 1;
                mem.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                c.At = 0x801D0000;
                mem.WriteU32(c.At + 0x5284, c.V1);
                c.V0 = 0x74;
                goto L_801B0278_1;
            }
            // Substate 1 advances to 2 only when none of bits 1, 2 or 4 at 0x80072F2C is set.
            // Otherwise it chooses 8, 4 or 2 exactly as in the earlier step.
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x2F2C;
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = c.V1 & 7;
            if (c.V0 == 0) {
                c.V0 = 0x8000;
            } else {
                c.V0 = 0x8000;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3668);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    mem.WriteU32(c.A0 - 0x38, 0);
                    goto L_801B00EC_2;
                }
                mem.WriteU32(c.A0 - 0x38, 0);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0) {
                    c.V0 = 8;
                } else {
                    c.V0 = 8;
                    mem.WriteU32(c.A0 - 0x38, c.V0);
                    goto L_801B00EC_2;
                }
                c.V0 = c.V1 & 2;
                if (c.V0 == 0) {
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    mem.WriteU32(c.A0 - 0x38, c.V0);
                    goto L_801B00EC_2;
                }
                c.V0 = c.V1 & 4;
                if (c.V0 == 0) {
                    c.V0 = 2;
                    goto L_801B00EC_2;
                }
                c.V0 = 2;
                mem.WriteU32(c.A0 - 0x38, c.V0);
                goto L_801B00EC_2;
            }
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2E);
            c.V0 = c.V0 + 0x01;
            mem.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            L_801B00EC_2:
            c.V0 = 1;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = 0x74;
            goto L_801B0278_1;
            L_801B00EC_3:
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.A0 = 10;
            c.RA = 0x801B0270;
            SetStep_lib(c, m);
            c.V0 = 0x74;
            goto L_801B0278_1;
            L_801B0278:
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x2EFC;
            c.V0 = mem.ReadU32(c.V1);
            if (c.V0 != 0) {
                c.V0 = 0x74;
            } else {
                c.V0 = 0x74;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x2F20);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 0x20000;
                } else {
                    c.V0 = 0x20000;
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x2EF4, c.V0);
                    c.V0 = 1;
                    mem.WriteU32(c.V1, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 0x2C);
                    c.V0 = c.V0 + 0x01;
                    mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                }
                c.V0 = 0x74;
            }
            L_801B0278_1:
            mem.WriteU16(c.S1 + 0x02, (ushort)c.V0);
            goto L_801B0364;
            L_801B02D4:
            c.V1 = 0x801D0000;
            c.V1 = mem.ReadU32(c.V1 + 0x5284);
            c.V0 = 0x20000;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 1;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = c.V1 & 0x100;
            if (c.V0 == 0) {
                c.V0 = c.V1 | 0x2000;
                goto L_801B0364;
            }
            c.V0 = c.V1 | 0x2000;
            L_801B02D4_1:
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 0x5284, c.V0);
            c.V0 = 0x10;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L_801B0364;
            L_801B0314:
            c.V0 = 0x20;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = 0x2000;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V1 = 1;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x7928, c.V1);
            c.V0 = c.V0 + 0x01;
            L_801B0314_1:
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L_801B0364;
            L_801B0348:
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 0x2EFC);
            if (c.V0 != 0) {
                c.A0 = 9;
                goto L_801B0364;
            }
            c.A0 = 9;
            L_801B0348_1:
            c.RA = 0x801B0364;
            SetStep_lib(c, m);
        }
        L_801B0364:
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
        return;
    }
}
