/*
 * Two routines that take their arguments in CpuContext registers, with extra arguments in the
 * caller's stack area from SP+16 upward, and that restore the callee-saved registers before
 * returning. func_801B2578_rdai fades a row of 16 15-bit colours toward one RGB colour over S3
 * steps. For each step it writes the blended colours to a table and passes them, with a 16-by-1
 * rectangle, to SoTN_main.LoadImage. func_801B27A4 splits a four-vertex quad in two using edge
 * midpoints for positions and for byte UV pairs, and projects each half with
 * SoTN_main.RotTransPers4. It then either recurses or copies the 52-byte result into the head
 * record of a linked list, returning the new head or zero once the list runs out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rdai {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2578_rdai(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        // The 104-byte frame puts the caller's fifth argument (its SP+16) at SP+120, which is read
        // into S0 as the pointer to three colour bytes.
        c.SP = c.SP - 104U;
        mem.WriteU32(c.SP + 64U, c.S0);
        c.S0 = mem.ReadU32(c.SP + 120U);
        mem.WriteU32(c.SP + 76U, c.S3);
        c.S3 = c.A3;
        mem.WriteU32(c.SP + 72U, c.S2);
        c.S2 = c.A2;
        mem.WriteU32(c.SP + 96U, c.RA);
        mem.WriteU32(c.SP + 92U, c.S7);
        mem.WriteU32(c.SP + 88U, c.S6);
        mem.WriteU32(c.SP + 84U, c.S5);
        mem.WriteU32(c.SP + 80U, c.S4);
        mem.WriteU32(c.SP + 68U, c.S1);
        // SP+48..55 is the rectangle handed to LoadImage: x, y, width 16 and height 1. The x taken
        // from *A0 here is overwritten inside the loop before every call.
        c.V1 = mem.ReadU16(c.A0);
        c.V0 = 16U;
        mem.WriteU16(c.SP + 52U, (ushort)c.V0);
        c.V0 = 1U;
        c.S1 = 0U;
        c.A1 = c.A1 & 65535U;
        // A1 is a row index; each row is 16 halfwords, so it is scaled by 32 bytes.
        c.A1 = c.A1 << 5;
        mem.WriteU16(c.SP + 54U, (ushort)c.V0);
        mem.WriteU16(c.SP + 48U, (ushort)c.V1);
        // The three target bytes are shifted right by 3 in place, turning 8-bit channels into
        // 5-bit ones (200 becomes 25). This changes the caller's buffer, so a second call on the
        // same bytes shifts them again.
        c.V0 = mem.ReadU8(c.S0);
        c.V1 = mem.ReadU8(c.S0 + 2U);
        c.V0 = c.V0 >> 3;
        mem.WriteU8(c.S0, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 1U);
        c.V1 = c.V1 >> 3;
        mem.WriteU8(c.S0 + 2U, (byte)c.V1);
        c.V0 = c.V0 >> 3;
        mem.WriteU8(c.S0 + 1U, (byte)c.V0);
        // S6 points at the source row inside this table and S4 at the table base, which receives
        // the blended rows.
        c.V0 = 2147942400U;
        c.V0 = c.V0 - 13364U;
        // With a count of zero or less, neither the table nor LoadImage is touched.
        if ((int)c.S3 <= 0) {
            c.S6 = c.A1 + c.V0;
        } else {
            c.S6 = c.A1 + c.V0;
            c.S5 = c.SP + 16U;
            c.S7 = 4096U;
            c.S4 = c.V0;
            while (true) {
                Interrupts.Poll(c, m);
                // The target weight T4 is S1*4096/S3. For S3=4 it takes the values 0, 1024, 2048
                // and 3072, so the first step copies the source row and the last never fully
                // reaches the target.
                c.V0 = c.S1 << 12;
                // S3 is positive on this path, so neither Bios.Break guard can fire.
                if (c.S3 != 0) {
                    if (c.V0 == 0x80000000U && c.S3 == unchecked((uint)-1)) {
                        c.LO = 0x80000000U;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.S3);
                        c.HI = (uint)((int)c.V0 % (int)c.S3);
                    }
                }
                if (c.S3 == 0) {
                    Bios.Break(c, m);
                }
                c.At = unchecked((uint)-1);
                if (c.S3 != c.At) {
                    c.At = 0x80000000U;
                } else {
                    c.At = 0x80000000U;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.T4 = c.LO;
                c.T7 = 0;
                c.V0 = c.S2 & 65535U;
                c.T6 = c.V0 << 5;
                c.T3 = c.S5;
                c.T2 = c.S6;
                // T5 is the weight left for the source colour; the two weights always sum to 4096.
                c.T5 = c.S7 - c.T4;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.T1 = mem.ReadU16(c.T2);
                    c.V0 = c.T1 & 32767U;
                    // An entry whose low 15 bits are zero is copied unchanged into the upload
                    // buffer and is not written to the table.
                    if (c.V0 != 0) {
                        c.A1 = c.T1 & 31U;
                    } else {
                        c.A1 = c.T1 & 31U;
                        mem.WriteU16(c.T3, (ushort)c.T1);
                        goto L0;
                    }
                    {long temp = (int)c.A1 * (long)(int)c.T5; c.LO = (uint)temp; c.HI = (uint)(temp >> 32); }
                    c.A1 = c.LO;
                    c.V0 = mem.ReadU8(c.S0);
                    {long temp = (int)c.V0 * (long)(int)c.T4; c.LO = (uint)temp; c.HI = (uint)(temp >> 32); }
                    c.V1 = mem.ReadU16(c.T2);
                    c.A3 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.A0 = c.V0 & 31U;
                    {long temp = (int)c.A0 * (long)(int)c.T5; c.LO = (uint)temp; c.HI = (uint)(temp >> 32); }
                    c.A0 = c.LO;
                    c.V0 = mem.ReadU8(c.S0 + 1U);
                    {long temp = (int)c.V0 * (long)(int)c.T4; c.LO = (uint)temp; c.HI = (uint)(temp >> 32); }
                    c.A2 = c.LO;
                    c.V1 = c.V1 >> 10;
                    c.T0 = c.V1 & 31U;
                    {long temp = (int)c.T0 * (long)(int)c.T5; c.LO = (uint)temp; c.HI = (uint)(temp >> 32); }
                    c.V1 = c.LO;
                    c.V0 = mem.ReadU8(c.S0 + 2U);
                    {long temp = (int)c.V0 * (long)(int)c.T4; c.LO = (uint)temp; c.HI = (uint)(temp >> 32); }
                    c.A1 = c.A1 + c.A3;
                    c.A1 = c.A1 >> 12;
                    c.A0 = c.A0 + c.A2;
                    c.A0 = c.A0 >> 12;
                    c.V0 = c.LO;
                    c.V1 = c.V1 + c.V0;
                    c.T0 = c.V1 >> 12;
                    // Bit 15 of the source entry is carried over, and the three blended 5-bit
                    // channels are packed at bits 0, 5 and 10.
                    c.V0 = c.T1 & 32768U;
                    c.V0 = c.V0 | c.A1;
                    c.V1 = c.A0 << 5;
                    c.V0 = c.V0 | c.V1;
                    c.V1 = c.T0 << 10;
                    c.V0 = c.V0 | c.V1;
                    // Table destination is base + (S2 & 0xFFFF)*32 plus 2 per entry, so step S1
                    // fills the row S2 + S1.
                    c.V1 = c.T6 + c.S4;
                    mem.WriteU16(c.T3, (ushort)c.V0);
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    L0:
                    c.T6 = c.T6 + 2U;
                    c.T3 = c.T3 + 2U;
                    c.T7 = c.T7 + 1U;
                    c.V0 = (int)c.T7 < 16 ? 1U : 0;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.T2 = c.T2 + 2U;
                }
                // The rectangle position is derived from the destination row number n.
                c.T2 = c.T2 + 2U;
                c.V1 = c.S2 & 65535U;
                // Adding 15 before the arithmetic shift rounds a negative n-512 toward zero. For
                // n=531: 19>>4 is 1, y=241 and x=(19-16)*16+256=304. For n=500: (500-497)>>4 is 0,
                // y=240 and x=-12*16+256=64.
                c.A0 = c.V1 - 512U;
                if ((int)c.A0 >= 0) {
                    c.V0 = c.A0;
                } else {
                    c.V0 = c.A0;
                    c.V0 = c.V1 - 497U;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 + 240U;
                c.V0 = c.V0 << 4;
                c.V0 = c.A0 - c.V0;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 + 256U;
                c.A0 = c.SP + 48U;
                c.A1 = c.SP + 16U;
                mem.WriteU16(c.SP + 50U, (ushort)c.V1);
                mem.WriteU16(c.SP + 48U, (ushort)c.V0);
                c.RA = 0x801B2764U;
                // A0 points at the rectangle and A1 at the 16 halfwords built at SP+16..47 in this
                // step.
                SoTN_main.LoadImage(c, m);
                c.S1 = c.S1 + 1U;
                c.V0 = (int)c.S1 < (int)c.S3 ? 1U : 0;
                if (c.V0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 1U;
            }
            c.S2 = c.S2 + 1U;
        }
        c.RA = mem.ReadU32(c.SP + 96U);
        c.S7 = mem.ReadU32(c.SP + 92U);
        c.S6 = mem.ReadU32(c.SP + 88U);
        c.S5 = mem.ReadU32(c.SP + 84U);
        c.S4 = mem.ReadU32(c.SP + 80U);
        c.S3 = mem.ReadU32(c.SP + 76U);
        c.S2 = mem.ReadU32(c.SP + 72U);
        c.S1 = mem.ReadU32(c.SP + 68U);
        c.S0 = mem.ReadU32(c.SP + 64U);
        c.SP = c.SP + 104U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B27A4(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        // Stack arguments sit at SP+144 (template record), SP+148 (depth), SP+152 (list head, kept
        // in T1) and SP+156 (workspace, in T4).
        c.SP = c.SP - 128U;
        c.T0 = c.A0;
        c.T1 = mem.ReadU32(c.SP + 152U);
        c.T4 = mem.ReadU32(c.SP + 156U);
        c.T3 = mem.ReadU32(c.SP + 144U);
        c.T2 = c.A1;
        mem.WriteU32(c.SP + 124U, c.RA);
        mem.WriteU32(c.SP + 120U, c.FP);
        mem.WriteU32(c.SP + 116U, c.S7);
        mem.WriteU32(c.SP + 112U, c.S6);
        mem.WriteU32(c.SP + 108U, c.S5);
        mem.WriteU32(c.SP + 104U, c.S4);
        mem.WriteU32(c.SP + 100U, c.S3);
        mem.WriteU32(c.SP + 96U, c.S2);
        mem.WriteU32(c.SP + 92U, c.S1);
        // A zero list head returns zero without touching the workspace.
        if (c.T1 == 0) {
            mem.WriteU32(c.SP + 88U, c.S0);
            goto L1;
        }
        mem.WriteU32(c.SP + 88U, c.S0);
        // Workspace layout: S6 holds a 52-byte record, S5 a nine-slot array of 8-byte vertices and
        // S7 nine 2-byte UV slots. T4 is advanced 144 bytes so a recursive call gets the space
        // that follows.
        c.S6 = c.T4;
        c.T4 = c.T4 + 52U;
        c.S5 = c.T4;
        c.T4 = c.T4 + 72U;
        c.S7 = c.T4;
        c.T4 = c.T4 + 20U;
        // The four 8-byte vertices are copied unaligned into slots 0, 2, 6 and 8 of a 3-by-3 grid.
        c.V0 = mem.ReadWordLeft(c.V0, c.T0 + 3U);
        c.V0 = mem.ReadWordRight(c.V0, c.T0);
        c.V1 = mem.ReadWordLeft(c.V1, c.T0 + 7U);
        c.V1 = mem.ReadWordRight(c.V1, c.T0 + 4U);
        mem.WriteWordLeft(c.S5 + 3U, c.V0);
        mem.WriteWordRight(c.S5, c.V0);
        mem.WriteWordLeft(c.S5 + 7U, c.V1);
        mem.WriteWordRight(c.S5 + 4U, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.T2 + 3U);
        c.V0 = mem.ReadWordRight(c.V0, c.T2);
        c.V1 = mem.ReadWordLeft(c.V1, c.T2 + 7U);
        c.V1 = mem.ReadWordRight(c.V1, c.T2 + 4U);
        mem.WriteWordLeft(c.S5 + 19U, c.V0);
        mem.WriteWordRight(c.S5 + 16U, c.V0);
        mem.WriteWordLeft(c.S5 + 23U, c.V1);
        mem.WriteWordRight(c.S5 + 20U, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3U);
        c.V0 = mem.ReadWordRight(c.V0, c.A2);
        c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 7U);
        c.V1 = mem.ReadWordRight(c.V1, c.A2 + 4U);
        mem.WriteWordLeft(c.S5 + 51U, c.V0);
        mem.WriteWordRight(c.S5 + 48U, c.V0);
        mem.WriteWordLeft(c.S5 + 55U, c.V1);
        mem.WriteWordRight(c.S5 + 52U, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.A3 + 3U);
        c.V0 = mem.ReadWordRight(c.V0, c.A3);
        c.V1 = mem.ReadWordLeft(c.V1, c.A3 + 7U);
        c.V1 = mem.ReadWordRight(c.V1, c.A3 + 4U);
        mem.WriteWordLeft(c.S5 + 67U, c.V0);
        mem.WriteWordRight(c.S5 + 64U, c.V0);
        mem.WriteWordLeft(c.S5 + 71U, c.V1);
        mem.WriteWordRight(c.S5 + 68U, c.V1);
        c.A3 = c.S6;
        c.A2 = c.T3;
        // Slot 3 becomes the midpoint of slots 0 and 6, and slot 5 the midpoint of slots 2 and 8,
        // per 16-bit component, with (a+b+1)>>1 rounding; 3 and 6 give 5.
        c.V0 = (uint)(short)mem.ReadU16(c.S5);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 48U);
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 50U);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1U;
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 2U);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 24U, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4U);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1U;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 52U);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 26U, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 16U);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1U;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 64U);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 28U, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 66U);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1U;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 18U);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 40U, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 68U);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1U;
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 20U);
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU16(c.S5 + 42U, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1U;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 44U, (ushort)c.V0);
        // UV byte pairs at template offsets 12, 24, 36 and 48 fill UV slots 0, 2, 6 and 8.
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T3 + 12U);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T3 + 13U);
        mem.WriteU8(c.S7, (byte)c.V0);
        mem.WriteU8(c.S7 + 1U, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T3 + 24U);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T3 + 25U);
        mem.WriteU8(c.S7 + 4U, (byte)c.V0);
        mem.WriteU8(c.S7 + 5U, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T3 + 36U);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T3 + 37U);
        mem.WriteU8(c.S7 + 12U, (byte)c.V0);
        mem.WriteU8(c.S7 + 13U, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T3 + 48U);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T3 + 49U);
        mem.WriteU8(c.S7 + 16U, (byte)c.V0);
        mem.WriteU8(c.S7 + 17U, (byte)c.V1);
        // UV slots 3 and 5 are the rounded midpoints of slots 0 and 6 and of slots 2 and 8,
        // matching the vertex midpoints.
        c.V0 = mem.ReadU8(c.S7);
        c.V1 = mem.ReadU8(c.S7 + 12U);
        c.T0 = c.A2 + 48U;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1U;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S7 + 6U, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S7 + 1U);
        c.V1 = mem.ReadU8(c.S7 + 13U);
        c.A0 = mem.ReadU8(c.S7 + 16U);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1U;
        c.V1 = mem.ReadU8(c.S7 + 4U);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S7 + 7U, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S7 + 5U);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1U;
        c.A0 = mem.ReadU8(c.S7 + 17U);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S7 + 10U, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1U;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S7 + 11U, (byte)c.V0);
        // Three 16-byte blocks and a final word copy all 52 template bytes into S6.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4U);
            c.A0 = mem.ReadU32(c.A2 + 8U);
            c.A1 = mem.ReadU32(c.A2 + 12U);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4U, c.V1);
            mem.WriteU32(c.A3 + 8U, c.A0);
            mem.WriteU32(c.A3 + 12U, c.A1);
            c.A2 = c.A2 + 16U;
            if (c.A2 == c.T0) {
                break;
            }
            c.A3 = c.A3 + 16U;
        }
        c.A3 = c.A3 + 16U;
        c.V0 = mem.ReadU32(c.A2);
        mem.WriteU32(c.A3, c.V0);
        c.S4 = 0x80180000U;
        c.S4 = c.S4 + 2828U;
        // SP+48 counts passes and SP+56 keeps S6+48 as the end mark of the later 52-byte copy,
        // because T5 is reused.
        mem.WriteU32(c.SP + 48U, 0);
        c.T5 = c.S6 + 48U;
        mem.WriteU32(c.SP + 56U, c.T5);
        L0:
        Interrupts.Poll(c, m);
        // Each pass reads four signed halfword slot indices from the table at S4, consuming 8
        // bytes per pass.
        c.S0 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 = c.S4 + 2U;
        c.S1 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 = c.S4 + 2U;
        c.S2 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 = c.S4 + 2U;
        c.S3 = (uint)(short)mem.ReadU16(c.S4);
        // The projection writes its four results to S6+8, +20, +32 and +44, and its last two
        // outputs to SP+40 and SP+44.
        c.V0 = c.S6 + 8U;
        mem.WriteU32(c.SP + 16U, c.V0);
        c.V0 = c.S6 + 20U;
        mem.WriteU32(c.SP + 20U, c.V0);
        c.V0 = c.S6 + 32U;
        mem.WriteU32(c.SP + 24U, c.V0);
        c.V0 = c.S6 + 44U;
        mem.WriteU32(c.SP + 28U, c.V0);
        c.V0 = c.SP + 40U;
        mem.WriteU32(c.SP + 32U, c.V0);
        c.V0 = c.SP + 44U;
        mem.WriteU32(c.SP + 36U, c.V0);
        // T0 to T4 are spilled around the call because RotTransPers4 may overwrite temporary
        // registers.
        mem.WriteU32(c.SP + 68U, c.T1);
        mem.WriteU32(c.SP + 80U, c.T4);
        c.V0 = c.S0 << 3;
        c.T3 = c.S5 + c.V0;
        c.A0 = c.T3;
        c.V0 = c.S1 << 3;
        c.T2 = c.S5 + c.V0;
        c.A1 = c.T2;
        c.V0 = c.S2 << 3;
        c.T0 = c.S5 + c.V0;
        c.A2 = c.T0;
        c.V0 = c.S3 << 3;
        c.FP = c.S5 + c.V0;
        c.A3 = c.FP;
        mem.WriteU32(c.SP + 64U, c.T0);
        mem.WriteU32(c.SP + 72U, c.T2);
        mem.WriteU32(c.SP + 76U, c.T3);
        c.RA = 0x801B2A9CU;
        SoTN_main.RotTransPers4(c, m);
        // Each index is scaled by 2 to pick its UV pair, which is stored into the record at
        // offsets 12, 24, 36 and 48.
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + c.S7;
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S0 + 1U);
        mem.WriteU8(c.S6 + 12U, (byte)c.V0);
        mem.WriteU8(c.S6 + 13U, (byte)c.V1);
        c.S1 = c.S1 << 1;
        c.S1 = c.S1 + c.S7;
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S1);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S1 + 1U);
        mem.WriteU8(c.S6 + 24U, (byte)c.V0);
        mem.WriteU8(c.S6 + 25U, (byte)c.V1);
        c.S2 = c.S2 << 1;
        c.S2 = c.S2 + c.S7;
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S2);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S2 + 1U);
        mem.WriteU8(c.S6 + 36U, (byte)c.V0);
        mem.WriteU8(c.S6 + 37U, (byte)c.V1);
        c.S3 = c.S3 << 1;
        c.S3 = c.S3 + c.S7;
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S3);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S3 + 1U);
        mem.WriteU8(c.S6 + 48U, (byte)c.V0);
        mem.WriteU8(c.S6 + 49U, (byte)c.V1);
        c.V0 = (uint)(short)mem.ReadU16(c.S6 + 20U);
        c.T0 = mem.ReadU32(c.SP + 64U);
        c.T1 = mem.ReadU32(c.SP + 68U);
        c.T2 = mem.ReadU32(c.SP + 72U);
        c.T3 = mem.ReadU32(c.SP + 76U);
        c.T4 = mem.ReadU32(c.SP + 80U);
        // The half is dropped when the signed halfword at S6+20 is negative or the one at S6+8 is
        // 257 or more.
        if ((int)c.V0 < 0) {
            c.S4 = c.S4 + 2U;
            goto L3;
        }
        c.S4 = c.S4 + 2U;
        c.V0 = (uint)(short)mem.ReadU16(c.S6 + 8U);
        c.V0 = (int)c.V0 < 257 ? 1U : 0;
        if (c.V0 == 0) {
            c.V0 = 1U;
            goto L3;
        }
        c.V0 = 1U;
        c.T5 = mem.ReadU32(c.SP + 148U);
        // A depth of exactly 1 emits the record; any other depth recurses.
        if (c.T5 != c.V0) {
            c.A0 = c.T3;
            goto L2;
        }
        c.A0 = c.T3;
        // The first word of the list record is the link to the next record. It is read before the
        // 52-byte copy overwrites it, then written back, and that link becomes the new head.
        c.T0 = mem.ReadU32(c.T1);
        c.A3 = c.T1;
        c.A2 = c.S6;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4U);
            c.A0 = mem.ReadU32(c.A2 + 8U);
            c.A1 = mem.ReadU32(c.A2 + 12U);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4U, c.V1);
            mem.WriteU32(c.A3 + 8U, c.A0);
            mem.WriteU32(c.A3 + 12U, c.A1);
            c.A2 = c.A2 + 16U;
            c.T5 = mem.ReadU32(c.SP + 56U);
            if (c.A2 == c.T5) {
                break;
            }
            c.A3 = c.A3 + 16U;
        }
        c.A3 = c.A3 + 16U;
        c.V0 = mem.ReadU32(c.A2);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.T1, c.T0);
        c.T1 = c.T0;
        // A zero link means the list is used up, so the function returns zero at once and skips
        // any remaining pass.
        if (c.T1 != 0) {
            goto L3;
        }
        L1:
        c.V0 = 0U;
        goto L4;
        L2:
        c.A1 = c.T2;
        c.A2 = c.T0;
        c.T5 = mem.ReadU32(c.SP + 148U);
        c.A3 = c.FP;
        mem.WriteU32(c.SP + 16U, c.S6);
        mem.WriteU32(c.SP + 24U, c.T1);
        mem.WriteU32(c.SP + 28U, c.T4);
        mem.WriteU32(c.SP + 80U, c.T4);
        c.V0 = c.T5 - 1U;
        mem.WriteU32(c.SP + 20U, c.V0);
        c.RA = 0x801B2BD0U;
        func_801B27A4(c, m);
        // The child's result becomes the head; a zero head makes the next pass's recursion return
        // zero immediately.
        c.T1 = c.V0;
        c.T4 = mem.ReadU32(c.SP + 80U);
        L3:
        c.T5 = mem.ReadU32(c.SP + 48U);
        // The pass runs twice, once for each half.
        c.T5 = c.T5 + 1U;
        c.V0 = (int)c.T5 < 2 ? 1U : 0;
        if (c.V0 != 0) {
            mem.WriteU32(c.SP + 48U, c.T5);
            goto L0;
        }
        mem.WriteU32(c.SP + 48U, c.T5);
        // After both passes the remaining list head is returned.
        c.V0 = c.T1;
        L4:
        c.RA = mem.ReadU32(c.SP + 124U);
        c.FP = mem.ReadU32(c.SP + 120U);
        c.S7 = mem.ReadU32(c.SP + 116U);
        c.S6 = mem.ReadU32(c.SP + 112U);
        c.S5 = mem.ReadU32(c.SP + 108U);
        c.S4 = mem.ReadU32(c.SP + 104U);
        c.S3 = mem.ReadU32(c.SP + 100U);
        c.S2 = mem.ReadU32(c.SP + 96U);
        c.S1 = mem.ReadU32(c.SP + 92U);
        c.S0 = mem.ReadU32(c.SP + 88U);
        c.SP = c.SP + 128U;
    }
}
