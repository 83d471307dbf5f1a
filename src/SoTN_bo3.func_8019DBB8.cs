/*
 * Three update routines for entities, each working on a CpuContext register file and PSMemory. The
 * first call on an entity runs setup when the halfword at entity+0x2C is zero. Setup calls
 * BO3_InitializeEntity, then gets a signed 16-bit index from a function whose address is read at
 * 0x8003C7B8. An index of -1 leads to DestroyEntity_bo3 and a return; otherwise the entity keeps
 * the index and its 52-byte record address, and constants are stamped into every node of the
 * linked list that starts at that record. Setup then falls through to the update, which walks the
 * list (each node's first word is the next pointer, zero ends it) and writes coordinate pairs
 * built from the signed globals at 0x8007308E and 0x80073092, plus a table or entity fields. Every
 * node the update did not fill gets 8 in its 0x32 halfword, and Interrupts.Poll runs on each loop
 * iteration.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

public static partial class SoTN_bo3 {
    /// <summary>
    /// Variant whose setup call passes A1 = 10; its update shifts each (x, y, flags) entry of the
    /// table at 0x80070BC4 by halved global offsets and writes successive nodes, with the two low
    /// flag bits swapping the coordinate pairs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DBB8(CpuContext c, IMemory m) {
        // The explicit cast throws InvalidCastException if m is an IMemory that is not a PSMemory.
        var context = (PSMemory)m;
        // Frame of 0x18 bytes: S0 at SP+0x10 and RA at SP+0x14, both restored before either
        // return.
        c.SP = c.SP-0x18u;
        context.WriteU32(c.SP + 0x10u, c.S0);
        // S0 keeps the entity pointer across the calls below, since A0 is reused as an argument.
        c.S0 = c.A0;
        context.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = context.ReadU16(c.S0 + 0x2cu);
        if (c.V0 == 0x0u) {
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x564u;
            c.RA = 0x8019DBE8u;
            BO3_InitializeEntity(c, m);
            c.A0 = 0x4u;
            context.WriteU16(c.S0 + 0x54u, (ushort)0x0u);
            c.V0 = 0x80040000u;
            // 0x80040000 + 0xFFFFC7B8 wraps in 32-bit arithmetic to 0x8003C7B8; the word read
            // there is the address Dispatcher.Call jumps to, with A0 = 4 and A1 = 10.
            c.V0 = context.ReadU32(c.V0+0xffffc7b8u);
            c.A1 = 0xau;
            c.RA = 0x8019DC04u;
            Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the result count, sign-extended: a return of 0x0001FFFF
            // becomes -1 and takes the destroy path.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffffu;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
                c.A0 = c.S0;
                c.RA = 0x8019DC20u;
                // This path restores S0 and RA and returns without touching any node.
                DestroyEntity_bo3(c, m);
                c.RA = context.ReadU32(c.SP + 0x14u);
                c.S0 = context.ReadU32(c.SP + 0x10u);
                c.SP = c.SP + 0x18u;
                return;
            }
            // Index times 52 through shifts and adds: 2i+i = 3i, shifted gives 12i, plus i gives
            // 13i, shifted gives 52i; index 3 gives 156, so A0 = 0x80086FEC + 156 = 0x80087088.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A0 = c.V0 + c.V1;
            c.V0 = context.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x800000u;
            // Entity+0x64 keeps the index and entity+0x7C the record address, which is where the
            // update below starts its list walk.
            context.WriteU32(c.S0 + 0x64u, c.A1);
            context.WriteU32(c.S0 + 0x7cu, c.A0);
            c.V0 = c.V0 | c.V1;
            context.WriteU32(c.S0 + 0x34u, c.V0);
            // The record itself is the first node, so this loop writes the same constants into
            // every node until a zero link.
            if (c.A0 != 0x0u) {
                c.T2 = 0xeu;
                c.T1 = 0x84u;
                c.A2 = 0xe9u;
                c.A1 = 0xfdu;
                c.V1 = 0x1u;
                c.V0 = 0x7fu;
                c.T0 = 0x1cu;
                c.A3 = 0x8u;
                do {
                    Interrupts.Poll(c, m);
                    context.WriteU16(c.A0 + 0x1au, (ushort)c.T2);
                    context.WriteU16(c.A0 + 0xeu, (ushort)c.T1);
                    context.WriteU8(c.A0 + 0x24u, (byte)c.A2);
                    context.WriteU8(c.A0 + 0xcu, (byte)c.A2);
                    context.WriteU8(c.A0 + 0x30u, (byte)c.A1);
                    context.WriteU8(c.A0 + 0x18u, (byte)c.A1);
                    context.WriteU8(c.A0 + 0x19u, (byte)c.V1);
                    context.WriteU8(c.A0 + 0xdu, (byte)c.V1);
                    context.WriteU8(c.A0 + 0x31u, (byte)c.V0);
                    context.WriteU8(c.A0 + 0x25u, (byte)c.V0);
                    context.WriteU16(c.A0 + 0x26u, (ushort)c.T0);
                    context.WriteU16(c.A0 + 0x32u, (ushort)c.A3);
                    c.A0 = context.ReadU32(c.A0);
                } while (c.A0 != 0x0u);
            }
        }
        // A3 walks the table at 0x80070BC4, three signed halfwords (x, y, flags) per entry, 6
        // bytes a step.
        c.A3 = 0x80070000u;
        c.A3 = c.A3 + 0xbc4u;
        c.V0 = 0x80070000u;
        // Halving rounds toward zero by adding the sign bit before the arithmetic shift: -5
        // becomes (-5+1)>>1 = -2, while 5 becomes 2.
        c.V0 = context.ReadU16(c.V0+0x308eu);
        c.A0 = context.ReadU32(c.S0 + 0x7cu);
        c.V0 = c.V0 << 16;
        c.T2 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V0 = c.T2 + c.V0;
        c.T2 = (uint)((int)c.V0 >> 1);
        c.V0 = 0x80070000u;
        c.V0 = context.ReadU16(c.V0+0x3092u);
        c.V1 = c.V0 << 16;
        c.T3 = (uint)((int)c.V1 >> 16);
        // When the y global is 0xB0 (176) or more, the table loop is skipped and A0 still holds
        // the head, so the final loop marks every node.
        c.V0 = (uint)((int)c.T3 < 0xb0 ? 1 : 0);
        // Only the low byte of the halved x offset is kept: a global of 600 halves to 300 and is
        // subtracted as 44.
        c.T2 = c.T2 & 0xffu;
        if (c.V0 != 0x0u) {
            c.V0 = c.V1 >> 31;
            c.V0 = c.T3 + c.V0;
            c.T3 = (uint)((int)c.V0 >> 1);
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = (uint)(short)context.ReadU16(c.A3);
                c.A3 = c.A3 + 0x2u;
                c.A2 = (uint)(short)context.ReadU16(c.A3);
                c.A3 = c.A3 + 0x2u;
                c.T1 = (uint)(short)context.ReadU16(c.A3);
                c.A3 = c.A3 + 0x2u;
                // An x below -20 skips the entry without using a node; an x of 256 or more ends
                // the loop, which is its only exit.
                c.A1 = c.A1 - c.T2;
                c.A2 = c.A2 - c.T3;
                c.V0 = (uint)((int)c.A1 < -20 ? 1 : 0);
                // T0 is y + 126, so an entry fills a node only when -126 <= y < 224.
                c.T0 = c.A2 + 0x7eu;
                if (c.V0 != 0x0u) continue;
                c.V0 = (uint)((int)c.A1 < 256 ? 1 : 0);
                if (c.V0 == 0x0u) break;
                c.V0 = (uint)((int)c.A2 < 224 ? 1 : 0);
                if ((int)c.T0 < 0) continue;
                if (c.V0 == 0x0u) {
                    c.V0 = c.T1 & 0x1u;
                    continue;
                }
                // Flag bit 0 chooses the order of x and x + 20: set puts x + 20 at 0x20/0x08 and x
                // at 0x2C/0x14, clear reverses them.
                c.V0 = c.T1 & 0x1u;
                if (c.V0 != 0x0u) {
                    c.V0 = c.A1 + 0x14u;
                    context.WriteU16(c.A0 + 0x20u, (ushort)c.V0);
                    context.WriteU16(c.A0 + 0x8u, (ushort)c.V0);
                    c.V0 = c.A1;
                    context.WriteU16(c.A0 + 0x2cu, (ushort)c.V0);
                    context.WriteU16(c.A0 + 0x14u, (ushort)c.V0);
                } else {
                    c.V1 = c.A1 + 0x14u;
                    c.V0 = c.A1;
                    context.WriteU16(c.A0 + 0x20u, (ushort)c.V0);
                    context.WriteU16(c.A0 + 0x8u, (ushort)c.V0);
                    context.WriteU16(c.A0 + 0x2cu, (ushort)c.V1);
                    context.WriteU16(c.A0 + 0x14u, (ushort)c.V1);
                }
                // Flag bit 1 does the same for y and y + 126: set puts y at 0x16/0x0A and y + 126
                // at 0x2E/0x22, clear reverses them.
                c.V0 = c.T1 & 0x2u;
                if (c.V0 != 0x0u) {
                    c.V0 = c.A2;
                    context.WriteU16(c.A0 + 0x16u, (ushort)c.V0);
                    context.WriteU16(c.A0 + 0xau, (ushort)c.V0);
                    c.V0 = c.T0;
                } else {
                    c.V0 = c.T0;
                    context.WriteU16(c.A0 + 0x16u, (ushort)c.V0);
                    context.WriteU16(c.A0 + 0xau, (ushort)c.V0);
                    c.V0 = c.A2;
                }
                context.WriteU16(c.A0 + 0x2eu, (ushort)c.V0);
                context.WriteU16(c.A0 + 0x22u, (ushort)c.V0);
                // A filled node gets 0 at 0x32, where setup wrote 8, before the walk moves on.
                context.WriteU16(c.A0 + 0x32u, (ushort)0x0u);
                c.A0 = context.ReadU32(c.A0);
            }
        }
        // Nodes left after the table loop, or all nodes when it was skipped, get 8 at 0x32.
        c.V0 = 0x8u;
        while (c.A0 != 0x0u) {
            Interrupts.Poll(c, m);
            context.WriteU16(c.A0 + 0x32u, (ushort)c.V0);
            c.A0 = context.ReadU32(c.A0);
        }
        c.RA = context.ReadU32(c.SP + 0x14u);
        c.S0 = context.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
    /// <summary>
    /// Variant whose setup passes A1 = 16 and clears a counter at entity+0x84. Each update steps
    /// the counter, clips a vertical span, splits it in two when a start remainder plus height
    /// passes 96, and writes one or two nodes per x entry of the table at 0x80070BF4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DE08(CpuContext c, IMemory m) {
        var context = (PSMemory)m;
        c.SP = c.SP-0x18u;
        context.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        context.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = context.ReadU16(c.S0 + 0x2cu);
        if (c.V0 == 0x0u) {
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x564u;
            c.RA = 0x8019DE38u;
            BO3_InitializeEntity(c, m);
            c.A0 = 0x4u;
            context.WriteU16(c.S0 + 0x54u, (ushort)0x0u);
            c.V0 = 0x80040000u;
            c.V0 = context.ReadU32(c.V0+0xffffc7b8u);
            c.A1 = 0x10u;
            c.RA = 0x8019DE54u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffffu;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
                c.A0 = c.S0;
                c.RA = 0x8019DE70u;
                DestroyEntity_bo3(c, m);
                c.RA = context.ReadU32(c.SP + 0x14u);
                c.S0 = context.ReadU32(c.SP + 0x10u);
                c.SP = c.SP + 0x18u;
                return;
            }
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A0 = c.V0 + c.V1;
            c.V0 = context.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x800000u;
            context.WriteU32(c.S0 + 0x84u, 0x0u);
            context.WriteU32(c.S0 + 0x64u, c.A1);
            context.WriteU32(c.S0 + 0x7cu, c.A0);
            c.V0 = c.V0 | c.V1;
            context.WriteU32(c.S0 + 0x34u, c.V0);
            if (c.A0 != 0x0u) {
                c.A3 = 0xeu;
                c.V1 = 0xfcu;
                c.V0 = 0xfeu;
                c.A2 = 0x1au;
                c.A1 = 0x8u;
                do {
                    Interrupts.Poll(c, m);
                    context.WriteU16(c.A0 + 0x1au, (ushort)c.A3);
                    context.WriteU8(c.A0 + 0x24u, (byte)c.V1);
                    context.WriteU8(c.A0 + 0xcu, (byte)c.V1);
                    context.WriteU8(c.A0 + 0x30u, (byte)c.V0);
                    context.WriteU8(c.A0 + 0x18u, (byte)c.V0);
                    context.WriteU16(c.A0 + 0x26u, (ushort)c.A2);
                    context.WriteU16(c.A0 + 0x32u, (ushort)c.A1);
                    c.A0 = context.ReadU32(c.A0);
                } while (c.A0 != 0x0u);
            }
        }
        // T7 walks the table at 0x80070BF4, one signed halfword x per entry.
        c.T7 = 0x80070000u;
        c.T7 = c.T7 + 0xbf4u;
        c.V0 = context.ReadU32(c.S0 + 0x84u);
        c.A0 = context.ReadU32(c.S0 + 0x7cu);
        // The counter at entity+0x84 wraps at 14: 13 becomes 14, fails the < 14 test and is stored
        // as 0, so it cycles 0 to 13.
        c.V0 = c.V0 + 0x1u;
        context.WriteU32(c.S0 + 0x84u, c.V0);
        c.V0 = (uint)((int)c.V0 < 0xe ? 1 : 0);
        if (c.V0 == 0x0u) {
            context.WriteU32(c.S0 + 0x84u, 0x0u);
        }
        c.T0 = 0x80070000u;
        // T0 = 3 * global / 8 rounded toward zero, since 7 is added to a negative product before
        // the shift, and only its low byte is kept: 100 gives 300 >> 3 = 37, and -3 gives
        // (-9+7)>>3 = -1.
        c.T0 = (uint)(short)context.ReadU16(c.T0+0x308eu);
        c.V0 = c.T0 << 1;
        c.T0 = c.T0 + c.V0;
        c.V0 = c.T0;
        if ((int)c.T0 < 0) {
            c.V0 = c.T0 + 0x7u;
        }
        c.T0 = (uint)((int)c.V0 >> 3);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)context.ReadU16(c.V1+0x3092u);
        c.V0 = 0x50u;
        // A3 = 0x50 - y global, floored at 0, is the top of the span, and A2 = 0xB0 - y global is
        // its bottom; a negative bottom skips the table loop, so every node gets 8.
        c.A3 = c.V0 - c.V1;
        c.T0 = c.T0 & 0xffu;
        if ((int)c.A3 < 0) {
            c.A3 = 0x0u;
        }
        c.V0 = 0xb0u;
        c.A2 = c.V0 - c.V1;
        c.V0 = c.V1 << 1;
        if ((int)c.A2 >= 0) {
            // V1 becomes 3*y/8 toward zero plus the top, then its remainder mod 32 by subtracting
            // the truncated multiple; a negative sum leaves a remainder of 0 or below.
            c.V1 = c.V1 + c.V0;
            c.V0 = c.V1;
            if ((int)c.V1 < 0) {
                c.V0 = c.V1 + 0x7u;
            }
            c.V1 = (uint)((int)c.V0 >> 3);
            c.V1 = c.V1 + c.A3;
            c.V0 = c.V1;
            if ((int)c.V1 < 0) {
                c.V0 = c.V1 + 0x1fu;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 << 5;
            c.V1 = c.V1 - c.V0;
            // A2 becomes the height. With y global 0: top 80, bottom 176, remainder 80 mod 32 =
            // 16, height 96, and 16+96 = 112 reaches 97, so the first piece is cut to 96-16 = 80
            // rows (80..160) and T6 = 16 covers 160..176.
            c.A2 = c.A2 - c.A3;
            c.V0 = c.V1 + c.A2;
            c.V0 = (uint)((int)c.V0 < 0x61 ? 1 : 0);
            c.A1 = c.A2;
            if (c.V0 == 0x0u) {
                c.V0 = 0x60u;
                c.A1 = c.V0 - c.V1;
            }
            c.T6 = c.A2 - c.A1;
            c.A2 = c.A1;
            c.A1 = c.A1 + c.A3;
            // Subtracting 0x7C leaves the same low byte as adding 0x84, so the bytes at 0x19/0x0D
            // and 0x31/0x25 run from remainder + 0x84 up by the first height; the second piece
            // runs from 0x84 up by T6.
            c.V0 = c.V1 - 0x7cu;
            c.T5 = c.V0;
            c.T4 = c.V0 + c.A2;
            c.T3 = c.A3;
            c.A2 = c.A1;
            c.T9 = 0x71u;
            c.T8 = 0x84u;
            c.T2 = c.T6 - 0x7cu;
            c.V0 = context.ReadU32(c.S0 + 0x84u);
            c.T1 = c.A1 + c.T6;
            // A3 = counter + 0x90 goes to 0x0E of each node written, stepping through 0x90..0x9D
            // as the counter cycles.
            c.A3 = c.V0 + 0x90u;
            while (true) {
                Interrupts.Poll(c, m);
                // Each x is shifted by T0; below -2 skips the entry, 256 or more ends the loop,
                // and otherwise x and x + 2 fill the 0x20/0x08 and 0x2C/0x14 pairs.
                c.V1 = (uint)(short)context.ReadU16(c.T7);
                c.V1 = c.V1 - c.T0;
                c.V0 = (uint)((int)c.V1 < -2 ? 1 : 0);
                c.T7 = c.T7 + 0x2u;
                if (c.V0 != 0x0u) continue;
                c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
                c.A1 = c.V1 + 0x2u;
                if (c.V0 == 0x0u) break;
                c.V0 = c.V1;
                context.WriteU16(c.A0 + 0xeu, (ushort)c.A3);
                context.WriteU8(c.A0 + 0x19u, (byte)c.T5);
                context.WriteU8(c.A0 + 0xdu, (byte)c.T5);
                context.WriteU8(c.A0 + 0x31u, (byte)c.T4);
                context.WriteU8(c.A0 + 0x25u, (byte)c.T4);
                context.WriteU16(c.A0 + 0x20u, (ushort)c.V0);
                context.WriteU16(c.A0 + 0x8u, (ushort)c.V0);
                context.WriteU16(c.A0 + 0x2cu, (ushort)c.A1);
                context.WriteU16(c.A0 + 0x14u, (ushort)c.A1);
                context.WriteU16(c.A0 + 0x16u, (ushort)c.T3);
                context.WriteU16(c.A0 + 0xau, (ushort)c.T3);
                context.WriteU16(c.A0 + 0x2eu, (ushort)c.A2);
                context.WriteU16(c.A0 + 0x22u, (ushort)c.A2);
                // Filled nodes get 0x71 at 0x32, where setup and the final loop write 8.
                context.WriteU16(c.A0 + 0x32u, (ushort)c.T9);
                c.A0 = context.ReadU32(c.A0);
                // When the span was split, the next node gets the same x pair, rows from the first
                // piece's bottom to T1, and bytes starting at 0x84.
                if (c.T6 != 0x0u) {
                    context.WriteU16(c.A0 + 0xeu, (ushort)c.A3);
                    context.WriteU8(c.A0 + 0x19u, (byte)c.T8);
                    context.WriteU8(c.A0 + 0xdu, (byte)c.T8);
                    context.WriteU8(c.A0 + 0x31u, (byte)c.T2);
                    context.WriteU8(c.A0 + 0x25u, (byte)c.T2);
                    context.WriteU16(c.A0 + 0x20u, (ushort)c.V0);
                    context.WriteU16(c.A0 + 0x8u, (ushort)c.V0);
                    context.WriteU16(c.A0 + 0x2cu, (ushort)c.A1);
                    context.WriteU16(c.A0 + 0x14u, (ushort)c.A1);
                    context.WriteU16(c.A0 + 0x16u, (ushort)c.A2);
                    context.WriteU16(c.A0 + 0xau, (ushort)c.A2);
                    context.WriteU16(c.A0 + 0x2eu, (ushort)c.T1);
                    context.WriteU16(c.A0 + 0x22u, (ushort)c.T1);
                    context.WriteU16(c.A0 + 0x32u, (ushort)c.T9);
                    c.A0 = context.ReadU32(c.A0);
                }
            }
        }
        // Remaining nodes get 8 at 0x32.
        c.V0 = 0x8u;
        while (c.A0 != 0x0u) {
            Interrupts.Poll(c, m);
            context.WriteU16(c.A0 + 0x32u, (ushort)c.V0);
            c.A0 = context.ReadU32(c.A0);
        }
        c.RA = context.ReadU32(c.SP + 0x14u);
        c.S0 = context.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
    /// <summary>
    /// Variant whose setup passes A1 = 2 and whose entity halfword at 0x30 selects between two
    /// constant sets and widths. The update writes a span from 0 to the height at entity+0x6,
    /// centred on the x at entity+0x2 and split at 96 like func_8019DE08.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019E0D0(CpuContext c, IMemory m) {
        var context = (PSMemory)m;
        // Frame of 0x20 bytes also saves S1, which holds the entity's 0x30 halfword through both
        // setup and update.
        c.SP = c.SP-0x20u;
        context.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        context.WriteU32(c.SP + 0x18u, c.RA);
        context.WriteU32(c.SP + 0x14u, c.S1);
        c.V0 = context.ReadU16(c.S0 + 0x2cu);
        // S1 is read before setup runs, so it is the value the entity had on entry.
        c.S1 = context.ReadU16(c.S0 + 0x30u);
        if (c.V0 == 0x0u) {
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x54Cu;
            c.RA = 0x8019E104u;
            BO3_InitializeEntity(c, m);
            c.A0 = 0x4u;
            context.WriteU16(c.S0 + 0x54u, (ushort)0x0u);
            c.V0 = 0x80040000u;
            c.V0 = context.ReadU32(c.V0+0xffffc7b8u);
            c.A1 = 0x2u;
            c.RA = 0x8019E120u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffffu;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                c.A0 = c.S0;
                c.RA = 0x8019E13Cu;
                DestroyEntity_bo3(c, m);
                c.RA = context.ReadU32(c.SP + 0x18u);
                c.S1 = context.ReadU32(c.SP + 0x14u);
                c.S0 = context.ReadU32(c.SP + 0x10u);
                c.SP = c.SP + 0x20u;
                return;
            }
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            c.V0 = context.ReadU32(c.S0 + 0x34u);
            // 0xC0800000 sets two high bits besides the 0x800000 bit the other two variants set.
            c.V1 = 0xc0800000u;
            context.WriteU32(c.S0 + 0x64u, c.A0);
            context.WriteU32(c.S0 + 0x7cu, c.A1);
            c.V0 = c.V0 | c.V1;
            context.WriteU32(c.S0 + 0x34u, c.V0);
            if (c.A1 != 0x0u) {
                // A nonzero 0x30 halfword selects 0x0F, 0x82 and 0x9D for 0x1A, 0x24/0x0C and
                // 0x30/0x18; zero selects 0x0E, 0xE9 and 0xF7.
                c.A3 = c.S1 & 0xffffu;
                c.T3 = 0xfu;
                c.A2 = 0x82u;
                c.A0 = 0x9du;
                c.T2 = 0xeu;
                c.V1 = 0xe9u;
                c.V0 = 0xf7u;
                c.T1 = 0x62u;
                c.T0 = 0x8u;
                do {
                    Interrupts.Poll(c, m);
                    if (c.A3 != 0x0u) {
                        context.WriteU16(c.A1 + 0x1au, (ushort)c.T3);
                        context.WriteU8(c.A1 + 0x24u, (byte)c.A2);
                        context.WriteU8(c.A1 + 0xcu, (byte)c.A2);
                        context.WriteU8(c.A1 + 0x30u, (byte)c.A0);
                        context.WriteU8(c.A1 + 0x18u, (byte)c.A0);
                    } else {
                        context.WriteU16(c.A1 + 0x1au, (ushort)c.T2);
                        context.WriteU8(c.A1 + 0x24u, (byte)c.V1);
                        context.WriteU8(c.A1 + 0xcu, (byte)c.V1);
                        context.WriteU8(c.A1 + 0x30u, (byte)c.V0);
                        context.WriteU8(c.A1 + 0x18u, (byte)c.V0);
                    }
                    context.WriteU16(c.A1 + 0x26u, (ushort)c.T1);
                    context.WriteU16(c.A1 + 0x32u, (ushort)c.T0);
                    c.A1 = context.ReadU32(c.A1);
                } while (c.A1 != 0x0u);
            }
        }
        c.V0 = context.ReadU32(c.S0 + 0x84u);
        c.A1 = context.ReadU32(c.S0 + 0x7cu);
        // The same 0..13 counter as func_8019DE08; here it only feeds 0x0E as counter + 0xB0.
        c.V0 = c.V0 + 0x1u;
        context.WriteU32(c.S0 + 0x84u, c.V0);
        c.V0 = (uint)((int)c.V0 < 0xe ? 1 : 0);
        if (c.V0 == 0x0u) {
            context.WriteU32(c.S0 + 0x84u, 0x0u);
        }
        // A negative height at entity+0x6 skips every node write except the final loop, which then
        // sets 8 on every node.
        c.A3 = (uint)(short)context.ReadU16(c.S0 + 0x6u);
        c.A0 = 0x80070000u;
        c.A0 = (uint)(short)context.ReadU16(c.A0+0x3092u);
        if ((int)c.A3 >= 0) {
            c.V0 = c.A0;
            // A0 becomes the y global mod 32, truncated toward zero. If that plus the height
            // reaches 97, the first height is cut to 96 - A0 and T0 keeps the rest: global 40 and
            // height 120 give 8, a first height of 88 and T0 = 32.
            if ((int)c.A0 < 0) {
                c.V0 = c.A0 + 0x1fu;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 << 5;
            c.A0 = c.A0 - c.V0;
            c.V0 = context.ReadU32(c.S0 + 0x84u);
            c.T1 = c.V0 + 0xb0u;
            c.V0 = c.A0 + c.A3;
            c.V0 = (uint)((int)c.V0 < 0x61 ? 1 : 0);
            if (c.V0 != 0x0u) {
                c.V0 = c.A3;
            } else {
                c.V0 = 0x60u;
                c.V0 = c.V0 - c.A0;
            }
            c.T0 = c.A3 - c.V0;
            c.A3 = c.V0;
            context.WriteU16(c.A1 + 0xeu, (ushort)c.T1);
            // x is the signed halfword at entity+0x2. A nonzero S1 spans x-13..x+14 with a start
            // byte of A0 + 4; zero spans x-7..x+7 with A0 + 0x84, the low byte of A0 - 0x7C.
            c.V1 = (uint)(short)context.ReadU16(c.S0 + 0x2u);
            if (c.S1 != 0x0u) {
                c.V0 = c.A0 + 0x4u;
                context.WriteU8(c.A1 + 0x19u, (byte)c.V0);
                context.WriteU8(c.A1 + 0xdu, (byte)c.V0);
                c.V0 = 0x73u;
                context.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                c.A0 = c.V1 - 0xdu;
                c.V1 = c.V1 + 0xeu;
            } else {
                c.V0 = c.A0 - 0x7cu;
                context.WriteU8(c.A1 + 0x19u, (byte)c.V0);
                context.WriteU8(c.A1 + 0xdu, (byte)c.V0);
                c.V0 = 0x73u;
                context.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                c.A0 = c.V1 - 0x7u;
                c.V1 = c.V1 + 0x7u;
            }
            context.WriteU16(c.A1 + 0x2cu, (ushort)c.V1);
            context.WriteU16(c.A1 + 0x14u, (ushort)c.V1);
            c.A2 = c.A0;
            // The 0x31/0x25 bytes are the start byte read back from 0x0D plus the first height;
            // with S1 set and the numbers above, they run from 12 to 100.
            c.V0 = context.ReadU8(c.A1 + 0xdu);
            c.V1 = c.A3;
            context.WriteU16(c.A1 + 0x20u, (ushort)c.A2);
            context.WriteU16(c.A1 + 0x8u, (ushort)c.A2);
            context.WriteU16(c.A1 + 0x16u, (ushort)0x0u);
            context.WriteU16(c.A1 + 0xau, (ushort)0x0u);
            context.WriteU16(c.A1 + 0x2eu, (ushort)c.V1);
            context.WriteU16(c.A1 + 0x22u, (ushort)c.V1);
            c.V0 = c.V0 + c.A3;
            context.WriteU8(c.A1 + 0x31u, (byte)c.V0);
            context.WriteU8(c.A1 + 0x25u, (byte)c.V0);
            c.A1 = context.ReadU32(c.A1);
            // The second node, filled only after a split, covers rows from the first height to the
            // full height with the same left and right x, and bytes from 4 or 0x84 up by T0.
            if (c.T0 != 0x0u) {
                context.WriteU16(c.A1 + 0xeu, (ushort)c.T1);
                if (c.S1 != 0x0u) {
                    c.V1 = c.T0 + 0x4u;
                    c.A0 = c.A0 + 0x1bu;
                    c.V0 = 0x4u;
                } else {
                    c.V1 = c.T0 - 0x7cu;
                    c.A0 = c.A0 + 0xeu;
                    c.V0 = 0x84u;
                }
                context.WriteU8(c.A1 + 0x19u, (byte)c.V0);
                context.WriteU8(c.A1 + 0xdu, (byte)c.V0);
                c.V0 = 0x73u;
                context.WriteU8(c.A1 + 0x31u, (byte)c.V1);
                context.WriteU8(c.A1 + 0x25u, (byte)c.V1);
                context.WriteU16(c.A1 + 0x20u, (ushort)c.A2);
                context.WriteU16(c.A1 + 0x8u, (ushort)c.A2);
                context.WriteU16(c.A1 + 0x2cu, (ushort)c.A0);
                context.WriteU16(c.A1 + 0x14u, (ushort)c.A0);
                context.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                c.V1 = c.A3 + c.T0;
                c.V0 = c.A3;
                context.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
                context.WriteU16(c.A1 + 0xau, (ushort)c.V0);
                context.WriteU16(c.A1 + 0x2eu, (ushort)c.V1);
                context.WriteU16(c.A1 + 0x22u, (ushort)c.V1);
                c.A1 = context.ReadU32(c.A1);
            }
        }
        // Nodes not written above get 8 at 0x32.
        c.V0 = 0x8u;
        while (c.A1 != 0x0u) {
            Interrupts.Poll(c, m);
            context.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
            c.A1 = context.ReadU32(c.A1);
        }
        c.RA = context.ReadU32(c.SP + 0x18u);
        c.S1 = context.ReadU32(c.SP + 0x14u);
        c.S0 = context.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }
}
