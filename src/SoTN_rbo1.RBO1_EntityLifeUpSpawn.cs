/*
 * Runs one update of a step-driven object whose address arrives in A0. The unsigned 16-bit step at
 * offset 44 picks a handler through a jump table, and a step of 7 or more returns at once. One
 * handler sets up a chain of linked 52-byte records. Later handlers rotate, scale and project
 * those records with the SoTN_main geometry calls, fit a square around the object, and move it
 * down with a collision query. The last handlers pick animation data from a halfword table and set
 * the step back to 0. Object fields keep the state between calls: a timer at 134, a counter at
 * 136, a size at 132 and record pointers at 124 and 128.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Interrupts;


namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_EntityLifeUpSpawn(CpuContext c, IMemory m)
        {
            // The handlers use PSMemory's typed reads and writes, so an IMemory of any other type
            // makes this cast throw.
            var mem = (PSMemory)m;
            // Reserves a 232-byte frame. Saved registers go at 192..228. The matrix is at 112, the
            // work vectors are at 80..104 and 144..156, a group counter is at 160, and outgoing
            // stack arguments are at 16..36.
            c.SP = c.SP - 232;
            mem.WriteU32(c.SP + 200, c.S2);
            // S2 holds the object address for every handler. The set-up handler later reuses S2 as
            // a plain counter, but only after its last object access.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 228, c.RA);
            mem.WriteU32(c.SP + 224, c.FP);
            mem.WriteU32(c.SP + 220, c.S7);
            mem.WriteU32(c.SP + 216, c.S6);
            mem.WriteU32(c.SP + 212, c.S5);
            mem.WriteU32(c.SP + 208, c.S4);
            mem.WriteU32(c.SP + 204, c.S3);
            mem.WriteU32(c.SP + 196, c.S1);
            mem.WriteU32(c.SP + 192, c.S0);
            // The comparison is unsigned, so only steps 0..6 reach the table and any larger value
            // leaves through the epilogue.
            c.V1 = mem.ReadU16(c.S2 + 44);
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 != 0) goto L_80194194;
            c.V0 = c.V1 << 2;
            goto L_80195e34;
        L_80194194:
            c.V0 = c.V1 << 2;
            // The table entry address is a fixed base plus step*4 plus 8124, so step 3 reads the
            // word 12 bytes past step 0's entry.
            c.At = 2149122048;
            c.At = (uint)((int)c.At + (int)c.V0);
            c.V0 = mem.ReadU32(c.At + 8124);
            var target1 = c.V0;
            // The seven known entry values are split into two ranges, and each matched value jumps
            // to its handler label.
            if (target1 <= 2149190912) {
                if (target1 == 2149190220) goto L_80194214;
                if (target1 == 2149190836) goto L_80194384;
                if (target1 == 2149190912) goto L_80194704;
            } else {
                if (target1 == 2149191704) goto L_80194898;
                if (target1 == 2149191840) goto L_80194940;
                if (target1 == 2149191984) goto L_801949f4;
                if (target1 == 2149192032) goto L_80194b64;
            }
            // A table value matching no label is passed to Dispatcher.Call as a code address, and
            // the method then returns directly.
            Dispatcher.Call(c, m, c.V0);
            return;
        L_80194214:
            c.A0 = 2149056512;
            c.A0 = (uint)((int)c.A0 + 1112);
            c.RA = 2149190236;
            RBO1_InitializeEntity(c, m);
            // Sets halfword 84 to 2 and halfword 86 to 0. It then calls the function whose address
            // is stored in a fixed global word, passing A0=4 and A1=385.
            c.A0 = 4;
            c.V0 = 2;
            mem.WriteU16(c.S2 + 84, (ushort)c.V0);
            mem.WriteU16(c.S2 + 86, (ushort)0);
            c.V0 = unchecked(2147745792 - 14368);
            c.V0 = mem.ReadU32(c.V0);
            c.A1 = 385;
            c.RA = 2149190272;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result so that 0xFFFF compares equal to -1.
            c.V0 = ((c.V0 & 0xffff) << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = unchecked((uint)-1);
            // A result of -1 sets the step to 6 and ends the call without building anything.
            if (c.A0 != c.V0) goto L_801942ec;
            c.V0 = c.A0 << 1;
            c.V0 = 6;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_80195e34;
        L_801942ec:
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = (uint)((int)c.V1 + 28652);
            c.S1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V1 = 8388608;
            // Keeps the index at 100 for the handler at L_801949f4, keeps the first record at 128
            // for the quad code, and sets bit 23 in the flags word at 52.
            mem.WriteU32(c.S2 + 100, c.A0);
            mem.WriteU32(c.S2 + 128, c.S1);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52, c.V0);
            c.V0 = 26;
            // Fills the first record's fixed fields. Every vertex coordinate slot is seeded from
            // the halfword at object offset 2, and the quad code at L_SetQuad later rewrites them.
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 415;
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 63;
            mem.WriteU8(c.S1 + 48, (byte)c.V0);
            mem.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = 192;
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            mem.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = 255;
            mem.WriteU8(c.S1 + 36, (byte)0);
            mem.WriteU8(c.S1 + 12, (byte)0);
            mem.WriteU8(c.S1 + 49, (byte)c.V0);
            mem.WriteU8(c.S1 + 37, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 2);
            c.S0 = 0;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            mem.WriteU16(c.S1 + 32, (ushort)c.V0);
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            mem.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 2);
            c.V0 = 192;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 51;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            mem.WriteU16(c.S1 + 46, (ushort)c.V1);
            mem.WriteU16(c.S1 + 34, (ushort)c.V1);
            mem.WriteU16(c.S1 + 22, (ushort)c.V1);
            mem.WriteU16(c.S1 + 10, (ushort)c.V1);
            // The word at offset 0 of a record links to the next record. The record after the
            // first is saved at 124 as the start of the piece chain.
            c.S1 = mem.ReadU32(c.S1);
            // S3 is the constant 32 that gets written to four byte slots of every piece record.
            c.S3 = 32;
            mem.WriteU32(c.S2 + 124, c.S1);
            c.S6 = 0;
        // Three nested loops run 8 groups, then 3 rows, then 8 pieces, for 192 pieces in all. Each
        // piece uses two linked records, a drawn record and the data record it links to.
        L_801943e0:
            Poll(c, m);
            // S2 becomes a row offset of 0, 1344 and 2688, restarting at 0 for each group. Each
            // value is written to the data record's halfword 46.
            c.S2 = 0;
        L_801943e8:
            Poll(c, m);
            c.S5 = 0;
            c.S4 = c.S2;
        L_801943f4:
            Poll(c, m);
            c.A0 = c.S1;
            c.RA = 2149190512;
            // RBO1_UnkPolyFunc2 runs on the drawn record before its fields are set.
            RBO1_UnkPolyFunc2(c, m);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = 26;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 404;
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 16;
            mem.WriteU8(c.S1 + 48, (byte)c.V0);
            mem.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = 80;
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            mem.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = 96;
            mem.WriteU8(c.S1 + 49, (byte)c.V0);
            mem.WriteU8(c.S1 + 37, (byte)c.V0);
            c.V0 = 4096;
            mem.WriteU8(c.S1 + 36, (byte)0);
            mem.WriteU8(c.S1 + 12, (byte)0);
            mem.WriteU8(c.S1 + 40, (byte)c.S3);
            mem.WriteU8(c.S1 + 28, (byte)c.S3);
            mem.WriteU8(c.S1 + 16, (byte)c.S3);
            mem.WriteU8(c.S1 + 4, (byte)c.S3);
            mem.WriteU8(c.S1 + 41, (byte)0);
            mem.WriteU8(c.S1 + 29, (byte)0);
            mem.WriteU8(c.S1 + 17, (byte)0);
            mem.WriteU8(c.S1 + 5, (byte)0);
            mem.WriteU8(c.S1 + 42, (byte)0);
            mem.WriteU8(c.S1 + 30, (byte)0);
            mem.WriteU8(c.S1 + 18, (byte)0);
            mem.WriteU8(c.S1 + 6, (byte)0);
            // Fills the linked data record. Scale at 32/34 is 4096. Angle at 26 is the piece
            // number shifted left by 9, so piece 3 gets 1536. Velocity at 12 is 4294639616, which
            // is -327680 as a signed word. The high half of the position at 20 is 128.
            mem.WriteU16(c.V1 + 34, (ushort)c.V0);
            mem.WriteU16(c.V1 + 32, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = ((c.S5 & 0xffff) << 9);
            mem.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S1);
            mem.WriteU16(c.V0 + 44, (ushort)0);
            c.V0 = mem.ReadU32(c.S1);
            mem.WriteU16(c.V0 + 46, (ushort)c.S4);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = 4294639616;
            mem.WriteU32(c.V1 + 12, c.V0);
            c.V0 = mem.ReadU32(c.S1);
            mem.WriteU32(c.V0 + 16, 0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = 128;
            mem.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S1);
            mem.WriteU16(c.V0 + 10, (ushort)0);
            c.V0 = 192;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 115;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            // Steps to the data record, clears the bit with value 2 in its halfword 50, then steps
            // past it to the next piece.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU16(c.S1 + 50);
            c.S5 = (uint)((int)c.S5 + 1);
            c.V0 = c.V0 & 65533;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
            c.S1 = mem.ReadU32(c.S1);
            if (c.V0 != 0) goto L_801943f4;
            // After 8 pieces the row ends, and three rows make one group.
            c.S6 = (uint)((int)c.S6 + 1);
            c.V0 = (uint)((int)c.S6 < 3 ? 1 : 0);
            if (c.V0 == 0) goto L_80194700;
            c.S2 = (uint)((int)c.S2 + 1344);
            goto L_801943e8;
        L_80194700:
            c.S2 = (uint)((int)c.S2 + 1344);
            // S6 is cleared here because the row loop counts it up again for each of the 8 groups.
            c.S0 = (uint)((int)c.S0 + 1);
            c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
            c.S6 = 0;
            if (c.V0 != 0) goto L_801943e0;
            // After all 192 pieces, calls the function stored in another fixed global word with
            // A0=2002. This handler leaves the step unchanged.
            c.V0 = unchecked(2147745792 - 14372);
            c.V0 = mem.ReadU32(c.V0);
            c.A0 = 2002;
            c.RA = 2149190828;
            Dispatcher.Call(c, m, c.V0);
            goto L_80195e34;
        L_80194384:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 134);
            c.V1 = 2;
            if (c.V0 != 0) goto L_CountDown;
            c.V0 = mem.ReadU16(c.S2 + 136);
            mem.WriteU16(c.S2 + 134, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 136, (ushort)c.V0);
        L_CountDown:
            c.V0 = mem.ReadU16(c.S2 + 134);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 136);
            c.V0 = c.V0 - 1;
            // While the counter is below 8 the code goes straight to rendering. At 8 the counter
            // is pinned back to 7 and the step advances, and rendering still runs this call.
            c.V1 = (uint)((int)c.V1 < 8 ? 1 : 0);
            mem.WriteU16(c.S2 + 134, (ushort)c.V0);
            if (c.V1 != 0) goto L_80194704;
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V1 = 7;
            mem.WriteU16(c.S2 + 136, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        L_80194704:
            c.A0 = 512;
            c.RA = 2149190920;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.S6 = 0;
            // Stack word 160 counts how many groups this call have dropped below height 8.
            mem.WriteU32(c.SP + 160, 0);
            c.RA = 2149190940;
            SoTN_main.SetGeomOffset(c, m);
            // Renders counter+1 groups, starting from the first piece at 124. A counter of 7
            // covers all 8 groups, and a negative counter skips the loop.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 136);
            c.S1 = mem.ReadU32(c.S2 + 124);
            c.V0 = c.V0 + 1;
            c.T0 = c.SP + 96;
            if ((int)c.V0 <= 0) goto L_SpinDone;
            c.S3 = c.SP + 112;
            mem.WriteU32(c.SP + 168, c.T0);
        L_SpinLoop:
            Poll(c, m);
            // Height is 32-bit fixed point, with the high half at 20 and the low half at 22, and
            // the velocity at 12 is added to it. A velocity of -327680 lowers the high half by 5
            // per call.
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 20);
            c.A0 = (uint)(short)mem.ReadU16(c.V1 + 22);
            c.A1 = mem.ReadU32(c.V1 + 12);
            c.V0 = c.V0 << 16;
            c.S4 = c.A0 + c.V0;
            c.S4 = c.S4 + c.A1;
            mem.WriteU16(c.V1 + 22, (ushort)c.S4);
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = (uint)((int)c.S4 >> 16);
            mem.WriteU16(c.V0 + 20, (ushort)c.V1);
            c.A1 = mem.ReadU32(c.S1);
            c.A0 = mem.ReadU32(c.A1 + 12);
            // While the velocity is below -16384, 14336 is added to it. Starting from -327680 it
            // reaches -12288 after 22 calls and then stays fixed.
            c.V0 = (uint)((int)c.A0 < -16384 ? 1 : 0);
            c.S4 = c.V1;
            if (c.V0 == 0) goto L_SpeedOk;
            c.V0 = c.A0 + 14336;
            mem.WriteU32(c.A1 + 12, c.V0);
        L_SpeedOk:
            c.V0 = mem.ReadU32(c.S1);
            // A group whose height is under 8 counts as finished. This adds 4 to the size at 132
            // and hides the group.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 20);
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            c.V1 = 8;
            if (c.V0 == 0) goto L_RingsStart;
            c.T0 = mem.ReadU32(c.SP + 160);
            c.T0 = c.T0 + 1;
            mem.WriteU32(c.SP + 160, c.T0);
            c.V0 = mem.ReadU16(c.S2 + 132);
            // Hides 48 records, the 24 pieces of one group, by writing 8 to halfword 50. It steps
            // 52 bytes at a time rather than following links, so the group's records must be
            // consecutive.
            c.S0 = 47;
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.S2 + 132, (ushort)c.V0);
        L_HideLoop:
            Poll(c, m);
            mem.WriteU16(c.S1 + 50, (ushort)c.V1);
            c.S0 = c.S0 - 1;
            c.S1 = c.S1 + 52;
            if ((int)c.S0 >= 0) goto L_HideLoop;
            goto L_NextSpin;
        L_RingsStart:
            c.S5 = 0;
            c.FP = c.SP + 152;
            c.S7 = c.SP + 156;
        L_RingLoop:
            Poll(c, m);
            // Copies the data record's angles at 44, 46 and 26 into the vector at SP+88, which
            // RotMatrix turns into the matrix at SP+112.
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU16(c.V0 + 44);
            mem.WriteU16(c.SP + 88, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU16(c.V0 + 46);
            mem.WriteU16(c.SP + 90, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S1);
            c.A0 = c.SP + 88;
            c.V0 = mem.ReadU16(c.V0 + 26);
            c.A1 = c.S3;
            mem.WriteU16(c.SP + 92, (ushort)c.V0);
            c.RA = 2149191212;
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S3;
            c.A1 = mem.ReadU32(c.SP + 168);
            c.V0 = 512;
            // Uses a translation of (0, 0, 512) for projecting the group's centre.
            mem.WriteU32(c.SP + 96, 0);
            mem.WriteU32(c.SP + 100, 0);
            mem.WriteU32(c.SP + 104, c.V0);
            c.RA = 2149191240;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S3;
            c.RA = 2149191248;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S3;
            c.RA = 2149191256;
            SoTN_main.SetTransMatrix(c, m);
            // Projects the point (height, 0, 0) to screen coordinates at SP+80. The return value
            // is kept in S0 for the depth term below.
            c.A0 = c.SP + 144;
            c.A1 = c.SP + 80;
            c.A2 = c.FP;
            c.A3 = c.S7;
            mem.WriteU16(c.SP + 144, (ushort)c.S4);
            mem.WriteU16(c.SP + 146, (ushort)0);
            mem.WriteU16(c.SP + 148, (ushort)0);
            c.RA = 2149191288;
            SoTN_main.RotTransPers(c, m);
            // Rebuilds the matrix from an angle vector at a fixed address.
            c.A0 = 2149056512;
            c.A0 = (uint)((int)c.A0 + 5500);
            c.A1 = c.S3;
            c.S0 = c.V0;
            c.RA = 2149191308;
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S3;
            // The translation is the projected point minus the object position, with a depth of
            // the return value's low 16 bits, signed, times 4. A return of 100 gives 400.
            c.S0 = c.S0 << 16;
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 80);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.A1 = mem.ReadU32(c.SP + 168);
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 96, c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 82);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.S0 = (uint)((int)c.S0 >> 14);
            mem.WriteU32(c.SP + 104, c.S0);
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 100, c.V0);
            c.RA = 2149191364;
            SoTN_main.TransMatrix(c, m);
            // Scales the matrix by the data record's halfwords 32 and 34 on X and Y, with a unit
            // 4096 on Z.
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32);
            c.A0 = c.S3;
            mem.WriteU32(c.SP + 96, c.V0);
            c.V0 = mem.ReadU32(c.S1);
            c.A1 = mem.ReadU32(c.SP + 168);
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34);
            c.V0 = 4096;
            mem.WriteU32(c.SP + 104, c.V0);
            mem.WriteU32(c.SP + 100, c.V1);
            c.RA = 2149191412;
            SoTN_main.ScaleMatrix(c, m);
            c.A0 = c.S3;
            c.RA = 2149191420;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S3;
            c.RA = 2149191428;
            SoTN_main.SetTransMatrix(c, m);
            // Projects four fixed vertex vectors. The screen results go to the drawn record's
            // coordinate slots at 8, 20, 32 and 44, and the pointers beyond A3 are passed on the
            // stack.
            c.A0 = 2149056512;
            c.A0 = (uint)((int)c.A0 + 5424);
            c.A1 = 2149056512;
            c.A1 = (uint)((int)c.A1 + 5432);
            c.A2 = 2149056512;
            c.A2 = (uint)((int)c.A2 + 5440);
            c.A3 = 2149056512;
            c.A3 = (uint)((int)c.A3 + 5448);
            c.V0 = c.S1 + 8;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.S1 + 20;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = c.S1 + 32;
            mem.WriteU32(c.SP + 24, c.V0);
            c.V0 = c.S1 + 44;
            mem.WriteU32(c.SP + 28, c.V0);
            mem.WriteU32(c.SP + 32, c.FP);
            mem.WriteU32(c.SP + 36, c.S7);
            c.RA = 2149191504;
            SoTN_main.RotTransPers4(c, m);
            // Advances the piece each call. Both scales drop by 16, so 4096 becomes 3936 after 10
            // calls. The angles at 26, 44 and 46 grow by 8, 16 and 32.
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU16(c.V1 + 34);
            c.V0 = c.V0 - 16;
            mem.WriteU16(c.V1 + 34, (ushort)c.V0);
            mem.WriteU16(c.V1 + 32, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU16(c.V1 + 26);
            c.V0 = c.V0 + 8;
            mem.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU16(c.V1 + 44);
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.V1 + 44, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU16(c.V1 + 46);
            c.S5 = (uint)((int)c.S5 + 1);
            c.V0 = c.V0 + 32;
            mem.WriteU16(c.V1 + 46, (ushort)c.V0);
            // Two link hops move from this piece's drawn record to the next piece's drawn record.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = (uint)((int)c.S5 < 24 ? 1 : 0);
            c.S1 = mem.ReadU32(c.S1);
            if (c.V0 != 0) goto L_RingLoop;
        L_NextSpin:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 136);
            c.S6 = (uint)((int)c.S6 + 1);
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.S6 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) goto L_SpinLoop;
        L_SpinDone:
            c.T0 = mem.ReadU32(c.SP + 160);
            c.V0 = 8;
            if (c.T0 != c.V0) goto L_SpinSize;
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        L_SpinSize:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.S1 = mem.ReadU32(c.S2 + 128);
            c.S4 = (uint)(short)mem.ReadU16(c.S2 + 2);
            mem.WriteU32(c.SP + 152, c.V0);
            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
            goto L_ClampSize;
        L_80194898:
            c.RA = 2149191712;
            // Calls func_80198910 with no argument set up here.
            func_80198910(c, m);
            c.A2 = c.SP + 40;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.V0 = mem.ReadU32(c.S2 + 12);
            c.A1 = mem.ReadU16(c.S2 + 6);
            // Adds 8192 to the velocity at 12. It then calls a fixed global function with the
            // object x, y+4 as a signed halfword, the result buffer at SP+40 and 0.
            c.V0 = c.V0 + 8192;
            c.A1 = c.A1 + 4;
            c.A1 = c.A1 << 16;
            mem.WriteU32(c.S2 + 12, c.V0);
            c.V0 = unchecked(2147745792 - 14404);
            c.V0 = mem.ReadU32(c.V0);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149191768;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 40);
            // Bit 0 of the first result word signals a hit. On a hit, y grows by the halfword at
            // SP+64, the velocity is cleared and the size is decremented.
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) goto L_80194940;
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU32(c.S2 + 12, 0);
            c.A0 = mem.ReadU16(c.SP + 64);
            c.V1 = mem.ReadU16(c.S2 + 132);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.S2 + 132, (ushort)c.V1);
            // Only the low 16 bits are tested. When the decremented size reaches 0, the step
            // becomes 5 and the call ends.
            c.V1 = c.V1 << 16;
            mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            if (c.V1 != 0) goto L_80194940;
            c.V0 = 5;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_80195e34;
        L_80194940:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.V1 = c.V0;
            if ((int)c.V0 <= 0) goto L_ShrinkDone;
            c.V0 = c.V1 - 32;
            mem.WriteU16(c.S2 + 132, (ushort)c.V0);
            goto L_ShrinkSize;
        L_ShrinkDone:
            c.V0 = 16;
            mem.WriteU16(c.S2 + 132, (ushort)c.V0);
            c.V0 = 5;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        L_ShrinkSize:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.S1 = mem.ReadU32(c.S2 + 128);
            c.S4 = (uint)(short)mem.ReadU16(c.S2 + 2);
            mem.WriteU32(c.SP + 152, c.V0);
            // On the shrink path the limit is 225.
            c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
        L_ClampSize:
            if (c.V0 != 0) goto L_SetQuad;
            c.V0 = 224;
            mem.WriteU32(c.SP + 152, c.V0);
        L_SetQuad:
            c.V0 = mem.ReadU16(c.SP + 152);
            c.V1 = c.S4 - c.V0;
            c.A0 = c.V0 + c.S4;
            mem.WriteU16(c.S1 + 32, (ushort)c.V1);
            mem.WriteU16(c.S1 + 8, (ushort)c.V1);
            mem.WriteU16(c.S1 + 44, (ushort)c.A0);
            mem.WriteU16(c.S1 + 20, (ushort)c.A0);
            c.S4 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.V1 = c.S4 - c.V0;
            c.V0 = c.V0 + c.S4;
            mem.WriteU16(c.S1 + 22, (ushort)c.V1);
            mem.WriteU16(c.S1 + 10, (ushort)c.V1);
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            mem.WriteU16(c.S1 + 34, (ushort)c.V0);
            goto L_80195e34;
        L_801949f4:
            c.A0 = mem.ReadU32(c.S2 + 100);
            c.V0 = unchecked(2147745792 - 14412);
            c.V0 = mem.ReadU32(c.V0);
            c.RA = 2149192008;
            Dispatcher.Call(c, m, c.V0);
            // Advances the step and moves y up by 4, then falls into the animation code in the
            // same call.
            c.V1 = mem.ReadU16(c.S2 + 44);
            c.V0 = mem.ReadU16(c.S2 + 6);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 - 4;
            mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            mem.WriteU16(c.S2 + 44, (ushort)c.V1);
        L_80194b64:
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = (uint)(c.V1 < 17 ? 1 : 0);
            if (c.V0 != 0) goto L_AnimStep;
            c.V0 = unchecked(2147745792 - 13920);
            c.V0 = mem.ReadU32(c.V0);
            c.V1 = 23;
            if (c.V0 == 0) goto L_AnimEnd;
            // With the global word set, the value becomes 23 and the apply code stores it as 23
            // with bit 15 set.
            mem.WriteU16(c.S2 + 48, (ushort)c.V1);
            mem.WriteU16(c.S2 + 48, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = 3;
            mem.WriteU16(c.S2 + 38, (ushort)c.V0);
            c.V0 = 2149187584;
            c.V0 = c.V0 - 24708;
            mem.WriteU32(c.S2 + 40, c.V0);
            c.V0 = 16;
            mem.WriteU16(c.S2 + 82, (ushort)0);
            mem.WriteU16(c.S2 + 80, (ushort)0);
            goto L_AnimApply;
        L_AnimEnd:
            c.V0 = 11;
            mem.WriteU16(c.S2 + 38, (ushort)c.V0);
            c.V0 = 2149187584;
            c.V0 = c.V0 - 19928;
            mem.WriteU32(c.S2 + 40, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 48);
            c.V1 = 16;
            mem.WriteU16(c.S2 + 82, (ushort)0);
            mem.WriteU16(c.S2 + 80, (ushort)0);
            mem.WriteU8(c.S2 + 109, (byte)c.V1);
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = (uint)((int)c.At + (int)c.V0);
            c.V0 = mem.ReadU16(c.At + 5456);
            mem.WriteU16(c.S2 + 44, (ushort)0);
            mem.WriteU16(c.S2 + 48, (ushort)c.V0);
            goto L_80195e34;
        L_AnimStep:
            c.V0 = c.V1 << 1;
            c.At = 2149056512;
            c.At = (uint)((int)c.At + (int)c.V0);
            c.V0 = mem.ReadU16(c.At + 5456);
            c.V1 = c.V0 & 4095;
            mem.WriteU16(c.S2 + 48, (ushort)c.V0);
            // Entries under 128 select set 3 and clear 80/82. Larger entries subtract 128 and
            // select set 10, so 130 becomes 2 with set 10, and 80/82 are left as they are.
            c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
            if (c.V0 == 0) goto L_AnimSecondSet;
            c.V0 = 3;
            mem.WriteU16(c.S2 + 38, (ushort)c.V0);
            c.V0 = 2149187584;
            c.V0 = c.V0 - 24708;
            mem.WriteU32(c.S2 + 40, c.V0);
            mem.WriteU16(c.S2 + 82, (ushort)0);
            mem.WriteU16(c.S2 + 80, (ushort)0);
            goto L_AnimFrame;
        L_AnimSecondSet:
            c.V1 = c.V1 - 128;
            c.V0 = 10;
            mem.WriteU16(c.S2 + 38, (ushort)c.V0);
            c.V0 = 2149187584;
            c.V0 = c.V0 - 22128;
            mem.WriteU32(c.S2 + 40, c.V0);
        L_AnimFrame:
            mem.WriteU16(c.S2 + 48, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = 16;
        L_AnimApply:
            mem.WriteU8(c.S2 + 109, (byte)c.V0);
            mem.WriteU16(c.S2 + 44, (ushort)0);
            c.V1 = c.V1 | 32768;
            mem.WriteU16(c.S2 + 48, (ushort)c.V1);
        L_80195e34:
            c.RA = mem.ReadU32(c.SP + 228);
            c.FP = mem.ReadU32(c.SP + 224);
            c.S7 = mem.ReadU32(c.SP + 220);
            c.S6 = mem.ReadU32(c.SP + 216);
            c.S5 = mem.ReadU32(c.SP + 212);
            c.S4 = mem.ReadU32(c.SP + 208);
            c.S3 = mem.ReadU32(c.SP + 204);
            c.S2 = mem.ReadU32(c.SP + 200);
            c.S1 = mem.ReadU32(c.SP + 196);
            c.S0 = mem.ReadU32(c.SP + 192);
            c.SP = c.SP + 232;
        }
    }
}
