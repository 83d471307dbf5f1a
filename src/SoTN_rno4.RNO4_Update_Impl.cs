/*
 * Counts down timers in emulated memory and walks a block of 188-byte records, calling each live
 * record's routine through Dispatcher.Call with the record address in A0, using CpuContext
 * registers and PSMemory reads and writes. RNO4_Update_Impl first counts down 32 halfword counters
 * and one global word, which calls a function pointer when it reaches zero. It then checks each
 * record's bounds, countdowns and flags, and either destroys the record, skips it or runs its
 * routine. RNO4_UpdateStageEntities walks the same records with only the nibble countdown gate.
 * RNO4_HitDetection lets a pre-hook decide whether RNO4_HitDetection_Impl runs.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
public static partial class SoTN_rno4
{
    /// <summary>
    /// Keeps S0, S1 and RA in a 40-byte stack frame, because the dispatched calls overwrite RA and
    /// may change the saved registers; the last lines of the method restore all three and release
    /// the frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO4_Update_Impl(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 40;
        c.A0 = 0;
        c.A2 = 0x801E0000;
        c.A2 -= 9260;
        c.A1 = 65535;
        a.WriteU32(c.SP + 32, c.RA);
        a.WriteU32(c.SP + 28, c.S1);
        a.WriteU32(c.SP + 24, c.S0);
        // A0 is the loop index i, from 0 to 31; shifting left 16 and then right 15 (arithmetic)
        // turns it into the byte offset 2*i into a halfword array at 0x801DDBD4, which is
        // 0x801E0000 minus 9260.
        c.V0 = c.A0 << 16;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = a.ReadU16(c.V1);
            // A zero entry is left alone; a nonzero one gets 65535 added and keeps the low 16
            // bits, which lowers it by one (for example 5 becomes 4), so these counters stop at
            // zero instead of wrapping.
            if (c.V0 == 0)
            {
                c.V0 = c.A0 + 1u;
            }
            else
            {
                c.V0 = c.A0 + 1u;
                c.V0 = a.ReadU16(c.V1);
                c.V0 = c.V0 + c.A1;
                a.WriteU16(c.V1, (ushort)(c.V0 & 0xffff));
                c.V0 = c.A0 + 1u;
            }
            c.A0 = c.V0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The next index is sign-extended from 16 bits and compared with 32; after i = 31 it
            // becomes 32 and the loop ends, so exactly 32 entries are visited.
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.A0 << 16;
        } while (true);
        c.V0 = c.A0 << 16;
        c.V1 = 0x80090000;
        c.V1 += 29712;
        c.V0 = a.ReadU32(c.V1);
        // The word at 0x80097410 is a countdown: zero stays zero, a nonzero value is lowered and
        // stored, and the step that brings it to zero also calls the routine whose address is in
        // the word at 0x8003C7B4, passing the word at 0x80097414 in A0.
        if (c.V0 == 0)
        {
            c.V0 = c.V0 - 1u;
        }
        else
        {
            c.V0 = c.V0 - 1u;
            if (c.V0 != 0)
            {
                a.WriteU32(c.V1, c.V0);
            }
            else
            {
                a.WriteU32(c.V1, c.V0);
                c.A0 = 0x80090000;
                c.A0 = a.ReadU32(c.A0 + 29716);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14412);
                c.RA = 0x801CA2B8;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // S1 walks records from 0x800762D8 up to 0x8007EFD8, 188 bytes apart; the span is 36096
        // bytes, so 192 records. S0 is S1 + 72, so S0 - 32 is record offset 40, S0 - 20 is offset
        // 52, and so on.
        c.S1 = 0x80070000;
        c.S1 += 25304;
        c.V0 = 0x80080000;
        c.V0 = c.V0 - 4136;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.S0 = c.S1 + 72u;
        }
        else
        {
            c.S0 = c.S1 + 72u;
            do
            {
                Interrupts.Poll(c, m);
                // A zero word at offset 40 marks an empty record; it is skipped without any other
                // checks. A nonzero word is the address of the routine that is called later.
                c.V0 = a.ReadU32(c.S0 - 32);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16(c.S0 - 28);
                    // When the halfword at offset 44 is zero, every check below is skipped and the
                    // record's routine is called at once.
                    if (c.V0 != 0)
                    {
                        c.A1 = a.ReadU32(c.S0 - 20);
                        // The flags word at offset 52 is in A1. With bit 31 clear there is no
                        // bounds check, and V0 is set to the 0x02000000 mask for the next test.
                        if ((int)c.A1 >= 0)
                        {
                            c.V0 = 0x02000000;
                        }
                        else
                        {
                            c.V0 = 0x02000000;
                            c.V0 = 0x40000000;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = a.ReadU16(c.S0 - 70);
                            c.V1 = a.ReadU16(c.S0 - 66);
                            // With bit 31 set, the halfwords at offsets 2 and 6 are bounds-checked
                            // as unsigned 16-bit sums. If bit 30 is set the margin is 64: (offset
                            // 2 + 64) must be below 385 and (offset 6 + 64) below 353. A value of
                            // 321 gives 385 and is destroyed, and -65 wraps to 0xFFFF, which is
                            // also destroyed.
                            if (c.V0 == 0)
                            {
                                c.V0 = c.A0 + 64u;
                            }
                            else
                            {
                                c.V0 = c.A0 + 64u;
                                c.V0 = c.V0 & 0xffff;
                                c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.V1 + 64u;
                                    goto L_8005FBE0;
                                }
                                c.V0 = c.V1 + 64u;
                                c.V0 = c.V0 & 0xffff;
                                c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    c.V0 = 0x02000000;
                                    goto L_8005FBDC;
                                }
                                c.V0 = 0x02000000;
                                goto L_8005FBE0;
                            }
                            // If bit 30 is clear the margin is 128: (offset 2 + 128) must be below
                            // 513 and (offset 6 + 128) below 481, or the record is destroyed.
                            c.V0 = c.A0 + 128u;
                            c.V0 = c.V0 & 0xffff;
                            c.V0 = (uint)(c.V0 < 513 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.V1 + 128u;
                                goto L_8005FBE0;
                            }
                            c.V0 = c.V1 + 128u;
                            c.V0 = c.V0 & 0xffff;
                            c.V0 = (uint)(c.V0 < 481 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = 0x02000000;
                                goto L_8005FBE0;
                            }
                            c.V0 = 0x02000000;
                        }
                        L_8005FBDC:
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.A1 & 15;
                            goto L_8005FC60;
                        }
                        c.V0 = c.A1 & 15;
                        c.V0 = a.ReadU16(c.S0 - 66);
                        c.A0 = 0x80070000;
                        c.A0 = a.ReadU16(c.A0 + 12434);
                        c.V1 = 0x80070000;
                        c.V1 = a.ReadU16(c.V1 + 12456);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V1 + 128u;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0)
                        {
                            c.V0 = c.A1 & 15u;
                            goto L_8005FC60;
                        }
                        c.V0 = c.A1 & 15u;
                        L_8005FBE0:
                        c.A0 = c.S1;
                        c.RA = 0x801CA3B8;
                        Recompiled.SoTN_rno4.DestroyEntity_rno4(c, m);
                        c.S1 = c.S1 + 188u;
                        goto L_80060368;
                        // V0 holds the low nibble of the flags. While it is nonzero, a halfword is
                        // chosen from the table at 0x801817A8 at byte index ((byte at offset 73) *
                        // 2 + flag bit 0) * 2 and written to offset 22.
                        L_8005FC60:
                        if (c.V0 == 0)
                        {
                            c.V1 = c.A1 & 1;
                        }
                        else
                        {
                            c.V1 = c.A1 & 1;
                            c.V0 = a.ReadU8(c.S0 + 1);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = a.ReadU32(c.S0 - 20);
                            c.At = 0x80180000;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU16(c.At + 6056);
                            // The whole flags word is lowered by one. This only changes the low
                            // nibble, because the nibble is nonzero here and so nothing is
                            // borrowed. When the nibble reaches zero, the halfword at offset 106
                            // is copied to offset 22 and then cleared, which ends the countdown.
                            c.V1 = c.V1 - 1u;
                            a.WriteU32(c.S0 - 20, c.V1);
                            c.V1 = c.V1 & 15u;
                            if (c.V1 != 0)
                            {
                                a.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                            else
                            {
                                a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 34);
                                a.WriteU16(c.S0 + 34, 0);
                                a.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                        }
                        // With 0x20000000 set and 0x10000000 clear, the margin-64 bounds test is
                        // run again, but a record that fails it is only skipped for this pass, not
                        // destroyed.
                        c.V0 = 0x20000000;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x10000000;
                        }
                        else
                        {
                            c.V0 = 0x10000000;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0)
                            {
                                c.V0 = a.ReadU16(c.S0 - 70);
                                c.V0 = c.V0 + 64u;
                                c.V0 = c.V0 & 0xffff;
                                c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    goto L_8005FD44;
                                }
                                c.V0 = a.ReadU16(c.S0 - 66);
                                c.V0 = c.V0 + 64u;
                                c.V0 = c.V0 & 0xffff;
                                c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    goto L_8005FD44;
                                }
                            }
                        }
                        // The signed halfword at offset 88 is a hold counter. If it is nonzero, it
                        // is lowered by one and the record is skipped unless flag 0x00100000 is
                        // set. A value of 3 skips three passes.
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 16);
                        if (c.V0 == 0)
                        {
                            c.V1 = c.V0;
                        }
                        else
                        {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1u;
                            a.WriteU16(c.S0 + 16, (ushort)(c.V0 & 0xffff));
                            c.V0 = 0x00100000;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0)
                            {
                                goto L_8005FD44;
                            }
                        }
                        // While the word at 0x800973FC is nonzero, a record runs only if it has
                        // flag 0x2000 or 0x100 (mask 8448). A record with flag 0x200 also runs,
                        // but only when the low two bits of the word at 0x8003C8C4 are zero.
                        c.V0 = 0x80090000;
                        c.V0 = a.ReadU32(c.V0 + 29692);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.A1 & 8448;
                        }
                        else
                        {
                            c.V0 = c.A1 & 8448;
                            if (c.V0 != 0)
                            {
                                c.V0 = c.A1 & 512;
                            }
                            else
                            {
                                c.V0 = c.A1 & 512;
                                if (c.V0 == 0)
                                {
                                    goto L_8005FD44;
                                }
                                c.V0 = 0x80040000;
                                c.V0 = a.ReadU32(c.V0 - 14140);
                                c.V0 = c.V0 & 3u;
                                if (c.V0 != 0)
                                {
                                    goto L_8005FD44;
                                }
                            }
                        }
                    }
                    c.V0 = a.ReadU32(c.S0 - 32);
                    c.At = 0x80070000;
                    // The record address is stored at 0x8006C3B8 before the call and is also
                    // passed in A0. After the routine returns, the halfword at offset 68 and the
                    // byte at offset 72 are cleared.
                    a.WriteU32(c.At - 15432, c.S1);
                    c.A0 = c.S1;
                    c.RA = 0x801CA4D8;
                    Dispatcher.Call(c, m, c.V0);
                    a.WriteU16(c.S0 - 4, (ushort)0);
                    a.WriteU8(c.S0, (byte)0);
                }
                L_8005FD44:
                c.S1 = c.S1 + 188u;
                L_80060368:
                c.V0 = 0x80080000;
                c.V0 = c.V0 - 4136;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = c.S0 + 188u;
            } while (true);
            c.S0 = c.S0 + 188u;
        }
        c.RA = a.ReadU32(c.SP + 32);
        c.S1 = a.ReadU32(c.SP + 28);
        c.S0 = a.ReadU32(c.SP + 24);
        c.SP = c.SP + 40u;
        return;
    }

    /// <summary>
    /// Walks the same 192 records as RNO4_Update_Impl and uses the table at 0x801817A8 in S2. It
    /// saves S0, S1, S2 and RA in a 32-byte frame, because each dispatched call overwrites RA.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO4_UpdateStageEntities(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = 0x80070000;
        c.S1 += 25304;
        c.V0 = 0x80080000;
        c.V0 = c.V0 - 4136;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        a.WriteU32(c.SP + 28, c.RA);
        a.WriteU32(c.SP + 24, c.S2);
        if (c.V0 == 0)
        {
            a.WriteU32(c.SP + 16, c.S0);
        }
        else
        {
            a.WriteU32(c.SP + 16, c.S0);
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 6056;
            c.S0 = c.S1 + 72u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.S0 - 32);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16(c.S0 - 28);
                    // A zero halfword at offset 44 calls the routine at once. Otherwise the record
                    // runs only when flag 0x10000 is set in the word at offset 52; without it, the
                    // record is skipped and its countdown is left unchanged.
                    if (c.V0 == 0)
                    {
                        c.V0 = 65536;
                    }
                    else
                    {
                        c.V0 = 65536;
                        c.V1 = a.ReadU32(c.S0 - 20);
                        c.V0 = c.V1 & c.V0;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V1 & 15u;
                            goto L_800604C0;
                        }
                        c.V0 = c.V1 & 15u;
                        // This is the same nibble countdown as in RNO4_Update_Impl, except that
                        // the table index takes bit 0 from the halfword at offset 52 instead of
                        // from the full word.
                        if (c.V0 != 0)
                        {
                            c.V0 = a.ReadU8(c.S0 + 1);
                            c.V1 = a.ReadU16(c.S0 - 20);
                            c.V0 = c.V0 << 1;
                            c.V1 = c.V1 & 1u;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S2;
                            c.V1 = a.ReadU32(c.S0 - 20);
                            c.V0 = a.ReadU16(c.V0);
                            c.V1 = c.V1 - 1u;
                            a.WriteU32(c.S0 - 20, c.V1);
                            c.V1 = c.V1 & 15u;
                            if (c.V1 != 0)
                            {
                                a.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                            else
                            {
                                a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 34);
                                a.WriteU16(c.S0 + 34, 0);
                                a.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                        }
                    }
                    c.V0 = a.ReadU32(c.S0 - 32);
                    c.At = 0x80070000;
                    // As in the other walk, the record address is published at 0x8006C3B8 and
                    // passed in A0. After the call, the halfword at offset 68 and the byte at
                    // offset 72 are cleared.
                    a.WriteU32(c.At - 15432, c.S1);
                    c.A0 = c.S1;
                    c.RA = 0x801CA5DC;
                    Dispatcher.Call(c, m, c.V0);
                    a.WriteU16(c.S0 - 4, (ushort)0);
                    a.WriteU8(c.S0, (byte)0);
                }
                L_800604C0:
                c.S1 = c.S1 + 188u;
                c.V0 = 0x80080000;
                c.V0 = c.V0 - 4136;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = c.S0 + 188u;
            } while (true);
            c.S0 = c.S0 + 188u;
        }
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32u;
        return;
    }

    /// <summary>
    /// RNO4_HitDetection_Impl runs only when PreHook.Run with WidescreenPatch.HitDetectionWide
    /// returns true; when it returns false, this method returns at once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO4_HitDetection(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        RNO4_HitDetection_Impl(c, m);
    }
}
}
