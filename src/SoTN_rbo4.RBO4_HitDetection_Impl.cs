using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo4 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_HitDetection_Impl(CpuContext c, IMemory m) {
        // Every memory access below goes through this PSMemory view. The untyped m is still what
        // gets passed on to Interrupts.Poll and to every guest call.
        var ram = (PSMemory)m;
        // Opens a 96-byte frame. Offsets 56 to 92 hold S0 to S7, FP and RA, which are restored at
        // the end. SP+16, +24, +32, +40 and +48 are spill slots: target Y, overlap scratch (later
        // the source's kind), target X extent minus one, the current record pointer, and the
        // per-target hit result byte.
        c.SP -= 96;
        // A2 walks the flag-word array at 528482304, one 32-bit word per first-table record, and
        // advances by 4 in step with the record pointer.
        c.A2 = 528482304;
        // S4 is saved here because the next step overwrites it with the box cursor.
        ram.WriteU32(c.SP + 72, c.S4);
        // The box array begins 192 bytes into the same buffer. 48 flag words fill exactly 192
        // bytes, so slot i sits at 528482304 + 192 + 16*i, directly after the flag array.
        c.S4 = 528482304;
        c.S4 = c.S4 | 192;
        // A3 is the first record of the first table. It is spilled to SP+40 and reloaded from
        // there on every iteration, so SP+40 is the cursor that actually decides when the scan
        // ends.
        c.A3 = 2147942400;
        c.A3 = c.A3 + 13272;
        c.V0 = 1;
        // Return address and callee-saved registers are stored before any guest call can clobber
        // them.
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
        }
        else {
            ram.WriteU32(c.SP + 40, c.A3);
            // A1 points 71 bytes into the record, so each field below is reached by a negative
            // offset. A1-11 is +60 (flags), A1-69 is +2, A1-55 is +16, A1-51 is +20, A1-65 is +6,
            // A1-53 is +18, A1-1 is +70 and A1 itself is +71.
            c.A1 = c.A3 + 71;
            while (true) {
                // Each loop body in this method, inner loops included, starts with a call to
                // Interrupts.Poll.
                Interrupts.Poll(c, m);
                // The flag halfword is copied into this record's flag word before any test. When
                // it is zero, the word stays zero and the slot is skipped unwritten.
                c.V0 = ram.ReadU16(c.A1 - 11);
                if (c.V0 == 0) {
                    ram.WriteU32(c.A2, c.V0);
                }
                else {
                    ram.WriteU32(c.A2, c.V0);
                    // Records with flag bit 128 keep their nonzero flag word but get no box. The
                    // source scan later treats a match against such a flag as a hit without
                    // reading its slot.
                    c.V0 = c.V0 & 128;
                    if (c.V0 == 0) {
                        // X is the sign-extended halfword at +2, adjusted by the signed offset at
                        // +16. The offset is subtracted when the halfword at +20 is nonzero and
                        // added otherwise. Example: +2 = 100 and +16 = 8 give 92 with +20 set and
                        // 108 with it clear. The first store to [S4] is overwritten by the
                        // adjusted value.
                        c.V1 = (uint)(short)ram.ReadU16(c.A1 - 69);
                        ram.WriteU32(c.S4, c.V1);
                        c.V0 = ram.ReadU16(c.A1 - 51);
                        if (c.V0 != 0) {
                            c.V0 = (uint)(short)ram.ReadU16(c.A1 - 55);
                            c.V0 = c.V1 - c.V0;
                        }
                        else {
                            c.V0 = (uint)(short)ram.ReadU16(c.A1 - 55);
                            c.V0 = c.V0 + c.V1;
                        }
                        ram.WriteU32(c.S4, c.V0);
                        c.A0 = (uint)(short)ram.ReadU16(c.A1 - 65);
                        c.V1 = (uint)(short)ram.ReadU16(c.A1 - 53);
                        // The unsigned test of X + 32 against 321 accepts X from -32 to 288.
                        // Anything below -32 wraps to a huge unsigned value and fails. Example: X
                        // = -40 gives 4294967288 and is rejected, while X = 288 gives 320 and is
                        // accepted.
                        c.V0 = ram.ReadU32(c.S4);
                        c.V0 = c.V0 + 32;
                        c.V0 = c.V0 < 321 ? 1u : 0u;
                        if (c.V0 == 0) {
                            // Y is the sum of the sign-extended halfwords at +6 and +18. It is
                            // computed on both branches because the slot store below needs it.
                            c.S3 = c.A0 + c.V1;
                        }
                        else {
                            c.S3 = c.A0 + c.V1;
                            // Same wrap trick for Y, which accepts -32 to 256.
                            c.V0 = c.S3 + 32;
                            c.V0 = c.V0 < 289 ? 1u : 0u;
                            if (c.V0 != 0) {
                                // Both extents, byte +70 and byte +71, must be nonzero. V1 keeps
                                // the +70 byte for the slot store.
                                c.V1 = ram.ReadU8(c.A1 - 1);
                                if (c.V1 != 0) {
                                    c.V0 = ram.ReadU8(c.A1);
                                    if (c.V0 != 0) {
                                        goto lbl_StoreHitbox;
                                    }
                                }
                            }
                        }
                        // Any failed range or extent test zeroes the flag word, so no hit test in
                        // the second scan can match this record, and then the whole 16-byte slot
                        // is skipped.
                        ram.WriteU32(c.A2, 0u);
                        goto lbl_SkipHitbox;
                        lbl_StoreHitbox:
                        c.S4 = c.S4 + 4;
                        ram.WriteU32(c.S4, c.V1);
                        c.S4 = c.S4 + 4;
                        ram.WriteU32(c.S4, c.S3);
                        c.V0 = ram.ReadU8(c.A1);
                        c.S4 = c.S4 + 4;
                        ram.WriteU32(c.S4, c.V0);
                        c.S4 = c.S4 + 4;
                        goto lbl_NextHitbox;
                    }
                }
                lbl_SkipHitbox:
                c.S4 = c.S4 + 16;
                lbl_NextHitbox:
                c.A2 = c.A2 + 4;
                c.A1 = c.A1 + 188;
                c.A3 = ram.ReadU32(c.SP + 40);
                // The scan ends when the next record pointer reaches 2147942400 + 22296. That is
                // 9024 bytes, or 48 records of 188 bytes, after the start.
                c.V0 = 2147942400;
                c.V0 = c.V0 + 22296;
                c.A3 = c.A3 + 188;
                c.V0 = c.A3 < c.V0 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                ram.WriteU32(c.SP + 40, c.A3);
            }
            ram.WriteU32(c.SP + 40, c.A3);
        }
        // Second table: 128 records of 188 bytes, from 2147942400 + 25304 up to 2148007936 -
        // 16168. Each record in it is tested as a target against the boxes built above.
        c.A3 = 2147942400;
        c.A3 = c.A3 + 25304;
        c.V0 = 1;
        if (c.V0 == 0) {
            ram.WriteU32(c.SP + 40, c.A3);
        }
        else {
            ram.WriteU32(c.SP + 40, c.A3);
            // S7 points 62 bytes into the target and keeps that meaning for the whole iteration.
            // S7-2 is +60 (flags, kept in S5), S7+8 and S7+9 are the extents at +70 and +71, S7-10
            // is the +52 word, S7+6 is +68, S7+10 is +72 and S7+30 is the pointer word at +92.
            c.S7 = c.A3 + 62;
            while (true) {
                Interrupts.Poll(c, m);
                c.S5 = ram.ReadU16(c.S7 - 2);
                // A target is processed only with a nonzero flag halfword, both extents nonzero,
                // and bit 256 of its +52 word clear. If bit 256 is set, even its countdown bytes
                // are left untouched.
                if (c.S5 != 0) {
                    c.V0 = ram.ReadU8(c.S7 + 8);
                    if (c.V0 != 0) {
                        c.V0 = ram.ReadU8(c.S7 + 9);
                        if (c.V0 != 0) {
                            c.V0 = ram.ReadU32(c.S7 - 10);
                            c.V0 = c.V0 & 256;
                            if (c.V0 != 0) {
                                c.S0 = 0;
                            }
                            else {
                                c.S0 = 0;
                                // Ticks down the eleven bytes at +109 to +119 of the target,
                                // stopping each one at zero. A nonzero byte blocks hits from any
                                // source whose +58 halfword selects it.
                                do {
                                    Interrupts.Poll(c, m);
                                    c.A3 = ram.ReadU32(c.SP + 40);
                                    c.V0 = c.S0 & 65535;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = ram.ReadU8(c.V1 + 109);
                                    if (c.V0 == 0) {
                                        c.S0 = c.S0 + 1;
                                    }
                                    else {
                                        c.S0 = c.S0 + 1;
                                        c.V0 = ram.ReadU8(c.V1 + 109);
                                        c.V0 = c.V0 - 1;
                                        ram.WriteU8(c.V1 + 109, (byte)c.V0);
                                    }
                                    c.V0 = c.S0 & 65535;
                                    c.V0 = c.V0 < 11 ? 1u : 0u;
                                } while (c.V0 != 0);
                                // Target X is built from +2, +16 and +20 the same way the first
                                // scan does it, but kept as a 16-bit value in S6.
                                c.V0 = ram.ReadU16(c.S7 - 42);
                                c.S6 = ram.ReadU16(c.S7 - 60);
                                if (c.V0 == 0) {
                                    goto lbl_AddHitboxOffset;
                                }
                                c.V0 = ram.ReadU16(c.S7 - 46);
                                c.V0 = c.S6 - c.V0;
                                goto lbl_StoreHitboxX;
                                // Reached from the source scan when a matching source has flag bit
                                // 128. No overlap test is made. The result byte becomes 255 (from
                                // A3), and the low seven bits of the source's +106 halfword become
                                // the target's +68 value.
                                lbl_HitFlagged:
                                Interrupts.Poll(c, m);
                                c.V0 = ram.ReadU16(c.FP + 106);
                                ram.WriteU8(c.SP + 48, (byte)c.A3);
                                c.V0 = c.V0 & 127;
                                ram.WriteU16(c.S7 + 6, (ushort)c.V0);
                                goto lbl_CheckPlayer;
                                lbl_AddHitboxOffset:
                                c.V0 = ram.ReadU16(c.S7 - 46);
                                c.V0 = c.S6 + c.V0;
                                lbl_StoreHitboxX:
                                c.S6 = c.V0;
                                // The target range uses 16-bit wrap. (X + 31) & 65535 below 319
                                // accepts X from -31 to 287, and the Y test further down accepts
                                // -31 to 255. A target out of range gets no hit processing this
                                // pass.
                                c.V0 = c.S6 + 31;
                                c.V0 = c.V0 & 65535;
                                c.A0 = ram.ReadU16(c.S7 - 56);
                                c.V1 = ram.ReadU16(c.S7 - 44);
                                c.V0 = c.V0 < 319 ? 1u : 0u;
                                // Target Y is spilled to SP+16 as a halfword. The overlap tests
                                // and the spawn positions read it back from there.
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0) {
                                    ram.WriteU16(c.SP + 16, (ushort)c.A0);
                                    goto lbl_NextEntity;
                                }
                                ram.WriteU16(c.SP + 16, (ushort)c.A0);
                                c.V0 = c.A0 + 31;
                                c.V0 = c.V0 & 65535;
                                c.V0 = c.V0 < 287 ? 1u : 0u;
                                if (c.V0 == 0) {
                                    c.S2 = c.S5 & 62;
                                    goto lbl_NextEntity;
                                }
                                // S2 keeps target flag bits 1 to 5. A source is tested only if its
                                // flag word shares one of these bits; when S2 is zero, the source
                                // scan is skipped and only the record-0 test can hit.
                                c.S2 = c.S5 & 62;
                                // The result byte starts at 0 for each target. Nonzero means hit;
                                // later steps reuse it as the kind value copied into +73 of hit
                                // records.
                                ram.WriteU8(c.SP + 48, (byte)0);
                                c.V0 = ram.ReadU8(c.S7 + 9);
                                c.V1 = ram.ReadU8(c.S7 + 8);
                                // Both target extents are reduced by one before being added to a
                                // source's extents. Boxes therefore overlap on an axis when the
                                // centre distance is at most the summed extents minus one.
                                c.S3 = c.V0 - 1;
                                c.V1 = c.V1 - 1;
                                if (c.S2 == 0) {
                                    ram.WriteU32(c.SP + 32, c.V1);
                                }
                                else {
                                    ram.WriteU32(c.SP + 32, c.V1);
                                    // The source scan starts at record 1 of the first table: A2 at
                                    // flag word 1, S4 at slot 1 (528482304 + 208), and FP at the
                                    // record itself. Record 0 is tested after this loop with its
                                    // own rules.
                                    c.A2 = 528482304;
                                    c.A2 = c.A2 | 4;
                                    c.S4 = 528482304;
                                    c.FP = 2147942400;
                                    c.FP = c.FP + 13460;
                                    c.V0 = 1;
                                    if (c.V0 == 0) {
                                        c.S4 = c.S4 | 208;
                                    }
                                    else {
                                        c.S4 = c.S4 | 208;
                                        // S1 is FP + 72, so S1-14 is the source's +58, S1-20 its
                                        // +52, S1+34 its +106 and S1+112 its +184. S1 advances by
                                        // 188 alongside FP.
                                        c.S1 = c.FP + 72;
                                        while (true) {
                                            Interrupts.Poll(c, m);
                                            c.V1 = ram.ReadU32(c.A2);
                                            c.V0 = c.S2 & 65535;
                                            // A flag word that the first scan zeroed never matches
                                            // this mask.
                                            c.V0 = c.V0 & c.V1;
                                            if (c.V0 != 0) {
                                                // The source's +58 halfword indexes the target's
                                                // countdown bytes. A nonzero byte means the pair was
                                                // hit recently, and that source is passed over.
                                                c.V0 = ram.ReadU16(c.S1 - 14);
                                                c.A3 = ram.ReadU32(c.SP + 40);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = ram.ReadU8(c.V0 + 109);
                                                if (c.V0 != 0) {
                                                    c.V0 = c.V1 & 128;
                                                }
                                                else {
                                                    c.V0 = c.V1 & 128;
                                                    if (c.V0 != 0) {
                                                        c.A3 = 255;
                                                        goto lbl_HitFlagged;
                                                    }
                                                    c.A3 = 255;
                                                    // X overlap test. With the summed extent s = (target
                                                    // +70 - 1) + source +70, the halfword dx + s, read
                                                    // back unsigned, must not exceed 2*s, which holds
                                                    // exactly when -s <= dx <= s. Example: s = 13 and
                                                    // source X 100 against target X 110 gives 3, a hit;
                                                    // source X 80 gives -17, which reads as 65519 and is
                                                    // a miss.
                                                    c.V0 = ram.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 4;
                                                    c.V1 = ram.ReadU32(c.S4);
                                                    c.A3 = ram.ReadU32(c.SP + 32);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = c.V0 - c.S6;
                                                    c.V0 = c.V0 + c.V1;
                                                    // The sum goes through the SP+24 halfword so the
                                                    // compare sees it truncated to 16 bits, which makes
                                                    // negative sums large.
                                                    ram.WriteU16(c.SP + 24, (ushort)c.V0);
                                                    c.V0 = ram.ReadU16(c.SP + 24);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                    if (c.V0 != 0) {
                                                        c.S4 = c.S4 + 4;
                                                    }
                                                    else {
                                                        c.S4 = c.S4 + 4;
                                                        // Y overlap test, the same as the X test but using
                                                        // the slot's Y and Y extent, the target Y from
                                                        // SP+16, and S3 (target +71 minus one).
                                                        c.V0 = ram.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4;
                                                        c.V1 = ram.ReadU32(c.S4);
                                                        c.A3 = ram.ReadU16(c.SP + 16);
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        ram.WriteU16(c.SP + 24, (ushort)c.V0);
                                                        c.V0 = ram.ReadU16(c.SP + 24);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                        if (c.V0 != 0) {
                                                            c.S4 = c.S4 + 4;
                                                        }
                                                        else {
                                                            c.S4 = c.S4 + 4;
                                                            // On a hit, A0 is the source's +106 halfword. Its
                                                            // low seven bits become the kind value S0, which is
                                                            // stored to the target's +68.
                                                            c.A0 = ram.ReadU16(c.S1 + 34);
                                                            // When both source and target have bit 1048576 in
                                                            // their +52 words, the kind is stored but the
                                                            // source's +184 and +72 fields are left alone.
                                                            c.V0 = ram.ReadU32(c.S1 - 20);
                                                            c.V1 = ram.ReadU32(c.S7 - 10);
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = 1048576;
                                                            c.V0 = c.V0 & c.V1;
                                                            if (c.V0 != 0) {
                                                                c.S0 = c.A0 & 127;
                                                            }
                                                            else {
                                                                c.S0 = c.A0 & 127;
                                                                c.A3 = ram.ReadU32(c.SP + 40);
                                                                c.V0 = c.S5 & 8;
                                                                if (c.V0 == 0) {
                                                                    // Otherwise the source records the target's address
                                                                    // in its +184 word. Its +72 byte becomes 3 when
                                                                    // target flag bit 8 is set and 1 when it is clear.
                                                                    ram.WriteU32(c.S1 + 112, c.A3);
                                                                }
                                                                else {
                                                                    ram.WriteU32(c.S1 + 112, c.A3);
                                                                    c.A3 = 3;
                                                                    ram.WriteU8(c.S1, (byte)c.A3);
                                                                    goto lbl_HitTypeSet;
                                                                }
                                                                c.V0 = 1;
                                                                ram.WriteU8(c.S1, (byte)c.V0);
                                                                lbl_HitTypeSet:
                                                                c.V0 = c.S0 & 65535;
                                                                c.A3 = 3;
                                                                if (c.V0 != c.A3) {
                                                                    c.V1 = c.S0 & 65535;
                                                                }
                                                                else {
                                                                    c.V1 = c.S0 & 65535;
                                                                    c.V0 = ram.ReadU32(c.S7 - 10);
                                                                    c.V0 = c.V0 & 32768;
                                                                    if (c.V0 == 0) {
                                                                        c.V0 = 4;
                                                                        goto lbl_CheckElementFour;
                                                                    }
                                                                    c.V0 = 4;
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = ram.ReadU32(c.V0 - 14372);
                                                                    c.A0 = 1553;
                                                                    // RA is loaded with the guest return address before
                                                                    // each dispatched or direct guest call.
                                                                    c.RA = 2149160444;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2;
                                                                    ram.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = c.S0 & 65535;
                                                                }
                                                                c.V0 = 4;
                                                                lbl_CheckElementFour:
                                                                if (c.V1 != c.V0) {
                                                                    c.A3 = 255;
                                                                    goto lbl_StoreHitParams;
                                                                }
                                                                c.A3 = 255;
                                                                c.V0 = ram.ReadU32(c.S7 - 10);
                                                                c.V0 = c.V0 & 16384;
                                                                if (c.V0 == 0) {
                                                                    goto lbl_StoreHitParams;
                                                                }
                                                                c.V0 = 2147745792;
                                                                c.V0 = ram.ReadU32(c.V0 - 14372);
                                                                c.A0 = 1553;
                                                                c.RA = 2149160508;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2;
                                                                ram.WriteU8(c.S1, (byte)c.V0);
                                                            }
                                                            c.A3 = 255;
                                                            lbl_StoreHitParams:
                                                            ram.WriteU16(c.S7 + 6, (ushort)c.S0);
                                                            ram.WriteU8(c.SP + 48, (byte)c.A3);
                                                            goto lbl_CheckPlayer;
                                                        }
                                                        // Every way out of a source leaves A2 one word on
                                                        // and S4 one slot past the source's slot. A Y miss
                                                        // has already moved S4 16 bytes, an X miss moves 8
                                                        // there and 8 here, and an unmatched or blocked
                                                        // source moves 16 below.
                                                        c.A2 = c.A2 + 4;
                                                        goto lbl_NextSource;
                                                    }
                                                    c.A2 = c.A2 + 4;
                                                    c.S4 = c.S4 + 8;
                                                    goto lbl_NextSource;
                                                }
                                            }
                                            c.A2 = c.A2 + 4;
                                            c.S4 = c.S4 + 16;
                                            lbl_NextSource:
                                            c.FP = c.FP + 188;
                                            c.V0 = 2147942400;
                                            c.V0 = c.V0 + 22296;
                                            c.V0 = c.FP < c.V0 ? 1u : 0u;
                                            if (c.V0 == 0) {
                                                break;
                                            }
                                            c.S1 = c.S1 + 188;
                                        }
                                        c.S1 = c.S1 + 188;
                                    }
                                }
                                lbl_CheckPlayer:
                                c.V0 = c.S5 & 1;
                                if (c.V0 != 0) {
                                    c.V0 = ram.ReadU8(c.SP + 48);
                                    if (c.V0 != 0) {
                                        c.A2 = 528482304;
                                        goto lbl_ApplyHit;
                                    }
                                    c.A2 = 528482304;
                                    c.FP = 2147942400;
                                    c.FP = c.FP + 13272;
                                    c.V0 = 2147942400;
                                    // The halfword at 2147942400 + 13330 is record 0's +58 field.
                                    // As for other sources, it selects which target countdown byte
                                    // guards this pair.
                                    c.V0 = ram.ReadU16(c.V0 + 13330);
                                    c.A3 = ram.ReadU32(c.SP + 40);
                                    c.S4 = 528482304;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = ram.ReadU8(c.V0 + 109);
                                    if (c.V0 != 0) {
                                        c.S4 = c.S4 | 192;
                                    }
                                    else {
                                        c.S4 = c.S4 | 192;
                                        // Record 0 must also have bit 1 in its flag word.
                                        c.V0 = ram.ReadU32(c.A2);
                                        c.V0 = c.V0 & 1;
                                        if (c.V0 != 0) {
                                            // Same X overlap test as in the source scan, reading
                                            // slot 0's X at 528482304 + 192 and its extent at +
                                            // 196.
                                            c.V0 = ram.ReadU16(c.S4);
                                            c.S4 = 528482304;
                                            c.V1 = 528482304;
                                            c.V1 = ram.ReadU32(c.V1 + 196);
                                            c.A3 = ram.ReadU32(c.SP + 32);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            ram.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V0 = ram.ReadU16(c.SP + 24);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                            if (c.V0 != 0) {
                                                c.S4 = c.S4 | 200;
                                            }
                                            else {
                                                c.S4 = c.S4 | 200;
                                                // Same Y test on slot 0's Y at 528482304 + 200 and
                                                // its extent at + 204. After it, S4 stands at slot
                                                // 1, one slot past record 0's slot.
                                                c.V0 = ram.ReadU16(c.S4);
                                                c.S4 = 528482304;
                                                c.V1 = 528482304;
                                                c.V1 = ram.ReadU32(c.V1 + 204);
                                                c.A3 = ram.ReadU16(c.SP + 16);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                ram.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = ram.ReadU16(c.SP + 24);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                if (c.V0 != 0) {
                                                    c.S4 = c.S4 | 208;
                                                }
                                                else {
                                                    c.S4 = c.S4 | 208;
                                                    // On overlap, a nonzero signed +64 on the target is
                                                    // compared with record 0's signed +62. Only when
                                                    // record 0's value is the smaller does the target
                                                    // update record 0: its address goes to +184, the +72
                                                    // byte becomes 3 or 1 by target flag bit 8, and
                                                    // target +66 and +64 are copied to record 0's +68
                                                    // and +62.
                                                    c.V1 = (uint)(short)ram.ReadU16(c.S7 + 2);
                                                    if (c.V1 != 0) {
                                                        c.V0 = 2147942400;
                                                        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 13334);
                                                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                                                        if (c.V0 == 0) {
                                                            c.V0 = c.S5 & 8;
                                                        }
                                                        else {
                                                            c.V0 = c.S5 & 8;
                                                            c.A3 = ram.ReadU32(c.SP + 40);
                                                            c.At = 2147942400;
                                                            ram.WriteU32(c.At + 13456, c.A3);
                                                            if (c.V0 == 0) {
                                                                c.A3 = 3;
                                                            }
                                                            else {
                                                                c.A3 = 3;
                                                                c.At = 2147942400;
                                                                ram.WriteU8(c.At + 13344, (byte)c.A3);
                                                                goto lbl_PlayerHitTypeSet;
                                                            }
                                                            c.V0 = 1;
                                                            c.At = 2147942400;
                                                            ram.WriteU8(c.At + 13344, (byte)c.V0);
                                                            lbl_PlayerHitTypeSet:
                                                            c.V0 = ram.ReadU16(c.S7 + 4);
                                                            ram.WriteU16(c.FP + 68, (ushort)c.V0);
                                                            c.V0 = ram.ReadU16(c.S7 + 2);
                                                            ram.WriteU16(c.FP + 62, (ushort)c.V0);
                                                        }
                                                    }
                                                    // Whether or not record 0 was updated, overlap marks
                                                    // the target hit. The result byte becomes 255, the
                                                    // target's +72 byte becomes 128, and its +68 gets
                                                    // the low seven bits of record 0's +106.
                                                    c.A3 = 255;
                                                    ram.WriteU8(c.SP + 48, (byte)c.A3);
                                                    c.V1 = ram.ReadU16(c.FP + 106);
                                                    c.V0 = 128;
                                                    ram.WriteU8(c.S7 + 10, (byte)c.V0);
                                                    c.V1 = c.V1 & 127;
                                                    ram.WriteU16(c.S7 + 6, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // No hit from either test, so go straight to the next target.
                                c.V0 = ram.ReadU8(c.SP + 48);
                                if (c.V0 == 0) {
                                    goto lbl_NextEntity;
                                }
                                lbl_ApplyHit:
                                c.A0 = ram.ReadU32(c.S7 + 30);
                                if (c.A0 == 0) {
                                    c.S3 = c.A0;
                                }
                                else {
                                    c.S3 = c.A0;
                                    c.V0 = ram.ReadU16(c.S7 + 6);
                                    ram.WriteU16(c.S3 + 68, (ushort)c.V0);
                                    c.V0 = ram.ReadU8(c.S7 + 10);
                                    ram.WriteU8(c.S3 + 72, (byte)c.V0);
                                    goto lbl_CheckInvincible;
                                }
                                c.S3 = ram.ReadU32(c.SP + 40);
                                lbl_CheckInvincible:
                                c.V0 = ram.ReadU32(c.S3 + 52);
                                c.V0 = c.V0 & 256;
                                if (c.V0 == 0) {
                                    c.V0 = ram.ReadU8(c.SP + 48);
                                    if (c.V0 != 0) {
                                        // SP+24 now holds the source's kind (low seven bits of
                                        // +106). The drop step on the kill path reads it again.
                                        c.V0 = ram.ReadU16(c.FP + 106);
                                        c.V0 = c.V0 & 127;
                                        ram.WriteU16(c.SP + 24, (ushort)c.V0);
                                        c.V1 = ram.ReadU16(c.SP + 24);
                                        c.V0 = 2;
                                        // Kind 2, or kind 6 against a target with flag bit 32,
                                        // spawns a record. RBO4_AllocEntity gets the range
                                        // 2148007936 - 22184 to that plus 6016, and if it returns
                                        // a record, RBO4_CreateEntityFromEntity is called with A0
                                        // = 7, the target in A1 and the new record in A2.
                                        if (c.V1 == c.V0) {
                                            c.V0 = 6;
                                        }
                                        else {
                                            c.V0 = 6;
                                            if (c.V1 != c.V0) {
                                                c.V0 = c.S5 & 32;
                                                goto lbl_MarkBestiary;
                                            }
                                            c.V0 = c.S5 & 32;
                                            if (c.V0 == 0) {
                                                goto lbl_MarkBestiary;
                                            }
                                        }
                                        c.A0 = 2148007936;
                                        c.A0 = c.A0 - 22184;
                                        c.A1 = c.A0 + 6016;
                                        c.RA = 2149161096;
                                        RBO4_AllocEntity(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0) {
                                            c.A0 = 7;
                                        }
                                        else {
                                            c.A0 = 7;
                                            c.A1 = ram.ReadU32(c.SP + 40);
                                            c.A2 = c.S1;
                                            c.RA = 2149161120;
                                            RBO4_CreateEntityFromEntity(c, m);
                                        }
                                        lbl_MarkBestiary:
                                        c.V0 = ram.ReadU16(c.S3 + 58);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512;
                                        c.At = c.At + c.V0;
                                        c.S5 = ram.ReadU16(c.At + 2184);
                                        if (c.S5 == 0) {
                                            c.V0 = 65535;
                                        }
                                        else {
                                            c.V0 = 65535;
                                            // Adding 65535 and then masking to 16 bits subtracts
                                            // one from n.
                                            c.V0 = c.S5 + c.V0;
                                            c.A1 = c.V0 & 7;
                                            c.A0 = 1;
                                            c.V0 = c.V0 & 65535;
                                            c.V0 = c.V0 >> 3;
                                            c.At = 2147745792;
                                            c.At = c.At + c.V0;
                                            c.V1 = ram.ReadU8(c.At - 16516);
                                            c.A0 = c.A0 << ((int)c.A1 & 31);
                                            c.V1 = c.V1 | c.A0;
                                            c.At = 2147745792;
                                            c.At = c.At + c.V0;
                                            ram.WriteU8(c.At - 16516, (byte)c.V1);
                                        }
                                        c.V0 = 2148073472;
                                        // Runs only when bit 2 of the byte at 2148073472 + 31091
                                        // is set and the hit record lacks bit 16777216 in +52. If
                                        // the word at 2148073472 + 29712 is nonzero, the function
                                        // at 2147745792 - 14412 is called with the word after it,
                                        // and the word is cleared. Then the first word of the
                                        // record's 40-byte table entry goes to
                                        // RBO4_BottomCornerText.
                                        c.V0 = ram.ReadU8(c.V0 + 31091);
                                        c.V0 = c.V0 & 2;
                                        if (c.V0 == 0) {
                                            c.S1 = 16777216;
                                        }
                                        else {
                                            c.S1 = 16777216;
                                            c.V0 = ram.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0) {
                                                c.S0 = 2148073472;
                                                c.S0 = c.S0 + 29712;
                                                c.V0 = ram.ReadU32(c.S0);
                                                if (c.V0 != 0) {
                                                    c.A0 = 2148073472;
                                                    c.A0 = ram.ReadU32(c.A0 + 29716);
                                                    c.V0 = 2147745792;
                                                    c.V0 = ram.ReadU32(c.V0 - 14412);
                                                    c.RA = 2149161304;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    ram.WriteU32(c.S0, 0u);
                                                }
                                                c.V1 = ram.ReadU16(c.S3 + 58);
                                                // The 40-byte entry address: (id << 2) + id is 5*id,
                                                // and << 3 makes 40*id, which is added to the table
                                                // pointer stored at 2147745792 - 14328. Example: id
                                                // 3 gives offset 120.
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 2147745792;
                                                c.V1 = ram.ReadU32(c.V1 - 14328);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = ram.ReadU32(c.V0);
                                                c.A1 = 0;
                                                c.RA = 2149161352;
                                                RBO4_BottomCornerText(c, m);
                                                c.V0 = ram.ReadU32(c.S3 + 52);
                                                // Setting bit 16777216 makes later hits on the same
                                                // record skip this block for as long as the bit
                                                // stays set.
                                                c.V0 = c.V0 | c.S1;
                                                ram.WriteU32(c.S3 + 52, c.V0);
                                            }
                                        }
                                        // The result byte is cleared here; later paths refill it
                                        // for the +73 stores. A target with flag bit 8, hit by a
                                        // source whose +60 has bit 2 (mask 4), jumps straight to
                                        // the kill path with no damage step.
                                        c.V0 = ram.ReadU16(c.S7 - 2);
                                        c.V0 = c.V0 & 8;
                                        if (c.V0 == 0) {
                                            ram.WriteU8(c.SP + 48, (byte)0);
                                        }
                                        else {
                                            ram.WriteU8(c.SP + 48, (byte)0);
                                            c.V0 = ram.ReadU16(c.FP + 60);
                                            c.V0 = c.V0 & 4;
                                            if (c.V0 != 0) {
                                                goto lbl_Killed;
                                            }
                                        }
                                        // Damage S5 is computed only when the hit record's +62 is
                                        // nonzero. A source with zero +64 gives damage 0.
                                        c.V0 = (uint)(short)ram.ReadU16(c.S3 + 62);
                                        if (c.V0 != 0) {
                                            c.V0 = (uint)(short)ram.ReadU16(c.FP + 64);
                                            if (c.V0 == 0) {
                                                c.S5 = 0;
                                            }
                                            else {
                                                c.S5 = 0;
                                                c.V0 = ram.ReadU16(c.FP + 60);
                                                c.V0 = c.V0 & 128;
                                                // Unless source +60 has bit 128, the spawn position
                                                // becomes the midpoint of target and source centres,
                                                // with X in S6 and Y in SP+16. On the overlap paths
                                                // S4 stands one slot past the source's slot, so
                                                // minus 16 reaches its X and plus 8 more reaches its
                                                // Y.
                                                if (c.V0 == 0) {
                                                    c.S4 = c.S4 - 16;
                                                    c.V0 = ram.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 8;
                                                    c.A3 = ram.ReadU16(c.SP + 16);
                                                    c.V0 = c.S6 + c.V0;
                                                    // Sign-extends the 16-bit sum, adds its sign bit,
                                                    // and shifts right once, halving with rounding
                                                    // toward zero in the low 16 bits. Example: 110 + 100
                                                    // gives 105; a sum of -3 becomes 0xFFFFFFFE >> 1,
                                                    // whose low half reads as -1.
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = ram.ReadU16(c.S4);
                                                    c.S6 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    ram.WriteU16(c.SP + 16, (ushort)c.V1);
                                                }
                                                // List head: the word at 2148073472 + 29688 times
                                                // 52, since ((v*2 + v)*4 + v)*4 = 52v, plus
                                                // 2148007936 + 28652. Example: v = 2 adds 104. The
                                                // closing loop of the method computes the same head.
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
                                                    // Walks the chain linked through each node's word at
                                                    // +0 and fills the first node whose +50 halfword is
                                                    // 8. That node's +50 is set to 2 and the walk stops;
                                                    // the closing loop of the method later returns it to
                                                    // 8.
                                                    do {
                                                        Interrupts.Poll(c, m);
                                                        c.V1 = ram.ReadU16(c.S0 + 50);
                                                        c.V0 = 8;
                                                        if (c.V1 != c.V0) {
                                                            c.V0 = 409;
                                                        }
                                                        else {
                                                            c.V0 = 409;
                                                            ram.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                            c.RA = 2149161608;
                                                            // Random X base: (r & 7) - 13 puts it between S6 -
                                                            // 13 and S6 - 6. The node gets base - 3 at +32 and
                                                            // +8 and base + 29 at +44 and +20, a span 32 wide.
                                                            // Example: r & 7 = 5 and S6 = 100 give 89 and 121.
                                                            Random_rbo4(c, m);
                                                            c.V0 = c.V0 & 7;
                                                            c.V0 = c.V0 - 13;
                                                            c.V0 = c.S6 + c.V0;
                                                            c.V1 = c.V0 - 3;
                                                            c.V0 = c.V0 + 29;
                                                            ram.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                            ram.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                            c.RA = 2149161648;
                                                            // Random Y base works the same way with -10, landing
                                                            // between Y - 10 and Y - 3. It fills +22 and +10
                                                            // with base - 3, fills +46 and +34 with base + 29,
                                                            // and resets the counter byte at +19 to 0 for the
                                                            // closing loop.
                                                            Random_rbo4(c, m);
                                                            c.V0 = c.V0 & 7;
                                                            c.A3 = ram.ReadU16(c.SP + 16);
                                                            c.V0 = c.V0 - 10;
                                                            ram.WriteU8(c.S0 + 19, (byte)0);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 3;
                                                            c.V0 = c.V0 + 29;
                                                            ram.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                            ram.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                            ram.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                            ram.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                            // +38 becomes one more than the larger of the
                                                            // source's +36 and the target's +36 halfwords.
                                                            c.V1 = ram.ReadU16(c.FP + 36);
                                                            c.V0 = ram.ReadU16(c.S7 - 26);
                                                            c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                            if (c.V0 != 0) {
                                                                c.V0 = ram.ReadU16(c.FP + 36);
                                                                c.V0 = c.V0 + 1;
                                                            }
                                                            else {
                                                                c.V0 = ram.ReadU16(c.S7 - 26);
                                                                c.V0 = c.V0 + 1;
                                                            }
                                                            ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                            c.V0 = 2;
                                                            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = ram.ReadU32(c.S0);
                                                    } while (c.S0 != 0);
                                                }
                                                // Unless the hit record's +62 is exactly 32767, the
                                                // damage comes from the function whose address is
                                                // stored at 2147745792 - 14296, called with the
                                                // target in A0 and the source in A1. When +62 is
                                                // 32767, or source +64 is zero, damage stays 0.
                                                c.V0 = (uint)(short)ram.ReadU16(c.FP + 64);
                                                if (c.V0 == 0) {
                                                    c.A3 = 32767;
                                                }
                                                else {
                                                    c.A3 = 32767;
                                                    c.V0 = (uint)(short)ram.ReadU16(c.S3 + 62);
                                                    if (c.V0 == c.A3) {
                                                        c.S5 = 0;
                                                        goto lbl_LoadDamage;
                                                    }
                                                    c.S5 = 0;
                                                    c.A0 = ram.ReadU32(c.SP + 40);
                                                    c.V0 = 2147745792;
                                                    c.V0 = ram.ReadU32(c.V0 - 14296);
                                                    c.A1 = c.FP;
                                                    c.RA = 2149161828;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    // A source whose +60 is exactly 4 zeroes the damage.
                                                    c.V1 = ram.ReadU16(c.FP + 60);
                                                    c.V0 = 4;
                                                    if (c.V1 == c.V0) {
                                                        c.S5 = 0;
                                                    }
                                                    // When bit 2 of the byte at 2148073472 + 31087 is
                                                    // set, a nonzero damage on a record without bit
                                                    // 67108864 in +52 spawns a record from the range
                                                    // starting at 2148007936 - 10152. DestroyEntity_rbo4
                                                    // runs on that new record before its fields are
                                                    // written.
                                                    c.V0 = 2148073472;
                                                    c.V0 = ram.ReadU8(c.V0 + 31087);
                                                    c.V0 = c.V0 & 2;
                                                    if (c.V0 == 0) {
                                                        c.V1 = 67108864;
                                                        goto lbl_LoadDamage;
                                                    }
                                                    c.V1 = 67108864;
                                                    c.V0 = ram.ReadU32(c.S3 + 52);
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0) {
                                                        c.V0 = c.S5 & 65535;
                                                        goto lbl_LoadDamage;
                                                    }
                                                    c.V0 = c.S5 & 65535;
                                                    if (c.V0 == 0) {
                                                        c.V1 = c.S5 & 65535;
                                                        goto lbl_CheckDamageKind;
                                                    }
                                                    c.V1 = c.S5 & 65535;
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - 10152;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149161920;
                                                    RBO4_AllocEntity(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0) {
                                                        c.V1 = c.S5 & 65535;
                                                        goto lbl_CheckDamageKind;
                                                    }
                                                    c.V1 = c.S5 & 65535;
                                                    c.A0 = c.S1;
                                                    c.RA = 2149161940;
                                                    DestroyEntity_rbo4(c, m);
                                                    // The spawned record gets 4 in +38, the address
                                                    // 2149187584 - 23720 in +40, the spawn X and Y in +2
                                                    // and +6, and the damage in +48.
                                                    c.V0 = 4;
                                                    ram.WriteU16(c.S1 + 38, (ushort)c.V0);
                                                    c.V0 = 2149187584;
                                                    c.V0 = c.V0 - 23720;
                                                    ram.WriteU32(c.S1 + 40, c.V0);
                                                    ram.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                    c.A3 = ram.ReadU16(c.SP + 16);
                                                    ram.WriteU16(c.S1 + 48, (ushort)c.S5);
                                                    ram.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                    goto lbl_LoadDamage;
                                                }
                                                c.S5 = 0;
                                            }
                                            lbl_LoadDamage:
                                            c.V1 = c.S5 & 65535;
                                            lbl_CheckDamageKind:
                                            c.V0 = 49152;
                                            if (c.V1 == c.V0) {
                                                c.V0 = c.S5 & 32768;
                                            }
                                            else {
                                                // Otherwise, a damage with bit 32768 sets the result
                                                // byte to 9. Without that bit, the source's +66
                                                // halfword picks the result: the first of ten
                                                // halfword masks at 2149056512 + 3004 that shares a
                                                // bit with it selects the byte at the same index
                                                // from 2149056512 + 3024. If +66 has none of bits 6
                                                // to 15 (mask 65472), or no mask matches, the result
                                                // stays 0.
                                                c.V0 = c.S5 & 32768;
                                                if (c.V0 == 0) {
                                                    c.A3 = 9;
                                                }
                                                else {
                                                    c.A3 = 9;
                                                    ram.WriteU8(c.SP + 48, (byte)c.A3);
                                                    goto lbl_LoadDamageLow;
                                                }
                                                c.S2 = ram.ReadU16(c.FP + 66);
                                                c.V0 = c.S2 & 65472;
                                                if (c.V0 == 0) {
                                                    c.S0 = 0;
                                                    goto lbl_LoadDamageLow;
                                                }
                                                c.S0 = 0;
                                                c.A0 = 2149056512;
                                                c.A0 = c.A0 + 3004;
                                                c.V1 = c.S0 & 65535;
                                                while (true) {
                                                    Interrupts.Poll(c, m);
                                                    // V1 holds the index being tested. S0 is already one
                                                    // ahead when a match jumps out, so the lookup uses
                                                    // V1.
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = ram.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0) {
                                                        c.S0 = c.S0 + 1;
                                                        goto lbl_LookupElement;
                                                    }
                                                    c.S0 = c.S0 + 1;
                                                    c.V0 = c.S0 & 65535;
                                                    c.V0 = c.V0 < 10 ? 1u : 0u;
                                                    if (c.V0 == 0) {
                                                        break;
                                                    }
                                                    c.V1 = c.S0 & 65535;
                                                }
                                                c.V1 = c.S0 & 65535;
                                                c.V0 = c.S5 & 65535;
                                                goto lbl_CheckDamage;
                                                lbl_LookupElement:
                                                c.At = 2149056512;
                                                c.At = c.At + c.V1;
                                                c.V1 = ram.ReadU8(c.At + 3024);
                                                ram.WriteU8(c.SP + 48, (byte)c.V1);
                                                goto lbl_LoadDamageLow;
                                            }
                                            c.V0 = ram.ReadU8(c.S3 + 72);
                                            c.S5 = 0;
                                            c.V0 = c.V0 | 32;
                                            ram.WriteU8(c.S3 + 72, (byte)c.V0);
                                            lbl_LoadDamageLow:
                                            c.V0 = c.S5 & 65535;
                                            lbl_CheckDamage:
                                            if (c.V0 == 0) {
                                                c.V0 = c.S5 & 32768;
                                                goto lbl_NoDamage;
                                            }
                                            c.V0 = c.S5 & 32768;
                                            // With bit 32768, the low 14 bits are added to +62
                                            // instead, capped by the halfword at +4 of the
                                            // record's 40-byte table entry. Example: +62 = 90,
                                            // damage 32768 + 20 and cap 100 give a sum of 110, so
                                            // +62 becomes 100.
                                            if (c.V0 == 0) {
                                                c.V0 = c.S5 & 16383;
                                            }
                                            else {
                                                c.V0 = c.S5 & 16383;
                                                c.V1 = ram.ReadU16(c.S3 + 62);
                                                c.A0 = ram.ReadU16(c.S3 + 58);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                ram.WriteU16(c.S3 + 62, (ushort)c.V1);
                                                c.A0 = 2147745792;
                                                c.A0 = ram.ReadU32(c.A0 - 14328);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = ram.ReadU16(c.V0 + 4);
                                                // The new value is sign-extended from 16 bits before
                                                // the signed compare with the cap.
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (int)c.S2 < (int)c.V1 ? 1u : 0u;
                                                if (c.V1 == 0) {
                                                    goto lbl_CheckHealth;
                                                }
                                                ram.WriteU16(c.S3 + 62, (ushort)c.S2);
                                                goto lbl_CheckHealth;
                                            }
                                            c.V0 = ram.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 16;
                                            if (c.V0 == 0) {
                                                // From here damage keeps only its low 14 bits. A hit
                                                // record with bit 16 in +52 calls the function at
                                                // 2147745792 - 14372 with A0 = 1797 when the word at
                                                // 2147745792 - 13920 is nonzero, else with 1582 when
                                                // source +106 has bit 128, else with 1656.
                                                c.S5 = c.S5 & 16383;
                                            }
                                            else {
                                                c.S5 = c.S5 & 16383;
                                                c.V0 = 2147745792;
                                                c.V0 = ram.ReadU32(c.V0 - 13920);
                                                if (c.V0 == 0) {
                                                    c.A0 = 1797;
                                                }
                                                else {
                                                    c.A0 = 1797;
                                                    c.V0 = 2147745792;
                                                    c.V0 = ram.ReadU32(c.V0 - 14372);
                                                    goto lbl_PlayHitSound;
                                                }
                                                c.V0 = ram.ReadU16(c.FP + 106);
                                                c.V0 = c.V0 & 128;
                                                if (c.V0 == 0) {
                                                    c.A0 = 1582;
                                                }
                                                else {
                                                    c.A0 = 1582;
                                                    c.V0 = 2147745792;
                                                    c.V0 = ram.ReadU32(c.V0 - 14372);
                                                    goto lbl_PlayHitSound;
                                                }
                                                c.V0 = 2147745792;
                                                c.V0 = ram.ReadU32(c.V0 - 14372);
                                                c.A0 = 1656;
                                                lbl_PlayHitSound:
                                                c.RA = 2149162340;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // A +62 of exactly 32766 is never reduced. Otherwise
                                            // the +72 byte gains bits by how +62 compares with the
                                            // damage: below twice the damage sets 3, below four
                                            // times sets 2, else sets 1. The damage is then
                                            // subtracted. Example: damage 20 with +62 = 30 sets 3
                                            // and leaves 10; 50 sets 2; 100 sets 1.
                                            c.V1 = (uint)(short)ram.ReadU16(c.S3 + 62);
                                            c.V0 = 32766;
                                            if (c.V1 == c.V0) {
                                                c.A0 = c.S5 & 65535;
                                            }
                                            else {
                                                c.A0 = c.S5 & 65535;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                if (c.V0 != 0) {
                                                    c.V0 = ram.ReadU8(c.S3 + 72);
                                                    c.V0 = c.V0 | 3;
                                                }
                                                else {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                    if (c.V0 != 0) {
                                                        c.V0 = ram.ReadU8(c.S3 + 72);
                                                        c.V0 = c.V0 | 2;
                                                    }
                                                    else {
                                                        c.V0 = ram.ReadU8(c.S3 + 72);
                                                        c.V0 = c.V0 | 1;
                                                    }
                                                }
                                                ram.WriteU8(c.S3 + 72, (byte)c.V0);
                                                c.V0 = ram.ReadU16(c.S3 + 62);
                                                c.V0 = c.V0 - c.S5;
                                                ram.WriteU16(c.S3 + 62, (ushort)c.V0);
                                            }
                                            // Source +66 bit 64 together with hit record +60 bit
                                            // 16 spawns a record through
                                            // RBO4_CreateEntityFromEntity with A0 = 13 at the
                                            // spawn position. Its +36 becomes 192, and its +48
                                            // becomes 1 when the spawn X is greater (signed) than
                                            // the target's +2.
                                            c.V0 = ram.ReadU16(c.FP + 66);
                                            c.V0 = c.V0 & 64;
                                            if (c.V0 != 0) {
                                                c.V0 = ram.ReadU16(c.S3 + 60);
                                                c.V0 = c.V0 & 16;
                                                if (c.V0 != 0) {
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - 22184;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149162500;
                                                    RBO4_AllocEntity(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0) {
                                                        c.A0 = 13;
                                                    }
                                                    else {
                                                        c.A0 = 13;
                                                        c.A1 = ram.ReadU32(c.SP + 40);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149162524;
                                                        RBO4_CreateEntityFromEntity(c, m);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)(short)ram.ReadU16(c.S7 - 60);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                        if (c.V1 == 0) {
                                                            c.V0 = 1;
                                                        }
                                                        else {
                                                            c.V0 = 1;
                                                            ram.WriteU16(c.S1 + 48, (ushort)c.V0);
                                                        }
                                                        ram.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                        c.A3 = ram.ReadU16(c.SP + 16);
                                                        c.V0 = 192;
                                                        ram.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                        ram.WriteU16(c.S1 + 36, (ushort)c.V0);
                                                    }
                                                }
                                            }
                                            lbl_CheckHealth:
                                            c.V0 = (uint)(short)ram.ReadU16(c.S3 + 62);
                                            if ((int)c.V0 <= 0) {
                                                c.S1 = c.S3;
                                            }
                                            else {
                                                c.S1 = c.S3;
                                                c.A1 = ram.ReadU16(c.FP + 58);
                                                c.A2 = 4194304;
                                                c.V1 = c.S1 + c.A1;
                                                while (true) {
                                                    Interrupts.Poll(c, m);
                                                    c.A0 = ram.ReadU8(c.FP + 73);
                                                    c.V0 = c.S3 < c.S1 ? 1u : 0u;
                                                    if (c.V0 == 0) {
                                                        ram.WriteU8(c.V1 + 109, (byte)c.A0);
                                                    }
                                                    else {
                                                        ram.WriteU8(c.V1 + 109, (byte)c.A0);
                                                        c.V0 = c.A0 + 1;
                                                        ram.WriteU8(c.V1 + 109, (byte)c.V0);
                                                    }
                                                    // Unless the target has bit 4194304 in +52, each
                                                    // ring record's +88 halfword takes the source's +88.
                                                    c.V0 = ram.ReadU32(c.S7 - 10);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0) {
                                                        c.V0 = ram.ReadU16(c.FP + 88);
                                                        ram.WriteU16(c.S1 + 88, (ushort)c.V0);
                                                    }
                                                    // A ring record with zero +106 and none of bits 0 to
                                                    // 3 in +52 loads +106 from its +22. Then bits 0 to 3
                                                    // of +52 are set, and +73 takes the result byte.
                                                    c.V0 = ram.ReadU16(c.S1 + 106);
                                                    if (c.V0 == 0) {
                                                        c.V0 = ram.ReadU32(c.S1 + 52);
                                                        c.V0 = c.V0 & 15;
                                                        if (c.V0 == 0) {
                                                            c.V0 = ram.ReadU16(c.S1 + 22);
                                                            ram.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = ram.ReadU32(c.S1 + 52);
                                                    c.A3 = ram.ReadU8(c.SP + 48);
                                                    c.V0 = c.V0 | 15;
                                                    ram.WriteU8(c.S1 + 73, (byte)c.A3);
                                                    ram.WriteU32(c.S1 + 52, c.V0);
                                                    // A null +96 goes to the next target. Coming back
                                                    // round to the hit record closes the ring; that path
                                                    // advances S7 by 188 itself, because it jumps past
                                                    // the usual step.
                                                    c.S1 = ram.ReadU32(c.S1 + 96);
                                                    if (c.S1 == 0) {
                                                        goto lbl_NextEntity;
                                                    }
                                                    if (c.S1 == c.S3) {
                                                        break;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.S7 = c.S7 + 188;
                                                goto lbl_AdvanceEntity;
                                            }
                                        }
                                        lbl_Killed:
                                        c.A0 = c.S3;
                                        c.RA = 2149162764;
                                        RBO4_PreventEntityFromRespawning(c, m);
                                        c.V0 = ram.ReadU16(c.S3 + 58);
                                        c.A0 = 2147745792;
                                        c.A0 = ram.ReadU32(c.A0 - 14328);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 3;
                                        c.V0 = ram.ReadU8(c.S3 + 72);
                                        c.V0 = c.V0 & 128;
                                        // Unless bit 128 of the +72 byte is set, the function at
                                        // 2147745792 - 14264 is called with the entry's +24 and
                                        // +22 halfwords.
                                        if (c.V0 != 0) {
                                            c.S6 = c.V1 + c.A0;
                                        }
                                        else {
                                            c.S6 = c.V1 + c.A0;
                                            c.A0 = ram.ReadU16(c.S6 + 24);
                                            c.A1 = ram.ReadU16(c.S6 + 22);
                                            c.V0 = 2147745792;
                                            c.V0 = ram.ReadU32(c.V0 - 14264);
                                            c.RA = 2149162836;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.V0 = ram.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 4096;
                                            // With bit 4096 in +52, the word at 2148073472 + 31732
                                            // is incremented only while it is at most 999998
                                            // (983040 | 16958), so it never goes past 999999.
                                            if (c.V0 == 0) {
                                                c.V0 = 983040;
                                            }
                                            else {
                                                c.V0 = 983040;
                                                c.A0 = 2148073472;
                                                c.A0 = c.A0 + 31732;
                                                c.V1 = ram.ReadU32(c.A0);
                                                c.V0 = c.V0 | 16958;
                                                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                                                if (c.V0 != 0) {
                                                    c.V0 = c.V1 + 1;
                                                }
                                                else {
                                                    c.V0 = c.V1 + 1;
                                                    ram.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 10 and 11 of the hit record's +52 (mask 3072) give
                                        // an index from 1 to 3 into the bytes at 2149056512 +
                                        // 2984. That byte is passed to the function at 2147745792
                                        // - 14216, and a drop is spawned when the low byte of
                                        // rand() is below its signed result. Example: result 64
                                        // and a low byte of 40 give a drop.
                                        c.V0 = ram.ReadU16(c.S3 + 52);
                                        c.S0 = c.V0 & 3072;
                                        if (c.S0 == 0) {
                                            c.S1 = c.S3;
                                        }
                                        else {
                                            c.S1 = c.S3;
                                            c.RA = 2149162916;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 2149056512;
                                            c.At = c.At + c.V1;
                                            c.A0 = ram.ReadU8(c.At + 2984);
                                            c.V1 = 2147745792;
                                            c.V1 = ram.ReadU32(c.V1 - 14216);
                                            c.S0 = c.V0 & 255;
                                            c.RA = 2149162952;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = (int)c.S0 < (int)c.V0 ? 1u : 0u;
                                            if (c.S0 == 0) {
                                                c.S1 = c.S3;
                                            }
                                            else {
                                                c.S1 = c.S3;
                                                c.A0 = 2148007936;
                                                c.A0 = c.A0 - 22184;
                                                c.A1 = c.A0 + 6016;
                                                c.RA = 2149162980;
                                                RBO4_AllocEntity(c, m);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0) {
                                                    c.S5 = 0;
                                                }
                                                else {
                                                    c.S5 = 0;
                                                    // Source kind 5 picks from halfword pairs
                                                    // (threshold, item) at 2149056512 + 3100. With r =
                                                    // rand() & 4095, pairs with a threshold below r are
                                                    // skipped, and the item after the first threshold at
                                                    // or above r is taken. Example: thresholds 1000 and
                                                    // 3000 with r = 2000 give the second item.
                                                    c.V1 = ram.ReadU16(c.SP + 24);
                                                    c.V0 = 5;
                                                    if (c.V1 == c.V0) {
                                                        c.S0 = 2149056512;
                                                        c.S0 = c.S0 + 3100;
                                                        c.RA = 2149163024;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & 4095;
                                                        while (true) {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = ram.ReadU16(c.S0);
                                                            c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                            if (c.V0 == 0) {
                                                                c.S0 = c.S0 + 2;
                                                                break;
                                                            }
                                                            c.S0 = c.S0 + 2;
                                                            c.S0 = c.S0 + 2;
                                                        }
                                                    }
                                                    else {
                                                        // Other kinds call the function at 2147745792 -
                                                        // 14212 with the table entry. Bit 64 of the result
                                                        // picks the entry's +26 item (371 becomes 362 when
                                                        // the word at 2147745792 - 16928 is zero) and,
                                                        // except in that case, loads S5 from the same +58
                                                        // table used for the bit array. Bit 32 picks +28.
                                                        // With neither bit, the result indexes halfwords at
                                                        // 2149056512 + 3036.
                                                        c.V0 = 2147745792;
                                                        c.V0 = ram.ReadU32(c.V0 - 14212);
                                                        c.A0 = c.S6;
                                                        c.RA = 2149163076;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = c.V1 & 64;
                                                        if (c.V0 == 0) {
                                                            c.S2 = c.V1;
                                                        }
                                                        else {
                                                            c.S2 = c.V1;
                                                            c.S2 = ram.ReadU16(c.S6 + 26);
                                                            c.V0 = 371;
                                                            c.V1 = c.S2 & 65535;
                                                            if (c.V1 == c.V0) {
                                                                c.V0 = 2147745792;
                                                                c.V0 = ram.ReadU32(c.V0 - 16928);
                                                                if (c.V0 == 0) {
                                                                    c.S2 = 362;
                                                                    goto lbl_DropChosen;
                                                                }
                                                            }
                                                            c.V0 = ram.ReadU16(c.S3 + 58);
                                                            c.V0 = c.V0 << 1;
                                                            c.At = 2149056512;
                                                            c.At = c.At + c.V0;
                                                            c.S5 = ram.ReadU16(c.At + 2184);
                                                            c.V0 = c.S2 & 65535;
                                                            goto lbl_SpawnDrop;
                                                        }
                                                        c.V0 = c.V1 & 32;
                                                        if (c.V0 == 0) {
                                                            c.V0 = c.S2 & 65535;
                                                            goto lbl_CommonDrop;
                                                        }
                                                        c.V0 = c.S2 & 65535;
                                                        c.S2 = ram.ReadU16(c.S6 + 28);
                                                        c.V0 = c.S2 & 65535;
                                                        goto lbl_SpawnDrop;
                                                    }
                                                    c.S2 = ram.ReadU16(c.S0);
                                                    c.V0 = c.S2 & 65535;
                                                    goto lbl_SpawnDrop;
                                                    lbl_CommonDrop:
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = ram.ReadU16(c.At + 3036);
                                                    lbl_DropChosen:
                                                    c.V0 = c.S2 & 65535;
                                                    lbl_SpawnDrop:
                                                    c.V0 = c.V0 < 128 ? 1u : 0u;
                                                    if (c.V0 != 0) {
                                                        c.A0 = 3;
                                                    }
                                                    else {
                                                        c.A0 = 3;
                                                        c.S2 = c.S2 - 128;
                                                        c.A0 = 10;
                                                    }
                                                    c.A1 = ram.ReadU32(c.SP + 40);
                                                    c.A2 = c.S1;
                                                    c.RA = 2149163264;
                                                    RBO4_CreateEntityFromEntity(c, m);
                                                    c.V1 = 4294705152;
                                                    c.V1 = c.V1 | 32768;
                                                    c.V0 = c.S5 & 65535;
                                                    // The drop gets S5 in its +148 word (0 unless the
                                                    // +26 path loaded it), the item in +48, and the
                                                    // constant 4294705152 | 32768 in +12.
                                                    ram.WriteU32(c.S1 + 148, c.V0);
                                                    ram.WriteU16(c.S1 + 48, (ushort)c.S2);
                                                    ram.WriteU32(c.S1 + 12, c.V1);
                                                }
                                                c.S1 = c.S3;
                                            }
                                        }
                                        // Each record in the killed record's +96 ring gets the
                                        // bits of 1048576 | 49408 set in +52 and the bits missing
                                        // from 3758030848 | 65535 cleared. A zero +106 is loaded
                                        // from +22, bits 0 to 3 of +52 are set, and +73 takes the
                                        // result byte.
                                        c.A1 = 1048576;
                                        c.A1 = c.A1 | 49408;
                                        c.A0 = 3758030848;
                                        c.A0 = c.A0 | 65535;
                                        do {
                                            Interrupts.Poll(c, m);
                                            c.V0 = ram.ReadU32(c.S1 + 52);
                                            c.V1 = ram.ReadU16(c.S1 + 106);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0) {
                                                ram.WriteU32(c.S1 + 52, c.V0);
                                            }
                                            else {
                                                ram.WriteU32(c.S1 + 52, c.V0);
                                                c.V0 = ram.ReadU16(c.S1 + 22);
                                                ram.WriteU16(c.S1 + 106, (ushort)c.V0);
                                            }
                                            c.V0 = ram.ReadU32(c.S1 + 52);
                                            c.A3 = ram.ReadU8(c.SP + 48);
                                            c.V0 = c.V0 | 15;
                                            ram.WriteU8(c.S1 + 73, (byte)c.A3);
                                            ram.WriteU32(c.S1 + 52, c.V0);
                                            c.S1 = ram.ReadU32(c.S1 + 96);
                                            if (c.S1 == 0) {
                                                goto lbl_NextEntity;
                                            }
                                        } while (c.S1 != c.S3);
                                        c.S7 = c.S7 + 188;
                                        goto lbl_AdvanceEntity;
                                        lbl_NoDamage:
                                        c.V1 = ram.ReadU8(c.S3 + 72);
                                        c.V0 = c.V1 & 15;
                                        if (c.V0 != 0) {
                                            c.V0 = c.V1 | 16;
                                        }
                                        else {
                                            c.V0 = c.V1 | 16;
                                            ram.WriteU8(c.S3 + 72, (byte)c.V0);
                                        }
                                        // A hit record with bit 16 in +52 hit by a source with
                                        // nonzero +64 calls the function at 2147745792 - 14372
                                        // with A0 = 1553.
                                        c.V0 = ram.ReadU32(c.S3 + 52);
                                        c.V0 = c.V0 & 16;
                                        if (c.V0 == 0) {
                                            c.S1 = c.S3;
                                        }
                                        else {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)ram.ReadU16(c.FP + 64);
                                            if (c.V0 != 0) {
                                                c.V0 = 2147745792;
                                                c.V0 = ram.ReadU32(c.V0 - 14372);
                                                c.A0 = 1553;
                                                c.RA = 2149163476;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Countdown bytes for the ring are set as on the damage
                                        // path, value plus one for higher addresses. When the
                                        // target's +62 is 32767, only ring records whose own +62
                                        // is also 32767 are updated. The walk stops at a null +96
                                        // or back at the hit record.
                                        c.A1 = ram.ReadU16(c.FP + 58);
                                        do {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)ram.ReadU16(c.S7);
                                            c.A3 = 32767;
                                            if (c.V1 == c.A3) {
                                                c.V0 = (uint)(short)ram.ReadU16(c.S1 + 62);
                                                if (c.V0 != c.V1) {
                                                    goto lbl_NextPart;
                                                }
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = ram.ReadU8(c.FP + 73);
                                            c.V0 = c.S3 < c.S1 ? 1u : 0u;
                                            if (c.V0 == 0) {
                                                ram.WriteU8(c.V1 + 109, (byte)c.A0);
                                            }
                                            else {
                                                ram.WriteU8(c.V1 + 109, (byte)c.A0);
                                                c.V0 = c.A0 + 1;
                                                ram.WriteU8(c.V1 + 109, (byte)c.V0);
                                            }
                                            lbl_NextPart:
                                            c.S1 = ram.ReadU32(c.S1 + 96);
                                        } while (c.S1 != 0 && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
                lbl_NextEntity:
                c.S7 = c.S7 + 188;
                lbl_AdvanceEntity:
                c.A3 = ram.ReadU32(c.SP + 40);
                // Targets run up to 2148007936 - 16168. SP+40 is updated only while the loop
                // continues.
                c.V0 = 2148007936;
                c.V0 = c.V0 - 16168;
                c.A3 = c.A3 + 188;
                c.V0 = c.A3 < c.V0 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                ram.WriteU32(c.SP + 40, c.A3);
            }
            ram.WriteU32(c.SP + 40, c.A3);
        }
        // Closing pass over the same 52-byte node list. Every node whose +50 is not 8 uses its +19
        // counter to copy one byte from 2149056512 + 2988 into +36 and +12 and one from 2149056512
        // + 2996 into +25 and +13, with 32 added for +48 and +24 and for +49 and +37.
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
        }
        else {
            c.A1 = 8;
            do {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.S0 + 50);
                if (c.V0 != c.A1) {
                    c.A3 = ram.ReadU8(c.S0 + 19);
                    ram.WriteU8(c.SP + 48, (byte)c.A3);
                    // SP+48 is reused here as a spill for the node's counter.
                    c.A0 = ram.ReadU8(c.SP + 48);
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V0 = ram.ReadU8(c.At + 2988);
                    c.V1 = c.V0 + 32;
                    ram.WriteU8(c.S0 + 36, (byte)c.V0);
                    ram.WriteU8(c.S0 + 12, (byte)c.V0);
                    ram.WriteU8(c.S0 + 48, (byte)c.V1);
                    ram.WriteU8(c.S0 + 24, (byte)c.V1);
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V0 = ram.ReadU8(c.At + 2996);
                    c.A3 = c.A3 + 1;
                    ram.WriteU8(c.SP + 48, (byte)c.A3);
                    c.V1 = c.V0 + 32;
                    ram.WriteU8(c.S0 + 25, (byte)c.V0);
                    ram.WriteU8(c.S0 + 13, (byte)c.V0);
                    ram.WriteU8(c.S0 + 49, (byte)c.V1);
                    ram.WriteU8(c.S0 + 37, (byte)c.V1);
                    c.V0 = ram.ReadU8(c.SP + 48);
                    // The counter advances by one per pass while the result stays below 7. On
                    // reaching 7 the node's +50 is set back to 8, making it available to the hit
                    // path again, and +19 keeps its last value until the hit path resets it.
                    c.V0 = c.V0 < 7 ? 1u : 0u;
                    if (c.V0 == 0) {
                        ram.WriteU16(c.S0 + 50, (ushort)c.A1);
                    }
                    else {
                        c.A3 = ram.ReadU8(c.SP + 48);
                        ram.WriteU8(c.S0 + 19, (byte)c.A3);
                    }
                }
                c.S0 = ram.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // Epilogue: restores the registers saved in the prologue and releases the 96-byte frame.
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
