/*
 * Sets up and refreshes the first two nodes of a linked chain for an entity in A0. S1 holds the
 * halfword at +0x30, read before anything else, and it chooses between two sizes. When the
 * halfword at +0x2C is zero, setup initializes the entity from the table at 0x80180AF4 and asks
 * the routine pointed to by 0x8003C7B8 (A1 = 2) for a slot index. It destroys the entity on -1;
 * otherwise it stores the 52-byte element address at +0x7C, sets bits 0xC0800000 in +0x34 and
 * presets every node. Each call then advances the counter at +0x84 and, unless the halfword at
 * +0x6 is negative, rewrites two nodes around the horizontal value at +0x2.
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
    public static void func_801C5C78(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // Reserves 0x20 bytes and saves S0, S1 and RA, since S1 must survive the calls below. Both
        // exit paths restore all three.
        c.SP = c.SP - 0x20;
        memory.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x18, c.RA);
        memory.WriteU32(c.SP + 0x14, c.S1);
        c.V0 = memory.ReadU16(c.S0 + 0x2C);
        c.S1 = memory.ReadU16(c.S0 + 0x30);
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xAF4;
            c.RA = 0x801C5CACu;
            RNO4_InitializeEntity(c, m);
            c.A0 = 0x4;
            memory.WriteU16(c.S0 + 0x54, (ushort)0x0);
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x2;
            c.RA = 0x801C5CC8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // A sign-extended low halfword of -1 means no slot, so the entity is destroyed and the
            // frame unwound at once.
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S0;
                c.RA = 0x801C5CE4u;
                DestroyEntity_rno4(c, m);
                c.RA = memory.ReadU32(c.SP + 0x18);
                c.S1 = memory.ReadU32(c.SP + 0x14);
                c.S0 = memory.ReadU32(c.SP + 0x10);
                c.SP = c.SP + 0x20;
                return;
            }
            // The element address is 0x80086FEC + index * 52, with 52a built as ((2a + a) * 4 + a)
            // * 4. The index is also kept at +0x64.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FEC;
            c.A0 = c.V0 + c.V1;
            c.V0 = memory.ReadU32(c.S0 + 0x34);
            c.V1 = 0xC0800000;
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
                c.A3 = c.S1 & 0xFFFF;
                c.T3 = 0xF;
                c.A2 = 0x82;
                c.A1 = 0x9D;
                c.T2 = 0xE;
                c.V1 = 0xE9;
                c.V0 = 0xF7;
                c.T1 = 0x62;
                c.T0 = 0x8;
                // Every node in the chain gets one of two constant sets chosen by S1, plus 0x62 at
                // 0x26 and 8 at 0x32, following link words at offset 0 until one is zero.
                do
                {
                    Interrupts.Poll(c, m);
                    if (c.A3 != 0)
                    {
                        memory.WriteU16(c.A0 + 0x1A, (ushort)c.T3);
                        memory.WriteU8(c.A0 + 0x24, (byte)c.A2);
                        memory.WriteU8(c.A0 + 0xC, (byte)c.A2);
                        memory.WriteU8(c.A0 + 0x30, (byte)c.A1);
                        memory.WriteU8(c.A0 + 0x18, (byte)c.A1);
                    }
                    else
                    {
                        memory.WriteU16(c.A0 + 0x1A, (ushort)c.T2);
                        memory.WriteU8(c.A0 + 0x24, (byte)c.V1);
                        memory.WriteU8(c.A0 + 0xC, (byte)c.V1);
                        memory.WriteU8(c.A0 + 0x30, (byte)c.V0);
                        memory.WriteU8(c.A0 + 0x18, (byte)c.V0);
                    }
                    memory.WriteU16(c.A0 + 0x26, (ushort)c.T1);
                    memory.WriteU16(c.A0 + 0x32, (ushort)c.T0);
                    c.A0 = memory.ReadU32(c.A0);
                } while (c.A0 != 0);
            }
        }
        c.V0 = memory.ReadU32(c.S0 + 0x84);
        c.A0 = memory.ReadU32(c.S0 + 0x7C);
        // The counter at +0x84 steps up and wraps to 0 on reaching 14. A3 = counter + 0xB0 goes to
        // offset 0xE of both nodes.
        c.V0 = c.V0 + 0x1;
        memory.WriteU32(c.S0 + 0x84, c.V0);
        c.V0 = (uint)((int)c.V0 < 0xE ? 1 : 0);
        if (c.V0 == 0)
        {
            memory.WriteU32(c.S0 + 0x84, 0x0);
        }
        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x6);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x3092);
        // A negative halfword at +0x6 leaves both nodes untouched for this call.
        if ((int)c.V0 < 0)
        {
            c.V1 = c.S1 & 0xFFFF;
        }
        else
        {
            c.V1 = c.S1 & 0xFFFF;
            c.V0 = memory.ReadU32(c.S0 + 0x84);
            c.A3 = c.V0 + 0xB0;
            memory.WriteU16(c.A0 + 0xE, (ushort)c.A3);
            // Let x be the signed halfword at +0x2. With S1 non-zero, the first node spans x - 0xD
            // to x + 0xE and gets byte 3; otherwise it spans x - 7 to x + 7 and gets byte 0x83.
            // For example, x = 100 gives 87..114 or 93..107.
            if (c.V1 != 0)
            {
                c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0x2);
                c.V0 = 0x3;
                memory.WriteU8(c.A0 + 0x31, (byte)c.V0);
                memory.WriteU8(c.A0 + 0x25, (byte)c.V0);
                c.V0 = 0x73;
                memory.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                c.A2 = c.V1 - 0xD;
                c.V1 = c.V1 + 0xE;
            }
            else
            {
                c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0x2);
                c.V0 = 0x83;
                memory.WriteU8(c.A0 + 0x31, (byte)c.V0);
                memory.WriteU8(c.A0 + 0x25, (byte)c.V0);
                c.V0 = 0x73;
                memory.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                c.A2 = c.V1 - 0x7;
                c.V1 = c.V1 + 0x7;
            }
            memory.WriteU16(c.A0 + 0x2C, (ushort)c.V1);
            memory.WriteU16(c.A0 + 0x14, (ushort)c.V1);
            c.A1 = c.A2;
            // The first node covers 0x4C to 0xAC in the 0xA/0x16 and 0x22/0x2E pairs. Its 0xD/0x19
            // bytes are the 0x25 byte plus 0x60, which gives 0x63 or 0xE3.
            c.V0 = 0x4C;
            memory.WriteU16(c.A0 + 0x16, (ushort)c.V0);
            memory.WriteU16(c.A0 + 0xA, (ushort)c.V0);
            c.V0 = memory.ReadU8(c.A0 + 0x25);
            c.V1 = 0xAC;
            memory.WriteU16(c.A0 + 0x20, (ushort)c.A1);
            memory.WriteU16(c.A0 + 0x8, (ushort)c.A1);
            memory.WriteU16(c.A0 + 0x2E, (ushort)c.V1);
            memory.WriteU16(c.A0 + 0x22, (ushort)c.V1);
            c.V0 = c.V0 + 0x60;
            memory.WriteU8(c.A0 + 0x19, (byte)c.V0);
            memory.WriteU8(c.A0 + 0xD, (byte)c.V0);
            // The second node, reached through the first node's link word, reuses the left edge A2
            // and keeps the same width: A2 + 0x1B equals x + 0xE, and A2 + 0xE equals x + 7. Its
            // byte pairs are 0x63/0x2F or 0xE3/0xAF, again chosen by S1.
            c.A0 = memory.ReadU32(c.A0);
            memory.WriteU16(c.A0 + 0xE, (ushort)c.A3);
            if (c.S1 != 0)
            {
                c.V1 = c.A2 + 0x1B;
                c.V0 = 0x63;
                memory.WriteU8(c.A0 + 0x19, (byte)c.V0);
                memory.WriteU8(c.A0 + 0xD, (byte)c.V0);
                c.V0 = 0x2F;
            }
            else
            {
                c.V1 = c.A2 + 0xE;
                c.V0 = 0xE3;
                memory.WriteU8(c.A0 + 0x19, (byte)c.V0);
                memory.WriteU8(c.A0 + 0xD, (byte)c.V0);
                c.V0 = 0xAF;
            }
            memory.WriteU8(c.A0 + 0x31, (byte)c.V0);
            memory.WriteU8(c.A0 + 0x25, (byte)c.V0);
            c.V0 = 0x73;
            memory.WriteU16(c.A0 + 0x20, (ushort)c.A1);
            memory.WriteU16(c.A0 + 0x8, (ushort)c.A1);
            memory.WriteU16(c.A0 + 0x2C, (ushort)c.V1);
            memory.WriteU16(c.A0 + 0x14, (ushort)c.V1);
            memory.WriteU16(c.A0 + 0x32, (ushort)c.V0);
            c.V0 = 0xAC;
            memory.WriteU16(c.A0 + 0x16, (ushort)c.V0);
            memory.WriteU16(c.A0 + 0xA, (ushort)c.V0);
            // It spans 0xAC to 0xE0, starting where the first node ends, and like the first node
            // it gets 0x73 at offset 0x32.
            c.V0 = 0xE0;
            memory.WriteU16(c.A0 + 0x2E, (ushort)c.V0);
            memory.WriteU16(c.A0 + 0x22, (ushort)c.V0);
        }
        c.RA = memory.ReadU32(c.SP + 0x18);
        c.S1 = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
}
