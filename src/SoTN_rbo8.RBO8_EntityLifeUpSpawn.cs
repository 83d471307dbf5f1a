/*
 * Runs one frame of a seven-step state machine for the entity passed in A0, whose step is the
 * halfword at offset 44, by jumping through a table of addresses. Step 0 takes a numbered block of
 * 52-byte records: one square quad, then a linked chain of 192 quad and data record pairs in 8
 * groups of 24. Steps 1 and 2 bring groups in one by one, project each pair with the geometry
 * library matrix calls and grow the square. Steps 3 to 5 move the entity, shrink the square and
 * release the block index. Step 6 writes animation fields and resets the step to 0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo8
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_EntityLifeUpSpawn(CpuContext c, IMemory m)
        {
		PSMemory mm = (PSMemory)m;
            // Reserves a 232-byte frame and saves S0–S7, FP and RA at offsets 192–228; L_80194BF0
            // reloads them from the same slots, so any path leaving through that label restores
            // them. Offsets 16–168 are scratch for step 2.
            c.SP -= 232;
            mm.WriteU32(c.SP + 200, c.S2);
            // S2 holds the entity pointer for every step; the only exception is the layout loops
            // in step 0.
            c.S2 = c.A0;
            mm.WriteU32(c.SP + 228, c.RA);
            mm.WriteU32(c.SP + 224, c.FP);
            mm.WriteU32(c.SP + 220, c.S7);
            mm.WriteU32(c.SP + 216, c.S6);
            mm.WriteU32(c.SP + 212, c.S5);
            mm.WriteU32(c.SP + 208, c.S4);
            mm.WriteU32(c.SP + 204, c.S3);
            mm.WriteU32(c.SP + 196, c.S1);
            mm.WriteU32(c.SP + 192, c.S0);
            c.V1 = mm.ReadU16(c.S2 + 44);
            // Step values of 7 and above skip the table and return without changing anything.
            c.V0 = (c.V1 < 7) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_80194BF0;
            }
            c.V0 = c.V1 << 2;
            // Each step has a 32-bit entry at 0x80190000 + 20940 + step*4; step 3, for example,
            // reads the word at +20952.
            c.At = 0x80190000;
            c.At = c.At + c.V0;
            c.V0 = mm.ReadU32(c.At + 20940);
            switch (c.V0)
            {
                case 0x801A6094: goto L_801A6094;
                case 0x801A62FC: goto L_801A62FC;
                case 0x801A6348: goto L_801A6348;
                case 0x801A6660: goto L_801A6660;
                case 0x801A66E8: goto L_801A66E8;
                case 0x801A6778: goto L_801A6778;
                case 0x801A67A8: goto L_801A67A8;
                // An entry that matches none of the seven labels is handed to Dispatcher.Call, and
                // the method returns straight after it.
                default: Dispatcher.Call(c, m, c.V0); return;
            }
        L_801A6094:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2604;
            c.RA = 0x801A60A4;
            RBO8_InitializeEntity(c, m);
            // Calls through the pointer stored at 0x80040000-14368 with A0=4 and A1=385, then
            // sign-extends the low 16 bits of the result; -1 means no block was given and sends
            // the entity to step 6.
            c.A0 = 4;
            c.V0 = 2;
            mm.WriteU16(c.S2 + 84, (ushort)c.V0);
            mm.WriteU16(c.S2 + 86, (ushort)0);
            c.V0 = 0x80040000;
            c.V0 = mm.ReadU32((c.V0-14368) + 0);
            c.A1 = 385;
            c.RA = 0x801A60C8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)(c.V0) >> 16));
            c.V0 = unchecked((uint)(-(int)1));
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                c.V0 = 6;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L_80194BF0;
            }
            // Multiplies the index by 52 without a multiply: 2a+a=3a, shifted to 12a, plus a gives
            // 13a, shifted to 52a. Index 3 lands 156 bytes past 0x80080000+28652.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            c.V0 = mm.ReadU32(c.S2 + 52);
            c.V1 = 0x800000;
            // The index is kept at offset 100 so step 5 can hand it back, and the first record at
            // 128 becomes the square redrawn by the size clamp; bit 0x800000 is also set in the
            // word at 52.
            mm.WriteU32(c.S2 + 100, c.A0);
            mm.WriteU32(c.S2 + 128, c.S1);
            c.V0 = c.V0 | c.V1;
            mm.WriteU32(c.S2 + 52, c.V0);
            c.V0 = 26;
            mm.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 415;
            mm.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 63;
            mm.WriteU8(c.S1 + 48, (byte)c.V0);
            mm.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = 192;
            mm.WriteU8(c.S1 + 25, (byte)c.V0);
            mm.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = 255;
            mm.WriteU8(c.S1 + 36, (byte)0);
            mm.WriteU8(c.S1 + 12, (byte)0);
            mm.WriteU8(c.S1 + 49, (byte)c.V0);
            mm.WriteU8(c.S1 + 37, (byte)c.V0);
            // All eight coordinate halfwords of the square, at 8 through 46, are seeded from the
            // halfword at offset 2; the clamp at L_ClampSize rewrites them later.
            c.V0 = mm.ReadU16(c.S2 + 2);
            c.S0 = 0;
            mm.WriteU16(c.S1 + 44, (ushort)c.V0);
            mm.WriteU16(c.S1 + 32, (ushort)c.V0);
            mm.WriteU16(c.S1 + 20, (ushort)c.V0);
            mm.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V1 = mm.ReadU16(c.S2 + 2);
            c.V0 = 192;
            mm.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 51;
            mm.WriteU16(c.S1 + 50, (ushort)c.V0);
            mm.WriteU16(c.S1 + 46, (ushort)c.V1);
            mm.WriteU16(c.S1 + 34, (ushort)c.V1);
            mm.WriteU16(c.S1 + 22, (ushort)c.V1);
            mm.WriteU16(c.S1 + 10, (ushort)c.V1);
            // The word at +0 of each record links to the next one; the start of the chain is kept
            // at offset 124 for step 2.
            c.S1 = mm.ReadU32(c.S1 + 0);
            // S3=32 is written into bytes 4, 16, 28 and 40 of every quad in the chain.
            c.S3 = 32;
            mm.WriteU32(c.S2 + 124, c.S1);
            c.S6 = 0;
            // The outer S0 loop runs 8 groups, the middle S6 loop 3 passes and the inner S5 loop 8
            // pairs, giving 192 pairs. Step 2 walks the chain in this same order, 24 pairs per
            // group, so the counts must stay in step.
            while (true)
            {
                Interrupts.Poll(c, m);
                // From here S2 is a counter rather than the entity pointer, until the epilogue
                // reloads it. Nothing after the loops in step 0 may use S2 as the entity.
                c.S2 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S5 = 0;
                    // S4 takes 0, 1344 and 2688 on the three middle passes and goes into offset 46
                    // of each data record.
                    c.S4 = c.S2;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S1;
                        c.RA = 0x801A61B8;
                        Dispatcher.Call(c, m, 0x801A5F54);
                        c.V1 = mm.ReadU32(c.S1 + 0);
                        c.V0 = 26;
                        mm.WriteU16(c.S1 + 26, (ushort)c.V0);
                        c.V0 = 404;
                        mm.WriteU16(c.S1 + 14, (ushort)c.V0);
                        c.V0 = 16;
                        mm.WriteU8(c.S1 + 48, (byte)c.V0);
                        mm.WriteU8(c.S1 + 24, (byte)c.V0);
                        c.V0 = 80;
                        mm.WriteU8(c.S1 + 25, (byte)c.V0);
                        mm.WriteU8(c.S1 + 13, (byte)c.V0);
                        c.V0 = 96;
                        mm.WriteU8(c.S1 + 49, (byte)c.V0);
                        mm.WriteU8(c.S1 + 37, (byte)c.V0);
                        c.V0 = 4096;
                        mm.WriteU8(c.S1 + 36, (byte)0);
                        mm.WriteU8(c.S1 + 12, (byte)0);
                        mm.WriteU8(c.S1 + 40, (byte)c.S3);
                        mm.WriteU8(c.S1 + 28, (byte)c.S3);
                        mm.WriteU8(c.S1 + 16, (byte)c.S3);
                        mm.WriteU8(c.S1 + 4, (byte)c.S3);
                        mm.WriteU8(c.S1 + 41, (byte)0);
                        mm.WriteU8(c.S1 + 29, (byte)0);
                        mm.WriteU8(c.S1 + 17, (byte)0);
                        mm.WriteU8(c.S1 + 5, (byte)0);
                        mm.WriteU8(c.S1 + 42, (byte)0);
                        mm.WriteU8(c.S1 + 30, (byte)0);
                        mm.WriteU8(c.S1 + 18, (byte)0);
                        mm.WriteU8(c.S1 + 6, (byte)0);
                        // V1 is the linked data record. Its 32/34 are set to 4096 (scale), 26 to
                        // S5*512 (0 to 3584), 44 to 0 and 46 to S4. The word at 12 gets
                        // 0xFFFB0000, which is -5 in 16.16, and 20 gets 128 (whole part of the
                        // position).
                        mm.WriteU16(c.V1 + 34, (ushort)c.V0);
                        mm.WriteU16(c.V1 + 32, (ushort)c.V0);
                        c.V1 = mm.ReadU32(c.S1 + 0);
                        c.V0 = c.S5 << 9;
                        mm.WriteU16(c.V1 + 26, (ushort)c.V0);
                        c.V0 = mm.ReadU32(c.S1 + 0);
                        mm.WriteU16(c.V0 + 44, (ushort)0);
                        c.V0 = mm.ReadU32(c.S1 + 0);
                        mm.WriteU16(c.V0 + 46, (ushort)c.S4);
                        c.V1 = mm.ReadU32(c.S1 + 0);
                        c.V0 = 0xFFFB0000;
                        mm.WriteU32(c.V1 + 12, c.V0);
                        c.V0 = mm.ReadU32(c.S1 + 0);
                        mm.WriteU32(c.V0 + 16, (uint)0);
                        c.V1 = mm.ReadU32(c.S1 + 0);
                        c.V0 = 128;
                        mm.WriteU16(c.V1 + 20, (ushort)c.V0);
                        c.V0 = mm.ReadU32(c.S1 + 0);
                        mm.WriteU16(c.V0 + 10, (ushort)0);
                        c.V0 = 192;
                        mm.WriteU16(c.S1 + 38, (ushort)c.V0);
                        c.V0 = 115;
                        mm.WriteU16(c.S1 + 50, (ushort)c.V0);
                        // Hops to the data record, clears bit value 2 in its halfword at 50, then
                        // hops to the next quad, so each inner pass uses two chain links.
                        c.S1 = mm.ReadU32(c.S1 + 0);
                        c.V0 = mm.ReadU16(c.S1 + 50);
                        c.S5 = c.S5 + 1;
                        c.V0 = c.V0 & 0xFFFD;
                        mm.WriteU16(c.S1 + 50, (ushort)c.V0);
                        c.V0 = ((int)(c.S5) < (int)(8)) ? 1u : 0u;
                        c.S1 = mm.ReadU32(c.S1 + 0);
                    } while (c.V0 != 0);
                    c.S6 = c.S6 + 1;
                    c.V0 = ((int)(c.S6) < (int)(3)) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.S2 = c.S2 + 1344;
                }
                c.S2 = c.S2 + 1344;
                c.S0 = c.S0 + 1;
                c.V0 = ((int)(c.S0) < (int)(8)) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.S6 = 0;
            }
            c.S6 = 0;
            c.V0 = 0x80040000;
            // After the loops, calls the pointer at 0x80040000-14372 with A0=2002. This path
            // writes nothing to offset 44 itself.
            c.V0 = mm.ReadU32((c.V0-14372) + 0);
            c.A0 = 2002;
            c.RA = 0x801A62F4;
            Dispatcher.Call(c, m, c.V0);
            goto L_80194BF0;
        L_801A62FC:
            c.V0 = mm.ReadU16(c.S2 + 134);
            c.V0 = (uint)((short)(c.V0));
            c.V1 = 2;
            if (c.V0 == 0)
            {
                c.V0 = mm.ReadU16(c.S2 + 136);
                mm.WriteU16(c.S2 + 134, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S2 + 136, (ushort)c.V0);
            }
            // Once the counter reaches 8 it is held at 7 and the step advances. Either way
            // execution falls into step 2's drawing in the same frame.
            c.V0 = mm.ReadU16(c.S2 + 134);
            c.V1 = mm.ReadU16(c.S2 + 136);
            c.V0 = c.V0 - 1;
            c.V1 = (uint)((short)(c.V1));
            c.V1 = ((int)(c.V1) < (int)(8)) ? 1u : 0u;
            mm.WriteU16(c.S2 + 134, (ushort)c.V0);
            if (c.V1 == 0)
            {
                c.V0 = mm.ReadU16(c.S2 + 44);
                c.V1 = 7;
                mm.WriteU16(c.S2 + 136, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
        L_801A6348:
            c.A0 = 512;
            c.RA = 0x801A6350;
            // Screen distance is 512 and the geometry offset is the entity's halfwords at 2 and 6,
            // so projected points are relative to the entity.
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = mm.ReadU16(c.S2 + 2);
            c.A0 = (uint)((short)(c.A0));
            c.A1 = mm.ReadU16(c.S2 + 6);
            c.A1 = (uint)((short)(c.A1));
            c.S6 = 0;
            // SP+160 counts groups whose position has dropped below 8 in this frame.
            mm.WriteU32(c.SP + 160, (uint)0);
            c.RA = 0x801A6364;
            SoTN_main.SetGeomOffset(c, m);
            // Processes counter+1 groups, from 1 to 8. The loop test re-reads offset 136 on every
            // pass.
            c.V0 = mm.ReadU16(c.S2 + 136);
            c.V0 = (uint)((short)(c.V0));
            c.S1 = mm.ReadU32(c.S2 + 124);
            c.V0 = c.V0 + 1;
            c.T0 = c.SP + 96;
            if ((int)(c.V0) > (int)(0))
            {
                c.S3 = c.SP + 112;
                mm.WriteU32(c.SP + 168, c.T0);
                do
                {
                    Interrupts.Poll(c, m);
                    // Offsets 20 (whole part) and 22 (fraction) form a 16.16 position, and 12 is
                    // its 32-bit velocity added each frame; 128.0 plus -5.0 gives 123.0.
                    c.V1 = mm.ReadU32(c.S1 + 0);
                    c.V0 = mm.ReadU16(c.V1 + 20);
                    c.V0 = (uint)((short)(c.V0));
                    c.A0 = mm.ReadU16(c.V1 + 22);
                    c.A0 = (uint)((short)(c.A0));
                    c.A1 = mm.ReadU32(c.V1 + 12);
                    c.V0 = c.V0 << 16;
                    c.S4 = c.A0 + c.V0;
                    c.S4 = c.S4 + c.A1;
                    mm.WriteU16(c.V1 + 22, (ushort)c.S4);
                    c.V0 = mm.ReadU32(c.S1 + 0);
                    c.V1 = (uint)(((int)(c.S4) >> 16));
                    mm.WriteU16(c.V0 + 20, (ushort)c.V1);
                    c.A1 = mm.ReadU32(c.S1 + 0);
                    c.A0 = mm.ReadU32(c.A1 + 12);
                    // Velocities below -16384 are eased toward zero by 14336 per frame: -327680
                    // becomes -313344.
                    c.V0 = ((int)(c.A0) < (int)(-16384)) ? 1u : 0u;
                    c.S4 = c.V1;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 + 14336;
                        mm.WriteU32(c.A1 + 12, c.V0);
                    }
                    c.V0 = mm.ReadU32(c.S1 + 0);
                    c.V0 = mm.ReadU16(c.V0 + 20);
                    c.V0 = (uint)((short)(c.V0));
                    // A group below 8 is not projected. Its 24 pairs get 8 written to halfword 50
                    // at a flat 52-byte stride (48 records), which relies on the group's records
                    // being contiguous; the square's size at 132 also grows by 4.
                    c.V0 = ((int)(c.V0) < (int)(8)) ? 1u : 0u;
                    c.V1 = 8;
                    if (c.V0 != 0)
                    {
                        c.T0 = mm.ReadU32(c.SP + 160);
                        c.T0 = c.T0 + 1;
                        mm.WriteU32(c.SP + 160, c.T0);
                        c.V0 = mm.ReadU16(c.S2 + 132);
                        c.S0 = 47;
                        c.V0 = c.V0 + 4;
                        mm.WriteU16(c.S2 + 132, (ushort)c.V0);
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            mm.WriteU16(c.S1 + 50, (ushort)c.V1);
                            c.S0 = c.S0 - 1;
                            if ((int)(c.S0) < (int)(0)) break;
                            c.S1 = c.S1 + 52;
                        }
                        c.S1 = c.S1 + 52;
                    }
                    else
                    {
                        // Otherwise each of the group's 24 pairs is projected, again consuming two
                        // chain links per pair.
                        c.S5 = 0;
                        c.FP = c.SP + 152;
                        c.S7 = c.SP + 156;
                        do
                        {
                            Interrupts.Poll(c, m);
                            // The data record's halfwords 44, 46 and 26 become the rotation vector
                            // at SP+88 for RotMatrix, with the matrix built at SP+112.
                            c.V0 = mm.ReadU32(c.S1 + 0);
                            c.V0 = mm.ReadU16(c.V0 + 44);
                            mm.WriteU16(c.SP + 88, (ushort)c.V0);
                            c.V0 = mm.ReadU32(c.S1 + 0);
                            c.V0 = mm.ReadU16(c.V0 + 46);
                            mm.WriteU16(c.SP + 90, (ushort)c.V0);
                            c.V0 = mm.ReadU32(c.S1 + 0);
                            c.A0 = c.SP + 88;
                            c.V0 = mm.ReadU16(c.V0 + 26);
                            c.A1 = c.S3;
                            mm.WriteU16(c.SP + 92, (ushort)c.V0);
                            c.RA = 0x801A6474;
                            SoTN_main.RotMatrix(c, m);
                            c.A0 = c.S3;
                            c.A1 = mm.ReadU32(c.SP + 168);
                            c.V0 = 512;
                            mm.WriteU32(c.SP + 96, (uint)0);
                            mm.WriteU32(c.SP + 100, (uint)0);
                            mm.WriteU32(c.SP + 104, c.V0);
                            c.RA = 0x801A6490;
                            SoTN_main.TransMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 0x801A6498;
                            SoTN_main.SetRotMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 0x801A64A0;
                            SoTN_main.SetTransMatrix(c, m);
                            // Projects the point (S4,0,0), where S4 is the group's whole position,
                            // writing its screen x and y to SP+80 and keeping the return value in
                            // S0.
                            c.A0 = c.SP + 144;
                            c.A1 = c.SP + 80;
                            c.A2 = c.FP;
                            c.A3 = c.S7;
                            mm.WriteU16(c.SP + 144, (ushort)c.S4);
                            mm.WriteU16(c.SP + 146, (ushort)0);
                            mm.WriteU16(c.SP + 148, (ushort)0);
                            c.RA = 0x801A64C0;
                            SoTN_main.RotTransPers(c, m);
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + 9056;
                            c.A1 = c.S3;
                            c.S0 = c.V0;
                            c.RA = 0x801A64D4;
                            // Builds a second matrix from the vector at 0x80180000+9056. Its
                            // translation is the projected point minus the entity's x and y, with
                            // z equal to the return value's low 16 bits times 4: 100 gives 400 via
                            // the <<16 then >>14.
                            SoTN_main.RotMatrix(c, m);
                            c.A0 = c.S3;
                            c.S0 = c.S0 << 16;
                            c.V0 = mm.ReadU16(c.SP + 80);
                            c.V0 = (uint)((short)(c.V0));
                            c.V1 = mm.ReadU16(c.S2 + 2);
                            c.V1 = (uint)((short)(c.V1));
                            c.A1 = mm.ReadU32(c.SP + 168);
                            c.V0 = c.V0 - c.V1;
                            mm.WriteU32(c.SP + 96, c.V0);
                            c.V0 = mm.ReadU16(c.SP + 82);
                            c.V0 = (uint)((short)(c.V0));
                            c.V1 = mm.ReadU16(c.S2 + 6);
                            c.V1 = (uint)((short)(c.V1));
                            c.S0 = (uint)((((int)(c.S0)) >> 14));
                            mm.WriteU32(c.SP + 104, c.S0);
                            c.V0 = c.V0 - c.V1;
                            mm.WriteU32(c.SP + 100, c.V0);
                            c.RA = 0x801A650C;
                            SoTN_main.TransMatrix(c, m);
                            // The scale is taken from the data record's halfwords 32 and 34, with
                            // z fixed at 4096.
                            c.V0 = mm.ReadU32(c.S1 + 0);
                            c.V0 = mm.ReadU16(c.V0 + 32);
                            c.V0 = (uint)((short)(c.V0));
                            c.A0 = c.S3;
                            mm.WriteU32(c.SP + 96, c.V0);
                            c.V0 = mm.ReadU32(c.S1 + 0);
                            c.A1 = mm.ReadU32(c.SP + 168);
                            c.V1 = mm.ReadU16(c.V0 + 34);
                            c.V1 = (uint)((short)(c.V1));
                            c.V0 = 4096;
                            mm.WriteU32(c.SP + 104, c.V0);
                            mm.WriteU32(c.SP + 100, c.V1);
                            c.RA = 0x801A653C;
                            SoTN_main.ScaleMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 0x801A6544;
                            SoTN_main.SetRotMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 0x801A654C;
                            SoTN_main.SetTransMatrix(c, m);
                            // Projects four vertices spaced 8 bytes apart from 0x80180000+8980
                            // into the quad's coordinate slots at 8, 20, 32 and 44; FP and S7
                            // point at the extra outputs at SP+152 and SP+156.
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + 8980;
                            c.A1 = 0x80180000;
                            c.A1 = c.A1 + 8988;
                            c.A2 = 0x80180000;
                            c.A2 = c.A2 + 8996;
                            c.A3 = 0x80180000;
                            c.A3 = c.A3 + 9004;
                            c.V0 = c.S1 + 8;
                            mm.WriteU32(c.SP + 16, c.V0);
                            c.V0 = c.S1 + 20;
                            mm.WriteU32(c.SP + 20, c.V0);
                            c.V0 = c.S1 + 32;
                            mm.WriteU32(c.SP + 24, c.V0);
                            c.V0 = c.S1 + 44;
                            mm.WriteU32(c.SP + 28, c.V0);
                            mm.WriteU32(c.SP + 32, c.FP);
                            mm.WriteU32(c.SP + 36, c.S7);
                            c.RA = 0x801A6598;
                            SoTN_main.RotTransPers4(c, m);
                            // Per-frame animation of the data record: scale shrinks by 16 (4096 to
                            // 4080), while the three angle halfwords grow by 8, 16 and 32.
                            c.V1 = mm.ReadU32(c.S1 + 0);
                            c.V0 = mm.ReadU16(c.V1 + 34);
                            c.V0 = c.V0 - 16;
                            mm.WriteU16(c.V1 + 34, (ushort)c.V0);
                            mm.WriteU16(c.V1 + 32, (ushort)c.V0);
                            c.V1 = mm.ReadU32(c.S1 + 0);
                            c.V0 = mm.ReadU16(c.V1 + 26);
                            c.V0 = c.V0 + 8;
                            mm.WriteU16(c.V1 + 26, (ushort)c.V0);
                            c.V1 = mm.ReadU32(c.S1 + 0);
                            c.V0 = mm.ReadU16(c.V1 + 44);
                            c.V0 = c.V0 + 16;
                            mm.WriteU16(c.V1 + 44, (ushort)c.V0);
                            c.V1 = mm.ReadU32(c.S1 + 0);
                            c.V0 = mm.ReadU16(c.V1 + 46);
                            c.S5 = c.S5 + 1;
                            c.V0 = c.V0 + 32;
                            mm.WriteU16(c.V1 + 46, (ushort)c.V0);
                            c.S1 = mm.ReadU32(c.S1 + 0);
                            c.V0 = ((int)(c.S5) < (int)(24)) ? 1u : 0u;
                            c.S1 = mm.ReadU32(c.S1 + 0);
                        } while (c.V0 != 0);
                    }
                    c.V0 = mm.ReadU16(c.S2 + 136);
                    c.V0 = (uint)((short)(c.V0));
                    c.S6 = c.S6 + 1;
                    c.V0 = c.V0 + 1;
                    c.V0 = ((int)(c.S6) < (int)(c.V0)) ? 1u : 0u;
                } while (c.V0 != 0);
            }
            // The step advances only when all 8 groups dropped below 8 in the same frame, which
            // needs the counter at 7.
            c.T0 = mm.ReadU32(c.SP + 160);
            c.V0 = 8;
            if (c.T0 == c.V0)
            {
                c.V0 = mm.ReadU16(c.S2 + 44);
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            // The square's half-size comes from 132; here values of 257 and above are replaced by
            // 224.
            c.V0 = mm.ReadU16(c.S2 + 132);
            c.V0 = (uint)((short)(c.V0));
            c.S1 = mm.ReadU32(c.S2 + 128);
            c.S4 = mm.ReadU16(c.S2 + 2);
            c.S4 = (uint)((short)(c.S4));
            mm.WriteU32(c.SP + 152, c.V0);
            c.V0 = ((int)(c.V0) < (int)(257)) ? 1u : 0u;
            goto L_ClampSize;
        L_801A6660:
            c.RA = 0x801A6668;
            // Step 3 calls the routine at 0x8019D564 first, then probes at the entity's x and y+4
            // (sign-extended), with a result buffer at SP+40 and A3=0.
            Dispatcher.Call(c, m, 0x8019D564);
            c.A2 = c.SP + 40;
            c.A3 = 0;
            c.A0 = mm.ReadU16(c.S2 + 2);
            c.A0 = (uint)((short)(c.A0));
            c.V0 = mm.ReadU32(c.S2 + 12);
            c.A1 = mm.ReadU16(c.S2 + 6);
            // Adds 8192 every frame to the word at offset 12 before the call through
            // 0x80040000-14404.
            c.V0 = c.V0 + 8192;
            c.A1 = c.A1 + 4;
            c.A1 = c.A1 << 16;
            mm.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mm.ReadU32((c.V0-14404) + 0);
            c.A1 = (uint)(((int)(c.A1) >> 16));
            c.RA = 0x801A66A0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mm.ReadU32(c.SP + 40);
            c.V0 = c.V0 & 1;
            // When bit 0 of the buffer's first word is set, the word at 12 is cleared and the
            // halfword at buffer offset 24 is added to y. The size at 132 also drops by 1;
            // reaching 0 sets step 5 and returns, skipping the shrink and clamp.
            if (c.V0 != 0)
            {
                c.V0 = mm.ReadU16(c.S2 + 6);
                mm.WriteU32(c.S2 + 12, (uint)0);
                c.A0 = mm.ReadU16(c.SP + 64);
                c.V1 = mm.ReadU16(c.S2 + 132);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - 1;
                mm.WriteU16(c.S2 + 132, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                mm.WriteU16(c.S2 + 6, (ushort)c.V0);
                if (c.V1 == 0)
                {
                    c.V0 = 5;
                    mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                    goto L_80194BF0;
                }
            }
        L_801A66E8:
            c.V0 = mm.ReadU16(c.S2 + 132);
            c.V0 = (uint)((short)(c.V0));
            c.V1 = c.V0;
            if ((int)(c.V0) > (int)(0))
            {
                c.V0 = c.V1 - 32;
                mm.WriteU16(c.S2 + 132, (ushort)c.V0);
            }
            else
            {
                c.V0 = 16;
                mm.WriteU16(c.S2 + 132, (ushort)c.V0);
                c.V0 = 5;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            c.V0 = mm.ReadU16(c.S2 + 132);
            c.V0 = (uint)((short)(c.V0));
            c.S1 = mm.ReadU32(c.S2 + 128);
            c.S4 = mm.ReadU16(c.S2 + 2);
            c.S4 = (uint)((short)(c.S4));
            mm.WriteU32(c.SP + 152, c.V0);
            // In this path values of 225 and above are clamped to 224.
            c.V0 = ((int)(c.V0) < (int)(225)) ? 1u : 0u;
        L_ClampSize:
            if (c.V0 == 0)
            {
                c.V0 = 224;
                mm.WriteU32(c.SP + 152, c.V0);
            }
            c.V0 = 224;
            // Uses the low 16 bits of the stored size as a half-width around the entity. With
            // x=100 and size 16, the left corners get 84 and the right corners 116; y is handled
            // the same way.
            c.V0 = mm.ReadU16(c.SP + 152);
            c.V1 = c.S4 - c.V0;
            c.A0 = c.V0 + c.S4;
            mm.WriteU16(c.S1 + 32, (ushort)c.V1);
            mm.WriteU16(c.S1 + 8, (ushort)c.V1);
            mm.WriteU16(c.S1 + 44, (ushort)c.A0);
            mm.WriteU16(c.S1 + 20, (ushort)c.A0);
            c.S4 = mm.ReadU16(c.S2 + 6);
            c.S4 = (uint)((short)(c.S4));
            c.V1 = c.S4 - c.V0;
            c.V0 = c.V0 + c.S4;
            mm.WriteU16(c.S1 + 22, (ushort)c.V1);
            mm.WriteU16(c.S1 + 10, (ushort)c.V1);
            mm.WriteU16(c.S1 + 46, (ushort)c.V0);
            mm.WriteU16(c.S1 + 34, (ushort)c.V0);
            goto L_80194BF0;
        L_801A6778:
            c.A0 = mm.ReadU32(c.S2 + 100);
            c.V0 = 0x80040000;
            c.V0 = mm.ReadU32((c.V0-14412) + 0);
            c.RA = 0x801A6790;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mm.ReadU16(c.S2 + 44);
            c.V0 = mm.ReadU16(c.S2 + 6);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 - 4;
            mm.WriteU16(c.S2 + 6, (ushort)c.V0);
            mm.WriteU16(c.S2 + 44, (ushort)c.V1);
        L_801A67A8:
            c.V1 = mm.ReadU16(c.S2 + 48);
            c.V0 = (c.V1 < 17) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 1;
                c.V0 = 0x80040000;
                // For those values, a nonzero word at 0x80040000-13920 stores 23 at offset 48, 3
                // at 38 and an address at 40, and clears 80 and 82.
                c.V0 = mm.ReadU32((c.V0-13920) + 0);
                c.V1 = 23;
                if (c.V0 != 0)
                {
                    mm.WriteU16(c.S2 + 48, (ushort)c.V1);
                    mm.WriteU16(c.S2 + 48, (ushort)c.V1);
                    c.V1 = mm.ReadU16(c.S2 + 48);
                    c.V0 = 3;
                    mm.WriteU16(c.S2 + 38, (ushort)c.V0);
                    c.V0 = 0x801A0000;
                    c.V0 = c.V0 - 5168;
                    mm.WriteU32(c.S2 + 40, c.V0);
                    c.V0 = 16;
                    mm.WriteU16(c.S2 + 82, (ushort)0);
                    mm.WriteU16(c.S2 + 80, (ushort)0);
                    goto L_FinishFrame;
                }
                // When that word is zero, offset 48 takes the table entry for its current value,
                // without bit 0x8000, and byte 109 is set to 16; the step is reset to 0 here too.
                c.V0 = 11;
                mm.WriteU16(c.S2 + 38, (ushort)c.V0);
                c.V0 = 0x801A0000;
                c.V0 = c.V0 - 388;
                mm.WriteU32(c.S2 + 40, c.V0);
                c.V0 = mm.ReadU16(c.S2 + 48);
                c.V1 = 16;
                mm.WriteU16(c.S2 + 82, (ushort)0);
                mm.WriteU16(c.S2 + 80, (ushort)0);
                mm.WriteU8(c.S2 + 109, (byte)c.V1);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mm.ReadU16(c.At + 9012);
                mm.WriteU16(c.S2 + 44, (ushort)0);
                mm.WriteU16(c.S2 + 48, (ushort)c.V0);
                goto L_80194BF0;
            }
            c.V0 = c.V1 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mm.ReadU16(c.At + 9012);
            // Keeps the entry's low 12 bits; 128 and above are reduced by 128 and pick 10 and a
            // different address at 40. An entry of 0x085 has low bits 133, stores 5, and ends up
            // as 0x8005.
            c.V1 = c.V0 & 0xFFF;
            mm.WriteU16(c.S2 + 48, (ushort)c.V0);
            c.V0 = ((int)(c.V1) < (int)(128)) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 3;
                mm.WriteU16(c.S2 + 38, (ushort)c.V0);
                c.V0 = 0x801A0000;
                c.V0 = c.V0 - 5168;
                mm.WriteU32(c.S2 + 40, c.V0);
                mm.WriteU16(c.S2 + 82, (ushort)0);
                mm.WriteU16(c.S2 + 80, (ushort)0);
            }
            else
            {
                c.V0 = 3;
                c.V1 = c.V1 - 128;
                c.V0 = 10;
                mm.WriteU16(c.S2 + 38, (ushort)c.V0);
                c.V0 = 0x801A0000;
                c.V0 = c.V0 - 2588;
                mm.WriteU32(c.S2 + 40, c.V0);
            }
            mm.WriteU16(c.S2 + 48, (ushort)c.V1);
            c.V1 = mm.ReadU16(c.S2 + 48);
            c.V0 = 16;
        L_FinishFrame:
            mm.WriteU8(c.S2 + 109, (byte)c.V0);
            mm.WriteU16(c.S2 + 44, (ushort)0);
            c.V1 = c.V1 | 0x8000;
            mm.WriteU16(c.S2 + 48, (ushort)c.V1);
        L_80194BF0:
            c.RA = mm.ReadU32(c.SP + 228);
            c.FP = mm.ReadU32(c.SP + 224);
            c.S7 = mm.ReadU32(c.SP + 220);
            c.S6 = mm.ReadU32(c.SP + 216);
            c.S5 = mm.ReadU32(c.SP + 212);
            c.S4 = mm.ReadU32(c.SP + 208);
            c.S3 = mm.ReadU32(c.SP + 204);
            c.S2 = mm.ReadU32(c.SP + 200);
            c.S1 = mm.ReadU32(c.SP + 196);
            c.S0 = mm.ReadU32(c.SP + 192);
            c.SP = c.SP + 232;
        }
    }
}
