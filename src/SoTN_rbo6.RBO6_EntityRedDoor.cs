/*
 * Runs one per-frame update of the entity whose record is passed in A0 and kept in S1. The
 * halfword at offset 0x2C selects a handler through a jump table. A handler can write a new value
 * there, move the angle at 0x84 in steps of 0x20, write the globals at 0x80072EF4 and 0x80072EFC,
 * or set or clear the 0x8 bit in the records of a linked list. That list holds 52-byte records and
 * starts at the slot picked by the index at 0x64. After the handler, a shared tail lays out every
 * list record from the angle, and then writes four halfwords from a table into a buffer. In every
 * handler and in the tail, the 0x100 bit of the halfword at 0x30 picks between two variants with
 * opposite signs and different limits.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_EntityRedDoor(CpuContext c, IMemory m)
        {
            PSMemory r = (PSMemory)m;
            // Reserves a 64-byte frame and saves RA, FP and S0 to S7, because the body overwrites
            // all of them. The exits through block199 restore them in reverse. S1 holds the entity
            // pointer for the whole function, because the calls below change A0.
            c.SP = c.SP + 0xFFFFFFC0;
            r.WriteU32(c.SP + 0x1C, c.S1);
            c.S1 = c.A0;
            r.WriteU32(c.SP + 0x3C, c.RA);
            r.WriteU32(c.SP + 0x38, c.FP);
            r.WriteU32(c.SP + 0x34, c.S7);
            r.WriteU32(c.SP + 0x30, c.S6);
            r.WriteU32(c.SP + 0x2C, c.S5);
            r.WriteU32(c.SP + 0x28, c.S4);
            r.WriteU32(c.SP + 0x24, c.S3);
            r.WriteU32(c.SP + 0x20, c.S2);
            r.WriteU32(c.SP + 0x18, c.S0);
            // The halfword at 0x2C is the step value that the handlers compare and rewrite. Values
            // of 6 and above skip the jump table entirely.
            c.V1 = r.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V1 < 6 ? 1u : 0;
            if (c.V0 == 0) { goto block1; } else { goto block2; }
            block1:
            c.V0 = c.V1 << 2;
            goto block100;
            block2:
            c.V0 = c.V1 << 2;
            // The table starts at 0x801A0000 - 0x3074 = 0x8019CF8C with 4-byte entries. Step 3,
            // for example, reads the word at 0x8019CF98.
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = r.ReadU32(c.At - 0x3074);
            switch (c.V0)
            {
                // An address that matches none of the six handlers below is called through the
                // dispatcher, and the function returns at once without the shared tail.
                default: Dispatcher.Call(c, m, c.V0); return;
                case 0x801A7CF8: goto block3;
                case 0x801A8044: goto block40;
                case 0x801A81D0: goto block60;
                case 0x801A8280: goto block70;
                case 0x801A82CC: goto block75;
                case 0x801A8314: goto block80;
            }
            block3:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x51C;
            c.RA = 0x801A7D08;
            SoTN_rbo6.RBO6_InitializeEntity(c, m);
            c.V0 = 0x7;
            r.WriteU16(c.S1 + 0x54, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 1;
            r.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFFu));
            // 0x24 gets the halfword at 0x800733FC minus 0x20. The loop below also stores that
            // same derived value into offset 0x26 of each list record.
            c.V0 = 0x80070000;
            c.V0 = r.ReadU16(c.V0 + 0x33FC);
            c.V1 = r.ReadU16(c.S1 + 0x30);
            r.WriteU16(c.S1 + 0x14, (ushort)(0 & 0xFFFFu));
            c.V0 = c.V0 - 0x20;
            r.WriteU16(c.S1 + 0x24, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = r.ReadU16(c.S1 + 0x06);
            c.V1 = c.V1 & 0x100;
            // 0x06 is raised by 0x1F here. The list setup below recovers the old value as A3 = new
            // - 0x1F and uses A2 = new + 0x1F, so the records span the old value plus 0 to 0x3E.
            c.V0 = c.V0 + 0x1F;
            if (c.V1 == 0) { goto block4; } else { goto block5; }
            block4:
            r.WriteU16(c.S1 + 0x06, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x4;
            goto block6;
            block5:
            r.WriteU16(c.S1 + 0x06, (ushort)(c.V0 & 0xFFFFu));
            // With the 0x100 bit set, 0x86 becomes -4 (0xFFFC); otherwise it is 4. 0x86 is then
            // added to 0x02, so a start value of 0x100 becomes 0x104 or 0xFC. The tail later
            // subtracts 0x86 again.
            c.V0 = 0xFFFFFFFC;
            block6:
            r.WriteU16(c.S1 + 0x86, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = r.ReadU16(c.S1 + 0x02);
            c.V1 = r.ReadU16(c.S1 + 0x86);
            c.A0 = 4;
            c.V0 = c.V0 + c.V1;
            r.WriteU16(c.S1 + 0x02, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x80040000;
            // Calls the code whose address is stored at 0x8003C7B8, with A0 = 4 and A1 = 3. Its V0
            // result, sign-extended from 16 bits, becomes the list index stored at 0x64.
            c.V0 = r.ReadU32(c.V0 - 0x3848);
            c.A1 = 3;
            c.RA = 0x801A7D7C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFFu;
            // A result of 0xFFFF sign-extends to -1. It is still stored at 0x64, but the entity is
            // then passed to DestroyEntity_rbo6 and the function exits, so neither the shared tail
            // nor the buffer write runs.
            if (c.V0 != c.V1) { goto block7; } else { goto block8; }
            block8:
            r.WriteU32(c.S1 + 0x64, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801A7D98;
            SoTN_rbo6.DestroyEntity_rbo6(c, m);
            goto block199;
            block7:
            r.WriteU32(c.S1 + 0x64, c.V0);
            c.T0 = 0x80180000;
            c.T0 = c.T0 + 0xD30;
            c.S2 = 0;
            c.V1 = r.ReadU32(c.S1 + 0x64);
            c.A0 = r.ReadU16(c.S1 + 0x06);
            // Shifts and adds multiply the index by 52: (i*3*4 + i)*4 = 52*i. The product is added
            // to 0x80086FEC. Index 3, for example, gives 156, so S0 = 0x80087088. The same
            // computation is repeated wherever the list is walked.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            c.A3 = c.A0 - 0x1F;
            c.V0 = r.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            // Sets the 0x800000 bit of the word at 0x34. Both branches store it, whether or not
            // the list pointer is zero.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0) { goto block9; } else { goto block10; }
            block9:
            r.WriteU32(c.S1 + 0x34, c.V0);
            goto block24;
            block10:
            r.WriteU32(c.S1 + 0x34, c.V0);
            c.A2 = c.A0 + 0x1F;
            c.A1 = 0x7F;
            // T0 points at 8-byte rows starting at 0x80180D30, and A0 points at byte 7 of the
            // current row. Both advance by 8 per record, so record n copies row n. Its eight bytes
            // go to record offsets 0x0C, 0x18, 0x24, 0x30, 0x0D, 0x19, 0x25 and 0x31.
            c.A0 = c.T0 + 0x7;
            loop_11:
            Interrupts.Poll(c, m);
            c.V0 = r.ReadU8(c.T0);
            r.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFFu));
            c.V0 = r.ReadU8(c.A0 - 0x6);
            r.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFFu));
            c.V0 = r.ReadU8(c.A0 - 0x5);
            r.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFFu));
            c.V0 = r.ReadU8(c.A0 - 0x4);
            r.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFFu));
            c.V0 = r.ReadU8(c.A0 - 0x3);
            r.WriteU8(c.S0 + 0xD, (byte)(c.V0 & 0xFFu));
            c.V0 = r.ReadU8(c.A0 - 0x2);
            r.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFFu));
            c.V0 = r.ReadU8(c.A0 - 0x1);
            r.WriteU8(c.S0 + 0x25, (byte)(c.V0 & 0xFFu));
            c.V1 = r.ReadU8(c.A0);
            c.V0 = 0x1F;
            r.WriteU16(c.S0 + 0x1A, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x198;
            r.WriteU16(c.S0 + 0xE, (ushort)(c.V0 & 0xFFFFu));
            r.WriteU8(c.S0 + 0x31, (byte)(c.V1 & 0xFFu));
            c.V0 = 0x80070000;
            c.V0 = r.ReadU16(c.V0 + 0x33FC);
            // Offsets 0x0A and 0x16 get A3, the original 0x06 value. Offsets 0x22 and 0x2E get A2,
            // that value plus 0x3E.
            r.WriteU16(c.S0 + 0x16, (ushort)(c.A3 & 0xFFFFu));
            r.WriteU16(c.S0 + 0xA, (ushort)(c.A3 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x2E, (ushort)(c.A2 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x22, (ushort)(c.A2 & 0xFFFFu));
            c.V0 = c.V0 - 0x20;
            // Both branches write 0x26. The path for the first record also repeats the four stores
            // just made, with the same values, so every record ends with the same contents in
            // these fields.
            if (c.S2 != 0) { goto block12; } else { goto block13; }
            block12:
            r.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFFu));
            goto block14;
            block13:
            r.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x16, (ushort)(c.A3 & 0xFFFFu));
            r.WriteU16(c.S0 + 0xA, (ushort)(c.A3 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x2E, (ushort)(c.A2 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x22, (ushort)(c.A2 & 0xFFFFu));
            block14:
            c.V0 = 0x6;
            // 0x32 starts at 6 for every record. Its 0x8 bit is what the later loops test to skip
            // a record.
            r.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x2;
            // A1 = 0x7F is written into twelve bytes: 0x04-0x06, 0x10-0x12, 0x1C-0x1E and
            // 0x28-0x2A. The tail later overwrites them from the angle.
            r.WriteU8(c.S0 + 0x05, (byte)(c.A1 & 0xFFu));
            r.WriteU8(c.S0 + 0x06, (byte)(c.A1 & 0xFFu));
            r.WriteU8(c.S0 + 0x04, (byte)(c.A1 & 0xFFu));
            r.WriteU8(c.S0 + 0x11, (byte)(c.A1 & 0xFFu));
            r.WriteU8(c.S0 + 0x12, (byte)(c.A1 & 0xFFu));
            r.WriteU8(c.S0 + 0x10, (byte)(c.A1 & 0xFFu));
            r.WriteU8(c.S0 + 0x1D, (byte)(c.A1 & 0xFFu));
            r.WriteU8(c.S0 + 0x1E, (byte)(c.A1 & 0xFFu));
            r.WriteU8(c.S0 + 0x1C, (byte)(c.A1 & 0xFFu));
            r.WriteU8(c.S0 + 0x29, (byte)(c.A1 & 0xFFu));
            r.WriteU8(c.S0 + 0x2A, (byte)(c.A1 & 0xFFu));
            // With the 0x100 bit clear, the third record (S2 = 2) gets the 0x8 bit. With it set,
            // the second record (S2 = 1) gets it instead. The other records keep 0x32 = 6.
            if (c.S2 != c.V0) { goto block15; } else { goto block16; }
            block15:
            r.WriteU8(c.S0 + 0x28, (byte)(c.A1 & 0xFFu));
            goto block18;
            block16:
            r.WriteU8(c.S0 + 0x28, (byte)(c.A1 & 0xFFu));
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) { goto block17; }
            c.V0 = 0x1;
            goto block19;
            block17:
            c.V0 = 0x1;
            c.V0 = r.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 | 0x8;
            r.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFFu));
            block18:
            c.V0 = 0x1;
            block19:
            if (c.S2 != c.V0) { goto block20; } else { goto block21; }
            block20:
            c.A0 = c.A0 + 0x8;
            goto block22;
            block21:
            c.A0 = c.A0 + 0x8;
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) { goto block22; }
            c.V0 = r.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 | 0x8;
            r.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFFu));
            block22:
            c.S2 = c.S2 + 0x1;
            // Each record's first word links to the next record, and a zero link ends the loop. No
            // count limit applies here, so every linked record is initialized.
            c.S0 = r.ReadU32(c.S0);
            if (c.S0 == 0) { goto block23; }
            c.T0 = c.T0 + 0x8;
            goto loop_11;
            block23:
            c.T0 = c.T0 + 0x8;
            block24:
            c.A0 = c.S1;
            c.RA = 0x801A7F48;
            // The entity is passed to func_801A7C24, and a zero or non-zero V0 picks the branch.
            // Zero leads to block32, which stores 0xC00 in 0x84 and leaves the step unchanged.
            SoTN_rbo6.func_801A7C24(c, m);
            if (c.V0 == 0) { goto block25; } else { goto block26; }
            block25:
            c.V0 = 0xC00;
            goto block32;
            block26:
            c.V0 = 0xC00;
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) { goto block27; }
            // Calls the code whose address is stored at 0x8003C858, with A0 = 0x642 and A1 = 0x60.
            // With the 0x100 bit clear, the call is made with A2 = -6, and the bit is then tested
            // again. With it set, only the A2 = 6 call runs, and 0x84 ends at 0x800 rather than
            // 0x1000.
            c.A0 = 0x642;
            goto block29;
            block27:
            c.A0 = 0x642;
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0xFFFFFFFA;
            c.RA = 0x801A7F7C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V1 = 0x1000;
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) { goto block28; }
            r.WriteU16(c.S1 + 0x84, (ushort)(c.V1 & 0xFFFFu));
            c.A0 = 0x642;
            block29:
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0x6;
            c.RA = 0x801A7FAC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x800;
            r.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFFu));
            goto block30;
            block28:
            r.WriteU16(c.S1 + 0x84, (ushort)(c.V1 & 0xFFFFu));
            block30:
            c.V0 = 0x4;
            // Sets the step to 4 and clears 0x56 and the words at 0x800733E4 and 0x80072EF4. The
            // word at 0x80072EFC gets 0x18.
            r.WriteU16(c.S1 + 0x2C, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x18;
            r.WriteU16(c.S1 + 0x56, (ushort)(0 & 0xFFFFu));
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x33E4, (uint)(0 & 0xFFFFFFFFu));
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EF4, (uint)(0 & 0xFFFFFFFFu));
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EFC, (uint)(c.V0 & 0xFFFFFFFFu));
            goto block96;
            block32:
            c.V1 = r.ReadU32(c.S1 + 0x64);
            r.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // Sets the 0x8 bit in at most three records. The S2 == 3 check writes the third record
            // and stops, even if more records are linked.
            if (c.S0 == 0) { goto block35; }
            c.S2 = 0;
            c.V1 = 0x3;
            loop_33:
            Interrupts.Poll(c, m);
            c.V0 = r.ReadU16(c.S0 + 0x32);
            c.S2 = c.S2 + 0x1;
            c.V0 = c.V0 | 0x8;
            if (c.S2 == c.V1) { goto block34; }
            r.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFFu));
            c.S0 = r.ReadU32(c.S0);
            if (c.S0 != 0) { goto loop_33; }
            goto block96;
            block34:
            r.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFFu));
            goto block96;
            block35:
            c.S2 = 0;
            goto block96;
            block40:
            c.S0 = 0x80070000;
            // The halfword at 0x800733EC is held in S0 across the call to the code at 0x801A8C44.
            // If it equals the returned V0, the handler does nothing this frame.
            c.S0 = r.ReadU16(c.S0 + 0x33EC);
            c.RA = 0x801A8054;
            Dispatcher.Call(c, m, 0x801A8C44);
            if (c.S0 == c.V0) { goto block41; } else { goto block42; }
            block41:
            c.V0 = 0x19;
            goto block96;
            block42:
            c.V0 = 0x19;
            c.V1 = 0x80070000;
            c.V1 = r.ReadU16(c.V1 + 0x3404);
            // Proceeds only when the halfword at 0x80073404 is 1, or when it is 0x19 and the word
            // at 0x8003C9A0 is non-zero. Every other value falls through to the tail with nothing
            // written.
            if (c.V1 != c.V0) { goto block43; } else { goto block44; }
            block43:
            c.V0 = 0x1;
            goto block45;
            block44:
            c.V0 = 0x1;
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x3660);
            if (c.V0 != 0) { goto block46; }
            c.V0 = 0x1;
            block45:
            if (c.V1 != c.V0) { goto block96; }
            goto block47;
            block46:
            c.V0 = 0x1;
            block47:
            c.A0 = c.S1;
            c.RA = 0x801A8094;
            SoTN_rbo6.func_801A7C24(c, m);
            // A zero result from func_801A7C24 leaves everything as it is, so this handler is
            // retried next frame.
            if (c.V0 == 0) { goto block96; }
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) { goto block48; }
            // The same call pattern as in the init handler, this time with A0 = 0x642: A2 = -6
            // when the 0x100 bit is clear and A2 = 6 when it is set. Here 0x84 is left untouched.
            c.A0 = 0x642;
            goto block50;
            block48:
            c.A0 = 0x642;
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0xFFFFFFFA;
            c.RA = 0x801A80C8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) { goto block49; }
            c.A0 = 0x642;
            goto block51;
            block49:
            c.A0 = 0x642;
            block50:
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0x6;
            c.RA = 0x801A80F4;
            Dispatcher.Call(c, m, c.V0);
            block51:
            c.V0 = r.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0) { goto block52; }
            c.S2 = 0;
            goto block58;
            block52:
            c.S2 = 0;
            c.A0 = 0x1;
            c.V1 = 0x2;
            // Clears the 0x8 bit of the first record always. With the 0x100 bit clear it also
            // clears the bit on the second record, and with it set, on the third. The 0x100 bit is
            // read again on every pass.
            loop_53:
            Interrupts.Poll(c, m);
            if (c.S2 != c.A0) { goto block54; }
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) { goto block54; }
            c.V0 = r.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 & 0xFFF7;
            r.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFFu));
            block54:
            if (c.S2 != c.V1) { goto block55; }
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) { goto block55; }
            c.V0 = r.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 & 0xFFF7;
            r.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFFu));
            block55:
            if (c.S2 != 0) { goto block56; }
            c.V0 = r.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 & 0xFFF7;
            r.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFFu));
            block56:
            c.S0 = r.ReadU32(c.S0);
            if (c.S0 == 0) { goto block57; }
            c.S2 = c.S2 + 0x1;
            goto loop_53;
            block57:
            c.S2 = c.S2 + 0x1;
            block58:
            c.V0 = 0x2;
            r.WriteU16(c.S1 + 0x56, (ushort)(0 & 0xFFFFu));
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EF4, (uint)(0 & 0xFFFFFFFFu));
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EFC, (uint)(c.V0 & 0xFFFFFFFFu));
            c.V0 = r.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto block95;
            block60:
            c.V0 = 0x18;
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EF4, (uint)(0 & 0xFFFFFFFFu));
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EFC, (uint)(c.V0 & 0xFFFFFFFFu));
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) { goto block64; }
            c.V0 = r.ReadU16(c.S1 + 0x84);
            // The sum is compared as a signed 16-bit value and clamped to 0x1000. Starting at
            // 0xC00, it reaches 0x1000 after 32 frames (0x400 / 0x20), and only then does the step
            // advance.
            c.V0 = c.V0 + 0x20;
            r.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x1000 ? 1 : 0);
            if (c.V0 != 0) { goto block61; }
            c.V0 = 0x1000;
            r.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFFu));
            goto block62;
            block61:
            c.V0 = 0x1000;
            block62:
            c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x84);
            c.V0 = 0x1000;
            if (c.V1 != c.V0) { goto block96; }
            c.V0 = r.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto block95;
            block64:
            c.V0 = r.ReadU16(c.S1 + 0x84);
            // This branch clamps at 0x800 once the value is 0x800 or less. Starting at 0xC00, it
            // gets there in 32 frames, which also advances the step.
            c.V0 = c.V0 - 0x20;
            r.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x801 ? 1 : 0);
            if (c.V0 == 0) { goto block65; }
            c.V0 = 0x800;
            r.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFFu));
            goto block66;
            block65:
            c.V0 = 0x800;
            block66:
            c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x84);
            c.V0 = 0x800;
            if (c.V1 != c.V0) { goto block96; }
            c.V0 = r.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto block95;
            block70:
            c.V0 = 0x80070000;
            c.V0 = r.ReadU32(c.V0 + 0x2EFC);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) { goto block199; }
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) { goto block71; }
            c.V0 = 0x2000;
            // With the 0x100 bit clear, 0x80072EF4 gets 0x8000; with it set, 0x2000. The next
            // handler uses the opposite pair.
            c.V0 = 0x8000;
            goto block72;
            block71:
            c.V0 = 0x2000;
            block72:
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 0x3;
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EFC, (uint)(c.V0 & 0xFFFFFFFFu));
            goto block96;
            block75:
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) { goto block76; }
            c.V0 = 0x8000;
            c.V0 = 0x2000;
            goto block77;
            block76:
            c.V0 = 0x8000;
            block77:
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 0x4;
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EFC, (uint)(c.V0 & 0xFFFFFFFFu));
            c.A0 = c.S1;
            c.RA = 0x801A8300;
            SoTN_rbo6.func_801A7C24(c, m);
            if (c.V0 != 0) { goto block96; }
            c.V0 = r.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto block95;
            block80:
            c.V0 = 0x4;
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EF4, (uint)(0 & 0xFFFFFFFFu));
            c.At = 0x80070000;
            r.WriteU32(c.At + 0x2EFC, (uint)(c.V0 & 0xFFFFFFFFu));
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) { goto block82; }
            c.V0 = r.ReadU16(c.S1 + 0x84);
            c.V0 = c.V0 - 0x20;
            r.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0xC01 ? 1 : 0);
            if (c.V0 == 0) { goto block81; }
            c.V0 = 0xC00;
            goto block83;
            block81:
            c.V0 = 0xC00;
            goto block84;
            block82:
            c.V0 = r.ReadU16(c.S1 + 0x84);
            c.V0 = c.V0 + 0x20;
            r.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0xC00 ? 1 : 0);
            if (c.V0 != 0) { goto block81; }
            c.V0 = 0xC00;
            block83:
            r.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFFu));
            block84:
            c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x84);
            c.V0 = 0xC00;
            // The work below runs only on the frame the angle equals 0xC00. Every linked record
            // gets the 0x8 bit, with no count limit.
            if (c.V1 != c.V0) { goto block96; }
            c.V0 = r.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) { goto block86; }
            loop_85:
            Interrupts.Poll(c, m);
            c.V0 = r.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 | 0x8;
            r.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFFu));
            c.S0 = r.ReadU32(c.S0);
            if (c.S0 != 0) { goto loop_85; }
            block86:
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) { goto block87; }
            // The same pair of calls to the code at 0x8003C858, this time with A0 = 0x64F.
            c.A0 = 0x64F;
            goto block89;
            block87:
            c.A0 = 0x64F;
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0xFFFFFFFA;
            c.RA = 0x801A841C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) { goto block88; }
            c.A0 = 0x64F;
            goto block90;
            block88:
            c.A0 = 0x64F;
            block89:
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0x6;
            c.RA = 0x801A8448;
            Dispatcher.Call(c, m, c.V0);
            block90:
            c.V0 = 0x1;
            r.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFFu));
            block95:
            r.WriteU16(c.S1 + 0x2C, (ushort)(c.V0 & 0xFFFFu));
            block96:
            c.V1 = r.ReadU16(c.S1 + 0x2C);
            // Unless the step is 1, calls the code whose address is at 0x8003C820 with A0 = 1 and
            // A1 = 0x20, then the code at 0x8003C824 with A0 = 1 and A1 = 1.
            block100:
            c.V0 = 0x1;
            if (c.V1 == c.V0) { goto block101; } else { goto block102; }
            block101:
            c.A0 = 0x1;
            goto block103;
            block102:
            c.A0 = 0x1;
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x37E0);
            c.A1 = 0x20;
            c.RA = 0x801A8478;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x1;
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x37DC);
            c.A1 = 0x1;
            c.RA = 0x801A8490;
            Dispatcher.Call(c, m, c.V0);
            block103:
            c.A0 = r.ReadU16(c.S1 + 0x02);
            c.V1 = r.ReadU16(c.S1 + 0x86);
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) { goto block104; } else { goto block105; }
            block104:
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 + 0x1;
            goto block106;
            block105:
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 0x1;
            block106:
            c.V0 = r.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            c.V1 = r.ReadU16(c.S1 + 0x84);
            if (c.S0 == 0) { goto block107; } else { goto block108; }
            block107:
            c.S2 = 0;
            goto block150;
            block108:
            c.S2 = 0;
            c.V0 = c.V1 << 16;
            // S3 is the angle sign-extended. T1 records whether S3 <= 0xE00. It is kept in the
            // stack slot at SP+0x10 because the rcos and rsin calls inside the loop can change T1.
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = (uint)((int)c.S3 < 0xE01 ? 1 : 0);
            r.WriteU32(c.SP + 0x10, c.T1);
            // FP = (angle & 0x3FF) >> 4, which ranges from 0 to 63. An angle of 0xE00 gives 0x200
            // >> 4 = 0x20, while 0xC00 and 0x1000 both give 0. S6 holds FP and S5 holds FP + 0x3F.
            c.V0 = c.V1 & 0x3FF;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 0x3F;
            loop_109:
            Interrupts.Poll(c, m);
            c.V0 = r.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 & 0x8;
            // A record with the 0x8 bit set in 0x32 gets no writes at all this frame.
            if (c.V0 != 0) { goto block140; }
            c.V0 = r.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) { goto block120; }
            if (c.S2 != 0) { goto block114; }
            c.V0 = 0x1000;
            // rcos gets the angle in A0. Its result is shifted right by 8 and doubled, then added
            // to S4. A return of 4096, for example, gives 16, then 32, so S7 = S4 + 32. Offsets
            // 0x08 and 0x20 get S7.
            c.A0 = c.S3;
            c.RA = 0x801A8544;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 << 1;
            c.V0 = c.S4 + c.V0;
            c.S7 = c.V0;
            c.A0 = c.S3;
            r.WriteU16(c.S0 + 0x20, (ushort)(c.S7 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x08, (ushort)(c.S7 & 0xFFFFu));
            c.RA = 0x801A8564;
            SoTN_main.rsin(c, m);
            // The rsin result is reduced to 3*(sin >> 4) >> 7 and subtracted from the new 0x08. A
            // return of 2048, for example, gives 128, then 384, then 3. Offsets 0x14 and 0x2C get
            // the result.
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = r.ReadU16(c.S0 + 0x08);
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V0 - c.V1;
            r.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFFu));
            // At angles of 0xF81 or more, offsets 0x14 and 0x2C are instead set to 0x08 + 1,
            // replacing the rsin-based value.
            c.V0 = (uint)((int)c.S3 < 0xF81 ? 1 : 0);
            if (c.V0 != 0) { goto block110; }
            c.V0 = r.ReadU16(c.S0 + 0x08);
            c.V0 = c.V0 + 0x1;
            r.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFFu));
            block110:
            c.T1 = r.ReadU32(c.SP + 0x10);
            // Above 0xE00, the byte pairs 0x0C/0x24 and 0x18/0x30 get 0xB2 and 0xB6. At 0xE00 or
            // below, they get 0xB1 and 0xB7.
            if (c.T1 != 0) { goto block111; }
            c.V0 = 0xB2;
            r.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x0C, (byte)(c.V0 & 0xFFu));
            c.V0 = 0xB6;
            goto block112;
            block111:
            c.V0 = 0xB2;
            c.V0 = 0xB1;
            r.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x0C, (byte)(c.V0 & 0xFFu));
            c.V0 = 0xB7;
            block112:
            r.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFFu));
            c.V0 = 0x1000;
            // At exactly 0x1000, the bytes 0x10-0x12 and 0x28-0x2A get 0x3F. At other angles they
            // get 0x7F - FP, so 0xE00 gives 0x7F - 0x20 = 0x5F.
            if (c.S3 != c.V0) { goto block113; }
            c.V0 = 0x7F;
            c.V0 = 0x3F;
            goto block132;
            block113:
            c.V0 = 0x7F;
            goto block131;
            block114:
            c.V0 = 0x1000;
            // Records after the first place 0x08 and 0x20 at S4, and 0x14 and 0x2C at the S7 that
            // the first record computed on this pass. So they depend on the first record having
            // been processed.
            r.WriteU16(c.S0 + 0x20, (ushort)(c.S4 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x08, (ushort)(c.S4 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x2C, (ushort)(c.S7 & 0xFFFFu));
            // The bytes 0x04-0x06 and 0x1C-0x1E get 0x3F at angle 0x1000, and FP otherwise.
            if (c.S3 != c.V0) { goto block115; }
            r.WriteU16(c.S0 + 0x14, (ushort)(c.S7 & 0xFFFFu));
            c.V0 = 0x3F;
            goto block127;
            block115:
            r.WriteU16(c.S0 + 0x14, (ushort)(c.S7 & 0xFFFFu));
            r.WriteU8(c.S0 + 0x05, (byte)(c.S6 & 0xFFu));
            r.WriteU8(c.S0 + 0x06, (byte)(c.S6 & 0xFFu));
            r.WriteU8(c.S0 + 0x04, (byte)(c.S6 & 0xFFu));
            r.WriteU8(c.S0 + 0x1D, (byte)(c.S6 & 0xFFu));
            r.WriteU8(c.S0 + 0x1E, (byte)(c.S6 & 0xFFu));
            r.WriteU8(c.S0 + 0x1C, (byte)(c.S6 & 0xFFu));
            goto block140;
            block120:
            if (c.S2 != 0) { goto block129; }
            // The variant for a set 0x100 bit mirrors the assignments: S7 goes to 0x14 and 0x2C,
            // and 0x08 and 0x20 get 0x14 plus the rsin term rather than minus it.
            c.V0 = c.S7 - 0x1;
            c.A0 = c.S3;
            c.RA = 0x801A8638;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 << 1;
            c.V0 = c.S4 + c.V0;
            c.S7 = c.V0;
            c.A0 = c.S3;
            r.WriteU16(c.S0 + 0x2C, (ushort)(c.S7 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x14, (ushort)(c.S7 & 0xFFFFu));
            c.RA = 0x801A8658;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = r.ReadU16(c.S0 + 0x14);
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V0 + c.V1;
            r.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x08, (ushort)(c.V0 & 0xFFFFu));
            // Below 0x880, 0x08 and 0x20 are instead set to 0x14 - 1, replacing the value just
            // derived from rsin.
            c.V0 = (uint)((int)c.S3 < 0x880 ? 1 : 0);
            if (c.V0 != 0) { goto block121; }
            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
            goto block122;
            block121:
            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
            c.V0 = r.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 - 0x1;
            r.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x08, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
            // Below 0xA00, the byte pairs get 0xB2 and 0xB6; above 0xA00, they get 0xB1 and 0xB7.
            // At exactly 0xA00, neither pair is written, so the previous values stay.
            block122:
            if (c.V0 == 0) { goto block123; }
            c.V0 = 0xB2;
            r.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x0C, (byte)(c.V0 & 0xFFu));
            c.V0 = 0xB6;
            r.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFFu));
            goto block124;
            block123:
            c.V0 = 0xB2;
            block124:
            c.V0 = (uint)((int)c.S3 < 0xA01 ? 1 : 0);
            if (c.V0 == 0) { goto block125; }
            c.V0 = 0x800;
            goto block126;
            block125:
            c.V0 = 0x800;
            c.V0 = 0xB1;
            r.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x0C, (byte)(c.V0 & 0xFFu));
            c.V0 = 0xB7;
            r.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFFu));
            c.V0 = 0x800;
            // At exactly 0x800, the bytes 0x04-0x06 and 0x1C-0x1E get 0x7F. At other angles they
            // get S5 = FP + 0x3F.
            block126:
            if (c.S3 != c.V0) { goto block128; }
            c.V0 = 0x7F;
            block127:
            r.WriteU8(c.S0 + 0x05, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x06, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x04, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x1D, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x1E, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x1C, (byte)(c.V0 & 0xFFu));
            goto block140;
            block128:
            c.V0 = 0x7F;
            r.WriteU8(c.S0 + 0x05, (byte)(c.S5 & 0xFFu));
            r.WriteU8(c.S0 + 0x06, (byte)(c.S5 & 0xFFu));
            r.WriteU8(c.S0 + 0x04, (byte)(c.S5 & 0xFFu));
            r.WriteU8(c.S0 + 0x1D, (byte)(c.S5 & 0xFFu));
            r.WriteU8(c.S0 + 0x1E, (byte)(c.S5 & 0xFFu));
            r.WriteU8(c.S0 + 0x1C, (byte)(c.S5 & 0xFFu));
            goto block140;
            block129:
            c.V0 = c.S7 - 0x1;
            r.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFFu));
            r.WriteU16(c.S0 + 0x08, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x800;
            r.WriteU16(c.S0 + 0x2C, (ushort)(c.S4 & 0xFFFFu));
            if (c.S3 != c.V0) { goto block130; }
            r.WriteU16(c.S0 + 0x14, (ushort)(c.S4 & 0xFFFFu));
            c.V0 = 0x3F;
            goto block132;
            block130:
            r.WriteU16(c.S0 + 0x14, (ushort)(c.S4 & 0xFFFFu));
            c.V0 = 0x3F;
            block131:
            c.V0 = c.V0 - c.FP;
            block132:
            r.WriteU8(c.S0 + 0x11, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x12, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x10, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x29, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x2A, (byte)(c.V0 & 0xFFu));
            r.WriteU8(c.S0 + 0x28, (byte)(c.V0 & 0xFFu));
            block140:
            c.S0 = r.ReadU32(c.S0);
            if (c.S0 == 0) { goto block141; }
            c.S2 = c.S2 + 0x1;
            goto loop_109;
            block141:
            c.S2 = c.S2 + 0x1;
            block150:
            c.V0 = (uint)(short)r.ReadU16(c.S1 + 0x56);
            c.A0 = r.ReadU8(c.S1 + 0x30);
            if (c.V0 == 0) { goto block160; } else { goto block151; }
            block151:
            c.S2 = 0;
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x308E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x5B4;
            // The row is 16 bytes at 0x801805B4 plus 16 times the low byte of 0x30. Byte 2, for
            // example, selects 0x801805D4.
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 starts at -24 and grows by 16 on each of the four passes, giving the offsets -24,
            // -8, 8 and 24 added to 0x06.
            c.A1 = 0xFFFFFFE8;
            loop_152:
            Interrupts.Poll(c, m);
            // The row is (0x06 + A1 + halfword at 0x80073090), kept to 16 bits, sign-extended and
            // shifted right by 4. With 0x80 + -24 + 0, for example, this gives 0x68 >> 4 = 6.
            c.V0 = r.ReadU16(c.S1 + 0x06);
            c.V1 = r.ReadU16(c.A3 + 0x04);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = r.ReadU32(c.A3 + 0x16);
            c.V0 = (uint)((int)c.V0 >> 20);
            // The signed 64-bit product of the row and the word at 0x800730A4 is split into LO and
            // HI. Only LO is used below.
            long c1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)c1;
            c.HI = (uint)(c1 >> 32);
            c.A0 = r.ReadU16(c.A2);
            c.A2 = c.A2 + 0x2;
            c.S2 = c.S2 + 0x1;
            // The column is (0x02 + halfword at 0x8007308E), handled the same way: 16 bits,
            // sign-extended, shifted right by 4.
            c.S4 = r.ReadU16(c.S1 + 0x02);
            c.V1 = r.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            // The halfword index is column + LO*16. It is doubled into a byte offset and added to
            // the base word at 0x80073084, and the table halfword is stored there.
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000;
            c.V1 = r.ReadU32(c.V1 + 0x3084);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            r.WriteU16(c.V0, (ushort)(c.A0 & 0xFFFFu));
            // S2 has already been incremented, so the loop stops after exactly four writes.
            c.V0 = (uint)((int)c.S2 < 0x4 ? 1 : 0);
            if (c.V0 == 0) { goto block153; }
            c.A1 = c.A1 + 0x10;
            goto loop_152;
            block153:
            c.A1 = c.A1 + 0x10;
            goto block199;
            block160:
            c.S2 = 0;
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x308E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x5B4;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8;
            loop_161:
            Interrupts.Poll(c, m);
            c.V0 = r.ReadU16(c.S1 + 0x06);
            c.V1 = r.ReadU16(c.A3 + 0x04);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = r.ReadU32(c.A3 + 0x16);
            c.V0 = (uint)((int)c.V0 >> 20);
            long c2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)c2;
            c.HI = (uint)(c2 >> 32);
            // Identical to the loop above, except that it reads the table row 8 bytes further on.
            c.A0 = r.ReadU16(c.A2 + 0x8);
            c.A2 = c.A2 + 0x2;
            c.S2 = c.S2 + 0x1;
            c.S4 = r.ReadU16(c.S1 + 0x02);
            c.V1 = r.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000;
            c.V1 = r.ReadU32(c.V1 + 0x3084);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            r.WriteU16(c.V0, (ushort)(c.A0 & 0xFFFFu));
            c.V0 = (uint)((int)c.S2 < 0x4 ? 1 : 0);
            if (c.V0 == 0) { goto block162; }
            c.A1 = c.A1 + 0x10;
            goto loop_161;
            block162:
            c.A1 = c.A1 + 0x10;
            block199:
            c.RA = r.ReadU32(c.SP + 0x3C);
            c.FP = r.ReadU32(c.SP + 0x38);
            c.S7 = r.ReadU32(c.SP + 0x34);
            c.S6 = r.ReadU32(c.SP + 0x30);
            c.S5 = r.ReadU32(c.SP + 0x2C);
            c.S4 = r.ReadU32(c.SP + 0x28);
            c.S3 = r.ReadU32(c.SP + 0x24);
            c.S2 = r.ReadU32(c.SP + 0x20);
            c.S1 = r.ReadU32(c.SP + 0x1C);
            c.S0 = r.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x40;
        }
    }
}
