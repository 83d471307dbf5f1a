/*
 * Runs one pass of box overlap tests between two fixed arrays of 188-byte slots in memory m,
 * working through the registers in c. A first pass over 48 slots at 2147942400 + 11912 writes a
 * flag word and a 16-byte box record (x, x extent, y, y extent) for each slot into a buffer at
 * 528482304. It zeroes the flag of any slot whose box falls outside a fixed window or has a zero
 * extent. A second pass over 128 slots at 2147942400 + 23944 builds its own box and tests it
 * against those records, stopping at the first match. On a match it updates the slot reached
 * through the word at +92, adds to or subtracts from its halfword at +62, fills new slots through
 * AllocEntity_mad and CreateEntityFromEntity_mad, and sets countdown bytes that later calls
 * decrement and check. A final walk over a linked list steps the nodes the second pass started.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_mad
    {
        /// <summary>
        /// Takes all its input and output through c and m. The cast of m to PSMemory throws
        /// InvalidCastException for any other IMemory. S0-S7, FP and RA are saved in the frame and
        /// restored before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_mad_Impl(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            // Reserves a 96-byte frame. SP+56 to +92 hold the saved registers and SP+40 holds the
            // address of the slot the current loop is on. SP+16 holds the y of the current box,
            // SP+24 a scratch halfword, SP+32 the x extent minus one, and SP+48 the result byte
            // later copied into matched slots.
            c.SP = c.SP - 96;
            // A2 walks the flag words at 528482304, 4 bytes per slot, and S6 walks the 16-byte
            // records at 528482304 + 192. Forty-eight words fill exactly the 192 bytes before the
            // records, so the two tables abut without overlapping.
            c.A2 = 528482304;
            pm.WriteU32((uint)(c.SP + 80), c.S6);
            c.S6 = 528482304;
            c.S6 = c.S6 | 192;
            // A3 is the first of the 48 slots; the loop ends when A3 reaches 2147942400 + 20936,
            // and 9024 / 188 = 48.
            c.A3 = 2147942400;
            c.A3 = c.A3 + 11912;
            // V0 was just set to 1, so the jump to L0 is taken and the loop is entered.
            c.V0 = 1;
            pm.WriteU32((uint)(c.SP + 92), c.RA);
            pm.WriteU32((uint)(c.SP + 88), c.FP);
            pm.WriteU32((uint)(c.SP + 84), c.S7);
            pm.WriteU32((uint)(c.SP + 76), c.S5);
            pm.WriteU32((uint)(c.SP + 72), c.S4);
            pm.WriteU32((uint)(c.SP + 68), c.S3);
            pm.WriteU32((uint)(c.SP + 64), c.S2);
            pm.WriteU32((uint)(c.SP + 60), c.S1);
            pm.WriteU32((uint)(c.SP + 56), c.S0);
            if (c.V0 != 0) goto L0;
            pm.WriteU32((uint)(c.SP + 40), c.A3);
            goto L11;
            L0:
            pm.WriteU32((uint)(c.SP + 40), c.A3);
            // A1 points at slot + 71, so the A1-relative offsets below map to slot fields: A1 - 69
            // is +2, A1 - 55 is +16, A1 - 51 is +20, A1 - 65 is +6, A1 - 53 is +18, A1 - 11 is +60
            // and A1 - 1 is +70.
            c.A1 = c.A3 + 71;
            L1:
            Interrupts.Poll(c, m);
            // The halfword at +60 becomes this slot's flag word. A zero value leaves the flag zero
            // and writes no record. A value with bit 128 set keeps its nonzero flag but also gets
            // no record, and the second pass handles it as a direct match.
            c.V0 = pm.ReadU16((uint)(c.A1 - 11));
            if (c.V0 != 0) goto L2;
            pm.WriteU32((uint)(c.A2), c.V0);
            goto L8;
            L2:
            pm.WriteU32((uint)(c.A2), c.V0);
            c.V0 = c.V0 & 128;
            if (c.V0 != 0) goto L8;
            // The box x is the signed halfword at +2 plus or minus the signed halfword at +16; it
            // is minus when the halfword at +20 is nonzero. For example, +2 = 100 and +16 = 8 give
            // 108 when +20 is zero and 92 otherwise.
            c.V1 = (uint)(short)pm.ReadU16((uint)(c.A1 - 69));
            pm.WriteU32((uint)(c.S6), c.V1);
            c.V0 = pm.ReadU16((uint)(c.A1 - 51));
            if (c.V0 == 0) goto L3;
            c.V0 = (uint)(short)pm.ReadU16((uint)(c.A1 - 55));
            c.V0 = c.V1 - c.V0;
            goto L4;
            L3:
            c.V0 = (uint)(short)pm.ReadU16((uint)(c.A1 - 55));
            c.V0 = c.V0 + c.V1;
            L4:
            pm.WriteU32((uint)(c.S6), c.V0);
            c.A0 = (uint)(short)pm.ReadU16((uint)(c.A1 - 65));
            c.V1 = (uint)(short)pm.ReadU16((uint)(c.A1 - 53));
            c.V0 = pm.ReadU32((uint)(c.S6));
            // Adding 32 and comparing the result unsigned against 321 accepts x from -32 to 288 in
            // one test, because a more negative x wraps to a huge value. For example, x = -33
            // gives 4294967295 and fails.
            c.V0 = c.V0 + 32;
            c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
            if (c.V0 != 0) goto L5;
            c.S3 = c.A0 + c.V1;
            goto L6;
            L5:
            c.S3 = c.A0 + c.V1;
            c.V0 = c.S3 + 32;
            c.V0 = (uint)(c.V0 < 289 ? 1 : 0);
            if (c.V0 == 0) goto L6;
            // The bytes at +70 and +71 act as the x and y extents in the overlap tests. If either
            // is zero, or either range check failed, the flag word is cleared, so the second pass
            // never tests this slot.
            c.V1 = pm.ReadU8((uint)(c.A1 - 1));
            if (c.V1 == 0) goto L6;
            c.V0 = pm.ReadU8((uint)(c.A1));
            if (c.V0 != 0) goto L7;
            L6:
            pm.WriteU32((uint)(c.A2), 0);
            goto L8;
            L7:
            c.S6 = c.S6 + 4;
            pm.WriteU32((uint)(c.S6), c.V1);
            c.S6 = c.S6 + 4;
            pm.WriteU32((uint)(c.S6), c.S3);
            c.V0 = pm.ReadU8((uint)(c.A1));
            c.S6 = c.S6 + 4;
            pm.WriteU32((uint)(c.S6), c.V0);
            c.S6 = c.S6 + 4;
            goto L9;
            L8:
            c.S6 = c.S6 + 16;
            L9:
            c.A2 = c.A2 + 4;
            c.A1 = c.A1 + 188;
            // The slot address is reloaded from SP+40 and written back each iteration. The second
            // pass reuses the same stack slot as its own slot pointer.
            c.A3 = pm.ReadU32((uint)(c.SP + 40));
            c.V0 = 2147942400;
            c.V0 = c.V0 + 20936;
            c.A3 = c.A3 + 188;
            c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
            if (c.V0 == 0) goto L10;
            pm.WriteU32((uint)(c.SP + 40), c.A3);
            goto L1;
            L10:
            pm.WriteU32((uint)(c.SP + 40), c.A3);
            L11:
            c.A3 = 2147942400;
            c.A3 = c.A3 + 23944;
            c.V0 = 1;
            if (c.V0 != 0) goto L12;
            pm.WriteU32((uint)(c.SP + 40), c.A3);
            goto L154;
            L12:
            pm.WriteU32((uint)(c.SP + 40), c.A3);
            c.S7 = c.A3 + 62;
            L13:
            Interrupts.Poll(c, m);
            // A slot is tested only if its halfword at +60 is nonzero, both extent bytes are
            // nonzero and bit 256 of word +52 is clear. S5 keeps the +60 value for the bit tests
            // that follow.
            c.S5 = pm.ReadU16((uint)(c.S7 - 2));
            if (c.S5 == 0) goto L151;
            c.V0 = pm.ReadU8((uint)(c.S7 + 8));
            if (c.V0 == 0) goto L151;
            c.V0 = pm.ReadU8((uint)(c.S7 + 9));
            if (c.V0 == 0) goto L151;
            c.V0 = pm.ReadU32((uint)(c.S7 - 10));
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) goto L14;
            c.S0 = 0;
            goto L151;
            L14:
            c.S0 = 0;
            L15:
            Interrupts.Poll(c, m);
            // Counts down the eleven bytes at slot + 109 to + 119 by one per call, stopping at
            // zero. A nonzero byte at index k makes the overlap loop skip any first-pass slot
            // whose halfword at +58 is k.
            c.A3 = pm.ReadU32((uint)(c.SP + 40));
            c.V0 = c.S0 & 65535;
            c.V1 = c.A3 + c.V0;
            c.V0 = pm.ReadU8((uint)(c.V1 + 109));
            if (c.V0 != 0) goto L16;
            c.S0 = c.S0 + 1;
            goto L17;
            L16:
            c.S0 = c.S0 + 1;
            c.V0 = pm.ReadU8((uint)(c.V1 + 109));
            c.V0 = c.V0 - 1;
            pm.WriteU8((uint)(c.V1 + 109), (byte)(c.V0));
            L17:
            c.V0 = c.S0 & 65535;
            c.V0 = (uint)(c.V0 < 11 ? 1 : 0);
            if (c.V0 != 0) goto L15;
            // Builds this slot's box as in the first pass, but with 16-bit unsigned checks: x (S4)
            // must lie in -31 to 287 and y (saved at SP+16) in -31 to 255. Failing either check
            // ends work on this slot.
            c.V0 = pm.ReadU16((uint)(c.S7 - 42));
            c.S4 = pm.ReadU16((uint)(c.S7 - 60));
            if (c.V0 == 0) goto L19;
            c.V0 = pm.ReadU16((uint)(c.S7 - 46));
            c.V0 = c.S4 - c.V0;
            goto L20;
            // Reached when a first-pass slot that passed the mask and countdown checks has bit 128
            // in its flag word. Such a slot has no record, so it counts as a match at once: the
            // result byte becomes 255 and this slot's +68 takes the low seven bits of that slot's
            // +106.
            L18:
            Interrupts.Poll(c, m);
            c.V0 = pm.ReadU16((uint)(c.FP + 106));
            pm.WriteU8((uint)(c.SP + 48), (byte)(c.A3));
            c.V0 = c.V0 & 127;
            pm.WriteU16((uint)(c.S7 + 6), (ushort)(c.V0));
            goto L43;
            L19:
            c.V0 = pm.ReadU16((uint)(c.S7 - 46));
            c.V0 = c.S4 + c.V0;
            L20:
            c.S4 = c.V0;
            c.V0 = c.S4 + 31;
            c.V0 = c.V0 & 65535;
            c.A0 = pm.ReadU16((uint)(c.S7 - 56));
            c.V1 = pm.ReadU16((uint)(c.S7 - 44));
            c.V0 = (uint)(c.V0 < 319 ? 1 : 0);
            c.A0 = c.A0 + c.V1;
            if (c.V0 != 0) goto L21;
            pm.WriteU16((uint)(c.SP + 16), (ushort)(c.A0));
            goto L151;
            L21:
            pm.WriteU16((uint)(c.SP + 16), (ushort)(c.A0));
            c.V0 = c.A0 + 31;
            c.V0 = c.V0 & 65535;
            c.V0 = (uint)(c.V0 < 287 ? 1 : 0);
            if (c.V0 != 0) goto L22;
            // S2 keeps the bit values 2, 4, 8, 16 and 32 of +60. Only first-pass slots whose flag
            // word shares one of these bits are tested, and when S2 is zero the overlap loop is
            // skipped.
            c.S2 = c.S5 & 62;
            goto L151;
            L22:
            c.S2 = c.S5 & 62;
            // The result byte starts at zero and becomes nonzero only on a match. S3 and SP+32
            // hold the y and x extents minus one, so extents e1 and e2 give a reach of e1 + e2 -
            // 1.
            pm.WriteU8((uint)(c.SP + 48), (byte)(0));
            c.V0 = pm.ReadU8((uint)(c.S7 + 9));
            c.V1 = pm.ReadU8((uint)(c.S7 + 8));
            c.S3 = c.V0 - 1;
            c.V1 = c.V1 - 1;
            if (c.S2 != 0) goto L23;
            pm.WriteU32((uint)(c.SP + 32), c.V1);
            goto L43;
            L23:
            pm.WriteU32((uint)(c.SP + 32), c.V1);
            // The overlap loop starts at first-pass slot 1 (flag word +4, record +208, slot
            // 2147942400 + 12100) and runs through slot 47. Slot 0 is tested separately
            // afterwards. FP is the first-pass slot and S1 = FP + 72, so S1 - 14 is +58, S1 + 34
            // is +106, S1 - 20 is +52 and S1 + 112 is +184.
            c.A2 = 528482304;
            c.A2 = c.A2 | 4;
            c.S6 = 528482304;
            c.FP = 2147942400;
            c.FP = c.FP + 12100;
            c.V0 = 1;
            if (c.V0 != 0) goto L24;
            c.S6 = c.S6 | 208;
            goto L43;
            L24:
            c.S6 = c.S6 | 208;
            c.S1 = c.FP + 72;
            L25:
            Interrupts.Poll(c, m);
            c.V1 = pm.ReadU32((uint)(c.A2));
            c.V0 = c.S2 & 65535;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) goto L40;
            c.V0 = pm.ReadU16((uint)(c.S1 - 14));
            c.A3 = pm.ReadU32((uint)(c.SP + 40));
            c.V0 = c.A3 + c.V0;
            c.V0 = pm.ReadU8((uint)(c.V0 + 109));
            if (c.V0 == 0) goto L26;
            c.V0 = c.V1 & 128;
            goto L40;
            L26:
            c.V0 = c.V1 & 128;
            if (c.V0 == 0) goto L27;
            c.A3 = 255;
            goto L18;
            L27:
            c.A3 = 255;
            // This is the axis test. Take reach r as own extent minus one plus the other extent,
            // and d as the other x minus own x. The value d + r is cut to 16 bits and must not
            // exceed 2r, which holds only for -r <= d <= r. For r = 10, d = 5 gives 15 <= 20 and
            // passes, while d = -12 gives 65534 and fails.
            c.V0 = pm.ReadU16((uint)(c.S6));
            c.S6 = c.S6 + 4;
            c.V1 = pm.ReadU32((uint)(c.S6));
            c.A3 = pm.ReadU32((uint)(c.SP + 32));
            c.V1 = c.A3 + c.V1;
            c.V0 = c.V0 - c.S4;
            c.V0 = c.V0 + c.V1;
            pm.WriteU16((uint)(c.SP + 24), (ushort)(c.V0));
            c.V0 = pm.ReadU16((uint)(c.SP + 24));
            c.V1 = c.V1 << 1;
            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
            if (c.V0 == 0) goto L28;
            // On a miss S6, which sits at record +4 here, moves by 4 and then 8 to the next
            // record.
            c.S6 = c.S6 + 4;
            c.A2 = c.A2 + 4;
            c.S6 = c.S6 + 8;
            goto L41;
            L28:
            c.S6 = c.S6 + 4;
            c.V0 = pm.ReadU16((uint)(c.S6));
            c.S6 = c.S6 + 4;
            c.V1 = pm.ReadU32((uint)(c.S6));
            c.A3 = pm.ReadU16((uint)(c.SP + 16));
            c.V1 = c.S3 + c.V1;
            c.V0 = c.V0 - c.A3;
            c.V0 = c.V0 + c.V1;
            pm.WriteU16((uint)(c.SP + 24), (ushort)(c.V0));
            c.V0 = pm.ReadU16((uint)(c.SP + 24));
            c.V1 = c.V1 << 1;
            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
            if (c.V0 == 0) goto L29;
            c.S6 = c.S6 + 4;
            c.A2 = c.A2 + 4;
            goto L41;
            L29:
            c.S6 = c.S6 + 4;
            // On a match, A0 takes the matched slot's +106. When bit 1048576 is set in both its
            // word +52 and this slot's word +52, only this slot's +68 and the result byte are set,
            // and the matched slot is left as is.
            c.A0 = pm.ReadU16((uint)(c.S1 + 34));
            c.V0 = pm.ReadU32((uint)(c.S1 - 20));
            c.V1 = pm.ReadU32((uint)(c.S7 - 10));
            c.V0 = c.V0 & c.V1;
            c.V1 = 1048576;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) goto L30;
            c.S0 = c.A0 & 127;
            goto L38;
            L30:
            c.S0 = c.A0 & 127;
            c.A3 = pm.ReadU32((uint)(c.SP + 40));
            c.V0 = c.S5 & 8;
            if (c.V0 != 0) goto L31;
            pm.WriteU32((uint)(c.S1 + 112), c.A3);
            c.V0 = 1;
            pm.WriteU8((uint)(c.S1), (byte)(c.V0));
            goto L32;
            L31:
            pm.WriteU32((uint)(c.S1 + 112), c.A3);
            c.A3 = 3;
            pm.WriteU8((uint)(c.S1), (byte)(c.A3));
            L32:
            c.V0 = c.S0 & 65535;
            c.A3 = 3;
            if (c.V0 == c.A3) goto L33;
            c.V1 = c.S0 & 65535;
            goto L35;
            L33:
            c.V1 = c.S0 & 65535;
            c.V0 = pm.ReadU32((uint)(c.S7 - 10));
            c.V0 = c.V0 & 32768;
            if (c.V0 != 0) goto L34;
            c.V0 = 4;
            goto L36;
            L34:
            c.V0 = 4;
            c.V0 = 2147745792;
            c.V0 = pm.ReadU32((uint)(c.V0 - 14632));
            c.A0 = 1553;
            c.RA = 2149118324;
            // Each indirect call sets RA to a fixed return address, calls the word loaded into V0
            // with arguments in A0 and A1, and takes any result from V0. Values needed afterwards
            // live in S registers or the frame.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2;
            pm.WriteU8((uint)(c.S1), (byte)(c.V0));
            c.V1 = c.S0 & 65535;
            L35:
            c.V0 = 4;
            L36:
            if (c.V1 == c.V0) goto L37;
            c.A3 = 255;
            goto L39;
            L37:
            c.A3 = 255;
            c.V0 = pm.ReadU32((uint)(c.S7 - 10));
            c.V0 = c.V0 & 16384;
            if (c.V0 == 0) goto L39;
            c.V0 = 2147745792;
            c.V0 = pm.ReadU32((uint)(c.V0 - 14632));
            c.A0 = 1553;
            c.RA = 2149118388;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2;
            pm.WriteU8((uint)(c.S1), (byte)(c.V0));
            L38:
            c.A3 = 255;
            L39:
            pm.WriteU16((uint)(c.S7 + 6), (ushort)(c.S0));
            pm.WriteU8((uint)(c.SP + 48), (byte)(c.A3));
            goto L43;
            L40:
            c.A2 = c.A2 + 4;
            c.S6 = c.S6 + 16;
            L41:
            c.FP = c.FP + 188;
            c.V0 = 2147942400;
            c.V0 = c.V0 + 20936;
            c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
            if (c.V0 == 0) goto L42;
            c.S1 = c.S1 + 188;
            goto L25;
            L42:
            c.S1 = c.S1 + 188;
            L43:
            c.V0 = c.S5 & 1;
            if (c.V0 == 0) goto L52;
            c.V0 = pm.ReadU8((uint)(c.SP + 48));
            if (c.V0 == 0) goto L44;
            c.A2 = 528482304;
            goto L53;
            L44:
            c.A2 = 528482304;
            c.FP = 2147942400;
            c.FP = c.FP + 11912;
            c.V0 = 2147942400;
            // 2147942400 + 11970 is slot 0's +58, the countdown index checked as in the loop.
            c.V0 = pm.ReadU16((uint)(c.V0 + 11970));
            c.A3 = pm.ReadU32((uint)(c.SP + 40));
            c.S6 = 528482304;
            c.V0 = c.A3 + c.V0;
            c.V0 = pm.ReadU8((uint)(c.V0 + 109));
            if (c.V0 == 0) goto L45;
            c.S6 = c.S6 | 192;
            goto L52;
            L45:
            c.S6 = c.S6 | 192;
            c.V0 = pm.ReadU32((uint)(c.A2));
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) goto L52;
            c.V0 = pm.ReadU16((uint)(c.S6));
            c.S6 = 528482304;
            c.V1 = 528482304;
            c.V1 = pm.ReadU32((uint)(c.V1 + 196));
            c.A3 = pm.ReadU32((uint)(c.SP + 32));
            c.V1 = c.A3 + c.V1;
            c.V0 = c.V0 - c.S4;
            c.V0 = c.V0 + c.V1;
            pm.WriteU16((uint)(c.SP + 24), (ushort)(c.V0));
            c.V0 = pm.ReadU16((uint)(c.SP + 24));
            c.V1 = c.V1 << 1;
            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
            if (c.V0 == 0) goto L46;
            c.S6 = c.S6 | 200;
            goto L52;
            L46:
            c.S6 = c.S6 | 200;
            c.V0 = pm.ReadU16((uint)(c.S6));
            c.S6 = 528482304;
            c.V1 = 528482304;
            c.V1 = pm.ReadU32((uint)(c.V1 + 204));
            c.A3 = pm.ReadU16((uint)(c.SP + 16));
            c.V1 = c.S3 + c.V1;
            c.V0 = c.V0 - c.A3;
            c.V0 = c.V0 + c.V1;
            pm.WriteU16((uint)(c.SP + 24), (ushort)(c.V0));
            c.V0 = pm.ReadU16((uint)(c.SP + 24));
            c.V1 = c.V1 << 1;
            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
            if (c.V0 == 0) goto L47;
            c.S6 = c.S6 | 208;
            goto L52;
            L47:
            c.S6 = c.S6 | 208;
            // On a match with slot 0, slot 0 is updated only if this slot's signed +64 is nonzero.
            // It then gets this slot's address at +184 and its byte +72 set to 3 or 1 by bit 8 of
            // S5, and its +68 and +62 are copied from this slot's +66 and +64.
            c.V0 = (uint)(short)pm.ReadU16((uint)(c.S7 + 2));
            if (c.V0 != 0) goto L48;
            c.V0 = c.S5 & 8;
            goto L51;
            L48:
            c.V0 = c.S5 & 8;
            c.A3 = pm.ReadU32((uint)(c.SP + 40));
            c.At = 2147942400;
            pm.WriteU32((uint)(c.At + 12096), c.A3);
            if (c.V0 != 0) goto L49;
            c.A3 = 3;
            c.V0 = 1;
            c.At = 2147942400;
            pm.WriteU8((uint)(c.At + 11984), (byte)(c.V0));
            goto L50;
            L49:
            c.A3 = 3;
            c.At = 2147942400;
            pm.WriteU8((uint)(c.At + 11984), (byte)(c.A3));
            L50:
            c.V0 = pm.ReadU16((uint)(c.S7 + 4));
            pm.WriteU16((uint)(c.FP + 68), (ushort)(c.V0));
            c.V0 = pm.ReadU16((uint)(c.S7 + 2));
            pm.WriteU16((uint)(c.FP + 62), (ushort)(c.V0));
            L51:
            c.A3 = 255;
            pm.WriteU8((uint)(c.SP + 48), (byte)(c.A3));
            c.V1 = pm.ReadU16((uint)(c.FP + 106));
            c.V0 = 128;
            pm.WriteU8((uint)(c.S7 + 10), (byte)(c.V0));
            c.V1 = c.V1 & 127;
            pm.WriteU16((uint)(c.S7 + 6), (ushort)(c.V1));
            L52:
            c.V0 = pm.ReadU8((uint)(c.SP + 48));
            if (c.V0 == 0) goto L151;
            L53:
            c.A0 = pm.ReadU32((uint)(c.S7 + 30));
            if (c.A0 != 0) goto L54;
            c.S3 = c.A0;
            c.S3 = pm.ReadU32((uint)(c.SP + 40));
            goto L55;
            L54:
            c.S3 = c.A0;
            c.V0 = pm.ReadU16((uint)(c.S7 + 6));
            pm.WriteU16((uint)(c.S3 + 68), (ushort)(c.V0));
            c.V0 = pm.ReadU8((uint)(c.S7 + 10));
            pm.WriteU8((uint)(c.S3 + 72), (byte)(c.V0));
            L55:
            c.V0 = pm.ReadU32((uint)(c.S3 + 52));
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) goto L151;
            c.V0 = pm.ReadU8((uint)(c.SP + 48));
            if (c.V0 == 0) goto L151;
            c.V0 = pm.ReadU16((uint)(c.FP + 106));
            c.V0 = c.V0 & 127;
            pm.WriteU16((uint)(c.SP + 24), (ushort)(c.V0));
            c.V1 = pm.ReadU16((uint)(c.SP + 24));
            c.V0 = 2;
            if (c.V1 != c.V0) goto L56;
            c.V0 = 6;
            goto L58;
            L56:
            c.V0 = 6;
            if (c.V1 == c.V0) goto L57;
            c.V0 = c.S5 & 32;
            goto L60;
            L57:
            c.V0 = c.S5 & 32;
            if (c.V0 == 0) goto L60;
            L58:
            c.A0 = 2148007936;
            c.A0 = c.A0 - 23544;
            c.A1 = c.A0 + 6016;
            c.RA = 2149118952;
            AllocEntity_mad(c, m);
            c.S1 = c.V0;
            if (c.S1 != 0) goto L59;
            c.A0 = 7;
            goto L60;
            L59:
            c.A0 = 7;
            c.A1 = pm.ReadU32((uint)(c.SP + 40));
            c.A2 = c.S1;
            c.RA = 2149118976;
            CreateEntityFromEntity_mad(c, m);
            L60:
            c.V0 = pm.ReadU16((uint)(c.S3 + 58));
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.S5 = pm.ReadU16((uint)(c.At + 1756));
            if (c.S5 != 0) goto L61;
            c.V0 = 65535;
            goto L62;
            L61:
            c.V0 = 65535;
            c.V0 = c.S5 + c.V0;
            c.A1 = c.V0 & 7;
            c.A0 = 1;
            c.V0 = c.V0 & 65535;
            c.V0 = c.V0 >> 3;
            c.At = 2147745792;
            c.At = c.At + c.V0;
            c.V1 = pm.ReadU8((uint)(c.At - 16632));
            c.A0 = c.A0 << ((int)c.A1 & 31);
            c.V1 = c.V1 | c.A0;
            c.At = 2147745792;
            c.At = c.At + c.V0;
            pm.WriteU8((uint)(c.At - 16632), (byte)(c.V1));
            L62:
            c.V0 = 2148073472;
            c.V0 = pm.ReadU8((uint)(c.V0 + 29727));
            c.V0 = c.V0 & 2;
            if (c.V0 != 0) goto L63;
            c.S1 = 16777216;
            goto L65;
            L63:
            c.S1 = 16777216;
            c.V0 = pm.ReadU32((uint)(c.S3 + 52));
            c.V0 = c.V0 & c.S1;
            if (c.V0 != 0) goto L65;
            c.S0 = 2148073472;
            c.S0 = c.S0 + 28352;
            c.V0 = pm.ReadU32((uint)(c.S0));
            if (c.V0 == 0) goto L64;
            c.A0 = 2148073472;
            c.A0 = pm.ReadU32((uint)(c.A0 + 28356));
            c.V0 = 2147745792;
            c.V0 = pm.ReadU32((uint)(c.V0 - 14672));
            c.RA = 2149119160;
            Dispatcher.Call(c, m, c.V0);
            pm.WriteU32((uint)(c.S0), 0);
            L64:
            c.V1 = pm.ReadU16((uint)(c.S3 + 58));
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792;
            c.V1 = pm.ReadU32((uint)(c.V1 - 14588));
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.A0 = pm.ReadU32((uint)(c.V0));
            c.A1 = 0;
            c.RA = 2149119208;
            BottomCornerText_mad(c, m);
            c.V0 = pm.ReadU32((uint)(c.S3 + 52));
            c.V0 = c.V0 | c.S1;
            pm.WriteU32((uint)(c.S3 + 52), c.V0);
            L65:
            c.V0 = pm.ReadU16((uint)(c.S7 - 2));
            c.V0 = c.V0 & 8;
            if (c.V0 != 0) goto L66;
            pm.WriteU8((uint)(c.SP + 48), (byte)(0));
            goto L67;
            L66:
            pm.WriteU8((uint)(c.SP + 48), (byte)(0));
            c.V0 = pm.ReadU16((uint)(c.FP + 60));
            c.V0 = c.V0 & 4;
            if (c.V0 != 0) goto L118;
            L67:
            c.V0 = (uint)(short)pm.ReadU16((uint)(c.S3 + 62));
            if (c.V0 == 0) goto L118;
            c.V0 = (uint)(short)pm.ReadU16((uint)(c.FP + 64));
            if (c.V0 != 0) goto L68;
            c.S5 = 0;
            goto L83;
            L68:
            c.S5 = 0;
            // Unless the matched +60 has bit 128, S4 and the y at SP+16 become midpoints with the
            // matched record, which S6 - 16 reaches after a passed overlap test. Each signed sum
            // is halved toward zero, so 100 and 51 give 75, and a sum of -3 gives -1.
            c.V0 = pm.ReadU16((uint)(c.FP + 60));
            c.V0 = c.V0 & 128;
            if (c.V0 != 0) goto L69;
            c.S6 = c.S6 - 16;
            c.V0 = pm.ReadU16((uint)(c.S6));
            c.S6 = c.S6 + 8;
            c.A3 = pm.ReadU16((uint)(c.SP + 16));
            c.V0 = c.S4 + c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)(c.V0) >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V0 = pm.ReadU16((uint)(c.S6));
            c.S4 = c.V1 >> 1;
            c.V0 = c.A3 + c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)(c.V0) >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 >> 1;
            pm.WriteU16((uint)(c.SP + 16), (ushort)(c.V1));
            L69:
            c.V0 = 2148073472;
            c.V0 = pm.ReadU32((uint)(c.V0 + 28328));
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 27292;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) goto L75;
            L70:
            Interrupts.Poll(c, m);
            c.V1 = pm.ReadU16((uint)(c.S0 + 50));
            c.V0 = 8;
            if (c.V1 == c.V0) goto L71;
            c.V0 = 409;
            goto L74;
            L71:
            c.V0 = 409;
            // That one node gets +14 = 409. Its x corners are x - 3 and x + 29, where x = S4 +
            // (Random_mad & 7) - 13, and its y corners are y - 3 and y + 29, where y = SP+16 +
            // (Random_mad & 7) - 10. It also gets +19 = 0, +38 one more than the larger of the
            // matched and this slot's +36, and +50 = 2.
            pm.WriteU16((uint)(c.S0 + 14), (ushort)(c.V0));
            c.RA = 2149119464;
            Random_mad(c, m);
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 - 13;
            c.V0 = c.S4 + c.V0;
            c.V1 = c.V0 - 3;
            c.V0 = c.V0 + 29;
            pm.WriteU16((uint)(c.S0 + 32), (ushort)(c.V1));
            pm.WriteU16((uint)(c.S0 + 8), (ushort)(c.V1));
            pm.WriteU16((uint)(c.S0 + 44), (ushort)(c.V0));
            pm.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
            c.RA = 2149119504;
            Random_mad(c, m);
            c.V0 = c.V0 & 7;
            c.A3 = pm.ReadU16((uint)(c.SP + 16));
            c.V0 = c.V0 - 10;
            pm.WriteU8((uint)(c.S0 + 19), (byte)(0));
            c.V0 = c.A3 + c.V0;
            c.V1 = c.V0 - 3;
            c.V0 = c.V0 + 29;
            pm.WriteU16((uint)(c.S0 + 22), (ushort)(c.V1));
            pm.WriteU16((uint)(c.S0 + 10), (ushort)(c.V1));
            pm.WriteU16((uint)(c.S0 + 46), (ushort)(c.V0));
            pm.WriteU16((uint)(c.S0 + 34), (ushort)(c.V0));
            c.V1 = pm.ReadU16((uint)(c.FP + 36));
            c.V0 = pm.ReadU16((uint)(c.S7 - 26));
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0) goto L72;
            c.V0 = pm.ReadU16((uint)(c.FP + 36));
            c.V0 = c.V0 + 1;
            goto L73;
            L72:
            c.V0 = pm.ReadU16((uint)(c.S7 - 26));
            c.V0 = c.V0 + 1;
            L73:
            pm.WriteU16((uint)(c.S0 + 38), (ushort)(c.V0));
            c.V0 = 2;
            pm.WriteU16((uint)(c.S0 + 50), (ushort)(c.V0));
            goto L75;
            L74:
            c.S0 = pm.ReadU32((uint)(c.S0));
            if (c.S0 != 0) goto L70;
            L75:
            c.V0 = (uint)(short)pm.ReadU16((uint)(c.FP + 64));
            if (c.V0 != 0) goto L76;
            c.A3 = 32767;
            c.S5 = 0;
            goto L83;
            L76:
            c.A3 = 32767;
            c.V0 = (uint)(short)pm.ReadU16((uint)(c.S3 + 62));
            if (c.V0 != c.A3) goto L77;
            c.S5 = 0;
            goto L83;
            L77:
            c.S5 = 0;
            c.A0 = pm.ReadU32((uint)(c.SP + 40));
            c.V0 = 2147745792;
            c.V0 = pm.ReadU32((uint)(c.V0 - 14556));
            c.A1 = c.FP;
            c.RA = 2149119684;
            Dispatcher.Call(c, m, c.V0);
            c.S5 = c.V0;
            c.V1 = pm.ReadU16((uint)(c.FP + 60));
            c.V0 = 4;
            if (c.V1 != c.V0) goto L78;
            c.S5 = 0;
            L78:
            c.V0 = 2148073472;
            c.V0 = pm.ReadU8((uint)(c.V0 + 29723));
            c.V0 = c.V0 & 2;
            if (c.V0 != 0) goto L79;
            c.V1 = 67108864;
            goto L83;
            L79:
            c.V1 = 67108864;
            c.V0 = pm.ReadU32((uint)(c.S3 + 52));
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) goto L80;
            c.V0 = c.S5 & 65535;
            goto L83;
            L80:
            c.V0 = c.S5 & 65535;
            if (c.V0 != 0) goto L81;
            c.V1 = c.S5 & 65535;
            goto L84;
            L81:
            c.V1 = c.S5 & 65535;
            c.A0 = 2148007936;
            c.A0 = c.A0 - 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 2149119776;
            AllocEntity_mad(c, m);
            c.S1 = c.V0;
            if (c.S1 != 0) goto L82;
            c.V1 = c.S5 & 65535;
            goto L84;
            L82:
            c.V1 = c.S5 & 65535;
            c.A0 = c.S1;
            c.RA = 2149119796;
            DestroyEntity_mad(c, m);
            c.V0 = 4;
            pm.WriteU16((uint)(c.S1 + 38), (ushort)(c.V0));
            c.V0 = 2149122048;
            c.V0 = c.V0 - 352;
            pm.WriteU32((uint)(c.S1 + 40), c.V0);
            pm.WriteU16((uint)(c.S1 + 2), (ushort)(c.S4));
            c.A3 = pm.ReadU16((uint)(c.SP + 16));
            pm.WriteU16((uint)(c.S1 + 48), (ushort)(c.S5));
            pm.WriteU16((uint)(c.S1 + 6), (ushort)(c.A3));
            L83:
            c.V1 = c.S5 & 65535;
            L84:
            c.V0 = 49152;
            if (c.V1 != c.V0) goto L85;
            c.V0 = c.S5 & 32768;
            c.V0 = pm.ReadU8((uint)(c.S3 + 72));
            c.S5 = 0;
            c.V0 = c.V0 | 32;
            pm.WriteU8((uint)(c.S3 + 72), (byte)(c.V0));
            goto L93;
            L85:
            c.V0 = c.S5 & 32768;
            if (c.V0 != 0) goto L86;
            c.A3 = 9;
            goto L87;
            L86:
            c.A3 = 9;
            pm.WriteU8((uint)(c.SP + 48), (byte)(c.A3));
            goto L93;
            L87:
            c.S2 = pm.ReadU16((uint)(c.FP + 66));
            c.V0 = c.S2 & 65472;
            if (c.V0 != 0) goto L88;
            c.S0 = 0;
            goto L93;
            L88:
            c.S0 = 0;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2376;
            c.V1 = c.S0 & 65535;
            L89:
            Interrupts.Poll(c, m);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = pm.ReadU16((uint)(c.V0));
            c.V0 = c.S2 & c.V0;
            if (c.V0 == 0) goto L90;
            c.S0 = c.S0 + 1;
            goto L92;
            L90:
            c.S0 = c.S0 + 1;
            c.V0 = c.S0 & 65535;
            c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
            if (c.V0 == 0) goto L91;
            c.V1 = c.S0 & 65535;
            goto L89;
            L91:
            c.V1 = c.S0 & 65535;
            c.V0 = c.S5 & 65535;
            goto L94;
            L92:
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V1 = pm.ReadU8((uint)(c.At + 2396));
            pm.WriteU8((uint)(c.SP + 48), (byte)(c.V1));
            L93:
            c.V0 = c.S5 & 65535;
            // A zero S5 goes to L142. With bit 32768, the low 14 bits are added to S3's +62,
            // capped at the halfword at +4 of its table record. For example, 50 + 30 with a cap of
            // 64 stores 64.
            L94:
            if (c.V0 != 0) goto L95;
            c.V0 = c.S5 & 32768;
            goto L142;
            L95:
            c.V0 = c.S5 & 32768;
            if (c.V0 != 0) goto L96;
            c.V0 = c.S5 & 16383;
            goto L97;
            L96:
            c.V0 = c.S5 & 16383;
            c.V1 = pm.ReadU16((uint)(c.S3 + 62));
            c.A0 = pm.ReadU16((uint)(c.S3 + 58));
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 3;
            pm.WriteU16((uint)(c.S3 + 62), (ushort)(c.V1));
            c.A0 = 2147745792;
            c.A0 = pm.ReadU32((uint)(c.A0 - 14588));
            c.V1 = c.V1 << 16;
            c.V0 = c.V0 + c.A0;
            c.S2 = pm.ReadU16((uint)(c.V0 + 4));
            c.V1 = (uint)((int)(c.V1) >> 16);
            c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
            if (c.V1 == 0) goto L110;
            pm.WriteU16((uint)(c.S3 + 62), (ushort)(c.S2));
            goto L110;
            L97:
            c.V0 = pm.ReadU32((uint)(c.S3 + 52));
            c.V0 = c.V0 & 16;
            if (c.V0 != 0) goto L98;
            c.S5 = c.S5 & 16383;
            goto L101;
            L98:
            c.S5 = c.S5 & 16383;
            c.V0 = pm.ReadU16((uint)(c.FP + 106));
            c.V0 = c.V0 & 128;
            if (c.V0 != 0) goto L99;
            c.A0 = 1584;
            c.V0 = 2147745792;
            c.V0 = pm.ReadU32((uint)(c.V0 - 14632));
            c.A0 = 1755;
            goto L100;
            L99:
            c.A0 = 1584;
            c.V0 = 2147745792;
            c.V0 = pm.ReadU32((uint)(c.V0 - 14632));
            L100:
            c.RA = 2149120160;
            Dispatcher.Call(c, m, c.V0);
            L101:
            c.V1 = (uint)(short)pm.ReadU16((uint)(c.S3 + 62));
            c.V0 = 32766;
            if (c.V1 != c.V0) goto L102;
            c.A0 = c.S5 & 65535;
            goto L106;
            L102:
            c.A0 = c.S5 & 65535;
            c.V0 = c.A0 << 1;
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) goto L103;
            c.V0 = pm.ReadU8((uint)(c.S3 + 72));
            c.V0 = c.V0 | 3;
            goto L105;
            L103:
            c.V0 = c.A0 << 2;
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) goto L104;
            c.V0 = pm.ReadU8((uint)(c.S3 + 72));
            c.V0 = c.V0 | 2;
            goto L105;
            L104:
            c.V0 = pm.ReadU8((uint)(c.S3 + 72));
            c.V0 = c.V0 | 1;
            L105:
            pm.WriteU8((uint)(c.S3 + 72), (byte)(c.V0));
            c.V0 = pm.ReadU16((uint)(c.S3 + 62));
            c.V0 = c.V0 - c.S5;
            pm.WriteU16((uint)(c.S3 + 62), (ushort)(c.V0));
            L106:
            c.V0 = pm.ReadU16((uint)(c.FP + 66));
            c.V0 = c.V0 & 64;
            if (c.V0 == 0) goto L110;
            c.V0 = pm.ReadU16((uint)(c.S3 + 60));
            c.V0 = c.V0 & 16;
            if (c.V0 == 0) goto L110;
            c.A0 = 2148007936;
            c.A0 = c.A0 - 23544;
            c.A1 = c.A0 + 6016;
            c.RA = 2149120320;
            AllocEntity_mad(c, m);
            c.S1 = c.V0;
            if (c.S1 != 0) goto L107;
            c.A0 = 13;
            goto L110;
            L107:
            c.A0 = 13;
            c.A1 = pm.ReadU32((uint)(c.SP + 40));
            c.A2 = c.S1;
            c.RA = 2149120344;
            CreateEntityFromEntity_mad(c, m);
            c.V0 = c.S4 << 16;
            c.V1 = (uint)(short)pm.ReadU16((uint)(c.S7 - 60));
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 != 0) goto L108;
            c.V0 = 1;
            goto L109;
            L108:
            c.V0 = 1;
            pm.WriteU16((uint)(c.S1 + 48), (ushort)(c.V0));
            L109:
            pm.WriteU16((uint)(c.S1 + 2), (ushort)(c.S4));
            c.A3 = pm.ReadU16((uint)(c.SP + 16));
            c.V0 = 192;
            pm.WriteU16((uint)(c.S1 + 6), (ushort)(c.A3));
            pm.WriteU16((uint)(c.S1 + 36), (ushort)(c.V0));
            L110:
            c.V0 = (uint)(short)pm.ReadU16((uint)(c.S3 + 62));
            if ((int)c.V0 > 0) goto L111;
            c.S1 = c.S3;
            goto L118;
            L111:
            c.S1 = c.S3;
            c.A1 = pm.ReadU16((uint)(c.FP + 58));
            c.A2 = 4194304;
            c.V1 = c.S1 + c.A1;
            L112:
            Interrupts.Poll(c, m);
            c.A0 = pm.ReadU8((uint)(c.FP + 73));
            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
            if (c.V0 != 0) goto L113;
            pm.WriteU8((uint)(c.V1 + 109), (byte)(c.A0));
            goto L114;
            L113:
            pm.WriteU8((uint)(c.V1 + 109), (byte)(c.A0));
            c.V0 = c.A0 + 1;
            pm.WriteU8((uint)(c.V1 + 109), (byte)(c.V0));
            L114:
            c.V0 = pm.ReadU32((uint)(c.S7 - 10));
            c.V0 = c.V0 & c.A2;
            if (c.V0 != 0) goto L115;
            c.V0 = pm.ReadU16((uint)(c.FP + 88));
            pm.WriteU16((uint)(c.S1 + 88), (ushort)(c.V0));
            L115:
            c.V0 = pm.ReadU16((uint)(c.S1 + 106));
            if (c.V0 != 0) goto L116;
            c.V0 = pm.ReadU32((uint)(c.S1 + 52));
            c.V0 = c.V0 & 15;
            if (c.V0 != 0) goto L116;
            c.V0 = pm.ReadU16((uint)(c.S1 + 22));
            pm.WriteU16((uint)(c.S1 + 106), (ushort)(c.V0));
            L116:
            c.V0 = pm.ReadU32((uint)(c.S1 + 52));
            c.A3 = pm.ReadU8((uint)(c.SP + 48));
            c.V0 = c.V0 | 15;
            pm.WriteU8((uint)(c.S1 + 73), (byte)(c.A3));
            pm.WriteU32((uint)(c.S1 + 52), c.V0);
            c.S1 = pm.ReadU32((uint)(c.S1 + 96));
            // Both exits from the ring advance S7 themselves and jump past L151, which would
            // advance it a second time.
            if (c.S1 == 0) goto L151;
            if (c.S1 == c.S3) goto L117;
            c.V1 = c.S1 + c.A1;
            goto L112;
            L117:
            c.V1 = c.S1 + c.A1;
            c.S7 = c.S7 + 188;
            goto L152;
            L118:
            c.A0 = c.S3;
            c.RA = 2149120584;
            PreventEntityFromRespawning_mad(c, m);
            c.V0 = pm.ReadU16((uint)(c.S3 + 58));
            c.A0 = 2147745792;
            c.A0 = pm.ReadU32((uint)(c.A0 - 14588));
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V0 = pm.ReadU8((uint)(c.S3 + 72));
            c.V0 = c.V0 & 128;
            if (c.V0 == 0) goto L119;
            c.S4 = c.V1 + c.A0;
            goto L122;
            L119:
            c.S4 = c.V1 + c.A0;
            c.A0 = pm.ReadU16((uint)(c.S4 + 24));
            c.A1 = pm.ReadU16((uint)(c.S4 + 22));
            c.V0 = 2147745792;
            c.V0 = pm.ReadU32((uint)(c.V0 - 14524));
            c.RA = 2149120656;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = pm.ReadU32((uint)(c.S3 + 52));
            c.V0 = c.V0 & 4096;
            if (c.V0 != 0) goto L120;
            c.V0 = 983040;
            goto L122;
            L120:
            c.V0 = 983040;
            // Only in that same case, and with bit 4096 in S3's +52, the word at 2148073472 +
            // 30368 is raised by one but never past 999999. The limit 983040 | 16958 is 999998, so
            // 999998 becomes 999999 and 999999 stays.
            c.A0 = 2148073472;
            c.A0 = c.A0 + 30368;
            c.V1 = pm.ReadU32((uint)(c.A0));
            c.V0 = c.V0 | 16958;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) goto L121;
            c.V0 = c.V1 + 1;
            goto L122;
            L121:
            c.V0 = c.V1 + 1;
            pm.WriteU32((uint)(c.A0), c.V0);
            L122:
            c.V0 = pm.ReadU16((uint)(c.S3 + 52));
            // Bits 1024 and 2048 of S3's +52 pick threshold byte 1 to 3 at 2149056512 + 2356. A
            // slot is allocated only when rand() & 255 is below that threshold, so a threshold of
            // 64 gives 64 chances in 256.
            c.S0 = c.V0 & 3072;
            if (c.S0 != 0) goto L123;
            c.S1 = c.S3;
            goto L137;
            L123:
            c.S1 = c.S3;
            c.RA = 2149120736;
            SoTN_main.rand(c, m);
            c.V1 = c.S0 >> 10;
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V1 = pm.ReadU8((uint)(c.At + 2356));
            c.V0 = c.V0 & 255;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) goto L124;
            c.A1 = 1048576;
            goto L138;
            L124:
            c.A1 = 1048576;
            c.A0 = 2148007936;
            c.A0 = c.A0 - 23544;
            c.A1 = c.A0 + 6016;
            c.RA = 2149120784;
            AllocEntity_mad(c, m);
            c.S1 = c.V0;
            if (c.S1 != 0) goto L125;
            c.V0 = 5;
            goto L136;
            L125:
            c.V0 = 5;
            // When SP+24 is 5, rand() & 4095 is looked up in halfword pairs at 2149056512 + 2472.
            // The scan moves 4 bytes while the first halfword is below the value and takes the
            // second halfword of the first pair that is not, and it only stops at such a pair.
            c.V1 = pm.ReadU16((uint)(c.SP + 24));
            if (c.V1 != c.V0) goto L128;
            c.S0 = 2149056512;
            c.S0 = c.S0 + 2472;
            c.RA = 2149120828;
            SoTN_main.rand(c, m);
            c.V1 = c.V0 & 4095;
            L126:
            Interrupts.Poll(c, m);
            c.V0 = pm.ReadU16((uint)(c.S0));
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0) goto L127;
            c.S0 = c.S0 + 2;
            c.S0 = c.S0 + 2;
            goto L126;
            L127:
            c.S0 = c.S0 + 2;
            c.S2 = pm.ReadU16((uint)(c.S0));
            c.V0 = c.S2 & 65535;
            goto L133;
            L128:
            c.RA = 2149120868;
            SoTN_main.rand(c, m);
            c.V1 = pm.ReadU16((uint)(c.S4 + 30));
            c.A0 = c.V0 & 255;
            c.V1 = (uint)(c.A0 < c.V1 ? 1 : 0);
            if (c.V1 == 0) goto L130;
            c.V0 = pm.ReadU16((uint)(c.S3 + 58));
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.S5 = pm.ReadU16((uint)(c.At + 1756));
            c.S2 = pm.ReadU16((uint)(c.S4 + 26));
            if (c.S5 != 0) goto L129;
            c.V0 = 65535;
            goto L132;
            L129:
            c.V0 = 65535;
            c.V0 = c.S5 + c.V0;
            c.A1 = c.V0 & 7;
            c.A0 = 1;
            c.V0 = c.V0 & 65535;
            c.V0 = c.V0 >> 3;
            c.At = 2147745792;
            c.At = c.At + c.V0;
            c.V1 = pm.ReadU8((uint)(c.At - 16600));
            c.A0 = c.A0 << ((int)c.A1 & 31);
            c.V1 = c.V1 | c.A0;
            c.At = 2147745792;
            c.At = c.At + c.V0;
            pm.WriteU8((uint)(c.At - 16600), (byte)(c.V1));
            c.V0 = c.S2 & 65535;
            goto L133;
            L130:
            c.V0 = pm.ReadU16((uint)(c.S4 + 30));
            c.V1 = pm.ReadU16((uint)(c.S4 + 32));
            c.S2 = c.A0 - c.V0;
            c.V0 = c.S2 & 65535;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0) goto L131;
            c.S2 = pm.ReadU16((uint)(c.S4 + 28));
            c.V0 = c.S2 & 65535;
            goto L133;
            L131:
            c.RA = 2149121044;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31;
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.S2 = pm.ReadU16((uint)(c.At + 2408));
            L132:
            c.V0 = c.S2 & 65535;
            L133:
            c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0) goto L134;
            c.A0 = 3;
            goto L135;
            L134:
            c.A0 = 3;
            c.S2 = c.S2 - 128;
            c.A0 = 10;
            L135:
            c.A1 = pm.ReadU32((uint)(c.SP + 40));
            c.A2 = c.S1;
            c.RA = 2149121104;
            CreateEntityFromEntity_mad(c, m);
            c.V0 = 4294705152;
            c.V0 = c.V0 | 32768;
            pm.WriteU16((uint)(c.S1 + 48), (ushort)(c.S2));
            pm.WriteU32((uint)(c.S1 + 12), c.V0);
            L136:
            c.S1 = c.S3;
            L137:
            c.A1 = 1048576;
            L138:
            c.A1 = c.A1 | 49408;
            c.A0 = 3758030848;
            c.A0 = c.A0 | 65535;
            L139:
            Interrupts.Poll(c, m);
            c.V0 = pm.ReadU32((uint)(c.S1 + 52));
            c.V1 = pm.ReadU16((uint)(c.S1 + 106));
            c.V0 = c.V0 | c.A1;
            c.V0 = c.V0 & c.A0;
            if (c.V1 == 0) goto L140;
            pm.WriteU32((uint)(c.S1 + 52), c.V0);
            goto L141;
            L140:
            pm.WriteU32((uint)(c.S1 + 52), c.V0);
            c.V0 = pm.ReadU16((uint)(c.S1 + 22));
            pm.WriteU16((uint)(c.S1 + 106), (ushort)(c.V0));
            L141:
            c.V0 = pm.ReadU32((uint)(c.S1 + 52));
            c.A3 = pm.ReadU8((uint)(c.SP + 48));
            c.V0 = c.V0 | 15;
            pm.WriteU8((uint)(c.S1 + 73), (byte)(c.A3));
            pm.WriteU32((uint)(c.S1 + 52), c.V0);
            c.S1 = pm.ReadU32((uint)(c.S1 + 96));
            if (c.S1 == 0) goto L151;
            if (c.S1 != c.S3) goto L139;
            c.S7 = c.S7 + 188;
            goto L152;
            L142:
            c.V1 = pm.ReadU8((uint)(c.S3 + 72));
            c.V0 = c.V1 & 15;
            if (c.V0 == 0) goto L143;
            c.V0 = c.V1 | 16;
            goto L144;
            L143:
            c.V0 = c.V1 | 16;
            pm.WriteU8((uint)(c.S3 + 72), (byte)(c.V0));
            L144:
            c.V0 = pm.ReadU32((uint)(c.S3 + 52));
            c.V0 = c.V0 & 16;
            if (c.V0 != 0) goto L145;
            c.S1 = c.S3;
            goto L146;
            L145:
            c.S1 = c.S3;
            c.V0 = (uint)(short)pm.ReadU16((uint)(c.FP + 64));
            if (c.V0 == 0) goto L146;
            c.V0 = 2147745792;
            c.V0 = pm.ReadU32((uint)(c.V0 - 14632));
            c.A0 = 1553;
            c.RA = 2149121308;
            Dispatcher.Call(c, m, c.V0);
            L146:
            c.A1 = pm.ReadU16((uint)(c.FP + 58));
            L147:
            Interrupts.Poll(c, m);
            // Each ring slot's countdown byte at the matched +58 index is set as in the damage
            // path. The exception is when this slot's signed +62 is 32767 and the chained slot's
            // is not.
            c.V1 = (uint)(short)pm.ReadU16((uint)(c.S7));
            c.A3 = 32767;
            if (c.V1 != c.A3) goto L148;
            c.V0 = (uint)(short)pm.ReadU16((uint)(c.S1 + 62));
            if (c.V0 != c.V1) goto L150;
            L148:
            c.V1 = c.S1 + c.A1;
            c.A0 = pm.ReadU8((uint)(c.FP + 73));
            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
            if (c.V0 != 0) goto L149;
            pm.WriteU8((uint)(c.V1 + 109), (byte)(c.A0));
            goto L150;
            L149:
            pm.WriteU8((uint)(c.V1 + 109), (byte)(c.A0));
            c.V0 = c.A0 + 1;
            pm.WriteU8((uint)(c.V1 + 109), (byte)(c.V0));
            L150:
            c.S1 = pm.ReadU32((uint)(c.S1 + 96));
            if (c.S1 == 0) goto L151;
            if (c.S1 != c.S3) goto L147;
            L151:
            c.S7 = c.S7 + 188;
            L152:
            c.A3 = pm.ReadU32((uint)(c.SP + 40));
            c.V0 = 2148007936;
            c.V0 = c.V0 - 17528;
            c.A3 = c.A3 + 188;
            c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
            if (c.V0 == 0) goto L153;
            pm.WriteU32((uint)(c.SP + 40), c.A3);
            goto L13;
            L153:
            pm.WriteU32((uint)(c.SP + 40), c.A3);
            L154:
            c.V0 = 2148073472;
            c.V0 = pm.ReadU32((uint)(c.V0 + 28328));
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 27292;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0) goto L155;
            c.A1 = 8;
            goto L159;
            L155:
            c.A1 = 8;
            L156:
            Interrupts.Poll(c, m);
            c.V0 = pm.ReadU16((uint)(c.S0 + 50));
            if (c.V0 == c.A1) goto L158;
            c.A3 = pm.ReadU8((uint)(c.S0 + 19));
            pm.WriteU8((uint)(c.SP + 48), (byte)(c.A3));
            c.A0 = pm.ReadU8((uint)(c.SP + 48));
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V0 = pm.ReadU8((uint)(c.At + 2360));
            c.V1 = c.V0 + 32;
            pm.WriteU8((uint)(c.S0 + 36), (byte)(c.V0));
            pm.WriteU8((uint)(c.S0 + 12), (byte)(c.V0));
            pm.WriteU8((uint)(c.S0 + 48), (byte)(c.V1));
            pm.WriteU8((uint)(c.S0 + 24), (byte)(c.V1));
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V0 = pm.ReadU8((uint)(c.At + 2368));
            c.A3 = c.A3 + 1;
            pm.WriteU8((uint)(c.SP + 48), (byte)(c.A3));
            c.V1 = c.V0 + 32;
            pm.WriteU8((uint)(c.S0 + 25), (byte)(c.V0));
            pm.WriteU8((uint)(c.S0 + 13), (byte)(c.V0));
            pm.WriteU8((uint)(c.S0 + 49), (byte)(c.V1));
            pm.WriteU8((uint)(c.S0 + 37), (byte)(c.V1));
            c.V0 = pm.ReadU8((uint)(c.SP + 48));
            c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
            if (c.V0 != 0) goto L157;
            pm.WriteU16((uint)(c.S0 + 50), (ushort)(c.A1));
            goto L158;
            L157:
            c.A3 = pm.ReadU8((uint)(c.SP + 48));
            pm.WriteU8((uint)(c.S0 + 19), (byte)(c.A3));
            L158:
            c.S0 = pm.ReadU32((uint)(c.S0));
            if (c.S0 != 0) goto L156;
            L159:
            c.RA = pm.ReadU32((uint)(c.SP + 92));
            c.FP = pm.ReadU32((uint)(c.SP + 88));
            c.S7 = pm.ReadU32((uint)(c.SP + 84));
            c.S6 = pm.ReadU32((uint)(c.SP + 80));
            c.S5 = pm.ReadU32((uint)(c.SP + 76));
            c.S4 = pm.ReadU32((uint)(c.SP + 72));
            c.S3 = pm.ReadU32((uint)(c.SP + 68));
            c.S2 = pm.ReadU32((uint)(c.SP + 64));
            c.S1 = pm.ReadU32((uint)(c.SP + 60));
            c.S0 = pm.ReadU32((uint)(c.SP + 56));
            c.SP = c.SP + 96;
        }
    }
}
