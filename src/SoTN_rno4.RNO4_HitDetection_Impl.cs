/*
 * Tests the records of one array against those of a second array for overlapping boxes, then
 * applies the results of each contact. The first pass walks the 48 records of the first array,
 * each 188 bytes long. For each record it writes one flag word and one 16-byte row holding the
 * adjusted first coordinate, the width, the second coordinate and the height into a table at
 * 528482304. The second pass walks 128 records of the second array and compares each record that
 * passes its checks against those rows. The CPU registers and the stack slots at SP+16 through
 * SP+48 carry the current record, the contact result and the coordinates between the steps. A last
 * pass advances a small animation on the nodes of a linked list.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_rno4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_HitDetection_Impl(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;
        // The frame is 96 bytes. RA, FP, S7..S0 are saved at 56..92. SP+16 holds the second
        // coordinate of the current record, SP+24 is scratch, SP+32 holds width-1, SP+40 holds the
        // current record address and SP+48 holds the one-byte contact result.
        c.SP -= 96;
        // A2 walks the flag-word table, one word per record starting at 528482304. S4 walks the
        // 16-byte rows starting 192 bytes into the same area.
        c.A2 = 528482304;
        ram.WriteU32(c.SP + 72, c.S4);
        c.S4 = 528482304;
        c.S4 |= 192;
        // The first array starts here and the loop stops at offset 22296: (22296-13272)/188 = 48
        // records. V0 is set to 1, so the loop is always entered.
        c.A3 = 2147942400;
        c.A3 += 13272;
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
        ram.WriteU32(c.SP + 40, c.A3);
        if (c.V0 == 0) goto label_21;
        // A1 is set to the record address plus 71, so A1-69 reaches field +2, A1-11 reaches +60,
        // A1-1 reaches +70 and A1 itself reaches +71.
        c.A1 = c.A3 + 71;

        label_1:
        Interrupts.Poll(c, m);
        // The +60 flag word goes into the table as it is. When it is zero or has bit 128, the row
        // is left unwritten but S4 still moves 16 bytes through label_10. An entry with bit 128
        // therefore keeps its flag word.
        c.V0 = (uint)ram.ReadU16(c.A1 - 11);
        ram.WriteU32(c.A2, c.V0);
        if (c.V0 == 0) goto label_10;
        c.V0 &= 128;
        if (c.V0 != 0) goto label_10;
        // Field +16 is subtracted from +2 when +20 is nonzero and added otherwise. With +2 = 100
        // and +16 = 8, row[0] becomes 92 or 108.
        c.V1 = (uint)(short)ram.ReadU16(c.A1 - 69);
        ram.WriteU32(c.S4, c.V1);
        c.V0 = (uint)ram.ReadU16(c.A1 - 51);
        if (c.V0 != 0) goto label_4;
        c.V0 = (uint)(short)ram.ReadU16(c.A1 - 55);
        c.V0 += c.V1;
        goto label_5;

        label_4:
        c.V0 = (uint)(short)ram.ReadU16(c.A1 - 55);
        c.V0 = c.V1 - c.V0;

        label_5:
        ram.WriteU32(c.S4, c.V0);
        c.A0 = (uint)(short)ram.ReadU16(c.A1 - 65);
        c.V1 = (uint)(short)ram.ReadU16(c.A1 - 53);
        c.V0 = (uint)ram.ReadU32(c.S4);
        // The unsigned compare accepts -32..288 only, because anything below -32 wraps to a huge
        // value after the +32 is added.
        c.V0 += 32;
        c.V0 = c.V0 < 321 ? 1u : 0u;
        c.S3 = c.A0 + c.V1;
        if (c.V0 == 0) goto label_0;
        // The second coordinate, the sum of +6 and +18, is accepted in the range -32..256 by the
        // same wrap trick.
        c.V0 = c.S3 + 32;
        c.V0 = c.V0 < 289 ? 1u : 0u;
        if (c.V0 == 0) goto label_0;
        // A zero width (+70) or height (+71) byte also disqualifies the record.
        c.V1 = ram.ReadU8(c.A1 - 1);
        if (c.V1 == 0) goto label_0;
        c.V0 = ram.ReadU8(c.A1);
        if (c.V0 == 0) goto label_0;
        // The row layout is [0] adjusted first coordinate, [4] width, [8] second coordinate, [12]
        // height. S4 ends 16 bytes further, at the next row.
        c.S4 += 4;
        ram.WriteU32(c.S4, c.V1);
        c.S4 += 4;
        ram.WriteU32(c.S4, c.S3);
        c.V0 = ram.ReadU8(c.A1);
        c.S4 += 4;
        ram.WriteU32(c.S4, c.V0);
        c.S4 += 4;
        goto label_20;

        label_0:
        ram.WriteU32(c.A2, 0);

        label_10:
        c.S4 += 16;

        label_20:
        c.A2 += 4;
        c.A1 += 188;
        // The loop position is kept in SP+40 rather than a register, and is compared against the
        // same end offset, 22296.
        c.A3 = (uint)ram.ReadU32(c.SP + 40);
        c.V0 = 2147942400;
        c.V0 += 22296;
        c.A3 += 188;
        c.V0 = c.A3 < c.V0 ? 1u : 0u;
        ram.WriteU32(c.SP + 40, c.A3);
        if (c.V0 != 0) goto label_1;

        label_21:
        c.A3 = 2147942400;
        c.A3 += 25304;
        c.V0 = 1;
        ram.WriteU32(c.SP + 40, c.A3);
        if (c.V0 == 0) goto label_30;
        // S7 is the record plus 62, so S7-2 is flags +60, S7-10 is the word at +52, S7+6 is +68
        // and S7+10 is +72.
        c.S7 = c.A3 + 62;

        label_22:
        Interrupts.Poll(c, m);
        // A record is skipped when its +60 flags are zero, its width or height byte is zero, or
        // bit 256 of +52 is set.
        c.S5 = (uint)ram.ReadU16(c.S7 - 2);
        if (c.S5 == 0) goto label_28;
        c.V0 = ram.ReadU8(c.S7 + 8);
        if (c.V0 == 0) goto label_28;
        c.V0 = ram.ReadU8(c.S7 + 9);
        if (c.V0 == 0) goto label_28;
        c.V0 = (uint)ram.ReadU32(c.S7 - 10);
        c.V0 &= 256;
        c.S0 = 0;
        if (c.V0 != 0) goto label_28;

        label_32:
        Interrupts.Poll(c, m);
        // The eleven bytes at +109..+119 are each decremented toward zero, never below. The loop
        // runs while S0 is below 11.
        c.A3 = (uint)ram.ReadU32(c.SP + 40);
        c.V0 = c.S0 & 65535;
        c.V1 = c.A3 + c.V0;
        c.V0 = ram.ReadU8(c.V1 + 109);
        c.S0 += 1;
        if (c.V0 == 0) goto label_45;
        c.V0 = ram.ReadU8(c.V1 + 109);
        c.V0 -= 1;
        ram.WriteU8(c.V1 + 109, (byte)c.V0);

        label_45:
        c.V0 = c.S0 & 65535;
        c.V0 = c.V0 < 11 ? 1u : 0u;
        if (c.V0 != 0) goto label_32;
        // S6 gets the adjusted first coordinate by the same rule as the first pass. The window
        // here is -31..287 for the first coordinate and -31..255 for the second (SP+16).
        c.V0 = (uint)ram.ReadU16(c.S7 - 42);
        c.S6 = (uint)ram.ReadU16(c.S7 - 60);
        if (c.V0 == 0) goto label_36;
        c.V0 = (uint)ram.ReadU16(c.S7 - 46);
        c.V0 = c.S6 - c.V0;
        goto label_37;

        label_34:
        Interrupts.Poll(c, m);
        c.V0 = (uint)ram.ReadU16(c.FP + 106);
        ram.WriteU8(c.SP + 48, (byte)c.A3);
        c.V0 &= 127;
        ram.WriteU16(c.S7 + 6, (ushort)c.V0);
        goto label_49;

        label_36:
        c.V0 = (uint)ram.ReadU16(c.S7 - 46);
        c.V0 = c.S6 + c.V0;

        label_37:
        c.S6 = c.V0;
        c.V0 = c.S6 + 31;
        c.V0 &= 65535;
        c.A0 = (uint)ram.ReadU16(c.S7 - 56);
        c.V1 = (uint)ram.ReadU16(c.S7 - 44);
        c.V0 = c.V0 < 319 ? 1u : 0u;
        c.A0 += c.V1;
        ram.WriteU16(c.SP + 16, (ushort)c.A0);
        if (c.V0 == 0) goto label_28;
        c.V0 = c.A0 + 31;
        c.V0 &= 65535;
        c.V0 = c.V0 < 287 ? 1u : 0u;
        // Flag bits 1..5 (mask 62) select which first-array entries this record is tested against.
        // Entry 0 is handled separately under bit 0 at label_49.
        c.S2 = c.S5 & 62;
        if (c.V0 == 0) goto label_28;
        ram.WriteU8(c.SP + 48, (byte)0);
        c.V0 = ram.ReadU8(c.S7 + 9);
        c.V1 = ram.ReadU8(c.S7 + 8);
        // S3 holds height-1 and SP+32 holds width-1, the operands of the overlap tests below.
        c.S3 = c.V0 - 1;
        c.V1 -= 1;
        ram.WriteU32(c.SP + 32, c.V1);
        if (c.S2 == 0) goto label_49;
        // The inner loop starts at entry 1. A2 points at table+4, S4 at row 1 (192+16), FP at the
        // second first-array record (13272+188) and S1 at FP+72.
        c.A2 = 528482304;
        c.A2 |= 4;
        c.S4 = 528482304;
        c.FP = 2147942400;
        c.FP += 13460;
        c.V0 = 1;
        c.S4 |= 208;
        if (c.V0 == 0) goto label_49;
        c.S1 = c.FP + 72;

        label_67:
        Interrupts.Poll(c, m);
        c.V1 = (uint)ram.ReadU32(c.A2);
        c.V0 = c.S2 & 65535;
        c.V0 &= c.V1;
        // The entry is skipped when its flag word shares none of the selected bits.
        if (c.V0 == 0) goto label_80;
        // FP+58 selects one of this record's eleven countdown bytes. While that byte is nonzero
        // the pair is not tested.
        c.V0 = (uint)ram.ReadU16(c.S1 - 14);
        c.A3 = (uint)ram.ReadU32(c.SP + 40);
        c.V0 = c.A3 + c.V0;
        c.V0 = ram.ReadU8(c.V0 + 109);
        if (c.V0 != 0) goto label_84;
        c.V0 = c.V1 & 128;
        c.A3 = 255;
        if (c.V0 != 0) goto label_34;
        // The first axis overlaps when dx = row[0]-S6 lies within ±V1, where V1 = (width-1)+row
        // width. Adding V1 and comparing unsigned against 2*V1 covers both signs. With V1 = 11, dx
        // = 5 gives 16 ≤ 22, a contact, while dx = -12 gives 65535 > 22, a miss.
        c.V0 = (uint)ram.ReadU16(c.S4);
        c.S4 += 4;
        c.V1 = (uint)ram.ReadU32(c.S4);
        c.A3 = (uint)ram.ReadU32(c.SP + 32);
        c.V1 = c.A3 + c.V1;
        c.V0 = c.V0 - c.S6;
        c.V0 += c.V1;
        ram.WriteU16(c.SP + 24, (ushort)c.V0);
        c.V0 = (uint)ram.ReadU16(c.SP + 24);
        c.V1 = c.V1 << 1;
        c.V0 = c.V1 < c.V0 ? 1u : 0u;
        c.S4 += 4;
        if (c.V0 != 0) goto label_96;
        // The second axis uses the same test with height-1, the row height, and SP+16 against
        // row[8].
        c.V0 = (uint)ram.ReadU16(c.S4);
        c.S4 += 4;
        c.V1 = (uint)ram.ReadU32(c.S4);
        c.A3 = (uint)ram.ReadU16(c.SP + 16);
        c.V1 = c.S3 + c.V1;
        c.V0 = c.V0 - c.A3;
        c.V0 += c.V1;
        ram.WriteU16(c.SP + 24, (ushort)c.V0);
        c.V0 = (uint)ram.ReadU16(c.SP + 24);
        c.V1 = c.V1 << 1;
        c.V0 = c.V1 < c.V0 ? 1u : 0u;
        c.S4 += 4;
        if (c.V0 != 0) goto label_102;
        // On contact, S0 gets the low 7 bits of FP+106. If both records have bit 1048576 in +52,
        // only S0 and the marker are recorded.
        c.A0 = (uint)ram.ReadU16(c.S1 + 34);
        c.V0 = (uint)ram.ReadU32(c.S1 - 20);
        c.V1 = (uint)ram.ReadU32(c.S7 - 10);
        c.V0 &= c.V1;
        c.V1 = 1048576;
        c.V0 &= c.V1;
        c.S0 = c.A0 & 127;
        if (c.V0 != 0) goto label_118;
        // Otherwise this record's address goes to FP+184, and FP+72 becomes 3 when flag bit 8 is
        // set, else 1.
        c.A3 = (uint)ram.ReadU32(c.SP + 40);
        c.V0 = c.S5 & 8;
        ram.WriteU32(c.S1 + 112, c.A3);
        if (c.V0 == 0) goto label_119;
        c.A3 = 3;
        ram.WriteU8(c.S1, (byte)c.A3);
        goto label_122;

        label_119:
        c.V0 = 1;
        ram.WriteU8(c.S1, (byte)c.V0);

        label_122:
        c.V0 = c.S0 & 65535;
        c.A3 = 3;
        c.V1 = c.S0 & 65535;
        // S0 equal to 3 with bit 32768 of this record's +52, or S0 equal to 4 with bit 16384,
        // calls the routine at the word 2147745792-14372 with A0 = 1553 and then sets FP+72 to 2.
        if (c.V0 != c.A3) goto label_128;
        c.V0 = (uint)ram.ReadU32(c.S7 - 10);
        c.V0 &= 32768;
        if (c.V0 == 0) goto label_127;
        c.V0 = 4;
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 14372);
        c.A0 = 1553;
        // RA is loaded with a return address before each call. Dispatcher.Call then runs the
        // routine whose address was just read into V0.
        c.RA = 2149362132;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2;
        ram.WriteU8(c.S1, (byte)c.V0);
        c.V1 = c.S0 & 65535;

        label_128:
        c.V0 = 4;

        label_130:
        c.A3 = 255;
        if (c.V1 != c.V0) goto label_155;
        c.V0 = (uint)ram.ReadU32(c.S7 - 10);
        c.V0 &= 16384;
        if (c.V0 == 0) goto label_155;
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 14372);
        c.A0 = 1553;
        c.RA = 2149362196;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2;
        ram.WriteU8(c.S1, (byte)c.V0);

        label_118:
        c.A3 = 255;

        // This is the common contact exit: S0 goes into +68 and SP+48 becomes 255. The inner loop
        // stops at the first contact, and later entries are not tested.
        label_155:
        ram.WriteU16(c.S7 + 6, (ushort)c.S0);
        ram.WriteU8(c.SP + 48, (byte)c.A3);
        goto label_49;

        label_127:
        c.V0 = 4;
        goto label_130;

        label_102:
        c.A2 += 4;
        goto label_163;

        label_96:
        c.A2 += 4;
        c.S4 += 8;
        goto label_163;

        label_84:
        c.V0 = c.V1 & 128;

        label_80:
        c.A2 += 4;
        c.S4 += 16;

        label_163:
        c.FP += 188;
        c.V0 = 2147942400;
        c.V0 += 22296;
        c.V0 = c.FP < c.V0 ? 1u : 0u;
        c.S1 += 188;
        if (c.V0 != 0) goto label_67;

        label_49:
        c.V0 = c.S5 & 1;
        if (c.V0 == 0) goto label_181;
        c.V0 = (uint)ram.ReadU8(c.SP + 48);
        c.A2 = 528482304;
        if (c.V0 != 0) goto label_176;
        c.FP = 2147942400;
        c.FP += 13272;
        c.V0 = 2147942400;
        c.V0 = (uint)ram.ReadU16(c.V0 + 13330);
        c.A3 = (uint)ram.ReadU32(c.SP + 40);
        c.S4 = 528482304;
        c.V0 = c.A3 + c.V0;
        c.V0 = ram.ReadU8(c.V0 + 109);
        c.S4 |= 192;
        if (c.V0 != 0) goto label_181;
        c.V0 = (uint)ram.ReadU32(c.A2);
        c.V0 &= 1;
        if (c.V0 == 0) goto label_181;
        // Row 0 is read at 192, 196, 200 and 204. S4 is left at 208 for the midpoint step that
        // follows.
        c.V0 = (uint)ram.ReadU16(c.S4);
        c.S4 = 528482304;
        c.V1 = 528482304;
        c.V1 = (uint)ram.ReadU32(c.V1 + 196);
        c.A3 = (uint)ram.ReadU32(c.SP + 32);
        c.V1 = c.A3 + c.V1;
        c.V0 = c.V0 - c.S6;
        c.V0 += c.V1;
        ram.WriteU16(c.SP + 24, (ushort)c.V0);
        c.V0 = (uint)ram.ReadU16(c.SP + 24);
        c.V1 = c.V1 << 1;
        c.V0 = c.V1 < c.V0 ? 1u : 0u;
        c.S4 |= 200;
        if (c.V0 != 0) goto label_181;
        c.V0 = (uint)ram.ReadU16(c.S4);
        c.S4 = 528482304;
        c.V1 = 528482304;
        c.V1 = (uint)ram.ReadU32(c.V1 + 204);
        c.A3 = (uint)ram.ReadU16(c.SP + 16);
        c.V1 = c.S3 + c.V1;
        c.V0 = c.V0 - c.A3;
        c.V0 += c.V1;
        ram.WriteU16(c.SP + 24, (ushort)c.V0);
        c.V0 = (uint)ram.ReadU16(c.SP + 24);
        c.V1 = c.V1 << 1;
        c.V0 = c.V1 < c.V0 ? 1u : 0u;
        c.S4 |= 208;
        if (c.V0 != 0) goto label_181;
        // When this record's +64 is nonzero and exceeds entry 0's +62, several things are stored
        // in entry 0. Its +184 gets this record's address and its +72 gets 3 or 1 by flag bit 8.
        // Its +68 and +62 get this record's +66 and +64.
        c.V1 = (uint)(short)ram.ReadU16(c.S7 + 2);
        if (c.V1 == 0) goto label_210;
        c.V0 = 2147942400;
        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 13334);
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        if (c.V0 == 0) goto label_209;
        c.V0 = c.S5 & 8;
        c.A3 = (uint)ram.ReadU32(c.SP + 40);
        c.At = 2147942400;
        ram.WriteU32(c.At + 13456, c.A3);
        c.A3 = 3;
        if (c.V0 == 0) goto label_216;
        c.At = 2147942400;
        ram.WriteU8(c.At + 13344, (byte)c.A3);
        goto label_219;

        label_216:
        c.V0 = 1;
        c.At = 2147942400;
        ram.WriteU8(c.At + 13344, (byte)c.V0);

        label_219:
        c.V0 = (uint)ram.ReadU16(c.S7 + 4);
        ram.WriteU16(c.FP + 68, (ushort)c.V0);
        c.V0 = (uint)ram.ReadU16(c.S7 + 2);
        ram.WriteU16(c.FP + 62, (ushort)c.V0);
        goto label_210;

        label_209:
        c.V0 = c.S5 & 8;

        // Any contact with entry 0 sets SP+48 to 255, writes 128 into this record's +72, and
        // stores entry 0's +106 low 7 bits into +68.
        label_210:
        c.A3 = 255;
        ram.WriteU8(c.SP + 48, (byte)c.A3);
        c.V1 = (uint)ram.ReadU16(c.FP + 106);
        c.V0 = 128;
        ram.WriteU8(c.S7 + 10, (byte)c.V0);
        c.V1 &= 127;
        ram.WriteU16(c.S7 + 6, (ushort)c.V1);

        label_181:
        c.V0 = (uint)ram.ReadU8(c.SP + 48);
        if (c.V0 == 0) goto label_28;

        label_176:
        c.A0 = (uint)ram.ReadU32(c.S7 + 30);
        c.S3 = c.A0;
        if (c.A0 == 0) goto label_243;
        c.V0 = (uint)ram.ReadU16(c.S7 + 6);
        ram.WriteU16(c.S3 + 68, (ushort)c.V0);
        c.V0 = (uint)ram.ReadU8(c.S7 + 10);
        ram.WriteU8(c.S3 + 72, (byte)c.V0);
        goto label_245;

        label_243:
        c.S3 = (uint)ram.ReadU32(c.SP + 40);

        label_245:
        c.V0 = (uint)ram.ReadU32(c.S3 + 52);
        c.V0 &= 256;
        if (c.V0 != 0) goto label_28;
        c.V0 = (uint)ram.ReadU8(c.SP + 48);
        if (c.V0 == 0) goto label_28;
        // SP+24 keeps the low 7 bits of the contacting record's +106. A value of 2, or 6 with flag
        // bit 32, makes RNO4_AllocEntity give a new record, which RNO4_CreateEntityFromEntity
        // fills with A0 = 7.
        c.V0 = (uint)ram.ReadU16(c.FP + 106);
        c.V0 &= 127;
        ram.WriteU16(c.SP + 24, (ushort)c.V0);
        c.V1 = (uint)ram.ReadU16(c.SP + 24);
        c.V0 = 2;
        if (c.V1 == c.V0) goto label_249;
        c.V0 = 6;
        if (c.V1 != c.V0) goto label_266;
        c.V0 = c.S5 & 32;
        if (c.V0 == 0) goto label_267;
        goto label_250;

        label_249:
        c.V0 = 6;

        label_250:
        c.A0 = 2148007936;
        c.A0 -= 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 2149362784;
        RNO4_AllocEntity(c, m);
        c.S1 = c.V0;
        c.A0 = 7;
        if (c.S1 == 0) goto label_267;
        c.A1 = (uint)ram.ReadU32(c.SP + 40);
        c.A2 = c.S1;
        c.RA = 2149362808;
        RNO4_CreateEntityFromEntity(c, m);
        goto label_267;

        label_266:
        c.V0 = c.S5 & 32;

        label_267:
        c.V0 = (uint)ram.ReadU16(c.S3 + 58);
        c.V0 = c.V0 << 1;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.S5 = (uint)ram.ReadU16(c.At + 6100);
        c.V0 = 65535;
        if (c.S5 == 0) goto label_322;
        c.V0 = c.S5 + c.V0;
        c.A1 = c.V0 & 7;
        c.A0 = 1;
        c.V0 &= 65535;
        c.V0 = c.V0 >> 3;
        c.At = 2147745792;
        c.At = c.At + c.V0;
        c.V1 = ram.ReadU8(c.At - 16516);
        c.A0 = c.A0 << ((int)c.A1 & 31);
        c.V1 |= c.A0;
        c.At = 2147745792;
        c.At = c.At + c.V0;
        ram.WriteU8(c.At - 16516, (byte)c.V1);

        label_322:
        c.V0 = 2148073472;
        c.V0 = (uint)ram.ReadU8(c.V0 + 31091);
        c.V0 &= 2;
        c.S1 = 16777216;
        if (c.V0 == 0) goto label_29;
        c.V0 = (uint)ram.ReadU32(c.S3 + 52);
        c.V0 &= c.S1;
        if (c.V0 != 0) goto label_29;
        c.S0 = 2148073472;
        c.S0 += 29712;
        c.V0 = (uint)ram.ReadU32(c.S0);
        if (c.V0 == 0) goto label_336;
        c.A0 = 2148073472;
        c.A0 = (uint)ram.ReadU32(c.A0 + 29716);
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 14412);
        c.RA = 2149362992;
        Dispatcher.Call(c, m, c.V0);
        ram.WriteU32(c.S0, 0);

        label_336:
        c.V1 = (uint)ram.ReadU16(c.S3 + 58);
        // V0 becomes S3+58 times 40 (5i, then <<3; for index 3 that is 120), the offset of a
        // 40-byte entry in the table whose address is at 2147745792-14328.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V1 = 2147745792;
        c.V1 = (uint)ram.ReadU32(c.V1 - 14328);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.A0 = (uint)ram.ReadU32(c.V0);
        c.A1 = 0;
        c.RA = 2149363040;
        RNO4_BottomCornerText(c, m);
        c.V0 = (uint)ram.ReadU32(c.S3 + 52);
        c.V0 |= c.S1;
        ram.WriteU32(c.S3 + 52, c.V0);

        label_29:
        c.V0 = (uint)ram.ReadU16(c.S7 - 2);
        c.V0 &= 8;
        // SP+48 is reset here. It is refilled below with the code later written into +73.
        ram.WriteU8(c.SP + 48, (byte)0);
        // This goes to label_500 when flag bit 8 is set and the contacting record's +60 has bit 4,
        // or when S3+62 is zero.
        if (c.V0 == 0) goto label_343;
        c.V0 = (uint)ram.ReadU16(c.FP + 60);
        c.V0 &= 4;
        if (c.V0 != 0) goto label_500;

        label_343:
        c.V0 = (uint)(short)ram.ReadU16(c.S3 + 62);
        if (c.V0 == 0) goto label_500;
        c.V0 = (uint)(short)ram.ReadU16(c.FP + 64);
        c.S5 = 0;
        if (c.V0 == 0) goto label_345;
        c.V0 = (uint)ram.ReadU16(c.FP + 60);
        c.V0 &= 128;
        if (c.V0 != 0) goto label_356;
        // S4 is back at the matched row. S6 and SP+16 become the midpoints between this record and
        // that row, rounded toward zero by adding the sign bit before halving: 100 and 120 give
        // 110, and a sum of -3 gives -1.
        c.S4 -= 16;
        c.V0 = (uint)ram.ReadU16(c.S4);
        c.S4 += 8;
        c.A3 = (uint)ram.ReadU16(c.SP + 16);
        c.V0 = c.S6 + c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 += c.V0;
        c.V0 = (uint)ram.ReadU16(c.S4);
        c.S6 = c.V1 >> 1;
        c.V0 = c.A3 + c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 += c.V0;
        c.V1 = c.V1 >> 1;
        ram.WriteU16(c.SP + 16, (ushort)c.V1);

        label_356:
        c.V0 = 2148073472;
        c.V0 = (uint)ram.ReadU32(c.V0 + 29688);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0) goto label_360;

        label_270:
        Interrupts.Poll(c, m);
        c.V1 = (uint)ram.ReadU16(c.S0 + 50);
        c.V0 = 8;
        if (c.V1 != c.V0) goto label_275;
        c.V0 = 409;
        ram.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.RA = 2149363296;
        // Each coordinate gets a random 0..7 offset. For the first coordinate, c = S6-13..S6-6,
        // and the corners span c-3 to c+29. The second coordinate uses SP+16 and -10.
        Random_rno4(c, m);
        c.V0 &= 7;
        c.V0 -= 13;
        c.V0 = c.S6 + c.V0;
        c.V1 = c.V0 - 3;
        c.V0 += 29;
        ram.WriteU16(c.S0 + 32, (ushort)c.V1);
        ram.WriteU16(c.S0 + 8, (ushort)c.V1);
        ram.WriteU16(c.S0 + 44, (ushort)c.V0);
        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.RA = 2149363336;
        Random_rno4(c, m);
        c.V0 &= 7;
        c.A3 = (uint)ram.ReadU16(c.SP + 16);
        c.V0 -= 10;
        ram.WriteU8(c.S0 + 19, (byte)0);
        c.V0 = c.A3 + c.V0;
        c.V1 = c.V0 - 3;
        c.V0 += 29;
        ram.WriteU16(c.S0 + 22, (ushort)c.V1);
        ram.WriteU16(c.S0 + 10, (ushort)c.V1);
        ram.WriteU16(c.S0 + 46, (ushort)c.V0);
        ram.WriteU16(c.S0 + 34, (ushort)c.V0);
        // +38 becomes one more than the larger of this record's +36 and the contacting record's
        // +36. +50 = 2 and +19 = 0 start the animation that label_30 advances.
        c.V1 = (uint)ram.ReadU16(c.FP + 36);
        c.V0 = (uint)ram.ReadU16(c.S7 - 26);
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 != 0) goto label_341;
        c.V0 = (uint)ram.ReadU16(c.S7 - 26);
        c.V0 += 1;
        goto label_342;

        label_341:
        c.V0 = (uint)ram.ReadU16(c.FP + 36);
        c.V0 += 1;

        label_342:
        ram.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = 2;
        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
        goto label_360;

        label_275:
        c.V0 = 409;
        c.S0 = (uint)ram.ReadU32(c.S0);
        if (c.S0 != 0) goto label_270;

        label_360:
        c.V0 = (uint)(short)ram.ReadU16(c.FP + 64);
        c.A3 = 32767;
        if (c.V0 == 0) goto label_361;
        c.V0 = (uint)(short)ram.ReadU16(c.S3 + 62);
        c.S5 = 0;
        if (c.V0 == c.A3) goto label_345;
        c.A0 = (uint)ram.ReadU32(c.SP + 40);
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 14296);
        c.A1 = c.FP;
        c.RA = 2149363516;
        Dispatcher.Call(c, m, c.V0);
        c.S5 = c.V0;
        c.V1 = (uint)ram.ReadU16(c.FP + 60);
        c.V0 = 4;
        if (c.V1 != c.V0) goto label_362;
        c.S5 = 0;

        label_362:
        c.V0 = 2148073472;
        c.V0 = (uint)ram.ReadU8(c.V0 + 31087);
        c.V0 &= 2;
        c.V1 = 67108864;
        // When bit 2 of byte 31087 is set and S3+52 lacks bit 67108864, a nonzero S5 spawns a
        // record. That record is passed through DestroyEntity_rno4, placed at the midpoint, and
        // given S5 at +48 and 4 at +38.
        if (c.V0 == 0) goto label_345;
        c.V0 = (uint)ram.ReadU32(c.S3 + 52);
        c.V0 &= c.V1;
        if (c.V0 != 0) goto label_363;
        c.V0 = c.S5 & 65535;
        c.V1 = c.S5 & 65535;
        if (c.V0 == 0) goto label_346;
        c.A0 = 2148007936;
        c.A0 -= 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 2149363608;
        RNO4_AllocEntity(c, m);
        c.S1 = c.V0;
        c.V1 = c.S5 & 65535;
        if (c.S1 == 0) goto label_346;
        c.A0 = c.S1;
        c.RA = 2149363628;
        DestroyEntity_rno4(c, m);
        c.V0 = 4;
        ram.WriteU16(c.S1 + 38, (ushort)c.V0);
        c.V0 = 2149384192;
        c.V0 -= 18640;
        ram.WriteU32(c.S1 + 40, c.V0);
        ram.WriteU16(c.S1 + 2, (ushort)c.S6);
        c.A3 = (uint)ram.ReadU16(c.SP + 16);
        ram.WriteU16(c.S1 + 48, (ushort)c.S5);
        ram.WriteU16(c.S1 + 6, (ushort)c.A3);
        goto label_345;

        label_363:
        c.V0 = c.S5 & 65535;
        goto label_345;

        label_361:
        c.S5 = 0;

        label_345:
        c.V1 = c.S5 & 65535;

        label_346:
        c.V0 = 49152;
        if (c.V1 == c.V0) goto label_347;
        c.V0 = c.S5 & 32768;
        c.A3 = 9;
        if (c.V0 == 0) goto label_385;
        ram.WriteU8(c.SP + 48, (byte)c.A3);
        goto label_390;

        label_385:
        c.S2 = (uint)ram.ReadU16(c.FP + 66);
        c.V0 = c.S2 & 65472;
        c.S0 = 0;
        if (c.V0 == 0) goto label_390;
        c.A0 = 2149056512;
        c.A0 += 6920;
        c.V1 = c.S0 & 65535;

        // The loop scans ten u16 masks at 6920 for the first that shares a bit with +66 (bits from
        // 64 up), and reads the code byte at 6940 plus the same index. If no mask matches, SP+48
        // stays 0.
        label_386:
        Interrupts.Poll(c, m);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)ram.ReadU16(c.V0);
        c.V0 = c.S2 & c.V0;
        c.S0 += 1;
        if (c.V0 != 0) goto label_388;
        c.V0 = c.S0 & 65535;
        c.V0 = c.V0 < 10 ? 1u : 0u;
        c.V1 = c.S0 & 65535;
        if (c.V0 != 0) goto label_386;
        c.V0 = c.S5 & 65535;
        goto label_391;

        label_388:
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.V1 = ram.ReadU8(c.At + 6940);
        ram.WriteU8(c.SP + 48, (byte)c.V1);
        goto label_390;

        label_347:
        c.V0 = c.S5 & 32768;
        c.V0 = (uint)ram.ReadU8(c.S3 + 72);
        c.S5 = 0;
        c.V0 |= 32;
        ram.WriteU8(c.S3 + 72, (byte)c.V0);

        label_390:
        c.V0 = c.S5 & 65535;

        label_391:
        if (c.V0 == 0) goto label_392;
        c.V0 = c.S5 & 32768;
        if (c.V0 == 0) goto label_393;
        // With bit 32768, the low 14 bits are added to S3+62. The sum is capped at the +4 value of
        // S3's 40-byte table entry.
        c.V0 = c.S5 & 16383;
        c.V1 = (uint)ram.ReadU16(c.S3 + 62);
        c.A0 = (uint)ram.ReadU16(c.S3 + 58);
        c.V1 += c.V0;
        c.V0 = c.A0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 3;
        ram.WriteU16(c.S3 + 62, (ushort)c.V1);
        c.A0 = 2147745792;
        c.A0 = (uint)ram.ReadU32(c.A0 - 14328);
        c.V1 = c.V1 << 16;
        c.V0 = c.V0 + c.A0;
        c.S2 = (uint)ram.ReadU16(c.V0 + 4);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = (int)c.S2 < (int)c.V1 ? 1u : 0u;
        if (c.V1 == 0) goto label_430;
        ram.WriteU16(c.S3 + 62, (ushort)c.S2);
        goto label_430;

        label_393:
        c.V0 = c.S5 & 16383;
        // Bits 14 and 15 are dropped. When S3+52 has bit 16, the routine at -14372 is called with
        // A0 = 1797 if the word at -13920 is nonzero, else 1582 when bit 128 of the contacting
        // record's +106 is set, else 1656.
        c.V0 = (uint)ram.ReadU32(c.S3 + 52);
        c.V0 &= 16;
        c.S5 &= 16383;
        if (c.V0 == 0) goto label_400;
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 13920);
        c.A0 = 1797;
        if (c.V0 == 0) goto label_394;
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 14372);
        goto label_397;

        label_394:
        c.V0 = (uint)ram.ReadU16(c.FP + 106);
        c.V0 &= 128;
        c.A0 = 1582;
        if (c.V0 == 0) goto label_395;
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 14372);
        goto label_397;

        label_395:
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 14372);
        c.A0 = 1656;

        label_397:
        c.RA = 2149364028;
        Dispatcher.Call(c, m, c.V0);

        label_400:
        c.V1 = (uint)(short)ram.ReadU16(c.S3 + 62);
        c.V0 = 32766;
        c.A0 = c.S5 & 65535;
        // A value of 32766 in +62 is left unchanged.
        if (c.V1 == c.V0) goto label_410;
        c.V0 = c.A0 << 1;
        // Otherwise, bits are ORed into +72 before S5 is subtracted: 3 when +62 < 2*S5, 2 when +62
        // < 4*S5, and 1 otherwise. Example: +62 = 30 and S5 = 10 give 2, then +62 becomes 20.
        c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
        if (c.V0 == 0) goto label_399;
        c.V0 = (uint)ram.ReadU8(c.S3 + 72);
        c.V0 |= 3;
        goto label_417;

        label_399:
        c.V0 = c.A0 << 2;
        c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
        if (c.V0 == 0) goto label_403;
        c.V0 = (uint)ram.ReadU8(c.S3 + 72);
        c.V0 |= 2;
        goto label_417;

        label_403:
        c.V0 = (uint)ram.ReadU8(c.S3 + 72);
        c.V0 |= 1;

        label_417:
        ram.WriteU8(c.S3 + 72, (byte)c.V0);
        c.V0 = (uint)ram.ReadU16(c.S3 + 62);
        c.V0 -= c.S5;
        ram.WriteU16(c.S3 + 62, (ushort)c.V0);

        label_410:
        c.V0 = (uint)ram.ReadU16(c.FP + 66);
        c.V0 &= 64;
        if (c.V0 == 0) goto label_430;
        c.V0 = (uint)ram.ReadU16(c.S3 + 60);
        c.V0 &= 16;
        if (c.V0 == 0) goto label_430;
        c.A0 = 2148007936;
        c.A0 -= 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 2149364188;
        RNO4_AllocEntity(c, m);
        c.S1 = c.V0;
        c.A0 = 13;
        if (c.S1 == 0) goto label_430;
        c.A1 = (uint)ram.ReadU32(c.SP + 40);
        c.A2 = c.S1;
        c.RA = 2149364212;
        RNO4_CreateEntityFromEntity(c, m);
        c.V0 = c.S6 << 16;
        c.V1 = (uint)(short)ram.ReadU16(c.S7 - 60);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
        c.V0 = 1;
        if (c.V1 == 0) goto label_420;
        ram.WriteU16(c.S1 + 48, (ushort)c.V0);

        label_420:
        ram.WriteU16(c.S1 + 2, (ushort)c.S6);
        c.A3 = (uint)ram.ReadU16(c.SP + 16);
        c.V0 = 192;
        ram.WriteU16(c.S1 + 6, (ushort)c.A3);
        ram.WriteU16(c.S1 + 36, (ushort)c.V0);

        label_430:
        c.V0 = (uint)(short)ram.ReadU16(c.S3 + 62);
        c.S1 = c.S3;
        if ((int)c.V0 <= 0) goto label_500;
        c.A1 = (uint)ram.ReadU16(c.FP + 58);
        c.A2 = 4194304;
        c.V1 = c.S1 + c.A1;

        label_431:
        Interrupts.Poll(c, m);
        c.A0 = (uint)ram.ReadU8(c.FP + 73);
        c.V0 = c.S3 < c.S1 ? 1u : 0u;
        ram.WriteU8(c.V1 + 109, (byte)c.A0);
        if (c.V0 == 0) goto label_432;
        c.V0 = c.A0 + 1;
        ram.WriteU8(c.V1 + 109, (byte)c.V0);

        label_432:
        c.V0 = (uint)ram.ReadU32(c.S7 - 10);
        c.V0 &= c.A2;
        if (c.V0 != 0) goto label_433;
        c.V0 = (uint)ram.ReadU16(c.FP + 88);
        ram.WriteU16(c.S1 + 88, (ushort)c.V0);

        label_433:
        c.V0 = (uint)ram.ReadU16(c.S1 + 106);
        if (c.V0 != 0) goto label_435;
        c.V0 = (uint)ram.ReadU32(c.S1 + 52);
        c.V0 &= 15;
        if (c.V0 != 0) goto label_435;
        c.V0 = (uint)ram.ReadU16(c.S1 + 22);
        ram.WriteU16(c.S1 + 106, (ushort)c.V0);

        label_435:
        c.V0 = (uint)ram.ReadU32(c.S1 + 52);
        c.A3 = (uint)ram.ReadU8(c.SP + 48);
        c.V0 |= 15;
        ram.WriteU8(c.S1 + 73, (byte)c.A3);
        ram.WriteU32(c.S1 + 52, c.V0);
        c.S1 = (uint)ram.ReadU32(c.S1 + 96);
        if (c.S1 == 0) goto label_28;
        c.V1 = c.S1 + c.A1;
        if (c.S1 != c.S3) goto label_431;
        c.S7 += 188;
        goto label_290;

        label_500:
        c.A0 = c.S3;
        c.RA = 2149364452;
        RNO4_PreventEntityFromRespawning(c, m);
        c.V0 = (uint)ram.ReadU16(c.S3 + 58);
        c.A0 = 2147745792;
        c.A0 = (uint)ram.ReadU32(c.A0 - 14328);
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V0 = (uint)ram.ReadU8(c.S3 + 72);
        c.V0 &= 128;
        c.S6 = c.V1 + c.A0;
        if (c.V0 != 0) goto label_510;
        c.A0 = (uint)ram.ReadU16(c.S6 + 24);
        c.A1 = (uint)ram.ReadU16(c.S6 + 22);
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 14264);
        c.RA = 2149364524;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)ram.ReadU32(c.S3 + 52);
        c.V0 &= 4096;
        if (c.V0 == 0) goto label_505;
        // When S3+52 has bit 4096, the word at 31732 is incremented only while it is at most
        // 999998 (983040|16958), so it never exceeds 999999.
        c.V0 = 983040;
        c.A0 = 2148073472;
        c.A0 += 31732;
        c.V1 = (uint)ram.ReadU32(c.A0);
        c.V0 |= 16958;
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        if (c.V0 != 0) goto label_506;
        c.V0 = c.V1 + 1;
        ram.WriteU32(c.A0, c.V0);
        goto label_510;

        label_506:
        c.V0 = c.V1 + 1;
        goto label_510;

        label_505:
        c.V0 = 983040;

        label_510:
        c.V0 = (uint)ram.ReadU16(c.S3 + 52);
        c.S0 = c.V0 & 3072;
        c.S1 = c.S3;
        if (c.S0 == 0) goto label_560;
        c.RA = 2149364604;
        SoTN_main.rand(c, m);
        c.V1 = c.S0 >> 10;
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.A0 = (uint)ram.ReadU8(c.At + 6900);
        c.V1 = 2147745792;
        c.V1 = (uint)ram.ReadU32(c.V1 - 14216);
        c.S0 = c.V0 & 255;
        c.RA = 2149364640;
        Dispatcher.Call(c, m, c.V1);
        c.S0 = (int)c.S0 < (int)c.V0 ? 1u : 0u;
        c.S1 = c.S3;
        if (c.S0 == 0) goto label_560;
        c.A0 = 2148007936;
        c.A0 -= 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 2149364668;
        RNO4_AllocEntity(c, m);
        c.S1 = c.V0;
        c.S5 = 0;
        if (c.S1 == 0) goto label_559;
        c.V1 = (uint)ram.ReadU16(c.SP + 24);
        c.V0 = 5;
        if (c.V1 != c.V0) goto label_520;
        c.S0 = 2149056512;
        c.S0 += 7016;
        c.RA = 2149364712;
        SoTN_main.rand(c, m);
        c.V1 = c.V0 & 4095;

        // A code of 5 scans (threshold, value) u16 pairs at 7016 until a threshold is not below
        // rand&4095. S2 gets the value after that threshold. With pairs (100, a) and (4095, b), r
        // = 500 gives b.
        label_515:
        Interrupts.Poll(c, m);
        c.V0 = (uint)ram.ReadU16(c.S0);
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        c.S0 += 2;
        if (c.V0 == 0) goto label_516;
        c.S0 += 2;
        goto label_515;

        label_516:
        c.S2 = (uint)ram.ReadU16(c.S0);
        c.V0 = c.S2 & 65535;
        goto label_525;

        label_520:
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 14212);
        c.A0 = c.S6;
        c.RA = 2149364764;
        Dispatcher.Call(c, m, c.V0);
        // Otherwise the routine at -14212 classifies S3's table entry. Bit 64 uses entry +26, with
        // 371 replaced by 362 when the word at -16928 is zero, and otherwise also fills S5 from
        // the 6100 table. Bit 32 uses +28. Any other result indexes the u16 table at 6952.
        c.V1 = c.V0;
        c.V0 = c.V1 & 64;
        c.S2 = c.V1;
        if (c.V0 == 0) goto label_521;
        c.S2 = (uint)ram.ReadU16(c.S6 + 26);
        c.V0 = 371;
        c.V1 = c.S2 & 65535;
        if (c.V1 != c.V0) goto label_522;
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 16928);
        if (c.V0 != 0) goto label_522;
        c.S2 = 362;
        goto label_524;

        label_522:
        c.V0 = (uint)ram.ReadU16(c.S3 + 58);
        c.V0 = c.V0 << 1;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.S5 = (uint)ram.ReadU16(c.At + 6100);
        c.V0 = c.S2 & 65535;
        goto label_525;

        label_521:
        c.V0 = c.V1 & 32;
        if (c.V0 == 0) goto label_523;
        c.V0 = c.S2 & 65535;
        c.S2 = (uint)ram.ReadU16(c.S6 + 28);
        c.V0 = c.S2 & 65535;
        goto label_525;

        label_523:
        c.V0 = c.S2 & 65535;
        c.V0 = c.V0 << 1;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.S2 = (uint)ram.ReadU16(c.At + 6952);

        label_524:
        c.V0 = c.S2 & 65535;

        label_525:
        c.V0 = c.V0 < 128 ? 1u : 0u;
        c.A0 = 3;
        if (c.V0 != 0) goto label_526;
        c.S2 -= 128;
        c.A0 = 10;

        label_526:
        c.A1 = (uint)ram.ReadU32(c.SP + 40);
        c.A2 = c.S1;
        c.RA = 2149364952;
        RNO4_CreateEntityFromEntity(c, m);
        // The new record gets S5 at +148, S2 at +48 and the constant 4294705152|32768 at +12.
        c.V1 = 4294705152;
        c.V1 |= 32768;
        c.V0 = c.S5 & 65535;
        ram.WriteU32(c.S1 + 148, c.V0);
        ram.WriteU16(c.S1 + 48, (ushort)c.S2);
        ram.WriteU32(c.S1 + 12, c.V1);

        label_559:
        c.S1 = c.S3;

        label_560:
        c.A1 = 1048576;
        c.A1 |= 49408;
        c.A0 = 3758030848;
        c.A0 |= 65535;

        label_561:
        Interrupts.Poll(c, m);
        c.V0 = (uint)ram.ReadU32(c.S1 + 52);
        c.V1 = (uint)ram.ReadU16(c.S1 + 106);
        c.V0 |= c.A1;
        c.V0 &= c.A0;
        ram.WriteU32(c.S1 + 52, c.V0);
        if (c.V1 != 0) goto label_562;
        c.V0 = (uint)ram.ReadU16(c.S1 + 22);
        ram.WriteU16(c.S1 + 106, (ushort)c.V0);

        label_562:
        c.V0 = (uint)ram.ReadU32(c.S1 + 52);
        c.A3 = (uint)ram.ReadU8(c.SP + 48);
        c.V0 |= 15;
        ram.WriteU8(c.S1 + 73, (byte)c.A3);
        ram.WriteU32(c.S1 + 52, c.V0);
        c.S1 = (uint)ram.ReadU32(c.S1 + 96);
        if (c.S1 == 0) goto label_28;
        if (c.S1 != c.S3) goto label_561;
        c.S7 += 188;
        goto label_290;

        label_392:
        c.V0 = c.S5 & 32768;
        c.V1 = (uint)ram.ReadU8(c.S3 + 72);
        c.V0 = c.V1 & 15;
        if (c.V0 != 0) goto label_373;
        c.V0 = c.V1 | 16;
        ram.WriteU8(c.S3 + 72, (byte)c.V0);
        goto label_375;

        label_373:
        c.V0 = c.V1 | 16;

        label_375:
        c.V0 = (uint)ram.ReadU32(c.S3 + 52);
        c.V0 &= 16;
        c.S1 = c.S3;
        if (c.V0 == 0) goto label_377;
        c.V0 = (uint)(short)ram.ReadU16(c.FP + 64);
        if (c.V0 == 0) goto label_377;
        c.V0 = 2147745792;
        c.V0 = (uint)ram.ReadU32(c.V0 - 14372);
        c.A0 = 1553;
        c.RA = 2149365164;
        Dispatcher.Call(c, m, c.V0);

        label_377:
        c.A1 = (uint)ram.ReadU16(c.FP + 58);

        label_378:
        Interrupts.Poll(c, m);
        c.V1 = (uint)(short)ram.ReadU16(c.S7);
        c.A3 = 32767;
        if (c.V1 != c.A3) goto label_379;
        c.V0 = (uint)(short)ram.ReadU16(c.S1 + 62);
        if (c.V0 != c.V1) goto label_381;

        label_379:
        c.V1 = c.S1 + c.A1;
        c.A0 = (uint)ram.ReadU8(c.FP + 73);
        c.V0 = c.S3 < c.S1 ? 1u : 0u;
        ram.WriteU8(c.V1 + 109, (byte)c.A0);
        if (c.V0 == 0) goto label_381;
        c.V0 = c.A0 + 1;
        ram.WriteU8(c.V1 + 109, (byte)c.V0);

        label_381:
        c.S1 = (uint)ram.ReadU32(c.S1 + 96);
        if (c.S1 == 0) goto label_28;
        if (c.S1 != c.S3) goto label_378;

        label_28:
        c.S7 += 188;

        label_290:
        c.A3 = (uint)ram.ReadU32(c.SP + 40);
        c.V0 = 2148007936;
        c.V0 -= 16168;
        c.A3 += 188;
        c.V0 = c.A3 < c.V0 ? 1u : 0u;
        ram.WriteU32(c.SP + 40, c.A3);
        if (c.V0 != 0) goto label_22;

        label_30:
        c.V0 = 2148073472;
        c.V0 = (uint)ram.ReadU32(c.V0 + 29688);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        c.A1 = 8;
        if (c.S0 == 0) goto label_460;

        label_446:
        Interrupts.Poll(c, m);
        c.V0 = (uint)ram.ReadU16(c.S0 + 50);
        if (c.V0 == c.A1) goto label_452;
        c.A3 = (uint)ram.ReadU8(c.S0 + 19);
        ram.WriteU8(c.SP + 48, (byte)c.A3);
        c.A0 = (uint)ram.ReadU8(c.SP + 48);
        c.At = 2149056512;
        c.At = c.At + c.A0;
        c.V0 = ram.ReadU8(c.At + 6904);
        c.V1 = c.V0 + 32;
        ram.WriteU8(c.S0 + 36, (byte)c.V0);
        ram.WriteU8(c.S0 + 12, (byte)c.V0);
        ram.WriteU8(c.S0 + 48, (byte)c.V1);
        ram.WriteU8(c.S0 + 24, (byte)c.V1);
        c.At = 2149056512;
        c.At = c.At + c.A0;
        c.V0 = ram.ReadU8(c.At + 6912);
        c.A3 = c.A3 + 1;
        ram.WriteU8(c.SP + 48, (byte)c.A3);
        c.V1 = c.V0 + 32;
        ram.WriteU8(c.S0 + 25, (byte)c.V0);
        ram.WriteU8(c.S0 + 13, (byte)c.V0);
        ram.WriteU8(c.S0 + 49, (byte)c.V1);
        ram.WriteU8(c.S0 + 37, (byte)c.V1);
        c.V0 = (uint)ram.ReadU8(c.SP + 48);
        c.V0 = c.V0 < 7 ? 1u : 0u;
        if (c.V0 == 0) goto label_450;
        c.A3 = (uint)ram.ReadU8(c.SP + 48);
        ram.WriteU8(c.S0 + 19, (byte)c.A3);
        goto label_452;

        label_450:
        ram.WriteU16(c.S0 + 50, (ushort)c.A1);

        label_452:
        c.S0 = (uint)ram.ReadU32(c.S0);
        if (c.S0 != 0) goto label_446;

        label_460:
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
        c.SP += 96;
        return;

    }
}
