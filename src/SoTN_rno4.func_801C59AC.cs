/*
 * Maintains a linked chain of nodes for an entity in A0 and lays out one or two nodes per table
 * column on every call. Setup runs when the halfword at +0x2C is zero. It initializes the entity
 * and gets a slot index from the routine pointed to by 0x8003C7B8 with A1 = 0x10, destroying the
 * entity on -1. Otherwise it stores the 52-byte element address at +0x7C, clears the counter at
 * +0x84 and presets every node. Each call then steps the counter, derives a band from the words at
 * 0x80073092 and 0x800730CC, and fills nodes from the halfwords at 0x80181460, using a second node
 * when the band wraps past 0x60. Unused nodes get 8 at offset 0x32.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C59AC(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 0x18;
        memory.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 0x2C);
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xB0C;
            c.RA = 0x801C59DCu;
            RNO4_InitializeEntity(c, m);
            c.A0 = 0x4;
            memory.WriteU16(c.S0 + 0x54, (ushort)0x0);
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x10;
            c.RA = 0x801C59F8u;
            // Only the low 16 bits of the result count, sign-extended by the shift pair. A value
            // of -1 sends the entity to DestroyEntity_rno4 and returns at once.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S0;
                c.RA = 0x801C5A14u;
                DestroyEntity_rno4(c, m);
                c.RA = memory.ReadU32(c.SP + 0x14);
                c.S0 = memory.ReadU32(c.SP + 0x10);
                c.SP = c.SP + 0x18;
                return;
            }
            // The slot index times 52 (13a, then shifted left twice) plus 0x80086FEC gives the
            // element address. The counter at +0x84 is zeroed at setup so the stepping below
            // starts from 0.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FEC;
            c.A0 = c.V0 + c.V1;
            c.V0 = memory.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            memory.WriteU32(c.S0 + 0x84, 0x0);
            memory.WriteU32(c.S0 + 0x64, c.A1);
            memory.WriteU32(c.S0 + 0x7C, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A0 == 0)
            {
                memory.WriteU32(c.S0 + 0x34, c.V0);
            }
            else
            {
                memory.WriteU32(c.S0 + 0x34, c.V0);
                c.A3 = 0xE;
                c.V1 = 0xFC;
                c.V0 = 0xFE;
                c.A2 = 0x1A;
                c.A1 = 0x8;
                // Presets every node in the chain, including 8 at offset 0x32, following the link
                // word at offset 0 until it is zero.
                do
                {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.A0 + 0x1A, (ushort)c.A3);
                    memory.WriteU8(c.A0 + 0x24, (byte)c.V1);
                    memory.WriteU8(c.A0 + 0xC, (byte)c.V1);
                    memory.WriteU8(c.A0 + 0x30, (byte)c.V0);
                    memory.WriteU8(c.A0 + 0x18, (byte)c.V0);
                    memory.WriteU16(c.A0 + 0x26, (ushort)c.A2);
                    memory.WriteU16(c.A0 + 0x32, (ushort)c.A1);
                    c.A0 = memory.ReadU32(c.A0);
                } while (c.A0 != 0);
            }
        }
        c.T7 = 0x80180000u;
        c.T7 = c.T7 + 0x1460;
        c.V0 = memory.ReadU32(c.S0 + 0x84);
        c.A0 = memory.ReadU32(c.S0 + 0x7C);
        // The counter at +0x84 is incremented and reset to 0 once it reaches 14, so the stored
        // value cycles 1 through 13, then 0. T2 later adds 0x90 to it.
        c.V0 = c.V0 + 0x1;
        memory.WriteU32(c.S0 + 0x84, c.V0);
        c.V0 = (uint)((int)c.V0 < 0xE ? 1 : 0);
        if (c.V0 == 0)
        {
            memory.WriteU32(c.S0 + 0x84, 0x0);
        }
        c.T1 = 0x80070000u;
        // T1 is three eighths of the signed halfword at 0x8007308E, rounded toward zero by adding
        // 7 before the shift when negative, then masked to a byte. For example, 100 gives 300 >> 3
        // = 37, and -100 gives (-300 + 7) >> 3 = -37, which masks to 0xDB.
        c.T1 = (uint)(short)memory.ReadU16(c.T1 + 0x308E);
        c.V0 = c.T1 << 1;
        c.T1 = c.T1 + c.V0;
        c.V0 = c.T1;
        if ((int)c.T1 < 0)
        {
            c.V0 = c.T1 + 0x7;
        }
        c.T1 = (uint)((int)c.V0 >> 3);
        c.A1 = 0x80070000u;
        c.A1 = (uint)(short)memory.ReadU16(c.A1 + 0x3092);
        c.V1 = 0x80070000u;
        c.V1 = memory.ReadU32(c.V1 + 0x30CC);
        // Let W be the word at 0x800730CC and y the signed halfword at 0x80073092. T0 = W - y -
        // 0x50 and V1 = W - y - 0xB0 bound the band. T0 is clamped to 0xE0, and a negative T0
        // skips all column work, leaving every node to the tail loop.
        c.V0 = c.A1 + 0x50;
        c.T0 = c.V1 - c.V0;
        c.V0 = c.A1 + 0xB0;
        c.V1 = c.V1 - c.V0;
        c.V0 = (uint)((int)c.T0 < 0xE1 ? 1 : 0);
        c.T1 = c.T1 & 0xFF;
        if (c.V0 == 0)
        {
            c.T0 = 0xE0;
        }
        if ((int)c.T0 < 0)
        {
            c.V0 = c.A1 << 1;
        }
        else
        {
            // A1 becomes (3y/8 + V1) modulo 32, keeping the sign of the dividend, computed as A1 -
            // ((A1 / 32 toward zero) << 5). T0 then becomes the band height T0 - V1.
            c.V0 = c.A1 << 1;
            c.A1 = c.A1 + c.V0;
            c.V0 = c.A1;
            if ((int)c.A1 < 0)
            {
                c.V0 = c.A1 + 0x7;
            }
            c.A1 = (uint)((int)c.V0 >> 3);
            c.A1 = c.A1 + c.V1;
            c.V0 = c.A1;
            if ((int)c.A1 < 0)
            {
                c.V0 = c.A1 + 0x1F;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 << 5;
            c.A1 = c.A1 - c.V0;
            c.T0 = c.T0 - c.V1;
            c.V0 = c.A1 + c.T0;
            // If A1 plus the height exceeds 0x60, the band is split: the first part gets 0x60 - A1
            // and T6 the rest; otherwise T6 is 0. For example, W = 0x100 and y = 0 give T0 = 176,
            // V1 = 80, A1 = 80 mod 32 = 16 and height 96. Since 16 + 96 > 0x60, the first part is
            // 80, T6 = 16, and the split point A3 is 160.
            c.V0 = (uint)((int)c.V0 < 0x61 ? 1 : 0);
            c.A2 = c.T0;
            if (c.V0 == 0)
            {
                c.V0 = 0x60;
                c.A2 = c.V0 - c.A1;
            }
            c.T6 = c.T0 - c.A2;
            c.T0 = c.A2;
            c.A2 = c.T0 + c.V1;
            // T5 = A1 - 0x7C and T5 + T0 are the byte values for the first part, and T4 = T6 -
            // 0x7C is the end byte for the second. T3 = A3 + T6 is where the second part ends.
            c.T5 = c.A1 - 0x7C;
            c.A3 = c.A2;
            c.T9 = 0x71;
            c.T8 = 0x84;
            c.T4 = c.T6 - 0x7C;
            c.V0 = memory.ReadU32(c.S0 + 0x84);
            c.T3 = c.A2 + c.T6;
            c.T2 = c.V0 + 0x90;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Each table halfword minus T1 is a column position. Columns below -2 are skipped,
                // and the first at 256 or more ends the loop, so the table needs such an entry.
                c.A1 = (uint)(short)memory.ReadU16(c.T7);
                c.A1 = c.A1 - c.T1;
                c.V0 = (uint)((int)c.A1 < unchecked((int)0xFFFFFFFE) ? 1 : 0);
                c.T7 = c.T7 + 0x2;
                if (c.V0 != 0) continue;
                c.V0 = (uint)((int)c.A1 < 0x100 ? 1 : 0);
                c.A2 = c.A1 + 0x2;
                if (c.V0 == 0) break;
                // The first node gets A1 and A1 + 2 in the 0x8/0x20 and 0x14/0x2C pairs, and V1
                // and A3 in the 0xA/0x16 and 0x22/0x2E pairs. It also gets T2 at 0xE and 0x71 at
                // 0x32.
                c.V0 = c.T5;
                memory.WriteU16(c.A0 + 0xE, (ushort)c.T2);
                memory.WriteU8(c.A0 + 0x19, (byte)c.T5);
                memory.WriteU8(c.A0 + 0xD, (byte)c.T5);
                memory.WriteU16(c.A0 + 0x20, (ushort)c.A1);
                memory.WriteU16(c.A0 + 0x8, (ushort)c.A1);
                memory.WriteU16(c.A0 + 0x2C, (ushort)c.A2);
                memory.WriteU16(c.A0 + 0x14, (ushort)c.A2);
                memory.WriteU16(c.A0 + 0x16, (ushort)c.V1);
                memory.WriteU16(c.A0 + 0xA, (ushort)c.V1);
                memory.WriteU16(c.A0 + 0x2E, (ushort)c.A3);
                memory.WriteU16(c.A0 + 0x22, (ushort)c.A3);
                memory.WriteU16(c.A0 + 0x32, (ushort)c.T9);
                c.V0 = c.V0 + c.T0;
                memory.WriteU8(c.A0 + 0x31, (byte)c.V0);
                memory.WriteU8(c.A0 + 0x25, (byte)c.V0);
                c.A0 = memory.ReadU32(c.A0);
                // When the band was split, the next node carries the same column from A3 to T3,
                // with start byte 0x84 (0 - 0x7C as a byte) and end byte T4. A split column
                // therefore uses two nodes.
                if (c.T6 != 0)
                {
                    memory.WriteU16(c.A0 + 0xE, (ushort)c.T2);
                    memory.WriteU8(c.A0 + 0x19, (byte)c.T8);
                    memory.WriteU8(c.A0 + 0xD, (byte)c.T8);
                    memory.WriteU8(c.A0 + 0x31, (byte)c.T4);
                    memory.WriteU8(c.A0 + 0x25, (byte)c.T4);
                    memory.WriteU16(c.A0 + 0x20, (ushort)c.A1);
                    memory.WriteU16(c.A0 + 0x8, (ushort)c.A1);
                    memory.WriteU16(c.A0 + 0x2C, (ushort)c.A2);
                    memory.WriteU16(c.A0 + 0x14, (ushort)c.A2);
                    memory.WriteU16(c.A0 + 0x16, (ushort)c.A3);
                    memory.WriteU16(c.A0 + 0xA, (ushort)c.A3);
                    memory.WriteU16(c.A0 + 0x2E, (ushort)c.T3);
                    memory.WriteU16(c.A0 + 0x22, (ushort)c.T3);
                    memory.WriteU16(c.A0 + 0x32, (ushort)c.T9);
                    c.A0 = memory.ReadU32(c.A0);
                }
            }
        }
        // Remaining nodes get 8 at offset 0x32; this is every node when T0 was negative.
        c.V0 = 0x8;
        while (c.A0 != 0)
        {
            Interrupts.Poll(c, m);
            memory.WriteU16(c.A0 + 0x32, (ushort)c.V0);
            c.A0 = memory.ReadU32(c.A0);
        }
        c.RA = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
}
