/*
 * Runs one call's worth of work for the entity whose record arrives in A0 and stays in S1. A state
 * halfword at +0x2C selects one of six handlers through an address table in memory. The setup
 * handler obtains a list index from a dispatched call, stores it at +0x64 and fills the linked
 * records that index points to. Later handlers step an angle at +0x84 by 0x20 toward 0x1000 or
 * 0x800 and back to 0xC00, writing the shared words at 0x80072EF4 and 0x80072EFC. Bit 0x100 of
 * +0x30 mirrors most choices. Most paths then place the records from the angle and write four
 * halfwords into a grid through the words at 0x80073084 and 0x8007308E.
 */
namespace Recompiled
{
    public static partial class SoTN_rbo4
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO4_EntityRedDoor(
            ZalriVel.Runtime.Context.CpuContext c,
            ZalriVel.Runtime.Memory.IMemory m)
        {
            // All memory access goes through this PSMemory cast of m; C# throws
            // InvalidCastException here if m is some other IMemory type.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 0x40-byte frame. +0x18..+0x3C hold the saved S0-S7, FP and RA, and +0x10
            // is used later as a spill slot for the angle test.
            c.SP -= 0x40;
            a.WriteU32(c.SP + 0x1C, c.S1);
            // S1 holds the entity pointer for the whole method, because A0 is reused as an
            // argument for every call below.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 0x3C, c.RA);
            a.WriteU32(c.SP + 0x38, c.FP);
            a.WriteU32(c.SP + 0x34, c.S7);
            a.WriteU32(c.SP + 0x30, c.S6);
            a.WriteU32(c.SP + 0x2C, c.S5);
            a.WriteU32(c.SP + 0x28, c.S4);
            a.WriteU32(c.SP + 0x24, c.S3);
            a.WriteU32(c.SP + 0x20, c.S2);
            a.WriteU32(c.SP + 0x18, c.S0);
            // The state halfword is compared unsigned. Values 0..5 index a 4-byte address table at
            // 0x8019743C. Any larger value skips all state handling and falls through to the
            // drawing code, with V1 still holding the state.
            c.V1 = a.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Example: state 3 reads the word at 0x8019743C + 3·4 = 0x80197448.
                c.V0 = c.V1 << 2;
                c.At = 0x80190000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 0x743C);
                uint jumpTarget = c.V0;
                // The table word is matched against the six handler addresses. Which state number
                // reaches which handler is set by the table, not by this code; the handlers
                // themselves only store 4 or 1 or add one to the state.
                switch (jumpTarget)
                {
                    case 0x8019B648: goto L_8019B648;
                    case 0x8019B994: goto L_8019B994;
                    case 0x8019BB20: goto L_8019BB20;
                    case 0x8019BBD0: goto L_8019BBD0;
                    case 0x8019BC1C: goto L_8019BC1C;
                    case 0x8019BC64: goto L_8019BC64;
                }
                // A table word outside the six handled addresses goes to Dispatcher.Call, and the
                // method ends there without drawing.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // Setup handler. It initialises the entity with A0 = 0x801804B4, sets +0x54 to 7
                // and +0x56 to 1, clears +0x14, and stores the halfword at 0x800733FC minus 0x20
                // into +0x24.
                L_8019B648:;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x4B4;
                c.RA = 0x8019B658;
                RBO4_InitializeEntity(c, m);
                c.V0 = 7u;
                a.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = a.ReadU16(c.V0 + 0x33FC);
                c.V1 = a.ReadU16(c.S1 + 0x30);
                a.WriteU16(c.S1 + 0x14, (ushort)0);
                c.V0 = c.V0 - 0x20;
                a.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                // +0x6 gets 0x1F added on both branches. The record edges written below use this
                // value minus 0x1F and plus 0x1F.
                c.V0 = a.ReadU16(c.S1 + 0x6);
                // Bit 0x100 of +0x30 picks the step kept in +0x86: 0xFFFC (-4) when set, 4 when
                // clear.
                c.V1 = c.V1 & 0x100;
                c.V0 = c.V0 + 0x1F;
                if (c.V1 == 0u)
                {
                    a.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                }
                else
                {
                    a.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                    c.V0 = 0xFFFFFFFC;
                    goto L_StoreStep;
                }
                c.V0 = 0x4;
                L_StoreStep:;
                a.WriteU16(c.S1 + 0x86, (ushort)c.V0);
                // The step is added to +0x2 at once. For example, +0x2 = 0x100 becomes 0x104 with
                // the bit clear, or 0xFC with it set. The drawing code later subtracts the step
                // again.
                c.V0 = a.ReadU16(c.S1 + 0x2);
                c.V1 = a.ReadU16(c.S1 + 0x86);
                c.A0 = 0x4;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                // Calls the routine whose address is stored at 0x8003C7B8, with A0 = 4 and A1 = 3.
                // Its V0 is sign-extended from 16 bits and used as the list index.
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x3;
                c.RA = 0x8019B6CC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // An index of -1 is still stored at +0x64. The entity is then passed to
                // DestroyEntity_rbo4, and the method returns without the drawing code.
                c.V1 = 0xFFFFFFFF;
                if (c.V0 != c.V1)
                {
                    a.WriteU32(c.S1 + 0x64, c.V0);
                }
                else
                {
                    a.WriteU32(c.S1 + 0x64, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x8019B6E8;
                    DestroyEntity_rbo4(c, m);
                    goto L_Return;
                }
                // T0 walks a table at 0x80180C48 that has 8 bytes per record, copied into each
                // record in turn. S2 counts records from 0.
                c.T0 = 0x80180000;
                c.T0 = c.T0 + 0xC48;
                c.S2 = 0x0;
                c.V1 = a.ReadU32(c.S1 + 0x64);
                c.A0 = a.ReadU16(c.S1 + 0x6);
                // Multiplies the index by 0x34 using shifts and adds: 3v, 12v, 13v, then 52v.
                // Index 2 gives 0x68, so the first record is at 0x80086FEC + 0x68 = 0x80087054.
                // Every list walk below repeats this computation.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                // A3 is the pre-update +0x6, and A2 (set below) is A3 + 0x3E. These two edge
                // values go into every record.
                c.A3 = c.A0 - 0x1F;
                // Bit 0x800000 of the word at +0x34 is set on both branches before the fill.
                c.V0 = a.ReadU32(c.S1 + 0x34);
                c.V1 = 0x800000;
                c.V0 = c.V0 | c.V1;
                // S0 is zero only if the address sum wraps to zero; otherwise the fill loop runs.
                if (c.S0 == 0u)
                {
                    a.WriteU32(c.S1 + 0x34, c.V0);
                }
                else
                {
                    a.WriteU32(c.S1 + 0x34, c.V0);
                    c.A2 = c.A0 + 0x1F;
                    c.A1 = 0x7F;
                    c.A0 = c.T0 + 0x7;
                    // Fills each record in list order. The loop stops when the link word at record
                    // +0 is zero.
                    while (true)
                    {
                        // Every list walk in this method calls Interrupts.Poll once per pass,
                        // before it touches the record.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // The eight table bytes go to +0xC, +0x18, +0x24, +0x30, +0xD, +0x19,
                        // +0x25 and +0x31, in that order. A0 points at the row's last byte, so the
                        // rest are read at A0-6 through A0-1.
                        c.V0 = a.ReadU8(c.T0);
                        a.WriteU8(c.S0 + 0xC, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 - 0x6);
                        a.WriteU8(c.S0 + 0x18, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 - 0x5);
                        a.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 - 0x4);
                        a.WriteU8(c.S0 + 0x30, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 - 0x3);
                        a.WriteU8(c.S0 + 0xD, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 - 0x2);
                        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A0 - 0x1);
                        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
                        c.V1 = a.ReadU8(c.A0);
                        // Each record gets fixed halfwords: 0x1F at +0x1A and 0x198 at +0xE. +0x26
                        // gets the 0x800733FC halfword minus 0x20, the same value as the entity's
                        // +0x24.
                        c.V0 = 0x1F;
                        a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                        c.V0 = 0x198;
                        a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                        a.WriteU8(c.S0 + 0x31, (byte)c.V1);
                        c.V0 = 0x80070000;
                        c.V0 = a.ReadU16(c.V0 + 0x33FC);
                        a.WriteU16(c.S0 + 0x16, (ushort)c.A3);
                        a.WriteU16(c.S0 + 0xA, (ushort)c.A3);
                        a.WriteU16(c.S0 + 0x2E, (ushort)c.A2);
                        a.WriteU16(c.S0 + 0x22, (ushort)c.A2);
                        c.V0 = c.V0 - 0x20;
                        // Both branches write the same four edge halfwords; the record-0 branch
                        // simply writes them twice.
                        if (c.S2 != 0u)
                        {
                            a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                        }
                        else
                        {
                            a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                            a.WriteU16(c.S0 + 0x16, (ushort)c.A3);
                            a.WriteU16(c.S0 + 0xA, (ushort)c.A3);
                            a.WriteU16(c.S0 + 0x2E, (ushort)c.A2);
                            a.WriteU16(c.S0 + 0x22, (ushort)c.A2);
                        }
                        // +0x32 starts at 6 for every record. All four colour triplets (+4..6,
                        // +0x10..0x12, +0x1C..0x1E, +0x28..0x2A) start at 0x7F.
                        c.V0 = 0x6;
                        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.V0 = 0x2;
                        a.WriteU8(c.S0 + 0x5, (byte)c.A1);
                        a.WriteU8(c.S0 + 0x6, (byte)c.A1);
                        a.WriteU8(c.S0 + 0x4, (byte)c.A1);
                        a.WriteU8(c.S0 + 0x11, (byte)c.A1);
                        a.WriteU8(c.S0 + 0x12, (byte)c.A1);
                        a.WriteU8(c.S0 + 0x10, (byte)c.A1);
                        a.WriteU8(c.S0 + 0x1D, (byte)c.A1);
                        a.WriteU8(c.S0 + 0x1E, (byte)c.A1);
                        a.WriteU8(c.S0 + 0x1C, (byte)c.A1);
                        a.WriteU8(c.S0 + 0x29, (byte)c.A1);
                        a.WriteU8(c.S0 + 0x2A, (byte)c.A1);
                        // Record 2 gets bit 0x8 in +0x32 when bit 0x100 of +0x30 is clear; record
                        // 1 gets it when the bit is set. The drawing loop skips any record with
                        // bit 0x8.
                        if (c.S2 != c.V0)
                        {
                            a.WriteU8(c.S0 + 0x28, (byte)c.A1);
                        }
                        else
                        {
                            a.WriteU8(c.S0 + 0x28, (byte)c.A1);
                            c.V0 = a.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0u)
                            {
                                c.V0 = 0x1;
                                goto L_FlagsDone;
                            }
                            c.V0 = 0x1;
                            c.V0 = a.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 | 0x8;
                            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                        c.V0 = 0x1;
                        L_FlagsDone:;
                        if (c.S2 != c.V0)
                        {
                            c.A0 = c.A0 + 0x8;
                        }
                        else
                        {
                            c.A0 = c.A0 + 0x8;
                            c.V0 = a.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0u)
                            {
                                c.V0 = a.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 | 0x8;
                                a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        // Follows the link word at +0 to the next record, and moves T0 to the next
                        // 8-byte table row.
                        c.S2 = c.S2 + 0x1;
                        c.S0 = a.ReadU32(c.S0);
                        if (c.S0 == 0u) break;
                        c.T0 = c.T0 + 0x8;
                    }
                    c.T0 = c.T0 + 0x8;
                }
                // The result of func_8019B574 on the entity splits setup. Zero stores angle 0xC00
                // at +0x84 and flags up to three records, without writing the state. Nonzero sets
                // the angle to 0x1000 or 0x800 and stores state 4.
                c.A0 = c.S1;
                c.RA = 0x8019B898;
                func_8019B574(c, m);
                if (c.V0 == 0u)
                {
                    c.V0 = 0xC00;
                }
                else
                {
                    c.V0 = 0xC00;
                    c.V0 = a.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x100;
                    // On the nonzero path, the routine stored at 0x8003C858 is called once with A0
                    // = 0x642 and A1 = 0x60. A2 is -6 with bit 0x100 clear (angle 0x1000) and 6
                    // with it set (angle 0x800).
                    if (c.V0 != 0u)
                    {
                        c.A0 = 0x642;
                    }
                    else
                    {
                        c.A0 = 0x642;
                        c.A1 = 0x60;
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 0x37A8);
                        c.A2 = 0xFFFFFFFA;
                        c.RA = 0x8019B8CC;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU16(c.S1 + 0x30);
                        c.V1 = 0x1000;
                        c.V0 = c.V0 & 0x100;
                        // Bit 0x100 is read again after the call. If it is still clear, the angle
                        // becomes 0x1000 and the A2 = 6 call is skipped.
                        if (c.V0 == 0u)
                        {
                            a.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                            goto L_OpenSet;
                        }
                        a.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                        c.A0 = 0x642;
                    }
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0x6;
                    c.RA = 0x8019B8FC;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x800;
                    a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    // Both nonzero paths meet here. The state becomes 4 and +0x56 is cleared. The
                    // word at 0x800733E4 and the word at 0x80072EF4 are cleared, and 0x80072EFC is
                    // set to 0x18.
                    L_OpenSet:;
                    c.V0 = 0x4;
                    a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                    c.V0 = 0x18;
                    a.WriteU16(c.S1 + 0x56, (ushort)0);
                    c.At = 0x80070000;
                    a.WriteU32(c.At + 0x33E4, 0u);
                    c.At = 0x80070000;
                    a.WriteU32(c.At + 0x2EF4, 0u);
                    c.At = 0x80070000;
                    a.WriteU32(c.At + 0x2EFC, c.V0);
                    goto L_StateDone;
                }
                // Zero path: sets bit 0x8 on records 0, 1 and 2, or on fewer if the list is
                // shorter. S2 reaching 3 ends the walk early.
                c.V1 = a.ReadU32(c.S1 + 0x64);
                a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0u)
                {
                    c.S2 = 0x0;
                    goto L_StateDone;
                }
                c.S2 = 0x0;
                c.V1 = 0x3;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 0x32);
                    c.S2 = c.S2 + 0x1;
                    c.V0 = c.V0 | 0x8;
                    if (c.S2 == c.V1)
                    {
                        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        goto L_StateDone;
                    }
                    a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
                goto L_StateDone;
                // Handler that waits on outside values. Nothing happens while the halfword at
                // 0x800733EC equals the V0 returned by RBO4_GetSideToPlayer.
                L_8019B994:;
                c.S0 = 0x80070000;
                c.S0 = a.ReadU16(c.S0 + 0x33EC);
                c.RA = 0x8019B9A4;
                RBO4_GetSideToPlayer(c, m);
                if (c.S0 == c.V0)
                {
                    c.V0 = 0x19;
                    goto L_StateDone;
                }
                // Goes on only when the halfword at 0x80073404 is 1, or is 0x19 with a nonzero
                // word at 0x8003C9A0. For example, 0x19 with that word zero falls through to the
                // compare against 1 and stops.
                c.V0 = 0x19;
                c.V1 = 0x80070000;
                c.V1 = a.ReadU16(c.V1 + 0x3404);
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x1;
                }
                else
                {
                    c.V0 = 0x1;
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 0x3660);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x1;
                        goto L_CheckDoor;
                    }
                    c.V0 = 0x1;
                }
                if (c.V1 != c.V0) goto L_StateDone;
                // func_8019B574 must also return nonzero. The routine at 0x8003C858 is then called
                // once with A0 = 0x642, A1 = 0x60, and A2 = -6 or 6 according to bit 0x100, as in
                // setup.
                L_CheckDoor:;
                c.A0 = c.S1;
                c.RA = 0x8019B9E4;
                func_8019B574(c, m);
                if (c.V0 == 0u) goto L_StateDone;
                c.V0 = a.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0u)
                {
                    c.A0 = 0x642;
                }
                else
                {
                    c.A0 = 0x642;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x8019BA18;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 0x642;
                        goto L_SoundDone;
                    }
                    c.A0 = 0x642;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x8019BA44;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                L_SoundDone:;
                // Clears bit 0x8 (mask 0xFFF7) on record 0, and on record 1 with bit 0x100 clear
                // or record 2 with it set. The record marked by the setup fill loop stays flagged.
                c.V0 = a.ReadU32(c.S1 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0u)
                {
                    c.S2 = 0x0;
                }
                else
                {
                    c.S2 = 0x0;
                    c.A0 = 0x1;
                    c.V1 = 0x2;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        if (c.S2 == c.A0)
                        {
                            c.V0 = a.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 == 0u)
                            {
                                c.V0 = a.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 & 0xFFF7;
                                a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == c.V1)
                        {
                            c.V0 = a.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0u)
                            {
                                c.V0 = a.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 & 0xFFF7;
                                a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == 0u)
                        {
                            c.V0 = a.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 & 0xFFF7;
                            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                        c.S0 = a.ReadU32(c.S0);
                        if (c.S0 == 0u) break;
                        c.S2 = c.S2 + 0x1;
                    }
                    c.S2 = c.S2 + 0x1;
                }
                // Clears +0x56 and the word at 0x80072EF4, writes 2 to 0x80072EFC, and moves the
                // state on by one.
                c.V0 = 0x2;
                a.WriteU16(c.S1 + 0x56, (ushort)0);
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x2EF4, 0u);
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                goto L_SetState;
                // Stepping handler. It writes 0 and 0x18 to the shared words, then moves the angle
                // by 0x20 per call: up to 0x1000 with bit 0x100 clear, or down to 0x800 with it
                // set, clamping any overshoot. From 0xC00 either target is 0x400 away, so it takes
                // 32 calls.
                L_8019BB20:;
                c.V0 = 0x18;
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x2EF4, 0u);
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 + 0x20;
                    a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    // Angle comparisons use the 16-bit halfword sign-extended. The state only
                    // moves on when the re-read angle exactly equals the target.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 0x1000 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x1000;
                    }
                    else
                    {
                        c.V0 = 0x1000;
                        a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    }
                    c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x84);
                    c.V0 = 0x1000;
                    if (c.V1 != c.V0) goto L_StateDone;
                    c.V0 = a.ReadU16(c.S1 + 0x2C);
                    c.V0 = c.V0 + 0x1;
                    goto L_SetState;
                }
                c.V0 = a.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 - 0x20;
                a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // A value below 0x801 means at or below 0x800, so the clamp stores exactly 0x800.
                c.V0 = (uint)((int)c.V0 < 0x801 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x800;
                }
                else
                {
                    c.V0 = 0x800;
                    a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                }
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x84);
                c.V0 = 0x800;
                if (c.V1 != c.V0) goto L_StateDone;
                c.V0 = a.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                goto L_SetState;
                // Holds while the word at 0x80072EFC is 4 or more, returning at once and skipping
                // the drawing code. Once it is below 4, 0x80072EF4 gets 0x2000 (bit 0x100 set) or
                // 0x8000 (bit clear), and 0x80072EFC gets 3. The state is not changed here.
                L_8019BBD0:;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 + 0x2EFC);
                c.V0 = (uint)((int)c.V0 < 0x4 ? 1 : 0);
                if (c.V0 == 0u) goto L_Return;
                c.V0 = a.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x2000;
                }
                else
                {
                    c.V0 = 0x2000;
                    c.V0 = 0x8000;
                }
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x2EF4, c.V0);
                c.V0 = 0x3;
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x2EFC, c.V0);
                goto L_StateDone;
                // Writes the opposite values to the handler before it: 0x8000 with bit 0x100 set,
                // 0x2000 with it clear. It then writes 4 to 0x80072EFC and moves the state on by
                // one once func_8019B574 returns zero.
                L_8019BC1C:;
                c.V0 = a.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x8000;
                    c.V0 = 0x2000;
                }
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x2EF4, c.V0);
                c.V0 = 0x4;
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x2EFC, c.V0);
                c.A0 = c.S1;
                c.RA = 0x8019BC50;
                func_8019B574(c, m);
                if (c.V0 != 0u) goto L_StateDone;
                c.V0 = a.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                goto L_SetState;
                // Return handler. It clears 0x80072EF4, writes 4 to 0x80072EFC, and moves the
                // angle 0x20 back toward 0xC00: down from 0x1000 with the bit clear, up from 0x800
                // with it set.
                L_8019BC64:;
                c.V0 = 0x4;
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x2EF4, 0u);
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 - 0x20;
                    a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // With the bit clear, a result of 0xC01 or more is kept as it is, and anything
                    // lower is replaced by 0xC00. For example, 0xC10 - 0x20 = 0xBF0 becomes 0xC00.
                    c.V0 = (uint)((int)c.V0 < 0xC01 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0xC00;
                        goto L_AngleCheck;
                    }
                    c.V0 = 0xC00;
                }
                else
                {
                    c.V0 = a.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 + 0x20;
                    a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 0xC00 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0xC00;
                        goto L_AngleCheck;
                    }
                    c.V0 = 0xC00;
                }
                a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                // Only when the angle equals 0xC00 does the handler go on. It flags every record
                // with bit 0x8 and calls the 0x8003C858 routine with A0 = 0x64F, A1 = 0x60 and A2
                // = -6 or 6. It then sets +0x56 to 1 and stores state 1.
                L_AngleCheck:;
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x84);
                c.V0 = 0xC00;
                if (c.V1 != c.V0) goto L_StateDone;
                c.V0 = a.ReadU32(c.S1 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                if (c.S0 != 0u)
                {
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.S0 + 0x32);
                        c.V0 = c.V0 | 0x8;
                        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                c.V0 = a.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0u)
                {
                    c.A0 = 0x64F;
                }
                else
                {
                    c.A0 = 0x64F;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x8019BD6C;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 0x64F;
                        goto L_CloseSoundDone;
                    }
                    c.A0 = 0x64F;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x8019BD98;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                L_CloseSoundDone:;
                c.V0 = 0x1;
                a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                // V0 holds the new state on arrival. L_StateDone reloads the state into V1 for the
                // check below.
                L_SetState:;
                a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                L_StateDone:;
                c.V1 = a.ReadU16(c.S1 + 0x2C);
            }
            // For any state other than 1, calls the routines stored at 0x8003C820 (A0 = 1, A1 =
            // 0x20) and at 0x8003C824 (A0 = 1, A1 = 1).
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.A0 = 0x1;
            }
            else
            {
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x37E0);
                c.A1 = 0x20;
                c.RA = 0x8019BDC8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x37DC);
                c.A1 = 0x1;
                c.RA = 0x8019BDE0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            // S4 is the base edge for the records: +0x2 minus the step in +0x86, then plus 1 with
            // bit 0x100 clear or minus 1 with it set. With +0x2 = 0x104 and step 4 it is 0x101.
            // With +0x2 = 0xFC and step 0xFFFC, its low 16 bits are 0xFF.
            c.A0 = a.ReadU16(c.S1 + 0x2);
            c.V1 = a.ReadU16(c.S1 + 0x86);
            c.V0 = a.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0u)
            {
                c.A0 = c.A0 - c.V1;
            }
            else
            {
                c.A0 = c.A0 - c.V1;
                c.S4 = c.A0 - 0x1;
                goto L_PanelSetup;
            }
            c.S4 = c.A0 + 0x1;
            L_PanelSetup:;
            // Walks the list again and places each unflagged record from the current angle.
            c.V0 = a.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            c.V1 = a.ReadU16(c.S1 + 0x84);
            if (c.S0 == 0u)
            {
                c.S2 = 0x0;
            }
            else
            {
                c.S2 = 0x0;
                // S3 is the signed angle. T1 = (angle < 0xE01) is kept at SP+0x10 so that it
                // survives the rcos and rsin calls.
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = (uint)((int)c.S3 < 0xE01 ? 1 : 0);
                a.WriteU32(c.SP + 0x10, c.T1);
                // FP = (angle & 0x3FF) >> 4, which ranges over 0..0x3F. S6 = FP and S5 = FP + 0x3F
                // are the fade values. Angles 0x800, 0xC00 and 0x1000 give 0. Angle 0xE00 gives
                // 0x20, so S5 = 0x5F and 0x7F - FP = 0x5F.
                c.V0 = c.V1 & 0x3FF;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 0x3F;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 0x32);
                    c.V0 = c.V0 & 0x8;
                    // Records with bit 0x8 set in +0x32 are left as they are.
                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0u)
                        {
                            // Bit 0x100 clear: record 0 is placed from the angle and sets S7,
                            // which every later record in this pass reuses.
                            if (c.S2 != 0u)
                            {
                                c.V0 = 0x1000;
                            }
                            else
                            {
                                c.V0 = 0x1000;
                                c.A0 = c.S3;
                                c.RA = 0x8019BE94;
                                // The rcos result shifted right by 8 and doubled is added to S4. A
                                // result of 0x800 adds 16. The sum is written to +0x20 and +0x8
                                // and kept in S7.
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                a.WriteU16(c.S0 + 0x20, (ushort)c.S7);
                                a.WriteU16(c.S0 + 0x8, (ushort)c.S7);
                                c.RA = 0x8019BEB4;
                                // The rsin result >> 4, times 3, >> 7 is subtracted from +0x8 to
                                // give +0x2C and +0x14. A result of 0x1000 gives 0x300 >> 7 = 6.
                                // For angles above 0xF80, +0x8 + 1 is used instead.
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = a.ReadU16(c.S0 + 0x8);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                c.V0 = (uint)((int)c.S3 < 0xF81 ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = a.ReadU16(c.S0 + 0x8);
                                    c.V0 = c.V0 + 0x1;
                                    a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                    a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                }
                                // An angle below 0xE01 writes 0xB1 into the +0x24/+0xC pair and
                                // 0xB7 into the +0x30/+0x18 pair. Otherwise it writes 0xB2 and
                                // 0xB6.
                                c.T1 = a.ReadU32(c.SP + 0x10);
                                if (c.T1 != 0u)
                                {
                                    c.V0 = 0xB2;
                                }
                                else
                                {
                                    c.V0 = 0xB2;
                                    a.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                    a.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                    c.V0 = 0xB6;
                                    goto L_StoreClut;
                                }
                                c.V0 = 0xB1;
                                a.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                a.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                c.V0 = 0xB7;
                                L_StoreClut:;
                                a.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                a.WriteU8(c.S0 + 0x18, (byte)c.V0);
                                // Colour B triplets (+0x10..0x12, +0x28..0x2A) become 0x3F at
                                // exactly 0x1000, and 0x7F - FP otherwise.
                                c.V0 = 0x1000;
                                if (c.S3 != c.V0)
                                {
                                    c.V0 = 0x7F;
                                    goto L_SubtractFade;
                                }
                                c.V0 = 0x7F;
                                c.V0 = 0x3F;
                                goto L_SetColorB;
                            }
                            // Later records with the bit clear put S4 in +0x20/+0x8 and S7 in
                            // +0x2C/+0x14. Colour A triplets (+4..6, +0x1C..0x1E) become 0x3F at
                            // exactly 0x1000, and FP otherwise.
                            a.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                            a.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                            a.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
                            if (c.S3 != c.V0)
                            {
                                a.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                            }
                            else
                            {
                                a.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                                c.V0 = 0x3F;
                                goto L_SetColorA;
                            }
                            a.WriteU8(c.S0 + 0x5, (byte)c.S6);
                            a.WriteU8(c.S0 + 0x6, (byte)c.S6);
                            a.WriteU8(c.S0 + 0x4, (byte)c.S6);
                            a.WriteU8(c.S0 + 0x1D, (byte)c.S6);
                            a.WriteU8(c.S0 + 0x1E, (byte)c.S6);
                            a.WriteU8(c.S0 + 0x1C, (byte)c.S6);
                            goto L_NextPanel;
                        }
                        // Bit 0x100 set, mirror case. Record 0 puts S4 + (rcos >> 8)·2 into
                        // +0x2C/+0x14 and keeps it in S7. Adding the same rsin term then gives
                        // +0x20/+0x8.
                        if (c.S2 != 0u)
                        {
                            c.V0 = c.S7 - 0x1;
                            goto L_SecondPanel;
                        }
                        c.V0 = c.S7 - 0x1;
                        c.A0 = c.S3;
                        c.RA = 0x8019BF88;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        a.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
                        a.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                        c.RA = 0x8019BFA8;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = a.ReadU16(c.S0 + 0x14);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                        a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                        // Below 0x880, +0x20/+0x8 is replaced by +0x14 - 1.
                        c.V0 = (uint)((int)c.S3 < 0x880 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                            c.V0 = a.ReadU16(c.S0 + 0x14);
                            c.V0 = c.V0 - 0x1;
                            a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                        }
                        // The byte pairs get 0xB2/0xB6 below 0xA00 and 0xB1/0xB7 above 0xA00. At
                        // exactly 0xA00 neither is written, so the earlier bytes stay.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 0xB2;
                        }
                        else
                        {
                            c.V0 = 0xB2;
                            a.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            a.WriteU8(c.S0 + 0xC, (byte)c.V0);
                            c.V0 = 0xB6;
                            a.WriteU8(c.S0 + 0x30, (byte)c.V0);
                            a.WriteU8(c.S0 + 0x18, (byte)c.V0);
                        }
                        c.V0 = (uint)((int)c.S3 < 0xA01 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 0x800;
                        }
                        else
                        {
                            c.V0 = 0x800;
                            c.V0 = 0xB1;
                            a.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            a.WriteU8(c.S0 + 0xC, (byte)c.V0);
                            c.V0 = 0xB7;
                            a.WriteU8(c.S0 + 0x30, (byte)c.V0);
                            a.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            c.V0 = 0x800;
                        }
                        // Colour A is 0x7F at exactly 0x800, and S5 = FP + 0x3F otherwise.
                        if (c.S3 != c.V0)
                        {
                            c.V0 = 0x7F;
                            goto L_SetFadeColorA;
                        }
                        c.V0 = 0x7F;
                        L_SetColorA:;
                        a.WriteU8(c.S0 + 0x5, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x6, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x4, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                        goto L_NextPanel;
                        L_SetFadeColorA:;
                        a.WriteU8(c.S0 + 0x5, (byte)c.S5);
                        a.WriteU8(c.S0 + 0x6, (byte)c.S5);
                        a.WriteU8(c.S0 + 0x4, (byte)c.S5);
                        a.WriteU8(c.S0 + 0x1D, (byte)c.S5);
                        a.WriteU8(c.S0 + 0x1E, (byte)c.S5);
                        a.WriteU8(c.S0 + 0x1C, (byte)c.S5);
                        goto L_NextPanel;
                        // Later records with the bit set put S7 - 1 in +0x20/+0x8 and S4 in
                        // +0x2C/+0x14. Colour B becomes 0x3F at exactly 0x800, and 0x3F - FP
                        // otherwise.
                        L_SecondPanel:;
                        a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                        a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                        c.V0 = 0x800;
                        a.WriteU16(c.S0 + 0x2C, (ushort)c.S4);
                        if (c.S3 != c.V0)
                        {
                            a.WriteU16(c.S0 + 0x14, (ushort)c.S4);
                        }
                        else
                        {
                            a.WriteU16(c.S0 + 0x14, (ushort)c.S4);
                            c.V0 = 0x3F;
                            goto L_SetColorB;
                        }
                        c.V0 = 0x3F;
                        // Two paths share this step: record 0 with the bit clear (FP taken from
                        // 0x7F) and later records with the bit set (FP taken from 0x3F).
                        L_SubtractFade:;
                        c.V0 = c.V0 - c.FP;
                        L_SetColorB:;
                        a.WriteU8(c.S0 + 0x11, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x12, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x10, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x29, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x2A, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x28, (byte)c.V0);
                    }
                    L_NextPanel:;
                    // Follows the link word at +0. S2 counts records, so the index tests above
                    // apply to list positions.
                    c.S0 = a.ReadU32(c.S0);
                    if (c.S0 == 0u) break;
                    c.S2 = c.S2 + 0x1;
                }
                c.S2 = c.S2 + 0x1;
            }
            // +0x56 picks which half of a 16-byte row is written: bytes 0..7 when nonzero, bytes
            // 8..15 when zero. Setup and the return to 0xC00 set it to 1, and the open transitions
            // clear it. The row comes from 0x80180514, indexed by the low byte of +0x30.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x56);
            c.A0 = a.ReadU8(c.S1 + 0x30);
            if (c.V0 == 0u)
            {
                c.S2 = 0x0;
            }
            else
            {
                c.S2 = 0x0;
                c.A3 = 0x80070000;
                c.A3 = c.A3 + 0x308E;
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 0x514;
                // Example: a low byte of 2 gives the row at 0x80180514 + 0x20.
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                // Four halfwords are written, at vertical offsets -0x18, -8, 8 and 0x18 from +0x6;
                // A1 steps by 0x10 each pass.
                c.A1 = 0xFFFFFFE8;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Row = (+0x6 + offset + halfword at 0x80073092), as signed 16 bits, >> 4,
                    // times the word at 0x800730A4. Column = (+0x2 + halfword at 0x8007308E) >> 4.
                    // The target address is the word at 0x80073084 + 2·(column + row·16).
                    c.V0 = a.ReadU16(c.S1 + 0x6);
                    c.V1 = a.ReadU16(c.A3 + 0x4);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = a.ReadU32(c.A3 + 0x16);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    // Only the low 32 bits (LO) of the product are used. Example: +0x6 = 0x90,
                    // offset -0x18, other halfword 0, gives 7; with word 2 that is 14, and 14 << 4
                    // = 0xE0. A column of 0x10 then gives index 0xF0, which is byte offset 0x1E0.
                    long rtmp0 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)rtmp0;
                    c.HI = (uint)(rtmp0 >> 32);
                    c.A0 = a.ReadU16(c.A2);
                    c.A2 = c.A2 + 0x2;
                    c.S2 = c.S2 + 0x1;
                    c.S4 = a.ReadU16(c.S1 + 0x2);
                    c.V1 = a.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 0x80070000;
                    c.V1 = a.ReadU32(c.V1 + 0x3084);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (uint)((int)c.S2 < 0x4 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.A1 = c.A1 + 0x10;
                }
                c.A1 = c.A1 + 0x10;
                // After four writes the method goes straight to the register restore.
                goto L_Return;
            }
            // Same loop for +0x56 zero. The only difference is that each halfword is read 8 bytes
            // further into the row.
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x308E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x514;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S1 + 0x6);
                c.V1 = a.ReadU16(c.A3 + 0x4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = a.ReadU32(c.A3 + 0x16);
                c.V0 = (uint)((int)c.V0 >> 20);
                long rtmp1 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)rtmp1;
                c.HI = (uint)(rtmp1 >> 32);
                c.A0 = a.ReadU16(c.A2 + 0x8);
                c.A2 = c.A2 + 0x2;
                c.S2 = c.S2 + 0x1;
                c.S4 = a.ReadU16(c.S1 + 0x2);
                c.V1 = a.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 + 0x3084);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.S2 < 0x4 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.A1 = c.A1 + 0x10;
            }
            c.A1 = c.A1 + 0x10;
            // Restores the saved registers and frees the frame. The -1 index exit and the wait in
            // the 0x80072EFC hold handler also end here.
            L_Return:;
            c.RA = a.ReadU32(c.SP + 0x3C);
            c.FP = a.ReadU32(c.SP + 0x38);
            c.S7 = a.ReadU32(c.SP + 0x34);
            c.S6 = a.ReadU32(c.SP + 0x30);
            c.S5 = a.ReadU32(c.SP + 0x2C);
            c.S4 = a.ReadU32(c.SP + 0x28);
            c.S3 = a.ReadU32(c.SP + 0x24);
            c.S2 = a.ReadU32(c.SP + 0x20);
            c.S1 = a.ReadU32(c.SP + 0x1C);
            c.S0 = a.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x40;
        }

    }
}
