/*
 * Per-frame handlers for four entity kinds. Each takes the entity's base address in A0 and
 * switches on the halfword state at offset 0x2C, and state 0 sets the entity up through
 * TE5_InitializeEntity. Two handlers also get a slot index from a function pointer stored at
 * 0x8003C6B4, turn it into an address in a table at 0x80086A9C with a 0x34-byte stride, and keep
 * that address in entity word 0x7C. Later states move or restyle that record and the records
 * chained from it through the word at offset 0, then call TE5_UnkPrimHelper on it. Each handler
 * ends its entity by passing it in A0 to the routine at 0x801C16F0, and saves and restores the
 * callee-saved registers it uses.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te5 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CAD14(CpuContext c, IMemory m) {
            // S5 holds the entity address for the whole method; its old value is saved first so
            // the caller sees it unchanged on return.
            var memory = (PSMemory)m;
            c.SP = c.SP - 0x38;
            memory.WriteU32(c.SP + 0x24, c.S5);
            c.S5 = c.A0;
            memory.WriteU32(c.SP + 0x34, c.RA);
            memory.WriteU32(c.SP + 0x30, c.FP);
            memory.WriteU32(c.SP + 0x2c, c.S7);
            memory.WriteU32(c.SP + 0x28, c.S6);
            memory.WriteU32(c.SP + 0x20, c.S4);
            memory.WriteU32(c.SP + 0x1c, c.S3);
            memory.WriteU32(c.SP + 0x18, c.S2);
            memory.WriteU32(c.SP + 0x14, c.S1);
            memory.WriteU32(c.SP + 0x10, c.S0);
            // The state halfword picks the path: 0x13 runs the shutdown step, 0 runs setup, 0x16
            // may spawn a child and end this entity, and any other value runs the chain-following
            // update.
            c.V1 = memory.ReadU16(c.S5 + 0x2c);
            c.V0 = 0x13;
            bool runDefault = false;
            bool destroy = false;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x14 ? 1 : 0);
                c.V0 = memory.ReadU16(c.S5 + 0x2E);
                // Offset 0x2E counts steps within a state. In state 0x13 the first frame only
                // bumps it from 0 to 1, so the flagging below runs from the second frame on.
                if (c.V0 == 0) {
                    c.V0 = memory.ReadU16(c.S5 + 0x2E);
                    c.V0 = c.V0 + 0x1;
                    memory.WriteU16(c.S5 + 0x2E, (ushort)c.V0);
                } else {
                    c.S2 = memory.ReadU32(c.S5 + 0x7C);
                    if (c.S2 == 0) {
                        memory.WriteU16(c.S5 + 0x56, 0x0);
                    } else {
                        memory.WriteU16(c.S5 + 0x56, 0x0);
                        // Follows one link per pass, setting bit 0x8 in halfword 0x32 of every
                        // record in the chain until a zero link ends it.
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = memory.ReadU16(c.S2 + 0x32);
                            c.V0 = c.V0 | 0x8;
                            memory.WriteU16(c.S2 + 0x32, (ushort)c.V0);
                            c.S2 = memory.ReadU32(c.S2);
                        } while (c.S2 != 0);
                    }
                }
            } else {
                c.V0 = (uint)((int)c.V1 < 0x14 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        runDefault = true;
                    } else {
                        // 0x80180000 + 0x800 gives 0x80180800, the setup argument passed to
                        // TE5_InitializeEntity.
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x800;
                        c.RA = 0x801CAD90;
                        TE5_InitializeEntity(c, m);
                        c.A0 = 0x4;
                        c.V0 = 0x14;
                        memory.WriteU16(c.S5 + 0x56, (ushort)c.V0);
                        c.V0 = 0x9F;
                        memory.WriteU16(c.S5 + 0x24, (ushort)c.V0);
                        c.V0 = 0x80040000;
                        // Loads a function pointer from 0x80040000 - 0x394C = 0x8003C6B4 and calls
                        // it with A0 = 4 and A1 = 0xA; its result is taken as a slot index.
                        c.V0 = memory.ReadU32(c.V0 - 0x394C);
                        c.A1 = 0xA;
                        c.RA = 0x801CADB8;
                        Dispatcher.Call(c, m, c.V0);
                        // Shifting left 16 and then arithmetically right 16 sign-extends the low
                        // halfword, so 0xFFFF becomes -1, which means no slot and ends the entity.
                        c.V0 = (uint)(c.V0 << 16);
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFF;
                        if (c.A0 == c.V0) {
                            c.V0 = (uint)((int)c.A0 << 1);
                            destroy = true;
                        } else {
                            // These shifts and adds multiply the index by 0x34: 2a + a = 3a, times
                            // 4 = 12a, plus a = 13a, times 4 = 52a. For index 2 this gives 0x68,
                            // so S2 = 0x80086A9C + 0x68 = 0x80086B04.
                            c.V0 = (uint)((int)c.A0 << 1);
                            c.V0 = c.V0 + c.A0;
                            c.V0 = (uint)((int)c.V0 << 2);
                            c.V0 = c.V0 + c.A0;
                            c.V0 = (uint)((int)c.V0 << 2);
                            c.V1 = 0x80080000;
                            c.V1 = c.V1 + 0x6A9C;
                            c.S2 = c.V0 + c.V1;
                            c.FP = 0;
                            c.S6 = 0x6;
                            c.V0 = memory.ReadU32(c.S5 + 0x34);
                            c.V1 = 0x800000;
                            // The index goes to word 0x64, the record address to word 0x7C (the
                            // chain head read by every later state), and bit 0x800000 is ORed into
                            // the flags word at 0x34.
                            memory.WriteU32(c.S5 + 0x64, c.A0);
                            memory.WriteU32(c.S5 + 0x7C, c.S2);
                            c.V0 = c.V0 | c.V1;
                            memory.WriteU32(c.S5 + 0x34, c.V0);
                            // Sets up four record pairs. In each pass S2 is a record and the word
                            // at its offset 0 points to a linked record that gets the size,
                            // position and other halfwords. S2 then follows two links, so the next
                            // pass works on the record after that linked one.
                            do {
                                Interrupts.Poll(c, m);
                                c.A0 = c.S2;
                                c.RA = 0x801CAE10;
                                TE5_UnkPolyFunc2(c, m);
                                c.S4 = 0x12;
                                c.S3 = 0x202;
                                c.V1 = memory.ReadU32(c.S2);
                                c.V0 = 0x1E;
                                memory.WriteU8(c.S2 + 0xC, (byte)c.V0);
                                c.V0 = 0x52;
                                memory.WriteU8(c.S2 + 0xD, (byte)c.V0);
                                c.V0 = 0x24;
                                memory.WriteU8(c.S2 + 0x18, (byte)c.V0);
                                c.V0 = 0x4E;
                                memory.WriteU8(c.S2 + 0x19, (byte)c.V0);
                                c.V0 = 0x22;
                                memory.WriteU8(c.S2 + 0x24, (byte)c.V0);
                                c.V0 = 0x58;
                                memory.WriteU8(c.S2 + 0x25, (byte)c.V0);
                                c.V0 = 0x28;
                                memory.WriteU8(c.S2 + 0x30, (byte)c.V0);
                                c.V0 = 0x54;
                                // S4 (0x12), S3 (0x202) and the S1/S0 values set in this pass are
                                // still held after the loop, and the final pair below reuses them.
                                memory.WriteU16(c.S2 + 0x1A, (ushort)c.S4);
                                memory.WriteU16(c.S2 + 0xE, (ushort)c.S3);
                                memory.WriteU8(c.S2 + 0x31, (byte)c.V0);
                                memory.WriteU16(c.V1 + 0x1C, 0x6);
                                c.V0 = memory.ReadU32(c.S2);
                                c.S1 = 0x9F;
                                memory.WriteU16(c.V0 + 0x1E, 0x6);
                                c.V1 = memory.ReadU32(c.S2);
                                // The entity's X halfword (0x2) is copied to linked offset 0x14
                                // and its Y halfword (0x6) to linked offset 0xA, so every linked
                                // record starts at the entity position.
                                c.V0 = memory.ReadU16(c.S5 + 0x2);
                                c.S0 = 0x2;
                                memory.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                                c.V1 = memory.ReadU32(c.S2);
                                c.V0 = memory.ReadU16(c.S5 + 0x6);
                                c.FP = c.FP + 0x1;
                                memory.WriteU16(c.V1 + 0xA, (ushort)c.V0);
                                memory.WriteU16(c.S2 + 0x26, (ushort)c.S1);
                                memory.WriteU16(c.S2 + 0x32, (ushort)c.S0);
                                c.S2 = memory.ReadU32(c.S2);
                                // FP counts finished passes, so the loop runs exactly four times
                                // (FP from 1 to 4) before the fifth pair is filled.
                                c.V0 = (uint)((int)c.FP < 0x4 ? 1 : 0);
                                c.S2 = memory.ReadU32(c.S2);
                            } while (c.V0 != 0);
                            // The fifth pair gets its own byte values and a 9 by 0xA size instead
                            // of 6 by 6, and otherwise the same fields as the four before it.
                            c.A0 = c.S2;
                            c.RA = 0x801CAEB8;
                            TE5_UnkPolyFunc2(c, m);
                            c.A0 = 0x4;
                            c.V1 = 0xB;
                            memory.WriteU8(c.S2 + 0x18, (byte)c.V1);
                            memory.WriteU8(c.S2 + 0x30, (byte)c.V1);
                            c.V1 = memory.ReadU32(c.S2);
                            c.V0 = 0x2B;
                            memory.WriteU8(c.S2 + 0xD, (byte)c.V0);
                            memory.WriteU8(c.S2 + 0x19, (byte)c.V0);
                            c.V0 = 0x34;
                            memory.WriteU8(c.S2 + 0x25, (byte)c.V0);
                            memory.WriteU8(c.S2 + 0x31, (byte)c.V0);
                            c.V0 = 0x9;
                            memory.WriteU16(c.S2 + 0x1A, (ushort)c.S4);
                            memory.WriteU16(c.S2 + 0xE, (ushort)c.S3);
                            memory.WriteU8(c.S2 + 0xC, (byte)c.A0);
                            memory.WriteU8(c.S2 + 0x24, (byte)c.A0);
                            memory.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
                            c.V1 = memory.ReadU32(c.S2);
                            c.V0 = 0xA;
                            memory.WriteU16(c.V1 + 0x1E, (ushort)c.V0);
                            c.V1 = memory.ReadU32(c.S2);
                            c.V0 = memory.ReadU16(c.S5 + 0x2);
                            memory.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                            c.V1 = memory.ReadU32(c.S2);
                            c.V0 = memory.ReadU16(c.S5 + 0x6);
                            memory.WriteU16(c.V1 + 0xA, (ushort)c.V0);
                            memory.WriteU16(c.S2 + 0x26, (ushort)c.S1);
                            memory.WriteU16(c.S2 + 0x32, (ushort)c.S0);
                        }
                    }
                } else {
                    c.V0 = 0x16;
                    if (c.V1 != c.V0) {
                        runDefault = true;
                    } else {
                        // This byte is read at a negative offset from the entity address itself.
                        // If it is zero, state 0x16 behaves like any other state and runs the
                        // chain update.
                        c.V0 = memory.ReadU8(c.S5 - 0x534);
                        if (c.V0 == 0) {
                            runDefault = true;
                        } else {
                            // TE5_AllocEntity gets the range from 0x80080000 - 0x2CF8 = 0x8007D308
                            // up to 0x1780 bytes past it; a zero result means no entity was free.
                            c.A0 = 0x80080000;
                            c.A0 = c.A0 - 0x2CF8;
                            c.A1 = c.A0 + 0x1780;
                            c.RA = 0x801CAFB0;
                            TE5_AllocEntity(c, m);
                            c.S0 = c.V0;
                            if (c.S0 == 0) {
                                c.A0 = 0x2;
                            } else {
                                c.A0 = 0x2;
                                c.A1 = c.S5;
                                c.A2 = c.S0;
                                c.RA = 0x801CAFC8;
                                // The new entity is created from this one with kind argument 2.
                                // Its 0x30 is set to 1 and it gets this entity's 0x24 halfword.
                                TE5_CreateEntityFromEntity(c, m);
                                c.V0 = 0x1;
                                memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                                c.V0 = memory.ReadU16(c.S5 + 0x24);
                                memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                            }
                            // This entity ends whether or not the spawn succeeded.
                            destroy = true;
                        }
                    }
                }
            }
            if (destroy) {
                c.A0 = c.S5;
                c.RA = 0x801CAFE4;
                Dispatcher.Call(c, m, 0x801C16F0);
            } else if (runDefault) {
                // On the first frame of the update state, the step counter 0x2E goes from 0 to 1
                // and halfword 0x56 is set to 0x14 once.
                c.V0 = memory.ReadU16(c.S5 + 0x2E);
                if (c.V0 != 0) {
                    c.V1 = 0x14;
                } else {
                    c.V1 = 0x14;
                    c.V0 = memory.ReadU16(c.S5 + 0x2E);
                    memory.WriteU16(c.S5 + 0x56, (ushort)c.V1);
                    c.V0 = c.V0 + 0x1;
                    memory.WriteU16(c.S5 + 0x2E, (ushort)c.V0);
                }
                // The anchor X starts 4.0 units (0x40000 in 16.16 form) from the entity's X word:
                // minus when halfword 0x14 is nonzero, plus when it is zero. The anchor Y (S7) is
                // the entity's Y word.
                c.V0 = memory.ReadU16(c.S5 + 0x14);
                c.S6 = memory.ReadU32(c.S5);
                if (c.V0 != 0) {
                    c.V0 = 0xFFFC0000;
                } else {
                    c.V0 = 0xFFFC0000;
                    c.V0 = 0x40000;
                }
                c.S6 = c.S6 + c.V0;
                c.FP = 0;
                c.S7 = memory.ReadU32(c.S5 + 0x4);
                c.S2 = memory.ReadU32(c.S5 + 0x7C);
                c.V1 = 0x10000;
                // Walks five record pairs, pulling each linked record toward the anchor left by
                // the previous one, so the chain trails behind the entity.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU32(c.S2);
                    // V1 is 0x10000 on entry and is reset to that value before each new pass, so
                    // this always yields 0x18000, a 1.5-unit downward bias added to the record's
                    // Y.
                    c.V1 = c.V1 | 0x8000;
                    // The record's X is rebuilt as 16.16 from the signed whole part at 0x14 and
                    // the fraction at 0x16, which matches how it is written back at the bottom of
                    // the loop.
                    c.S3 = (uint)(short)memory.ReadU16(c.V0 + 0x14);
                    c.S4 = memory.ReadU32(c.V0 + 0x8);
                    c.V0 = memory.ReadU16(c.V0 + 0x16);
                    c.S3 = c.S3 << 16;
                    c.S3 = c.S3 + c.V0;
                    c.S4 = c.S4 + c.V1;
                    c.S1 = c.S3 - c.S6;
                    c.S0 = c.S4 - c.S7;
                    // The angle comes from ratan2 with the negated X offset and the Y offset; the
                    // V0 result is held in S0 across the squaring.
                    c.A0 = 0u - c.S1;
                    c.A1 = c.S0;
                    c.RA = 0x801CB068;
                    SoTN_main.ratan2(c, m);
                    // Only the whole-unit parts of the offsets are squared. A sum of 16 or less
                    // (for example dx = 4, dy = 0) leaves the record where it is; anything larger
                    // moves it.
                    c.S1 = (uint)((int)c.S1 >> 16);
                    long squareX = (long)(int)c.S1 * (long)(int)c.S1;
                    c.LO = (uint)squareX;
                    c.HI = (uint)(squareX >> 32);
                    c.V1 = c.LO;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    long squareY = (long)(int)c.S0 * (long)(int)c.S0;
                    c.LO = (uint)squareY;
                    c.HI = (uint)(squareY >> 32);
                    c.S0 = c.V0;
                    c.V0 = c.LO;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 < 0x11 ? 1 : 0);
                    if (c.V1 != 0) {
                        c.S0 = c.S0 << 16;
                    } else {
                        // When the record is too far away, it is placed at the anchor plus
                        // (-rsin(angle), rcos(angle)) shifted left by 6, which gives a fixed link
                        // length along the angle to the record.
                        c.S0 = c.S0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x801CB0A4;
                        SoTN_main.rsin(c, m);
                        c.V0 = c.V0 << 6;
                        c.S1 = 0u - c.V0;
                        c.A0 = c.S0;
                        c.RA = 0x801CB0B4;
                        SoTN_main.rcos(c, m);
                        c.S0 = c.V0 << 6;
                        c.S3 = c.S6 + c.S1;
                        c.S4 = c.S7 + c.S0;
                    }
                    // The record's final position becomes the anchor for the next pass and is
                    // stored back as X whole part, X fraction and Y word.
                    c.S6 = c.S3;
                    c.V1 = memory.ReadU32(c.S2);
                    c.V0 = c.S6 >> 16;
                    memory.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                    c.V0 = memory.ReadU32(c.S2);
                    c.S7 = c.S4;
                    memory.WriteU16(c.V0 + 0x16, (ushort)c.S6);
                    c.V0 = memory.ReadU32(c.S2);
                    c.A0 = c.S2;
                    memory.WriteU32(c.V0 + 0x8, c.S7);
                    c.RA = 0x801CB0EC;
                    TE5_UnkPrimHelper(c, m);
                    // Halfword 0xE of the record takes the low 12 bits of entity halfword 0x16
                    // when its bit 0x8000 is set, and 0x202 otherwise.
                    c.V1 = memory.ReadU16(c.S5 + 0x16);
                    c.V0 = c.V1 & 0x8000;
                    if (c.V0 != 0) {
                        c.V0 = c.V1 & 0xFFF;
                    } else {
                        c.V0 = c.V1 & 0xFFF;
                        c.V0 = 0x202;
                    }
                    memory.WriteU16(c.S2 + 0xE, (ushort)c.V0);
                    c.V0 = 0x2;
                    c.FP = c.FP + 0x1;
                    memory.WriteU16(c.S2 + 0x32, (ushort)c.V0);
                    // Two links are followed per pass, as in setup, so the loop covers the same
                    // five pairs that setup filled.
                    c.S2 = memory.ReadU32(c.S2);
                    c.V0 = (uint)((int)c.FP < 0x5 ? 1 : 0);
                    c.S2 = memory.ReadU32(c.S2);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = 0x10000;
                }
                c.V1 = 0x10000;
            }
            // Restores RA, FP and S0 to S7 from the frame saved on entry, then releases the
            // 0x38-byte frame.
            c.RA = memory.ReadU32(c.SP + 0x34);
            c.FP = memory.ReadU32(c.SP + 0x30);
            c.S7 = memory.ReadU32(c.SP + 0x2C);
            c.S6 = memory.ReadU32(c.SP + 0x28);
            c.S5 = memory.ReadU32(c.SP + 0x24);
            c.S4 = memory.ReadU32(c.SP + 0x20);
            c.S3 = memory.ReadU32(c.SP + 0x1C);
            c.S2 = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x38;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CB15C_te5(CpuContext c, IMemory m) {
            var memory = (PSMemory)m;
            c.SP = c.SP - 0x40;
            memory.WriteU32(c.SP + 0x38, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x3C, c.RA);
            // State 0x13 counts one frame and then clears 0x56. State 0 sets the entity up. State
            // 0x16 checks the position and may end the entity. Every other state runs the player
            // collision check.
            c.V1 = memory.ReadU16(c.S0 + 0x2C);
            c.V0 = 0x13;
            bool runCollision = false;
            bool skipTracking = false;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x14 ? 1 : 0);
                c.V0 = memory.ReadU16(c.S0 + 0x2E);
                if (c.V0 == 0) {
                    c.V0 = memory.ReadU16(c.S0 + 0x2E);
                    c.V0 = c.V0 + 0x1;
                    memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                } else {
                    memory.WriteU16(c.S0 + 0x56, 0x0);
                }
            } else {
                // For nonzero states below 0x14 and for states other than 0x16 above it, V0 = 0xC
                // is carried to the collision step, which writes it to halfword 0x56 first.
                c.V0 = (uint)((int)c.V1 < 0x14 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 0xC;
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x800;
                        c.RA = 0x801CB1B8;
                        TE5_InitializeEntity(c, m);
                        c.V0 = 0xC;
                        memory.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                        c.V0 = 0xA3;
                        memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                    } else {
                        c.V0 = 0xC;
                        runCollision = true;
                    }
                } else {
                    c.V0 = 0x16;
                    if (c.V1 == c.V0) {
                        // Word 0xC is set to 0x10000 before func_801C1AA4 runs.
                        c.V0 = 0x10000;
                        memory.WriteU32(c.S0 + 0xC, c.V0);
                        c.RA = 0x801CB200;
                        func_801C1AA4(c, m);
                        c.A2 = c.SP + 0x10;
                        c.A3 = 0;
                        // Calls the function pointer stored at 0x8003C6B8 with the signed X, the
                        // signed Y plus 6, a stack buffer at SP + 0x10 and 0. Bit 0 of the first
                        // word written there decides whether the entity ends.
                        c.A0 = (uint)((short)memory.ReadU16(c.S0 + 0x2));
                        c.A1 = (uint)((short)memory.ReadU16(c.S0 + 0x6));
                        c.V0 = 0x80040000;
                        c.V0 = memory.ReadU32(c.V0 - 0x3948);
                        c.A1 = c.A1 + 0x6;
                        c.RA = 0x801CB224;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = memory.ReadU32(c.SP + 0x10);
                        c.V0 = c.V0 & 0x1;
                        if (c.V0 == 0) {
                            c.V0 = 0xC;
                            runCollision = true;
                        } else {
                            c.V0 = 0xC;
                            c.A0 = c.S0;
                            c.RA = 0x801CB240;
                            Dispatcher.Call(c, m, 0x801C16F0);
                            // After the entity is ended, the saved-position update is skipped so
                            // nothing more is written into it.
                            skipTracking = true;
                        }
                    } else {
                        c.V0 = 0x10000;
                        c.V0 = 0xC;
                        runCollision = true;
                    }
                }
            }
            if (runCollision) {
                memory.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                c.A0 = c.S0;
                c.A1 = 0x10;
                c.A2 = 0x8;
                c.A3 = 0x4;
                c.RA = 0x801CB260;
                // Checks player collision using the extents 0x10, 8 and 4. A nonzero result means
                // contact and applies the movement step below.
                TE5_GetPlayerCollisionWith(c, m);
                if (c.V0 != 0) {
                    c.V0 = 0x80070000;
                    c.V0 = memory.ReadU32(c.V0 + 0x2B3C);
                    // A1 is this frame's sum of the word at 0x80072B3C and entity word 0 minus the
                    // sum stored last frame in word 0x80. For example, 0x520000 now against
                    // 0x500000 before gives 0x20000.
                    c.V1 = memory.ReadU32(c.S0);
                    c.A0 = memory.ReadU32(c.S0 + 0x80);
                    c.V0 = c.V0 + c.V1;
                    c.A1 = c.V0 - c.A0;
                    c.A0 = 0x80070000;
                    c.A0 = c.A0 + 0x2E88;
                    c.V0 = memory.ReadU32(c.A0);
                    c.V1 = 0x80070000;
                    c.V1 = memory.ReadU16(c.V1 + 0x2E8E);
                    // That change is added to the word at 0x80072E88, and the halfword at
                    // 0x80072E8E is incremented, once for each frame with contact.
                    c.V0 = c.A1 + c.V0;
                    c.V1 = c.V1 + 0x1;
                    memory.WriteU32(c.A0, c.V0);
                    c.At = 0x80070000;
                    memory.WriteU16(c.At + 0x2E8E, (ushort)c.V1);
                }
            }
            // This runs after the collision step, so word 0x80 still holds last frame's sum when
            // the difference is taken. Storing it first would make the difference zero.
            if (!skipTracking) {
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU32(c.V0 + 0x2B3C);
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = c.V0 + c.V1;
                memory.WriteU32(c.S0 + 0x80, c.V0);
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU32(c.V0 + 0x2B40);
                c.V1 = memory.ReadU32(c.S0 + 0x4);
                c.V0 = c.V0 + c.V1;
                memory.WriteU32(c.S0 + 0x84, c.V0);
            }
            c.RA = memory.ReadU32(c.SP + 0x3C);
            c.S0 = memory.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x40;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CB2EC(CpuContext c, IMemory m) {
            var memory = (PSMemory)m;
            c.SP = c.SP - 0x18;
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x14, c.RA);
            // State 0 sets the entity up and state 1 animates it until done; any other state does
            // nothing here.
            c.V1 = memory.ReadU16(c.S0 + 0x2C);
            if (c.V1 == 0) {
                c.V0 = 0x1;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x800;
                c.RA = 0x801CB32C;
                TE5_InitializeEntity(c, m);
                // Word 0xC is set to 0xFFFF0000 | 0x4000 = 0xFFFF4000, halfword 0x24 to 0xA2 and
                // halfword 0x16 to 0x8205.
                c.V0 = 0xFFFF0000;
                c.V0 = c.V0 | 0x4000;
                c.V1 = 0xA2;
                memory.WriteU16(c.S0 + 0x24, (ushort)c.V1);
                c.V1 = 0x8205;
                memory.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                memory.WriteU32(c.S0 + 0xC, c.V0);
            } else {
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.RA = 0x801CB354;
                    func_801C1AA4(c, m);
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x1668;
                    c.A1 = c.S0;
                    c.RA = 0x801CB364;
                    // TE5_AnimateEntity gets the data at 0x80180000 + 0x1668 = 0x80181668 and the
                    // entity, and a zero return ends the entity.
                    TE5_AnimateEntity(c, m);
                    if (c.V0 == 0) {
                        c.A0 = c.S0;
                        c.RA = 0x801CB374;
                        Dispatcher.Call(c, m, 0x801C16F0);
                    }
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CB388(CpuContext c, IMemory m) {
            var memory = (PSMemory)m;
            c.SP = c.SP - 0x20;
            memory.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x18, c.RA);
            memory.WriteU32(c.SP + 0x10, c.S0);
            // State 0 sets up a single record and falls into the update on the same frame, state 1
            // runs the update only, and any other state does nothing.
            c.V1 = memory.ReadU16(c.S1 + 0x2C);
            bool update = false;
            bool destroy = false;
            if (c.V1 == 0) {
                c.V0 = 0x1;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x818;
                c.RA = 0x801CB3CC;
                TE5_InitializeEntity(c, m);
                // The starting word at offset 0x8 is 0xFFFE8000 when halfword 0x14 is zero and
                // 0x18000 otherwise, which is ±1.5 in 16.16 form.
                c.A0 = 0xFFFE0000;
                c.A0 = c.A0 | 0x8000;
                c.V1 = memory.ReadU16(c.S1 + 0x14);
                c.V0 = 0x3;
                memory.WriteU8(c.S1 + 0x19, (byte)c.V0);
                memory.WriteU16(c.S1 + 0x1C, 0x0);
                memory.WriteU16(c.S1 + 0x1A, 0x0);
                if (c.V1 == 0) {
                    memory.WriteU32(c.S1 + 0x8, c.A0);
                }
                else {
                    memory.WriteU32(c.S1 + 0x8, c.A0);
                    c.V0 = 0x10000;
                    c.V0 = c.V0 | 0x8000;
                    memory.WriteU32(c.S1 + 0x8, c.V0);
                }
                c.A0 = 0x4;
                c.V0 = 0x80040000;
                // Calls the same slot-index function pointer at 0x8003C6B4, this time with A1 = 2.
                // A sign-extended -1 means no slot, and the entity ends without an update.
                c.V0 = memory.ReadU32(c.V0 - 0x394C);
                c.A1 = 0x2;
                c.RA = 0x801CB414;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)(c.V0 << 16);
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A1 == c.V0) {
                    c.V0 = (uint)((int)c.A1 << 1);
                    destroy = true;
                }
                else {
                    // This is the same multiply by 0x34 as in func_801CAD14. For example, index 1
                    // gives S0 = 0x80086A9C + 0x34 = 0x80086AD0.
                    c.V0 = (uint)((int)c.A1 << 1);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6A9C;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = c.S0;
                    c.V0 = memory.ReadU32(c.S1 + 0x34);
                    c.V1 = 0x800000;
                    memory.WriteU32(c.S1 + 0x64, c.A1);
                    memory.WriteU32(c.S1 + 0x7C, c.S0);
                    c.V0 = c.V0 | c.V1;
                    memory.WriteU32(c.S1 + 0x34, c.V0);
                    c.RA = 0x801CB464;
                    TE5_UnkPolyFunc2(c, m);
                    c.V0 = 0x1A;
                    memory.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                    c.V0 = 0x19C;
                    c.A0 = 0xE0;
                    memory.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                    c.V0 = 0xFF;
                    memory.WriteU8(c.S0 + 0x30, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0x18, (byte)c.V0);
                    c.V0 = 0x40;
                    memory.WriteU8(c.S0 + 0x19, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0xD, (byte)c.V0);
                    c.V0 = 0x5F;
                    memory.WriteU8(c.S0 + 0x31, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0x25, (byte)c.V0);
                    c.V0 = memory.ReadU32(c.S0);
                    c.V1 = 0x20;
                    // Bytes 0xC and 0x24 of the record get 0xE0, and the linked record's byte 0x2A
                    // also starts at 0xE0; the update fades that byte from there.
                    memory.WriteU8(c.S0 + 0x24, (byte)c.A0);
                    memory.WriteU8(c.S0 + 0xC, (byte)c.A0);
                    memory.WriteU16(c.V0 + 0x1C, (ushort)c.V1);
                    c.V0 = memory.ReadU32(c.S0);
                    memory.WriteU16(c.V0 + 0x1E, (ushort)c.V1);
                    c.V0 = memory.ReadU32(c.S0);
                    memory.WriteU8(c.V0 + 0x2A, (byte)c.A0);
                    c.V0 = memory.ReadU32(c.S0);
                    memory.WriteU16(c.V0 + 0x18, 0x0);
                    c.V0 = memory.ReadU8(c.S0 + 0x2B);
                    c.V1 = memory.ReadU32(c.S0);
                    c.V0 = c.V0 | 0x10;
                    // Bit 0x10 is ORed into record byte 0x2B. The linked halfwords 0x20 and 0x22
                    // both start at 0x300, the value the update grows until the entity ends.
                    memory.WriteU8(c.S0 + 0x2B, (byte)c.V0);
                    c.V0 = 0x300;
                    memory.WriteU16(c.V1 + 0x22, (ushort)c.V0);
                    memory.WriteU16(c.V1 + 0x20, (ushort)c.V0);
                    c.V1 = memory.ReadU16(c.S1 + 0x24);
                    c.V0 = 0x17;
                    memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                    update = true;
                }
            } else {
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    update = true;
                }
            }
            if (update) {
                c.RA = 0x801CB508;
                func_801C1AA4(c, m);
                // Each update copies the entity's X and Y halfwords into the linked record, so the
                // record follows the entity.
                c.S0 = memory.ReadU32(c.S1 + 0x7C);
                c.V0 = memory.ReadU16(c.S1 + 0x2);
                c.V1 = memory.ReadU32(c.S0);
                memory.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = memory.ReadU16(c.S1 + 0x6);
                memory.WriteU16(c.V1 + 0xA, (ushort)c.V0);
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = memory.ReadU16(c.V1 + 0x20);
                // Halfword 0x20 grows by 0x60 each update, and 0x22 is kept equal to it.
                c.V0 = c.V0 + 0x60;
                memory.WriteU16(c.V1 + 0x20, (ushort)c.V0);
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = memory.ReadU16(c.V1 + 0x20);
                memory.WriteU16(c.V1 + 0x22, (ushort)c.V0);
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = memory.ReadU8(c.V1 + 0x2A);
                // Adding 0xFA to a byte wraps and lowers it by 6, for example 0xE0 to 0xDA. Once
                // it drops below 0x40 it is held at 0x40.
                c.V0 = c.V0 + 0xFA;
                memory.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = memory.ReadU16(c.V1 + 0x1A);
                c.V0 = c.V0 + 0x20;
                memory.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = memory.ReadU8(c.V1 + 0x2A);
                c.V0 = (uint)(c.V0 < 0x40 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0x40;
                } else {
                    c.V0 = 0x40;
                    memory.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                }
                c.A0 = c.S0;
                c.RA = 0x801CB5B0;
                TE5_UnkPrimHelper(c, m);
                c.V0 = memory.ReadU32(c.S0);
                // The entity ends when the signed halfword 0x20 exceeds 0xE00. Starting at 0x300
                // and growing by 0x60, it reaches 0xE40 on the 30th update.
                c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x20);
                c.V0 = (uint)((int)c.V0 < 0xE01 ? 1 : 0);
                if (c.V0 == 0) {
                    destroy = true;
                }
            }
            if (destroy) {
                c.A0 = c.S1;
                c.RA = 0x801CB5D4;
                Dispatcher.Call(c, m, 0x801C16F0);
            }
            c.RA = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }
    }
