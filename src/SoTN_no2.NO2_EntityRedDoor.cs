/*
 * Advances one update of a door entity whose address arrives in A0, using the halfword at +0x2C as
 * a step number. Step 0 sets the door up, step 1 waits for the player, and step 2 swings it open.
 * Steps 3 and 4 write the words at 0x80072EF4 and 0x80072EFC while it is open, and step 4 moves on
 * once the player is no longer near. Step 5 swings it shut and returns to step 1. The swing is a
 * signed angle at +0x84 that moves 32 units per call between the closed value 0xC00 and 0x1000, or
 * 0x800 when bit 0x100 of the halfword at +0x30 is set; that bit also mirrors the x offset and
 * which panel is hidden. Panels are 52-byte records chained through their word at +0, the first
 * found from a slot number kept at +0x64. After the step logic, unless a step exits early, each
 * visible record is placed and shaded from the angle through rcos and rsin, and four halfwords are
 * written into a grid reached through words near 0x80073084.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no2
{
    /// <summary>
    /// All register state moves through c, and A0 must hold the entity address on entry. Every
    /// memory access goes through m, which must be a PSMemory or the cast below throws
    /// InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NO2_EntityRedDoor(CpuContext c, IMemory m)
    {
        PSMemory ps_mem = (PSMemory)m;
        // Reserves a 0x40-byte frame. The saved registers fill +0x18 to +0x3F, and +0x10 is later
        // used to keep the T1 flag across the rcos and rsin calls.
        c.SP -= 0x40;
        ps_mem.WriteU32(c.SP + 0x1C, c.S1);
        // S1 keeps the entity address for the whole call, because A0 is reused as an argument
        // register before every call.
        c.S1 = c.A0;
        ps_mem.WriteU32(c.SP + 0x3C, c.RA);
        ps_mem.WriteU32(c.SP + 0x38, c.FP);
        ps_mem.WriteU32(c.SP + 0x34, c.S7);
        ps_mem.WriteU32(c.SP + 0x30, c.S6);
        ps_mem.WriteU32(c.SP + 0x2C, c.S5);
        ps_mem.WriteU32(c.SP + 0x28, c.S4);
        ps_mem.WriteU32(c.SP + 0x24, c.S3);
        ps_mem.WriteU32(c.SP + 0x20, c.S2);
        ps_mem.WriteU32(c.SP + 0x18, c.S0);
        // The step number selects the handler. Values of 6 and above skip every step handler and
        // go straight to the panel and grid work, with V1 still holding the step.
        c.V1 = ps_mem.ReadU16(c.S1 + 0x2C);
        c.V0 = ((c.V1 < 0x6U) ? 1U : 0U);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000U;
            c.At += c.V0;
            // Reads a 4-byte entry from the table at 0x801B2EDC indexed by step * 4 (step 3 reads
            // 0x801B2EE8), then switches on the address it holds to reach one of six handlers.
            c.V0 = ps_mem.ReadU32(c.At + 0x2EDC);
            switch (c.V0)
            {
                case 0x801BAF50:
                    goto L_Init;
                case 0x801BB29C:
                    goto L_WaitForPlayer;
                case 0x801BB428:
                    goto L_Opening;
                case 0x801BB4D8:
                    goto L_HoldOpen;
                case 0x801BB524:
                    goto L_WaitLeave;
                case 0x801BB56C:
                    goto L_Closing;
                default:
                    // A table entry that matches none of the six handlers is run through
                    // Dispatcher.Call, and the method returns straight after it.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
// Step 0 prepares the entity once. It initializes it from the data at 0x80180874, stores 7 at
// +0x54 and 1 at +0x56, clears +0x14, then sets up the offset, the panel slot and the panel
// records.
L_Init:
            c.A0 = 0x80180000U;
            c.A0 += 0x874;
            // RA is loaded with the return address the called code expects; the same pattern
            // precedes every call below.
            c.RA = 0x801BAF60;
            InitializeEntity_no2(c, m);
            c.V0 = 0x7U;
            ps_mem.WriteU16(c.S1 + 0x54, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x1U;
            ps_mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000U;
            // The halfword global at 0x800733FC, less 32, is stored at +0x24 here and again into
            // every panel record's +0x26 below.
            c.V0 = ps_mem.ReadU16(c.V0 + 0x33FC);
            c.V1 = ps_mem.ReadU16(c.S1 + 0x30);
            ps_mem.WriteU16(c.S1 + 0x14, (ushort)(CpuContext.R0 & 0xFFFF));
            c.V0 = (uint)((int)c.V0 - 32);
            ps_mem.WriteU16(c.S1 + 0x24, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ps_mem.ReadU16(c.S1 + 0x6);
            c.V1 = c.V1 & 0x100;
            // +0x6 is raised by 31. The record set-up later subtracts and adds 31 to this new
            // value, which gives the old value and the old value + 62 as the two edge rows.
            c.V0 += 31;
            if (c.V1 == 0)
            {
                ps_mem.WriteU16(c.S1 + 0x6, (ushort)(c.V0 & 0xFFFF));
            }
            else
            {
                ps_mem.WriteU16(c.S1 + 0x6, (ushort)(c.V0 & 0xFFFF));
                // With bit 0x100 set, the offset at +0x86 is -4 (0xFFFC as a halfword); otherwise
                // it is 4. It is added to +0x2 here and taken off again each call when the hinge
                // column is computed.
                c.V0 = 0xFFFFFFFC;
                goto L_StoreDoorOffset;
            }
            c.V0 = 0x4U;
L_StoreDoorOffset:
            ps_mem.WriteU16(c.S1 + 0x86, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ps_mem.ReadU16(c.S1 + 0x2);
            c.V1 = ps_mem.ReadU16(c.S1 + 0x86);
            c.A0 = 0x4U;
            c.V0 += c.V1;
            ps_mem.WriteU16(c.S1 + 0x2, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80040000U;
            // Calls the routine whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 3. Its
            // result is sign-extended from 16 bits and kept at +0x64 as the slot of the first
            // panel record.
            c.V0 = ps_mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x3;
            c.RA = 0x801BAFD4;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // A result of -1 is still stored, but the entity is then destroyed and the method
            // exits without touching any record or the grid.
            c.V1 = 0xFFFFFFFF;
            if (c.V0 != c.V1)
            {
                ps_mem.WriteU32(c.S1 + 0x64, c.V0);
            }
            else
            {
                ps_mem.WriteU32(c.S1 + 0x64, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801BAFF0;
                DestroyEntity_no2(c, m);
                goto L_Exit;
            }
            c.T0 = 0x80180000U;
            c.T0 += 0x1414;
            c.S2 = 0;
            c.V1 = ps_mem.ReadU32(c.S1 + 0x64);
            c.A0 = ps_mem.ReadU16(c.S1 + 0x6);
            // Computes V1 * 3, then * 12, * 13 and * 52, so the slot is scaled by 0x34 and added
            // to 0x80086FEC; slot 2 gives 0x80087054. The same computation recurs wherever S0 is
            // reloaded from +0x64.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000U;
            c.V1 += 0x6FEC;
            c.S0 = c.V0 + c.V1;
            c.A3 = c.A0 - 31;
            c.V0 = ps_mem.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            // Sets bit 0x800000 in the word at +0x34 before the records are filled.
            c.V0 = c.V0 | c.V1;
            // S0 is the first record. Records are chained through the word at +0, and a zero link
            // ends every walk over them.
            if (c.S0 == 0)
            {
                ps_mem.WriteU32(c.S1 + 0x34, c.V0);
            }
            else
            {
                ps_mem.WriteU32(c.S1 + 0x34, c.V0);
                c.A2 = c.A0 + 31;
                c.A1 = 0x7F;
                // T0 and A0 = T0 + 7 walk an 8-bytes-per-record table from 0x80181414. Both
                // advance by 8 per record, so record n takes bytes 8n to 8n + 7.
                c.A0 = c.T0 + 7;
                while (true)
                {
                    // Each pass of every loop in this method calls Interrupts.Poll before doing
                    // its work.
                    Interrupts.Poll(c, m);
                    // Copies the record's eight table bytes to +0xC, +0x18, +0x24, +0x30, +0xD,
                    // +0x19, +0x25 and +0x31, in that order.
                    c.V0 = ps_mem.ReadU8(c.T0 + 0);
                    ps_mem.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
                    c.V0 = ps_mem.ReadU8(c.A0 - 6);
                    ps_mem.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
                    c.V0 = ps_mem.ReadU8(c.A0 - 5);
                    ps_mem.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFF));
                    c.V0 = ps_mem.ReadU8(c.A0 - 4);
                    ps_mem.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFF));
                    c.V0 = ps_mem.ReadU8(c.A0 - 3);
                    ps_mem.WriteU8(c.S0 + 0xD, (byte)(c.V0 & 0xFF));
                    c.V0 = ps_mem.ReadU8(c.A0 - 2);
                    ps_mem.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFF));
                    c.V0 = ps_mem.ReadU8(c.A0 - 1);
                    ps_mem.WriteU8(c.S0 + 0x25, (byte)(c.V0 & 0xFF));
                    c.V1 = ps_mem.ReadU8(c.A0 + 0);
                    c.V0 = 0x1FU;
                    ps_mem.WriteU16(c.S0 + 0x1A, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x198;
                    ps_mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0 & 0xFFFF));
                    ps_mem.WriteU8(c.S0 + 0x31, (byte)(c.V1 & 0xFF));
                    c.V0 = 0x80070000U;
                    c.V0 = ps_mem.ReadU16(c.V0 + 0x33FC);
                    // The two edge rows go to +0x16/+0xA and +0x2E/+0x22. The S2 == 0 branch
                    // writes the same values a second time, so every record ends up with them.
                    ps_mem.WriteU16(c.S0 + 0x16, (ushort)(c.A3 & 0xFFFF));
                    ps_mem.WriteU16(c.S0 + 0xA, (ushort)(c.A3 & 0xFFFF));
                    ps_mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A2 & 0xFFFF));
                    ps_mem.WriteU16(c.S0 + 0x22, (ushort)(c.A2 & 0xFFFF));
                    c.V0 = (uint)((int)c.V0 - 32);
                    if (c.S2 != 0)
                    {
                        ps_mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
                    }
                    else
                    {
                        ps_mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
                        ps_mem.WriteU16(c.S0 + 0x16, (ushort)(c.A3 & 0xFFFF));
                        ps_mem.WriteU16(c.S0 + 0xA, (ushort)(c.A3 & 0xFFFF));
                        ps_mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A2 & 0xFFFF));
                        ps_mem.WriteU16(c.S0 + 0x22, (ushort)(c.A2 & 0xFFFF));
                    }
                    c.V0 = 0x6U;
                    // Every record starts with +0x32 = 6 and with the twelve shade bytes at
                    // +0x4..+0x6, +0x10..+0x12, +0x1C..+0x1E and +0x28..+0x2A set to 0x7F.
                    ps_mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x2U;
                    ps_mem.WriteU8(c.S0 + 0x5, (byte)(c.A1 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x6, (byte)(c.A1 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x4, (byte)(c.A1 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x11, (byte)(c.A1 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x12, (byte)(c.A1 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x10, (byte)(c.A1 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x1D, (byte)(c.A1 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x1E, (byte)(c.A1 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x1C, (byte)(c.A1 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x29, (byte)(c.A1 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x2A, (byte)(c.A1 & 0xFF));
                    // Hides one record by setting bit 0x8 of +0x32: record 2 when bit 0x100 is
                    // clear, or record 1 (tested just below) when it is set. The panel walk later
                    // skips any record with that bit.
                    if (c.S2 != c.V0)
                    {
                        ps_mem.WriteU8(c.S0 + 0x28, (byte)(c.A1 & 0xFF));
                    }
                    else
                    {
                        ps_mem.WriteU8(c.S0 + 0x28, (byte)(c.A1 & 0xFF));
                        c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x1U;
                            goto L_CheckSecondPanel;
                        }
                        c.V0 = 0x1U;
                        c.V0 = ps_mem.ReadU16(c.S0 + 0x32);
                        c.V0 = c.V0 | 0x8;
                        ps_mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                    }
                    c.V0 = 0x1U;
L_CheckSecondPanel:
                    if (c.S2 != c.V0)
                    {
                        c.A0 += 8;
                    }
                    else
                    {
                        c.A0 += 8;
                        c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0)
                        {
                            c.V0 = ps_mem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 | 0x8;
                            ps_mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                        }
                    }
                    c.S2 += 1;
                    // Follows the link at +0 to the next record, while S2 counts records from 0.
                    c.S0 = ps_mem.ReadU32(c.S0 + 0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.T0 += 8;
                }
                c.T0 += 8;
            }
            c.A0 = c.S1;
            c.RA = 0x801BB1A0;
            // If the player is not near, the door starts shut at angle 0xC00 with its first
            // records hidden. If the player is near, it starts open at the end angle for its side
            // and goes directly to step 4.
            EntityIsNearPlayer_no2(c, m);
            if (c.V0 == 0)
            {
                c.V0 = 0xC00;
            }
            else
            {
                c.V0 = 0xC00;
                c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0)
                {
                    c.A0 = 0x642;
                }
                else
                {
                    // Calls the routine whose address is at 0x8003C858 with A0 = 0x642, A1 = 0x60
                    // and A2 = -6. Bit 0x100 is read again after the call, and the write to +0x84
                    // follows that second reading.
                    c.A0 = 0x642;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000U;
                    c.V0 = ps_mem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801BB1D4;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
                    c.V1 = 0x1000;
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0)
                    {
                        // Sets the angle to 0x1000 for an unmirrored door, or to 0x800 after the
                        // A2 = 6 call for a mirrored one. These are the two limits that step 2
                        // swings toward.
                        ps_mem.WriteU16(c.S1 + 0x84, (ushort)(c.V1 & 0xFFFF));
                        goto L_OpenedAtStart;
                    }
                    ps_mem.WriteU16(c.S1 + 0x84, (ushort)(c.V1 & 0xFFFF));
                    c.A0 = 0x642;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000U;
                c.V0 = ps_mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x801BB204;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x800U;
                ps_mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
L_OpenedAtStart:
                c.V0 = 0x4U;
                // Starts directly in step 4 with +0x56 cleared, the word at 0x800733E4 cleared,
                // 0x80072EF4 = 0 and 0x80072EFC = 0x18.
                ps_mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x18U;
                ps_mem.WriteU16(c.S1 + 0x56, (ushort)(CpuContext.R0 & 0xFFFF));
                c.At = 0x80070000U;
                ps_mem.WriteU32(c.At + 0x33E4, CpuContext.R0);
                c.At = 0x80070000U;
                ps_mem.WriteU32(c.At + 0x2EF4, CpuContext.R0);
                c.At = 0x80070000U;
                ps_mem.WriteU32(c.At + 0x2EFC, c.V0);
                goto L_Update;
            }
            // Not near: the closed angle 0xC00 is stored, and records 0, 1 and 2 get bit 0x8 so
            // none of them is drawn. The loop stops after three records or at the end of the
            // chain, whichever comes first.
            c.V1 = ps_mem.ReadU32(c.S1 + 0x64);
            ps_mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000U;
            c.V1 += 0x6FEC;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0)
            {
                c.S2 = 0;
                goto L_Update;
            }
            c.S2 = 0;
            c.V1 = 0x3U;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps_mem.ReadU16(c.S0 + 0x32);
                c.S2 += 1;
                c.V0 = c.V0 | 0x8;
                if (c.S2 == c.V1)
                {
                    ps_mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                    goto L_Update;
                }
                ps_mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                c.S0 = ps_mem.ReadU32(c.S0 + 0);
            } while (c.S0 != 0);
            goto L_Update;
// Step 1 goes on only when the halfword at 0x800733EC differs from GetSideToPlayer_no2's result.
// It also needs either the halfword at 0x80073404 equal to 1, or equal to 0x19 while the word at
// 0x8003C9A0 is nonzero, and finally the player near.
L_WaitForPlayer:
            c.S0 = 0x80070000U;
            c.S0 = ps_mem.ReadU16(c.S0 + 0x33EC);
            c.RA = 0x801BB2AC;
            GetSideToPlayer_no2(c, m);
            if (c.S0 == c.V0)
            {
                c.V0 = 0x19U;
                goto L_Update;
            }
            c.V0 = 0x19U;
            c.V1 = 0x80070000U;
            c.V1 = ps_mem.ReadU16(c.V1 + 0x3404);
            // Example: 0x80073404 = 0x19 with 0x8003C9A0 = 0 leaves V0 = 1, and 0x19 != 1 then
            // sends control to L_Update. A value of 1 passes both tests.
            if (c.V1 != c.V0)
            {
                c.V0 = 0x1U;
            }
            else
            {
                c.V0 = 0x1U;
                c.V0 = 0x80040000U;
                c.V0 = ps_mem.ReadU32(c.V0 - 0x3660);
                if (c.V0 != 0)
                {
                    c.V0 = 0x1U;
                    goto L_CheckNear;
                }
                c.V0 = 0x1U;
            }
            if (c.V1 != c.V0)
            {
                goto L_Update;
            }
L_CheckNear:
            c.A0 = c.S1;
            c.RA = 0x801BB2EC;
            EntityIsNearPlayer_no2(c, m);
            if (c.V0 == 0)
            {
                goto L_Update;
            }
            c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            // Makes the same call as at set-up, with A0 = 0x642 and A2 chosen by bit 0x100.
            if (c.V0 != 0)
            {
                c.A0 = 0x642;
            }
            else
            {
                c.A0 = 0x642;
                c.A1 = 0x60;
                c.V0 = 0x80040000U;
                c.V0 = ps_mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x801BB320;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0)
                {
                    c.A0 = 0x642;
                    goto L_ShowPanels;
                }
                c.A0 = 0x642;
            }
            c.A1 = 0x60;
            c.V0 = 0x80040000U;
            c.V0 = ps_mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0x6;
            c.RA = 0x801BB34C;
            Dispatcher.Call(c, m, c.V0);
// Clears bit 0x8 on record 0, and on whichever of records 1 and 2 set-up left visible for this
// side, so the other one stays hidden.
L_ShowPanels:
            c.V0 = ps_mem.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 2;
            c.V1 += c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000U;
            c.V0 += 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.A0 = 0x1U;
                c.V1 = 0x2U;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The three index tests are separate ifs, but only one of them can match a
                    // given S2.
                    if (c.S2 == c.A0)
                    {
                        c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0)
                        {
                            c.V0 = ps_mem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 & 0xFFF7;
                            ps_mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0)
                        {
                            c.V0 = ps_mem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 & 0xFFF7;
                            ps_mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                        }
                    }
                    if (c.S2 == CpuContext.R0)
                    {
                        c.V0 = ps_mem.ReadU16(c.S0 + 0x32);
                        c.V0 = c.V0 & 0xFFF7;
                        ps_mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                    }
                    c.S0 = ps_mem.ReadU32(c.S0 + 0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S2 += 1;
                }
                c.S2 += 1;
            }
            // Clears +0x56, writes 0 and 2 to 0x80072EF4 and 0x80072EFC, and moves the step from 1
            // to 2.
            c.V0 = 0x2U;
            ps_mem.WriteU16(c.S1 + 0x56, (ushort)(CpuContext.R0 & 0xFFFF));
            c.At = 0x80070000U;
            ps_mem.WriteU32(c.At + 0x2EF4, CpuContext.R0);
            c.At = 0x80070000U;
            ps_mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = ps_mem.ReadU16(c.S1 + 0x2C);
            c.V0 += 1;
            goto L_SetStep;
// Step 2 moves the angle 32 units per call toward 0x1000 (bit 0x100 clear) or 0x800 (set), clamps
// it at the limit, and advances to step 3 once the limit is reached. From 0xC00 this takes 0x400 /
// 32 = 32 calls.
L_Opening:
            c.V0 = 0x18U;
            c.At = 0x80070000U;
            ps_mem.WriteU32(c.At + 0x2EF4, CpuContext.R0);
            c.At = 0x80070000U;
            ps_mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                c.V0 = ps_mem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 + 32;
                ps_mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
                // Sign-extends the 16-bit angle so the comparison that follows is signed.
                c.V0 = (uint)((int)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                // Any value at or above 0x1000 is pinned to exactly 0x1000, so the equality test
                // below fires even if a step overshoots.
                c.V0 = (((int)c.V0 < 0x1000) ? 1U : 0U);
                if (c.V0 != 0)
                {
                    c.V0 = 0x1000;
                }
                else
                {
                    c.V0 = 0x1000;
                    ps_mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
                }
                c.V1 = (uint)(short)ps_mem.ReadU16(c.S1 + 0x84);
                c.V0 = 0x1000;
                if (c.V1 != c.V0)
                {
                    goto L_Update;
                }
                c.V0 = ps_mem.ReadU16(c.S1 + 0x2C);
                c.V0 += 1;
                goto L_SetStep;
            }
            c.V0 = ps_mem.ReadU16(c.S1 + 0x84);
            c.V0 = c.V0 - 32;
            ps_mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // Below 0x801 means at or under 0x800; pinning to 0x800 keeps the equality test exact.
            c.V0 = (((int)c.V0 < 0x801) ? 1U : 0U);
            if (c.V0 == 0)
            {
                c.V0 = 0x800;
            }
            else
            {
                c.V0 = 0x800;
                ps_mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
            }
            c.V1 = (uint)(short)ps_mem.ReadU16(c.S1 + 0x84);
            c.V0 = 0x800;
            if (c.V1 != c.V0)
            {
                goto L_Update;
            }
            c.V0 = ps_mem.ReadU16(c.S1 + 0x2C);
            c.V0 += 1;
            goto L_SetStep;
// Step 3 exits at once when the signed word at 0x80072EFC is 4 or more, which skips the panel and
// grid work. Otherwise it writes 0x2000 (bit 0x100 set) or 0x8000 (clear) to 0x80072EF4 and 3 to
// 0x80072EFC. This handler never changes the step number.
L_HoldOpen:
            c.V0 = 0x80070000U;
            c.V0 = ps_mem.ReadU32(c.V0 + 0x2EFC);
            c.V0 = (((int)c.V0 < 4) ? 1U : 0U);
            if (c.V0 == 0)
            {
                goto L_Exit;
            }
            c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.V0 = 0x2000U;
            }
            else
            {
                c.V0 = 0x2000U;
                c.V0 = 0x8000U;
            }
            c.At = 0x80070000U;
            ps_mem.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 0x3U;
            c.At = 0x80070000U;
            ps_mem.WriteU32(c.At + 0x2EFC, c.V0);
            goto L_Update;
// Step 4 writes the opposite pairing to step 3 (0x8000 when bit 0x100 is set, 0x2000 when clear)
// and 4 to 0x80072EFC on every call. It moves to step 5 only once EntityIsNearPlayer_no2 returns
// zero.
L_WaitLeave:
            c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.V0 = 0x8000U;
            }
            else
            {
                c.V0 = 0x8000U;
                c.V0 = 0x2000U;
            }
            c.At = 0x80070000U;
            ps_mem.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 0x4U;
            c.At = 0x80070000U;
            ps_mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801BB558;
            EntityIsNearPlayer_no2(c, m);
            if (c.V0 != 0)
            {
                goto L_Update;
            }
            c.V0 = ps_mem.ReadU16(c.S1 + 0x2C);
            c.V0 += 1;
            goto L_SetStep;
// Step 5 clears 0x80072EF4, writes 4 to 0x80072EFC, and swings the angle 32 units per call back
// toward 0xC00: downward when bit 0x100 is clear, upward when it is set. From 0x1000 this takes 32
// calls.
L_Closing:
            c.V0 = 0x4U;
            c.At = 0x80070000U;
            ps_mem.WriteU32(c.At + 0x2EF4, CpuContext.R0);
            c.At = 0x80070000U;
            ps_mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                c.V0 = ps_mem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 - 32;
                ps_mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
                c.V0 = (uint)((int)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                // An angle still above 0xC00 skips the clamp, while one at or below it is pinned
                // to 0xC00. Example: 0xC10 - 32 = 0xBF0, which becomes 0xC00.
                c.V0 = (((int)c.V0 < 0xC01) ? 1U : 0U);
                if (c.V0 == 0)
                {
                    c.V0 = 0xC00;
                    goto L_CheckClosed;
                }
                c.V0 = 0xC00;
            }
            else
            {
                c.V0 = ps_mem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 + 32;
                ps_mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
                c.V0 = (uint)((int)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                // An angle still below 0xC00 keeps moving, while one that reaches or passes it is
                // pinned to 0xC00.
                c.V0 = (((int)c.V0 < 0xC00) ? 1U : 0U);
                if (c.V0 != 0)
                {
                    c.V0 = 0xC00;
                    goto L_CheckClosed;
                }
                c.V0 = 0xC00;
            }
            ps_mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
L_CheckClosed:
            c.V1 = (uint)(short)ps_mem.ReadU16(c.S1 + 0x84);
            c.V0 = 0xC00;
            if (c.V1 != c.V0)
            {
                goto L_Update;
            }
            // Once closed, every record in the chain gets bit 0x8, the routine at 0x8003C858 runs
            // with A0 = 0x64F, and +0x56 is set to 1.
            c.V0 = ps_mem.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 2;
            c.V1 += c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000U;
            c.V0 += 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps_mem.ReadU16(c.S0 + 0x32);
                    c.V0 = c.V0 | 0x8;
                    ps_mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                    c.S0 = ps_mem.ReadU32(c.S0 + 0);
                } while (c.S0 != 0);
            }
            c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.A0 = 0x64F;
            }
            else
            {
                c.A0 = 0x64F;
                c.A1 = 0x60;
                c.V0 = 0x80040000U;
                c.V0 = ps_mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x801BB674;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0)
                {
                    c.A0 = 0x64F;
                    goto L_ClosedDone;
                }
                c.A0 = 0x64F;
            }
            c.A1 = 0x60;
            c.V0 = 0x80040000U;
            c.V0 = ps_mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0x6;
            c.RA = 0x801BB6A0;
            Dispatcher.Call(c, m, c.V0);
L_ClosedDone:
            c.V0 = 0x1U;
            ps_mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFF));
// Shared exit for the handlers that change the step; V0 holds the new step number.
L_SetStep:
            ps_mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0 & 0xFFFF));
// Reloads the step so the code below sees the value just stored.
L_Update:
            c.V1 = ps_mem.ReadU16(c.S1 + 0x2C);
        }
        c.V0 = 0x1U;
        // Outside step 1, two routines are called through the pointers at 0x8003C820 (A0 = 1, A1 =
        // 0x20) and 0x8003C824 (A0 = 1, A1 = 1).
        if (c.V1 == c.V0)
        {
            c.A0 = 0x1U;
        }
        else
        {
            c.A0 = 0x1U;
            c.V0 = 0x80040000U;
            c.V0 = ps_mem.ReadU32(c.V0 - 0x37E0);
            c.A1 = 0x20;
            c.RA = 0x801BB6D0;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x1U;
            c.V0 = 0x80040000U;
            c.V0 = ps_mem.ReadU32(c.V0 - 0x37DC);
            c.A1 = 0x1U;
            c.RA = 0x801BB6E8;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is the hinge column. It is +0x2 with the +0x86 offset removed, then moved one unit:
        // -1 when bit 0x100 is set, +1 otherwise.
        c.A0 = ps_mem.ReadU16(c.S1 + 0x2);
        c.V1 = ps_mem.ReadU16(c.S1 + 0x86);
        c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0)
        {
            c.A0 = c.A0 - c.V1;
        }
        else
        {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1;
            goto L_PanelEdge;
        }
        c.S4 = c.A0 + 1;
L_PanelEdge:
        c.V0 = ps_mem.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000U;
        c.V0 += 0x6FEC;
        c.S0 = c.V1 + c.V0;
        c.V1 = ps_mem.ReadU16(c.S1 + 0x84);
        if (c.S0 == 0)
        {
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            // S3 is the signed angle. T1 records whether it is below 0xE01 and is spilled to the
            // stack at +0x10, so the value survives the rcos and rsin calls that follow.
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = (uint)(((int)c.S3 < 0xE01) ? 1 : 0);
            ps_mem.WriteU32(c.SP + 0x10, c.T1);
            // FP = (angle & 0x3FF) >> 4 ranges from 0 to 63, and S5 = FP + 63. Example: angle
            // 0xE40 gives 0x240 >> 4 = 36, S5 = 99, and a back shade of 0x7F - 36 = 91.
            c.V0 = c.V1 & 0x3FF;
            c.FP = (uint)((int)c.V0 >> 4);
            c.S6 = c.FP;
            c.S5 = c.FP + 63;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps_mem.ReadU16(c.S0 + 0x32);
                // Records with bit 0x8 set are skipped entirely and only followed to the next
                // link.
                c.V0 = c.V0 & 0x8;
                if (c.V0 == 0)
                {
                    c.V0 = ps_mem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0)
                    {
                        // Unmirrored door: record 0 gets the swung x from rcos and rsin, and later
                        // records span from S4 to that x.
                        if (c.S2 != 0)
                        {
                            c.V0 = 0x1000U;
                        }
                        else
                        {
                            c.V0 = 0x1000U;
                            // The rcos result >> 8, times 2, gives the swung x. With rcos(0x1000)
                            // at 4096 this is 32, so S7 = S4 + 32; at 0xC00, rcos is 0 and S7 =
                            // S4.
                            c.A0 = c.S3;
                            c.RA = 0x801BB79C;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            ps_mem.WriteU16(c.S0 + 0x20, (ushort)(c.S7 & 0xFFFF));
                            ps_mem.WriteU16(c.S0 + 0x8, (ushort)(c.S7 & 0xFFFF));
                            c.RA = 0x801BB7BC;
                            // rsin >> 4, times 3, >> 7 gives a slant that is subtracted to set
                            // +0x2C and +0x14. At 0xC00, rsin of -4096 gives -256 * 3 = -768, and
                            // -768 >> 7 = -6, so those fields become x + 6.
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 += c.V0;
                            c.V0 = ps_mem.ReadU16(c.S0 + 0x8);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            ps_mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                            ps_mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
                            // From angle 0xF81 upward, the slant is replaced by a fixed x + 1.
                            c.V0 = (uint)(((int)c.S3 < 0xF81) ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = ps_mem.ReadU16(c.S0 + 0x8);
                                c.V0 = c.V0 + 1;
                                ps_mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                                ps_mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
                            }
                            // T1 (angle below 0xE01) picks 0xB1 and 0xB7 for the bytes at
                            // +0x24/+0xC and +0x30/+0x18; otherwise it picks 0xB2 and 0xB6.
                            c.T1 = ps_mem.ReadU32(c.SP + 0x10);
                            if (c.T1 != 0)
                            {
                                c.V0 = 0xB2;
                            }
                            else
                            {
                                c.V0 = 0xB2;
                                ps_mem.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFF));
                                ps_mem.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
                                c.V0 = 0xB6;
                                goto L_StoreColor;
                            }
                            c.V0 = 0xB1;
                            ps_mem.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFF));
                            ps_mem.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
                            c.V0 = 0xB7;
L_StoreColor:
                            ps_mem.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFF));
                            ps_mem.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
                            // The back shade bytes get 0x7F - FP, or 0x3F when the angle is
                            // exactly 0x1000.
                            c.V0 = 0x1000U;
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 0x7F;
                                goto L_SubtractFade;
                            }
                            c.V0 = 0x7F;
                            c.V0 = 0x3F;
                            goto L_ShadeBack;
                        }
                        // S7 is set only while handling record 0 of this walk, so later records
                        // use the x computed for that record on the same call.
                        ps_mem.WriteU16(c.S0 + 0x20, (ushort)(c.S4 & 0xFFFF));
                        ps_mem.WriteU16(c.S0 + 0x8, (ushort)(c.S4 & 0xFFFF));
                        ps_mem.WriteU16(c.S0 + 0x2C, (ushort)(c.S7 & 0xFFFF));
                        if (c.S3 != c.V0)
                        {
                            ps_mem.WriteU16(c.S0 + 0x14, (ushort)(c.S7 & 0xFFFF));
                        }
                        else
                        {
                            ps_mem.WriteU16(c.S0 + 0x14, (ushort)(c.S7 & 0xFFFF));
                            c.V0 = 0x3F;
                            goto L_ShadeFull;
                        }
                        // The front shade bytes get FP, or 0x3F when the angle is exactly 0x1000.
                        ps_mem.WriteU8(c.S0 + 0x5, (byte)(c.S6 & 0xFF));
                        ps_mem.WriteU8(c.S0 + 0x6, (byte)(c.S6 & 0xFF));
                        ps_mem.WriteU8(c.S0 + 0x4, (byte)(c.S6 & 0xFF));
                        ps_mem.WriteU8(c.S0 + 0x1D, (byte)(c.S6 & 0xFF));
                        ps_mem.WriteU8(c.S0 + 0x1E, (byte)(c.S6 & 0xFF));
                        ps_mem.WriteU8(c.S0 + 0x1C, (byte)(c.S6 & 0xFF));
                        goto L_NextPanel;
                    }
                    // Mirrored door (bit 0x100 set): same shape, but the roles of +0x8/+0x20 and
                    // +0x14/+0x2C are swapped and the slant is added instead of subtracted.
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S7 - 1;
                        goto L_FlippedInner;
                    }
                    c.V0 = c.S7 - 1;
                    c.A0 = c.S3;
                    c.RA = 0x801BB890;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    ps_mem.WriteU16(c.S0 + 0x2C, (ushort)(c.S7 & 0xFFFF));
                    ps_mem.WriteU16(c.S0 + 0x14, (ushort)(c.S7 & 0xFFFF));
                    c.RA = 0x801BB8B0;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 += c.V0;
                    c.V0 = ps_mem.ReadU16(c.S0 + 0x14);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    ps_mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFF));
                    ps_mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0 & 0xFFFF));
                    // Below angle 0x880, the slant is replaced by a fixed x - 1.
                    c.V0 = (uint)(((int)c.S3 < 0x880) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(((int)c.S3 < 0xA00) ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)(((int)c.S3 < 0xA00) ? 1 : 0);
                        c.V0 = ps_mem.ReadU16(c.S0 + 0x14);
                        c.V0 = c.V0 - 1;
                        ps_mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFF));
                        ps_mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = (uint)(((int)c.S3 < 0xA00) ? 1 : 0);
                    }
                    // Below 0xA00 the byte pairs become 0xB2 and 0xB6, and above 0xA00 they become
                    // 0xB1 and 0xB7. At exactly 0xA00 the bytes keep their earlier values.
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xB2;
                    }
                    else
                    {
                        c.V0 = 0xB2;
                        ps_mem.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFF));
                        ps_mem.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
                        c.V0 = 0xB6;
                        ps_mem.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFF));
                        ps_mem.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
                    }
                    c.V0 = (uint)(((int)c.S3 < 0xA01) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x800;
                    }
                    else
                    {
                        c.V0 = 0x800;
                        c.V0 = 0xB1;
                        ps_mem.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFF));
                        ps_mem.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
                        c.V0 = 0xB7;
                        ps_mem.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFF));
                        ps_mem.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
                        c.V0 = 0x800;
                    }
                    // The front shade is S5 (FP + 63), or 0x7F at exactly 0x800.
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 0x7F;
                        goto L_ShadeFade;
                    }
                    c.V0 = 0x7F;
L_ShadeFull:
                    ps_mem.WriteU8(c.S0 + 0x5, (byte)(c.V0 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x6, (byte)(c.V0 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x4, (byte)(c.V0 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x1D, (byte)(c.V0 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x1E, (byte)(c.V0 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x1C, (byte)(c.V0 & 0xFF));
                    goto L_NextPanel;
L_ShadeFade:
                    ps_mem.WriteU8(c.S0 + 0x5, (byte)(c.S5 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x6, (byte)(c.S5 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x4, (byte)(c.S5 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x1D, (byte)(c.S5 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x1E, (byte)(c.S5 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x1C, (byte)(c.S5 & 0xFF));
                    goto L_NextPanel;
// Later mirrored records run from S7 - 1 to S4. Their back shade is 0x3F - FP, or 0x3F at exactly
// 0x800.
L_FlippedInner:
                    ps_mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFF));
                    ps_mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x800;
                    ps_mem.WriteU16(c.S0 + 0x2C, (ushort)(c.S4 & 0xFFFF));
                    if (c.S3 != c.V0)
                    {
                        ps_mem.WriteU16(c.S0 + 0x14, (ushort)(c.S4 & 0xFFFF));
                    }
                    else
                    {
                        ps_mem.WriteU16(c.S0 + 0x14, (ushort)(c.S4 & 0xFFFF));
                        c.V0 = 0x3F;
                        goto L_ShadeBack;
                    }
                    c.V0 = 0x3F;
L_SubtractFade:
                    c.V0 = c.V0 - c.FP;
L_ShadeBack:
                    ps_mem.WriteU8(c.S0 + 0x11, (byte)(c.V0 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x12, (byte)(c.V0 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x10, (byte)(c.V0 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x29, (byte)(c.V0 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x2A, (byte)(c.V0 & 0xFF));
                    ps_mem.WriteU8(c.S0 + 0x28, (byte)(c.V0 & 0xFF));
                }
L_NextPanel:
                c.S0 = ps_mem.ReadU32(c.S0 + 0);
                if (c.S0 == 0)
                {
                    break;
                }
                c.S2 += 1;
            }
            c.S2 += 1;
        }
        // +0x56 picks which halfwords are written. Nonzero takes the first four of a 16-byte row,
        // and zero takes the last four (offset +8). The row comes from the table at 0x801809AC,
        // selected by the low byte of +0x30.
        c.V0 = (uint)(short)ps_mem.ReadU16(c.S1 + 0x56);
        c.A0 = ps_mem.ReadU8(c.S1 + 0x30);
        if (c.V0 == 0)
        {
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            c.A3 = 0x80070000U;
            c.A3 += 0x308E;
            c.V1 = 0x80180000U;
            c.V1 += 0x9AC;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 steps through -24, -8, 8 and 24, giving four cells stacked vertically around
            // +0x6.
            c.A1 = 0xFFFFFFE8;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Row = (+0x6 + A1 + the halfword at 0x80073092), sign-extended from 16 bits and
                // shifted right by 4. It is multiplied by the word at 0x800730A4, and the low 32
                // bits are kept in LO.
                c.V0 = ps_mem.ReadU16(c.S1 + 0x6);
                c.V1 = ps_mem.ReadU16(c.A3 + 0x4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = ps_mem.ReadU32(c.A3 + 0x16);
                c.V0 = (uint)((int)c.V0 >> 20);
                long product = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = ps_mem.ReadU16(c.A2 + 0x0);
                c.A2 += 2;
                c.S2 += 1;
                // Column = (+0x2 + the halfword at 0x8007308E) >> 4, by the same 16-bit rule.
                // Index = column + row * stride * 16, and the halfword goes to the base word at
                // 0x80073084 plus index * 2. Example: row 6, stride 2, column 3 gives 195, a byte
                // offset of 390.
                c.S4 = ps_mem.ReadU16(c.S1 + 0x2);
                c.V1 = ps_mem.ReadU16(c.A3 + 0x0);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000U;
                c.V1 = ps_mem.ReadU32(c.V1 + 0x3084);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                ps_mem.WriteU16(c.V0 + 0x0, (ushort)(c.A0 & 0xFFFF));
                // S2 counts to 4, so exactly four cells are written.
                c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 += 16;
            }
            c.A1 += 16;
            goto L_Exit;
        }
        // Same four-cell write for +0x56 equal to zero, reading the second half (+8) of the
        // selected row.
        c.A3 = 0x80070000U;
        c.A3 += 0x308E;
        c.V1 = 0x80180000U;
        c.V1 += 0x9AC;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = ps_mem.ReadU16(c.S1 + 0x6);
            c.V1 = ps_mem.ReadU16(c.A3 + 0x4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = ps_mem.ReadU32(c.A3 + 0x16);
            c.V0 = (uint)((int)c.V0 >> 20);
            long product = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = ps_mem.ReadU16(c.A2 + 0x8);
            c.A2 += 2;
            c.S2 += 1;
            c.S4 = ps_mem.ReadU16(c.S1 + 0x2);
            c.V1 = ps_mem.ReadU16(c.A3 + 0x0);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000U;
            c.V1 = ps_mem.ReadU32(c.V1 + 0x3084);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            ps_mem.WriteU16(c.V0 + 0x0, (ushort)(c.A0 & 0xFFFF));
            c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A1 += 16;
        }
        c.A1 += 16;
L_Exit:
        c.RA = ps_mem.ReadU32(c.SP + 0x3C);
        c.FP = ps_mem.ReadU32(c.SP + 0x38);
        c.S7 = ps_mem.ReadU32(c.SP + 0x34);
        c.S6 = ps_mem.ReadU32(c.SP + 0x30);
        c.S5 = ps_mem.ReadU32(c.SP + 0x2C);
        c.S4 = ps_mem.ReadU32(c.SP + 0x28);
        c.S3 = ps_mem.ReadU32(c.SP + 0x24);
        c.S2 = ps_mem.ReadU32(c.SP + 0x20);
        c.S1 = ps_mem.ReadU32(c.SP + 0x1C);
        c.S0 = ps_mem.ReadU32(c.SP + 0x18);
        c.SP += 0x40;
    }
}
