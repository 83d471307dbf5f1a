/*
 * Runs one frame of a step-driven entity whose address arrives in A0 and stays in S2. The halfword
 * at entity+0x2C selects a step through a nine-entry address table, and each step edits the entity
 * and linked lists of 0x34-byte records reached through its fields +0x7C, +0x80 and +0x9C. The
 * early steps fill a block of records by copying the record lists of the ten entity slots just
 * below this one. They then animate, fade and hide those copies, widen and narrow one record,
 * create a companion entity and finally destroy the entity. The steps share counters at +0x84,
 * +0x88 and +0x94 and a byte 0x6BD below the entity, and a step advances by incrementing +0x2C.
 * The labels after the epilogue move the entity along angles from rcos, rsin and ratan2, and they
 * leave through other functions.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo0 {
        /// <summary>
        /// Expects A0 to hold the entity address. The register restore at epilogue runs only on
        /// paths that reach it; the return statements that follow calls to func_801B9BCC,
        /// func_801B9AB4, func_801B9BC4, func_801B9BC0 or the dispatcher skip it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B7CC8(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            // Adding 0xFFFFFFD0 wraps to SP − 0x30, which opens a 0x30-byte frame. S0–S4 and RA
            // are saved at +0x18 through +0x2C.
            c.SP += 0xFFFFFFD0;
            ram.WriteU32(c.SP + 0X20, c.S2);
            // S2 is callee-saved, so the entity address survives every call made below.
            c.S2 = c.A0;
            ram.WriteU32(c.SP + 0X2C, c.RA);
            ram.WriteU32(c.SP + 0X28, c.S4);
            ram.WriteU32(c.SP + 0X24, c.S3);
            ram.WriteU32(c.SP + 0X1C, c.S1);
            ram.WriteU32(c.SP + 0X18, c.S0);
            // The step number. Values 0 to 8 index the table, and any larger value skips the whole
            // body and goes straight to the restore.
            c.V1 = ram.ReadU16(c.S2 + 0X2C);
            c.V0 = c.V1 < 0X9 ? 1u : 0;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                // Table address is 0x801A962C + step × 4; for example, step 3 reads the word at
                // 0x801A9638.
                c.At = 0x801B0000;
                c.At += c.V0;
                c.V0 = ram.ReadU32(c.At - 0x69D4);
                // The loaded word is a code address; a binary search over the known targets turns
                // it into a goto.
                uint jtbl = c.V0;
                if (jtbl <= 0x801B86C4) {
                    if (jtbl <= 0x801B8218) {
                        if (jtbl <= 0x801B7E7C) {
                            if (jtbl == 0x801B7D14) goto case_801B7D14;
                            if (jtbl == 0x801B7E7C) goto case_801B7E7C;
                        }
                        else {
                            if (jtbl == 0x801B80A8) goto case_801B80A8;
                            if (jtbl == 0x801B8218) goto case_801B8218;
                        }
                    }
                    else if (jtbl <= 0x801B83DC) {
                        if (jtbl == 0x801B82E0) goto case_801B82E0;
                        if (jtbl == 0x801B83DC) goto case_801B83DC;
                    }
                    else {
                        if (jtbl == 0x801B8658) goto case_801B8658;
                        if (jtbl == 0x801B86C4) goto case_801B86C4;
                    }
                }
                else if (jtbl <= 0x801B90A4) {
                    if (jtbl <= 0x801B8DF0) {
                        if (jtbl == 0x801B872C) goto case_801B872C;
                        if (jtbl == 0x801B8DF0) goto case_801B8DF0;
                    }
                    else {
                        if (jtbl == 0x801B9020) goto case_801B9020;
                        if (jtbl == 0x801B90A4) goto case_801B90A4;
                    }
                }
                else if (jtbl <= 0x801B93EC) {
                    if (jtbl == 0x801B91A8) goto case_801B91A8;
                    if (jtbl == 0x801B93EC) goto case_801B93EC;
                }
                else {
                    if (jtbl == 0x801B949C) goto case_801B949C;
                    if (jtbl == 0x801B9520) goto case_801B9520;
                }
                // A table word that matches no known label is run through the dispatcher, and this
                // return skips the saved-register restore.
                Dispatcher.Call(c, m, c.V0);
                return;
            // Set-up step: initialise the entity, claim a record block and fill it with copies of
            // the neighbours' records.
            case_801B7D14:
                c.A0 = 0x80180000;
                // The address 0x80180708 is the argument passed to BO0_InitializeEntity.
                c.A0 += 0x708;
                c.RA = 0x801B7D24;
                BO0_InitializeEntity(c, m);
                c.V0 = 0x801D0000;
                // +0x24 becomes the halfword at 0x801CE56C plus 8.
                c.V0 = ram.ReadU16(c.V0 - 0x1A94);
                c.A0 = 4;
                c.V0 += 8;
                ram.WriteU16(c.S2 + 0X24, (ushort)c.V0);
                c.V0 = ram.ReadU32(c.S2 + 0X34);
                c.V1 = 0x8000000;
                // Clears the halfword +0x56 and sets bit 0x08000000 in the flag word +0x34 before
                // the block is requested.
                ram.WriteU16(c.S2 + 0X56, 0);
                c.V0 |= c.V1;
                ram.WriteU32(c.S2 + 0X34, c.V0);
                c.V0 = 0x80040000;
                // Calls the function whose address is stored at 0x8003C7E0, with A0 = 4 and A1 =
                // 0x108.
                c.V0 = ram.ReadU32(c.V0 - 0x3820);
                c.A1 = 0x108;
                c.RA = 0x801B7D60;
                Dispatcher.Call(c, m, c.V0);
                // Sign-extends the low 16 bits of the result, so a returned 0xFFFF compares equal
                // to −1 and sends the entity to DestroyEntity_bo0.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto destroy;
                }
                // Shifts and adds compute index × 52 (0x34): ((3i << 2) + i) << 2. For example,
                // index 2 gives 0x68, so A3 = 0x80086FEC + 0x68 = 0x80087054.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.A3 = c.V0 + c.V1;
                // 0x758 is 10 × 0xBC, so S1 starts at the slot ten entries below this entity and
                // steps up one 0xBC slot per pass.
                c.S1 = c.S2 - 0X758;
                c.T3 = 0;
                // T5 is written into +0xE of every copy, and T4 (0x80) into the bytes +0x4, +0x10,
                // +0x1C and +0x28.
                c.T5 = 0x20B;
                c.T4 = 0x80;
                c.V0 = ram.ReadU32(c.S2 + 0X34);
                c.V1 = 0x800000;
                // The block index goes to +0x64 and its first record to +0x7C; flag bit 0x800000
                // is then set in +0x34.
                ram.WriteU32(c.S2 + 0X64, c.A0);
                ram.WriteU32(c.S2 + 0X7C, c.A3);
                c.V0 |= c.V1;
                ram.WriteU32(c.S2 + 0X34, c.V0);
                // Outer loop over the ten slots, counted by T3.
                while (true) {
                    Interrupts.Poll(c, m);
                    // Each slot's +0x7C holds the head of its own record list; a zero head
                    // contributes nothing.
                    c.S0 = ram.ReadU32(c.S1 + 0X7C);
                    if (c.S0 != 0) {
                        do {
                            Interrupts.Poll(c, m);
                            // T2 keeps the destination's link word, because the 0x34-byte copy
                            // overwrites offset 0 with the source's link.
                            c.T2 = ram.ReadU32(c.A3);
                            c.T0 = c.A3;
                            c.A2 = c.S0;
                            // T1 marks source + 0x30, so the inner loop moves three 16-byte chunks
                            // before leaving.
                            c.T1 = c.S0 + 0X30;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = ram.ReadU32(c.A2);
                                c.V1 = ram.ReadU32(c.A2 + 0X4);
                                c.A0 = ram.ReadU32(c.A2 + 0X8);
                                c.A1 = ram.ReadU32(c.A2 + 0XC);
                                ram.WriteU32(c.T0, c.V0);
                                ram.WriteU32(c.T0 + 0X4, c.V1);
                                ram.WriteU32(c.T0 + 0X8, c.A0);
                                ram.WriteU32(c.T0 + 0XC, c.A1);
                                c.A2 += 0x10;
                                if (c.A2 == c.T1) {
                                    break;
                                }
                                c.T0 += 0x10;
                            }
                            // After the break, T0 sits 0x20 past the record start; moving it 0x10
                            // further lets the last word at +0x30 complete the 0x34 bytes.
                            c.T0 += 0x10;
                            c.V0 = ram.ReadU32(c.A2);
                            ram.WriteU32(c.T0, c.V0);
                            // +0x26 is read after the copy, so the copy receives the source value
                            // plus 8.
                            c.V0 = ram.ReadU16(c.A3 + 0X26);
                            // Putting the saved link back keeps the destination chain intact for
                            // the next copy.
                            ram.WriteU32(c.A3, c.T2);
                            ram.WriteU16(c.A3 + 0XE, (ushort)c.T5);
                            ram.WriteU8(c.A3 + 0X28, (byte)c.T4);
                            ram.WriteU8(c.A3 + 0X1C, (byte)c.T4);
                            ram.WriteU8(c.A3 + 0X10, (byte)c.T4);
                            ram.WriteU8(c.A3 + 0x4, (byte)c.T4);
                            c.V0 += 8;
                            ram.WriteU16(c.A3 + 0X26, (ushort)c.V0);
                            // Source and destination lists advance together, one record each.
                            c.S0 = ram.ReadU32(c.S0);
                            c.A3 = ram.ReadU32(c.A3);
                        } while (c.S0 != 0);
                    }
                    c.T3 += 1;
                    // Ten slots in all; the loop stops when T3 reaches 10.
                    c.V0 = (int)c.T3 < 10 ? 1u : 0;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 += 0xBC;
                }
                c.S1 += 0xBC;
                // +0x9C receives the first record not filled by a copy, or zero if the copies
                // reached the end of the block.
                if (c.A3 == 0) {
                    ram.WriteU32(c.S2 + 0X9C, c.A3);
                    goto epilogue;
                }
                ram.WriteU32(c.S2 + 0X9C, c.A3);
                // Each spare record from +0x9C onward gets 8 in +0x32, which sets the bit 0x8 that
                // the later loops use to skip a record.
                c.V0 = 8;
                ram.WriteU16(c.A3 + 0X32, (ushort)c.V0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A3 = ram.ReadU32(c.A3);
                    if (c.A3 == 0) {
                        goto epilogue;
                    }
                    ram.WriteU16(c.A3 + 0X32, (ushort)c.V0);
                }
            // Animation step over the copied records (from +0x7C up to, but not including, +0x9C)
            // and then the spare records.
            case_801B7E7C:
                c.S0 = ram.ReadU32(c.S2 + 0X7C);
                c.V0 = ram.ReadU32(c.S2 + 0X9C);
                // If +0x7C already equals +0x9C, no copies exist and the first loop is skipped.
                if (c.S0 == c.V0) {
                    c.S1 = 0;
                }
                else {
                    c.S1 = 0;
                    do {
                        Interrupts.Poll(c, m);
                        // Records with bit 0x8 of +0x32 set are passed over.
                        c.V0 = ram.ReadU16(c.S0 + 0X32);
                        c.V0 &= 0x8;
                        if (c.V0 == 0) {
                            // S1 counts records still active; the step only advances when both
                            // loops count none.
                            c.S1 += 1;
                            c.RA = 0x801B7EAC;
                            // Only the low four bits of the random value are kept, so roughly one
                            // active copy in sixteen gets handed off each frame.
                            Random_bo0(c, m);
                            c.V0 &= 0xF;
                            if (c.V0 == 0) {
                                c.A0 = ram.ReadU32(c.S2 + 0X9C);
                                c.A1 = 4;
                                c.RA = 0x801B7EC4;
                                // func_801B7C44 is given the spare list and 4; a zero result
                                // leaves the copy unchanged.
                                func_801B7C44(c, m);
                                c.A3 = c.V0;
                                if (c.A3 == 0) {
                                    c.A0 = c.S0;
                                }
                                else {
                                    c.A0 = c.S0;
                                    c.A1 = 1;
                                    c.A2 = c.A3;
                                    c.A3 = 0x1F800000;
                                    c.V0 = 0xB0;
                                    // The copy receives 0xB0, 0x98, 0xA0 and 0x88 in its bytes
                                    // +0x4, +0x10, +0x1C and +0x28 before the call.
                                    ram.WriteU8(c.S0 + 0X4, (byte)c.V0);
                                    c.V0 = 0x98;
                                    ram.WriteU8(c.S0 + 0X10, (byte)c.V0);
                                    c.V0 = 0xA0;
                                    ram.WriteU8(c.S0 + 0X1C, (byte)c.V0);
                                    c.V0 = 0x88;
                                    ram.WriteU8(c.S0 + 0X28, (byte)c.V0);
                                    c.RA = 0x801B7F00;
                                    // Called with the copy, 1, the record found, and 0x1F800000.
                                    BO0_UnkRecursivePrimFunc2(c, m);
                                    c.V0 = 8;
                                    // Writing 8 to +0x32 makes the loops skip this copy from now
                                    // on.
                                    ram.WriteU16(c.S0 + 0X32, (ushort)c.V0);
                                }
                            }
                        }
                        c.S0 = ram.ReadU32(c.S0);
                        c.V0 = ram.ReadU32(c.S2 + 0X9C);
                    } while (c.S0 != c.V0);
                }
                // Second loop: walks the spare records from +0x9C to the end of the chain.
                c.S0 = ram.ReadU32(c.S2 + 0X9C);
                if (c.S0 != 0) {
                    // S4 holds the value 8 for hiding records; S3 = 0xFFF8 acts as −8 once results
                    // are truncated to 16 bits.
                    c.S4 = 8;
                    c.S3 = 0xFFF8;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = ram.ReadU16(c.S0 + 0X32);
                        c.V0 &= 0x8;
                        if (c.V0 == 0) {
                            c.V0 = ram.ReadU8(c.S0 + 0X4);
                            // Byte +4 above 0x80 counts down toward 0x80; at or below 0x80 it
                            // counts down toward zero and moves the record.
                            c.V0 = c.V0 < 0x81 ? 1u : 0;
                            if (c.V0 != 0) {
                                c.S1 += 1;
                            }
                            else {
                                // Records above 0x80 lose one each frame; only the frame that
                                // lands exactly on 0x80 goes on.
                                c.S1 += 1;
                                c.V0 = ram.ReadU8(c.S0 + 0X4);
                                c.V0 -= 1;
                                ram.WriteU8(c.S0 + 0X4, (byte)c.V0);
                                c.V1 = ram.ReadU8(c.S0 + 0X4);
                                c.V0 = 0x80;
                                if (c.V1 != c.V0) {
                                    goto next_prim_1;
                                }
                                // At exactly 0x80, a record is requested from the spare list
                                // through func_801B7C44.
                                c.A0 = ram.ReadU32(c.S2 + 0X9C);
                                c.A1 = 4;
                                c.RA = 0x801B7F88;
                                func_801B7C44(c, m);
                                c.A3 = c.V0;
                                if (c.A3 == 0) {
                                    c.A0 = c.S0;
                                }
                                else {
                                    c.A0 = c.S0;
                                    c.A1 = 1;
                                    c.A2 = c.A3;
                                    c.A3 = 0x1F800000;
                                    // On success, the bytes become 0x20, 0x14, 0x18 and 0x10, the
                                    // recursive call runs, and the record is hidden with +0x2B
                                    // cleared.
                                    c.V0 = 0x20;
                                    ram.WriteU8(c.S0 + 0X4, (byte)c.V0);
                                    c.V0 = 0x14;
                                    ram.WriteU8(c.S0 + 0X10, (byte)c.V0);
                                    c.V0 = 0x18;
                                    ram.WriteU8(c.S0 + 0X1C, (byte)c.V0);
                                    c.V0 = 0x10;
                                    ram.WriteU8(c.S0 + 0X28, (byte)c.V0);
                                    c.RA = 0x801B7FC4;
                                    BO0_UnkRecursivePrimFunc2(c, m);
                                    ram.WriteU16(c.S0 + 0X32, (ushort)c.S4);
                                    ram.WriteU8(c.S0 + 0x2B, (byte)0);
                                    goto next_prim_1;
                                }
                                c.RA = 0x801B7FD8;
                                // With no record found, byte +4 gains (random & 0x1F) + 2. For
                                // example, a random value of 5 turns 0x80 into 0x87, so the
                                // countdown repeats for seven more frames.
                                Random_bo0(c, m);
                                c.V0 &= 0x1F;
                                c.V1 = ram.ReadU8(c.S0 + 0X4);
                                c.V0 += 2;
                                c.V1 += c.V0;
                                ram.WriteU8(c.S0 + 0X4, (byte)c.V1);
                                goto next_prim_1;
                            }
                            // Byte +4 is decremented; on reaching zero, the record is hidden and
                            // +0x2B is cleared.
                            c.V0 = ram.ReadU8(c.S0 + 0X4);
                            c.V0 -= 1;
                            ram.WriteU8(c.S0 + 0X4, (byte)c.V0);
                            c.V0 &= 0xFF;
                            if (c.V0 == 0) {
                                ram.WriteU8(c.S0 + 0x2B, (byte)0);
                                ram.WriteU16(c.S0 + 0X32, (ushort)c.S4);
                            }
                            else {
                                c.V1 = ram.ReadU8(c.S0 + 0X4);
                                // Only values below 0x10 move the record; values from 0x10 to 0x80
                                // just count down.
                                c.V0 = c.V1 < 0x10 ? 1u : 0;
                                if (c.V0 == 0) {
                                    c.V1 = c.V1 >> 1;
                                }
                                else {
                                    // The offset is (v >> 1) − 8, and it is subtracted from the
                                    // four halfwords +0xA, +0x16, +0x22 and +0x2E. For example, v
                                    // = 6 gives 3 − 8 = −5, so each halfword grows by 5; v = 0xF
                                    // gives −1.
                                    c.V1 = c.V1 >> 1;
                                    c.V1 = c.V1 + c.S3;
                                    c.A0 = ram.ReadU8(c.S0 + 0X4);
                                    c.A1 = ram.ReadU8(c.S0 + 0X4);
                                    c.A2 = ram.ReadU8(c.S0 + 0X4);
                                    c.V0 = ram.ReadU16(c.S0 + 0XA);
                                    c.A0 = c.A0 >> 1;
                                    c.A1 = c.A1 >> 1;
                                    c.A2 = c.A2 >> 1;
                                    c.V0 = c.V0 - c.V1;
                                    ram.WriteU16(c.S0 + 0XA, (ushort)c.V0);
                                    c.V0 = ram.ReadU16(c.S0 + 0X16);
                                    c.A0 = c.A0 + c.S3;
                                    c.V0 = c.V0 - c.A0;
                                    ram.WriteU16(c.S0 + 0X16, (ushort)c.V0);
                                    c.V0 = ram.ReadU16(c.S0 + 0X22);
                                    c.A1 = c.A1 + c.S3;
                                    c.V0 = c.V0 - c.A1;
                                    ram.WriteU16(c.S0 + 0X22, (ushort)c.V0);
                                    c.V0 = ram.ReadU16(c.S0 + 0X2E);
                                    c.A2 = c.A2 + c.S3;
                                    c.V0 = c.V0 - c.A2;
                                    ram.WriteU16(c.S0 + 0X2E, (ushort)c.V0);
                                }
                            }
                        }
                    next_prim_1:
                        c.S0 = ram.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // While any record is active the step stays. Otherwise, 2 is written to the byte
                // at S2 − 0x6BD, which lies 0x9B into the slot at S2 − 0x758 (0x758 − 0x6BD =
                // 0x9B), and the step advances.
                if (c.S1 != 0) {
                    c.V1 = 2;
                    goto epilogue;
                }
                c.V1 = 2;
                c.V0 = ram.ReadU16(c.S2 + 0X2C);
                ram.WriteU8(c.S2 - 0x6BD, (byte)c.V1);
                goto inc_step;
            // Waits, doing nothing else, until that shared byte reads 3.
            case_801B80A8:
                c.V1 = ram.ReadU8(c.S2 - 0x6BD);
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    c.T3 = 0;
                    goto epilogue;
                }
                c.T3 = 0;
                // The first record is detached: +0x80 points at it, and +0x7C later moves on to
                // the second record.
                c.A3 = ram.ReadU32(c.S2 + 0X7C);
                c.V0 = 3;
                ram.WriteU32(c.S2 + 0X80, c.A3);
                // Byte +7 becomes 3. Bytes +4 to +6 are zeroed and the word at +4 is copied to
                // +0x10, so the byte at +7 travels with the copy.
                ram.WriteU8(c.A3 + 0x7, (byte)c.V0);
                c.A0 = ram.ReadU16(c.S2 + 0X2);
                c.T5 = 0x219;
                ram.WriteU8(c.A3 + 0x6, (byte)0);
                ram.WriteU8(c.A3 + 0x5, (byte)0);
                ram.WriteU8(c.A3 + 0x4, (byte)0);
                c.V1 = ram.ReadU32(c.A3 + 0x4);
                // Bytes +0x1C to +0x1E become 0xF0, and the word at +0x1C is copied to +0x28.
                c.V0 = 0xF0;
                ram.WriteU8(c.A3 + 0x1C, (byte)c.V0);
                ram.WriteU8(c.A3 + 0x1D, (byte)c.V0);
                ram.WriteU8(c.A3 + 0x1E, (byte)c.V0);
                c.A1 = ram.ReadU32(c.A3 + 0x1C);
                c.V0 = 0xF0;
                // The second halfwords of the four groups become 0, 0, 0xF0 and 0xF0. The first
                // halfwords (+0x8, +0x14, +0x20, +0x2C) all get the entity's +2, so the record
                // starts with zero width.
                ram.WriteU16(c.A3 + 0X2E, (ushort)c.V0);
                ram.WriteU16(c.A3 + 0X22, (ushort)c.V0);
                ram.WriteU32(c.A3 + 0x10, c.V1);
                ram.WriteU32(c.A3 + 0X28, c.A1);
                c.V1 = 0x801D0000;
                // +0x26 becomes the halfword at 0x801CE56C plus 0x10, while +0x32 is set to 0x77.
                c.V1 = ram.ReadU16(c.V1 - 0x1A94);
                c.V0 = 0x77;
                ram.WriteU16(c.A3 + 0X16, (ushort)0);
                ram.WriteU16(c.A3 + 0xA, (ushort)0);
                ram.WriteU16(c.A3 + 0X32, (ushort)c.V0);
                ram.WriteU16(c.A3 + 0X2C, (ushort)c.A0);
                ram.WriteU16(c.A3 + 0X20, (ushort)c.A0);
                ram.WriteU16(c.A3 + 0X14, (ushort)c.A0);
                ram.WriteU16(c.A3 + 0x8, (ushort)c.A0);
                c.V1 += 0x10;
                ram.WriteU16(c.A3 + 0X26, (ushort)c.V1);
                c.A3 = ram.ReadU32(c.A3);
                // T4 walks a table of six signed halfword slot indexes at 0x801812D8.
                c.T4 = 0x80180000;
                c.T4 += 0x12D8;
                ram.WriteU32(c.S2 + 0X7C, c.A3);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = (uint)(short)ram.ReadU16(c.T4);
                    // The shifts compute index × 0xBC as ((3i << 4) − i) << 2 = 188i; for example,
                    // index 3 gives 0x234.
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 -= c.V1;
                    c.V0 = c.V0 << 2;
                    c.S1 = c.S2 + c.V0;
                    // The offset −0x6DC equals −0x758 + 0x7C, so this reads the +0x7C list head of
                    // slot i counted from the slot ten entries below.
                    c.S0 = ram.ReadU32(c.S1 - 0X6DC);
                    if (c.S0 != 0) {
                        do {
                            Interrupts.Poll(c, m);
                            c.T2 = ram.ReadU32(c.A3);
                            c.T0 = c.A3;
                            c.A2 = c.S0;
                            c.T1 = c.S0 + 0X30;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = ram.ReadU32(c.A2);
                                c.V1 = ram.ReadU32(c.A2 + 0X4);
                                c.A0 = ram.ReadU32(c.A2 + 0X8);
                                c.A1 = ram.ReadU32(c.A2 + 0XC);
                                ram.WriteU32(c.T0, c.V0);
                                ram.WriteU32(c.T0 + 0x4, c.V1);
                                ram.WriteU32(c.T0 + 0X8, c.A0);
                                ram.WriteU32(c.T0 + 0XC, c.A1);
                                c.A2 += 0x10;
                                if (c.A2 == c.T1) {
                                    break;
                                }
                                c.T0 += 0x10;
                            }
                            c.T0 += 0x10;
                            c.V0 = ram.ReadU32(c.A2);
                            ram.WriteU32(c.T0, c.V0);
                            ram.WriteU32(c.A3, c.T2);
                            // Copies made here change only +0xE (set to 0x219) and the link word;
                            // every other field keeps the source's value.
                            ram.WriteU16(c.A3 + 0XE, (ushort)c.T5);
                            c.S0 = ram.ReadU32(c.S0);
                            c.A3 = ram.ReadU32(c.A3);
                        } while (c.S0 != 0);
                    }
                    c.T3 += 1;
                    // Six table entries are processed.
                    c.V0 = (int)c.T3 < 6 ? 1u : 0;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.T4 += 2;
                }
                c.T4 += 2;
                // As in the set-up step, the remaining records go to +0x9C and each gets 8 in
                // +0x32.
                if (c.A3 == 0) {
                    ram.WriteU32(c.S2 + 0X9C, c.A3);
                }
                else {
                    ram.WriteU32(c.S2 + 0X9C, c.A3);
                    c.V0 = 8;
                    do {
                        Interrupts.Poll(c, m);
                        ram.WriteU16(c.A3 + 0X32, (ushort)c.V0);
                        c.A3 = ram.ReadU32(c.A3);
                    } while (c.A3 != 0);
                }
                c.V0 = ram.ReadU16(c.S2 + 0X2C);
                c.V1 = 0x28;
                // +0x84 = 0x28 seeds the index countdown used by the next states.
                ram.WriteU16(c.S2 + 0X84, (ushort)c.V1);
                goto inc_step;
            // Widening step: the detached record's left halfwords lose 6 and its right halfwords
            // gain 6 each frame.
            case_801B8218:
                c.A3 = ram.ReadU32(c.S2 + 0X80);
                c.A0 = ram.ReadU16(c.A3 + 0X8);
                c.V0 = 0xF0;
                ram.WriteU16(c.A3 + 0X2E, (ushort)c.V0);
                ram.WriteU16(c.A3 + 0X22, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.A3 + 0X14);
                ram.WriteU16(c.A3 + 0X16, (ushort)0);
                ram.WriteU16(c.A3 + 0xA, (ushort)0);
                c.A0 -= 0x6;
                ram.WriteU16(c.A3 + 0x8, (ushort)c.A0);
                c.V1 = (uint)(short)ram.ReadU16(c.A3 + 0x8);
                c.V0 += 6;
                ram.WriteU16(c.A3 + 0X20, (ushort)c.A0);
                ram.WriteU16(c.A3 + 0X14, (ushort)c.V0);
                // Continues only once the left edge has gone negative (top bits of the
                // sign-extended value set) and the right edge has reached 0x100 or more. For
                // example, starting at 0x80, frame 22 gives a left edge of −4 and a right edge of
                // 0x104.
                c.V1 = c.V1 & 0xF000;
                if (c.V1 == 0) {
                    ram.WriteU16(c.A3 + 0X2C, (ushort)c.V0);
                    goto epilogue;
                }
                ram.WriteU16(c.A3 + 0X2C, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.A3 + 0X2C);
                c.V0 &= 0xF00;
                if (c.V0 == 0) {
                    c.V1 = 0x100;
                    goto epilogue;
                }
                c.V1 = 0x100;
                c.A0 = 0x80080000;
                c.A0 -= 0x27A8;
                c.A1 = c.A0 + 0x1780;
                c.V0 = ram.ReadU16(c.A3 + 0X32);
                // The edges are pinned to 0 and 0x100, and bit 0x2 of +0x32 is cleared.
                ram.WriteU16(c.A3 + 0X20, (ushort)0);
                ram.WriteU16(c.A3 + 0x8, (ushort)0);
                ram.WriteU16(c.A3 + 0X2C, (ushort)c.V1);
                ram.WriteU16(c.A3 + 0x14, (ushort)c.V1);
                c.V0 = c.V0 & 0xFFFD;
                ram.WriteU16(c.A3 + 0X32, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S2 + 0X2C);
                c.V1 = 0x1;
                // +0x94 = 1, so the next state's first decrement reaches zero at once.
                ram.WriteU16(c.S2 + 0X94, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                // The step is stored before 0x801BFD64 is called, so it advances even when that
                // call returns zero.
                ram.WriteU16(c.S2 + 0X2C, (ushort)c.V0);
                c.RA = 0x801B82B4;
                // A0 = 0x8007D858 and A1 = 0x8007EFD8 are its arguments; a zero result skips the
                // companion set-up.
                Dispatcher.Call(c, m, 0x801BFD64);
                c.S1 = c.V0;
                if (c.S1 == 0) {
                    c.A0 = 0x3E;
                    goto epilogue;
                }
                c.A0 = 0x3E;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 0x801B82CC;
                // 0x801BE7C8 receives 0x3E, this entity and the new one.
                Dispatcher.Call(c, m, 0x801BE7C8);
                c.V0 = ram.ReadU16(c.S2 + 0x14);
                // The new entity takes this entity's +0x14, and its address is kept at +0xA4 for
                // the later steps and the second group.
                ram.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                ram.WriteU32(c.S2 + 0xA4, c.S1);
                goto epilogue;
            // Every frame this code falls through into case_801B83DC's body; it does its own work
            // only when the +0x94 timer expires.
            case_801B82E0:
                c.V0 = ram.ReadU16(c.S2 + 0X94);
                c.V0 -= 0x1;
                ram.WriteU16(c.S2 + 0X94, (ushort)c.V0);
                // Shifting left by 16 tests only the low 16 bits of the decremented timer.
                c.V0 = c.V0 << 16;
                if (c.V0 == 0) {
                    c.V0 = 0x80040000;
                    // Calls the function at 0x8003C7DC with 0x60D; that same function receives
                    // other single ids later on.
                    c.V0 = ram.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x60D;
                    c.RA = 0x801B8310;
                    Dispatcher.Call(c, m, c.V0);
                    c.T3 = 0;
                    c.S0 = ram.ReadU32(c.S2 + 0X7C);
                    // Follows +0x84 links from the +0x7C head; for example, +0x84 = 40 selects the
                    // record 40 links along, and zero or less keeps the head.
                    c.V1 = (uint)(short)ram.ReadU16(c.S2 + 0X84);
                    c.V0 = 0x4;
                    if ((int)c.V1 <= 0) {
                        ram.WriteU16(c.S2 + 0X94, (ushort)c.V0);
                    }
                    else {
                        // +0x94 is reset to 4, so this work repeats every fourth frame.
                        ram.WriteU16(c.S2 + 0X94, (ushort)c.V0);
                        do {
                            Interrupts.Poll(c, m);
                            c.S0 = ram.ReadU32(c.S0);
                            c.T3 += 1;
                            c.V0 = (int)c.T3 < (int)c.V1 ? 1u : 0;
                        } while (c.V0 != 0);
                    }
                    c.A0 = ram.ReadU32(c.S2 + 0X9C);
                    c.A1 = 4;
                    c.RA = 0x801B8348;
                    // BO0_FindFirstUnkPrim2 looks in the spare list with 4; nothing happens to the
                    // record if it returns zero.
                    BO0_FindFirstUnkPrim2(c, m);
                    c.A3 = c.V0;
                    if (c.A3 == 0) {
                        c.A1 = 1;
                    }
                    else {
                        c.A1 = 1;
                        c.A0 = c.S0;
                        c.A2 = c.A3;
                        c.A3 = 0x1F800000;
                        c.V0 = 0x1;
                        // +0x2B = 1 and bytes 0x24, 0x28, 0x2C, 0x21 are set; after the recursive
                        // call, bit 0x8 of +0x32 is set so the loops skip it.
                        ram.WriteU8(c.S0 + 0x2B, (byte)c.V0);
                        c.V0 = 0x24;
                        ram.WriteU8(c.S0 + 0X4, (byte)c.V0);
                        c.V0 = 0x28;
                        ram.WriteU8(c.S0 + 0X10, (byte)c.V0);
                        c.V0 = 0x2C;
                        ram.WriteU8(c.S0 + 0X1C, (byte)c.V0);
                        c.V0 = 0x21;
                        ram.WriteU8(c.S0 + 0X28, (byte)c.V0);
                        c.RA = 0x801B838C;
                        BO0_UnkRecursivePrimFunc2(c, m);
                        c.V0 = ram.ReadU16(c.S0 + 0X32);
                        c.V0 |= 0x8;
                        ram.WriteU16(c.S0 + 0X32, (ushort)c.V0);
                        // +0x84 drops by one per handled record. Going from 0 to −1 sends id 0x636
                        // and advances the step, which happens after indexes 40 down to 0 when
                        // every search succeeds.
                        c.V0 = ram.ReadU16(c.S2 + 0X84);
                        c.V0 -= 0x1;
                        ram.WriteU16(c.S2 + 0X84, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 < 0) {
                            c.V0 = 0x80040000;
                            c.V0 = ram.ReadU32(c.V0 - 0x3824);
                            c.A0 = 0x636;
                            c.RA = 0x801B83CC;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = ram.ReadU16(c.S2 + 0X2C);
                            c.V0 += 0x1;
                            ram.WriteU16(c.S2 + 0X2C, (ushort)c.V0);
                        }
                    }
                }
            // Fade step: runs every frame, either directly or after the code above.
            case_801B83DC:
                c.V0 = 0x80040000;
                // Bit 0 of the word at 0x8003C998 alternates the detached record's +0x32 between
                // 0x71 (bit set) and 8 (bit clear).
                c.V0 = ram.ReadU32(c.V0 - 0x3668);
                c.A3 = ram.ReadU32(c.S2 + 0X80);
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0) {
                    c.V0 = 0x71;
                }
                else {
                    c.V0 = 0x71;
                    c.V0 = 8;
                }
                ram.WriteU16(c.A3 + 0X32, (ushort)c.V0);
                // S1 starts at the signed +0x84 and gains one per active spare record; the step
                // advances only if it stays negative.
                c.S1 = (uint)(short)ram.ReadU16(c.S2 + 0X84);
                c.V0 = ram.ReadU16(c.S2 + 0X88);
                c.S0 = ram.ReadU32(c.S2 + 0X9C);
                // +0x88 counts frames of this step, and its parity sets the sideways direction
                // below.
                c.V0 = c.V0 + 1;
                if (c.S0 == 0) {
                    ram.WriteU16(c.S2 + 0X88, (ushort)c.V0);
                }
                else {
                    ram.WriteU16(c.S2 + 0X88, (ushort)c.V0);
                    c.S3 = 0xFFF8;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = ram.ReadU16(c.S0 + 0X32);
                        c.V0 &= 0x8;
                        if (c.V0 == 0) {
                            c.V0 = ram.ReadU8(c.S0 + 0X4);
                            // Adding 0xFF and storing a byte decrements the byte by one, wrapping
                            // 0 to 0xFF.
                            c.V0 += 0xFF;
                            ram.WriteU8(c.S0 + 0X4, (byte)c.V0);
                            c.V0 &= 0xF0;
                            // The high nibble of the new value picks the behaviour: 0 moves via
                            // grow_prim, 1 rises, 2–3 shift sideways, and 4 or more only count
                            // down.
                            c.V1 = c.V0 >> 4;
                            c.V0 = 1;
                            // Nibble 1 falls through to the 0x10 test and then to shift_prim.
                            if (c.V1 == c.V0) {
                                c.S1 += 1;
                            }
                            else {
                                c.S1 += 1;
                                c.V0 = (int)c.V1 < 2 ? 1u : 0;
                                if (c.V0 != 0) {
                                    if (c.V1 != 0) {
                                        goto next_prim_2;
                                    }
                                    // A zero nibble goes to grow_prim; the nonzero branch above
                                    // cannot be taken here since the nibble is below 2 and not 1.
                                    goto grow_prim;
                                }
                                c.V0 = (int)c.V1 < 4 ? 1u : 0;
                                if (c.V0 == 0) {
                                    goto next_prim_2;
                                }
                                // For nibbles 2 and 3, an odd +0x88 adds 1 to all four first
                                // halfwords and an even one subtracts 1.
                                c.V0 = ram.ReadU16(c.S2 + 0X88);
                                c.V0 &= 0x1;
                                if (c.V0 != 0) {
                                    c.V0 = ram.ReadU16(c.S0 + 0X8);
                                    c.V1 = ram.ReadU16(c.S0 + 0X14);
                                    c.V0 += 1;
                                    ram.WriteU16(c.S0 + 0X8, (ushort)c.V0);
                                    c.V0 = ram.ReadU16(c.S0 + 0X20);
                                    c.V1 += 1;
                                    ram.WriteU16(c.S0 + 0X14, (ushort)c.V1);
                                    c.V1 = ram.ReadU16(c.S0 + 0X2C);
                                    c.V0 += 1;
                                    c.V1 += 1;
                                }
                                else {
                                    c.V0 = ram.ReadU16(c.S0 + 0X8);
                                    c.V1 = ram.ReadU16(c.S0 + 0X14);
                                    c.V0 -= 1;
                                    ram.WriteU16(c.S0 + 0X8, (ushort)c.V0);
                                    c.V0 = ram.ReadU16(c.S0 + 0X20);
                                    c.V1 -= 1;
                                    ram.WriteU16(c.S0 + 0X14, (ushort)c.V1);
                                    c.V1 = ram.ReadU16(c.S0 + 0X2C);
                                    c.V0 -= 1;
                                    c.V1 -= 1;
                                }
                                ram.WriteU16(c.S0 + 0X20, (ushort)c.V0);
                                ram.WriteU16(c.S0 + 0X2C, (ushort)c.V1);
                                goto next_prim_2;
                            }
                            c.V1 = ram.ReadU8(c.S0 + 0X4);
                            c.V0 = 0x10;
                            // At exactly 0x10, the record tries to hand off to one from the spare
                            // list.
                            if (c.V1 == c.V0) {
                                c.A0 = ram.ReadU32(c.S2 + 0X9C);
                                c.A1 = 4;
                                c.RA = 0x801B8508;
                                BO0_FindFirstUnkPrim2(c, m);
                                c.A3 = c.V0;
                                if (c.A3 == 0) {
                                    c.A0 = c.S0;
                                }
                                else {
                                    c.A0 = c.S0;
                                    c.A1 = 1;
                                    c.A2 = c.A3;
                                    c.A3 = 0x1F800000;
                                    // On success, +0x2B is briefly 3 for the recursive call, bytes
                                    // 0xD, 6, 0xE, 0x14 are set, and the record is then hidden
                                    // with +0x2B cleared.
                                    c.V0 = 0x3;
                                    ram.WriteU8(c.S0 + 0x2B, (byte)c.V0);
                                    c.V0 = 0xD;
                                    ram.WriteU8(c.S0 + 0X4, (byte)c.V0);
                                    c.V0 = 0x6;
                                    ram.WriteU8(c.S0 + 0X10, (byte)c.V0);
                                    c.V0 = 0xE;
                                    ram.WriteU8(c.S0 + 0X1C, (byte)c.V0);
                                    c.V0 = 0x14;
                                    ram.WriteU8(c.S0 + 0X28, (byte)c.V0);
                                    c.RA = 0x801B854C;
                                    BO0_UnkRecursivePrimFunc2(c, m);
                                    c.V0 = 8;
                                    ram.WriteU16(c.S0 + 0X32, (ushort)c.V0);
                                    ram.WriteU8(c.S0 + 0x2B, (byte)0);
                                    goto shift_prim;
                                }
                                c.RA = 0x801B8564;
                                // With no record found, byte +4 gains 0 to 15. For example, 0x10 +
                                // 9 gives 0x19, which keeps it in nibble 1 for nine more frames.
                                Random_bo0(c, m);
                                c.V1 = ram.ReadU8(c.S0 + 0X4);
                                c.V0 &= 0xF;
                                c.V1 += c.V0;
                                ram.WriteU8(c.S0 + 0X4, (byte)c.V1);
                            }
                        // Rises one unit per frame by subtracting 1 from the four second
                        // halfwords.
                        shift_prim:
                            c.V0 = ram.ReadU16(c.S0 + 0XA);
                            c.V1 = ram.ReadU16(c.S0 + 0X16);
                            c.V0 -= 1;
                            ram.WriteU16(c.S0 + 0XA, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 0X22);
                            c.V1 -= 1;
                            ram.WriteU16(c.S0 + 0X16, (ushort)c.V1);
                            c.V1 = ram.ReadU16(c.S0 + 0X2E);
                            c.V0 -= 1;
                            c.V1 -= 1;
                            ram.WriteU16(c.S0 + 0X22, (ushort)c.V0);
                            ram.WriteU16(c.S0 + 0X2E, (ushort)c.V1);
                            goto next_prim_2;
                        // Same offset rule as the spare loop above: (v >> 1) − 8 is added to each
                        // second halfword. For example, v = 6 adds −5.
                        grow_prim:
                            c.V1 = ram.ReadU8(c.S0 + 0X4);
                            c.A0 = ram.ReadU8(c.S0 + 0X4);
                            c.A1 = ram.ReadU8(c.S0 + 0X4);
                            c.A2 = ram.ReadU8(c.S0 + 0X4);
                            c.V0 = ram.ReadU16(c.S0 + 0XA);
                            c.V1 = c.V1 >> 1;
                            c.A0 = c.A0 >> 1;
                            c.A1 = c.A1 >> 1;
                            c.A2 = c.A2 >> 1;
                            c.V1 = c.V1 + c.S3;
                            c.V0 = c.V0 + c.V1;
                            c.A0 = c.A0 + c.S3;
                            ram.WriteU16(c.S0 + 0XA, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 0X16);
                            c.A1 = c.A1 + c.S3;
                            c.V0 = c.V0 + c.A0;
                            ram.WriteU16(c.S0 + 0X16, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 0X22);
                            c.A2 = c.A2 + c.S3;
                            c.V0 = c.V0 + c.A1;
                            ram.WriteU16(c.S0 + 0X22, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 0X2E);
                            c.V1 = ram.ReadU8(c.S0 + 0X4);
                            c.V0 = c.V0 + c.A2;
                            // When byte +4 reaches zero, the record is hidden and +0x2B is
                            // cleared.
                            if (c.V1 != 0) {
                                ram.WriteU16(c.S0 + 0X2E, (ushort)c.V0);
                            }
                            else {
                                ram.WriteU16(c.S0 + 0X2E, (ushort)c.V0);
                                c.V0 = 8;
                                ram.WriteU16(c.S0 + 0X32, (ushort)c.V0);
                                ram.WriteU8(c.S0 + 0x2B, (byte)0);
                            }
                        }
                    next_prim_2:
                        c.S0 = ram.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // Advance needs a negative total, which means +0x84 is below zero and no spare
                // record is active.
                if ((int)c.S1 >= 0) {
                    c.V0 = 2;
                    goto epilogue;
                }
                c.V0 = 2;
                // Writes 2 to the shared byte, then increments the companion's step at +0x2C as
                // well as this entity's.
                c.S1 = ram.ReadU32(c.S2 + 0XA4);
                ram.WriteU8(c.S2 - 0x6BD, (byte)c.V0);
                c.V0 = ram.ReadU16(c.S1 + 0X2C);
                c.V0 += 1;
                ram.WriteU16(c.S1 + 0X2C, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S2 + 0X2C);
                c.V0 += 1;
                goto store_step;
            // Narrowing step: the left halfwords gain 2 and the right lose 2 each frame, with
            // +0x32 held at 0x71.
            case_801B8658:
                c.A3 = ram.ReadU32(c.S2 + 0X80);
                c.A0 = ram.ReadU16(c.A3 + 0X8);
                c.A1 = ram.ReadU16(c.A3 + 0X14);
                c.V0 = 0x71;
                ram.WriteU16(c.A3 + 0X32, (ushort)c.V0);
                c.A0 += 2;
                ram.WriteU16(c.A3 + 0X8, (ushort)c.A0);
                c.A2 = (uint)(short)ram.ReadU16(c.A3 + 0x8);
                c.A1 -= 2;
                ram.WriteU16(c.A3 + 0X14, (ushort)c.A1);
                c.V1 = (uint)(short)ram.ReadU16(c.A3 + 0X14);
                c.V0 = 0xF0;
                ram.WriteU16(c.A3 + 0X16, (ushort)0);
                ram.WriteU16(c.A3 + 0xA, (ushort)0);
                ram.WriteU16(c.A3 + 0X2E, (ushort)c.V0);
                ram.WriteU16(c.A3 + 0X22, (ushort)c.V0);
                ram.WriteU16(c.A3 + 0X20, (ushort)c.A0);
                // Finishes once the right edge passes the left. For example, starting at 0 and
                // 0x100, frame 64 gives 0x80 and 0x80, which still continues, and frame 65 gives
                // 0x82 and 0x7E, which hides the record.
                c.V1 = (int)c.V1 < (int)c.A2 ? 1u : 0;
                if (c.V1 == 0) {
                    ram.WriteU16(c.A3 + 0X2C, (ushort)c.A1);
                    goto epilogue;
                }
                ram.WriteU16(c.A3 + 0X2C, (ushort)c.A1);
                c.V0 = 8;
                ram.WriteU16(c.A3 + 0X32, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S2 + 0X2C);
                c.V1 = 0x1;
                ram.WriteU16(c.S2 + 0X94, (ushort)c.V1);
                goto inc_step;
            // Requests a second companion from 0x801BFD64 with A0 = 0x8007A958 and A1 =
            // 0x8007C0D8; a zero result leaves the step unchanged.
            case_801B86C4:
                c.A0 = 0x80080000;
                c.A0 -= 0x56A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801B86D4;
                Dispatcher.Call(c, m, 0x801BFD64);
                c.S1 = c.V0;
                if (c.S1 == 0) {
                    c.A0 = 0x3F;
                    goto epilogue;
                }
                c.A0 = 0x3F;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 0x801B86EC;
                // 0x801BE7C8 receives 0x3F, this entity and the new one.
                Dispatcher.Call(c, m, 0x801BE7C8);
                c.V0 = ram.ReadU16(c.S1 + 0x6);
                c.V1 = 0x1;
                // The new entity's +0x30 is cleared and its +6 lowered by 0x28. The words at
                // 0x80181190 and 0x80097928 become 1, and 0x80097910 becomes 0x317.
                ram.WriteU16(c.S1 + 0X30, (ushort)0);
                c.At = 0x80180000;
                ram.WriteU32(c.At + 0X1190, c.V1);
                c.At = 0x80090000;
                ram.WriteU32(c.At + 0X7928, c.V1);
                c.V0 = c.V0 - 0x28;
                ram.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S2 + 0X2C);
                c.V1 = 0x317;
                c.At = 0x80090000;
                ram.WriteU32(c.At + 0X7910, c.V1);
            // Shared tail: V0 must already hold the current step read from +0x2C when control
            // jumps here.
            inc_step:
                c.V0 += 0x1;
            // case_801B83DC enters here with V0 already incremented.
            store_step:
                ram.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                goto epilogue;
            // Each frame calls the function at 0x8003C7F8 and stays in this step while it returns
            // nonzero.
            case_801B872C:
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x3808);
                c.RA = 0x801B8740;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0) {
                    goto epilogue;
                }
                // Sends the value held at 0x80097910 (0x317 as set by the step above) to the
                // function at 0x8003C7DC, clears 0x80097928, and then destroys the entity.
                c.A0 = 0x80090000;
                c.A0 = ram.ReadU32(c.A0 + 0X7910);
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x3824);
                c.At = 0x80090000;
                ram.WriteU32(c.At + 0X7928, 0);
                c.RA = 0x801B8768;
                Dispatcher.Call(c, m, c.V0);
            // Also reached when the set-up step's record request returned −1.
            destroy:
                c.A0 = c.S2;
                c.RA = 0x801B8770;
                DestroyEntity_bo0(c, m);
            }
        // Restores RA and S0–S4 from the frame and closes it; this is the only exit that does so.
        epilogue:
            c.RA = ram.ReadU32(c.SP + 0X2C);
            c.S4 = ram.ReadU32(c.SP + 0X28);
            c.S3 = ram.ReadU32(c.SP + 0X24);
            c.S2 = ram.ReadU32(c.SP + 0X20);
            c.S1 = ram.ReadU32(c.SP + 0X1C);
            c.S0 = ram.ReadU32(c.SP + 0X18);
            c.SP += 0x30;
            return;
        // Set-up for the second group: initialise with 0x80180720, then claim a record block of
        // 0x30.
        case_801B8DF0:
            c.A0 = 0x80180000;
            c.A0 += 0x720;
            c.RA = 0x801B8E00;
            BO0_InitializeEntity(c, m);
            c.A0 = 4;
            c.V0 = 0x38;
            // Byte +0x47 = 0x38 and halfword +0x12 = 0xFFC8, which is −0x38 as a signed 16-bit
            // value.
            ram.WriteU8(c.S2 + 0x47, (byte)c.V0);
            c.V0 = 0xFFFFFFC8;
            ram.WriteU16(c.S2 + 0x12, (ushort)c.V0);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3820);
            c.A1 = 0x30;
            c.RA = 0x801B8E28;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // On −1 the entity goes to DestroyEntity_bo0 at the end of this block, and control
            // still continues at after_init like the success path.
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
            }
            else {
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                // Same 52-byte stride from 0x80086FEC as in the first set-up step.
                c.S1 = c.V0 + c.V1;
                c.V1 = 0x800000;
                c.A3 = 0x1A;
                c.A2 = 0x15F;
                ram.WriteU32(c.S2 + 0X64, c.A0);
                c.A0 = 0x60;
                c.V0 = ram.ReadU32(c.S2 + 0X34);
                c.A1 = 0x9E;
                ram.WriteU32(c.S2 + 0X7C, c.S1);
                c.V0 |= c.V1;
                ram.WriteU32(c.S2 + 0X34, c.V0);
                c.V0 = 5;
                c.V1 = 0x10;
                // First record: byte +7 = 5, halfwords +0xE = 0x15F, +0x1A = 0x1A, +0x26 = 0x9E
                // and +0x32 = 0x37, plus a set of fixed byte values.
                ram.WriteU8(c.S1 + 0x7, (byte)c.V0);
                c.V0 = 0x14;
                ram.WriteU8(c.S1 + 0x24, (byte)c.V0);
                ram.WriteU8(c.S1 + 0x19, (byte)c.V0);
                ram.WriteU8(c.S1 + 0x25, (byte)c.V0);
                c.V0 = 0x40;
                ram.WriteU8(c.S1 + 0xC, (byte)c.V1);
                ram.WriteU8(c.S1 + 0x18, (byte)c.V1);
                ram.WriteU8(c.S1 + 0xD, (byte)c.V1);
                c.V1 = 0x80;
                ram.WriteU8(c.S1 + 0x5, (byte)c.V0);
                ram.WriteU8(c.S1 + 0x6, (byte)c.V0);
                c.V0 = 0x37;
                ram.WriteU16(c.S1 + 0x1A, (ushort)c.A3);
                ram.WriteU16(c.S1 + 0xE, (ushort)c.A2);
                ram.WriteU8(c.S1 + 0x4, (byte)c.A0);
                ram.WriteU8(c.S1 + 0x10, (byte)c.V1);
                ram.WriteU8(c.S1 + 0x11, (byte)c.V1);
                ram.WriteU8(c.S1 + 0x12, (byte)c.A0);
                ram.WriteU8(c.S1 + 0x1C, (byte)0);
                ram.WriteU8(c.S1 + 0x1D, (byte)0);
                ram.WriteU8(c.S1 + 0x1E, (byte)0);
                ram.WriteU16(c.S1 + 0x26, (ushort)c.A1);
                ram.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                // Second record, kept at +0x80: byte +7 = 3, and the same +0xE, +0x1A and +0x26;
                // it starts with 8 in +0x32.
                c.S1 = ram.ReadU32(c.S1);
                c.V0 = 3;
                ram.WriteU32(c.S2 + 0X80, c.S1);
                ram.WriteU8(c.S1 + 0x7, (byte)c.V0);
                c.V0 = 0xE8;
                ram.WriteU8(c.S1 + 0x24, (byte)c.V0);
                ram.WriteU8(c.S1 + 0xC, (byte)c.V0);
                c.V0 = 0xF8;
                ram.WriteU16(c.S1 + 0x1A, (ushort)c.A3);
                ram.WriteU16(c.S1 + 0xE, (ushort)c.A2);
                ram.WriteU8(c.S1 + 0x30, (byte)c.V0);
                ram.WriteU8(c.S1 + 0x18, (byte)c.V0);
                ram.WriteU8(c.S1 + 0x19, (byte)c.V1);
                ram.WriteU8(c.S1 + 0x4, (byte)0);
                ram.WriteU8(c.S1 + 0x5, (byte)0);
                ram.WriteU8(c.S1 + 0x6, (byte)0);
                // Word copies move the zeroed bytes +4..+7 into +0x1C and +0x10, and the edited
                // +0x1C word into +0x28, so byte +7's value travels with them.
                c.A0 = ram.ReadU32(c.S1 + 0x4);
                c.V0 = 0x86;
                ram.WriteU8(c.S1 + 0xD, (byte)c.V1);
                ram.WriteU8(c.S1 + 0x31, (byte)c.V0);
                ram.WriteU8(c.S1 + 0x25, (byte)c.V0);
                ram.WriteU32(c.S1 + 0x1C, c.A0);
                ram.WriteU8(c.S1 + 0x1C, (byte)c.V1);
                ram.WriteU8(c.S1 + 0x1D, (byte)c.V1);
                c.V1 = ram.ReadU32(c.S1 + 0x4);
                c.V0 = 0x30;
                ram.WriteU16(c.S1 + 0x26, (ushort)c.A1);
                ram.WriteU8(c.S1 + 0x1E, (byte)c.V0);
                c.A0 = ram.ReadU32(c.S1 + 0x1C);
                c.V0 = 8;
                ram.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                ram.WriteU32(c.S1 + 0x10, c.V1);
                ram.WriteU32(c.S1 + 0x28, c.A0);
                // Records after the second are kept at +0x84 and each gets 8 in +0x32.
                c.S1 = ram.ReadU32(c.S1);
                if (c.S1 == 0) {
                    ram.WriteU32(c.S2 + 0X84, c.S1);
                    goto after_init;
                }
                ram.WriteU32(c.S2 + 0X84, c.S1);
                ram.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S1 = ram.ReadU32(c.S1);
                    if (c.S1 == 0) {
                        goto after_init;
                    }
                    ram.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                }
            }
            c.A0 = c.S2;
            c.RA = 0x801B8FA0;
            DestroyEntity_bo0(c, m);
        // Moves the entity one step along an angle derived from the companion at +0xA4.
        after_init:
            c.S3 = ram.ReadU32(c.S2 + 0XA4);
            c.V0 = ram.ReadU16(c.S3 + 0x1E);
            // Angle = 0x900 − companion +0x1E. When +0x14 is nonzero it becomes 0x800 − (0x900 −
            // a) = a − 0x100.
            c.V1 = 0x900;
            c.V1 = c.V1 - c.V0;
            c.V0 = ram.ReadU16(c.S2 + 0x14);
            if (c.V0 == 0) {
                c.A0 = c.V1;
            }
            else {
                c.A0 = c.V1;
                c.V0 = 0x800;
                c.A0 = c.V0 - c.V1;
            }
            // Sign-extends the angle to 16 bits before rcos and rsin receive it.
            c.S0 = c.A0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801B8FDC;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (v << 4) >> 12 keeps v / 256 rounded down, so a result of 4096 moves +2 by 16 and
            // −4096 by −16.
            c.V0 = c.V0 << 4;
            c.V1 = ram.ReadU16(c.S2 + 0x2);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            ram.WriteU16(c.S2 + 0x2, (ushort)c.V1);
            c.RA = 0x801B8FF8;
            SoTN_main.rsin(c, m);
            c.A0 = 0x81A;
            c.V0 = c.V0 << 4;
            // Negated, so a positive rsin result lowers the halfword at +6.
            c.V0 = 0 - c.V0;
            c.V1 = ram.ReadU16(c.S2 + 0x6);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            ram.WriteU16(c.S2 + 0x6, (ushort)c.V1);
            c.RA = 0x801B9018;
            // func_801C55AC runs with A0 = 0x81A, then func_801B9BCC, and the return skips the
            // restore.
            func_801C55AC(c, m);
            func_801B9BCC(c, m);
            return;
        // Sets a velocity from the same angle: rcos << 7 into word +0x8 and −(rsin << 7) into word
        // +0xC. For example, 4096 gives 0x80000.
        case_801B9020:
            c.S3 = ram.ReadU32(c.S2 + 0XA4);
            c.V0 = ram.ReadU16(c.S3 + 0X1E);
            c.V1 = 0x900;
            c.V1 = c.V1 - c.V0;
            c.V0 = ram.ReadU16(c.S2 + 0x14);
            if (c.V0 == 0) {
                c.A0 = c.V1;
            }
            else {
                c.A0 = c.V1;
                c.V0 = 0x800;
                c.A0 = c.V0 - c.V1;
            }
            c.S0 = c.A0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801B905C;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 7;
            ram.WriteU32(c.S2 + 0x8, c.V0);
            c.RA = 0x801B906C;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 7;
            c.S1 = ram.ReadU32(c.S2 + 0X7C);
            c.V1 = ram.ReadU16(c.S2 + 0x2);
            c.V0 = 0 - c.V0;
            ram.WriteU32(c.S2 + 0xC, c.V0);
            // The +0x7C record's first three groups are placed at the entity's position.
            ram.WriteU16(c.S1 + 0X20, (ushort)c.V1);
            ram.WriteU16(c.S1 + 0x14, (ushort)c.V1);
            ram.WriteU16(c.S1 + 0x8, (ushort)c.V1);
            c.V0 = ram.ReadU16(c.S2 + 0x6);
            ram.WriteU16(c.S1 + 0X22, (ushort)c.V0);
            ram.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            ram.WriteU16(c.S1 + 0xA, (ushort)c.V0);
            func_801B9AB4(c, m);
            return;
        // Moves the entity with func_801BF8A8, then checks its position plus the halfwords at
        // 0x8007308E and 0x80073092.
        case_801B90A4:
            c.RA = 0x801B90AC;
            func_801BF8A8(c, m);
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU16(c.V1 + 0X308E);
            c.V0 = ram.ReadU16(c.S2 + 0x2);
            c.A3 = 0x80070000;
            c.A3 = ram.ReadU16(c.A3 + 0X3092);
            c.A1 = c.V1 + c.V0;
            c.A0 = c.A1;
            c.V0 = ram.ReadU16(c.S2 + 0x6);
            c.V1 = ram.ReadU16(c.S2 + 0X14);
            if (c.V1 == 0) {
                c.A2 = c.A3 + c.V0;
            }
            else {
                // When +0x14 is nonzero, the horizontal sum is mirrored as 0x200 − sum.
                c.A2 = c.A3 + c.V0;
                c.V0 = 0x200;
                c.A0 = c.V0 - c.A1;
            }
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Below 0x30 (signed), clears byte +0xA9 of the companion and leaves through
            // func_801B9BC4. For example, a sum of 0x1E0 mirrored gives 0x20, which leaves.
            c.V0 = (int)c.V0 < 0x30 ? 1u : 0;
            if (c.V0 == 0) {
                c.A0 = c.S2;
            }
            else {
                c.A0 = c.S2;
                c.S3 = ram.ReadU32(c.S2 + 0XA4);
                ram.WriteU8(c.S3 + 0xA9, (byte)0);
                func_801B9BC4(c, m);
                return;
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A vertical sum of 0x1D1 or more is clamped so the sum equals 0x1D0. For example,
            // 0x100 at 0x80073092 sets +6 to 0xD0.
            c.V0 = (int)c.V0 < 0x1D1 ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = 0x1D0;
            }
            else {
                c.V0 = 0x1D0;
                c.S1 = ram.ReadU32(c.S2 + 0X80);
                c.V0 = c.V0 - c.A3;
                ram.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S2 + 0X2C);
                c.V1 = 0x20;
                // In this group, +0x9C is used as a 16-bit countdown, starting at 0x20.
                ram.WriteU16(c.S2 + 0X9C, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S2 + 0X2C, (ushort)c.V0);
                c.V0 = 0x37;
                // The +0x80 record gets +0x32 = 0x37, bottom halfwords at the clamped position,
                // top halfwords 8 above them, and all four first halfwords at the entity's +2.
                ram.WriteU16(c.S1 + 0X32, (ushort)c.V0);
                c.V1 = ram.ReadU16(c.S2 + 0x6);
                ram.WriteU16(c.S1 + 0X2E, (ushort)c.V1);
                c.V0 = ram.ReadU16(c.S1 + 0X2E);
                ram.WriteU16(c.S1 + 0X22, (ushort)c.V1);
                c.V0 = c.V0 - 0x8;
                ram.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                ram.WriteU16(c.S1 + 0xa, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S2 + 0x2);
                ram.WriteU16(c.S1 + 0X20, (ushort)c.V0);
                ram.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                ram.WriteU16(c.S1 + 0X2C, (ushort)c.V0);
                ram.WriteU16(c.S1 + 0X14, (ushort)c.V0);
            }
            // The +0x7C record's second and third groups follow the entity, and the third is
            // offset by 2.
            c.S1 = ram.ReadU32(c.S2 + 0X7C);
            c.V0 = ram.ReadU16(c.S2 + 0x2);
            ram.WriteU16(c.S1 + 0X20, (ushort)c.V0);
            ram.WriteU16(c.S1 + 0X14, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 0X20);
            c.V1 = ram.ReadU16(c.S2 + 0x6);
            c.V0 = c.V0 + 0x2;
            ram.WriteU16(c.S1 + 0X22, (ushort)c.V1);
            ram.WriteU16(c.S1 + 0x16, (ushort)c.V1);
            ram.WriteU16(c.S1 + 0X20, (ushort)c.V0);
            func_801B9BCC(c, m);
            return;
        // Swing step: the record at +0x7C is anchored at the companion and its end is aimed with
        // ratan2.
        case_801B91A8:
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3668);
            // The id 0x61F is sent only when the low four bits of the word at 0x8003C998 are zero.
            c.V0 = c.V0 & 0xF;
            if (c.V0 == 0) {
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x61F;
                c.RA = 0x801B91D4;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V1 = ram.ReadU16(c.S2 + 0X30);
            c.V0 = ram.ReadU16(c.S2 + 0X14);
            c.S1 = ram.ReadU32(c.S2 + 0X7C);
            // The third group's first halfword moves +2 when +0x30 differs from +0x14, otherwise
            // −2.
            if (c.V1 != c.V0) {
                c.V0 = ram.ReadU16(c.S1 + 0X14);
                c.V0 = c.V0 + 0x2;
            }
            else {
                c.V0 = ram.ReadU16(c.S1 + 0X14);
                c.V0 = c.V0 - 0x2;
            }
            ram.WriteU16(c.S1 + 0X14, (ushort)c.V0);
            c.S3 = ram.ReadU32(c.S2 + 0XA4);
            c.V0 = ram.ReadU16(c.S3 + 0x2);
            ram.WriteU16(c.S1 + 0x8, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S3 + 0x6);
            ram.WriteU16(c.S1 + 0xA, (ushort)c.V0);
            // Same angle rule as at after_init.
            c.V1 = ram.ReadU16(c.S3 + 0x1E);
            c.V0 = 0x900;
            c.V1 = c.V0 - c.V1;
            c.V0 = ram.ReadU16(c.S2 + 0x14);
            if (c.V0 == 0) {
                c.A0 = c.V1;
            }
            else {
                c.A0 = c.V1;
                c.V0 = 0x800;
                c.A0 = c.V0 - c.V1;
            }
            c.S0 = c.A0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801B9258;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 4;
            c.V1 = ram.ReadU16(c.S1 + 0x8);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            ram.WriteU16(c.S1 + 0x8, (ushort)c.V1);
            c.RA = 0x801B9274;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = 0 - c.V0;
            c.V0 = (uint)((int)c.V0 >> 12);
            // dy = new first-group second halfword − +0x16, and dx = +0x8 − +0x14, both
            // sign-extended to 16 bits.
            c.V1 = ram.ReadU16(c.S1 + 0xA);
            c.A0 = ram.ReadU16(c.S1 + 0x16);
            c.A1 = ram.ReadU16(c.S1 + 0x8);
            c.V1 = c.V1 + c.V0;
            c.A0 = c.V1 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = ram.ReadU16(c.S1 + 0x14);
            c.A0 = 0 - c.A0;
            ram.WriteU16(c.S1 + 0xA, (ushort)c.V1);
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801B92B8;
            // ratan2 receives A0 = −dy and A1 = dx.
            SoTN_main.ratan2(c, m);
            c.A1 = c.V0;
            // With r as the result, +0x1E becomes 0x100 − r when +0x14 is zero, otherwise r −
            // 0x700; A0 keeps −r for the release below.
            c.V1 = 0 - c.A1;
            c.V0 = ram.ReadU16(c.S2 + 0x14);
            if (c.V0 != 0) {
                c.A0 = c.V1;
            }
            else {
                c.A0 = c.V1;
                c.V0 = c.V1 + 0x100;
                goto store_angle;
            }
            c.V0 = c.A1 - 0x700;
        store_angle:
            ram.WriteU16(c.S3 + 0x1E, (ushort)c.V0);
            c.V0 = (uint)(short)ram.ReadU16(c.S2 + 0X9C);
            // While the +0x9C countdown is below 0x10, the fourth group's first halfword drifts by
            // ±2 using the same rule.
            c.V0 = (int)c.V0 < 0x10 ? 1u : 0;
            if (c.V0 != 0) {
                c.V1 = ram.ReadU16(c.S2 + 0X30);
                c.V0 = ram.ReadU16(c.S2 + 0X14);
                if (c.V1 != c.V0) {
                    c.V0 = ram.ReadU16(c.S1 + 0X20);
                    c.V0 = c.V0 + 0x2;
                }
                else {
                    c.V0 = ram.ReadU16(c.S1 + 0X20);
                    c.V0 = c.V0 - 0x2;
                }
                ram.WriteU16(c.S1 + 0X20, (ushort)c.V0);
            }
            c.V1 = ram.ReadU16(c.S1 + 0X14);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3668);
            c.S1 = ram.ReadU32(c.S2 + 0X80);
            // The +0x80 record's first halfwords copy the +0x14 value, and +0x32 is 0x37 when bit
            // 0 of the word at 0x8003C998 is set, otherwise 0x77.
            c.V0 = c.V0 & 0x1;
            ram.WriteU16(c.S1 + 0X20, (ushort)c.V1);
            if (c.V0 == 0) {
                ram.WriteU16(c.S1 + 0x8, (ushort)c.V1);
            }
            else {
                ram.WriteU16(c.S1 + 0x8, (ushort)c.V1);
                c.V0 = 0x37;
                goto store_flags;
            }
            c.V0 = 0x77;
        store_flags:
            ram.WriteU16(c.S1 + 0X32, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU16(c.V0 + 0X308E);
            c.V0 = c.V1 + c.V0;
            c.V0 = c.V0 - 0x30;
            c.V0 = c.V0 & 0xFFFF;
            // Unsigned wrap makes this true only for 0x30 ≤ sum ≤ 0x1D0. For example, a sum of
            // 0x20 becomes 0xFFF0, which fails, so the countdown is forced to 1 and release
            // happens this frame.
            c.V0 = c.V0 < 0x1A1 ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = 0x1;
            }
            else {
                c.V0 = 0x1;
                ram.WriteU16(c.S2 + 0X9C, (ushort)c.V0);
            }
            c.V0 = ram.ReadU16(c.S2 + 0X9C);
            c.V0 = c.V0 - 0x1;
            ram.WriteU16(c.S2 + 0X9C, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // Until the countdown reaches zero, only func_801B9BCC runs.
            if (c.V0 != 0) {
                c.S0 = 0x800;
                func_801B9BCC(c, m);
                return;
            }
            c.S0 = 0x800;
            // Release angle = 0x800 − (−r) = 0x800 + r, sign-extended; the entity jumps to the
            // first group's position.
            c.S0 = c.S0 - c.A0;
            c.S1 = ram.ReadU32(c.S2 + 0X7C);
            c.S0 = c.S0 << 16;
            c.V0 = ram.ReadU16(c.S1 + 0x8);
            c.S0 = (uint)((int)c.S0 >> 16);
            ram.WriteU16(c.S2 + 0x2, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 0xA);
            c.A0 = c.S0;
            ram.WriteU16(c.S2 + 0x6, (ushort)c.V0);
            c.RA = 0x801B93C0;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // The velocity is set as in the earlier velocity step, and the step advances.
            c.V0 = c.V0 << 7;
            ram.WriteU32(c.S2 + 0x8, c.V0);
            c.RA = 0x801B93D0;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 7;
            c.V1 = ram.ReadU16(c.S2 + 0X2C);
            c.V0 = 0 - c.V0;
            ram.WriteU32(c.S2 + 0xC, c.V0);
            c.V1 = c.V1 + 0x1;
            ram.WriteU16(c.S2 + 0X2C, (ushort)c.V1);
            func_801B9BCC(c, m);
            return;
        // Travel step: the +0x7C record's end drifts by ±2 until its third-group halfword equals
        // the second's.
        case_801B93EC:
            c.S1 = ram.ReadU32(c.S2 + 0X7C);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0X20);
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0X14);
            if (c.V1 == c.V0) {
                c.A0 = c.V1;
            }
            else {
                c.A0 = c.V1;
                c.V1 = ram.ReadU16(c.S2 + 0X30);
                c.V0 = ram.ReadU16(c.S2 + 0X14);
                if (c.V1 != c.V0) {
                    c.V0 = c.A0 + 0X2;
                }
                else {
                    c.V0 = c.A0 + 0x2;
                    c.V0 = c.A0 - 0x2;
                }
                ram.WriteU16(c.S1 + 0X20, (ushort)c.V0);
            }
            c.RA = 0x801B942C;
            // After func_801BF8A8 moves the entity, a vertical sum of 0x1D1 or more hides the
            // record, clamps the position to 0x1D0, restarts the countdown at 0x20 and advances
            // the step.
            func_801BF8A8(c, m);
            c.A0 = 0x80070000;
            c.A0 += 0x3092;
            c.V0 = ram.ReadU16(c.A0);
            c.V1 = ram.ReadU16(c.S2 + 0X6);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0x1D1 ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = 8;
            }
            else {
                c.V0 = 8;
                ram.WriteU16(c.S1 + 0X32, (ushort)c.V0);
                c.A0 = ram.ReadU16(c.A0);
                c.V1 = ram.ReadU16(c.S2 + 0X2C);
                c.V0 = 0x20;
                ram.WriteU16(c.S2 + 0X9C, (ushort)c.V0);
                c.V0 = 0x1D0;
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 - c.A0;
                ram.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                ram.WriteU16(c.S2 + 0X2C, (ushort)c.V1);
            }
            // The first group follows the entity whether or not it was clamped.
            c.S1 = ram.ReadU32(c.S2 + 0X7C);
            c.V0 = ram.ReadU16(c.S2 + 0x2);
            ram.WriteU16(c.S1 + 0x8, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S2 + 0x6);
            ram.WriteU16(c.S1 + 0xA, (ushort)c.V0);
            func_801B9BCC(c, m);
            return;
        // The +0x80 record's top halfwords grow by 1 per frame until they reach the bottom
        // halfword at +0x22.
        case_801B949C:
            c.S1 = ram.ReadU32(c.S2 + 0X80);
            c.V0 = ram.ReadU16(c.S1 + 0xA);
            c.A0 = (uint)(short)ram.ReadU16(c.S1 + 0x22);
            c.V0 = c.V0 + 0x1;
            ram.WriteU16(c.S1 + 0xA, (ushort)c.V0);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0xA);
            c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0;
            if (c.V1 != 0) {
                ram.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                func_801B9BCC(c, m);
                return;
            }
            ram.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            // The function at 0x8003C7E8 receives 1, 0xD0, 0xC0 and 0xC0; the function at
            // 0x8003C7C0 receives 1; and id 0x660 is sent.
            c.A0 = 0x1;
            c.A1 = 0xD0;
            c.A2 = 0xC0;
            c.V0 = 0xA;
            ram.WriteU16(c.S1 + 0X32, (ushort)c.V0);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3818);
            c.A3 = 0xC0;
            c.RA = 0x801B94F0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3840);
            c.A0 = 0x1;
            c.RA = 0x801B9504;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x660;
            c.RA = 0x801B9518;
            Dispatcher.Call(c, m, c.V0);
            func_801B9AB4(c, m);
            return;
        // Finish step: rebuilds the +0x7C record from the +0x80 record's extent and sets up the
        // following records.
        case_801B9520:
            c.S1 = ram.ReadU32(c.S2 + 0X80);
            c.A0 = ram.ReadU16(c.S1 + 0x14);
            c.A1 = ram.ReadU16(c.S1 + 0x8);
            c.A2 = ram.ReadU16(c.S1 + 0xA);
            // +0x98 stores the width (right − left), and the entity's +2 takes the left edge.
            c.V0 = c.A0 - c.A1;
            ram.WriteU16(c.S2 + 0x98, (ushort)c.V0);
            ram.WriteU16(c.S2 + 0x2, (ushort)c.A1);
            c.V0 = 8;
            ram.WriteU16(c.S1 + 0X32, (ushort)c.V0);
            c.S1 = ram.ReadU32(c.S2 + 0X7C);
            c.V0 = 4;
            ram.WriteU8(c.S1 + 0x7, (byte)c.V0);
            c.V0 = 0x110;
            ram.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
            // Bit 0 of +0x30 chooses bytes 0x40 and 0x7F when set, otherwise 0 and 0x3F.
            c.V0 = ram.ReadU16(c.S2 + 0X30);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) {
                c.V0 = 0x40;
            }
            else {
                c.V0 = 0x40;
                ram.WriteU8(c.S1 + 0x24, (byte)c.V0);
                ram.WriteU8(c.S1 + 0xC, (byte)c.V0);
                c.V0 = 0x7F;
                goto store_color;
            }
            c.V0 = 0x3F;
            ram.WriteU8(c.S1 + 0x24, (byte)0);
            ram.WriteU8(c.S1 + 0xC, (byte)0);
        store_color:
            ram.WriteU8(c.S1 + 0x30, (byte)c.V0);
            ram.WriteU8(c.S1 + 0x18, (byte)c.V0);
            // The top halfwords sit 0xC0 above the bottom value taken from +0xA.
            c.V1 = c.A2 - 0xC0;
            c.V0 = 0x40;
            ram.WriteU8(c.S1 + 0x19, (byte)c.V0);
            ram.WriteU8(c.S1 + 0xD, (byte)c.V0);
            c.V0 = 0xFF;
            ram.WriteU8(c.S1 + 0x31, (byte)c.V0);
            ram.WriteU8(c.S1 + 0x25, (byte)c.V0);
            c.V0 = 0xCC;
            ram.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.V0 = 0x33;
            ram.WriteU16(c.S1 + 0X20, (ushort)c.A1);
            ram.WriteU16(c.S1 + 0x8, (ushort)c.A1);
            ram.WriteU16(c.S1 + 0X2C, (ushort)c.A0);
            ram.WriteU16(c.S1 + 0X14, (ushort)c.A0);
            ram.WriteU16(c.S1 + 0x16, (ushort)c.V1);
            ram.WriteU16(c.S1 + 0xA, (ushort)c.V1);
            ram.WriteU16(c.S1 + 0X2E, (ushort)c.A2);
            ram.WriteU16(c.S1 + 0X22, (ushort)c.A2);
            ram.WriteU16(c.S1 + 0X32, (ushort)c.V0);
            c.S1 = ram.ReadU32(c.S1);
            // Here +0x88 holds a record address, not the frame counter used by the first group.
            ram.WriteU32(c.S2 + 0x88, c.S1);
            c.V0 = 0x80040000;
            // The function at 0x8003C7FC receives the next record; a zero result leaves through
            // func_801B9BC0.
            c.V0 = ram.ReadU32(c.V0 - 0x3804);
            c.A0 = c.S1;
            c.RA = 0x801B9600;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            if (c.T1 == 0) {
                c.V0 = 7;
                func_801B9BC0(c, m);
                return;
            }
            c.V0 = 7;
            ram.WriteU8(c.S1 + 0x7, (byte)c.V0);
            c.V0 = 0x80070000;
            // Copies 0x5C bytes (five 16-byte chunks, then three words) starting 4 bytes into the
            // structure addressed by the word at 0x8006C37C, into the block at SP+0x18.
            c.V0 = ram.ReadU32(c.V0 - 0x3C84);
            c.A3 = c.SP + 0x18;
            c.A2 = c.V0 + 0x4;
            c.T0 = c.V0 + 0x54;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU32(c.A2);
                c.V1 = ram.ReadU32(c.A2 + 0X4);
                c.A0 = ram.ReadU32(c.A2 + 0X8);
                c.A1 = ram.ReadU32(c.A2 + 0XC);
                ram.WriteU32(c.A3, c.V0);
                ram.WriteU32(c.A3 + 0x4, c.V1);
                ram.WriteU32(c.A3 + 0x8, c.A0);
                ram.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 += 0x10;
                if (c.A2 == c.T0) {
                    break;
                }
                c.A3 += 0x10;
            }
            c.A3 += 0x10;
            c.V0 = ram.ReadU32(c.A2);
            c.V1 = ram.ReadU32(c.A2 + 0x4);
            c.A0 = ram.ReadU32(c.A2 + 0x8);
            ram.WriteU32(c.A3, c.V0);
            ram.WriteU32(c.A3 + 0x4, c.V1);
            ram.WriteU32(c.A3 + 0x8, c.A0);
            c.V0 = 0x1;
            // Bytes SP+0x30..0x33, 0x18 into that block, become 1, 0, 0, 0.
            ram.WriteU8(c.SP + 0x31, (byte)0);
            ram.WriteU8(c.SP + 0x32, (byte)0);
            ram.WriteU8(c.SP + 0x33, (byte)0);
            ram.WriteU8(c.SP + 0x30, (byte)c.V0);
            c.V0 = ram.ReadU16(c.S2 + 0X30);
            c.V0 = c.V0 & 0x1;
            // Builds four halfwords at SP+0x10: 0x40 or 0 from bit 0 of +0x30, then 0x100, 0x40
            // and 0x100.
            if (c.V0 == 0) {
                c.V0 = 0x40;
            }
            else {
                c.V0 = 0x40;
                ram.WriteU16(c.SP + 0x10, (ushort)c.V0);
                goto set_env_rect;
            }
            ram.WriteU16(c.SP + 0x10, (ushort)0);
        set_env_rect:
            c.V0 = 0x100;
            c.A2 = 0x40;
            ram.WriteU16(c.SP + 0x12, (ushort)c.V0);
            ram.WriteU16(c.SP + 0x14, (ushort)c.A2);
            ram.WriteU16(c.SP + 0x16, (ushort)c.V0);
            // The left/right word pairs copy those 8 bytes to SP+0x18, the start of the block.
            c.V0 = ram.ReadWordLeft(c.V0, c.SP + 0x13);
            c.V0 = ram.ReadWordRight(c.V0, c.SP + 0x10);
            c.V1 = ram.ReadWordLeft(c.V1, c.SP + 0x17);
            c.V1 = ram.ReadWordRight(c.V1, c.SP + 0x14);
            ram.WriteWordLeft(c.SP + 0x1B, c.V0);
            ram.WriteWordRight(c.SP + 0x18, c.V0);
            ram.WriteWordLeft(c.SP + 0x1F, c.V1);
            ram.WriteWordRight(c.SP + 0x1C, c.V1);
            c.V0 = ram.ReadU16(c.S2 + 0X30);
            c.V0 = c.V0 & 0x1;
            // SP+0x20 gets 0x40 or 0 by the same bit, and SP+0x22 gets 0x100.
            if (c.V0 != 0) {
                ram.WriteU16(c.SP + 0x20, (ushort)c.A2);
            }
            else {
                ram.WriteU16(c.SP + 0x20, (ushort)0);
            }
            c.A0 = c.T1;
            c.A1 = c.SP + 0x18;
            c.V0 = 0x100;
            ram.WriteU16(c.SP + 0x22, (ushort)c.V0);
            c.RA = 0x801B9704;
            // SetDrawEnv receives the nonzero result from 0x8003C7FC in A0 and the edited block in
            // A1.
            SoTN_main.SetDrawEnv(c, m);
            c.V0 = 0xC7;
            // That record gets +0x26 = 0xC7 and +0x32 = 0; then the next record is requested in
            // the same way.
            ram.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            ram.WriteU16(c.S1 + 0X32, (ushort)0);
            c.S1 = ram.ReadU32(c.S1);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3804);
            c.A0 = c.S1;
            c.RA = 0x801B9728;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0) {
                c.S0 = 0;
                func_801B9BC0(c, m);
                return;
            }
            c.S0 = 0;
            c.A0 = 0x2;
            c.V0 = 7;
            // On success, byte +7 = 7, +0x26 = 0xC9 and +0x32 = 0x800, and the record after it is
            // stored at +0x90.
            ram.WriteU8(c.S1 + 0x7, (byte)c.V0);
            c.V0 = 0xC9;
            ram.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.V0 = 0x800;
            ram.WriteU16(c.S1 + 0X32, (ushort)c.V0);
            c.S1 = ram.ReadU32(c.S1);
            c.V1 = 8;
            ram.WriteU32(c.S2 + 0x90, c.S1);
            c.S0 += 1;
            // S0 runs from 1 to 16, so sixteen records get byte +7 = 2 and +0x32 = 8.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (int)c.S0 < 0x10 ? 1u : 0;
                ram.WriteU8(c.S1 + 0x7, (byte)c.A0);
                ram.WriteU16(c.S1 + 0X32, (ushort)c.V1);
                c.S1 = ram.ReadU32(c.S1);
                if (c.V0 == 0) {
                    break;
                }
                c.S0 += 1;
            }
            c.S0 += 1;
            // +0x8C keeps the record after those sixteen.
            ram.WriteU32(c.S2 + 0x8C, c.S1);
            c.S0 = 0;
            c.V1 = 8;
            c.S0 += 1;
            c.V0 = (int)c.S0 < 8 ? 1u : 0;
            // One more record gets +0x2B cleared and +0x32 = 8. Control then continues at
            // 0x801B9794 through the dispatcher with S0 = 1, V0 = 1, V1 = 8 and S1 on the next
            // record.
            ram.WriteU8(c.S1 + 0x2B, (byte)0);
            ram.WriteU16(c.S1 + 0X32, (ushort)c.V1);
            c.S1 = ram.ReadU32(c.S1);
            Dispatcher.Call(c, m, 0x801B9794);
        }
    }
}
