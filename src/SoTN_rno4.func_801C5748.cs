/*
 * Builds and refreshes a linked chain of nodes for an entity whose address arrives in A0. When the
 * entity's halfword at +0x2C is zero, it initializes the entity and asks the routine whose pointer
 * is stored at 0x8003C7B8 for a slot index. On -1 it destroys the entity; otherwise it stores the
 * slot's 52-byte element address at +0x7C and fills every node in that element's chain with fixed
 * values. On every call it then walks a table of three-halfword entries, turning each entry that
 * passes its range tests into one node's coordinates. Finally it writes 8 to offset 0x32 of every
 * node left over.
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
    public static void func_801C5748(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // Reserves 0x18 bytes of emulated stack and saves S0 and RA there. S0 then holds the
        // entity pointer for the rest of the method, and both return paths restore it along with
        // RA.
        c.SP = c.SP - 0x18;
        memory.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 0x2C);
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xB0C;
            c.RA = 0x801C5778u;
            RNO4_InitializeEntity(c, m);
            c.A0 = 0x4;
            memory.WriteU16(c.S0 + 0x54, (ushort)0x0);
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3848);
            c.A1 = 0xA;
            c.RA = 0x801C5794u;
            // Indirect call through the word at 0x8003C7B8 with A0 = 4 and A1 = 0xA. Only the low
            // 16 bits of the returned V0 are used, sign-extended by the shift pair that follows.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // A result of -1 means no slot was obtained, so the entity is destroyed and the method
            // returns without touching any chain.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                c.A0 = c.S0;
                c.RA = 0x801C57B0u;
                DestroyEntity_rno4(c, m);
                c.RA = memory.ReadU32(c.SP + 0x14);
                c.S0 = memory.ReadU32(c.SP + 0x10);
                c.SP = c.SP + 0x18;
                return;
            }
            // Multiplies the index by 52 using shifts and adds: 2a + a = 3a, times 4 is 12a, plus
            // a is 13a, times 4 is 52a. Index 3 gives 156, so the element is at 0x80086FEC + 156 =
            // 0x80087088.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = memory.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            // The index goes to +0x64 and the element address to +0x7C, which the code below
            // reloads on every call. Bit 0x800000 is set in the word at +0x34 on both branches.
            memory.WriteU32(c.S0 + 0x64, c.A0);
            memory.WriteU32(c.S0 + 0x7C, c.A1);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0)
            {
                memory.WriteU32(c.S0 + 0x34, c.V0);
            }
            else
            {
                memory.WriteU32(c.S0 + 0x34, c.V0);
                c.T2 = 0xE;
                c.T1 = 0x84;
                c.A2 = 0xE9;
                c.A0 = 0xFD;
                c.V1 = 0x7F;
                c.V0 = 0x1;
                c.T0 = 0x1C;
                c.A3 = 0x8;
                // Follows the link word at offset 0 of each node, writing the same constants into
                // every node until a zero link ends the walk. Offset 0x32 gets 8 here, the same
                // value the tail loop gives unused nodes.
                do
                {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.A1 + 0x1A, (ushort)c.T2);
                    memory.WriteU16(c.A1 + 0xE, (ushort)c.T1);
                    memory.WriteU8(c.A1 + 0x24, (byte)c.A2);
                    memory.WriteU8(c.A1 + 0xC, (byte)c.A2);
                    memory.WriteU8(c.A1 + 0x30, (byte)c.A0);
                    memory.WriteU8(c.A1 + 0x18, (byte)c.A0);
                    memory.WriteU8(c.A1 + 0x19, (byte)c.V1);
                    memory.WriteU8(c.A1 + 0xD, (byte)c.V1);
                    memory.WriteU8(c.A1 + 0x31, (byte)c.V0);
                    memory.WriteU8(c.A1 + 0x25, (byte)c.V0);
                    memory.WriteU16(c.A1 + 0x26, (ushort)c.T0);
                    memory.WriteU16(c.A1 + 0x32, (ushort)c.A3);
                    c.A1 = memory.ReadU32(c.A1);
                } while (c.A1 != 0);
            }
        }
        c.A3 = 0x80180000u;
        c.A3 = c.A3 + 0x1428;
        c.V0 = 0x80070000u;
        c.V0 = memory.ReadU16(c.V0 + 0x308E);
        c.A1 = memory.ReadU32(c.S0 + 0x7C);
        // T2 is the signed halfword at 0x8007308E halved toward zero, then masked to a byte.
        // Adding the sign bit before the arithmetic shift turns -5 into -4 >> 1 = -2 rather than
        // -3, and -2 & 0xFF is 0xFE. T3 is halved the same way from 0x80073092 but is not masked.
        c.V0 = c.V0 << 16;
        c.T2 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V0 = c.T2 + c.V0;
        c.T2 = (uint)((int)c.V0 >> 1);
        c.V0 = 0x80070000u;
        c.V0 = memory.ReadU16(c.V0 + 0x3092);
        c.T2 = c.T2 & 0xFF;
        c.V0 = c.V0 << 16;
        c.T3 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V0 = c.T3 + c.V0;
        c.T3 = (uint)((int)c.V0 >> 1);
        while (true)
        {
            Interrupts.Poll(c, m);
            // Each entry is three signed halfwords loaded into A2, A0 and T1. A3 advances 6 bytes
            // per entry whether or not the entry produces a node.
            c.A2 = (uint)(short)memory.ReadU16(c.A3);
            c.A3 = c.A3 + 0x2;
            c.A0 = (uint)(short)memory.ReadU16(c.A3);
            c.A3 = c.A3 + 0x2;
            c.V0 = 0x80070000u;
            c.V0 = memory.ReadU32(c.V0 + 0x30CC);
            c.T1 = (uint)(short)memory.ReadU16(c.A3);
            c.A3 = c.A3 + 0x2;
            // The base is (word at 0x800730CC - 0x100) halved toward zero, plus 0x7A. With a word
            // of 0x180 that is 0x80 / 2 + 0x7A = 186, so A0 = 186 - second halfword - T3, and T0 =
            // A0 + 0x7E.
            c.V0 = c.V0 - 0x100;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.V0 + 0x7A;
            c.A0 = c.V0 - c.A0;
            c.A2 = c.A2 - c.T2;
            c.A0 = c.A0 - c.T3;
            // Entries with A2 below -20 are skipped without using a node. The first entry with A2
            // of 256 or more ends the loop, so the table must hold such an entry.
            c.V0 = (uint)((int)c.A2 < unchecked((int)0xFFFFFFEC) ? 1 : 0);
            c.T0 = c.A0 + 0x7E;
            if (c.V0 != 0) continue;
            c.V0 = (uint)((int)c.A2 < 0x100 ? 1 : 0);
            if (c.V0 == 0) break;
            // An entry is also skipped when A0 is 0xE0 or more, or when A0 + 0x7E is negative.
            // Only spans from A0 to A0 + 0x7E that overlap 0..0xDF get a node.
            c.V0 = (uint)((int)c.A0 < 0xE0 ? 1 : 0);
            if ((int)c.T0 < 0) continue;
            if (c.V0 == 0)
            {
                c.V0 = c.T1 & 0x1;
                continue;
            }
            // Flag bit 0 decides whether the 0x8/0x20 pair gets A2 + 20 and the 0x14/0x2C pair
            // gets A2, or the other way round. Bit 1 below swaps A0 and T0 between the 0xA/0x16
            // and 0x22/0x2E pairs in the same way.
            c.V0 = c.T1 & 0x1;
            if (c.V0 != 0)
            {
                c.V0 = c.A2 + 0x14;
                memory.WriteU16(c.A1 + 0x20, (ushort)c.V0);
                memory.WriteU16(c.A1 + 0x8, (ushort)c.V0);
                c.V0 = c.A2;
                memory.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
                memory.WriteU16(c.A1 + 0x14, (ushort)c.V0);
            }
            else
            {
                c.V1 = c.A2 + 0x14;
                c.V0 = c.A2;
                memory.WriteU16(c.A1 + 0x20, (ushort)c.V0);
                memory.WriteU16(c.A1 + 0x8, (ushort)c.V0);
                memory.WriteU16(c.A1 + 0x2C, (ushort)c.V1);
                memory.WriteU16(c.A1 + 0x14, (ushort)c.V1);
            }
            c.V0 = c.T1 & 0x2;
            if (c.V0 != 0)
            {
                c.V0 = c.A0;
                memory.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                memory.WriteU16(c.A1 + 0xA, (ushort)c.V0);
                c.V0 = c.T0;
            }
            else
            {
                c.V0 = c.T0;
                memory.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                memory.WriteU16(c.A1 + 0xA, (ushort)c.V0);
                c.V0 = c.A0;
            }
            memory.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
            memory.WriteU16(c.A1 + 0x22, (ushort)c.V0);
            // Each node that receives coordinates gets 0 at offset 0x32 before the walk moves to
            // the next linked node.
            memory.WriteU16(c.A1 + 0x32, (ushort)0x0);
            c.A1 = memory.ReadU32(c.A1);
        }
        c.V0 = 0x8;
        // Every node after the last one filled gets 8 at offset 0x32, and the walk stops at a zero
        // link.
        while (c.A1 != 0)
        {
            Interrupts.Poll(c, m);
            memory.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            c.A1 = memory.ReadU32(c.A1);
        }
        c.RA = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
}
