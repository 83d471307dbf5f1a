/*
 * Three routines work on records in emulated memory: each reads its arguments from A0–A2 of the
 * shared CpuContext, leaves its result in V0, and reaches memory through IMemory cast to PSMemory.
 * func_us_801C0B9C runs a step machine for the record at A0. The step index is the u16 at +0x2C
 * and is looked up in an eight-entry address table, and each step may spawn child records, move
 * the record, wait on a flag or copy halfword pairs into a buffer. func_us_801C0E98 raises the
 * first low byte in each of four byte groups of a record. func_us_801C1090 moves a signed word
 * toward a target and clamps it to 0..128.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {

    public static partial class SoTN_no1 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C0B9C(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is not a PSMemory.
            var a = (PSMemory)m;
            uint b;
            // The 32-byte frame holds S0, S1, S2 and RA at SP+16..28, and L_801C0E7C restores them
            // in the same slots.
            c.SP -= 32;
            a.WriteU32(c.SP + 24, c.S2);
            // S2 keeps the record pointer across the calls below, because A0 is reused for call
            // arguments.
            c.S2 = c.A0;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.V1 = a.ReadU16(c.S2 + 44);
            // A step of 8 or more skips the table and goes straight to the register restore, so
            // the record is left untouched.
            c.V0 = c.V1 < 8 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At += c.V0;
                // The table entry sits at 0x801B486C + step*4, so step 2 reads 0x801B4874.
                c.V0 = a.ReadU32(c.At + 0x486C);
                b = c.V0;
                if (b <= 0x801C0CBC) {
                    if (b == 0x801C0BE0) {
                        goto L_801C0BE0;
                    }

                    if (b == 0x801C0C98) {
                        goto L_801C0C98;
                    }

                    if (b == 0x801C0CBC) {
                        goto L_801C0CBC;
                    }
                } else if (b <= 0x801C0DB8) {
                    if (b == 0x801C0D98) {
                        goto L_801C0D98;
                    }

                    if (b == 0x801C0DB8) {
                        goto L_801C0DB8;
                    }
                } else {
                    if (b == 0x801C0E28) {
                        goto L_801C0E28;
                    }
                    if (b == 0x801C0E7C) {
                        goto L_801C0E7C;
                    }
                }



                // A table entry that matches none of the labels here is passed to Dispatcher.Call,
                // and the method returns at once.
                Dispatcher.Call(c, m, c.V0);
                return;
            L_801C0BE0:
                c.A0 = 0x80180000;
                c.A0 += 0x9C8;
                c.RA = 0x801C0BF0;
                InitializeEntity_no1(c, m);
                c.V0 = a.ReadU16(c.S2 + 0x30);
                // The u16 at +0x56 and the byte at +0x84 are cleared on both branches, and the
                // same holds for the later split at +6.
                a.WriteU16(c.S2 + 0x56, 0);
                if (c.V0 != 0) {
                    a.WriteU8(c.S2 + 0x84, 0);
                } else {
                    // Only a record whose u16 at +0x30 is zero spawns children, so the children
                    // themselves never spawn more.
                    a.WriteU8(c.S2 + 0x84, 0);
                    // Children fill the consecutive 0xBC-byte slots after this record. Slots 1–3
                    // get 1, 2 and 3 at +0x30, and slots 4–7 get 0x100 to 0x103.
                    c.S1 = c.S2 + 0xBC;
                    c.S0 = 1;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A0 = 0x57;
                        c.A1 = c.S1;
                        c.RA = 0x801C0C14;
                        CreateEntityFromCurrentEntity_no1(c, m);
                        a.WriteU16(c.S1 + 0x30, (ushort)c.S0);
                        c.S0 += 1;
                        c.V0 = (int)c.S0 < 4 ? 1U : 0U;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S1 += 0xBC;
                    }
                    // The first loop breaks before its own advance, so this step moves S1 from
                    // slot 3 to slot 4.
                    c.S1 += 0xBC;
                    c.S0 = 0;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A0 = 0x57;
                        c.A1 = c.S1;
                        c.RA = 0x801C0C38;
                        CreateEntityFromCurrentEntity_no1(c, m);
                        c.V0 = c.S0 + 0x100;
                        a.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                        c.S0 += 1;
                        c.V0 = (int)c.S0 < 4 ? 1U : 0U;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S1 += 0xBC;
                    }
                    c.S1 += 0xBC;
                }
                // +6 becomes 0x68 minus the u16 at 0x80073092. +2 becomes 0x10, or 0x1F0 when bit
                // 0x100 of +0x30 is set, minus the u16 at 0x8007308E; with the bit set and 0x30
                // stored there, +2 is 0x1C0.
                c.V0 = 0x68;
                c.A0 = 0x80070000;
                c.A0 = a.ReadU16(c.A0 + 0x3092);
                c.V1 = a.ReadU16(c.S2 + 0x30);
                c.V0 = c.V0 - c.A0;
                c.V1 &= 0x100;
                if (c.V1 == 0) {
                    a.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = a.ReadU16(c.V1 + 0x308E);
                    c.V0 = 0x1F0;
                    goto L_801C0C28;
                }
                c.V1 = 0x80070000;
                c.V1 = a.ReadU16(c.V1 + 0x308E);
                c.V0 = 0x10;
                L_801C0C28:
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S2 + 2, (ushort)c.V0);
                // This step does not change +0x2C itself.
                goto L_801C0E7C;
            L_801C0C98:
                c.A0 = 0x80180000;
                c.A0 += 0x1A04;
                c.A1 = c.S2;
                c.RA = 0x801C0CA8;
                // The step repeats on each call while AnimateEntity_no1 returns nonzero. Once it
                // returns 0, +0xC is set to 0x40000 and the step advances.
                AnimateEntity_no1(c, m);
                if (c.V0 != 0) {
                    c.V1 = 0x40000;
                    goto L_801C0E7C;
                }
                c.V1 = 0x40000;
                c.V0 = a.ReadU16(c.S2 + 0x2C);
                a.WriteU32(c.S2 + 0xC, c.V1);
                goto L_801C0C20;
            L_801C0CBC:
                c.RA = 0x801C0CC4;
                MoveEntity_no1(c, m);
                c.V0 = a.ReadU32(c.S2 + 0xC);
                c.S0 = a.ReadU8(c.S2 + 0x30);
                // Each call adds 0x2000 to the word at +0xC, after MoveEntity_no1 has run.
                c.V0 += 0x2000;
                a.WriteU32(c.S2 + 0xC, c.V0);
                c.V0 = 0x3;
                // S1 = 3 minus the low byte of +0x30. The threshold is the signed u16 at
                // 0x80073092 plus 0x60 plus S1*16, so a low byte of 1 gives that value + 0x80.
                c.S1 = c.V0 - c.S0;
                c.A0 = c.S1 << 4;
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x3092);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x6);
                c.V1 += 0x60;
                c.V1 = c.A0 + c.V1;
                // The comparison is signed. While +6 is at or below the threshold, the method
                // returns and this step runs again on the next call.
                c.V0 = (int)c.V1 < (int)c.V0 ? 1U : 0U;
                if (c.V0 == 0) {
                    c.V0 = 4;
                    goto L_801C0E7C;
                }
                c.V0 = 4;
                // The byte at +0x140 is set to 1 for every low byte except 4.
                if (c.S0 == c.V0) {
                    c.A0 = 0xC0;
                } else {
                    c.A0 = 0xC0;
                    c.V0 = 1;
                    a.WriteU8(c.S2 + 0x140, (byte)c.V0);
                }
                c.V0 = a.ReadU16(c.S2 + 0x30);
                c.V0 &= 0x100;
                if (c.V0 == 0) {
                    // +6 is snapped to the threshold, so it never ends up past it.
                    a.WriteU16(c.S2 + 0x6, (ushort)c.V1);
                } else {
                    a.WriteU16(c.S2 + 0x6, (ushort)c.V1);
                    // Records with bit 0x100 also call the function pointer stored at 0x8003C7DC
                    // with A0 = 0x652, and they use base 0xDE instead of 0xC0.
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x652;
                    c.RA = 0x801C0D38;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0xDE;
                }
                // Halfword index = base + S1*32, doubled into a byte offset into the buffer whose
                // pointer is at 0x80073084. Two u16 values come from 0x80181A0C/0x80181A0E at
                // offset (7 − low byte)*4; for low byte 1 with the bit clear, offset 0x200 gets
                // the pair at table offset 24.
                c.V0 = c.S1 << 5;
                c.A0 += c.V0;
                c.A1 = c.A0 << 1;
                c.V1 = 0x7;
                c.V1 -= c.S0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 + 0x3084);
                c.At = 0x80180000;
                c.At += c.V1;
                c.A0 = a.ReadU16(c.At + 0x1A0C);
                c.V0 = c.A1 + c.V0;
                a.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 + 0x3084);
                c.At = 0x80180000;
                c.At += c.V1;
                c.V1 = a.ReadU16(c.At + 0x1A0E);
                c.A1 = c.A1 + c.V0;
                a.WriteU16(c.A1 + 0x2, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S2 + 0x2C);
                // The word at +0xC is cleared before the step advances.
                a.WriteU32(c.S2 + 0xC, 0);
                goto L_801C0C20;
            L_801C0D98:
                c.V0 = 0x80090000;
                // The step waits across calls until bit 0x1000 of the u16 at 0x80097490 is set,
                // then advances.
                c.V0 = a.ReadU16(c.V0 + 0x7490);
                c.V0 &= 0x1000;
                if (c.V0 != 0) {
                    goto L_801C0C0C;
                }
                goto L_801C0E7C;
            L_801C0DB8:
                c.V0 = a.ReadU16(c.S2 + 0x30);
                // The copy works like the one in the falling step, but the table offset is (3 −
                // low byte)*4. For low byte 0 with the bit clear, the index is 0xC0 + 96, which
                // gives byte offset 0x240 and table offset 12.
                c.S0 = c.V0 & 0xFF;
                c.V0 &= 0x100;
                if (c.V0 == 0) {
                    c.A0 = 0xC0;
                } else {
                    c.A0 = 0xC0;
                    c.A0 = 0xDE;
                }
                c.V1 = 0x3;
                c.V1 -= c.S0;
                c.V0 = c.V1 << 5;
                c.A0 += c.V0;
                c.A0 = c.A0 << 1;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 + 0x3084);
                c.At = 0x80180000;
                c.At += c.V1;
                c.A1 = a.ReadU16(c.At + 0x1A0C);
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.V0, (ushort)c.A1);
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 + 0x3084);
                c.At = 0x80180000;
                c.At += c.V1;
                c.V1 = a.ReadU16(c.At + 0x1A0E);
                c.A0 = c.A0 + c.V0;
                a.WriteU16(c.A0 + 0x2, (ushort)c.V1);
                goto L_801C0C0C;
            L_801C0E28:
                c.V0 = a.ReadU16(c.S2 + 0x30);
                c.V0 &= 0x100;
                if (c.V0 != 0) {
                    // The word at +8 is set to +0x8000 when bit 0x100 is set and to −0x8000
                    // otherwise, before MoveEntity_no1 runs.
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                a.WriteU32(c.S2 + 0x8, c.V0);
                c.RA = 0x801C0E48;
                MoveEntity_no1(c, m);
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x308E);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 0x2);
                c.V0 = c.V0 + c.V1;
                c.V0 += 0x20;
                // The unsigned compare accepts only sums from −0x20 to 0x220. A sum of −0x21 plus
                // 0x20 wraps to 0xFFFFFFFF and fails, so the step advances.
                c.V0 = c.V0 < 0x241 ? 1U : 0U;
                if (c.V0 != 0) {
                    goto L_801C0E7C;
                }
            // This is the shared advance. It reads +0x2C, adds one and writes it back; L_801C0C20
            // is entered with V0 already holding +0x2C.
            L_801C0C0C:
                c.V0 = a.ReadU16(c.S2 + 0x2C);
            L_801C0C20:
                c.V0 += 1;
                a.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            }
        L_801C0E7C:
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Four byte groups are checked in a fixed order, and in each group only the first byte
        /// below its limit is raised. Byte writes wrap, so 0xFE + 8 stores 0x06.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C0E98(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V0 = a.ReadU8(c.A0 + 0x5);
            c.V0 = c.V0 < 0x61 ? 1U : 0U;
            // If bytes +5, +6 and +4 are all 0x61 or more, nothing is written and the method
            // returns 1.
            if (c.V0 == 0) {
                c.V0 = a.ReadU8(c.A0 + 0x6);
                c.V0 = c.V0 < 0x61 ? 1U : 0U;
                if (c.V0 == 0) {
                    c.V0 = a.ReadU8(c.A0 + 0x4);
                    c.V0 = c.V0 < 0x61 ? 1U : 0U;
                    if (c.V0 == 0) {
                        c.V0 = 1;
                        return;
                    }
                    c.V0 = 1;
                    c.V0 = a.ReadU8(c.A0 + 0x4);
                    c.V0 += 2;
                    // Otherwise the first of +5, +6, +4 below 0x61 gains 2. For example, with +5 =
                    // 0x70 and +6 = 0x40, +6 becomes 0x42.
                    a.WriteU8(c.A0 + 0x4, (byte)c.V0);
                } else {
                    c.V0 = a.ReadU8(c.A0 + 0x6);
                    c.V0 += 2;
                    a.WriteU8(c.A0 + 0x6, (byte)c.V0);
                }
            } else {
                c.V0 = a.ReadU8(c.A0 + 0x5);
                c.V0 += 2;
                a.WriteU8(c.A0 + 0x5, (byte)c.V0);
            }
            // Bytes +0x1E, +0x1C and +0x1D, in that order, follow the same rule with the same 0x61
            // limit, but when none qualifies the method continues instead of returning.
            c.V0 = a.ReadU8(c.A0 + 0x1E);
            c.V0 = c.V0 < 0x61 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = a.ReadU8(c.A0 + 0x1C);
                c.V0 = c.V0 < 0x61 ? 1U : 0U;
                if (c.V0 == 0) {
                    c.V0 = a.ReadU8(c.A0 + 0x1D);
                    c.V0 = c.V0 < 0x61 ? 1U : 0U;
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU8(c.A0 + 0x1D);
                        c.V0 += 2;
                        a.WriteU8(c.A0 + 0x1D, (byte)c.V0);
                    }
                } else {
                    c.V0 = a.ReadU8(c.A0 + 0x1C);
                    c.V0 += 2;
                    a.WriteU8(c.A0 + 0x1C, (byte)c.V0);
                }
            } else {
                c.V0 = a.ReadU8(c.A0 + 0x1E);
                c.V0 += 2;
                a.WriteU8(c.A0 + 0x1E, (byte)c.V0);
            }
            // Bytes +0x11, +0x10 and +0x12 use a limit of 0x21, so only values up to 0x20 are
            // raised.
            c.V0 = a.ReadU8(c.A0 + 0x11);
            c.V0 = c.V0 < 0x21 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = a.ReadU8(c.A0 + 0x10);
                c.V0 = c.V0 < 0x21 ? 1U : 0U;
                if (c.V0 == 0) {
                    c.V0 = a.ReadU8(c.A0 + 0x12);
                    c.V0 = c.V0 < 0x21 ? 1U : 0U;
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU8(c.A0 + 0x12);
                        c.V0 += 2;
                        a.WriteU8(c.A0 + 0x12, (byte)c.V0);
                    }
                } else {
                    c.V0 = a.ReadU8(c.A0 + 0x10);
                    c.V0 += 2;
                    a.WriteU8(c.A0 + 0x10, (byte)c.V0);
                }
            } else {
                c.V0 = a.ReadU8(c.A0 + 0x11);
                c.V0 += 2;
                a.WriteU8(c.A0 + 0x11, (byte)c.V0);
            }
            // This group always writes something. If +0x28 is at most 0x20 it gains 4. Otherwise,
            // if +0x29 qualifies it gains 4 and +0x28 gains 2. If neither qualifies, +0x2A gains
            // 4, or 8 when it is also past 0x20, and +0x29 and +0x28 each gain 2.
            c.V0 = a.ReadU8(c.A0 + 0x28);
            c.V0 = c.V0 < 0x21 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = a.ReadU8(c.A0 + 0x29);
                c.V0 = c.V0 < 0x21 ? 1U : 0U;
                if (c.V0 == 0) {
                    c.V0 = a.ReadU8(c.A0 + 0x2A);
                    c.V0 = c.V0 < 0x21 ? 1U : 0U;
                    if (c.V0 == 0) {
                        c.V0 = a.ReadU8(c.A0 + 0x2A);
                        c.V0 += 8;
                    } else {
                        c.V0 = a.ReadU8(c.A0 + 0x2A);
                        c.V0 += 4;
                    }
                    a.WriteU8(c.A0 + 0x2A, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0 + 0x29);
                    c.V0 += 2;
                } else {
                    c.V0 = a.ReadU8(c.A0 + 0x29);
                    c.V0 += 4;
                }
                a.WriteU8(c.A0 + 0x29, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0 + 0x28);
                c.V0 += 2;
            } else {
                c.V0 = a.ReadU8(c.A0 + 0x28);
                c.V0 += 4;
            }
            a.WriteU8(c.A0 + 0x28, (byte)c.V0);
            // Every path that gets this far returns 0.
            c.V0 = 0;
        }

        /// <summary>
        /// The signed word at A0 moves by A2 toward A1 and is then clamped to 0..128. V0 ends as
        /// 128 on every path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C1090(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V1 = a.ReadU32(c.A0);
            // If the word is below A1 it gains A2; for example, 10 with target 20 and step 4
            // becomes 14.
            c.V0 = (int)c.V1 < (int)c.A1 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = c.A2 + c.V1;
            } else {
                c.V0 = c.A2 + c.V1;
                a.WriteU32(c.A0 + 0, c.V0);
                c.V1 = a.ReadU32(c.A0);
            }
            // The word is reread. If it is above A1 it loses A2, so 30 with target 20 and step 4
            // becomes 26.
            c.V0 = (int)c.A1 < (int)c.V1 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = c.V1 - c.A2;
            } else {
                c.V0 = c.V1 - c.A2;
                a.WriteU32(c.A0 + 0, c.V0);
            }
            c.V0 = a.ReadU32(c.A0);
            // A negative result is replaced with 0, and the compare is redone on the stored zero.
            if ((int)c.V0 >= 0) {
                c.V0 = (int)c.V0 < 129 ? 1U : 0U;
            } else {
                c.V0 = (int)c.V0 < 129 ? 1U : 0U;
                a.WriteU32(c.A0 + 0, 0);
                c.V0 = a.ReadU32(c.A0);
                c.V0 = (int)c.V0 < 129 ? 1U : 0U;
            }
            // Values up to 128 are left as they are, and anything larger is stored as 128.
            if (c.V0 != 0) {
                c.V0 = 128;
                return;
            }
            c.V0 = 128;
            a.WriteU32(c.A0 + 0, c.V0);
        }
    }
}
