/*
 * Builds lists of 32-bit words in emulated memory from rectangle, offset and mode inputs, and
 * drives hardware-style registers reached through pointer words stored below 0x80030000.
 * SetDrawEnv and _clr follow the same steps: copy a rectangle to the stack, clamp its width to
 * 0..1023 and its height to 0..511 or 0..1023, then emit one of two word sequences depending on
 * whether x and width are both multiples of 64. Each get_ helper packs its arguments into one word
 * with a fixed top byte. Several of them choose their field widths from the word at 0x80030000 -
 * 15764, so SetDrawEnv's words agree with each other only if that word stays the same during the
 * call. Callers pass arguments in A0..A3 and read results from V0, and routines that call others
 * save S0, S1 and RA in a stack frame and restore them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_main
{
    /// <summary>
    /// A0 is the destination word list and A1 a settings block. Halfwords 0, 2, 4 and 6 of the
    /// block are x, y, w and h, halfwords 8 and 10 an offset, offset 12 a rectangle for get_tw,
    /// halfword 20 a mode value, bytes 22 and 23 flags, byte 24 a switch for the extra tail and
    /// bytes 25..27 three bytes packed into that tail. Words dst+4..dst+24 are always written, and
    /// byte 3 of dst gets the number of words after the first: 6, or 9 with the tail.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetDrawEnv(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // The 40-byte frame holds S0, S1 and RA at +24..+32. The eight bytes at +16..+22 hold a
        // working copy of the rectangle used by the tail code.
        c.SP = c.SP - 40;
        memory.WriteU32(c.SP + 24, c.S0);
        // S0 keeps the settings block and S1 the destination across the helper calls, because
        // those calls overwrite A0, A1 and V0.
        c.S0 = c.A1;
        memory.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 32, c.RA);
        // The halfwords are sign-extended so get_cs sees negative coordinates as negative and
        // clamps them to 0.
        c.A0 = (uint)(short)memory.ReadU16(c.S0);
        c.A1 = (uint)(short)memory.ReadU16(c.S0 + 2);
        // RA is loaded with the call's return address before each helper call, in case the callee
        // stores it.
        c.RA = 0x80013670;
        get_cs(c, m);
        memory.WriteU32(c.S1 + 4, c.V0);
        // The end corner is x+w-1 and y+h-1, cut to 16 bits and sign-extended by the shift pairs.
        // For example, x=0 and w=320 give 319, while w=0 with x=0 gives -1, which get_ce clamps to
        // 0.
        c.A0 = memory.ReadU16(c.S0 + 4);
        c.V0 = memory.ReadU16(c.S0);
        c.A1 = memory.ReadU16(c.S0 + 2);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 - 1;
        c.A0 = c.A0 << 16;
        c.V0 = memory.ReadU16(c.S0 + 6);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 - 1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x800136A8;
        get_ce(c, m);
        memory.WriteU32(c.S1 + 8, c.V0);
        // The offset halfwords are sign-extended, and get_ofs keeps only their low 11 or 12 bits.
        c.A0 = (uint)(short)memory.ReadU16(c.S0 + 8);
        c.A1 = (uint)(short)memory.ReadU16(c.S0 + 10);
        c.RA = 0x800136BC;
        get_ofs(c, m);
        memory.WriteU32(c.S1 + 12, c.V0);
        // get_mode takes byte 23 as A0 and byte 22 as A1, and each selects a different flag bit
        // there.
        c.A0 = memory.ReadU8(c.S0 + 23);
        c.A1 = memory.ReadU8(c.S0 + 22);
        c.A2 = memory.ReadU16(c.S0 + 20);
        c.RA = 0x800136D4;
        get_mode(c, m);
        // get_tw receives the address of the rectangle at block+12, not its values. If that
        // address were 0, get_tw would return 0.
        c.A0 = c.S0 + 12;
        memory.WriteU32(c.S1 + 16, c.V0);
        c.RA = 0x800136E0;
        get_tw(c, m);
        memory.WriteU32(c.S1 + 20, c.V0);
        // dst+24 always gets 0xe6000000. T0 is the index of the next free word: dst+0 through
        // dst+24 are words 0 to 6, so the next free word is 7.
        c.V0 = 0xe6000000;
        memory.WriteU32(c.S1 + 24, c.V0);
        // A zero byte 24 skips the tail, leaving T0 at 7 and a count of 6.
        c.V0 = memory.ReadU8(c.S0 + 24);
        if (c.V0 == 0)
        {
            c.T0 = 7;
        }
        else
        {
            c.T0 = 7;
            // The rectangle is copied to SP+16..22 so it can be clamped and later written out as
            // two words without changing the settings block.
            c.V0 = memory.ReadU16(c.S0);
            memory.WriteU16(c.SP + 16, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 2);
            memory.WriteU16(c.SP + 18, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 4);
            memory.WriteU16(c.SP + 20, (ushort)c.V0);
            // Width clamp: negative becomes 0 and 1024 or more becomes 1023. For example, 1500
            // becomes 1023.
            c.V0 = c.V0 << 16;
            c.V1 = memory.ReadU16(c.S0 + 6);
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                memory.WriteU16(c.SP + 22, (ushort)c.V1);
            }
            else
            {
                memory.WriteU16(c.SP + 22, (ushort)c.V1);
                c.V1 = c.V0;
                c.V0 = (uint)((int)c.V1 < 1024 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.V1;
                    goto L0;
                }
                c.V0 = c.V1;
                c.V1 = 1023;
                c.V0 = c.V1;
                goto L0;
            }
            c.V0 = 0;
        L0:
            ;
            // Height clamp: negative becomes 0, and the upper bound is 511 when the word at
            // 0x80030000 - 15764 is zero, otherwise 1023. For example, h=600 becomes 511 when that
            // word is zero and stays 600 when it is not.
            c.V1 = (uint)(short)memory.ReadU16(c.SP + 22);
            if ((int)c.V1 < 0)
            {
                memory.WriteU16(c.SP + 20, (ushort)c.V0);
            }
            else
            {
                memory.WriteU16(c.SP + 20, (ushort)c.V0);
                c.V0 = 0x80030000;
                c.V0 = memory.ReadU32(c.V0 - 15764);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)c.V1 < 1024 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 1024 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        goto L2;
                    }
                    goto L1;
                }
                c.V0 = (uint)((int)c.V1 < 512 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto L2;
                }
            L1:
                ;
                c.V0 = 0x80030000;
                c.V0 = memory.ReadU32(c.V0 - 15764);
                if (c.V0 == 0)
                {
                    c.V1 = 511;
                    goto L3;
                }
                c.V1 = 511;
                c.V1 = 1023;
                goto L3;
            L2:
                ;
                c.V1 = memory.ReadU16(c.SP + 22);
                goto L3;
            }
            c.V1 = 0;
        L3:
            ;
            // If either x or the clamped width has any of its low 6 bits set, the first tail runs.
            // Only when both are multiples of 64 (x=128, w=256, for example) does the code take
            // L4.
            c.A0 = memory.ReadU16(c.SP + 16);
            c.V0 = c.A0 & 63;
            if (c.V0 != 0)
            {
                memory.WriteU16(c.SP + 22, (ushort)c.V1);
            }
            else
            {
                memory.WriteU16(c.SP + 22, (ushort)c.V1);
                c.V0 = memory.ReadU16(c.SP + 20);
                c.V0 = c.V0 & 63;
                if (c.V0 == 0)
                {
                    c.A1 = c.T0 << 2;
                    goto L4;
                }
                c.A1 = c.T0 << 2;
            }
            // First tail: words 7, 8 and 9 go to dst+28, dst+32 and dst+36, and T0 ends at 10.
            c.A2 = c.T0 << 2;
            c.T0 = c.T0 + 1;
            c.A1 = c.T0 << 2;
            c.T0 = c.T0 + 1;
            c.V0 = memory.ReadU16(c.S0 + 8);
            c.A2 = c.A2 + c.S1;
            // In this tail x and y are reduced by the block's offset halfwords before the
            // rectangle is written. For example, x=100 with offset 64 gives 36. The L4 tail writes
            // the rectangle without this adjustment.
            c.V0 = c.A0 - c.V0;
            memory.WriteU16(c.SP + 16, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.SP + 18);
            c.V1 = memory.ReadU16(c.S0 + 10);
            c.A0 = 0x60000000;
            c.V0 = c.V0 - c.V1;
            memory.WriteU16(c.SP + 18, (ushort)c.V0);
            // Bytes 27, 26 and 25 fill bits 16-23, 8-15 and 0-7 under the top byte 0x60. For
            // example, bytes 25, 26 and 27 of 0x10, 0x20 and 0x30 give 0x60302010.
            c.V0 = memory.ReadU8(c.S0 + 27);
            c.V1 = memory.ReadU8(c.S0 + 26);
            c.V0 = c.V0 << 16;
            c.V1 = c.V1 << 8;
            c.V1 = c.V1 | c.A0;
            c.A0 = memory.ReadU8(c.S0 + 25);
            c.V0 = c.V0 | c.V1;
            c.V0 = c.V0 | c.A0;
            memory.WriteU32(c.A2, c.V0);
            // The halfword pair at SP+16/18 is read back as one word, as is the pair at SP+20/22.
            c.V0 = memory.ReadU32(c.SP + 16);
            c.A1 = c.A1 + c.S1;
            memory.WriteU32(c.A1, c.V0);
            c.V0 = c.T0 << 2;
            c.V1 = memory.ReadU32(c.SP + 20);
            c.V0 = c.V0 + c.S1;
            memory.WriteU32(c.V0, c.V1);
            c.V0 = memory.ReadU16(c.SP + 16);
            c.V1 = memory.ReadU16(c.S0 + 8);
            c.V0 = c.V0 + c.V1;
            memory.WriteU16(c.SP + 16, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.SP + 18);
            c.V1 = memory.ReadU16(c.S0 + 10);
            c.T0 = c.T0 + 1;
            c.V0 = c.V0 + c.V1;
            memory.WriteU16(c.SP + 18, (ushort)c.V0);
            goto L5;
        L4:
            ;
            // A1 was set to 28 before the jump, so this tail also fills dst+28, dst+32 and dst+36,
            // with top byte 0x02 and no offset adjustment. T0 ends at 10 as in the other tail.
            c.T0 = c.T0 + 1;
            c.A2 = c.T0 << 2;
            c.T0 = c.T0 + 1;
            c.A3 = c.T0 << 2;
            c.T0 = c.T0 + 1;
            c.A1 = c.A1 + c.S1;
            c.A0 = 0x02000000;
            c.V0 = memory.ReadU8(c.S0 + 27);
            c.V1 = memory.ReadU8(c.S0 + 26);
            c.V0 = c.V0 << 16;
            c.V1 = c.V1 << 8;
            c.V1 = c.V1 | c.A0;
            c.A0 = memory.ReadU8(c.S0 + 25);
            c.V0 = c.V0 | c.V1;
            c.V0 = c.V0 | c.A0;
            memory.WriteU32(c.A1, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            c.A2 = c.A2 + c.S1;
            memory.WriteU32(c.A2, c.V0);
            c.V0 = memory.ReadU32(c.SP + 20);
            c.A3 = c.A3 + c.S1;
            memory.WriteU32(c.A3, c.V0);
        }
    L5:
        ;
        // The count byte at dst+3 is T0-1, which is 6 or 9. Only that byte of the first word is
        // written here.
        c.V0 = c.T0 - 1;
        memory.WriteU8(c.S1 + 3, (byte)c.V0);
        c.RA = memory.ReadU32(c.SP + 32);
        c.S1 = memory.ReadU32(c.SP + 28);
        c.S0 = memory.ReadU32(c.SP + 24);
        c.SP = c.SP + 40;
    }
    /// <summary>
    /// get_mode takes A0 and A1 as flags and A2 as a value, and returns 0xE1000000 with the masked
    /// value and flag bits. When the word at 0x80030000 - 15764 is zero, the mask is 0x1ff, A1 adds
    /// 0x200 and A0 adds 0x400. Otherwise the mask is 0x27ff, A1 adds 0x800 and A0 adds 0x1000. For
    /// example, with that word zero, A2=0x1234, A0=1 and A1=0 give 0x034 | 0x400, so the result is
    /// 0xE1000434.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void get_mode(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 15764);
        if (c.V0 != 0)
        {
            if (c.A1 == 0)
            {
                c.V1 = 0xe1000000;
            }
            else
            {
                c.V1 = 0xe1000000;
                c.V1 = c.V1 | 0x800;
            }
            if (c.A0 == 0)
            {
                c.V0 = c.A2 & 0x27ff;
            }
            else
            {
                c.V0 = c.A2 & 0x27ff;
                c.V0 = c.V0 | 0x1000;
            }
        }
        else
        {
            if (c.A1 == 0)
            {
                c.V1 = 0xe1000000;
            }
            else
            {
                c.V1 = 0xe1000000;
                c.V1 = c.V1 | 0x200;
            }
            if (c.A0 == 0)
            {
                c.V0 = c.A2 & 0x1ff;
            }
            else
            {
                c.V0 = c.A2 & 0x1ff;
                c.V0 = c.V0 | 0x400;
            }
        }
        c.V0 = c.V1 | c.V0;
    }
    /// <summary>
    /// get_cs clamps x (A0) to 0..1023 and y (A1) to 0..511 or 0..1023, then packs them under top
    /// byte 0xE3. When the word at 0x80030000 - 15764 is zero, y goes in bits 10-19 and x in bits
    /// 0-9; otherwise y goes in bits 12-23 and x in bits 0-11. For example, with that word zero,
    /// x=1500 and y=300 give x=1023 and 300&lt;&lt;10, so the result is 0xE304B3FF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void get_cs(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.A0 = c.A0 << 16;
        c.V0 = (uint)((int)c.A0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.A0 = c.V0;
        }
        else
        {
            c.A0 = c.V0;
            c.V0 = (uint)((int)c.A0 < 1024 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A0;
                goto L0;
            }
            c.V0 = c.A0;
            c.A0 = 1023;
            c.V0 = c.A0;
            goto L0;
        }
        c.V0 = 0;
    L0:
        ;
        // y is tested as a sign-extended 16-bit value. In the in-range path A1 still holds the
        // caller's unextended y, and the masks below cut it to the packed width.
        c.A0 = c.V0;
        c.V0 = c.A1 << 16;
        c.A2 = (uint)((int)c.V0 >> 16);
        if ((int)c.A2 >= 0)
        {
            c.V0 = 0x80030000;
            c.V0 = memory.ReadU32(c.V0 - 15764);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.A2 < 1024 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A2 < 1024 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto L2;
                }
                goto L1;
            }
            c.V0 = (uint)((int)c.A2 < 512 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L2;
            }
        L1:
            ;
            c.V0 = 0x80030000;
            c.V0 = memory.ReadU32(c.V0 - 15764);
            if (c.V0 == 0)
            {
                c.A1 = 511;
                goto L3;
            }
            c.A1 = 511;
            c.A1 = 1023;
            goto L3;
        }
        c.A1 = 0;
    L2:
        ;
        // At L3, V0 holds the word at 0x80030000 - 15764 on both paths, so the branch below picks
        // the packing layout.
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 15764);
    L3:
        ;
        if (c.V0 != 0)
        {
            c.V1 = c.A1 & 4095;
        }
        else
        {
            c.V1 = c.A1 & 4095;
            c.V1 = c.A1 & 1023;
            c.V1 = c.V1 << 10;
            c.V0 = c.A0 & 1023;
            goto L4;
        }
        c.V1 = c.V1 << 12;
        c.V0 = c.A0 & 4095;
    L4:
        ;
        c.A0 = 0xe3000000;
        c.V0 = c.V0 | c.A0;
        c.V0 = c.V1 | c.V0;
    }
    /// <summary>
    /// get_ce uses the same clamping and layouts as get_cs but with top byte 0xE4. In the layout
    /// used when the word at 0x80030000 - 15764 is zero, y is masked with 511, not 1023. For
    /// example, with that word zero, x=319 and y=239 give 0xE403BD3F.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void get_ce(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.A0 = c.A0 << 16;
        c.V0 = (uint)((int)c.A0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.A0 = c.V0;
        }
        else
        {
            c.A0 = c.V0;
            c.V0 = (uint)((int)c.A0 < 1024 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A0;
                goto L0;
            }
            c.V0 = c.A0;
            c.A0 = 1023;
            c.V0 = c.A0;
            goto L0;
        }
        c.V0 = 0;
    L0:
        ;
        c.A0 = c.V0;
        c.V0 = c.A1 << 16;
        c.A2 = (uint)((int)c.V0 >> 16);
        if ((int)c.A2 >= 0)
        {
            c.V0 = 0x80030000;
            c.V0 = memory.ReadU32(c.V0 - 15764);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.A2 < 1024 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A2 < 1024 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto L2;
                }
                goto L1;
            }
            c.V0 = (uint)((int)c.A2 < 512 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L2;
            }
        L1:
            ;
            c.V0 = 0x80030000;
            c.V0 = memory.ReadU32(c.V0 - 15764);
            if (c.V0 == 0)
            {
                c.A1 = 511;
                goto L3;
            }
            c.A1 = 511;
            c.A1 = 1023;
            goto L3;
        }
        c.A1 = 0;
    L2:
        ;
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 15764);
    L3:
        ;
        if (c.V0 != 0)
        {
            c.V1 = c.A1 & 4095;
        }
        else
        {
            c.V1 = c.A1 & 4095;
            c.V1 = c.A1 & 511;
            c.V1 = c.V1 << 10;
            c.V0 = c.A0 & 1023;
            goto L4;
        }
        c.V1 = c.V1 << 12;
        c.V0 = c.A0 & 4095;
    L4:
        ;
        c.A0 = 0xe4000000;
        c.V0 = c.V0 | c.A0;
        c.V0 = c.V1 | c.V0;
    }
    /// <summary>
    /// get_ofs packs x (A0) and y (A1) without clamping under top byte 0xE5. When the word at
    /// 0x80030000 - 15764 is zero it uses 11-bit fields, with y at bit 11; otherwise it uses 12-bit
    /// fields, with y at bit 12. Negative values wrap through the mask, so x=-1 becomes 2047 or
    /// 4095.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void get_ofs(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 15764);
        if (c.V0 != 0)
        {
            c.V1 = c.A1 & 4095;
        }
        else
        {
            c.V1 = c.A1 & 4095;
            c.V1 = c.A1 & 2047;
            c.V1 = c.V1 << 11;
            c.V0 = c.A0 & 2047;
            goto L0;
        }
        c.V1 = c.V1 << 12;
        c.V0 = c.A0 & 4095;
    L0:
        ;
        c.A0 = 0xe5000000;
        c.V0 = c.V0 | c.A0;
        c.V0 = c.V1 | c.V0;
    }
    /// <summary>
    /// get_tw takes a pointer to a rectangle and returns 0 for a null pointer. Otherwise it returns
    /// 0xE2000000 | (y/8)&lt;&lt;15 | (x/8)&lt;&lt;10 | (((-h)&amp;255)/8)&lt;&lt;5 |
    /// ((-w)&amp;255)/8, where x and y come from the low bytes at +0 and +2, and w and h are the
    /// signed halfwords at +4 and +6. For example, x=32 and w=16 give 4&lt;&lt;10 and 240/8 = 30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void get_tw(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        if (c.A0 != 0)
        {
            // The 16-byte frame is reserved on both paths and released at L0. The four field
            // values are also stored into it.
            c.SP = c.SP - 16;
        }
        else
        {
            c.SP = c.SP - 16;
            c.V0 = 0;
            goto L0;
        }
        c.A1 = memory.ReadU8(c.A0);
        c.A1 = c.A1 >> 3;
        memory.WriteU32(c.SP, c.A1);
        c.A2 = (uint)(short)memory.ReadU16(c.A0 + 4);
        c.A2 = 0 - c.A2;
        c.A2 = c.A2 & 255;
        c.A2 = (uint)((int)c.A2 >> 3);
        memory.WriteU32(c.SP + 8, c.A2);
        c.V0 = memory.ReadU8(c.A0 + 2);
        c.A1 = c.A1 << 10;
        c.V0 = c.V0 >> 3;
        memory.WriteU32(c.SP + 4, c.V0);
        c.V0 = c.V0 << 15;
        c.V1 = (uint)(short)memory.ReadU16(c.A0 + 6);
        c.A0 = 0xe2000000;
        c.A1 = c.A1 | c.A0;
        c.V0 = c.V0 | c.A1;
        c.V1 = 0 - c.V1;
        c.V1 = c.V1 & 255;
        c.V1 = (uint)((int)c.V1 >> 3);
        c.A0 = c.V1 << 5;
        c.V0 = c.V0 | c.A0;
        c.V0 = c.V0 | c.A2;
        memory.WriteU32(c.SP + 12, c.V1);
    L0:
        ;
        c.SP = c.SP + 16;
    }
    /// <summary>
    /// get_dx returns an x position from the rectangle at A0, chosen by the word at 0x80030000 -
    /// 15764. For 0 it returns x. For 1 it returns x when the word at 0x80030000 - 15760 is zero,
    /// otherwise 1024 - w - x. For 2 it returns x/2 or 1024 - w/2 - x under the same test. For
    /// example, mode 1 with x=10 and w=300 gives 714.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void get_dx(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V1 = 0x80030000;
        c.V1 = memory.ReadU32(c.V1 - 15764);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L2;
                }
                goto L0;
            }
            c.V0 = 2;
            if (c.V1 != c.V0)
            {
                goto L2;
            }
            goto L1;
        }
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 15760);
        if (c.V0 == 0)
        {
            c.V0 = 1024;
        }
        else
        {
            c.V0 = 1024;
            c.V1 = (uint)(short)memory.ReadU16(c.A0 + 4);
            c.A0 = (uint)(short)memory.ReadU16(c.A0);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - c.A0;
            return;
        }
    L0:
        ;
        c.V0 = (uint)(short)memory.ReadU16(c.A0);
        return;
    L1:
        ;
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 15760);
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU16(c.A0 + 4);
            c.A0 = (uint)(short)memory.ReadU16(c.A0);
            // Adding the sign bit before the arithmetic shift halves toward zero, so -3 becomes
            // -1, not -2.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = 1024;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - c.A0;
            return;
        }
        c.V0 = memory.ReadU16(c.A0);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V0 = (uint)((int)c.V1 >> 1);
    L2:
        ;
    }
    /// <summary>
    /// _status reads a pointer from the word at 0x80030000 - 15744 and returns the word it points
    /// to.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _status(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 15744);
        c.V0 = memory.ReadU32(c.V0);
    }
    /// <summary>
    /// _otc takes a table base in A0 and an entry count in A1. It writes four registers through the
    /// pointer words at 0x80030000 - 15716, -15720, -15728 and -15724, calls set_alarm, and waits
    /// on bit 0x01000000 of the register reached through -15720. It returns the count, or
    /// 0xffffffff if get_alarm reports nonzero while waiting.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _otc(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        c.A1 = 0x80030000;
        c.A1 = memory.ReadU32(c.A1 - 15716);
        memory.WriteU32(c.SP + 24, c.RA);
        memory.WriteU32(c.SP + 20, c.S1);
        // This is a read-modify-write: bit 0x08000000 is ORed into the current value and the other
        // bits are kept.
        c.V0 = memory.ReadU32(c.A1);
        c.V1 = 0x08000000;
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.A1, c.V0);
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 15720);
        memory.WriteU32(c.V0, 0);
        // The address written is that of the table's last entry, base + count*4 - 4. For example,
        // base 0x80100000 with count 8 gives 0x8010001C.
        c.V0 = c.S0 << 2;
        c.V0 = c.V0 - 4;
        c.V1 = 0x80030000;
        c.V1 = memory.ReadU32(c.V1 - 15728);
        c.A0 = c.A0 + c.V0;
        memory.WriteU32(c.V1, c.A0);
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 15724);
        c.V1 = 0x11000000;
        memory.WriteU32(c.V0, c.S0);
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 15720);
        c.V1 = c.V1 | 2;
        // The value 0x11000002 is written after the address and count registers, and set_alarm is
        // called before the wait starts.
        memory.WriteU32(c.V0, c.V1);
        c.RA = 0x80013D14;
        set_alarm(c, m);
        c.V0 = 0x80030000;
        c.V0 = memory.ReadU32(c.V0 - 15720);
        c.V0 = memory.ReadU32(c.V0);
        c.V1 = 0x01000000;
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0)
        {
            c.V0 = c.S0;
        }
        else
        {
            c.V0 = c.S0;
            c.S1 = 0x01000000;
            // Each pass polls interrupts first so the emulated hardware can advance and clear the
            // bit. The loop ends when the bit clears or get_alarm returns nonzero.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.RA = 0x80013D40;
                get_alarm(c, m);
                if (c.V0 != 0)
                {
                    c.V0 = 0xffffffff;
                    goto L0;
                }
                c.V0 = 0xffffffff;
                c.V0 = 0x80030000;
                c.V0 = memory.ReadU32(c.V0 - 15720);
                c.V0 = memory.ReadU32(c.V0);
                c.V0 = c.V0 & c.S1;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S0;
            }
            c.V0 = c.S0;
        }
    L0:
        ;
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// _clr takes a rectangle in A0 and a value in A1, whose low 24 bits are used. It clamps the
    /// rectangle like SetDrawEnv, builds a word sequence at 0x80037E20, hands that address to _cwc
    /// and returns 0. The rectangle words go out without offset adjustment in both layouts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _clr(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 40;
        memory.WriteU32(c.SP + 32, c.RA);
        memory.WriteU32(c.SP + 28, c.S1);
        memory.WriteU32(c.SP + 24, c.S0);
        c.V0 = memory.ReadU16(c.A0);
        memory.WriteU16(c.SP + 16, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.A0 + 2);
        memory.WriteU16(c.SP + 18, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.A0 + 4);
        c.T1 = c.A1;
        memory.WriteU16(c.SP + 20, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V1 = memory.ReadU16(c.A0 + 6);
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            memory.WriteU16(c.SP + 22, (ushort)c.V1);
        }
        else
        {
            memory.WriteU16(c.SP + 22, (ushort)c.V1);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V1 < 1024 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.V1;
                goto L0;
            }
            c.V0 = c.V1;
            c.V1 = 1023;
            c.V0 = c.V1;
            goto L0;
        }
        c.V0 = 0;
    L0:
        ;
        c.V1 = (uint)(short)memory.ReadU16(c.SP + 22);
        if ((int)c.V1 < 0)
        {
            memory.WriteU16(c.SP + 20, (ushort)c.V0);
        }
        else
        {
            memory.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 0x80030000;
            c.V0 = memory.ReadU32(c.V0 - 15764);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.V1 < 1024 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 1024 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto L2;
                }
                goto L1;
            }
            c.V0 = (uint)((int)c.V1 < 512 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L2;
            }
        L1:
            ;
            c.V0 = 0x80030000;
            c.V0 = memory.ReadU32(c.V0 - 15764);
            if (c.V0 == 0)
            {
                c.V1 = 511;
                goto L3;
            }
            c.V1 = 511;
            c.V1 = 1023;
            goto L3;
        L2:
            ;
            c.V1 = memory.ReadU16(c.SP + 22);
            goto L3;
        }
        c.V1 = 0;
    L3:
        ;
        // This uses the same multiple-of-64 test on x and the clamped width as SetDrawEnv: both
        // aligned goes to L4, otherwise the longer sequence is built.
        c.V0 = memory.ReadU16(c.SP + 16);
        c.V0 = c.V0 & 63;
        if (c.V0 != 0)
        {
            memory.WriteU16(c.SP + 22, (ushort)c.V1);
        }
        else
        {
            memory.WriteU16(c.SP + 22, (ushort)c.V1);
            c.V0 = memory.ReadU16(c.SP + 20);
            c.V0 = c.V0 & 63;
            if (c.V0 == 0)
            {
                c.V0 = 0x04ff0000;
                goto L4;
            }
            c.V0 = 0x04ff0000;
        }
        c.A1 = 0x00ff0000;
        c.A1 = c.A1 | 0xffff;
        c.A2 = 0xE4FF0000;
        c.A2 = c.A2 | 0xffff;
        c.T0 = 0x03ff0000;
        c.T0 = c.T0 | 0xffff;
        c.A3 = 0x80030000;
        c.A3 = c.A3 + 0x7E40;
        // The first word's top byte 7 equals the number of words written after it
        // (0x7E24..0x7E3C), which is the same count form SetDrawEnv puts in byte 3. Its low 24
        // bits are those of 0x80037E40, where the second block starts.
        c.V0 = c.A3 & c.A1;
        c.V1 = 0x07000000;
        c.V0 = c.V0 | c.V1;
        c.S0 = 0xE3000000;
        c.S1 = 0xE5000000;
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E20, c.V0);
        c.V0 = 0xe6000000;
        c.V1 = memory.ReadU32(c.SP + 16);
        c.A1 = c.T1 & c.A1;
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E30, c.V0);
        c.V0 = 0x60000000;
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E28, c.A2);
        c.A2 = memory.ReadU32(c.SP + 20);
        c.A1 = c.A1 | c.V0;
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E24, c.S0);
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E2C, c.S1);
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E34, c.A1);
        // The second block starts at 0x80037E40 with top byte 3 and low bits 0xFFFFFF, followed by
        // three words built from _param(3), _param(4) and _param(5) under top bytes 0xE3, 0xE4 and
        // 0xE5.
        memory.WriteU32(c.A3, c.T0);
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E38, c.V1);
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E3C, c.A2);
        c.A0 = 3;
        c.RA = 0x80013F14;
        // S0 and S1 hold 0xE3000000 and 0xE5000000 across the _param calls, because those calls
        // may overwrite A and V registers. 0xE4000000 is reloaded after the second call.
        _param(c, m);
        c.V0 = c.V0 | c.S0;
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E44, c.V0);
        c.A0 = 4;
        c.RA = 0x80013F28;
        _param(c, m);
        c.V1 = 0xe4000000;
        c.V0 = c.V0 | c.V1;
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E48, c.V0);
        c.A0 = 5;
        c.RA = 0x80013F40;
        _param(c, m);
        c.V0 = c.V0 | c.S1;
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E4C, c.V0);
        goto L5;
    L4:
        ;
        // Aligned layout: a first word 0x04FFFFFF, then 0xE6000000, the value under top byte 0x02,
        // and the rectangle's x,y and w,h words. That is four words after the first, matching its
        // top byte.
        c.V0 = c.V0 | 0xffff;
        c.V1 = 0x00ff0000;
        c.V1 = c.V1 | 0xffff;
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E20, c.V0);
        c.V0 = 0xe6000000;
        c.V1 = c.T1 & c.V1;
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E24, c.V0);
        c.V0 = 0x02000000;
        c.A0 = memory.ReadU32(c.SP + 16);
        c.A1 = memory.ReadU32(c.SP + 20);
        c.V1 = c.V1 | c.V0;
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E28, c.V1);
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E2C, c.A0);
        c.At = 0x80030000;
        memory.WriteU32(c.At + 0x7E30, c.A1);
    L5:
        ;
        // Both layouts start at 0x80037E20, so _cwc always receives that address.
        c.A0 = 0x80030000;
        c.A0 = c.A0 + 0x7E20;
        c.RA = 0x80013FB0;
        _cwc(c, m);
        c.V0 = 0;
        c.RA = memory.ReadU32(c.SP + 32);
        c.S1 = memory.ReadU32(c.SP + 28);
        c.S0 = memory.ReadU32(c.SP + 24);
        c.SP = c.SP + 40;
    }
}
