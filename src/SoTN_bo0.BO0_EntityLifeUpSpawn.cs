/*
 * Runs one update step of an entity whose pointer arrives in A0. The halfword at entity offset 44
 * selects a handler address from a seven-entry table. Handlers the method knows are run inline,
 * and any other address is passed to Dispatcher.Call. The setup handler takes a chain of 0x34-byte
 * records linked through offset 0 and stores where it starts at offsets 124 and 128. The later
 * handlers walk that chain to move and project pieces and to size a four-corner record around the
 * position at offsets 2 and 6. Offsets 44, 132, 134 and 136 carry progress between calls.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace Recompiled {
    public static partial class SoTN_bo0 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO0_EntityLifeUpSpawn(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // The typed reads and writes below need the concrete memory class, so this cast throws
            // if m is any other IMemory implementation.
            ZalriVel.Runtime.Memory.PSMemory ps = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 232-byte frame. SP+192..228 hold the saved registers, and the rest holds
            // scratch vectors, a matrix and stack arguments for the calls below. Every path that
            // reaches the end adds the same 232 back.
            c.SP -= 232;
            ps.WriteU32(c.SP + 200, c.S2);
            // S2 keeps the entity pointer for the whole method except inside the setup branch's
            // piece loops, which reuse S2 as a counter. The epilogue reloads the saved S2 from the
            // stack.
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 228, c.RA);
            ps.WriteU32(c.SP + 224, c.FP);
            ps.WriteU32(c.SP + 220, c.S7);
            ps.WriteU32(c.SP + 216, c.S6);
            ps.WriteU32(c.SP + 212, c.S5);
            ps.WriteU32(c.SP + 208, c.S4);
            ps.WriteU32(c.SP + 204, c.S3);
            ps.WriteU32(c.SP + 196, c.S1);
            ps.WriteU32(c.SP + 192, c.S0);
            c.V1 = ps.ReadU16(c.S2 + 44);
            // The step is read zero-extended, so this signed compare acts as an unsigned bound.
            // Steps 0..6 use the table, and 7 or more fall straight to the epilogue with no other
            // work.
            c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                // Each entry is a 4-byte address at 0x801B0000 - 0x6628 + step*4; for example,
                // step 3 reads the word 12 bytes past the table start.
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At - 0x6628);
                uint target = c.V0;
                // Setup handler: initializes the entity from the data at 0x80180624, then takes a
                // record index and fills a chain of records.
                if (target == 0x801CB9FC) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x624;
                    c.RA = 0x801CBA0C;
                    BO0_InitializeEntity(c, m);
                    c.A0 = 4;
                    c.V0 = 0x2;
                    // Offsets 84 and 86 get 2 and 0.
                    ps.WriteU16(c.S2 + 84, (ushort)c.V0);
                    ps.WriteU16(c.S2 + 86, (ushort)0x0);
                    c.V0 = 0x80040000;
                    // Calls the function whose address is stored at 0x80040000 - 0x3820, with A0 =
                    // 4 and A1 = 0x181. Its V0 result, sign-extended from 16 bits, is a record
                    // index, or -1 when none was given.
                    c.V0 = ps.ReadU32(c.V0 - 0x3820);
                    c.A1 = 0x181;
                    c.RA = 0x801CBA30;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.A0 != c.V0) {
                        // Computes index*0x34 as ((i*3)*4 + i)*4 = 52i and adds 0x80086FEC; for
                        // example, index 3 gives 0x80086FEC + 156 = 0x80087088.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6FEC;
                        c.S1 = c.V0 + c.V1;
                        c.V0 = ps.ReadU32(c.S2 + 52);
                        c.V1 = 0x800000;
                        // The index goes to offset 100, where the 0x801CC0E0 handler passes it on.
                        // The record address goes to offset 128, which the sizing tail reads. Bit
                        // 0x800000 is set in the word at offset 52.
                        ps.WriteU32(c.S2 + 100, c.A0);
                        ps.WriteU32(c.S2 + 128, c.S1);
                        c.V0 = c.V0 | c.V1;
                        ps.WriteU32(c.S2 + 52, c.V0);
                        c.V0 = 0x1A;
                        // Fills the first record's byte and halfword fields with fixed values. The
                        // bytes at 24, 36 and 48 and at 12, 13 and 37 pair with the same values at
                        // 12-byte strides.
                        ps.WriteU16(c.S1 + 26, (ushort)c.V0);
                        c.V0 = 0x19F;
                        ps.WriteU16(c.S1 + 14, (ushort)c.V0);
                        c.V0 = 0x3F;
                        ps.WriteU8(c.S1 + 48, (byte)c.V0);
                        ps.WriteU8(c.S1 + 24, (byte)c.V0);
                        c.V0 = 0xC0;
                        ps.WriteU8(c.S1 + 25, (byte)c.V0);
                        ps.WriteU8(c.S1 + 13, (byte)c.V0);
                        c.V0 = 0xFF;
                        ps.WriteU8(c.S1 + 36, (byte)0x0);
                        ps.WriteU8(c.S1 + 12, (byte)0x0);
                        ps.WriteU8(c.S1 + 49, (byte)c.V0);
                        ps.WriteU8(c.S1 + 37, (byte)c.V0);
                        // The halfword pairs at 8/10, 20/22, 32/34 and 44/46 are all loaded from
                        // the halfword at entity offset 2. The sizing tail later overwrites them
                        // from offsets 2 and 6.
                        c.V0 = ps.ReadU16(c.S2 + 2);
                        c.S0 = 0;
                        ps.WriteU16(c.S1 + 44, (ushort)c.V0);
                        ps.WriteU16(c.S1 + 32, (ushort)c.V0);
                        ps.WriteU16(c.S1 + 20, (ushort)c.V0);
                        ps.WriteU16(c.S1 + 8, (ushort)c.V0);
                        c.V1 = ps.ReadU16(c.S2 + 2);
                        c.V0 = 0xC0;
                        ps.WriteU16(c.S1 + 38, (ushort)c.V0);
                        c.V0 = 0x33;
                        ps.WriteU16(c.S1 + 50, (ushort)c.V0);
                        ps.WriteU16(c.S1 + 46, (ushort)c.V1);
                        ps.WriteU16(c.S1 + 34, (ushort)c.V1);
                        ps.WriteU16(c.S1 + 22, (ushort)c.V1);
                        ps.WriteU16(c.S1 + 10, (ushort)c.V1);
                        // Follows the link at offset 0 to the next record. Its address at offset
                        // 124 is where the animation handlers start, so the first record stays
                        // separate from the pieces.
                        c.S1 = ps.ReadU32(c.S1);
                        // S3 holds the byte written at offsets 4, 16, 28 and 40 of every piece
                        // record. S6 is the middle-loop counter.
                        c.S3 = 0x20;
                        ps.WriteU32(c.S2 + 124, c.S1);
                        c.S6 = 0;
                        // The outer loop runs 8 times, the middle loop 3 times and the inner loop
                        // 8 times, giving 192 pieces. Each piece takes two linked records, a drawn
                        // record and its parameter record.
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // S2 now serves as a halfword value that steps 0, 0x540, 0xA80 across
                            // the middle loop. S4 copies it into each piece's parameter offset 46.
                            c.S2 = 0;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.S5 = 0;
                                c.S4 = c.S2;
                                do {
                                    // Every loop in this method starts its body with
                                    // Interrupts.Poll, so the poll runs once per iteration.
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.A0 = c.S1;
                                    c.RA = 0x801CBB20;
                                    // BO0_UnkPolyFunc2 gets the record first, and the writes after
                                    // it overwrite the listed fields.
                                    BO0_UnkPolyFunc2(c, m);
                                    // V1 is the parameter record linked from this one. It gets
                                    // 0x1000 at offsets 32 and 34, the angle S5<<9 at 26, zero at
                                    // 44, S4 at 46, 0xFFFB0000 at 12, zero at 16, 0x80 at 20 and
                                    // zero at 10.
                                    c.V1 = ps.ReadU32(c.S1);
                                    c.V0 = 0x1A;
                                    ps.WriteU16(c.S1 + 26, (ushort)c.V0);
                                    c.V0 = 0x194;
                                    ps.WriteU16(c.S1 + 14, (ushort)c.V0);
                                    c.V0 = 0x10;
                                    ps.WriteU8(c.S1 + 48, (byte)c.V0);
                                    ps.WriteU8(c.S1 + 24, (byte)c.V0);
                                    c.V0 = 0x50;
                                    ps.WriteU8(c.S1 + 25, (byte)c.V0);
                                    ps.WriteU8(c.S1 + 13, (byte)c.V0);
                                    c.V0 = 0x60;
                                    ps.WriteU8(c.S1 + 49, (byte)c.V0);
                                    ps.WriteU8(c.S1 + 37, (byte)c.V0);
                                    c.V0 = 0x1000;
                                    ps.WriteU8(c.S1 + 36, (byte)0x0);
                                    ps.WriteU8(c.S1 + 12, (byte)0x0);
                                    ps.WriteU8(c.S1 + 40, (byte)c.S3);
                                    ps.WriteU8(c.S1 + 28, (byte)c.S3);
                                    ps.WriteU8(c.S1 + 16, (byte)c.S3);
                                    ps.WriteU8(c.S1 + 4, (byte)c.S3);
                                    ps.WriteU8(c.S1 + 41, (byte)0x0);
                                    ps.WriteU8(c.S1 + 29, (byte)0x0);
                                    ps.WriteU8(c.S1 + 17, (byte)0x0);
                                    ps.WriteU8(c.S1 + 5, (byte)0x0);
                                    ps.WriteU8(c.S1 + 42, (byte)0x0);
                                    ps.WriteU8(c.S1 + 30, (byte)0x0);
                                    ps.WriteU8(c.S1 + 18, (byte)0x0);
                                    ps.WriteU8(c.S1 + 6, (byte)0x0);
                                    ps.WriteU16(c.V1 + 34, (ushort)c.V0);
                                    ps.WriteU16(c.V1 + 32, (ushort)c.V0);
                                    c.V1 = ps.ReadU32(c.S1);
                                    // For S5 = 0..7 this gives 0, 0x200 … 0xE00 as the angle at
                                    // offset 26.
                                    c.V0 = c.S5 << 9;
                                    ps.WriteU16(c.V1 + 26, (ushort)c.V0);
                                    c.V0 = ps.ReadU32(c.S1);
                                    ps.WriteU16(c.V0 + 44, (ushort)0);
                                    c.V0 = ps.ReadU32(c.S1);
                                    ps.WriteU16(c.V0 + 46, (ushort)c.S4);
                                    c.V1 = ps.ReadU32(c.S1);
                                    c.V0 = 0xFFFB0000;
                                    // As a signed word 0xFFFB0000 is -0x50000. The animation
                                    // handler adds it to the 16.16 value built from offsets 20 and
                                    // 22.
                                    ps.WriteU32(c.V1 + 12, c.V0);
                                    c.V0 = ps.ReadU32(c.S1);
                                    ps.WriteU32(c.V0 + 16, 0);
                                    c.V1 = ps.ReadU32(c.S1);
                                    c.V0 = 0x80;
                                    ps.WriteU16(c.V1 + 20, (ushort)c.V0);
                                    c.V0 = ps.ReadU32(c.S1);
                                    ps.WriteU16(c.V0 + 10, (ushort)0x0);
                                    c.V0 = 0xC0;
                                    ps.WriteU16(c.S1 + 38, (ushort)c.V0);
                                    c.V0 = 0x73;
                                    ps.WriteU16(c.S1 + 50, (ushort)c.V0);
                                    // Steps onto the parameter record, clears bit 1 of its
                                    // halfword at 50 (mask 0xFFFD), and then steps past it, so
                                    // each pass consumes two links.
                                    c.S1 = ps.ReadU32(c.S1);
                                    c.V0 = ps.ReadU16(c.S1 + 50);
                                    c.S5 = c.S5 + 1;
                                    c.V0 = c.V0 & 0xFFFD;
                                    ps.WriteU16(c.S1 + 50, (ushort)c.V0);
                                    c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
                                    c.S1 = ps.ReadU32(c.S1);
                                } while (c.V0 != 0);
                                // Ends the middle loop after its third pass, with S2 at 0xA80.
                                c.S6 = c.S6 + 1;
                                c.V0 = (uint)((int)c.S6 < 3 ? 1 : 0);
                                if (c.V0 == 0) {
                                    break;
                                }
                                c.S2 = c.S2 + 0x540;
                            }
                            // This add after the break has no effect, because the next outer pass
                            // sets S2 back to 0.
                            c.S2 = c.S2 + 0x540;
                            c.S0 = c.S0 + 1;
                            c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
                            if (c.V0 == 0) {
                                break;
                            }
                            c.S6 = 0;
                        }
                        // All pieces are set at this point. The function stored at 0x80040000 -
                        // 0x3824 is called with A0 = 0x7D2, and its result is not used.
                        c.S6 = 0;
                        c.V0 = 0x80040000;
                        c.V0 = ps.ReadU32(c.V0 - 0x3824);
                        c.A0 = 0x7D2;
                        c.RA = 0x801CBC5C;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    } else {
                        c.V0 = c.A0 << 1;
                        // No record index was given, so the step becomes 6 and the next call takes
                        // table entry 6.
                        c.V0 = 6;
                        ps.WriteU16(c.S2 + 44, (ushort)c.V0);
                    }
                } else if (target == 0x801CBC64 || target == 0x801CBCB0 || target == 0x801CBFC8 || target == 0x801CC050) {
                    bool finished = false;
                    if (target == 0x801CBC64 || target == 0x801CBCB0) {
                        if (target == 0x801CBC64) {
                            // Two-call timer: when the halfword at 134 is zero it reloads to 2 and
                            // the group count at 136 rises by one. Starting from 0/0 the pair goes
                            // 1/1, 0/1, 1/2, so the count rises every second call.
                            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 134);
                            if (c.V0 != 0) {
                                c.V1 = 0x2;
                            } else {
                                c.V1 = 0x2;
                                c.V0 = ps.ReadU16(c.S2 + 136);
                                ps.WriteU16(c.S2 + 134, (ushort)c.V1);
                                c.V0 = c.V0 + 1;
                                ps.WriteU16(c.S2 + 136, (ushort)c.V0);
                            }
                            // Offset 134 drops by one on every call. Once the count at 136 reaches
                            // 8 it is written back as 7 and the step advances.
                            c.V0 = ps.ReadU16(c.S2 + 134);
                            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 136);
                            c.V0 = c.V0 - 1;
                            c.V1 = (uint)((int)c.V1 < 8 ? 1 : 0);
                            if (c.V1 != 0) {
                                ps.WriteU16(c.S2 + 134, (ushort)c.V0);
                            } else {
                                ps.WriteU16(c.S2 + 134, (ushort)c.V0);
                                c.V0 = ps.ReadU16(c.S2 + 44);
                                c.V1 = 0x7;
                                ps.WriteU16(c.S2 + 136, (ushort)c.V1);
                                c.V0 = c.V0 + 1;
                                ps.WriteU16(c.S2 + 44, (ushort)c.V0);
                            }
                        }
                        // Passes 0x200 to SetGeomScreen and the signed halfwords at offsets 2 and
                        // 6 to SetGeomOffset. SP+160 counts the groups that are hidden during this
                        // call.
                        c.A0 = 0x200;
                        c.RA = 0x801CBCB8;
                        SoTN_main.SetGeomScreen(c, m);
                        c.A0 = (uint)(short)ps.ReadU16(c.S2 + 2);
                        c.A1 = (uint)(short)ps.ReadU16(c.S2 + 6);
                        c.S6 = 0;
                        ps.WriteU32(c.SP + 160, 0);
                        c.RA = 0x801CBCCC;
                        SoTN_main.SetGeomOffset(c, m);
                        // The loop runs for groups 0 to count; for example, a count of 0 still
                        // runs one group. A count of -1 or less skips the loop.
                        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 136);
                        c.S1 = ps.ReadU32(c.S2 + 124);
                        c.V0 = c.V0 + 1;
                        if ((int)c.V0 <= 0) {
                            // SP+0x60 is the three-word vector at SP+96..104, and S3 is the matrix
                            // at SP+0x70. The vector's address is kept at SP+168 and reloaded
                            // before each TransMatrix and ScaleMatrix call.
                            c.T0 = c.SP + 0x60;
                        } else {
                            c.T0 = c.SP + 0x60;
                            c.S3 = c.SP + 0x70;
                            ps.WriteU32(c.SP + 168, c.T0);
                            do {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // Builds a 16.16 height from offset 20 (high half) and offset 22
                                // (low half), then adds the signed word at 12. For example, 0x80/0
                                // plus -0x50000 gives 0x7B0000, so offset 20 becomes 0x7B and
                                // offset 22 becomes 0.
                                c.V1 = ps.ReadU32(c.S1);
                                c.V0 = (uint)(short)ps.ReadU16(c.V1 + 20);
                                c.A0 = (uint)(short)ps.ReadU16(c.V1 + 22);
                                c.A1 = ps.ReadU32(c.V1 + 12);
                                c.V0 = c.V0 << 16;
                                c.S4 = c.A0 + c.V0;
                                c.S4 = c.S4 + c.A1;
                                ps.WriteU16(c.V1 + 22, (ushort)c.S4);
                                c.V0 = ps.ReadU32(c.S1);
                                c.V1 = (uint)((int)c.S4 >> 16);
                                ps.WriteU16(c.V0 + 20, (ushort)c.V1);
                                c.A1 = ps.ReadU32(c.S1);
                                c.A0 = ps.ReadU32(c.A1 + 12);
                                // While the added word is below -16384 it rises by 0x3800 per
                                // update. For example, -0x50000 becomes -0x4C800, and after 22
                                // updates it stops at -0x3000.
                                c.V0 = (uint)((int)c.A0 < -16384 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.S4 = c.V1;
                                } else {
                                    c.S4 = c.V1;
                                    c.V0 = c.A0 + 0x3800;
                                    ps.WriteU32(c.A1 + 12, c.V0);
                                }
                                c.V0 = ps.ReadU32(c.S1);
                                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 20);
                                // A group whose first piece height is at least 8 is projected
                                // piece by piece. Otherwise it takes the hiding branch below.
                                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V1 = 0x8;
                                    c.S5 = 0;
                                    // FP and S7 point to SP+0x98 and SP+0x9C, which are passed as
                                    // the last two arguments to both projection calls.
                                    c.FP = c.SP + 0x98;
                                    c.S7 = c.SP + 0x9C;
                                    do {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        // The rotation vector at SP+88 takes x, y and z from
                                        // parameter offsets 44, 46 and 26. RotMatrix writes into
                                        // the matrix at S3.
                                        c.V0 = ps.ReadU32(c.S1);
                                        c.V0 = ps.ReadU16(c.V0 + 44);
                                        ps.WriteU16(c.SP + 88, (ushort)c.V0);
                                        c.V0 = ps.ReadU32(c.S1);
                                        c.V0 = ps.ReadU16(c.V0 + 46);
                                        ps.WriteU16(c.SP + 90, (ushort)c.V0);
                                        c.V0 = ps.ReadU32(c.S1);
                                        c.A0 = c.SP + 88;
                                        c.V0 = ps.ReadU16(c.V0 + 26);
                                        c.A1 = c.S3;
                                        ps.WriteU16(c.SP + 92, (ushort)c.V0);
                                        c.RA = 0x801CBDDC;
                                        SoTN_main.RotMatrix(c, m);
                                        // The translation vector is set to (0, 0, 0x200) before
                                        // TransMatrix. Both halves of the matrix are then loaded
                                        // with SetRotMatrix and SetTransMatrix.
                                        c.A0 = c.S3;
                                        c.A1 = ps.ReadU32(c.SP + 168);
                                        c.V0 = 0x200;
                                        ps.WriteU32(c.SP + 96, 0);
                                        ps.WriteU32(c.SP + 100, 0);
                                        ps.WriteU32(c.SP + 104, c.V0);
                                        c.RA = 0x801CBDF8;
                                        SoTN_main.TransMatrix(c, m);
                                        c.A0 = c.S3;
                                        c.RA = 0x801CBE00;
                                        SoTN_main.SetRotMatrix(c, m);
                                        c.A0 = c.S3;
                                        c.RA = 0x801CBE08;
                                        SoTN_main.SetTransMatrix(c, m);
                                        // Projects the vector (height S4, 0, 0) at SP+144 into
                                        // SP+80/82. The V0 result is kept in S0 for the depth
                                        // below.
                                        c.A0 = c.SP + 144;
                                        c.A1 = c.SP + 80;
                                        c.A2 = c.FP;
                                        c.A3 = c.S7;
                                        ps.WriteU16(c.SP + 144, (ushort)c.S4);
                                        ps.WriteU16(c.SP + 146, (ushort)0x0);
                                        ps.WriteU16(c.SP + 148, (ushort)0x0);
                                        c.RA = 0x801CBE28;
                                        SoTN_main.RotTransPers(c, m);
                                        // Rebuilds S3 from the fixed rotation vector at 0x80182500
                                        // before the per-piece translation and scale are applied.
                                        c.A0 = 0x80180000;
                                        c.A0 = c.A0 + 0x2500;
                                        c.A1 = c.S3;
                                        c.S0 = c.V0;
                                        c.RA = 0x801CBE3C;
                                        SoTN_main.RotMatrix(c, m);
                                        // Translation = (screen x - entity offset 2, screen y -
                                        // entity offset 6, low 16 bits of S0 signed times 4). The
                                        // shift left 16 and arithmetic right 14 do this; for
                                        // example, S0 = 0x120 gives 0x480.
                                        c.A0 = c.S3;
                                        c.S0 = c.S0 << 16;
                                        c.V0 = (uint)(short)ps.ReadU16(c.SP + 80);
                                        c.V1 = (uint)(short)ps.ReadU16(c.S2 + 2);
                                        c.A1 = ps.ReadU32(c.SP + 168);
                                        c.V0 = c.V0 - c.V1;
                                        ps.WriteU32(c.SP + 96, c.V0);
                                        c.V0 = (uint)(short)ps.ReadU16(c.SP + 82);
                                        c.V1 = (uint)(short)ps.ReadU16(c.S2 + 6);
                                        c.S0 = (uint)((int)c.S0 >> 14);
                                        ps.WriteU32(c.SP + 104, c.S0);
                                        c.V0 = c.V0 - c.V1;
                                        ps.WriteU32(c.SP + 100, c.V0);
                                        c.RA = 0x801CBE74;
                                        SoTN_main.TransMatrix(c, m);
                                        // Scales by the signed halfwords at parameter offsets 32
                                        // and 34, with 0x1000 on the third axis.
                                        c.V0 = ps.ReadU32(c.S1);
                                        c.V0 = (uint)(short)ps.ReadU16(c.V0 + 32);
                                        c.A0 = c.S3;
                                        ps.WriteU32(c.SP + 96, c.V0);
                                        c.V0 = ps.ReadU32(c.S1);
                                        c.A1 = ps.ReadU32(c.SP + 168);
                                        c.V1 = (uint)(short)ps.ReadU16(c.V0 + 34);
                                        c.V0 = 0x1000;
                                        ps.WriteU32(c.SP + 104, c.V0);
                                        ps.WriteU32(c.SP + 100, c.V1);
                                        c.RA = 0x801CBEA4;
                                        SoTN_main.ScaleMatrix(c, m);
                                        c.A0 = c.S3;
                                        c.RA = 0x801CBEAC;
                                        SoTN_main.SetRotMatrix(c, m);
                                        c.A0 = c.S3;
                                        c.RA = 0x801CBEB4;
                                        SoTN_main.SetTransMatrix(c, m);
                                        // Projects the four 8-byte vectors at
                                        // 0x801824B4..0x801824CC into the piece record's offsets
                                        // 8, 20, 32 and 44. The stack arguments at SP+16..36 carry
                                        // those outputs plus FP and S7.
                                        c.A0 = 0x80180000;
                                        c.A0 = c.A0 + 0x24B4;
                                        c.A1 = 0x80180000;
                                        c.A1 = c.A1 + 0x24BC;
                                        c.A2 = 0x80180000;
                                        c.A2 = c.A2 + 0x24C4;
                                        c.A3 = 0x80180000;
                                        c.A3 = c.A3 + 0x24CC;
                                        c.V0 = c.S1 + 8;
                                        ps.WriteU32(c.SP + 16, c.V0);
                                        c.V0 = c.S1 + 20;
                                        ps.WriteU32(c.SP + 20, c.V0);
                                        c.V0 = c.S1 + 32;
                                        ps.WriteU32(c.SP + 24, c.V0);
                                        c.V0 = c.S1 + 44;
                                        ps.WriteU32(c.SP + 28, c.V0);
                                        ps.WriteU32(c.SP + 32, c.FP);
                                        ps.WriteU32(c.SP + 36, c.S7);
                                        c.RA = 0x801CBF00;
                                        SoTN_main.RotTransPers4(c, m);
                                        // Per update, both scale halves become offset 34 minus
                                        // 0x10, the angle at 26 grows by 8, and offsets 44 and 46
                                        // grow by 0x10 and 0x20.
                                        c.V1 = ps.ReadU32(c.S1);
                                        c.V0 = ps.ReadU16(c.V1 + 34);
                                        c.V0 = c.V0 - 0x10;
                                        ps.WriteU16(c.V1 + 34, (ushort)c.V0);
                                        ps.WriteU16(c.V1 + 32, (ushort)c.V0);
                                        c.V1 = ps.ReadU32(c.S1);
                                        c.V0 = ps.ReadU16(c.V1 + 26);
                                        c.V0 = c.V0 + 8;
                                        ps.WriteU16(c.V1 + 26, (ushort)c.V0);
                                        c.V1 = ps.ReadU32(c.S1);
                                        c.V0 = ps.ReadU16(c.V1 + 44);
                                        c.V0 = c.V0 + 0x10;
                                        ps.WriteU16(c.V1 + 44, (ushort)c.V0);
                                        c.V1 = ps.ReadU32(c.S1);
                                        c.V0 = ps.ReadU16(c.V1 + 46);
                                        c.S5 = c.S5 + 1;
                                        c.V0 = c.V0 + 0x20;
                                        ps.WriteU16(c.V1 + 46, (ushort)c.V0);
                                        // Two link hops reach the next piece. Each group has 24
                                        // pieces.
                                        c.S1 = ps.ReadU32(c.S1);
                                        c.V0 = (uint)((int)c.S5 < 24 ? 1 : 0);
                                        c.S1 = ps.ReadU32(c.S1);
                                    } while (c.V0 != 0);
                                } else {
                                    // Hiding branch: counts the group at SP+160, adds 4 to the
                                    // entity's size at offset 132, and writes 8 to the halfword at
                                    // offset 50 of the group's 48 consecutive records. This moves
                                    // S1 by 48*0x34 = 0x9C0 bytes to the next group.
                                    c.V1 = 0x8;
                                    c.T0 = ps.ReadU32(c.SP + 160);
                                    c.T0 = c.T0 + 1;
                                    ps.WriteU32(c.SP + 160, c.T0);
                                    c.V0 = ps.ReadU16(c.S2 + 132);
                                    c.S0 = 0x2F;
                                    c.V0 = c.V0 + 4;
                                    ps.WriteU16(c.S2 + 132, (ushort)c.V0);
                                    while (true) {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        ps.WriteU16(c.S1 + 50, (ushort)c.V1);
                                        c.S0 = c.S0 - 1;
                                        if ((int)c.S0 < 0) {
                                            break;
                                        }
                                        c.S1 = c.S1 + 0x34;
                                    }
                                    c.S1 = c.S1 + 0x34;
                                }
                                // The bound re-reads offset 136 on every pass.
                                c.V0 = (uint)(short)ps.ReadU16(c.S2 + 136);
                                c.S6 = c.S6 + 1;
                                c.V0 = c.V0 + 1;
                                c.V0 = (uint)((int)c.S6 < (int)c.V0 ? 1 : 0);
                            } while (c.V0 != 0);
                        }
                        // The step advances only when exactly 8 groups were hidden in this call.
                        c.T0 = ps.ReadU32(c.SP + 160);
                        c.V0 = 0x8;
                        if (c.T0 == c.V0) {
                            c.V0 = ps.ReadU16(c.S2 + 44);
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
                        }
                        // The size for the tail comes from offset 132. Here values of 257 or more
                        // are replaced by 0xE0.
                        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 132);
                        c.S1 = ps.ReadU32(c.S2 + 128);
                        c.S4 = (uint)(short)ps.ReadU16(c.S2 + 2);
                        ps.WriteU32(c.SP + 152, c.V0);
                        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    } else {
                        // This handler calls func_801BF8A8, adds 0x2000 to the word at offset 12,
                        // and calls the function stored at 0x80040000 - 0x3844. That call gets x,
                        // y + 4 sign-extended from 16 bits, A2 = SP+40 and A3 = 0.
                        if (target == 0x801CBFC8) {
                            c.RA = 0x801CBFD0;
                            func_801BF8A8(c, m);
                            c.A2 = c.SP + 40;
                            c.A3 = 0x0;
                            c.A0 = (uint)(short)ps.ReadU16(c.S2 + 2);
                            c.V0 = ps.ReadU32(c.S2 + 12);
                            c.A1 = ps.ReadU16(c.S2 + 6);
                            c.V0 = c.V0 + 0x2000;
                            c.A1 = c.A1 + 0x4;
                            c.A1 = c.A1 << 16;
                            ps.WriteU32(c.S2 + 12, c.V0);
                            c.V0 = 0x80040000;
                            c.V0 = ps.ReadU32(c.V0 - 0x3844);
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.RA = 0x801CC008;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            // When bit 0 of the word at SP+40 is set, offset 12 is cleared and the
                            // halfword at SP+64 is added to y. The size at 132 also drops by one.
                            c.V0 = ps.ReadU32(c.SP + 40);
                            c.V0 = c.V0 & 0x1;
                            if (c.V0 != 0) {
                                c.V0 = ps.ReadU16(c.S2 + 6);
                                ps.WriteU32(c.S2 + 12, 0);
                                c.A0 = ps.ReadU16(c.SP + 64);
                                c.V1 = ps.ReadU16(c.S2 + 132);
                                c.V0 = c.V0 + c.A0;
                                c.V1 = c.V1 - 0x1;
                                ps.WriteU16(c.S2 + 132, (ushort)c.V1);
                                c.V1 = c.V1 << 16;
                                // If the decremented size is zero, the step becomes 5 and the
                                // sizing tail is skipped for this call.
                                if (c.V1 != 0) {
                                    ps.WriteU16(c.S2 + 6, (ushort)c.V0);
                                } else {
                                    ps.WriteU16(c.S2 + 6, (ushort)c.V0);
                                    c.V0 = 0x5;
                                    ps.WriteU16(c.S2 + 44, (ushort)c.V0);
                                    finished = true;
                                }
                            }
                        }
                        if (!finished) {
                            // Shrinks the size by 0x20 per call. Once it is 0 or less, the size
                            // resets to 0x10 and the step becomes 5. For example, 0x40 goes to
                            // 0x20, then 0, then 0x10 with step 5.
                            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 132);
                            if ((int)c.V0 <= 0) {
                                c.V1 = c.V0;
                                c.V0 = 0x10;
                                ps.WriteU16(c.S2 + 132, (ushort)c.V0);
                                c.V0 = 0x5;
                                ps.WriteU16(c.S2 + 44, (ushort)c.V0);
                            } else {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 0x20;
                                ps.WriteU16(c.S2 + 132, (ushort)c.V0);
                            }
                            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 132);
                            c.S1 = ps.ReadU32(c.S2 + 128);
                            c.S4 = (uint)(short)ps.ReadU16(c.S2 + 2);
                            ps.WriteU32(c.SP + 152, c.V0);
                            // On this path the clamp threshold is 225, so any size of 225 or more
                            // becomes 0xE0 (224).
                            c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
                        }
                    }
                    if (!finished) {
                        if (c.V0 != 0) {
                            c.V0 = 0xE0;
                        } else {
                            c.V0 = 0xE0;
                            ps.WriteU32(c.SP + 152, c.V0);
                        }
                        // Uses the low halfword of SP+152 as a half-size around the position. For
                        // example, x = 128 and size 16 put offsets 8 and 32 at 112 and offsets 20
                        // and 44 at 144. y fills 10/22 and 34/46 the same way.
                        c.V0 = ps.ReadU16(c.SP + 152);
                        c.V1 = c.S4 - c.V0;
                        c.A0 = c.V0 + c.S4;
                        ps.WriteU16(c.S1 + 32, (ushort)c.V1);
                        ps.WriteU16(c.S1 + 8, (ushort)c.V1);
                        ps.WriteU16(c.S1 + 44, (ushort)c.A0);
                        ps.WriteU16(c.S1 + 20, (ushort)c.A0);
                        c.S4 = (uint)(short)ps.ReadU16(c.S2 + 6);
                        c.V1 = c.S4 - c.V0;
                        c.V0 = c.V0 + c.S4;
                        ps.WriteU16(c.S1 + 22, (ushort)c.V1);
                        ps.WriteU16(c.S1 + 10, (ushort)c.V1);
                        ps.WriteU16(c.S1 + 46, (ushort)c.V0);
                        ps.WriteU16(c.S1 + 34, (ushort)c.V0);
                    }
                } else if (target == 0x801CC0E0 || target == 0x801CC110) {
                    // Passes the record index from offset 100 to the function stored at 0x80040000
                    // - 0x384C. The step then advances and y moves up by 4.
                    if (target == 0x801CC0E0) {
                        c.A0 = ps.ReadU32(c.S2 + 100);
                        c.V0 = 0x80040000;
                        c.V0 = ps.ReadU32(c.V0 - 0x384C);
                        c.RA = 0x801CC0F8;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V1 = ps.ReadU16(c.S2 + 44);
                        c.V0 = ps.ReadU16(c.S2 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 - 0x4;
                        ps.WriteU16(c.S2 + 6, (ushort)c.V0);
                        ps.WriteU16(c.S2 + 44, (ushort)c.V1);
                    }
                    bool skipTail = false;
                    // When offset 48 is below 17, it indexes the halfword table at 0x801824D4. The
                    // low 12 bits of that entry are kept.
                    c.V1 = ps.ReadU16(c.S2 + 48);
                    c.V0 = (uint)(c.V1 < 17 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = c.V1 << 1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = ps.ReadU16(c.At + 0x24D4);
                        c.V1 = c.V0 & 0xFFF;
                        ps.WriteU16(c.S2 + 48, (ushort)c.V0);
                        // Entry values of 128 or more lose 128 and select 0xA and 0x801C1928 for
                        // offsets 38 and 40. Smaller values select 3 and 0x801C0F14 and clear
                        // offsets 80 and 82.
                        c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = 0x3;
                            c.V1 = c.V1 - 128;
                            c.V0 = 0xA;
                            ps.WriteU16(c.S2 + 38, (ushort)c.V0);
                            c.V0 = 0x801C0000;
                            c.V0 = c.V0 + 6440;
                            ps.WriteU32(c.S2 + 40, c.V0);
                        } else {
                            c.V0 = 0x3;
                            ps.WriteU16(c.S2 + 38, (ushort)c.V0);
                            c.V0 = 0x801C0000;
                            c.V0 = c.V0 + 3860;
                            ps.WriteU32(c.S2 + 40, c.V0);
                            ps.WriteU16(c.S2 + 82, (ushort)0x0);
                            ps.WriteU16(c.S2 + 80, (ushort)0x0);
                        }
                        ps.WriteU16(c.S2 + 48, (ushort)c.V1);
                        c.V1 = ps.ReadU16(c.S2 + 48);
                        c.V0 = 0x10;
                    } else {
                        // When offset 48 is 17 or more, the word at 0x80040000 - 0x3660 chooses
                        // the path. Zero sets offsets 38 and 40 to 0xB and 0x801C21C0 and offset
                        // 109 to 0x10. It also resets the step and stores the table entry for the
                        // old offset 48 value, without the 0x8000 bit.
                        c.V0 = c.V1 << 1;
                        c.V0 = 0x80040000;
                        c.V0 = ps.ReadU32(c.V0 - 0x3660);
                        if (c.V0 == 0) {
                            c.V1 = 0x17;
                            c.V0 = 0xB;
                            ps.WriteU16(c.S2 + 38, (ushort)c.V0);
                            c.V0 = 0x801C0000;
                            c.V0 = c.V0 + 8640;
                            ps.WriteU32(c.S2 + 40, c.V0);
                            c.V0 = ps.ReadU16(c.S2 + 48);
                            c.V1 = 0x10;
                            ps.WriteU16(c.S2 + 82, (ushort)0x0);
                            ps.WriteU16(c.S2 + 80, (ushort)0x0);
                            ps.WriteU8(c.S2 + 109, (byte)c.V1);
                            c.V0 = c.V0 << 1;
                            c.At = 0x80180000;
                            c.At = c.At + c.V0;
                            c.V0 = ps.ReadU16(c.At + 0x24D4);
                            ps.WriteU16(c.S2 + 44, (ushort)0x0);
                            ps.WriteU16(c.S2 + 48, (ushort)c.V0);
                            skipTail = true;
                        } else {
                            // A nonzero word sets offset 48 to 0x17, offset 38 to 3, offset 40 to
                            // 0x801C0F14, and clears offsets 80 and 82. The tail then stores
                            // 0x8017.
                            c.V1 = 0x17;
                            ps.WriteU16(c.S2 + 48, (ushort)c.V1);
                            ps.WriteU16(c.S2 + 48, (ushort)c.V1);
                            c.V1 = ps.ReadU16(c.S2 + 48);
                            c.V0 = 0x3;
                            ps.WriteU16(c.S2 + 38, (ushort)c.V0);
                            c.V0 = 0x801C0000;
                            c.V0 = c.V0 + 3860;
                            ps.WriteU32(c.S2 + 40, c.V0);
                            c.V0 = 0x10;
                            ps.WriteU16(c.S2 + 82, (ushort)0x0);
                            ps.WriteU16(c.S2 + 80, (ushort)0x0);
                        }
                    }
                    // Shared end: offset 109 gets 0x10, the step goes back to 0, and bit 0x8000 is
                    // set on the value at 48.
                    if (!skipTail) {
                        ps.WriteU8(c.S2 + 109, (byte)c.V0);
                        ps.WriteU16(c.S2 + 44, (ushort)0x0);
                        c.V1 = c.V1 | 0x8000;
                        ps.WriteU16(c.S2 + 48, (ushort)c.V1);
                    }
                } else {
                    // Any table address not matched above is passed to Dispatcher.Call, and the
                    // method returns right after it without running the epilogue below.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
            // Reloads the saved registers from the frame and releases the 232 bytes. Every path
            // except the Dispatcher fallback ends here.
            c.RA = ps.ReadU32(c.SP + 228);
            c.FP = ps.ReadU32(c.SP + 224);
            c.S7 = ps.ReadU32(c.SP + 220);
            c.S6 = ps.ReadU32(c.SP + 216);
            c.S5 = ps.ReadU32(c.SP + 212);
            c.S4 = ps.ReadU32(c.SP + 208);
            c.S3 = ps.ReadU32(c.SP + 204);
            c.S2 = ps.ReadU32(c.SP + 200);
            c.S1 = ps.ReadU32(c.SP + 196);
            c.S0 = ps.ReadU32(c.SP + 192);
            c.SP = c.SP + 232;
            return;
        }
    }
}
