/*
 * Runs one update of the entity whose address arrives in A0. It picks its work from the step
 * halfword at +0x2C through a ten-word table of code addresses. State lives in entity fields and
 * in a chain of 0x34-byte records, linked through their first word and located from the record
 * index kept at +0x64. The first group of branches claims a free slot in a 31-halfword table,
 * requests records and lays out their fields, swings the word at +0xC, fills VRAM areas through
 * ClearImage and LoadTPage, spreads a set of records apart, and finally counts down and destroys
 * the entity; a shared tail also launches records from the fourth one onward and fades each over
 * 17 updates. A second group of branches does similar work on the entity held in S0 and leaves
 * through its own epilogue; in both groups each step reads fields that an earlier step wrote, such
 * as +0x64, +0x7C, +0x7E, +0x80 and +0x82.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo4
    {
        /// <summary>
        /// Takes the entity address in A0 and saves RA and S0 through S5 in a 0x50-byte stack
        /// frame. The first group of branches restores them at L_Return, and S1 holds the entity
        /// throughout those branches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO4_EntityRelicOrb(CpuContext c, IMemory m)
        {
            // This PSMemory view is what Dispatcher.Call receives; the direct calls below still
            // take m.
            PSMemory mem = (PSMemory)m;
            // Frame layout: 0x10-0x18 carry the stack arguments for LoadTPage, 0x20-0x26 a
            // ClearImage rectangle, 0x28 a halfword passed by address to the routine at
            // 0x8019EC40, and 0x30-0x48 the saved registers.
            c.SP -= 0x50;
            // S1 is stored before it is overwritten with the entity address, so the caller's value
            // can be reloaded at L_Return.
            mem.WriteU32(c.SP + 0x34, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x48, c.RA);
            mem.WriteU32(c.SP + 0x44, c.S5);
            mem.WriteU32(c.SP + 0x40, c.S4);
            mem.WriteU32(c.SP + 0x3C, c.S3);
            mem.WriteU32(c.SP + 0x38, c.S2);
            mem.WriteU32(c.SP + 0x30, c.S0);
            // S4 keeps the low 15 bits of +0x30 (0x8005 gives 5). It indexes the byte table at
            // 0x80097964 and the 16-byte entries of the table whose address sits at 0x8003C850.
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            if (c.V1 == 0x0)
            {
                c.S4 = c.V0 & 0x7FFF;
            }
            else
            {
                c.S4 = c.V0 & 0x7FFF;
                // Steps 1 to 4 can be overridden: a nonzero byte at +0x48 forces step 5, and the
                // step is read back, so step 2 with that byte set carries on as step 5. Step 0 and
                // steps of 5 or more skip this check.
                c.V0 = (uint)((c.V1 < 0x5) ? 1 : 0);
                if (c.V0 == 0x0)
                {
                    c.V0 = (uint)((c.V1 < 0xA) ? 1 : 0);
                    goto L_CheckStep;
                }
                c.V0 = (uint)((c.V1 < 0xA) ? 1 : 0);
                c.V0 = mem.ReadU8(c.S1 + 0x48);
                if (c.V0 == 0x0)
                {
                    c.V0 = 0x5;
                }
                else
                {
                    c.V0 = 0x5;
                    mem.WriteU16(c.S1 + 0x2C, (UInt16)(c.V0));
                    c.V1 = mem.ReadU16(c.S1 + 0x2C);
                }
            }
            // Steps of 10 or more have no table word and go straight to the shared tail at
            // L_8019F7B4.
            c.V0 = (uint)((c.V1 < 0xA) ? 1 : 0);
        L_CheckStep:
            if (c.V0 == 0x0)
            {
                c.V0 = c.V1 << 2;
                goto L_8019F7B4;
            }
            c.V0 = c.V1 << 2;
            // Each word of the table at 0x801974EC is a code address indexed by step * 4; step 3,
            // for instance, reads 0x801974F8.
            c.At = 0x80190000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x74EC);
            // Known target addresses map onto the labels below.
            switch (c.V0)
            {
                case 0x8019EF74: goto L_8019EF74;
                case 0x8019F144: goto L_8019F144;
                case 0x8019F1A4: goto L_8019F1A4;
                case 0x8019F364: goto L_8019F364;
                case 0x8019F42C: goto L_8019F42C;
                case 0x8019F4DC: goto L_8019F4DC;
                case 0x8019F654: goto L_8019F654;
                case 0x8019F7B4: goto L_8019F7B4;
                case 0x8019FB24: goto L_8019FB24;
                case 0x8019FC08: goto L_8019FC08;
                case 0x8019FDE4: goto L_8019FDE4;
                case 0x8019FEBC: goto L_8019FEBC;
                case 0x8019FFC0: goto L_8019FFC0;
            }
            // A table word that matches no label is run through Dispatcher.Call, and the method
            // returns straight away.
            Dispatcher.Call(c, mem, c.V0);
            return;
        L_8019EF74:
            c.V0 = c.S4 & 0xFFFF;
            c.At = 0x80090000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 0x7964);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0x0)
            {
                goto L_Destroy;
            }
            // RBO4_InitializeEntity receives 0x8018046C in A0.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x46C;
            c.S0 = 0x0;
            c.RA = 0x8019EFA4;
            RBO4_InitializeEntity(c, m);
            // Scans the 31 halfwords at 0x801A5BE4 for the first zero. V0 holds S0 shifted left by
            // 16, so the arithmetic right shift by 15 yields the byte offset S0 * 2.
            c.S5 = 0x801A0000;
            c.S5 = c.S5 + 0x5BE4;
            c.V0 = c.S0 << 16;
            while (true)
            {
                // Like every loop in this method, each pass starts with Interrupts.Poll.
                Interrupts.Poll(c, m);
                c.V0 = (UInt32)((Int32)(c.V0) >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = mem.ReadU16(c.V0);
                if (c.V0 == 0x0)
                {
                    c.V0 = c.S0 + 0x1;
                    goto L_SlotFound;
                }
                c.V0 = c.S0 + 0x1;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (UInt32)((Int32)(c.V0) >> 16);
                // The count is sign-extended from 16 bits before the bound check, so S0 ends at
                // 0x1F when every slot is in use.
                c.V0 = (uint)(((int)(c.V0) < 0x1F) ? 1 : 0);
                if (c.V0 == 0x0)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
        L_SlotFound:
            c.V0 = c.S0 << 16;
            c.S3 = (UInt32)((Int32)(c.V0) >> 16);
            // With no free slot (S3 = 31) or a failed request, execution reaches the write of step
            // 0 below and returns without claiming a slot.
            c.V0 = (uint)(((int)(c.S3) < 0x1F) ? 1 : 0);
            if (c.V0 == 0x0)
            {
                c.A0 = 0x4;
            }
            else
            {
                c.A0 = 0x4;
                c.V0 = 0x80040000;
                // Calls the function whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 7.
                // Its result, sign-extended from 16 bits, is a record index, and -1 means that
                // none was given.
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x7;
                c.RA = 0x8019F008;
                Dispatcher.Call(c, mem, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (UInt32)((Int32)(c.V0) >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.S2 != c.V0)
                {
                    c.V1 = 0x800000;
                    goto L_PrimsAllocated;
                }
                c.V1 = 0x800000;
            }
            mem.WriteU16(c.S1 + 0x2C, (UInt16)(0));
            goto L_Return;
        L_PrimsAllocated:
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            mem.WriteU32(c.S1 + 0x64, (UInt32)(c.S2));
            mem.WriteU16(c.S1 + 0x8C, (UInt16)(c.S0));
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 0x34, (UInt32)(c.V0));
            // Marks the slot as taken by writing 0x10; the +0xC update branch writes the same
            // value to this slot on every call.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x10;
            mem.WriteU16(c.V0, (UInt16)(c.V1));
            c.V1 = 0x80040000;
            // Reads the halfwords at +8 and +0xA of entry S4 in the 16-byte table pointed to by
            // 0x8003C850. It passes them, with the slot in A2, to the function whose address is
            // stored at 0x8003C82C.
            c.V1 = mem.ReadU32(c.V1 - 0x37B0);
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 0x8);
            c.A1 = mem.ReadU16(c.V0 + 0xA);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37D4);
            c.A2 = c.S3;
            c.RA = 0x8019F074;
            Dispatcher.Call(c, mem, c.V0);
            // Record address = 0x80086FEC + index * 0x34, built from shifts and adds: ((3i) * 4 +
            // i) * 4 = 52i, so index 2 gives 0x80087054. The same arithmetic recurs in every
            // branch below.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A2 = c.V0 + c.V1;
            if (c.A2 == 0x0)
            {
                c.A3 = 0x0;
            }
            else
            {
                c.A3 = 0x0;
                // The slot picks a 16-by-16 cell: its low 3 bits choose the column nibble and bits
                // 3-4 the row. Slot 9 gives T0 0x11, A1 0x1F, A0 0x91 and V1 0x9F, written to the
                // byte pairs at +0xC/+0xD, +0x18/+0x19, +0x24/+0x25 and +0x30/+0x31.
                c.T3 = 0x8;
                c.T2 = 0x1A;
                c.T1 = c.S0 + 0x1D0;
                c.V1 = c.S0;
                c.V0 = c.V1 & 0x7;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 0x1;
                c.A1 = c.V0 | 0xF;
                c.V1 = c.V1 & 0x18;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 0x81;
                c.V1 = c.V1 | 0x8F;
                // Walks the chain through each record's first word until it reads zero. Only the
                // first record gets the cell bytes, 0x1A at +0x1A, slot + 0x1D0 at +0xE and 6 at
                // +0x32; every later record gets 8 at +0x32, and all of them get 0x7E at +0x26.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A3 == 0x0)
                    {
                        c.V0 = 0x6;
                    }
                    else
                    {
                        c.V0 = 0x6;
                        mem.WriteU16(c.A2 + 0x32, (UInt16)(c.T3));
                        goto L_NextOrbPrim;
                    }
                    mem.WriteU16(c.A2 + 0x1A, (UInt16)(c.T2));
                    mem.WriteU16(c.A2 + 0xE, (UInt16)(c.T1));
                    mem.WriteU8(c.A2 + 0x24, (byte)(c.T0));
                    mem.WriteU8(c.A2 + 0xC, (byte)(c.T0));
                    mem.WriteU8(c.A2 + 0x30, (byte)(c.A1));
                    mem.WriteU8(c.A2 + 0x18, (byte)(c.A1));
                    mem.WriteU8(c.A2 + 0x19, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 0xD, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 0x31, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 0x25, (byte)(c.V1));
                    mem.WriteU16(c.A2 + 0x32, (UInt16)(c.V0));
                L_NextOrbPrim:
                    c.V0 = 0x7E;
                    mem.WriteU16(c.A2 + 0x26, (UInt16)(c.V0));
                    c.A2 = mem.ReadU32(c.A2 + 0x0);
                    if (c.A2 == 0x0)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 0x1;
                }
                c.A3 = c.A3 + 0x1;
            }
            // Seeds the +0xC update: +0xC starts at 0x4000, +0x94 holds the step -0x200 and +0x90
            // the period 0x40, and +0x4 receives 0x8000.
            c.V0 = 0xFFFF8000;
            mem.WriteU16(c.S1 + 0x4, (UInt16)(c.V0));
            c.V0 = 0x4000;
            mem.WriteU32(c.S1 + 0xC, (UInt32)(c.V0));
            c.V0 = 0x40;
            mem.WriteU16(c.S1 + 0x90, (UInt16)(c.V0));
            c.V0 = 0xFFFFFE00;
            mem.WriteU32(c.S1 + 0x94, (UInt32)(c.V0));
            goto L_8019F7B4;
        // Adds +0x94 to +0xC on each call and counts +0x90 down. At zero the period is reloaded
        // with 0x40 and the step is negated, so from 0x4000 the value reaches -0x4000 after 64
        // calls and then climbs back.
        L_8019F144:
            c.V0 = mem.ReadU32(c.S1 + 0xC);
            c.V1 = mem.ReadU16(c.S1 + 0x90);
            c.A0 = mem.ReadU32(c.S1 + 0x94);
            c.V1 = c.V1 - 0x1;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S1 + 0x90, (UInt16)(c.V1));
            c.V1 = c.V1 & 0xFFFF;
            if (c.V1 != 0x0)
            {
                mem.WriteU32(c.S1 + 0xC, (UInt32)(c.V0));
            }
            else
            {
                mem.WriteU32(c.S1 + 0xC, (UInt32)(c.V0));
                c.V0 = mem.ReadU32(c.S1 + 0x94);
                c.V1 = 0x40;
                mem.WriteU16(c.S1 + 0x90, (UInt16)(c.V1));
                c.V0 = 0x0 - c.V0;
                mem.WriteU32(c.S1 + 0x94, (UInt32)(c.V0));
            }
            // func_8019C5D8 is called with the entity still in S1, after +0xC has been stored.
            c.RA = 0x8019F184;
            func_8019C5D8(c, m);
            // Writes 0x10 into this entity's slot again, taking the slot from +0x8C as a signed
            // halfword.
            c.V0 = (UInt32)((Int16)(mem.ReadU16(c.S1 + 0x8C)));
            c.V1 = 0x10;
            c.V0 = c.V0 << 1;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 0x5BE4, (UInt16)(c.V1));
            goto L_8019F7B4;
        L_8019F1A4:
            c.S0 = c.S4 & 0xFFFF;
            c.A0 = c.S0;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37B8);
            c.A1 = 0x2000;
            c.RA = 0x8019F1C0;
            Dispatcher.Call(c, mem, c.V0);
            // For any index, execution reaches L_ClearImageArgs with A0 pointing at the stack
            // rectangle and A1 zero.
            c.V0 = (uint)((c.S0 < 0x16) ? 1 : 0);
            if (c.V0 != 0x0)
            {
                c.A0 = c.SP + 0x20;
            }
            else
            {
                c.A0 = c.SP + 0x20;
                c.V0 = (uint)((c.S0 < 0x14) ? 1 : 0);
                if (c.V0 == 0x0)
                {
                    c.A1 = 0x0;
                    goto L_ClearImageArgs;
                }
                c.A1 = 0x0;
                c.At = 0x80090000;
                c.At = c.At + c.S0;
                c.V0 = mem.ReadU8(c.At + 0x7964);
                c.V0 = c.V0 ^ 0x2;
                c.At = 0x80090000;
                c.At = c.At + c.S0;
                mem.WriteU8(c.At + 0x7964, (byte)c.V0);
            }
            c.A1 = 0x0;
        L_ClearImageArgs:
            c.A2 = 0x0;
            c.A3 = 0x0;
            // Sets bit 0x10000 in the word at +0x34.
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            c.V1 = 0x10000;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 0x34, (UInt32)(c.V0));
            // Builds a rectangle at SP+0x20 with x 0, y 0x100, width 0x40 and height 0x10.
            // ClearImage fills it with colour 0, 0, 0 taken from A1 to A3.
            c.V0 = 0x100;
            mem.WriteU16(c.SP + 0x22, (UInt16)(c.V0));
            c.V0 = 0x40;
            mem.WriteU16(c.SP + 0x24, (UInt16)(c.V0));
            c.V0 = 0x10;
            mem.WriteU16(c.SP + 0x20, (UInt16)(0));
            mem.WriteU16(c.SP + 0x26, (UInt16)(c.V0));
            c.RA = 0x8019F234;
            SoTN_main.ClearImage(c, m);
            // Sets up the first three records of the chain, with A3 counting from 0 to 2.
            c.A3 = 0x0;
            c.T0 = 0x10;
            c.A0 = 0x80;
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.A1 = 0xA7;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A2 = c.V0 + c.V1;
            do
            {
                Interrupts.Poll(c, m);
                // The first record gets 6 at +0x7, 0x10 at +0x8, +0x1A and +0x19, 0xA0 at +0xA,
                // 0xF0 at +0x18, 0x1A1 at +0xE and 0x1FE at +0x26, and then 8 at +0x32 through
                // L_SetBoxPrimMode.
                if (c.A3 != 0x0)
                {
                    c.V0 = 0x3;
                }
                else
                {
                    c.V0 = 0x3;
                    c.V0 = 0x6;
                    mem.WriteU8(c.A2 + 0x7, (byte)(c.V0));
                    c.V0 = 0xA0;
                    mem.WriteU16(c.A2 + 0xA, (UInt16)(c.V0));
                    c.V0 = 0xF0;
                    mem.WriteU8(c.A2 + 0x18, (byte)(c.V0));
                    c.V0 = 0x1A1;
                    mem.WriteU16(c.A2 + 0xE, (UInt16)(c.V0));
                    c.V0 = 0x1FE;
                    mem.WriteU16(c.A2 + 0x26, (UInt16)(c.V0));
                    c.V0 = 0x8;
                    mem.WriteU16(c.A2 + 0x1A, (UInt16)(c.T0));
                    mem.WriteU16(c.A2 + 0x8, (UInt16)(c.T0));
                    mem.WriteU8(c.A2 + 0xC, (byte)(0));
                    mem.WriteU8(c.A2 + 0xD, (byte)(0));
                    mem.WriteU8(c.A2 + 0x19, (byte)(c.T0));
                    goto L_SetBoxPrimMode;
                }
                // The second and third records get 3 at +0x7. All four halfword pairs from +0x8 to
                // +0x2E are set to 0x80 and 0xA7, and the twelve bytes at +0x4-+0x6, +0x10-+0x12,
                // +0x1C-+0x1E and +0x28-+0x2A are cleared.
                mem.WriteU8(c.A2 + 0x7, (byte)(c.V0));
                c.V0 = 0x1;
                mem.WriteU16(c.A2 + 0x2C, (UInt16)(c.A0));
                mem.WriteU16(c.A2 + 0x20, (UInt16)(c.A0));
                mem.WriteU16(c.A2 + 0x14, (UInt16)(c.A0));
                mem.WriteU16(c.A2 + 0x8, (UInt16)(c.A0));
                mem.WriteU16(c.A2 + 0x2E, (UInt16)(c.A1));
                mem.WriteU16(c.A2 + 0x22, (UInt16)(c.A1));
                mem.WriteU16(c.A2 + 0x16, (UInt16)(c.A1));
                mem.WriteU16(c.A2 + 0xA, (UInt16)(c.A1));
                mem.WriteU8(c.A2 + 0x28, (byte)(0));
                mem.WriteU8(c.A2 + 0x1C, (byte)(0));
                mem.WriteU8(c.A2 + 0x10, (byte)(0));
                mem.WriteU8(c.A2 + 0x4, (byte)(0));
                mem.WriteU8(c.A2 + 0x29, (byte)(0));
                mem.WriteU8(c.A2 + 0x1D, (byte)(0));
                mem.WriteU8(c.A2 + 0x11, (byte)(0));
                mem.WriteU8(c.A2 + 0x5, (byte)(0));
                mem.WriteU8(c.A2 + 0x2A, (byte)(0));
                mem.WriteU8(c.A2 + 0x1E, (byte)(0));
                mem.WriteU8(c.A2 + 0x12, (byte)(0));
                // The second record (A3 = 1) then gets 0x80 in its +0x6 byte group and the third
                // gets it in the +0x5 group; both finish with 0x1FD at +0x26 and 0x11 at +0x32.
                if (c.A3 != c.V0)
                {
                    mem.WriteU8(c.A2 + 0x6, (byte)(0));
                }
                else
                {
                    mem.WriteU8(c.A2 + 0x6, (byte)(0));
                    mem.WriteU8(c.A2 + 0x2A, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 0x1E, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 0x12, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 0x6, (byte)(c.A0));
                    goto L_SetBoxPriority;
                }
                mem.WriteU8(c.A2 + 0x29, (byte)(c.A0));
                mem.WriteU8(c.A2 + 0x1D, (byte)(c.A0));
                mem.WriteU8(c.A2 + 0x11, (byte)(c.A0));
                mem.WriteU8(c.A2 + 0x5, (byte)(c.A0));
            L_SetBoxPriority:
                c.V0 = 0x1FD;
                mem.WriteU16(c.A2 + 0x26, (UInt16)(c.V0));
                c.V0 = 0x11;
            L_SetBoxPrimMode:
                mem.WriteU16(c.A2 + 0x32, (UInt16)(c.V0));
                c.A2 = mem.ReadU32(c.A2 + 0x0);
                c.A3 = c.A3 + 0x1;
                c.V0 = (uint)(((int)(c.A3) < 0x3) ? 1 : 0);
            } while (c.V0 != 0x0);
            // The step advances by one through L_StoreStep.
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto L_StoreStep;
        L_8019F364:
            c.S0 = 0x0;
            c.S3 = 0x80080000;
            c.S3 = c.S3 - 0x101C;
            c.V0 = c.S3;
            c.A0 = 0x80180000;
            // A0 starts at the pointer stored at 0x80181150.
            c.A0 = mem.ReadU32(c.A0 + 0x1150);
            c.A3 = 0xBFF;
            mem.WriteU16(c.SP + 0x28, (UInt16)(0));
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.V0, (byte)(0));
                c.A3 = c.A3 - 0x1;
                if ((Int32)(c.A3) < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 0x1;
            }
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.SP + 0x28, (UInt16)(0));
            c.S2 = c.S4 << 4;
            // Feeds two zero-terminated byte runs to the routine at 0x8019EC40, which receives the
            // current position, SP+0x28, the buffer and 0xC0, and returns the next position. When
            // the first run ends, S0 becomes 1 and A0 moves to the word at +0 of entry S4 in the
            // table at 0x8003C850; the end of the second run leaves the loop. The halfword at
            // SP+0x28 carries over across both runs.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x0);
                if (c.V0 != 0x0)
                {
                    c.A1 = c.SP + 0x28;
                }
                else
                {
                    c.A1 = c.SP + 0x28;
                    if (c.S0 != 0x0)
                    {
                        c.S0 = 0x1;
                        break;
                    }
                    c.S0 = 0x1;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37B0);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = mem.ReadU32(c.V0 + 0x0);
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 0xC0;
                c.RA = 0x8019F3DC;
                Dispatcher.Call(c, mem, 0x8019EC40);
                c.A0 = c.V0;
            }
            // LoadTPage receives the buffer and 0 for tp, abr and x, and takes y 0x100, width
            // 0x180 and height 0x10 from the stack slots.
            c.A0 = c.S3;
            c.A1 = 0x0;
            c.A2 = 0x0;
            c.A3 = 0x0;
            c.V0 = 0x100;
            mem.WriteU32(c.SP + 0x10, (UInt32)(c.V0));
            c.V0 = 0x180;
            mem.WriteU32(c.SP + 0x14, (UInt32)(c.V0));
            c.V0 = 0x10;
            mem.WriteU32(c.SP + 0x18, (UInt32)(c.V0));
            c.RA = 0x8019F410;
            SoTN_main.LoadTPage(c, m);
            // Clears the counter at +0x7C, keeps the final SP+0x28 halfword at +0x7E for
            // L_8019F654, and advances the step.
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            mem.WriteU16(c.S1 + 0x7C, (UInt16)(0));
            c.V1 = mem.ReadU16(c.SP + 0x28);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x7E, (UInt16)(c.V1));
            mem.WriteU16(c.S1 + 0x2C, (UInt16)(c.V0));
            goto L_8019F7B4;
        L_8019F42C:
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.A3 = 0x0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadU32(c.At + 0x6FEC);
            do
            {
                Interrupts.Poll(c, m);
                // On each call the second record's +0x16 drops by 4 and its +0x2E rises by 2,
                // while +0x20 and +0x2C move 3 apart. The third record's +0x16 drops by 2 and its
                // +0x2E rises by 4, while +0x8 and +0x14 move 3 apart. Starting from 0xA7, the
                // second record's +0x16 reaches 0x87 after the eight calls that L_OpenStepDone
                // allows.
                if (c.A3 == 0x0)
                {
                    c.A0 = mem.ReadU16(c.A2 + 0x16);
                    c.A1 = mem.ReadU16(c.A2 + 0x2E);
                    c.V0 = mem.ReadU16(c.A2 + 0x20);
                    c.V1 = mem.ReadU16(c.A2 + 0x2C);
                    c.A0 = c.A0 - 0x4;
                    c.A1 = c.A1 + 0x2;
                    c.V0 = c.V0 - 0x3;
                    c.V1 = c.V1 + 0x3;
                    mem.WriteU16(c.A2 + 0x20, (UInt16)(c.V0));
                    mem.WriteU16(c.A2 + 0x2C, (UInt16)(c.V1));
                }
                else
                {
                    c.A0 = mem.ReadU16(c.A2 + 0x16);
                    c.A1 = mem.ReadU16(c.A2 + 0x2E);
                    c.V0 = mem.ReadU16(c.A2 + 0x8);
                    c.V1 = mem.ReadU16(c.A2 + 0x14);
                    c.A0 = c.A0 - 0x2;
                    c.A1 = c.A1 + 0x4;
                    c.V0 = c.V0 - 0x3;
                    c.V1 = c.V1 + 0x3;
                    mem.WriteU16(c.A2 + 0x8, (UInt16)(c.V0));
                    mem.WriteU16(c.A2 + 0x14, (UInt16)(c.V1));
                }
                // The partner halfwords +0xA and +0x22 copy +0x16 and +0x2E, so each pair stays
                // equal.
                mem.WriteU16(c.A2 + 0x16, (UInt16)(c.A0));
                mem.WriteU16(c.A2 + 0xA, (UInt16)(c.A0));
                mem.WriteU16(c.A2 + 0x2E, (UInt16)(c.A1));
                mem.WriteU16(c.A2 + 0x22, (UInt16)(c.A1));
                c.A2 = mem.ReadU32(c.A2 + 0x0);
                c.A3 = c.A3 + 0x1;
                c.V0 = (uint)(((int)(c.A3) < 0x2) ? 1 : 0);
            } while (c.V0 != 0x0);
            goto L_OpenStepDone;
        L_8019F4DC:
            c.A3 = 0x0;
            c.A2 = 0x92490000;
            c.A1 = mem.ReadU16(c.S1 + 0x7C);
            c.A2 = c.A2 | 0x2493;
            c.V0 = c.A1 + 0x1;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            {
                long product = ((Int64)((Int32)(c.A0))) * ((Int64)((Int32)(c.A2)));
                c.LO = (UInt32)(product);
                c.HI = (UInt32)(product >> 32);
            }
            c.V0 = 0x80;
            // T1 = 0x80 - 12(n + 1) and T0 = 0x80 + 12(n + 1); at n = 0 these are 0x74 and 0x8C.
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 0x80;
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            // This branch also starts from the second record, and its loop covers that record and
            // the two that follow.
            c.A2 = mem.ReadU32(c.At + 0x6FEC);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (UInt32)((Int32)(c.V0) >> 2);
            c.A0 = (UInt32)((Int32)(c.A0) >> 31);
            c.A0 = c.V0 - c.A0;
            do
            {
                Interrupts.Poll(c, m);
                // The second record takes +0x20 = A0 + 0x68 and +0x2C = 0x98 - A0, which cross
                // from 0x68/0x98 at n = 0 to 0xE0/0x20 at n = 7. It also takes T1/T0 at
                // +0x14/+0x8, and +0x16/+0x2E from the tables at 0x80181164 and 0x80181154 plus
                // 0xA7; its +0x2A/+0x1E bytes drop by 0x10.
                if (c.A3 != 0x0)
                {
                    c.V0 = c.A0 + 0x68;
                }
                else
                {
                    c.V0 = c.A0 + 0x68;
                    mem.WriteU16(c.A2 + 0x20, (UInt16)(c.V0));
                    c.V0 = 0x98;
                    c.V0 = c.V0 - c.A0;
                    mem.WriteU16(c.A2 + 0x14, (UInt16)(c.T1));
                    mem.WriteU16(c.A2 + 0x8, (UInt16)(c.T0));
                    mem.WriteU16(c.A2 + 0x2C, (UInt16)(c.V0));
                    c.At = 0x80180000;
                    c.At = c.At + c.A1;
                    c.V0 = mem.ReadU16(c.At + 0x1164);
                    c.V0 = c.V0 + 0xA7;
                    mem.WriteU16(c.A2 + 0x16, (UInt16)(c.V0));
                    mem.WriteU16(c.A2 + 0xA, (UInt16)(c.V0));
                    c.V0 = mem.ReadU8(c.A2 + 0x2A);
                    c.At = 0x80180000;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU16(c.At + 0x1154);
                    c.V0 = c.V0 - 0x10;
                    c.V1 = c.V1 + 0xA7;
                    mem.WriteU8(c.A2 + 0x2A, (byte)(c.V0));
                    mem.WriteU8(c.A2 + 0x1E, (byte)(c.V0));
                    goto L_SetOpenY;
                }
                // The later records mirror this: A0 + 0x68 and 0x98 - A0 go to +0x8/+0x14, and
                // T1/T0 to +0x2C/+0x20. Values from 0x80181174 and 0x80181184 plus 0xA7 go to
                // +0x16/+0x2E, and the +0x11/+0x5 bytes are lowered by 0x10.
                mem.WriteU16(c.A2 + 0x8, (UInt16)(c.V0));
                c.V0 = 0x98;
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A2 + 0x14, (UInt16)(c.V0));
                mem.WriteU16(c.A2 + 0x2C, (UInt16)(c.T1));
                mem.WriteU16(c.A2 + 0x20, (UInt16)(c.T0));
                c.At = 0x80180000;
                c.At = c.At + c.A1;
                c.V0 = mem.ReadU16(c.At + 0x1174);
                c.V0 = c.V0 + 0xA7;
                mem.WriteU16(c.A2 + 0x16, (UInt16)(c.V0));
                mem.WriteU16(c.A2 + 0xA, (UInt16)(c.V0));
                c.V0 = mem.ReadU8(c.A2 + 0x11);
                c.At = 0x80180000;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU16(c.At + 0x1184);
                c.V0 = c.V0 - 0x10;
                c.V1 = c.V1 + 0xA7;
                mem.WriteU8(c.A2 + 0x11, (byte)(c.V0));
                mem.WriteU8(c.A2 + 0x5, (byte)(c.V0));
            L_SetOpenY:
                mem.WriteU16(c.A2 + 0x2E, (UInt16)(c.V1));
                mem.WriteU16(c.A2 + 0x22, (UInt16)(c.V1));
                c.A2 = mem.ReadU32(c.A2 + 0x0);
                c.A3 = c.A3 + 0x1;
                c.V0 = (uint)(((int)(c.A3) < 0x3) ? 1 : 0);
            } while (c.V0 != 0x0);
        L_OpenStepDone:
            c.V0 = mem.ReadU16(c.S1 + 0x7C);
            c.V1 = 0x8;
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x7C, (UInt16)(c.V0));
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != c.V1)
            {
                goto L_8019F7B4;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            mem.WriteU16(c.S1 + 0x7C, (UInt16)(0));
            c.V0 = c.V0 + 0x1;
        L_StoreStep:
            mem.WriteU16(c.S1 + 0x2C, (UInt16)(c.V0));
            goto L_8019F7B4;
        L_8019F654:
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A2 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S1 + 0x7E);
            c.V0 = 0x80;
            mem.WriteU16(c.A2 + 0x32, (UInt16)(0));
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.A2 + 0x8, (UInt16)(c.V0));
            // Counts calls in +0x7C, which the earlier step left at 0. The 97th call (count 0x61)
            // falls through to destruction, and earlier calls go on to the shared tail.
            c.V0 = mem.ReadU16(c.S1 + 0x7C);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x7C, (UInt16)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x7C);
            c.V0 = (uint)((c.V0 < 0x61) ? 1 : 0);
            if (c.V0 != 0x0)
            {
                goto L_8019F7B4;
            }
        L_Destroy:
            c.A0 = c.S1;
            c.RA = 0x8019F6BC;
            DestroyEntity_rbo4(c, m);
            goto L_Return;
        L_Sparkle:
            Interrupts.Poll(c, m);
            c.V0 = 0x1A;
            mem.WriteU16(c.A2 + 0x1A, (UInt16)(c.V0));
            c.V0 = 0x1B1;
            mem.WriteU16(c.A2 + 0xE, (UInt16)(c.V0));
            c.V0 = 0x10;
            mem.WriteU8(c.A2 + 0x30, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x18, (byte)(c.V0));
            c.V0 = 0x50;
            mem.WriteU8(c.A2 + 0x19, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0xD, (byte)(c.V0));
            c.V0 = 0x60;
            mem.WriteU8(c.A2 + 0x24, (byte)(0));
            mem.WriteU8(c.A2 + 0xC, (byte)(0));
            mem.WriteU8(c.A2 + 0x31, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x25, (byte)(c.V0));
            // k = +0x82 & 7 picks an entry from the 8-entry halfword tables at 0x80181194 and
            // 0x801811A4. The centre is +0x2 plus the first entry and +0x6 plus the second, and
            // each halfword pair is set 6 below and 6 above it.
            c.V1 = mem.ReadU16(c.S1 + 0x82);
            c.S0 = mem.ReadU16(c.S1 + 0x2);
            c.V1 = c.V1 & 0x7;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 0x1194);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 0x6;
            c.V0 = c.V0 + 0x6;
            mem.WriteU16(c.A2 + 0x20, (UInt16)(c.A0));
            mem.WriteU16(c.A2 + 0x8, (UInt16)(c.A0));
            mem.WriteU16(c.A2 + 0x2C, (UInt16)(c.V0));
            mem.WriteU16(c.A2 + 0x14, (UInt16)(c.V0));
            c.S0 = mem.ReadU16(c.S1 + 0x6);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 0x11A4);
            // The twelve bytes at +0x4-+0x6, +0x10-+0x12, +0x1C-+0x1E and +0x28-+0x2A start at
            // 0x80, and the counter byte at +0x13 at 0; both are advanced by the update loop
            // below.
            c.V0 = 0x80;
            mem.WriteU8(c.A2 + 0x28, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x1C, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x10, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x4, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x29, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x1D, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x11, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x5, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x2A, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x1E, (byte)(c.V0));
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 0x6;
            c.V1 = c.V1 + 0x6;
            mem.WriteU16(c.A2 + 0x16, (UInt16)(c.A0));
            mem.WriteU16(c.A2 + 0xA, (UInt16)(c.A0));
            mem.WriteU16(c.A2 + 0x2E, (UInt16)(c.V1));
            mem.WriteU16(c.A2 + 0x22, (UInt16)(c.V1));
            mem.WriteU8(c.A2 + 0x12, (byte)(c.V0));
            mem.WriteU8(c.A2 + 0x6, (byte)(c.V0));
            c.V0 = 0x7F;
            mem.WriteU16(c.A2 + 0x26, (UInt16)(c.V0));
            c.V0 = 0x37;
            mem.WriteU8(c.A2 + 0x13, (byte)(0));
            mem.WriteU16(c.A2 + 0x32, (UInt16)(c.V0));
            // After a launch the tail still reloads the timer and advances +0x82.
            goto L_ResetSparkleTimer;
        L_8019F7B4:
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)((c.V0 < 0x2) ? 1 : 0);
            if (c.V0 == 0x0)
            {
                goto L_AnimateSparkles;
            }
            // RBO4_BlinkItem receives the entity and the halfword at 0x8003C998.
            c.A1 = 0x80040000;
            c.A1 = mem.ReadU16(c.A1 - 0x3668);
            c.A0 = c.S1;
            c.RA = 0x8019F7D8;
            RBO4_BlinkItem(c, m);
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            // Follows three next links from the first record and lands on the fourth.
            c.A3 = 0x2;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2 + 0x0);
                c.A3 = c.A3 - 0x1;
            } while ((Int32)(c.A3) >= 0);
            // A nonzero timer at +0x80 is only decremented. At zero, the fourth record and the
            // three after it are searched for one with +0x32 = 8.
            c.V0 = mem.ReadU16(c.S1 + 0x80);
            if (c.V0 != 0x0)
            {
                c.A3 = 0x0;
                goto L_CountDown;
            }
            c.A3 = 0x0;
            c.V1 = 0x8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 0x32);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 0x1;
                    goto L_Sparkle;
                }
                c.A3 = c.A3 + 0x1;
                c.A2 = mem.ReadU32(c.A2 + 0x0);
                c.V0 = (uint)(((int)(c.A3) < 0x4) ? 1 : 0);
            } while (c.V0 != 0x0);
        // Whether or not a record was found, the timer is set to 4 and +0x82 is advanced. A launch
        // attempt therefore comes every fifth call: at 0, then after 4, 3, 2, 1 and back to 0.
        L_ResetSparkleTimer:
            c.V0 = mem.ReadU16(c.S1 + 0x82);
            c.V1 = 0x4;
            mem.WriteU16(c.S1 + 0x80, (UInt16)(c.V1));
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x82, (UInt16)(c.V0));
            goto L_AnimateSparkles;
        L_CountDown:
            c.V0 = mem.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 0x1;
            mem.WriteU16(c.S1 + 0x80, (UInt16)(c.V0));
        L_AnimateSparkles:
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.A3 = 0x2;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2 + 0x0);
                c.A3 = c.A3 - 0x1;
            } while ((Int32)(c.A3) >= 0);
            if (c.A2 == 0x0)
            {
                c.A3 = 0x8;
            }
            else
            {
                c.A3 = 0x8;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.A2 + 0x32);
                    // Records whose +0x32 is not 8 are updated. On three passes out of four (+0x13
                    // & 3 nonzero), +0x16 and +0x2E decrease by 1; on the fourth, +0x2E decreases
                    // by 2 and +0x20/+0x2C close in by 1. The previous values go to the partner
                    // halfwords +0xA, +0x22, +0x8 and +0x14.
                    if (c.V0 != c.A3)
                    {
                        c.V0 = mem.ReadU8(c.A2 + 0x13);
                        c.V0 = c.V0 & 0x3;
                        if (c.V0 != 0x0)
                        {
                            c.V1 = mem.ReadU16(c.A2 + 0x16);
                            c.A0 = mem.ReadU16(c.A2 + 0x2E);
                            c.V0 = c.V1 - 0x1;
                            mem.WriteU16(c.A2 + 0x16, (UInt16)(c.V0));
                            c.V0 = c.A0 - 0x1;
                            mem.WriteU16(c.A2 + 0xA, (UInt16)(c.V1));
                            mem.WriteU16(c.A2 + 0x2E, (UInt16)(c.V0));
                            mem.WriteU16(c.A2 + 0x22, (UInt16)(c.A0));
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.A2 + 0x2E);
                            c.V1 = mem.ReadU16(c.A2 + 0x20);
                            c.A0 = mem.ReadU16(c.A2 + 0x2C);
                            c.V0 = c.V0 - 0x2;
                            mem.WriteU16(c.A2 + 0x2E, (UInt16)(c.V0));
                            mem.WriteU16(c.A2 + 0x22, (UInt16)(c.V0));
                            c.V0 = c.V1 + 0x1;
                            mem.WriteU16(c.A2 + 0x20, (UInt16)(c.V0));
                            c.V0 = c.A0 - 0x1;
                            mem.WriteU16(c.A2 + 0x8, (UInt16)(c.V1));
                            mem.WriteU16(c.A2 + 0x2C, (UInt16)(c.V0));
                            mem.WriteU16(c.A2 + 0x14, (UInt16)(c.A0));
                        }
                        // Each update lowers all twelve bytes by 6 and advances +0x13. When +0x13
                        // reaches 17 the record is set back to 8 at +0x32, so from 0x80 the bytes
                        // end at 0x1A.
                        c.V1 = mem.ReadU8(c.A2 + 0x28);
                        c.A0 = mem.ReadU8(c.A2 + 0x29);
                        c.V0 = mem.ReadU8(c.A2 + 0x13);
                        c.V1 = c.V1 - 0x6;
                        c.V0 = c.V0 + 0x1;
                        mem.WriteU8(c.A2 + 0x13, (byte)(c.V0));
                        c.V0 = mem.ReadU8(c.A2 + 0x2A);
                        c.A1 = mem.ReadU8(c.A2 + 0x13);
                        c.A0 = c.A0 - 0x6;
                        mem.WriteU8(c.A2 + 0x28, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 0x1C, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 0x10, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 0x4, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 0x29, (byte)(c.A0));
                        mem.WriteU8(c.A2 + 0x1D, (byte)(c.A0));
                        mem.WriteU8(c.A2 + 0x11, (byte)(c.A0));
                        mem.WriteU8(c.A2 + 0x5, (byte)(c.A0));
                        c.V0 = c.V0 - 0x6;
                        c.A1 = (uint)((c.A1 < 0x11) ? 1 : 0);
                        mem.WriteU8(c.A2 + 0x2A, (byte)(c.V0));
                        mem.WriteU8(c.A2 + 0x1E, (byte)(c.V0));
                        mem.WriteU8(c.A2 + 0x12, (byte)(c.V0));
                        if (c.A1 != 0x0)
                        {
                            mem.WriteU8(c.A2 + 0x6, (byte)(c.V0));
                        }
                        else
                        {
                            mem.WriteU8(c.A2 + 0x6, (byte)(c.V0));
                            mem.WriteU16(c.A2 + 0x32, (UInt16)(c.A3));
                        }
                    }
                    c.A2 = mem.ReadU32(c.A2 + 0x0);
                } while (c.A2 != 0x0);
            }
        L_Return:
            c.RA = mem.ReadU32(c.SP + 0x48);
            c.S5 = mem.ReadU32(c.SP + 0x44);
            c.S4 = mem.ReadU32(c.SP + 0x40);
            c.S3 = mem.ReadU32(c.SP + 0x3C);
            c.S2 = mem.ReadU32(c.SP + 0x38);
            c.S1 = mem.ReadU32(c.SP + 0x34);
            c.S0 = mem.ReadU32(c.SP + 0x30);
            c.SP = c.SP + 0x50;
            return;
        // The branches from here on work on the entity whose address is in S0 rather than S1, and
        // they leave through L_ReturnFromS0.
        L_8019FB24:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x46C;
            c.RA = 0x8019FB34;
            RBO4_InitializeEntity(c, m);
            // Sets bit 0x10000 and flips bit 0x8000000 in +0x34. A zero +0x30 is replaced with
            // 0x60, the limit that L_8019FFC0 checks.
            c.V1 = 0x10000;
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.A0 = mem.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0x0)
            {
                mem.WriteU32(c.S0 + 0x34, (UInt32)(c.V0));
            }
            else
            {
                mem.WriteU32(c.S0 + 0x34, (UInt32)(c.V0));
                c.V0 = 0x60;
                mem.WriteU16(c.S0 + 0x30, (UInt16)(c.V0));
            }
            // Requests records with A0 = 4 and A1 = 3 through the function stored at 0x8003C7B8. A
            // result of -1 writes step 0 and returns.
            c.A0 = 0x4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x3;
            c.RA = 0x8019FB74;
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (UInt32)((Int32)(c.V0) >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 0x2C, (UInt16)(0));
                goto L_ReturnFromS0;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            // Stores the index at +0x64, sets 0x800000 in +0x34, and writes 8 to +0x32 of every
            // record in the chain.
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            mem.WriteU32(c.S0 + 0x64, (UInt32)(c.A0));
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0x0)
            {
                mem.WriteU32(c.S0 + 0x34, (UInt32)(c.V0));
            }
            else
            {
                mem.WriteU32(c.S0 + 0x34, (UInt32)(c.V0));
                c.V0 = 0x8;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 0x32, (UInt16)(c.V0));
                    c.A1 = mem.ReadU32(c.A1 + 0x0);
                } while (c.A1 != 0x0);
            }
            // The data at the pointer in +0x7C begins with two bytes, which become +0x80 and
            // +0x82. The pointer is then moved past them for L_8019FDE4.
            c.A0 = mem.ReadU32(c.S0 + 0x7C);
            c.V0 = mem.ReadU8(c.A0 + 0x0);
            mem.WriteU16(c.S0 + 0x80, (UInt16)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 0x7C);
            c.V1 = mem.ReadU8(c.A0 + 0x1);
            c.V0 = c.V0 + 0x2;
            mem.WriteU32(c.S0 + 0x7C, (UInt32)(c.V0));
            mem.WriteU16(c.S0 + 0x82, (UInt16)(c.V1));
            goto L_ReturnFromS0;
        L_8019FC08:
            c.A0 = c.SP + 0x20;
            c.A1 = 0x0;
            c.A2 = 0x0;
            c.V0 = 0x180;
            mem.WriteU16(c.SP + 0x22, (UInt16)(c.V0));
            c.V0 = 0x40;
            mem.WriteU16(c.SP + 0x20, (UInt16)(0));
            mem.WriteU16(c.SP + 0x24, (UInt16)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.A3 = 0x0;
            mem.WriteU16(c.SP + 0x26, (UInt16)(c.V0));
            c.RA = 0x8019FC38;
            SoTN_main.ClearImage(c, m);
            c.V1 = mem.ReadU32(c.S0 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0x0)
            {
                c.A2 = 0x0;
            }
            else
            {
                c.A2 = 0x0;
                c.A0 = 0x80;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The first record gets +0x8 = +0x2 - (+0x80 >> 1) and +0xA = +0x6 - (+0x82 >>
                    // 1), so +0x2 = 0x80 with +0x80 = 0x30 gives 0x68. The low bytes of +0x80 and
                    // +0x82 go to +0x18 and +0x19, and 8 goes to +0x32.
                    if (c.A2 != 0x0)
                    {
                        c.V0 = 0x3;
                    }
                    else
                    {
                        c.V0 = 0x3;
                        c.V0 = 0x6;
                        mem.WriteU8(c.A1 + 0x7, (byte)(c.V0));
                        c.V0 = 0x10;
                        mem.WriteU16(c.A1 + 0x1A, (UInt16)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 0x80);
                        c.V1 = mem.ReadU16(c.S0 + 0x2);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 0x8, (UInt16)(c.V1));
                        c.V0 = mem.ReadU16(c.S0 + 0x82);
                        c.V1 = mem.ReadU16(c.S0 + 0x6);
                        mem.WriteU8(c.A1 + 0xC, (byte)(0));
                        mem.WriteU8(c.A1 + 0xD, (byte)(c.A0));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 0xA, (UInt16)(c.V1));
                        c.V0 = mem.ReadU8(c.S0 + 0x80);
                        mem.WriteU8(c.A1 + 0x18, (byte)(c.V0));
                        c.V1 = mem.ReadU8(c.S0 + 0x82);
                        c.V0 = 0x1A1;
                        mem.WriteU16(c.A1 + 0xE, (UInt16)(c.V0));
                        c.V0 = 0x1FD;
                        mem.WriteU16(c.A1 + 0x26, (UInt16)(c.V0));
                        c.V0 = 0x8;
                        mem.WriteU16(c.A1 + 0x32, (UInt16)(c.V0));
                        mem.WriteU8(c.A1 + 0x19, (byte)(c.V1));
                        goto L_NextNamePrim;
                    }
                    // Each later record gets 3 at +0x7 and spans +0x2 minus and plus (half of
                    // +0x80) + 4, for example 0x64 to 0x9C. The second record (A2 = 1) sets all
                    // four second halfwords to +0x6 - h/2 - 4 and its +0x6 byte group to 0x80; the
                    // others use +0x6 + h/2 + 4 and the +0x5 group. Here h is +0x82.
                    mem.WriteU8(c.A1 + 0x7, (byte)(c.V0));
                    c.V1 = mem.ReadU16(c.S0 + 0x80);
                    c.V0 = mem.ReadU16(c.S0 + 0x2);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 0x4;
                    mem.WriteU16(c.A1 + 0x20, (UInt16)(c.V0));
                    mem.WriteU16(c.A1 + 0x8, (UInt16)(c.V0));
                    c.V1 = mem.ReadU16(c.S0 + 0x80);
                    c.V0 = mem.ReadU16(c.S0 + 0x2);
                    mem.WriteU8(c.A1 + 0x28, (byte)(0));
                    mem.WriteU8(c.A1 + 0x1C, (byte)(0));
                    mem.WriteU8(c.A1 + 0x10, (byte)(0));
                    mem.WriteU8(c.A1 + 0x4, (byte)(0));
                    mem.WriteU8(c.A1 + 0x29, (byte)(0));
                    mem.WriteU8(c.A1 + 0x1D, (byte)(0));
                    mem.WriteU8(c.A1 + 0x11, (byte)(0));
                    mem.WriteU8(c.A1 + 0x5, (byte)(0));
                    mem.WriteU8(c.A1 + 0x2A, (byte)(0));
                    mem.WriteU8(c.A1 + 0x1E, (byte)(0));
                    mem.WriteU8(c.A1 + 0x12, (byte)(0));
                    mem.WriteU8(c.A1 + 0x6, (byte)(0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 0x4;
                    mem.WriteU16(c.A1 + 0x2C, (UInt16)(c.V0));
                    mem.WriteU16(c.A1 + 0x14, (UInt16)(c.V0));
                    c.V0 = 0x1;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = mem.ReadU16(c.S0 + 0x82);
                        c.V0 = mem.ReadU16(c.S0 + 0x6);
                        mem.WriteU8(c.A1 + 0x2A, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x1E, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x12, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x6, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 0x4;
                    }
                    else
                    {
                        c.V1 = mem.ReadU16(c.S0 + 0x82);
                        c.V0 = mem.ReadU16(c.S0 + 0x6);
                        mem.WriteU8(c.A1 + 0x29, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x1D, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x11, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x5, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 0x4;
                    }
                    mem.WriteU16(c.A1 + 0x2E, (UInt16)(c.V0));
                    mem.WriteU16(c.A1 + 0x22, (UInt16)(c.V0));
                    mem.WriteU16(c.A1 + 0x16, (UInt16)(c.V0));
                    mem.WriteU16(c.A1 + 0xA, (UInt16)(c.V0));
                    // Later records finish with 0x1FC at +0x26 and 0x11 at +0x32; after the chain
                    // ends, the step advances.
                    c.V0 = 0x1FC;
                    mem.WriteU16(c.A1 + 0x26, (UInt16)(c.V0));
                    c.V0 = 0x11;
                    mem.WriteU16(c.A1 + 0x32, (UInt16)(c.V0));
                L_NextNamePrim:
                    c.A1 = mem.ReadU32(c.A1 + 0x0);
                    if (c.A1 == 0x0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 0x1;
                }
                c.A2 = c.A2 + 0x1;
            }
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto L_StoreStepFromS0;
        L_8019FDE4:
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.V1 = mem.ReadU16(c.S0 + 0x82);
            c.V0 = c.V0 >> 1;
            {
                long product = ((Int64)((Int32)(c.V0))) * ((Int64)((Int32)(c.V1)));
                c.LO = (UInt32)(product);
                c.HI = (UInt32)(product >> 32);
            }
            c.S2 = 0x80080000;
            c.S2 = c.S2 - 0x101C;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 0x7C);
            c.A2 = 0x0;
            c.V0 = c.LO;
            if ((Int32)(c.V0) <= 0)
            {
                mem.WriteU16(c.SP + 0x28, (UInt16)(0));
            }
            else
            {
                mem.WriteU16(c.SP + 0x28, (UInt16)(0));
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1 + 0x0, (byte)(0));
                    c.V0 = mem.ReadU16(c.S0 + 0x80);
                    c.V1 = mem.ReadU16(c.S0 + 0x82);
                    c.V0 = c.V0 >> 1;
                    {
                        long product = ((Int64)((Int32)(c.V0))) * ((Int64)((Int32)(c.V1)));
                        c.LO = (UInt32)(product);
                        c.HI = (UInt32)(product >> 32);
                    }
                    c.A2 = c.A2 + 0x1;
                    c.V0 = c.LO;
                    c.V0 = (uint)(((int)(c.A2) < (Int32)(c.V0)) ? 1 : 0);
                    if (c.V0 == 0x0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 0x1;
                }
                c.S1 = c.S1 + 0x1;
                c.S1 = c.S2;
            }
            // Reads bytes from the pointer at +0x7C until a zero. Byte 1 is skipped, SP+0x28 is
            // cleared and the output moves to the buffer plus +0x80 * 8. Any other value is handed
            // to the routine at 0x8019EC40 with SP+0x28, the output address and +0x80 / 2, and
            // that routine returns the next read position.
            c.S3 = 0x1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x0);
                if (c.V0 == 0x0)
                {
                    c.A1 = 0x0;
                    break;
                }
                c.A1 = 0x0;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 0x28;
                }
                else
                {
                    c.A1 = c.SP + 0x28;
                    c.V0 = mem.ReadU16(c.S0 + 0x80);
                    c.A0 = c.A0 + 0x1;
                    mem.WriteU16(c.SP + 0x28, (UInt16)(0));
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = mem.ReadU16(c.S0 + 0x80);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x8019FE84;
                Dispatcher.Call(c, mem, 0x8019EC40);
                c.A0 = c.V0;
            }
            // LoadTPage receives the buffer with y 0x180, and the width and height from +0x80 and
            // +0x82; tp, abr and x are all 0.
            c.A0 = c.S2;
            c.V0 = 0x180;
            mem.WriteU32(c.SP + 0x10, (UInt32)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.A2 = 0x0;
            mem.WriteU32(c.SP + 0x14, (UInt32)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.A3 = 0x0;
            mem.WriteU32(c.SP + 0x18, (UInt32)(c.V0));
            c.RA = 0x8019FEB4;
            SoTN_main.LoadTPage(c, m);
            goto L_AdvanceStep;
        L_8019FEBC:
            c.V0 = mem.ReadU16(c.S0 + 0x86);
            c.V1 = mem.ReadU32(c.S0 + 0x64);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 0x86, (UInt16)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At + 0x6FEC);
            if (c.A1 == 0x0)
            {
                c.A2 = 0x0;
            }
            else
            {
                c.A2 = 0x0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Offset = ((+0x82 + 8) * count) / 8; when the product is negative, 7 is added
                    // before the shift so the result rounds toward zero. With +0x82 = 0x10 the
                    // offset grows by 3 per call and reaches 0x18 after 8 calls. The second
                    // record's +0x2E/+0x22 are set that far past its +0xA, and its +0x12/+0x6
                    // bytes drop by 0x10.
                    if (c.A2 == 0x0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x82);
                        c.V1 = mem.ReadU16(c.S0 + 0x86);
                        c.V0 = c.V0 + 0x8;
                        {
                            long product = ((Int64)((Int32)(c.V0))) * ((Int64)((Int32)(c.V1)));
                            c.LO = (UInt32)(product);
                            c.HI = (UInt32)(product >> 32);
                        }
                        c.V0 = c.LO;
                        if ((Int32)(c.V0) < 0)
                        {
                            c.V0 = c.V0 + 0x7;
                        }
                        c.V0 = (UInt32)((Int32)(c.V0) >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 0xA);
                        c.A0 = mem.ReadU8(c.A1 + 0x12);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 0x10;
                        mem.WriteU16(c.A1 + 0x2E, (UInt16)(c.V1));
                        mem.WriteU16(c.A1 + 0x22, (UInt16)(c.V1));
                        mem.WriteU8(c.A1 + 0x12, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x6, (byte)(c.A0));
                    }
                    else
                    {
                        // Later records get +0x16/+0xA that far before their +0x22, and their
                        // +0x29/+0x1D bytes drop by 0x10. From 0x80, eight drops reach 0.
                        c.V0 = mem.ReadU16(c.S0 + 0x82);
                        c.V1 = mem.ReadU16(c.S0 + 0x86);
                        c.V0 = c.V0 + 0x8;
                        {
                            long product = ((Int64)((Int32)(c.V0))) * ((Int64)((Int32)(c.V1)));
                            c.LO = (UInt32)(product);
                            c.HI = (UInt32)(product >> 32);
                        }
                        c.V0 = c.LO;
                        if ((Int32)(c.V0) < 0)
                        {
                            c.V0 = c.V0 + 0x7;
                        }
                        c.V0 = (UInt32)((Int32)(c.V0) >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 0x22);
                        c.A0 = mem.ReadU8(c.A1 + 0x29);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 0x10;
                        mem.WriteU16(c.A1 + 0x16, (UInt16)(c.V1));
                        mem.WriteU16(c.A1 + 0xA, (UInt16)(c.V1));
                        mem.WriteU8(c.A1 + 0x29, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 0x1D, (byte)(c.A0));
                    }
                    c.A1 = mem.ReadU32(c.A1 + 0x0);
                    if (c.A1 == 0x0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 0x1;
                }
                c.A2 = c.A2 + 0x1;
            }
            // On the eighth call the counter is cleared and the step advances; until then the
            // method returns.
            c.V1 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = 0x8;
            if (c.V1 != c.V0)
            {
                goto L_ReturnFromS0;
            }
        L_AdvanceStep:
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            mem.WriteU16(c.S0 + 0x86, (UInt16)(0));
            c.V0 = c.V0 + 0x1;
        L_StoreStepFromS0:
            mem.WriteU16(c.S0 + 0x2C, (UInt16)(c.V0));
            goto L_ReturnFromS0;
        L_8019FFC0:
            c.V1 = mem.ReadU32(c.S0 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 0x701E, (UInt16)(0));
            // Counts calls in +0x86 and destroys the entity once the count exceeds +0x30. With the
            // default 0x60, that happens on the 97th call.
            c.V0 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 0x86, (UInt16)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
            if (c.V0 != 0x0)
            {
                c.A0 = c.S0;
                c.RA = 0x801A0018;
                DestroyEntity_rbo4(c, m);
            }
        L_ReturnFromS0:
            c.RA = mem.ReadU32(c.SP + 0x48);
            c.S3 = mem.ReadU32(c.SP + 0x44);
            c.S2 = mem.ReadU32(c.SP + 0x40);
            c.S1 = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x50;
        }
    }
}
