/*
 * Advances one entity, passed in A0 and kept in S1, through a state machine whose step is the
 * halfword at offset 44. Steps 0 to 5 branch through a word table, and other values go straight to
 * the shared tail. Step 0 sets the entity up and prepares a linked list of 52-byte records chosen
 * by the index at offset 100. Steps 1 to 5 move the angle at offset 132 from 0xC00 to 0x1000 or
 * 0x800 and back, then return to step 1, with bit 0x100 of offset 48 picking the direction. The
 * tail rewrites record fields from the angle and stores four table halfwords into a buffer.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo3
{

/// <summary>
/// All inputs and outputs pass through CpuContext registers and memory. Arguments for each call go
/// in A0 to A2, called routines return in V0, and indirect calls go through Dispatcher.Call using
/// an address read from memory.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void BO3_EntityRedDoor(CpuContext c, IMemory m)
{
        var mem = (PSMemory)m;
        // Reserves a 64-byte stack frame. S0 to S7, FP and RA are saved here and restored at
        // L_80097AB8, and the slot at SP+16 holds a flag across calls in the tail.
        c.SP = c.SP - 64u;
        mem.WriteU32(c.SP + 28u, c.S1);
        // S1 keeps the entity address for the whole method, because A0 is reused for every call's
        // first argument.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 60u, c.RA);
        mem.WriteU32(c.SP + 56u, c.FP);
        mem.WriteU32(c.SP + 52u, c.S7);
        mem.WriteU32(c.SP + 48u, c.S6);
        mem.WriteU32(c.SP + 44u, c.S5);
        mem.WriteU32(c.SP + 40u, c.S4);
        mem.WriteU32(c.SP + 36u, c.S3);
        mem.WriteU32(c.SP + 32u, c.S2);
        mem.WriteU32(c.SP + 24u, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 44u);
        // A step of 6 or more fails this range check and reaches the shared tail with V1 still
        // holding the step, so no branch runs.
        c.V0 = c.V1 < 6u ? 1u : 0u;
        if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
        } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000u;
                c.At += c.V0;
                // Each table entry is a 4-byte code address at 0x801A0000 - 13532 + step*4; for
                // example, step 3 reads the word 12 bytes past the table start.
                c.V0 = mem.ReadU32(c.At - 13532u);
                switch (c.V0) {
                    case 0x801A8F40u: goto L_801A8F40;
                    case 0x801A928Cu: goto L_801A928C;
                    case 0x801A9418u: goto L_801A9418;
                    case 0x801A94C8u: goto L_801A94C8;
                    case 0x801A9514u: goto L_801A9514;
                    case 0x801A955Cu: goto L_801A955C;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
                // Step 0. BO3_InitializeEntity runs before any field below is written, so the
                // writes that follow replace whatever it leaves at those offsets.
                L_801A8F40:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 1416u;
                c.RA = 0x801A8F50u;
                BO3_InitializeEntity(c, m);
                c.V0 = 7u;
                mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = 0x80070000u;
                // Offset 36 gets the halfword at 0x80070000+13308 minus 32, offset 20 is cleared,
                // and offset 6 is raised by 31.
                c.V0 = mem.ReadU16(c.V0 + 13308u);
                c.V1 = mem.ReadU16(c.S1 + 48u);
                mem.WriteU16(c.S1 + 20u, (ushort)0);
                c.V0 = c.V0 - 32u;
                mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6u);
                c.V1 = c.V1 & 256u;
                c.V0 = c.V0 + 31u;
                // Offset 134 becomes 4 when bit 0x100 of offset 48 is clear and -4 (0xFFFC) when
                // it is set. It is then added to offset 2, and the tail subtracts it again, so
                // with offset 2 at 200 and the bit clear, offset 2 becomes 204.
                if (c.V1 == 0u) {
                        mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                } else {
                        mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                        c.V0 = 0xFFFFFFFCu;
                        goto L_800974D0;
                }
                c.V0 = 4u;
                L_800974D0:
                mem.WriteU16(c.S1 + 134u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 2u);
                c.V1 = mem.ReadU16(c.S1 + 134u);
                c.A0 = 4u;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
                // Calls the routine whose address is the word at 0x80040000-14408, with A0=4 and
                // A1=3. Its V0 is sign-extended from 16 bits and used as the list index stored at
                // offset 100.
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 0x801A8FC4u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFFu;
                // A result of -1 is still stored at offset 100, but the entity is then passed to
                // DestroyEntity_bo3 and the method jumps to the epilogue, skipping the tail.
                if (c.V0 != c.V1) {
                        mem.WriteU32(c.S1 + 100u, c.V0);
                } else {
                        mem.WriteU32(c.S1 + 100u, c.V0);
                        c.A0 = c.S1;
                        c.RA = 0x801A8FE0u;
                        DestroyEntity_bo3(c, m);
                        goto L_80097AB8;
                }
                // T0 walks a source table at 0x80180000+5348, eight bytes per record, while S2
                // counts records from 0.
                c.T0 = 0x80180000u;
                c.T0 = c.T0 + 5348u;
                c.S2 = 0u;
                c.V1 = mem.ReadU32(c.S1 + 100u);
                c.A0 = mem.ReadU16(c.S1 + 6u);
                // Record address is index*52 + 0x80086FEC, built as ((index*3)*4 + index)*4; index
                // 2 gives base + 104. Every list walk in this method starts from this same
                // expression.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.A3 = c.A0 - 31u;
                // Bit 0x00800000 of the word at offset 52 is set whether or not the list walk
                // below runs.
                c.V0 = mem.ReadU32(c.S1 + 52u);
                c.V1 = 0x00800000u;
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0u) {
                        mem.WriteU32(c.S1 + 52u, c.V0);
                } else {
                        mem.WriteU32(c.S1 + 52u, c.V0);
                        // A3 is offset 6 as it was before the +31 above, and A2 is that value plus
                        // 62. A1 is the fill byte 127, and A0 = T0+7 lets A0-6 through A0 reach
                        // bytes 1 to 7 of the current entry.
                        c.A2 = c.A0 + 31u;
                        c.A1 = 127u;
                        c.A0 = c.T0 + 7u;
                        do {
                            // Interrupts.Poll runs at the top of each iteration of every loop in
                            // this method.
                            Interrupts.Poll(c, m);
                            // The eight source bytes are spread over the record: bytes 0 to 3 go
                            // to offsets 12, 24, 36 and 48, and bytes 4 to 7 go to offsets 13, 25,
                            // 37 and 49.
                            c.V0 = mem.ReadU8(c.T0);
                            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 6u);
                            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 5u);
                            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 4u);
                            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 3u);
                            mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 2u);
                            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 1u);
                            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                            c.V1 = mem.ReadU8(c.A0);
                            c.V0 = 31u;
                            // Each record gets the fixed halfwords 31 at offset 26 and 408 at
                            // offset 14.
                            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                            c.V0 = 408u;
                            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            mem.WriteU8(c.S0 + 49u, (byte)c.V1);
                            c.V0 = 0x80070000u;
                            // Offset 38 gets the halfword at 0x80070000+13308 minus 32. Offsets 10
                            // and 22 get A3 and offsets 34 and 46 get A2, and both branches write
                            // the same values, so the record index does not change these fields.
                            c.V0 = mem.ReadU16(c.V0 + 13308u);
                            mem.WriteU16(c.S0 + 22u, (ushort)c.A3);
                            mem.WriteU16(c.S0 + 10u, (ushort)c.A3);
                            mem.WriteU16(c.S0 + 46u, (ushort)c.A2);
                            mem.WriteU16(c.S0 + 34u, (ushort)c.A2);
                            c.V0 = c.V0 - 32u;
                            if (c.S2 != 0u) {
                                    mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            } else {
                                    mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 22u, (ushort)c.A3);
                                    mem.WriteU16(c.S0 + 10u, (ushort)c.A3);
                                    mem.WriteU16(c.S0 + 46u, (ushort)c.A2);
                                    mem.WriteU16(c.S0 + 34u, (ushort)c.A2);
                            }
                            // Offset 50 starts as 6, with bit 8 clear. The twelve bytes at offsets
                            // 4 to 6, 16 to 18, 28 to 30 and 40 to 42 are all set to 127.
                            c.V0 = 6u;
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            c.V0 = 2u;
                            mem.WriteU8(c.S0 + 5u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 6u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 4u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 17u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 18u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 16u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 29u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 30u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 28u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 41u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 42u, (byte)c.A1);
                            // For record 2, bit 8 of offset 50 is set only when bit 0x100 of
                            // entity offset 48 is clear; V0 is left at 1 for the record-1 test
                            // either way.
                            if (c.S2 != c.V0) {
                                    mem.WriteU8(c.S0 + 40u, (byte)c.A1);
                            } else {
                                    mem.WriteU8(c.S0 + 40u, (byte)c.A1);
                                    c.V0 = mem.ReadU16(c.S1 + 48u);
                                    c.V0 = c.V0 & 256u;
                                    if (c.V0 != 0u) {
                                            c.V0 = 1u;
                                            goto L_80097938;
                                    }
                                    c.V0 = 1u;
                                    c.V0 = mem.ReadU16(c.S0 + 50u);
                                    c.V0 = c.V0 | 8u;
                                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            }
                            c.V0 = 1u;
                            L_80097938:
                            if (c.S2 != c.V0) {
                                    c.A0 = c.A0 + 8u;
                            } else {
                                    c.A0 = c.A0 + 8u;
                                    c.V0 = mem.ReadU16(c.S1 + 48u);
                                    c.V0 = c.V0 & 256u;
                                    if (c.V0 != 0u) {
                                            c.V0 = mem.ReadU16(c.S0 + 50u);
                                            c.V0 = c.V0 | 8u;
                                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                    }
                            }
                            // The word at offset 0 of each record links to the next, and a zero
                            // link ends the walk. T0 advances only when another record follows,
                            // keeping it in step with A0.
                            c.S2 = c.S2 + 1u;
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.S0 == 0u) {
                                    break;
                            }
                            c.T0 = c.T0 + 8u;
                        } while (true);
                        c.T0 = c.T0 + 8u;
                }
                c.A0 = c.S1;
                c.RA = 0x801A9190u;
                // func_801A8E6C gets the entity in A0. A zero result takes the path below that
                // sets the angle to 0xC00 without writing offset 44, so the next call runs step 0
                // again.
                func_801A8E6C(c, m);
                if (c.V0 == 0u) {
                        c.V0 = 0xC00u;
                } else {
                        c.V0 = 0xC00u;
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        // With bit 0x100 clear, the routine at word 0x80040000-14248 is called
                        // with A0=0x642, A1=0x60, A2=-6, and the angle becomes 0x1000. With it
                        // set, the call uses A2=6 and the angle becomes 0x800. The bit is read
                        // again after the first call; if it has become set, the A2=6 call also
                        // runs and the angle ends at 0x800.
                        if (c.V0 != 0u) {
                                c.A0 = 0x642u;
                        } else {
                                c.A0 = 0x642u;
                                c.A1 = 0x60u;
                                c.V0 = 0x80040000u;
                                c.V0 = mem.ReadU32(c.V0 - 14248u);
                                c.A2 = 0xFFFFFFFAu;
                                c.RA = 0x801A91C4u;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = mem.ReadU16(c.S1 + 48u);
                                c.V1 = 0x1000u;
                                c.V0 = c.V0 & 256u;
                                if (c.V0 == 0u) {
                                        mem.WriteU16(c.S1 + 132u, (ushort)c.V1);
                                        goto L_80097A4C;
                                }
                                mem.WriteU16(c.S1 + 132u, (ushort)c.V1);
                                c.A0 = 0x642u;
                        }
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 14248u);
                        c.A2 = 0x6u;
                        c.RA = 0x801A91F4u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 0x800u;
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        // Moves straight to step 4. Offset 86 and the words at 0x80070000+13284
                        // and +12020 are cleared, and 0x18 goes to +12028.
                        L_80097A4C:
                        c.V0 = 4u;
                        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        c.V0 = 0x18u;
                        mem.WriteU16(c.S1 + 86u, (ushort)0);
                        c.At = 0x80070000u;
                        mem.WriteU32(c.At + 13284u, 0u);
                        c.At = 0x80070000u;
                        mem.WriteU32(c.At + 12020u, 0u);
                        c.At = 0x80070000u;
                        mem.WriteU32(c.At + 12028u, c.V0);
                        goto L_80097DE0;
                }
                // Zero-result path: the angle is set to 0xC00 and bit 8 is set on records 0, 1 and
                // 2. Because S2 is counted after the increment, the walk stops at the third
                // record, or earlier if the list ends.
                c.V1 = mem.ReadU32(c.S1 + 100u);
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0u) {
                        c.S2 = 0u;
                        goto L_80097DE0;
                }
                c.S2 = 0u;
                c.V1 = 3u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    c.S2 = c.S2 + 1u;
                    c.V0 = c.V0 | 8u;
                    if (c.S2 == c.V1) {
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            goto L_80097DE0;
                    }
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
                goto L_80097DE0;
                // Step 1, with A0 still holding the entity from entry. The entity stays in step 1
                // while the V0 from BO3_GetSideToPlayer equals the halfword at 0x80070000+13292.
                L_801A928C:
                c.S0 = 0x80070000u;
                c.S0 = mem.ReadU16(c.S0 + 13292u);
                c.RA = 0x801A929Cu;
                BO3_GetSideToPlayer(c, m);
                if (c.S0 == c.V0) {
                        c.V0 = 0x19u;
                        goto L_80097DE0;
                }
                c.V0 = 0x19u;
                // Execution continues only when the halfword at 0x80070000+13316 is 1, or when it
                // is 0x19 and the word at 0x80040000-13920 is nonzero. Any other case leaves the
                // step at 1.
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU16(c.V1 + 13316u);
                if (c.V1 != c.V0) {
                        c.V0 = 1u;
                } else {
                        c.V0 = 1u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 13920u);
                        if (c.V0 != 0u) {
                                c.V0 = 1u;
                                goto L_800973CC;
                        }
                        c.V0 = 1u;
                }
                if (c.V1 != c.V0) {
                        goto L_80097DE0;
                }
                L_800973CC:
                c.A0 = c.S1;
                c.RA = 0x801A92DCu;
                // A zero V0 from func_801A8E6C also keeps the entity in step 1.
                func_801A8E6C(c, m);
                if (c.V0 == 0u) {
                        goto L_80097DE0;
                }
                // Makes the same pair of direction-dependent calls to the routine at word
                // 0x80040000-14248 as step 0, with A0=0x642, but leaves the angle unchanged.
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 != 0u) {
                        c.A0 = 0x642u;
                } else {
                        c.A0 = 0x642u;
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 14248u);
                        c.A2 = 0xFFFFFFFAu;
                        c.RA = 0x801A9310u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u) {
                                c.A0 = 0x642u;
                                goto L_80097450;
                        }
                        c.A0 = 0x642u;
                }
                c.A1 = 0x60u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A2 = 0x6u;
                c.RA = 0x801A933Cu;
                Dispatcher.Call(c, m, c.V0);
                // Clears bit 8 of offset 50 on record 0 in every case, on record 1 when bit 0x100
                // is clear, and on record 2 when it is set. These are the records step 0 left
                // clear for the same bit.
                L_80097450:
                c.V0 = mem.ReadU32(c.S1 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0u) {
                        c.S2 = 0u;
                } else {
                        c.S2 = 0u;
                        c.A0 = 0x1u;
                        c.V1 = 0x2u;
                        do {
                            Interrupts.Poll(c, m);
                            if (c.S2 == c.A0) {
                                    c.V0 = mem.ReadU16(c.S1 + 48u);
                                    c.V0 = c.V0 & 256u;
                                    if (c.V0 == 0u) {
                                            c.V0 = mem.ReadU16(c.S0 + 50u);
                                            c.V0 = c.V0 & 0xFFF7u;
                                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                    }
                            }
                            if (c.S2 == c.V1) {
                                    c.V0 = mem.ReadU16(c.S1 + 48u);
                                    c.V0 = c.V0 & 256u;
                                    if (c.V0 != 0u) {
                                            c.V0 = mem.ReadU16(c.S0 + 50u);
                                            c.V0 = c.V0 & 0xFFF7u;
                                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                    }
                            }
                            if (c.S2 == 0u) {
                                    c.V0 = mem.ReadU16(c.S0 + 50u);
                                    c.V0 = c.V0 & 0xFFF7u;
                                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            }
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.S0 == 0u) {
                                    break;
                            }
                            c.S2 = c.S2 + 1u;
                        } while (true);
                        c.S2 = c.S2 + 1u;
                }
                // Clears offset 86 and the word at 0x80070000+12020, writes 2 to +12028, and
                // advances to step 2.
                c.V0 = 0x2u;
                mem.WriteU16(c.S1 + 86u, (ushort)0);
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 12020u, 0u);
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 12028u, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                goto L_80097DC8;
                // Step 2 writes 0 to the word at 0x80070000+12020 and 0x18 to +12028 on every
                // call.
                L_801A9418:
                c.V0 = 0x18u;
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 12020u, 0u);
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 12028u, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                // Bit 0x100 clear: the angle rises 32 per call and is clamped at 0x1000, and the
                // step advances only at exactly 0x1000. From 0xC00 this takes 32 calls, since 3072
                // + 32*32 = 4096.
                if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.S1 + 132u);
                        c.V0 = c.V0 + 32u;
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
                        if (c.V0 != 0u) {
                                c.V0 = 0x1000u;
                        } else {
                                c.V0 = 0x1000u;
                                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        }
                        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                        c.V0 = 0x1000u;
                        if (c.V1 != c.V0) {
                                goto L_80097DE0;
                        }
                        c.V0 = mem.ReadU16(c.S1 + 44u);
                        c.V0 = c.V0 + 1u;
                        goto L_80097DC8;
                }
                // Bit 0x100 set: the angle falls 32 per call, and any value below 2049 is replaced
                // by 0x800. From 0xC00 the step advances after 32 calls.
                c.V0 = mem.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 - 32u;
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                if (c.V0 == 0u) {
                        c.V0 = 0x800u;
                } else {
                        c.V0 = 0x800u;
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                c.V0 = 0x800u;
                if (c.V1 != c.V0) {
                        goto L_80097DE0;
                }
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                goto L_80097DC8;
                // Step 3. When the signed word at 0x80070000+12028 is 4 or more, the method
                // returns through the epilogue and skips the whole tail. Otherwise it writes
                // 0x2000 (bit set) or 0x8000 (bit clear) to +12020 and 3 to +12028. This step
                // never writes offset 44.
                L_801A94C8:
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 + 12028u);
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                        goto L_80097AB8;
                }
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 != 0u) {
                        c.V0 = 0x2000u;
                } else {
                        c.V0 = 0x2000u;
                        c.V0 = 0x8000u;
                }
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 12020u, c.V0);
                c.V0 = 3u;
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 12028u, c.V0);
                goto L_80097DE0;
                // Step 4 writes the values opposite to step 3: 0x8000 when the bit is set and
                // 0x2000 when it is clear, with 4 in +12028. It advances to step 5 only once
                // func_801A8E6C returns zero.
                L_801A9514:
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 != 0u) {
                        c.V0 = 0x8000u;
                } else {
                        c.V0 = 0x8000u;
                        c.V0 = 0x2000u;
                }
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 12020u, c.V0);
                c.V0 = 4u;
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 12028u, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801A9548u;
                func_801A8E6C(c, m);
                if (c.V0 != 0u) {
                        goto L_80097DE0;
                }
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                goto L_80097DC8;
                // Step 5 writes 0 to +12020 and 4 to +12028, then moves the angle 32 toward 0xC00
                // and clamps it there.
                L_801A955C:
                c.V0 = 4u;
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 12020u, 0u);
                c.At = 0x80070000u;
                mem.WriteU32(c.At + 12028u, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                // With bit 0x100 clear the angle is lowered; a result of 3072 or less is replaced
                // by 0xC00, while 3073 and above skips the store.
                if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.S1 + 132u);
                        c.V0 = c.V0 - 32u;
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
                        if (c.V0 == 0u) {
                                c.V0 = 0xC00u;
                                goto L_80097824;
                        }
                        c.V0 = 0xC00u;
                } else {
                        // With bit 0x100 set the angle is raised; a result of 3072 or more is
                        // replaced by 0xC00.
                        c.V0 = mem.ReadU16(c.S1 + 132u);
                        c.V0 = c.V0 + 32u;
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
                        if (c.V0 != 0u) {
                                c.V0 = 0xC00u;
                                goto L_80097824;
                        }
                        c.V0 = 0xC00u;
                }
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                // The step holds until the angle is exactly 0xC00; from 0x1000 that takes 32
                // calls.
                L_80097824:
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                c.V0 = 0xC00u;
                if (c.V1 != c.V0) {
                        goto L_80097DE0;
                }
                // Sets bit 8 of offset 50 on every record in the list.
                c.V0 = mem.ReadU32(c.S1 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                if (c.S0 != 0u) {
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 | 8u;
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                }
                // Makes the same pair of direction-dependent calls as steps 0 and 1, but with
                // A0=0x64F.
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 != 0u) {
                        c.A0 = 0x64Fu;
                } else {
                        c.A0 = 0x64Fu;
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 14248u);
                        c.A2 = 0xFFFFFFFAu;
                        c.RA = 0x801A9664u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u) {
                                c.A0 = 0x64Fu;
                                goto L_80097894;
                        }
                        c.A0 = 0x64Fu;
                }
                c.A1 = 0x60u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A2 = 0x6u;
                c.RA = 0x801A9690u;
                Dispatcher.Call(c, m, c.V0);
                // Sets offset 86 to 1 and leaves V0 at 1, which the store below writes as the
                // step, returning the machine to step 1.
                L_80097894:
                c.V0 = 0x1u;
                mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                // Every branch that changes the step arrives here with the new step in V0.
                L_80097DC8:
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                // Reloads the step so the tail sees the value written in this call.
                L_80097DE0:
                c.V1 = mem.ReadU16(c.S1 + 44u);
        }
        // In every step except 1, two routines are called: the one at word 0x80040000-14304 with
        // A0=1 and A1=32, then the one at -14300 with A0=1 and A1=1.
        c.V0 = 1u;
        if (c.V1 == c.V0) {
                c.A0 = 1u;
        } else {
                c.A0 = 1u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14304u);
                c.A1 = 32u;
                c.RA = 0x801A96C0u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14300u);
                c.A1 = 1u;
                c.RA = 0x801A96D8u;
                Dispatcher.Call(c, m, c.V0);
        }
        // S4 is offset 2 minus offset 134, plus 1 when bit 0x100 is clear and minus 1 when it is
        // set. With offset 2 at 204 and offset 134 at 4 after step 0, S4 is 201. The arithmetic is
        // 32-bit, but only the low 16 bits are ever stored.
        c.A0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = mem.ReadU16(c.S1 + 134u);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
                c.A0 = c.A0 - c.V1;
        } else {
                c.A0 = c.A0 - c.V1;
                c.S4 = c.A0 - 1u;
                goto L_80097920;
        }
        c.S4 = c.A0 + 1u;
        L_80097920:
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 28652u;
        c.S0 = c.V1 + c.V0;
        // S3 is the angle sign-extended from 16 bits.
        c.V1 = mem.ReadU16(c.S1 + 132u);
        if (c.S0 == 0u) {
                c.S2 = 0u;
        } else {
                c.S2 = 0u;
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                // The flag "angle below 3585" is saved at SP+16 and reloaded after the rsin call,
                // so its value does not rely on T1 across the calls.
                c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
                mem.WriteU32(c.SP + 16u, c.T1);
                // FP is (angle & 1023) >> 4, which lies in 0 to 63; S6 = FP and S5 = FP + 63. An
                // angle of 0xE10 (3600) gives 528 >> 4 = 33 and S5 = 96, while 0x800, 0xC00 and
                // 0x1000 give FP = 0.
                c.V0 = c.V1 & 1023u;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 63u;
                do {
                    Interrupts.Poll(c, m);
                    // Records with bit 8 of offset 50 set are skipped entirely.
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 & 8u;
                    if (c.V0 == 0u) {
                            c.V0 = mem.ReadU16(c.S1 + 48u);
                            c.V0 = c.V0 & 256u;
                            if (c.V0 == 0u) {
                                    // The bit-clear branch computes record 0 from the angle. Later
                                    // records reuse S4 and the S7 value computed for record 0 in
                                    // this call.
                                    if (c.S2 != 0u) {
                                            c.V0 = 0x1000u;
                                    } else {
                                            c.V0 = 0x1000u;
                                            c.A0 = c.S3;
                                            c.RA = 0x801A978Cu;
                                            // S7 = S4 + (rcos(angle) >> 8) * 2, using an
                                            // arithmetic shift, and goes to offsets 32 and 8.
                                            SoTN_main.rcos(c, m);
                                            c.V0 = (uint)((int)c.V0 >> 8);
                                            c.V0 = c.V0 << 1;
                                            c.V0 = c.S4 + c.V0;
                                            c.S7 = c.V0;
                                            c.A0 = c.S3;
                                            mem.WriteU16(c.S0 + 32u, (ushort)c.S7);
                                            mem.WriteU16(c.S0 + 8u, (ushort)c.S7);
                                            c.RA = 0x801A97ACu;
                                            // Offsets 44 and 20 get offset 8 minus ((rsin(angle)
                                            // >> 4) * 3) >> 7.
                                            SoTN_main.rsin(c, m);
                                            c.V0 = (uint)((int)c.V0 >> 4);
                                            c.V1 = c.V0 << 1;
                                            c.V1 = c.V1 + c.V0;
                                            c.V0 = mem.ReadU16(c.S0 + 8u);
                                            c.V1 = (uint)((int)c.V1 >> 7);
                                            c.V0 = c.V0 - c.V1;
                                            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                            // At angles of 3969 or more, offsets 44 and 20 are
                                            // replaced by offset 8 plus 1.
                                            c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
                                            if (c.V0 == 0u) {
                                                    c.V0 = mem.ReadU16(c.S0 + 8u);
                                                    c.V0 = c.V0 + 1u;
                                                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                            }
                                            // Below 3585, bytes 12 and 36 get 0xB1 and bytes 24
                                            // and 48 get 0xB7; otherwise they get 0xB2 and 0xB6.
                                            c.T1 = mem.ReadU32(c.SP + 16u);
                                            if (c.T1 != 0u) {
                                                    c.V0 = 0xB2u;
                                            } else {
                                                    c.V0 = 0xB2u;
                                                    mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                                    mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                                    c.V0 = 0xB6u;
                                                    goto L_80098180;
                                            }
                                            c.V0 = 0xB1u;
                                            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                            c.V0 = 0xB7u;
                                            L_80098180:
                                            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                                            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                                            // Bytes 16 to 18 and 40 to 42 get 0x7F - FP, or 0x3F
                                            // when the angle is exactly 0x1000.
                                            c.V0 = 0x1000u;
                                            if (c.S3 != c.V0) {
                                                    c.V0 = 0x7Fu;
                                                    goto L_800984F4;
                                            }
                                            c.V0 = 0x7Fu;
                                            c.V0 = 0x3Fu;
                                            goto L_800984FC;
                                    }
                                    // For later records, offsets 32 and 8 take S4 and offsets 44
                                    // and 20 take S7. V0 still holds 0x1000 here, so bytes 4 to 6
                                    // and 28 to 30 get 0x3F at that angle and FP at any other.
                                    mem.WriteU16(c.S0 + 32u, (ushort)c.S4);
                                    mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                                    mem.WriteU16(c.S0 + 44u, (ushort)c.S7);
                                    if (c.S3 != c.V0) {
                                            mem.WriteU16(c.S0 + 20u, (ushort)c.S7);
                                    } else {
                                            mem.WriteU16(c.S0 + 20u, (ushort)c.S7);
                                            c.V0 = 0x3Fu;
                                            goto L_80098404;
                                    }
                                    mem.WriteU8(c.S0 + 5u, (byte)c.S6);
                                    mem.WriteU8(c.S0 + 6u, (byte)c.S6);
                                    mem.WriteU8(c.S0 + 4u, (byte)c.S6);
                                    mem.WriteU8(c.S0 + 29u, (byte)c.S6);
                                    mem.WriteU8(c.S0 + 30u, (byte)c.S6);
                                    mem.WriteU8(c.S0 + 28u, (byte)c.S6);
                                    goto L_80098510;
                            }
                            // The bit-set branch is the mirror case. Record 0 puts S7 at offsets
                            // 44 and 20 and derives offsets 32 and 8 from it.
                            if (c.S2 != 0u) {
                                    c.V0 = c.S7 - 1u;
                                    goto L_80098550;
                            }
                            c.V0 = c.S7 - 1u;
                            // S7 = S4 + (rcos(angle) >> 8) * 2 goes to offsets 44 and 20. Offsets
                            // 32 and 8 then get offset 20 plus ((rsin(angle) >> 4) * 3) >> 7.
                            c.A0 = c.S3;
                            c.RA = 0x801A9880u;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            mem.WriteU16(c.S0 + 44u, (ushort)c.S7);
                            mem.WriteU16(c.S0 + 20u, (ushort)c.S7);
                            c.RA = 0x801A98A0u;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = mem.ReadU16(c.S0 + 20u);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            // Below 2176, offsets 32 and 8 become offset 20 minus 1 instead.
                            c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
                            if (c.V0 == 0u) {
                                    c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                            } else {
                                    c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                                    c.V0 = mem.ReadU16(c.S0 + 20u);
                                    c.V0 = c.V0 - 1u;
                                    mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                                    c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                            }
                            // Below 2560 the bytes get 0xB2 and 0xB6, and above 2560 they get 0xB1
                            // and 0xB7. At exactly 2560 neither is written, so the bytes keep
                            // their earlier values.
                            if (c.V0 == 0u) {
                                    c.V0 = 0xB2u;
                            } else {
                                    c.V0 = 0xB2u;
                                    mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                    c.V0 = 0xB6u;
                                    mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                            }
                            c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
                            if (c.V0 != 0u) {
                                    c.V0 = 0x800u;
                            } else {
                                    c.V0 = 0x800u;
                                    c.V0 = 0xB1u;
                                    mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                    c.V0 = 0xB7u;
                                    mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                                    c.V0 = 0x800u;
                            }
                            // Bytes 4 to 6 and 28 to 30 get 0x7F at exactly 0x800, and S5 (FP +
                            // 63) otherwise.
                            if (c.S3 != c.V0) {
                                    c.V0 = 0x7Fu;
                                    goto L_80098428;
                            }
                            c.V0 = 0x7Fu;
                            L_80098404:
                            mem.WriteU8(c.S0 + 5u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 4u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 29u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 30u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 28u, (byte)c.V0);
                            goto L_80098510;
                            L_80098428:
                            mem.WriteU8(c.S0 + 5u, (byte)c.S5);
                            mem.WriteU8(c.S0 + 6u, (byte)c.S5);
                            mem.WriteU8(c.S0 + 4u, (byte)c.S5);
                            mem.WriteU8(c.S0 + 29u, (byte)c.S5);
                            mem.WriteU8(c.S0 + 30u, (byte)c.S5);
                            mem.WriteU8(c.S0 + 28u, (byte)c.S5);
                            goto L_80098510;
                            L_80098550:
                            mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            c.V0 = 0x800u;
                            mem.WriteU16(c.S0 + 44u, (ushort)c.S4);
                            if (c.S3 != c.V0) {
                                    mem.WriteU16(c.S0 + 20u, (ushort)c.S4);
                            } else {
                                    mem.WriteU16(c.S0 + 20u, (ushort)c.S4);
                                    c.V0 = 0x3Fu;
                                    goto L_800984FC;
                            }
                            c.V0 = 0x3Fu;
                            L_800984F4:
                            c.V0 = c.V0 - c.FP;
                            L_800984FC:
                            mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 18u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 16u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 41u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 42u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 40u, (byte)c.V0);
                    }
                    // Follows the link at offset 0; S2 holds the index of the current record.
                    L_80098510:
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0u) {
                            break;
                    }
                    c.S2 = c.S2 + 1u;
                } while (true);
                c.S2 = c.S2 + 1u;
        }
        // The signed halfword at offset 86 chooses which half of a 16-byte entry is written. The
        // entry sits at 0x80180644 + (byte at offset 48) * 16; a nonzero value uses halfwords 0 to
        // 3 and zero uses halfwords 4 to 7. Only the low byte of offset 48 is read, so bit 0x100
        // does not affect the choice; byte 2, for example, selects 0x80180664.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
        c.A0 = mem.ReadU8(c.S1 + 48u);
        if (c.V0 == 0u) {
                c.S2 = 0u;
        } else {
                c.S2 = 0u;
                c.A3 = 0x80070000u;
                c.A3 = c.A3 + 12430u;
                c.V1 = 0x80180000u;
                c.V1 = c.V1 + 1604u;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                // A1 steps through -24, -8, 8 and 24, one value per write.
                c.A1 = 0xFFFFFFE8u;
                do {
                    Interrupts.Poll(c, m);
                    // Each write goes to base + 2 * (col + row * width * 16). Here row =
                    // s16(offset 6 + A1 + halfword at A3+4) >> 4, col = s16(offset 2 + halfword at
                    // A3) >> 4, width is the word at A3+22, and base is the word at
                    // 0x80070000+12420. Row 3, col 5 and width 2 give halfword index 5 + 96 = 101.
                    c.V0 = mem.ReadU16(c.S1 + 6u);
                    c.V1 = mem.ReadU16(c.A3 + 4u);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = mem.ReadU32(c.A3 + 22u);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    // The signed 64-bit product is split into LO and HI, and only LO is used for
                    // the address.
                    var product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = mem.ReadU16(c.A2);
                    c.A2 = c.A2 + 2u;
                    c.S2 = c.S2 + 1u;
                    c.S4 = mem.ReadU16(c.S1 + 2u);
                    c.V1 = mem.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 + 12420u);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    // The loop stops after four writes.
                    c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                    if (c.V0 == 0u) {
                            break;
                    }
                    c.A1 = c.A1 + 16u;
                } while (true);
                c.A1 = c.A1 + 16u;
                goto L_80097AB8;
        }
        // With offset 86 zero, the same four writes are made, reading halfwords 4 to 7 of the
        // entry through A2+8.
        c.A3 = 0x80070000u;
        c.A3 = c.A3 + 12430u;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 1604u;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S1 + 6u);
            c.V1 = mem.ReadU16(c.A3 + 4u);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = mem.ReadU32(c.A3 + 22u);
            c.V0 = (uint)((int)c.V0 >> 20);
            var product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = mem.ReadU16(c.A2 + 8u);
            c.A2 = c.A2 + 2u;
            c.S2 = c.S2 + 1u;
            c.S4 = mem.ReadU16(c.S1 + 2u);
            c.V1 = mem.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 12420u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0u) {
                    break;
            }
            c.A1 = c.A1 + 16u;
        } while (true);
        c.A1 = c.A1 + 16u;
        // Restores the registers saved at entry and releases the 64-byte frame.
        L_80097AB8:
        c.RA = mem.ReadU32(c.SP + 60u);
        c.FP = mem.ReadU32(c.SP + 56u);
        c.S7 = mem.ReadU32(c.SP + 52u);
        c.S6 = mem.ReadU32(c.SP + 48u);
        c.S5 = mem.ReadU32(c.SP + 44u);
        c.S4 = mem.ReadU32(c.SP + 40u);
        c.S3 = mem.ReadU32(c.SP + 36u);
        c.S2 = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 64u;
    return;
} // public static void BO3_EntityRedDoor(CpuContext c, IMemory m)
} // public static class SoTN_bo3
