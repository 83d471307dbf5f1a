/*
 * Builds and animates a floating damage-number entity, and creates entities from layout records.
 * EntityDamageDisplay_np3 splits a number into digits and requests one linked chain of 52-byte
 * records for them. It fills the records once, then each frame resizes and repositions them around
 * the entity until a countdown destroys it. CreateEntityFromLayout_np3 copies a layout record's
 * fields into an entity slot. The vertical-range routine filters layout records by a y window and
 * slot rules before calling CreateEntityFromLayout_np3. The two public range entry points first
 * run a PreHook and skip their _Impl when it returns false.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Runtime.CompilerServices;

namespace Recompiled {
  public static partial class SoTN_np3 {
        /// <summary>
        /// Takes the entity address in A0 and keeps it in S0. The step halfword at +0x2C selects
        /// the work: 0 builds the digit records, 1 animates them under the countdown at +0x84, and
        /// any other value returns at once. Every path, including the destroy calls, leaves through
        /// L_800E685C, so the saved registers are always restored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_np3( CpuContext c, IMemory m ) {
            PSMemory memory = (PSMemory)m;
            // Reserves a 0x20-byte frame and saves S0, S1, S2 and RA at +0x10..+0x1C. The exit
            // label reloads them from the same slots.
            c.SP -= 0x20;
            memory.WriteU32( c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            memory.WriteU32( c.SP + 0x1c, c.RA);
            memory.WriteU32( c.SP + 0x18, c.S2);
            memory.WriteU32( c.SP + 0x14, c.S1);
            // When +0x88 is non-zero, the position words at +0x0 and +0x4 are copied each call
            // from the words at 0x800733D8 and 0x800733DC. The second word gets 0xFFF00000 added,
            // which lowers its upper halfword by 0x10 (0x00800000 becomes 0x00700000).
            c.V0 = memory.ReadU16( c.S0 + 0x88 );
            if (c.V0 == 0) {
                c.V1 = 0xFFF00000;
            } else {
                c.V1 = 0xFFF00000;
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU32( c.V0 + 0x33D8 );
                memory.WriteU32( c.S0 + 0x0, c.V0);
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU32( c.V0 + 0x33DC );
                c.V0 = c.V0 + c.V1;
                memory.WriteU32( c.S0 + 0x4, c.V0);
            }
            // Step 0 runs the build below. Step 1 enters L_800E6090 with V0 = 0xFFFF, the 16-bit
            // decrement. Any other step returns.
            c.V1 = memory.ReadU16( c.S0 + 0x2C );
            if (c.V1 == 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = 0xFFFF;
                    goto L_800E6090;
                }
                c.V0 = 0xFFFF;
                goto L_800E685C;
            }
            // The sub-step at +0x2E is raised once on every pass through step 0. When it reaches 9
            // the entity is destroyed instead of trying again.
            c.V1 = memory.ReadU16( c.S0 + 0x2E );
            c.V0 = 0x9;
            if (c.V1 == c.V0) {
                goto L_800E6088;
            }
            // S1 keeps the parameter halfword: bits 0-13 hold the number, and bits 14-15 select
            // label and size variants. S2 points at the counter at +0x7E, which later code reaches
            // through S2.
            c.S1 = memory.ReadU16( c.S0 + 0x30 );
            if (c.V1 != 0) {
                c.S2 = c.S0 + 0x7E;
            } else {
                c.S2 = c.S0 + 0x7E;
                // Digit parsing runs only on the first pass (sub-step 0). It starts by calling
                // InitializeEntity_np3 with A0 = 0x80180A9C.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xA9C;
                c.RA = 0x801BA6A0;
                InitializeEntity_np3( c, m );
                c.V1 = c.S1 & 0xFFFF;
                c.V0 = 0xC000;
                // A parameter of exactly 0xC000 has both flags set and a number of zero. It skips
                // digit parsing, so only the bump at the end of this block raises +0x7C.
                if (c.V1 == c.V0) {
                    memory.WriteU16( c.S0 + 0x2C, 0 );
                } else {
                    memory.WriteU16( c.S0 + 0x2C, 0 );
                    // Divides by 1000 through a multiply-high: ((n * 0x10624DD3) >> 32) >> 6. For
                    // n = 1234 this gives 1, which becomes the thousands digit.
                    c.V0 = 0x10620000;
                    c.V0 = c.V0 | 0x4DD3;
                    c.A2 = c.S1 & 0x3FFF;
                    ulong product = (ulong)c.A2 * c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 0xFFFF;
                    // Each digit that counts raises both +0x7C and +0x7E. +0x7C is the record
                    // count requested later.
                    if (c.A1 == 0) {
                        c.V0 = c.A1 << 5;
                    } else {
                        c.V0 = c.A1 << 5;
                        c.V0 = memory.ReadU16( c.S0 + 0x7C );
                        c.V1 = memory.ReadU16( c.S0 + 0x7E );
                        c.V0 = c.V0 + 0x1;
                        c.V1 = c.V1 + 0x1;
                        memory.WriteU16( c.S0 + 0x7C, (ushort) c.V0 );
                        memory.WriteU16( c.S0 + 0x7E, (ushort) c.V1 );
                        c.V0 = c.A1 << 5;
                    }
                    // Builds 1000*a with shifts: ((32a - a) * 4 + a) * 8. T0 becomes the
                    // remainder, so 1234 leaves 234.
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    // Dividing by 100 uses ((x * 0x51EB851F) >> 32) >> 5. For 234 this gives 2.
                    c.V1 = 0x51EB0000;
                    c.V1 = c.V1 | 0x851F;
                    c.V0 = c.T0 & 0xFFFF;
                    product = (ulong)c.V0 * c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    memory.WriteU8( c.S0 + 0x80, (byte) c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 0xFFFF;
                    // The hundreds digit counts when it is non-zero or when an earlier digit
                    // already raised +0x7E. Because of this, +0x7E grows only from the first
                    // non-zero digit, and leading zeros are dropped.
                    if (c.V0 == 0) {
                        c.V0 = memory.ReadU16( c.S0 + 0x7E );
                        if (c.V0 == 0) {
                            c.V1 = c.A0 & 0xFFFF;
                            goto L_800E6174;
                        }
                        c.V1 = c.A0 & 0xFFFF;
                    }
                    c.V0 = memory.ReadU16( c.S0 + 0x7C );
                    c.V1 = memory.ReadU16( c.S0 + 0x7E );
                    c.V0 = c.V0 + 0x1;
                    c.V1 = c.V1 + 0x1;
                    memory.WriteU16( c.S0 + 0x7C, (ushort) c.V0 );
                    memory.WriteU16( c.S0 + 0x7E, (ushort) c.V1 );
                    c.V1 = c.A0 & 0xFFFF;
                L_800E6174:
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    // Dividing by 10 uses ((x * 0xCCCCCCCD) >> 32) >> 3. For 34 this gives 3. The
                    // tens digit counts under the same rule as hundreds, through S2.
                    c.V1 = 0xCCCC0000;
                    c.V1 = c.V1 | 0xCCCD;
                    c.V0 = c.T0 & 0xFFFF;
                    product = (ulong)c.V0 * c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    memory.WriteU8( c.S0 + 0x81, (byte) c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 0xFFFF;
                    if (c.V0 == 0) {
                        c.V0 = memory.ReadU16( c.S2 + 0x0 );
                        if (c.V0 == 0) {
                            goto L_800E61F8;
                        }
                    }
                    c.V0 = memory.ReadU16( c.S0 + 0x7C );
                    c.V0 = c.V0 + 0x1;
                    memory.WriteU16( c.S0 + 0x7C, (ushort) c.V0 );
                    c.V0 = memory.ReadU16( c.S2 + 0x0 );
                    c.V0 = c.V0 + 0x1;
                    memory.WriteU16( c.S2 + 0x0, (ushort) c.V0 );
                // The ones digit is always counted, so a number of 0 still yields one digit. Tens
                // times 10 is (4t + t) * 2. For 305 the bytes +0x80..+0x83 become 0, 3, 0, 5, and
                // +0x7E rises by 3.
                L_800E61F8:
                    c.V0 = memory.ReadU16( c.S0 + 0x7C );
                    c.V1 = c.A0 & 0xFFFF;
                    memory.WriteU8( c.S0 + 0x82, (byte) c.A0);
                    c.V0 = c.V0 + 0x1;
                    memory.WriteU16( c.S0 + 0x7C, (ushort) c.V0 );
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = memory.ReadU16( c.S2 + 0x0 );
                    // When bit 0x4000 is set, +0x7C gets one more increment. That reserves an
                    // extra record for the label drawn before the digits.
                    c.V0 = c.S1 & 0x4000;
                    c.V1 = c.V1 + 0x1;
                    memory.WriteU16( c.S2 + 0x0, (ushort) c.V1 );
                    if (c.V0 == 0) {
                        memory.WriteU8( c.S0 + 0x83, (byte) c.T0);
                        goto L_800E62A4;
                    }
                    memory.WriteU8( c.S0 + 0x83, (byte) c.T0);
                }
                c.V0 = memory.ReadU16( c.S0 + 0x7C );
                c.V0 = c.V0 + 0x1;
                memory.WriteU16( c.S0 + 0x7C, (ushort) c.V0 );
            }
        L_800E62A4:
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32( c.V0 + -0x3848 );
            c.A1 = memory.ReadU16( c.S0 + 0x7C );
            c.A0 = 0x4;
            c.RA = 0x801BA828;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call( c, m, c.V0 );
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0) {
                c.V0 = c.A0 << 1;
            } else {
                // Multiplies the returned index by 52, as (3i * 4 + i) * 4, and adds 0x80086FEC to
                // get the first record. Index 2 gives 0x80087054. The index is stored at +0x64 so
                // that step 1 can find the chain again.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0;
                c.V0 = memory.ReadU32( c.S0 + 0x34 );
                c.V1 = 0x800000;
                memory.WriteU32( c.S0 + 0x64, c.A0);
                c.A0 = 0x4;
                // Sets bit 0x800000 in the word at +0x34 once the records are obtained.
                c.V0 = c.V0 | c.V1;
                memory.WriteU32( c.S0 + 0x34, c.V0);
                // A0 = 4 - digit count selects the first digit byte to show among +0x80..+0x83. T0
                // = -2 * count is the first x offset, and each digit adds 4. With three digits, A0
                // starts at 1 and the offsets are -6, -2 and 2.
                c.V1 = memory.ReadU16( c.S2 + 0x0 );
                c.V0 = memory.ReadU16( c.S2 + 0x0 );
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0) {
                    c.T0 = 0 - c.V0;
                } else {
                    c.T0 = 0 - c.V0;
                    // These are the constants for the label record and the shared y offset of -16
                    // (T4).
                    c.T5 = c.S1 & 0xC000;
                    c.T1 = 0x4A;
                    c.A2 = 0x52;
                    c.T3 = 0x5;
                    c.T4 = 0xFFFFFFF0;
                    c.V1 = c.S1 & 0x4000;
                    // V0 mirrors T2, which is 0 only before the first record is handled. So only
                    // the first record can take the label branches.
                    c.V0 = c.T2 & 0xFFFF;
                    while (true) {
                        // Polls the runtime's interrupts once per record inside the chain walk.
                        ZalriVel.Runtime.Interrupts.Poll( c, m );
                        if (c.V0 != 0) {
                            c.V0 = 0xC000;
                        } else {
                            c.V0 = 0xC000;
                            // With both flags set, the first record becomes the wider label, with
                            // byte pairs 0x43/0x59 and 0x4A/0x52, size 0xB by 5, and offset (0,
                            // -16).
                            if (c.T5 != c.V0) {
                                c.T2 = c.T2 + 0x1;
                            } else {
                                c.T2 = c.T2 + 0x1;
                                c.V0 = 0x43;
                                memory.WriteU8( c.A3 + 0x24, (byte) c.V0);
                                memory.WriteU8( c.A3 + 0xC, (byte) c.V0);
                                c.V0 = 0x59;
                                memory.WriteU8( c.A3 + 0x30, (byte) c.V0);
                                memory.WriteU8( c.A3 + 0x18, (byte) c.V0);
                                c.V0 = 0xB;
                                memory.WriteU8( c.A3 + 0x19, (byte) c.T1);
                                memory.WriteU8( c.A3 + 0xD, (byte) c.T1);
                                memory.WriteU8( c.A3 + 0x31, (byte) c.A2);
                                memory.WriteU8( c.A3 + 0x25, (byte) c.A2);
                                memory.WriteU16( c.A3 + 0x1C, (ushort) c.V0 );
                                memory.WriteU16( c.A3 + 0x1E, (ushort) c.T3 );
                                memory.WriteU16( c.A3 + 0x10, (ushort) 0 );
                                memory.WriteU16( c.A3 + 0x12, (ushort) c.T4 );
                                goto L_800E63F8;
                            }
                            // With bit 0x4000 clear there is no label. The code jumps to the end
                            // test without advancing A3, so the same record runs again with V0 = 1
                            // and takes the first digit.
                            if (c.V1 == 0) {
                                c.V0 = 0x20;
                                goto L_800E6418;
                            }
                            c.V0 = 0x20;
                            // With only bit 0x4000 set, the label uses byte pairs 0x20/0x42, size
                            // 0x11 by 5, and y offset -24.
                            memory.WriteU8( c.A3 + 0x24, (byte) c.V0);
                            memory.WriteU8( c.A3 + 0xC, (byte) c.V0);
                            c.V0 = 0x42;
                            memory.WriteU8( c.A3 + 0x30, (byte) c.V0);
                            memory.WriteU8( c.A3 + 0x18, (byte) c.V0);
                            c.V0 = 0x11;
                            memory.WriteU16( c.A3 + 0x1C, (ushort) c.V0 );
                            c.V0 = 0xFFFFFFE8;
                            memory.WriteU8( c.A3 + 0x19, (byte) c.T1);
                            memory.WriteU8( c.A3 + 0xD, (byte) c.T1);
                            memory.WriteU8( c.A3 + 0x31, (byte) c.A2);
                            memory.WriteU8( c.A3 + 0x25, (byte) c.A2);
                            memory.WriteU16( c.A3 + 0x1E, (ushort) c.T3 );
                            memory.WriteU16( c.A3 + 0x10, (ushort) 0 );
                            memory.WriteU16( c.A3 + 0x12, (ushort) c.V0 );
                            goto L_800E63F8;
                        }
                        // A digit record gets the current x offset and a y offset of -16. Its
                        // starting size depends on bit 0x4000: 3 by 5 when set, 0x17 by 0 when
                        // clear.
                        memory.WriteU16( c.A3 + 0x10, (ushort) c.T0 );
                        if (c.V1 == 0) {
                            memory.WriteU16( c.A3 + 0x12, (ushort) c.T4 );
                        } else {
                            memory.WriteU16( c.A3 + 0x12, (ushort) c.T4 );
                            c.V0 = 0x3;
                            memory.WriteU16( c.A3 + 0x1C, (ushort) c.V0 );
                            memory.WriteU16( c.A3 + 0x1E, (ushort) c.T3 );
                            goto L_800E63B4;
                        }
                        c.V0 = 0x17;
                        memory.WriteU16( c.A3 + 0x1C, (ushort) c.V0 );
                        memory.WriteU16( c.A3 + 0x1E, (ushort) 0 );
                    L_800E63B4:
                        c.V0 = c.A0 & 0xFFFF;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = memory.ReadU8( c.V0 + 0x80 );
                        if (c.V0 == 0) {
                            c.V0 = c.V0 << 3;
                        } else {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 0x18;
                            c.V0 = c.V0 + 0x1E;
                            memory.WriteU8( c.A3 + 0x24, (byte) c.A1);
                            memory.WriteU8( c.A3 + 0xC, (byte) c.A1);
                            goto L_800E63E8;
                        }
                        c.V0 = 0x68;
                        memory.WriteU8( c.A3 + 0x24, (byte) c.V0);
                        memory.WriteU8( c.A3 + 0xC, (byte) c.V0);
                        c.V0 = 0x6E;
                        L_800E63E8:
                        memory.WriteU8( c.A3 + 0x30, (byte) c.V0);
                        memory.WriteU8( c.A3 + 0x18, (byte) c.V0);
                        // Moves to the next x slot, 4 units right, and to the next digit byte.
                        c.T0 = c.T0 + 0x4;
                        c.A0 = c.A0 + 0x1;
                        c.V0 = 0x40;
                        memory.WriteU8( c.A3 + 0x19, (byte) c.V0);
                        memory.WriteU8( c.A3 + 0xD, (byte) c.V0);
                        c.V0 = 0x49;
                        memory.WriteU8( c.A3 + 0x31, (byte) c.V0);
                        memory.WriteU8( c.A3 + 0x25, (byte) c.V0);
                    L_800E63F8:
                        c.V0 = 0x1A;
                        memory.WriteU16( c.A3 + 0x1A, (ushort) c.V0 );
                        c.V0 = 0x1F8;
                        memory.WriteU16( c.A3 + 0x26, (ushort) c.V0 );
                        c.V0 = 0x8;
                        memory.WriteU16( c.A3 + 0x32, (ushort) c.V0 );
                        c.A3 = memory.ReadU32( c.A3 + 0x0 );
                    L_800E6418:
                        if (c.A3 == 0) {
                            break;
                        }
                        c.V0 = c.T2 & 0xFFFF;
                    }
                    c.V0 = c.T2 & 0xFFFF;
                }
                // On success, step becomes 1, the timer at +0x84 starts at 0x40, and the sub-step
                // is cleared. The shared increment just below then raises the sub-step to 1.
                c.V0 = memory.ReadU16( c.S0 + 0x2C );
                c.V1 = 0x40;
                memory.WriteU16( c.S0 + 0x2E, (ushort) 0 );
                memory.WriteU16( c.S0 + 0x84, (ushort) c.V1 );
                c.V0 = c.V0 + 0x1;
                memory.WriteU16( c.S0 + 0x2C, (ushort) c.V0 );
            }
            // Both the success path and the failed-request path reach here. On failure this
            // increment is what counts the attempts toward the limit of 9.
            c.V0 = memory.ReadU16( c.S0 + 0x2E );
            c.V0 = c.V0 + 0x1;
            memory.WriteU16( c.S0 + 0x2E, (ushort) c.V0 );
            goto L_800E685C;
        L_800E6090:
            c.V1 = memory.ReadU16( c.S0 + 0x84 );
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            memory.WriteU16( c.S0 + 0x84, (ushort) c.V0 );
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0) {
                goto L_800E60F8;
            }
        L_800E6088:
            c.A0 = c.S0;
            c.RA = 0x801BAA44;
            DestroyEntity_np3( c, m );
            goto L_800E685C;
        L_800E60F8:
            c.V1 = memory.ReadU32( c.S0 + 0x64 );
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A3 = c.V0 + c.V1;
            // Forms a table index from bits 14-15 of +0x30, giving 0, 2, 4 or 6, ORed with the
            // timer parity, then doubled. This reads a halfword at 0x80181A28. With flag 0x4000
            // and an odd timer, the index is 3 and the byte offset is 6. T0 therefore alternates
            // between two entries from frame to frame.
            c.V1 = memory.ReadU16( c.S0 + 0x30 );
            c.V0 = c.A0 & 0x1;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 0x6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.T0 = memory.ReadU16( c.At + 0x1A28 );
            // Flag values 2 and 6 (bit 0x4000 set) take the growing-rectangle loop. Values 0 and 4
            // fall to the narrowing loop at the bottom.
            if (c.V1 == 0) {
                c.V0 = 0x4;
            } else {
                c.V0 = 0x4;
                if (c.V1 != c.V0) {
                    if (c.A3 != 0) {
                        c.T1 = 0xFFFF;
                        do {
                            ZalriVel.Runtime.Interrupts.Poll( c, m );
                            // Timer values 0x3C..0x3F grow both sizes by 1. Values 0x38..0x3B
                            // shrink them by 1 (via T1 = 0xFFFF). Lower values leave them
                            // unchanged. This gives four grows followed by four shrinks, which
                            // ends at the starting size.
                            c.V1 = memory.ReadU16( c.S0 + 0x84 );
                            c.V0 = (c.V1 < 0x3C) ? 1u : 0u;
                            if (c.V0 != 0) {
                                c.V0 = (c.V1 < 0x38) ? 1u : 0u;
                            } else {
                                c.V0 = (c.V1 < 0x38) ? 1u : 0u;
                                c.V0 = memory.ReadU16( c.A3 + 0x1C );
                                c.V1 = memory.ReadU16( c.A3 + 0x1E );
                                c.V0 = c.V0 + 0x1;
                                c.V1 = c.V1 + 0x1;
                                goto L_800E6224;
                            }
                            if (c.V0 != 0) {
                                goto L_800E6244;
                            }
                            c.V0 = memory.ReadU16( c.A3 + 0x1C );
                            c.V1 = memory.ReadU16( c.A3 + 0x1E );
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                        L_800E6224:
                            memory.WriteU16( c.A3 + 0x1C, (ushort) c.V0 );
                            memory.WriteU16( c.A3 + 0x1E, (ushort) c.V1 );
                        L_800E6244:
                            c.V1 = memory.ReadU16( c.S0 + 0x2 );
                            c.A2 = memory.ReadU16( c.S0 + 0x6 );
                            c.V0 = memory.ReadU16( c.A3 + 0x10 );
                            c.A1 = memory.ReadU16( c.A3 + 0x1C );
                            c.A0 = memory.ReadU16( c.A3 + 0x1C );
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = memory.ReadU16( c.A3 + 0x12 );
                            c.V1 = memory.ReadU16( c.A3 + 0x1E );
                            memory.WriteU16( c.A3 + 0xE, (ushort) c.T0 );
                            memory.WriteU16( c.A3 + 0x20, (ushort) c.A1 );
                            memory.WriteU16( c.A3 + 0x8, (ushort) c.A1 );
                            memory.WriteU16( c.A3 + 0x2C, (ushort) c.A0 );
                            memory.WriteU16( c.A3 + 0x14, (ushort) c.A0 );
                            c.A2 = c.A2 + c.V0;
                            c.V0 = memory.ReadU16( c.A3 + 0x1E );
                            c.V1 = c.V1 + c.A2;
                            memory.WriteU16( c.A3 + 0x2E, (ushort) c.V1 );
                            memory.WriteU16( c.A3 + 0x22, (ushort) c.V1 );
                            c.V0 = c.A2 - c.V0;
                            memory.WriteU16( c.A3 + 0x16, (ushort) c.V0 );
                            memory.WriteU16( c.A3 + 0xA, (ushort) c.V0 );
                            // While the timer is below 6 (its last five values before reaching
                            // zero), +0x32 is 0x13. Otherwise it is 2.
                            c.V0 = memory.ReadU16( c.S0 + 0x84 );
                            c.V0 = (c.V0 < 0x6) ? 1u : 0u;
                            if (c.V0 != 0) {
                                c.V0 = 0x13;
                            } else {
                                c.V0 = 0x13;
                                c.V0 = 0x2;
                            }
                            memory.WriteU16( c.A3 + 0x32, (ushort) c.V0 );
                            c.A3 = memory.ReadU32( c.A3 + 0x0 );
                        } while (c.A3 != 0);
                    }
                    // On this path, the upward drift applies only when +0x88 is 0. The other loop
                    // always falls through to the drift.
                    c.V0 = memory.ReadU16( c.S0 + 0x88 );
                    if (c.V0 != 0) {
                        goto L_800E685C;
                    }
                    goto L_800E684C;
                }
            }
            if (c.A3 != 0) {
                do {
                    ZalriVel.Runtime.Interrupts.Poll( c, m );
                    // The width at +0x1C shrinks by 1 while it is at least 4, so it stops at 3.
                    // The height at +0x1E grows while below 10. Without the flag, a digit goes
                    // from 0x17 to 3 in 20 calls and from 0 to 10 in 10 calls.
                    c.V0 = memory.ReadU16( c.A3 + 0x1C );
                    c.V0 = (c.V0 < 0x4) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = memory.ReadU16( c.A3 + 0x1C );
                        c.V0 = c.V0 - 0x1;
                        memory.WriteU16( c.A3 + 0x1C, (ushort) c.V0 );
                    }
                    c.V0 = memory.ReadU16( c.A3 + 0x1E );
                    c.V0 = (c.V0 < 0xA) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = memory.ReadU16( c.A3 + 0x1E );
                        c.V0 = c.V0 + 0x1;
                        memory.WriteU16( c.A3 + 0x1E, (ushort) c.V0 );
                    }
                    // Builds a trapezoid in 16-bit arithmetic. Top = y + offset - (height - 5),
                    // and bottom = top + height. The top edge spans centre x ± width, while the
                    // bottom edge stays at ± 3. With y = 100, offset -16 and height 10, top is 79
                    // and bottom is 89.
                    c.A1 = memory.ReadU16( c.S0 + 0x2 );
                    c.A0 = memory.ReadU16( c.S0 + 0x6 );
                    c.V1 = memory.ReadU16( c.A3 + 0x12 );
                    c.V0 = memory.ReadU16( c.A3 + 0x1E );
                    c.A2 = memory.ReadU16( c.A3 + 0x1E );
                    memory.WriteU16( c.A3 + 0xE, (ushort) c.T0 );
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 0x5;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = memory.ReadU16( c.A3 + 0x10 );
                    c.V1 = memory.ReadU16( c.A3 + 0x1C );
                    memory.WriteU16( c.A3 + 0x16, (ushort) c.A0 );
                    memory.WriteU16( c.A3 + 0xA, (ushort) c.A0 );
                    memory.WriteU16( c.A3 + 0x2E, (ushort) c.A2 );
                    memory.WriteU16( c.A3 + 0x22, (ushort) c.A2 );
                    c.A1 = c.A1 + c.V0;
                    c.V0 = memory.ReadU16( c.A3 + 0x1C );
                    c.V1 = c.A1 + c.V1;
                    memory.WriteU16( c.A3 + 0x14, (ushort) c.V1 );
                    c.V0 = c.A1 - c.V0;
                    memory.WriteU16( c.A3 + 0x8, (ushort) c.V0 );
                    c.V0 = c.A1 - 0x3;
                    c.A1 = c.A1 + 0x3;
                    memory.WriteU16( c.A3 + 0x20, (ushort) c.V0 );
                    memory.WriteU16( c.A3 + 0x2C, (ushort) c.A1 );
                    c.V0 = memory.ReadU16( c.S0 + 0x84 );
                    c.V0 = (c.V0 < 0x6) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 0x13;
                    } else {
                        c.V0 = 0x13;
                        c.V0 = 0x2;
                    }
                    memory.WriteU16( c.A3 + 0x32, (ushort) c.V0 );
                    c.A3 = memory.ReadU32( c.A3 + 0x0 );
                } while (c.A3 != 0);
            }
        L_800E684C:
            c.V0 = memory.ReadU32( c.S0 + 0x4 );
            c.V1 = 0xFFFF8000;
            c.V0 = c.V0 + c.V1;
            memory.WriteU32( c.S0 + 0x4, c.V0);
        L_800E685C:
            c.RA = memory.ReadU32( c.SP + 0x1C );
            c.S2 = memory.ReadU32( c.SP + 0x18 );
            c.S1 = memory.ReadU32( c.SP + 0x14 );
            c.S0 = memory.ReadU32( c.SP + 0x10 );
            c.SP = c.SP + 0x20;
        }
    /// <summary>
    /// Fills the entity at A0 from the layout record at A1. It calls DestroyEntity_np3 on the
    /// entity first, then writes the id, a table word, the relative position, the parameters and a
    /// 3-bit field.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_np3( CpuContext c, IMemory m ) {
            PSMemory memory = (PSMemory)m;
            c.SP -= 0x20;
            memory.WriteU32( c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            memory.WriteU32( c.SP + 0x14, c.S1);
            memory.WriteU32( c.SP + 0x18, c.RA);
            c.S1 = c.A1;
            c.RA = 0x801BACC8;
            DestroyEntity_np3( c, m );
            // The low 10 bits of layout +0x4 give the id, from 0 to 0x3FF. For 0x2C05 the id is 5.
            c.V0 = memory.ReadU16( c.S1 + 0x4 );
            c.V0 = c.V0 & 0x3FF;
            memory.WriteU16( c.S0 + 0x26, (ushort) c.V0 );
            // Reads back the stored id and uses id*4 to index the word table at 0x801808CC. The
            // word found there goes to +0x28.
            c.V0 = memory.ReadU16( c.S0 + 0x26 );
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32( c.At + 0x8CC );
            memory.WriteU32( c.S0 + 0x28, c.V0);
            // Stores the x and y positions relative to the halfwords at 0x8007308E and 0x80073092.
            c.V0 = memory.ReadU16( c.S1 + 0x0 );
            c.V1 = 0x80070000;
            c.V1 = memory.ReadU16( c.V1 + 0x308E );
            c.V0 = c.V0 - c.V1;
            memory.WriteU16( c.S0 + 0x2, (ushort) c.V0 );
            c.V0 = memory.ReadU16( c.S1 + 0x2 );
            c.V1 = 0x80070000;
            c.V1 = memory.ReadU16( c.V1 + 0x3092 );
            c.V0 = c.V0 - c.V1;
            memory.WriteU16( c.S0 + 0x6, (ushort) c.V0 );
            // Layout +0x8 goes to +0x30, the same offset EntityDamageDisplay_np3 reads as its
            // parameter. The high byte of layout +0x6 goes to +0x32.
            c.V0 = memory.ReadU16( c.S1 + 0x8 );
            memory.WriteU16( c.S0 + 0x30, (ushort) c.V0 );
            c.V0 = memory.ReadU16( c.S1 + 0x6 );
            c.V0 = c.V0 >> 8;
            memory.WriteU16( c.S0 + 0x32, (ushort) c.V0 );
            // Bits 10-12 of layout +0x4 go to +0x68. For 0x2C05 this gives (0x2C05 >> 10) & 7 = 3.
            c.V0 = memory.ReadU16( c.S1 + 0x4 );
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 0x7;
            memory.WriteU16( c.S0 + 0x68, (ushort) c.V0 );
            c.RA = memory.ReadU32( c.SP + 0x18 );
            c.S1 = memory.ReadU32( c.SP + 0x14 );
            c.S0 = memory.ReadU32( c.SP + 0x10 );
            c.SP = c.SP + 0x20;
        }
        /// <summary>
        /// Runs the PreHook first and returns without doing anything when it yields false.
        /// Otherwise it continues with CreateEntityWhenInVerticalRange_np3_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_np3( CpuContext c, IMemory m ) {
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
                return;
            CreateEntityWhenInVerticalRange_np3_Impl( c, m );
        }
        /// <summary>
        /// Takes a layout record in A0, moved to A1. It creates an entity only when the record's y
        /// lies inside a window around the halfword at 0x80073092, and only when the record's type
        /// bits allow it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_np3_Impl( CpuContext c, IMemory m ) {
            PSMemory memory = (PSMemory)m;
            c.SP -= 0x18;
            c.V1 = 0x80070000;
            c.V1 = memory.ReadU16( c.V1 + 0x3092 );
            c.A1 = c.A0;
            memory.WriteU32( c.SP + 0x10, c.RA);
            // The lower bound is that halfword minus 0x40, clamped to 0 when it is negative as a
            // signed 16-bit value. The upper bound is that halfword plus 0x120. For a value of
            // 0x20 the window is 0..0x140.
            c.V0 = c.V1 - 0x40;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.A2 = c.V1 + 0x120;
            } else {
                c.A2 = c.V1 + 0x120;
                c.A0 = 0;
            }
            // The record's y at +0x2 is compared as a signed 16-bit value, and both bounds are
            // inclusive. A y outside the window returns without creating anything.
            c.V1 = (uint)(short) memory.ReadU16( c.A1 + 0x2 );
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0) {
                    // The top three bits of layout +0x4 select the rule. Type 0 creates only into
                    // a free slot, and type 0xA000 creates unconditionally. Every other type,
                    // 0x8000 included, creates nothing.
                    c.V0 = memory.ReadU16( c.A1 + 0x4 );
                    c.V1 = c.V0 & 0xE000;
                    c.V0 = 0x8000;
                    if (c.V1 == c.V0) {
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    } else {
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        if (c.V0 == 0) {
                            if (c.V1 != 0) {
                                goto L_800E6CAC;
                            }
                        } else {
                            c.V0 = 0xA000;
                            if (c.V1 != c.V0) {
                                goto L_800E6CAC;
                            }
                            goto L_800E6B40;
                        }
                        // The byte at layout +0x6 picks a 188-byte slot, computed as ((3i) * 16 -
                        // i) * 4, from 0x800762D8. Slot 3 is at 0x8007650C.
                        c.V1 = memory.ReadU8( c.A1 + 0x6 );
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80070000;
                        c.V1 = c.V1 + 0x62D8;
                        c.A0 = c.V0 + c.V1;
                        // For type 0, a non-zero halfword at +0x26 of the slot, where
                        // CreateEntityFromLayout_np3 stores the id, is treated as occupied. In
                        // that case nothing is created.
                        c.V0 = memory.ReadU16( c.A0 + 0x26 );
                        if (c.V0 != 0) {
                            goto L_800E6CAC;
                        }
                        goto L_800E6B20;
                    // Type 0xA000 computes the same slot address but skips the occupancy check, so
                    // an existing entity is overwritten.
                    L_800E6B40:
                        c.V0 = memory.ReadU8( c.A1 + 0x6 );
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 0x80070000;
                        c.V0 = c.V0 + 0x62D8;
                        c.A0 = c.A0 + c.V0;
                    L_800E6B20:
                        c.RA = 0x801BAE78;
                        CreateEntityFromLayout_np3( c, m );
                    }
                }
            }
        L_800E6CAC:
            c.RA = memory.ReadU32( c.SP + 0x10 );
            c.SP = c.SP + 0x18;
        }
        /// <summary>
        /// Runs the horizontal PreHook and returns at once when it yields false. Otherwise it calls
        /// CreateEntityWhenInHorizontalRange_np3_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_np3( CpuContext c, IMemory m ) {
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
                return;
            CreateEntityWhenInHorizontalRange_np3_Impl( c, m );
        }
    }
}
