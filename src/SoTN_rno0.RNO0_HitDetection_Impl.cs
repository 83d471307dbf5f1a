/*
 * Runs one pass of hitbox collision. It first records, at 0x1F800000, a flag word and a 16-byte
 * box (x, half-width, y, half-height, starting at 0x1F8000C0) for each of the 48 188-byte slots
 * from 0x800733D8. It then walks 128 source slots from 0x800762D8 and tests each one against those
 * boxes, stopping at the first hit. The hit is applied to the source or to its +92 entity: the +62
 * value changes, cooldowns are set along the +96 chain, and effect, drop or kill handling follows.
 * Last, it steps the node list selected by the word at 0x800973F8.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_HitDetection_Impl(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        // Reserves 0x60 bytes of stack. Saved registers sit at SP+56..SP+92. The frame also holds
        // the current source slot at SP+40, its box y at SP+16, its width-1 at SP+32, the hit
        // result byte at SP+48 and a 16-bit scratch value at SP+24.
        c.SP -= 0x60;
        // A2 walks the flag words (4 bytes per slot) and S4 walks the box records. 48 words fill
        // exactly 0xC0 bytes, so the records start right after the flag table.
        c.A2 = 0x1F800000;
        ps.WriteU32(c.SP + 72, c.S4);
        c.S4 = 0x1F800000;
        c.S4 |= 0xC0;
        // A3 is the current slot. It is kept at SP+40 across the loop and stepped by 188 until it
        // reaches 0x80075718, which is 48 slots.
        c.A3 = 0x80070000;
        c.A3 += 0x33D8;
        c.V0 = 1;
        ps.WriteU32(c.SP + 92, c.RA);
        ps.WriteU32(c.SP + 88, c.FP);
        ps.WriteU32(c.SP + 84, c.S7);
        ps.WriteU32(c.SP + 80, c.S6);
        ps.WriteU32(c.SP + 76, c.S5);
        ps.WriteU32(c.SP + 68, c.S3);
        ps.WriteU32(c.SP + 64, c.S2);
        ps.WriteU32(c.SP + 60, c.S1);
        ps.WriteU32(c.SP + 56, c.S0);
        if (c.V0 == 0) { ps.WriteU32(c.SP + 40, c.A3); goto L_HitDetection_CollectDone; }
        ps.WriteU32(c.SP + 40, c.A3);
        // A1 points 71 bytes into the slot, so A1-11 is +60, A1-69 is +2, A1-51 is +20, A1-55 is
        // +16, A1-53 is +18, and A1-1 and A1 are the bytes +70 and +71.
        c.A1 = c.A3 + 71;
L_HitDetection_Collect:
        Interrupts.Poll(c, m);
        c.V0 = ps.ReadU16(c.A1 - 11);
        // The flag word is stored even when it is zero. A zero word, or one with bit 0x80, leaves
        // the box record unwritten, but the record pointer still advances 16 bytes so slot and
        // record indexes stay in step.
        if (c.V0 == 0) { ps.WriteU32(c.A2, c.V0); goto L_HitDetection_CollectSkip; }
        ps.WriteU32(c.A2, c.V0);
        c.V0 &= 0x80;
        if (c.V0 != 0) goto L_HitDetection_CollectSkip;
        c.V1 = (uint)(short)ps.ReadU16(c.A1 - 69);
        ps.WriteU32(c.S4, c.V1);
        c.V0 = ps.ReadU16(c.A1 - 51);
        // When +20 is nonzero the +16 offset is subtracted from x, otherwise it is added, so the
        // box mirrors with the slot's facing. Example: x 100 with offset 12 gives 88 or 112.
        if (c.V0 == 0) goto L_HitDetection_CollectPosX;
        c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55);
        c.V0 = c.V1 - c.V0;
        goto L_HitDetection_CollectStoreX;
L_HitDetection_CollectPosX:
        c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55);
        c.V0 = c.V0 + c.V1;
L_HitDetection_CollectStoreX:
        ps.WriteU32(c.S4, c.V0);
        c.A0 = (uint)(short)ps.ReadU16(c.A1 - 65);
        c.V1 = (uint)(short)ps.ReadU16(c.A1 - 53);
        c.V0 = ps.ReadU32(c.S4);
        c.V0 += 32;
        // Adding 32 and comparing unsigned accepts x from -32 to 288 in one test, because an x
        // below -32 wraps to a huge value and fails. The y test below does the same for -32..256.
        c.V0 = c.V0 < 321 ? 1u : 0u;
        if (c.V0 == 0) { c.S3 = c.A0 + c.V1; goto L_HitDetection_CollectOffscreen; }
        c.S3 = c.A0 + c.V1;
        c.V0 = c.S3 + 32;
        c.V0 = c.V0 < 289 ? 1u : 0u;
        if (c.V0 == 0) goto L_HitDetection_CollectOffscreen;
        // A zero width or height (+70, +71) also counts as off screen. The flag word is then
        // cleared to 0, so the later passes ignore the slot.
        c.V1 = ps.ReadU8(c.A1 - 1);
        if (c.V1 == 0) goto L_HitDetection_CollectOffscreen;
        c.V0 = ps.ReadU8(c.A1);
        if (c.V0 != 0) goto L_HitDetection_CollectStore;
L_HitDetection_CollectOffscreen:
        ps.WriteU32(c.A2, 0);
        goto L_HitDetection_CollectSkip;
L_HitDetection_CollectStore:
        c.S4 += 4;
        ps.WriteU32(c.S4, c.V1);
        c.S4 += 4;
        ps.WriteU32(c.S4, c.S3);
        c.V0 = ps.ReadU8(c.A1);
        c.S4 += 4;
        ps.WriteU32(c.S4, c.V0);
        c.S4 += 4;
        goto L_HitDetection_CollectNext;
L_HitDetection_CollectSkip:
        c.S4 += 16;
L_HitDetection_CollectNext:
        c.A2 += 4;
        c.A1 += 188;
        c.A3 = ps.ReadU32(c.SP + 40);
        c.V0 = 0x80070000;
        c.V0 += 0x5718;
        c.A3 += 188;
        c.V0 = c.A3 < c.V0 ? 1u : 0u;
        if (c.V0 != 0) { ps.WriteU32(c.SP + 40, c.A3); goto L_HitDetection_Collect; }
        ps.WriteU32(c.SP + 40, c.A3);
L_HitDetection_CollectDone:
        c.A3 = 0x80070000;
        // Source slots run from 0x800762D8 up to 0x8007C0D8 (128 slots of 188 bytes). S7 is the
        // slot plus 62, so S7-2 is +60, S7+8 and S7+9 are +70 and +71, and S7-10 is +52.
        c.A3 += 0x62D8;
        c.V0 = 1;
        if (c.V0 == 0) { ps.WriteU32(c.SP + 40, c.A3); goto L_HitDetection_Particles; }
        ps.WriteU32(c.SP + 40, c.A3);
        c.S7 = c.A3 + 62;
L_HitDetection_Attacker:
        Interrupts.Poll(c, m);
        c.S5 = ps.ReadU16(c.S7 - 2);
        // A source is skipped when its +60 flags are zero, when either box size byte is zero, or
        // when bit 0x100 of its +52 word is set.
        if (c.S5 == 0) goto L_HitDetection_NextAttacker;
        c.V0 = ps.ReadU8(c.S7 + 8);
        if (c.V0 == 0) goto L_HitDetection_NextAttacker;
        c.V0 = ps.ReadU8(c.S7 + 9);
        if (c.V0 == 0) goto L_HitDetection_NextAttacker;
        c.V0 = ps.ReadU32(c.S7 - 10);
        c.V0 &= 0x100;
        if (c.V0 != 0) { c.S0 = 0; goto L_HitDetection_NextAttacker; }
        c.S0 = 0;
// Before testing, each of the 11 bytes at +109..+119 of the source is decremented if nonzero.
// These are the cooldowns checked below, read at source + 109 + the target's +58 value.
L_HitDetection_Cooldown:
        Interrupts.Poll(c, m);
        c.A3 = ps.ReadU32(c.SP + 40);
        c.V0 = c.S0 & 0xFFFF;
        c.V1 = c.A3 + c.V0;
        c.V0 = ps.ReadU8(c.V1 + 109);
        if (c.V0 == 0) { c.S0++; goto L_HitDetection_CooldownNext; }
        c.S0++;
        c.V0 = ps.ReadU8(c.V1 + 109);
        c.V0--;
        ps.WriteU8(c.V1 + 109, (byte)c.V0);
L_HitDetection_CooldownNext:
        c.V0 = c.S0 & 0xFFFF;
        c.V0 = c.V0 < 11 ? 1u : 0u;
        if (c.V0 != 0) goto L_HitDetection_Cooldown;
        // The source box x is built the same way as in the collect pass, mirrored by +20. S6 keeps
        // it for the overlap tests and for the spark and effect positions.
        c.V0 = ps.ReadU16(c.S7 - 42);
        c.S6 = ps.ReadU16(c.S7 - 60);
        if (c.V0 == 0) goto L_HitDetection_FacingRight;
        c.V0 = ps.ReadU16(c.S7 - 46);
        c.V0 = c.S6 - c.V0;
        goto L_HitDetection_HitboxX;
L_HitDetection_PlayerHit:
        Interrupts.Poll(c, m);
        c.V0 = ps.ReadU16(c.FP + 106);
        ps.WriteU8(c.SP + 48, (byte)c.A3);
        c.V0 &= 0x7F;
        ps.WriteU16(c.S7 + 6, (ushort)c.V0);
        goto L_HitDetection_CheckPlayer;
L_HitDetection_FacingRight:
        c.V0 = ps.ReadU16(c.S7 - 46);
        c.V0 = c.S6 + c.V0;
L_HitDetection_HitboxX:
        c.S6 = c.V0;
        // Unlike the collect pass, the source bounds use +31 with a 16-bit wrap: x must be
        // -31..287 and y -31..255. A source outside these bounds is skipped with no tests.
        c.V0 = c.S6 + 31;
        c.V0 &= 0xFFFF;
        c.A0 = ps.ReadU16(c.S7 - 56);
        c.V1 = ps.ReadU16(c.S7 - 44);
        c.V0 = c.V0 < 319 ? 1u : 0u;
        c.A0 = c.A0 + c.V1;
        if (c.V0 == 0) { ps.WriteU16(c.SP + 16, (ushort)c.A0); goto L_HitDetection_NextAttacker; }
        ps.WriteU16(c.SP + 16, (ushort)c.A0);
        c.V0 = c.A0 + 31;
        c.V0 &= 0xFFFF;
        c.V0 = c.V0 < 287 ? 1u : 0u;
        if (c.V0 == 0) { c.S2 = c.S5 & 0x3E; goto L_HitDetection_NextAttacker; }
        // S2 keeps bits 0x3E of the source's +60 flags, and a slot is a candidate only if its flag
        // word shares one of these bits. Bit 0x1 is handled separately against slot 0 further
        // down.
        c.S2 = c.S5 & 0x3E;
        // SP+48 is cleared here and becomes 0xFF once a hit is found. S3 and SP+32 hold height-1
        // and width-1 for the overlap sums.
        ps.WriteU8(c.SP + 48, 0);
        c.V0 = ps.ReadU8(c.S7 + 9);
        c.V1 = ps.ReadU8(c.S7 + 8);
        c.S3 = c.V0 - 1;
        c.V1--;
        if (c.S2 == 0) { ps.WriteU32(c.SP + 32, c.V1); goto L_HitDetection_CheckPlayer; }
        ps.WriteU32(c.SP + 32, c.V1);
        // The target scan starts at slot 1, with its flag word and record (0x1F800004, 0x1F8000D0,
        // 0x80073494), so slot 0 is never a target here. FP and S1 (FP+72) step together by 188.
        c.A2 = 0x1F800000;
        c.A2 |= 4;
        c.S4 = 0x1F800000;
        c.FP = 0x80070000;
        c.FP += 0x3494;
        c.V0 = 1;
        if (c.V0 == 0) { c.S4 |= 0xD0; goto L_HitDetection_CheckPlayer; }
        c.S4 |= 0xD0;
        c.S1 = c.FP + 72;
L_HitDetection_Target:
        Interrupts.Poll(c, m);
        c.V1 = ps.ReadU32(c.A2);
        c.V0 = c.S2 & 0xFFFF;
        c.V0 &= c.V1;
        if (c.V0 == 0) goto L_HitDetection_TargetSkip;
        // S1-14 is the target's +58 value. A nonzero source cooldown byte for that value skips the
        // target.
        c.V0 = ps.ReadU16(c.S1 - 14);
        c.A3 = ps.ReadU32(c.SP + 40);
        c.V0 = c.A3 + c.V0;
        c.V0 = ps.ReadU8(c.V0 + 109);
        if (c.V0 != 0) { c.V0 = c.V1 & 0x80; goto L_HitDetection_TargetSkip; }
        c.V0 = c.V1 & 0x80;
        // A target whose flag word has bit 0x80, which got no box record, counts as hit at once
        // with no overlap test. The source's +68 then takes the target's +106 low seven bits.
        if (c.V0 != 0) { c.A3 = 0xFF; goto L_HitDetection_PlayerHit; }
        c.A3 = 0xFF;
        // X overlap: with sum = source width-1 + target width, the two overlap when tx-ax+sum, cut
        // to 16 bits, is at most 2*sum, and the unsigned compare rejects both sides at once.
        // Example: sum 15 and tx-ax 10 give 25 ≤ 30, a hit; tx-ax -20 gives 0xFFFB, a miss.
        c.V0 = ps.ReadU16(c.S4);
        c.S4 += 4;
        c.V1 = ps.ReadU32(c.S4);
        c.A3 = ps.ReadU32(c.SP + 32);
        c.V1 = c.A3 + c.V1;
        c.V0 = c.V0 - c.S6;
        c.V0 = c.V0 + c.V1;
        // Storing to SP+24 and reading it back keeps only the low 16 bits of the difference before
        // the compare.
        ps.WriteU16(c.SP + 24, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.SP + 24);
        c.V1 <<= 1;
        c.V0 = c.V1 < c.V0 ? 1u : 0u;
        if (c.V0 != 0) { c.S4 += 4; goto L_HitDetection_TargetMissX; }
        c.S4 += 4;
        // The same test on y, using the source's height-1 in S3 and its y at SP+16.
        c.V0 = ps.ReadU16(c.S4);
        c.S4 += 4;
        c.V1 = ps.ReadU32(c.S4);
        c.A3 = ps.ReadU16(c.SP + 16);
        c.V1 = c.S3 + c.V1;
        c.V0 = c.V0 - c.A3;
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.SP + 24, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.SP + 24);
        c.V1 <<= 1;
        c.V0 = c.V1 < c.V0 ? 1u : 0u;
        // On every path, including the misses, S4 ends 16 bytes past the record it started at, so
        // it stays paired with the flag pointer A2.
        if (c.V0 != 0) { c.S4 += 4; goto L_HitDetection_TargetMissY; }
        c.S4 += 4;
        c.A0 = ps.ReadU16(c.S1 + 34);
        c.V0 = ps.ReadU32(c.S1 - 20);
        c.V1 = ps.ReadU32(c.S7 - 10);
        c.V0 &= c.V1;
        c.V1 = 0x100000;
        c.V0 &= c.V1;
        // When both the target's and the source's +52 words have bit 0x100000, only the target's
        // +106 low seven bits go to the source's +68. The +184 store, the +72 setting and the
        // calls are skipped.
        if (c.V0 != 0) { c.S0 = c.A0 & 0x7F; goto L_HitDetection_HitResolved; }
        c.S0 = c.A0 & 0x7F;
        c.A3 = ps.ReadU32(c.SP + 40);
        c.V0 = c.S5 & 0x8;
        // The source address goes into the target's +184 word. The target's +72 byte becomes 3
        // when source +60 has bit 0x8, else 1.
        if (c.V0 == 0) { ps.WriteU32(c.S1 + 112, c.A3); goto L_HitDetection_HitKindNormal; }
        ps.WriteU32(c.S1 + 112, c.A3);
        c.A3 = 3;
        ps.WriteU8(c.S1, (byte)c.A3);
        goto L_HitDetection_HitKindDone;
L_HitDetection_HitKindNormal:
        c.V0 = 1;
        ps.WriteU8(c.S1, (byte)c.V0);
L_HitDetection_HitKindDone:
        c.V0 = c.S0 & 0xFFFF;
        c.A3 = 3;
        // S0 is the target's +106 value masked to 0x7F. Value 3 with source +52 bit 0x8000, or
        // value 4 with bit 0x4000, calls the pointer at 0x8003C7DC with 0x611 and sets the
        // target's +72 byte to 2.
        if (c.V0 != c.A3) { c.V1 = c.S0 & 0xFFFF; goto L_HitDetection_HitCheckElement; }
        c.V1 = c.S0 & 0xFFFF;
        c.V0 = ps.ReadU32(c.S7 - 10);
        c.V0 &= 0x8000;
        if (c.V0 == 0) { c.V0 = 4; goto L_HitDetection_HitElement; }
        c.V0 = 4;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 14372);
        c.A0 = 0x611;
        c.RA = 0x801B7B14;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2;
        ps.WriteU8(c.S1, (byte)c.V0);
        c.V1 = c.S0 & 0xFFFF;
L_HitDetection_HitCheckElement:
        c.V0 = 4;
L_HitDetection_HitElement:
        if (c.V1 != c.V0) { c.A3 = 0xFF; goto L_HitDetection_HitStore; }
        c.A3 = 0xFF;
        c.V0 = ps.ReadU32(c.S7 - 10);
        c.V0 &= 0x4000;
        if (c.V0 == 0) goto L_HitDetection_HitStore;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 14372);
        c.A0 = 0x611;
        c.RA = 0x801B7B54;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2;
        ps.WriteU8(c.S1, (byte)c.V0);
L_HitDetection_HitResolved:
        c.A3 = 0xFF;
L_HitDetection_HitStore:
        ps.WriteU16(c.S7 + 6, (ushort)c.S0);
        ps.WriteU8(c.SP + 48, (byte)c.A3);
        goto L_HitDetection_CheckPlayer;
// The Y-miss path arrives with S4 already past the whole record. The X-miss path below has used 8
// bytes and skips the other 8.
L_HitDetection_TargetMissY:
        c.A2 += 4;
        goto L_HitDetection_TargetNext;
L_HitDetection_TargetMissX:
        c.A2 += 4;
        c.S4 += 8;
        goto L_HitDetection_TargetNext;
L_HitDetection_TargetSkip:
        c.A2 += 4;
        c.S4 += 16;
L_HitDetection_TargetNext:
        c.FP += 188;
        c.V0 = 0x80070000;
        c.V0 += 0x5718;
        c.V0 = c.FP < c.V0 ? 1u : 0u;
        if (c.V0 != 0) { c.S1 += 188; goto L_HitDetection_Target; }
        c.S1 += 188;
L_HitDetection_CheckPlayer:
        c.V0 = c.S5 & 1;
        if (c.V0 == 0) goto L_HitDetection_CheckHit;
        c.V0 = ps.ReadU8(c.SP + 48);
        if (c.V0 != 0) { c.A2 = 0x1F800000; goto L_HitDetection_ApplyHit; }
        c.A2 = 0x1F800000;
        // FP points at slot 0, so the code after CheckHit treats it like any other hit slot. S4
        // ends at 0x1F8000D0, which is 16 bytes past slot 0's record.
        c.FP = 0x80070000;
        c.FP += 0x33D8;
        c.V0 = 0x80070000;
        // 0x80073412 is slot 0's +58 field. The box test that follows is the same as above but
        // reads the record at 0x1F8000C0 directly.
        c.V0 = ps.ReadU16(c.V0 + 13330);
        c.A3 = ps.ReadU32(c.SP + 40);
        c.S4 = 0x1F800000;
        c.V0 = c.A3 + c.V0;
        c.V0 = ps.ReadU8(c.V0 + 109);
        if (c.V0 != 0) { c.S4 |= 0xC0; goto L_HitDetection_CheckHit; }
        c.S4 |= 0xC0;
        c.V0 = ps.ReadU32(c.A2);
        c.V0 &= 0x1;
        if (c.V0 == 0) goto L_HitDetection_CheckHit;
        c.V0 = ps.ReadU16(c.S4);
        c.S4 = 0x1F800000;
        c.V1 = 0x1F800000;
        c.V1 = ps.ReadU32(c.V1 + 196);
        c.A3 = ps.ReadU32(c.SP + 32);
        c.V1 = c.A3 + c.V1;
        c.V0 = c.V0 - c.S6;
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.SP + 24, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.SP + 24);
        c.V1 <<= 1;
        c.V0 = c.V1 < c.V0 ? 1u : 0u;
        if (c.V0 != 0) { c.S4 |= 0xC8; goto L_HitDetection_CheckHit; }
        c.S4 |= 0xC8;
        c.V0 = ps.ReadU16(c.S4);
        c.S4 = 0x1F800000;
        c.V1 = 0x1F800000;
        c.V1 = ps.ReadU32(c.V1 + 204);
        c.A3 = ps.ReadU16(c.SP + 16);
        c.V1 = c.S3 + c.V1;
        c.V0 = c.V0 - c.A3;
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.SP + 24, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.SP + 24);
        c.V1 <<= 1;
        c.V0 = c.V1 < c.V0 ? 1u : 0u;
        if (c.V0 != 0) { c.S4 |= 0xD0; goto L_HitDetection_CheckHit; }
        c.S4 |= 0xD0;
        // If the source's +64 is nonzero and above slot 0's +62 (signed), several updates follow.
        // The source address goes to slot 0's +184, and slot 0's +72 becomes 3 or 1 by source +60
        // bit 0x8. The source's +66 and +64 are copied to slot 0's +68 and +62.
        c.V1 = (uint)(short)ps.ReadU16(c.S7 + 2);
        if (c.V1 == 0) goto L_HitDetection_PlayerHitStore;
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13334);
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = c.S5 & 0x8; goto L_HitDetection_PlayerHitStore; }
        c.V0 = c.S5 & 0x8;
        c.A3 = ps.ReadU32(c.SP + 40);
        c.At = 0x80070000;
        ps.WriteU32(c.At + 13456, c.A3);
        if (c.V0 == 0) { c.A3 = 3; goto L_HitDetection_PlayerHitNormal; }
        c.A3 = 3;
        c.At = 0x80070000;
        ps.WriteU8(c.At + 13344, (byte)c.A3);
        goto L_HitDetection_PlayerKnockback;
L_HitDetection_PlayerHitNormal:
        c.V0 = 1;
        c.At = 0x80070000;
        ps.WriteU8(c.At + 13344, (byte)c.V0);
L_HitDetection_PlayerKnockback:
        c.V0 = ps.ReadU16(c.S7 + 4);
        ps.WriteU16(c.FP + 68, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S7 + 2);
        ps.WriteU16(c.FP + 62, (ushort)c.V0);
L_HitDetection_PlayerHitStore:
        c.A3 = 255;
        ps.WriteU8(c.SP + 48, (byte)c.A3);
        c.V1 = ps.ReadU16(c.FP + 106);
        c.V0 = 0x80;
        ps.WriteU8(c.S7 + 10, (byte)c.V0);
        c.V1 &= 0x7f;
        ps.WriteU16(c.S7 + 6, (ushort)c.V1);
L_HitDetection_CheckHit:
        c.V0 = ps.ReadU8(c.SP + 48);
        if (c.V0 == 0) goto L_HitDetection_NextAttacker;
L_HitDetection_ApplyHit:
        c.A0 = ps.ReadU32(c.S7 + 30);
        if (c.A0 == 0) { c.S3 = c.A0; goto L_HitDetection_OwnEntity; }
        c.S3 = c.A0;
        c.V0 = ps.ReadU16(c.S7 + 6);
        ps.WriteU16(c.S3 + 68, (ushort)c.V0);
        c.V0 = ps.ReadU8(c.S7 + 10);
        ps.WriteU8(c.S3 + 72, (byte)c.V0);
        goto L_HitDetection_TargetChosen;
L_HitDetection_OwnEntity:
        c.S3 = ps.ReadU32(c.SP + 40);
L_HitDetection_TargetChosen:
        c.V0 = ps.ReadU32(c.S3 + 52);
        c.V0 &= 0x100;
        if (c.V0 != 0) goto L_HitDetection_NextAttacker;
        c.V0 = ps.ReadU8(c.SP + 48);
        if (c.V0 == 0) goto L_HitDetection_NextAttacker;
        // The hit slot's +106 value masked to 0x7F is kept at SP+24 for the drop roll. Value 2, or
        // value 6 with source +60 bit 0x20, calls RNO0_AllocEntity with bounds 0x8007A958 and
        // 0x8007C0D8. A nonzero result is made a type 7 entity from the source.
        c.V0 = ps.ReadU16(c.FP + 106);
        c.V0 &= 0x7f;
        ps.WriteU16(c.SP + 24, (ushort)c.V0);
        c.V1 = ps.ReadU16(c.SP + 24);
        c.V0 = 2;
        if (c.V1 == c.V0) { c.V0 = 6; goto L_HitDetection_SpawnHitEffect; }
        c.V0 = 6;
        if (c.V1 != c.V0) { c.V0 = c.S5 & 0x20; goto L_HitDetection_Bestiary; }
        c.V0 = c.S5 & 0x20;
        if (c.V0 == 0) goto L_HitDetection_Bestiary;
L_HitDetection_SpawnHitEffect:
        c.A0 = 0x80080000;
        c.A0 -= 0x56A8;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801B7DA0;
        RNO0_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) { c.A0 = 7; goto L_HitDetection_Bestiary; }
        c.A0 = 7;
        c.A1 = ps.ReadU32(c.SP + 40);
        c.A2 = c.S1;
        c.RA = 0x801B7DB8;
        RNO0_CreateEntityFromEntity(c, m);
L_HitDetection_Bestiary:
        c.V0 = ps.ReadU16(c.S3 + 58);
        c.V0 <<= 1;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.S5 = ps.ReadU16(c.At + 4244);
        if (c.S5 == 0) { c.V0 = 0xFFFF; goto L_HitDetection_BestiaryDone; }
        c.V0 = 0xFFFF;
        c.V0 = c.S5 + c.V0;
        c.A1 = c.V0 & 0x7;
        c.A0 = 1;
        c.V0 = c.V0 & 0xffff;
        c.V0 >>= 3;
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        c.V1 = ps.ReadU8(c.At - 16516);
        c.A0 = c.A0 << ((int)c.A1 & 31);
        c.V1 = c.V1 | c.A0;
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        ps.WriteU8(c.At - 16516, (byte)c.V1);
L_HitDetection_BestiaryDone:
        c.V0 = 0x80090000;
        c.V0 = ps.ReadU8(c.V0 + 31091);
        c.V0 &= 0x2;
        if (c.V0 == 0) { c.S1 = 0x1000000; goto L_HitDetection_NameShown; }
        c.S1 = 0x1000000;
        c.V0 = ps.ReadU32(c.S3 + 52);
        c.V0 &= c.S1;
        if (c.V0 != 0) goto L_HitDetection_NameShown;
        c.S0 = 0x80090000;
        c.S0 += 0x7410;
        c.V0 = ps.ReadU32(c.S0);
        if (c.V0 == 0) goto L_HitDetection_ShowName;
        c.A0 = 0x80090000;
        c.A0 = ps.ReadU32(c.A0 + 29716);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 14412);
        c.RA = 0x801B7E70;
        Dispatcher.Call(c, m, c.V0);
        ps.WriteU32(c.S0, 0);
L_HitDetection_ShowName:
        c.V1 = ps.ReadU16(c.S3 + 58);
        // The pointer at 0x8003C808 gives 40-byte records indexed by +58 (index*5, then shifted
        // left by 3). The record's first word goes to RNO0_BottomCornerText with A1 = 0. The same
        // record's +4 caps the heal below, and +22..+28 feed the kill and drop code.
        c.V0 = c.V1 << 2;
        c.V0 += c.V1;
        c.V1 = 0x80040000;
        c.V1 = ps.ReadU32(c.V1 - 14328);
        c.V0 <<= 3;
        c.V0 += c.V1;
        c.A0 = ps.ReadU32(c.V0);
        c.A1 = 0;
        c.RA = 0x801B7EA0;
        RNO0_BottomCornerText(c, m);
        c.V0 = ps.ReadU32(c.S3 + 52);
        c.V0 |= c.S1;
        ps.WriteU32(c.S3 + 52, c.V0);
L_HitDetection_NameShown:
        c.V0 = ps.ReadU16(c.S7 - 2);
        c.V0 &= 0x8;
        if (c.V0 == 0) { ps.WriteU8(c.SP + 48, 0); goto L_HitDetection_CheckHealth; }
        ps.WriteU8(c.SP + 48, 0);
        c.V0 = ps.ReadU16(c.FP + 60);
        c.V0 &= 0x4;
        if (c.V0 != 0) goto L_HitDetection_Kill;
L_HitDetection_CheckHealth:
        c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
        if (c.V0 == 0) goto L_HitDetection_Kill;
        c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
        if (c.V0 == 0) { c.S5 = 0; goto L_HitDetection_DamageMasked; }
        c.S5 = 0;
        c.V0 = ps.ReadU16(c.FP + 60);
        c.V0 &= 0x80;
        if (c.V0 != 0) goto L_HitDetection_Sparks;
        // Unless the hit slot's +60 has bit 0x80, S6 and SP+16 become the midpoints between the
        // source box and the hit slot's record, found 16 bytes back from S4. Adding the sign bit
        // before the shift rounds toward zero. Example: 100 and 51 give 75.
        c.S4 -= 16;
        c.V0 = ps.ReadU16(c.S4);
        c.S4 += 8;
        c.A3 = ps.ReadU16(c.SP + 16);
        c.V0 = c.S6 + c.V0;
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 >>= 31;
        c.V1 += c.V0;
        c.V0 = ps.ReadU16(c.S4);
        c.S6 = c.V1 >> 1;
        c.V0 = c.A3 + c.V0;
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 >>= 31;
        c.V1 += c.V0;
        c.V1 >>= 1;
        ps.WriteU16(c.SP + 16, (ushort)c.V1);
L_HitDetection_Sparks:
        c.V0 = 0x80090000;
        // The list head is 52 times the word at 0x800973F8 plus 0x80086FEC. Nodes chain through
        // their first word, and the first node whose +50 halfword is 8 is reused.
        c.V0 = ps.ReadU32(c.V0 + 29688);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6FEC;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0) goto L_HitDetection_SparksDone;
L_HitDetection_SparkSearch:
        Interrupts.Poll(c, m);
        c.V1 = ps.ReadU16(c.S0 + 50);
        c.V0 = 8;
        if (c.V1 != c.V0) { c.V0 = 0x199; goto L_HitDetection_SparkNext; }
        c.V0 = 0x199;
        // The node's corner pairs (+8/+10, +20/+22, +32/+34, +44/+46) form a 32-by-32 square. X
        // runs from S6+(r&7)-16 and y from SP+16+(r&7)-13, with a separate Random_rno0 value r for
        // each.
        ps.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.RA = 0x801B7F70;
        Random_rno0(c, m);
        c.V0 &= 7;
        c.V0 -= 13;
        c.V0 = c.S6 + c.V0;
        c.V1 = c.V0 - 3;
        c.V0 += 29;
        ps.WriteU16(c.S0 + 32, (ushort)c.V1);
        ps.WriteU16(c.S0 + 8, (ushort)c.V1);
        ps.WriteU16(c.S0 + 44, (ushort)c.V0);
        ps.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.RA = 0x801B7F98;
        Random_rno0(c, m);
        c.V0 &= 7;
        c.A3 = ps.ReadU16(c.SP + 16);
        c.V0 -= 10;
        ps.WriteU8(c.S0 + 19, 0);
        c.V0 = c.A3 + c.V0;
        c.V1 = c.V0 - 3;
        c.V0 += 29;
        ps.WriteU16(c.S0 + 22, (ushort)c.V1);
        ps.WriteU16(c.S0 + 10, (ushort)c.V1);
        ps.WriteU16(c.S0 + 46, (ushort)c.V0);
        ps.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V1 = ps.ReadU16(c.FP + 36);
        // The node's +38 becomes one more than the larger of source +36 and hit slot +36. Its +19
        // restarts at 0 and +50 becomes 2, so the particle loop animates it. Only one node is
        // taken.
        c.V0 = ps.ReadU16(c.S7 - 26);
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 == 0) goto L_HitDetection_SparkZFromAttacker;
        c.V0 = ps.ReadU16(c.FP + 36);
        c.V0++;
        goto L_HitDetection_SparkZ;
L_HitDetection_SparkZFromAttacker:
        c.V0 = ps.ReadU16(c.S7 - 26);
        c.V0++;
L_HitDetection_SparkZ:
        ps.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = 2;
        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
        goto L_HitDetection_SparksDone;
L_HitDetection_SparkNext:
        c.S0 = ps.ReadU32(c.S0);
        if (c.S0 != 0) goto L_HitDetection_SparkSearch;
L_HitDetection_SparksDone:
        c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
        if (c.V0 == 0) { c.A3 = 0x7FFF; goto L_HitDetection_NoDamage; }
        c.A3 = 0x7FFF;
        c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
        if (c.V0 == c.A3) { c.S5 = 0; goto L_HitDetection_DamageMasked; }
        c.S5 = 0;
        c.A0 = ps.ReadU32(c.SP + 40);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 14296);
        c.A1 = c.FP;
        c.RA = 0x801B8024;
        Dispatcher.Call(c, m, c.V0);
        c.S5 = c.V0;
        c.V1 = ps.ReadU16(c.FP + 60);
        c.V0 = 4;
        if (c.V1 == c.V0) c.S5 = 0;
        // This runs when bit 0x2 of the byte at 0x8009796F is set, the receiver's +52 lacks
        // 0x4000000 and S5 is nonzero. An entity from bounds 0x8007D858..0x8007EFD8 is reset by
        // DestroyEntity_rno0. It gets +38 = 4, the word 0x801B8870 at +40, position S6 and SP+16,
        // and S5 at +48.
        c.V0 = 0x80090000;
        c.V0 = ps.ReadU8(c.V0 + 31087);
        c.V0 &= 0x2;
        if (c.V0 == 0) { c.V1 = 0x4000000; goto L_HitDetection_DamageMasked; }
        c.V1 = 0x4000000;
        c.V0 = ps.ReadU32(c.S3 + 52);
        c.V0 &= c.V1;
        if (c.V0 != 0) { c.V0 = c.S5 & 0xFFFF; goto L_HitDetection_DamageMasked; }
        c.V0 = c.S5 & 0xFFFF;
        if (c.V0 == 0) { c.V1 = c.S5 & 0xFFFF; goto L_HitDetection_DamageValue; }
        c.V1 = c.S5 & 0xFFFF;
        c.A0 = 0x80080000;
        c.A0 -= 0x27A8;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801B8080;
        RNO0_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) { c.V1 = c.S5 & 0xFFFF; goto L_HitDetection_DamageValue; }
        c.V1 = c.S5 & 0xFFFF;
        c.A0 = c.S1;
        c.RA = 0x801B8094;
        DestroyEntity_rno0(c, m);
        c.V0 = 4;
        ps.WriteU16(c.S1 + 38, (ushort)c.V0);
        c.V0 = 0x801C0000;
        c.V0 -= 0x7790;
        ps.WriteU32(c.S1 + 40, c.V0);
        ps.WriteU16(c.S1 + 2, (ushort)c.S6);
        c.A3 = ps.ReadU16(c.SP + 16);
        ps.WriteU16(c.S1 + 48, (ushort)c.S5);
        ps.WriteU16(c.S1 + 6, (ushort)c.A3);
        goto L_HitDetection_DamageMasked;
L_HitDetection_NoDamage:
        c.S5 = 0;
L_HitDetection_DamageMasked:
        c.V1 = c.S5 & 0xFFFF;
L_HitDetection_DamageValue:
        c.V0 = 0xC000;
        if (c.V1 == c.V0) { c.V0 = c.S5 & 0x8000; goto L_HitDetection_Immune; }
        c.V0 = c.S5 & 0x8000;
        if (c.V0 == 0) { c.A3 = 9; goto L_HitDetection_Resist; }
        c.A3 = 9;
        ps.WriteU8(c.SP + 48, (byte)c.A3);
        goto L_HitDetection_DamageKind;
L_HitDetection_Resist:
        c.S2 = ps.ReadU16(c.FP + 66);
        c.V0 = c.S2 & 0xFFC0;
        if (c.V0 == 0) { c.S0 = 0; goto L_HitDetection_DamageKind; }
        c.S0 = 0;
        c.A0 = 0x80180000;
        c.A0 += 0x13C8;
        c.V1 = c.S0 & 0xFFFF;
L_HitDetection_ElementSearch:
        Interrupts.Poll(c, m);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = ps.ReadU16(c.V0);
        c.V0 = c.S2 & c.V0;
        if (c.V0 != 0) { c.S0++; goto L_HitDetection_ElementFound; }
        c.S0++;
        c.V0 = c.S0 & 0xFFFF;
        c.V0 = c.V0 < 10 ? 1u : 0u;
        if (c.V0 != 0) { c.V1 = c.S0 & 0xFFFF; goto L_HitDetection_ElementSearch; }
        c.V1 = c.S0 & 0xFFFF;
        c.V0 = c.S5 & 0xFFFF;
        goto L_HitDetection_DamageApply;
L_HitDetection_ElementFound:
        c.At = 0x80180000;
        c.At += c.V1;
        // V1 still holds the matched index, because S0 was incremented before the branch.
        c.V1 = ps.ReadU8(c.At + 5084);
        ps.WriteU8(c.SP + 48, (byte)c.V1);
        goto L_HitDetection_DamageKind;
L_HitDetection_Immune:
        c.V0 = ps.ReadU8(c.S3 + 72);
        c.S5 = 0;
        c.V0 |= 0x20;
        ps.WriteU8(c.S3 + 72, (byte)c.V0);
L_HitDetection_DamageKind:
        c.V0 = c.S5 & 0xFFFF;
L_HitDetection_DamageApply:
        if (c.V0 == 0) { c.V0 = c.S5 & 0x8000; goto L_HitDetection_NoDamageFlash; }
        c.V0 = c.S5 & 0x8000;
        if (c.V0 == 0) { c.V0 = c.S5 & 0x3FFF; goto L_HitDetection_Damage; }
        c.V0 = c.S5 & 0x3FFF;
        // The heal adds to +62 and then clamps to the +4 halfword of the receiver's 40-byte
        // record, compared as signed. Example: 50 plus 0x8014 (20) gives 70, which a cap of 64
        // cuts to 64.
        c.V1 = ps.ReadU16(c.S3 + 62);
        c.A0 = ps.ReadU16(c.S3 + 58);
        c.V1 += c.V0;
        c.V0 = c.A0 << 2;
        c.V0 += c.A0;
        c.V0 <<= 3;
        ps.WriteU16(c.S3 + 62, (ushort)c.V1);
        c.A0 = 0x80040000;
        c.A0 = ps.ReadU32(c.A0 - 14328);
        c.V1 <<= 16;
        c.V0 += c.A0;
        c.S2 = ps.ReadU16(c.V0 + 4);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = (int)c.S2 < (int)c.V1 ? 1u : 0u;
        if (c.V1 == 0) goto L_HitDetection_Propagate;
        ps.WriteU16(c.S3 + 62, (ushort)c.S2);
        goto L_HitDetection_Propagate;
L_HitDetection_Damage:
        c.V0 = ps.ReadU32(c.S3 + 52);
        c.V0 &= 0x10;
        if (c.V0 == 0) { c.S5 &= 0x3FFF; goto L_HitDetection_SubtractHp; }
        c.S5 &= 0x3FFF;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 13920);
        if (c.V0 == 0) { c.A0 = 0x705; goto L_HitDetection_HitSoundKind; }
        c.A0 = 0x705;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 14372);
        goto L_HitDetection_HitSound;
L_HitDetection_HitSoundKind:
        c.V0 = ps.ReadU16(c.FP + 106);
        c.V0 &= 0x80;
        if (c.V0 == 0) { c.A0 = 0x62E; goto L_HitDetection_HitSoundDefault; }
        c.A0 = 0x62E;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 14372);
        goto L_HitDetection_HitSound;
L_HitDetection_HitSoundDefault:
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 14372);
        c.A0 = 0x678;
L_HitDetection_HitSound:
        c.RA = 0x801B8224;
        Dispatcher.Call(c, m, c.V0);
L_HitDetection_SubtractHp:
        c.V1 = (uint)(short)ps.ReadU16(c.S3 + 62);
        // A receiver whose +62 is 0x7FFE keeps that value and gets no flash bits. Otherwise the
        // +72 low bits become 3, 2 or 1 by comparing the current value with twice and four times
        // the damage. Example, damage 10: 15 gives 3, 30 gives 2, 50 gives 1.
        c.V0 = 0x7FFE;
        if (c.V1 == c.V0) { c.A0 = c.S5 & 0xFFFF; goto L_HitDetection_Shatter; }
        c.A0 = c.S5 & 0xFFFF;
        c.V0 = c.A0 << 1;
        c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
        if (c.V0 == 0) goto L_HitDetection_HitFlashMedium;
        c.V0 = ps.ReadU8(c.S3 + 72);
        c.V0 |= 3;
        goto L_HitDetection_HitFlashStore;
L_HitDetection_HitFlashMedium:
        c.V0 = c.A0 << 2;
        c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
        if (c.V0 == 0) goto L_HitDetection_HitFlashLight;
        c.V0 = ps.ReadU8(c.S3 + 72);
        c.V0 |= 2;
        goto L_HitDetection_HitFlashStore;
L_HitDetection_HitFlashLight:
        c.V0 = ps.ReadU8(c.S3 + 72);
        c.V0 |= 1;
L_HitDetection_HitFlashStore:
        ps.WriteU8(c.S3 + 72, (byte)c.V0);
        c.V0 = ps.ReadU16(c.S3 + 62);
        c.V0 -= c.S5;
        ps.WriteU16(c.S3 + 62, (ushort)c.V0);
L_HitDetection_Shatter:
        c.V0 = ps.ReadU16(c.FP + 66);
        c.V0 &= 0x40;
        if (c.V0 == 0) goto L_HitDetection_Propagate;
        c.V0 = ps.ReadU16(c.S3 + 60);
        c.V0 &= 0x10;
        if (c.V0 == 0) goto L_HitDetection_Propagate;
        c.A0 = 0x80080000;
        c.A0 -= 0x56A8;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801B82C4;
        RNO0_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) { c.A0 = 13; goto L_HitDetection_Propagate; }
        c.A0 = 13;
        c.A1 = ps.ReadU32(c.SP + 40);
        c.A2 = c.S1;
        c.RA = 0x801B82DC;
        RNO0_CreateEntityFromEntity(c, m);
        c.V0 = c.S6 << 16;
        c.V1 = (uint)(short)ps.ReadU16(c.S7 - 60);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
        if (c.V1 == 0) { c.V0 = 1; goto L_HitDetection_ShatterPos; }
        c.V0 = 1;
        ps.WriteU16(c.S1 + 48, (ushort)c.V0);
L_HitDetection_ShatterPos:
        ps.WriteU16(c.S1 + 2, (ushort)c.S6);
        c.A3 = ps.ReadU16(c.SP + 16);
        c.V0 = 0xC0;
        ps.WriteU16(c.S1 + 6, (ushort)c.A3);
        ps.WriteU16(c.S1 + 36, (ushort)c.V0);
L_HitDetection_Propagate:
        c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
        if ((int)c.V0 <= 0) { c.S1 = c.S3; goto L_HitDetection_Kill; }
        c.S1 = c.S3;
        c.A1 = ps.ReadU16(c.FP + 58);
        c.A2 = 0x400000;
        c.V1 = c.S1 + c.A1;
L_HitDetection_PropagateLoop:
        Interrupts.Poll(c, m);
        // Each entity's cooldown byte for the hit slot's +58 value gets the slot's +73 byte, plus
        // one for entities at higher addresses than the receiver. Example: a +73 of 12 gives 12 on
        // the receiver and 13 on a later member.
        c.A0 = ps.ReadU8(c.FP + 73);
        c.V0 = c.S3 < c.S1 ? 1u : 0u;
        if (c.V0 == 0) { ps.WriteU8(c.V1 + 109, (byte)c.A0); goto L_HitDetection_PropagateCooldownSet; }
        ps.WriteU8(c.V1 + 109, (byte)c.A0);
        c.V0 = c.A0 + 1;
        ps.WriteU8(c.V1 + 109, (byte)c.V0);
L_HitDetection_PropagateCooldownSet:
        c.V0 = ps.ReadU32(c.S7 - 10);
        c.V0 &= c.A2;
        if (c.V0 != 0) goto L_HitDetection_PropagateFlash;
        c.V0 = ps.ReadU16(c.FP + 88);
        ps.WriteU16(c.S1 + 88, (ushort)c.V0);
L_HitDetection_PropagateFlash:
        c.V0 = ps.ReadU16(c.S1 + 106);
        if (c.V0 != 0) goto L_HitDetection_PropagateStun;
        c.V0 = ps.ReadU32(c.S1 + 52);
        c.V0 &= 0xF;
        if (c.V0 != 0) goto L_HitDetection_PropagateStun;
        c.V0 = ps.ReadU16(c.S1 + 22);
        ps.WriteU16(c.S1 + 106, (ushort)c.V0);
L_HitDetection_PropagateStun:
        c.V0 = ps.ReadU32(c.S1 + 52);
        c.A3 = ps.ReadU8(c.SP + 48);
        c.V0 |= 0xF;
        ps.WriteU8(c.S1 + 73, (byte)c.A3);
        ps.WriteU32(c.S1 + 52, c.V0);
        c.S1 = ps.ReadU32(c.S1 + 96);
        if (c.S1 == 0) goto L_HitDetection_NextAttacker;
        // Both chain exits step S7 and the source pointer, the same as the NextAttacker path.
        if (c.S1 != c.S3) { c.V1 = c.S1 + c.A1; goto L_HitDetection_PropagateLoop; }
        c.V1 = c.S1 + c.A1;
        c.S7 += 188;
        goto L_HitDetection_AttackerAdvance;
L_HitDetection_Kill:
        c.A0 = c.S3;
        c.RA = 0x801B8324;
        RNO0_PreventEntityFromRespawning(c, m);
        c.V0 = ps.ReadU16(c.S3 + 58);
        c.A0 = 0x80040000;
        c.A0 = ps.ReadU32(c.A0 - 14328);
        c.V1 = c.V0 << 2;
        c.V1 += c.V0;
        c.V1 <<= 3;
        c.V0 = ps.ReadU8(c.S3 + 72);
        c.V0 &= 0x80;
        if (c.V0 != 0) { c.S6 = c.V1 + c.A0; goto L_HitDetection_Drops; }
        c.S6 = c.V1 + c.A0;
        c.A0 = ps.ReadU16(c.S6 + 24);
        c.A1 = ps.ReadU16(c.S6 + 22);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 14264);
        c.RA = 0x801B836C;
        Dispatcher.Call(c, m, c.V0);
        // With +52 bit 0x1000, the word at 0x80097BF4 is incremented only while it is at most
        // 0xF423E, so it never exceeds 0xF423F.
        c.V0 = ps.ReadU32(c.S3 + 52);
        c.V0 &= 0x1000;
        if (c.V0 == 0) { c.V0 = 0xF0000; goto L_HitDetection_Drops; }
        c.V0 = 0xF0000;
        c.A0 = 0x80090000;
        c.A0 += 0x7BF4;
        c.V1 = ps.ReadU32(c.A0);
        c.V0 |= 0x423E;
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = c.V1 + 1; goto L_HitDetection_Drops; }
        c.V0 = c.V1 + 1;
        ps.WriteU32(c.A0, c.V0);
L_HitDetection_Drops:
        c.V0 = ps.ReadU16(c.S3 + 52);
        c.S0 = c.V0 & 0xC00;
        if (c.S0 == 0) { c.S1 = c.S3; goto L_HitDetection_KillFlags; }
        c.S1 = c.S3;
        c.RA = 0x801B83BC;
        SoTN_main.rand(c, m);
        c.V1 = c.S0 >> 10;
        c.At = 0x80180000;
        c.At += c.V1;
        c.A0 = ps.ReadU8(c.At + 5044);
        c.V1 = 0x80040000;
        c.V1 = ps.ReadU32(c.V1 - 14216);
        c.S0 = c.V0 & 0xFF;
        c.RA = 0x801B83E0;
        Dispatcher.Call(c, m, c.V1);
        c.S0 = (int)c.S0 < (int)c.V0 ? 1u : 0u;
        if (c.S0 == 0) { c.S1 = c.S3; goto L_HitDetection_KillFlags; }
        c.S1 = c.S3;
        c.A0 = 0x80080000;
        c.A0 -= 0x56A8;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801B83FC;
        RNO0_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) { c.S5 = 0; goto L_HitDetection_DropDone; }
        c.S5 = 0;
        // If the kind saved at SP+24 was 5, r = rand()&0xFFF walks (threshold, item) halfword
        // pairs from 0x80181428 to the first threshold not below r, and that pair's item is used.
        // Example: thresholds 100 and 300 with r 250 pick the second item.
        c.V1 = ps.ReadU16(c.SP + 24);
        c.V0 = 5;
        if (c.V1 != c.V0) goto L_HitDetection_DropFromTable;
        c.S0 = 0x80180000;
        c.S0 += 0x1428;
        c.RA = 0x801B8428;
        SoTN_main.rand(c, m);
        c.V1 = c.V0 & 0xFFF;
L_HitDetection_DropRoll:
        Interrupts.Poll(c, m);
        c.V0 = ps.ReadU16(c.S0);
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 == 0) { c.S0 += 2; goto L_HitDetection_DropRolled; }
        c.S0 += 2;
        c.S0 += 2;
        goto L_HitDetection_DropRoll;
L_HitDetection_DropRolled:
        c.S2 = ps.ReadU16(c.S0);
        c.V0 = c.S2 & 0xFFFF;
        goto L_HitDetection_DropSpawn;
L_HitDetection_DropFromTable:
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 14212);
        c.A0 = c.S6;
        c.RA = 0x801B845C;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = c.V0;
        c.V0 = c.V1 & 0x40;
        if (c.V0 == 0) { c.S2 = c.V1; goto L_HitDetection_DropCheckItem; }
        c.S2 = c.V1;
        c.S2 = ps.ReadU16(c.S6 + 26);
        c.V0 = 0x173;
        c.V1 = c.S2 & 0xFFFF;
        if (c.V1 != c.V0) goto L_HitDetection_DropRare;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 16928);
        if (c.V0 == 0) { c.S2 = 0x16A; goto L_HitDetection_DropItem; }
L_HitDetection_DropRare:
        c.V0 = ps.ReadU16(c.S3 + 58);
        c.V0 <<= 1;
        c.At = 0x80180000;
        c.At += c.V0;
        c.S5 = ps.ReadU16(c.At + 4244);
        c.V0 = c.S2 & 0xFFFF;
        goto L_HitDetection_DropSpawn;
L_HitDetection_DropCheckItem:
        c.V0 = c.V1 & 0x20;
        if (c.V0 == 0) { c.V0 = c.S2 & 0xFFFF; goto L_HitDetection_DropDefault; }
        c.V0 = c.S2 & 0xFFFF;
        c.S2 = ps.ReadU16(c.S6 + 28);
        c.V0 = c.S2 & 0xFFFF;
        goto L_HitDetection_DropSpawn;
L_HitDetection_DropDefault:
        c.V0 <<= 1;
        c.At = 0x80180000;
        c.At += c.V0;
        c.S2 = ps.ReadU16(c.At + 5096);
L_HitDetection_DropItem:
        c.V0 = c.S2 & 0xFFFF;
L_HitDetection_DropSpawn:
        c.V0 = c.V0 < 128 ? 1u : 0u;
        if (c.V0 != 0) { c.A0 = 3; goto L_HitDetection_DropCreate; }
        c.A0 = 3;
        c.S2 -= 128;
        c.A0 = 10;
L_HitDetection_DropCreate:
        c.A1 = ps.ReadU32(c.SP + 40);
        c.A2 = c.S1;
        c.RA = 0x801B8518;
        RNO0_CreateEntityFromEntity(c, m);
        // The drop gets the item at +48, S5 at +148 and the constant 0xFFFC8000 in its +12 word.
        c.V1 = 0xFFFC0000;
        c.V1 |= 0x8000;
        c.V0 = c.S5 & 0xFFFF;
        ps.WriteU32(c.S1 + 148, c.V0);
        ps.WriteU16(c.S1 + 48, (ushort)c.S2);
        ps.WriteU32(c.S1 + 12, c.V1);
L_HitDetection_DropDone:
        c.S1 = c.S3;
L_HitDetection_KillFlags:
        c.A1 = 0x100000;
        c.A1 |= 0xC100;
        c.A0 = 0xDFFF0000;
        c.A0 |= 0xFFFF;
L_HitDetection_KillLoop:
        Interrupts.Poll(c, m);
        c.V0 = ps.ReadU32(c.S1 + 52);
        c.V1 = ps.ReadU16(c.S1 + 106);
        c.V0 |= c.A1;
        c.V0 &= c.A0;
        if (c.V1 != 0) { ps.WriteU32(c.S1 + 52, c.V0); goto L_HitDetection_KillStun; }
        ps.WriteU32(c.S1 + 52, c.V0);
        c.V0 = ps.ReadU16(c.S1 + 22);
        ps.WriteU16(c.S1 + 106, (ushort)c.V0);
L_HitDetection_KillStun:
        c.V0 = ps.ReadU32(c.S1 + 52);
        c.A3 = ps.ReadU8(c.SP + 48);
        c.V0 |= 0xF;
        ps.WriteU8(c.S1 + 73, (byte)c.A3);
        ps.WriteU32(c.S1 + 52, c.V0);
        c.S1 = ps.ReadU32(c.S1 + 96);
        if (c.S1 == 0) goto L_HitDetection_NextAttacker;
        if (c.S1 != c.S3) goto L_HitDetection_KillLoop;
        c.S7 += 188;
        goto L_HitDetection_AttackerAdvance;
L_HitDetection_NoDamageFlash:
        c.V1 = ps.ReadU8(c.S3 + 72);
        c.V0 = c.V1 & 0xf;
        if (c.V0 != 0) { c.V0 = c.V1 | 0x10; goto L_HitDetection_Guard; }
        c.V0 = c.V1 | 0x10;
        ps.WriteU8(c.S3 + 72, (byte)c.V0);
L_HitDetection_Guard:
        c.V0 = ps.ReadU32(c.S3 + 52);
        c.V0 &= 0x10;
        if (c.V0 == 0) { c.S1 = c.S3; goto L_HitDetection_GuardCooldown; }
        c.S1 = c.S3;
        c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
        if (c.V0 == 0) goto L_HitDetection_GuardCooldown;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 14372);
        c.A0 = 0x611;
        c.RA = 0x801B85EC;
        Dispatcher.Call(c, m, c.V0);
L_HitDetection_GuardCooldown:
        c.A1 = ps.ReadU16(c.FP + 58);
// Chain members get the same cooldown as in the damage path. When the source's +62 is 0x7FFF, only
// members whose own +62 is 0x7FFF get it.
L_HitDetection_GuardLoop:
        Interrupts.Poll(c, m);
        c.V1 = (uint)(short)ps.ReadU16(c.S7);
        c.A3 = 0x7FFF;
        if (c.V1 != c.A3) goto L_HitDetection_GuardSet;
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 62);
        if (c.V0 != c.V1) goto L_HitDetection_GuardNext;
L_HitDetection_GuardSet:
        c.V1 = c.S1 + c.A1;
        c.A0 = ps.ReadU8(c.FP + 73);
        c.V0 = c.S3 < c.S1 ? 1u : 0u;
        if (c.V0 == 0) { ps.WriteU8(c.V1 + 109, (byte)c.A0); goto L_HitDetection_GuardNext; }
        ps.WriteU8(c.V1 + 109, (byte)c.A0);
        c.V0 = c.A0 + 1;
        ps.WriteU8(c.V1 + 109, (byte)c.V0);
L_HitDetection_GuardNext:
        c.S1 = ps.ReadU32(c.S1 + 96);
        if (c.S1 == 0) goto L_HitDetection_NextAttacker;
        if (c.S1 != c.S3) goto L_HitDetection_GuardLoop;
L_HitDetection_NextAttacker:
        c.S7 += 188;
L_HitDetection_AttackerAdvance:
        c.A3 = ps.ReadU32(c.SP + 40);
        c.V0 = 0x80080000;
        c.V0 -= 0x3F28;
        c.A3 += 188;
        c.V0 = c.A3 < c.V0 ? 1u : 0u;
        if (c.V0 != 0) { ps.WriteU32(c.SP + 40, c.A3); goto L_HitDetection_Attacker; }
        ps.WriteU32(c.SP + 40, c.A3);
L_HitDetection_Particles:
        c.V0 = 0x80090000;
        c.V0 = ps.ReadU32(c.V0 + 29688);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6FEC;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0) { c.A1 = 8; goto L_HitDetection_Epilogue; }
        c.A1 = 8;
L_HitDetection_ParticleLoop:
        Interrupts.Poll(c, m);
        c.V0 = ps.ReadU16(c.S0 + 50);
        if (c.V0 == c.A1) goto L_HitDetection_ParticleNext;
        // The +19 counter indexes byte tables at 0x801813B8 and 0x801813C0. The first value goes
        // to +12 and +36, and plus 32 to +24 and +48. The second goes to +13 and +25, and plus 32
        // to +37 and +49. When the counter reaches 7, +50 returns to 8, so each node is updated 7
        // times.
        c.A3 = ps.ReadU8(c.S0 + 19);
        ps.WriteU8(c.SP + 48, (byte)c.A3);
        c.A0 = ps.ReadU8(c.SP + 48);
        c.At = 0x80180000;
        c.At += c.A0;
        c.V0 = ps.ReadU8(c.At + 5048);
        c.V1 = c.V0 + 32;
        ps.WriteU8(c.S0 + 36, (byte)c.V0);
        ps.WriteU8(c.S0 + 12, (byte)c.V0);
        ps.WriteU8(c.S0 + 48, (byte)c.V1);
        ps.WriteU8(c.S0 + 24, (byte)c.V1);
        c.At = 0x80180000;
        c.At += c.A0;
        c.V0 = ps.ReadU8(c.At + 5056);
        c.A3++;
        ps.WriteU8(c.SP + 48, (byte)c.A3);
        c.V1 = c.V0 + 32;
        ps.WriteU8(c.S0 + 25, (byte)c.V0);
        ps.WriteU8(c.S0 + 13, (byte)c.V0);
        ps.WriteU8(c.S0 + 49, (byte)c.V1);
        ps.WriteU8(c.S0 + 37, (byte)c.V1);
        c.V0 = ps.ReadU8(c.SP + 48);
        c.V0 = c.V0 < 7 ? 1u : 0u;
        if (c.V0 != 0) goto L_HitDetection_ParticleAdvance;
        ps.WriteU16(c.S0 + 50, (ushort)c.A1);
        goto L_HitDetection_ParticleNext;
L_HitDetection_ParticleAdvance:
        c.A3 = ps.ReadU8(c.SP + 48);
        ps.WriteU8(c.S0 + 19, (byte)c.A3);
L_HitDetection_ParticleNext:
        c.S0 = ps.ReadU32(c.S0);
        if (c.S0 != 0) goto L_HitDetection_ParticleLoop;
L_HitDetection_Epilogue:
        c.RA = ps.ReadU32(c.SP + 92);
        c.FP = ps.ReadU32(c.SP + 88);
        c.S7 = ps.ReadU32(c.SP + 84);
        c.S6 = ps.ReadU32(c.SP + 80);
        c.S5 = ps.ReadU32(c.SP + 76);
        c.S4 = ps.ReadU32(c.SP + 72);
        c.S3 = ps.ReadU32(c.SP + 68);
        c.S2 = ps.ReadU32(c.SP + 64);
        c.S1 = ps.ReadU32(c.SP + 60);
        c.S0 = ps.ReadU32(c.SP + 56);
        c.SP += 0x60;
    }
}
