/*
 * Walks lists of signed 16-bit indices into a table of 188-byte records and hands each selected
 * record to a placement routine. The table base is the pointer in the word at 0x80070000 - 15764.
 * func_801D61C8 and func_801D62F8 each take a list in A0: four fixed leading entries, then, from
 * offset 8, a zero-terminated tail in which the value 255 is skipped. func_801D63C8 uses the
 * structure at that same pointer: it computes a signed distance, consults func_801D601C, and
 * passes a chosen state number to func_801D60E4. All three keep the MIPS register convention
 * through CpuContext, saving the callee-saved registers and RA they use in a stack frame and
 * restoring them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te2 {
        // 801D61C8
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D61C8(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // Opens a 48-byte frame with S0, S1 and RA saved at offsets 32, 36 and 40, so S0 can
            // carry the list pointer across the calls.
            c.SP -= 48;
            mem.WriteU32(c.SP + 32, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 40, c.RA);
            mem.WriteU32(c.SP + 36, c.S1);
            // Index arithmetic: (v*2+v)<<4 - v gives 47v, then <<2 gives 188v, so A0 = base +
            // index*188; index 3 gives base + 564. The same sequence recurs for every entry below.
            c.V0 = (uint) (short) mem.ReadU16(c.S0 + 2);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801D6208;
            // The entries at offsets 2 and then 0, in that order, go to func_801D5818 rather than
            // the placement routine.
            func_801D5818(c, m);
            c.V0 = (uint) (short) mem.ReadU16(c.S0 + 0);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801D6234;
            func_801D5818(c, m);
            c.V0 = (uint) (short) mem.ReadU16(c.S0 + 4);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801D6260;
            // The entries at offsets 4 and 6 go to TE2_polarPlacePart.
            TE2_polarPlacePart(c, m);
            c.V0 = (uint) (short) mem.ReadU16(c.S0 + 6);
            // S0 is advanced past the four fixed halfwords before the call, so on return it
            // already points at the tail list.
            c.S0 = c.S0 + 8;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801D628C;
            TE2_polarPlacePart(c, m);
            // Each tail halfword is read twice: V0 sign-extended for the zero test, and V1
            // zero-extended, which the loop shifts left 16 and arithmetically right 16 to
            // sign-extend again.
            c.V0 = (uint) (short) mem.ReadU16(c.S0 + 0);
            c.V1 = mem.ReadU16(c.S0 + 0);
            if (c.V0 == 0) {
                    // S1 holds 255, the skip marker, on both branches, so it is ready before the
                    // loop.
                    c.S1 = 0xFF;
                } else {
                    c.S1 = 0xFF;
                    c.V0 = c.V1 << 16;
                    while (true) { 
                        Interrupts.Poll(c, m);
                        c.V0 = (uint) ((int) c.V0 >> 16);
                        // Only a halfword equal to exactly 255 is skipped, and the cursor still
                        // advances by 2; 0xFFFF sign-extends to -1 and does not match.
                        if (c.V0 == c.S1) {
                            c.S0 = c.S0 + 2;
                        } else {
                            c.S0 = c.S0 + 2;
                            c.A0 = c.V0 << 1;
                            c.A0 = c.A0 + c.V0;
                            c.A0 = c.A0 << 4;
                            c.A0 = c.A0 - c.V0;
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU32(c.V0 - 15764);
                            c.A0 = c.A0 << 2;
                            c.A0 = c.A0 + c.V0;
                            c.RA = 0x801D62D0;
                            TE2_polarPlacePart(c, m);
                        }
                        c.V0 = (uint) (short) mem.ReadU16(c.S0 + 0);
                        c.V1 = mem.ReadU16(c.S0 + 0);
                        // A zero halfword ends the tail, so a tail with zero at offset 8 places
                        // nothing.
                        if (c.V0 == 0) {
                            break;
                        }
                        c.V0 = c.V1 << 16;
                    }
                    c.V0 = c.V1 << 16;
                }
                // Restores RA, S1 and S0 and releases the 48-byte frame.
                c.RA = mem.ReadU32(c.SP + 40);
                c.S1 = mem.ReadU32(c.SP + 36);
                c.S0 = mem.ReadU32(c.SP + 32);
                c.SP = c.SP + 48;        
        }
        
        // 801D62F8
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D62F8(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // Opens a 48-byte frame saving S0, S1, S2 and RA at 32, 36, 40 and 44; S1 keeps the
            // list start, S0 walks it and S2 counts.
            c.SP -= 48;
            mem.WriteU32(c.SP + 36, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 40, c.S2);
            c.S2 = 0;
            mem.WriteU32(c.SP + 32, c.S0);
            c.S0 = c.S1;
            mem.WriteU32(c.SP + 44, c.RA);
            // Places the fixed entries at offsets 0, 2, 4 and 6 in order. S2 runs from 1 to 4 and
            // the loop exits after the fourth call, so unlike func_801D61C8, all four go to
            // TE2_polarPlacePart.
            do {
                Interrupts.Poll(c, m);
                c.V0 = (uint) (short) mem.ReadU16(c.S0 + 0);
                c.S0 = c.S0 + 2;
                c.S2 = c.S2 + 1;
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 4;
                c.A0 = c.A0 - c.V0;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 15764);
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.V0;
                c.RA = 0x801D6348;
                TE2_polarPlacePart(c, m);
                c.V0 = (uint) ((int) c.S2 < 0x4 ? 1 : 0);
            } while (c.V0 != 0);
            // The tail starts at list start + 8, taken from S1 rather than from where S0 stopped.
            c.S1 = c.S1 + 8;
            c.V0 = (uint) (short) mem.ReadU16(c.S1 + 0);
            c.V1 = mem.ReadU16(c.S1 + 0);
            if (c.V0 == 0) {
                // Same zero-terminated tail scan as func_801D61C8, with S0 as the 255 marker and
                // S1 as the cursor.
                c.S0 = 0xFF;
            } else {
                c.S0 = 0xFF;
                c.V0 = c.V1 << 16;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint) ((int) c.V0 >> 16);
                    if (c.V0 == c.S0) {
                        c.S1 = c.S1 + 2;
                    } else {
                        c.S1 = c.S1 + 2;
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 - 15764);
                        c.A0 = c.A0 << 2;
                        c.A0 = c.A0 + c.V0;
                        c.RA = 0x801D639C;
                        TE2_polarPlacePart(c, m);
                    }
                    c.V0 = (uint) (short) mem.ReadU16(c.S1 + 0);
                    c.V1 = mem.ReadU16(c.S1 + 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                }
                c.V0 = c.V1 << 16;
            }
            c.RA = mem.ReadU32(c.SP + 44);
            c.S2 = mem.ReadU32(c.SP + 40);
            c.S1 = mem.ReadU32(c.SP + 36);
            c.S0 = mem.ReadU32(c.SP + 32);
            c.SP = c.SP + 48;
        }
        
        // 801D63C8
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D63C8(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // V1 is the shared structure pointer, read from the word at 0x80070000 - 15764.
            c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 - 15764);
                c.SP = c.SP - 32;
                mem.WriteU32(c.SP + 24, c.RA);
                mem.WriteU32(c.SP + 20, c.S1);
                mem.WriteU32(c.SP + 16, c.S0);
                // The byte at +142 is a countdown, decremented once per call while it is nonzero;
                // it gates the state-6 choice further down.
                c.V0 = mem.ReadU8(c.V1 + 142);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU8(c.V1 + 142);
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.V1 + 142, (byte) c.V0);
                }
                // S1 = the signed halfword at A0+2 minus the signed halfword at 0x80070000+11914,
                // negated when the halfword at structure +20 is nonzero. For 120 and 40 this gives
                // 80, or -80 when +20 is set.
                c.V0 = (uint) (short) mem.ReadU16(c.A0 + 2);
                c.A1 = 0x80070000;
                c.A1 = mem.ReadU32(c.A1 - 15764);
                c.V1 = 0x80070000;
                c.V1 = (uint) (short) mem.ReadU16(c.V1 + 11914);
                c.A0 = mem.ReadU16(c.A1 + 20);
                if (c.A0 == 0) {
                    c.S1 = c.V0 - c.V1;
                } else {
                    c.S1 = c.V0 - c.V1;
                    c.S1 = 0 - c.S1;
                }
                // Below -16 the routine requests state 10 and returns without further tests.
                c.V0 = (uint) ((int) c.S1 < -16 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0x1;
                } else {
                    c.V0 = 0x1;
                    c.A0 = 0xA;
                    c.RA = 0x801D643C;
                    func_801D60E4(c, m);
                    goto L1;
                }
                // When byte +132 equals 1, the sub-record at structure +1880 is used, otherwise
                // the one at +2444; the second assignment overrides the first.
                c.V1 = mem.ReadU8(c.A1 + 132);
                if (c.V1 != c.V0) {
                    c.S0 = c.A1 + 2444;
                } else {
                    c.S0 = c.A1 + 2444;
                    c.S0 = c.A1 + 1880;
                }
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 15764);
                // func_801D601C is called with that sub-record and the +20 halfword; a nonzero
                // result requests state 7 and returns.
                c.A1 = mem.ReadU16(c.V0 + 20);
                c.A0 = c.S0;
                c.RA = 0x801D6470;
                func_801D601C(c, m);
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    c.A0 = 0x7;
                    c.RA = 0x801D6480;
                    func_801D60E4(c, m);
                    goto L1;
                }
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 15764);
                // A0 still holds the sub-record. The test is repeated with the +20 value flipped
                // by XOR 1, and a nonzero result requests state 5.
                c.A1 = mem.ReadU16(c.V0 + 20);
                c.A1 = c.A1 ^ 0x1;
                c.RA = 0x801D64A0;
                func_801D601C(c, m);
                if (c.V0 != 0) {
                    c.A0 = 0x5;
                    c.RA = 0x801D64B0;
                    func_801D60E4(c, m);
                } else {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 - 15764);
                    // The distance bands depend on the current state at +44. When it is 8, S0
                    // stays 8 for S1 >= 80 and drops to 5 below that. Otherwise S1 < 80 gives 7,
                    // 80 to 160 gives 5, and 161 or more gives 8. So S1 = 120 keeps state 8 but
                    // yields 5 from any other state.
                    c.V1 = mem.ReadU16(c.V0 + 44);
                    c.V0 = 0x8;
                    if (c.V1 != c.V0) {
                        c.V0 = (uint) ((int) c.S1 < 80 ? 1 : 0);
                    } else {
                        c.V0 = (uint) ((int) c.S1 < 80 ? 1 : 0);
                        if (c.V0 == 0) {
                            c.S0 = 0x8;
                            goto L0;
                        }
                        c.S0 = 0x8;
                        c.S0 = 0x5;
                        goto L0;
                    }
                    if (c.V0 == 0) {
                        c.S0 = 0x5;
                    } else {
                        c.S0 = 0x5;
                        c.S0 = 0x7;
                    }
                    c.V0 = (uint) ((int) c.S1 < 161 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.S0 = 0x8;
                    }
                    L0:
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 - 15764);
                    c.V0 = mem.ReadU8(c.V1 + 142);
                    if (c.V0 != 0) {
                        c.V0 = (uint) ((int) c.S1 < 96 ? 1 : 0);
                    } else {
                        c.V0 = (uint) ((int) c.S1 < 96 ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = 0x3;
                        } else {
                            c.V0 = 0x3;
                            mem.WriteU8(c.V1 + 142, (byte) c.V0);
                            c.S0 = 0x6;
                        }
                    }
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 - 15764);
                    c.V0 = mem.ReadU16(c.V0 + 44);
                    // func_801D60E4 is called only when the chosen state differs from the one at
                    // +44.
                    if (c.S0 != c.V0) {
                        c.A0 = c.S0;
                        c.RA = 0x801D6550;
                        func_801D60E4(c, m);
                    }
                    // +44 is re-read after that call, so the test sees whatever the call left
                    // there. If it reads 7 while the choice was 5, halfword 1 is stored at +176.
                    c.A0 = 0x80070000;
                    c.A0 = mem.ReadU32(c.A0 - 15764);
                    c.V1 = mem.ReadU16(c.A0 + 44);
                    c.V0 = 0x7;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x5;
                        if (c.S0 == c.V0) {
                            c.V0 = 0x1;
                            mem.WriteU16(c.A0 + 176, (ushort) c.V0);
                        }
                    }
                }
                L1:
                c.RA = mem.ReadU32(c.SP + 24);
                c.S1 = mem.ReadU32(c.SP + 20);
                c.S0 = mem.ReadU32(c.SP + 16);
                c.SP = c.SP + 32;        
        }
    }
}
