/*
 * Runs two menu views on a MIPS-style register context: one draws fixed labels and marks which of
 * five list entries is selected, and the other fills an 8-byte text buffer from a 32-cell
 * character grid and then compares that buffer with a stored string. Arguments go in A0–A3, with
 * further ones at SP+16 onward, and each method that makes calls saves RA in its own stack frame
 * and restores RA and SP before returning. Shared words link the methods: the list index at
 * 0x801D0000+27404, the buffer cursor at 0x801D0000+27400, the buffer itself at 0x801D0000+27412
 * and the grid cell at 0x801C0000-15392. func_801AD590_sel and UpdateNameEntry change this state
 * from the halfwords at 0x80090000+29844 and +29846, func_801AD490 and func_801AD78C draw from it,
 * and func_801AD66C copies and checks the buffer.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_sel
{
    /// <summary>
    /// Draws one view: navigation tips, two 8x8 images, three 16x16 strings, and a pass over five
    /// 52-byte records that marks the one matching the list index.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801AD490(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Reserves a 24-byte frame; RA is kept at SP+16 because each draw call below overwrites RA
        // with its own return address.
        c.SP -= 24;
        a.WriteU32((c.SP + 16), c.RA);
        c.A0 = 4;
        c.RA = 0x801AD4A0u;
        DrawNavigationTips(c, m);
        c.A1 = 52;
        c.A2 = 188;
        c.A0 = 0x80180000u;
        // The image argument is a pointer loaded from the table at 0x80180000+936, not the table
        // address itself; the second image uses the next word at +940.
        c.A0 = a.ReadU32((c.A0 + 936));
        c.A3 = 1;
        c.RA = 0x801AD4B8u;
        DrawImages8x8(c, m);
        c.A1 = 52;
        c.A2 = 204;
        c.A0 = 0x80180000u;
        c.A0 = a.ReadU32((c.A0 + 940));
        c.A3 = 1;
        c.RA = 0x801AD4D0u;
        DrawImages8x8(c, m);
        // The three strings sit 8 bytes apart at 0x801A0000+30424, +30432 and +30440, each drawn
        // at its own x and y.
        c.A0 = 0x801A0000u;
        c.A0 += 30424;
        c.A1 = 240;
        c.A2 = 32;
        c.A3 = 1;
        c.RA = 0x801AD4E8u;
        DrawString16x16(c, m);
        c.A0 = 0x801A0000u;
        c.A0 += 30432;
        c.A1 = 256;
        c.A2 = 48;
        c.A3 = 1;
        c.RA = 0x801AD500u;
        DrawString16x16(c, m);
        c.A0 = 0x801A0000u;
        c.A0 += 30440;
        c.A1 = 232;
        c.A2 = 64;
        c.A3 = 1;
        c.RA = 0x801AD518u;
        DrawString16x16(c, m);
        // Loop registers: A0 counts entries 0..4, A1 steps by 8 from 8 so the first table word is
        // read at 0x801C0000-20704, T1 is the base of the 52-byte record array, and A2 holds the
        // list index read once before the loop.
        c.A0 = 0;
        c.T1 = 0x80080000u;
        c.T1 += 28652;
        c.T0 = 515;
        c.A3 = 512;
        c.A1 = 8;
        c.A2 = 0x801D0000u;
        c.A2 = a.ReadU32((c.A2 + 27404));
        while (true)
        {
            Interrupts.Poll(c, m);
            c.At = 0x801C0000u;
            c.At += c.A1;
            c.V1 = a.ReadU32((c.At - 20712));
            // The shifts and adds form V1*52 (2, 3, 12, 13 and then 52 times V1), turning the
            // table value into a byte offset; for V1 = 3 the record starts 156 bytes past T1.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            // Only the record whose loop count equals the stored list index gets 515 in its
            // halfword at offset 14; the records for the other loop counts get 512.
            if (c.A0 != c.A2)
            {
                c.V0 = c.V0 + c.T1;
                a.WriteU16((c.V0 + 14), (ushort)c.A3);
            }
            else
            {
                c.V0 = c.V0 + c.T1;
                a.WriteU16((c.V0 + 14), (ushort)c.T0);
            }
            c.A0 = c.A0 + 1;
            // The signed compare ends the loop after five passes.
            c.V0 = (int)c.A0 < 5 ? 1u : 0;
            if (c.V0 == 0) break;
            c.A1 = c.A1 + 8;
        }
        c.A1 = c.A1 + 8;
        c.RA = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Moves the list index at 0x801D0000+27404 from two bit groups of the halfword at
    /// 0x80090000+29844, then passes the table entry that index selects to func_801B2608.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801AD590_sel(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16((c.V0 + 29844));
        c.SP = c.SP - 24;
        // Bits 0x6000 step the index forward after a call to the routine whose address is stored
        // at 0x80040000-14372, with A0 = 1661; RA is stored at SP+16 on both branches.
        c.V0 = c.V0 & 24576;
        if (c.V0 == 0)
        {
            a.WriteU32((c.SP + 16), c.RA);
        }
        else
        {
            a.WriteU32((c.SP + 16), c.RA);
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32((c.V0 - 14372));
            c.A0 = 1661;
            c.RA = 0x801AD5BCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x801D0000u;
            c.V0 = a.ReadU32((c.V0 + 27404));
            c.V1 = 5;
            c.V0 = c.V0 + 1;
            c.At = 0x801D0000u;
            a.WriteU32((c.At + 27404), c.V0);
            // Reaching 5 wraps to 1, not 0: from 4 the index goes to 5 and is rewritten as 1, so
            // forward steps cycle through 1, 2, 3 and 4.
            if (c.V0 != c.V1)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 0x801D0000u;
                a.WriteU32((c.At + 27404), c.V0);
            }
        }
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16((c.V0 + 29844));
        // Bits 0x9000 step it back and are tested after the forward step, so one call can apply
        // both; reaching 0 wraps to 4, so from 1 the index becomes 4.
        c.V0 = c.V0 & 36864;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32((c.V0 - 14372));
            c.A0 = 1661;
            c.RA = 0x801AD610u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x801D0000u;
            c.V0 = a.ReadU32((c.V0 + 27404));
            c.V0 = c.V0 - 1;
            c.At = 0x801D0000u;
            a.WriteU32((c.At + 27404), c.V0);
            if (c.V0 != 0)
            {
                c.V0 = 4;
            }
            else
            {
                c.V0 = 4;
                c.At = 0x801D0000u;
                a.WriteU32((c.At + 27404), c.V0);
            }
        }
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32((c.V0 + 27404));
        // The index is scaled by 4 into a word table at 0x80180000+1108; index 2 reads the word at
        // +1116, which goes to func_801B2608 as A0 with A1 = 9.
        c.V0 = c.V0 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A0 = a.ReadU32((c.At + 1108));
        c.A1 = 9;
        c.RA = 0x801AD65Cu;
        func_801B2608(c, m);
        c.RA = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Copies the 8-byte buffer at 0x801D0000+27412 to 0x80090000+31632, substitutes a fixed string
    /// when every byte is 32, then sets the word at 0x80040000-13920 to 1 or 0 by comparing the
    /// copy with another string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801AD66C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // A1 counts bytes equal to 32 (held in A2), A0 indexes the copy and V1 walks the source
        // buffer.
        c.A1 = 0;
        c.A0 = 0;
        c.A2 = 32;
        c.V1 = 0x801D0000u;
        c.V1 = c.V1 + 27412;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8((c.V1));
            c.At = 0x80090000u;
            c.At = c.At + c.A0;
            a.WriteU8((c.At + 31632), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1));
            if (c.V0 != c.A2)
            {
                c.V1 = c.V1 + 1;
            }
            else
            {
                c.V1 = c.V1 + 1;
                c.A1 = c.A1 + 1;
            }
            c.A0 = c.A0 + 1;
            c.V0 = (int)c.A0 < 8 ? 1u : 0;
            if (c.V0 == 0) break;
            c.V0 = 8;
        }
        c.V0 = 8;
        // Only when all eight bytes were 32 is the copy replaced by nine bytes from
        // 0x801A0000+30548, moved as two words and one byte.
        if (c.A1 == c.V0)
        {
            c.A1 = 0x801A0000u;
            c.A1 = c.A1 + 30548;
            c.A0 = 0x80090000u;
            c.A0 = c.A0 + 31632;
            c.V0 = a.ReadU32((c.A1));
            c.V1 = a.ReadU32((c.A1 + 4));
            a.WriteU32((c.A0), c.V0);
            a.WriteU32((c.A0 + 4), c.V1);
            c.V0 = (uint)(sbyte)(a.ReadU8((c.A1 + 8)));
            a.WriteU8((c.A0 + 8), (byte)c.V0);
        }
        // The comparison string is reached through a pointer at 0x80180000+1128; bytes +8 and +9
        // of the copy are zeroed first, so the ninth byte written above does not survive.
        c.A1 = 0x80180000u;
        c.A1 = a.ReadU32((c.A1 + 1128));
        c.A0 = 0;
        c.At = 0x80090000u;
        a.WriteU8((c.At + 31640), (byte)0);
        c.At = 0x80090000u;
        a.WriteU8((c.At + 31641), (byte)0);
        // Stops at the first differing byte, leaving A0 as the length of the matching prefix; A0
        // reaches 8 only if all eight bytes match.
        do
        {
            Interrupts.Poll(c, m);
            c.At = 0x80090000u;
            c.At = c.At + c.A0;
            c.V1 = a.ReadU8((c.At + 31632));
            c.V0 = a.ReadU8((c.A1));
            if (c.V1 != c.V0)
            {
                c.A1 = c.A1 + 1;
                break;
            }
            c.A1 = c.A1 + 1;
            c.A0 = c.A0 + 1;
            c.V0 = (int)c.A0 < 8 ? 1u : 0;
        } while (c.V0 != 0);
        // A nonzero word at 0x80040000-16928 is forced to 2 while zero stays zero, so the later
        // test only sees whether it was nonzero.
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32((c.V0 - 16928));
        if (c.V0 == 0)
        {
            c.V0 = 2;
        }
        else
        {
            c.V0 = 2;
            c.At = 0x80040000u;
            a.WriteU32((c.At - 16928), c.V0);
        }
        c.V0 = 8;
        // The flag at 0x80040000-13920 becomes 1 only on a full 8-byte match with that word
        // nonzero; every other path stores 0.
        if (c.A0 == c.V0)
        {
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32((c.V0 - 16928));
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 0x80040000u;
                a.WriteU32((c.At - 13920), c.V0);
                return;
            }
        }
        c.At = 0x80040000u;
        a.WriteU32((c.At - 13920), 0);
    }

    /// <summary>
    /// Draws the grid view: four 8x8 images at x = 308, four 16x16 strings at x = 72, two textured
    /// rectangles for the buffer cursor and the grid cell, a func_801ACBE4 call, and the buffer
    /// text at (128, 72).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801AD78C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // The frame is 40 bytes because S0 is saved too; S0 holds the record array base for both
        // rectangle calls.
        c.SP = c.SP - 40;
        c.A1 = 308;
        c.A2 = 36;
        // Image pointers come from 0x80180000 +936, +948, +944 and +940 in that order, drawn at y
        // = 36, 52, 68 and 84.
        c.A0 = 0x80180000u;
        c.A0 = a.ReadU32((c.A0 + 936));
        c.A3 = 1;
        a.WriteU32((c.SP + 36), c.RA);
        a.WriteU32((c.SP + 32), c.S0);
        c.RA = 0x801AD7B0u;
        DrawImages8x8(c, m);
        c.A1 = 308;
        c.A2 = 52;
        c.A0 = 0x80180000u;
        c.A0 = a.ReadU32((c.A0 + 948));
        c.A3 = 1;
        c.RA = 0x801AD7C8u;
        DrawImages8x8(c, m);
        c.A1 = 308;
        c.A2 = 68;
        c.A0 = 0x80180000u;
        c.A0 = a.ReadU32((c.A0 + 944));
        c.A3 = 1;
        c.RA = 0x801AD7E0u;
        DrawImages8x8(c, m);
        c.A1 = 308;
        c.A2 = 84;
        c.A0 = 0x80180000u;
        c.A0 = a.ReadU32((c.A0 + 940));
        c.A3 = 1;
        c.RA = 0x801AD7F8u;
        DrawImages8x8(c, m);
        // Strings lie 16 bytes apart from 0x801A0000+30560 and are drawn 24 pixels apart from y =
        // 112.
        c.A0 = 0x801A0000u;
        c.A0 += 30560;
        c.A1 = 72;
        c.A2 = 112;
        c.A3 = 1;
        c.RA = 0x801AD810u;
        DrawString16x16(c, m);
        c.A0 = 0x801A0000u;
        c.A0 += 30576;
        c.A1 = 72;
        c.A2 = 136;
        c.A3 = 1;
        c.RA = 0x801AD828u;
        DrawString16x16(c, m);
        c.A0 = 0x801A0000u;
        c.A0 += 30592;
        c.A1 = 72;
        c.A2 = 160;
        c.A3 = 1;
        c.RA = 0x801AD840u;
        DrawString16x16(c, m);
        c.A0 = 0x801A0000u;
        c.A0 += 30608;
        c.A1 = 72;
        c.A2 = 184;
        c.A3 = 1;
        c.RA = 0x801AD858u;
        DrawString16x16(c, m);
        // Stack slots SP+16, +20 and +24 carry the fifth to seventh arguments, here 15, 240 and
        // 240; A0 is the 52-byte record picked by the word at 0x801C0000-20648.
        c.A2 = 72;
        c.A3 = 15;
        c.V0 = 15;
        a.WriteU32((c.SP + 16), c.V0);
        c.V0 = 240;
        c.V1 = 0x801C0000u;
        c.V1 = a.ReadU32((c.V1 - 20648));
        c.A1 = 0x801D0000u;
        c.A1 = a.ReadU32((c.A1 + 27400));
        c.S0 = 0x80080000u;
        c.S0 = c.S0 + 28652;
        a.WriteU32((c.SP + 20), c.V0);
        a.WriteU32((c.SP + 24), c.V0);
        c.A0 = c.V1 << 1;
        c.A0 = c.A0 + c.V1;
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V1;
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.S0;
        // The x argument follows the buffer cursor at 16 pixels per character: cursor 3 gives
        // 3*16+128 = 176, with y = 72 where the buffer text is drawn.
        c.A1 = c.A1 << 4;
        c.A1 = c.A1 + 128;
        c.RA = 0x801AD8B0u;
        SetTexturedPrimRect_sel(c, m);
        c.V1 = 0x801C0000u;
        c.V1 = a.ReadU32((c.V1 - 20632));
        c.V0 = 32;
        a.WriteU32((c.SP + 16), c.V0);
        c.V0 = 72;
        a.WriteU32((c.SP + 24), c.V0);
        c.V0 = 0x801C0000u;
        c.V0 = a.ReadU32((c.V0 - 15392));
        c.A3 = 32;
        a.WriteU32((c.SP + 20), 0);
        c.A0 = c.V1 << 1;
        c.A0 = c.A0 + c.V1;
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V1;
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.S0;
        // The grid cell keeps the column in bits 0–2 and the row in bits 3–4; x = column*32+64 and
        // y = (row bits)*3+104, so cell 11 (column 3, row bits 8) gives x = 160 and y = 128.
        c.A1 = c.V0 & 7;
        c.A1 = c.A1 << 5;
        c.A1 = c.A1 + 64;
        c.V0 = c.V0 & 24;
        c.A2 = c.V0 << 1;
        c.A2 = c.A2 + c.V0;
        c.A2 = c.A2 + 104;
        c.RA = 0x801AD910u;
        SetTexturedPrimRect_sel(c, m);
        c.V0 = 0x80040000u;
        // Bit 3 of the word at 0x80040000-13928 selects A1 = 0 instead of 8 for func_801ACBE4; A0
        // is 8 either way.
        c.V0 = a.ReadU32((c.V0 - 13928));
        c.V0 = c.V0 & 8;
        if (c.V0 == 0)
        {
            c.A0 = 8;
            c.A1 = 8;
        }
        else
        {
            c.A0 = 8;
            c.A1 = 0;
        }
        c.RA = 0x801AD93Cu;
        func_801ACBE4(c, m);
        c.A0 = 0x801D0000u;
        c.A0 = c.A0 + 27412;
        c.A1 = 128;
        c.A2 = 72;
        c.A3 = 1;
        c.RA = 0x801AD954u;
        DrawString16x16(c, m);
        c.RA = a.ReadU32((c.SP + 36));
        c.S0 = a.ReadU32((c.SP + 32));
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Applies one frame of input: the halfword at 0x80090000+29846 moves the grid cell, and the
    /// halfword at +29844 moves the cursor, writes the selected character or overwrites a position
    /// with 32.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateNameEntry(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // The frame saves S0 as well, which holds the address of the halfword at 0x80090000+29846
        // for the four bit tests.
        c.SP = c.SP - 24;
        a.WriteU32((c.SP + 16), c.S0);
        c.S0 = 0x80090000u;
        c.S0 = c.S0 + 29846;
        a.WriteU32((c.SP + 20), c.RA);
        c.V0 = a.ReadU16((c.S0));
        // Bit 0x2000 adds 1 to the column and keeps the row, so column 7 wraps to 0; each move
        // first calls the routine at 0x80040000-14372 with A0 = 1659.
        c.V0 = c.V0 & 8192;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32((c.V0 - 14372));
            c.A0 = 1659;
            c.RA = 0x801AD9A4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = a.ReadU32((c.V0 - 15392));
            c.V1 = c.V0 & 24;
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 & 7;
            c.V1 = c.V1 | c.V0;
            c.At = 0x801C0000u;
            a.WriteU32((c.At - 15392), c.V1);
        }
        c.V0 = a.ReadU16((c.S0));
        // Bit 0x4000 adds 8 to move one row and masks with 24 so the row wraps: cell 31 becomes
        // cell 7.
        c.V0 = c.V0 & 16384;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32((c.V0 - 14372));
            c.A0 = 1659;
            c.RA = 0x801AD9F0u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x801C0000u;
            c.V1 = a.ReadU32((c.V1 - 15392));
            c.V0 = c.V1 + 8;
            c.V0 = c.V0 & 24;
            c.V1 = c.V1 & 7;
            c.V0 = c.V0 | c.V1;
            c.At = 0x801C0000u;
            a.WriteU32((c.At - 15392), c.V0);
        }
        c.V0 = a.ReadU16((c.S0));
        // Bit 0x8000 subtracts 1 from the column only; column 0 becomes 7 in the same row.
        c.V0 = c.V0 & 32768;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32((c.V0 - 14372));
            c.A0 = 1659;
            c.RA = 0x801ADA3Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = a.ReadU32((c.V0 - 15392));
            c.V1 = c.V0 & 24;
            c.V0 = c.V0 - 1;
            c.V0 = c.V0 & 7;
            c.V1 = c.V1 | c.V0;
            c.At = 0x801C0000u;
            a.WriteU32((c.At - 15392), c.V1);
        }
        c.V0 = a.ReadU16((c.S0));
        // Bit 0x1000 steps the row back: cell 3 gives 3-8 masked to row bits 24, so it becomes
        // cell 27. The four tests run in this order, so several bits in one frame combine.
        c.V0 = c.V0 & 4096;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32((c.V0 - 14372));
            c.A0 = 1659;
            c.RA = 0x801ADA88u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x801C0000u;
            c.V1 = a.ReadU32((c.V1 - 15392));
            c.V0 = c.V1 - 8;
            c.V0 = c.V0 & 24;
            c.V1 = c.V1 & 7;
            c.V0 = c.V0 | c.V1;
            c.At = 0x801C0000u;
            a.WriteU32((c.At - 15392), c.V0);
        }
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16((c.V0 + 29844));
        // Bits 1 and 3 advance the cursor after calling the same routine with A0 = 1661; 8 wraps
        // to 0, keeping it in 0..7.
        c.V0 = c.V0 & 10;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32((c.V0 - 14372));
            c.A0 = 1661;
            c.RA = 0x801ADAD8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x801D0000u;
            c.V0 = a.ReadU32((c.V0 + 27400));
            c.V1 = 8;
            c.V0 = c.V0 + 1;
            c.At = 0x801D0000u;
            a.WriteU32((c.At + 27400), c.V0);
            if (c.V0 == c.V1)
            {
                c.At = 0x801D0000u;
                a.WriteU32((c.At + 27400), 0);
            }
        }
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16((c.V0 + 29844));
        // Bits 0 and 2 move the cursor back; unsigned 0-1 gives 0xFFFFFFFF, which is rewritten as
        // 7.
        c.V0 = c.V0 & 5;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32((c.V0 - 14372));
            c.A0 = 1661;
            c.RA = 0x801ADB2Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x801D0000u;
            c.V0 = a.ReadU32((c.V0 + 27400));
            c.V1 = 0xFFFFFFFFu;
            c.V0 = c.V0 - 1;
            c.At = 0x801D0000u;
            a.WriteU32((c.At + 27400), c.V0);
            if (c.V0 != c.V1)
            {
                c.V0 = 7;
            }
            else
            {
                c.V0 = 7;
                c.At = 0x801D0000u;
                a.WriteU32((c.At + 27400), c.V0);
            }
        }
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16((c.V0 + 29844));
        // Bit 6 copies the byte at 0x80180000+9120+cell into the buffer at the cursor, then
        // advances the cursor with the same 8-to-0 wrap; A0 is 2253 for this call.
        c.V0 = c.V0 & 64;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32((c.V0 - 14372));
            c.A0 = 2253;
            c.RA = 0x801ADB80u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = a.ReadU32((c.V0 - 15392));
            c.V1 = 0x801D0000u;
            c.V1 = a.ReadU32((c.V1 + 27400));
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8((c.At + 9120));
            c.At = 0x801D0000u;
            c.At = c.At + c.V1;
            a.WriteU8((c.At + 27412), (byte)c.V0);
            c.V0 = 0x801D0000u;
            c.V0 = a.ReadU32((c.V0 + 27400));
            c.V1 = 8;
            c.V0 = c.V0 + 1;
            c.At = 0x801D0000u;
            a.WriteU32((c.At + 27400), c.V0);
            if (c.V0 == c.V1)
            {
                c.At = 0x801D0000u;
                a.WriteU32((c.At + 27400), 0);
            }
        }
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16((c.V0 + 29844));
        // Bit 4 steps the cursor back with the same wrap, without calling the routine, then stores
        // 32 at the new position, so from cursor 0 it overwrites position 7.
        c.V0 = c.V0 & 16;
        if (c.V0 == 0)
        {
            c.V1 = 0xFFFFFFFFu;
        }
        else
        {
            c.V1 = 0xFFFFFFFFu;
            c.V0 = 0x801D0000u;
            c.V0 = a.ReadU32((c.V0 + 27400));
            c.V0 = c.V0 - 1;
            c.At = 0x801D0000u;
            a.WriteU32((c.At + 27400), c.V0);
            if (c.V0 != c.V1)
            {
                c.V0 = 7;
            }
            else
            {
                c.V0 = 7;
                c.At = 0x801D0000u;
                a.WriteU32((c.At + 27400), c.V0);
            }
            c.V1 = 0x801D0000u;
            c.V1 = a.ReadU32((c.V1 + 27400));
            c.V0 = 32;
            c.At = 0x801D0000u;
            c.At = c.At + c.V1;
            a.WriteU8((c.At + 27412), (byte)c.V0);
        }
        c.RA = a.ReadU32((c.SP + 20));
        c.S0 = a.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
    }
}
