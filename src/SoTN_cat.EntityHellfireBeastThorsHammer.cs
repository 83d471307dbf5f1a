using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_cat {

    /// <summary>
    /// Runs one step of the entity whose address arrives in A0, which S4 keeps throughout. The
    /// halfword at offset 44 picks the work through a jump table. Several blocks fall through into
    /// the next one and advance that halfword, so one call can finish one phase and start the next.
    /// A chain of 52-byte records, reached through the word at offset 124, is filled and
    /// repositioned on each call. The entity is destroyed when the pointer call in setup or in
    /// block_6 returns -1 in its low 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityHellfireBeastThorsHammer(CpuContext c, IMemory m) {
        PSMemory mm = (PSMemory)m;
        // Saves S0–S7, FP and RA in a 72-byte frame that block_14 restores. Every path reaches
        // block_14 except the jump-table default, which returns straight after Dispatcher.Call.
        c.SP -= 72;
        mm.WriteU32(c.SP + 48, c.S4);
        c.S4 = c.A0;
        mm.WriteU32(c.SP + 68, c.RA);
        mm.WriteU32(c.SP + 64, c.FP);
        mm.WriteU32(c.SP + 60, c.S7);
        mm.WriteU32(c.SP + 56, c.S6);
        mm.WriteU32(c.SP + 52, c.S5);
        mm.WriteU32(c.SP + 44, c.S3);
        mm.WriteU32(c.SP + 40, c.S2);
        mm.WriteU32(c.SP + 36, c.S1);
        mm.WriteU32(c.SP + 32, c.S0);
        c.V1 = mm.ReadU16(c.S4 + 44);
        // Only values 0–4 index the table; a value of 5 or more skips all work and goes to the
        // epilogue.
        c.V0 = c.V1 < 5 ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            // The table holds one word per index, so index 3 reads base + 12. A word that matches
            // a known block jumps there; any other word is called through Dispatcher.Call.
            c.V0 = mm.ReadU32(c.At + 27548);
            switch (c.V0) {
                case 2149371724: goto block_4;
                case 2149371944: goto block_5;
                case 2149372060: goto block_6;
                case 2149372360: goto block_7;
                case 2149373400: goto block_13;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            // Setup initializes the entity, clears bytes 70 and 71, and sets halfwords 84 and 86
            // to 2 and 0 before asking for a record chain.
            block_4:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 4668;
            c.RA = 2149371740;
            InitializeEntity_cat(c, m);
            c.A0 = 2;
            c.V0 = 2;
            mm.WriteU8(c.S4 + 71, 0);
            mm.WriteU8(c.S4 + 70, 0);
            mm.WriteU16(c.S4 + 84, (ushort)c.V0);
            mm.WriteU16(c.S4 + 86, 0);
            // Calls the pointer stored at a fixed address with A0 = 2 and A1 = 1. The result is
            // sign-extended from 16 bits, so a low halfword of 0xFFFF counts as -1 and sends the
            // entity to DestroyEntity_cat.
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149371784;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
                goto block_13;
            }
            // The shifts and adds compute A1 * 52 as ((A1*2 + A1)*4 + A1)*4. Index 3 gives 156, so
            // S2 lands on the fourth 52-byte record after the fixed base.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S2 = c.V0 + c.V1;
            c.V0 = mm.ReadU32(c.S4 + 52);
            c.V1 = mm.ReadU16(c.S4 + 2);
            c.A0 = 1568;
            // Keeps the index at offset 100 and the record address at 124 for later blocks, and
            // sets bit 23 (8388608) of the word at 52; block_6 clears that bit before it asks
            // again.
            mm.WriteU32(c.S4 + 100, c.A1);
            c.A1 = 8388608;
            mm.WriteU32(c.S4 + 124, c.S2);
            c.V0 = c.V0 | c.A1;
            mm.WriteU32(c.S4 + 52, c.V0);
            c.V0 = 96;
            // Seeds the first record. Halfwords 8 and 20 take the entity's halfword 2, and 10 and
            // 22 take halfword 6. Bytes 4–6 get 96, 32 and 128, and bytes 16–18 get 32. Halfword
            // 50 gets 51, and halfword 38 gets the entity's halfword 36 plus 8.
            mm.WriteU16(c.S2 + 20, (ushort)c.V1);
            mm.WriteU16(c.S2 + 8, (ushort)c.V1);
            c.A1 = mm.ReadU16(c.S4 + 6);
            c.V1 = 32;
            mm.WriteU8(c.S2 + 4, (byte)c.V0);
            c.V0 = 128;
            mm.WriteU8(c.S2 + 5, (byte)c.V1);
            mm.WriteU8(c.S2 + 6, (byte)c.V0);
            mm.WriteU8(c.S2 + 18, (byte)c.V1);
            mm.WriteU8(c.S2 + 17, (byte)c.V1);
            mm.WriteU8(c.S2 + 16, (byte)c.V1);
            mm.WriteU16(c.S2 + 22, (ushort)c.A1);
            mm.WriteU16(c.S2 + 10, (ushort)c.A1);
            c.V0 = mm.ReadU16(c.S4 + 36);
            c.V1 = 51;
            mm.WriteU16(c.S2 + 50, (ushort)c.V1);
            c.V0 = c.V0 + 8;
            mm.WriteU16(c.S2 + 38, (ushort)c.V0);
            c.RA = 2149371944;
            // Plays sound 1568, then falls into block_5 in the same call.
            PlaySfxPositional_cat(c, m);
            // While halfword 46 is zero, halfword 8 of the record moves 32 per call: up when
            // halfword 20 is nonzero, down when it is zero. Halfword 46 is raised once the
            // sign-extended value has any bit of 0xFF00 set. Example: 240 + 32 = 272 has bit 8
            // set, while 200 + 32 = 232 does not. Going down, -16 sign-extends with the 0xFF00
            // bits set.
            block_5:
            c.V0 = mm.ReadU16(c.S4 + 46);
            c.S2 = mm.ReadU32(c.S4 + 124);
            if (c.V0 != 0u) {
                c.A0 = c.S2;
            } else {
                c.A0 = c.S2;
                c.V0 = mm.ReadU16(c.S4 + 20);
                if (c.V0 != 0u) {
                    c.V0 = mm.ReadU16(c.S2 + 8);
                    c.V0 = c.V0 + 32;
                } else {
                    c.V0 = mm.ReadU16(c.S2 + 8);
                    c.V0 = c.V0 - 32;
                }
                mm.WriteU16(c.S2 + 8, (ushort)c.V0);
                c.V0 = (uint)(short)mm.ReadU16(c.S2 + 8);
                c.V0 = c.V0 & 65280u;
                if (c.V0 == 0u) {
                    goto block_14;
                }
                c.V0 = mm.ReadU16(c.S4 + 46);
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S4 + 46, (ushort)c.V0);
                goto block_14;
            }
            // Once halfword 46 is nonzero, PrimDecreaseBrightness_cat runs on the record with A1 =
            // 7. Its return value reaches block_10, where zero advances halfword 44 and nonzero
            // leaves it for a later call.
            c.A1 = 7;
            c.RA = 2149372052;
            PrimDecreaseBrightness_cat(c, m);
            goto block_10;
            // Hands the old index at offset 100 to the pointer at a second fixed address. Then
            // clears bit 23 of the word at 52 with mask 0xFF7FFFFF (4286513152 | 65535). Finally
            // asks for a new chain with A0 = 4 and A1 = 64, destroying the entity on -1 as setup
            // does.
            block_6:
            c.A0 = mm.ReadU32(c.S4 + 100);
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 14412);
            c.RA = 2149372084;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 4286513152;
            c.V1 = c.V1 | 65535;
            c.V0 = mm.ReadU32(c.S4 + 52);
            c.A0 = 4;
            c.V0 = c.V0 & c.V1;
            mm.WriteU32(c.S4 + 52, c.V0);
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 14408);
            c.A1 = 64;
            c.RA = 2149372128;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
                goto block_13;
            }
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S2 = c.V0 + c.V1;
            c.V0 = mm.ReadU32(c.S4 + 52);
            c.V1 = 8388608;
            mm.WriteU32(c.S4 + 100, c.A1);
            mm.WriteU32(c.S4 + 124, c.S2);
            c.V0 = c.V0 | c.V1;
            if (c.S2 == 0u) {
                mm.WriteU32(c.S4 + 52, c.V0);
            } else {
                mm.WriteU32(c.S4 + 52, c.V0);
                c.T2 = 19;
                c.T1 = 586;
                c.A3 = 32;
                c.A2 = 16;
                c.A1 = 192;
                c.T0 = 8;
                // Walks the whole chain. The first word of each record holds the next record's
                // address, and zero ends the walk; when S2 is zero the walk is skipped.
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Bytes 4–6 become 192 first, so the word at 4 read afterwards, byte 7
                    // included, is copied unchanged into words 16, 28 and 40.
                    mm.WriteU8(c.S2 + 6, (byte)c.A1);
                    mm.WriteU8(c.S2 + 5, (byte)c.A1);
                    mm.WriteU8(c.S2 + 4, (byte)c.A1);
                    c.V0 = mm.ReadU32(c.S2 + 4);
                    c.V1 = mm.ReadU32(c.S2 + 4);
                    c.A0 = mm.ReadU32(c.S2 + 4);
                    mm.WriteU16(c.S2 + 26, (ushort)c.T2);
                    mm.WriteU16(c.S2 + 14, (ushort)c.T1);
                    mm.WriteU8(c.S2 + 37, (byte)c.A3);
                    mm.WriteU8(c.S2 + 13, (byte)c.A3);
                    mm.WriteU8(c.S2 + 49, (byte)c.A2);
                    mm.WriteU8(c.S2 + 25, (byte)c.A2);
                    mm.WriteU32(c.S2 + 16, c.V0);
                    mm.WriteU32(c.S2 + 28, c.V1);
                    mm.WriteU32(c.S2 + 40, c.A0);
                    c.V0 = mm.ReadU16(c.S4 + 36);
                    mm.WriteU16(c.S2 + 50, (ushort)c.T0);
                    mm.WriteU16(c.S2 + 38, (ushort)c.V0);
                    c.S2 = mm.ReadU32(c.S2);
                } while (c.S2 != 0u);
            }
            // Prepares the next phase and then falls into block_7. Halfword 138 = 4, halfword 60 =
            // 1, words 140 and 144 are cleared, halfword 132 starts a 128-call countdown, and
            // halfword 44 advances.
            c.V0 = 4;
            mm.WriteU16(c.S4 + 138, (ushort)c.V0);
            c.V0 = 1;
            mm.WriteU16(c.S4 + 60, (ushort)c.V0);
            c.V0 = mm.ReadU16(c.S4 + 44);
            c.V1 = 128;
            mm.WriteU32(c.S4 + 140, 0);
            mm.WriteU32(c.S4 + 144, 0);
            mm.WriteU16(c.S4 + 132, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S4 + 44, (ushort)c.V0);
            // S3 is halfword 2 plus the sign-extended halfword 142, which overlaps word 140. S1 is
            // halfword 6 shifted by 8: down when halfword 20 is nonzero, up when it is zero.
            block_7:
            c.S1 = mm.ReadU16(c.S4 + 6);
            c.V0 = (uint)(short)mm.ReadU16(c.S4 + 142);
            c.V1 = mm.ReadU16(c.S4 + 2);
            c.A0 = mm.ReadU16(c.S4 + 20);
            if (c.A0 == 0u) {
                c.S3 = c.V1 + c.V0;
            } else {
                c.S3 = c.V1 + c.V0;
                c.S1 = c.S1 - 8;
                goto block_9;
            }
            c.S1 = c.S1 + 8;
            block_9:
            c.V0 = mm.ReadU32(c.S4 + 140);
            c.V1 = mm.ReadU32(c.S4 + 144);
            c.A0 = mm.ReadU16(c.S4 + 20);
            c.V0 = c.V0 + c.V1;
            if (c.A0 == 0u) {
                mm.WriteU32(c.S4 + 140, c.V0);
            } else {
                mm.WriteU32(c.S4 + 140, c.V0);
                c.V0 = mm.ReadU32(c.S4 + 144);
                c.V0 = c.V0 + 16384;
                goto block_11;
            }
            c.V0 = mm.ReadU32(c.S4 + 144);
            c.V0 = c.V0 - 16384;
            block_11:
            mm.WriteU32(c.S4 + 144, c.V0);
            // S6 starts at 2048 + 208 when halfword 20 is zero, or at 208 otherwise, minus (Random
            // & 7) * 64. Example: halfword 20 zero and Random & 7 = 5 gives 2256 - 320 = 1936.
            c.S0 = mm.ReadU16(c.S4 + 20);
            c.S0 = c.S0 < 1u ? 1u : 0u;
            c.S0 = c.S0 << 11;
            c.RA = 2149372472;
            Random_cat(c, m);
            c.S0 = c.S0 + 208;
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 << 6;
            c.S6 = c.S0 - c.V0;
            // S5 takes 16 times the old value of byte 148. When the incremented byte reaches 7 it
            // resets to 1, so it cycles 1–6. Example: an old value of 6 gives S5 = 96 and the byte
            // becomes 1.
            c.V0 = mm.ReadU8(c.S4 + 148);
            c.V1 = mm.ReadU8(c.S4 + 148);
            c.V0 = c.V0 + 1;
            mm.WriteU8(c.S4 + 148, (byte)c.V0);
            c.V0 = mm.ReadU8(c.S4 + 148);
            c.V0 = c.V0 < 7u ? 1u : 0u;
            if (c.V0 != 0u) {
                c.S5 = c.V1 << 4;
            } else {
                c.S5 = c.V1 << 4;
                c.V0 = 1;
                mm.WriteU8(c.S4 + 148, (byte)c.V0);
            }
            // Pins the head record to the entity. Halfwords 8 and 20 take halfword 2, and
            // halfwords 10 and 22 take halfword 6 minus and plus 8; the pair is swapped when
            // halfword 20 is zero.
            c.S2 = mm.ReadU32(c.S4 + 124);
            c.V0 = mm.ReadU16(c.S4 + 2);
            mm.WriteU16(c.S2 + 8, (ushort)c.V0);
            mm.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.V1 = mm.ReadU16(c.S4 + 6);
            mm.WriteU16(c.S2 + 10, (ushort)c.V1);
            c.V0 = mm.ReadU16(c.S4 + 20);
            if (c.V0 == 0u) {
                c.S7 = 1;
            } else {
                c.S7 = 1;
                c.V0 = c.V1 - 8;
                mm.WriteU16(c.S2 + 10, (ushort)c.V0);
                c.V0 = c.V1 + 8;
                goto block_16;
            }
            c.V0 = c.V1 + 8;
            mm.WriteU16(c.S2 + 10, (ushort)c.V0);
            c.V0 = c.V1 - 8;
            block_16:
            mm.WriteU16(c.S2 + 22, (ushort)c.V0);
            c.V0 = c.S3 << 16;
            c.V1 = mm.ReadU16(c.S4 + 2);
            c.V0 = (uint)((int)c.V0 >> 16);
            // The sign-extended S3 stays at SP+16 and the sign-extended S1 in FP for the whole
            // loop. The head's words 32 and 44 are primed from halfwords 2, 10 and 22 so the first
            // copy below has data.
            mm.WriteU32(c.SP + 16, c.V0);
            c.A0 = mm.ReadU16(c.S2 + 10);
            c.V0 = mm.ReadU16(c.S2 + 22);
            mm.WriteU16(c.S2 + 32, (ushort)c.V1);
            c.V1 = c.S1 << 16;
            c.A1 = mm.ReadU16(c.S2 + 32);
            c.FP = (uint)((int)c.V1 >> 16);
            mm.WriteU16(c.S2 + 34, (ushort)c.A0);
            mm.WriteU16(c.S2 + 46, (ushort)c.V0);
            mm.WriteU16(c.S2 + 44, (ushort)c.A1);
            // Each pass positions the record after S2. Its words 8 and 20 copy the current
            // record's words 32 and 44, and new points lie 12 and 16 units along angles S6 and S6
            // - 1024. The loop runs while halfword 138 is at least S7, so with 138 = 4 and S7
            // starting at 1 it handles four records per call.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)(short)mm.ReadU16(c.S2 + 32);
                c.T3 = mm.ReadU32(c.SP + 16);
                c.S3 = c.T3 - c.V0;
                c.V0 = (uint)(short)mm.ReadU16(c.S2 + 34);
                c.V1 = (uint)(short)mm.ReadU16(c.S4 + 136);
                // Halfword 136 counts down once per record. When it is zero, it is reset to 4 and
                // the angle step is recomputed with ratan2 toward (SP+16, FP), so each step holds
                // for four records.
                if (c.V1 != 0u) {
                    c.A0 = c.FP - c.V0;
                } else {
                    c.A0 = c.FP - c.V0;
                    c.V0 = 4;
                    mm.WriteU16(c.S4 + 136, (ushort)c.V0);
                    c.A0 = 0u - c.A0;
                    c.A1 = c.S3;
                    c.RA = 2149372720;
                    SoTN_main.ratan2(c, m);
                    // Brings the difference from S6 into range. A sign-extended value of 2049 or
                    // more becomes 4096 minus it, and one below -2048 gets 4096 added. The result
                    // is divided by 4 toward zero, adding 3 first when negative. Example: 3000
                    // becomes 1096 and a step of 274; -5 gives (-5 + 3) >> 2, stored as -1.
                    c.A0 = c.V0 - c.S6;
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V1 = c.A0;
                    } else {
                        c.V1 = c.A0;
                        c.V0 = 4096;
                        c.V1 = c.V0 - c.A0;
                    }
                    c.V0 = c.V1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < -2048 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = c.V1 << 16;
                    } else {
                        c.V0 = c.V1 << 16;
                        c.V1 = c.V1 + 4096;
                        c.V0 = c.V1 << 16;
                    }
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if ((int)c.V0 >= 0) {
                        c.V1 = c.V0 >> 2;
                    } else {
                        c.V1 = c.V0 >> 2;
                        c.V0 = c.V0 + 3;
                        c.V1 = c.V0 >> 2;
                    }
                    mm.WriteU16(c.S4 + 134, (ushort)c.V1);
                }
                c.V0 = mm.ReadU16(c.S4 + 134);
                c.S1 = mm.ReadU32(c.S2);
                // S6 advances by the step and wraps with & 4095. Reaching the end of the chain
                // goes to block_12, which advances halfword 44.
                c.V0 = c.S6 + c.V0;
                c.S0 = c.V0 & 4095u;
                if (c.S1 == 0u) {
                    c.S6 = c.S0;
                    goto block_12;
                }
                c.S6 = c.S0;
                c.V0 = mm.ReadU32(c.S2 + 32);
                mm.WriteU32(c.S1 + 8, c.V0);
                c.V0 = mm.ReadU32(c.S2 + 44);
                c.A0 = c.S0;
                mm.WriteU32(c.S1 + 20, c.V0);
                c.RA = 2149372856;
                // The cosine and sine are multiplied by 12 (×2 + ×1, then ×4) and shifted right 12
                // for halfwords 32 and 34, then by 16 for 44 and 46. The sine parts are
                // subtracted: from halfword 10 into 34, and from 34 into 46.
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.S3 = (uint)((int)c.V1 >> 12);
                c.A0 = c.S0;
                c.RA = 2149372880;
                SoTN_main.rsin(c, m);
                c.S0 = c.S0 - 1024;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.V1 = mm.ReadU16(c.S1 + 8);
                c.A0 = c.S0;
                c.V1 = c.V1 + c.S3;
                mm.WriteU16(c.S1 + 32, (ushort)c.V1);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = mm.ReadU16(c.S1 + 10);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V0 = c.V0 - c.V1;
                mm.WriteU16(c.S1 + 34, (ushort)c.V0);
                c.RA = 2149372940;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                c.S3 = (uint)((int)c.V0 >> 12);
                c.A0 = c.S0;
                c.RA = 2149372956;
                SoTN_main.rsin(c, m);
                // Bytes 12 and 24 get S5, and bytes 36 and 48 get S5 + 15. S5 then steps by 16 and
                // restarts at 16 once its low byte passes 96. Example: S5 = 96 writes 96 and 111,
                // then 112 resets it to 16.
                c.A0 = c.S5 + 15;
                mm.WriteU8(c.S1 + 24, (byte)c.S5);
                mm.WriteU8(c.S1 + 12, (byte)c.S5);
                c.S5 = c.S5 + 16;
                c.V1 = mm.ReadU16(c.S1 + 32);
                c.V0 = c.V0 << 4;
                c.V1 = c.V1 + c.S3;
                mm.WriteU16(c.S1 + 44, (ushort)c.V1);
                c.V1 = mm.ReadU16(c.S1 + 34);
                c.V0 = (uint)((int)c.V0 >> 12);
                mm.WriteU8(c.S1 + 48, (byte)c.A0);
                mm.WriteU8(c.S1 + 36, (byte)c.A0);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.S5 & 255u;
                c.V0 = c.V0 < 97u ? 1u : 0u;
                if (c.V0 != 0u) {
                    mm.WriteU16(c.S1 + 46, (ushort)c.V1);
                } else {
                    mm.WriteU16(c.S1 + 46, (ushort)c.V1);
                    c.S5 = 16;
                }
                // When bit 0 of the word at a fixed address is clear, bytes 13 and 37 take byte
                // 25's old value and bytes 25 and 49 take byte 13's, swapping the two pairs.
                c.V0 = 2147745792;
                c.V0 = mm.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0u) {
                    c.S2 = c.S1;
                } else {
                    c.S2 = c.S1;
                    c.V0 = mm.ReadU8(c.S1 + 25);
                    c.V1 = mm.ReadU8(c.S1 + 13);
                    mm.WriteU8(c.S1 + 37, (byte)c.V0);
                    mm.WriteU8(c.S1 + 13, (byte)c.V0);
                    mm.WriteU8(c.S1 + 49, (byte)c.V1);
                    mm.WriteU8(c.S1 + 25, (byte)c.V1);
                }
                c.V0 = 6;
                c.V1 = c.S7 + 1;
                c.S7 = c.V1;
                mm.WriteU16(c.S2 + 50, (ushort)c.V0);
                c.V0 = mm.ReadU16(c.S4 + 136);
                c.V1 = c.V1 << 16;
                c.V0 = c.V0 - 1;
                mm.WriteU16(c.S4 + 136, (ushort)c.V0);
                c.V0 = (uint)(short)mm.ReadU16(c.S4 + 138);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            } while (c.V0 == 0u);
            // After the loop S2 is the last record steered. Its halfword 8's distance from the
            // entity's halfword 2 is made absolute and clamped to 511. Halfword 16 gets minus half
            // of it and byte 70 half of it, both rounded toward zero by adding the sign bit before
            // the shift: 300 gives -150 and 150.
            c.V0 = (uint)(short)mm.ReadU16(c.S2 + 8);
            c.V1 = (uint)(short)mm.ReadU16(c.S4 + 2);
            c.S3 = c.V0 - c.V1;
            if ((int)c.S3 < 0) {
                c.S3 = 0u - c.S3;
            }
            c.V0 = (uint)((int)c.S3 < 512 ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = 8;
            } else {
                c.A0 = 8;
                c.S3 = 511;
            }
            c.V0 = 0u - c.S3;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mm.WriteU16(c.S4 + 16, (ushort)c.V0);
            c.V0 = c.S3 >> 31;
            c.V0 = c.S3 + c.V0;
            c.V0 = (uint)((int)c.V0 >> 1);
            mm.WriteU8(c.S4 + 70, (byte)c.V0);
            c.V0 = 8;
            mm.WriteU8(c.S4 + 71, (byte)c.V0);
            c.V0 = 8;
            mm.WriteU16(c.S4 + 18, (ushort)c.V0);
            // Every record from the last steered one to the chain end gets halfword 50 = 8, while
            // steered ones got 6.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mm.WriteU16(c.S2 + 50, (ushort)c.A0);
                c.S2 = mm.ReadU32(c.S2);
                if (c.S2 == 0u) {
                    break;
                }
                c.V0 = 2863267840;
            }
            // Multiplying by 2863311531 (2863267840 | 43691) and shifting the high word right once
            // divides the value by 3. The comparison therefore holds only for multiples of 3, and
            // on those calls halfword 138 grows by one until it reaches 64. Example: 7 gives 2,
            // and 2 * 3 = 6, so no growth.
            c.V0 = 2863267840;
            c.A0 = 2147745792;
            c.A0 = mm.ReadU32(c.A0 - 13928);
            c.V0 = c.V0 | 43691;
            ulong tmp1 = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)tmp1;
            c.HI = (uint)(tmp1 >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            if (c.A0 == c.V0) {
                c.V0 = (uint)(short)mm.ReadU16(c.S4 + 138);
                c.V1 = c.V0;
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.V1 + 1;
                } else {
                    c.V0 = c.V1 + 1;
                    mm.WriteU16(c.S4 + 138, (ushort)c.V0);
                }
            }
            // Calls the pointer at a fixed address with A0 = 1556 when the low five bits of
            // halfword 132 are zero: at 128, 96, 64 and 32 from a start of 128. Then decrements
            // it; the shift by 16 makes block_10 test only that halfword, so 0 advances halfword
            // 44.
            c.V0 = mm.ReadU16(c.S4 + 132);
            c.V0 = c.V0 & 31;
            if (c.V0 == 0u) {
                c.V0 = 2147745792;
                c.V0 = mm.ReadU32(c.V0 - 14372);
                c.A0 = 1556;
                c.RA = 2149373352;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mm.ReadU16(c.S4 + 132);
            c.V0 = c.V0 - 1;
            mm.WriteU16(c.S4 + 132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            block_10:
            if (c.V0 != 0u) {
                goto block_14;
            }
            block_12:
            c.V0 = mm.ReadU16(c.S4 + 44);
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S4 + 44, (ushort)c.V0);
            goto block_14;
            // Destroys the entity when a chain request failed or the jump table selects this
            // block, then falls into the epilogue.
            block_13:
            c.A0 = c.S4;
            c.RA = 2149373408;
            DestroyEntity_cat(c, m);
        }
        block_14:
        c.RA = mm.ReadU32(c.SP + 68);
        c.FP = mm.ReadU32(c.SP + 64);
        c.S7 = mm.ReadU32(c.SP + 60);
        c.S6 = mm.ReadU32(c.SP + 56);
        c.S5 = mm.ReadU32(c.SP + 52);
        c.S4 = mm.ReadU32(c.SP + 48);
        c.S3 = mm.ReadU32(c.SP + 44);
        c.S2 = mm.ReadU32(c.SP + 40);
        c.S1 = mm.ReadU32(c.SP + 36);
        c.S0 = mm.ReadU32(c.SP + 32);
        c.SP = c.SP + 72;
    }

    /// <summary>
    /// Advances the entity in A0, kept in S0, on each call. While halfword 44 is zero it
    /// initializes the entity and picks a direction. Every call moves word 4 by word 12 and counts
    /// calls in halfword 82. The entity is destroyed once that count reaches 16, or when the
    /// structure that word 128 points to has halfword 38 at zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityHellfireBeastFlamePillarAnimation(CpuContext c, IMemory m) {
        PSMemory mm = (PSMemory)m;
        c.SP -= 24;
        mm.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mm.WriteU32(c.SP + 20, c.RA);
        c.V0 = mm.ReadU16(c.S0 + 44);
        if (c.V0 == 0u) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 4428;
            c.RA = 2149373508;
            InitializeEntity_cat(c, m);
            // Sets halfword 84 = 2, halfword 86 = 1 and halfword 36 = 256, sets bit 2 of byte 25,
            // and clears bit 27 of word 52 with mask 0xF7FFFFFF (4160684032 | 65535).
            c.A0 = 4160684032;
            c.A0 = c.A0 | 65535;
            c.V0 = 2;
            mm.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            mm.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = mm.ReadU8(c.S0 + 25);
            c.V1 = 256;
            mm.WriteU16(c.S0 + 36, (ushort)c.V1);
            c.V0 = c.V0 | 4;
            mm.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = mm.ReadU32(c.S0 + 52);
            c.V1 = mm.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & c.A0;
            // Halfword 48 picks the direction. Nonzero sets halfword 30 to 2048 and word 12 to
            // 65536; zero sets 30 to 0 and word 12 to 4294901760, which is -65536. Either way word
            // 4 moves one unit of its upper halfword per call.
            if (c.V1 == 0u) {
                mm.WriteU32(c.S0 + 52, c.V0);
            } else {
                mm.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 2048;
                mm.WriteU16(c.S0 + 30, (ushort)c.V0);
                c.V0 = 65536;
                goto block_2;
            }
            c.V0 = 4294901760;
            mm.WriteU16(c.S0 + 30, (ushort)0);
            block_2:
            mm.WriteU32(c.S0 + 12, c.V0);
        }
        // Halfword 82 counts calls and word 4 advances by word 12. On even counts halfword 86 also
        // grows, so it rises once every two calls (at counts 2, 4, 6 and so on).
        c.V0 = mm.ReadU16(c.S0 + 82);
        c.A0 = mm.ReadU32(c.S0 + 12);
        c.V0 = c.V0 + 1;
        mm.WriteU16(c.S0 + 82, (ushort)c.V0);
        c.V0 = mm.ReadU32(c.S0 + 4);
        c.V1 = mm.ReadU16(c.S0 + 82);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 & 1;
        if (c.V1 != 0u) {
            mm.WriteU32(c.S0 + 4, c.V0);
        } else {
            mm.WriteU32(c.S0 + 4, c.V0);
            c.V0 = mm.ReadU16(c.S0 + 86);
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S0 + 86, (ushort)c.V0);
        }
        // The signed compare destroys the entity once halfword 82 is 16 or more.
        c.V0 = (uint)(short)mm.ReadU16(c.S0 + 82);
        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
        if (c.V0 == 0u) {
            c.A0 = c.S0;
            c.RA = 2149373684;
            DestroyEntity_cat(c, m);
        }
        // Word 128 holds the address of another structure; when its halfword 38 is zero, this
        // entity is destroyed as well.
        c.V0 = mm.ReadU32(c.S0 + 128);
        c.V0 = mm.ReadU16(c.V0 + 38);
        if (c.V0 == 0u) {
            c.A0 = c.S0;
            c.RA = 2149373716;
            DestroyEntity_cat(c, m);
        }
        c.RA = mm.ReadU32(c.SP + 20);
        c.S0 = mm.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
