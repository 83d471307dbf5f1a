/*
 * Runs one update of a popup entity whose record pointer arrives in A0. Progress lives in two
 * halfwords of that record: a state at +0x2C and a step at +0x2E. State 0 may destroy the entity
 * at once, based on two fixed memory locations or a failed call. Otherwise it takes a linked list
 * of 52-byte records and fills them with a fixed layout, then runs the step logic that state 1
 * also uses. Those steps grow a frame record, fade two record pairs against each other and hand
 * over to state 2, a 64-call countdown. State 3 then fades a box, seeds 80 strip records and
 * passes them to StageNamePopupDissolver_mar, and finally closes the frame and destroys the
 * entity. Entity fields +124, +132, +136 and +140 point into the one list, +128 is a countdown,
 * +144 and +146 are fade levels, and most paths end by printing the state and the step with
 * FntPrint.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_mar
    {
        /// <summary>
        /// The entity pointer is moved from A0 into S2 and kept there for the whole call, so every
        /// per-entity read and write is relative to it. RA and S0–S4 are saved in the new stack
        /// frame and read back from the same offsets at L_Exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityStageNamePopup_mar(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The frame is 0xA8 bytes. The saves go to its top (0x90 to 0xA4), and L_Exit reads
            // them from 144 to 164 before adding 168 back to SP.
            c.SP -= 0xA8;
            mem.WriteU32(c.SP + 0x98, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0xA4, c.RA);
            mem.WriteU32(c.SP + 0xA0, c.S4);
            mem.WriteU32(c.SP + 0x9C, c.S3);
            mem.WriteU32(c.SP + 0x94, c.S1);
            mem.WriteU32(c.SP + 0x90, c.S0);
            // The state halfword is at entity+0x2C. A2 = 1 and A1 = 2 are set next to it, and in
            // state 3 A0 still holds 3. L_State3 compares the step against these same live
            // registers.
            c.A0 = mem.ReadU16(c.S2 + 0x2C);
            c.A2 = 1;
            // This is a signed compare, but the halfword is zero-extended, so it is never
            // negative. States 0 and 1 stay in this group, 2 and 3 go to L_CheckLateStates, and
            // anything above 3 only prints.
            c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
            // State 1 skips setup and goes straight to the step dispatch.
            if (c.A0 == c.A2) goto L_StepDispatch;
            c.A1 = 2;
            if (c.V0 == 0) goto L_CheckLateStates;
            if (c.A0 == 0) goto L_Init;
            goto L_Print;
        L_CheckLateStates:
            c.V0 = 3;
            if (c.A0 == c.A1) goto L_State2;
            if (c.A0 != c.V0) goto L_Print;
            goto L_State3;
        L_Init:
            c.V0 = 2148073472u; // 0x80090000
            c.V0 = mem.ReadU32(c.V0 + 30996);
            if (c.V0 != 0) goto L_Destroy;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU8(c.V0 - 16914);
            if (c.V0 != 0) goto L_Destroy;
            // InitializeEntity_mar receives the fixed address 0x80180000 + 960 in A0.
            c.A0 = 2149056512u; // 0x80180000
            c.A0 = c.A0 + 960;
            c.RA = 0x801967A0;
            InitializeEntity_mar(c, m);
            // Calls through a function pointer read from a fixed address, with A0 = 4 and A1 = 87.
            // Only the low 16 bits of the result are used; the shift pair sign-extends them, so a
            // return of 0xFFFF counts as -1.
            c.A0 = 4;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 87;
            c.RA = 0x801967B8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A result of -1 destroys the entity before any record is touched. The shift inside
            // this branch has no effect on that path.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_Destroy;
            }
            // Multiplies the returned index by 52 using shifts and adds: 2a, 3a, 12a, 13a, 52a.
            // For index 3 that gives 156, so S0 = 0x80086FEC + 156. Every walk in this method
            // follows the word at +0 of a record to reach the next one.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V1 = 8388608u; // 0x800000
            // entity+100 keeps the index and entity+124 the list head. Bit 0x800000 is ORed into
            // the word at entity+52.
            mem.WriteU32(c.S2 + 100, c.A0);
            mem.WriteU32(c.S2 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52, c.V0);
            // A zero head skips this walk. Otherwise each record up to a zero next pointer gets 8
            // in its halfword at +0x32.
            if (c.S0 == 0) goto L_PrimsHidden;
            c.V0 = 8;
        L_HidePrims:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.S0 != 0) goto L_HidePrims;
        L_PrimsHidden:
            c.S0 = mem.ReadU32(c.S2 + 124);
            c.S1 = 0;
            c.S3 = 17;
            c.T7 = 415;
            c.T2 = 4;
            c.T1 = 120;
            c.T0 = 40;
            c.A3 = 12;
            c.A2 = 157;
            c.A1 = 128;
            c.A0 = 197;
            c.V1 = 8;
            c.V0 = 192;
        L_BoxLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // V0 is reset to 192 before every pass and S1 is subtracted from it. So +0x26 gets 192
            // on the first pass and 191 on the second.
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.T4 = 124;
            c.T6 = 64;
            c.T3 = 104;
            // The first record of each pass spans x 12 to 128 and y 157 to 197, with +0x32 = 8.
            // The second record written below spans x 128 to 244 with the same y.
            mem.WriteU16(c.S0 + 0x1A, (ushort)(c.S3));
            mem.WriteU16(c.S0 + 0xE, (ushort)(c.T7));
            mem.WriteU8(c.S0 + 0x24, (byte)(c.T2));
            mem.WriteU8(c.S0 + 0xC, (byte)(c.T2));
            mem.WriteU8(c.S0 + 0x30, (byte)(c.T1));
            mem.WriteU8(c.S0 + 0x18, (byte)(c.T1));
            mem.WriteU8(c.S0 + 0x19, (byte)(0));
            mem.WriteU8(c.S0 + 0xD, (byte)(0));
            mem.WriteU8(c.S0 + 0x31, (byte)(c.T0));
            mem.WriteU8(c.S0 + 0x25, (byte)(c.T0));
            mem.WriteU16(c.S0 + 0x8, (ushort)(c.A3));
            mem.WriteU16(c.S0 + 0x20, (ushort)(c.A3));
            mem.WriteU16(c.S0 + 0xA, (ushort)(c.A2));
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.A2));
            mem.WriteU16(c.S0 + 0x14, (ushort)(c.A1));
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.A1));
            mem.WriteU16(c.S0 + 0x22, (ushort)(c.A0));
            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A0));
            mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            // T4, T6, T3 and T5 keep the values set in this loop. The records filled after the
            // loop reuse them.
            c.T5 = 244;
            mem.WriteU16(c.S0 + 0x1A, (ushort)(c.S3));
            mem.WriteU16(c.S0 + 0xE, (ushort)(c.T7));
            mem.WriteU8(c.S0 + 0x24, (byte)(c.V1));
            mem.WriteU8(c.S0 + 0xC, (byte)(c.V1));
            mem.WriteU8(c.S0 + 0x30, (byte)(c.T4));
            mem.WriteU8(c.S0 + 0x18, (byte)(c.T4));
            mem.WriteU8(c.S0 + 0x19, (byte)(c.T6));
            mem.WriteU8(c.S0 + 0xD, (byte)(c.T6));
            mem.WriteU8(c.S0 + 0x31, (byte)(c.T3));
            mem.WriteU8(c.S0 + 0x25, (byte)(c.T3));
            mem.WriteU16(c.S0 + 0x8, (ushort)(c.A1));
            mem.WriteU16(c.S0 + 0x20, (ushort)(c.A1));
            mem.WriteU16(c.S0 + 0xA, (ushort)(c.A2));
            mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            // The loop test is computed here, while the second record is still being written, and
            // is checked after S0 has moved on.
            c.V0 = (c.S1 < 2) ? 1u : 0u;
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.A2));
            mem.WriteU16(c.S0 + 0x14, (ushort)(c.T5));
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.T5));
            mem.WriteU16(c.S0 + 0x22, (ushort)(c.A0));
            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A0));
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 == 0) goto L_BoxDone;
            c.V0 = 192;
            goto L_BoxLoop;
        L_BoxDone:
            c.V0 = 192;
            c.S1 = 0;
            c.T8 = 17;
            c.S4 = 415;
            c.T2 = 17;
            c.T1 = 40;
            c.A2 = 413;
            c.A1 = 12;
            c.A0 = 157;
            c.V1 = 197;
            c.T0 = 191;
            c.A3 = 8;
            c.V0 = 4;
            // The record after the box pair is saved at entity+136. It and the next record copy
            // the box pair's layout but with 413 at +0xE, and +0x26 is 191. Steps 2 and 3 later
            // write fade levels and +0x32 values into exactly these two records.
            mem.WriteU32(c.S2 + 136, c.S0);
            mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
            c.V0 = 120;
            mem.WriteU8(c.S0 + 0x30, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
            c.V0 = 128;
            mem.WriteU16(c.S0 + 0x1A, (ushort)(c.T2));
            mem.WriteU16(c.S0 + 0xE, (ushort)(c.A2));
            mem.WriteU8(c.S0 + 0x19, (byte)(0));
            mem.WriteU8(c.S0 + 0xD, (byte)(0));
            mem.WriteU8(c.S0 + 0x31, (byte)(c.T1));
            mem.WriteU8(c.S0 + 0x25, (byte)(c.T1));
            mem.WriteU16(c.S0 + 0x8, (ushort)(c.A1));
            mem.WriteU16(c.S0 + 0x20, (ushort)(c.A1));
            mem.WriteU16(c.S0 + 0xA, (ushort)(c.A0));
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.A0));
            mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x22, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 0x26, (ushort)(c.T0));
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.A3));
            // The sixth record mirrors the second box record: x 128 to 244, +0xE = 413, and bytes
            // taken from the loop's T4, T6 and T3.
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            c.T7 = 12;
            mem.WriteU16(c.S0 + 0xE, (ushort)(c.A2));
            c.A2 = 8;
            mem.WriteU16(c.S0 + 0x1A, (ushort)(c.T2));
            mem.WriteU8(c.S0 + 0x24, (byte)(c.A2));
            mem.WriteU8(c.S0 + 0xC, (byte)(c.A2));
            mem.WriteU8(c.S0 + 0x30, (byte)(c.T4));
            mem.WriteU8(c.S0 + 0x18, (byte)(c.T4));
            mem.WriteU8(c.S0 + 0x19, (byte)(c.T6));
            mem.WriteU8(c.S0 + 0xD, (byte)(c.T6));
            mem.WriteU8(c.S0 + 0x31, (byte)(c.T3));
            mem.WriteU8(c.S0 + 0x25, (byte)(c.T3));
            mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0xA, (ushort)(c.A0));
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.A0));
            mem.WriteU16(c.S0 + 0x14, (ushort)(c.T5));
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.T5));
            mem.WriteU16(c.S0 + 0x22, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 0x26, (ushort)(c.T0));
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.A3));
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            c.S3 = 128;
            // The seventh record is saved at entity+132 and spans x 12 to 244, y 155 to 199. Steps
            // 0 and 1 and state 3's step 3 later move its points.
            mem.WriteU32(c.S2 + 132, c.S0);
            mem.WriteU8(c.S0 + 0xC, (byte)(0));
            // Reading +0xC right after writing 0 gives 0, and reading +0x18 gives 64 (T6). Those
            // are the values that +0x24 and +0x30 receive below.
            c.V1 = mem.ReadU8(c.S0 + 0xC);
            c.A3 = 4;
            mem.WriteU8(c.S0 + 0x18, (byte)(c.T6));
            c.A0 = mem.ReadU8(c.S0 + 0x18);
            c.V0 = 3;
            mem.WriteU8(c.S0 + 0x7, (byte)(c.V0));
            c.V0 = 26;
            mem.WriteU16(c.S0 + 0x1A, (ushort)(c.V0));
            c.V0 = 351;
            mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
            c.V0 = 192;
            mem.WriteU8(c.S0 + 0xD, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x19, (byte)(c.V0));
            c.V0 = 255;
            mem.WriteU8(c.S0 + 0x25, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x31, (byte)(c.V0));
            c.V0 = 155;
            mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
            c.V0 = 199;
            mem.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
            c.V0 = 16;
            mem.WriteU16(c.S0 + 0x8, (ushort)(c.A1));
            mem.WriteU16(c.S0 + 0x20, (ushort)(c.A1));
            mem.WriteU16(c.S0 + 0x14, (ushort)(c.T5));
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.T5));
            // The triple at +0x4 becomes 16, 40, 0, and +0x7 was already set to 3. Reading the
            // whole word copies all four bytes into +0x10. The same copy goes from +0x1C (8, 0,
            // 56) into +0x28, where the fourth byte is whatever +0x1F already held.
            mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.T1));
            mem.WriteU8(c.S0 + 0x24, (byte)(c.V1));
            mem.WriteU8(c.S0 + 0x30, (byte)(c.A0));
            mem.WriteU8(c.S0 + 0x6, (byte)(0));
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            c.V0 = 56;
            mem.WriteU8(c.S0 + 0x1C, (byte)(c.A2));
            mem.WriteU8(c.S0 + 0x1D, (byte)(0));
            mem.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
            c.A0 = mem.ReadU32(c.S0 + 0x1C);
            c.V0 = 176;
            mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            c.V0 = 29;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            mem.WriteU32(c.S0 + 0x10, c.V1);
            mem.WriteU32(c.S0 + 0x28, c.A0);
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            c.A2 = 120;
            // The remaining records are strips, and the first one is kept at entity+140. State 3
            // walks from there to the end of the list.
            mem.WriteU32(c.S2 + 140, c.S0);
            c.V1 = c.S1 + 157;
        L_UpperLineLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // This is the upper strip loop, 40 passes. Pass i writes a record with y from 157+i to
            // 158+i and x from 12 to 128. Its pairs +0xD/+0x19 get i and +0x25/+0x31 get i+1. For
            // i = 5 that is y 162 to 163 with bytes 5 and 6.
            c.A0 = c.S1 + 158;
            c.A1 = c.S1;
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.S1;
            mem.WriteU8(c.S0 + 0x31, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x25, (byte)(c.V0));
            c.V0 = 168;
            mem.WriteU16(c.S0 + 0xA, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
            mem.WriteU8(c.S0 + 0x4, (byte)(c.A2));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.A2));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
            // The triple at +0x4 is 120, 120, 168. Its word is read three times and stored at
            // +0x10, +0x1C and +0x28, so all four triples match.
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            mem.WriteU16(c.S0 + 0x22, (ushort)(c.A0));
            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A0));
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            mem.WriteU8(c.S0 + 0x19, (byte)(c.A1));
            mem.WriteU8(c.S0 + 0xD, (byte)(c.A1));
            c.A1 = mem.ReadU32(c.S0 + 0x4);
            c.V0 = 192;
            mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            // The test uses S1 after the increment, so the passes cover i = 0 through 39. Every
            // strip gets +0x32 = 12, +0xE = 415, +0x1A = 17 and +0x26 = 192.
            c.V0 = (c.S1 < 40) ? 1u : 0u;
            mem.WriteU16(c.S0 + 0x1A, (ushort)(c.T8));
            mem.WriteU16(c.S0 + 0xE, (ushort)(c.S4));
            mem.WriteU16(c.S0 + 0x8, (ushort)(c.T7));
            mem.WriteU16(c.S0 + 0x20, (ushort)(c.T7));
            mem.WriteU16(c.S0 + 0x14, (ushort)(c.S3));
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.S3));
            mem.WriteU8(c.S0 + 0xC, (byte)(c.A3));
            mem.WriteU8(c.S0 + 0x24, (byte)(c.A3));
            mem.WriteU8(c.S0 + 0x30, (byte)(c.A2));
            mem.WriteU8(c.S0 + 0x18, (byte)(c.A2));
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.T7));
            mem.WriteU32(c.S0 + 0x10, c.V1);
            mem.WriteU32(c.S0 + 0x1C, c.A0);
            mem.WriteU32(c.S0 + 0x28, c.A1);
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 == 0) goto L_UpperLineDone;
            c.V1 = c.S1 + 157;
            goto L_UpperLineLoop;
        L_UpperLineDone:
            c.V1 = c.S1 + 157;
            // The lower strip loop makes the same 40 passes for x 128 to 244. Bytes +0xC/+0x24 are
            // 8 and +0x18/+0x30 are 124. The paired bytes count 64+i at +0xD/+0x19 and 65+i at
            // +0x25/+0x31.
            c.S1 = 0;
            c.T4 = 17;
            c.T3 = 128;
            c.T2 = 244;
            c.T1 = 8;
            c.T0 = 124;
            c.A3 = 120;
            c.V1 = c.S1 + 157;
        L_LowerLineLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S1 + 158;
            c.A1 = c.S1 + 64;
            c.V0 = 415;
            mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
            c.V0 = 168;
            mem.WriteU16(c.S0 + 0xA, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
            mem.WriteU8(c.S0 + 0x4, (byte)(c.A3));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.A3));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            c.A2 = c.S1 + 65;
            mem.WriteU16(c.S0 + 0x22, (ushort)(c.A0));
            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A0));
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 1;
            mem.WriteU8(c.S0 + 0x19, (byte)(c.A1));
            mem.WriteU8(c.S0 + 0xD, (byte)(c.A1));
            c.A1 = mem.ReadU32(c.S0 + 0x4);
            c.V0 = 192;
            mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            c.V0 = 12;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            c.V0 = (c.S1 < 40) ? 1u : 0u;
            mem.WriteU16(c.S0 + 0x1A, (ushort)(c.T4));
            mem.WriteU16(c.S0 + 0x8, (ushort)(c.T3));
            mem.WriteU16(c.S0 + 0x20, (ushort)(c.T3));
            mem.WriteU16(c.S0 + 0x14, (ushort)(c.T2));
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.T2));
            mem.WriteU8(c.S0 + 0xC, (byte)(c.T1));
            mem.WriteU8(c.S0 + 0x24, (byte)(c.T1));
            mem.WriteU8(c.S0 + 0x30, (byte)(c.T0));
            mem.WriteU8(c.S0 + 0x18, (byte)(c.T0));
            mem.WriteU8(c.S0 + 0x31, (byte)(c.A2));
            mem.WriteU8(c.S0 + 0x25, (byte)(c.A2));
            mem.WriteU32(c.S0 + 0x10, c.V1);
            mem.WriteU32(c.S0 + 0x1C, c.A0);
            mem.WriteU32(c.S0 + 0x28, c.A1);
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 == 0) goto L_LowerLineDone;
            c.V1 = c.S1 + 157;
            goto L_LowerLineLoop;
        L_LowerLineDone:
            c.V1 = c.S1 + 157;
            c.V0 = 32;
            // Sets a countdown of 32 for step 0. Init falls straight into the step dispatch, so
            // step 0 already runs once in this same call.
            mem.WriteU32(c.S2 + 128, c.V0);
        L_StepDispatch:
            c.V1 = mem.ReadU16(c.S2 + 70 - 24);
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 != 0) goto L_StepJump;
            c.V0 = c.V1 << 2;
            goto L_Print;
        L_StepJump:
            c.V0 = c.V1 << 2;
            c.At = 2149122048u; // 0x80190000
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 21572);
            uint switchIndex = c.V0;
            // The looked-up word is compared against five known values, and each match branches to
            // its step.
            if (switchIndex <= 0x80196CBC) {
                if (switchIndex == 0x80196C6C) goto L_Step0;
                if (switchIndex == 0x80196CBC) goto L_Step1;
            } else {
                if (switchIndex == 0x80196D54) goto L_Step2;
                if (switchIndex == 0x80196DE4) goto L_Step3;
                if (switchIndex == 0x80196F5C) goto L_Step4;
            }
            // An entry matching none of them is handed to the dispatcher with the current
            // registers, and the method returns without printing.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;

        L_Step0:
            c.V0 = mem.ReadU32(c.S2 + 128);
            if (c.V0 != 0)
            {
                c.V0 = c.V0 - 1;
                mem.WriteU32(c.S2 + 128, c.V0);
                goto L_Print;
            }
            c.V0 = c.V0 - 1;
            c.S0 = mem.ReadU32(c.S2 + 132);
            c.V0 = 128;
            mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            c.V0 = 177;
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
            c.V0 = 21;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            goto L_ReadStep;

        L_Step1:
            c.S0 = mem.ReadU32(c.S2 + 132);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0xA);
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < 156) ? 1u : 0u;
            c.A0 = 0;
            if (c.V0 != 0) goto L_Step1Width;
            c.A0 = 1;
            c.V0 = mem.ReadU16(c.S0 + 0x22);
            c.V1 = c.V1 - 4;
            mem.WriteU16(c.S0 + 0xA, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
        L_Step1Width:
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x8);
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < 13) ? 1u : 0u;
            if (c.V0 != 0) goto L_Step1Check;
            c.A0 = c.A0 | 1;
            c.V0 = mem.ReadU16(c.S0 + 0x14);
            c.V1 = c.V1 - 8;
            mem.WriteU16(c.S0 + 0x8, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 0x20, (ushort)(c.V1));
            c.V0 = c.V0 + 8;
            mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
        L_Step1Check:
            c.V0 = c.A0 & 255;
            if (c.V0 != 0) goto L_Print;
            c.V0 = mem.ReadU16(c.S2 + 70 - 24);
            // Before step 2, the countdown and both fade levels at entity+144 and entity+146 are
            // cleared.
            mem.WriteU32(c.S2 + 128, 0);
            mem.WriteU16(c.S2 + 144, (ushort)(0));
            mem.WriteU16(c.S2 + 146, (ushort)(0));
            goto L_IncrementStep;

        L_Step2:
            c.V0 = mem.ReadU16(c.S2 + 144);
            c.V0 = c.V0 + 3;
            mem.WriteU16(c.S2 + 144, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            c.S1 = 0;
            if (c.V0 != 0) goto L_Step2Fade;
            c.V0 = mem.ReadU16(c.S2 + 70 - 24);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 70 - 24, (ushort)(c.V0));
        L_Step2Fade:
            c.S0 = mem.ReadU32(c.S2 + 136);
            c.V1 = 117;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
        L_Step2FadeLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S2 + 144);
            c.S1 = c.S1 + 1;
            mem.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x29, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x28, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x12, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x11, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x10, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
            c.V0 = (c.S1 < 2) ? 1u : 0u;
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 == 0) goto L_Print;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
            goto L_Step2FadeLoop;

        L_Step3:
            c.V0 = mem.ReadU16(c.S2 + 144);
            c.V0 = c.V0 - 2;
            mem.WriteU16(c.S2 + 144, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.S1 = 0;
            if ((int)c.V0 >= 0) goto L_Step3FadeName;
            mem.WriteU16(c.S2 + 144, (ushort)(0));
        L_Step3FadeName:
            c.S0 = mem.ReadU32(c.S2 + 136);
            c.V1 = 53;
        L_Step3NameLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
            c.V0 = mem.ReadU8(c.S2 + 144);
            c.S1 = c.S1 + 1;
            mem.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x29, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x28, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x12, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x11, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x10, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
            c.V0 = (c.S1 < 2) ? 1u : 0u;
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 != 0) goto L_Step3NameLoop;
            // While entity+144 is nonzero, entity+146 is set to 128 minus it, so the two levels
            // sum to 128. Once entity+144 is 0, entity+146 grows by 4 instead. From 129: the level
            // 127 gives 1, … 1 gives 127; then the level clamps to 0 and 127 + 4 = 131.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 144);
            c.V1 = c.V0;
            if (c.V0 == 0) goto L_Step3GrowBox;
            c.V0 = 128;
            c.V0 = c.V0 - c.V1;
            goto L_Step3SetBox;
        L_Step3GrowBox:
            c.V0 = mem.ReadU16(c.S2 + 146);
            c.V0 = c.V0 + 4;
        L_Step3SetBox:
            mem.WriteU16(c.S2 + 146, (ushort)(c.V0));
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 146);
            // At 128 or more, entity+146 is clamped to 128 and the step moves to 4.
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            c.S1 = 0;
            if (c.V0 != 0) goto L_Step3FadeBox;
            c.V0 = mem.ReadU16(c.S2 + 70 - 24);
            c.V1 = 128;
            mem.WriteU16(c.S2 + 146, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 70 - 24, (ushort)(c.V0));
        L_Step3FadeBox:
            c.S0 = mem.ReadU32(c.S2 + 124);
            c.V1 = 53;
        L_Step3BoxLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
            c.V0 = mem.ReadU8(c.S2 + 146);
            c.S1 = c.S1 + 1;
            mem.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x29, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x28, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x12, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x11, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x10, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
            c.V0 = (c.S1 < 2) ? 1u : 0u;
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 != 0) goto L_Step3BoxLoop;
            c.S1 = 0;
            c.V1 = 21;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
        L_Step3EdgeLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S2 + 146);
            c.S1 = c.S1 + 1;
            mem.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x29, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x28, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x12, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x11, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x10, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
            c.V0 = (c.S1 < 2) ? 1u : 0u;
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 == 0) goto L_Print;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
            goto L_Step3EdgeLoop;

        L_Step4:
            c.S0 = mem.ReadU32(c.S2 + 136);
            c.V0 = 8;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            c.V0 = 64;
            mem.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 2;
            mem.WriteU16(c.S2 + 70 - 26, (ushort)(c.V0));
            c.V0 = 1;
            mem.WriteU16(c.S2 + 70 - 24, (ushort)(0));
            c.At = 2147745792u; // 0x80040000
            mem.WriteU8(c.At - 16914, (byte)(c.V0));
            goto L_Print;

        L_State2:
            c.V0 = mem.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU32(c.S2 + 128, c.V0);
            if (c.V0 != 0) goto L_Print;
            c.V0 = 3;
            mem.WriteU16(c.S2 + 70 - 24, (ushort)(0));
            mem.WriteU16(c.S2 + 70 - 26, (ushort)(c.V0));
            goto L_Print;

        L_State3:
            c.V1 = mem.ReadU16(c.S2 + 70 - 24);
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V1 == c.A2) goto L_State3Step1;
            if (c.V0 == 0) goto L_State3LateSteps;
            c.S1 = 0;
            if (c.V1 == 0) goto L_State3Step0;
            goto L_Print;
        L_State3LateSteps:
            if (c.V1 == c.A1) goto L_State3Step2;
            if (c.V1 != c.A0) goto L_Print;
            goto L_State3Step3;
        L_State3Step0:
            c.S0 = mem.ReadU32(c.S2 + 124);
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            c.V1 = 21;
            c.S0 = mem.ReadU32(c.S0 + 0x0);
        L_State3Step0Loop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
            c.V0 = mem.ReadU8(c.S2 + 146);
            c.S1 = c.S1 + 1;
            mem.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x29, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x28, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x12, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x11, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x10, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.V0));
            mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
            c.V0 = (c.S1 < 2) ? 1u : 0u;
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 != 0) goto L_State3Step0Loop;
            c.V0 = mem.ReadU16(c.S2 + 146);
            c.V0 = c.V0 - 4;
            mem.WriteU16(c.S2 + 146, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) goto L_Print;
            c.V0 = mem.ReadU16(c.S2 + 70 - 24);
            mem.WriteU16(c.S2 + 146, (ushort)(0));
            goto L_IncrementStep;

        L_State3Step1:
            c.S0 = mem.ReadU32(c.S2 + 124);
            c.S1 = 0;
            c.V1 = 8;
        L_HideBoxLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S1 = c.S1 + 1;
            c.V0 = (c.S1 < 4) ? 1u : 0u;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 != 0) goto L_HideBoxLoop;
            c.S1 = c.S1 + 1;
            c.S0 = mem.ReadU32(c.S2 + 140);
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            c.A1 = c.S1 << 2;
        L_DissolveUpperLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU8(c.S0 + 0x4, (byte)(c.S3));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.S3));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.S3));
            c.V0 = mem.ReadU32(c.S0 + 0x4);
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 1;
            mem.WriteU32(c.S0 + 0x10, c.V0);
            mem.WriteU32(c.S0 + 0x1C, c.V1);
            mem.WriteU32(c.S0 + 0x28, c.A0);
            mem.WriteU8(c.S0 + 0x13, (byte)(c.A1));
            // RA is set to a fixed value before every call in this method.
            c.RA = 0x801970E8;
            Random_mar(c, m);
            c.V0 = c.V0 & 3;
            mem.WriteU8(c.S0 + 0x1F, (byte)(c.V0));
            c.V0 = (c.S1 < 20) ? 1u : 0u;
            mem.WriteU8(c.S0 + 0x2B, (byte)(0));
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.S4));
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 == 0) goto L_DissolveUpperDone;
            // In the first and third pass, strip i gets +0x13 = 4 × i, so the values run 0, 4, …
            // 76.
            c.A1 = c.S1 << 2;
            goto L_DissolveUpperLoop;
        L_DissolveUpperDone:
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 128;
            c.V0 = 20;
        L_DissolveUpperBackLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // In the second and fourth pass, strip i gets the low byte of -4 × (20 - i). For i = 0
            // that is -80, stored as 176; for i = 19 it is -4, stored as 252.
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 << 2;
            mem.WriteU8(c.S0 + 0x4, (byte)(c.S3));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.S3));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.S3));
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            c.A1 = mem.ReadU32(c.S0 + 0x4);
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S0 + 0x10, c.V1);
            mem.WriteU32(c.S0 + 0x1C, c.A0);
            mem.WriteU32(c.S0 + 0x28, c.A1);
            mem.WriteU8(c.S0 + 0x13, (byte)(c.V0));
            c.RA = 0x80197150;
            Random_mar(c, m);
            c.V0 = c.V0 & 3;
            mem.WriteU8(c.S0 + 0x1F, (byte)(c.V0));
            c.V0 = 53;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            c.V0 = (c.S1 < 20) ? 1u : 0u;
            mem.WriteU8(c.S0 + 0x2B, (byte)(0));
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 == 0) goto L_DissolveUpperBackDone;
            c.V0 = 20;
            goto L_DissolveUpperBackLoop;
        L_DissolveUpperBackDone:
            c.V0 = 20;
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            c.A1 = c.S1 << 2;
        L_DissolveLowerLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU8(c.S0 + 0x4, (byte)(c.S3));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.S3));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.S3));
            c.V0 = mem.ReadU32(c.S0 + 0x4);
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 1;
            mem.WriteU32(c.S0 + 0x10, c.V0);
            mem.WriteU32(c.S0 + 0x1C, c.V1);
            mem.WriteU32(c.S0 + 0x28, c.A0);
            mem.WriteU8(c.S0 + 0x13, (byte)(c.A1));
            c.RA = 0x801971B4;
            Random_mar(c, m);
            c.V0 = c.V0 & 3;
            mem.WriteU8(c.S0 + 0x1F, (byte)(c.V0));
            c.V0 = (c.S1 < 20) ? 1u : 0u;
            mem.WriteU8(c.S0 + 0x2B, (byte)(0));
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.S4));
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 == 0) goto L_DissolveLowerDone;
            c.A1 = c.S1 << 2;
            goto L_DissolveLowerLoop;
        L_DissolveLowerDone:
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 128;
            c.V0 = 20;
        L_DissolveLowerBackLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 << 2;
            mem.WriteU8(c.S0 + 0x4, (byte)(c.S3));
            mem.WriteU8(c.S0 + 0x5, (byte)(c.S3));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.S3));
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            c.A1 = mem.ReadU32(c.S0 + 0x4);
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S0 + 0x10, c.V1);
            mem.WriteU32(c.S0 + 0x1C, c.A0);
            mem.WriteU32(c.S0 + 0x28, c.A1);
            mem.WriteU8(c.S0 + 0x13, (byte)(c.V0));
            c.RA = 0x8019721C;
            Random_mar(c, m);
            c.V0 = c.V0 & 3;
            mem.WriteU8(c.S0 + 0x1F, (byte)(c.V0));
            c.V0 = 53;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            c.V0 = (c.S1 < 20) ? 1u : 0u;
            mem.WriteU8(c.S0 + 0x2B, (byte)(0));
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.V0 == 0) goto L_DissolveLowerBackDone;
            c.V0 = 20;
            goto L_DissolveLowerBackLoop;
        L_DissolveLowerBackDone:
            c.V0 = 20;
            // Moves to the next step with entity+128 = 112.
            c.V0 = mem.ReadU16(c.S2 + 70 - 24);
            c.V1 = 112;
            mem.WriteU32(c.S2 + 128, c.V1);
            goto L_IncrementStep;

        L_State3Step2:
            c.S0 = mem.ReadU32(c.S2 + 140);
            if (c.S0 == 0) goto L_State3Step2Timer;
        L_State3Step2Loop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x80197268;
            StageNamePopupDissolver_mar(c, m);
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.S0 != 0) goto L_State3Step2Loop;
        L_State3Step2Timer:
            c.V0 = mem.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU32(c.S2 + 128, c.V0);
            if (c.V0 != 0) goto L_Print;
        L_ReadStep:
            c.V0 = mem.ReadU16(c.S2 + 70 - 24);
        L_IncrementStep:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 70 - 24, (ushort)(c.V0));
            goto L_Print;

        L_State3Step3:
            c.S0 = mem.ReadU32(c.S2 + 140);
            if (c.S0 == 0) goto L_State3Step3Shrink;
        L_State3Step3Loop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801972B8;
            StageNamePopupDissolver_mar(c, m);
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            if (c.S0 != 0) goto L_State3Step3Loop;
        L_State3Step3Shrink:
            c.S0 = mem.ReadU32(c.S2 + 132);
            c.V0 = mem.ReadU16(c.S0 + 0xA);
            c.V1 = mem.ReadU16(c.S0 + 0x8);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x22);
            c.V1 = c.V1 - 2;
            mem.WriteU16(c.S0 + 0x8, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.S0 + 0x20);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0xA);
            c.V0 = c.V0 - 2;
            mem.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x14);
            c.V1 = c.V1 - 2;
            mem.WriteU16(c.S0 + 0x20, (ushort)(c.V1));
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x22);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            if (c.V1 == 0) goto L_Print;
        L_Destroy:
            c.A0 = c.S2;
            c.RA = 0x80197338;
            DestroyEntity_mar(c, m);
            goto L_Exit;

        L_Print:
            c.A1 = mem.ReadU16(c.S2 + 70 - 26);
            c.A0 = 2149122048u; // 0x80190000
            c.A0 = c.A0 - 21604;
            c.RA = 0x80197354;
            SoTN_main.FntPrint(c, m);
            c.A1 = mem.ReadU16(c.S2 + 70 - 24);
            c.A0 = 2149122048u; // 0x80190000
            c.A0 = c.A0 - 21588;
            c.RA = 0x80197368;
            SoTN_main.FntPrint(c, m);
        L_Exit:
            c.RA = mem.ReadU32(c.SP + 164);
            c.S4 = mem.ReadU32(c.SP + 160);
            c.S3 = mem.ReadU32(c.SP + 156);
            c.S2 = mem.ReadU32(c.SP + 152);
            c.S1 = mem.ReadU32(c.SP + 148);
            c.S0 = mem.ReadU32(c.SP + 144);
            c.SP = c.SP + 168;
        }
    }
}
