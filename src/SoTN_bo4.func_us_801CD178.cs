/*
 * Drives a chain of 52-byte records owned by the object passed in A0, advancing it one step per
 * call according to the object's step counter at offset 44. On step 0 it obtains a record index
 * from a function reached through a pointer read from a fixed word. It then seeds every linked
 * record with a 16.16 position at the object's coordinates, a velocity chosen by a mode halfword
 * in a descriptor, colour bytes and a lifetime, and bumps the step. On step 1 it counts down the
 * object's timer at offset 124 and moves each record by its velocity, fading colours or setting
 * flag bit 3 as the mode dictates. The descriptor pointer S4 is looked up from the high byte of
 * the object's halfword at 48 on both steps. A failed setup call, an expired countdown or a colour
 * fade below 8 ends in a call to a fixed routine with the object.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo4 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801CD178(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Reserves a 96-byte frame; RA and S0–S7 are saved at offsets 56–88 and restored at
            // L31 from the same slots.
            c.SP = c.SP - 96;
            a.WriteU32(c.SP + 68, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 88, c.RA);
            a.WriteU32(c.SP + 84, c.S7);
            a.WriteU32(c.SP + 80, c.S6);
            a.WriteU32(c.SP + 76, c.S5);
            a.WriteU32(c.SP + 72, c.S4);
            a.WriteU32(c.SP + 64, c.S2);
            a.WriteU32(c.SP + 60, c.S1);
            a.WriteU32(c.SP + 56, c.S0);
            // S7 and S5 (halfwords at 2 and 6) become the first and second spawn coordinates, V1
            // is the step counter at 44, and the high byte of the halfword at 48 selects the
            // descriptor.
            c.V0 = a.ReadU16(c.S3 + 48);
            c.S7 = a.ReadU16(c.S3 + 2);
            c.V1 = a.ReadU16(c.S3 + 44);
            c.S5 = a.ReadU16(c.S3 + 6);
            // Example: a halfword of 0x0705 at offset 48 gives S0 = 7, so S4 is the word 28 bytes
            // into the table, and S0 - 3 = 4 later picks entry 4 of the step jump tables.
            c.S0 = c.V0 >> 8;
            c.V0 = c.S0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.S4 = a.ReadU32(c.At + 7436);
            // Only steps 0 and 1 do work: step 0 falls through to setup, step 1 goes to L16, and
            // any other value exits at L31 with nothing changed.
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V1 = c.S0 - 3;
                    goto L16;
                }
                c.V1 = c.S0 - 3;
                goto L31;
            }
            // Setup call with A0 = 17 and A1 = first descriptor byte plus 1; RA is set so the
            // callee returns as if called from here.
            c.A0 = 17;
            c.A1 = a.ReadU8(c.S4);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14368);
            c.A1 = c.A1 + 1;
            c.RA = 2149372412;
            Dispatcher.Call(c, m, c.V0);
            // The result is treated as a signed 16-bit value: 0x0000FFFF becomes 0xFFFFFFFF, which
            // is -1 and sends control to the shutdown call at L26 after it is still stored at
            // offset 100.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = unchecked((uint)-1);
            if (c.V0 == c.V1) {
                a.WriteU32(c.S3 + 100, c.V0);
                goto L26;
            }
            a.WriteU32(c.S3 + 100, c.V0);
            // Descriptor offset 12 is copied to object offset 52 before the countdown start is
            // chosen.
            c.V0 = a.ReadU32(c.S4 + 12);
            c.V1 = c.S0 - 3;
            a.WriteU32(c.S3 + 52, c.V0);
            // Unsigned compare, so S0 values below 3 wrap to large numbers and, like values above
            // 11, skip the timer table and go straight to L5.
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L5;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 18232);
            // The table word is matched against label addresses to pick a countdown start of 63,
            // 47 or 31 for offset 124, or L5 to leave it unset; a word matching no label is handed
            // to Dispatcher.Call and the method returns at once.
            uint switchValue_1 = c.V0;
            if (switchValue_1 <= 2149372488) {
                if (switchValue_1 == 2149372480) {
                    goto L0;
                }
                if (switchValue_1 == 2149372488) {
                    goto L1;
                }
            } else {
                if (switchValue_1 == 2149372524) {
                    goto L3;
                }
                if (switchValue_1 == 2149372532) {
                    goto L5;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L0:;
            c.V0 = 63;
            goto L4;
        L1:;
            c.V0 = 47;
            goto L4;
        // Reached when the current record's link word is zero: that last record is blanked (byte
        // 12 and halfwords 8 and 10 cleared, bit 3 of halfword 50 cleared since 65527 is all ones
        // but bit 3) and setup ends by bumping the step.
        L2:;
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S2 + 50);
            a.WriteU8(c.S2 + 12, (byte)(0));
            a.WriteU16(c.S2 + 8, (ushort)(0));
            a.WriteU16(c.S2 + 10, (ushort)(0));
            c.V0 = c.V0 & 65527;
            a.WriteU16(c.S2 + 50, (ushort)c.V0);
            goto L15;
        L3:;
            c.V0 = 31;
        L4:;
            a.WriteU16(c.S3 + 124, (ushort)(c.V0));
        // S2 = 52 * index + base: the shifts build 3v, 12v, 13v, then 52v, so index 2 lands 104
        // bytes past the base. S6 counts records and feeds the staggered lifetime of mode L11.
        L5:;
            c.V0 = a.ReadU32(c.S3 + 100);
            c.S6 = 0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 | 28628;
            c.V0 = c.V0 + 24;
            c.S2 = c.V1 + c.V0;
            // Each pass initialises one record and follows its link word at offset 0; the loop
            // leaves through L2 or through an unmatched table word.
            while (true) {
                Interrupts.Poll(c, m);
                // Every record, the last one included, gets the descriptor's flags halfword at
                // offset 50 and, at 38, a global halfword plus descriptor offset 6.
                c.V0 = a.ReadU16(c.S4 + 8);
                a.WriteU16(c.S2 + 50, (ushort)c.V0);
                c.V0 = 2147942400;
                c.V0 = c.V0 | 25264;
                c.V0 = c.V0 + 76;
                c.V0 = a.ReadU16(c.V0);
                c.V1 = a.ReadU16(c.S4 + 6);
                // A0 is the link word; zero marks the last record, which is blanked at L2 instead
                // of initialised.
                c.A0 = a.ReadU32(c.S2);
                c.V0 = c.V0 + c.V1;
                if (c.A0 == 0) {
                    a.WriteU16(c.S2 + 38, (ushort)c.V0);
                    goto L2;
                }
                a.WriteU16(c.S2 + 38, (ushort)c.V0);
                // Position is 16.16 fixed point: the integer halves at 18 and 22 take the object's
                // coordinates and the fraction halves at 16 and 20 are zeroed.
                a.WriteU16(c.S2 + 18, (ushort)c.S7);
                a.WriteU16(c.S2 + 22, (ushort)c.S5);
                a.WriteU16(c.S2 + 20, (ushort)(0));
                a.WriteU16(c.S2 + 16, (ushort)(0));
                // Mode is the signed halfword at descriptor offset 10; values of 14 and up, or
                // negatives that wrap high in the unsigned compare, skip velocity setup and go to
                // L14 with the velocity words at 24 and 28 unchanged.
                c.V1 = (uint)(short)a.ReadU16(c.S4 + 10);
                c.V0 = (uint)(c.V1 < 14 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.At = 2149253120;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At + 18272);
                    // Entries pick a velocity recipe (L6, L7, L8, L9, L11, L12), L14 for none, or
                    // labels that belong to the update half of the method.
                    switchValue_1 = c.V0;
                    if (switchValue_1 <= 2149373040) {
                        if (switchValue_1 <= 2149372736) {
                            if (switchValue_1 == 2149372672) {
                                goto L6;
                            }
                            if (switchValue_1 == 2149372736) {
                                goto L7;
                            }
                        } else {
                            if (switchValue_1 == 2149372780) {
                                goto L8;
                            }
                            if (switchValue_1 == 2149372888) {
                                goto L9;
                            }
                            if (switchValue_1 == 2149373040) {
                                goto L11;
                            }
                        }
                    } else if (switchValue_1 <= 2149373228) {
                        if (switchValue_1 == 2149373132) {
                            goto L12;
                        }
                        if (switchValue_1 == 2149373228) {
                            goto L14;
                        }
                    } else {
                        if (switchValue_1 == 2149373372) {
                            goto L17;
                        }
                        if (switchValue_1 == 2149373400) {
                            goto L18;
                        }
                        if (switchValue_1 == 2149373484) {
                            goto L21;
                        }
                    }
                    Dispatcher.Call(c, m, c.V0);
                    return;
                // Random direction: the low 16 bits of rand, sign-extended, are the angle for rcos
                // and rsin, and bit 0 of that value picks a shift of 2 or 3, scaling both terms by
                // 4 or 8; the sine term is negated before going to offset 28.
                L6:;
                    c.RA = 2149372680;
                    SoTN_main.rand(c, m);
                    c.S0 = c.V0;
                    c.S1 = c.S0 << 16;
                    c.S1 = (uint)((int)c.S1 >> 16);
                    c.A0 = c.S1;
                    c.S0 = c.S0 & 1;
                    c.S0 = c.S0 + 2;
                    c.RA = 2149372708;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S1;
                    c.V0 = (uint)(c.V0 << (int)(c.S0 & 31));
                    a.WriteU32(c.S2 + 24, c.V0);
                    c.RA = 2149372724;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)(c.V0 << (int)(c.S0 & 31));
                    c.V0 = 0U - c.V0;
                    goto L13;
                // Each velocity component is ((rand & 511) - 256) << 8, a value from -65536 to
                // 65280, that is -1.0 to just under 1.0 in 16.16.
                L7:;
                    c.RA = 2149372744;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 511;
                    c.V0 = c.V0 - 256;
                    c.V0 = c.V0 << 8;
                    a.WriteU32(c.S2 + 24, c.V0);
                    c.RA = 2149372764;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 511;
                    c.V0 = c.V0 - 256;
                    c.V0 = c.V0 << 8;
                    goto L13;
                // First velocity is (rand*2 - 32768) arithmetically halved, so a rand of 20000
                // gives 3616; the second is -(rand & 16383), zero or negative.
                L8:;
                    c.RA = 2149372788;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 << 1;
                    c.V1 = 4294934528;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    a.WriteU32(c.S2 + 24, c.V0);
                    c.RA = 2149372812;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 16383;
                    c.A0 = a.ReadU32(c.S2 + 24);
                    c.V1 = a.ReadU32(c.S2 + 16);
                    c.V0 = 0U - c.V0;
                    a.WriteU32(c.S2 + 28, c.V0);
                    // Pre-advances the start coordinate by 19 steps of velocity: the shifts give
                    // 5v, 20v, then 19v, added to the word at 16.
                    c.V0 = c.A0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 - c.A0;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.S2 + 16, c.V0);
                    c.RA = 2149372860;
                    SoTN_main.rand(c, m);
                    // The second coordinate is jittered by -3..+4, and L10 sets the lifetime at
                    // offset 36 to 16 + (rand & 15), so 16..31.
                    c.V0 = c.V0 & 7;
                    c.V0 = c.S5 + c.V0;
                    c.V0 = c.V0 - 3;
                    a.WriteU16(c.S2 + 22, (ushort)c.V0);
                    c.RA = 2149372880;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 15;
                    goto L10;
                L9:;
                    // S0 is -12 when the global halfword is zero and +12 otherwise; it shifts the
                    // integer half of the start coordinate.
                    c.V0 = 2147942400;
                    c.V0 = c.V0 | 25264;
                    c.V0 = c.V0 + 60;
                    c.V0 = a.ReadU16(c.V0);
                    if (c.V0 == 0) {
                        c.S0 = 4294967284;
                    } else {
                        c.S0 = 4294967284;
                        c.S0 = 12;
                    }
                    c.RA = 2149372920;
                    SoTN_main.rand(c, m);
                    // First velocity is rand*4 - 65536; the second is -(rand & 16383).
                    c.V0 = c.V0 << 2;
                    c.V1 = 4294901760;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.S2 + 24, c.V0);
                    c.RA = 2149372940;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 16383;
                    c.V1 = a.ReadU32(c.S2 + 24);
                    c.A0 = a.ReadU32(c.S2 + 16);
                    c.V0 = 0U - c.V0;
                    a.WriteU32(c.S2 + 28, c.V0);
                    // The start coordinate moves by 35 times the velocity (9v, 36v, 35v) plus S0
                    // << 16; the velocity at 24 is then re-read and quartered with an arithmetic
                    // shift, so the pre-advance uses the full value and later motion the quarter.
                    c.V0 = c.V1 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 - c.V1;
                    c.V1 = c.S0 << 16;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = a.ReadU32(c.S2 + 24);
                    c.V0 = c.V0 + c.A0;
                    a.WriteU32(c.S2 + 16, c.V0);
                    c.V1 = (uint)((int)c.V1 >> 2);
                    a.WriteU32(c.S2 + 24, c.V1);
                    c.RA = 2149373008;
                    SoTN_main.rand(c, m);
                    // The second coordinate drops by 0..31 and L10 sets lifetime 16 + (rand & 31),
                    // so 16..47.
                    c.V0 = c.V0 & 31;
                    c.V0 = c.S5 - c.V0;
                    a.WriteU16(c.S2 + 22, (ushort)c.V0);
                    c.RA = 2149373024;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 31;
                L10:;
                    c.V0 = c.V0 + 16;
                    a.WriteU16(c.S2 + 36, (ushort)c.V0);
                    goto L14;
                L11:;
                    // Jitters the first coordinate by -7..+8 and the second by -31..0, then sets
                    // the second velocity to -49152 - (rand & 32767), since 0xFFFF4000 is -49152.
                    c.RA = 2149373048;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 15;
                    c.V0 = c.S7 + c.V0;
                    c.V0 = c.V0 - 7;
                    a.WriteU16(c.S2 + 18, (ushort)c.V0);
                    c.RA = 2149373068;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 31;
                    c.V0 = c.S5 - c.V0;
                    a.WriteU16(c.S2 + 22, (ushort)c.V0);
                    c.RA = 2149373084;
                    SoTN_main.rand(c, m);
                    c.V1 = 4294901760;
                    c.V1 = c.V1 | 16384;
                    c.V0 = c.V0 & 32767;
                    c.V1 = c.V1 - c.V0;
                    a.WriteU32(c.S2 + 28, c.V1);
                    // First velocity is copied from offset 8 of the structure the object's word at
                    // 140 points to, and lifetime is 15 + 2*S6, so the third record (S6 = 2) gets
                    // 19.
                    c.V1 = a.ReadU32(c.S3 + 140);
                    c.V0 = c.S6 << 1;
                    c.V1 = a.ReadU32(c.V1 + 8);
                    c.V0 = c.V0 + 15;
                    a.WriteU16(c.S2 + 36, (ushort)c.V0);
                    a.WriteU32(c.S2 + 24, c.V1);
                    goto L14;
                // Jitters by -16..+15 and -20..+11, then one random index 0..31 picks matching
                // entries from two 32-word tables 128 bytes apart for the two velocity words.
                L12:;
                    c.RA = 2149373140;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 31;
                    c.V0 = c.S7 + c.V0;
                    c.V0 = c.V0 - 16;
                    a.WriteU16(c.S2 + 18, (ushort)c.V0);
                    c.RA = 2149373160;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 31;
                    c.V0 = c.S5 + c.V0;
                    c.V0 = c.V0 - 20;
                    a.WriteU16(c.S2 + 22, (ushort)c.V0);
                    c.RA = 2149373180;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 31;
                    c.V0 = c.V0 << 2;
                    c.At = 2149384192;
                    c.At = c.At + c.V0;
                    c.V1 = a.ReadU32(c.At + 16664);
                    a.WriteU32(c.S2 + 24, c.V1);
                    c.At = 2149384192;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At + 16792);
                L13:;
                    a.WriteU32(c.S2 + 28, c.V0);
                }
            // Common tail: integer coordinates are mirrored into halfwords 8 and 10, descriptor
            // bytes 1–3 go to record bytes 4–6 and bytes 4–5 to 12–13, then the link at offset 0
            // moves S2 on.
            L14:;
                c.V0 = a.ReadU16(c.S2 + 18);
                c.V1 = a.ReadU16(c.S2 + 22);
                a.WriteU16(c.S2 + 8, (ushort)c.V0);
                a.WriteU16(c.S2 + 10, (ushort)c.V1);
                c.V0 = a.ReadU8(c.S4 + 1);
                a.WriteU8(c.S2 + 4, (byte)c.V0);
                c.V0 = a.ReadU8(c.S4 + 2);
                a.WriteU8(c.S2 + 5, (byte)c.V0);
                c.V0 = a.ReadU8(c.S4 + 3);
                a.WriteU8(c.S2 + 6, (byte)c.V0);
                c.V0 = a.ReadU8(c.S4 + 4);
                a.WriteU8(c.S2 + 12, (byte)c.V0);
                c.V0 = a.ReadU8(c.S4 + 5);
                a.WriteU8(c.S2 + 13, (byte)c.V0);
                c.S2 = a.ReadU32(c.S2);
                c.S6 = c.S6 + 1;
            }
        // Setup finished: step 0 becomes 1 so the next call runs the update half.
        L15:;
            c.V0 = a.ReadU16(c.S3 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S3 + 44, (ushort)(c.V0));
            goto L31;
        // Step 1: the same S0 - 3 index selects a countdown style from a third table; L17 or L18
        // tick the timer at 124, while L21 and out-of-range values update records without touching
        // it.
        L16:;
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L21;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 18328);
            uint switchValue_2 = c.V0;
            if (switchValue_2 != 2149373372) {
                if (switchValue_2 == 2149373400) {
                    goto L18;
                }
                if (switchValue_2 == 2149373484) {
                    goto L21;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            }
        // Subtracts 1 and ends at L26 if the low 16 bits reach zero; otherwise falls into L18 and
        // subtracts again, so this style counts down two per call.
        L17:;
            c.V0 = a.ReadU16(c.S3 + 124);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S3 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0) {
                goto L26;
            }
        // A2 keeps the sign-extended remaining count for the per-record modes; reaching zero calls
        // the shutdown routine at L26.
        L18:;
            c.V0 = a.ReadU16(c.S3 + 124);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S3 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != 0) {
                c.A2 = c.V0;
                goto L20;
            }
            c.A2 = c.V0;
            goto L26;
        // The last record (link word zero) is blanked as in setup and the update ends.
        L19:;
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S2 + 50);
            a.WriteU8(c.S2 + 12, (byte)(0));
            a.WriteU16(c.S2 + 8, (ushort)(0));
            a.WriteU16(c.S2 + 10, (ushort)(0));
            c.V0 = c.V0 & 65527;
            a.WriteU16(c.S2 + 50, (ushort)c.V0);
            goto L31;
        // A3 is 1 while the signed count is below 9 and 2 otherwise; L29 writes it to bytes 12 and
        // 13 of each record.
        L20:;
            c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.A3 = 2;
            } else {
                c.A3 = 2;
                c.A3 = 1;
            }
        L21:;
            c.V0 = a.ReadU32(c.S3 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 | 28628;
            c.V0 = c.V0 + 24;
            c.S2 = c.V1 + c.V0;
        // Each record first restores its integer coordinates from halfwords 8 and 10, which L14
        // and L30 keep in step, leaving the fraction halves at 16 and 20 as they were.
        L22:;
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.S2);
            if (c.V0 == 0) {
                goto L19;
            }
            c.V0 = a.ReadU16(c.S2 + 8);
            c.V1 = a.ReadU16(c.S2 + 10);
            a.WriteU16(c.S2 + 18, (ushort)c.V0);
            a.WriteU16(c.S2 + 22, (ushort)c.V1);
            // Update mode is the same descriptor halfword at 10 but with a 10-entry table; 10 and
            // above only republish halfwords 8 and 10 at L30.
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 10);
            c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L30;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 18368);
            switchValue_2 = c.V0;
            if (switchValue_2 <= 2149373780) {
                if (switchValue_2 == 2149373600) {
                    goto L23;
                }
                if (switchValue_2 == 2149373672) {
                    goto L24;
                }
                if (switchValue_2 == 2149373780) {
                    goto L27;
                }
            } else {
                if (switchValue_2 == 2149373872) {
                    goto L28;
                }
                if (switchValue_2 == 2149373928) {
                    goto L29;
                }
                if (switchValue_2 == 2149374032) {
                    goto L30;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Moves by the velocity and fades bytes 4–6 by 6 each, since adding 250 wraps modulo 256;
        // once byte 4 falls below 8 the whole chain ends through L26, e.g. 12 becomes 6.
        L23:;
            c.V0 = a.ReadU32(c.S2 + 20);
            c.A0 = a.ReadU32(c.S2 + 28);
            c.V1 = a.ReadU32(c.S2 + 16);
            c.A1 = a.ReadU32(c.S2 + 24);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.S2 + 20, c.V0);
            c.V0 = a.ReadU8(c.S2 + 4);
            c.V1 = c.V1 + c.A1;
            a.WriteU32(c.S2 + 16, c.V1);
            c.V1 = a.ReadU8(c.S2 + 5);
            c.V0 = c.V0 + 250;
            a.WriteU8(c.S2 + 4, (byte)c.V0);
            c.V0 = a.ReadU8(c.S2 + 6);
            c.V1 = c.V1 + 250;
            a.WriteU8(c.S2 + 5, (byte)c.V1);
            c.V1 = a.ReadU8(c.S2 + 4);
            c.V0 = c.V0 + 250;
            goto L25;
        // Like L23 but fades by 3 (adding 253) and adds 10240, 0.15625 in 16.16, to the second
        // velocity on each update.
        L24:;
            c.V0 = a.ReadU32(c.S2 + 20);
            c.V1 = a.ReadU32(c.S2 + 28);
            c.A0 = a.ReadU32(c.S2 + 24);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S2 + 20, c.V0);
            c.V0 = a.ReadU32(c.S2 + 16);
            c.V1 = a.ReadU32(c.S2 + 28);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.S2 + 16, c.V0);
            c.V0 = a.ReadU8(c.S2 + 4);
            c.V1 = c.V1 + 10240;
            a.WriteU32(c.S2 + 28, c.V1);
            c.V1 = a.ReadU8(c.S2 + 5);
            c.V0 = c.V0 + 253;
            a.WriteU8(c.S2 + 4, (byte)c.V0);
            c.V0 = a.ReadU8(c.S2 + 6);
            c.V1 = c.V1 + 253;
            a.WriteU8(c.S2 + 5, (byte)c.V1);
            c.V1 = a.ReadU8(c.S2 + 4);
            c.V0 = c.V0 + 253;
        // V1 holds the freshly faded byte 4 and V0 byte 6; byte 6 is stored on both branches
        // before the threshold test decides whether to stop.
        L25:;
            c.V1 = (uint)(c.V1 < 8 ? 1 : 0);
            if (c.V1 == 0) {
                a.WriteU8(c.S2 + 6, (byte)c.V0);
                goto L30;
            }
            a.WriteU8(c.S2 + 6, (byte)c.V0);
        // Shutdown: calls a fixed routine with the object in A0, then returns through L31.
        L26:;
            c.A0 = c.S3;
            c.RA = 2149373772;
            Dispatcher.Call(c, m, 2149293524);
            goto L31;
        // Counts the lifetime at 36 down and sets bit 3 of halfword 50 when its low 16 bits hit
        // zero, so a lifetime of 16 sets it on the 16th update; then moves and adds 5120 to the
        // second velocity.
        L27:;
            c.V0 = a.ReadU16(c.S2 + 36);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S2 + 36, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S2 + 50);
                c.V0 = c.V0 | 8;
                a.WriteU16(c.S2 + 50, (ushort)c.V0);
            }
            c.V0 = a.ReadU32(c.S2 + 16);
            c.V1 = a.ReadU32(c.S2 + 24);
            c.A0 = a.ReadU32(c.S2 + 28);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S2 + 16, c.V0);
            c.V0 = a.ReadU32(c.S2 + 20);
            c.V1 = a.ReadU32(c.S2 + 28);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 5120;
            a.WriteU32(c.S2 + 20, c.V0);
            a.WriteU32(c.S2 + 28, c.V1);
            goto L30;
        // Moves only the second coordinate; bit 3 is set once the decremented lifetime goes
        // negative, so a lifetime of 16 sets it on the 17th update.
        L28:;
            c.V0 = a.ReadU32(c.S2 + 20);
            c.A0 = a.ReadU32(c.S2 + 28);
            c.V1 = a.ReadU16(c.S2 + 36);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            a.WriteU16(c.S2 + 36, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if ((int)c.V1 >= 0) {
                a.WriteU32(c.S2 + 20, c.V0);
                goto L30;
            }
            a.WriteU32(c.S2 + 20, c.V0);
            c.V0 = a.ReadU16(c.S2 + 50);
            c.V0 = c.V0 | 8;
            a.WriteU16(c.S2 + 50, (ushort)c.V0);
            goto L30;
        // Moves by the velocity, then damps the second velocity by a 32nd of itself: -3200 becomes
        // -3100, since -3200 >> 5 is -100.
        L29:;
            c.V0 = a.ReadU32(c.S2 + 16);
            c.V1 = a.ReadU32(c.S2 + 24);
            c.A0 = a.ReadU32(c.S2 + 28);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S2 + 16, c.V0);
            c.V0 = a.ReadU32(c.S2 + 20);
            c.V1 = a.ReadU32(c.S2 + 28);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.S2 + 20, c.V0);
            c.V0 = (uint)((int)c.V1 >> 5);
            c.V1 = c.V1 - c.V0;
            // When the countdown A2 is a multiple of 8 both velocities are halved, and if bit 5 of
            // A2 is also set the second one is quartered from its damped value instead.
            c.V0 = c.A2 & 7;
            if (c.V0 != 0) {
                a.WriteU32(c.S2 + 28, c.V1);
            } else {
                a.WriteU32(c.S2 + 28, c.V1);
                c.V0 = a.ReadU32(c.S2 + 24);
                c.V1 = a.ReadU32(c.S2 + 28);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU32(c.S2 + 24, c.V0);
                c.V0 = (uint)((int)c.V1 >> 1);
                a.WriteU32(c.S2 + 28, c.V0);
                c.V0 = c.A2 & 32;
                if (c.V0 == 0) {
                    c.V0 = (uint)((int)c.V1 >> 2);
                } else {
                    c.V0 = (uint)((int)c.V1 >> 2);
                    a.WriteU32(c.S2 + 28, c.V0);
                }
            }
            // Bytes 12 and 13 take A3 from L20: 1 when the countdown is below 9, 2 otherwise.
            a.WriteU8(c.S2 + 13, (byte)(c.A3));
            a.WriteU8(c.S2 + 12, (byte)(c.A3));
        // Republishes the integer coordinates to halfwords 8 and 10 and follows the link word to
        // the next record.
        L30:;
            c.V0 = a.ReadU16(c.S2 + 18);
            c.V1 = a.ReadU16(c.S2 + 22);
            a.WriteU16(c.S2 + 8, (ushort)c.V0);
            a.WriteU16(c.S2 + 10, (ushort)c.V1);
            c.S2 = a.ReadU32(c.S2);
            goto L22;
        // Restores RA and S0–S7 from the slots written at entry and frees the 96-byte frame.
        L31:;
            c.RA = a.ReadU32(c.SP + 88);
            c.S7 = a.ReadU32(c.SP + 84);
            c.S6 = a.ReadU32(c.SP + 80);
            c.S5 = a.ReadU32(c.SP + 76);
            c.S4 = a.ReadU32(c.SP + 72);
            c.S3 = a.ReadU32(c.SP + 68);
            c.S2 = a.ReadU32(c.SP + 64);
            c.S1 = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP = c.SP + 96;
            return;
        }
    }
}
