/*
 * Two per-frame entity update routines that work on a register context and byte-addressed memory.
 * Each keeps the pointer passed in A0 in S0 and saves S0 and RA in a 24-byte stack frame for the
 * length of the call. EntityFireDemonFlames sets an entity up once, using tables indexed by the
 * low nibble of its halfword at offset 44-based parameter field (offset 48). On later calls it
 * moves the entity and hands it to a dispatched routine once a per-kind frame limit is passed.
 * ent21Helper drives a state byte held in a second object, whose address is the argument's first
 * word, from 0 up to 4.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rnz0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFireDemonFlames(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        // S0 and RA are saved at SP+16 and SP+20 and restored at the end, because the calls below
        // overwrite both.
        c.SP = c.SP - 24;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20, c.RA);
        c.V0 = p.ReadU16(c.S0 + 44);
        // A zero halfword at offset 44 marks the first call; the init branch increments it at its
        // end, so the branch runs once unless offset 44 is reset.
        if (c.V0 == 0) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2484;
            c.RA = 2149293716u;
            InitializeEntity_rnz0(c, m);
            c.V1 = 2;
            c.V0 = p.ReadU16(c.S0 + 48);
            c.A0 = 85983232u;
            p.WriteU16(c.S0 + 84, (System.UInt16)c.V1);
            c.V0 = c.V0 & 15;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = p.ReadU8(c.At + 6780);
            c.V0 = p.ReadU16(c.S0 + 48);
            c.A0 = c.A0 | 8192;
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 2;
            p.WriteU16(c.S0 + 86, (System.UInt16)c.V1);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A1 = p.ReadU32(c.At + 6760);
            c.V1 = p.ReadU16(c.S0 + 48);
            c.V0 = 48;
            p.WriteU32(c.S0 + 52, c.A0);
            // Offset 24 defaults to 48, bit 4 of the parameter sets it to 16, and bit 5 sets it to
            // 80; when both bits are set, 80 wins because its check comes later.
            p.WriteU8(c.S0 + 24, (System.Byte)c.V0);
            c.V1 = c.V1 & 16;
            p.WriteU32(c.S0 + 12, c.A1);
            if (c.V1 != 0) {
                c.V0 = 33173;
                p.WriteU16(c.S0 + 22, (System.UInt16)c.V0);
                c.V0 = 16;
                p.WriteU8(c.S0 + 24, (System.Byte)c.V0);
            }
            c.V0 = p.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 32;
            bool flagged = c.V0 != 0;
            c.V0 = 80;
            if (flagged) {
                p.WriteU8(c.S0 + 24, (System.Byte)c.V0);
            }
            // A nonzero high byte of the parameter is stored at offset 36, e.g. 0x0312 stores 3;
            // when the high byte is zero, offset 36 is left as is.
            c.V0 = p.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 65280;
            flagged = c.V0 != 0;
            c.V0 = c.V0 >> 8;
            if (flagged) {
                p.WriteU16(c.S0 + 36, (System.UInt16)c.V0);
            }
            // The parameter is cut down to its low nibble, so later calls index the limit table
            // with 0 to 15 only.
            c.V1 = p.ReadU16(c.S0 + 44);
            c.V0 = p.ReadU16(c.S0 + 48);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 & 15;
            p.WriteU16(c.S0 + 48, (System.UInt16)c.V0);
            p.WriteU16(c.S0 + 44, (System.UInt16)c.V1);
        } else {
            // Each later call increments the counter at offset 82 and applies the step. On every
            // even count it also increments offset 86, which was seeded from the byte table.
            c.V0 = p.ReadU16(c.S0 + 82);
            c.A0 = p.ReadU32(c.S0 + 12);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S0 + 82, (System.UInt16)c.V0);
            c.V0 = p.ReadU32(c.S0 + 4);
            c.V1 = p.ReadU16(c.S0 + 82);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 & 1;
            p.WriteU32(c.S0 + 4, c.V0);
            if (c.V1 == 0) {
                c.V0 = p.ReadU16(c.S0 + 86);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S0 + 86, (System.UInt16)c.V0);
            }
            c.V0 = p.ReadU16(c.S0 + 48);
            // The counter is sign-extended before the signed comparison against the halfword limit
            // at base+6784+2*kind. With a limit of 30, the dispatched routine first runs when the
            // counter reaches 31.
            c.V1 = (System.UInt32)(short)p.ReadU16(c.S0 + 82);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 6784);
            c.V0 = ((System.Int32)(c.V0) < (System.Int32)(c.V1)) ? 1u : 0;
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.RA = 2149294004u;
                Dispatcher.Call(c, m, 2149253148u);
            }
        }
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ent21Helper(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 24;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20, c.RA);
        c.A0 = p.ReadU32(c.S0);
        c.V1 = p.ReadU8(c.A0 + 36);
        c.V0 = 1;
        bool rising = false;
        bool advance = false;
        if (c.V1 == c.V0) {
            c.V0 = ((System.Int32)(c.V1) < 2) ? 1u : 0;
            rising = true;
        } else {
            c.V0 = ((System.Int32)(c.V1) < 2) ? 1u : 0;
            if (c.V0 != 0) {
                // State 0 is one-time setup. It fills fields of both objects, copies two halfwords
                // from the object whose address is held at 2147942400-15432, zeroes offset 32, and
                // sets the state to 1. It then falls into the rising step on the same call.
                if (c.V1 == 0) {
                    c.A0 = c.S0;
                    c.RA = 2149294124u;
                    UnkPolyFunc2_rnz0(c, m);
                    c.V0 = 26;
                    p.WriteU16(c.S0 + 26, (System.UInt16)c.V0);
                    c.V0 = 413;
                    p.WriteU16(c.S0 + 14, (System.UInt16)c.V0);
                    c.V0 = 63;
                    p.WriteU8(c.S0 + 48, (System.Byte)c.V0);
                    p.WriteU8(c.S0 + 24, (System.Byte)c.V0);
                    c.V0 = 192;
                    p.WriteU8(c.S0 + 25, (System.Byte)c.V0);
                    p.WriteU8(c.S0 + 13, (System.Byte)c.V0);
                    c.V0 = 255;
                    p.WriteU8(c.S0 + 36, (System.Byte)0);
                    p.WriteU8(c.S0 + 12, (System.Byte)0);
                    p.WriteU8(c.S0 + 49, (System.Byte)c.V0);
                    p.WriteU8(c.S0 + 37, (System.Byte)c.V0);
                    c.A0 = 2147942400u;
                    c.A0 = p.ReadU32(c.A0 - 15432);
                    c.V1 = p.ReadU32(c.S0);
                    c.V0 = p.ReadU16(c.A0 + 2);
                    p.WriteU16(c.V1 + 20, (System.UInt16)c.V0);
                    c.V1 = p.ReadU32(c.S0);
                    c.V0 = p.ReadU16(c.A0 + 6);
                    p.WriteU16(c.V1 + 10, (System.UInt16)c.V0);
                    c.V0 = p.ReadU32(c.S0);
                    c.V1 = 64;
                    p.WriteU16(c.V0 + 28, (System.UInt16)c.V1);
                    c.V0 = p.ReadU32(c.S0);
                    p.WriteU16(c.V0 + 30, (System.UInt16)c.V1);
                    c.V1 = p.ReadU32(c.S0);
                    c.V0 = 64;
                    p.WriteU8(c.V1 + 42, (System.Byte)c.V0);
                    c.V0 = p.ReadU8(c.S0 + 43);
                    c.V1 = p.ReadU32(c.S0);
                    c.V0 = c.V0 | 16;
                    p.WriteU8(c.S0 + 43, (System.Byte)c.V0);
                    p.WriteU16(c.V1 + 32, (System.UInt16)0);
                    c.V0 = p.ReadU32(c.S0);
                    c.A0 = 2147942400u;
                    c.A0 = p.ReadU32(c.A0 - 15432);
                    c.V1 = p.ReadU16(c.V0 + 32);
                    p.WriteU16(c.V0 + 34, (System.UInt16)c.V1);
                    c.V0 = p.ReadU16(c.A0 + 36);
                    c.V0 = c.V0 + 3;
                    p.WriteU16(c.S0 + 38, (System.UInt16)c.V0);
                    c.V0 = 55;
                    p.WriteU16(c.S0 + 50, (System.UInt16)c.V0);
                    c.V1 = p.ReadU32(c.S0);
                    c.V0 = p.ReadU8(c.V1 + 36);
                    c.V0 = c.V0 + 1;
                    p.WriteU8(c.V1 + 36, (System.Byte)c.V0);
                    rising = true;
                }
            } else {
                c.V0 = 2;
                // State 2 adds 384 per call to the halfword at offset 32 and mirrors it to offset
                // 34. It advances once the signed value reaches 8193: starting from 6912, this
                // takes four calls (7296, 7680, 8064, 8448).
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    c.V0 = p.ReadU16(c.A0 + 32);
                    c.V0 = c.V0 + 384;
                    p.WriteU16(c.A0 + 32, (System.UInt16)c.V0);
                    c.V1 = p.ReadU32(c.S0);
                    c.V0 = p.ReadU16(c.V1 + 32);
                    p.WriteU16(c.V1 + 34, (System.UInt16)c.V0);
                    c.V1 = p.ReadU32(c.S0);
                    c.V0 = (System.UInt32)(short)p.ReadU16(c.V1 + 32);
                    c.V0 = ((System.Int32)(c.V0) < 8193) ? 1u : 0;
                    if (c.V0 == 0) {
                        advance = true;
                    }
                } else {
                    c.V0 = 3;
                    c.A0 = c.S0;
                    // State 3 calls PrimDecreaseBrightness_rnz0 with 6. A zero result ends the
                    // fade, sets offset 50 to 8, and advances the state to 4.
                    if (c.V1 == c.V0) {
                        c.A1 = 6;
                        c.RA = 2149294532u;
                        PrimDecreaseBrightness_rnz0(c, m);
                        bool stillFading = c.V0 != 0;
                        c.V0 = 8;
                        if (!stillFading) {
                            c.V1 = p.ReadU32(c.S0);
                            p.WriteU16(c.S0 + 50, (System.UInt16)c.V0);
                            advance = true;
                        }
                    }
                }
            }
        }
        // Rising adds 768 per call, starting from 0. After eight calls the value is 6144, still
        // below 6145; the ninth call, counting the state-0 call, reaches 6912. At that point it
        // sets offset 14 to 412 and byte 42 to 40, then advances.
        if (rising) {
            c.V1 = p.ReadU32(c.S0);
            c.V0 = p.ReadU16(c.V1 + 32);
            c.V0 = c.V0 + 768;
            p.WriteU16(c.V1 + 32, (System.UInt16)c.V0);
            c.V1 = p.ReadU32(c.S0);
            c.V0 = p.ReadU16(c.V1 + 32);
            p.WriteU16(c.V1 + 34, (System.UInt16)c.V0);
            c.V0 = p.ReadU32(c.S0);
            c.V0 = (System.UInt32)(short)p.ReadU16(c.V0 + 32);
            c.V0 = ((System.Int32)(c.V0) < 6145) ? 1u : 0;
            bool below = c.V0 != 0;
            c.V0 = 412;
            if (!below) {
                c.V1 = p.ReadU32(c.S0);
                p.WriteU16(c.S0 + 14, (System.UInt16)c.V0);
                c.V0 = 40;
                p.WriteU8(c.V1 + 42, (System.Byte)c.V0);
                c.V1 = p.ReadU32(c.S0);
                advance = true;
            }
        }
        if (advance) {
            // On every path that sets advance, V1 holds the second object's address.
            c.V0 = p.ReadU8(c.V1 + 36);
            c.V0 = c.V0 + 1;
            p.WriteU8(c.V1 + 36, (System.Byte)c.V0);
        }
        c.V0 = p.ReadU32(c.S0);
        c.V0 = p.ReadU8(c.V0 + 36);
        // The comparison is unsigned. The dispatched routine runs only while the state, read after
        // this call's update, is 0, 1 or 2.
        c.V0 = (c.V0 < 3) ? 1u : 0;
        if (c.V0 != 0) {
            c.A0 = c.S0;
            c.RA = 2149294600u;
            Dispatcher.Call(c, m, 2149332672u);
        }
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
