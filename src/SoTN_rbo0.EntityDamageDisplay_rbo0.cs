/*
 * Updates and spawns entities whose fields live in PSMemory and whose arguments and results pass
 * through CpuContext registers (A0, A1, V0). EntityDamageDisplay_rbo0 splits a 14-bit value into
 * up to four decimal digits, gets a chain of linked 52-byte records through a dispatched call, and
 * animates them until a countdown ends. The vertical range check compares a layout record against
 * a camera-relative window, then hands both the record and a slot address to
 * CreateEntityFromLayout_rbo0. CreateEntityFromLayout_rbo0 runs DestroyEntity_rbo0 on the target
 * before writing fields. Methods that call others save RA and any S registers they use at SP+16
 * and up, and restore them before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rbo0 {
        /// <summary>
        /// Per-frame update for the entity in A0, run as a state machine on the step halfword at
        /// +44. Step 0 sets up the digits and records, step 1 counts the timer at +132 down and
        /// animates, and any later step does nothing. The value comes from halfword +48: its low 14
        /// bits are the number, and bits 14 and 15 pick a style. 0x4000 adds a leading label
        /// record; 0xC000 shows only a label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_rbo0(CpuContext c, IMemory m) {
            var rdram = (PSMemory)m;

            // The frame holds S0 at SP+16, S1 at +20, S2 at +24 and RA at +28. Every path ends at
            // L_800DDDCC, which reloads them; S0 is the entity from here on.
            c.SP -= 32;
            rdram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;

            rdram.WriteU32(c.SP + 28, c.RA);
            rdram.WriteU32(c.SP + 24, c.S2);
            rdram.WriteU32(c.SP + 20, c.S1);

            // A nonzero halfword at +136 makes the entity follow a global position each frame.
            // Word +0 copies the word at 0x80070000+13272, and word +4 copies the next word minus
            // 0x100000 (16 in its upper 16 bits).
            c.V0 = rdram.ReadU16((uint)(c.S0 + 136));
            if (c.V0 == 0) {
                c.V1 = 0xFFF00000;
            } else {
                c.V1 = 0xFFF00000;
                c.V0 = 0x80070000;

                c.V0 = rdram.ReadU32((uint)(c.V0 + 13272));
                rdram.WriteU32((uint)(c.S0 + 0), c.V0);

                c.V0 = 0x80070000;

                c.V0 = rdram.ReadU32((uint)(c.V0 + 13276));
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                rdram.WriteU32((uint)(c.S0 + 4), c.V0);
            }

            // Dispatch on the step at +44. Step 0 falls through to setup. Step 1 jumps to the
            // countdown with V0 = 0xFFFF, which is minus one in 16 bits. Any other step goes
            // straight to the exit.
            c.V1 = rdram.ReadU16((uint)(c.S0 + 44));
            if (c.V1 == 0) {
                c.V0 = 0x00000001;
            } else {
                c.V0 = 0x00000001;
                if (c.V1 == (uint)(c.V0)) {
                    c.V0 = 0x0000FFFF;
                    goto L_800DDDA0;
                }
                c.V0 = 0x0000FFFF;
                goto L_800DDDCC;
            }

            // +46 is a frame counter for step 0. At 9 the entity is destroyed, any other nonzero
            // value only advances it, and 0 runs setup once.
            c.V1 = rdram.ReadU16((uint)(c.S0 + 46));
            c.V0 = 0x00000009;
            if (c.V1 == (uint)(c.V0)) {
                goto L_800DDDC8;
            }
            // S1 keeps the raw +48 value for the whole frame. S2 points at halfword +126, the
            // count of kept digits, which the code below reads and bumps through this pointer.
            c.S1 = rdram.ReadU16((uint)(c.S0 + 48));
            if (c.V1 != (uint)(0)) {
                c.S2 = (uint)(c.S0 + 126);
            } else {
                c.S2 = (uint)(c.S0 + 126);
                // InitializeEntity_rbo0 is called with A0 = 0x80180000+1160. The counters at +124
                // and +126 are incremented below from whatever values it leaves.
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + 1160);
                c.RA = 0x8019B648;

                InitializeEntity_rbo0(c, m);
                c.V1 = c.S1 & 0xFFFF;
                c.V0 = 0xC000;

                // Style 0xC000 skips digit extraction. It only zeroes the step and later counts a
                // single record at +124.
                if (c.V1 == (uint)(c.V0)) {
                    rdram.WriteU16((uint)(c.S0 + 44), (ushort)0);
                } else {
                    rdram.WriteU16((uint)(c.S0 + 44), (ushort)0);
                    // Multiplying by 0x10624DD3 and shifting the high word right by 6 gives x /
                    // 1000 for any 14-bit x; for 9876 that is 9. A2 keeps the value masked to 14
                    // bits.
                    c.V0 = 0x10620000;
                    c.V0 = c.V0 | 0x4DD3;
                    c.A2 = c.S1 & 0x3FFF;

                    ulong temp_loHi = ((ulong)c.A2 * (ulong)c.V0);
                    c.LO = (uint)(temp_loHi >> 0);c.HI = (uint)(temp_loHi >> 32);

                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 0xFFFF;

                    // A nonzero thousands digit is always shown. It bumps both the record count at
                    // +124 and the digit count at +126.
                    if (c.A1 == (uint)(0)) {
                        c.V0 = (uint)(int)c.A1 << 5;
                    } else {
                        c.V0 = (uint)(int)c.A1 << 5;

                        c.V0 = rdram.ReadU16((uint)(c.S0 + 124));
                        c.V1 = rdram.ReadU16((uint)(c.S0 + 126));

                        c.V0 = (uint)((int)c.V0 + 1);
                        c.V1 = (uint)((int)c.V1 + 1);

                        rdram.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                        rdram.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
                        c.V0 = (uint)(int)c.A1 << 5;
                    }

                    // V0 becomes ((A1*32 - A1)*4 + A1)*8 = A1*1000, so T0 is the remainder below
                    // 1000; for 9876, T0 = 876.
                    c.V0 = (uint)((int)c.V0 - (int)c.A1);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V0 = (uint)((int)c.V0 + (int)c.A1);
                    c.V0 = (uint)((int)c.V0 << 3);

                    c.T0 = (uint)((int)c.A2 - (int)c.V0);
                    // Multiplying by 0x51EB851F and shifting the high word right by 5 divides by
                    // 100. The thousands digit is stored at byte +128 first.
                    c.V1 = 0x51EB0000;
                    c.V1 = c.V1 | 0x851F;

                    c.V0 = c.T0 & 0xFFFF;

                    ulong temp_loHi2 = ((ulong)c.V0 * (ulong)c.V1);
                    c.LO = (uint)(temp_loHi2 >> 0);c.HI = (uint)(temp_loHi2 >> 32);

                    rdram.WriteU8((uint)(c.S0 + 128), (byte)c.A0);
                    c.V0 = c.HI;

                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 0xFFFF;

                    // The hundreds digit is counted only if it is nonzero or a higher digit was
                    // already counted (+126 nonzero), which drops leading zeros. For 50 it is
                    // skipped; for 1050 it is kept as 0.
                    if (c.V0 == (uint)(0)) {
                        c.V0 = rdram.ReadU16((uint)(c.S0 + 126));

                        if (c.V0 == (uint)(0)) {
                            c.V1 = c.A0 & 0xFFFF;
                            goto L_800DDD6C;
                        }
                        c.V1 = c.A0 & 0xFFFF;
                    }

                    c.V0 = rdram.ReadU16((uint)(c.S0 + 124));
                    c.V1 = rdram.ReadU16((uint)(c.S0 + 126));

                    c.V0 = (uint)((int)c.V0 + 1);
                    c.V1 = (uint)((int)c.V1 + 1);

                    rdram.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    rdram.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
                    c.V1 = c.A0 & 0xFFFF;

                    L_800DDD6C:
                    c.V0 = c.V1 << 1;
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V0 = c.V0 << 3;
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V0 = c.V0 << 2;

                    c.T0 = (uint)((int)c.T0 - (int)c.V0);
                    c.V1 = 0xCCCD0000;
                    c.V1 = c.V1 | 0xCCCD;

                    c.V0 = c.T0 & 0xFFFF;

                    ulong temp_loHi3 = ((ulong)c.V0 * (ulong)c.V1);
                    c.LO = (uint)(temp_loHi3 >> 0);c.HI = (uint)(temp_loHi3 >> 32);

                    rdram.WriteU8((uint)(c.S0 + 129), (byte)c.A0);
                    c.V0 = c.HI;

                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 0xFFFF;

                    // The tens digit follows the same leading-zero rule, reading the digit count
                    // through S2.
                    if (c.V0 == (uint)(0)) {
                        c.V0 = rdram.ReadU16((uint)(c.S2));

                        if (c.V0 == (uint)(0)) {
                            goto L_800DDDC0;
                        }
                    }

                    c.V0 = rdram.ReadU16((uint)(c.S0 + 124));

                    c.V0 = (uint)((int)c.V0 + 1);
                    rdram.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    c.V0 = rdram.ReadU16((uint)(c.S2));

                    c.V0 = (uint)((int)c.V0 + 1);
                    rdram.WriteU16((uint)(c.S2), (ushort)c.V0);

                    // The ones digit is always counted, so at least one digit shows. For 250, the
                    // thousands 0 is dropped and 2, 5 and 0 are kept, giving +124 = 3 and +126 =
                    // 3, with bytes 0,2,5,0 at +128..+131.
                    L_800DDDC0:
                    c.V0 = rdram.ReadU16((uint)(c.S0 + 124));
                    c.V1 = c.A0 & 0xFFFF;

                    rdram.WriteU8((uint)(c.S0 + 130), (byte)c.A0);
                    c.V0 = (uint)((int)c.V0 + 1);

                    rdram.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    // V0 = (V1*4+V1)*2 = V1*10, which leaves the ones digit in T0; it is written
                    // to byte +131.
                    c.V0 = c.V1 << 2;

                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V0 = (uint)((int)c.V0 << 1);

                    c.T0 = (uint)((int)c.T0 - (int)c.V0);
                    c.V1 = rdram.ReadU16((uint)(c.S2));

                    c.V0 = c.S1 & 0x4000;
                    c.V1 = (uint)((int)c.V1 + 1);

                    rdram.WriteU16((uint)(c.S2), (ushort)c.V1);

                    // Without the 0x4000 bit, setup of the counts is done. With it, the code falls
                    // through and counts one extra record for the label.
                    if (c.V0 == (uint)(0)) {
                        rdram.WriteU8((uint)(c.S0 + 131), (byte)c.T0);
                        goto L_800DDDE8;
                    }

                    rdram.WriteU8((uint)(c.S0 + 131), (byte)c.T0);
                }

                c.V0 = rdram.ReadU16((uint)(c.S0 + 124));
                c.V0 = (uint)((int)c.V0 + 1);

                rdram.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
            }

            L_800DDDE8:
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32((uint)(c.V0 - 14408));
            c.A1 = rdram.ReadU16((uint)(c.S0 + 124));

            c.A0 = 4;
            c.RA = 0x8019B7D0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;

            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == (uint)(0)) {
                c.V0 = (uint)(int)c.A0 << 1;
            } else {
                // The index times 52 (((A0*2+A0)*4+A0)*4), plus 0x80080000+28652, addresses the
                // first record. Each record links to the next through its word +0, and a zero link
                // ends the chain. The index is saved at +100 so step 1 can rebuild this address.
                c.V0 = (uint)(int)c.A0 << 1;
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                c.V0 = c.V0 << 2;

                c.V1 = 0x80080000;
                c.V1 = (uint)((int)c.V1 + 28652);

                c.A3 = (uint)((int)c.V0 + (int)c.V1);
                c.T2 = 0;
                c.V0 = rdram.ReadU32((uint)(c.S0 + 52));

                // Bit 0x00800000 is set in the entity word at +52.
                c.V1 = 0x00800000;
                rdram.WriteU32((uint)(c.S0 + 100), c.A0);
                c.A0 = 4;

                c.V0 = c.V0 | c.V1;
                rdram.WriteU32((uint)(c.S0 + 52), c.V0);
                // A0 starts at 4 minus the digit count, the first kept byte of +128..+131. T0
                // starts at minus twice the digit count as the first x offset and moves by 4 per
                // digit. Three digits give slots 1..3 and offsets -6, -2 and 2.
                c.V1 = rdram.ReadU16((uint)(c.S2));

                c.V0 = rdram.ReadU16((uint)(c.S2));
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;

                if (c.A3 == (uint)(0)) {
                    c.T0 = 0 - c.V0;
                } else {
                    c.T0 = 0 - c.V0;

                    // T5 holds the style bits, V1 the 0x4000 flag, and T1, A2, T3 and T4 constants
                    // shared by the record writes. T2 counts visited records so the first one can
                    // be handled differently.
                    c.T5 = c.S1 & 0xC000;
                    c.T1 = 0x0000004A;
                    c.A2 = 0x00000052;
                    c.T3 = 0x00000005;
                    c.T4 = 0xFFFFFFF0;
                    c.V1 = c.S1 & 0x4000;
                    c.V0 = c.T2 & 0xFFFF;

                    do {
                        Interrupts.Poll(c, m);
                        // Only the first record (T2 was 0) can become a label. T2 is bumped before
                        // the style test, so styles 0 and 0x8000 jump to the loop test with A3
                        // unchanged and fill that same record as a digit.
                        if (c.V0 != (uint)(0)) {
                            c.V0 = 0x0000C000;
                        } else {
                            c.V0 = 0x0000C000;
                            if (c.T5 != (uint)(c.V0)) {
                                c.T2 = (uint)((int)c.T2 + 1);
                            } else {
                                // Style 0xC000 writes one label record of size 11 by 5 (+28/+30)
                                // at offset 0, -16 (+16/+18).
                                c.T2 = (uint)((int)c.T2 + 1);
                                c.V0 = 0x00000043;
                                rdram.WriteU8((uint)(c.A3 + 36), (byte)c.V0);

                                rdram.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                                c.V0 = 0x00000059;
                                rdram.WriteU8((uint)(c.A3 + 48), (byte)c.V0);

                                rdram.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                                c.V0 = 0x0000000B;

                                rdram.WriteU8((uint)(c.A3 + 25), (byte)c.T1);

                                rdram.WriteU8((uint)(c.A3 + 13), (byte)c.T1);

                                rdram.WriteU8((uint)(c.A3 + 49), (byte)c.A2);

                                rdram.WriteU8((uint)(c.A3 + 37), (byte)c.A2);

                                rdram.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);

                                rdram.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);

                                rdram.WriteU16((uint)(c.A3 + 16), (ushort)0);

                                rdram.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);

                                goto L_800DDFA8;
                            }

                            // Style 0x4000 writes a label of size 17 by 5 at offset 0, -24.
                            if (c.V1 == (uint)(0)) {
                                c.V0 = 0x00000020;
                                goto L_800DDF44;
                            }
                            c.V0 = 0x00000020;

                            rdram.WriteU8((uint)(c.A3 + 36), (byte)c.V0);

                            rdram.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                            c.V0 = 0x00000042;

                            rdram.WriteU8((uint)(c.A3 + 48), (byte)c.V0);

                            rdram.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                            c.V0 = 0x00000011;

                            rdram.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                            c.V0 = 0xFFFFFFE8;

                            rdram.WriteU8((uint)(c.A3 + 25), (byte)c.T1);

                            rdram.WriteU8((uint)(c.A3 + 13), (byte)c.T1);

                            rdram.WriteU8((uint)(c.A3 + 49), (byte)c.A2);

                            rdram.WriteU8((uint)(c.A3 + 37), (byte)c.A2);

                            rdram.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);

                            rdram.WriteU16((uint)(c.A3 + 16), (ushort)0);

                            rdram.WriteU16((uint)(c.A3 + 18), (ushort)c.V0);

                            goto L_800DDFA8;
                        }

                        // Digit record: x offset from T0, y offset -16. With the 0x4000 label its
                        // size is 3 by 5; otherwise it is 23 by 0.
                        rdram.WriteU16((uint)(c.A3 + 16), (ushort)c.T0);

                        if (c.V1 == (uint)(0)) {
                            rdram.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                        } else {
                            rdram.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                            c.V0 = 0x00000003;

                            rdram.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);

                            rdram.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                            goto L_800DDEF4;
                        }

                        c.V0 = 0x00000017;

                        rdram.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);

                        rdram.WriteU16((uint)(c.A3 + 30), (ushort)0);
                        L_800DDEF4:
                        c.V0 = c.A0 & 0xFFFF;
                        c.V0 = (uint)((int)c.S0 + (int)c.V0);

                        c.V0 = rdram.ReadU8((uint)(c.V0 + 128));
                        if (c.V0 == (uint)(0)) {
                            c.V0 = (uint)(int)c.V0 << 3;
                        } else {
                            c.V0 = (uint)(int)c.V0 << 3;

                            c.A1 = (uint)((int)c.V0 + 24);
                            c.V0 = (uint)((int)c.V0 + 30);

                            rdram.WriteU8((uint)(c.A3 + 36), (byte)c.A1);

                            rdram.WriteU8((uint)(c.A3 + 12), (byte)c.A1);
                            goto L_800DDF0C;
                        }

                        c.V0 = 0x00000068;

                        rdram.WriteU8((uint)(c.A3 + 36), (byte)c.V0);

                        rdram.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                        c.V0 = 0x0000006E;

                        L_800DDF0C:
                        rdram.WriteU8((uint)(c.A3 + 48), (byte)c.V0);

                        rdram.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                        // Advance to the next digit slot and 4 units further in x.
                        c.T0 = (uint)((int)c.T0 + 4);

                        c.A0 = (uint)((int)c.A0 + 1);
                        c.V0 = 0x00000040;

                        rdram.WriteU8((uint)(c.A3 + 25), (byte)c.V0);

                        rdram.WriteU8((uint)(c.A3 + 13), (byte)c.V0);
                        c.V0 = 0x00000049;

                        rdram.WriteU8((uint)(c.A3 + 49), (byte)c.V0);

                        rdram.WriteU8((uint)(c.A3 + 37), (byte)c.V0);

                        // Every filled record gets the same halfwords at +26, +38 and +50, then
                        // follows its link in word +0.
                        L_800DDFA8:
                        c.V0 = 0x0000001A;

                        rdram.WriteU16((uint)(c.A3 + 26), (ushort)c.V0);
                        c.V0 = 0x000001F8;

                        rdram.WriteU16((uint)(c.A3 + 38), (ushort)c.V0);
                        c.V0 = 0x00000008;

                        rdram.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                        c.A3 = rdram.ReadU32((uint)c.A3);

                        L_800DDF44:
                        if (c.A3 == (uint)(0)) {
                            break;
                        }
                        c.V0 = c.T2 & 0xFFFF;
                    } while (true);
                    c.V0 = c.T2 & 0xFFFF;
                }

                // Whether or not records were obtained, setup ends with step +44 set to 1, +46
                // reset, and the countdown at +132 started at 64 (0x40).
                c.V0 = rdram.ReadU16((uint)(c.S0 + 44));
                c.V1 = 0x00000040;

                rdram.WriteU16((uint)(c.S0 + 46), (ushort)0);

                rdram.WriteU16((uint)(c.S0 + 132), (ushort)c.V1);
                c.V0 = (uint)((int)c.V0 + 1);

                rdram.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
            }

            // Step 0 leaves with +46 advanced, so right after setup it reads 1.
            c.V0 = rdram.ReadU16((uint)(c.S0 + 46));
            c.V0 = (uint)((int)c.V0 + 1);

            rdram.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
            goto L_800DDDCC;

            // Step 1 lowers the timer at +132 by one each frame by adding 0xFFFF in 16 bits.
            // Starting from 64, frames with 63..1 animate and the frame that reaches 0 destroys
            // the entity; A0 keeps the 32-bit sum for its low bit.
            L_800DDDA0:
            c.V1 = rdram.ReadU16((uint)(c.S0 + 132));
            c.A0 = (uint)((int)c.V1 + (int)c.V0);

            c.V0 = c.A0;
            rdram.WriteU16((uint)(c.S0 + 132), (ushort)c.V0);

            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != (uint)(0)) {
                goto L_800DDDB4;
            }

            // Shared destroy path, reached from step 0 when +46 is 9 and from step 1 when the
            // timer hits 0.
            L_800DDDC8:
            c.A0 = c.S0;

            c.RA = 0x8019B9EC;
            DestroyEntity_rbo0(c, m);
            goto L_800DDDCC;

            // The chain address is rebuilt from the index at +100, times 52 on the same base as
            // setup. T0 is read from the halfword table at 0x80180000+4620, indexed by ((+48 >>
            // 13) & 6) | (timer & 1). Style 0x4000 with timer 63 reads entry 3, so the value
            // alternates each frame.
            L_800DDDB4:
            c.V1 = rdram.ReadU32((uint)(c.S0 + 100));
            c.V0 = c.V1 << 1;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << 2;

            c.V1 = 0x80080000;
            c.V1 = (uint)((int)c.V1 + 28652);

            c.A3 = (uint)((int)c.V0 + (int)c.V1);
            c.V1 = rdram.ReadU16((uint)(c.S0 + 48));

            c.V0 = c.A0 & 1;
            c.V1 = c.V1 >> 13;

            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;

            c.At = 0x80180000;
            c.At = (uint)((int)c.At + (int)c.V0);
            c.T0 = rdram.ReadU16((uint)(c.At + 4620));

            // Styles 0 and 0x8000 (V1 = 0 or 4) take the loop at the end. Styles 0x4000 and 0xC000
            // (V1 = 2 or 6) take the loop below.
            if (c.V1 == (uint)(0)) {
                c.V0 = 0x00000004;
            } else {
                c.V0 = 0x00000004;
                if (c.V1 != (uint)(c.V0)) {
                    if (c.A3 != 0) {
                        c.T1 = 0xFFFF;

                        do {
                            Interrupts.Poll(c, m);
                            // The label styles pulse the size at +28/+30. Timer 63..60 grows both
                            // by one per frame, 59..56 shrinks them by one (T1 = 0xFFFF), and
                            // below 56 they hold: four frames up, then four back.
                            c.V1 = rdram.ReadU16((uint)(c.S0 + 132));

                            c.V0 = c.V1 < 60 ? 1u : 0u;
                            if (c.V0 != (uint)(0)) {
                                c.V0 = c.V1 < 56 ? 1u : 0u;
                            } else {
                                c.V0 = c.V1 < 56 ? 1u : 0u;
                                c.V0 = rdram.ReadU16((uint)(c.A3 + 28));

                                c.V1 = rdram.ReadU16((uint)(c.A3 + 30));
                                c.V0 = (uint)((int)c.V0 + 1);

                                c.V1 = (uint)((int)c.V1 + 1);
                                goto L_800DE0C4;
                            }

                            if (c.V0 != (uint)(0)) {
                                goto L_800DE0D4;
                            }

                            c.V0 = rdram.ReadU16((uint)(c.A3 + 28));

                            c.V1 = rdram.ReadU16((uint)(c.A3 + 30));
                            c.V0 = (uint)((int)c.V0 + (int)c.T1);

                            c.V1 = (uint)((int)c.V1 + (int)c.T1);
                            L_800DE0C4:
                            rdram.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);

                            rdram.WriteU16((uint)(c.A3 + 30), (ushort)c.V1);
                            L_800DE0D4:
                            c.V1 = rdram.ReadU16((uint)(c.S0 + 2));

                            c.A2 = rdram.ReadU16((uint)(c.S0 + 6));
                            c.V0 = rdram.ReadU16((uint)(c.A3 + 16));

                            c.A1 = rdram.ReadU16((uint)(c.A3 + 28));
                            c.A0 = rdram.ReadU16((uint)(c.A3 + 28));
                            c.V1 = (uint)((int)c.V1 + (int)c.V0);

                            c.A1 = (uint)((int)c.V1 - (int)c.A1);
                            c.A0 = (uint)((int)c.A0 + (int)c.V1);
                            c.V0 = rdram.ReadU16((uint)(c.A3 + 18));

                            c.V1 = rdram.ReadU16((uint)(c.A3 + 30));

                            rdram.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);

                            rdram.WriteU16((uint)(c.A3 + 32), (ushort)c.A1);
                            rdram.WriteU16((uint)(c.A3 + 8), (ushort)c.A1);
                            rdram.WriteU16((uint)(c.A3 + 44), (ushort)c.A0);
                            rdram.WriteU16((uint)(c.A3 + 20), (ushort)c.A0);
                            c.A2 = (uint)((int)c.A2 + (int)c.V0);

                            c.V0 = rdram.ReadU16((uint)(c.A3 + 30));
                            c.V1 = (uint)((int)c.V1 + (int)c.A2);

                            rdram.WriteU16((uint)(c.A3 + 46), (ushort)c.V1);

                            rdram.WriteU16((uint)(c.A3 + 34), (ushort)c.V1);
                            c.V0 = (uint)((int)c.A2 - (int)c.V0);

                            rdram.WriteU16((uint)(c.A3 + 22), (ushort)c.V0);

                            rdram.WriteU16((uint)(c.A3 + 10), (ushort)c.V0);
                            // While the timer is below 6, +50 becomes 0x13; otherwise it is 2.
                            c.V0 = rdram.ReadU16((uint)(c.S0 + 132));

                            c.V0 = c.V0 < 6 ? 1u : 0u;
                            if (c.V0 != (uint)(0)) {
                                c.V0 = 0x00000013;
                            } else {
                                c.V0 = 0x00000013;
                                c.V0 = 0x00000002;
                            }

                            rdram.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                            c.A3 = rdram.ReadU32((uint)c.A3);
                        } while (c.A3 != (uint)(0));
                    }

                    // A following entity (+136 set) skips the per-frame change to word +4 at
                    // L_800DDF80.
                    c.V0 = rdram.ReadU16((uint)(c.S0 + 136));
                    if (c.V0 != (uint)(0)) {
                        goto L_800DDDCC;
                    }

                    goto L_800DDF80;
                }
            }

            // Digit styles shrink the width at +28 by one per frame until it is below 4, and grow
            // the height at +30 until it reaches 10. From 23 by 0, the record reaches 3 by 10
            // after 20 frames.
            if (c.A3 != (uint)(0)) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = rdram.ReadU16((uint)(c.A3 + 28));

                    c.V0 = c.V0 < 4 ? 1u : 0u;
                    if (c.V0 == (uint)(0)) {
                        c.V0 = rdram.ReadU16((uint)(c.A3 + 28));
                        c.V0 = (uint)((int)c.V0 - 1);

                        rdram.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                    }

                    c.V0 = rdram.ReadU16((uint)(c.A3 + 30));

                    c.V0 = c.V0 < 10 ? 1u : 0u;
                    if (c.V0 != (uint)(0)) {
                        c.V0 = rdram.ReadU16((uint)(c.A3 + 30));
                        c.V0 = (uint)((int)c.V0 + 1);

                        rdram.WriteU16((uint)(c.A3 + 30), (ushort)c.V0);
                    }

                    // The top y is entity y plus offset minus (height - 5), and the bottom is top
                    // plus height, so the bottom stays at y + offset + 5. The top pair spreads to
                    // x - w and x + w, while the bottom pair stays at x - 3 and x + 3.
                    c.A1 = rdram.ReadU16((uint)(c.S0 + 2));

                    c.A0 = rdram.ReadU16((uint)(c.S0 + 6));
                    c.V1 = rdram.ReadU16((uint)(c.A3 + 18));

                    c.V0 = rdram.ReadU16((uint)(c.A3 + 30));
                    c.A2 = rdram.ReadU16((uint)(c.A3 + 30));

                    rdram.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
                    c.A0 = (uint)((int)c.A0 + (int)c.V1);

                    c.V0 = (uint)((int)c.V0 - 5);
                    c.A0 = (uint)((int)c.A0 - (int)c.V0);

                    c.A2 = (uint)((int)c.A2 + (int)c.A0);
                    c.V0 = rdram.ReadU16((uint)(c.A3 + 16));

                    c.V1 = rdram.ReadU16((uint)(c.A3 + 28));

                    rdram.WriteU16((uint)(c.A3 + 22), (ushort)c.A0);

                    rdram.WriteU16((uint)(c.A3 + 10), (ushort)c.A0);

                    rdram.WriteU16((uint)(c.A3 + 46), (ushort)c.A2);

                    rdram.WriteU16((uint)(c.A3 + 34), (ushort)c.A2);
                    c.A1 = (uint)((int)c.A1 + (int)c.V0);

                    c.V0 = rdram.ReadU16((uint)(c.A3 + 28));
                    c.V1 = (uint)((int)c.A1 + (int)c.V1);

                    rdram.WriteU16((uint)(c.A3 + 20), (ushort)c.V1);
                    c.V0 = (uint)((int)c.A1 - (int)c.V0);

                    rdram.WriteU16((uint)(c.A3 + 8), (ushort)c.V0);
                    c.V0 = (uint)((int)c.A1 - 3);
                    c.A1 = (uint)((int)c.A1 + 3);

                    rdram.WriteU16((uint)(c.A3 + 32), (ushort)c.V0);

                    rdram.WriteU16((uint)(c.A3 + 44), (ushort)c.A1);
                    c.V0 = rdram.ReadU16((uint)(c.S0 + 132));

                    c.V0 = c.V0 < 6 ? 1u : 0u;
                    if (c.V0 != (uint)(0)) {
                        c.V0 = 0x00000013;
                    } else {
                        c.V0 = 0x00000013;
                        c.V0 = 0x00000002;
                    }

                    rdram.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                    c.A3 = rdram.ReadU32((uint)c.A3);
                } while (c.A3 != (uint)(0));
            }

            L_800DDF80:
            c.V0 = rdram.ReadU32((uint)(c.S0 + 4));
            c.V1 = 0xFFFF8000;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);

            rdram.WriteU32((uint)(c.S0 + 4), c.V0);
            // Single exit: restores RA, S2, S1 and S0 from the frame and pops 32 bytes.
            L_800DDDCC:
            c.RA = rdram.ReadU32((uint)(c.SP + 28));
            c.S2 = rdram.ReadU32((uint)(c.SP + 24));

            c.S1 = rdram.ReadU32((uint)(c.SP + 20));
            c.S0 = rdram.ReadU32((uint)(c.SP + 16));

            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Fills the entity in A0 from the layout record in A1, calling DestroyEntity_rbo0 on that
        /// entity before any field is written. Layout +0 and +2 become entity +2 and +6 after
        /// subtracting the halfwords at 0x80070000+12430 and +12434. Layout +8 is copied to +48,
        /// and the high byte of layout +6 goes to +50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_rbo0(CpuContext c, IMemory m) {
            var rdram = (PSMemory)m;

            c.SP -= 32;
            rdram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;

            rdram.WriteU32(c.SP + 20, c.S1);
            rdram.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 0x8019BC70;

            DestroyEntity_rbo0(c, m);
            // The low 10 bits of layout +4 go to +40's index and to +38. +40 gets the word from
            // the table at 0x80180000+884 at offset id*4, so id 5 reads 0x80180000+904.
            c.V0 = rdram.ReadU16((uint)(c.S1 + 4));

            c.V0 = c.V0 & 0x3FF;
            rdram.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
            c.V0 = rdram.ReadU16((uint)(c.S0 + 38));

            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = (uint)((int)c.At + (int)c.V0);

            c.V0 = rdram.ReadU32((uint)(c.At + 884));
            rdram.WriteU32((uint)(c.S0 + 40), c.V0);
            c.V0 = rdram.ReadU16((uint)(c.S1));

            c.V1 = 0x80070000;
            c.V1 = rdram.ReadU16((uint)(c.V1 + 12430));

            c.V0 = (uint)((int)c.V0 - (int)c.V1);
            rdram.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
            c.V0 = rdram.ReadU16((uint)(c.S1 + 2));

            c.V1 = 0x80070000;
            c.V1 = rdram.ReadU16((uint)(c.V1 + 12434));

            c.V0 = (uint)((int)c.V0 - (int)c.V1);
            rdram.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
            c.V0 = rdram.ReadU16((uint)(c.S1 + 8));

            rdram.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
            c.V0 = rdram.ReadU16((uint)(c.S1 + 6));

            c.V0 = c.V0 >> 8;
            rdram.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V0 = rdram.ReadU16((uint)(c.S1 + 4));

            // Bits 10-12 of layout +4 go to +104; 0x1C05 gives 7 here and id 5 above.
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 0x7;
            rdram.WriteU16((uint)(c.S0 + 104), (ushort)c.V0);
            c.RA = rdram.ReadU32((uint)(c.SP + 24));

            c.S1 = rdram.ReadU32((uint)(c.SP + 20));
            c.S0 = rdram.ReadU32((uint)(c.SP + 16));

            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Spawns the entity for the layout record in A0 if it lies in the vertical window.
        /// PreHook.Run with the WidescreenPatch variant runs first, and a false result skips the
        /// default body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_rbo0(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
                return;
            }

            CreateEntityWhenInVerticalRange_rbo0_Impl(c, m);
        }

        /// <summary>
        /// The window runs from camera y (halfword at 0x80070000+12434) minus 64, clamped to 0, up
        /// to camera y plus 288. It is compared as signed 16-bit against the layout y at +2, so
        /// camera 40 gives 0..328. Only RA is saved, since no S register is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_rbo0_Impl(CpuContext c, IMemory m) {
            var rdram = (PSMemory)m;

            c.SP -= 24;

            c.V1 = 0x80070000;
            c.V1 = rdram.ReadU16((uint)(c.V1 + 12434));

            c.A1 = c.A0;
            rdram.WriteU32((uint)(c.SP + 16), c.RA);
            c.V0 = (uint)((int)c.V1 - 64);

            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.A2 = (uint)((int)c.V1 + 288);
            } else {
                c.A2 = (uint)((int)c.V1 + 288);
                c.A0 = 0;
            }

            c.V1 = (uint)(short)(rdram.ReadU16((uint)(c.A1 + 2)));

            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);

            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != (uint)(0)) {
                c.V0 = c.A2 << 16;
                goto L_800DDE74;
            }

            c.V0 = c.A2 << 16;

            c.V0 = (uint)((int)c.V0 >> 16);

            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 == (uint)(0)) {
                // The top three bits of layout +4 select the spawn rule. 0 spawns only if the
                // target slot's +38 is zero; 0xA000 spawns even into a used slot; every other
                // value, 0x8000 included, never spawns here.
                c.V0 = rdram.ReadU16((uint)(c.A1 + 4));
                c.V1 = c.V0 & 0xE000;

                c.V0 = 0x00008000;
                if (c.V1 == (uint)(c.V0)) {
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    goto L_800DDE74;
                } else {
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    if (c.V0 == (uint)(0)) {
                        if (c.V1 != (uint)(0)) {
                            goto L_800DDE74;
                        }
                    } else {
                        c.V0 = 0x0000A000;
                        if (c.V1 != (uint)(c.V0)) {
                            goto L_800DDE74;
                        }

                        goto L_800DDE60;
                    }
                    // The target entity is 0x80070000+25304 plus the slot byte at layout +6 times
                    // 188 (((b*2+b)*16-b)*4). Slot 2 lies 376 bytes past the base.
                    c.V1 = rdram.ReadU8((uint)(c.A1 + 6));

                    c.V0 = c.V1 << 1;
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V0 = c.V0 << 4;
                    c.V0 = (uint)((int)c.V0 - (int)c.V1);
                    c.V0 = c.V0 << 2;

                    c.V1 = 0x80070000;
                    c.V1 = (uint)((int)c.V1 + 25304);

                    c.A0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V0 = rdram.ReadU16((uint)(c.A0 + 38));

                    if (c.V0 != (uint)(0)) {
                        goto L_800DDE74;
                    }

                    goto L_800DDE78;
                }

                L_800DDE60:
                c.V0 = rdram.ReadU8((uint)(c.A1 + 6));

                c.A0 = c.V0 << 1;
                c.A0 = (uint)((int)c.A0 + (int)c.V0);
                c.A0 = c.A0 << 4;
                c.A0 = (uint)((int)c.A0 - (int)c.V0);
                c.A0 = c.A0 << 2;

                c.V0 = 0x80070000;
                c.V0 = (uint)((int)c.V0 + 25304);

                c.A0 = (uint)((int)c.A0 + (int)c.V0);
                // Calls CreateEntityFromLayout_rbo0 with A0 = target entity and A1 = layout
                // record.
                L_800DDE78:
                c.RA = 0x8019BE20;

                CreateEntityFromLayout_rbo0(c, m);
            }

            L_800DDE74:
            c.RA = rdram.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Uses the same hook pattern for the horizontal check: the WidescreenPatch pre-hook runs,
        /// and only a true result falls through to the default implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_rbo0(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
                return;
            }

            CreateEntityWhenInHorizontalRange_rbo0_Impl(c, m);
        }
    }
