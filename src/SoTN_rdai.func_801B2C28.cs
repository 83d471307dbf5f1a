/*
 * Runs one of two steps of an entity, chosen by the 16-bit value at offset 44 of the entity passed
 * in A0. Step 0 gets an index through a function pointer, finds a chain of linked 52-byte records
 * for it, fills the first twelve with fixed values and saves the first record and the leftover
 * tail in the entity. Step 1 sets up GTE projection and, for each of those twelve records, builds
 * a rotation and translation from per-record tables and projects four vertices into it. Records
 * whose table x is positive also fill three tail records as clones. Any other step value returns
 * at once. Step 1 reads the record pointers that step 0 stored at entity offsets 124 and 128, so
 * it relies on step 0 having run.
 */
namespace Recompiled;

using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

unsafe public static partial class SoTN_rdai {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2C28(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Reserves a 152-byte frame: outgoing stack arguments at 16..36, a rotation vector at 40,
        // a translation vector at 48, a matrix at 64, two projection outputs at 96 and 100, the
        // saved angle pointer at 104 and callee-saved registers at 112..148.
        c.SP -= 152;
        a.WriteU32(c.SP + 132, c.S5);
        // S5 keeps the entity pointer for the whole call, because A0 is reused for call arguments.
        c.S5 = c.A0;
        a.WriteU32(c.SP + 148, c.RA);
        a.WriteU32(c.SP + 144, c.FP);
        a.WriteU32(c.SP + 140, c.S7);
        a.WriteU32(c.SP + 136, c.S6);
        a.WriteU32(c.SP + 128, c.S4);
        a.WriteU32(c.SP + 124, c.S3);
        a.WriteU32(c.SP + 120, c.S2);
        a.WriteU32(c.SP + 116, c.S1);
        a.WriteU32(c.SP + 112, c.S0);
        // Step 0 goes to setup, step 1 to per-frame projection, and any other value goes straight
        // to the epilogue.
        c.V1 = a.ReadU16(c.S5 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
            goto L_801B2C8C;
        }
        c.V0 = 1;
        if (c.V1 == c.V0) {
            goto L_801B2DB4;
        }
        goto L2;
    L_801B2C8C:
        c.A0 = 2149056512; // 0x80180000
        c.A0 = c.A0 + 2072; // Original: addiu      $a0, $a0, 0x0818
        c.RA = 2149264520;
        RDAI_InitializeEntity(c, m);
        c.A0 = 4;
        c.V0 = 2147745792; // 0x80040000
        // Loads a function pointer from a fixed RAM word and calls it through the dispatcher with
        // A0 = 4 and A1 = 60; its result comes back in V0.
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = 60;
        c.RA = 2149264544;
        Dispatcher.Call(c, m, c.V0);
        // Sign-extends the low 16 bits of the result, so a returned 0xFFFF becomes -1 and sends
        // the entity to DestroyEntity_rdai instead of setup.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295; // 0xFFFFFFFF
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L_801B2D4C;
        }
        // Computes index × 52 with shifts and adds: 2i + i = 3i, ×4 = 12i, + i = 13i, ×4 = 52i.
        // For index 3 this gives 156, which is added to the array base to get the first record.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936; // 0x80080000
        c.V1 = c.V1 + 28652; // Original: addiu      $v1, $v1, 0x6FEC
        c.S1 = c.V0 + c.V1;
        c.S4 = 0;
        c.T4 = 15;
        c.T3 = 14;
        c.T2 = 4;
        c.T1 = 28;
        c.T0 = 1;
        c.A3 = 174;
        c.A2 = 96;
        // Stores the index at entity offset 100 and the first record at 124, and sets bit
        // 0x00800000 in the flag word at 52.
        c.V0 = a.ReadU32(c.S5 + 52);
        c.V1 = 8388608; // 0x00800000
        a.WriteU32(c.S5 + 100, c.A0);
        a.WriteU32(c.S5 + 124, c.S1);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S5 + 52, c.V0);
        // S4 enters the loop at 1, and the loop exits when S4 is 12 at the test, so twelve records
        // are filled by following each record's next pointer at offset 0.
        c.S4 = c.S4 + 1;
    L_801B2B24:
        Interrupts.Poll(c, m);
        // Sets bytes 4..6 to 96, then copies the whole word at 4, including byte 7, to offsets 16,
        // 28 and 40, so all four color words match.
        a.WriteU8(c.S1 + 6, (byte)c.A2);
        a.WriteU8(c.S1 + 5, (byte)c.A2);
        a.WriteU8(c.S1 + 4, (byte)c.A2);
        c.V1 = a.ReadU32(c.S1 + 4);
        c.A0 = a.ReadU32(c.S1 + 4);
        c.A1 = a.ReadU32(c.S1 + 4);
        c.V0 = 86;
        // The other fields get fixed values: 86 at 38, 49 at 50, halfwords 15 and 14 at 26 and 14,
        // and byte pairs 4, 28, 1 and 174 at 12/36, 24/48, 13/25 and 37/49.
        a.WriteU16(c.S1 + 38, (ushort)c.V0);
        c.V0 = 49;
        a.WriteU16(c.S1 + 50, (ushort)c.V0);
        c.V0 = (uint)((int)c.S4 < 12 ? 1 : 0);
        a.WriteU16(c.S1 + 26, (ushort)c.T4);
        a.WriteU16(c.S1 + 14, (ushort)c.T3);
        a.WriteU8(c.S1 + 36, (byte)c.T2);
        a.WriteU8(c.S1 + 12, (byte)c.T2);
        a.WriteU8(c.S1 + 48, (byte)c.T1);
        a.WriteU8(c.S1 + 24, (byte)c.T1);
        a.WriteU8(c.S1 + 25, (byte)c.T0);
        a.WriteU8(c.S1 + 13, (byte)c.T0);
        a.WriteU8(c.S1 + 49, (byte)c.A3);
        a.WriteU8(c.S1 + 37, (byte)c.A3);
        a.WriteU32(c.S1 + 16, c.V1);
        a.WriteU32(c.S1 + 28, c.A0);
        a.WriteU32(c.S1 + 40, c.A1);
        // The loop does not test the next pointer for null, so it relies on at least twelve
        // records being linked.
        c.S1 = a.ReadU32(c.S1 + 0);
        if (c.V0 != 0) {
            c.S4 = c.S4 + 1;
            goto L_801B2B24;
        }
        c.S4 = c.S4 + 1;
        c.S4 = c.S4 - 1;
        // S1 is now the thirteenth record or 0. Either way it is saved at entity offset 128, and
        // each record of a non-empty tail gets 8 at offset 50.
        if (c.S1 == 0) {
            goto L_801B2BE0;
        }
        a.WriteU32(c.S5 + 128, c.S1);
        c.V0 = 8;
        a.WriteU16(c.S1 + 50, (ushort)c.V0);
    L_801B2BBC:
        Interrupts.Poll(c, m);
        c.S1 = a.ReadU32(c.S1 + 0);
        if (c.S1 == 0) {
            goto L2;
        }
        a.WriteU16(c.S1 + 50, (ushort)c.V0);
        goto L_801B2BBC;
    L_801B2BE0:
        a.WriteU32(c.S5 + 128, c.S1);
        goto L2;
    L_801B2D4C:
        c.A0 = c.S5;
        c.RA = 2149264812;
        DestroyEntity_rdai(c, m);
        goto L2;
    L_801B2DB4:
        c.A0 = 1024; // 0x00000400
        c.RA = 2149264828;
        // Step 1 sets the projection distance to 1024 and the screen center to (128, 160) before
        // any projection below.
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = 128; // 0x00000080
        c.A1 = 160; // 0x000000A0
        c.RA = 2149264840;
        SoTN_main.SetGeomOffset(c, m);
        // FP walks 16-byte table entries (x, y, z, flag word), SP+104 points into 16-bit angles,
        // and S7 walks 4-byte color entries; all three advance once per record.
        c.FP = 2149056512; // 0x80180000
        c.FP = c.FP + 2908; // Original: addiu      $fp, $fp, 0x0B5C
        c.T5 = 2149056512; // 0x80180000
        c.T5 = c.T5 + 3100; // Original: addiu      $t5, $t5, 0x0C1C
        c.S7 = 2149056512; // 0x80180000
        c.S7 = c.S7 + 3124; // Original: addiu      $s7, $s7, 0x0C34
        c.S4 = 0;
        c.S2 = c.SP + 64;
        // The angle pointer is kept at SP+104 because T5 is reused as scratch inside the loop, so
        // it is reloaded from there each time.
        a.WriteU32(c.SP + 104, c.T5);
        // S1 walks the twelve records from entity offset 124; S0 walks the tail from offset 128
        // and is used up by clones.
        c.S1 = a.ReadU32(c.S5 + 124);
        c.S0 = a.ReadU32(c.S5 + 128);
    L_801B2DD8:
        Interrupts.Poll(c, m);
        c.T5 = a.ReadU32(c.SP + 104);
        // Builds the vector (0, angle, 0) at SP+40, turns it into the matrix at SP+64, then adds a
        // Z rotation of 2048.
        c.A0 = c.SP + 40;
        a.WriteU16(c.SP + 40, (ushort)c.ZERO);
        c.V0 = a.ReadU16(c.T5 + 0);
        c.A1 = c.S2;
        a.WriteU16(c.SP + 44, (ushort)c.ZERO);
        a.WriteU16(c.SP + 42, (ushort)c.V0);
        c.RA = 2149264916;
        SoTN_main.RotMatrix(c, m);
        c.A0 = 2048; // 0x00000800
        c.A1 = c.S2;
        c.RA = 2149264928;
        SoTN_main.RotMatrixZ(c, m);
        c.V0 = a.ReadU32(c.FP + 0);
        c.V1 = a.ReadU32(c.FP + 4);
        c.A0 = a.ReadU32(c.FP + 8);
        c.A1 = a.ReadU32(c.FP + 12);
        // Copies the table entry into SP+48 so it can be adjusted without changing the table.
        a.WriteU32(c.SP + 48, c.V0);
        a.WriteU32(c.SP + 52, c.V1);
        a.WriteU32(c.SP + 56, c.A0);
        a.WriteU32(c.SP + 60, c.A1);
        c.V0 = a.ReadU32(c.SP + 48);
        // A positive table x sets S6 = 1 and offset 50 = 53, which also triggers the clones below;
        // otherwise S6 = 0 and offset 50 = 4.
        if ((int)c.V0 > 0) {
            c.S6 = 1;
            c.V0 = 53;
            a.WriteU16(c.S1 + 50, (ushort)c.V0);
            goto L_801B2E84;
        }
        c.S6 = 0;
        c.T5 = 4;
        a.WriteU16(c.S1 + 50, (ushort)c.T5);
    L_801B2E84:
        c.A0 = c.S2;
        // Sets x = x - 128 + entity x (signed halfword at 2) and y = y - 160 + entity y (at 6),
        // and adds 1024 to z. For example, table x 200 with entity x 300 gives 372.
        c.V0 = a.ReadU32(c.SP + 48);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);
        c.S3 = a.ReadU32(c.FP + 12);
        c.V0 = c.V0 - 128;
        c.V0 = c.V0 + c.V1;
        c.V1 = a.ReadU32(c.SP + 52);
        c.A1 = c.SP + 48;
        a.WriteU32(c.SP + 48, c.V0);
        c.V0 = a.ReadU32(c.SP + 56);
        c.A2 = (uint)(short)a.ReadU16(c.S5 + 6);
        c.V0 = c.V0 + 1024;
        c.V1 = c.V1 - 160;
        c.V1 = c.V1 + c.A2;
        a.WriteU32(c.SP + 56, c.V0);
        a.WriteU32(c.SP + 52, c.V1);
        c.RA = 2149265068;
        // Writes the translation into the matrix and loads rotation and translation into the GTE,
        // which RotTransPers4 uses below.
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S2;
        c.RA = 2149265076;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S2;
        c.RA = 2149265084;
        SoTN_main.SetTransMatrix(c, m);
        // Copies the color entry with unaligned left/right word access into bytes 4..7 of the
        // record.
        c.V0 = a.ReadWordLeft(c.V0, c.S7 + 3);
        c.V0 = a.ReadWordRight(c.V0, c.S7 + 0);
        a.WriteWordLeft(c.S1 + 7, c.V0);
        a.WriteWordRight(c.S1 + 4, c.V0);
        // These reads happen before byte 7 is set to 4, so offsets 16, 28 and 40 keep the table's
        // fourth byte while offset 7 holds 4.
        c.V0 = a.ReadU32(c.S1 + 4);
        c.V1 = a.ReadU32(c.S1 + 4);
        c.A0 = a.ReadU32(c.S1 + 4);
        c.T5 = 4;
        a.WriteU8(c.S1 + 7, (byte)c.T5);
        a.WriteU32(c.S1 + 16, c.V0);
        a.WriteU32(c.S1 + 28, c.V1);
        // A non-zero flag word calls func_801B27A4 with the four vertex addresses in A0..A3; the
        // record, the flag word, the current tail pointer and 0x1F800000 go on the stack. Its
        // result replaces the tail pointer, and offset 50 of the record becomes 8.
        if (c.S3 != 0) {
            a.WriteU32(c.S1 + 40, c.A0);
            c.A0 = 2149056512; // 0x80180000
            c.A0 = c.A0 + 2844; // Original: addiu      $a0, $a0, 0x0B1C
            c.A1 = 2149056512; // 0x80180000
            c.A1 = c.A1 + 2852; // Original: addiu      $a1, $a1, 0x0B24
            c.A2 = 2149056512; // 0x80180000
            c.A2 = c.A2 + 2860; // Original: addiu      $a2, $a2, 0x0B2C
            c.A3 = 2149056512; // 0x80180000
            c.A3 = c.A3 + 2868; // Original: addiu      $a3, $a3, 0x0B34
            c.V0 = 528482304; // 0x1F800000
            a.WriteU32(c.SP + 16, c.S1);
            a.WriteU32(c.SP + 20, c.S3);
            a.WriteU32(c.SP + 24, c.S0);
            a.WriteU32(c.SP + 28, c.V0);
            c.RA = 2149265196;
            func_801B27A4(c, m);
            c.S0 = c.V0;
            c.T5 = 8;
            a.WriteU16(c.S1 + 50, (ushort)c.T5);
        } else {
            a.WriteU32(c.S1 + 40, c.A0);
        }
        c.A0 = 2149056512; // 0x80180000
        c.A0 = c.A0 + 2844; // Original: addiu      $a0, $a0, 0x0B1C
        c.A1 = 2149056512; // 0x80180000
        c.A1 = c.A1 + 2852; // Original: addiu      $a1, $a1, 0x0B24
        c.A2 = 2149056512; // 0x80180000
        c.A2 = c.A2 + 2860; // Original: addiu      $a2, $a2, 0x0B2C
        c.A3 = 2149056512; // 0x80180000
        c.A3 = c.A3 + 2868; // Original: addiu      $a3, $a3, 0x0B34
        // Projects four fixed vertices, spaced 8 bytes apart, through the GTE. The screen
        // positions go to record offsets 8, 20, 32 and 44, and the other two outputs go to SP+96
        // and SP+100.
        c.V0 = c.S1 + 8;
        a.WriteU32(c.SP + 16, c.V0);
        c.V0 = c.S1 + 20;
        a.WriteU32(c.SP + 20, c.V0);
        c.V0 = c.S1 + 32;
        a.WriteU32(c.SP + 24, c.V0);
        c.V0 = c.S1 + 44;
        a.WriteU32(c.SP + 28, c.V0);
        c.V0 = c.SP + 96;
        a.WriteU32(c.SP + 32, c.V0);
        c.V0 = c.SP + 100;
        a.WriteU32(c.SP + 36, c.V0);
        c.RA = 2149265292;
        SoTN_main.RotTransPers4(c, m);
        // Records without a positive table x skip the clones.
        c.V0 = c.S6 & 255;
        if (c.V0 == 0) {
            c.A3 = c.S0;
            goto L_801B3010;
        }
        c.A3 = c.S0;
        // Each clone copies 52 bytes from the record into a tail record: three 16-byte blocks,
        // then the word at 48. The tail record's own next pointer is saved in T1 and written back,
        // because the copy overwrites offset 0.
        c.T1 = a.ReadU32(c.S0 + 0);
        c.A2 = c.S1;
        c.T0 = c.S1 + 48;
    L_801B2F9C:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.A2 + 0);
        c.V1 = a.ReadU32(c.A2 + 4);
        c.A0 = a.ReadU32(c.A2 + 8);
        c.A1 = a.ReadU32(c.A2 + 12);
        a.WriteU32(c.A3 + 0, c.V0);
        a.WriteU32(c.A3 + 4, c.V1);
        a.WriteU32(c.A3 + 8, c.A0);
        a.WriteU32(c.A3 + 12, c.A1);
        c.A2 = c.A2 + 16;
        if (c.A2 != c.T0) {
            c.A3 = c.A3 + 16;
            goto L_801B2F9C;
        }
        c.A3 = c.A3 + 16;
        c.V0 = a.ReadU32(c.A2 + 0);
        a.WriteU32(c.A3 + 0, c.V0);
        // First clone: halfword 14 = 351, offset 50 = 4, offset 38 one less than the record's. Its
        // colors go from the table's fourth byte at 4..6 to half of it at 28..30, for example 200
        // then 100.
        c.V0 = 351;
        a.WriteU32(c.S0 + 0, c.T1);
        a.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 38);
        c.T5 = 4;
        a.WriteU16(c.S0 + 50, (ushort)c.T5);
        c.V0 = c.V0 - 1;
        a.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = a.ReadU8(c.S7 + 3);
        a.WriteU8(c.S0 + 6, (byte)c.V0);
        a.WriteU8(c.S0 + 5, (byte)c.V0);
        a.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = a.ReadU32(c.S0 + 4);
        a.WriteU32(c.S0 + 16, c.V0);
        c.V0 = a.ReadU8(c.S7 + 3);
        c.V0 = c.V0 >> 1;
        a.WriteU8(c.S0 + 30, (byte)c.V0);
        a.WriteU8(c.S0 + 29, (byte)c.V0);
        a.WriteU8(c.S0 + 28, (byte)c.V0);
        c.V0 = a.ReadU32(c.S0 + 28);
        c.A3 = c.S1;
        a.WriteU32(c.S0 + 40, c.V0);
        c.S0 = a.ReadU32(c.S0 + 0);
        c.T0 = c.S1 + 48;
        c.A2 = c.S0;
        c.T1 = a.ReadU32(c.S0 + 0);
    L_801B30D4:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.A3 + 0);
        c.V1 = a.ReadU32(c.A3 + 4);
        c.A0 = a.ReadU32(c.A3 + 8);
        c.A1 = a.ReadU32(c.A3 + 12);
        a.WriteU32(c.A2 + 0, c.V0);
        a.WriteU32(c.A2 + 4, c.V1);
        a.WriteU32(c.A2 + 8, c.A0);
        a.WriteU32(c.A2 + 12, c.A1);
        c.A3 = c.A3 + 16;
        if (c.A3 != c.T0) {
            c.A2 = c.A2 + 16;
            goto L_801B30D4;
        }
        c.A2 = c.A2 + 16;
        c.V0 = a.ReadU32(c.A3 + 0);
        a.WriteU32(c.A2 + 0, c.V0);
        c.A0 = 2149056512; // 0x80180000
        // This RotMatrix reads a fixed vector at 0x80180C64. The angle at SP+42 and 1024 at SP+44
        // then feed RotMatrixY and RotMatrixZ, followed by another Z rotation of 2048.
        c.A0 = c.A0 + 3172; // Original: addiu      $a0, $a0, 0x0C64
        a.WriteU32(c.S0 + 0, c.T1);
        c.T5 = a.ReadU32(c.SP + 104);
        c.A1 = c.S2;
        a.WriteU16(c.SP + 40, (ushort)c.ZERO);
        c.V1 = a.ReadU16(c.T5 + 0);
        c.V0 = 1024; // 0x00000400
        a.WriteU16(c.SP + 44, (ushort)c.V0);
        a.WriteU16(c.SP + 42, (ushort)c.V1);
        c.RA = 2149265588;
        SoTN_main.RotMatrix(c, m);
        c.A0 = (uint)(short)a.ReadU16(c.SP + 42);
        c.A1 = c.S2;
        c.RA = 2149265600;
        SoTN_main.RotMatrixY(c, m);
        c.A0 = (uint)(short)a.ReadU16(c.SP + 44);
        c.A1 = c.S2;
        c.RA = 2149265612;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = 2048; // 0x00000800
        c.A1 = c.S2;
        c.RA = 2149265624;
        SoTN_main.RotMatrixZ(c, m);
        c.V0 = a.ReadU32(c.FP + 0);
        c.V1 = a.ReadU32(c.FP + 4);
        c.A0 = a.ReadU32(c.FP + 8);
        c.A1 = a.ReadU32(c.FP + 12);
        a.WriteU32(c.SP + 48, c.V0);
        a.WriteU32(c.SP + 52, c.V1);
        a.WriteU32(c.SP + 56, c.A0);
        a.WriteU32(c.SP + 60, c.A1);
        c.A0 = c.S2;
        // The 96 and -256 stored here are overwritten before TransMatrix, which gets x = entity x
        // - 32, y = entity y - 416 and z = table z + 1024.
        c.V0 = 96;
        a.WriteU32(c.SP + 48, c.V0);
        c.V0 = 4294967040; // 0xFFFFFF00
        a.WriteU32(c.SP + 52, c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 2);
        c.A1 = c.SP + 48;
        c.V0 = c.V0 - 32;
        a.WriteU32(c.SP + 48, c.V0);
        c.V0 = a.ReadU32(c.SP + 56);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 6);
        c.V0 = c.V0 + 1024;
        c.V1 = c.V1 - 416;
        a.WriteU32(c.SP + 56, c.V0);
        a.WriteU32(c.SP + 52, c.V1);
        c.RA = 2149265720;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S2;
        c.RA = 2149265728;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S2;
        c.RA = 2149265736;
        SoTN_main.SetTransMatrix(c, m);
        c.V0 = a.ReadWordLeft(c.V0, c.S7 + 3);
        c.V0 = a.ReadWordRight(c.V0, c.S7 + 0);
        a.WriteWordLeft(c.S0 + 7, c.V0);
        a.WriteWordRight(c.S0 + 4, c.V0);
        // The second clone projects a different set of four vertices, spaced 8 bytes apart.
        c.A0 = 2149056512; // 0x80180000
        c.A0 = c.A0 + 2876; // Original: addiu      $a0, $a0, 0x0B3C
        c.A1 = 2149056512; // 0x80180000
        c.A1 = c.A1 + 2884; // Original: addiu      $a1, $a1, 0x0B44
        c.A2 = 2149056512; // 0x80180000
        c.A2 = c.A2 + 2892; // Original: addiu      $a2, $a2, 0x0B4C
        c.A3 = 2149056512; // 0x80180000
        c.A3 = c.A3 + 2900; // Original: addiu      $a3, $a3, 0x0B54
        c.V0 = a.ReadU32(c.S0 + 4);
        c.V1 = a.ReadU32(c.S0 + 4);
        c.T0 = a.ReadU32(c.S0 + 4);
        c.T5 = 4;
        a.WriteU8(c.S0 + 7, (byte)c.T5);
        a.WriteU32(c.S0 + 16, c.V0);
        c.V0 = c.S0 + 8;
        a.WriteU32(c.S0 + 28, c.V1);
        a.WriteU32(c.S0 + 40, c.T0);
        a.WriteU32(c.SP + 16, c.V0);
        c.V0 = c.S0 + 20;
        a.WriteU32(c.SP + 20, c.V0);
        c.V0 = c.S0 + 32;
        a.WriteU32(c.SP + 24, c.V0);
        c.V0 = c.S0 + 44;
        a.WriteU32(c.SP + 28, c.V0);
        c.V0 = c.SP + 96;
        a.WriteU32(c.SP + 32, c.V0);
        c.V0 = c.SP + 100;
        a.WriteU32(c.SP + 36, c.V0);
        c.RA = 2149265872;
        SoTN_main.RotTransPers4(c, m);
        c.A3 = c.S1;
        c.T0 = c.S1 + 48;
        // Adding the sign bit before the shift rounds these halves toward zero: T3 = (vertex 0 x +
        // vertex 2 x) / 2 and T2 = (vertex 0 y + vertex 1 y) / 2. For example, a sum of -7 becomes
        // -6, then -3 in the low 16 bits that are stored.
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 8);
        c.V0 = 512; // 0x00000200
        a.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = 117;
        a.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 32);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 10);
        c.A1 = (uint)(short)a.ReadU16(c.S0 + 22);
        // S0 moves on, so T3 and T2, taken from the second clone's points, are written into the
        // third clone.
        c.S0 = a.ReadU32(c.S0 + 0);
        c.V1 = c.V1 + c.V0;
        c.V0 = c.V1 >> 31;
        c.V1 = c.V1 + c.V0;
        c.T3 = c.V1 >> 1;
        c.A0 = c.A0 + c.A1;
        c.V0 = c.A0 >> 31;
        c.A0 = c.A0 + c.V0;
        c.T2 = c.A0 >> 1;
        c.A2 = c.S0;
        c.T1 = a.ReadU32(c.S0 + 0);
    L_801B31F0:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.A3 + 0);
        c.V1 = a.ReadU32(c.A3 + 4);
        c.A0 = a.ReadU32(c.A3 + 8);
        c.A1 = a.ReadU32(c.A3 + 12);
        a.WriteU32(c.A2 + 0, c.V0);
        a.WriteU32(c.A2 + 4, c.V1);
        a.WriteU32(c.A2 + 8, c.A0);
        a.WriteU32(c.A2 + 12, c.A1);
        c.A3 = c.A3 + 16;
        if (c.A3 != c.T0) {
            c.A2 = c.A2 + 16;
            goto L_801B31F0;
        }
        c.A2 = c.A2 + 16;
        c.V0 = a.ReadU32(c.A3 + 0);
        a.WriteU32(c.A2 + 0, c.V0);
        // Third clone: halfword 14 = 351, offset 50 = 53, offset 38 one more than the record's;
        // fixed colors are 24/8/32 at 4..6 (copied to 16), 8/24/8 at 28..30 and zero at 40..42.
        c.V0 = 351;
        a.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = 53;
        c.V1 = 24;
        a.WriteU32(c.S0 + 0, c.T1);
        c.A0 = a.ReadU16(c.S1 + 38);
        c.T5 = 8;
        a.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = 32;
        a.WriteU8(c.S0 + 4, (byte)c.V1);
        a.WriteU8(c.S0 + 5, (byte)c.T5);
        a.WriteU8(c.S0 + 6, (byte)c.V0);
        c.V0 = a.ReadU32(c.S0 + 4);
        a.WriteU8(c.S0 + 28, (byte)c.T5);
        a.WriteU8(c.S0 + 29, (byte)c.V1);
        a.WriteU8(c.S0 + 30, (byte)c.T5);
        a.WriteU8(c.S0 + 42, (byte)c.ZERO);
        a.WriteU8(c.S0 + 41, (byte)c.ZERO);
        a.WriteU8(c.S0 + 40, (byte)c.ZERO);
        c.A0 = c.A0 + 1;
        a.WriteU16(c.S0 + 38, (ushort)c.A0);
        a.WriteU32(c.S0 + 16, c.V0);
        // Its points come from the record, with the first two swapped and the point at 44 moved to
        // 32; the midpoint (T3, T2) becomes the point at 44 and 46.
        c.V0 = a.ReadU32(c.S1 + 20);
        a.WriteU32(c.S0 + 8, c.V0);
        c.V0 = a.ReadU32(c.S1 + 8);
        a.WriteU32(c.S0 + 20, c.V0);
        c.V0 = a.ReadU32(c.S1 + 44);
        a.WriteU16(c.S0 + 44, (ushort)c.T3);
        a.WriteU16(c.S0 + 46, (ushort)c.T2);
        a.WriteU32(c.S0 + 32, c.V0);
        c.S0 = a.ReadU32(c.S0 + 0);
    L_801B3010:
        c.S7 = c.S7 + 4;
        c.S4 = c.S4 + 1;
        c.T5 = a.ReadU32(c.SP + 104);
        c.V0 = (uint)((int)c.S4 < 12 ? 1 : 0);
        c.T5 = c.T5 + 2;
        a.WriteU32(c.SP + 104, c.T5);
        c.S1 = a.ReadU32(c.S1 + 0);
        if (c.V0 != 0) {
            c.FP = c.FP + 16;
            goto L_801B2DD8;
        }
        c.FP = c.FP + 16;
        // Each tail record left over gets 8 at offset 50, and S4 counts them: three leftovers give
        // 3, and an empty tail gives 0.
        if (c.S0 == 0) {
            c.S4 = 0;
            goto L_801B31C4;
        }
        c.S4 = 0;
        c.V0 = 8;
    L_801B318C:
        Interrupts.Poll(c, m);
        a.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.S0 = a.ReadU32(c.S0 + 0);
        if (c.S0 == 0) {
            goto L_801B31A8;
        }
        c.S4 = c.S4 + 1;
        goto L_801B318C;
    L_801B31A8:
        c.S4 = c.S4 + 1;
    L_801B31C4:
        c.A0 = 2149253120; // 0x801B0000
        c.A0 = c.A0 + 4220; // Original: addiu      $a0, $a0, 0x107C
        c.A1 = c.S4;
        c.RA = 2149266228;
        SoTN_main.FntPrint(c, m);
    L2:
        c.RA = a.ReadU32(c.SP + 148);
        c.FP = a.ReadU32(c.SP + 144);
        c.S7 = a.ReadU32(c.SP + 140);
        c.S6 = a.ReadU32(c.SP + 136);
        c.S5 = a.ReadU32(c.SP + 132);
        c.S4 = a.ReadU32(c.SP + 128);
        c.S3 = a.ReadU32(c.SP + 124);
        c.S2 = a.ReadU32(c.SP + 120);
        c.S1 = a.ReadU32(c.SP + 116);
        c.S0 = a.ReadU32(c.SP + 112);
        c.SP += 152;
    }

}
