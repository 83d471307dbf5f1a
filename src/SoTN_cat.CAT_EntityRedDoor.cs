#pragma warning disable CS0162

namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_cat
{
    /// <summary>
    /// Expects A0 to hold the entity record's address. S1 keeps that address across every call
    /// below, which is why S1 is saved before it is overwritten.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CAT_EntityRedDoor(CpuContext c, IMemory m)
    {
        // The method assumes m is a PSMemory; any other IMemory implementation makes this cast
        // throw InvalidCastException.
        var mem = (PSMemory)m;
        // The frame layout is: 0x18 through 0x3C hold the saved registers, and 0x10 holds the
        // angle test that the tail must keep across its rcos and rsin calls.
        c.SP -= 0x40;
        mem.WriteU32(c.SP + 0x1C, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x3C, c.RA);
        mem.WriteU32(c.SP + 0x38, c.FP);
        mem.WriteU32(c.SP + 0x34, c.S7);
        mem.WriteU32(c.SP + 0x30, c.S6);
        mem.WriteU32(c.SP + 0x2C, c.S5);
        mem.WriteU32(c.SP + 0x28, c.S4);
        mem.WriteU32(c.SP + 0x24, c.S3);
        mem.WriteU32(c.SP + 0x20, c.S2);
        mem.WriteU32(c.SP + 0x18, c.S0);
        // The step is read as an unsigned halfword, so 0 to 5 take the table, and any larger value
        // skips straight to the tail with V1 still holding the step.
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        c.V0 = (uint)(c.V1 < 0x6 ? 1 : 0);
        if (c.V0 == 0x0)
        {
            c.V0 = c.V1 << 2;
        } else
        {
            c.V0 = c.V1 << 2;
            // Table entries are 4 bytes wide. For example, step 3 reads the word at 0x801B6868 +
            // 12 = 0x801B6874.
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x6868);
            // Only these six addresses map to the inline steps below, in order case_0 to case_5;
            // the table contents decide which step label runs.
            switch (c.V0)
            {
                case 0x801BDEE0:
                {
                    goto case_0;
                }
                case 0x801BE22C:
                {
                    goto case_1;
                }
                case 0x801BE3B8:
                {
                    goto case_2;
                }
                case 0x801BE468:
                {
                    goto case_3;
                }
                case 0x801BE4B4:
                {
                    goto case_4;
                }
                case 0x801BE4FC:
                {
                    goto case_5;
                }
                default:
                {
                    // An entry that matches none of the six addresses is called as code, and this
                    // method returns as soon as that call comes back.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
            case_0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1170;
            c.RA = 0x801BDEF0;
            Recompiled.SoTN_cat.InitializeEntity_cat(c, m);
            // +0x54 becomes 7 and +0x56 becomes 1. A nonzero +0x56 makes the tail read the first
            // half of its table row.
            c.V0 = 0x7;
            mem.WriteU16(c.S1 + 0x54, (ushort)c.V0);
            c.V0 = 0x1;
            mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 0x80070000;
            // +0x24 gets the halfword at 0x800733FC minus 0x20; the node fill below stores the
            // same value at each node's +38.
            c.V0 = mem.ReadU16(c.V0 + 0x33FC);
            c.V1 = mem.ReadU16(c.S1 + 0x30);
            mem.WriteU16(c.S1 + 0x14, (ushort)0x0);
            c.V0 = c.V0 - 0x20;
            mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            // +6 is raised by 0x1F here; later, A3 recovers the old value by subtracting 0x1F
            // again.
            c.V0 = mem.ReadU16(c.S1 + 0x6);
            c.V1 = c.V1 & 0x100;
            c.V0 = c.V0 + 0x1F;
            if (c.V1 == 0x0)
            {
                mem.WriteU16(c.S1 + 0x6, (ushort)c.V0);
            } else
            {
                mem.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                // +0x86 is -4 when bit 0x100 is set and 4 otherwise, and it is then added to +2.
                // The tail subtracts +0x86 back out, so there S4 works from the unshifted +2.
                // Example: +2 = 0x100 with the bit clear gives +2 = 0x104 and a tail S4 of 0x104 -
                // 4 + 1 = 0x101.
                c.V0 = 0xFFFFFFFC;
                goto set_offset_x;
            }
            c.V0 = 0x4;
            set_offset_x:
            mem.WriteU16(c.S1 + 0x86, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x2);
            c.V1 = mem.ReadU16(c.S1 + 0x86);
            c.A0 = 0x4;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            // Calls whatever function address is stored in the word at 0x80040000 - 0x3848,
            // passing A0 = 4 and A1 = 3.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x3;
            c.RA = 0x801BDF64;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The shift pair sign-extends the low 16 bits of the result, so a returned 0xFFFF
            // becomes -1.
            c.V0 = c.V0 << 0x10;
            c.V0 = (uint)((int)c.V0 >> 0x10);
            c.V1 = 0xFFFFFFFF;
            // The index is stored at +0x64 on both paths. On -1 the record is passed to
            // DestroyEntity_cat, and the method goes straight to the epilogue, skipping the tail.
            if (c.V0 != c.V1)
            {
                mem.WriteU32(c.S1 + 0x64, c.V0);
            } else
            {
                mem.WriteU32(c.S1 + 0x64, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801BDF80;
                Recompiled.SoTN_cat.DestroyEntity_cat(c, m);
                goto epilogue;
            }
            // T0 walks a byte table at 0x80181B84, one 8-byte entry per node.
            c.T0 = 0x80180000;
            c.T0 = c.T0 + 0x1B84;
            c.S2 = 0x0;
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.A0 = mem.ReadU16(c.S1 + 0x6);
            // The shifts and adds compute index × 52, as ((i·2 + i)·4 + i)·4. Example: index 3
            // gives 156, so the list starts at 0x80086FEC + 156 = 0x80087088.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // A3 is +6 as it was before the 0x1F added above, and A2 (set below) is that value
            // plus 0x3E. Example: an old +6 of 0x40 is now 0x5F, so A3 = 0x40 and A2 = 0x7E.
            c.A3 = c.A0 - 0x1F;
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            // Bit 0x800000 of the word at +0x34 is set whether or not the list fill runs.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0x0)
            {
                mem.WriteU32(c.S1 + 0x34, c.V0);
            } else
            {
                mem.WriteU32(c.S1 + 0x34, c.V0);
                c.A2 = c.A0 + 0x1F;
                c.A1 = 0x7F;
                // A0 points at byte 7 of the current table entry, so A0-6 through A0 read bytes 1
                // to 7 while T0 reads byte 0. A0 and T0 both step by 8 per node.
                c.A0 = c.T0 + 0x7;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Entry bytes 0 to 3 go to node +12, +24, +36 and +48, and bytes 4 to 7 go to
                    // +13, +25, +37 and +49.
                    c.V0 = mem.ReadU8(c.T0);
                    mem.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 6);
                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 5);
                    mem.WriteU8(c.S0 + 36, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 4);
                    mem.WriteU8(c.S0 + 48, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 3);
                    mem.WriteU8(c.S0 + 13, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 2);
                    mem.WriteU8(c.S0 + 25, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 1);
                    mem.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A0);
                    c.V0 = 0x1F;
                    // Every node gets 0x1F at +26 and 0x198 at +14, whatever its index.
                    mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                    c.V0 = 0x198;
                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    mem.WriteU8(c.S0 + 49, (byte)c.V1);
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                    // Halfwords +10 and +22 take A3, +34 and +46 take A2, and +38 takes the value
                    // from 0x800733FC minus 0x20; both arms of the S2 test end with these same
                    // values.
                    mem.WriteU16(c.S0 + 22, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 10, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 46, (ushort)c.A2);
                    mem.WriteU16(c.S0 + 34, (ushort)c.A2);
                    c.V0 = c.V0 - 0x20;
                    if (c.S2 != 0x0)
                    {
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    } else
                    {
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 22, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 10, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 46, (ushort)c.A2);
                        mem.WriteU16(c.S0 + 34, (ushort)c.A2);
                    }
                    // +50 is reset to 6, which clears bit 0x8 before the index checks below may
                    // set it. The twelve bytes at 4-6, 16-18, 28-30 and 40-42 all become 0x7F.
                    c.V0 = 0x6;
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = 0x2;
                    mem.WriteU8(c.S0 + 5, (byte)c.A1);
                    mem.WriteU8(c.S0 + 6, (byte)c.A1);
                    mem.WriteU8(c.S0 + 4, (byte)c.A1);
                    mem.WriteU8(c.S0 + 17, (byte)c.A1);
                    mem.WriteU8(c.S0 + 18, (byte)c.A1);
                    mem.WriteU8(c.S0 + 16, (byte)c.A1);
                    mem.WriteU8(c.S0 + 29, (byte)c.A1);
                    mem.WriteU8(c.S0 + 30, (byte)c.A1);
                    mem.WriteU8(c.S0 + 28, (byte)c.A1);
                    mem.WriteU8(c.S0 + 41, (byte)c.A1);
                    mem.WriteU8(c.S0 + 42, (byte)c.A1);
                    // Node 2 gets bit 0x8 in +50 when bit 0x100 is clear. The check at the next
                    // label gives node 1 that bit when bit 0x100 is set. Node 0 and nodes from 3
                    // on are left with the bit clear.
                    if (c.S2 != c.V0)
                    {
                        mem.WriteU8(c.S0 + 40, (byte)c.A1);
                    } else
                    {
                        mem.WriteU8(c.S0 + 40, (byte)c.A1);
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0x0)
                        {
                            c.V0 = 0x1;
                            goto check_prim_one;
                        }
                        c.V0 = 0x1;
                        c.V0 = mem.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 0x8;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.V0 = 0x1;
                    check_prim_one:
                    if (c.S2 != c.V0)
                    {
                        c.A0 = c.A0 + 8;
                    } else
                    {
                        c.A0 = c.A0 + 8;
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0x0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 0x8;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    c.S2 = c.S2 + 0x1;
                    // Each node's first word links to the next node; a zero link ends the fill.
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0x0)
                    {
                        break;
                    }
                    c.T0 = c.T0 + 0x8;
                }
                c.T0 = c.T0 + 0x8;
            }
            // Whether the record is near the player decides the exit from step 0. If it is not
            // near, the code below forces +0x84 to 0xC00 and the step stays at 0.
            c.A0 = c.S1;
            c.RA = 0x801BE130;
            Recompiled.SoTN_cat.EntityIsNearPlayer_cat(c, m);
            if (c.V0 == 0x0)
            {
                c.V0 = 0xC00;
            } else
            {
                c.V0 = 0xC00;
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                // When near, the function stored at 0x80040000 - 0x37A8 is called with A0 = 0x642
                // and A1 = 0x60. A2 is -6 when bit 0x100 is clear and 6 when it is set; the bit is
                // read again after the first call.
                if (c.V0 != 0x0)
                {
                    c.A0 = 0x642;
                } else
                {
                    c.A0 = 0x642;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801BE164;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.V1 = 0x1000;
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0x0)
                    {
                        // With bit 0x100 clear, +0x84 starts at 0x1000; with it set, the second
                        // call runs and +0x84 starts at 0x800.
                        mem.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                        goto set_state_open;
                    }
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                    c.A0 = 0x642;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x801BE194;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x800;
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                set_state_open:
                c.V0 = 0x4;
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                c.V0 = 0x18;
                mem.WriteU16(c.S1 + 0x56, (ushort)0x0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x33E4, 0x0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0x0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                goto update_prims;
            }
            // The not-near path sets +0x84 to 0xC00 and bit 0x8 of +50 on at most the first three
            // nodes. The loop stops after the third node or at the end of the list, whichever
            // comes first.
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0x0)
            {
                c.S2 = 0x0;
                goto update_prims;
            }
            c.S2 = 0x0;
            c.V1 = 0x3;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.S2 = c.S2 + 0x1;
                c.V0 = c.V0 | 0x8;
                if (c.S2 == c.V1)
                {
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    goto update_prims;
                }
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0x0);
            goto update_prims;
            // Step 1 compares the halfword at 0x800733EC with GetSideToPlayer_cat's result. If
            // they are equal, nothing changes this call except the tail.
            case_1:
            c.S0 = 0x80070000;
            c.S0 = mem.ReadU16(c.S0 + 0x33EC);
            c.RA = 0x801BE23C;
            Recompiled.SoTN_cat.GetSideToPlayer_cat(c, m);
            if (c.S0 == c.V0)
            {
                c.V0 = 0x19;
                goto update_prims;
            }
            // The step goes on only if the halfword at 0x80073404 is 1, or if it is 0x19 and the
            // word at 0x80040000 - 0x3660 is nonzero. Trace: 0x19 with that word zero sets V0 = 1,
            // and 0x19 != 1 sends control to the tail.
            c.V0 = 0x19;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x3404);
            if (c.V1 != c.V0)
            {
                c.V0 = 0x1;
            } else
            {
                c.V0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3660);
                if (c.V0 != 0x0)
                {
                    c.V0 = 0x1;
                    goto near_check;
                }
                c.V0 = 0x1;
            }
            if (c.V1 != c.V0)
            {
                goto update_prims;
            }
            near_check:
            c.A0 = c.S1;
            c.RA = 0x801BE27C;
            Recompiled.SoTN_cat.EntityIsNearPlayer_cat(c, m);
            if (c.V0 == 0x0)
            {
                goto update_prims;
            }
            // This makes the same 0x642 call as step 0, with A2 at -6 for bit 0x100 clear and 6
            // for it set.
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0x0)
            {
                c.A0 = 0x642;
            } else
            {
                c.A0 = 0x642;
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x801BE2B0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0x0)
                {
                    c.A0 = 0x642;
                    goto show_prims;
                }
                c.A0 = 0x642;
            }
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0x6;
            c.RA = 0x801BE2DC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            show_prims:
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0x0)
            {
                c.S2 = 0x0;
            } else
            {
                c.S2 = 0x0;
                c.A0 = 0x1;
                c.V1 = 0x2;
                // Bit 0x8 of +50 is cleared on node 0 always, on node 1 when bit 0x100 is clear,
                // and on node 2 when it is set. Nodes from 3 on are untouched, and S2 counts node
                // positions.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.S2 == c.A0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0x0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 0xFFF7;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0x0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 0xFFF7;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0x0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 & 0xFFF7;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0x0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 0x1;
                }
                c.S2 = c.S2 + 0x1;
            }
            // The step leaves +0x56 at 0, sets 0x80072EF4 to 0 and 0x80072EFC to 2, and advances
            // to step 2 through store_state.
            c.V0 = 0x2;
            mem.WriteU16(c.S1 + 0x56, (ushort)0x0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0x0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto store_state;
            // Step 2 writes 0 to 0x80072EF4 and 0x18 to 0x80072EFC on every call while +0x84
            // moves.
            case_2:
            c.V0 = 0x18;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0x0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            // With bit 0x100 clear, +0x84 rises by 0x20 per call and is clamped at 0x1000, using a
            // signed 16-bit compare. The call that lands exactly on 0x1000 advances the step. From
            // 0xC00 this takes 0x400 / 0x20 = 32 calls.
            if (c.V0 == 0x0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 + 0x20;
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V0 << 0x10;
                c.V0 = (uint)((int)c.V0 >> 0x10);
                c.V0 = (uint)((int)c.V0 < 0x1000 ? 1 : 0);
                if (c.V0 != 0x0)
                {
                    c.V0 = 0x1000;
                } else
                {
                    c.V0 = 0x1000;
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                c.V0 = 0x1000;
                if (c.V1 != c.V0)
                {
                    goto update_prims;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                goto store_state;
            }
            // With bit 0x100 set, +0x84 falls by 0x20 per call. Any value of 0x800 or less is
            // forced to 0x800, and reaching 0x800 advances the step to 3.
            c.V0 = mem.ReadU16(c.S1 + 0x84);
            c.V0 = c.V0 - 0x20;
            mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            c.V0 = c.V0 << 0x10;
            c.V0 = (uint)((int)c.V0 >> 0x10);
            c.V0 = (uint)((int)c.V0 < 0x801 ? 1 : 0);
            if (c.V0 == 0x0)
            {
                c.V0 = 0x800;
            } else
            {
                c.V0 = 0x800;
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            }
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
            c.V0 = 0x800;
            if (c.V1 != c.V0)
            {
                goto update_prims;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto store_state;
            // Step 3 only acts while the signed word at 0x80072EFC is below 4. Otherwise it jumps
            // to the epilogue, skipping the tail's node and grid updates. This step never changes
            // +0x2C itself.
            case_3:
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 0x2EFC);
            c.V0 = (uint)((int)c.V0 < 0x4 ? 1 : 0);
            if (c.V0 == 0x0)
            {
                goto epilogue;
            }
            // 0x80072EF4 becomes 0x2000 when bit 0x100 is set and 0x8000 when it is clear, and
            // 0x80072EFC becomes 3.
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0x0)
            {
                c.V0 = 0x2000;
            } else
            {
                c.V0 = 0x2000;
                c.V0 = 0x8000;
            }
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 0x3;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            goto update_prims;
            // Step 4 uses the opposite pairing to step 3: 0x8000 when bit 0x100 is set and 0x2000
            // when it is clear. It also writes 4 to 0x80072EFC on every call.
            case_4:
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0x0)
            {
                c.V0 = 0x8000;
            } else
            {
                c.V0 = 0x8000;
                c.V0 = 0x2000;
            }
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 0x4;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            // The step advances to 5 on the first call where the record is no longer near the
            // player.
            c.A0 = c.S1;
            c.RA = 0x801BE4E8;
            Recompiled.SoTN_cat.EntityIsNearPlayer_cat(c, m);
            if (c.V0 != 0x0)
            {
                goto update_prims;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto store_state;
            // Step 5 writes 0 to 0x80072EF4 and 4 to 0x80072EFC, then moves +0x84 back toward
            // 0xC00.
            case_5:
            c.V0 = 0x4;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0x0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            // With bit 0x100 clear, +0x84 falls by 0x20 and is clamped at 0xC00 from above. With
            // it set, +0x84 rises by 0x20 and is clamped at 0xC00 from below. Either way, 0xC00 is
            // reached 32 calls after 0x1000 or 0x800.
            if (c.V0 == 0x0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 - 0x20;
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V0 << 0x10;
                c.V0 = (uint)((int)c.V0 >> 0x10);
                c.V0 = (uint)((int)c.V0 < 0xC01 ? 1 : 0);
                if (c.V0 == 0x0)
                {
                    c.V0 = 0xC00;
                    goto check_closed;
                }
                c.V0 = 0xC00;
            } else
            {
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 + 0x20;
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V0 << 0x10;
                c.V0 = (uint)((int)c.V0 >> 0x10);
                c.V0 = (uint)((int)c.V0 < 0xC00 ? 1 : 0);
                if (c.V0 != 0x0)
                {
                    c.V0 = 0xC00;
                    goto check_closed;
                }
                c.V0 = 0xC00;
            }
            mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            check_closed:
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
            c.V0 = 0xC00;
            if (c.V1 != c.V0)
            {
                goto update_prims;
            }
            // Once +0x84 is back at 0xC00, bit 0x8 of +50 is set on every node in the list, not
            // just the first three as in step 0.
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0x0)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 0x8;
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0x0);
            }
            // This call matches the earlier ones but passes A0 = 0x64F, again with A2 at -6 or 6
            // by bit 0x100.
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0x0)
            {
                c.A0 = 0x64F;
            } else
            {
                c.A0 = 0x64F;
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x801BE604;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0x0)
                {
                    c.A0 = 0x64F;
                    goto set_state;
                }
                c.A0 = 0x64F;
            }
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0x6;
            c.RA = 0x801BE630;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // V0 is 1 here, so +0x56 becomes 1 and store_state writes step 1, which loops the
            // machine back to waiting. Steps 1, 2 and 4 enter store_state with V0 set to their
            // step + 1.
            set_state:
            c.V0 = 0x1;
            mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            store_state:
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            update_prims:
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
        }
        // Except in step 1, the tail calls the functions stored at 0x80040000 - 0x37E0 (A0 = 1, A1
        // = 0x20) and 0x80040000 - 0x37DC (A0 = 1, A1 = 1).
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
            c.A0 = 0x1;
        } else
        {
            c.A0 = 0x1;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37E0);
            c.A1 = 0x20;
            c.RA = 0x801BE660;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x1;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37DC);
            c.A1 = 0x1;
            c.RA = 0x801BE678;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        // S4 is +2 minus +0x86, then plus 1 when bit 0x100 is clear or minus 1 when it is set; it
        // is the fixed edge for every node below.
        c.A0 = mem.ReadU16(c.S1 + 0x2);
        c.V1 = mem.ReadU16(c.S1 + 0x86);
        c.V0 = mem.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0x0)
        {
            c.A0 = c.A0 - c.V1;
        } else
        {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 0x1;
            goto prims_pos_set;
        }
        c.S4 = c.A0 + 0x1;
        prims_pos_set:
        c.V0 = mem.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.S0 = c.V1 + c.V0;
        // S3 is +0x84 sign-extended, and T1 records whether it is below 0xE01. T1 is kept at
        // SP+0x10 because rcos and rsin may overwrite T1.
        c.V1 = mem.ReadU16(c.S1 + 0x84);
        if (c.S0 == 0x0)
        {
            c.S2 = 0x0;
        } else
        {
            c.S2 = 0x0;
            c.V0 = c.V1 << 0x10;
            c.S3 = (uint)((int)c.V0 >> 0x10);
            c.T1 = (uint)((int)c.S3 < 0xE01 ? 1 : 0);
            mem.WriteU32(c.SP + 0x10, c.T1);
            // FP is (angle & 0x3FF) >> 4, which lies in 0..63. S6 = FP and S5 = FP + 0x3F are the
            // shading values. Example: 0xE00 gives 0x200 >> 4 = 0x20, and 0xC00 gives 0.
            c.V0 = c.V1 & 0x3FF;
            c.FP = c.V0 >> 0x4;
            c.S6 = c.FP;
            c.S5 = c.FP + 0x3F;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A node with bit 0x8 set in +50 gets no writes at all this pass.
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 0x8;
                if (c.V0 == 0x0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x100;
                    // This branch, for bit 0x100 clear, covers angles from 0xC00 up to 0x1000.
                    // Node 0 computes S7, and each later node reuses the S7 from the same pass.
                    if (c.V0 == 0x0)
                    {
                        if (c.S2 != 0x0)
                        {
                            c.V0 = 0x1000;
                        } else
                        {
                            c.V0 = 0x1000;
                            // S7 = S4 + (rcos(S3) >> 8) × 2 goes to +8 and +32, and +20 and +44
                            // get +8 minus ((rsin >> 4) × 3) >> 7. Example: rsin returning 0x1000
                            // gives 0x100 × 3 = 0x300, and 0x300 >> 7 = 6.
                            c.A0 = c.S3;
                            c.RA = 0x801BE72C;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 0x8);
                            c.V0 = c.V0 << 0x1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            mem.WriteU16(c.S0 + 32, (ushort)c.S7);
                            mem.WriteU16(c.S0 + 8, (ushort)c.S7);
                            c.RA = 0x801BE74C;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 0x4);
                            c.V1 = c.V0 << 0x1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = mem.ReadU16(c.S0 + 8);
                            c.V1 = (uint)((int)c.V1 >> 0x7);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                            // From 0xF81 upward, +20 and +44 are set to +8 + 1 instead of the
                            // sine-based value.
                            c.V0 = (uint)((int)c.S3 < 0xF81 ? 1 : 0);
                            if (c.V0 == 0x0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 + 0x1;
                                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                            }
                            // Texture bytes: below 0xE01, +12 and +36 get 0xB1 and +24 and +48 get
                            // 0xB7; from 0xE01 up they get 0xB2 and 0xB6.
                            c.T1 = mem.ReadU32(c.SP + 0x10);
                            if (c.T1 != 0x0)
                            {
                                c.V0 = 0xB2;
                            } else
                            {
                                c.V0 = 0xB2;
                                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 0xB6;
                                goto set_uv_bottom;
                            }
                            c.V0 = 0xB1;
                            mem.WriteU8(c.S0 + 36, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 0xB7;
                            set_uv_bottom:
                            mem.WriteU8(c.S0 + 48, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24, (byte)c.V0);
                            // The bottom colour bytes 16-18 and 40-42 get 0x3F at exactly 0x1000
                            // and 0x7F - FP otherwise. Example: 0xE00 gives 0x7F - 0x20 = 0x5F.
                            c.V0 = 0x1000;
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 0x7F;
                                goto fade_color;
                            }
                            c.V0 = 0x7F;
                            c.V0 = 0x3F;
                            goto set_color_bottom;
                        }
                        // Later nodes span from S4 to the S7 set by node 0. Their top colour bytes
                        // 4-6 and 28-30 get FP, or 0x3F at exactly 0x1000; V0 still holds 0x1000
                        // for that test.
                        mem.WriteU16(c.S0 + 32, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 8, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 44, (ushort)c.S7);
                        if (c.S3 != c.V0)
                        {
                            mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                        } else
                        {
                            mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                            c.V0 = 0x3F;
                            goto set_color_top;
                        }
                        mem.WriteU8(c.S0 + 5, (byte)c.S6);
                        mem.WriteU8(c.S0 + 6, (byte)c.S6);
                        mem.WriteU8(c.S0 + 4, (byte)c.S6);
                        mem.WriteU8(c.S0 + 29, (byte)c.S6);
                        mem.WriteU8(c.S0 + 30, (byte)c.S6);
                        mem.WriteU8(c.S0 + 28, (byte)c.S6);
                        goto next_prim;
                    }
                    // For bit 0x100 set, later nodes put S7 - 1 at +8 and +32 and S4 at +20 and
                    // +44. Their bottom colours are 0x3F - FP, or 0x3F at exactly 0x800.
                    if (c.S2 != 0x0)
                    {
                        c.V0 = c.S7 - 0x1;
                        goto side_next_prim;
                    }
                    // Node 0 mirrors the other branch. S7 from rcos goes to +20 and +44, and +8
                    // and +32 get S7 plus ((rsin >> 4) × 3) >> 7.
                    c.V0 = c.S7 - 0x1;
                    c.A0 = c.S3;
                    c.RA = 0x801BE820;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 0x8);
                    c.V0 = c.V0 << 0x1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    mem.WriteU16(c.S0 + 44, (ushort)c.S7);
                    mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                    c.RA = 0x801BE840;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 0x4);
                    c.V1 = c.V0 << 0x1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    c.V1 = (uint)((int)c.V1 >> 0x7);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                    // Below 0x880, +8 and +32 are replaced by +20 - 1.
                    c.V0 = (uint)((int)c.S3 < 0x880 ? 1 : 0);
                    if (c.V0 == 0x0)
                    {
                        c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                    } else
                    {
                        c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                        c.V0 = mem.ReadU16(c.S0 + 20);
                        c.V0 = c.V0 - 0x1;
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                    }
                    // Below 0xA00 the texture bytes become 0xB2 and 0xB6, and above 0xA00 they
                    // become 0xB1 and 0xB7. At exactly 0xA00 neither write runs, so the bytes keep
                    // their earlier values.
                    if (c.V0 == 0x0)
                    {
                        c.V0 = 0xB2;
                    } else
                    {
                        c.V0 = 0xB2;
                        mem.WriteU8(c.S0 + 36, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 0xB6;
                        mem.WriteU8(c.S0 + 48, (byte)c.V0);
                        mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    }
                    c.V0 = (uint)((int)c.S3 < 0xA01 ? 1 : 0);
                    if (c.V0 != 0x0)
                    {
                        c.V0 = 0x800;
                    } else
                    {
                        c.V0 = 0x800;
                        c.V0 = 0xB1;
                        mem.WriteU8(c.S0 + 36, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 0xB7;
                        mem.WriteU8(c.S0 + 48, (byte)c.V0);
                        mem.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = 0x800;
                    }
                    // Top colours are 0x7F at exactly 0x800 and S5 = FP + 0x3F otherwise. Example:
                    // 0x900 gives FP = 0x10 and a colour of 0x4F.
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 0x7F;
                        goto set_color_top_fade;
                    }
                    c.V0 = 0x7F;
                    set_color_top:
                    mem.WriteU8(c.S0 + 5, (byte)c.V0);
                    mem.WriteU8(c.S0 + 6, (byte)c.V0);
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    mem.WriteU8(c.S0 + 29, (byte)c.V0);
                    mem.WriteU8(c.S0 + 30, (byte)c.V0);
                    mem.WriteU8(c.S0 + 28, (byte)c.V0);
                    goto next_prim;
                    set_color_top_fade:
                    mem.WriteU8(c.S0 + 5, (byte)c.S5);
                    mem.WriteU8(c.S0 + 6, (byte)c.S5);
                    mem.WriteU8(c.S0 + 4, (byte)c.S5);
                    mem.WriteU8(c.S0 + 29, (byte)c.S5);
                    mem.WriteU8(c.S0 + 30, (byte)c.S5);
                    mem.WriteU8(c.S0 + 28, (byte)c.S5);
                    goto next_prim;
                    side_next_prim:
                    mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.V0 = 0x800;
                    mem.WriteU16(c.S0 + 44, (ushort)c.S4);
                    if (c.S3 != c.V0)
                    {
                        mem.WriteU16(c.S0 + 20, (ushort)c.S4);
                    } else
                    {
                        mem.WriteU16(c.S0 + 20, (ushort)c.S4);
                        c.V0 = 0x3F;
                        goto set_color_bottom;
                    }
                    c.V0 = 0x3F;
                    fade_color:
                    c.V0 = c.V0 - c.FP;
                    set_color_bottom:
                    mem.WriteU8(c.S0 + 17, (byte)c.V0);
                    mem.WriteU8(c.S0 + 18, (byte)c.V0);
                    mem.WriteU8(c.S0 + 16, (byte)c.V0);
                    mem.WriteU8(c.S0 + 41, (byte)c.V0);
                    mem.WriteU8(c.S0 + 42, (byte)c.V0);
                    mem.WriteU8(c.S0 + 40, (byte)c.V0);
                }
                next_prim:
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0x0)
                {
                    break;
                }
                c.S2 = c.S2 + 0x1;
            }
            c.S2 = c.S2 + 0x1;
        }
        // The table row is 16 bytes, chosen by the low byte of +0x30, at 0x80181320. +0x56 nonzero
        // takes its first four halfwords, and zero takes the four at +8. A3 points at two
        // coordinate offsets (+0 and +4) and a row-width word at +0x16.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
        c.A0 = mem.ReadU8(c.S1 + 0x30);
        if (c.V0 == 0x0)
        {
            c.S2 = 0x0;
        } else
        {
            c.S2 = 0x0;
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x308E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x1320;
            c.V0 = c.A0 << 0x4;
            c.A2 = c.V0 + c.V1;
            // A1 runs -24, -8, 8, 24, so the four writes are 16 units apart, centred on +6.
            c.A1 = 0xFFFFFFE8;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The row is the 16-bit sum of +6, A1 and the halfword at A3+4, shifted right by 4
                // with sign. Example: +6 = 0x80 with a zero offset gives rows 6, 7, 8 and 9.
                c.V0 = mem.ReadU16(c.S1 + 0x6);
                c.V1 = mem.ReadU16(c.A3 + 0x4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 0x10;
                c.V1 = mem.ReadU32(c.A3 + 0x16);
                c.V0 = (uint)((int)c.V0 >> 0x14);
                // This is a signed 64-bit product of row and width, and only its low 32 bits (LO)
                // are used below.
                long mult0 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult0;
                c.HI = (uint)(mult0 >> 32);
                c.A0 = mem.ReadU16(c.A2);
                c.A2 = c.A2 + 0x2;
                c.S2 = c.S2 + 0x1;
                // The column is the 16-bit sum of +2 and the halfword at A3, shifted right by 4.
                // The halfword address is base + 2 × (column + row × width × 16).
                c.S4 = mem.ReadU16(c.S1 + 0x2);
                c.V1 = mem.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 0x10;
                c.V1 = (uint)((int)c.V1 >> 0x14);
                c.V0 = c.LO;
                c.V0 = c.V0 << 0x4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 + 0x3084);
                c.V0 = c.V0 << 0x1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)c.A0);
                // The loop stops after exactly four writes, with S2 counting them.
                c.V0 = (uint)((int)c.S2 < 0x4 ? 1 : 0);
                if (c.V0 == 0x0)
                {
                    break;
                }
                c.A1 = c.A1 + 0x10;
            }
            c.A1 = c.A1 + 0x10;
            goto epilogue;
        }
        // This is the +0x56 == 0 path, which repeats the grid loop but reads each value from A2+8,
        // the second half of the row.
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 0x308E;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x1320;
        c.V0 = c.A0 << 0x4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S1 + 0x6);
            c.V1 = mem.ReadU16(c.A3 + 0x4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x10;
            c.V1 = mem.ReadU32(c.A3 + 0x16);
            c.V0 = (uint)((int)c.V0 >> 0x14);
            long mult1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mult1;
            c.HI = (uint)(mult1 >> 32);
            c.A0 = mem.ReadU16(c.A2 + 0x8);
            c.A2 = c.A2 + 0x2;
            c.S2 = c.S2 + 0x1;
            c.S4 = mem.ReadU16(c.S1 + 0x2);
            c.V1 = mem.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 0x10;
            c.V1 = (uint)((int)c.V1 >> 0x14);
            c.V0 = c.LO;
            c.V0 = c.V0 << 0x4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 + 0x3084);
            c.V0 = c.V0 << 0x1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 0x4 ? 1 : 0);
            if (c.V0 == 0x0)
            {
                break;
            }
            c.A1 = c.A1 + 0x10;
        }
        c.A1 = c.A1 + 0x10;
        epilogue:
        c.RA = mem.ReadU32(c.SP + 0x3C);
        c.FP = mem.ReadU32(c.SP + 0x38);
        c.S7 = mem.ReadU32(c.SP + 0x34);
        c.S6 = mem.ReadU32(c.SP + 0x30);
        c.S5 = mem.ReadU32(c.SP + 0x2C);
        c.S4 = mem.ReadU32(c.SP + 0x28);
        c.S3 = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x40;
    }
}
