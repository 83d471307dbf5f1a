/*
 * Two routines run against a register context and a memory image. Each builds a stack frame below
 * SP for the registers it must preserve and reaches other routines by setting RA and calling a
 * helper or Dispatcher.Call. BottomCornerText_lib copies an escaped byte string into a 64-byte
 * stack buffer and measures its width. It then obtains an index from a function pointer held in
 * memory and fills a linked chain of 52-byte records: a few fixed frame records first, then one
 * record per non-zero text byte. EntityDhuron runs one update of an entity whose pointer arrives
 * in A0. A table keyed by the entity's 16-bit step at +44 selects one of nine handlers, and most
 * paths end in a shared tail that refreshes fields from a per-frame table.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_lib
{
    /// <summary>
    /// A0 points at the source text and the low byte of A1 selects placement, so it must be set
    /// before the call. Everything is produced as writes to memory and nothing is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BottomCornerText_lib(CpuContext c, IMemory m)
    {
	    var mem = (PSMemory)m;
	    // The 96-byte frame holds the text buffer at SP+16..SP+79 and the saved S0, S1 and RA at
	    // SP+80, +84 and +88. S0 accumulates width, and T5 counts the non-zero bytes.
	    c.SP -= 96;
	    mem.WriteU32(c.SP + 84, c.S1);
	    c.S1 = c.A1;
	    c.A1 = c.SP + 16;
	    mem.WriteU32(c.SP + 80, c.S0);
	    c.S0 = 0;
	    c.T5 = 0;
	    c.V0 = 63;
	    mem.WriteU32(c.SP + 88, c.RA);
	    // V0 counts from 63 down and the loop exits once it goes negative, so exactly 64 bytes are
	    // cleared. Any buffer bytes the text does not fill then read as zero later.
	    do {
		    Interrupts.Poll(c, m);
		    mem.WriteU8(c.A1, (byte)0);
		    c.V0 -= 1;
		    if ((int)c.V0 < 0) break;
		    c.A1 += 1;
	    } while (true);
	    c.A1 += 1;
	    c.A1 = c.SP + 16;
	    c.V0 = 255;
	    // The only terminator is a 255 byte followed by 0. A 255 followed by any other byte stores
	    // that following byte. A plain 0 byte is copied and the loop keeps going.
	    do {
		    Interrupts.Poll(c, m);
		    c.V1 = mem.ReadU8(c.A0);
		    if (c.V1 == c.V0) {
			    c.A0 += 1;
			    c.V1 = mem.ReadU8(c.A0);
			    // an escape byte followed by 0 ends the text
			    if (c.V1 == 0) {
				    c.A0 += 1;
				    break;
			    }
		    }
		    c.A0 += 1;
		    mem.WriteU8(c.A1, (byte)c.V1);
		    c.A1 += 1;
		    // Each non-zero byte adds 8 to the width and 1 to the count, and each zero byte adds
		    // 4. For "AB" followed by a zero byte and then the terminator, T5 is 2 and S0 is 20.
		    if (c.V1 != 0) {
			    c.T5 += 1;
			    c.S0 += 8;
			    continue;
		    }
		    c.S0 += 4;
	    } while (true);
	    // The callee is the word loaded from the fixed address, called with A0 = 6 and A1 = count
	    // + 4 (truncated to 16 bits). Its result is stored globally and used as a record index.
	    c.A1 = c.T5 & 65535;
	    c.A0 = 6;
	    c.V0 = 2147745792;
	    c.V0 = mem.ReadU32(c.V0 - 14408);
	    c.A1 += 4;
	    c.RA = 2149367228;
	    Dispatcher.Call(c, m, c.V0);
	    // This pair of shifts sign-extends the low 16 bits of the result. A result of -1 skips all
	    // record writes, including the global write of 304.
	    c.V0 = c.V0 << 16;
	    c.V1 = (uint)((int)c.V0 >> 16);
	    c.V0 = uint.MaxValue;
	    c.At = 2148073472;
	    mem.WriteU32(c.At + 29716, c.V1);
	    if (c.V1 == c.V0) {
		    c.V0 = c.V1 << 1;
	    } else {
		    // The shifts and adds compute V1 × 52: 2V, 3V, 12V, 13V, then 52V. For an index of 3,
		    // T4 is the table base plus 156.
		    c.V0 = c.V1 << 1;
		    c.V0 = c.V0 + c.V1;
		    c.V0 = c.V0 << 2;
		    c.V0 = c.V0 + c.V1;
		    c.V0 = c.V0 << 2;
		    c.V1 = 2148007936;
		    c.V1 = c.V1 + 28652;
		    c.T4 = c.V0 + c.V1;
		    c.V0 = 3;
		    mem.WriteU8(c.T4 + 7, (byte)c.V0);
		    c.V0 = (uint)((byte)c.S1);
		    mem.WriteU8(c.T4 + 40, (byte)0);
		    mem.WriteU8(c.T4 + 28, (byte)0);
		    mem.WriteU8(c.T4 + 16, (byte)0);
		    mem.WriteU8(c.T4 + 4, (byte)0);
		    mem.WriteU8(c.T4 + 41, (byte)0);
		    mem.WriteU8(c.T4 + 29, (byte)0);
		    mem.WriteU8(c.T4 + 17, (byte)0);
		    mem.WriteU8(c.T4 + 5, (byte)0);
		    mem.WriteU8(c.T4 + 42, (byte)0);
		    mem.WriteU8(c.T4 + 30, (byte)0);
		    mem.WriteU8(c.T4 + 18, (byte)0);
		    mem.WriteU8(c.T4 + 6, (byte)0);
		    // A non-zero placement flag sets bytes 6 and 18 to 175, and a zero flag sets bytes 5
		    // and 17 to 95. The other cleared bytes in each group stay zero.
		    if (c.V0 != 0) {
			    c.V0 = 175;
			    mem.WriteU8(c.T4 + 18, (byte)c.V0);
			    mem.WriteU8(c.T4 + 6, (byte)c.V0);
		    } else {
			    c.V0 = 95;
			    mem.WriteU8(c.T4 + 17, (byte)c.V0);
			    mem.WriteU8(c.T4 + 5, (byte)c.V0);
		    }
		    c.V0 = (uint)((byte)c.S1);
		    c.T5 = 7;
		    // With the flag set, text starts at 7 and the width grows by 4. With it clear, the
		    // text is right-aligned so that start + width equals 212. For a width of 24, the
		    // flag-clear case gives T5 = 188 and V1 = 212, and the flag-set case gives T5 = 7 and
		    // V1 = 35.
		    if (c.V0 != 0) {
			    c.S0 += 4;
		    } else {
			    c.V0 = 212;
			    c.T5 = c.V0 - c.S0;
		    }
		    c.V1 = c.T5 + c.S0;
		    c.V0 = c.V1 + 32;
		    c.T2 = c.T5 + 10;
		    c.T3 = c.V1 + 24;
		    // The first record's 16-bit pairs at 8/10, 20/22, 32/34 and 44/46 get T5 or V1+32 in
		    // the first slot, and 208 or 223 in the second.
		    mem.WriteU16(c.T4 + 44, (ushort)c.V0);
		    mem.WriteU16(c.T4 + 20, (ushort)c.V0);
		    c.V0 = 208;
		    mem.WriteU16(c.T4 + 22, (ushort)c.V0);
		    mem.WriteU16(c.T4 + 10, (ushort)c.V0);
		    c.V0 = 223;
		    mem.WriteU16(c.T4 + 46, (ushort)c.V0);
		    mem.WriteU16(c.T4 + 34, (ushort)c.V0);
		    c.V0 = 494;
		    mem.WriteU16(c.T4 + 38, (ushort)c.V0);
		    c.V0 = 17;
		    c.A1 = 31;
		    c.A0 = 407;
		    mem.WriteU16(c.T4 + 50, (ushort)c.V0);
		    // These values are computed ahead because T5 is advanced by 16 below. T2 keeps the
		    // unadvanced T5 + 10, and T3 keeps the text edge + 24.
		    c.V0 = c.T5 - 6;
		    c.T1 = 203;
		    c.T0 = 16;
		    c.A2 = 24;
		    c.A3 = 495;
		    mem.WriteU16(c.T4 + 32, (ushort)c.T5);
		    mem.WriteU16(c.T4 + 8, (ushort)c.T5);
		    c.T5 = c.T5 + 16;
		    // Records are linked through the word at offset 0, so each read replaces T4 with the
		    // next record. The second and third records differ only in offset 8 (T5-6 versus
		    // edge+22) and byte 12 (128 versus 168).
		    c.T4 = mem.ReadU32(c.T4);
		    c.V1 = c.V1 + 22;
		    mem.WriteU16(c.T4 + 8, (ushort)c.V0);
		    c.V0 = 128;
		    mem.WriteU16(c.T4 + 26, (ushort)c.A1);
		    mem.WriteU16(c.T4 + 14, (ushort)c.A0);
		    mem.WriteU16(c.T4 + 10, (ushort)c.T1);
		    mem.WriteU8(c.T4 + 12, (byte)c.V0);
		    mem.WriteU8(c.T4 + 13, (byte)0);
		    mem.WriteU8(c.T4 + 24, (byte)c.T0);
		    mem.WriteU8(c.T4 + 25, (byte)c.A2);
		    mem.WriteU16(c.T4 + 38, (ushort)c.A3);
		    mem.WriteU16(c.T4 + 50, (ushort)0);
		    c.T4 = mem.ReadU32(c.T4);
		    c.V0 = 168;
		    mem.WriteU16(c.T4 + 26, (ushort)c.A1);
		    mem.WriteU16(c.T4 + 14, (ushort)c.A0);
		    mem.WriteU16(c.T4 + 8, (ushort)c.V1);
		    mem.WriteU16(c.T4 + 10, (ushort)c.T1);
		    mem.WriteU8(c.T4 + 12, (byte)c.V0);
		    mem.WriteU8(c.T4 + 13, (byte)0);
		    mem.WriteU8(c.T4 + 24, (byte)c.T0);
		    mem.WriteU8(c.T4 + 25, (byte)c.A2);
		    mem.WriteU16(c.T4 + 38, (ushort)c.A3);
		    mem.WriteU16(c.T4 + 50, (ushort)0);
		    // The fourth record reuses the A1, A0 and A3 constants loaded for the earlier records,
		    // and uses T2 and T3 for its offset-8/32 and 20/44 slots.
		    c.T4 = mem.ReadU32(c.T4);
		    c.V0 = 4;
		    mem.WriteU8(c.T4 + 7, (byte)c.V0);
		    c.V0 = 205;
		    mem.WriteU16(c.T4 + 22, (ushort)c.V0);
		    mem.WriteU16(c.T4 + 10, (ushort)c.V0);
		    c.V0 = 225;
		    mem.WriteU16(c.T4 + 46, (ushort)c.V0);
		    mem.WriteU16(c.T4 + 34, (ushort)c.V0);
		    c.V0 = 152;
		    mem.WriteU8(c.T4 + 36, (byte)c.V0);
		    mem.WriteU8(c.T4 + 12, (byte)c.V0);
		    c.V0 = 156;
		    mem.WriteU8(c.T4 + 48, (byte)c.V0);
		    mem.WriteU8(c.T4 + 24, (byte)c.V0);
		    c.V0 = 2;
		    mem.WriteU8(c.T4 + 25, (byte)c.V0);
		    mem.WriteU8(c.T4 + 13, (byte)c.V0);
		    c.V0 = 22;
		    mem.WriteU16(c.T4 + 26, (ushort)c.A1);
		    mem.WriteU16(c.T4 + 14, (ushort)c.A0);
		    mem.WriteU16(c.T4 + 32, (ushort)c.T2);
		    mem.WriteU16(c.T4 + 8, (ushort)c.T2);
		    mem.WriteU16(c.T4 + 44, (ushort)c.T3);
		    mem.WriteU16(c.T4 + 20, (ushort)c.T3);
		    mem.WriteU8(c.T4 + 49, (byte)c.V0);
		    mem.WriteU8(c.T4 + 37, (byte)c.V0);
		    mem.WriteU16(c.T4 + 38, (ushort)c.A3);
		    mem.WriteU16(c.T4 + 50, (ushort)0);
		    c.T4 = mem.ReadU32(c.T4);
		    c.A1 = c.SP + 16;
		    // T5 now sits 16 past the text start, so the first glyph record is placed there. The
		    // loop ends only when a null next-pointer is reached, not when the text ends.
		    if (c.T4 != 0) {
			    c.T1 = 30;
			    c.T0 = 406;
			    c.A0 = 8;
			    c.A3 = 496;
			    c.A2 = 212;
			    do {
				    Interrupts.Poll(c, m);
				    c.V1 = mem.ReadU8(c.A1);
				    c.A1 += 1;
				    if (c.V1 != 0) {
					    mem.WriteU16(c.T4 + 8, (ushort)c.T5);
					    // The low nibble times 8 goes to byte 12, and the high nibble shifted
					    // right by one (its value divided by 2) goes to byte 13. For the byte
					    // 0x23, byte 12 = 24 and byte 13 = 16.
					    c.V0 = c.V1 & 15;
					    c.V0 = c.V0 << 3;
					    mem.WriteU8(c.T4 + 12, (byte)c.V0);
					    c.V0 = c.V1 & 240;
					    c.V0 = c.V0 >> 1;
					    mem.WriteU16(c.T4 + 26, (ushort)c.T1);
					    mem.WriteU16(c.T4 + 14, (ushort)c.T0);
					    mem.WriteU8(c.T4 + 13, (byte)c.V0);
					    mem.WriteU8(c.T4 + 25, (byte)c.A0);
					    mem.WriteU8(c.T4 + 24, (byte)c.A0);
					    mem.WriteU16(c.T4 + 38, (ushort)c.A3);
					    mem.WriteU16(c.T4 + 50, (ushort)0);
					    mem.WriteU16(c.T4 + 10, (ushort)c.A2);
					    c.T4 = mem.ReadU32(c.T4);
					    c.T5 += 8;
					    continue;
				    }
				    // A zero byte only advances the position by 4 and consumes no record, which
				    // matches the width of 4 counted in the copy loop.
				    c.T5 += 4;
			    } while (c.T4 != 0);
		    }
		    c.V0 = 304;
		    c.At = 2148073472;
		    mem.WriteU32(c.At + 29712, c.V0);
	    }
	    // This restores the registers saved at entry and pops the 96-byte frame.
	    c.RA = mem.ReadU32(c.SP + 88);
	    c.S1 = mem.ReadU32(c.SP + 84);
	    c.S0 = mem.ReadU32(c.SP + 80);
	    c.SP = c.SP + 96;
    }
    /// <summary>
    /// S1 keeps the entity pointer for the whole call. Every handler reaches other code through
    /// SetStep_lib, SetSubStep_lib, AnimateEntity_lib and similar calls, whose results come back in
    /// V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDhuron(CpuContext c, IMemory m)
    {
	    var mem = (PSMemory)m;
	    c.SP = c.SP - 40;
	    mem.WriteU32(c.SP + 20, c.S1);
	    c.S1 = c.A0;
	    mem.WriteU32(c.SP + 36, c.RA);
	    mem.WriteU32(c.SP + 32, c.S4);
	    mem.WriteU32(c.SP + 28, c.S3);
	    mem.WriteU32(c.SP + 24, c.S2);
	    mem.WriteU32(c.SP + 16, c.S0);
	    // When bit 256 of the word at +52 is set and the step is below 8, the step is forced to 8.
	    // The step is reread afterwards, so the lookup sees whatever SetStep_lib left.
	    c.V0 = mem.ReadU32(c.S1 + 52);
	    c.V0 = c.V0 & 256;
	    if (c.V0 != 0) {
		    c.V0 = mem.ReadU16(c.S1 + 44);
		    c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
		    if (c.V0 != 0) {
			    c.A0 = 8;
			    c.RA = 2149367972;
			    SetStep_lib(c, m);
		    }
	    }
	    // A step of 9 or more skips the table and goes straight to the tail. Otherwise the step
	    // times 4 indexes a word table, and that word picks a handler label. An unlisted address
	    // is dispatched and the method returns at once.
	    c.V1 = mem.ReadU16(c.S1 + 44);
	    c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
	    if (c.V0 == 0) {
		    c.V0 = c.V1 << 2;
	    } else {
		    c.V0 = c.V1 << 2;
		    c.At = 2149253120;
		    c.At = c.At + c.V0;
		    c.V0 = mem.ReadU32(c.At - 9336);
		    switch (c.V0) {
			    case 2149368016u: goto L0;
			    case 2149368056u: goto L1;
			    case 2149368100u: goto L2;
			    case 2149368144u: goto L3;
			    case 2149368492u: goto L6;
			    case 2149368676u: goto L7;
			    case 2149368956u: goto L12;
			    case 2149369188u: goto L14;
			    case 2149369340u: goto L16;
			    default:
				    Dispatcher.Call(c, m, c.V0);
				    return;
		    }
	    L0: ;
		    // This handler initializes the entity from the data at this address. It then creates
		    // entity 52 from it into the slot 188 bytes past this entity.
		    c.A0 = 2149056512;
		    c.A0 = c.A0 + 2204;
		    c.RA = 2149368032;
		    InitializeEntity_lib(c, m);
		    c.A0 = 52;
		    c.A1 = c.S1;
		    c.A2 = c.S1 + 188;
		    c.RA = 2149368048;
		    CreateEntityFromEntity_lib(c, m);
		    goto L16;
	    L1: ;
		    // The step changes to 2 only when bit 0 of the collision helper's result is set.
		    c.A0 = 2149056512;
		    c.A0 = c.A0 + 10580;
		    c.RA = 2149368072;
		    UnkCollisionFunc3_lib(c, m);
		    c.V0 = c.V0 & 1;
		    if (c.V0 == 0) goto L16;
		    c.A0 = 2;
		    c.RA = 2149368092;
		    SetStep_lib(c, m);
		    goto L16;
	    L2: ;
		    // The low bit of the call's result is inverted and stored at +20. A horizontal
		    // distance to the player under 112 moves to step 3 through L11.
		    c.RA = 2149368108;
		    Dispatcher.Call(c, m, 2149329316);
		    c.V0 = c.V0 & 1;
		    c.V0 = c.V0 ^ 1;
		    mem.WriteU16(c.S1 + 20, (ushort)c.V0);
		    c.RA = 2149368124;
		    GetDistanceToPlayerX_lib(c, m);
		    c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
		    if (c.V0 != 0) goto L11;
		    goto L16;
	    L3: ;
		    // On sub-step 0 only, +20 is set as above. +136 copies it, or its inverse when the
		    // player is under 80 away, and the sub-step is advanced.
		    c.V0 = mem.ReadU16(c.S1 + 46);
		    if (c.V0 == 0) {
			    c.RA = 2149368168;
			    Dispatcher.Call(c, m, 2149329316);
			    c.V0 = c.V0 & 1;
			    c.V0 = c.V0 ^ 1;
			    mem.WriteU16(c.S1 + 20, (ushort)c.V0);
			    c.RA = 2149368184;
			    GetDistanceToPlayerX_lib(c, m);
			    c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
			    if (c.V0 != 0) {
				    c.V0 = mem.ReadU8(c.S1 + 20);
				    c.V0 = c.V0 ^ 1;
			    } else {
				    c.V0 = mem.ReadU8(c.S1 + 20);
			    }
			    mem.WriteU8(c.S1 + 136, (byte)c.V0);
			    c.V0 = mem.ReadU16(c.S1 + 46);
			    c.V0 = c.V0 + 1;
			    mem.WriteU16(c.S1 + 46, (ushort)c.V0);
		    }
		    // When the signed 16-bit value at +86 is 6 or 1, the word at +8 is zeroed before the
		    // collision call.
		    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86);
		    c.V0 = 6;
		    if (c.V1 == c.V0) {
			    c.V0 = 1;
		    } else {
			    c.V0 = 1;
			    if (c.V1 != c.V0) goto L4;
		    }
		    mem.WriteU32(c.S1 + 8, 0);
	    L4: ;
		    c.A0 = 2149056512;
		    c.A0 = c.A0 + 10596;
		    c.RA = 2149368280;
		    UnkCollisionFunc2_lib(c, m);
		    c.A0 = 2149056512;
		    c.A0 = c.A0 + 10604;
		    c.A1 = c.S1;
		    c.RA = 2149368296;
		    AnimateEntity_lib(c, m);
		    // A zero from AnimateEntity_lib triggers a new decision. +20 and +136 are refreshed
		    // and the distance is kept in S0.
		    if (c.V0 == 0) {
			    c.RA = 2149368312;
			    Dispatcher.Call(c, m, 2149329316);
			    c.V0 = c.V0 & 1;
			    c.V0 = c.V0 ^ 1;
			    mem.WriteU16(c.S1 + 20, (ushort)c.V0);
			    c.V0 = mem.ReadU8(c.S1 + 20);
			    mem.WriteU8(c.S1 + 136, (byte)c.V0);
			    c.RA = 2149368336;
			    GetDistanceToPlayerX_lib(c, m);
			    c.V1 = mem.ReadU8(c.S1 + 137);
			    c.S0 = c.V0;
			    // If +137 is clear, +6 is below 256 and the distance is 81 or more, a Random_lib
			    // value with low three bits of zero (one case in eight) selects step 5 and skips
			    // the distance test.
			    if (c.V1 == 0) {
				    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 6);
				    c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
				    if (c.V0 == 0) {
					    c.V0 = (uint)((int)c.S0 < 81 ? 1 : 0);
				    } else {
					    c.V0 = (uint)((int)c.S0 < 81 ? 1 : 0);
					    if (c.V0 != 0) {
						    c.V0 = (uint)((int)c.S0 < 64 ? 1 : 0);
						    goto L5;
					    }
					    c.V0 = (uint)((int)c.S0 < 64 ? 1 : 0);
					    c.RA = 2149368388;
					    Random_lib(c, m);
					    c.V0 = c.V0 & 7;
					    if (c.V0 != 0) {
						    c.V0 = (uint)((int)c.S0 < 64 ? 1 : 0);
						    goto L5;
					    }
					    c.V0 = (uint)((int)c.S0 < 64 ? 1 : 0);
					    c.A0 = 5;
					    c.RA = 2149368408;
					    SetStep_lib(c, m);
					    goto L16;
				    }
			    }
			    c.V0 = (uint)((int)c.S0 < 64 ? 1 : 0);
		    L5: ;
			    // A distance under 64 selects step 4. If +137 is set, step 6 is selected right
			    // after and replaces it.
			    if (c.V0 != 0) {
				    c.A0 = 4;
				    c.RA = 2149368436;
				    SetStep_lib(c, m);
				    c.V0 = mem.ReadU8(c.S1 + 137);
				    if (c.V0 != 0) {
					    c.A0 = 6;
					    c.RA = 2149368460;
					    SetStep_lib(c, m);
				    }
			    }
		    }
		    // This write happens on every pass through this handler, even after a step change. +8
		    // becomes 0x28000 when +136 is non-zero and 0xFFFD8000 otherwise, which are ±163840.
		    c.V0 = mem.ReadU8(c.S1 + 136);
		    c.V0 = 131072;
		    if (mem.ReadU8(c.S1 + 136) == 0) {
			    c.V0 = 4294770688;
		    }
		    c.V0 = c.V0 | 32768;
		    mem.WriteU32(c.S1 + 8, c.V0);
		    goto L16;
	    L6: ;
		    // On sub-step 0, +8 is zeroed and the sub-step is advanced. When the animation ends,
		    // the step becomes 3 and 6 is written to +80.
		    c.V0 = mem.ReadU16(c.S1 + 46);
		    if (c.V0 == 0) {
			    c.V0 = mem.ReadU16(c.S1 + 46);
			    mem.WriteU32(c.S1 + 8, 0);
			    c.V0 = c.V0 + 1;
			    mem.WriteU16(c.S1 + 46, (ushort)c.V0);
		    }
		    c.A0 = 2149056512;
		    c.A0 = c.A0 + 10628;
		    c.A1 = c.S1;
		    c.RA = 2149368540;
		    AnimateEntity_lib(c, m);
		    if (c.V0 == 0) {
			    c.A0 = 3;
			    c.RA = 2149368556;
			    SetStep_lib(c, m);
			    c.V0 = 6;
			    mem.WriteU16(c.S1 + 80, (ushort)c.V0);
		    }
		    c.A0 = 2149056512;
		    c.A0 = c.A0 + 10596;
		    c.RA = 2149368580;
		    UnkCollisionFunc2_lib(c, m);
		    // +8 shrinks by a sixteenth, rounded toward zero through the +15 bias on negatives.
		    // For -100, -85 >> 4 = -6, leaving -94.
		    c.V1 = mem.ReadU32(c.S1 + 8);
		    c.V0 = c.V1;
		    if ((int)c.V1 < 0) {
			    c.V0 = c.V1 + 15;
		    }
		    c.V0 = (uint)((int)c.V0 >> 4);
		    c.V0 = c.V1 - c.V0;
		    c.V1 = mem.ReadU16(c.S1 + 80);
		    mem.WriteU32(c.S1 + 8, c.V0);
		    c.V0 = 5;
		    // When +80 equals 5, the decayed value is replaced by 196608 or -196608, chosen by
		    // +136. The sound plays only if the signed 16-bit value at +82 is zero.
		    if (c.V1 != c.V0) goto L16;
		    c.V0 = mem.ReadU8(c.S1 + 136);
		    if (c.V0 != 0) {
			    c.V0 = 196608;
		    } else {
			    c.V0 = 196608;
			    c.V0 = 4294770688;
		    }
		    mem.WriteU32(c.S1 + 8, c.V0);
		    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 82);
		    if (c.V0 != 0) goto L16;
		    goto L9;
	    L7: ;
		    c.V1 = mem.ReadU16(c.S1 + 46);
		    c.V0 = 1;
		    if (c.V1 == c.V0) {
			    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		    } else {
			    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			    if (c.V0 != 0) {
				    if (c.V1 != 0) goto L16;
			    } else {
				    c.V0 = 2;
				    if (c.V1 != c.V0) goto L16;
				    goto L10;
			    }
			    // When this first animation ends, the countdown at +132 is set to 8 and the
			    // sub-step to 1.
			    c.A0 = 2149056512;
			    c.A0 = c.A0 + 10692;
			    c.A1 = c.S1;
			    c.RA = 2149368752;
			    AnimateEntity_lib(c, m);
			    if (c.V0 != 0) {
				    c.V0 = 8;
				    goto L16;
			    }
			    c.V0 = 8;
			    mem.WriteU16(c.S1 + 132, (ushort)c.V0);
			    c.A0 = 1;
			    c.RA = 2149368772;
			    SetSubStep_lib(c, m);
			    goto L16;
		    }
		    c.A0 = 2149056512;
		    c.A0 = c.A0 + 10708;
		    c.A1 = c.S1;
		    c.RA = 2149368796;
		    AnimateEntity_lib(c, m);
		    if (c.V0 == 0) {
			    // Each finished cycle decrements +132. Sub-step 1 repeats only while the call's
			    // low bit differs from +20, the distance is under 97 and +132 is non-zero.
			    // Otherwise the sub-step becomes 2.
			    c.V0 = mem.ReadU16(c.S1 + 132);
			    c.V0 = c.V0 - 1;
			    mem.WriteU16(c.S1 + 132, (ushort)c.V0);
			    c.RA = 2149368824;
			    Dispatcher.Call(c, m, 2149329316);
			    c.V1 = mem.ReadU16(c.S1 + 20);
			    c.V0 = c.V0 & 1;
			    if (c.V0 != c.V1) {
				    c.RA = 2149368848;
				    GetDistanceToPlayerX_lib(c, m);
				    c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
				    if (c.V0 != 0) {
					    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 132);
					    if (c.V0 != 0) goto L8;
				    }
			    }
			    c.A0 = 2;
			    c.RA = 2149368884;
			    SetSubStep_lib(c, m);
		    }
	    L8: ;
		    // A 32-bit word at +80 equal to 6 plays sound 1645.
		    c.V1 = mem.ReadU32(c.S1 + 80);
		    c.V0 = 6;
		    if (c.V1 != c.V0) goto L16;
	    L9: ;
		    c.A0 = 1645;
		    c.RA = 2149368908;
		    PlaySfxPositional_lib(c, m);
		    goto L16;
	    L10: ;
		    c.A0 = 2149056512;
		    c.A0 = c.A0 + 10736;
		    c.A1 = c.S1;
		    c.RA = 2149368932;
		    AnimateEntity_lib(c, m);
		    if (c.V0 != 0) goto L16;
	    L11: ;
		    c.A0 = 3;
		    c.RA = 2149368948;
		    SetStep_lib(c, m);
		    goto L16;
	    L12: ;
		    // Sub-step 0 animates, then sets the countdown at +132 to 32 and moves to sub-step 1.
		    // Other values go to L13 or the tail.
		    c.V1 = mem.ReadU16(c.S1 + 46);
		    c.V0 = 1;
		    if (c.V1 != 0) {
			    if (c.V1 != c.V0) goto L16;
			    goto L13;
		    }
		    c.A0 = 2149056512;
		    c.A0 = c.A0 + 10660;
		    c.A1 = c.S1;
		    c.RA = 2149369004;
		    AnimateEntity_lib(c, m);
		    c.V1 = 32;
		    if (c.V0 == 0) {
			    c.V0 = mem.ReadU16(c.S1 + 46);
			    mem.WriteU16(c.S1 + 132, (ushort)c.V1);
			    c.V0 = c.V0 + 1;
			    mem.WriteU16(c.S1 + 46, (ushort)c.V0);
		    }
		    // When the word at +80 is 10, a sound plays and entity 53 is spawned. The child copies
		    // +20, points back to this entity at +156, and gets this entity's +36 minus 1. If
		    // allocation fails, the spawn is skipped.
		    c.V1 = mem.ReadU32(c.S1 + 80);
		    c.V0 = 10;
		    if (c.V1 != c.V0) goto L16;
		    c.A0 = 1637;
		    c.RA = 2149369052;
		    PlaySfxPositional_lib(c, m);
		    c.A0 = 2148007936;
		    c.A0 = c.A0 - 10152;
		    c.A1 = c.A0 + 6016;
		    c.RA = 2149369068;
		    AllocEntity_lib(c, m);
		    c.S0 = c.V0;
		    c.A0 = 53;
		    if (c.S0 == 0) goto L16;
		    c.A1 = c.S1;
		    c.A2 = c.S0;
		    c.RA = 2149369092;
		    CreateEntityFromEntity_lib(c, m);
		    c.V0 = mem.ReadU16(c.S1 + 20);
		    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
		    c.V0 = mem.ReadU16(c.S1 + 36);
		    mem.WriteU32(c.S0 + 156, c.S1);
		    c.V0 = c.V0 - 1;
		    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
		    goto L16;
	    L13: ;
		    // Only the low 16 bits of the countdown are tested. At zero, +137 and +325 are set to
		    // 1, bits 48 are ORed into +24, and the step becomes 3.
		    c.V0 = mem.ReadU16(c.S1 + 132);
		    c.V0 = c.V0 - 1;
		    mem.WriteU16(c.S1 + 132, (ushort)c.V0);
		    c.V0 = c.V0 << 16;
		    c.A0 = 3;
		    if (c.V0 != 0) goto L16;
		    c.V0 = mem.ReadU8(c.S1 + 24);
		    c.V1 = 1;
		    mem.WriteU8(c.S1 + 137, (byte)c.V1);
		    mem.WriteU8(c.S1 + 325, (byte)c.V1);
		    c.V0 = c.V0 | 48;
		    mem.WriteU8(c.S1 + 24, (byte)c.V0);
		    c.RA = 2149369180;
		    SetStep_lib(c, m);
		    goto L16;
	    L14: ;
		    // Up to seven entities of kind 54 are spawned with indices 0 to 6 at +48, and the loop
		    // stops early if allocation fails. A0 is reloaded on each pass because the calls
		    // overwrite it.
		    mem.WriteU16(c.S1 + 60, (ushort)0);
		    c.S2 = 0;
		    c.S3 = 2148007936;
		    c.S3 = c.S3 - 10152;
		    c.S4 = c.S3 + 6016;
		    c.A0 = c.S3;
		    do {
			    Interrupts.Poll(c, m);
			    c.A1 = c.S4;
			    c.RA = 2149369220;
			    AllocEntity_lib(c, m);
			    c.S0 = c.V0;
			    c.A0 = 54;
			    if (c.S0 == 0) goto L15;
			    c.A1 = c.S1;
			    c.A2 = c.S0;
			    c.RA = 2149369244;
			    CreateEntityFromEntity_lib(c, m);
			    mem.WriteU16(c.S0 + 48, (ushort)c.S2);
			    c.V0 = mem.ReadU16(c.S1 + 20);
			    c.S2 = c.S2 + 1;
			    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
			    c.V0 = (uint)((int)c.S2 < 7 ? 1 : 0);
			    if (c.V0 == 0) break;
			    c.A0 = c.S3;
		    } while (true);
	    L15: ;
		    c.A0 = c.S3;
		    c.A1 = c.S4;
		    c.RA = 2149369284;
		    AllocEntity_lib(c, m);
		    c.S0 = c.V0;
		    c.A0 = 2;
		    if (c.S0 != 0) {
			    c.A1 = c.S1;
			    c.A2 = c.S0;
			    c.RA = 2149369308;
			    CreateEntityFromEntity_lib(c, m);
			    c.V0 = 3;
			    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
		    }
		    // After this entity is destroyed, control jumps past the tail, so none of its fields
		    // are written again.
		    c.A0 = 1577;
		    c.RA = 2149369324;
		    PlaySfxPositional_lib(c, m);
		    c.A0 = c.S1;
		    c.RA = 2149369332;
		    DestroyEntity_lib(c, m);
		    goto L17;
	    }
	L16: ;
	    // When +137 is set, bit 2 of the global word selects 513 or 514 for +22.
	    c.V0 = mem.ReadU8(c.S1 + 137);
	    if (c.V0 != 0) {
		    c.V0 = 2147745792;
		    c.V0 = mem.ReadU32(c.V0 - 13928);
		    c.V0 = c.V0 & 2;
		    if (c.V0 != 0) {
			    c.V0 = 513;
		    } else {
			    c.V0 = 514;
		    }
		    mem.WriteU16(c.S1 + 22, (ushort)c.V0);
	    }
	    // The signed value at +86 indexes a byte table, and that byte selects a 4-byte entry. The
	    // first two bytes are sign-extended into +16 and +18, so 0xFC,0x08 gives -4 and 8. The
	    // last two bytes are copied to +70 and +71.
	    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
	    c.At = 2149056512;
	    c.At = c.At + c.V0;
	    c.S0 = mem.ReadU8(c.At + 10772);
	    c.V1 = 2149056512;
	    c.V1 = c.V1 + 10748;
	    c.V0 = c.S0 << 2;
	    c.V1 = c.V0 + c.V1;
	    c.V0 = mem.ReadU8(c.V1);
	    c.V1 = c.V1 + 1;
	    c.V0 = c.V0 << 24;
	    c.V0 = (uint)((int)c.V0 >> 24);
	    mem.WriteU16(c.S1 + 16, (ushort)c.V0);
	    c.V0 = mem.ReadU8(c.V1);
	    c.V1 = c.V1 + 1;
	    c.V0 = c.V0 << 24;
	    c.V0 = (uint)((int)c.V0 >> 24);
	    mem.WriteU16(c.S1 + 18, (ushort)c.V0);
	    c.V0 = mem.ReadU8(c.V1);
	    mem.WriteU8(c.S1 + 70, (byte)c.V0);
	    c.V0 = mem.ReadU8(c.V1 + 1);
	    mem.WriteU8(c.S1 + 71, (byte)c.V0);
	L17: ;
	    // This restores the six registers saved at entry and releases the 40-byte frame.
	    c.RA = mem.ReadU32(c.SP + 36);
	    c.S4 = mem.ReadU32(c.SP + 32);
	    c.S3 = mem.ReadU32(c.SP + 28);
	    c.S2 = mem.ReadU32(c.SP + 24);
	    c.S1 = mem.ReadU32(c.SP + 20);
	    c.S0 = mem.ReadU32(c.SP + 16);
	    c.SP = c.SP + 40;
    }
}
