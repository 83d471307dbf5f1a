/*
 * Runs one update of an entity whose record address arrives in A0 and stays in S2 for the whole
 * call, working only through the CpuContext registers and the PSMemory view of memory. Two
 * pre-checks come first: bit 0x100 of the word at offset 52, and the low nibble of byte 72. Either
 * can call SetStep_no3 before the halfword at offset 44 indexes a table of target addresses, and
 * each target is matched to a label inside this method. The handlers share the entity fields, the
 * base pointer kept in S0, the registers S1 and S3, and a 184-byte stack frame. Most paths finish
 * at block_238, which copies parts of a 16-byte table row chosen from the halfword at offset 86;
 * the teardown path destroys this entity and the one 188 bytes after it, then skips block_238.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWarg(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if the memory object passed in is not a PSMemory.
        PSMemory mem = (PSMemory) m;

        // Frame layout: 160–176 hold the saved S0–S3 and RA, 128–135 hold the 8 bytes copied
        // below, and 32–123 receive the 92-byte block that the block_239 path builds for
        // SetDrawEnv.
        c.SP -= 184;
        mem.WriteU32(c.SP + 168, c.S2);
        // Every field access below is relative to S2, and S2 + 188 addresses the second entity
        // that block_131 creates and block_234 destroys.
        c.S2  = c.A0;
        mem.WriteU32(c.SP + 176, c.RA);
        mem.WriteU32(c.SP + 172, c.S3);
        mem.WriteU32(c.SP + 164, c.S1);
        mem.WriteU32(c.SP + 160, c.S0);
        c.A1  = 0x801b_0000;
        c.A1  = unchecked(c.A1 + 30460);
        c.V0  = mem.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0  = mem.ReadWordRight(c.V0, c.A1);
        c.V1  = mem.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1  = mem.ReadWordRight(c.V1, c.A1 + 4);
        mem.WriteWordLeft(c.SP + 131, c.V0);
        mem.WriteWordRight(c.SP + 128, c.V0);
        mem.WriteWordLeft(c.SP + 135, c.V1);
        mem.WriteWordRight(c.SP + 132, c.V1);
        c.S0  = 0x8007_0000;
        c.S0 = unchecked(c.S0 + 12420);
        c.V0  = mem.ReadU32(c.S2 + 52);
        c.V1  = mem.ReadU16(c.S2 + 44);
        c.V0  = c.V0 & 0x100;
        if (c.V0 == 0) {
            c.V0 = 11;
        }
        else {
            c.V0 = 11;
            c.V1 &= 0xffff;
            // Step 11 is the step this branch sets, so an entity already in it is not re-entered
            // every call.
            if (c.V1 == c.V0) {
                goto block_32;
            }
            // Subtracting 43 and comparing unsigned accepts only 43..48: 45 gives 2 and toggles
            // bit 0 of +20, while 40 wraps to 0xfffffffd and fails.
            c.V0  = mem.ReadU16(c.S2 + 86);
            c.V0  = unchecked(c.V0 - 43);
            c.V0  = (uint) (c.V0 < 6 ? 1: 0);
            if (c.V0 != 0) {
                c.V0  = mem.ReadU16(c.S2 + 20);
                c.V0  = (uint) (c.V0 ^ 1);
                mem.WriteU16(c.S2 + 20, (ushort) c.V0);
            }
            c.V0  = mem.ReadU16(c.S2 + 2);
            // Clears the words at +8 and +12, and records +2 and +6 plus the base halfwords as
            // +136 and +138; block_239 later subtracts the same base values again.
            mem.WriteU32(c.S2 + 8, 0);
            mem.WriteU32(c.S2 + 12, 0);
            c.V1  = 0x8007_0000;
            c.V1  = mem.ReadU16(c.V1 + 12430);
            c.V0 = unchecked(c.V0 + c.V1);
            mem.WriteU16(c.S2 + 136, (ushort) c.V0);
            c.V0  = mem.ReadU16(c.S2 + 6);
            c.V1  = 0x8007_0000;
            c.V1  = mem.ReadU16(c.V1 + 12434);
            c.V0 = unchecked(c.V0 + c.V1);
            mem.WriteU16(c.S2 + 138, (ushort) c.V0);
            // The word at 0x8004_0000 − 14372 is a function pointer called with one code in A0;
            // the same pointer is called with 0x782, 0x781 and 0x780 further down.
            c.V0  = 0x8004_0000;
            c.V0  = mem.ReadU32(c.V0 - 14372);
            c.A0  = 0x697;
            c.RA  = 0x801c_f820;
            Dispatcher.Call(c, m, c.V0);
            c.A0  = 11;
            goto block_30;
        }
        // A zero low nibble in byte 72 leaves the step unchanged and goes straight to dispatch.
        c.V0  = mem.ReadU8(c.S2 + 72);
        c.V0 &= 15;
        if (c.V0 == 0) {
            goto block_32;
        }
        // The shift pair sign-extends +134. Values of 16 or more are halved; the sign-bit add only
        // matters for negatives, which never reach it, so 40 becomes 20 and 17 becomes 8.
        c.V0  = mem.ReadU16(c.S2 + 134);
        c.A1  = c.V0 << 16;
        c.A0  = (uint) ((int) c.A1 >> 16);
        c.V0  = (uint) ((int) c.A0 < 16 ? 1: 0);
        if (c.V0 != 0) {
            c.V0  = unchecked(c.V1 - 2);
        }
        else {
            c.V0  = unchecked(c.V1 - 2);
            c.V0  = c.A1 >> 31;
            c.V0  = unchecked(c.A0 + c.V0);
            c.V0  = (uint) ((int) c.V0 >> 1);
            mem.WriteU16(c.S2 + 134, (ushort) c.V0);
            c.V0  = unchecked(c.V1 - 2);
        }
        c.V0 &= 0xffff;
        c.V0  = (uint) (c.V0 < 2 ? 1: 0);
        if (c.V0 != 0) {
            c.A0 = 10;
        }
        else {
            c.A0 = 10;
            c.V1 &= 0xffff;
            c.V0 = 7;
            if (c.V1 != c.V0) {
                goto block_32;
            }
        }
        block_30:
        c.RA  = 0x801c_f894;
        SetStep_no3(c, m);
        block_32:
        c.V1  = mem.ReadU16(c.S2 + 44);
        // Steps 13 and above get no handler but still get block_238 processing.
        c.V0  = (uint) (c.V1 < 13 ? 1: 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto block_238;
        }
        else {
            c.V0 = c.V1 << 2;
            // Each table entry is a word at 0x801b_0000 + 30468 + step × 4, so step 2 reads offset
            // 30476. The comparisons map each known value to a label.
            c.At  = 0x801b_0000;
            c.At = unchecked(c.At + c.V0);
            c.V0  = mem.ReadU32(c.At + 30468);
            uint v0Tmp = c.V0;
            if (v0Tmp <= 0x801c_fbf8) {
                if (v0Tmp <= 0x801c_f930) {
                    if (v0Tmp == 0x801c_f8c0) {
                        goto block_131;
                    }
                    if (v0Tmp == 0x801c_f930) {
                        goto block_136;
                    }
                }
                else {
                    if (v0Tmp == 0x801c_f97c) {
                        goto block_170;
                    }
                    if (v0Tmp == 0x801c_f9b8) {
                        goto block_171;
                    }
                    if (v0Tmp == 0x801c_fbf8) {
                        goto block_196;
                    }
                }
            }
            else if (v0Tmp <= 0x801c_fdf0) {
                if (v0Tmp == 0x801c_fc38) {
                    goto block_201;
                }
                if (v0Tmp == 0x801c_fd6c) {
                    goto block_211;
                }
                if (v0Tmp == 0x801c_fdf0) {
                    goto block_216;
                }
            }
            else {
                if (v0Tmp == 0x801c_fe00) {
                    goto block_242;
                }
                if (v0Tmp == 0x801c_ffc4) {
                    goto block_239;
                }
                if (v0Tmp == 0x801d_03e0) {
                    goto block_238;
                }
            }
            // A value matching none of the labels is passed to Dispatcher.Call, and the method
            // returns straight after it.
            Dispatcher.Call(c, m, c.V0);
            return;
        }
        // S1 = S2 + 188 is saved at +96 and passed with 75 to CreateEntityFromCurrentEntity_no3.
        // Offsets 280 and 284 are S1 + 92 and S1 + 96, so the second entity's field 96 holds this
        // entity's address, just as this one's field 96 holds the second's.
        block_131:
        c.S1  = unchecked(c.S2 + 188);
        c.A0 = 75;
        c.A1  = c.S1;
        mem.WriteU32(c.S2 + 96, c.A1);
        c.RA  = 0x801c_f8d4;
        CreateEntityFromCurrentEntity_no3(c, m);
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 2972);
        mem.WriteU32(c.S2 + 280, c.S2);
        c.RA  = 0x801c_f8e4;
        InitializeEntity_no3(c, m);
        mem.WriteU32(c.S2 + 284, c.S2);
        c.RA  = 0x801c_f8ec;
        Dispatcher.Call(c, m, 0x801c_4fd4);
        c.V0  = (uint) (c.V0 ^ 1);
        c.V0 &= 1;
        mem.WriteU16(c.S2 + 20, (ushort) c.V0);
        c.V0  = mem.ReadU16(c.S2 + 20);
        if (c.V0 != 0) {
            c.V0  = mem.ReadU16(c.S2 + 2);
            c.V0 = unchecked(c.V0 - 32);
        }
        else {
            c.V0  = mem.ReadU16(c.S2 + 2);
            c.V0 = unchecked(c.V0 + 32);
        }
        mem.WriteU16(c.S2 + 2, (ushort) c.V0);
        c.V0 = 64;
        mem.WriteU16(c.S2 + 134, (ushort) c.V0);
        goto block_238;
        // Calls 0x801c_4d94 with a table at 0x8018_0000 + 12540 and the entity. When bit 0 of the
        // 0x801c_5074 result is set, it moves to step 2 and stores +2 plus base[10] as the
        // reference at +132.
        block_136:
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12540);
        c.A1  = c.S2;
        c.RA  = 0x801c_f940;
        Dispatcher.Call(c, m, 0x801c_4d94);
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12924);
        c.RA  = 0x801c_f950;
        Dispatcher.Call(c, m, 0x801c_5074);
        c.V0 &= 1;
        if (c.V0 == 0) {
            goto block_238;
        }
        c.A0 = 2;
        c.RA  = 0x801c_f964;
        SetStep_no3(c, m);
        c.V0  = mem.ReadU16(c.S2 + 2);
        c.V1  = mem.ReadU16(c.S0 + 10);
        c.V0 = unchecked(c.V0 + c.V1);
        mem.WriteU16(c.S2 + 132, (ushort) c.V0);
        goto block_238;
        // The signed compare also sends negative results below 128 to block_208, as does a nonzero
        // byte 72; both set step 7.
        block_170:
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12540);
        c.A1  = c.S2;
        c.RA  = 0x801c_f98c;
        Dispatcher.Call(c, m, 0x801c_4d94);
        c.RA  = 0x801c_f994;
        Dispatcher.Call(c, m, 0x801c_4f64);
        c.V0  = (uint) ((int) c.V0 < 128 ? 1: 0);
        if (c.V0 != 0) {
            goto block_208;
        }
        c.V0  = mem.ReadU8(c.S2 + 72);
        if (c.V0 != 0) {
            goto block_208;
        }
        goto block_238;
        // S1 = +132 − +2 − base[10], for example 300 − 250 − 20 = 30. S3 keeps a copy for the
        // range test at block_207.
        block_171:
        c.A0  = c.S2;
        c.RA  = 0x801c_f9c0;
        func_801CF6D8(c, m);
        c.V0  = mem.ReadU16(c.S2 + 132);
        c.V1  = mem.ReadU16(c.S2 + 2);
        c.A0  = mem.ReadU16(c.S0 + 10);
        c.V0 = unchecked(c.V0 - c.V1);
        c.S1 = unchecked(c.V0 - c.A0);
        // A nonzero signed counter at +128 is decremented by one per call, clears +82, and skips
        // the rest of the handler.
        c.V0  = (uint) ((short) mem.ReadU16(c.S2 + 128));
        c.S3 = c.S1;
        if (c.V0 == 0) {
            c.V1  = c.V0;
        }
        else {
            c.V1 = c.V0;
            c.V0 = unchecked(c.V1 - 1);
            mem.WriteU16(c.S2 + 128, (ushort) c.V0);
            mem.WriteU16(c.S2 + 82, (ushort) 0);
            goto block_238;
        }
        // Byte +124 selects one of two table-and-sign sets; the crossing cases below flip it
        // between 0 and 1.
        c.V0  = mem.ReadU8(c.S2 + 124);
        if (c.V0 == 0) {
            c.A0  = 0x8018_0000;
            c.A0 = unchecked(c.A0 + 12476);
            c.A1  = c.S2;
            c.RA  = 0x801c_fa14;
            Dispatcher.Call(c, m, 0x801c_4d94);
            // Continues when the result's low byte is zero or bit 7 is set; any other nonzero
            // result goes to block_207 with +8 and +80 unchanged.
            c.V1  = c.V0;
            c.V0  = c.V1 & 0xff;
            if (c.V0 == 0) {
                c.V0 = c.V1 & 128;
            }
            else {
                c.V0 = c.V1 & 128;
                if (c.V0 == 0) {
                    goto block_207;
                }
            }
            // S0 = byte +80 − 1 indexes words at 0x8018_0000 + 12940: +80 = 3 gives index 2 and
            // byte offset 8. +80 = 0 gives S0 & 255 = 255, which is offset 1020.
            c.V0  = mem.ReadU8(c.S2 + 80);
            c.V1  = mem.ReadU16(c.S2 + 20);
            if (c.V1 == 0) {
                c.S0 = unchecked(c.V0 - 1);
            }
            else {
                c.S0 = unchecked(c.V0 - 1);
                c.V0 = c.S0 & 255;
                c.V0 = c.V0 << 2;
                c.At = 0x8018_0000;
                c.At = unchecked(c.At + c.V0);
                c.V0 = mem.ReadU32(c.At + 12940);
                mem.WriteU32(c.S2 + 8, c.V0);
                // With +20 nonzero the table value is used as is, and a crossing needs (short)S1 <
                // −16. A crossing sets +124 = 1 and +128 = 16, and block_206 then rewrites +80.
                c.V0 = c.S1 << 16;
                c.V0  = (uint) ((int) c.V0 >> 16);
                c.V0  = (uint) ((int) c.V0 < -16 ? 1: 0);
                if (c.V0 == 0) {
                    c.V0 = 1;
                    goto block_207;
                }
                c.V0 = 1;
                c.V1  = mem.ReadU16(c.S2 + 80);
                mem.WriteU8(c.S2 + 124, (byte) c.V0);
                c.V0 = 16;
                mem.WriteU16(c.S2 + 128, (ushort) c.V0);
                c.V0 = 7;
                goto block_206;
            }
            // With +20 zero the table value is negated, and a crossing needs (short)S1 ≥ 17.
            c.V0 = c.S0 & 255;
            c.V0 = c.V0 << 2;
            c.At = 0x8018_0000;
            c.At = unchecked(c.At + c.V0);
            c.V0 = mem.ReadU32(c.At + 12940);
            c.V0 = unchecked(0 - c.V0);
            mem.WriteU32(c.S2 + 8, c.V0);
            c.V0 = c.S1 << 16;
            c.V0  = (uint) ((int) c.V0 >> 16);
            c.V0  = (uint) ((int) c.V0 < 17 ? 1: 0);
            if (c.V0 != 0) {
                c.V0 = 1;
                goto block_207;
            }
            c.V0 = 1;
            c.V1  = mem.ReadU16(c.S2 + 80);
            mem.WriteU8(c.S2 + 124, (byte) c.V0);
            c.V0 = 16;
            mem.WriteU16(c.S2 + 128, (ushort) c.V0);
            c.V0 = 7;
        }
        else {
            // In the +124 ≠ 0 set, a low byte of 1 skips ahead. The 12964 table uses the opposite
            // sign rule from the 12940 one, negating when +20 is nonzero, and a crossing clears
            // +124 through block_203.
            c.A0  = 0x8018_0000;
            c.A0 = unchecked(c.A0 + 12508);
            c.A1  = c.S2;
            c.RA  = 0x801c_fae4;
            Dispatcher.Call(c, m, 0x801c_4d94);
            c.V0 &= 255;
            c.V1 = 1;
            if (c.V0 == c.V1) {
                goto block_207;
            }
            c.V0  = mem.ReadU8(c.S2 + 80);
            c.V1  = mem.ReadU16(c.S2 + 20);
            if (c.V1 == 0) {
                c.S0 = unchecked(c.V0 - 1);
            }
            else {
                c.S0 = unchecked(c.V0 - 1);
                c.V0 = c.S0 & 255;
                c.V0 = c.V0 << 2;
                c.At = 0x8018_0000;
                c.At = unchecked(c.At + c.V0);
                c.V0 = mem.ReadU32(c.At + 12964);
                c.V0 = unchecked(0 - c.V0);
                mem.WriteU32(c.S2 + 8, c.V0);
                c.V0 = c.S1 << 16;
                c.V0  = (uint) ((int) c.V0 >> 16);
                c.V0  = (uint) ((int) c.V0 < 17 ? 1: 0);
                if (c.V0 != 0) {
                    goto block_207;
                }
                goto block_203;
            }
            c.V0 = c.S0 & 255;
            c.V0 = c.V0 << 2;
            c.At = 0x8018_0000;
            c.At = unchecked(c.At + c.V0);
            c.V0 = mem.ReadU32(c.At + 12964);
            mem.WriteU32(c.S2 + 8, c.V0);
            c.V0 = c.S1 << 16;
            c.V0  = (uint) ((int) c.V0 >> 16);
            c.V0  = (uint) ((int) c.V0 < -16 ? 1: 0);
            if (c.V0 == 0) {
                goto block_207;
            }
            block_203:
            c.V1  = mem.ReadU16(c.S2 + 80);
            c.V0 = 16;
            mem.WriteU16(c.S2 + 128, (ushort) c.V0);
            c.V0 = 7;
            mem.WriteU8(c.S2 + 124, (byte) 0);
        }
        // +80 becomes 7 minus its old value, with V1 holding that old halfword, so 3 and 4 swap: 3
        // → 4 and 4 → 3.
        block_206:
        c.V0  = unchecked(c.V0 - c.V1);
        mem.WriteU16(c.S2 + 80, (ushort) c.V0);
        // Collision processing with the table at 0x8018_0000 + 12916 comes first. A nonzero
        // counter at +130 is then decremented, ending the handler; otherwise +20 is compared with
        // the 0x801c_4fd4 result, and equality sets step 5.
        block_207:
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12916);
        c.RA  = 0x801c_fba0;
        UnkCollisionFunc2_no3(c, m);
        c.V0  = (uint) ((short) mem.ReadU16(c.S2 + 130));
        if (c.V0 != 0) {
            c.V1 = c.V0;
            goto block_223;
        }
        c.V1  = c.V0;
        c.S0  = mem.ReadU16(c.S2 + 20);
        c.RA  = 0x801c_fbbc;
        Dispatcher.Call(c, m, 0x801c_4fd4);
        if (c.S0 == c.V0) {
            goto block_225;
        }
        // When +134 is zero, func_801CF58C runs. Otherwise (S3 + 15) & 0xffff < 31 accepts S3 from
        // −15 to 15: −15 gives 0 and passes, 16 gives 31 and −16 gives 0xffff, and both fail. A
        // pass clears +8 and sets step 7.
        c.V0  = (uint) ((short) mem.ReadU16(c.S2 + 134));
        if (c.V0 == 0) {
            c.V0 = unchecked(c.S3 + 15);
            goto block_227;
        }
        c.V0 = unchecked(c.S3 + 15);
        c.V0 &= 0xffff;
        c.V0  = (uint) (c.V0 < 31 ? 1: 0);
        if (c.V0 == 0) {
            goto block_238;
        }
        mem.WriteU32(c.S2 + 8, 0);
        block_208:
        c.A0 = 7;
        c.RA  = 0x801c_fbf0;
        SetStep_no3(c, m);
        goto block_238;
        // A zero result from 0x801c_4d94 with table 12592 sets +86 to 14, toggles bit 0 of +20 and
        // calls 0x801c_f5e0 on the entity.
        block_196:
        c.A0  = c.S2;
        c.RA  = 0x801c_fc00;
        func_801CF6D8(c, m);
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12592);
        c.A1  = c.S2;
        c.RA  = 0x801c_fc10;
        Dispatcher.Call(c, m, 0x801c_4d94);
        if (c.V0 != 0) {
            c.A0  = c.S2;
            goto block_238;
        }
        c.A0  = c.S2;
        c.V0  = mem.ReadU16(c.S2 + 20);
        c.V1 = 14;
        mem.WriteU16(c.S2 + 86, (ushort) c.V1);
        c.V0  = (uint) (c.V0 ^ 1);
        mem.WriteU16(c.S2 + 20, (ushort) c.V0);
        c.RA  = 0x801c_fc30;
        Dispatcher.Call(c, m, 0x801c_f5e0);
        goto block_238;
        // Sub-state +46 drives this step: 0 runs the countdown below, 1 goes to block_235, and any
        // other value ends the handler.
        block_201:
        c.V1  = mem.ReadU16(c.S2 + 46);
        if (c.V1 == 0) {
            c.V0 = 1;
        }
        else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.S1 = unchecked(c.S2 + 188);
                goto block_235;
            }
            c.S1 = unchecked(c.S2 + 188);
            goto block_238;
        }
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12664);
        c.A1  = c.S2;
        c.RA  = 0x801c_fc68;
        Dispatcher.Call(c, m, 0x801c_4d94);
        c.V0  = mem.ReadU16(c.S2 + 128);
        c.V0 = unchecked(c.V0 - 1);
        mem.WriteU16(c.S2 + 128, (ushort) c.V0);
        // Only the low 16 bits are tested. +128 = 1 reaches 0 and calls 0x801c_58c4(1), while +128
        // = 0 wraps to 0xffff and does not.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto block_238;
        }
        c.A0 = 1;
        c.RA  = 0x801c_fc8c;
        Dispatcher.Call(c, m, 0x801c_58c4);
        goto block_238;
        // S0 keeps the call result for block_236. A nonzero +8 moves 24576 toward zero by sign, so
        // 65536 becomes 40960 and −65536 becomes −40960. A zero +8 instead copies +64/+66 into
        // +252/+254, which are the second entity's +64/+66.
        block_235:
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12616);
        c.A1  = c.S2;
        c.RA  = 0x801c_fca4;
        Dispatcher.Call(c, m, 0x801c_4d94);
        c.V1  = mem.ReadU32(c.S2 + 8);
        if (c.V1 == 0) {
            c.S0 = c.V0;
        }
        else {
            c.S0 = c.V0;
            if ((int) c.V1 >= 0) {
                c.V0 = unchecked(c.V1 - 24576);
            }
            else {
                c.V0 = unchecked(c.V1 - 24576);
                c.V0 = unchecked(c.V1 + 24576);
                mem.WriteU32(c.S2 + 8, c.V0);
                goto block_236;
            }
            mem.WriteU32(c.S2 + 8, c.V0);
            goto block_236;
        }
        c.V0  = mem.ReadU16(c.S2 + 66);
        c.V1  = mem.ReadU16(c.S2 + 64);
        mem.WriteU16(c.S2 + 254, (ushort) c.V0);
        mem.WriteU16(c.S2 + 252, (ushort) c.V1);
        // When bit 7 of S0 is set and +80 is 7, +8 becomes 0x60000, or −0x60000 when +20 is zero.
        // The pointer is called with 0x782, and the halfwords at 7046 and 7048 of the record
        // addressed by the word at 0x8004_0000 − 14328 go to the second entity's +64 and +66.
        block_236:
        c.V0  = c.S0 & 128;
        if (c.V0 == 0) {
            c.V0 = 7;
        }
        else {
            c.V0 = 7;
            c.V1  = mem.ReadU16(c.S2 + 80);
            if (c.V1 == c.V0) {
                c.V0  = mem.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = 0x60000;
                }
                else {
                    c.V0 = 0xfffa_0000;
                }
                mem.WriteU32(c.S2 + 8, c.V0);
                c.V0 = 0x8004_0000;
                c.V0  = mem.ReadU32(c.V0 - 14372);
                c.A0 = 0x782;
                c.RA  = 0x801c_fd30;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x8004_0000;
                c.V1  = mem.ReadU32(c.V1 - 14328);
                c.V0  = mem.ReadU16(c.V1 + 7048);
                mem.WriteU16(c.S1 + 66, (ushort) c.V0);
                c.V0  = mem.ReadU16(c.V1 + 7046);
                mem.WriteU16(c.S1 + 64, (ushort) c.V0);
            }
        }
        // The low byte of the saved result feeds block_221, where zero calls 0x801c_f5e0.
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12916);
        c.RA  = 0x801c_fd64;
        UnkCollisionFunc2_no3(c, m);
        c.V0  = c.S0 & 255;
        goto block_221;
        // +128 counts up on every call in this step. The +130 countdown and the step-5 and
        // func_801CF58C exits are shared with block_207.
        block_211:
        c.V0  = mem.ReadU16(c.S2 + 128);
        c.A0  = c.S2;
        c.V0 = unchecked(c.V0 + 1);
        mem.WriteU16(c.S2 + 128, (ushort) c.V0);
        c.RA  = 0x801c_fd80;
        func_801CF6D8(c, m);
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12672);
        c.A1  = c.S2;
        c.RA  = 0x801c_fd90;
        Dispatcher.Call(c, m, 0x801c_4d94);
        c.V0  = (uint) ((short) mem.ReadU16(c.S2 + 130));
        if (c.V0 == 0) {
            c.V1  = c.V0;
            goto block_217;
        }
        c.V1 = c.V0;
        // Reached only with a nonzero +130, so the counter stops at zero.
        block_223:
        c.V0 = unchecked(c.V1 - 1);
        mem.WriteU16(c.S2 + 130, (ushort) c.V0);
        goto block_238;
        // When +20 equals the 0x801c_4fd4 result, step 5 is set; otherwise func_801CF58C runs only
        // while the signed +134 is zero.
        block_217:
        c.S0  = mem.ReadU16(c.S2 + 20);
        c.RA  = 0x801c_fdb8;
        Dispatcher.Call(c, m, 0x801c_4fd4);
        if (c.S0 != c.V0) {
            goto block_219;
        }
        block_225:
        c.A0 = 5;
        c.RA  = 0x801c_fdc8;
        SetStep_no3(c, m);
        goto block_238;
        block_219:
        c.V0  = (uint) ((short) mem.ReadU16(c.S2 + 134));
        if (c.V0 != 0) {
            goto block_238;
        }
        block_227:
        c.A0  = c.S2;
        c.RA  = 0x801c_fde8;
        func_801CF58C(c, m);
        goto block_238;
        // Loads table 12704 and joins block_222, which calls 0x801c_4d94 with the entity and calls
        // 0x801c_f5e0 on a zero result.
        block_216:
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12704);
        goto block_222;
        block_242:
        c.A0  = c.S2;
        c.RA  = 0x801c_fe08;
        func_801CF6D8(c, m);
        c.V1  = mem.ReadU16(c.S2 + 46);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint) ((int) c.V1 < 2 ? 1: 0);
        }
        else {
            c.V0 = (uint) ((int) c.V1 < 2 ? 1: 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto block_238;
                }
            }
            else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto block_238;
                }
                goto block_220;
            }
            c.A0 = 1;
            c.RA  = 0x801c_fe4c;
            Dispatcher.Call(c, m, 0x801c_58c4);
            c.V0 = 0x8004_0000;
            c.V0  = mem.ReadU32(c.V0 - 14372);
            c.A0 = 0x781;
            c.RA  = 0x801c_fe60;
            Dispatcher.Call(c, m, c.V0);
            c.V0  = mem.ReadU16(c.S2 + 20);
            if (c.V0 == 0) {
                c.V0 = 0xfffe_0000;
            }
            else {
                c.V0 = 0xfffe_0000;
                mem.WriteU32(c.S2 + 8, c.V0);
                goto block_238;
            }
            c.V0 = 0x2_0000;
            mem.WriteU32(c.S2 + 8, c.V0);
            goto block_238;
        }
        // A nonzero +8 changes by 8192 per call, added when +20 is nonzero and subtracted
        // otherwise. Two calls to 0x801c_8c84 follow it.
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12916);
        c.RA  = 0x801c_fe94;
        UnkCollisionFunc2_no3(c, m);
        c.V1  = mem.ReadU32(c.S2 + 8);
        if (c.V1 != 0) {
            c.V0  = mem.ReadU16(c.S2 + 20);
            if (c.V0 == 0) {
                c.V0 = unchecked(c.V1 + 8192);
            }
            else {
                c.V0 = unchecked(c.V1 + 8192);
                mem.WriteU32(c.S2 + 8, c.V0);
                c.RA  = 0x801c_febc;
                Random_no3(c, m);
                // Each call passes the entity, 1, 1 and an A3 value, with 0x26, a random 1..4
                // (rand & 3, plus 1) and a signed value written at SP+16, 20 and 24. This side
                // uses A3 −32 then 2 with −4; the other uses −2 then 32 with 4.
                c.A0  = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0xffff_ffe0;
                c.S1 = 0x26;
                c.V0 &= 3;
                c.V0 = unchecked(c.V0 + 1);
                c.S0 = 0xffff_fffc;
                mem.WriteU32(c.SP + 16, c.S1);
                mem.WriteU32(c.SP + 20, c.V0);
                mem.WriteU32(c.SP + 24, c.S0);
                c.RA  = 0x801c_feec;
                Dispatcher.Call(c, m, 0x801c_8c84);
                c.RA  = 0x801c_fef4;
                Random_no3(c, m);
                c.A0  = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 2;
                goto block_233;
            }
            c.V0 = unchecked(c.V1 - 8192);
            mem.WriteU32(c.S2 + 8, c.V0);
            c.RA  = 0x801c_ff14;
            Random_no3(c, m);
            c.A0  = c.S2;
            c.A1 = 1;
            c.A2 = 1;
            c.A3 = 0xffff_fffe;
            c.S1 = 0x26;
            c.V0 &= 3;
            c.V0 = unchecked(c.V0 + 1);
            c.S0 = 4;
            mem.WriteU32(c.SP + 16, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            mem.WriteU32(c.SP + 24, c.S0);
            c.RA  = 0x801c_ff44;
            Dispatcher.Call(c, m, 0x801c_8c84);
            c.RA  = 0x801c_ff4c;
            Random_no3(c, m);
            c.A0  = c.S2;
            c.A1 = 1;
            c.A2 = 1;
            c.A3 = 32;
            block_233:
            c.V0 &= 3;
            c.V0 = unchecked(c.V0 + 1);
            mem.WriteU32(c.SP + 16, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            mem.WriteU32(c.SP + 24, c.S0);
            c.RA  = 0x801c_ff74;
            Dispatcher.Call(c, m, 0x801c_8c84);
        }
        // A zero result from the table 12796 call advances through 0x801c_58c4(2).
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12796);
        c.A1  = c.S2;
        c.RA  = 0x801c_ff84;
        Dispatcher.Call(c, m, 0x801c_4d94);
        if (c.V0 != 0) {
            goto block_238;
        }
        c.A0 = 2;
        c.RA  = 0x801c_ff94;
        Dispatcher.Call(c, m, 0x801c_58c4);
        goto block_238;
        block_220:
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12804);
        block_222:
        c.A1  = c.S2;
        c.RA  = 0x801c_ffac;
        Dispatcher.Call(c, m, 0x801c_4d94);
        // Shared exit for block_236 and block_222: a zero V0 calls 0x801c_f5e0 on the entity.
        block_221:
        if (c.V0 != 0) {
            goto block_238;
        }
        c.A0  = c.S2;
        c.RA  = 0x801c_ffbc;
        Dispatcher.Call(c, m, 0x801c_f5e0);
        goto block_238;
        // +128 increments every call, and spawning runs only when the new value is odd, which is
        // every other call; for example, 4 becomes 5 and spawns.
        block_239:
        c.V0  = mem.ReadU16(c.S2 + 128);
        c.V0 = unchecked(c.V0 + 1);
        mem.WriteU16(c.S2 + 128, (ushort) c.V0);
        c.V0 &= 1;
        if (c.V0 != 0) {
            c.A0 = 0x8008_0000;
            c.A0 = unchecked(c.A0 - 10152);
            c.A1  = unchecked(c.A0 + 6016);
            c.RA  = 0x801c_fff0;
            // 0x801c_54d4 gets A0 = 0x8008_0000 − 10152 and A1 = A0 + 6016, and returns the slot
            // address in S1 or zero. A zero result skips the spawn.
            Dispatcher.Call(c, m, 0x801c_54d4);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.A0 = 97;
            }
            else {
                c.A0 = 97;
                c.A1 = c.S1;
                c.RA  = 0x801d_0004;
                CreateEntityFromCurrentEntity_no3(c, m);
                c.RA  = 0x801d_000c;
                Random_no3(c, m);
                // The new entity's +48 is ((h − (rand & 7) − 8) << 8) + 1, where h is the halfword
                // at 0x8009_0000 + 29704. For h = 20 and rand & 7 = 3, that is 9 << 8 + 1 = 2305.
                c.V1  = 0x8009_0000;
                c.V1  = mem.ReadU16(c.V1 + 29704);
                c.V0 &= 7;
                c.V1 = unchecked(c.V1 - c.V0);
                c.V1 = unchecked(c.V1 - 8);
                c.V1 = c.V1 << 8;
                c.V1 = unchecked(c.V1 + 1);
                mem.WriteU16(c.S1 + 48, (ushort) c.V1);
                // The new entity's +2 and +6 start at +136/+138 minus the base halfwords, then get
                // random offsets in steps of 8: horizontally −64..56 when +20 is nonzero and
                // −56..64 when it is zero, vertically −16..40.
                c.V0  = mem.ReadU16(c.S2 + 136);
                c.V1  = mem.ReadU16(c.S0 + 10);
                c.V0 = unchecked(c.V0 - c.V1);
                mem.WriteU16(c.S1 + 2, (ushort) c.V0);
                c.V0  = mem.ReadU16(c.S2 + 138);
                c.V1  = mem.ReadU16(c.S0 + 14);
                c.V0 = unchecked(c.V0 - c.V1);
                mem.WriteU16(c.S1 + 6, (ushort) c.V0);
                c.V0  = mem.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.RA  = 0x801d_006c;
                    Random_no3(c, m);
                    c.V0 &= 15;
                    c.V0 = unchecked(c.V0 - 8);
                }
                else {
                    c.RA  = 0x801d_0080;
                    Random_no3(c, m);
                    c.V0 &= 15;
                    c.V0 = unchecked(c.V0 - 7);
                }
                c.V1  = mem.ReadU16(c.S1 + 2);
                c.V0 = c.V0 << 3;
                c.V1 = unchecked(c.V1 + c.V0);
                mem.WriteU16(c.S1 + 2, (ushort) c.V1);
                c.RA  = 0x801d_009c;
                Random_no3(c, m);
                c.V0 &= 7;
                c.V0 = unchecked(c.V0 - 2);
                c.V1  = mem.ReadU16(c.S1 + 6);
                c.V0 = c.V0 << 3;
                c.V1 = unchecked(c.V1 + c.V0);
                mem.WriteU16(c.S1 + 6, (ushort) c.V1);
            }
        }
        c.V1  = mem.ReadU16(c.S2 + 46);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint) ((int) c.V1 < 2 ? 1: 0);
        }
        else {
            c.V0 = (uint) ((int) c.V1 < 2 ? 1: 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto block_238;
                }
            }
            else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto block_238;
                }
                goto block_224;
            }
            // On success, byte +25 = 8 and byte +108 = 128 are set before 0x801c_58c4(1), so the
            // fade below starts from 128.
            c.A0  = 0x8018_0000;
            c.A0 = unchecked(c.A0 + 12924);
            c.RA  = 0x801d_0100;
            Dispatcher.Call(c, m, 0x801c_5074);
            c.V0 &= 1;
            if (c.V0 == 0) {
                c.A0 = 1;
                goto block_238;
            }
            c.A0 = 1;
            c.V0 = 8;
            mem.WriteU8(c.S2 + 25, (byte) c.V0);
            c.V0 = 128;
            mem.WriteU8(c.S2 + 108, (byte) c.V0);
            c.RA  = 0x801d_0120;
            Dispatcher.Call(c, m, 0x801c_58c4);
            goto block_238;
        }
        // Adding 254 to a byte subtracts 2, so from 128 the counter hits 64 on the 32nd call,
        // which fires the pointer with 0x780, and hits 0 on the 64th.
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12704);
        c.A1  = c.S2;
        c.RA  = 0x801d_0138;
        Dispatcher.Call(c, m, 0x801c_4d94);
        c.V0  = mem.ReadU8(c.S2 + 108);
        c.V0 = unchecked(c.V0 + 254);
        mem.WriteU8(c.S2 + 108, (byte) c.V0);
        c.V1  = mem.ReadU8(c.S2 + 108);
        c.V0 = 64;
        if (c.V1 == c.V0) {
            c.V0 = 0x8004_0000;
            c.V0  = mem.ReadU32(c.V0 - 14372);
            c.A0 = 0x780;
            c.RA  = 0x801d_016c;
            Dispatcher.Call(c, m, c.V0);
        }
        c.V0  = mem.ReadU8(c.S2 + 108);
        if (c.V0 != 0) {
            c.A0 = 4;
            goto block_238;
        }
        // At zero, +22 = 351 and +108 is reset to 128. The pointer at 0x8004_0000 − 14408 is
        // called with 4 and 3; a sign-extended 16-bit result of zero means teardown.
        c.A0 = 4;
        c.V0 = 351;
        mem.WriteU16(c.S2 + 22, (ushort) c.V0);
        c.V0 = 128;
        mem.WriteU8(c.S2 + 108, (byte) c.V0);
        c.V0 = 0x8004_0000;
        c.V0  = mem.ReadU32(c.V0 - 14408);
        c.A1 = 3;
        c.RA  = 0x801d_01a0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0  = (uint) ((int) c.V0 >> 16);
        if (c.A0 == 0) {
            c.V0 = c.A0 << 1;
            goto block_234;
        }
        // The shifts compute 52 × index: ((2a + a) << 2 + a) << 2. For a = 3 that is 156, added to
        // 0x8008_0000 + 28652. The index goes to +100, and bit 0x800000 is set in +52.
        c.V0 = c.A0 << 1;
        c.V0 = unchecked(c.V0 + c.A0);
        c.V0 = c.V0 << 2;
        c.V0 = unchecked(c.V0 + c.A0);
        c.V0 = c.V0 << 2;
        c.V1 = 0x8008_0000;
        c.V1 = unchecked(c.V1 + 28652);
        c.S0 = unchecked(c.V0 + c.V1);
        c.V0  = mem.ReadU32(c.S2 + 52);
        c.V1 = 0x80_0000;
        mem.WriteU32(c.S2 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 52, c.V0);
        c.V0 = 0x8004_0000;
        // The pointer at 0x8004_0000 − 14340 receives the 52-byte record; a zero result means
        // teardown, and a nonzero one is kept in T0 for SetDrawEnv.
        c.V0  = mem.ReadU32(c.V0 - 14340);
        c.A0  = c.S0;
        c.RA  = 0x801d_01f4;
        Dispatcher.Call(c, m, c.V0);
        c.T0  = c.V0;
        if (c.T0 == 0) {
            c.A3 = unchecked(c.SP + 32);
            goto block_234;
        }
        // Marks the returned record (byte 7 = 7, +38 = 63, +50 = 0), and copies from the block
        // addressed by the word at 0x8007_0000 − 15492, starting 4 bytes in.
        c.A3 = unchecked(c.SP + 32);
        c.V0 = 7;
        mem.WriteU8(c.S0 + 7, (byte) c.V0);
        c.V1 = 0x8007_0000;
        c.V1  = mem.ReadU32(c.V1 - 15492);
        c.V0 = 63;
        mem.WriteU16(c.S0 + 38, (ushort) c.V0);
        mem.WriteU16(c.S0 + 50, (ushort) 0);
        c.A2  = unchecked(c.V1 + 4);
        c.T1 = unchecked(c.V1 + 84);
        // Each pass copies 16 bytes and polls interrupts. Passes run at source offsets 4, 20, 36,
        // 52 and 68 until A2 reaches +84, giving 80 bytes; the 12-byte tail below brings the block
        // at SP+32 to 92 bytes.
        iteration_70:
        Interrupts.Poll(c, m);
        c.V0  = mem.ReadU32(c.A2);
        c.V1  = mem.ReadU32(c.A2 + 4);
        c.A0  = mem.ReadU32(c.A2 + 8);
        c.A1  = mem.ReadU32(c.A2 + 12);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.A3 + 4, c.V1);
        mem.WriteU32(c.A3 + 8, c.A0);
        mem.WriteU32(c.A3 + 12, c.A1);
        c.A2 = unchecked(c.A2 + 16);
        if (c.A2 != c.T1) {
            c.A3 = unchecked(c.A3 + 16);
            goto iteration_70;
        }
        c.A3 = unchecked(c.A3 + 16);
        c.V0  = mem.ReadU32(c.A2);
        c.V1  = mem.ReadU32(c.A2 + 4);
        c.A0  = mem.ReadU32(c.A2 + 8);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.A3 + 4, c.V1);
        mem.WriteU32(c.A3 + 8, c.A0);
        // Overrides parts of the copy: byte SP+56 = 1 and SP+57..59 = 0, the first 8 bytes come
        // from SP+128, and halfwords SP+40 = 0 and SP+42 = 256.
        c.V0 = 1;
        mem.WriteU8(c.SP + 56, (byte) c.V0);
        mem.WriteU8(c.SP + 59, (byte) 0);
        mem.WriteU8(c.SP + 58, (byte) 0);
        mem.WriteU8(c.SP + 57, (byte) 0);
        c.V0  = mem.ReadWordLeft(c.V0, c.SP + 131);
        c.V0  = mem.ReadWordRight(c.V0, c.SP + 128);
        c.V1  = mem.ReadWordLeft(c.V1, c.SP + 135);
        c.V1  = mem.ReadWordRight(c.V1, c.SP + 132);
        mem.WriteWordLeft(c.SP + 35, c.V0);
        mem.WriteWordRight(c.SP + 32, c.V0);
        mem.WriteWordLeft(c.SP + 39, c.V1);
        mem.WriteWordRight(c.SP + 36, c.V1);
        c.A0  = c.T0;
        c.A1  = unchecked(c.SP + 32);
        c.V0 = 256;
        mem.WriteU16(c.SP + 40, 0);
        mem.WriteU16(c.SP + 42, (ushort) c.V0);
        c.RA  = 0x801d_02b4;
        // SetDrawEnv gets A0 = T0 and A1 = the 92-byte block at SP+32.
        SoTN_main.SetDrawEnv(c, m);
        // The first word of the record links to the next one, which is passed to the same
        // allocator pointer; a zero result again means teardown.
        c.S0  = mem.ReadU32(c.S0);
        c.V0  = 0x8004_0000;
        c.V0  = mem.ReadU32(c.V0 - 14340);
        c.A0  = c.S0;
        c.RA  = 0x801d_02cc;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 == 0) {
            c.V0 = 7;
            goto block_234;
        }
        // This second record is marked with 65 and 2048, then its own first word is followed to
        // reach the record whose fields are filled next.
        c.V0 = 7;
        mem.WriteU8(c.S0 + 7, (byte) c.V0);
        c.V0 = 65;
        mem.WriteU16(c.S0 + 38, (ushort) c.V0);
        c.V0 = 2048;
        mem.WriteU16(c.S0 + 50, (ushort) c.V0);
        c.S0  = mem.ReadU32(c.S0);
        // Corners (8,10), (20,22), (32,34) and (44,46) get X ± 64 and Y ± 48 from the entity's +2
        // and +6, a 128 × 96 box. For X = 200, the left and right edges are 136 and 264.
        c.V0 = 272;
        mem.WriteU16(c.S0 + 26, (ushort) c.V0);
        c.V0 = 128;
        mem.WriteU8(c.S0 + 48, (byte) c.V0);
        mem.WriteU8(c.S0 + 24, (byte) c.V0);
        c.V0 = 16;
        mem.WriteU8(c.S0 + 25, (byte) c.V0);
        mem.WriteU8(c.S0 + 13, (byte) c.V0);
        c.V0 = 112;
        mem.WriteU8(c.S0 + 36, (byte) 0);
        mem.WriteU8(c.S0 + 12, (byte) 0);
        mem.WriteU8(c.S0 + 49, (byte) c.V0);
        mem.WriteU8(c.S0 + 37, (byte) c.V0);
        c.V0  = mem.ReadU16(c.S2 + 2);
        c.V1 = unchecked(c.V0 - 64);
        c.V0 = unchecked(c.V0 + 64);
        mem.WriteU16(c.S0 + 32, (ushort) c.V1);
        mem.WriteU16(c.S0 + 8, (ushort) c.V1);
        mem.WriteU16(c.S0 + 44, (ushort) c.V0);
        mem.WriteU16(c.S0 + 20, (ushort) c.V0);
        c.V0  = mem.ReadU16(c.S2 + 6);
        c.V1 = unchecked(c.V0 - 48);
        c.V0 = unchecked(c.V0 + 48);
        mem.WriteU16(c.S0 + 22, (ushort) c.V1);
        mem.WriteU16(c.S0 + 10, (ushort) c.V1);
        mem.WriteU16(c.S0 + 46, (ushort) c.V0);
        mem.WriteU16(c.S0 + 34, (ushort) c.V0);
        // Copies the entity's +36 into the record and sets +50 to 83, then pins +2, +6 and +36 at
        // 64. +46 is incremented to 2, so the next call takes block_224.
        c.V1  = mem.ReadU16(c.S2 + 36);
        c.V0 = 83;
        mem.WriteU16(c.S0 + 50, (ushort) c.V0);
        mem.WriteU16(c.S0 + 38, (ushort) c.V1);
        c.V1  = mem.ReadU16(c.S2 + 46);
        c.V0 = 64;
        mem.WriteU16(c.S2 + 2, (ushort) c.V0);
        mem.WriteU16(c.S2 + 6, (ushort) c.V0);
        mem.WriteU16(c.S2 + 36, (ushort) c.V0);
        c.V1 = unchecked(c.V1 + 1);
        mem.WriteU16(c.S2 + 46, (ushort) c.V1);
        goto block_238;
        // Keeps decrementing +108 by 2 and holds +2, +6 and +36 at 64; from 128 this takes 64
        // calls before teardown.
        block_224:
        c.A0  = 0x8018_0000;
        c.A0 = unchecked(c.A0 + 12704);
        c.A1  = c.S2;
        c.RA  = 0x801d_03a0;
        Dispatcher.Call(c, m, 0x801c_4d94);
        c.V0  = mem.ReadU8(c.S2 + 108);
        c.V0 = unchecked(c.V0 + 254);
        mem.WriteU8(c.S2 + 108, (byte) c.V0);
        c.V1  = mem.ReadU8(c.S2 + 108);
        c.V0 = 64;
        mem.WriteU16(c.S2 + 2, (ushort) c.V0);
        mem.WriteU16(c.S2 + 6, (ushort) c.V0);
        if (c.V1 != 0) {
            mem.WriteU16(c.S2 + 36, (ushort) c.V0);
            goto block_238;
        }
        mem.WriteU16(c.S2 + 36, (ushort) c.V0);
        // Destroys this entity and the one 188 bytes after it, then jumps past block_238 so the
        // destroyed record's fields are not touched.
        block_234:
        c.A0  = c.S2;
        c.RA  = 0x801d_03d0;
        DestroyEntity_no3(c, m);
        c.A0  = unchecked(c.S2 + 188);
        c.RA  = 0x801d_03d8;
        DestroyEntity_no3(c, m);
        goto block_0;
        // A zero +86 skips the row copy.
        block_238:
        c.V1  = mem.ReadU16(c.S2 + 86);
        c.A0  = c.V1 & 65535;
        if (c.A0 != 0) {
            // With +48 nonzero, values of 57 and above use row value − 57 (60 gives row 3), and
            // values below 57 use row 13. With +48 zero, values below 96 use row value − 1, and
            // larger ones use row value − 48 (100 gives row 52).
            c.V0  = mem.ReadU16(c.S2 + 48);
            if (c.V0 == 0) {
                c.V0 = (uint) (c.A0 < 86 ? 1: 0);
            }
            else {
                c.V0 = (uint) (c.A0 < 86 ? 1: 0);
                if (c.V0 == 0) {
                    c.V1 = unchecked(c.V1 - 57);
                }
                else {
                    c.V1 = unchecked(c.V1 - 57);
                    c.V0 = (uint) (c.A0 < 57 ? 1: 0);
                    if (c.V0 != 0) {
                        goto block_245;
                    }
                }
                c.V0 = c.V1 & 0xffff;
                goto block_247;
                block_245:
                c.V1 = 13;
                goto block_246;
            }
            c.V0 = (uint) (c.A0 < 96 ? 1: 0);
            if (c.V0 == 0) {
                c.V1 = unchecked(c.V1 - 48);
            }
            else {
                c.V1 = unchecked(c.V1 - 1);
            }
            block_246:
            c.V0 = c.V1 & 0xffff;
            // Rows are 16 bytes starting at 0x8018_0000 + 13036. Halfwords 0 and 2 go to +16 and
            // +18, and bytes 4 and 6 go to +70 and +71.
            block_247:
            c.V0 = c.V0 << 4;
            c.V1 = 0x8018_0000;
            c.V1 = unchecked(c.V1 + 13036);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V1  = mem.ReadU16(c.V0);
            c.V0 = unchecked(c.V0 + 2);
            mem.WriteU16(c.S2 + 16, (ushort) c.V1);
            c.V1  = mem.ReadU16(c.V0);
            c.V0 = unchecked(c.V0 + 2);
            mem.WriteU16(c.S2 + 18, (ushort) c.V1);
            c.V1  = mem.ReadU8(c.V0);
            mem.WriteU8(c.S2 + 70, (byte) c.V1);
            c.V0  = mem.ReadU8(c.V0 + 2);
            mem.WriteU8(c.S2 + 71, (byte) c.V0);
        }
        // Restores the registers saved in the prologue and releases the 184-byte frame; the
        // teardown path joins here too.
        block_0:
        c.RA  = mem.ReadU32(c.SP + 176);
        c.S3 = mem.ReadU32(c.SP + 172);
        c.S2 = mem.ReadU32(c.SP + 168);
        c.S1 = mem.ReadU32(c.SP + 164);
        c.S0 = mem.ReadU32(c.SP + 160);
        c.SP = c.SP + 184;
        return;
    }
}
