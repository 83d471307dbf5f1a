/*
 * Emulates, on a CpuContext register file and PSMemory, routines that manage fixed-layout entity
 * records in memory. EntityDamageDisplay_wrp is a per-call state machine. Its first step splits a
 * number held in the entity into decimal digits, gets a chain of 52-byte records through a
 * dispatched call and fills them. Later calls resize and reposition those records until a
 * countdown ends and the entity is destroyed. CreateEntityFromLayout_wrp resets an entity and
 * copies fields into it from a layout record. The vertical-range creator calls it when the
 * record's coordinate falls in a window and its flag bits allow. Both range creators first offer
 * the call to a widescreen pre-hook. The emulated bodies follow MIPS-style register conventions:
 * arguments in A registers, results in V0, and S registers and RA saved in a stack frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_wrp {
        /// <summary>
        /// Runs one step of a state machine kept in the entity at A0. Halfword 44 is the step,
        /// halfword 46 counts attempts in step 0, and halfword 132 is the countdown in step 1; a
        /// step of 2 or more returns at once. Step 0 builds digit records, and step 1 animates them
        /// and destroys the entity when the countdown reaches zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_wrp (CpuContext c, IMemory m) {
            // The cast throws InvalidCastException when m is not a PSMemory; every read and write
            // below goes through it.
            PSMemory a = (PSMemory)m;
            // Opens a 32-byte frame and saves S0, S1, S2 and RA; every path ends at L13, which
            // restores them and pops the frame.
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 20, c.S1);
            // While halfword 136 is nonzero, the words at 0 and 4 are reloaded from two global
            // words on every call. The second is lowered by adding 0xFFF00000, which subtracts
            // 0x100000 modulo 2^32.
            c.V0 = a.ReadU16(c.S0 + 136);
            if (c.V0 == 0) {
                c.V1 = 4293918720;
            } else {
                c.V1 = 4293918720;
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 13272);
                a.WriteU32(c.S0, c.V0);
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 13276);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 4, c.V0);
            }
            // Dispatch on the step: 0 falls through to setup, 1 jumps to L7 with V0 = 0xFFFF ready
            // to decrement the countdown, and any other value returns.
            c.V1 = a.ReadU16(c.S0 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = 65535;
                    goto L7;
                }
                c.V0 = 65535;
                goto L13;
            }
            // In step 0, halfword 46 counts calls and reaching 9 destroys the entity. Setup only
            // runs when it is 0; calls with 1 to 8 skip to L2 and retry the dispatched call, with
            // S1 and S2 loaded the same way.
            c.V1 = a.ReadU16(c.S0 + 46);
            c.V0 = 9;
            if (c.V1 == c.V0) {
                goto L8;
            }
            // S1 keeps halfword 48 for the whole call: bits 14 and 15 pick a layout variant and
            // the low 14 bits are the number split into digits.
            c.S1 = a.ReadU16(c.S0 + 48);
            if (c.V1 != 0) {
                c.S2 = c.S0 + 126;
            } else {
                c.S2 = c.S0 + 126;
                // InitializeEntity_wrp gets a fixed address in A0; the step at 44 is cleared after
                // it returns, on both branches.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1184;
                // RA is loaded with a fixed address before each call so the callee sees the
                // register state a jump-and-link leaves; the saved RA is restored in the epilogue.
                c.RA = 2149095372;
                InitializeEntity_wrp(c, m);
                c.V1 = c.S1 & 65535;
                c.V0 = 49152;
                // When bits 14 and 15 are both set, no digits are produced and only halfword 124
                // is bumped once, below.
                if (c.V1 == c.V0) {
                    a.WriteU16(c.S0 + 44, 0);
                } else {
                    a.WriteU16(c.S0 + 44, 0);
                    // Division is done by multiply-high reciprocals. 0x10624DD3, with HI shifted
                    // right by 6, divides by 1000. For 1234 this gives A0 = 1, stored as byte 128.
                    c.V0 = 274857984;
                    c.V0 = c.V0 | 19923;
                    c.A2 = c.S1 & 16383;
                    ulong product0 = (ulong)c.A2 * (ulong)c.V0;
                    c.LO = (uint)product0;
                    c.HI = (uint)(product0 >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 65535;
                    // A nonzero thousands digit bumps both halfword 124 and halfword 126; each
                    // emitted digit adds one to 126.
                    if (c.A1 == 0) {
                        c.V0 = c.A1 << 5;
                    } else {
                        c.V0 = c.A1 << 5;
                        c.V0 = a.ReadU16(c.S0 + 124);
                        c.V1 = a.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        a.WriteU16(c.S0 + 124, (ushort)c.V0);
                        a.WriteU16(c.S0 + 126, (ushort)c.V1);
                        c.V0 = c.A1 << 5;
                    }
                    // ((32a − a) << 2) + a, shifted left by 3, is 1000·a, so T0 becomes the
                    // remainder below 1000; for 1234 that is 234.
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    // 0x51EB851F, with HI shifted right by 5, divides by 100; 234 gives 2, stored
                    // as byte 129.
                    c.V1 = 1374355456;
                    c.V1 = c.V1 | 34079;
                    c.V0 = c.T0 & 65535;
                    ulong product1 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)product1;
                    c.HI = (uint)(product1 >> 32);
                    a.WriteU8(c.S0 + 128, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 65535;
                    // A zero digit is skipped only while halfword 126 is still zero, which drops
                    // leading zeros. For 305, the digits 3, 0 and 5 are counted but the leading 0
                    // is not.
                    if (c.V0 == 0) {
                        c.V0 = a.ReadU16(c.S0 + 126);
                        if (c.V0 == 0) {
                            c.V1 = c.A0 & 65535;
                            goto L0;
                        }
                        c.V1 = c.A0 & 65535;
                    }
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V1 = a.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    a.WriteU16(c.S0 + 126, (ushort)c.V1);
                    c.V1 = c.A0 & 65535;
                    L0:
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    // 0xCCCCCCCD, with HI shifted right by 3, divides by 10; 34 gives 3 for byte
                    // 130.
                    c.V1 = 3435921408;
                    c.V1 = c.V1 | 52429;
                    c.V0 = c.T0 & 65535;
                    ulong product2 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)product2;
                    c.HI = (uint)(product2 >> 32);
                    a.WriteU8(c.S0 + 129, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 65535;
                    if (c.V0 == 0) {
                        c.V0 = a.ReadU16(c.S2);
                        if (c.V0 == 0) {
                            goto L1;
                        }
                    }
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S2, (ushort)c.V0);
                    L1:
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V1 = c.A0 & 65535;
                    a.WriteU8(c.S0 + 130, (byte)c.A0);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = a.ReadU16(c.S2);
                    c.V0 = c.S1 & 16384;
                    c.V1 = c.V1 + 1;
                    a.WriteU16(c.S2, (ushort)c.V1);
                    // With bit 14 set, halfword 124 ends one higher than the digit count alone;
                    // with it clear, control goes straight to L2.
                    if (c.V0 == 0) {
                        a.WriteU8(c.S0 + 131, (byte)c.T0);
                        goto L2;
                    }
                    a.WriteU8(c.S0 + 131, (byte)c.T0);
                }
                c.V0 = a.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            L2:
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = a.ReadU16(c.S0 + 124);
            c.A0 = 4;
            c.RA = 2149095764;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0) {
                c.V0 = c.A0 << 1;
            } else {
                // A nonzero index i selects a record at a fixed base plus ((3i << 2) + i) << 2 =
                // 52i bytes, so i = 2 lands 104 bytes in. The index is kept in word 100 for step
                // 1, and bit 0x800000 is set in word 52.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0;
                c.V0 = a.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                a.WriteU32(c.S0 + 100, c.A0);
                c.A0 = 4;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52, c.V0);
                c.V1 = a.ReadU16(c.S2);
                c.V0 = a.ReadU16(c.S2);
                // A0 = 4 − digit count picks the first used byte among 128..131, so digits are
                // right-aligned. T0 = −2·count is the first horizontal offset and advances by 4
                // per digit: three digits get −6, −2 and 2.
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0) {
                    c.T0 = 0 - c.V0;
                } else {
                    c.T0 = 0 - c.V0;
                    // The records form a list linked through their first word, and the walk ends
                    // when that word is zero. T2 becomes nonzero once the first record is handled,
                    // and only the first record can take a fixed layout chosen by bits 14 and 15.
                    c.T5 = c.S1 & 49152;
                    c.T1 = 74;
                    c.A2 = 82;
                    c.T3 = 5;
                    c.T4 = 4294967280;
                    c.V1 = c.S1 & 16384;
                    c.V0 = c.T2 & 65535;
                    while (true) {
                        // Interrupts.Poll runs at the top of every pass of each record walk in
                        // this method.
                        Interrupts.Poll(c, m);
                        if (c.V0 != 0) {
                            c.V0 = 49152;
                        } else {
                            c.V0 = 49152;
                            // With both high bits set, the first record gets fixed byte pairs at
                            // 12/13, 24/25, 36/37 and 48/49. It also gets half-extents 11 and 5 at
                            // halfwords 28 and 30, and offset (0, −16) at 16 and 18.
                            if (c.T5 != c.V0) {
                                c.T2 = c.T2 + 1;
                            } else {
                                c.T2 = c.T2 + 1;
                                c.V0 = 67;
                                a.WriteU8(c.A3 + 36, (byte)c.V0);
                                a.WriteU8(c.A3 + 12, (byte)c.V0);
                                c.V0 = 89;
                                a.WriteU8(c.A3 + 48, (byte)c.V0);
                                a.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.V0 = 11;
                                a.WriteU8(c.A3 + 25, (byte)c.T1);
                                a.WriteU8(c.A3 + 13, (byte)c.T1);
                                a.WriteU8(c.A3 + 49, (byte)c.A2);
                                a.WriteU8(c.A3 + 37, (byte)c.A2);
                                a.WriteU16(c.A3 + 28, (ushort)c.V0);
                                a.WriteU16(c.A3 + 30, (ushort)c.T3);
                                a.WriteU16(c.A3 + 16, 0);
                                a.WriteU16(c.A3 + 18, (ushort)c.T4);
                                goto L5;
                            }
                            // With bit 14 clear, jumping to L6 skips reading the link word, so the
                            // same first record is filled as the first digit on the next pass.
                            if (c.V1 == 0) {
                                c.V0 = 32;
                                goto L6;
                            }
                            // With only bit 14 set, the first record takes another fixed layout:
                            // half-extents 17 and 5, and offset (0, −24).
                            c.V0 = 32;
                            a.WriteU8(c.A3 + 36, (byte)c.V0);
                            a.WriteU8(c.A3 + 12, (byte)c.V0);
                            c.V0 = 66;
                            a.WriteU8(c.A3 + 48, (byte)c.V0);
                            a.WriteU8(c.A3 + 24, (byte)c.V0);
                            c.V0 = 17;
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            c.V0 = 4294967272;
                            a.WriteU8(c.A3 + 25, (byte)c.T1);
                            a.WriteU8(c.A3 + 13, (byte)c.T1);
                            a.WriteU8(c.A3 + 49, (byte)c.A2);
                            a.WriteU8(c.A3 + 37, (byte)c.A2);
                            a.WriteU16(c.A3 + 30, (ushort)c.T3);
                            a.WriteU16(c.A3 + 16, 0);
                            a.WriteU16(c.A3 + 18, (ushort)c.V0);
                            goto L5;
                        }
                        // Digit records get offset (T0, −16) and half-extents 3 and 5 when bit 14
                        // is set, otherwise 23 and 0.
                        a.WriteU16(c.A3 + 16, (ushort)c.T0);
                        if (c.V1 == 0) {
                            a.WriteU16(c.A3 + 18, (ushort)c.T4);
                        } else {
                            a.WriteU16(c.A3 + 18, (ushort)c.T4);
                            c.V0 = 3;
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            a.WriteU16(c.A3 + 30, (ushort)c.T3);
                            goto L3;
                        }
                        c.V0 = 23;
                        a.WriteU16(c.A3 + 28, (ushort)c.V0);
                        a.WriteU16(c.A3 + 30, 0);
                        L3:
                        c.V0 = c.A0 & 65535;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = a.ReadU8(c.V0 + 128);
                        if (c.V0 == 0) {
                            c.V0 = c.V0 << 3;
                        } else {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24;
                            c.V0 = c.V0 + 30;
                            a.WriteU8(c.A3 + 36, (byte)c.A1);
                            a.WriteU8(c.A3 + 12, (byte)c.A1);
                            goto L4;
                        }
                        c.V0 = 104;
                        a.WriteU8(c.A3 + 36, (byte)c.V0);
                        a.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 110;
                        L4:
                        a.WriteU8(c.A3 + 48, (byte)c.V0);
                        a.WriteU8(c.A3 + 24, (byte)c.V0);
                        c.T0 = c.T0 + 4;
                        c.A0 = c.A0 + 1;
                        c.V0 = 64;
                        a.WriteU8(c.A3 + 25, (byte)c.V0);
                        a.WriteU8(c.A3 + 13, (byte)c.V0);
                        c.V0 = 73;
                        a.WriteU8(c.A3 + 49, (byte)c.V0);
                        a.WriteU8(c.A3 + 37, (byte)c.V0);
                        L5:
                        c.V0 = 26;
                        a.WriteU16(c.A3 + 26, (ushort)c.V0);
                        c.V0 = 504;
                        a.WriteU16(c.A3 + 38, (ushort)c.V0);
                        c.V0 = 8;
                        a.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = a.ReadU32(c.A3);
                        L6:
                        if (c.A3 == 0) {
                            break;
                        }
                        c.V0 = c.T2 & 65535;
                    }
                    c.V0 = c.T2 & 65535;
                }
                // Setup succeeded: the step becomes 1, halfword 46 is zeroed and then bumped to 1
                // below, and the countdown at 132 starts at 64.
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V1 = 64;
                a.WriteU16(c.S0 + 46, 0);
                a.WriteU16(c.S0 + 132, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            // Reached both after a successful setup and after a zero index from the dispatched
            // call.
            c.V0 = a.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto L13;
            L7:
            c.V1 = a.ReadU16(c.S0 + 132);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            a.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0) {
                goto L9;
            }
            L8:
            c.A0 = c.S0;
            c.RA = 2149096304;
            DestroyEntity_wrp(c, m);
            goto L13;
            L9:
            c.V1 = a.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            // Bits 14 and 15 of halfword 48 become 0, 2, 4 or 6, ORed with the new countdown's
            // parity to index a halfword table. T0 therefore alternates between two entries on
            // successive calls and is written to halfword 14 of every record.
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = c.A0 & 1;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.T0 = a.ReadU16(c.At + 2668);
            // Values 0 and 4 (bit 14 clear) take the second loop below; values 2 and 6 (bit 14
            // set) take the loop that follows.
            if (c.V1 == 0) {
                c.V0 = 4;
            } else {
                c.V0 = 4;
                if (c.V1 != c.V0) {
                    if (c.A3 != 0) {
                        c.T1 = 65535;
                        do {
                            Interrupts.Poll(c, m);
                            // Countdown values 63 to 60 grow both half-extents by 1, 59 to 56
                            // shrink them by 1, and values below 56 leave them unchanged. Starting
                            // from 64, four growing calls are undone by four shrinking calls.
                            c.V1 = a.ReadU16(c.S0 + 132);
                            c.V0 = (uint)(c.V1 < 60 ? 1 : 0);
                            if (c.V0 != 0) {
                                c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
                            } else {
                                c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
                                c.V0 = a.ReadU16(c.A3 + 28);
                                c.V1 = a.ReadU16(c.A3 + 30);
                                c.V0 = c.V0 + 1;
                                c.V1 = c.V1 + 1;
                                goto L10;
                            }
                            if (c.V0 != 0) {
                                goto L11;
                            }
                            c.V0 = a.ReadU16(c.A3 + 28);
                            c.V1 = a.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                            L10:
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            a.WriteU16(c.A3 + 30, (ushort)c.V1);
                            L11:
                            c.V1 = a.ReadU16(c.S0 + 2);
                            c.A2 = a.ReadU16(c.S0 + 6);
                            c.V0 = a.ReadU16(c.A3 + 16);
                            c.A1 = a.ReadU16(c.A3 + 28);
                            c.A0 = a.ReadU16(c.A3 + 28);
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = a.ReadU16(c.A3 + 18);
                            c.V1 = a.ReadU16(c.A3 + 30);
                            a.WriteU16(c.A3 + 14, (ushort)c.T0);
                            a.WriteU16(c.A3 + 32, (ushort)c.A1);
                            a.WriteU16(c.A3 + 8, (ushort)c.A1);
                            a.WriteU16(c.A3 + 44, (ushort)c.A0);
                            a.WriteU16(c.A3 + 20, (ushort)c.A0);
                            c.A2 = c.A2 + c.V0;
                            c.V0 = a.ReadU16(c.A3 + 30);
                            c.V1 = c.V1 + c.A2;
                            a.WriteU16(c.A3 + 46, (ushort)c.V1);
                            a.WriteU16(c.A3 + 34, (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            a.WriteU16(c.A3 + 22, (ushort)c.V0);
                            a.WriteU16(c.A3 + 10, (ushort)c.V0);
                            // Halfword 50 is 2 until the countdown drops below 6, then 19.
                            c.V0 = a.ReadU16(c.S0 + 132);
                            c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                            if (c.V0 != 0) {
                                c.V0 = 19;
                            } else {
                                c.V0 = 19;
                                c.V0 = 2;
                            }
                            a.WriteU16(c.A3 + 50, (ushort)c.V0);
                            c.A3 = a.ReadU32(c.A3);
                        } while (c.A3 != 0);
                    }
                    // This variant skips the change to word 4 while halfword 136 is nonzero; the
                    // other variant always reaches L12.
                    c.V0 = a.ReadU16(c.S0 + 136);
                    if (c.V0 != 0) {
                        goto L13;
                    }
                    goto L12;
                }
            }
            if (c.A3 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    // Each record's half-width steps down by one while it is 4 or more, stopping
                    // at 3. Its half-height steps up by one while below 10, stopping at 10.
                    c.V0 = a.ReadU16(c.A3 + 28);
                    c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = a.ReadU16(c.A3 + 28);
                        c.V0 = c.V0 - 1;
                        a.WriteU16(c.A3 + 28, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.A3 + 30);
                    c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.A3 + 30, (ushort)c.V0);
                    }
                    // The vertical edges are y + offset − (h − 5) at 10 and 22, and that value
                    // plus h at 34 and 46, so the latter stays at y + offset + 5. Corners 32 and
                    // 44 stay fixed at x − 3 and x + 3.
                    c.A1 = a.ReadU16(c.S0 + 2);
                    c.A0 = a.ReadU16(c.S0 + 6);
                    c.V1 = a.ReadU16(c.A3 + 18);
                    c.V0 = a.ReadU16(c.A3 + 30);
                    c.A2 = a.ReadU16(c.A3 + 30);
                    a.WriteU16(c.A3 + 14, (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = a.ReadU16(c.A3 + 16);
                    c.V1 = a.ReadU16(c.A3 + 28);
                    a.WriteU16(c.A3 + 22, (ushort)c.A0);
                    a.WriteU16(c.A3 + 10, (ushort)c.A0);
                    a.WriteU16(c.A3 + 46, (ushort)c.A2);
                    a.WriteU16(c.A3 + 34, (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = a.ReadU16(c.A3 + 28);
                    c.V1 = c.A1 + c.V1;
                    a.WriteU16(c.A3 + 20, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    a.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = c.A1 - 3;
                    c.A1 = c.A1 + 3;
                    a.WriteU16(c.A3 + 32, (ushort)c.V0);
                    a.WriteU16(c.A3 + 44, (ushort)c.A1);
                    c.V0 = a.ReadU16(c.S0 + 132);
                    c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 19;
                    } else {
                        c.V0 = 19;
                        c.V0 = 2;
                    }
                    a.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = a.ReadU32(c.A3);
                } while (c.A3 != 0);
            }
            L12:
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = 4294934528;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4, c.V0);
            L13:
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Resets the entity at A0 with DestroyEntity_wrp, then fills it from the layout record at
        /// A1, writing every field after the reset returns. Halfwords 2 and 6 are record halfwords
        /// 0 and 2 minus two global halfwords. The id at 38 is the low 10 bits of record halfword 4
        /// and also indexes a word table whose entry goes to word 40.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_wrp (CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 2149096948;
            DestroyEntity_wrp(c, m);
            c.V0 = a.ReadU16(c.S1 + 4);
            c.V0 = c.V0 & 1023;
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            // Reading back the masked id keeps the table index in 0..1023, at most 4092 bytes past
            // the table start.
            c.V0 = a.ReadU16(c.S0 + 38);
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 992);
            a.WriteU32(c.S0 + 40, c.V0);
            c.V0 = a.ReadU16(c.S1);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 8);
            a.WriteU16(c.S0 + 48, (ushort)c.V0);
            // Halfword 50 takes the high byte of record halfword 6, and halfword 104 takes bits 10
            // to 12 of record halfword 4, range 0 to 7.
            c.V0 = a.ReadU16(c.S1 + 6);
            c.V0 = c.V0 >> 8;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 4);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7;
            a.WriteU16(c.S0 + 104, (ushort)c.V0);
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// When PreHook.Run, given the widescreen variant, returns false, the emulated body below
        /// does not run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_wrp(CpuContext c, IMemory m) {
            if (!PreHook.Run((c, m) => WidescreenPatch.CreateEntityWhenInVerticalRangeWide(c, m), c, m)) {
                return;
            }

            CreateEntityWhenInVerticalRange_wrp_Impl(c, m);
        }

        /// <summary>
        /// Creates an entity from the layout record at A0 only when its signed halfword at 2 lies
        /// in [g − 64, g + 288]. Here g is the global halfword also subtracted in
        /// CreateEntityFromLayout_wrp, and the lower bound is floored at 0. For g = 40 the window
        /// is 0 to 328; for g = 100 it is 36 to 388. Bits 13 to 15 of record halfword 4 then decide
        /// what happens.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_wrp_Impl (CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            // The lower bound is tested as a signed 16-bit value, and a negative result is clamped
            // to 0.
            if ((int)c.V0 >= 0) {
                c.A2 = c.V1 + 288;
            } else {
                c.A2 = c.V1 + 288;
                c.A0 = 0;
            }
            c.V1 = (uint)(short)a.ReadU16(c.A1 + 2);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.A1 + 4);
                    c.V1 = c.V0 & 0xE000;
                    c.V0 = 32768;
                    // A flag of 0x8000 matches here and falls through to L2 without creating
                    // anything.
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0) {
                            if (c.V1 != 0) {
                                goto L2;
                            }
                        } else {
                            // Above 0x8000, only 0xA000 continues, to L0, which creates without
                            // checking the slot; a flag of 0 checks first, and every other value
                            // returns.
                            c.V0 = 40960;
                            if (c.V1 != c.V0) {
                                goto L2;
                            }
                            goto L0;
                        }
                        // The target slot is byte 6 of the record times 188, from ((3s << 4) − s)
                        // << 2, past a fixed base; slot 2 is 376 bytes in. A zero id at halfword
                        // 38 marks the slot as free.
                        c.V1 = a.ReadU8(c.A1 + 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400;
                        c.V1 = c.V1 + 25304;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = a.ReadU16(c.A0 + 38);
                        if (c.V0 != 0) {
                            goto L2;
                        }
                        goto L1;
                        L0:
                        c.V0 = a.ReadU8(c.A1 + 6);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400;
                        c.V0 = c.V0 + 25304;
                        c.A0 = c.A0 + c.V0;
                        L1:
                        c.RA = 2149097380;
                        CreateEntityFromLayout_wrp(c, m);
                    }
                }
            }
            L2:
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Same pre-hook pattern for the horizontal variant:
        /// CreateEntityWhenInHorizontalRange_wrp_Impl runs only when PreHook.Run returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_wrp(CpuContext c, IMemory m) {
            if (!PreHook.Run((c, m) => WidescreenPatch.CreateEntityWhenInHorizontalRangeWide(c, m), c, m)) {
                return;
            }

            CreateEntityWhenInHorizontalRange_wrp_Impl(c, m);
        }
    }
}
