/*
 * Runs one update of a door entity whose pointer arrives in A0, stepping a state machine kept in
 * the halfword at +0x2C and then redrawing the door and patching a grid of halfwords. Steps below
 * 6 jump through a six-entry address table: one branch builds a linked list of 52-byte drawing
 * records and picks the starting angle, others wait for a trigger, swing the angle in +0x84 by
 * 0x20 per call, and close the door again. After the switch, a shared tail turns the angle into
 * corner coordinates, texture bytes and shades for every visible record via rcos and rsin. It then
 * writes four halfwords from one of two table halves into the grid. Bit 0x100 of the halfword at
 * +0x30 mirrors almost every branch, and the globals at 0x80072EF4 and 0x80072EFC are written in
 * most steps.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        /// <summary>
        /// One update for the entity in A0; all state lives in the entity's fields, in the linked
        /// record list and in a few fixed globals, so the method keeps nothing between calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ARE_EntityRedDoor(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Opens a 64-byte frame and saves RA, FP and S0 to S7 so the epilogue can restore
            // them; from here on S1 holds the entity pointer, surviving every nested call.
            c.SP -= 64;
            mem.WriteU32(c.SP + 28, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 60, c.RA);
            mem.WriteU32(c.SP + 56, c.FP);
            mem.WriteU32(c.SP + 52, c.S7);
            mem.WriteU32(c.SP + 48, c.S6);
            mem.WriteU32(c.SP + 44, c.S5);
            mem.WriteU32(c.SP + 40, c.S4);
            mem.WriteU32(c.SP + 36, c.S3);
            mem.WriteU32(c.SP + 32, c.S2);
            mem.WriteU32(c.SP + 24, c.S0);
            // V1 keeps the step so that steps 6 and up, which skip the switch, still reach the
            // shared tail with the value it tests.
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = (c.V1 < 6) ? 1U : 0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Table entry address is 0x801B5318 + step * 4, e.g. step 2 reads 0x801B5320; each
                // known target maps to a label below, and any other word is handed to
                // Dispatcher.Call instead.
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x5318);
                switch (c.V0)
                {
                    case 0x801BAF10: goto case_0;
                    case 0x801BB25C: goto case_4;
                    case 0x801BB3E8: goto case_7;
                    case 0x801BB498: goto case_8;
                    case 0x801BB4E4: goto case_9;
                    case 0x801BB52C: goto case_10;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            case_0:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x0AE0;
                c.RA = 0x801BAF20;
                InitializeEntity_are(c, m);
                c.V0 = 0x00000007;
                mem.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 0x00000001;
                mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                // +0x24 becomes the halfword at 0x800733FC minus 0x20, and +0x14 is cleared.
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                c.V1 = mem.ReadU16(c.S1 + 0x30);
                mem.WriteU16(c.S1 + 0x14, (ushort)0);
                c.V0 = c.V0 - 0x00000020;
                mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x06);
                c.V1 = c.V1 & 0x00000100;
                // Y at +0x06 is pushed down by 0x1F, e.g. 0x60 becomes 0x7F; the record setup
                // below derives its top edge by taking the 0x1F back off.
                c.V0 = c.V0 + 0x0000001F;
                // The horizontal offset stored at +0x86 is 4 when bit 0x100 is clear and -4
                // (0xFFFC as a halfword) when set; the tail subtracts it from +0x02 again to find
                // the pivot.
                if (c.V1 == 0)
                {
                    mem.WriteU16(c.S1 + 0x06, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S1 + 0x06, (ushort)c.V0);
                    c.V0 = 0xFFFFFFFC;
                    goto store_offset;
                }
                c.V0 = 0x00000004;
            store_offset:
                mem.WriteU16(c.S1 + 0x86, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x02);
                c.V1 = mem.ReadU16(c.S1 + 0x86);
                c.A0 = 0x00000004;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S1 + 0x02, (ushort)c.V0);
                // Calls the function whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 3,
                // then sign-extends the low 16 bits of the result; -1 means no list was obtained.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x00000003;
                c.RA = 0x801BAF94;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                if (c.V0 != c.V1)
                {
                    mem.WriteU32(c.S1 + 0x64, c.V0);
                }
                else
                {
                    // With no list the entity is destroyed and the method leaves at once, skipping
                    // the tail.
                    mem.WriteU32(c.S1 + 0x64, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801BAFB0;
                    DestroyEntity_are(c, m);
                    goto epilogue;
                }
                // T0 walks a table of 8-byte rows at 0x80181404, one row per record.
                c.T0 = 0x80180000;
                c.T0 = c.T0 + 0x1404;
                c.S2 = 0u;
                c.V1 = mem.ReadU32(c.S1 + 0x64);
                c.A0 = mem.ReadU16(c.S1 + 0x06);
                // Record address is index * 52 + 0x80086FEC, built as ((i * 3) * 4 + i) * 4; e.g.
                // index 2 gives 104 and 0x80087054. Each record's first word points to the next
                // one and zero ends the list.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                // A3 is the original Y (new Y minus 0x1F) and A2 is original Y plus 0x3E, the top
                // and bottom rows used for every record.
                c.A3 = c.A0 - 0x0000001F;
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                c.V1 = 0x00800000;
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    mem.WriteU32(c.S1 + 0x34, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S1 + 0x34, c.V0);
                    c.A2 = c.A0 + 0x1F;
                    c.A1 = 0x7F;
                    c.A0 = c.T0 + 7;
                    // Fills one record per pass; A0 runs 7 bytes ahead of T0 so the row's bytes 1
                    // to 7 are read at A0-6 through A0, and both advance by 8 per record.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Row bytes 0 to 3 go to the four corner bytes at +0x0C, +0x18, +0x24,
                        // +0x30 and bytes 4 to 7 to the bytes right after each.
                        c.V0 = mem.ReadU8(c.T0 + 0x0000);
                        mem.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 0x0006);
                        mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 0x0005);
                        mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 0x0004);
                        mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 0x0003);
                        mem.WriteU8(c.S0 + 0x0D, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 0x0002);
                        mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 0x0001);
                        mem.WriteU8(c.S0 + 0x25, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.A0 + 0x0000);
                        c.V0 = 0x0000001F;
                        mem.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                        c.V0 = 0x00000198;
                        mem.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
                        mem.WriteU8(c.S0 + 0x31, (byte)c.V1);
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                        // Corner Y halfwords +0x0A and +0x16 take the top row, +0x22 and +0x2E the
                        // bottom row; the first record repeats the same stores, so every record
                        // ends with identical values.
                        mem.WriteU16(c.S0 + 0x16, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 0x0A, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 0x2E, (ushort)c.A2);
                        mem.WriteU16(c.S0 + 0x22, (ushort)c.A2);
                        c.V0 = c.V0 - 0x00000020;
                        if (c.S2 != 0)
                        {
                            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x16, (ushort)c.A3);
                            mem.WriteU16(c.S0 + 0x0A, (ushort)c.A3);
                            mem.WriteU16(c.S0 + 0x2E, (ushort)c.A2);
                            mem.WriteU16(c.S0 + 0x22, (ushort)c.A2);
                        }
                        // +0x32 starts at 6, and all four corners' three shade bytes start at
                        // 0x7F.
                        c.V0 = 0x00000006;
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.V0 = 0x00000002;
                        mem.WriteU8(c.S0 + 0x05, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x06, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x04, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x11, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x12, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x10, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x1D, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x1E, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x1C, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x29, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x2A, (byte)c.A1);
                        // Record 2 gets bit 0x8 of +0x32 when the entity bit 0x100 is clear and
                        // record 1 when it is set; records 0 and 3 onward stay without it here.
                        if (c.S2 != c.V0)
                        {
                            mem.WriteU8(c.S0 + 0x28, (byte)c.A1);
                        }
                        else
                        {
                            mem.WriteU8(c.S0 + 0x28, (byte)c.A1);
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x0100;
                            if (c.V0 != 0)
                            {
                                c.V0 = 0x00000001;
                                goto after_side_flag;
                            }
                            c.V0 = 0x00000001;
                            c.V0 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 | 0x0008;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                        c.V0 = 0x00000001;
                    after_side_flag:
                        if (c.S2 != c.V0)
                        {
                            c.A0 = c.A0 + 0x0008;
                        }
                        else
                        {
                            c.A0 = c.A0 + 0x0008;
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x0100;
                            if (c.V0 != 0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 | 0x0008;
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        c.S2 = c.S2 + 1;
                        // Follows the link word; a zero link ends the fill even if the row table
                        // has more rows.
                        c.S0 = mem.ReadU32(c.S0 + 0x0000);
                        if (c.S0 == 0)
                        {
                            break;
                        }
                        c.T0 = c.T0 + 0x0008;
                    }
                    c.T0 = c.T0 + 0x0008;
                }
                c.A0 = c.S1;
                c.RA = 0x801BB160;
                // EntityIsNearPlayer_are decides whether the door starts swung or at the 0xC00
                // angle.
                EntityIsNearPlayer_are(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = 0x00000C00;
                }
                else
                {
                    c.V0 = 0x00000C00;
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x0100;
                    // With bit 0x100 clear the function stored at 0x8003C858 gets (0x642, 0x60,
                    // -6) and the angle becomes 0x1000; with it set it gets (0x642, 0x60, 6) and
                    // the angle becomes 0x800. Either way exactly one call is made.
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x00000642;
                    }
                    else
                    {
                        c.A0 = 0x00000642;
                        c.A1 = 0x00000060;
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                        c.A2 = 0xFFFFFFFA;
                        c.RA = 0x801BB194;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V1 = 0x00001000;
                        c.V0 = c.V0 & 0x0100;
                        if (c.V0 == 0)
                        {
                            mem.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                            goto set_opening_state;
                        }
                        mem.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                        c.A0 = 0x00000642;
                    }
                    c.A1 = 0x00000060;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0x00000006;
                    c.RA = 0x801BB1C4;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x00000800;
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                set_opening_state:
                    c.V0 = 0x00000004;
                    mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                    c.V0 = 0x00000018;
                    mem.WriteU16(c.S1 + 0x56, (ushort)0);
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x33E4, 0);
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x2EF4, 0);
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x2EFC, c.V0);
                    goto read_step;
                }
                c.V1 = mem.ReadU32(c.S1 + 0x64);
                // The not-near path stores 0xC00 as the angle, then sets bit 0x8 on records 0 to
                // 2, stopping early if the list is shorter than three.
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0)
                {
                    c.S2 = 0u;
                    goto read_step;
                }
                c.S2 = 0u;
                c.V1 = 0x00000003;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 0x32);
                    c.S2 = c.S2 + 1;
                    c.V0 = c.V0 | 0x0008;
                    // The count is checked after the increment, so the third record is marked
                    // before leaving and a fourth is never touched.
                    if (c.S2 == c.V1)
                    {
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        goto read_step;
                    }
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0 + 0x0000);
                } while (c.S0 != 0);
                goto read_step;
            case_4:
                c.S0 = 0x80070000;
                c.S0 = mem.ReadU16(c.S0 + 0x33EC);
                c.RA = 0x801BB26C;
                // Nothing happens while GetSideToPlayer_are returns the halfword stored at
                // 0x800733EC.
                GetSideToPlayer_are(c, m);
                if (c.S0 == c.V0)
                {
                    c.V0 = 0x00000019;
                    goto read_step;
                }
                c.V0 = 0x00000019;
                c.V1 = 0x80070000;
                // Moves on only when the halfword at 0x80073404 is 1, or is 0x19 while the word at
                // 0x8003C9A0 is nonzero; any other value waits.
                c.V1 = mem.ReadU16(c.V1 + 0x3404);
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x00000001;
                }
                else
                {
                    c.V0 = 0x00000001;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3660);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x00000001;
                        goto check_near;
                    }
                    c.V0 = 0x00000001;
                }
                if (c.V1 != c.V0)
                {
                    goto read_step;
                }
            check_near:
                c.A0 = c.S1;
                c.RA = 0x801BB2AC;
                EntityIsNearPlayer_are(c, m);
                // The entity must also be near the player before the door opens.
                if (c.V0 == 0)
                {
                    goto read_step;
                }
                // Same single call as in the setup, with 0x642 and a side argument of -6 when bit
                // 0x100 is clear or 6 when set.
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x0100;
                if (c.V0 != 0)
                {
                    c.A0 = 0x00000642;
                }
                else
                {
                    c.A0 = 0x00000642;
                    c.A1 = 0x00000060;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801BB2E0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x0100;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x00000642;
                        goto after_open_sfx;
                    }
                    c.A0 = 0x00000642;
                }
                c.A1 = 0x00000060;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x00000006;
                c.RA = 0x801BB30C;
                Dispatcher.Call(c, m, c.V0);
            after_open_sfx:
                c.V0 = mem.ReadU32(c.S1 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0)
                {
                    c.S2 = 0u;
                }
                else
                {
                    c.S2 = 0u;
                    c.A0 = 0x00000001;
                    c.V1 = 0x00000002;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.S2 == c.A0)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x0100;
                            if (c.V0 == 0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 & 0xFFF7;
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == c.V1)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x0100;
                            if (c.V0 != 0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 & 0xFFF7;
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 & 0xFFF7;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                        c.S0 = mem.ReadU32(c.S0 + 0x0000);
                        if (c.S0 == 0)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 1;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.V0 = 0x00000002;
                // Clears +0x56, writes 0 and 2 to the two globals and advances the step by one.
                mem.WriteU16(c.S1 + 0x56, (ushort)0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x00000001;
                goto store_step;
            case_7:
                c.V0 = 0x00000018;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x0100;
                if (c.V0 == 0)
                {
                    // Bit clear: angle grows by 0x20 per call, clamped at 0x1000; from 0xC00 that
                    // takes 0x400 / 0x20 = 32 calls before the step advances.
                    c.V0 = mem.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 + 0x00000020;
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 4096) ? 1U : 0U;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x00001000;
                    }
                    else
                    {
                        c.V0 = 0x00001000;
                        mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    }
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                    c.V0 = 0x00001000;
                    if (c.V1 != c.V0)
                    {
                        goto read_step;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 0x2C);
                    c.V0 = c.V0 + 0x00000001;
                    goto store_step;
                }
                // Bit set: angle shrinks by 0x20 per call, clamped at 0x800, and the step advances
                // once the angle equals 0x800.
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 - 0x00000020;
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 2049) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = 0x00000800;
                }
                else
                {
                    c.V0 = 0x00000800;
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                c.V0 = 0x00000800;
                if (c.V1 != c.V0)
                {
                    goto read_step;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x00000001;
                goto store_step;
            case_8:
                c.V0 = 0x80070000;
                // While the signed word at 0x80072EFC is 4 or more the method returns straight
                // away, skipping the drawing and grid tail.
                c.V0 = mem.ReadU32(c.V0 + 0x2EFC);
                c.V0 = ((int)c.V0 < 4) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    goto epilogue;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x0100;
                // 0x80072EF4 gets 0x2000 with bit 0x100 set and 0x8000 with it clear, then
                // 0x80072EFC gets 3; the step itself is not changed here.
                if (c.V0 != 0)
                {
                    c.V0 = 0x00002000;
                }
                else
                {
                    c.V0 = 0x00002000;
                    c.V0 = 0x00008000;
                }
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, c.V0);
                c.V0 = 0x00000003;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                goto read_step;
            case_9:
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x0100;
                // Values are the mirror of the previous step: 0x8000 with the bit set, 0x2000 with
                // it clear, and 0x80072EFC becomes 4.
                if (c.V0 != 0)
                {
                    c.V0 = 0x00008000;
                }
                else
                {
                    c.V0 = 0x00008000;
                    c.V0 = 0x00002000;
                }
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, c.V0);
                c.V0 = 0x00000004;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801BB518;
                EntityIsNearPlayer_are(c, m);
                // Stays in this step while the player is near, advancing only once
                // EntityIsNearPlayer_are returns zero.
                if (c.V0 != 0)
                {
                    goto read_step;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x00000001;
                goto store_step;
            case_10:
                c.V0 = 0x00000004;
                // Swings back toward 0xC00 by 0x20 per call, in the opposite direction to the
                // opening, clamping when it overshoots.
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x0100;
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 - 0x00000020;
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 3073) ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x00000C00;
                        goto check_close_angle;
                    }
                    c.V0 = 0x00000C00;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 + 0x00000020;
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 3072) ? 1U : 0U;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x00000C00;
                        goto check_close_angle;
                    }
                    c.V0 = 0x00000C00;
                }
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            check_close_angle:
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                c.V0 = 0x00000C00;
                if (c.V1 != c.V0)
                {
                    goto read_step;
                }
                c.V0 = mem.ReadU32(c.S1 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                // Closing sets bit 0x8 on every record in the list.
                if (c.S0 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S0 + 0x32);
                        c.V0 = c.V0 | 0x0008;
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.S0 = mem.ReadU32(c.S0 + 0x0000);
                    } while (c.S0 != 0);
                }
                // Same call pattern as the opening sound but with 0x64F, again one call with side
                // -6 or 6.
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x0100;
                if (c.V0 != 0)
                {
                    c.A0 = 0x0000064F;
                }
                else
                {
                    c.A0 = 0x0000064F;
                    c.A1 = 0x00000060;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801BB634;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x0100;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x0000064F;
                        goto after_close_sfx;
                    }
                    c.A0 = 0x0000064F;
                }
                c.A1 = 0x00000060;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x00000006;
                c.RA = 0x801BB660;
                Dispatcher.Call(c, m, c.V0);
            after_close_sfx:
                c.V0 = 0x00000001;
                mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            // Shared exits: store_step writes V0 as the new step and read_step reloads it for the
            // tail.
            store_step:
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            read_step:
                c.V1 = mem.ReadU16(c.S1 + 0x2C);
            }
            c.V0 = 0x00000001;
            // On every step other than 1 the functions stored at 0x8003C820 and 0x8003C824 are
            // called with (1, 0x20) and (1, 1).
            if (c.V1 == c.V0)
            {
                c.A0 = 0x00000001;
            }
            else
            {
                c.A0 = 0x00000001;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37E0);
                c.A1 = 0x00000020;
                c.RA = 0x801BB690;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x00000001;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37DC);
                c.A1 = 0x00000001;
                c.RA = 0x801BB6A8;
                Dispatcher.Call(c, m, c.V0);
            }
            // Pivot X is +0x02 minus the +0x86 offset, then +1 with the bit clear or -1 with it
            // set; e.g. X 0x104 with offset 4 and bit clear gives 0x101.
            c.A0 = mem.ReadU16(c.S1 + 0x02);
            c.V1 = mem.ReadU16(c.S1 + 0x86);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x0100;
            if (c.V0 == 0)
            {
                c.A0 = c.A0 - c.V1;
            }
            else
            {
                c.A0 = c.A0 - c.V1;
                c.S4 = c.A0 - 0x00000001;
                goto after_pivot;
            }
            c.S4 = c.A0 + 0x00000001;
        after_pivot:
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            c.V1 = mem.ReadU16(c.S1 + 0x84);
            if (c.S0 == 0)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                // S3 is the signed angle; T1 notes whether it is below 3585 and is kept in the
                // stack slot because the rcos and rsin calls are free to change T1.
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = ((int)c.S3 < 3585) ? 1U : 0U;
                mem.WriteU32(c.SP + 0x10, c.T1);
                // FP = (angle & 0x3FF) >> 4 lies in 0..63, e.g. 0xE00 gives 0x200 >> 4 = 32; S6
                // copies it and S5 = FP + 63 = 95.
                c.V0 = c.V1 & 0x000003FF;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 0x0000003F;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Records with bit 0x8 of +0x32 set are skipped entirely.
                    c.V0 = mem.ReadU16(c.S0 + 0x32);
                    c.V0 = c.V0 & 0x0008;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x0100;
                        if (c.V0 == 0)
                        {
                            // Bit clear, first record: S7 = pivot + 2 * (rcos(angle) >> 8) becomes
                            // the X of corners +0x08 and +0x20; later records reuse this S7.
                            if (c.S2 != 0)
                            {
                                c.V0 = 0x00001000;
                            }
                            else
                            {
                                c.V0 = 0x00001000;
                                c.A0 = c.S3;
                                c.RA = 0x801BB75C;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                mem.WriteU16(c.S0 + 0x20, (ushort)c.S7);
                                mem.WriteU16(c.S0 + 0x08, (ushort)c.S7);
                                c.RA = 0x801BB77C;
                                SoTN_main.rsin(c, m);
                                // The other edge sits 3 * (rsin(angle) >> 4) >> 7 to the left of
                                // S7; from angle 3969 up it is forced to S7 + 1.
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = mem.ReadU16(c.S0 + 0x08);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                c.V0 = ((int)c.S3 < 3969) ? 1U : 0U;
                                if (c.V0 == 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 0x08);
                                    c.V0 = c.V0 + 0x00000001;
                                    mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                }
                                // Angles below 3585 use texture bytes 0xB1 and 0xB7, others 0xB2
                                // and 0xB6.
                                c.T1 = mem.ReadU32(c.SP + 0x10);
                                if (c.T1 != 0)
                                {
                                    c.V0 = 0x000000B2;
                                }
                                else
                                {
                                    c.V0 = 0x000000B2;
                                    mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                                    c.V0 = 0x000000B6;
                                    goto store_uv_bottom;
                                }
                                c.V0 = 0x000000B1;
                                mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                                c.V0 = 0x000000B7;
                            store_uv_bottom:
                                mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                                // The shade at +0x10 and +0x28 is 0x7F - FP, except exactly at
                                // 0x1000 where it is 0x3F.
                                c.V0 = 0x00001000;
                                if (c.S3 != c.V0)
                                {
                                    c.V0 = 0x0000007F;
                                    goto subtract_fade;
                                }
                                c.V0 = 0x0000007F;
                                c.V0 = 0x0000003F;
                                goto store_right_shade;
                            }
                            // Later records with the bit clear span from the pivot to S7; their
                            // +0x04 and +0x1C shades are FP, or 0x3F at angle 0x1000.
                            mem.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 0x08, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
                            if (c.S3 != c.V0)
                            {
                                mem.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                                c.V0 = 0x0000003F;
                                goto store_left_shade;
                            }
                            mem.WriteU8(c.S0 + 0x05, (byte)c.S6);
                            mem.WriteU8(c.S0 + 0x06, (byte)c.S6);
                            mem.WriteU8(c.S0 + 0x04, (byte)c.S6);
                            mem.WriteU8(c.S0 + 0x1D, (byte)c.S6);
                            mem.WriteU8(c.S0 + 0x1E, (byte)c.S6);
                            mem.WriteU8(c.S0 + 0x1C, (byte)c.S6);
                            goto next_prim;
                        }
                        if (c.S2 != 0)
                        {
                            c.V0 = c.S7 - 0x00000001;
                            goto flip_not_first;
                        }
                        // Bit set, first record: S7 from the same rcos formula is the X of +0x14
                        // and +0x2C, and the other edge is placed to its right by the rsin term.
                        c.V0 = c.S7 - 0x00000001;
                        c.A0 = c.S3;
                        c.RA = 0x801BB850;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        mem.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
                        mem.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                        c.RA = 0x801BB870;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = mem.ReadU16(c.S0 + 0x14);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                        // Below angle 2176 the +0x08 and +0x20 edge is forced to S7 - 1.
                        c.V0 = ((int)c.S3 < 2176) ? 1U : 0U;
                        if (c.V0 == 0)
                        {
                            c.V0 = ((int)c.S3 < 2560) ? 1U : 0U;
                        }
                        else
                        {
                            c.V0 = ((int)c.S3 < 2560) ? 1U : 0U;
                            c.V0 = mem.ReadU16(c.S0 + 0x14);
                            c.V0 = c.V0 - 0x00000001;
                            mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                            c.V0 = ((int)c.S3 < 2560) ? 1U : 0U;
                        }
                        // Below 2560 the texture bytes are 0xB2 and 0xB6, above 2560 0xB1 and
                        // 0xB7; at exactly 2560 neither store runs and the previous bytes stay.
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x000000B2;
                        }
                        else
                        {
                            c.V0 = 0x000000B2;
                            mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                            c.V0 = 0x000000B6;
                            mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                        }
                        c.V0 = ((int)c.S3 < 2561) ? 1U : 0U;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x00000800;
                        }
                        else
                        {
                            c.V0 = 0x00000800;
                            c.V0 = 0x000000B1;
                            mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                            c.V0 = 0x000000B7;
                            mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            c.V0 = 0x00000800;
                        }
                        // Left shade is FP + 63 unless the angle is exactly 0x800, where it is
                        // 0x7F.
                        if (c.S3 != c.V0)
                        {
                            c.V0 = 0x0000007F;
                            goto store_left_shade_s5;
                        }
                        c.V0 = 0x0000007F;
                    store_left_shade:
                        mem.WriteU8(c.S0 + 0x05, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x06, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x04, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                        goto next_prim;
                    store_left_shade_s5:
                        mem.WriteU8(c.S0 + 0x05, (byte)c.S5);
                        mem.WriteU8(c.S0 + 0x06, (byte)c.S5);
                        mem.WriteU8(c.S0 + 0x04, (byte)c.S5);
                        mem.WriteU8(c.S0 + 0x1D, (byte)c.S5);
                        mem.WriteU8(c.S0 + 0x1E, (byte)c.S5);
                        mem.WriteU8(c.S0 + 0x1C, (byte)c.S5);
                        goto next_prim;
                    // Later records with the bit set span from S7 - 1 to the pivot; their right
                    // shade is 0x3F - FP, or 0x3F at 0x800.
                    flip_not_first:
                        mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                        c.V0 = 0x00000800;
                        mem.WriteU16(c.S0 + 0x2C, (ushort)c.S4);
                        if (c.S3 != c.V0)
                        {
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.S4);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.S4);
                            c.V0 = 0x0000003F;
                            goto store_right_shade;
                        }
                        c.V0 = 0x0000003F;
                    subtract_fade:
                        c.V0 = c.V0 - c.FP;
                    store_right_shade:
                        mem.WriteU8(c.S0 + 0x11, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x12, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x10, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x29, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x2A, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                    }
                next_prim:
                    c.S0 = mem.ReadU32(c.S0 + 0x0000);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // +0x56 selects the first four halfwords of the 16-byte row picked by the low byte of
            // +0x30 in the table at 0x80180D04, while zero selects the last four at +8.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
            c.A0 = mem.ReadU8(c.S1 + 0x30);
            if (c.V0 == 0)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                // A3 points to 0x8007308E: halfwords at +0 and +4 are added to X and Y, and the
                // word at +0x16 multiplies the row.
                c.A3 = 0x80070000;
                c.A3 = c.A3 + 0x308E;
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 0x0D04;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 0xFFFFFFE8;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x06);
                    c.V1 = mem.ReadU16(c.A3 + 0x0004);
                    // Row = sign-extended 16-bit (Y + A1 + halfword) >> 4, with A1 stepping -24,
                    // -8, 8, 24; e.g. Y 0x80 and added 0 give 104 >> 4 = 6 on the first pass.
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = mem.ReadU32(c.A3 + 0x0016);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long mult1 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mult1;
                    c.HI = (uint)(mult1 >> 32);
                    c.A0 = mem.ReadU16(c.A2 + 0x0000);
                    c.A2 = c.A2 + 2;
                    c.S2 = c.S2 + 1;
                    c.S4 = mem.ReadU16(c.S1 + 0x02);
                    c.V1 = mem.ReadU16(c.A3 + 0x0000);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    // Cell = column + 16 * (row * multiplier), doubled and added to the base word
                    // at 0x80073084, so each pass writes one halfword four rows of 16 apart.
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.V0 + 0x0000, (ushort)c.A0);
                    // Exactly four cells are written, one per table halfword.
                    c.V0 = ((int)c.S2 < 4) ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 0x00000010;
                }
                c.A1 = c.A1 + 0x00000010;
                goto epilogue;
            }
            // Same four-cell loop for the +0x56 == 0 case, reading the table halfwords at +8
            // instead.
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x308E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x0D04;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 0x06);
                c.V1 = mem.ReadU16(c.A3 + 0x0004);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32(c.A3 + 0x0016);
                c.V0 = (uint)((int)c.V0 >> 20);
                long mult2 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult2;
                c.HI = (uint)(mult2 >> 32);
                // Offset 8 skips the first four halfwords of the row, so the two cases never share
                // a value.
                c.A0 = mem.ReadU16(c.A2 + 0x0008);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                c.S4 = mem.ReadU16(c.S1 + 0x02);
                c.V1 = mem.ReadU16(c.A3 + 0x0000);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 + 0x3084);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0 + 0x0000, (ushort)c.A0);
                c.V0 = ((int)c.S2 < 4) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 = c.A1 + 0x00000010;
            }
            c.A1 = c.A1 + 0x00000010;
        // Restores every saved register and pops the 64-byte frame; all exits except the
        // unknown-table path come through here.
        epilogue:
            c.RA = mem.ReadU32(c.SP + 0x003C);
            c.FP = mem.ReadU32(c.SP + 0x0038);
            c.S7 = mem.ReadU32(c.SP + 0x0034);
            c.S6 = mem.ReadU32(c.SP + 0x0030);
            c.S5 = mem.ReadU32(c.SP + 0x002C);
            c.S4 = mem.ReadU32(c.SP + 0x0028);
            c.S3 = mem.ReadU32(c.SP + 0x0024);
            c.S2 = mem.ReadU32(c.SP + 0x0020);
            c.S1 = mem.ReadU32(c.SP + 0x001C);
            c.S0 = mem.ReadU32(c.SP + 0x0018);
            c.SP = c.SP + 0x0040;
        }
    }
}
