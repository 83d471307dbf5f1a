/*
 * Detects and applies contacts between 188-byte records of two tables. A first loop stores the +60
 * flags of the 48 first-table records in a word array at 528482304. For on-range records with
 * nonzero sizes, it also writes a 16-byte box into an array starting 192 bytes further on. A
 * second loop gives each of the 128 second-table records a box and takes the first overlapping
 * first-table record as the source, held in FP. The hit updates the target (the record linked at
 * +92, else the record itself) and its +96 ring, spawns records or runs the kill path, and a last
 * loop animates list nodes claimed for hits.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rbo2 {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_HitDetection_Impl(CpuContext c, IMemory m) {
        // The memory interface is used as PSMemory for its 8-, 16- and 32-bit reads and writes;
        // the explicit cast throws InvalidCastException if a different IMemory implementation is
        // passed in.
        PSMemory p = (PSMemory) m;
        // Reserves a 96-byte frame. RA, FP and S0-S7 are saved at SP+0x38 to 0x5C and restored at
        // the end. SP+0x10, 0x18, 0x20, 0x28 and 0x30 act as locals in the second loop: hit y,
        // 16-bit scratch and later the hit kind, this record's width minus one, the current record
        // pointer, and the result byte.
        c.SP -= 96;
        // A2 walks the flags word array (one 32-bit word per first-table record) and S4 walks the
        // box array at the same base plus 192; 48 records times 4 bytes is exactly 192, so the two
        // arrays sit back to back and box n is at base+192+16n.
        c.A2 = 528482304;
        p.WriteU32(c.SP + 0x48, c.S4);
        c.S4 = 528482304;
        c.S4 = c.S4 | 192;
        // A3 is the first record of the first table. It is kept in the SP+0x28 slot and advanced
        // by 188 each pass until it reaches base+22296, giving (22296-13272)/188 = 48 records. A1
        // runs 71 bytes ahead, so A1-69 is +2, A1-65 is +6, A1-55 is +16, A1-53 is +18, A1-51 is
        // +20, A1-11 is +60, A1-1 is +70 and A1 is +71.
        c.A3 = 2147942400;
        c.A3 = c.A3 + 13272;
        c.V0 = 1;
        p.WriteU32(c.SP + 0x5C, c.RA);
        p.WriteU32(c.SP + 0x58, c.FP);
        p.WriteU32(c.SP + 0x54, c.S7);
        p.WriteU32(c.SP + 0x50, c.S6);
        p.WriteU32(c.SP + 0x4C, c.S5);
        p.WriteU32(c.SP + 0x44, c.S3);
        p.WriteU32(c.SP + 0x40, c.S2);
        p.WriteU32(c.SP + 0x3C, c.S1);
        p.WriteU32(c.SP + 0x38, c.S0);
        if (c.V0 == 0) {
            p.WriteU32(c.SP + 0x28, c.A3);
        } else {
            p.WriteU32(c.SP + 0x28, c.A3);
            c.A1 = c.A3 + 71;
            while (true) {
                // Interrupts.Poll is called at the top of every loop iteration in this method,
                // inner scans included, so each loop keeps a polling point however many records it
                // walks.
                Interrupts.Poll(c, m);
                // The +60 halfword goes into the flags slot first. Records whose flags are zero,
                // or have 0x80 set, write nothing to the box array and just skip its 16 bytes, so
                // box index stays equal to record index. A record with 0x80 keeps its flags, and
                // the second loop treats it as touching without any box test.
                c.V0 = p.ReadU16(c.A1 - 11);
                if (c.V0 == 0) {
                    p.WriteU32(c.A2, c.V0);
                } else {
                    p.WriteU32(c.A2, c.V0);
                    c.V0 = c.V0 & 128;
                    if (c.V0 == 0) {
                        // x is the signed halfword at +2, offset by the signed halfword at +16:
                        // added when +20 is zero, subtracted when +20 is nonzero. Example: +2 =
                        // 100 and +16 = 8 give 108, or 92 when +20 is set. The result is written
                        // to box+0 straight away.
                        c.V1 = (uint)(short)p.ReadU16(c.A1 - 69);
                        p.WriteU32(c.S4, c.V1);
                        c.V0 = p.ReadU16(c.A1 - 51);
                        if (c.V0 != 0) {
                            c.V0 = (uint)(short)p.ReadU16(c.A1 - 55);
                            c.V0 = c.V1 - c.V0;
                        } else {
                            c.V0 = (uint)(short)p.ReadU16(c.A1 - 55);
                            c.V0 = c.V0 + c.V1;
                        }
                        p.WriteU32(c.S4, c.V0);
                        // y is the sum of the sign-extended halfwords at +6 and +18.
                        c.A0 = (uint)(short)p.ReadU16(c.A1 - 65);
                        c.V1 = (uint)(short)p.ReadU16(c.A1 - 53);
                        c.V0 = p.ReadU32(c.S4);
                        // Adding 32 and comparing unsigned below 321 accepts x from -32 to 288;
                        // anything under -32 wraps to a huge unsigned value and fails. The same
                        // holds for y with 289, giving -32 to 256. Example: x = -40 becomes -8,
                        // read as 4294967288, which is not below 321, so the record gets flags 0.
                        c.V0 = c.V0 + 32;
                        c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
                        if (c.V0 == 0) {
                            c.S3 = c.A0 + c.V1;
                        } else {
                            c.S3 = c.A0 + c.V1;
                            c.V0 = c.S3 + 32;
                            c.V0 = (uint)(c.V0 < 289u ? 1 : 0);
                            if (c.V0 != 0) {
                                // A box is kept only when both size bytes at +70 and +71 are
                                // nonzero.
                                c.V1 = p.ReadU8(c.A1 - 1);
                                if (c.V1 != 0) {
                                    c.V0 = p.ReadU8(c.A1);
                                    if (c.V0 != 0) {
                                        goto StoreBox;
                                    }
                                }
                            }
                        }
                        // Out-of-range or zero-size records have their flags slot overwritten with
                        // 0. The x already written to the box slot is then not read below, because
                        // every use of a box first tests these flags.
                        p.WriteU32(c.A2, 0);
                        goto SkipBox;
                    StoreBox:
                        c.S4 = c.S4 + 4;
                        p.WriteU32(c.S4, c.V1);
                        c.S4 = c.S4 + 4;
                        p.WriteU32(c.S4, c.S3);
                        c.V0 = p.ReadU8(c.A1);
                        c.S4 = c.S4 + 4;
                        p.WriteU32(c.S4, c.V0);
                        c.S4 = c.S4 + 4;
                        goto NextBox;
                    }
                }
            SkipBox:
                c.S4 = c.S4 + 16;
            NextBox:
                c.A2 = c.A2 + 4;
                c.A1 = c.A1 + 188;
                c.A3 = p.ReadU32(c.SP + 0x28);
                c.V0 = 2147942400;
                c.V0 = c.V0 + 22296;
                c.A3 = c.A3 + 188;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                p.WriteU32(c.SP + 0x28, c.A3);
            }
            p.WriteU32(c.SP + 0x28, c.A3);
        }
        // The second table starts 12032 bytes (64 records) after the first, and the loop ends at
        // 2148007936-16168, i.e. (49368-25304)/188 = 128 records. S7 is the record pointer plus
        // 62: S7-2 is +60, S7-10 is +52, S7-26 is +36, S7-60 is +2, S7+2 is +64, S7+6 is +68, S7+8
        // and S7+9 are the size bytes, S7+10 is +72 and S7+30 is +92.
        c.A3 = 2147942400;
        c.A3 = c.A3 + 25304;
        c.V0 = 1;
        if (c.V0 == 0) {
            p.WriteU32(c.SP + 0x28, c.A3);
        } else {
            p.WriteU32(c.SP + 0x28, c.A3);
            c.S7 = c.A3 + 62;
            while (true) {
                Interrupts.Poll(c, m);
                // A record takes part only if its +60 flags are nonzero, both size bytes are
                // nonzero and 0x100 of +52 is clear. Any other case falls straight to NextEntity.
                // S5 keeps the +60 flags for the rest of the iteration.
                c.S5 = p.ReadU16(c.S7 - 2);
                if (c.S5 != 0) {
                    c.V0 = p.ReadU8(c.S7 + 8);
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU8(c.S7 + 9);
                        if (c.V0 != 0) {
                            c.V0 = p.ReadU32(c.S7 - 10);
                            c.V0 = c.V0 & 256;
                            if (c.V0 != 0) {
                                c.S0 = 0;
                            } else {
                                c.S0 = 0;
                                // Ticks down, once per call, each nonzero byte among the 11 at
                                // +109 to +119; zero bytes stay zero. These are the countdown
                                // slots that the scan indexes with the other record's +58, so slot
                                // offsets above 10 are not ticked here.
                                do {
                                    Interrupts.Poll(c, m);
                                    c.A3 = p.ReadU32(c.SP + 0x28);
                                    c.V0 = c.S0 & 65535;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = p.ReadU8(c.V1 + 109);
                                    if (c.V0 == 0) {
                                        c.S0 = c.S0 + 1;
                                    } else {
                                        c.S0 = c.S0 + 1;
                                        c.V0 = p.ReadU8(c.V1 + 109);
                                        c.V0 = c.V0 - 1;
                                        p.WriteU8(c.V1 + 109, (byte) c.V0);
                                    }
                                    c.V0 = c.S0 & 65535;
                                    c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
                                } while (c.V0 != 0);
                                // Same x rule as the box loop: S6 = +2 plus +16, or +2 minus +16
                                // when +20 is nonzero. The code reaches the AddOffset and StoreX
                                // labels by jumps rather than by nesting.
                                c.V0 = p.ReadU16(c.S7 - 42);
                                c.S6 = p.ReadU16(c.S7 - 60);
                                if (c.V0 == 0) {
                                    goto AddOffset;
                                }
                                c.V0 = p.ReadU16(c.S7 - 46);
                                c.V0 = c.S6 - c.V0;
                                goto StoreX;
                            // SetHitFromAttacker is reached only by the jump from the scan, with
                            // A3 already 255 for the result byte and FP on the matched record.
                            SetHitFromAttacker:
                                Interrupts.Poll(c, m);
                                c.V0 = p.ReadU16(c.FP + 106);
                                p.WriteU8(c.SP + 0x30, (byte) c.A3);
                                c.V0 = c.V0 & 127;
                                p.WriteU16(c.S7 + 6, (ushort) c.V0);
                                goto AfterAttackers;
                            AddOffset:
                                c.V0 = p.ReadU16(c.S7 - 46);
                                c.V0 = c.S6 + c.V0;
                            StoreX:
                                c.S6 = c.V0;
                                // Range test on the low 16 bits: (x+31)&0xFFFF below 319 accepts x
                                // from -31 to 287, and (y+31) below 287 accepts y from -31 to 255.
                                // Both ranges are one narrower on each side than the box loop's
                                // limits. A record outside them is skipped with no countdown
                                // refresh beyond the tick above.
                                c.V0 = c.S6 + 31;
                                c.V0 = c.V0 & 65535;
                                c.A0 = p.ReadU16(c.S7 - 56);
                                c.V1 = p.ReadU16(c.S7 - 44);
                                c.V0 = (uint)(c.V0 < 319u ? 1 : 0);
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0) {
                                    p.WriteU16(c.SP + 0x10, (ushort) c.A0);
                                    goto NextEntity;
                                }
                                p.WriteU16(c.SP + 0x10, (ushort) c.A0);
                                c.V0 = c.A0 + 31;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 287u ? 1 : 0);
                                if (c.V0 == 0) {
                                    // S2 = flags & 0x3E is the mask of first-table flag bits this
                                    // record reacts to; when it is zero the scan is skipped. The
                                    // result byte at SP+0x30 starts at 0 and becomes nonzero once
                                    // a hit is found.
                                    c.S2 = c.S5 & 62;
                                    goto NextEntity;
                                }
                                c.S2 = c.S5 & 62;
                                p.WriteU8(c.SP + 0x30, (byte) 0);
                                c.V0 = p.ReadU8(c.S7 + 9);
                                c.V1 = p.ReadU8(c.S7 + 8);
                                // Stores each size byte minus one: S3 for the height and SP+0x20
                                // for the width. The overlap test adds this to the other record's
                                // size byte, so sizes 8 and 10 overlap on an axis when the
                                // positions are at most 8+10-1 = 17 apart.
                                c.S3 = c.V0 - 1u;
                                c.V1 = c.V1 - 1;
                                if (c.S2 == 0) {
                                    p.WriteU32(c.SP + 0x20, c.V1);
                                } else {
                                    p.WriteU32(c.SP + 0x20, c.V1);
                                    // The scan starts at the second first-table record: its flags
                                    // at base+4, its box at base+208, FP = 13272+188 = 13460, and
                                    // S1 = FP+72. From S1, S1-20 is +52, S1-14 is +58, S1+34 is
                                    // +106 and S1+112 is +184 of that record. Record 0 is tried
                                    // separately after the scan.
                                    c.A2 = 528482304;
                                    c.A2 = c.A2 | 4;
                                    c.S4 = 528482304;
                                    c.FP = 2147942400;
                                    c.FP = c.FP + 13460;
                                    c.V0 = 1;
                                    if (c.V0 == 0) {
                                        c.S4 = c.S4 | 208;
                                    } else {
                                        c.S4 = c.S4 | 208;
                                        c.S1 = c.FP + 72;
                                        while (true) {
                                            Interrupts.Poll(c, m);
                                            c.V1 = p.ReadU32(c.A2);
                                            c.V0 = c.S2 & 65535;
                                            c.V0 = c.V0 & c.V1;
                                            // A record is a candidate when its flags share a bit
                                            // with S2. Its countdown slot, chosen by its +58
                                            // halfword as an offset into this record's bytes at
                                            // +109, must be zero. A nonzero slot skips it, so the
                                            // same record cannot hit again until the tick loop has
                                            // brought the byte back to 0.
                                            if (c.V0 != 0) {
                                                c.V0 = p.ReadU16(c.S1 - 14);
                                                c.A3 = p.ReadU32(c.SP + 0x28);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = p.ReadU8(c.V0 + 109);
                                                if (c.V0 != 0) {
                                                    c.V0 = c.V1 & 128;
                                                } else {
                                                    c.V0 = c.V1 & 128;
                                                    // A candidate whose flags have 0x80 has no box, so
                                                    // it counts as a hit without an overlap test. The
                                                    // result byte becomes 255 and +68 gets the low 7
                                                    // bits of its +106.
                                                    if (c.V0 != 0) {
                                                        c.A3 = 255;
                                                        goto SetHitFromAttacker;
                                                    }
                                                    c.A3 = 255;
                                                    // Horizontal overlap uses one unsigned compare. d =
                                                    // other.x - S6 + sum, where sum = other width +
                                                    // SP+0x20, and the boxes overlap when d is at most
                                                    // 2*sum. Example: sum 17 and other.x - S6 = 5 give d
                                                    // = 22 ≤ 34, a hit; -20 gives -3, which fails. Each
                                                    // outcome leaves S4 at the next box.
                                                    c.V0 = p.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 4;
                                                    c.V1 = p.ReadU32(c.S4);
                                                    c.A3 = p.ReadU32(c.SP + 0x20);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = c.V0 - c.S6;
                                                    c.V0 = c.V0 + c.V1;
                                                    // Writing d as a halfword and reading it back
                                                    // zero-extended truncates it to 16 bits. That is
                                                    // what turns a negative d such as -3 into 65533, far
                                                    // above any doubled sum.
                                                    p.WriteU16(c.SP + 0x18, (ushort) c.V0);
                                                    c.V0 = p.ReadU16(c.SP + 0x18);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                    if (c.V0 != 0) {
                                                        c.S4 = c.S4 + 4;
                                                    } else {
                                                        c.S4 = c.S4 + 4;
                                                        c.V0 = p.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4;
                                                        c.V1 = p.ReadU32(c.S4);
                                                        // Vertical test, the same formula with the box y at
                                                        // +8, the height byte at +12, the y from SP+0x10 and
                                                        // S3.
                                                        c.A3 = p.ReadU16(c.SP + 0x10);
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        p.WriteU16(c.SP + 0x18, (ushort) c.V0);
                                                        c.V0 = p.ReadU16(c.SP + 0x18);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                        if (c.V0 != 0) {
                                                            c.S4 = c.S4 + 4;
                                                        } else {
                                                            c.S4 = c.S4 + 4;
                                                            // On overlap in both axes, S0 takes the low 7 bits
                                                            // of the other record's +106 as the hit kind. If
                                                            // both records have 0x100000 in +52, nothing is
                                                            // written to the other record. Otherwise it receives
                                                            // a pointer to this record at +184 and a byte at
                                                            // +72: 3 when this record's flags have 0x8, else 1.
                                                            c.A0 = p.ReadU16(c.S1 + 34);
                                                            c.V0 = p.ReadU32(c.S1 - 20);
                                                            c.V1 = p.ReadU32(c.S7 - 10);
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = 1048576;
                                                            c.V0 = c.V0 & c.V1;
                                                            if (c.V0 != 0) {
                                                                c.S0 = c.A0 & 127;
                                                            } else {
                                                                c.S0 = c.A0 & 127;
                                                                c.A3 = p.ReadU32(c.SP + 0x28);
                                                                c.V0 = c.S5 & 8;
                                                                if (c.V0 == 0) {
                                                                    p.WriteU32(c.S1 + 112, c.A3);
                                                                } else {
                                                                    p.WriteU32(c.S1 + 112, c.A3);
                                                                    c.A3 = 3;
                                                                    p.WriteU8(c.S1, (byte) c.A3);
                                                                    goto AfterHitFlag;
                                                                }
                                                                c.V0 = 1;
                                                                p.WriteU8(c.S1, (byte) c.V0);
                                                            AfterHitFlag:
                                                                c.V0 = c.S0 & 65535;
                                                                c.A3 = 3;
                                                                // Kinds 3 and 4 each check a bit in this record's
                                                                // +52 (0x8000 for kind 3, 0x4000 for kind 4). When
                                                                // the bit is set, the routine whose address is read
                                                                // from 2147745792-14372 is called with 1553 in A0,
                                                                // and the other record's +72 byte becomes 2. RA
                                                                // carries the return address for each call made
                                                                // through Dispatcher.Call.
                                                                if (c.V0 != c.A3) {
                                                                    c.V1 = c.S0 & 65535;
                                                                } else {
                                                                    c.V1 = c.S0 & 65535;
                                                                    c.V0 = p.ReadU32(c.S7 - 10);
                                                                    c.V0 = c.V0 & 32768;
                                                                    if (c.V0 == 0) {
                                                                        c.V0 = 4;
                                                                        goto CheckKind4;
                                                                    }
                                                                    c.V0 = 4;
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = p.ReadU32(c.V0 - 14372);
                                                                    c.A0 = 1553;
                                                                    c.RA = 2149196400;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2;
                                                                    p.WriteU8(c.S1, (byte) c.V0);
                                                                    c.V1 = c.S0 & 65535;
                                                                }
                                                                c.V0 = 4;
                                                            CheckKind4:
                                                                if (c.V1 != c.V0) {
                                                                    c.A3 = 255;
                                                                    goto StoreHitKind;
                                                                }
                                                                c.A3 = 255;
                                                                c.V0 = p.ReadU32(c.S7 - 10);
                                                                c.V0 = c.V0 & 16384;
                                                                if (c.V0 == 0) {
                                                                    goto StoreHitKind;
                                                                }
                                                                c.V0 = 2147745792;
                                                                c.V0 = p.ReadU32(c.V0 - 14372);
                                                                c.A0 = 1553;
                                                                c.RA = 2149196464;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2;
                                                                p.WriteU8(c.S1, (byte) c.V0);
                                                            }
                                                            c.A3 = 255;
                                                        StoreHitKind:
                                                            p.WriteU16(c.S7 + 6, (ushort) c.S0);
                                                            p.WriteU8(c.SP + 0x30, (byte) c.A3);
                                                            goto AfterAttackers;
                                                        }
                                                        c.A2 = c.A2 + 4;
                                                        goto NextAttacker;
                                                    }
                                                    c.A2 = c.A2 + 4;
                                                    c.S4 = c.S4 + 8;
                                                    goto NextAttacker;
                                                }
                                            }
                                            c.A2 = c.A2 + 4;
                                            c.S4 = c.S4 + 16;
                                        NextAttacker:
                                            c.FP = c.FP + 188;
                                            c.V0 = 2147942400;
                                            c.V0 = c.V0 + 22296;
                                            c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                            if (c.V0 == 0) {
                                                break;
                                            }
                                            c.S1 = c.S1 + 188;
                                        }
                                        c.S1 = c.S1 + 188;
                                    }
                                }
                            AfterAttackers:
                                c.V0 = c.S5 & 1;
                                if (c.V0 != 0) {
                                    c.V0 = p.ReadU8(c.SP + 0x30);
                                    if (c.V0 != 0) {
                                        c.A2 = 528482304;
                                        goto ApplyHit;
                                    }
                                    c.A2 = 528482304;
                                    c.FP = 2147942400;
                                    c.FP = c.FP + 13272;
                                    c.V0 = 2147942400;
                                    c.V0 = p.ReadU16(c.V0 + 13330);
                                    c.A3 = p.ReadU32(c.SP + 0x28);
                                    c.S4 = 528482304;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = p.ReadU8(c.V0 + 109);
                                    if (c.V0 != 0) {
                                        c.S4 = c.S4 | 192;
                                    } else {
                                        c.S4 = c.S4 | 192;
                                        c.V0 = p.ReadU32(c.A2);
                                        c.V0 = c.V0 & 1;
                                        if (c.V0 != 0) {
                                            // Uses the same overlap formula against box 0 at the
                                            // fixed addresses 528482304+192 to +204. On success S4
                                            // is left at 528482304+208, just past box 0, so the
                                            // midpoint code later finds box 0 at S4-16 and S4-8,
                                            // exactly as it finds the scanned box.
                                            c.V0 = p.ReadU16(c.S4);
                                            c.S4 = 528482304;
                                            c.V1 = 528482304;
                                            c.V1 = p.ReadU32(c.V1 + 196);
                                            c.A3 = p.ReadU32(c.SP + 0x20);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            p.WriteU16(c.SP + 0x18, (ushort) c.V0);
                                            c.V0 = p.ReadU16(c.SP + 0x18);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                            if (c.V0 != 0) {
                                                c.S4 = c.S4 | 200;
                                            } else {
                                                c.S4 = c.S4 | 200;
                                                c.V0 = p.ReadU16(c.S4);
                                                c.S4 = 528482304;
                                                c.V1 = 528482304;
                                                c.V1 = p.ReadU32(c.V1 + 204);
                                                c.A3 = p.ReadU16(c.SP + 0x10);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                p.WriteU16(c.SP + 0x18, (ushort) c.V0);
                                                c.V0 = p.ReadU16(c.SP + 0x18);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0) {
                                                    c.S4 = c.S4 | 208;
                                                } else {
                                                    c.S4 = c.S4 | 208;
                                                    // If this record's signed +64 is nonzero and greater
                                                    // than record 0's signed +62, record 0 is updated.
                                                    // It gets this record's pointer at +184, a +72 byte
                                                    // (3 with the 0x8 flag, else 1), and this record's
                                                    // +66 and +64 copied into its +68 and +62. Either
                                                    // way, an overlap sets the result byte to 255, this
                                                    // record's +72 to 128 and its +68 to the low 7 bits
                                                    // of record 0's +106.
                                                    c.V1 = (uint)(short)p.ReadU16(c.S7 + 2);
                                                    if (c.V1 != 0) {
                                                        c.V0 = 2147942400;
                                                        c.V0 = (uint)(short)p.ReadU16(c.V0 + 13334);
                                                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                        if (c.V0 == 0) {
                                                            c.V0 = c.S5 & 8;
                                                        } else {
                                                            c.V0 = c.S5 & 8;
                                                            c.A3 = p.ReadU32(c.SP + 0x28);
                                                            c.At = 2147942400;
                                                            p.WriteU32(c.At + 13456, c.A3);
                                                            if (c.V0 == 0) {
                                                                c.A3 = 3;
                                                            } else {
                                                                c.A3 = 3;
                                                                c.At = 2147942400;
                                                                p.WriteU8(c.At + 13344, (byte) c.A3);
                                                                goto AfterPlayerHitFlag;
                                                            }
                                                            c.V0 = 1;
                                                            c.At = 2147942400;
                                                            p.WriteU8(c.At + 13344, (byte) c.V0);
                                                        AfterPlayerHitFlag:
                                                            c.V0 = p.ReadU16(c.S7 + 4);
                                                            p.WriteU16(c.FP + 68, (ushort) c.V0);
                                                            c.V0 = p.ReadU16(c.S7 + 2);
                                                            p.WriteU16(c.FP + 62, (ushort) c.V0);
                                                        }
                                                    }
                                                    c.A3 = 255;
                                                    p.WriteU8(c.SP + 0x30, (byte) c.A3);
                                                    c.V1 = p.ReadU16(c.FP + 106);
                                                    c.V0 = 128;
                                                    p.WriteU8(c.S7 + 10, (byte) c.V0);
                                                    c.V1 = c.V1 & 127;
                                                    p.WriteU16(c.S7 + 6, (ushort) c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // With no hit from either path, the result byte is still 0 and the
                                // record is done.
                                c.V0 = p.ReadU8(c.SP + 0x30);
                                if (c.V0 == 0) {
                                    goto NextEntity;
                                }
                            ApplyHit:
                                c.A0 = p.ReadU32(c.S7 + 30);
                                if (c.A0 == 0) {
                                    c.S3 = c.A0;
                                } else {
                                    c.S3 = c.A0;
                                    c.V0 = p.ReadU16(c.S7 + 6);
                                    p.WriteU16(c.S3 + 68, (ushort) c.V0);
                                    c.V0 = p.ReadU8(c.S7 + 10);
                                    p.WriteU8(c.S3 + 72, (byte) c.V0);
                                    goto HaveTarget;
                                }
                                c.S3 = p.ReadU32(c.SP + 0x28);
                            HaveTarget:
                                c.V0 = p.ReadU32(c.S3 + 52);
                                c.V0 = c.V0 & 256;
                                if (c.V0 == 0) {
                                    c.V0 = p.ReadU8(c.SP + 0x30);
                                    if (c.V0 != 0) {
                                        // SP+0x18 now holds the low 7 bits of the source's +106,
                                        // the kind that the kill path reads again much later. Kind
                                        // 2, or kind 6 when this record's flags have 0x20,
                                        // requests a spawned record; any other kind goes to
                                        // AfterSpark.
                                        c.V0 = p.ReadU16(c.FP + 106);
                                        c.V0 = c.V0 & 127;
                                        p.WriteU16(c.SP + 0x18, (ushort) c.V0);
                                        c.V1 = p.ReadU16(c.SP + 0x18);
                                        c.V0 = 2;
                                        if (c.V1 == c.V0) {
                                            c.V0 = 6;
                                        } else {
                                            c.V0 = 6;
                                            if (c.V1 != c.V0) {
                                                c.V0 = c.S5 & 32;
                                                goto AfterSpark;
                                            }
                                            c.V0 = c.S5 & 32;
                                            if (c.V0 == 0) {
                                                goto AfterSpark;
                                            }
                                        }
                                        // RBO2_AllocEntity gets A0 = 2148007936-22184 and A1 =
                                        // A0+6016, a span of 32 records of 188 bytes. A zero
                                        // result skips the set-up. Otherwise
                                        // RBO2_CreateEntityFromEntity is called with 7 in A0, this
                                        // record in A1 and the new record in A2.
                                        c.A0 = 2148007936;
                                        c.A0 = c.A0 - 22184;
                                        c.A1 = c.A0 + 6016;
                                        c.RA = 2149197052;
                                        RBO2_AllocEntity(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0) {
                                            c.A0 = 7;
                                        } else {
                                            c.A0 = 7;
                                            c.A1 = p.ReadU32(c.SP + 0x28);
                                            c.A2 = c.S1;
                                            c.RA = 2149197076;
                                            RBO2_CreateEntityFromEntity(c, m);
                                        }
                                    AfterSpark:
                                        c.V0 = p.ReadU16(c.S3 + 58);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512;
                                        c.At = c.At + c.V0;
                                        c.S5 = p.ReadU16(c.At + 3164);
                                        if (c.S5 == 0) {
                                            c.V0 = 65535;
                                        } else {
                                            c.V0 = 65535;
                                            c.V0 = c.S5 + c.V0;
                                            c.A1 = c.V0 & 7;
                                            c.A0 = 1;
                                            c.V0 = c.V0 & 65535;
                                            c.V0 = c.V0 >> 3;
                                            c.At = 2147745792;
                                            c.At = c.At + c.V0;
                                            c.V1 = p.ReadU8(c.At - 16516);
                                            c.A0 = c.A0 << ((int)c.A1 & 31);
                                            c.V1 = c.V1 | c.A0;
                                            c.At = 2147745792;
                                            c.At = c.At + c.V0;
                                            p.WriteU8(c.At - 16516, (byte) c.V1);
                                        }
                                        // Runs when 0x2 of the byte at 2148073472+31091 is set and
                                        // the target lacks 0x1000000 in +52. If the word at
                                        // 2148073472+29712 is nonzero, the routine read from
                                        // 2147745792-14412 is called with the word at +29716, and
                                        // +29712 is zeroed. The routine at 2149238732 then gets
                                        // the target's 40-byte record's first word with A1 = 0,
                                        // and setting 0x1000000 keeps later hits on this target
                                        // from repeating the block.
                                        c.V0 = 2148073472;
                                        c.V0 = p.ReadU8(c.V0 + 31091);
                                        c.V0 = c.V0 & 2;
                                        if (c.V0 == 0) {
                                            c.S1 = 16777216;
                                        } else {
                                            c.S1 = 16777216;
                                            c.V0 = p.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0) {
                                                c.S0 = 2148073472;
                                                c.S0 = c.S0 + 29712;
                                                c.V0 = p.ReadU32(c.S0);
                                                if (c.V0 != 0) {
                                                    c.A0 = 2148073472;
                                                    c.A0 = p.ReadU32(c.A0 + 29716);
                                                    c.V0 = 2147745792;
                                                    c.V0 = p.ReadU32(c.V0 - 14412);
                                                    c.RA = 2149197260;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    p.WriteU32(c.S0, 0);
                                                }
                                                c.V1 = p.ReadU16(c.S3 + 58);
                                                // The record offset is +58 times 40, built as
                                                // ((n<<2)+n)<<3, added to the table base read from
                                                // 2147745792-14328. Example: n = 3 gives 120.
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 2147745792;
                                                c.V1 = p.ReadU32(c.V1 - 14328);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = p.ReadU32(c.V0);
                                                c.A1 = 0;
                                                c.RA = 2149197308;
                                                Dispatcher.Call(c, m, 2149238732);
                                                c.V0 = p.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 | c.S1;
                                                p.WriteU32(c.S3 + 52, c.V0);
                                            }
                                        }
                                        // The result byte is reset to 0 here and may be refilled
                                        // by the lookup below; whatever it holds ends up in +73 of
                                        // each part marked later. A record with the 0x8 flag hit
                                        // by a source whose +60 has 0x4 goes straight to
                                        // KillEntity, skipping the +62 update.
                                        c.V0 = p.ReadU16(c.S7 - 2);
                                        c.V0 = c.V0 & 8;
                                        if (c.V0 == 0) {
                                            p.WriteU8(c.SP + 0x30, (byte) 0);
                                        } else {
                                            p.WriteU8(c.SP + 0x30, (byte) 0);
                                            c.V0 = p.ReadU16(c.FP + 60);
                                            c.V0 = c.V0 & 4;
                                            if (c.V0 != 0) {
                                                goto KillEntity;
                                            }
                                        }
                                        // A target whose signed +62 is zero skips all the steps
                                        // below and falls through to KillEntity. When the source's
                                        // signed +64 is zero, S5 becomes 0 and the no-amount path
                                        // follows.
                                        c.V0 = (uint)(short)p.ReadU16(c.S3 + 62);
                                        if (c.V0 != 0) {
                                            c.V0 = (uint)(short)p.ReadU16(c.FP + 64);
                                            if (c.V0 == 0) {
                                                c.S5 = 0;
                                            } else {
                                                c.S5 = 0;
                                                c.V0 = p.ReadU16(c.FP + 60);
                                                c.V0 = c.V0 & 128;
                                                // Unless the source's +60 has 0x80, the hit point
                                                // moves to the midpoint of this record and the
                                                // source box, since S4 sits just past that box (x at
                                                // S4-16, y at S4-8). Each sum is sign-extended from
                                                // 16 bits and halved toward zero by adding the sign
                                                // bit first. Examples: 100 and 121 give 110; -5 and
                                                // 2 give -3, then -1 in the low 16 bits.
                                                if (c.V0 == 0) {
                                                    c.S4 = c.S4 - 16;
                                                    c.V0 = p.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 8;
                                                    c.A3 = p.ReadU16(c.SP + 0x10);
                                                    c.V0 = c.S6 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = p.ReadU16(c.S4);
                                                    c.S6 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    p.WriteU16(c.SP + 0x10, (ushort) c.V1);
                                                }
                                                // The first list node sits at 2148007936+28652 plus
                                                // 52 times the index at 2148073472+29688, built as
                                                // ((3n)*4+n)*4; for example, n = 2 gives 104. Nodes
                                                // link through their first word. The first node
                                                // whose +50 is 8 is claimed and set to 2, and the
                                                // end-of-pass loop returns it to 8 after its frames
                                                // run out.
                                                c.V0 = 2148073472;
                                                c.V0 = p.ReadU32(c.V0 + 29688);
                                                c.V1 = c.V0 << 1;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V0 = 2148007936;
                                                c.V0 = c.V0 + 28652;
                                                c.S0 = c.V1 + c.V0;
                                                if (c.S0 != 0) {
                                                    do {
                                                        Interrupts.Poll(c, m);
                                                        c.V1 = p.ReadU16(c.S0 + 50);
                                                        c.V0 = 8;
                                                        if (c.V1 != c.V0) {
                                                            c.V0 = 409;
                                                        } else {
                                                            // A claimed node gets 409 at +14 and a 32-unit
                                                            // square around the hit point, jittered by
                                                            // Random_rbo2: x = S6 + (r&7) - 13 and y = SP+0x10 +
                                                            // (r&7) - 10. The corners are (x-3, y-3) in +8/+10,
                                                            // (x+29, y-3) in +20/+22, (x-3, y+29) in +32/+34 and
                                                            // (x+29, y+29) in +44/+46. +19 restarts at 0.
                                                            c.V0 = 409;
                                                            p.WriteU16(c.S0 + 14, (ushort) c.V0);
                                                            c.RA = 2149197564;
                                                            Random_rbo2(c, m);
                                                            c.V0 = c.V0 & 7;
                                                            c.V0 = c.V0 - 13;
                                                            c.V0 = c.S6 + c.V0;
                                                            c.V1 = c.V0 - 3;
                                                            c.V0 = c.V0 + 29;
                                                            p.WriteU16(c.S0 + 32, (ushort) c.V1);
                                                            p.WriteU16(c.S0 + 8, (ushort) c.V1);
                                                            p.WriteU16(c.S0 + 44, (ushort) c.V0);
                                                            p.WriteU16(c.S0 + 20, (ushort) c.V0);
                                                            c.RA = 2149197604;
                                                            Random_rbo2(c, m);
                                                            c.V0 = c.V0 & 7;
                                                            c.A3 = p.ReadU16(c.SP + 0x10);
                                                            c.V0 = c.V0 - 10;
                                                            p.WriteU8(c.S0 + 19, (byte) 0);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 3;
                                                            c.V0 = c.V0 + 29;
                                                            p.WriteU16(c.S0 + 22, (ushort) c.V1);
                                                            p.WriteU16(c.S0 + 10, (ushort) c.V1);
                                                            p.WriteU16(c.S0 + 46, (ushort) c.V0);
                                                            p.WriteU16(c.S0 + 34, (ushort) c.V0);
                                                            // The node's +38 becomes one more than the larger of
                                                            // the source's +36 and this record's +36 read at
                                                            // S7-26; when they are equal, the second arm gives
                                                            // the same value. Example: 5 and 7 give 8.
                                                            c.V1 = p.ReadU16(c.FP + 36);
                                                            c.V0 = p.ReadU16(c.S7 - 26);
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                            if (c.V0 != 0) {
                                                                c.V0 = p.ReadU16(c.FP + 36);
                                                                c.V0 = c.V0 + 1;
                                                            } else {
                                                                c.V0 = p.ReadU16(c.S7 - 26);
                                                                c.V0 = c.V0 + 1;
                                                            }
                                                            p.WriteU16(c.S0 + 38, (ushort) c.V0);
                                                            c.V0 = 2;
                                                            p.WriteU16(c.S0 + 50, (ushort) c.V0);
                                                            break;
                                                        }
                                                        c.S0 = p.ReadU32(c.S0);
                                                    } while (c.S0 != 0);
                                                }
                                                c.V0 = (uint)(short)p.ReadU16(c.FP + 64);
                                                if (c.V0 == 0) {
                                                    c.A3 = 32767;
                                                } else {
                                                    c.A3 = 32767;
                                                    // A target whose +62 is exactly 32767 takes amount
                                                    // 0. Otherwise the routine read from
                                                    // 2147745792-14296 is called with this record in A0
                                                    // and the source in A1, and its V0 becomes the
                                                    // amount S5; a source whose +60 equals 4 forces the
                                                    // amount back to 0.
                                                    c.V0 = (uint)(short)p.ReadU16(c.S3 + 62);
                                                    if (c.V0 == c.A3) {
                                                        c.S5 = 0;
                                                        goto ReadDamage;
                                                    }
                                                    c.S5 = 0;
                                                    c.A0 = p.ReadU32(c.SP + 0x28);
                                                    c.V0 = 2147745792;
                                                    c.V0 = p.ReadU32(c.V0 - 14296);
                                                    c.A1 = c.FP;
                                                    c.RA = 2149197784;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = p.ReadU16(c.FP + 60);
                                                    c.V0 = 4;
                                                    if (c.V1 == c.V0) {
                                                        c.S5 = 0;
                                                    }
                                                    // Runs when 0x2 of the byte at 2148073472+31087 is
                                                    // set, the target lacks 0x4000000 in +52 and the
                                                    // amount is nonzero. A record is allocated from the
                                                    // span at 2148007936-10152 (again 6016 bytes) and
                                                    // set up by the routine at 2149207704. It gets 4 at
                                                    // +38, a fixed address at +40, the hit point at
                                                    // +2/+6 and the amount at +48.
                                                    c.V0 = 2148073472;
                                                    c.V0 = p.ReadU8(c.V0 + 31087);
                                                    c.V0 = c.V0 & 2;
                                                    if (c.V0 == 0) {
                                                        c.V1 = 67108864;
                                                        goto ReadDamage;
                                                    }
                                                    c.V1 = 67108864;
                                                    c.V0 = p.ReadU32(c.S3 + 52);
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0) {
                                                        c.V0 = c.S5 & 65535;
                                                        goto ReadDamage;
                                                    }
                                                    c.V0 = c.S5 & 65535;
                                                    if (c.V0 == 0) {
                                                        c.V1 = c.S5 & 65535;
                                                        goto CheckDamage;
                                                    }
                                                    c.V1 = c.S5 & 65535;
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - 10152;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149197876;
                                                    RBO2_AllocEntity(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0) {
                                                        c.V1 = c.S5 & 65535;
                                                        goto CheckDamage;
                                                    }
                                                    c.V1 = c.S5 & 65535;
                                                    c.A0 = c.S1;
                                                    c.RA = 2149197896;
                                                    Dispatcher.Call(c, m, 2149207704);
                                                    c.V0 = 4;
                                                    p.WriteU16(c.S1 + 38, (ushort) c.V0);
                                                    c.V0 = 2149187584;
                                                    c.V0 = c.V0 + 12236;
                                                    p.WriteU32(c.S1 + 40, c.V0);
                                                    p.WriteU16(c.S1 + 2, (ushort) c.S6);
                                                    c.A3 = p.ReadU16(c.SP + 0x10);
                                                    p.WriteU16(c.S1 + 48, (ushort) c.S5);
                                                    p.WriteU16(c.S1 + 6, (ushort) c.A3);
                                                    goto ReadDamage;
                                                }
                                                c.S5 = 0;
                                            }
                                        ReadDamage:
                                            c.V1 = c.S5 & 65535;
                                        CheckDamage:
                                            c.V0 = 49152;
                                            if (c.V1 == c.V0) {
                                                c.V0 = c.S5 & 32768;
                                            } else {
                                                c.V0 = c.S5 & 32768;
                                                if (c.V0 == 0) {
                                                    c.A3 = 9;
                                                } else {
                                                    c.A3 = 9;
                                                    p.WriteU8(c.SP + 0x30, (byte) c.A3);
                                                    goto AfterResist;
                                                }
                                                // The first of the 10 halfword masks at
                                                // 2149056512+3984 that shares a bit with the
                                                // source's +66 selects, by its index, a byte at
                                                // 2149056512+4004 for the result byte. With no
                                                // match, or when +66 has no bits above 0x3F, the
                                                // result byte stays 0. The amount is not changed
                                                // here in any case.
                                                c.S2 = p.ReadU16(c.FP + 66);
                                                c.V0 = c.S2 & 65472;
                                                if (c.V0 == 0) {
                                                    c.S0 = 0;
                                                    goto AfterResist;
                                                }
                                                c.S0 = 0;
                                                c.A0 = 2149056512;
                                                c.A0 = c.A0 + 3984;
                                                c.V1 = c.S0 & 65535;
                                                while (true) {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = p.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0) {
                                                        c.S0 = c.S0 + 1;
                                                        goto FoundResist;
                                                    }
                                                    c.S0 = c.S0 + 1;
                                                    c.V0 = c.S0 & 65535;
                                                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                                                    if (c.V0 == 0) {
                                                        break;
                                                    }
                                                    c.V1 = c.S0 & 65535;
                                                }
                                                c.V1 = c.S0 & 65535;
                                                c.V0 = c.S5 & 65535;
                                                goto TestDamage;
                                            FoundResist:
                                                c.At = 2149056512;
                                                c.At = c.At + c.V1;
                                                c.V1 = p.ReadU8(c.At + 4004);
                                                p.WriteU8(c.SP + 0x30, (byte) c.V1);
                                                goto AfterResist;
                                            }
                                            c.V0 = p.ReadU8(c.S3 + 72);
                                            c.S5 = 0;
                                            c.V0 = c.V0 | 32;
                                            p.WriteU8(c.S3 + 72, (byte) c.V0);
                                        AfterResist:
                                            c.V0 = c.S5 & 65535;
                                        TestDamage:
                                            if (c.V0 == 0) {
                                                c.V0 = c.S5 & 32768;
                                                goto NoDamage;
                                            }
                                            // With 0x8000 set, the low 14 bits are added to the
                                            // target's +62 instead. The sum is capped by the
                                            // halfword at +4 of the target's 40-byte record; for
                                            // example, 100 plus 30 with a cap of 120 stores 120.
                                            // Control then skips the sound and level updates and
                                            // goes to PropagateHit.
                                            c.V0 = c.S5 & 32768;
                                            if (c.V0 == 0) {
                                                c.V0 = c.S5 & 16383;
                                            } else {
                                                c.V0 = c.S5 & 16383;
                                                c.V1 = p.ReadU16(c.S3 + 62);
                                                c.A0 = p.ReadU16(c.S3 + 58);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                p.WriteU16(c.S3 + 62, (ushort) c.V1);
                                                c.A0 = 2147745792;
                                                c.A0 = p.ReadU32(c.A0 - 14328);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = p.ReadU16(c.V0 + 4);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                if (c.V1 == 0) {
                                                    goto PropagateHit;
                                                }
                                                p.WriteU16(c.S3 + 62, (ushort) c.S2);
                                                goto PropagateHit;
                                            }
                                            // Otherwise the amount is trimmed to its low 14 bits.
                                            // A target with 0x10 in +52 triggers a call to the
                                            // routine read from 2147745792-14372 with a code in
                                            // A0: 1797 when the word at 2147745792-13920 is
                                            // nonzero, else 1582 when the source's +106 has 0x80,
                                            // else 1656.
                                            c.V0 = p.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 16;
                                            if (c.V0 == 0) {
                                                c.S5 = c.S5 & 16383;
                                            } else {
                                                c.S5 = c.S5 & 16383;
                                                c.V0 = 2147745792;
                                                c.V0 = p.ReadU32(c.V0 - 13920);
                                                if (c.V0 == 0) {
                                                    c.A0 = 1797;
                                                } else {
                                                    c.A0 = 1797;
                                                    c.V0 = 2147745792;
                                                    c.V0 = p.ReadU32(c.V0 - 14372);
                                                    goto PlaySound;
                                                }
                                                c.V0 = p.ReadU16(c.FP + 106);
                                                c.V0 = c.V0 & 128;
                                                if (c.V0 == 0) {
                                                    c.A0 = 1582;
                                                } else {
                                                    c.A0 = 1582;
                                                    c.V0 = 2147745792;
                                                    c.V0 = p.ReadU32(c.V0 - 14372);
                                                    goto PlaySound;
                                                }
                                                c.V0 = 2147745792;
                                                c.V0 = p.ReadU32(c.V0 - 14372);
                                                c.A0 = 1656;
                                            PlaySound:
                                                c.RA = 2149198296;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // Unless +62 is exactly 32766, the target's +72 gains
                                            // a level from the amount a, and then +62 is reduced
                                            // by a. The level is 3 when +62 < 2a, 2 when +62 < 4a,
                                            // else 1, using signed compares. Example: +62 = 50
                                            // gives level 3 for a = 30, 2 for a = 15 and 1 for a =
                                            // 10, leaving 20, 35 or 40.
                                            c.V1 = (uint)(short)p.ReadU16(c.S3 + 62);
                                            c.V0 = 32766;
                                            if (c.V1 == c.V0) {
                                                c.A0 = c.S5 & 65535;
                                            } else {
                                                c.A0 = c.S5 & 65535;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V0 != 0) {
                                                    c.V0 = p.ReadU8(c.S3 + 72);
                                                    c.V0 = c.V0 | 3;
                                                } else {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0) {
                                                        c.V0 = p.ReadU8(c.S3 + 72);
                                                        c.V0 = c.V0 | 2;
                                                    } else {
                                                        c.V0 = p.ReadU8(c.S3 + 72);
                                                        c.V0 = c.V0 | 1;
                                                    }
                                                }
                                                p.WriteU8(c.S3 + 72, (byte) c.V0);
                                                c.V0 = p.ReadU16(c.S3 + 62);
                                                c.V0 = c.V0 - c.S5;
                                                p.WriteU16(c.S3 + 62, (ushort) c.V0);
                                            }
                                            // When the source's +66 has 0x40 and the target's +60
                                            // has 0x10, a record is allocated from the 22184 span
                                            // and passed to RBO2_CreateEntityFromEntity with 13 in
                                            // A0. It gets the hit point at +2/+6 and 192 at +36,
                                            // plus 1 at +48 only when this record's signed +2 is
                                            // less than the hit x.
                                            c.V0 = p.ReadU16(c.FP + 66);
                                            c.V0 = c.V0 & 64;
                                            if (c.V0 != 0) {
                                                c.V0 = p.ReadU16(c.S3 + 60);
                                                c.V0 = c.V0 & 16;
                                                if (c.V0 != 0) {
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - 22184;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149198456;
                                                    RBO2_AllocEntity(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0) {
                                                        c.A0 = 13;
                                                    } else {
                                                        c.A0 = 13;
                                                        c.A1 = p.ReadU32(c.SP + 0x28);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149198480;
                                                        RBO2_CreateEntityFromEntity(c, m);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)(short)p.ReadU16(c.S7 - 60);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V1 == 0) {
                                                            c.V0 = 1;
                                                        } else {
                                                            c.V0 = 1;
                                                            p.WriteU16(c.S1 + 48, (ushort) c.V0);
                                                        }
                                                        p.WriteU16(c.S1 + 2, (ushort) c.S6);
                                                        c.A3 = p.ReadU16(c.SP + 0x10);
                                                        c.V0 = 192;
                                                        p.WriteU16(c.S1 + 6, (ushort) c.A3);
                                                        p.WriteU16(c.S1 + 36, (ushort) c.V0);
                                                    }
                                                }
                                            }
                                        PropagateHit:
                                            c.V0 = (uint)(short)p.ReadU16(c.S3 + 62);
                                            if ((int)c.V0 <= 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.A1 = p.ReadU16(c.FP + 58);
                                                c.A2 = 4194304;
                                                c.V1 = c.S1 + c.A1;
                                                while (true) {
                                                    Interrupts.Poll(c, m);
                                                    // Each part's countdown slot, chosen by the source's
                                                    // +58, is loaded from the source's +73. Parts at a
                                                    // higher address than the target get one extra tick,
                                                    // since the tick loop may still reach them later in
                                                    // this pass.
                                                    c.A0 = p.ReadU8(c.FP + 73);
                                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                    if (c.V0 == 0) {
                                                        p.WriteU8(c.V1 + 109, (byte) c.A0);
                                                    } else {
                                                        p.WriteU8(c.V1 + 109, (byte) c.A0);
                                                        c.V0 = c.A0 + 1;
                                                        p.WriteU8(c.V1 + 109, (byte) c.V0);
                                                    }
                                                    // Unless this record's +52 has 0x400000, each part
                                                    // copies the source's +88. A part whose +106 is 0
                                                    // and whose low four +52 bits are clear takes +106
                                                    // from its own +22; those bits are set right after,
                                                    // so later passes through this loop skip the copy.
                                                    // +73 takes the result byte.
                                                    c.V0 = p.ReadU32(c.S7 - 10);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0) {
                                                        c.V0 = p.ReadU16(c.FP + 88);
                                                        p.WriteU16(c.S1 + 88, (ushort) c.V0);
                                                    }
                                                    c.V0 = p.ReadU16(c.S1 + 106);
                                                    if (c.V0 == 0) {
                                                        c.V0 = p.ReadU32(c.S1 + 52);
                                                        c.V0 = c.V0 & 15;
                                                        if (c.V0 == 0) {
                                                            c.V0 = p.ReadU16(c.S1 + 22);
                                                            p.WriteU16(c.S1 + 106, (ushort) c.V0);
                                                        }
                                                    }
                                                    c.V0 = p.ReadU32(c.S1 + 52);
                                                    c.A3 = p.ReadU8(c.SP + 0x30);
                                                    c.V0 = c.V0 | 15;
                                                    p.WriteU8(c.S1 + 73, (byte) c.A3);
                                                    p.WriteU32(c.S1 + 52, c.V0);
                                                    c.S1 = p.ReadU32(c.S1 + 96);
                                                    if (c.S1 == 0) {
                                                        goto NextEntity;
                                                    }
                                                    if (c.S1 == c.S3) {
                                                        break;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                // S7 is advanced here because NextEntityAdvanced
                                                // skips the step at NextEntity, so S7 moves by 188
                                                // exactly once on either route.
                                                c.V1 = c.S1 + c.A1;
                                                c.S7 = c.S7 + 188;
                                                goto NextEntityAdvanced;
                                            }
                                        }
                                    KillEntity:
                                        c.A0 = c.S3;
                                        c.RA = 2149198720;
                                        RBO2_PreventEntityFromRespawning(c, m);
                                        c.V0 = p.ReadU16(c.S3 + 58);
                                        c.A0 = 2147745792;
                                        c.A0 = p.ReadU32(c.A0 - 14328);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 3;
                                        c.V0 = p.ReadU8(c.S3 + 72);
                                        c.V0 = c.V0 & 128;
                                        // Unless the target's +72 has 0x80, the routine read from
                                        // 2147745792-14264 gets the record's halfwords +24 and +22
                                        // in A0 and A1. A target with 0x1000 in +52 also adds one
                                        // to the word at 2148073472+31732. Since 983040|16958 is
                                        // 999998 and the compare is signed, the word stops rising
                                        // once it passes 999998.
                                        if (c.V0 != 0) {
                                            c.S6 = c.V1 + c.A0;
                                        } else {
                                            c.S6 = c.V1 + c.A0;
                                            c.A0 = p.ReadU16(c.S6 + 24);
                                            c.A1 = p.ReadU16(c.S6 + 22);
                                            c.V0 = 2147745792;
                                            c.V0 = p.ReadU32(c.V0 - 14264);
                                            c.RA = 2149198792;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.V0 = p.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 4096;
                                            if (c.V0 == 0) {
                                                c.V0 = 983040;
                                            } else {
                                                c.V0 = 983040;
                                                c.A0 = 2148073472;
                                                c.A0 = c.A0 + 31732;
                                                c.V1 = p.ReadU32(c.A0);
                                                c.V0 = c.V0 | 16958;
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                if (c.V0 != 0) {
                                                    c.V0 = c.V1 + 1;
                                                } else {
                                                    c.V0 = c.V1 + 1;
                                                    p.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // The 0xC00 bits of the target's +52, shifted down to 1 to
                                        // 3, index a byte at 2149056512+3964 that is passed to the
                                        // routine read from 2147745792-14216. The spawn goes ahead
                                        // when rand()&255 is below the returned value, compared
                                        // signed. Example: returned 64 with a low byte of 40
                                        // spawns; 200 does not.
                                        c.V0 = p.ReadU16(c.S3 + 52);
                                        c.S0 = c.V0 & 3072;
                                        if (c.S0 == 0) {
                                            c.S1 = c.S3;
                                        } else {
                                            c.S1 = c.S3;
                                            c.RA = 2149198872;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 2149056512;
                                            c.At = c.At + c.V1;
                                            c.A0 = p.ReadU8(c.At + 3964);
                                            c.V1 = 2147745792;
                                            c.V1 = p.ReadU32(c.V1 - 14216);
                                            c.S0 = c.V0 & 255;
                                            c.RA = 2149198908;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                            if (c.S0 == 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.A0 = 2148007936;
                                                c.A0 = c.A0 - 22184;
                                                c.A1 = c.A0 + 6016;
                                                c.RA = 2149198936;
                                                RBO2_AllocEntity(c, m);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0) {
                                                    c.S5 = 0;
                                                } else {
                                                    c.S5 = 0;
                                                    // With kind 5 at SP+0x18, the value comes from
                                                    // halfword pairs at 2149056512+4080. With r =
                                                    // rand()&4095, the scan skips pairs whose first
                                                    // halfword is below r, and S2 is the second halfword
                                                    // of the first pair at or above r. Example: pairs
                                                    // (1000,a), (3000,b) and r = 2500 give b. The scan
                                                    // stops only at such a pair.
                                                    c.V1 = p.ReadU16(c.SP + 0x18);
                                                    c.V0 = 5;
                                                    if (c.V1 == c.V0) {
                                                        c.S0 = 2149056512;
                                                        c.S0 = c.S0 + 4080;
                                                        c.RA = 2149198980;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & 4095;
                                                        while (true) {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = p.ReadU16(c.S0);
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                            if (c.V0 == 0) {
                                                                c.S0 = c.S0 + 2;
                                                                break;
                                                            }
                                                            c.S0 = c.S0 + 2;
                                                            c.S0 = c.S0 + 2;
                                                        }
                                                    } else {
                                                        // Other kinds pass the target's 40-byte record to
                                                        // the routine read from 2147745792-14212. A result
                                                        // with 0x40 picks the record's +26 and reloads S5
                                                        // from the +58 table at 3164; when the +26 value is
                                                        // 371 and the word at 2147745792-16928 is zero, 362
                                                        // is used instead and S5 stays 0. A result with 0x20
                                                        // picks +28. Otherwise the result itself indexes the
                                                        // halfword table at 2149056512+4016.
                                                        c.V0 = 2147745792;
                                                        c.V0 = p.ReadU32(c.V0 - 14212);
                                                        c.A0 = c.S6;
                                                        c.RA = 2149199032;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = c.V1 & 64;
                                                        if (c.V0 == 0) {
                                                            c.S2 = c.V1;
                                                        } else {
                                                            c.S2 = c.V1;
                                                            c.S2 = p.ReadU16(c.S6 + 26);
                                                            c.V0 = 371;
                                                            c.V1 = c.S2 & 65535;
                                                            if (c.V1 == c.V0) {
                                                                c.V0 = 2147745792;
                                                                c.V0 = p.ReadU32(c.V0 - 16928);
                                                                if (c.V0 == 0) {
                                                                    c.S2 = 362;
                                                                    goto HaveDrop;
                                                                }
                                                            }
                                                            c.V0 = p.ReadU16(c.S3 + 58);
                                                            c.V0 = c.V0 << 1;
                                                            c.At = 2149056512;
                                                            c.At = c.At + c.V0;
                                                            c.S5 = p.ReadU16(c.At + 3164);
                                                            c.V0 = c.S2 & 65535;
                                                            goto SpawnDrop;
                                                        }
                                                        c.V0 = c.V1 & 32;
                                                        if (c.V0 == 0) {
                                                            c.V0 = c.S2 & 65535;
                                                            goto LookupDrop;
                                                        }
                                                        c.V0 = c.S2 & 65535;
                                                        c.S2 = p.ReadU16(c.S6 + 28);
                                                        c.V0 = c.S2 & 65535;
                                                        goto SpawnDrop;
                                                    }
                                                    c.S2 = p.ReadU16(c.S0);
                                                    c.V0 = c.S2 & 65535;
                                                    goto SpawnDrop;
                                                LookupDrop:
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = p.ReadU16(c.At + 4016);
                                                HaveDrop:
                                                    c.V0 = c.S2 & 65535;
                                                SpawnDrop:
                                                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                                                    if (c.V0 != 0) {
                                                        c.A0 = 3;
                                                    } else {
                                                        c.A0 = 3;
                                                        c.S2 = c.S2 - 128;
                                                        c.A0 = 10;
                                                    }
                                                    c.A1 = p.ReadU32(c.SP + 0x28);
                                                    c.A2 = c.S1;
                                                    c.RA = 2149199220;
                                                    RBO2_CreateEntityFromEntity(c, m);
                                                    c.V1 = 4294705152u;
                                                    c.V1 = c.V1 | 32768;
                                                    c.V0 = c.S5 & 65535;
                                                    p.WriteU32(c.S1 + 148, c.V0);
                                                    p.WriteU16(c.S1 + 48, (ushort) c.S2);
                                                    p.WriteU32(c.S1 + 12, c.V1);
                                                }
                                                c.S1 = c.S3;
                                            }
                                        }
                                        // Every part on the target's +96 ring gets its +52 ORed
                                        // with 0x10C100 and ANDed with 0xDFFFFFFF, clearing
                                        // 0x20000000. It also takes +106 from +22 when +106 is 0,
                                        // takes +73 from the result byte, and has its low four +52
                                        // bits set. The walk ends at a zero link (NextEntity) or
                                        // back at the target (S7 advanced here).
                                        c.A1 = 1048576;
                                        c.A1 = c.A1 | 49408;
                                        c.A0 = 3758030848;
                                        c.A0 = c.A0 | 65535;
                                        do {
                                            Interrupts.Poll(c, m);
                                            c.V0 = p.ReadU32(c.S1 + 52);
                                            c.V1 = p.ReadU16(c.S1 + 106);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0) {
                                                p.WriteU32(c.S1 + 52, c.V0);
                                            } else {
                                                p.WriteU32(c.S1 + 52, c.V0);
                                                c.V0 = p.ReadU16(c.S1 + 22);
                                                p.WriteU16(c.S1 + 106, (ushort) c.V0);
                                            }
                                            c.V0 = p.ReadU32(c.S1 + 52);
                                            c.A3 = p.ReadU8(c.SP + 0x30);
                                            c.V0 = c.V0 | 15;
                                            p.WriteU8(c.S1 + 73, (byte) c.A3);
                                            p.WriteU32(c.S1 + 52, c.V0);
                                            c.S1 = p.ReadU32(c.S1 + 96);
                                            if (c.S1 == 0) {
                                                goto NextEntity;
                                            }
                                        } while (c.S1 != c.S3);
                                        c.S7 = c.S7 + 188;
                                        goto NextEntityAdvanced;
                                    NoDamage:
                                        c.V1 = p.ReadU8(c.S3 + 72);
                                        c.V0 = c.V1 & 15;
                                        if (c.V0 != 0) {
                                            c.V0 = c.V1 | 16;
                                        } else {
                                            c.V0 = c.V1 | 16;
                                            p.WriteU8(c.S3 + 72, (byte) c.V0);
                                        }
                                        c.V0 = p.ReadU32(c.S3 + 52);
                                        c.V0 = c.V0 & 16;
                                        if (c.V0 == 0) {
                                            c.S1 = c.S3;
                                        } else {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)p.ReadU16(c.FP + 64);
                                            if (c.V0 != 0) {
                                                c.V0 = 2147745792;
                                                c.V0 = p.ReadU32(c.V0 - 14372);
                                                c.A0 = 1553;
                                                c.RA = 2149199432;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Countdown slots are then set on each part of the ring,
                                        // as in PropagateHit, with the same extra tick for parts
                                        // above the target. When this record's +62 (read at S7) is
                                        // 32767, parts whose own +62 differs are skipped. The loop
                                        // ends at a zero link or back at the target and falls to
                                        // NextEntity.
                                        c.A1 = p.ReadU16(c.FP + 58);
                                        do {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)p.ReadU16(c.S7);
                                            c.A3 = 32767;
                                            if (c.V1 == c.A3) {
                                                c.V0 = (uint)(short)p.ReadU16(c.S1 + 62);
                                                if (c.V0 != c.V1) {
                                                    goto NextPart;
                                                }
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = p.ReadU8(c.FP + 73);
                                            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                            if (c.V0 == 0) {
                                                p.WriteU8(c.V1 + 109, (byte) c.A0);
                                            } else {
                                                p.WriteU8(c.V1 + 109, (byte) c.A0);
                                                c.V0 = c.A0 + 1;
                                                p.WriteU8(c.V1 + 109, (byte) c.V0);
                                            }
                                        NextPart:
                                            c.S1 = p.ReadU32(c.S1 + 96);
                                        } while (c.S1 != 0 && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
            NextEntity:
                c.S7 = c.S7 + 188;
            NextEntityAdvanced:
                c.A3 = p.ReadU32(c.SP + 0x28);
                c.V0 = 2148007936;
                c.V0 = c.V0 - 16168;
                c.A3 = c.A3 + 188;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                p.WriteU32(c.SP + 0x28, c.A3);
            }
            p.WriteU32(c.SP + 0x28, c.A3);
        }
        // After both tables, every node on the same list whose +50 is not 8 advances one frame.
        // Its frame byte +19 indexes two byte tables, p at 2149056512+3968 and q at +3976. p goes
        // to +12/+36 and p+32 to +24/+48; q goes to +13/+25 and q+32 to +37/+49.
        c.V0 = 2148073472;
        c.V0 = p.ReadU32(c.V0 + 29688);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0) {
            c.A1 = 8;
        } else {
            c.A1 = 8;
            do {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 50);
                if (c.V0 != c.A1) {
                    c.A3 = p.ReadU8(c.S0 + 19);
                    p.WriteU8(c.SP + 0x30, (byte) c.A3);
                    c.A0 = p.ReadU8(c.SP + 0x30);
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V0 = p.ReadU8(c.At + 3968);
                    c.V1 = c.V0 + 32;
                    p.WriteU8(c.S0 + 36, (byte) c.V0);
                    p.WriteU8(c.S0 + 12, (byte) c.V0);
                    p.WriteU8(c.S0 + 48, (byte) c.V1);
                    p.WriteU8(c.S0 + 24, (byte) c.V1);
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V0 = p.ReadU8(c.At + 3976);
                    c.A3 = c.A3 + 1;
                    p.WriteU8(c.SP + 0x30, (byte) c.A3);
                    c.V1 = c.V0 + 32;
                    p.WriteU8(c.S0 + 25, (byte) c.V0);
                    p.WriteU8(c.S0 + 13, (byte) c.V0);
                    p.WriteU8(c.S0 + 49, (byte) c.V1);
                    p.WriteU8(c.S0 + 37, (byte) c.V1);
                    // The frame counter is stored back while it stays below 7. On reaching 7, the
                    // node's +50 becomes 8 instead, which the claim code looks for, so frames 0 to
                    // 6 are read from each table.
                    c.V0 = p.ReadU8(c.SP + 0x30);
                    c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
                    if (c.V0 == 0) {
                        p.WriteU16(c.S0 + 50, (ushort) c.A1);
                    } else {
                        c.A3 = p.ReadU8(c.SP + 0x30);
                        p.WriteU8(c.S0 + 19, (byte) c.A3);
                    }
                }
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // Restores RA, FP and S0-S7 from the frame and releases its 96 bytes, undoing the use of
        // those registers as scratch above.
        c.RA = p.ReadU32(c.SP + 0x5C);
        c.FP = p.ReadU32(c.SP + 0x58);
        c.S7 = p.ReadU32(c.SP + 0x54);
        c.S6 = p.ReadU32(c.SP + 0x50);
        c.S5 = p.ReadU32(c.SP + 0x4C);
        c.S4 = p.ReadU32(c.SP + 0x48);
        c.S3 = p.ReadU32(c.SP + 0x44);
        c.S2 = p.ReadU32(c.SP + 0x40);
        c.S1 = p.ReadU32(c.SP + 0x3C);
        c.S0 = p.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 96;
    }
}
