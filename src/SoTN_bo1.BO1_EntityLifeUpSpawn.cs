/*
 * Runs one frame of a step-driven entity, keeping the entity base from A0 in S2. The 16-bit step
 * at offset 44 picks a handler through a seven-word table, and steps of 7 or more do nothing. The
 * first handler sets the entity up, gets a record index from a function-pointer call and fills a
 * chain of 52-byte records linked through their first word. Later handlers move that chain through
 * the geometry calls in SoTN_main, resize a square quad around the entity, move the entity and
 * finally reset the step to 0. Several handlers fall through into the next label, so one frame can
 * run more than one, and L_12 restores the saved registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        /// <summary>
        /// Takes the entity base in c.A0 and returns nothing; callers see its results only in
        /// entity fields, the record chain and the registers restored at L_12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntityLifeUpSpawn(CpuContext c, IMemory m)
        {
            // The cast gives access to PSMemory's typed 8-, 16- and 32-bit reads and writes, and
            // it throws if another IMemory implementation is passed.
            PSMemory a = (PSMemory)m;
            // Reserves 232 bytes. Offsets 16 to 36 carry outgoing stack arguments, 40 to 168 are
            // scratch vectors, a matrix and counters for the geometry calls, and 192 to 228 hold
            // the saved registers.
            c.SP = c.SP - 232;
            // S2 is saved first because it takes A0 on the next line; A0 itself is overwritten by
            // the argument of every later call.
            a.WriteU32(c.SP + 200, c.S2);
            c.S2 = c.A0;
            // RA must be saved because every call below loads RA with a fixed value before
            // calling.
            a.WriteU32(c.SP + 228, c.RA);
            a.WriteU32(c.SP + 224, c.FP);
            a.WriteU32(c.SP + 220, c.S7);
            a.WriteU32(c.SP + 216, c.S6);
            a.WriteU32(c.SP + 212, c.S5);
            a.WriteU32(c.SP + 208, c.S4);
            a.WriteU32(c.SP + 204, c.S3);
            a.WriteU32(c.SP + 196, c.S1);
            a.WriteU32(c.SP + 192, c.S0);
            // The step is read as an unsigned 16-bit value, so the table is indexed only for steps
            // 0 to 6.
            c.V1 = a.ReadU16(c.S2 + 44);
            c.V0 = (c.V1 < 7) ? 1u : 0u;
            if (c.V0 == 0)
            {
                // Steps 7 and above run no handler: control leaves the if and reaches the epilogue
                // at L_12.
                c.V0 = (c.V1 << 2);
            }
            else
            {
                c.V0 = (c.V1 << 2);
                // Each step selects a 4-byte word from the table at 0x801A0000 + 3264; for
                // example, step 2 reads the word at 3264 + 8.
                c.At = ((uint)(uint)(0x801A0000));
                c.At = ((uint)(c.At)) + ((uint)(c.V0));
                c.V0 = a.ReadU32(c.At + 3264);
                uint a0 = c.V0;
                // The word is compared against seven known values through a small binary split,
                // and each match jumps to its handler label.
                if (a0 <= 2149257564)
                {
                    if (a0 == 2149256872) goto jmptgt_entry_0;
                    if (a0 == 2149257488) goto jmptgt_entry_1;
                    if (a0 == 2149257564) goto jmptgt_entry_2;
                }
                else if (a0 <= 2149258492)
                {
                    if (a0 == 2149258356) goto jmptgt_entry_4;
                    if (a0 == 2149258492) goto jmptgt_entry_5;
                }
                else
                {
                    if (a0 == 2149258636) goto jmptgt_entry_8;
                    if (a0 == 2149258684) goto jmptgt_entry_9;
                }
                // A word with no matching label is passed to Dispatcher.Call as the target, and
                // the method returns directly after that call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)(c.V0));
                return;
                // Setup handler: runs BO1_InitializeEntity with A0 pointing at 0x80180000 + 2748,
                // then writes 2 to the entity's 16-bit field at 84 and 0 to the one at 86.
                jmptgt_entry_0:
                c.A0 = ((uint)(uint)(0x80180000));
                c.A0 = ((uint)(c.A0)) + ((uint)(((short)(uint)(2748))));
                c.RA = ((uint)(uint)(2149256888));
                BO1_InitializeEntity(c, m);
                c.A0 = ((uint)(uint)(4));
                c.V0 = ((uint)(uint)(2));
                a.WriteU16(c.S2 + 84, (ushort)(c.V0));
                a.WriteU16(c.S2 + 86, (ushort)(0));
                // Calls the function pointer stored at 0x80040000 - 14368 with A0 = 4 and A1 =
                // 385; the return value is then used as a signed 16-bit record index.
                c.V0 = ((uint)(uint)(0x80040000));
                c.V0 = a.ReadU32(c.V0 - 14368);
                c.A1 = ((uint)(uint)(385));
                c.RA = ((uint)(uint)(2149256924));
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)(c.V0));
                // Shifting left and then arithmetically right by 16 keeps only the low half, sign
                // extended, so a return of 0x0000FFFF also counts as -1.
                c.V0 = (uint)(((int)c.V0) << 16);
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = unchecked((uint)(-1));
                // Index -1 is the failure case: the step becomes 6 and the frame ends without
                // touching any records.
                if (c.A0 != c.V0)
                {
                    c.V0 = (c.A0 << 1);
                }
                else
                {
                    c.V0 = (c.A0 << 1);
                    c.V0 = ((uint)(uint)(6));
                    a.WriteU16(c.S2 + 44, (ushort)(c.V0));
                    goto L_12;
                }
                // Forms index * 52 from shifts and adds: (2i + i) * 4 = 12i, plus i gives 13i,
                // times 4 gives 52i. For example, index 3 gives 156, so S1 is the fourth 52-byte
                // record after 0x80080000 + 28652.
                c.V0 = ((uint)(c.V0)) + ((uint)(c.A0));
                c.V0 = (c.V0 << 2);
                c.V0 = ((uint)(c.V0)) + ((uint)(c.A0));
                c.V0 = (c.V0 << 2);
                c.V1 = ((uint)(uint)(0x80080000));
                c.V1 = ((uint)(c.V1)) + ((uint)(((short)(uint)(28652))));
                c.S1 = ((uint)(c.V0)) + ((uint)(c.V1));
                c.V0 = a.ReadU32(c.S2 + 52);
                c.V1 = ((uint)(uint)(0x800000));
                // The index is stored at entity offset 100, where entry_8 reads it back as its
                // call argument. The record address is stored at 128, where the quad resize at L_7
                // reads it.
                a.WriteU32(c.S2 + 100, (uint)(c.A0));
                a.WriteU32(c.S2 + 128, (uint)(c.S1));
                // Sets bit 0x800000 in the entity's 32-bit field at 52 and keeps the other bits.
                c.V0 = (c.V0 | c.V1);
                a.WriteU32(c.S2 + 52, (uint)(c.V0));
                // Fills the first record's fixed fields: 26 at 26, 415 at 14, bytes 63 at 48 and
                // 24, 192 at 25 and 13, 0 at 36 and 12, and 255 at 49 and 37.
                c.V0 = ((uint)(uint)(26));
                a.WriteU16(c.S1 + 26, (ushort)(c.V0));
                c.V0 = ((uint)(uint)(415));
                a.WriteU16(c.S1 + 14, (ushort)(c.V0));
                c.V0 = ((uint)(uint)(63));
                a.WriteU8(c.S1 + 48, (byte)(c.V0));
                a.WriteU8(c.S1 + 24, (byte)(c.V0));
                c.V0 = ((uint)(uint)(192));
                a.WriteU8(c.S1 + 25, (byte)(c.V0));
                a.WriteU8(c.S1 + 13, (byte)(c.V0));
                c.V0 = ((uint)(uint)(255));
                a.WriteU8(c.S1 + 36, (byte)(0));
                a.WriteU8(c.S1 + 12, (byte)(0));
                a.WriteU8(c.S1 + 49, (byte)(c.V0));
                a.WriteU8(c.S1 + 37, (byte)(c.V0));
                // Both coordinates of all four corner pairs (8/10, 20/22, 32/34 and 44/46) are
                // taken from the entity's field at offset 2. The quad therefore starts as a single
                // point until L_7 spreads it.
                c.V0 = a.ReadU16(c.S2 + 2);
                c.S0 = ((uint)(uint)(0));
                a.WriteU16(c.S1 + 44, (ushort)(c.V0));
                a.WriteU16(c.S1 + 32, (ushort)(c.V0));
                a.WriteU16(c.S1 + 20, (ushort)(c.V0));
                a.WriteU16(c.S1 + 8, (ushort)(c.V0));
                c.V1 = a.ReadU16(c.S2 + 2);
                c.V0 = ((uint)(uint)(192));
                a.WriteU16(c.S1 + 38, (ushort)(c.V0));
                c.V0 = ((uint)(uint)(51));
                a.WriteU16(c.S1 + 50, (ushort)(c.V0));
                a.WriteU16(c.S1 + 46, (ushort)(c.V1));
                a.WriteU16(c.S1 + 34, (ushort)(c.V1));
                a.WriteU16(c.S1 + 22, (ushort)(c.V1));
                a.WriteU16(c.S1 + 10, (ushort)(c.V1));
                // The record's first word links to the next record. That link becomes the chain
                // head stored at entity offset 124, which entry_2 walks each frame.
                c.S1 = a.ReadU32(c.S1);
                // S3 holds 32 for the byte writes in the inner loop, and S6 counts the middle
                // loop.
                c.S3 = ((uint)(uint)(32));
                a.WriteU32(c.S2 + 124, (uint)(c.S1));
                c.S6 = ((uint)(uint)(0));
                // Three nested loops run 8, 3 and 8 times, giving 192 inner passes. Each loop head
                // calls Interrupts.Poll before its body.
                begin_loop_0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // From here S2 is reused as an offset that grows by 1344 on each middle pass (0,
                // 1344, 2688). The entity base is gone, and nothing reads entity fields again
                // before the epilogue restores S2.
                c.S2 = ((uint)(uint)(0));
                begin_loop_1:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S5 = ((uint)(uint)(0));
                // S4 copies that offset, so every inner pass of one middle pass writes the same
                // value to the linked record's field at 46.
                c.S4 = ((uint)(c.S2));
                begin_loop_2:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Passes the current record to the fixed target 2149256552 before its fields are
                // filled.
                c.A0 = ((uint)(c.S1));
                c.RA = ((uint)(uint)(2149257164));
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149256552);
                // V1 is the linked record. The current record gets 26, 404 and the bytes 16, 80
                // and 96, plus S3's 32 at bytes 4, 16, 28 and 40; the linked record gets 4096 at
                // both 32 and 34.
                c.V1 = a.ReadU32(c.S1);
                c.V0 = ((uint)(uint)(26));
                a.WriteU16(c.S1 + 26, (ushort)(c.V0));
                c.V0 = ((uint)(uint)(404));
                a.WriteU16(c.S1 + 14, (ushort)(c.V0));
                c.V0 = ((uint)(uint)(16));
                a.WriteU8(c.S1 + 48, (byte)(c.V0));
                a.WriteU8(c.S1 + 24, (byte)(c.V0));
                c.V0 = ((uint)(uint)(80));
                a.WriteU8(c.S1 + 25, (byte)(c.V0));
                a.WriteU8(c.S1 + 13, (byte)(c.V0));
                c.V0 = ((uint)(uint)(96));
                a.WriteU8(c.S1 + 49, (byte)(c.V0));
                a.WriteU8(c.S1 + 37, (byte)(c.V0));
                c.V0 = ((uint)(uint)(4096));
                a.WriteU8(c.S1 + 36, (byte)(0));
                a.WriteU8(c.S1 + 12, (byte)(0));
                a.WriteU8(c.S1 + 40, (byte)(c.S3));
                a.WriteU8(c.S1 + 28, (byte)(c.S3));
                a.WriteU8(c.S1 + 16, (byte)(c.S3));
                a.WriteU8(c.S1 + 4, (byte)(c.S3));
                a.WriteU8(c.S1 + 41, (byte)(0));
                a.WriteU8(c.S1 + 29, (byte)(0));
                a.WriteU8(c.S1 + 17, (byte)(0));
                a.WriteU8(c.S1 + 5, (byte)(0));
                a.WriteU8(c.S1 + 42, (byte)(0));
                a.WriteU8(c.S1 + 30, (byte)(0));
                a.WriteU8(c.S1 + 18, (byte)(0));
                a.WriteU8(c.S1 + 6, (byte)(0));
                a.WriteU16(c.V1 + 34, (ushort)(c.V0));
                a.WriteU16(c.V1 + 32, (ushort)(c.V0));
                c.V1 = a.ReadU32(c.S1);
                // The linked record's field at 26 gets S5 * 512, so the eight inner passes spread
                // it over 0, 512, up to 3584.
                c.V0 = (uint)(c.S5 << 9);
                a.WriteU16(c.V1 + 26, (ushort)(c.V0));
                c.V0 = a.ReadU32(c.S1);
                a.WriteU16(c.V0 + 44, (ushort)(0));
                c.V0 = a.ReadU32(c.S1);
                a.WriteU16(c.V0 + 46, (ushort)(c.S4));
                c.V1 = a.ReadU32(c.S1);
                // 0xFFFB0000 is -327680 as a signed word, which is -5 in the high half. entry_2
                // adds it each frame to the position kept at 20 and 22, and 128 is that position's
                // starting high half.
                c.V0 = ((uint)(uint)(0xFFFB0000));
                a.WriteU32(c.V1 + 12, (uint)(c.V0));
                c.V0 = a.ReadU32(c.S1);
                a.WriteU32(c.V0 + 16, (uint)(0));
                c.V1 = a.ReadU32(c.S1);
                c.V0 = ((uint)(uint)(128));
                a.WriteU16(c.V1 + 20, (ushort)(c.V0));
                c.V0 = a.ReadU32(c.S1);
                a.WriteU16(c.V0 + 10, (ushort)(0));
                c.V0 = ((uint)(uint)(192));
                a.WriteU16(c.S1 + 38, (ushort)(c.V0));
                c.V0 = ((uint)(uint)(115));
                a.WriteU16(c.S1 + 50, (ushort)(c.V0));
                // Moves to the linked record, clears bit 0x0002 of its 16-bit field at 50 and then
                // follows its own link. Each inner pass therefore uses two records of the chain.
                c.S1 = a.ReadU32(c.S1);
                c.V0 = a.ReadU16(c.S1 + 50);
                c.S5 = ((uint)(c.S5)) + 1;
                c.V0 = (c.V0 & 0xFFFD);
                a.WriteU16(c.S1 + 50, (ushort)(c.V0));
                c.V0 = (((int)c.S5 < 8) ? 1u : 0u);
                c.S1 = a.ReadU32(c.S1);
                if (c.V0 != 0) goto begin_loop_2;
                // The middle loop ends after its third pass; the 1344 offset also advances on the
                // exit path.
                c.S6 = ((uint)(c.S6)) + 1;
                c.V0 = (((int)c.S6 < 3) ? 1u : 0u);
                if (c.V0 == 0) goto end_loop_1;
                c.S2 = ((uint)(c.S2)) + 1344;
                goto begin_loop_1;
                end_loop_1:
                c.S2 = ((uint)(c.S2)) + 1344;
                c.S0 = ((uint)(c.S0)) + 1;
                c.V0 = (((int)c.S0 < 8) ? 1u : 0u);
                if (c.V0 == 0) goto end_loop_0;
                // S6 is reset before each outer pass and once more after the last one.
                c.S6 = ((uint)(uint)(0));
                goto begin_loop_0;
                end_loop_0:
                c.S6 = ((uint)(uint)(0));
                // After all records are filled, calls the pointer at 0x80040000 - 14372 with A0 =
                // 2002 and leaves through L_12.
                c.V0 = ((uint)(uint)(0x80040000));
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = ((uint)(uint)(2002));
                c.RA = ((uint)(uint)(2149257480));
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)(c.V0));
                goto L_12;
                // Two-frame timer: the field at 134 counts down, and whenever it reads 0 it is
                // reloaded with 2 and the count at 136 rises by one. Starting from 0, the stored
                // values go 1, 0, 1, 0, so the count rises every second frame.
                jmptgt_entry_1:
                c.V0 = (uint)(((int)((short)a.ReadU16(c.S2 + 134))));
                if (c.V0 != 0)
                {
                    c.V1 = ((uint)(uint)(2));
                }
                else
                {
                    c.V1 = ((uint)(uint)(2));
                    c.V0 = a.ReadU16(c.S2 + 136);
                    a.WriteU16(c.S2 + 134, (ushort)(c.V1));
                    c.V0 = ((uint)(c.V0)) + 1;
                    a.WriteU16(c.S2 + 136, (ushort)(c.V0));
                }
                c.V0 = a.ReadU16(c.S2 + 134);
                c.V1 = (uint)(((int)((short)a.ReadU16(c.S2 + 136))));
                c.V0 = ((uint)(c.V0)) - 1;
                c.V1 = (((int)c.V1 < 8) ? 1u : 0u);
                // The decremented timer is stored on both branches. Once the count reaches 8, it
                // is held at 7 and the step advances; either way control falls into entry_2.
                if (c.V1 != 0)
                {
                    a.WriteU16(c.S2 + 134, (ushort)(c.V0));
                }
                else
                {
                    a.WriteU16(c.S2 + 134, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S2 + 44);
                    c.V1 = ((uint)(uint)(7));
                    a.WriteU16(c.S2 + 136, (ushort)(c.V1));
                    c.V0 = ((uint)(c.V0)) + 1;
                    a.WriteU16(c.S2 + 44, (ushort)(c.V0));
                }
                // Drawing handler, also reached from entry_1: sets the screen distance to 512 and
                // the geometry offset to the entity values at 2 and 6, then clears the group
                // counter at SP+160.
                jmptgt_entry_2:
                c.A0 = ((uint)(uint)(512));
                c.RA = ((uint)(uint)(2149257572));
                SoTN_main.SetGeomScreen(c, m);
                c.A0 = (uint)(((int)((short)a.ReadU16(c.S2 + 2))));
                c.A1 = (uint)(((int)((short)a.ReadU16(c.S2 + 6))));
                c.S6 = ((uint)(uint)(0));
                a.WriteU32(c.SP + 160, (uint)(0));
                c.RA = ((uint)(uint)(2149257592));
                SoTN_main.SetGeomOffset(c, m);
                // The number of groups drawn is the signed count at 136 plus one, so a count of 3
                // draws groups 0 to 3. A total of 0 or less skips the loop.
                c.V0 = (uint)(((int)((short)a.ReadU16(c.S2 + 136))));
                c.S1 = a.ReadU32(c.S2 + 124);
                c.V0 = ((uint)(c.V0)) + 1;
                if ((int)c.V0 <= 0)
                {
                    c.T0 = ((uint)(c.SP));
                    c.T0 = ((uint)(c.T0)) + ((uint)(((short)(uint)(96))));
                }
                else
                {
                    // T0 is the vector at SP+96 and S3 the matrix at SP+112; T0 is also stored at
                    // SP+168 so it can be reloaded into A1 after calls.
                    c.T0 = ((uint)(c.SP));
                    c.T0 = ((uint)(c.T0)) + ((uint)(((short)(uint)(96))));
                    c.S3 = ((uint)(c.SP));
                    c.S3 = ((uint)(c.S3)) + ((uint)(((short)(uint)(112))));
                    a.WriteU32(c.SP + 168, (uint)(c.T0));
                    begin_loop_10:
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The group's first linked record holds a position split over 20 (high half)
                    // and 22 (low half), plus a velocity word at 12. Their sum is the new
                    // position: 128 and 0 with velocity 0xFFFB0000 give 123 in the high half.
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = (uint)(((int)((short)a.ReadU16(c.V1 + 20))));
                    c.A0 = (uint)(((int)((short)a.ReadU16(c.V1 + 22))));
                    c.A1 = a.ReadU32(c.V1 + 12);
                    c.V0 = (uint)(((int)c.V0) << 16);
                    c.S4 = ((uint)(c.A0)) + ((uint)(c.V0));
                    c.S4 = ((uint)(c.S4)) + ((uint)(c.A1));
                    a.WriteU16(c.V1 + 22, (ushort)(c.S4));
                    c.V0 = a.ReadU32(c.S1);
                    c.V1 = (uint)((int)(c.S4) >> 16);
                    a.WriteU16(c.V0 + 20, (ushort)(c.V1));
                    c.A1 = a.ReadU32(c.S1);
                    c.A0 = a.ReadU32(c.A1 + 12);
                    // While the velocity is below -16384, it moves 14336 toward zero each frame.
                    // Starting from -327680, that takes 22 frames, ending at -12288.
                    c.V0 = (((int)c.A0 < -16384) ? 1u : 0u);
                    if (c.V0 == 0)
                    {
                        c.S4 = ((uint)(c.V1));
                    }
                    else
                    {
                        c.S4 = ((uint)(c.V1));
                        c.V0 = ((uint)(c.A0)) + ((uint)(((short)(uint)(14336))));
                        a.WriteU32(c.A1 + 12, (uint)(c.V0));
                    }
                    c.V0 = a.ReadU32(c.S1);
                    c.V0 = (uint)(((int)((short)a.ReadU16(c.V0 + 20))));
                    // When the integer position is below 8, the group is not drawn. The counter at
                    // SP+160 goes up, entity field 132 gains 4, and field 50 of the next 48
                    // consecutive 52-byte records is set to 8.
                    c.V0 = (((int)c.V0 < 8) ? 1u : 0u);
                    if (c.V0 == 0)
                    {
                        c.V1 = ((uint)(uint)(8));
                    }
                    else
                    {
                        c.V1 = ((uint)(uint)(8));
                        c.T0 = a.ReadU32(c.SP + 160);
                        c.T0 = ((uint)(c.T0)) + 1;
                        a.WriteU32(c.SP + 160, (uint)(c.T0));
                        c.V0 = a.ReadU16(c.S2 + 132);
                        c.S0 = ((uint)(uint)(47));
                        c.V0 = ((uint)(c.V0)) + 4;
                        a.WriteU16(c.S2 + 132, (ushort)(c.V0));
                        // S0 counts down from 47 and the loop exits only after it goes negative,
                        // so exactly 48 records are written and S1 ends 48 * 52 bytes further on.
                        begin_loop_14:
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        a.WriteU16(c.S1 + 50, (ushort)(c.V1));
                        c.S0 = ((uint)(c.S0)) - 1;
                        if ((int)c.S0 < 0) goto end_loop_13;
                        c.S1 = ((uint)(c.S1)) + 52;
                        goto begin_loop_14;
                        end_loop_13:
                        c.S1 = ((uint)(c.S1)) + 52;
                        goto L_3;
                    }
                    // Otherwise the group's 24 record pairs are transformed and projected. FP and
                    // S7 point at SP+152 and SP+156, which each projection call receives as extra
                    // output pointers.
                    c.S5 = ((uint)(uint)(0));
                    c.FP = ((uint)(c.SP));
                    c.FP = ((uint)(c.FP)) + ((uint)(((short)(uint)(152))));
                    c.S7 = ((uint)(c.SP));
                    c.S7 = ((uint)(c.S7)) + ((uint)(((short)(uint)(156))));
                    begin_loop_17:
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The linked record's 16-bit fields at 44, 46 and 26 become the three angles
                    // at SP+88 passed to RotMatrix with the matrix at SP+112. The translation
                    // vector is then set to (0, 0, 512).
                    c.V0 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16(c.V0 + 44);
                    a.WriteU16(c.SP + 88, (ushort)(c.V0));
                    c.V0 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16(c.V0 + 46);
                    a.WriteU16(c.SP + 90, (ushort)(c.V0));
                    c.V0 = a.ReadU32(c.S1);
                    c.A0 = ((uint)(c.SP));
                    c.A0 = ((uint)(c.A0)) + ((uint)(((short)(uint)(88))));
                    c.V0 = a.ReadU16(c.V0 + 26);
                    c.A1 = ((uint)(c.S3));
                    a.WriteU16(c.SP + 92, (ushort)(c.V0));
                    c.RA = ((uint)(uint)(2149257864));
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = ((uint)(c.S3));
                    c.A1 = a.ReadU32(c.SP + 168);
                    c.V0 = ((uint)(uint)(512));
                    a.WriteU32(c.SP + 96, (uint)(0));
                    a.WriteU32(c.SP + 100, (uint)(0));
                    a.WriteU32(c.SP + 104, (uint)(c.V0));
                    c.RA = ((uint)(uint)(2149257892));
                    SoTN_main.TransMatrix(c, m);
                    c.A0 = ((uint)(c.S3));
                    c.RA = ((uint)(uint)(2149257900));
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = ((uint)(c.S3));
                    c.RA = ((uint)(uint)(2149257908));
                    SoTN_main.SetTransMatrix(c, m);
                    // Projects the point (S4, 0, 0), where S4 is the group's integer position,
                    // writing two 16-bit results at SP+80 and SP+82; the return value in V0 is
                    // kept in S0.
                    c.A0 = ((uint)(c.SP));
                    c.A0 = ((uint)(c.A0)) + ((uint)(((short)(uint)(144))));
                    c.A1 = ((uint)(c.SP));
                    c.A1 = ((uint)(c.A1)) + ((uint)(((short)(uint)(80))));
                    c.A2 = ((uint)(c.FP));
                    c.A3 = ((uint)(c.S7));
                    a.WriteU16(c.SP + 144, (ushort)(c.S4));
                    a.WriteU16(c.SP + 146, (ushort)(0));
                    a.WriteU16(c.SP + 148, (ushort)(0));
                    c.RA = ((uint)(uint)(2149257940));
                    SoTN_main.RotTransPers(c, m);
                    // Rebuilds the matrix from the angle data at 0x80180000 + 7108 before the
                    // second transform.
                    c.A0 = ((uint)(uint)(0x80180000));
                    c.A0 = ((uint)(c.A0)) + ((uint)(((short)(uint)(7108))));
                    c.A1 = ((uint)(c.S3));
                    c.S0 = ((uint)(c.V0));
                    c.RA = ((uint)(uint)(2149257960));
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = ((uint)(c.S3));
                    // The translation is the projected point minus the entity values at 2 and 6,
                    // with depth (S0 << 16) >> 14. That depth is the low half of the return value,
                    // sign extended and multiplied by 4, so 0x100 gives 0x400.
                    c.S0 = (uint)(((int)c.S0) << 16);
                    c.V0 = (uint)(((int)((short)a.ReadU16(c.SP + 80))));
                    c.V1 = (uint)(((int)((short)a.ReadU16(c.S2 + 2))));
                    c.A1 = a.ReadU32(c.SP + 168);
                    c.V0 = ((uint)(c.V0)) - ((uint)(c.V1));
                    a.WriteU32(c.SP + 96, (uint)(c.V0));
                    c.V0 = (uint)(((int)((short)a.ReadU16(c.SP + 82))));
                    c.V1 = (uint)(((int)((short)a.ReadU16(c.S2 + 6))));
                    c.S0 = (uint)((int)(c.S0) >> 14);
                    a.WriteU32(c.SP + 104, (uint)(c.S0));
                    c.V0 = ((uint)(c.V0)) - ((uint)(c.V1));
                    a.WriteU32(c.SP + 100, (uint)(c.V0));
                    c.RA = ((uint)(uint)(2149258016));
                    SoTN_main.TransMatrix(c, m);
                    // Passes the vector (field 32, field 34, 4096) of the linked record to
                    // ScaleMatrix. entry_0 starts both fields at 4096, and each frame lowers them
                    // by 16 below.
                    c.V0 = a.ReadU32(c.S1);
                    c.V0 = (uint)(((int)((short)a.ReadU16(c.V0 + 32))));
                    c.A0 = ((uint)(c.S3));
                    a.WriteU32(c.SP + 96, (uint)(c.V0));
                    c.V0 = a.ReadU32(c.S1);
                    c.A1 = a.ReadU32(c.SP + 168);
                    c.V1 = (uint)(((int)((short)a.ReadU16(c.V0 + 34))));
                    c.V0 = ((uint)(uint)(4096));
                    a.WriteU32(c.SP + 104, (uint)(c.V0));
                    a.WriteU32(c.SP + 100, (uint)(c.V1));
                    c.RA = ((uint)(uint)(2149258064));
                    SoTN_main.ScaleMatrix(c, m);
                    c.A0 = ((uint)(c.S3));
                    c.RA = ((uint)(uint)(2149258072));
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = ((uint)(c.S3));
                    c.RA = ((uint)(uint)(2149258080));
                    SoTN_main.SetTransMatrix(c, m);
                    // RotTransPers4 gets four source vertices 8 bytes apart from 0x80180000 + 7032
                    // and the record's corner slots at 8, 20, 32 and 44. Only four arguments fit
                    // in A0 to A3, so the other six go on the stack from SP+16.
                    c.A0 = ((uint)(uint)(0x80180000));
                    c.A0 = ((uint)(c.A0)) + ((uint)(((short)(uint)(7032))));
                    c.A1 = ((uint)(uint)(0x80180000));
                    c.A1 = ((uint)(c.A1)) + ((uint)(((short)(uint)(7040))));
                    c.A2 = ((uint)(uint)(0x80180000));
                    c.A2 = ((uint)(c.A2)) + ((uint)(((short)(uint)(7048))));
                    c.A3 = ((uint)(uint)(0x80180000));
                    c.A3 = ((uint)(c.A3)) + ((uint)(((short)(uint)(7056))));
                    c.V0 = ((uint)(c.S1)) + ((uint)(((short)(uint)(8))));
                    a.WriteU32(c.SP + 16, (uint)(c.V0));
                    c.V0 = ((uint)(c.S1)) + ((uint)(((short)(uint)(20))));
                    a.WriteU32(c.SP + 20, (uint)(c.V0));
                    c.V0 = ((uint)(c.S1)) + ((uint)(((short)(uint)(32))));
                    a.WriteU32(c.SP + 24, (uint)(c.V0));
                    c.V0 = ((uint)(c.S1)) + ((uint)(((short)(uint)(44))));
                    a.WriteU32(c.SP + 28, (uint)(c.V0));
                    a.WriteU32(c.SP + 32, (uint)(c.FP));
                    a.WriteU32(c.SP + 36, (uint)(c.S7));
                    c.RA = ((uint)(uint)(2149258156));
                    SoTN_main.RotTransPers4(c, m);
                    // Per-frame change to the linked record: fields 32 and 34 both become field 34
                    // minus 16, 26 gains 8, 44 gains 16 and 46 gains 32. All of these are 16-bit
                    // stores and wrap.
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16(c.V1 + 34);
                    c.V0 = ((uint)(c.V0)) - 16;
                    a.WriteU16(c.V1 + 34, (ushort)(c.V0));
                    a.WriteU16(c.V1 + 32, (ushort)(c.V0));
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16(c.V1 + 26);
                    c.V0 = ((uint)(c.V0)) + ((uint)(((short)(uint)(8))));
                    a.WriteU16(c.V1 + 26, (ushort)(c.V0));
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16(c.V1 + 44);
                    c.V0 = ((uint)(c.V0)) + ((uint)(((short)(uint)(16))));
                    a.WriteU16(c.V1 + 44, (ushort)(c.V0));
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16(c.V1 + 46);
                    c.S5 = ((uint)(c.S5)) + 1;
                    c.V0 = ((uint)(c.V0)) + ((uint)(((short)(uint)(32))));
                    a.WriteU16(c.V1 + 46, (ushort)(c.V0));
                    // Steps to the linked record and then through its link to the next pair,
                    // stopping after 24 pairs.
                    c.S1 = a.ReadU32(c.S1);
                    c.V0 = (((int)c.S5 < 24) ? 1u : 0u);
                    c.S1 = a.ReadU32(c.S1);
                    if (c.V0 != 0) goto begin_loop_17;
                    // The count at 136 is read again on each pass instead of being cached before
                    // the loop.
                    L_3:
                    c.V0 = (uint)(((int)((short)a.ReadU16(c.S2 + 136))));
                    c.S6 = ((uint)(c.S6)) + 1;
                    c.V0 = ((uint)(c.V0)) + 1;
                    c.V0 = (((int)c.S6 < (int)c.V0) ? 1u : 0u);
                    if (c.V0 != 0) goto begin_loop_10;
                }
                // The step advances only when exactly 8 groups were below 8 in this frame.
                c.T0 = a.ReadU32(c.SP + 160);
                c.V0 = ((uint)(uint)(8));
                if (c.T0 == c.V0)
                {
                    c.V0 = a.ReadU16(c.S2 + 44);
                    c.V0 = ((uint)(c.V0)) + 1;
                    a.WriteU16(c.S2 + 44, (ushort)(c.V0));
                }
                // Prepares the quad resize: half-size from the signed field at 132, quad record
                // from 128 and centre x from 2. On this path only sizes of 257 and up are cut to
                // 224.
                c.V0 = (uint)(((int)((short)a.ReadU16(c.S2 + 132))));
                c.S1 = a.ReadU32(c.S2 + 128);
                c.S4 = (uint)(((int)((short)a.ReadU16(c.S2 + 2))));
                a.WriteU32(c.SP + 152, (uint)(c.V0));
                c.V0 = ((((int)c.V0 < 257) ? 1u : 0u));
                goto L_7;
                // Calls the fixed target 2149223788 and adds 8192 to the word at 12. It then calls
                // the pointer at 0x80040000 - 14404 with x from 2, y from 6 plus 4 as a signed
                // 16-bit value, the result buffer at SP+40 and A3 = 0.
                jmptgt_entry_4:
                c.RA = ((uint)(uint)(2149258364));
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149223788);
                c.A2 = ((uint)(c.SP));
                c.A2 = ((uint)(c.A2)) + ((uint)(((short)(uint)(40))));
                c.A3 = ((uint)(uint)(0));
                c.A0 = (uint)(((int)((short)a.ReadU16(c.S2 + 2))));
                c.V0 = a.ReadU32(c.S2 + 12);
                c.A1 = a.ReadU16(c.S2 + 6);
                c.V0 = ((uint)(c.V0)) + ((uint)(((short)(uint)(8192))));
                c.A1 = ((uint)(c.A1)) + ((uint)(((short)(uint)(4))));
                c.A1 = ((uint)(c.A1)) << 16;
                a.WriteU32(c.S2 + 12, (uint)(c.V0));
                c.V0 = ((uint)(uint)(0x80040000));
                c.V0 = a.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)(c.A1) >> 16);
                c.RA = ((uint)(uint)(2149258420));
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)(c.V0));
                c.V0 = a.ReadU32(c.SP + 40);
                c.V0 = ((uint)(c.V0)) & 1;
                // If bit 0 of the first result word is set, the word at 12 is cleared, the value
                // at SP+64 is added to y at 6 and field 132 drops by one. If its low 16 bits then
                // reach 0, the step becomes 5 and the frame ends; otherwise control falls into
                // entry_5.
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16(c.S2 + 6);
                    a.WriteU32(c.S2 + 12, (uint)(0));
                    c.A0 = a.ReadU16(c.SP + 64);
                    c.V1 = a.ReadU16(c.S2 + 132);
                    c.V0 = ((uint)(c.V0)) + ((uint)(c.A0));
                    c.V1 = ((uint)(c.V1)) - 1;
                    a.WriteU16(c.S2 + 132, (ushort)(c.V1));
                    c.V1 = (uint)(((int)((short)c.V1)) << 16);
                    if (c.V1 != 0)
                    {
                        a.WriteU16(c.S2 + 6, (ushort)(c.V0));
                    }
                    else
                    {
                        a.WriteU16(c.S2 + 6, (ushort)(c.V0));
                        c.V0 = ((uint)(uint)(5));
                        a.WriteU16(c.S2 + 44, (ushort)(c.V0));
                        goto L_12;
                    }
                }
                // Shrinks the half-size at 132 by 32 per frame while it is positive; once it is 0
                // or less, it is set to 16 and the step becomes 5. For example, 80 goes to 48, 16,
                // -16 and then 16.
                jmptgt_entry_5:
                c.V0 = (uint)(((int)((short)a.ReadU16(c.S2 + 132))));
                if ((int)c.V0 <= 0)
                {
                    c.V1 = ((uint)(c.V0));
                }
                else
                {
                    c.V1 = ((uint)(c.V0));
                    c.V0 = ((uint)(c.V1)) - ((uint)(((short)(uint)(32))));
                    a.WriteU16(c.S2 + 132, (ushort)(c.V0));
                    goto L_6;
                }
                c.V0 = ((uint)(uint)(16));
                a.WriteU16(c.S2 + 132, (ushort)(c.V0));
                c.V0 = ((uint)(uint)(5));
                a.WriteU16(c.S2 + 44, (ushort)(c.V0));
                L_6:
                c.V0 = (uint)(((int)((short)a.ReadU16(c.S2 + 132))));
                c.S1 = a.ReadU32(c.S2 + 128);
                c.S4 = (uint)(((int)((short)a.ReadU16(c.S2 + 2))));
                a.WriteU32(c.SP + 152, (uint)(c.V0));
                // On this path, sizes of 225 and up are cut to 224 before L_7.
                c.V0 = ((((int)c.V0 < 225) ? 1u : 0u));
                // Both paths arrive with the comparison result in V0; a zero result means the size
                // at SP+152 is replaced by 224.
                L_7:
                if (c.V0 != 0)
                {
                    c.V0 = ((uint)(uint)(224));
                }
                else
                {
                    c.V0 = ((uint)(uint)(224));
                    a.WriteU32(c.SP + 152, (uint)(c.V0));
                }
                // Spreads record S1 into a square of half-size h around the entity: 8 and 32 get x
                // - h, 20 and 44 get x + h, 10 and 22 get y - h, and 34 and 46 get y + h. With x =
                // 128, y = 100 and h = 16, x spans 112 to 144 and y spans 84 to 116.
                c.V0 = a.ReadU16(c.SP + 152);
                c.V1 = ((uint)(c.S4)) - ((uint)(c.V0));
                c.A0 = ((uint)(c.V0)) + ((uint)(c.S4));
                a.WriteU16(c.S1 + 32, (ushort)(c.V1));
                a.WriteU16(c.S1 + 8, (ushort)(c.V1));
                a.WriteU16(c.S1 + 44, (ushort)(c.A0));
                a.WriteU16(c.S1 + 20, (ushort)(c.A0));
                c.S4 = (uint)(((int)((short)a.ReadU16(c.S2 + 6))));
                c.V1 = ((uint)(c.S4)) - ((uint)(c.V0));
                c.V0 = ((uint)(c.V0)) + ((uint)(c.S4));
                a.WriteU16(c.S1 + 22, (ushort)(c.V1));
                a.WriteU16(c.S1 + 10, (ushort)(c.V1));
                a.WriteU16(c.S1 + 46, (ushort)(c.V0));
                a.WriteU16(c.S1 + 34, (ushort)(c.V0));
                goto L_12;
                // Calls the pointer at 0x80040000 - 14412 with the record index that entry_0 saved
                // at 100. It then advances the step, lowers the value at 6 by 4 and falls into
                // entry_9.
                jmptgt_entry_8:
                c.A0 = a.ReadU32(c.S2 + 100);
                c.V0 = ((uint)(uint)(0x80040000));
                c.V0 = a.ReadU32(c.V0 - 14412);
                c.RA = ((uint)(uint)(2149258660));
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)(c.V0));
                c.V1 = a.ReadU16(c.S2 + 44);
                c.V0 = a.ReadU16(c.S2 + 6);
                c.V1 = ((uint)(c.V1)) + 1;
                c.V0 = ((uint)(c.V0)) - ((uint)(((short)(uint)(4))));
                a.WriteU16(c.S2 + 6, (ushort)(c.V0));
                a.WriteU16(c.S2 + 44, (ushort)(c.V1));
                jmptgt_entry_9:
                c.V1 = a.ReadU16(c.S2 + 48);
                c.V0 = ((((int)c.V1 < 17) ? 1u : 0u));
                if (c.V0 != 0)
                {
                    c.V0 = (c.V1 << 1);
                }
                else
                {
                    c.V0 = (c.V1 << 1);
                    c.V0 = ((uint)(uint)(0x80040000));
                    c.V0 = a.ReadU32(c.V0 - 13920);
                    if (c.V0 == 0)
                    {
                        c.V1 = ((uint)(uint)(23));
                    }
                    else
                    {
                        // A nonzero word stores 23 at 48, 3 at 38 and 0x801B0000 - 14476 at 40,
                        // then clears 80 and 82; entry_11 later turns 48 into 23 | 0x8000.
                        c.V1 = ((uint)(uint)(23));
                        a.WriteU16(c.S2 + 48, (ushort)(c.V1));
                        a.WriteU16(c.S2 + 48, (ushort)(c.V1));
                        c.V1 = a.ReadU16(c.S2 + 48);
                        c.V0 = ((uint)(uint)(3));
                        a.WriteU16(c.S2 + 38, (ushort)(c.V0));
                        c.V0 = ((uint)(uint)(0x801B0000));
                        c.V0 = ((uint)(c.V0)) - ((uint)(((short)(uint)(14476))));
                        a.WriteU32(c.S2 + 40, (uint)(c.V0));
                        c.V0 = ((uint)(uint)(16));
                        a.WriteU16(c.S2 + 82, (ushort)(0));
                        a.WriteU16(c.S2 + 80, (ushort)(0));
                        goto jmptgt_entry_11;
                    }
                    // A zero word stores 11 at 38 with another address at 40 and 16 in byte 109.
                    // Field 48 is replaced by the table entry at its old index and the step is
                    // reset to 0, without setting bit 0x8000.
                    c.V0 = ((uint)(uint)(11));
                    a.WriteU16(c.S2 + 38, (ushort)(c.V0));
                    c.V0 = ((uint)(uint)(0x801B0000));
                    c.V0 = ((uint)(c.V0)) - ((uint)(((short)(uint)(9696))));
                    a.WriteU32(c.S2 + 40, (uint)(c.V0));
                    c.V0 = a.ReadU16(c.S2 + 48);
                    c.V1 = ((uint)(uint)(16));
                    a.WriteU16(c.S2 + 82, (ushort)(0));
                    a.WriteU16(c.S2 + 80, (ushort)(0));
                    a.WriteU8(c.S2 + 109, (byte)(c.V1));
                    c.V0 = ((uint)(c.V0)) << 1;
                    c.At = ((uint)(uint)(0x80180000));
                    c.At = ((uint)(c.At)) + ((uint)(c.V0));
                    c.V0 = a.ReadU16(c.At + 7064);
                    a.WriteU16(c.S2 + 44, (ushort)(0));
                    a.WriteU16(c.S2 + 48, (ushort)(c.V0));
                    goto L_12;
                }
                // Table path: the entry is stored at 48 and its low 12 bits choose the branch.
                // Below 128, 3 goes to 38 with the 14476 address at 40; otherwise 128 is
                // subtracted and 10 goes to 38 with the 11896 address. For example, an entry of
                // 0x0090 has low bits 144 and leaves 16 at 48.
                c.At = ((uint)(uint)(0x80180000));
                c.At = ((uint)(c.At)) + ((uint)(c.V0));
                c.V0 = a.ReadU16(c.At + 7064);
                c.V1 = ((uint)(c.V0)) & 0xFFF;
                a.WriteU16(c.S2 + 48, (ushort)(c.V0));
                c.V0 = ((((int)c.V1 < 128) ? 1u : 0u));
                if (c.V0 == 0)
                {
                    c.V0 = ((uint)(uint)(3));
                }
                else
                {
                    c.V0 = ((uint)(uint)(3));
                    a.WriteU16(c.S2 + 38, (ushort)(c.V0));
                    c.V0 = ((uint)(uint)(0x801B0000));
                    c.V0 = ((uint)(c.V0)) - ((uint)(((short)(uint)(14476))));
                    a.WriteU32(c.S2 + 40, (uint)(c.V0));
                    a.WriteU16(c.S2 + 82, (ushort)(0));
                    a.WriteU16(c.S2 + 80, (ushort)(0));
                    goto jmptgt_entry_10;
                }
                c.V1 = ((uint)(c.V1)) - ((uint)(((short)(uint)(128))));
                c.V0 = ((uint)(uint)(10));
                a.WriteU16(c.S2 + 38, (ushort)(c.V0));
                c.V0 = ((uint)(uint)(0x801B0000));
                c.V0 = ((uint)(c.V0)) - ((uint)(((short)(uint)(11896))));
                a.WriteU32(c.S2 + 40, (uint)(c.V0));
                jmptgt_entry_10:
                a.WriteU16(c.S2 + 48, (ushort)(c.V1));
                c.V1 = a.ReadU16(c.S2 + 48);
                c.V0 = ((uint)(uint)(16));
                jmptgt_entry_11:
                a.WriteU8(c.S2 + 109, (byte)(c.V0));
                a.WriteU16(c.S2 + 44, (ushort)(0));
                c.V1 = ((uint)(c.V1)) | ((ushort)(uint)(0x8000));
                a.WriteU16(c.S2 + 48, (ushort)(c.V1));
            }
            L_12:
            c.RA = a.ReadU32(c.SP + 228);
            c.FP = a.ReadU32(c.SP + 224);
            c.S7 = a.ReadU32(c.SP + 220);
            c.S6 = a.ReadU32(c.SP + 216);
            c.S5 = a.ReadU32(c.SP + 212);
            c.S4 = a.ReadU32(c.SP + 208);
            c.S3 = a.ReadU32(c.SP + 204);
            c.S2 = a.ReadU32(c.SP + 200);
            c.S1 = a.ReadU32(c.SP + 196);
            c.S0 = a.ReadU32(c.SP + 192);
            c.SP = c.SP + 232;
        }
    }
}
