/*
 * Runs one pass of hit detection between two fixed arrays of 188-byte records: a 48-record array
 * of attackers and a 128-record array of targets. The first loop copies each attacker's flags into
 * a word slot and, if the attacker is on screen and has nonzero sizes, stores a 16-byte box for
 * it. The second loop tests each eligible target against those slots and boxes, with attacker
 * record 0 checked separately. On a hit it updates counters, flags and the signed field at +62,
 * walks the +96 chain of linked records, and may spawn objects or call the kill routine. A final
 * pass advances the spawned list nodes' animation.
 */
namespace Recompiled {
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    using System.Runtime.CompilerServices;

    public static partial class SoTN_bo4 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_bo4_Impl(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory) (object) m;
            // The 96-byte frame saves registers at +56 to +92. It also holds locals: +40 the
            // current record pointer, +16 the target Y, +24 a 16-bit scratch value, +32 the target
            // width byte minus one, and +48 a byte that becomes nonzero once a hit is registered.
            c.SP = c.SP - 96;
            // A2 walks one 4-byte slot per attacker from 528482304. S4 walks one 16-byte box per
            // attacker from 528482304+192. Both advance once per record, so slot n and box n
            // always belong to attacker n.
            c.A2 = 528482304;
            ram.WriteU32(c.SP + 72, c.S4);
            c.S4 = 528482304;
            c.S4 = c.S4 | 192;
            // The first array runs from offset 13272 up to 22296 of this base. That is 9024 bytes,
            // or 48 records of 188 bytes.
            c.A3 = 2147942400;
            c.A3 = c.A3 + 13272;
            c.V0 = 1;
            ram.WriteU32(c.SP + 92, c.RA);
            ram.WriteU32(c.SP + 88, c.FP);
            ram.WriteU32(c.SP + 84, c.S7);
            ram.WriteU32(c.SP + 80, c.S6);
            ram.WriteU32(c.SP + 76, c.S5);
            ram.WriteU32(c.SP + 68, c.S3);
            ram.WriteU32(c.SP + 64, c.S2);
            ram.WriteU32(c.SP + 60, c.S1);
            ram.WriteU32(c.SP + 56, c.S0);
            if (c.V0 == 0) {
                ram.WriteU32(c.SP + 40, c.A3);
            } else {
                ram.WriteU32(c.SP + 40, c.A3);
                // A1 is biased to record+71 so the offsets below land on record fields: A1-11 is
                // +60, A1-69 is +2, A1-55 is +16, A1-51 is +20, A1-65 is +6, A1-53 is +18, A1-1 is
                // +70, and A1 itself is +71.
                c.A1 = c.A3 + 71;
                while (true) {
                    // Every loop in this method begins its iteration with Interrupts.Poll.
                    Interrupts.Poll(c, m);
                    // The flags at +60 are copied into the slot even when they are zero. The
                    // target pass then tests attacker bits against the slot alone and never
                    // rereads the record.
                    c.V0 = (uint) ram.ReadU16(c.A1 - 11);
                    if (c.V0 == 0) {
                        ram.WriteU32(c.A2, c.V0);
                    } else {
                        ram.WriteU32(c.A2, c.V0);
                        // When bit 128 is set, the slot keeps the flags but no box is written, and
                        // S4 still moves 16 bytes through SkipSlot. The target pass treats such an
                        // attacker as hitting without any overlap test (see TakeHitFromAttacker).
                        c.V0 = c.V0 & 128;
                        if (c.V0 == 0) {
                            // The box centre X is s16(+2) minus s16(+16) when +20 is nonzero, and
                            // s16(+2) plus s16(+16) otherwise. For example, with +2 = 100 and +16
                            // = 8 it gives 92 or 108.
                            c.V1 = (uint) (int) (short) ram.ReadU16(c.A1 - 69);
                            // This first store to box word 0 is overwritten by the computed X at
                            // the next write, so only X remains.
                            ram.WriteU32(c.S4, c.V1);
                            c.V0 = (uint) ram.ReadU16(c.A1 - 51);
                            if (c.V0 != 0) {
                                c.V0 = (uint) (int) (short) ram.ReadU16(c.A1 - 55);
                                c.V0 = c.V1 - c.V0;
                            } else {
                                c.V0 = (uint) (int) (short) ram.ReadU16(c.A1 - 55);
                                c.V0 = c.V0 + c.V1;
                            }
                            ram.WriteU32(c.S4, c.V0);
                            // The box Y is s16(+6) plus s16(+18). It is kept in S3 for word 2.
                            c.A0 = (uint) (int) (short) ram.ReadU16(c.A1 - 65);
                            c.V1 = (uint) (int) (short) ram.ReadU16(c.A1 - 53);
                            c.V0 = ram.ReadU32(c.S4);
                            c.V0 = c.V0 + 32;
                            // This unsigned test accepts X from -32 to 288. A value below -32
                            // wraps to a huge number and fails: X = -40 gives -8, which as a uint
                            // is far above 321.
                            c.V0 = (uint) (c.V0 < 321 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.S3 = c.A0 + c.V1;
                            } else {
                                c.S3 = c.A0 + c.V1;
                                c.V0 = c.S3 + 32;
                                // The same trick limits Y to the range -32 to 256.
                                c.V0 = (uint) (c.V0 < 289 ? 1 : 0);
                                if (c.V0 != 0) {
                                    // Both size bytes, +70 and +71, must be nonzero. V1 now holds
                                    // the +70 byte, and StoreHitbox writes it as box word 1.
                                    c.V1 = (uint) ram.ReadU8(c.A1 - 1);
                                    if (c.V1 != 0) {
                                        c.V0 = (uint) ram.ReadU8(c.A1);
                                        if (c.V0 != 0) {
                                            goto StoreHitbox;
                                        }
                                    }
                                }
                            }
                            // An attacker that is off screen or has a zero size gets its slot
                            // cleared. The target's mask test then fails for it, so its stale box
                            // is never read.
                            ram.WriteU32(c.A2, 0);
                            goto SkipSlot;
                        // The box layout is word 0 = X, word 1 = byte +70, word 2 = Y, word 3 =
                        // byte +71. S4 ends exactly 16 bytes past where it started.
                        StoreHitbox: ;
                            c.S4 = c.S4 + 4;
                            ram.WriteU32(c.S4, c.V1);
                            c.S4 = c.S4 + 4;
                            ram.WriteU32(c.S4, c.S3);
                            c.V0 = (uint) ram.ReadU8(c.A1);
                            c.S4 = c.S4 + 4;
                            ram.WriteU32(c.S4, c.V0);
                            c.S4 = c.S4 + 4;
                            goto NextSlot;
                        }
                    }
                // Records with zero flags, or with bit 128 set, reach this point and skip their
                // box without writing it.
                SkipSlot: ;
                    c.S4 = c.S4 + 16;
                NextSlot: ;
                    c.A2 = c.A2 + 4;
                    c.A1 = c.A1 + 188;
                    // The stack copy at SP+40 is the loop's record pointer. It is reread here
                    // because A3 is not kept across the body.
                    c.A3 = ram.ReadU32(c.SP + 40);
                    c.V0 = 2147942400;
                    c.V0 = c.V0 + 22296;
                    c.A3 = c.A3 + 188;
                    // The loop stops once the next record would reach offset 22296, after 48
                    // records.
                    c.V0 = (uint) (c.A3 < c.V0 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    ram.WriteU32(c.SP + 40, c.A3);
                }
                ram.WriteU32(c.SP + 40, c.A3);
            }
            // The target array starts at offset 25304 and ends at 2148007936-16168. That is 24064
            // bytes, or 128 records.
            c.A3 = 2147942400;
            c.A3 = c.A3 + 25304;
            c.V0 = 1;
            if (c.V0 == 0) {
                ram.WriteU32(c.SP + 40, c.A3);
            } else {
                ram.WriteU32(c.SP + 40, c.A3);
                // S7 is target+62. S7-2 is +60, S7-10 is +52, S7-42 is +20, S7-60 is +2, S7-46 is
                // +16, S7-56 is +6, S7-44 is +18, S7+2 is +64, S7+4 is +66, S7+6 is +68, S7+8 is
                // +70, S7+9 is +71, S7+10 is +72 and S7+30 is +92.
                c.S7 = c.A3 + 62;
                while (true) {
                    Interrupts.Poll(c, m);
                    // A target is considered only if its flags at +60 are nonzero and both size
                    // bytes are nonzero. Otherwise control falls through to NextEntity.
                    c.S5 = (uint) ram.ReadU16(c.S7 - 2);
                    if (c.S5 != 0) {
                        c.V0 = (uint) ram.ReadU8(c.S7 + 8);
                        if (c.V0 != 0) {
                            c.V0 = (uint) ram.ReadU8(c.S7 + 9);
                            if (c.V0 != 0) {
                                // Bit 256 of +52 skips the target entirely. Its cooldown bytes are
                                // not decremented in this pass either.
                                c.V0 = ram.ReadU32(c.S7 - 10);
                                c.V0 = c.V0 & 256;
                                if (c.V0 != 0) {
                                    c.S0 = 0;
                                } else {
                                    c.S0 = 0;
                                    // Eleven cooldown bytes at target+109 through +119 are each
                                    // decremented once per pass, stopping at zero. An attacker is
                                    // ignored while the byte at index attacker+58 is nonzero;
                                    // PropagateHit and the NoDamage walk set these bytes.
                                    do {
                                        Interrupts.Poll(c, m);
                                        c.A3 = ram.ReadU32(c.SP + 40);
                                        c.V0 = c.S0 & 65535;
                                        c.V1 = c.A3 + c.V0;
                                        c.V0 = (uint) ram.ReadU8(c.V1 + 109);
                                        if (c.V0 == 0) {
                                            c.S0 = c.S0 + 1;
                                        } else {
                                            c.S0 = c.S0 + 1;
                                            c.V0 = (uint) ram.ReadU8(c.V1 + 109);
                                            c.V0 = c.V0 - 1;
                                            ram.WriteU8(c.V1 + 109, (byte) c.V0);
                                        }
                                        c.V0 = c.S0 & 65535;
                                        c.V0 = (uint) (c.V0 < 11 ? 1 : 0);
                                    } while (c.V0 != 0);
                                    // S6 gets the target's centre X, built exactly as in the
                                    // attacker pass: +2 minus +16 when +20 is nonzero, +2 plus +16
                                    // otherwise.
                                    c.V0 = (uint) ram.ReadU16(c.S7 - 42);
                                    c.S6 = (uint) ram.ReadU16(c.S7 - 60);
                                    if (c.V0 == 0) {
                                        goto AddOffsetX;
                                    }
                                    c.V0 = (uint) ram.ReadU16(c.S7 - 46);
                                    c.V0 = c.S6 - c.V0;
                                    goto StoreCenterX;
                                // This is reached only from the attacker loop, for an attacker
                                // whose slot has bit 128. There is no overlap test. target+68
                                // receives the attacker's +106 & 127, and SP+48 receives the low
                                // byte of A3, which is 255.
                                TakeHitFromAttacker: ;
                                    Interrupts.Poll(c, m);
                                    c.V0 = (uint) ram.ReadU16(c.FP + 106);
                                    ram.WriteU8(c.SP + 48, (byte) c.A3);
                                    c.V0 = c.V0 & 127;
                                    ram.WriteU16(c.S7 + 6, (ushort) c.V0);
                                    goto CheckPlayerHit;
                                AddOffsetX: ;
                                    c.V0 = (uint) ram.ReadU16(c.S7 - 46);
                                    c.V0 = c.S6 + c.V0;
                                StoreCenterX: ;
                                    c.S6 = c.V0;
                                    // The 16-bit window accepts X from -31 to 287. For example, S6
                                    // = 65530 (-6) gives 65561 & 65535 = 25, which is below 319
                                    // and passes.
                                    c.V0 = c.S6 + 31;
                                    c.V0 = c.V0 & 65535;
                                    c.A0 = (uint) ram.ReadU16(c.S7 - 56);
                                    c.V1 = (uint) ram.ReadU16(c.S7 - 44);
                                    c.V0 = (uint) (c.V0 < 319 ? 1 : 0);
                                    // The target Y, +6 plus +18, is kept as a 16-bit value at
                                    // SP+16. Both overlap tests and the effect spawns read it from
                                    // there.
                                    c.A0 = c.A0 + c.V1;
                                    if (c.V0 == 0) {
                                        ram.WriteU16(c.SP + 16, (ushort) c.A0);
                                        goto NextEntity;
                                    }
                                    ram.WriteU16(c.SP + 16, (ushort) c.A0);
                                    c.V0 = c.A0 + 31;
                                    c.V0 = c.V0 & 65535;
                                    // Y must lie from -31 to 255 under the same 16-bit wrap. On
                                    // failure the target goes to NextEntity.
                                    c.V0 = (uint) (c.V0 < 287 ? 1 : 0);
                                    if (c.V0 == 0) {
                                        // S2 is flag bits 1 to 5 (mask 62). Attackers are selected
                                        // by ANDing this mask with their slot. A zero mask skips
                                        // the attacker loop, so only the record-0 check can hit.
                                        c.S2 = c.S5 & 62;
                                        goto NextEntity;
                                    }
                                    c.S2 = c.S5 & 62;
                                    // SP+48 is cleared for this target. Every hit path below sets
                                    // it nonzero before reaching CheckPlayerHit or ApplyHit.
                                    ram.WriteU8(c.SP + 48, (byte) 0);
                                    c.V0 = (uint) ram.ReadU8(c.S7 + 9);
                                    c.V1 = (uint) ram.ReadU8(c.S7 + 8);
                                    // S3 is the height byte minus one and SP+32 is the width byte
                                    // minus one. They are the target's half-extents in the overlap
                                    // sums.
                                    c.S3 = c.V0 - 1;
                                    c.V1 = c.V1 - 1;
                                    if (c.S2 == 0) {
                                        ram.WriteU32(c.SP + 32, c.V1);
                                    } else {
                                        ram.WriteU32(c.SP + 32, c.V1);
                                        // The loop starts at attacker record 1: slot 1 at +4, box
                                        // 1 at 192+16 = 208, and record 13460 = 13272+188. It
                                        // covers the remaining 47 records. Record 0 is handled in
                                        // CheckPlayerHit.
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
                                            // S1 is attacker+72. S1-14 is +58, S1-20 is +52, S1+34
                                            // is +106 and S1+112 is +184.
                                            c.S1 = c.FP + 72;
                                            while (true) {
                                                Interrupts.Poll(c, m);
                                                c.V1 = ram.ReadU32(c.A2);
                                                c.V0 = c.S2 & 65535;
                                                c.V0 = c.V0 & c.V1;
                                                if (c.V0 != 0) {
                                                    // The cooldown byte checked is target+109 plus the
                                                    // attacker's +58 value. While it is nonzero this
                                                    // attacker cannot hit this target.
                                                    c.V0 = (uint) ram.ReadU16(c.S1 - 14);
                                                    c.A3 = ram.ReadU32(c.SP + 40);
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = (uint) ram.ReadU8(c.V0 + 109);
                                                    if (c.V0 != 0) {
                                                        c.V0 = c.V1 & 128;
                                                    } else {
                                                        c.V0 = c.V1 & 128;
                                                        if (c.V0 != 0) {
                                                            c.A3 = 255;
                                                            goto TakeHitFromAttacker;
                                                        }
                                                        c.A3 = 255;
                                                        // Overlap on X: V1 is the sum of the half-extents,
                                                        // and dx+V1 is stored as an unsigned 16-bit value,
                                                        // then compared with 2*V1. The test passes only when
                                                        // -V1 ≤ dx ≤ V1. For example, with a sum of 10, dx =
                                                        // -12 gives 65534 > 20 (a miss), while dx = 5 gives
                                                        // 15 ≤ 20 (a hit).
                                                        c.V0 = (uint) ram.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4;
                                                        c.V1 = ram.ReadU32(c.S4);
                                                        c.A3 = ram.ReadU32(c.SP + 32);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 = c.V0 + c.V1;
                                                        ram.WriteU16(c.SP + 24, (ushort) c.V0);
                                                        c.V0 = (uint) ram.ReadU16(c.SP + 24);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (uint) (c.V1 < c.V0 ? 1 : 0);
                                                        // On an X miss, S4 sits at word 2. Adding 4 here and
                                                        // 8 at the miss exit brings it to the next box.
                                                        if (c.V0 != 0) {
                                                            c.S4 = c.S4 + 4;
                                                        } else {
                                                            c.S4 = c.S4 + 4;
                                                            // This is the same test on Y, using box word 2, word
                                                            // 3 plus S3, and the target Y from SP+16.
                                                            c.V0 = (uint) ram.ReadU16(c.S4);
                                                            c.S4 = c.S4 + 4;
                                                            c.V1 = ram.ReadU32(c.S4);
                                                            c.A3 = (uint) ram.ReadU16(c.SP + 16);
                                                            c.V1 = c.S3 + c.V1;
                                                            c.V0 = c.V0 - c.A3;
                                                            c.V0 = c.V0 + c.V1;
                                                            ram.WriteU16(c.SP + 24, (ushort) c.V0);
                                                            c.V0 = (uint) ram.ReadU16(c.SP + 24);
                                                            c.V1 = c.V1 << 1;
                                                            c.V0 = (uint) (c.V1 < c.V0 ? 1 : 0);
                                                            if (c.V0 != 0) {
                                                                c.S4 = c.S4 + 4;
                                                            } else {
                                                                c.S4 = c.S4 + 4;
                                                                // When the attacker's +52 and the target's +52 share
                                                                // bit 1048576, the attacker's +184 and +72 are left
                                                                // alone. The effect value is still stored on the
                                                                // target.
                                                                c.A0 = (uint) ram.ReadU16(c.S1 + 34);
                                                                c.V0 = ram.ReadU32(c.S1 - 20);
                                                                c.V1 = ram.ReadU32(c.S7 - 10);
                                                                c.V0 = c.V0 & c.V1;
                                                                c.V1 = 1048576;
                                                                c.V0 = c.V0 & c.V1;
                                                                if (c.V0 != 0) {
                                                                    c.S0 = c.A0 & 127;
                                                                } else {
                                                                    c.S0 = c.A0 & 127;
                                                                    // The attacker's +184 receives the target record
                                                                    // pointer. Its +72 byte becomes 3 when target flag
                                                                    // bit 8 is set, and 1 otherwise.
                                                                    c.A3 = ram.ReadU32(c.SP + 40);
                                                                    c.V0 = c.S5 & 8;
                                                                    if (c.V0 == 0) {
                                                                        ram.WriteU32(c.S1 + 112, c.A3);
                                                                    } else {
                                                                        ram.WriteU32(c.S1 + 112, c.A3);
                                                                        c.A3 = 3;
                                                                        ram.WriteU8(c.S1, (byte) c.A3);
                                                                        goto AfterHitFlag;
                                                                    }
                                                                    c.V0 = 1;
                                                                    ram.WriteU8(c.S1, (byte) c.V0);
                                                                AfterHitFlag: ;
                                                                    // An effect value of 3 with target +52 bit 32768, or
                                                                    // 4 with bit 16384, calls the function pointer
                                                                    // stored at 2147745792-14372 with A0 = 1553. It also
                                                                    // changes the attacker's +72 byte to 2.
                                                                    c.V0 = c.S0 & 65535;
                                                                    c.A3 = 3;
                                                                    if (c.V0 != c.A3) {
                                                                        c.V1 = c.S0 & 65535;
                                                                    } else {
                                                                        c.V1 = c.S0 & 65535;
                                                                        c.V0 = ram.ReadU32(c.S7 - 10);
                                                                        c.V0 = c.V0 & 32768;
                                                                        if (c.V0 == 0) {
                                                                            c.V0 = 4;
                                                                            goto CheckElement4;
                                                                        }
                                                                        c.V0 = 4;
                                                                        c.V0 = 2147745792;
                                                                        c.V0 = ram.ReadU32(c.V0 - 14372);
                                                                        c.A0 = 1553;
                                                                        c.RA = 2149282220;
                                                                        Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = 2;
                                                                        ram.WriteU8(c.S1, (byte) c.V0);
                                                                        c.V1 = c.S0 & 65535;
                                                                    }
                                                                    c.V0 = 4;
                                                                CheckElement4: ;
                                                                    if (c.V1 != c.V0) {
                                                                        c.A3 = 255;
                                                                        goto StoreHitEffect;
                                                                    }
                                                                    c.A3 = 255;
                                                                    c.V0 = ram.ReadU32(c.S7 - 10);
                                                                    c.V0 = c.V0 & 16384;
                                                                    if (c.V0 == 0) {
                                                                        goto StoreHitEffect;
                                                                    }
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = ram.ReadU32(c.V0 - 14372);
                                                                    c.A0 = 1553;
                                                                    c.RA = 2149282284;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2;
                                                                    ram.WriteU8(c.S1, (byte) c.V0);
                                                                }
                                                                c.A3 = 255;
                                                            // The target's +68 receives the effect value and
                                                            // SP+48 becomes 255. The attacker loop is left at
                                                            // the first overlapping attacker, so later attackers
                                                            // are not tested for this target in this pass.
                                                            StoreHitEffect: ;
                                                                ram.WriteU16(c.S7 + 6, (ushort) c.S0);
                                                                ram.WriteU8(c.SP + 48, (byte) c.A3);
                                                                goto CheckPlayerHit;
                                                            }
                                                            // On a Y miss, S4 has already passed word 3 and sits
                                                            // at the next box, so only the slot pointer moves.
                                                            c.A2 = c.A2 + 4;
                                                            goto NextAttacker;
                                                        }
                                                        c.A2 = c.A2 + 4;
                                                        c.S4 = c.S4 + 8;
                                                        goto NextAttacker;
                                                    }
                                                }
                                                // An attacker that is not selected, or is on
                                                // cooldown, skips its whole slot and box.
                                                c.A2 = c.A2 + 4;
                                                c.S4 = c.S4 + 16;
                                            NextAttacker: ;
                                                // FP stops at offset 22296, the same end as the
                                                // attacker pass.
                                                c.FP = c.FP + 188;
                                                c.V0 = 2147942400;
                                                c.V0 = c.V0 + 22296;
                                                c.V0 = (uint) (c.FP < c.V0 ? 1 : 0);
                                                if (c.V0 == 0) {
                                                    break;
                                                }
                                                c.S1 = c.S1 + 188;
                                            }
                                            c.S1 = c.S1 + 188;
                                        }
                                    }
                                // Target flag bit 0 enables a separate test against attacker
                                // record 0, using slot 0 and the box at 192 to 207. A hit already
                                // found in the attacker loop goes straight to ApplyHit.
                                CheckPlayerHit: ;
                                    c.V0 = c.S5 & 1;
                                    if (c.V0 != 0) {
                                        c.V0 = (uint) ram.ReadU8(c.SP + 48);
                                        if (c.V0 != 0) {
                                            c.A2 = 528482304;
                                            goto ApplyHit;
                                        }
                                        c.A2 = 528482304;
                                        c.FP = 2147942400;
                                        c.FP = c.FP + 13272;
                                        c.V0 = 2147942400;
                                        // record0+58 (13330-13272) selects the cooldown byte for
                                        // attacker 0, as in the main loop.
                                        c.V0 = (uint) ram.ReadU16(c.V0 + 13330);
                                        c.A3 = ram.ReadU32(c.SP + 40);
                                        c.S4 = 528482304;
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = (uint) ram.ReadU8(c.V0 + 109);
                                        if (c.V0 != 0) {
                                            c.S4 = c.S4 | 192;
                                        } else {
                                            c.S4 = c.S4 | 192;
                                            // Only bit 0 of slot 0 is tested here, not the S2
                                            // mask.
                                            c.V0 = ram.ReadU32(c.A2);
                                            c.V0 = c.V0 & 1;
                                            if (c.V0 != 0) {
                                                // This is the same ±sum overlap test, reading box 0
                                                // at fixed addresses: X at 192, width at 196, Y at
                                                // 200 and height at 204.
                                                c.V0 = (uint) ram.ReadU16(c.S4);
                                                c.S4 = 528482304;
                                                c.V1 = 528482304;
                                                c.V1 = ram.ReadU32(c.V1 + 196);
                                                c.A3 = ram.ReadU32(c.SP + 32);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S6;
                                                c.V0 = c.V0 + c.V1;
                                                ram.WriteU16(c.SP + 24, (ushort) c.V0);
                                                c.V0 = (uint) ram.ReadU16(c.SP + 24);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint) (c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0) {
                                                    c.S4 = c.S4 | 200;
                                                } else {
                                                    c.S4 = c.S4 | 200;
                                                    c.V0 = (uint) ram.ReadU16(c.S4);
                                                    c.S4 = 528482304;
                                                    c.V1 = 528482304;
                                                    c.V1 = ram.ReadU32(c.V1 + 204);
                                                    c.A3 = (uint) ram.ReadU16(c.SP + 16);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 = c.V0 + c.V1;
                                                    ram.WriteU16(c.SP + 24, (ushort) c.V0);
                                                    c.V0 = (uint) ram.ReadU16(c.SP + 24);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (uint) (c.V1 < c.V0 ? 1 : 0);
                                                    if (c.V0 != 0) {
                                                        c.S4 = c.S4 | 208;
                                                    } else {
                                                        c.S4 = c.S4 | 208;
                                                        // When target +64 is nonzero and exceeds record0+62
                                                        // (signed), record 0 stores the target pointer at
                                                        // +184 and sets +72 to 3 or 1 from target bit 8. It
                                                        // also copies target +66 into record0+68 and target
                                                        // +64 into record0+62.
                                                        c.V1 = (uint) (int) (short) ram.ReadU16(c.S7 + 2);
                                                        if (c.V1 != 0) {
                                                            c.V0 = 2147942400;
                                                            c.V0 = (uint) (int) (short) ram.ReadU16(c.V0 + 13334);
                                                            c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
                                                            if (c.V0 == 0) {
                                                                c.V0 = c.S5 & 8;
                                                            } else {
                                                                c.V0 = c.S5 & 8;
                                                                c.A3 = ram.ReadU32(c.SP + 40);
                                                                c.At = 2147942400;
                                                                ram.WriteU32(c.At + 13456, c.A3);
                                                                if (c.V0 == 0) {
                                                                    c.A3 = 3;
                                                                } else {
                                                                    c.A3 = 3;
                                                                    c.At = 2147942400;
                                                                    ram.WriteU8(c.At + 13344, (byte) c.A3);
                                                                    goto CopyPlayerHitPos;
                                                                }
                                                                c.V0 = 1;
                                                                c.At = 2147942400;
                                                                ram.WriteU8(c.At + 13344, (byte) c.V0);
                                                            CopyPlayerHitPos: ;
                                                                c.V0 = (uint) ram.ReadU16(c.S7 + 4);
                                                                ram.WriteU16(c.FP + 68, (ushort) c.V0);
                                                                c.V0 = (uint) ram.ReadU16(c.S7 + 2);
                                                                ram.WriteU16(c.FP + 62, (ushort) c.V0);
                                                            }
                                                        }
                                                        // Any overlap with record 0 marks a hit, whether or
                                                        // not the +64 comparison succeeded. The target's +72
                                                        // byte becomes 128 and its +68 receives record0+106
                                                        // & 127.
                                                        c.A3 = 255;
                                                        ram.WriteU8(c.SP + 48, (byte) c.A3);
                                                        c.V1 = (uint) ram.ReadU16(c.FP + 106);
                                                        c.V0 = 128;
                                                        ram.WriteU8(c.S7 + 10, (byte) c.V0);
                                                        c.V1 = c.V1 & 127;
                                                        ram.WriteU16(c.S7 + 6, (ushort) c.V1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    c.V0 = (uint) ram.ReadU8(c.SP + 48);
                                    if (c.V0 == 0) {
                                        goto NextEntity;
                                    }
                                ApplyHit: ;
                                    // A nonzero pointer at target+92 redirects every later change
                                    // to that record, which also receives copies of +68 and +72.
                                    // Otherwise S3 is the target itself.
                                    c.A0 = ram.ReadU32(c.S7 + 30);
                                    if (c.A0 == 0) {
                                        c.S3 = c.A0;
                                    } else {
                                        c.S3 = c.A0;
                                        c.V0 = (uint) ram.ReadU16(c.S7 + 6);
                                        ram.WriteU16(c.S3 + 68, (ushort) c.V0);
                                        c.V0 = (uint) ram.ReadU8(c.S7 + 10);
                                        ram.WriteU8(c.S3 + 72, (byte) c.V0);
                                        goto CheckTargetFlags;
                                    }
                                    c.S3 = ram.ReadU32(c.SP + 40);
                                CheckTargetFlags: ;
                                    // Bit 256 in S3's +52 stops here and goes to NextEntity.
                                    c.V0 = ram.ReadU32(c.S3 + 52);
                                    c.V0 = c.V0 & 256;
                                    if (c.V0 == 0) {
                                        c.V0 = (uint) ram.ReadU8(c.SP + 48);
                                        if (c.V0 != 0) {
                                            // SP+24 is reused to hold the attacker's effect value,
                                            // +106 & 127. The drop logic after KillEntity reads it
                                            // again.
                                            c.V0 = (uint) ram.ReadU16(c.FP + 106);
                                            c.V0 = c.V0 & 127;
                                            ram.WriteU16(c.SP + 24, (ushort) c.V0);
                                            c.V1 = (uint) ram.ReadU16(c.SP + 24);
                                            c.V0 = 2;
                                            // Effect 2 always spawns an object. Effect 6 spawns
                                            // one only when target flag bit 32 is set.
                                            if (c.V1 == c.V0) {
                                                c.V0 = 6;
                                            } else {
                                                c.V0 = 6;
                                                if (c.V1 != c.V0) {
                                                    c.V0 = c.S5 & 32;
                                                    goto AfterHitEffect;
                                                }
                                                c.V0 = c.S5 & 32;
                                                if (c.V0 == 0) {
                                                    goto AfterHitEffect;
                                                }
                                            }
                                            // The routine at the fixed address gets an address
                                            // range, A0 to A0+6016. A nonzero result is passed as
                                            // A2 to the second fixed routine, along with A0 = 7
                                            // and A1 = the target record.
                                            c.A0 = 2148007936;
                                            c.A0 = c.A0 - 22184;
                                            c.A1 = c.A0 + 6016;
                                            c.RA = 2149282872;
                                            Dispatcher.Call(c, m, 2149295684);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0) {
                                                c.A0 = 7;
                                            } else {
                                                c.A0 = 7;
                                                c.A1 = ram.ReadU32(c.SP + 40);
                                                c.A2 = c.S1;
                                                c.RA = 2149282896;
                                                Dispatcher.Call(c, m, 2149290152);
                                            }
                                        AfterHitEffect: ;
                                            // S5 is reused for a U16 taken from the table at
                                            // 2149056512+1756, indexed by S3+58. A nonzero value n
                                            // sets bit (n-1) in the byte array at
                                            // 2147745792-16516. For example, n = 10 gives index 9,
                                            // which is byte 1 with mask 2.
                                            c.V0 = (uint) ram.ReadU16(c.S3 + 58);
                                            c.V0 = c.V0 << 1;
                                            c.At = 2149056512;
                                            c.At = c.At + c.V0;
                                            c.S5 = (uint) ram.ReadU16(c.At + 1756);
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
                                                c.V1 = (uint) ram.ReadU8(c.At - 16516);
                                                c.A0 = c.A0 << ((int) c.A1 & 31);
                                                c.V1 = c.V1 | c.A0;
                                                c.At = 2147745792;
                                                c.At = c.At + c.V0;
                                                ram.WriteU8(c.At - 16516, (byte) c.V1);
                                            }
                                            // This block runs at most once per S3 record. It needs
                                            // bit 2 of the byte at 2148073472+31091 and a clear
                                            // bit 16777216 in S3+52, and it sets that bit at its
                                            // end.
                                            c.V0 = 2148073472;
                                            c.V0 = (uint) ram.ReadU8(c.V0 + 31091);
                                            c.V0 = c.V0 & 2;
                                            if (c.V0 == 0) {
                                                c.S1 = 16777216;
                                            } else {
                                                c.S1 = 16777216;
                                                c.V0 = ram.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & c.S1;
                                                if (c.V0 == 0) {
                                                    // A nonzero word at +29712 is handed off first: the
                                                    // function pointer at 2147745792-14412 is called
                                                    // with the word at +29716, then +29712 is cleared.
                                                    c.S0 = 2148073472;
                                                    c.S0 = c.S0 + 29712;
                                                    c.V0 = ram.ReadU32(c.S0);
                                                    if (c.V0 != 0) {
                                                        c.A0 = 2148073472;
                                                        c.A0 = ram.ReadU32(c.A0 + 29716);
                                                        c.V0 = 2147745792;
                                                        c.V0 = ram.ReadU32(c.V0 - 14412);
                                                        c.RA = 2149283080;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        ram.WriteU32(c.S0, 0);
                                                    }
                                                    // The index into the 40-byte records is computed as
                                                    // ((x<<2)+x)<<3. For example, S3+58 = 3 gives 120
                                                    // bytes past the base read from 2147745792-14328.
                                                    // The first word of that record is passed to
                                                    // BottomCornerText_bo4.
                                                    c.V1 = (uint) ram.ReadU16(c.S3 + 58);
                                                    c.V0 = c.V1 << 2;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.V1 = 2147745792;
                                                    c.V1 = ram.ReadU32(c.V1 - 14328);
                                                    c.V0 = c.V0 << 3;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.A0 = ram.ReadU32(c.V0);
                                                    c.A1 = 0;
                                                    c.RA = 2149283128;
                                                    BottomCornerText_bo4(c, m);
                                                    c.V0 = ram.ReadU32(c.S3 + 52);
                                                    c.V0 = c.V0 | c.S1;
                                                    ram.WriteU32(c.S3 + 52, c.V0);
                                                }
                                            }
                                            // SP+48 is cleared on both paths. Target flag bit 8
                                            // together with attacker +60 bit 4 goes straight to
                                            // KillEntity and skips the +62 changes.
                                            c.V0 = (uint) ram.ReadU16(c.S7 - 2);
                                            c.V0 = c.V0 & 8;
                                            if (c.V0 == 0) {
                                                ram.WriteU8(c.SP + 48, (byte) 0);
                                            } else {
                                                ram.WriteU8(c.SP + 48, (byte) 0);
                                                c.V0 = (uint) ram.ReadU16(c.FP + 60);
                                                c.V0 = c.V0 & 4;
                                                if (c.V0 != 0) {
                                                    goto KillEntity;
                                                }
                                            }
                                            // The effect list and the damage call run only when
                                            // S3's +62 and the attacker's +64 are both nonzero. If
                                            // +64 is zero, S5 falls to zero.
                                            c.V0 = (uint) (int) (short) ram.ReadU16(c.S3 + 62);
                                            if (c.V0 != 0) {
                                                c.V0 = (uint) (int) (short) ram.ReadU16(c.FP + 64);
                                                if (c.V0 == 0) {
                                                    c.S5 = 0;
                                                } else {
                                                    c.S5 = 0;
                                                    // The midpoint uses the attacker's stored box only
                                                    // when +60 bit 128 is clear, which is the case in
                                                    // which the first pass stored that box. S4-16 is the
                                                    // base of the box that matched.
                                                    c.V0 = (uint) ram.ReadU16(c.FP + 60);
                                                    c.V0 = c.V0 & 128;
                                                    if (c.V0 == 0) {
                                                        c.S4 = c.S4 - 16;
                                                        c.V0 = (uint) ram.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 8;
                                                        c.A3 = (uint) ram.ReadU16(c.SP + 16);
                                                        // Each coordinate is sign-extended from 16 bits and
                                                        // the sign bit is added before the shift, so the
                                                        // halving rounds toward zero. For example, 100+51
                                                        // gives 75, and -7 gives -3 in the low 16 bits that
                                                        // are later used.
                                                        c.V0 = c.S6 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint) ((int) c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V0 = (uint) ram.ReadU16(c.S4);
                                                        c.S6 = c.V1 >> 1;
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint) ((int) c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 = c.V1 >> 1;
                                                        ram.WriteU16(c.SP + 16, (ushort) c.V1);
                                                    }
                                                    // The list head is the base plus an index times 52:
                                                    // 3x, then 12x, then 13x, then 52x. For example,
                                                    // index 2 gives 104.
                                                    c.V0 = 2148073472;
                                                    c.V0 = ram.ReadU32(c.V0 + 29688);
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
                                                            // The first node whose +50 equals 8 is reused. It
                                                            // gets +14 = 409 and +19 = 0, and +50 = 2 so that
                                                            // the final pass animates it. Its +38 becomes the
                                                            // larger of the attacker's and the target's +36,
                                                            // plus one.
                                                            c.V1 = (uint) ram.ReadU16(c.S0 + 50);
                                                            c.V0 = 8;
                                                            if (c.V1 != c.V0) {
                                                                c.V0 = 409;
                                                            } else {
                                                                c.V0 = 409;
                                                                ram.WriteU16(c.S0 + 14, (ushort) c.V0);
                                                                c.RA = 2149283384;
                                                                // Random_bo4 & 7 gives 0 to 7, so X moves by -13 to
                                                                // -6 from the midpoint and Y by -10 to -3. The
                                                                // corners written are (x-3, y-3), (x+29, y-3), (x-3,
                                                                // y+29) and (x+29, y+29): a square 32 wide.
                                                                Random_bo4(c, m);
                                                                c.V0 = c.V0 & 7;
                                                                c.V0 = c.V0 - 13;
                                                                c.V0 = c.S6 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 29;
                                                                ram.WriteU16(c.S0 + 32, (ushort) c.V1);
                                                                ram.WriteU16(c.S0 + 8, (ushort) c.V1);
                                                                ram.WriteU16(c.S0 + 44, (ushort) c.V0);
                                                                ram.WriteU16(c.S0 + 20, (ushort) c.V0);
                                                                c.RA = 2149283424;
                                                                Random_bo4(c, m);
                                                                c.V0 = c.V0 & 7;
                                                                c.A3 = (uint) ram.ReadU16(c.SP + 16);
                                                                c.V0 = c.V0 - 10;
                                                                ram.WriteU8(c.S0 + 19, (byte) 0);
                                                                c.V0 = c.A3 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 29;
                                                                ram.WriteU16(c.S0 + 22, (ushort) c.V1);
                                                                ram.WriteU16(c.S0 + 10, (ushort) c.V1);
                                                                ram.WriteU16(c.S0 + 46, (ushort) c.V0);
                                                                ram.WriteU16(c.S0 + 34, (ushort) c.V0);
                                                                c.V1 = (uint) ram.ReadU16(c.FP + 36);
                                                                c.V0 = (uint) ram.ReadU16(c.S7 - 26);
                                                                c.V0 = (uint) (c.V0 < c.V1 ? 1 : 0);
                                                                if (c.V0 != 0) {
                                                                    c.V0 = (uint) ram.ReadU16(c.FP + 36);
                                                                    c.V0 = c.V0 + 1;
                                                                } else {
                                                                    c.V0 = (uint) ram.ReadU16(c.S7 - 26);
                                                                    c.V0 = c.V0 + 1;
                                                                }
                                                                ram.WriteU16(c.S0 + 38, (ushort) c.V0);
                                                                c.V0 = 2;
                                                                ram.WriteU16(c.S0 + 50, (ushort) c.V0);
                                                                break;
                                                            }
                                                            c.S0 = ram.ReadU32(c.S0);
                                                        } while (c.S0 != 0);
                                                    }
                                                    // The damage word S5 stays zero when the attacker's
                                                    // +64 is zero or when S3's +62 equals 32767.
                                                    c.V0 = (uint) (int) (short) ram.ReadU16(c.FP + 64);
                                                    if (c.V0 == 0) {
                                                        c.A3 = 32767;
                                                    } else {
                                                        c.A3 = 32767;
                                                        c.V0 = (uint) (int) (short) ram.ReadU16(c.S3 + 62);
                                                        if (c.V0 == c.A3) {
                                                            c.S5 = 0;
                                                            goto CheckDamageResult;
                                                        }
                                                        c.S5 = 0;
                                                        // The function pointer at 2147745792-14296 gets the
                                                        // target record and the attacker and returns the
                                                        // damage word in V0. An attacker whose +60 equals
                                                        // exactly 4 has the result forced to zero.
                                                        c.A0 = ram.ReadU32(c.SP + 40);
                                                        c.V0 = 2147745792;
                                                        c.V0 = ram.ReadU32(c.V0 - 14296);
                                                        c.A1 = c.FP;
                                                        c.RA = 2149283604;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.S5 = c.V0;
                                                        c.V1 = (uint) ram.ReadU16(c.FP + 60);
                                                        c.V0 = 4;
                                                        if (c.V1 == c.V0) {
                                                            c.S5 = 0;
                                                        }
                                                        // With bit 2 of the byte at +31087 set, S3+52 bit
                                                        // 67108864 clear and a nonzero damage word, an
                                                        // object is spawned. It gets +38 = 4, a fixed word
                                                        // at +40, the midpoint at +2 and +6, and the damage
                                                        // word at +48.
                                                        c.V0 = 2148073472;
                                                        c.V0 = (uint) ram.ReadU8(c.V0 + 31087);
                                                        c.V0 = c.V0 & 2;
                                                        if (c.V0 == 0) {
                                                            c.V1 = 67108864;
                                                            goto CheckDamageResult;
                                                        }
                                                        c.V1 = 67108864;
                                                        c.V0 = ram.ReadU32(c.S3 + 52);
                                                        c.V0 = c.V0 & c.V1;
                                                        if (c.V0 != 0) {
                                                            c.V0 = c.S5 & 65535;
                                                            goto CheckDamageResult;
                                                        }
                                                        c.V0 = c.S5 & 65535;
                                                        if (c.V0 == 0) {
                                                            c.V1 = c.S5 & 65535;
                                                            goto CompareDamageResult;
                                                        }
                                                        c.V1 = c.S5 & 65535;
                                                        c.A0 = 2148007936;
                                                        c.A0 = c.A0 - 10152;
                                                        c.A1 = c.A0 + 6016;
                                                        c.RA = 2149283696;
                                                        Dispatcher.Call(c, m, 2149295684);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0) {
                                                            c.V1 = c.S5 & 65535;
                                                            goto CompareDamageResult;
                                                        }
                                                        c.V1 = c.S5 & 65535;
                                                        c.A0 = c.S1;
                                                        c.RA = 2149283716;
                                                        Dispatcher.Call(c, m, 2149293524);
                                                        c.V0 = 4;
                                                        ram.WriteU16(c.S1 + 38, (ushort) c.V0);
                                                        c.V0 = 2149253120;
                                                        c.V0 = c.V0 + 32520;
                                                        ram.WriteU32(c.S1 + 40, c.V0);
                                                        ram.WriteU16(c.S1 + 2, (ushort) c.S6);
                                                        c.A3 = (uint) ram.ReadU16(c.SP + 16);
                                                        ram.WriteU16(c.S1 + 48, (ushort) c.S5);
                                                        ram.WriteU16(c.S1 + 6, (ushort) c.A3);
                                                        goto CheckDamageResult;
                                                    }
                                                    c.S5 = 0;
                                                }
                                            CheckDamageResult: ;
                                                // 49152 (bits 14 and 15 both set) clears S5, sets
                                                // bit 32 in S3's +72 and ends at NoDamage. Bit 15
                                                // alone sets SP+48 to 9 and keeps the word. Any
                                                // other value looks up an SP+48 byte from the
                                                // attacker's +66.
                                                c.V1 = c.S5 & 65535;
                                            CompareDamageResult: ;
                                                c.V0 = 49152;
                                                if (c.V1 == c.V0) {
                                                    c.V0 = c.S5 & 32768;
                                                } else {
                                                    c.V0 = c.S5 & 32768;
                                                    if (c.V0 == 0) {
                                                        c.A3 = 9;
                                                    } else {
                                                        c.A3 = 9;
                                                        ram.WriteU8(c.SP + 48, (byte) c.A3);
                                                        goto TestDamage;
                                                    }
                                                    // Bits 6 to 15 of the attacker's +66 (mask 65472)
                                                    // are matched against ten U16 masks at
                                                    // 2149056512+2576. The first match, at index i,
                                                    // stores the byte at +2596+i into SP+48. With no
                                                    // match, SP+48 stays zero.
                                                    c.S2 = (uint) ram.ReadU16(c.FP + 66);
                                                    c.V0 = c.S2 & 65472;
                                                    if (c.V0 == 0) {
                                                        c.S0 = 0;
                                                        goto TestDamage;
                                                    }
                                                    c.S0 = 0;
                                                    c.A0 = 2149056512;
                                                    c.A0 = c.A0 + 2576;
                                                    c.V1 = c.S0 & 65535;
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        c.V0 = (uint) ram.ReadU16(c.V0);
                                                        c.V0 = c.S2 & c.V0;
                                                        if (c.V0 != 0) {
                                                            c.S0 = c.S0 + 1;
                                                            goto FoundElement;
                                                        }
                                                        c.S0 = c.S0 + 1;
                                                        c.V0 = c.S0 & 65535;
                                                        c.V0 = (uint) (c.V0 < 10 ? 1 : 0);
                                                        if (c.V0 == 0) {
                                                            break;
                                                        }
                                                        c.V1 = c.S0 & 65535;
                                                    }
                                                    c.V1 = c.S0 & 65535;
                                                    c.V0 = c.S5 & 65535;
                                                    goto HaveDamage;
                                                FoundElement: ;
                                                    c.At = 2149056512;
                                                    c.At = c.At + c.V1;
                                                    c.V1 = (uint) ram.ReadU8(c.At + 2596);
                                                    ram.WriteU8(c.SP + 48, (byte) c.V1);
                                                    goto TestDamage;
                                                }
                                                c.V0 = (uint) ram.ReadU8(c.S3 + 72);
                                                c.S5 = 0;
                                                c.V0 = c.V0 | 32;
                                                ram.WriteU8(c.S3 + 72, (byte) c.V0);
                                            TestDamage: ;
                                                c.V0 = c.S5 & 65535;
                                            HaveDamage: ;
                                                // A zero damage word goes to NoDamage.
                                                if (c.V0 == 0) {
                                                    c.V0 = c.S5 & 32768;
                                                    goto NoDamage;
                                                }
                                                // With bit 15 set, the low 14 bits are added to +62,
                                                // clamped at the U16 at +4 of S3's 40-byte record
                                                // using a signed compare. For example, 90 + 20 with
                                                // a limit of 100 stores 100.
                                                c.V0 = c.S5 & 32768;
                                                if (c.V0 == 0) {
                                                    c.V0 = c.S5 & 16383;
                                                } else {
                                                    c.V0 = c.S5 & 16383;
                                                    c.V1 = (uint) ram.ReadU16(c.S3 + 62);
                                                    c.A0 = (uint) ram.ReadU16(c.S3 + 58);
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = c.V0 << 3;
                                                    ram.WriteU16(c.S3 + 62, (ushort) c.V1);
                                                    c.A0 = 2147745792;
                                                    c.A0 = ram.ReadU32(c.A0 - 14328);
                                                    c.V1 = c.V1 << 16;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.S2 = (uint) ram.ReadU16(c.V0 + 4);
                                                    c.V1 = (uint) ((int) c.V1 >> 16);
                                                    c.V1 = (uint) ((int) c.S2 < (int) c.V1 ? 1 : 0);
                                                    if (c.V1 == 0) {
                                                        goto PropagateHit;
                                                    }
                                                    ram.WriteU16(c.S3 + 62, (ushort) c.S2);
                                                    goto PropagateHit;
                                                }
                                                // Otherwise the low 14 bits are the amount. When
                                                // S3+52 bit 16 is set, the pointer at
                                                // 2147745792-14372 is called with A0 = 1797 if the
                                                // word at -13920 is nonzero, 1582 if attacker +106
                                                // has bit 128, and 1656 otherwise.
                                                c.V0 = ram.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & 16;
                                                if (c.V0 == 0) {
                                                    c.S5 = c.S5 & 16383;
                                                } else {
                                                    c.S5 = c.S5 & 16383;
                                                    c.V0 = 2147745792;
                                                    c.V0 = ram.ReadU32(c.V0 - 13920);
                                                    if (c.V0 == 0) {
                                                        c.A0 = 1797;
                                                    } else {
                                                        c.A0 = 1797;
                                                        c.V0 = 2147745792;
                                                        c.V0 = ram.ReadU32(c.V0 - 14372);
                                                        goto PlayHitSound;
                                                    }
                                                    c.V0 = (uint) ram.ReadU16(c.FP + 106);
                                                    c.V0 = c.V0 & 128;
                                                    if (c.V0 == 0) {
                                                        c.A0 = 1582;
                                                    } else {
                                                        c.A0 = 1582;
                                                        c.V0 = 2147745792;
                                                        c.V0 = ram.ReadU32(c.V0 - 14372);
                                                        goto PlayHitSound;
                                                    }
                                                    c.V0 = 2147745792;
                                                    c.V0 = ram.ReadU32(c.V0 - 14372);
                                                    c.A0 = 1656;
                                                PlayHitSound: ;
                                                    c.RA = 2149284116;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                                // A +62 of 32766 is left unchanged. Otherwise +72
                                                // gains 3 when +62 is below twice the amount, 2 when
                                                // below four times, and 1 otherwise, before the
                                                // amount is subtracted. For example, with +62 = 30,
                                                // an amount of 20 gives 3, 10 gives 2 and 5 gives 1.
                                                c.V1 = (uint) (int) (short) ram.ReadU16(c.S3 + 62);
                                                c.V0 = 32766;
                                                if (c.V1 == c.V0) {
                                                    c.A0 = c.S5 & 65535;
                                                } else {
                                                    c.A0 = c.S5 & 65535;
                                                    c.V0 = c.A0 << 1;
                                                    c.V0 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
                                                    if (c.V0 != 0) {
                                                        c.V0 = (uint) ram.ReadU8(c.S3 + 72);
                                                        c.V0 = c.V0 | 3;
                                                    } else {
                                                        c.V0 = c.A0 << 2;
                                                        c.V0 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
                                                        if (c.V0 != 0) {
                                                            c.V0 = (uint) ram.ReadU8(c.S3 + 72);
                                                            c.V0 = c.V0 | 2;
                                                        } else {
                                                            c.V0 = (uint) ram.ReadU8(c.S3 + 72);
                                                            c.V0 = c.V0 | 1;
                                                        }
                                                    }
                                                    ram.WriteU8(c.S3 + 72, (byte) c.V0);
                                                    c.V0 = (uint) ram.ReadU16(c.S3 + 62);
                                                    c.V0 = c.V0 - c.S5;
                                                    ram.WriteU16(c.S3 + 62, (ushort) c.V0);
                                                }
                                                // Attacker +66 bit 64 with S3+60 bit 16 spawns an
                                                // object with A0 = 13. Its +48 becomes 1 when the
                                                // target's +2 is left of the midpoint S6 (signed
                                                // compare). It also gets the midpoint at +2 and +6,
                                                // and +36 = 192.
                                                c.V0 = (uint) ram.ReadU16(c.FP + 66);
                                                c.V0 = c.V0 & 64;
                                                if (c.V0 != 0) {
                                                    c.V0 = (uint) ram.ReadU16(c.S3 + 60);
                                                    c.V0 = c.V0 & 16;
                                                    if (c.V0 != 0) {
                                                        c.A0 = 2148007936;
                                                        c.A0 = c.A0 - 22184;
                                                        c.A1 = c.A0 + 6016;
                                                        c.RA = 2149284276;
                                                        Dispatcher.Call(c, m, 2149295684);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0) {
                                                            c.A0 = 13;
                                                        } else {
                                                            c.A0 = 13;
                                                            c.A1 = ram.ReadU32(c.SP + 40);
                                                            c.A2 = c.S1;
                                                            c.RA = 2149284300;
                                                            Dispatcher.Call(c, m, 2149290152);
                                                            c.V0 = c.S6 << 16;
                                                            c.V1 = (uint) (int) (short) ram.ReadU16(c.S7 - 60);
                                                            c.V0 = (uint) ((int) c.V0 >> 16);
                                                            c.V1 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
                                                            if (c.V1 == 0) {
                                                                c.V0 = 1;
                                                            } else {
                                                                c.V0 = 1;
                                                                ram.WriteU16(c.S1 + 48, (ushort) c.V0);
                                                            }
                                                            ram.WriteU16(c.S1 + 2, (ushort) c.S6);
                                                            c.A3 = (uint) ram.ReadU16(c.SP + 16);
                                                            c.V0 = 192;
                                                            ram.WriteU16(c.S1 + 6, (ushort) c.A3);
                                                            ram.WriteU16(c.S1 + 36, (ushort) c.V0);
                                                        }
                                                    }
                                                }
                                            PropagateHit: ;
                                                // A +62 of zero or below goes to KillEntity.
                                                // Otherwise every record on the +96 chain starting
                                                // at S3 is updated, and the walk ends on a null link
                                                // or on its return to S3.
                                                c.V0 = (uint) (int) (short) ram.ReadU16(c.S3 + 62);
                                                if ((int) c.V0 <= 0) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    c.S1 = c.S3;
                                                    // Each linked record's cooldown at index attacker+58
                                                    // gets the attacker's +73 byte. Records at a higher
                                                    // address than S3 get one more, offsetting the
                                                    // decrement they still receive in this pass if they
                                                    // lie later in the target array.
                                                    c.A1 = (uint) ram.ReadU16(c.FP + 58);
                                                    c.A2 = 4194304;
                                                    c.V1 = c.S1 + c.A1;
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.A0 = (uint) ram.ReadU8(c.FP + 73);
                                                        c.V0 = (uint) (c.S3 < c.S1 ? 1 : 0);
                                                        if (c.V0 == 0) {
                                                            ram.WriteU8(c.V1 + 109, (byte) c.A0);
                                                        } else {
                                                            ram.WriteU8(c.V1 + 109, (byte) c.A0);
                                                            c.V0 = c.A0 + 1;
                                                            ram.WriteU8(c.V1 + 109, (byte) c.V0);
                                                        }
                                                        // Unless target +52 has bit 4194304, each linked
                                                        // record copies the attacker's +88.
                                                        c.V0 = ram.ReadU32(c.S7 - 10);
                                                        c.V0 = c.V0 & c.A2;
                                                        if (c.V0 == 0) {
                                                            c.V0 = (uint) ram.ReadU16(c.FP + 88);
                                                            ram.WriteU16(c.S1 + 88, (ushort) c.V0);
                                                        }
                                                        // A zero +106 is refilled from +22 only when the low
                                                        // four bits of +52 are also zero.
                                                        c.V0 = (uint) ram.ReadU16(c.S1 + 106);
                                                        if (c.V0 == 0) {
                                                            c.V0 = ram.ReadU32(c.S1 + 52);
                                                            c.V0 = c.V0 & 15;
                                                            if (c.V0 == 0) {
                                                                c.V0 = (uint) ram.ReadU16(c.S1 + 22);
                                                                ram.WriteU16(c.S1 + 106, (ushort) c.V0);
                                                            }
                                                        }
                                                        // Each linked record gets the low four bits of +52
                                                        // set and SP+48 stored as its +73.
                                                        c.V0 = ram.ReadU32(c.S1 + 52);
                                                        c.A3 = (uint) ram.ReadU8(c.SP + 48);
                                                        c.V0 = c.V0 | 15;
                                                        ram.WriteU8(c.S1 + 73, (byte) c.A3);
                                                        ram.WriteU32(c.S1 + 52, c.V0);
                                                        // Both exits, the null link through NextEntity and
                                                        // the break, add 188 to S7 before NextEntityCounter.
                                                        c.S1 = ram.ReadU32(c.S1 + 96);
                                                        if (c.S1 == 0) {
                                                            goto NextEntity;
                                                        }
                                                        if (c.S1 == c.S3) {
                                                            break;
                                                        }
                                                        c.V1 = c.S1 + c.A1;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                    c.S7 = c.S7 + 188;
                                                    goto NextEntityCounter;
                                                }
                                            }
                                        KillEntity: ;
                                            // PreventEntityFromRespawning_bo4 gets S3. S6 is then
                                            // reused as S3's 40-byte record, computed as at the
                                            // earlier lookup.
                                            c.A0 = c.S3;
                                            c.RA = 2149284540;
                                            PreventEntityFromRespawning_bo4(c, m);
                                            c.V0 = (uint) ram.ReadU16(c.S3 + 58);
                                            c.A0 = 2147745792;
                                            c.A0 = ram.ReadU32(c.A0 - 14328);
                                            c.V1 = c.V0 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 << 3;
                                            // When +72 bit 128 is clear, the pointer at -14264 is
                                            // called with the record's +24 and +22. When S3+52 bit
                                            // 4096 is set, the word at 2148073472+31732 is
                                            // incremented only while it is at most 999998, so it
                                            // stops at 999999.
                                            c.V0 = (uint) ram.ReadU8(c.S3 + 72);
                                            c.V0 = c.V0 & 128;
                                            if (c.V0 != 0) {
                                                c.S6 = c.V1 + c.A0;
                                            } else {
                                                c.S6 = c.V1 + c.A0;
                                                c.A0 = (uint) ram.ReadU16(c.S6 + 24);
                                                c.A1 = (uint) ram.ReadU16(c.S6 + 22);
                                                c.V0 = 2147745792;
                                                c.V0 = ram.ReadU32(c.V0 - 14264);
                                                c.RA = 2149284612;
                                                Dispatcher.Call(c, m, c.V0);
                                                c.V0 = ram.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & 4096;
                                                if (c.V0 == 0) {
                                                    c.V0 = 983040;
                                                } else {
                                                    c.V0 = 983040;
                                                    c.A0 = 2148073472;
                                                    c.A0 = c.A0 + 31732;
                                                    c.V1 = ram.ReadU32(c.A0);
                                                    c.V0 = c.V0 | 16958;
                                                    c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
                                                    if (c.V0 != 0) {
                                                        c.V0 = c.V1 + 1;
                                                    } else {
                                                        c.V0 = c.V1 + 1;
                                                        ram.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }
                                            // Bits 10 and 11 of S3's +52 (mask 3072) give 1 to 3
                                            // after the shift, which picks a byte at +2556. rand &
                                            // 255 must be below the value the pointer at -14216
                                            // returns for that byte for anything to spawn.
                                            c.V0 = (uint) ram.ReadU16(c.S3 + 52);
                                            c.S0 = c.V0 & 3072;
                                            if (c.S0 == 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.RA = 2149284692;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.S0 >> 10;
                                                c.At = 2149056512;
                                                c.At = c.At + c.V1;
                                                c.A0 = (uint) ram.ReadU8(c.At + 2556);
                                                c.V1 = 2147745792;
                                                c.V1 = ram.ReadU32(c.V1 - 14216);
                                                c.S0 = c.V0 & 255;
                                                c.RA = 2149284728;
                                                Dispatcher.Call(c, m, c.V1);
                                                c.S0 = (uint) ((int) c.S0 < (int) c.V0 ? 1 : 0);
                                                if (c.S0 == 0) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    c.S1 = c.S3;
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - 22184;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149284756;
                                                    Dispatcher.Call(c, m, 2149295684);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0) {
                                                        c.S5 = 0;
                                                    } else {
                                                        c.S5 = 0;
                                                        // SP+24 still holds the attacker's effect value. An
                                                        // effect of 5 draws rand & 4095 and scans the U16
                                                        // pairs at +2672 for the first threshold at or above
                                                        // it, taking the value that follows. For example,
                                                        // with pairs (500,a) and (1200,b), a draw of 1000
                                                        // takes b.
                                                        c.V1 = (uint) ram.ReadU16(c.SP + 24);
                                                        c.V0 = 5;
                                                        if (c.V1 == c.V0) {
                                                            c.S0 = 2149056512;
                                                            c.S0 = c.S0 + 2672;
                                                            c.RA = 2149284800;
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = c.V0 & 4095;
                                                            while (true) {
                                                                Interrupts.Poll(c, m);
                                                                c.V0 = (uint) ram.ReadU16(c.S0);
                                                                c.V0 = (uint) (c.V0 < c.V1 ? 1 : 0);
                                                                if (c.V0 == 0) {
                                                                    c.S0 = c.S0 + 2;
                                                                    break;
                                                                }
                                                                c.S0 = c.S0 + 2;
                                                                c.S0 = c.S0 + 2;
                                                            }
                                                        } else {
                                                            // Otherwise the pointer at -14212 classifies S6's
                                                            // record. Bit 64 takes +26 (371 becomes 362 when the
                                                            // word at -16928 is zero) and also sets S5 from the
                                                            // +1756 table. Bit 32 takes +28. With neither bit,
                                                            // the result indexes the U16 table at +2608.
                                                            c.V0 = 2147745792;
                                                            c.V0 = ram.ReadU32(c.V0 - 14212);
                                                            c.A0 = c.S6;
                                                            c.RA = 2149284852;
                                                            Dispatcher.Call(c, m, c.V0);
                                                            c.V1 = c.V0;
                                                            c.V0 = c.V1 & 64;
                                                            if (c.V0 == 0) {
                                                                c.S2 = c.V1;
                                                            } else {
                                                                c.S2 = c.V1;
                                                                c.S2 = (uint) ram.ReadU16(c.S6 + 26);
                                                                c.V0 = 371;
                                                                c.V1 = c.S2 & 65535;
                                                                if (c.V1 == c.V0) {
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = ram.ReadU32(c.V0 - 16928);
                                                                    if (c.V0 == 0) {
                                                                        c.S2 = 362;
                                                                        goto CheckDropIndex;
                                                                    }
                                                                }
                                                                c.V0 = (uint) ram.ReadU16(c.S3 + 58);
                                                                c.V0 = c.V0 << 1;
                                                                c.At = 2149056512;
                                                                c.At = c.At + c.V0;
                                                                c.S5 = (uint) ram.ReadU16(c.At + 1756);
                                                                c.V0 = c.S2 & 65535;
                                                                goto SpawnDrop;
                                                            }
                                                            c.V0 = c.V1 & 32;
                                                            if (c.V0 == 0) {
                                                                c.V0 = c.S2 & 65535;
                                                                goto LookupDrop;
                                                            }
                                                            c.V0 = c.S2 & 65535;
                                                            c.S2 = (uint) ram.ReadU16(c.S6 + 28);
                                                            c.V0 = c.S2 & 65535;
                                                            goto SpawnDrop;
                                                        }
                                                        c.S2 = (uint) ram.ReadU16(c.S0);
                                                        c.V0 = c.S2 & 65535;
                                                        goto SpawnDrop;
                                                    LookupDrop: ;
                                                        c.V0 = c.V0 << 1;
                                                        c.At = 2149056512;
                                                        c.At = c.At + c.V0;
                                                        c.S2 = (uint) ram.ReadU16(c.At + 2608);
                                                    CheckDropIndex: ;
                                                        c.V0 = c.S2 & 65535;
                                                    SpawnDrop: ;
                                                        // Values of 128 and above are reduced by 128 and use
                                                        // A0 = 10 instead of 3. For example, 130 becomes 2
                                                        // with A0 = 10.
                                                        c.V0 = (uint) (c.V0 < 128 ? 1 : 0);
                                                        if (c.V0 != 0) {
                                                            c.A0 = 3;
                                                        } else {
                                                            c.A0 = 3;
                                                            c.S2 = c.S2 - 128;
                                                            c.A0 = 10;
                                                        }
                                                        c.A1 = ram.ReadU32(c.SP + 40);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149285040;
                                                        // The spawn routine gets A0, the target and the new
                                                        // object. The object then stores S5 at +148, the
                                                        // value at +48, and the combined constant at +12. S5
                                                        // is zero unless the bit-64 path set it.
                                                        Dispatcher.Call(c, m, 2149290152);
                                                        c.V1 = 4294705152;
                                                        c.V1 = c.V1 | 32768;
                                                        c.V0 = c.S5 & 65535;
                                                        ram.WriteU32(c.S1 + 148, c.V0);
                                                        ram.WriteU16(c.S1 + 48, (ushort) c.S2);
                                                        ram.WriteU32(c.S1 + 12, c.V1);
                                                    }
                                                    c.S1 = c.S3;
                                                }
                                            }
                                            // +52 of every chained record gets the bits of 1097984
                                            // ORed in and bit 29 cleared by the AND mask. Then the
                                            // same +106, +52 and +73 updates as at PropagateHit
                                            // are applied, with no cooldown writes.
                                            c.A1 = 1048576;
                                            c.A1 = c.A1 | 49408;
                                            c.A0 = 3758030848;
                                            c.A0 = c.A0 | 65535;
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V0 = ram.ReadU32(c.S1 + 52);
                                                c.V1 = (uint) ram.ReadU16(c.S1 + 106);
                                                c.V0 = c.V0 | c.A1;
                                                c.V0 = c.V0 & c.A0;
                                                if (c.V1 != 0) {
                                                    ram.WriteU32(c.S1 + 52, c.V0);
                                                } else {
                                                    ram.WriteU32(c.S1 + 52, c.V0);
                                                    c.V0 = (uint) ram.ReadU16(c.S1 + 22);
                                                    ram.WriteU16(c.S1 + 106, (ushort) c.V0);
                                                }
                                                c.V0 = ram.ReadU32(c.S1 + 52);
                                                c.A3 = (uint) ram.ReadU8(c.SP + 48);
                                                c.V0 = c.V0 | 15;
                                                ram.WriteU8(c.S1 + 73, (byte) c.A3);
                                                ram.WriteU32(c.S1 + 52, c.V0);
                                                c.S1 = ram.ReadU32(c.S1 + 96);
                                                if (c.S1 == 0) {
                                                    goto NextEntity;
                                                }
                                            } while (c.S1 != c.S3);
                                            c.S7 = c.S7 + 188;
                                            goto NextEntityCounter;
                                        NoDamage: ;
                                            // Bit 16 is added to +72 only when its low four bits
                                            // are zero.
                                            c.V1 = (uint) ram.ReadU8(c.S3 + 72);
                                            c.V0 = c.V1 & 15;
                                            if (c.V0 != 0) {
                                                c.V0 = c.V1 | 16;
                                            } else {
                                                c.V0 = c.V1 | 16;
                                                ram.WriteU8(c.S3 + 72, (byte) c.V0);
                                            }
                                            // S3+52 bit 16 with a nonzero attacker +64 calls the
                                            // pointer at -14372 with A0 = 1553.
                                            c.V0 = ram.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 16;
                                            if (c.V0 == 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.V0 = (uint) (int) (short) ram.ReadU16(c.FP + 64);
                                                if (c.V0 != 0) {
                                                    c.V0 = 2147745792;
                                                    c.V0 = ram.ReadU32(c.V0 - 14372);
                                                    c.A0 = 1553;
                                                    c.RA = 2149285252;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                            }
                                            c.A1 = (uint) ram.ReadU16(c.FP + 58);
                                            do {
                                                Interrupts.Poll(c, m);
                                                // ram.ReadU16(c.S7) is the target's own +62. When it
                                                // is 32767, linked records whose +62 differs are
                                                // skipped and their cooldown is left alone.
                                                c.V1 = (uint) (int) (short) ram.ReadU16(c.S7);
                                                c.A3 = 32767;
                                                if (c.V1 == c.A3) {
                                                    c.V0 = (uint) (int) (short) ram.ReadU16(c.S1 + 62);
                                                    if (c.V0 != c.V1) {
                                                        goto NextLinked;
                                                    }
                                                }
                                                // The cooldown is written as at PropagateHit,
                                                // including the extra one for records at a higher
                                                // address than S3.
                                                c.V1 = c.S1 + c.A1;
                                                c.A0 = (uint) ram.ReadU8(c.FP + 73);
                                                c.V0 = (uint) (c.S3 < c.S1 ? 1 : 0);
                                                if (c.V0 == 0) {
                                                    ram.WriteU8(c.V1 + 109, (byte) c.A0);
                                                } else {
                                                    ram.WriteU8(c.V1 + 109, (byte) c.A0);
                                                    c.V0 = c.A0 + 1;
                                                    ram.WriteU8(c.V1 + 109, (byte) c.V0);
                                                }
                                            NextLinked: ;
                                                c.S1 = ram.ReadU32(c.S1 + 96);
                                            } while (c.S1 != 0 && c.S1 != c.S3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                NextEntity: ;
                    // NextEntity adds the record stride to S7. Paths that already did so jump to
                    // NextEntityCounter instead.
                    c.S7 = c.S7 + 188;
                NextEntityCounter: ;
                    c.A3 = ram.ReadU32(c.SP + 40);
                    c.V0 = 2148007936;
                    c.V0 = c.V0 - 16168;
                    c.A3 = c.A3 + 188;
                    // The loop ends after the 128th target. SP+40 is reloaded first because A3 is
                    // reused throughout the body.
                    c.V0 = (uint) (c.A3 < c.V0 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    ram.WriteU32(c.SP + 40, c.A3);
                }
                ram.WriteU32(c.SP + 40, c.A3);
            }
            // The same list head as the spawn search is computed again: the index at +29688 times
            // 52 plus the base.
            c.V0 = 2148073472;
            c.V0 = ram.ReadU32(c.V0 + 29688);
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
                    c.V0 = (uint) ram.ReadU16(c.S0 + 50);
                    if (c.V0 != c.A1) {
                        // Each node whose +50 is not 8 uses its +19 byte as a step k. Bytes from
                        // +2560+k and +2568+k fill four byte pairs, with 32 added to form a
                        // square. k is incremented; once it reaches 7 the node's +50 becomes 8,
                        // which frees it for reuse.
                        c.A3 = (uint) ram.ReadU8(c.S0 + 19);
                        ram.WriteU8(c.SP + 48, (byte) c.A3);
                        c.A0 = (uint) ram.ReadU8(c.SP + 48);
                        c.At = 2149056512;
                        c.At = c.At + c.A0;
                        c.V0 = (uint) ram.ReadU8(c.At + 2560);
                        c.V1 = c.V0 + 32;
                        ram.WriteU8(c.S0 + 36, (byte) c.V0);
                        ram.WriteU8(c.S0 + 12, (byte) c.V0);
                        ram.WriteU8(c.S0 + 48, (byte) c.V1);
                        ram.WriteU8(c.S0 + 24, (byte) c.V1);
                        c.At = 2149056512;
                        c.At = c.At + c.A0;
                        c.V0 = (uint) ram.ReadU8(c.At + 2568);
                        c.A3 = c.A3 + 1;
                        ram.WriteU8(c.SP + 48, (byte) c.A3);
                        c.V1 = c.V0 + 32;
                        ram.WriteU8(c.S0 + 25, (byte) c.V0);
                        ram.WriteU8(c.S0 + 13, (byte) c.V0);
                        ram.WriteU8(c.S0 + 49, (byte) c.V1);
                        ram.WriteU8(c.S0 + 37, (byte) c.V1);
                        c.V0 = (uint) ram.ReadU8(c.SP + 48);
                        c.V0 = (uint) (c.V0 < 7 ? 1 : 0);
                        if (c.V0 == 0) {
                            ram.WriteU16(c.S0 + 50, (ushort) c.A1);
                        } else {
                            c.A3 = (uint) ram.ReadU8(c.SP + 48);
                            ram.WriteU8(c.S0 + 19, (byte) c.A3);
                        }
                    }
                    c.S0 = ram.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // The saved registers are restored and the 96-byte frame is released in reverse of the
            // entry sequence.
            c.RA = ram.ReadU32(c.SP + 92);
            c.FP = ram.ReadU32(c.SP + 88);
            c.S7 = ram.ReadU32(c.SP + 84);
            c.S6 = ram.ReadU32(c.SP + 80);
            c.S5 = ram.ReadU32(c.SP + 76);
            c.S4 = ram.ReadU32(c.SP + 72);
            c.S3 = ram.ReadU32(c.SP + 68);
            c.S2 = ram.ReadU32(c.SP + 64);
            c.S1 = ram.ReadU32(c.SP + 60);
            c.S0 = ram.ReadU32(c.SP + 56);
            c.SP = c.SP + 96;
        }
    }
}
