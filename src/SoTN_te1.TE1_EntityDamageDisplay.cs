/*
 * Emulated routines that spawn entities from layout records and run an entity that displays a
 * decimal number. TE1_CreateEntityWhenInVerticalRange runs an optional hook first, and then the
 * _Impl routine filters a layout record by a vertical window and by its top flag bits. A record
 * that passes goes, with a 188-byte slot, to TE1_CreateEntityFromLayout, which copies position,
 * parameters and the number-and-flags field into that slot. TE1_EntityDamageDisplay is a per-frame
 * state machine on such an entity: it splits the number at +48 into digits, gets a chain of
 * 52-byte records through an indirect call, fills them, then animates them while a countdown runs.
 * Arguments arrive in A0/A1 of the emulated CpuContext, and the routines that make calls spill RA
 * and the S registers they use to the emulated stack.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te1 {
        /// <summary>
        /// Per-frame update for the entity whose pointer arrives in A0. The u16 at +44 is the step:
        /// 0 builds the display, with +46 counting attempts, 1 animates it until the countdown at
        /// +132 reaches zero, and any other step returns at once. Bytes +128..+131 hold the
        /// thousands, hundreds, tens and units digits. +124 counts the records to request and +126
        /// counts significant digits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityDamageDisplay(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            ulong product;
            // S0 becomes the entity pointer and S1/S2 hold values across the calls below, so all
            // three and RA are spilled and then restored at label_476.
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 136);
            c.V1 = 4293918720;
            // While +136 is nonzero, the words at +0 and +4 are overwritten each frame from two
            // globals; the second is reduced by 0x100000, because adding 0xFFF00000 wraps modulo
            // 2^32.
            if (c.V0 != 0) {
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 + 11912);
                mem.WriteU32(c.S0 + 0, c.V0);
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 + 11916);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S0 + 4, c.V0);
            }
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = 1;
            // Step 1 enters the animation with V0 = 65535, which label_74 adds to the countdown as
            // a 16-bit decrement; any other nonzero step only restores registers.
            if (c.V1 != 0) {
                if (c.V1 == c.V0) {
                    c.V0 = 65535;
                    goto label_74;
                }
                c.V0 = 65535;
                goto label_476;
            }
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = 9;
            // Substep 9 means nine frames (substeps 0 to 8) passed without obtaining records, so
            // the entity is destroyed.
            if (c.V1 == c.V0) { goto label_D0; }
            // S1 keeps the raw value from +48: the low 14 bits are the number and bits 14 and 15
            // select the layout. S2 addresses the digit counter at +126.
            c.S1 = mem.ReadU16(c.S0 + 48);
            c.S2 = c.S0 + 126;
            // Only the first frame initialises the entity and splits the number; retry frames jump
            // straight to the record request at label_2.
            if (c.V1 == 0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2528;
                c.RA = 2149321724;
                TE1_InitializeEntity(c, m);
                c.V1 = c.S1 & 65535;
                c.V0 = 49152;
                mem.WriteU16(c.S0 + 44, 0);
                // The value 0xC000 (both flag bits set) produces no digits and adds only one
                // record to +124.
                if (c.V1 != c.V0) {
                    // Multiplying by 0x10624DD3 and taking HI >> 6 divides by 1000 for these
                    // 14-bit inputs; for example, 1234 gives thousands digit 1.
                    c.V0 = 274857984 | 19923;
                    c.A2 = c.S1 & 16383;
                    product = (ulong)c.A2 * c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 65535;
                    // A leading digit counts only when it is nonzero, and each later digit also
                    // counts once +126 is nonzero, so leading zeros are dropped and inner zeros
                    // are kept.
                    if (c.A1 != 0) {
                        c.V0 = mem.ReadU16(c.S0 + 124);
                        c.V1 = mem.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 126, (ushort)c.V1);
                    }
                    // Shift-and-add forms A1*1000 through 31, 124 and 125 times A1; T0 becomes the
                    // remainder below 1000.
                    c.V0 = c.A1 << 5;
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    // 0x51EB851F with HI >> 5 divides by 100; for example, remainder 234 gives
                    // hundreds digit 2.
                    c.V1 = 1374355456 | 34079;
                    c.V0 = c.T0 & 65535;
                    product = (ulong)c.V0 * c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    mem.WriteU8(c.S0 + 128, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 65535;
                    // For 305, the thousands digit 0 is skipped and the hundreds digit 3 counts.
                    // The tens digit 0 still counts because +126 is now nonzero.
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU16(c.S0 + 126);
                    }
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S0 + 124);
                        c.V1 = mem.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 126, (ushort)c.V1);
                    }
                    c.V1 = c.A0 & 65535;
                    // Forms hundreds*100 (3, 24, 25, then 100 times) and removes it from T0.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    // 0xCCCCCCCD with HI >> 3 divides by 10 and gives the tens digit.
                    c.V1 = 3435921408 | 52429;
                    c.V0 = c.T0 & 65535;
                    product = (ulong)c.V0 * c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    mem.WriteU8(c.S0 + 129, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 65535;
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU16(c.S2 + 0);
                    }
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S0 + 124);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 0);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S2 + 0, (ushort)c.V0);
                    }
                    // The units digit always counts, even for the value 0, so +126 ends at least
                    // one higher than it was on entry.
                    c.V0 = mem.ReadU16(c.S0 + 124);
                    c.V1 = c.A0 & 65535;
                    mem.WriteU8(c.S0 + 130, (byte)c.A0);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                    // Forms tens*10, so T0 keeps only the units digit, which is stored at +131.
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = mem.ReadU16(c.S2 + 0);
                    c.V0 = c.S1 & 16384;
                    c.V1 = c.V1 + 1;
                    mem.WriteU16(c.S2 + 0, (ushort)c.V1);
                    mem.WriteU8(c.S0 + 131, (byte)c.T0);
                    // Without bit 14 no extra record is counted. With it, one more increment of
                    // +124 follows, for the first record's separate content.
                    if (c.V0 == 0) {
                        goto label_2;
                    }
                }
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            label_2:
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14668);
            c.A1 = mem.ReadU16(c.S0 + 124);
            c.A0 = 4;
            c.RA = 2149322116;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.A0 << 1;
            // The index times 52 is formed through 3, 12 and 13 times the index and added to the
            // table base. The index is saved at +100 so later frames can rebuild the chain head.
            if (c.A0 != 0) {
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 27292;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0;
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                mem.WriteU32(c.S0 + 100, c.A0);
                c.A0 = 4;
                // Sets bit 0x800000 in the word at +52.
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V1 = mem.ReadU16(c.S2 + 0);
                c.V0 = mem.ReadU16(c.S2 + 0);
                // A0 = 4 minus the digit count points at the first significant digit byte,
                // +128+A0. T0 = -2 times the count is the first x offset and steps by 4, centring
                // the digits on zero: 305 has 3 digits, so A0 = 1 and the offsets are -6, -2 and
                // 2.
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                c.T0 = 0u - c.V0;
                // T2 starts at zero and is raised on the first pass, so only the first record can
                // take the prefix branch; every later record takes the digit branch.
                if (c.A3 != 0) {
                    c.T5 = c.S1 & 49152;
                    c.T1 = 74;
                    c.A2 = 82;
                    c.T3 = 5;
                    c.T4 = 4294967280;
                    c.V1 = c.S1 & 16384;
                    c.V0 = c.T2 & 65535;
                    while (true) {
                        Interrupts.Poll(c, m);
                        // With 0xC000 the first record gets one fixed set of values, and with bit
                        // 14 alone it gets another. With neither, the jump to label_2bc leaves A3
                        // unchanged, so that same record receives the first digit on the next
                        // pass.
                        if (c.V0 == 0) {
                            c.V0 = 49152;
                            c.T2 = c.T2 + 1;
                            if (c.T5 == c.V0) {
                                c.V0 = 67;
                                mem.WriteU8(c.A3 + 36, (byte)c.V0);
                                mem.WriteU8(c.A3 + 12, (byte)c.V0);
                                c.V0 = 89;
                                mem.WriteU8(c.A3 + 48, (byte)c.V0);
                                mem.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.V0 = 11;
                                mem.WriteU8(c.A3 + 25, (byte)c.T1);
                                mem.WriteU8(c.A3 + 13, (byte)c.T1);
                                mem.WriteU8(c.A3 + 49, (byte)c.A2);
                                mem.WriteU8(c.A3 + 37, (byte)c.A2);
                                mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                                mem.WriteU16(c.A3 + 30, (ushort)c.T3);
                                mem.WriteU16(c.A3 + 16, 0);
                                mem.WriteU16(c.A3 + 18, (ushort)c.T4);
                                goto label_138;
                            }
                            c.V0 = 32;
                            if (c.V1 == 0) { goto label_2bc; }
                            mem.WriteU8(c.A3 + 36, (byte)c.V0);
                            mem.WriteU8(c.A3 + 12, (byte)c.V0);
                            c.V0 = 66;
                            mem.WriteU8(c.A3 + 48, (byte)c.V0);
                            mem.WriteU8(c.A3 + 24, (byte)c.V0);
                            c.V0 = 17;
                            mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                            c.V0 = 4294967272;
                            mem.WriteU8(c.A3 + 25, (byte)c.T1);
                            mem.WriteU8(c.A3 + 13, (byte)c.T1);
                            mem.WriteU8(c.A3 + 49, (byte)c.A2);
                            mem.WriteU8(c.A3 + 37, (byte)c.A2);
                            mem.WriteU16(c.A3 + 30, (ushort)c.T3);
                            mem.WriteU16(c.A3 + 16, 0);
                            mem.WriteU16(c.A3 + 18, (ushort)c.V0);
                            goto label_138;
                        }
                        // Digit branch: the x offset comes from T0 and the y offset is -16. The
                        // half-sizes at +28/+30 start at 3 and 5 with bit 14 set, or at 23 and 0
                        // without it, and the animation loops change them.
                        c.V0 = 49152;
                        mem.WriteU16(c.A3 + 16, (ushort)c.T0);
                        mem.WriteU16(c.A3 + 18, (ushort)c.T4);
                        if (c.V1 != 0) {
                            c.V0 = 3;
                            mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                            mem.WriteU16(c.A3 + 30, (ushort)c.T3);
                        } else {
                            c.V0 = 23;
                            mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                            mem.WriteU16(c.A3 + 30, 0);
                        }
                        c.V0 = c.A0 & 65535;
                        c.V0 = c.S0 + c.V0;
                        // A nonzero digit d gives bytes 8d+24 and 8d+30, so d = 3 gives 48 and 54.
                        // Zero uses 104 and 110, the pair a digit of 10 would produce.
                        c.V0 = mem.ReadU8(c.V0 + 128);
                        if (c.V0 != 0) {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24;
                            c.V0 = c.V0 + 30;
                            mem.WriteU8(c.A3 + 36, (byte)c.A1);
                            mem.WriteU8(c.A3 + 12, (byte)c.A1);
                        } else {
                            c.V0 = 104;
                            mem.WriteU8(c.A3 + 36, (byte)c.V0);
                            mem.WriteU8(c.A3 + 12, (byte)c.V0);
                            c.V0 = 110;
                        }
                        mem.WriteU8(c.A3 + 48, (byte)c.V0);
                        mem.WriteU8(c.A3 + 24, (byte)c.V0);
                        c.T0 = c.T0 + 4;
                        c.A0 = c.A0 + 1;
                        c.V0 = 64;
                        mem.WriteU8(c.A3 + 25, (byte)c.V0);
                        mem.WriteU8(c.A3 + 13, (byte)c.V0);
                        c.V0 = 73;
                        mem.WriteU8(c.A3 + 49, (byte)c.V0);
                        mem.WriteU8(c.A3 + 37, (byte)c.V0);
                        // Every filled record gets the same u16 values at +26, +38 and +50, then
                        // A3 follows the next pointer at +0.
                        label_138:
                        c.V0 = 26;
                        mem.WriteU16(c.A3 + 26, (ushort)c.V0);
                        c.V0 = 504;
                        mem.WriteU16(c.A3 + 38, (ushort)c.V0);
                        c.V0 = 8;
                        mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = mem.ReadU32(c.A3 + 0);
                        label_2bc:
                        if (c.A3 == 0) { break; }
                        c.V0 = c.T2 & 65535;
                    }
                    c.V0 = c.T2 & 65535;
                }
                // +44 was 0 to reach here, so the step becomes 1. +46 is cleared so the increment
                // below leaves it at 1, and the countdown at +132 starts at 64.
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V1 = 64;
                mem.WriteU16(c.S0 + 46, 0);
                mem.WriteU16(c.S0 + 132, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            // This also runs when no records were obtained, so each failed frame moves the substep
            // one closer to 9.
            c.V0 = mem.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto label_476;
            label_74:
            c.V1 = mem.ReadU16(c.S0 + 132);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            mem.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0) { goto label_ac; }
            label_D0:
            c.A0 = c.S0;
            c.RA = 2149322656;
            TE1_DestroyEntity(c, m);
            goto label_476;
            label_ac:
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 27292;
            c.A3 = c.V0 + c.V1;
            // Bits 14 and 15 of +48 become 0, 2, 4 or 6. ORed with the countdown's parity and
            // doubled, they index a table of eight halfwords, so the value written to +14 of each
            // record alternates every frame.
            c.V1 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.A0 & 1;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.T0 = mem.ReadU16(c.At + 4600);
            c.V0 = 4;
            // V1 of 2 or 6 means bit 14 is set and selects this loop; 0 or 4 selects the loop
            // below.
            if (c.V1 != 0 && c.V1 != c.V0) {
                if (c.A3 != 0) {
                    c.T1 = 65535;
                    do {
                        Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU16(c.S0 + 132);
                        // Countdown values 60 to 63 grow both half-sizes by 1 per frame, and 56 to
                        // 59 shrink them by 1 (adding 0xFFFF in 16 bits), so they return to their
                        // starting values. Below 56 they stay fixed.
                        if (c.V1 >= 60) {
                            c.V0 = mem.ReadU16(c.A3 + 28);
                            c.V1 = mem.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                            mem.WriteU16(c.A3 + 30, (ushort)c.V1);
                        } else if (c.V1 >= 56) {
                            c.V0 = mem.ReadU16(c.A3 + 28);
                            c.V1 = mem.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                            mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                            mem.WriteU16(c.A3 + 30, (ushort)c.V1);
                        }
                        // Edges are the entity position at +2/+6 plus the record offset at
                        // +16/+18, minus and plus the half-sizes at +28/+30. Left x goes to
                        // +8/+32, right x to +20/+44, top y to +10/+22 and bottom y to +34/+46.
                        c.V1 = mem.ReadU16(c.S0 + 2);
                        c.A2 = mem.ReadU16(c.S0 + 6);
                        c.V0 = mem.ReadU16(c.A3 + 16);
                        c.A1 = mem.ReadU16(c.A3 + 28);
                        c.A0 = mem.ReadU16(c.A3 + 28);
                        c.V1 = c.V1 + c.V0;
                        c.A1 = c.V1 - c.A1;
                        c.A0 = c.A0 + c.V1;
                        c.V0 = mem.ReadU16(c.A3 + 18);
                        c.V1 = mem.ReadU16(c.A3 + 30);
                        mem.WriteU16(c.A3 + 14, (ushort)c.T0);
                        mem.WriteU16(c.A3 + 32, (ushort)c.A1);
                        mem.WriteU16(c.A3 + 8, (ushort)c.A1);
                        mem.WriteU16(c.A3 + 44, (ushort)c.A0);
                        mem.WriteU16(c.A3 + 20, (ushort)c.A0);
                        c.A2 = c.A2 + c.V0;
                        c.V0 = mem.ReadU16(c.A3 + 30);
                        c.V1 = c.V1 + c.A2;
                        mem.WriteU16(c.A3 + 46, (ushort)c.V1);
                        mem.WriteU16(c.A3 + 34, (ushort)c.V1);
                        c.V0 = c.A2 - c.V0;
                        mem.WriteU16(c.A3 + 22, (ushort)c.V0);
                        mem.WriteU16(c.A3 + 10, (ushort)c.V0);
                        // While the countdown is 1 to 5, +50 is 19 instead of 2.
                        c.V0 = mem.ReadU16(c.S0 + 132) < 6 ? 19u : 2u;
                        mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = mem.ReadU32(c.A3 + 0);
                    } while (c.A3 != 0);
                }
                // In this layout, the upward drift at label_2c4 is skipped while +136 is set.
                c.V0 = mem.ReadU16(c.S0 + 136);
                if (c.V0 != 0) { goto label_476; }
                goto label_2c4;
            }
            if (c.A3 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    // Each frame the width at +28 shrinks toward 3 and the height at +30 grows
                    // toward 10; starting from 23 and 0 this takes 20 frames and 10 frames
                    // respectively.
                    if (mem.ReadU16(c.A3 + 28) >= 4) {
                        c.V0 = mem.ReadU16(c.A3 + 28);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                    }
                    if (mem.ReadU16(c.A3 + 30) < 10) {
                        c.V0 = mem.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.A3 + 30, (ushort)c.V0);
                    }
                    // Top y is y - (h - 5) and bottom y is top + h. The x pair at +8/+20, used
                    // with the top y, spans x ± width, while the pair at +32/+44, used with the
                    // bottom y, is fixed at x - 3 and x + 3.
                    c.A1 = mem.ReadU16(c.S0 + 2);
                    c.A0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = mem.ReadU16(c.A3 + 18);
                    c.V0 = mem.ReadU16(c.A3 + 30);
                    c.A2 = mem.ReadU16(c.A3 + 30);
                    mem.WriteU16(c.A3 + 14, (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = mem.ReadU16(c.A3 + 16);
                    c.V1 = mem.ReadU16(c.A3 + 28);
                    mem.WriteU16(c.A3 + 22, (ushort)c.A0);
                    mem.WriteU16(c.A3 + 10, (ushort)c.A0);
                    mem.WriteU16(c.A3 + 46, (ushort)c.A2);
                    mem.WriteU16(c.A3 + 34, (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = mem.ReadU16(c.A3 + 28);
                    c.V1 = c.A1 + c.V1;
                    mem.WriteU16(c.A3 + 20, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    mem.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = c.A1 - 3;
                    c.A1 = c.A1 + 3;
                    mem.WriteU16(c.A3 + 32, (ushort)c.V0);
                    mem.WriteU16(c.A3 + 44, (ushort)c.A1);
                    c.V0 = mem.ReadU16(c.S0 + 132) < 6 ? 19u : 2u;
                    mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = mem.ReadU32(c.A3 + 0);
                } while (c.A3 != 0);
            }
            label_2c4:
            c.V0 = mem.ReadU32(c.S0 + 4);
            c.V1 = 4294934528;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 4, c.V0);
            label_476:
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Fills the entity at A0 from the layout record at A1. TE1_DestroyEntity runs on the
        /// entity first, and then the fields below are written from the record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_CreateEntityFromLayout(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.SP + 24, c.RA);
            // A1 is kept in S1 because the call below may overwrite the argument registers.
            c.S1 = c.A1;
            c.RA = 2149323300;
            TE1_DestroyEntity(c, m);
            // The low 10 bits of record+4 (0 to 1023) index a table of 32-bit words, and the
            // selected word is stored at +40; id 5 reads table offset 20.
            c.V0 = mem.ReadU16(c.S1 + 4);
            c.V0 = c.V0 & 1023;
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 38);
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 2004);
            mem.WriteU32(c.S0 + 40, c.V0);
            // Record coordinates at +0/+2 are made relative by subtracting two 16-bit globals. The
            // results go to +2 and +6, the fields TE1_EntityDamageDisplay uses as the position.
            c.V0 = mem.ReadU16(c.S1 + 0);
            c.V1 = mem.ReadU16(2147942400 + 11070);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2);
            c.V1 = mem.ReadU16(2147942400 + 11074);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            // Record+8 is copied to +48, the number-and-flags field that TE1_EntityDamageDisplay
            // splits into digits.
            c.V0 = mem.ReadU16(c.S1 + 8);
            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
            // The high byte of record+6 goes to +50, and bits 10 to 12 of record+4 become a value
            // from 0 to 7 at +104. The top three bits of record+4 are not stored.
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.V0 = c.V0 >> 8;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 4);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7;
            mem.WriteU16(c.S0 + 104, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Runs the widescreen pre-hook first. When it returns false the default range check is
        /// skipped entirely; otherwise TE1_CreateEntityWhenInVerticalRange_Impl runs with the same
        /// context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
                return;
            }
            TE1_CreateEntityWhenInVerticalRange_Impl(c, m);
        }

        /// <summary>
        /// Spawns from the layout record in A0 only when its signed y at +2 lies inside a window
        /// around a 16-bit global, and only when the record's flag bits allow it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 24;
            // The lower bound is the global minus 64, set to 0 when it is negative as a 16-bit
            // value; the upper bound is the global plus 288. For example, a global of 40 gives the
            // range 0 to 328, both ends included.
            c.V1 = mem.ReadU16(2147942400 + 11074);
            c.A1 = c.A0;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.A2 = c.V1 + 288;
            } else {
                c.A2 = c.V1 + 288;
                c.A0 = 0;
            }
            // Both comparisons are signed on 16-bit values, and a y outside the window returns
            // without spawning.
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 2);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
                goto label_34;
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0) { goto label_34; }
            // The top three bits of record+4 choose the mode. 0 spawns only into an unused slot,
            // 0xA000 spawns whether or not the slot is in use, and 0x2000, 0x4000, 0x6000, 0x8000,
            // 0xC000 and 0xE000 never spawn here.
            c.V0 = mem.ReadU16(c.A1 + 4);
            c.V1 = c.V0 & 57344;
            c.V0 = 32768;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                goto label_34;
            }
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 40960;
                if (c.V1 != c.V0) { goto label_34; }
                goto label_24;
            }
            if (c.V1 != 0) { goto label_34; }
            // Record byte +6 indexes a table of 188-byte slots, with 188 formed through 3, 48 and
            // 47 times the index; index 5 gives offset 940.
            c.V1 = mem.ReadU8(c.A1 + 6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400 + 23944;
            c.A0 = c.V0 + c.V1;
            // The slot is skipped when its +38, the field TE1_CreateEntityFromLayout fills from
            // the record, is nonzero.
            c.V0 = mem.ReadU16(c.A0 + 38);
            if (c.V0 != 0) { goto label_34; }
            goto label_44;
            label_24:
            c.V0 = mem.ReadU8(c.A1 + 6);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 2147942400 + 23944;
            c.A0 = c.A0 + c.V0;
            label_44:
            c.RA = 2149323732;
            TE1_CreateEntityFromLayout(c, m);
            label_34:
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
