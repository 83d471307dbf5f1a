/*
 * Draws repeating background strips for two entity kinds and passes a third entity through a hook.
 * Each drawing routine has a public wrapper that saves the callee-saved emulated registers in a
 * stack frame, calls a private body, then restores them, so the body can return early from any
 * point. When the halfword at entity+44 is zero, a body first initializes the entity, gets a chain
 * of 52-byte records through an indirect call, and stores the chain head at entity+124. On each
 * call it then projects one or more points through the geometry calls and rewrites records along
 * the chain as horizontal strips until x reaches 320. Records left over get 8 at +50. All state
 * moves through CpuContext registers and emulated memory.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

public static partial class SoTN_no3 {

/// <summary>
/// Reserves a 136-byte frame and saves RA, FP and S0–S7 at SP+96..132. S4 is saved before A0, the
/// entity pointer, is copied into it, and the body reads the entity through S4. The body uses
/// SP+24..83 as scratch: the vector at +24/+28/+32, the matrix at +40, and the projection outputs
/// at +72/+76/+80. Restoring here, after the body returns, keeps every early return in the body
/// balanced.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBackgroundBushes_no3(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    c.SP -= 136;
    a.WriteU32(c.SP + 112, c.S4);
    c.S4 = c.A0;
    a.WriteU32(c.SP + 132, c.RA);
    a.WriteU32(c.SP + 128, c.FP);
    a.WriteU32(c.SP + 124, c.S7);
    a.WriteU32(c.SP + 120, c.S6);
    a.WriteU32(c.SP + 116, c.S5);
    a.WriteU32(c.SP + 108, c.S3);
    a.WriteU32(c.SP + 104, c.S2);
    a.WriteU32(c.SP + 100, c.S1);
    a.WriteU32(c.SP + 96, c.S0);
    EntityBackgroundBushesBody_no3(c, m, a);
    c.RA = a.ReadU32(c.SP + 132);
    c.FP = a.ReadU32(c.SP + 128);
    c.S7 = a.ReadU32(c.SP + 124);
    c.S6 = a.ReadU32(c.SP + 120);
    c.S5 = a.ReadU32(c.SP + 116);
    c.S4 = a.ReadU32(c.SP + 112);
    c.S3 = a.ReadU32(c.SP + 108);
    c.S2 = a.ReadU32(c.SP + 104);
    c.S1 = a.ReadU32(c.SP + 100);
    c.S0 = a.ReadU32(c.SP + 96);
    c.SP = c.SP + 136;
}

private static void EntityBackgroundBushesBody_no3(CpuContext c, IMemory m, PSMemory a) {
    // A zero halfword at entity+44 runs setup before drawing. RA is loaded with the return address
    // of each emulated call just before that call.
    c.V0 = a.ReadU16(c.S4 + 44);
    if (c.V0 == 0) {
        c.A0 = 0x80180000 + 2840;
        c.RA = 0x801B8AC4;
        InitializeEntity_no3(c, m);
        // Calls the routine whose address is stored at 0x80040000-14408, with A0=4 and A1=72. The
        // low 16 bits of its result are sign-extended. A result of -1 destroys the entity and
        // returns without drawing.
        c.A0 = (uint)(4);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32((uint)(c.V0 - 14408));
        c.A1 = (uint)(72);
        c.RA = 0x801B8ADC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)(((int) (c.V0)) >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.A0 = c.S4;
            c.RA = 0x801B8AF8;
            DestroyEntity_no3(c, m);
            return;
        }
        // Turns the index into a byte offset of index*52: i*2+i = 3i, shifted left 2 gives 12i,
        // plus i gives 13i, shifted left 2 gives 52i. For example, index 5 gives offset 260 into
        // the table at 0x80080000+28652.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000 + 28652;
        c.S1 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = a.ReadU32(c.S4 + 52);
        c.V1 = 0x800000;
        // The index is kept at +100 and the chain head at +124, and bit 0x800000 is set in the
        // word at +52.
        a.WriteU32(c.S4 + 100, c.A0);
        a.WriteU32(c.S4 + 124, c.S1);
        c.V0 = c.V0 | c.V1;
        if (c.S1 == 0) {
            a.WriteU32(c.S4 + 52, c.V0);
        } else {
            a.WriteU32(c.S4 + 52, c.V0);
            c.V1 = (uint)(15);
            c.V0 = (uint)(8);
            // Each record starts with the address of the next, and a zero link ends the chain.
            // Every record gets 15 at +26 and 8 at +50.
            do {
                Interrupts.Poll(c, m);
                a.WriteU16(c.S1 + 26, (ushort)(c.V1));
                a.WriteU16(c.S1 + 50, (ushort)(c.V0));
                c.S1 = a.ReadU32(c.S1);
            } while (c.S1 != 0);
        }
    }
    // Sets screen distance 1024 and geometry offset (128, signed halfword at entity+6). The
    // rotation is built from the table at 0x80180000+4584 into the matrix at SP+40.
    c.A0 = (uint)(1024);
    c.RA = 0x801B8B60;
    SoTN_main.SetGeomScreen(c, m);
    c.A1 = (uint)(((short) (a.ReadU16(c.S4 + 6))));
    c.A0 = (uint)(128);
    c.RA = 0x801B8B6C;
    SoTN_main.SetGeomOffset(c, m);
    c.A0 = 0x80180000 + 4584;
    c.S0 = (uint)(c.SP + 40);
    c.A1 = c.S0;
    c.RA = 0x801B8B80;
    SoTN_main.RotMatrix(c, m);
    c.A0 = c.S0;
    c.RA = 0x801B8B88;
    SoTN_main.SetRotMatrix(c, m);
    // Vector x is entity+2 minus 512 when halfword +48 is nonzero, and plus 512 when it is zero.
    // Vector y at SP+28 is zero for every layer.
    c.V0 = a.ReadU16(c.S4 + 48);
    if (c.V0 != 0) {
        c.V0 = (uint)(((short) (a.ReadU16(c.S4 + 2))));
        c.V0 = (uint)((int)c.V0 - 512);
    } else {
        c.V0 = (uint)(((short) (a.ReadU16(c.S4 + 2))));
        c.V0 = (uint)((int)c.V0 + 512);
    }
    a.WriteU32(c.SP + 24, c.V0);
    // Sets up cursors for four layers (S3 = 0..3). S6 steps 8 bytes per layer through the table at
    // +4512, whose first halfword is the depth, and S2 points 2 bytes into the same entry. S5
    // steps through 4-byte pointers at +4544 to per-layer piece lists. S7 starts at -8 and grows
    // by 4. FP holds 2. S1 is the record cursor and carries across layers.
    c.S6 = 0x80180000 + 4512;
    c.S5 = 0x80180000 + 4544;
    c.S3 = (uint)(0);
    c.FP = (uint)(2);
    c.S2 = (uint)(c.S6 + 2);
    c.S7 = unchecked((uint)(-8));
    a.WriteU32(c.SP + 28, 0);
    c.S1 = a.ReadU32(c.S4 + 124);
    while (true) {
        Interrupts.Poll(c, m);
        // For each layer, z = layer depth + 1024 is written to SP+32 before TransMatrix, and the
        // same point is projected. Only the low halfword at SP+72, the screen x, is used.
        c.S0 = (uint)(c.SP + 40);
        c.A0 = c.S0;
        c.V0 = (uint)(((short) (a.ReadU16(c.S6))));
        c.A1 = (uint)(c.SP + 24);
        c.V0 = (uint)((int)c.V0 + 1024);
        a.WriteU32(c.SP + 32, c.V0);
        c.RA = 0x801B8BF8;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801B8C00;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 0x80180000 + 4584;
        c.A1 = (uint)(c.SP + 72);
        c.A2 = (uint)(c.SP + 76);
        c.A3 = (uint)(c.SP + 80);
        c.RA = 0x801B8C18;
        SoTN_main.RotTransPers(c, m);
        c.V1 = (uint)(((short) (a.ReadU16(c.SP + 72))));
        // Divides the screen x by the layer's repeat width, the signed halfword at S2+4.
        // int.MinValue / -1 is handled separately because C# would throw. A zero divisor, or that
        // pair, calls Bios.Break.
        c.A0 = (uint)(((short) (a.ReadU16(c.S2 + 4))));
        if (c.A0 != 0) {
            if (c.V1 == 0x80000000 && c.A0 == uint.MaxValue) {
                c.LO = 0x80000000;
                c.HI = 0;
            } else {
                c.LO = (uint)((int)c.V1 / (int)c.A0);
                c.HI = (uint)((int)c.V1 % (int)c.A0);
            }
        }
        if (c.A0 == 0) {
            Bios.Break(c, m);
        }
        c.At = uint.MaxValue;
        if (c.A0 != c.At) {
            c.At = 0x80000000;
        } else {
            c.At = 0x80000000;
            if (c.V1 == c.At) {
                Bios.Break(c, m);
            }
        }
        // A3 = remainder - width, so the first piece starts at or left of x=0. For x=100 and width
        // 64, 100%64 is 36 and A3 is -28. C# remainder keeps the dividend's sign, so x=-10 gives
        // -10 and A3 is -74.
        c.V0 = c.HI;
        c.A2 = a.ReadU32(c.S5);
        c.T0 = a.ReadU16(c.S4 + 6);
        c.V0 = (uint)((int)c.V0 - (int)c.A0);
        c.A3 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int) (c.V0)) >> 16);
        // Pieces are laid while A3, read as a signed 16-bit value, stays below 320. The same test
        // is repeated after each advance.
        c.V0 = (uint)(((int)(c.V0)) < 320 ? 1 : 0);
        if (c.V0 != 0) {
            c.T1 = c.S7;
            do {
                Interrupts.Poll(c, m);
                // The piece id, a signed halfword from the list, indexes 4-byte entries at
                // 0x80180000+4416 that hold bytes b0..b3. b0 goes to +12/+36 and b0+b2 to +24/+48.
                // b1 goes to +13/+25 and b1+b3 to +37/+49.
                c.V0 = (uint)(((short) (a.ReadU16(c.A2))));
                c.A1 = 0x80180000 + 4416;
                c.V0 = c.V0 << 2;
                c.A1 = (uint)((int)c.V0 + (int)c.A1);
                c.V0 = a.ReadU8(c.A1);
                a.WriteU8(c.S1 + 36, (byte)(c.V0));
                a.WriteU8(c.S1 + 12, (byte)(c.V0));
                c.V1 = a.ReadU8(c.A1 + 2);
                c.V0 = c.V0 + c.V1;
                a.WriteU8(c.S1 + 48, (byte)(c.V0));
                a.WriteU8(c.S1 + 24, (byte)(c.V0));
                c.V0 = a.ReadU8(c.A1 + 1);
                a.WriteU8(c.S1 + 25, (byte)(c.V0));
                a.WriteU8(c.S1 + 13, (byte)(c.V0));
                c.V1 = a.ReadU8(c.A1 + 3);
                c.V0 = c.V0 + c.V1;
                a.WriteU8(c.S1 + 49, (byte)(c.V0));
                a.WriteU8(c.S1 + 37, (byte)(c.V0));
                c.V0 = a.ReadU8(c.A1 + 2);
                c.V0 = c.V0 >> 1;
                // Horizontal edges are centred on A3: +8/+32 get A3 - b2/2 and +20/+44 get A3 +
                // b2/2, so b2=40 at A3=100 gives 80 and 120. +34/+46 get T0, the entity+6
                // halfword, and +10/+22 get T0 - b3.
                c.V0 = (uint)((int)c.A3 - (int)c.V0);
                a.WriteU16(c.S1 + 32, (ushort)(c.V0));
                a.WriteU16(c.S1 + 8, (ushort)(c.V0));
                c.V0 = a.ReadU8(c.A1 + 2);
                c.V0 = c.V0 >> 1;
                c.V0 = (uint)((int)c.V0 + (int)c.A3);
                a.WriteU16(c.S1 + 44, (ushort)(c.V0));
                a.WriteU16(c.S1 + 20, (ushort)(c.V0));
                c.V0 = a.ReadU8(c.A1 + 3);
                a.WriteU16(c.S1 + 46, (ushort)(c.T0));
                a.WriteU16(c.S1 + 34, (ushort)(c.T0));
                c.V0 = (uint)((int)c.T0 - (int)c.V0);
                a.WriteU16(c.S1 + 22, (ushort)(c.V0));
                a.WriteU16(c.S1 + 10, (ushort)(c.V0));
                // +14 and +38 come from the layer entry's halfwords at S2+2 and S2. +50 gets 2,
                // unlike the 8 written to leftover records at the end.
                c.V0 = a.ReadU16(c.S2 + 2);
                a.WriteU16(c.S1 + 14, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S2);
                a.WriteU16(c.S1 + 50, (ushort)(c.FP));
                a.WriteU16(c.S1 + 38, (ushort)(c.V0));
                c.S1 = a.ReadU32(c.S1);
                // Running out of records ends the whole routine at once. Later layers and the
                // final pass that writes 8 are skipped.
                if (c.S1 == 0) {
                    c.A2 = (uint)(c.A2 + 2);
                    return;
                }
                c.A2 = (uint)(c.A2 + 2);
                // Layers 2 and 3 (S3 >= 2) stack a second record on each piece. It has the same
                // centre A3, its bottom at T0 minus the first piece's b3, and its height from the
                // fixed table at 0x80180000+4440.
                c.V0 = (uint)(((int)(c.S3)) < 2 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = a.ReadU8(c.A1 + 3);
                    c.A1 = 0x80180000 + 4440;
                    c.V0 = a.ReadU8(c.A1);
                    a.WriteU8(c.S1 + 36, (byte)(c.V0));
                    a.WriteU8(c.S1 + 12, (byte)(c.V0));
                    c.V1 = 0x80180000 + 4441;
                    c.V1 = a.ReadU8(c.V1 + 1);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(c.S1 + 48, (byte)(c.V0));
                    a.WriteU8(c.S1 + 24, (byte)(c.V0));
                    c.V0 = 0x80180000 + 4441;
                    c.V0 = a.ReadU8(c.V0);
                    a.WriteU8(c.S1 + 25, (byte)(c.V0));
                    a.WriteU8(c.S1 + 13, (byte)(c.V0));
                    c.V1 = 0x80180000 + 4443;
                    c.V1 = a.ReadU8(c.V1);
                    // T1 is S7 at layer start: 0 for layer 2 and 4 for layer 3. Width and height
                    // come from 4442/4443 or 4446/4447, while the bytes at +12..+49 always use
                    // 4440..4443.
                    c.A1 = (uint)((int)c.T1 + (int)c.A1);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(c.S1 + 49, (byte)(c.V0));
                    a.WriteU8(c.S1 + 37, (byte)(c.V0));
                    c.V0 = a.ReadU8(c.A1 + 2);
                    c.V0 = c.V0 >> 1;
                    c.V0 = (uint)((int)c.A3 - (int)c.V0);
                    a.WriteU16(c.S1 + 32, (ushort)(c.V0));
                    a.WriteU16(c.S1 + 8, (ushort)(c.V0));
                    c.V0 = a.ReadU8(c.A1 + 2);
                    c.A0 = (uint)((int)c.T0 - (int)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V0 = (uint)((int)c.V0 + (int)c.A3);
                    a.WriteU16(c.S1 + 44, (ushort)(c.V0));
                    a.WriteU16(c.S1 + 20, (ushort)(c.V0));
                    c.V1 = a.ReadU8(c.A1 + 3);
                    c.V0 = c.A0;
                    a.WriteU16(c.S1 + 46, (ushort)(c.V0));
                    a.WriteU16(c.S1 + 34, (ushort)(c.V0));
                    c.V0 = (uint)(23);
                    a.WriteU16(c.S1 + 14, (ushort)(c.V0));
                    c.V0 = (uint)(((int)(c.S3)) < 3 ? 1 : 0);
                    c.A0 = (uint)((int)c.A0 - (int)c.V1);
                    a.WriteU16(c.S1 + 22, (ushort)(c.A0));
                    // +14 ends up as 23 on layer 2 and 73 on layer 3.
                    if (c.V0 != 0) {
                        a.WriteU16(c.S1 + 10, (ushort)(c.A0));
                    } else {
                        a.WriteU16(c.S1 + 10, (ushort)(c.A0));
                        c.V0 = (uint)(73);
                        a.WriteU16(c.S1 + 14, (ushort)(c.V0));
                    }
                    c.V0 = a.ReadU16(c.S2);
                    a.WriteU16(c.S1 + 50, (ushort)(c.FP));
                    a.WriteU16(c.S1 + 38, (ushort)(c.V0));
                    c.S1 = a.ReadU32(c.S1);
                    if (c.S1 == 0) {
                        return;
                    }
                }
                // The list alternates a piece id and an x advance. The halfword after the id is
                // added to A3, and the next one is the following id. An id of -1 resets the cursor
                // to the list head from S5, so the pattern repeats. For example, an advance of 48
                // from A3=-28 gives 20.
                c.V0 = a.ReadU16(c.A2);
                c.A2 = (uint)(c.A2 + 2);
                c.V1 = (uint)(((short) (a.ReadU16(c.A2))));
                c.A0 = (uint)((int)c.A3 + (int)c.V0);
                c.V0 = uint.MaxValue;
                if (c.V1 != c.V0) {
                    c.A3 = c.A0;
                } else {
                    c.A3 = c.A0;
                    c.A2 = a.ReadU32(c.S5);
                }
                c.V0 = c.A0 << 16;
                c.V0 = (uint)(((int) (c.V0)) >> 16);
                c.V0 = (uint)(((int)(c.V0)) < 320 ? 1 : 0);
            } while (c.V0 != 0);
        }
        // Advances every layer cursor and leaves the loop after the fourth layer.
        c.S7 = (uint)((int)c.S7 + 4);
        c.S3 = (uint)((int)c.S3 + 1);
        c.S5 = (uint)((int)c.S5 + 4);
        c.S2 = (uint)((int)c.S2 + 8);
        c.V0 = (uint)(((int)(c.S3)) < 4 ? 1 : 0);
        if (c.V0 == 0) {
            break;
        }
        c.S6 = (uint)((int)c.S6 + 8);
    }
    c.S6 = (uint)((int)c.S6 + 8);
    // Records that no layer reached get 8 at +50.
    if (c.S1 == 0) {
        c.V0 = (uint)(8);
    } else {
        c.V0 = (uint)(8);
        do {
            Interrupts.Poll(c, m);
            a.WriteU16(c.S1 + 50, (ushort)(c.V0));
            c.S1 = a.ReadU32(c.S1);
        } while (c.S1 != 0);
    }
}

/// <summary>
/// Uses the same frame pattern as the bushes wrapper, with a 112-byte frame. It saves RA and S0–S3
/// and keeps the entity pointer from A0 in S2.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBackgroundTrees_no3(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    c.SP -= 112;
    a.WriteU32(c.SP + 96, c.S2);
    c.S2 = c.A0;
    a.WriteU32(c.SP + 104, c.RA);
    a.WriteU32(c.SP + 100, c.S3);
    a.WriteU32(c.SP + 92, c.S1);
    a.WriteU32(c.SP + 88, c.S0);
    EntityBackgroundTreesBody_no3(c, m, a);
    c.RA = a.ReadU32(c.SP + 104);
    c.S3 = a.ReadU32(c.SP + 100);
    c.S2 = a.ReadU32(c.SP + 96);
    c.S1 = a.ReadU32(c.SP + 92);
    c.S0 = a.ReadU32(c.SP + 88);
    c.SP = c.SP + 112;
}

private static void EntityBackgroundTreesBody_no3(CpuContext c, IMemory m, PSMemory a) {
    c.V0 = a.ReadU16(c.S2 + 44);
    if (c.V0 == 0) {
        c.A0 = 0x80180000 + 2840;
        c.RA = 0x801B8F0C;
        InitializeEntity_no3(c, m);
        // Runs the same allocation as the bushes setup, but with A1=32. A result of -1 destroys
        // the entity; otherwise index*52 locates the chain head stored at +124.
        c.A0 = (uint)(4);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32((uint)(c.V0 - 14408));
        c.A1 = (uint)(32);
        c.RA = 0x801B8F24;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)(((int) (c.V0)) >> 16);
        c.V0 = uint.MaxValue;
        if (c.A1 != c.V0) {
            c.V0 = c.A1 << 1;
        } else {
            c.V0 = c.A1 << 1;
            c.A0 = c.S2;
            c.RA = 0x801B8F40;
            DestroyEntity_no3(c, m);
            return;
        }
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000 + 28652;
        c.A0 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = a.ReadU32(c.S2 + 52);
        c.V1 = 0x800000;
        a.WriteU32(c.S2 + 100, c.A1);
        a.WriteU32(c.S2 + 124, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A0 == 0) {
            a.WriteU32(c.S2 + 52, c.V0);
        } else {
            a.WriteU32(c.S2 + 52, c.V0);
            // Every record gets fixed values: 15 at +26, 191/255 at +12/+36 and +24/+48, 128/184
            // at +13/+25 and +37/+49, 90 at +38 and 8 at +50. +14 gets the halfword from the table
            // at 0x80180000+4576, chosen by the low 4 bits of entity+48; index 3 reads offset 6.
            c.T3 = (uint)(15);
            c.T2 = 0x80180000 + 4576;
            c.A3 = (uint)(191);
            c.A2 = (uint)(255);
            c.A1 = (uint)(128);
            c.V1 = (uint)(184);
            c.T1 = (uint)(90);
            c.T0 = (uint)(8);
            do {
                Interrupts.Poll(c, m);
                a.WriteU16(c.A0 + 26, (ushort)(c.T3));
                c.V0 = a.ReadU16(c.S2 + 48);
                c.V0 = c.V0 & 15;
                c.V0 = c.V0 << 1;
                c.V0 = (uint)((int)c.V0 + (int)c.T2);
                c.V0 = a.ReadU16(c.V0);
                a.WriteU8(c.A0 + 36, (byte)(c.A3));
                a.WriteU8(c.A0 + 12, (byte)(c.A3));
                a.WriteU8(c.A0 + 48, (byte)(c.A2));
                a.WriteU8(c.A0 + 24, (byte)(c.A2));
                a.WriteU8(c.A0 + 25, (byte)(c.A1));
                a.WriteU8(c.A0 + 13, (byte)(c.A1));
                a.WriteU8(c.A0 + 49, (byte)(c.V1));
                a.WriteU8(c.A0 + 37, (byte)(c.V1));
                a.WriteU16(c.A0 + 38, (ushort)(c.T1));
                a.WriteU16(c.A0 + 50, (ushort)(c.T0));
                a.WriteU16(c.A0 + 14, (ushort)(c.V0));
                c.A0 = a.ReadU32(c.A0);
            } while (c.A0 != 0);
        }
    }
    // The low 4 bits of entity+48 select a 4-byte entry at 0x80180000+4560. Its first signed
    // halfword is the depth offset kept in S3. Its second, at +4562, is a horizontal shift applied
    // after projection.
    c.V0 = a.ReadU16(c.S2 + 48);
    c.V0 = c.V0 & 15;
    c.V0 = c.V0 << 2;
    c.At = 0x80180000;
    c.At = (uint)((int)c.At + (int)c.V0);
    c.S3 = (uint)(((short) (a.ReadU16(c.At + 4560))));
    c.A0 = (uint)(1024);
    c.RA = 0x801B9020;
    SoTN_main.SetGeomScreen(c, m);
    c.V0 = a.ReadU16(c.S2 + 48);
    c.V0 = c.V0 & 256;
    // Setting bit 0x100 of entity+48 makes the geometry offset y 152 instead of 128.
    if (c.V0 != 0) {
        c.A0 = (uint)(128);
        c.A1 = (uint)(152);
    } else {
        c.A0 = (uint)(128);
        c.A1 = (uint)(128);
    }
    c.RA = 0x801B9050;
    SoTN_main.SetGeomOffset(c, m);
    c.S1 = 0x80180000 + 4592;
    c.A0 = c.S1;
    c.S0 = (uint)(c.SP + 40);
    c.A1 = c.S0;
    c.RA = 0x801B9068;
    SoTN_main.RotMatrix(c, m);
    c.A0 = c.S0;
    // The vector is (entity+2 - 128, entity+6 - 128, S3 + 1024) at SP+24..32. The point at
    // 0x80180000+4592 that built the rotation is also the one projected.
    c.V0 = (uint)(((short) (a.ReadU16(c.S2 + 2))));
    c.A1 = (uint)(c.SP + 24);
    c.V0 = (uint)((int)c.V0 - 128);
    a.WriteU32(c.SP + 24, c.V0);
    c.V0 = (uint)(((short) (a.ReadU16(c.S2 + 6))));
    c.V1 = (uint)((int)c.S3 + 1024);
    a.WriteU32(c.SP + 32, c.V1);
    c.V0 = (uint)((int)c.V0 - 128);
    a.WriteU32(c.SP + 28, c.V0);
    c.RA = 0x801B9094;
    SoTN_main.TransMatrix(c, m);
    c.A0 = c.S0;
    c.RA = 0x801B909C;
    SoTN_main.SetRotMatrix(c, m);
    c.A0 = c.S0;
    c.RA = 0x801B90A4;
    SoTN_main.SetTransMatrix(c, m);
    c.A0 = c.S1;
    c.A1 = (uint)(c.SP + 72);
    c.A2 = (uint)(c.SP + 76);
    c.A3 = (uint)(c.SP + 80);
    c.RA = 0x801B90B8;
    SoTN_main.RotTransPers(c, m);
    // The low halfword of the packed result is screen x, taken unsigned. The high halfword is
    // screen y, sign-extended.
    c.V0 = a.ReadU32(c.SP + 72);
    c.A1 = c.V0 & 65535;
    c.V1 = c.A1;
    if ((int)c.A1 >= 0) {
        c.A2 = (uint)(((int) (c.V0)) >> 16);
    } else {
        c.A2 = (uint)(((int) (c.V0)) >> 16);
        c.V1 = (uint)((int)c.A1 + 63);
    }
    // x - ((x>>6)<<6) leaves x mod 64. Because x is the unsigned 16-bit value, screen x -10
    // (65526) gives 54, the floor modulo. Subtracting 64 and the shift gives the first left edge:
    // x=100 with shift 10 gives 36-64-10 = -38.
    c.V0 = (uint)(((int) (c.V1)) >> 6);
    c.V0 = c.V0 << 6;
    c.A1 = (uint)((int)c.A1 - (int)c.V0);
    c.V0 = a.ReadU16(c.S2 + 48);
    c.A1 = (uint)((int)c.A1 - 64);
    c.V0 = c.V0 & 15;
    c.V0 = c.V0 << 2;
    c.At = 0x80180000;
    c.At = (uint)((int)c.At + (int)c.V0);
    c.V0 = (uint)(((short) (a.ReadU16(c.At + 4562))));
    c.A0 = a.ReadU32(c.S2 + 124);
    c.A1 = (uint)((int)c.A1 - (int)c.V0);
    // Lays strips 64 wide, each with left V1, right A1, top screen y - 56, bottom screen y, and 2
    // at +50. The width test follows each write, so the strip whose right edge first reaches 320
    // is still drawn. Starting at -38, the right edges are 26, 90, 154, 218, 282 and 346, which is
    // six strips.
    c.V0 = (uint)(((int)(c.A1)) < 320 ? 1 : 0);
    if (c.V0 == 0) {
        c.V1 = c.A1;
    } else {
        c.V1 = c.A1;
        c.A3 = c.A2;
        c.A2 = (uint)((int)c.A2 - 56);
        c.T0 = (uint)(2);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.A1 + 64);
            c.A1 = c.V0;
            c.V0 = c.A1;
            a.WriteU16(c.A0 + 44, (ushort)(c.V0));
            a.WriteU16(c.A0 + 20, (ushort)(c.V0));
            c.V0 = (uint)(((int)(c.A1)) < 320 ? 1 : 0);
            a.WriteU16(c.A0 + 32, (ushort)(c.V1));
            a.WriteU16(c.A0 + 8, (ushort)(c.V1));
            a.WriteU16(c.A0 + 22, (ushort)(c.A2));
            a.WriteU16(c.A0 + 10, (ushort)(c.A2));
            a.WriteU16(c.A0 + 46, (ushort)(c.A3));
            a.WriteU16(c.A0 + 34, (ushort)(c.A3));
            a.WriteU16(c.A0 + 50, (ushort)(c.T0));
            c.A0 = a.ReadU32(c.A0);
            if (c.V0 == 0) {
                break;
            }
            c.V1 = c.A1;
        }
        c.V1 = c.A1;
    }
    // Records left after the strips get 8 at +50.
    if (c.A0 == 0) {
        c.V0 = (uint)(8);
    } else {
        c.V0 = (uint)(8);
        do {
            Interrupts.Poll(c, m);
            a.WriteU16(c.A0 + 50, (ushort)(c.V0));
            c.A0 = a.ReadU32(c.A0);
        } while (c.A0 != 0);
    }
}

/// <summary>
/// PreHook.Run receives the widescreen hook. A false result skips the implementation entirely;
/// otherwise EntityTransparentWater_no3_Impl runs with the same context and memory.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityTransparentWater_no3(CpuContext c, IMemory m) {
    if (!PreHook.Run(WidescreenPatch.TransparentWaterWide_no3Hook, c, m)) return;
    EntityTransparentWater_no3_Impl(c, m);
}


}
