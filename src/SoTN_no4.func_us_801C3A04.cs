/*
 * Three per-frame update routines, each working on an entity whose address arrives in A0 and on a
 * linked list of 52-byte nodes. A node's first word links to the next node, and a zero link ends
 * the list. When the halfword at entity+44 is zero, a routine runs InitializeEntity_no4 with its
 * own data address and asks an indirect function pointer for nodes. It stores the returned index
 * at +100 and the node pointer at +124, sets bit 0x800000 in the word at +52, and stamps fixed
 * values and the free marker 8 at +50 into every node; a -1 result destroys the entity. The same
 * call then falls through into the update, which fills free nodes and steps or lays out the live
 * ones, and Interrupts.Poll runs at the top of every loop pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_no4 {
/// <summary>
/// Each update activates up to two free nodes with randomized values, then steps every live node's
/// fixed-point motion and frees it when its countdown reaches zero.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801C3A04(CpuContext c, IMemory m) {
    PSMemory p = (PSMemory)m;
    bool destroyed = false;
    // The 0x30-byte frame holds S0–S6 and RA at offsets 16–44, and the epilogue reloads the same
    // slots, so any extra saved register used here needs its own slot in both places.
    c.SP -= 0x30;
    p.WriteU32(c.SP + 24, c.S2);
    c.S2 = c.A0;
    p.WriteU32(c.SP + 44, c.RA);
    p.WriteU32(c.SP + 40, c.S6);
    p.WriteU32(c.SP + 36, c.S5);
    p.WriteU32(c.SP + 32, c.S4);
    p.WriteU32(c.SP + 28, c.S3);
    p.WriteU32(c.SP + 20, c.S1);
    p.WriteU32(c.SP + 16, c.S0);
    // A zero at +44 selects setup; setup then continues into the update below within the same
    // call.
    c.V0 = p.ReadU16(c.S2 + 44);
    if (c.V0 != 0) {
        // S5 holds 288 on every path into the update, where it becomes 288 minus the signed
        // halfword at 0x80073092 and serves as the base for each new node's +10.
        c.S5 = 288; // 0x120
    } else {
        c.S5 = 288; // 0x120
        c.A0 = 0x80180000;
        c.A0 += 0xBE0; // 0x80180BE0
        c.RA = 0x801C3A4C;
        InitializeEntity_no4(c, m);
        c.A0 = 1;
        p.WriteU16(c.S2 + 84, 0);
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3848);
        c.A1 = 64; // 0x40
        c.RA = 0x801C3A68;
        // This is an indirect call through a pointer read from memory, with A0 = 1 and A1 = 64.
        // Only the low 16 bits of V0 are kept, sign-extended, so 0xFFFF compares equal to -1 and
        // sends the entity to DestroyEntity_no4.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF; // -1
        if (c.A0 != c.V0) {
            // The index is multiplied by 52 through shifts and adds (3x, 12x, 13x, 52x) and added
            // to 0x80086FEC; for example, index 3 gives 0x80086FEC + 156 = 0x80087088.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC; // 0x80086FEC
            c.S0 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S2 + 52);
            c.V1 = 0x800000;
            p.WriteU32(c.S2 + 100, c.A0);
            p.WriteU32(c.S2 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            // Both branches store the flagged word at +52, and the non-zero branch also walks the
            // whole list.
            if (c.S0 == 0) {
                p.WriteU32(c.S2 + 52, c.V0);
            } else {
                p.WriteU32(c.S2 + 52, c.V0);
                c.V1 = 108; // 0x6C
                c.V0 = 8;
                do {
                    Interrupts.Poll(c, m);
                    // Every node starts with 108 at +38 and 8 at +50; the update treats 8 at +50
                    // as free and writes 2 there for a live node.
                    p.WriteU16(c.S0 + 38, (ushort)c.V1);
                    p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.S5 = 288; // 0x120
        } else {
            c.V0 = c.A0 << 1;
            c.A0 = c.S2;
            c.RA = 0x801C3A84;
            // Setting destroyed skips the whole update, so +124 is never read after
            // DestroyEntity_no4.
            DestroyEntity_no4(c, m);
            destroyed = true;
        }
    }
    if (!destroyed) {
        // S1 counts the two fill passes, S4 and S3 hold the constants 128 and 2 written into new
        // nodes, and S6 is the signed halfword at entity+2, the base for +8.
        c.S1 = 0;
        c.S4 = 128; // 0x80
        c.S3 = 2;
        c.S0 = p.ReadU32(c.S2 + 124);
        c.S6 = (uint)(short)p.ReadU16(c.S2 + 2);
        c.V0 = p.ReadU16(c.S2 + 128);
        c.V1 = 0x80070000;
        c.V1 = (uint)(short)p.ReadU16(c.V1 + 0x3092);
        c.V0 = c.V0 + 1;
        c.S5 = (uint)((int)c.S5 - (int)c.V1);
        p.WriteU16(c.S2 + 128, (ushort)c.V0);
        // S0 is not reset between passes. After a break it still points at the node just filled,
        // which now holds 2 at +50, so the second pass resumes there and fills the next free node.
        // If the first pass ran off the end, S0 is zero and the second pass does nothing.
        do {
            Interrupts.Poll(c, m);
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = p.ReadU16(c.S0 + 50);
                    c.V0 = 8;
                    if (c.V1 == c.V0) {
                        p.WriteU8(c.S0 + 5, (byte)c.S4);
                        p.WriteU8(c.S0 + 6, (byte)c.S4);
                        p.WriteU8(c.S0 + 4, (byte)c.S4);
                        c.RA = 0x801C3B3C;
                        SoTN_main.rand(c, m);
                        c.V1 = c.V0;
                        // This takes the signed remainder of rand by 16. Negatives get +15 before
                        // the shift so that division truncates toward zero; 37 gives 37 - 32 = 5,
                        // and +8 becomes 2*5 + S1 + S6.
                        if ((int)c.V1 >= 0) {
                            c.V0 = (uint)((int)c.V0 >> 4);
                        } else {
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V0 = c.V1 + 15;
                            c.V0 = (uint)((int)c.V0 >> 4);
                        }
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V1 - c.V0;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.S1;
                        c.V0 = c.V0 + c.S6;
                        p.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.RA = 0x801C3B6C;
                        SoTN_main.rand(c, m);
                        // +10 gets S5 plus a value from -4 to 3, computed as rand & 7 minus 4.
                        c.V0 = c.V0 & 7;
                        c.V0 = c.V0 - 4;
                        c.V0 = c.S5 + c.V0;
                        p.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.V0 = 0x40000;
                        // Only the low halfwords of the 32-bit accumulators at +16 and +20 are
                        // cleared; their high halfwords are reloaded from +8 and +10 by the step
                        // loop before any add.
                        p.WriteU16(c.S0 + 20, 0);
                        p.WriteU16(c.S0 + 16, 0);
                        p.WriteU8(c.S0 + 13, (byte)c.S3);
                        p.WriteU8(c.S0 + 12, (byte)c.S3);
                        // +28 starts at 0x40000 and +24 at 0; these are the per-step increments
                        // added to the accumulators at +20 and +16.
                        p.WriteU32(c.S0 + 28, c.V0);
                        p.WriteU32(c.S0 + 24, 0);
                        c.RA = 0x801C3B9C;
                        SoTN_main.rand(c, m);
                        // +44 becomes 16384 minus a multiple of 16 up to 0xFF0, so it falls
                        // between 12304 and 16384, and +28 is reduced by it each step.
                        c.V0 = c.V0 & 0xFF0;
                        c.V1 = 16384;
                        c.V1 = c.V1 - c.V0;
                        p.WriteU32(c.S0 + 44, c.V1);
                        c.RA = 0x801C3BB0;
                        SoTN_main.rand(c, m);
                        // +40 is a multiple of 256 from -0xF80 to 0xF80, and +24 is reduced by it
                        // each step.
                        c.V0 = c.V0 & 0x1F00;
                        c.V0 = c.V0 - 0xF80;
                        p.WriteU32(c.S0 + 40, c.V0);
                        c.V0 = 32; // 0x20
                        // 32 at +14 is the step countdown, 2 at +50 marks the node live, and the
                        // break limits each pass to one node.
                        p.WriteU16(c.S0 + 14, (ushort)c.V0);
                        p.WriteU16(c.S0 + 50, (ushort)c.S3);
                        break;
                    }
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Two passes run, with S1 = 0 and then 1, and the same S1 offsets +8 by that amount.
            c.S1 = (uint)((int)c.S1 + 1);
            c.V0 = (int)c.S1 < 2 ? 1u : 0u;
        } while (c.V0 != 0);
        // The stepping pass visits every node, skipping those with 8 at +50.
        c.S0 = p.ReadU32(c.S2 + 124);
        if (c.S0 == 0) {
            c.A3 = 8;
        } else {
            c.A3 = 8;
            c.T0 = 65535; // 0xFFFF
            do {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 50);
                if (c.V0 != c.A3) {
                    c.V0 = p.ReadU16(c.S0 + 10);
                    c.V1 = p.ReadU16(c.S0 + 8);
                    c.A1 = p.ReadU16(c.S0 + 14);
                    // A2 and A0 hold +28 and +24 as they were before this step. +20 gains the old
                    // +28 and +16 gains the old +24; after that, +28 drops by +44 and +24 by +40.
                    // With +28 = 0x40000 and +44 = 0x4000, the first step adds 0x40000 and leaves
                    // 0x3C000.
                    c.A2 = p.ReadU32(c.S0 + 28);
                    c.A0 = p.ReadU32(c.S0 + 24);
                    // +22 and +18 are the high halfwords of the accumulators at +20 and +16.
                    // Seeding them from +10 and +8 keeps the whole-unit value, while the fraction
                    // in the low halfword carries over between steps.
                    p.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S0 + 28);
                    p.WriteU16(c.S0 + 18, (ushort)c.V1);
                    c.V1 = p.ReadU32(c.S0 + 44);
                    // Adding 0xFFFF and masking to 16 bits decrements the countdown at +14 by one,
                    // with wraparound.
                    c.A1 = (uint)((int)c.A1 + (int)c.T0);
                    p.WriteU16(c.S0 + 14, (ushort)c.A1);
                    c.V0 = (uint)((int)c.V0 - (int)c.V1);
                    p.WriteU32(c.S0 + 28, c.V0);
                    c.V0 = p.ReadU32(c.S0 + 20);
                    c.V1 = p.ReadU32(c.S0 + 16);
                    c.V0 = c.V0 + c.A2;
                    c.V1 = c.V1 + c.A0;
                    p.WriteU32(c.S0 + 16, c.V1);
                    c.A2 = p.ReadU16(c.S0 + 18);
                    c.A1 = c.A1 & 0xFFFF;
                    p.WriteU32(c.S0 + 20, c.V0);
                    c.V0 = p.ReadU32(c.S0 + 24);
                    c.V1 = p.ReadU32(c.S0 + 40);
                    c.A0 = p.ReadU16(c.S0 + 22);
                    c.V0 = (uint)((int)c.V0 - (int)c.V1);
                    p.WriteU32(c.S0 + 24, c.V0);
                    // The whole-unit halves read back from +18 and +22 become the new +8 and +10.
                    p.WriteU16(c.S0 + 8, (ushort)c.A2);
                    // When the countdown reaches zero the node gets 8 at +50 again, so it becomes
                    // free 32 steps after being filled.
                    if (c.A1 != 0) {
                        p.WriteU16(c.S0 + 10, (ushort)c.A0);
                    } else {
                        p.WriteU16(c.S0 + 10, (ushort)c.A0);
                        p.WriteU16(c.S0 + 50, (ushort)c.A3);
                    }
                }
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
    }
    // The epilogue restores from the prologue's slots and releases the 48-byte frame.
    c.RA = p.ReadU32(c.SP + 44);
    c.S6 = p.ReadU32(c.SP + 40);
    c.S5 = p.ReadU32(c.SP + 36);
    c.S4 = p.ReadU32(c.SP + 32);
    c.S3 = p.ReadU32(c.SP + 28);
    c.S2 = p.ReadU32(c.SP + 24);
    c.S1 = p.ReadU32(c.SP + 20);
    c.S0 = p.ReadU32(c.SP + 16);
    c.SP += 48;
}
/// <summary>
/// Setup uses data 0x80180BA4 and a request of (4, 32). Each update fills at most one free node
/// using a table indexed by a cycling counter, then moves every live node one or two units per step
/// while lowering its byte values, freeing it after 15 steps.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801C3CC4(CpuContext c, IMemory m) {
    PSMemory p = (PSMemory)m;
    bool destroyed = false;
    // The 0x20-byte frame saves S0, S1, S2 and RA.
    c.SP -= 0x20;
    p.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A0;
    p.WriteU32(c.SP + 28, c.RA);
    p.WriteU32(c.SP + 24, c.S2);
    p.WriteU32(c.SP + 16, c.S0);
    c.V0 = p.ReadU16(c.S1 + 44);
    if (c.V0 == 0) {
        c.A0 = 0x80180000;
        c.A0 += 0xBA4; // 0x80180BA4
        c.RA = 0x801C3CFC;
        InitializeEntity_no4(c, m);
        c.A0 = 4;
        p.WriteU16(c.S1 + 84, 0);
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3848);
        c.A1 = 32; // 0x20
        c.RA = 0x801C3D18;
        // This is the same indirect call as in the other routines, here with A0 = 4 and A1 = 32.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF; // -1
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC; // 0x80086FEC
            c.S0 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S1 + 52);
            c.V1 = 0x800000;
            p.WriteU32(c.S1 + 100, c.A0);
            p.WriteU32(c.S1 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0) {
                p.WriteU32(c.S1 + 52, c.V0);
            } else {
                p.WriteU32(c.S1 + 52, c.V0);
                c.T0 = 353; // 0x161
                c.A3 = 26; // 0x1A
                c.A0 = 30; // 0x1E
                c.V1 = 96; // 0x60
                c.V0 = 124; // 0x7C
                c.A2 = 157; // 0x9D
                c.A1 = 8;
                do {
                    Interrupts.Poll(c, m);
                    // These fixed per-node values (bytes +12/+13, +24/+25, +36/+37, +48/+49 and
                    // halfwords +14, +26, +38) are never written again by the update below.
                    p.WriteU16(c.S0 + 14, (ushort)c.T0);
                    p.WriteU16(c.S0 + 26, (ushort)c.A3);
                    p.WriteU8(c.S0 + 36, 0);
                    p.WriteU8(c.S0 + 12, 0);
                    p.WriteU8(c.S0 + 48, (byte)c.A0);
                    p.WriteU8(c.S0 + 24, (byte)c.A0);
                    p.WriteU8(c.S0 + 25, (byte)c.V1);
                    p.WriteU8(c.S0 + 13, (byte)c.V1);
                    p.WriteU8(c.S0 + 49, (byte)c.V0);
                    p.WriteU8(c.S0 + 37, (byte)c.V0);
                    p.WriteU16(c.S0 + 38, (ushort)c.A2);
                    p.WriteU16(c.S0 + 50, (ushort)c.A1);
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
        } else {
            c.V0 = c.A0 << 1;
            c.A0 = c.S1;
            c.RA = 0x801C3D34;
            DestroyEntity_no4(c, m);
            destroyed = true;
        }
    }
    if (!destroyed) {
        c.S0 = p.ReadU32(c.S1 + 124);
        // The counter at +128 is stored incremented and reset to 0 once it reaches 9, so it runs
        // 1..8, 0 and repeats; the table lookup below reads this stored value.
        c.V0 = p.ReadU16(c.S1 + 128);
        c.A0 = 0x80070000;
        c.A0 = (uint)(short)p.ReadU16(c.A0 + 0x3092);
        c.S2 = (uint)(short)p.ReadU16(c.S1 + 2);
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 9 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V1 = 288; // 0x120
        } else {
            c.V1 = 288; // 0x120
            p.WriteU16(c.S1 + 128, 0);
        }
        if (c.S0 == 0) {
            // V1 = 288 minus the signed halfword at 0x80073092 is the start value for halfwords
            // +10, +22, +34 and +46.
            c.V1 = (uint)((int)c.V1 - (int)c.A0);
        } else {
            c.V1 = (uint)((int)c.V1 - (int)c.A0);
            c.A0 = 8;
            do {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 50);
                // Only the first node with 8 at +50 is filled, and then the loop breaks.
                if (c.V0 == c.A0) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V1;
                    p.WriteU16(c.S0 + 46, (ushort)c.V0);
                    p.WriteU16(c.S0 + 34, (ushort)c.V0);
                    p.WriteU16(c.S0 + 22, (ushort)c.V0);
                    p.WriteU16(c.S0 + 10, (ushort)c.V0);
                    c.RA = 0x801C3D54;
                    SoTN_main.rand(c, m);
                    // A0 comes from a halfword table at 0x8018155C indexed by the counter, so only
                    // entries 0 through 8 are read.
                    c.V1 = (uint)(short)p.ReadU16(c.S1 + 128);
                    c.V0 = c.V0 & 3;
                    c.V1 = c.V1 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.A0 = p.ReadU16(c.At + 0x155C);
                    c.V1 = 255; // 0xFF
                    // Bytes +4..+6 and +16..+18 start at 255, bytes +28..+30 and +40..+42 at 128,
                    // and byte +19, a step count, at 0.
                    p.WriteU8(c.S0 + 18, (byte)c.V1);
                    p.WriteU8(c.S0 + 17, (byte)c.V1);
                    p.WriteU8(c.S0 + 16, (byte)c.V1);
                    p.WriteU8(c.S0 + 6, (byte)c.V1);
                    p.WriteU8(c.S0 + 5, (byte)c.V1);
                    p.WriteU8(c.S0 + 4, (byte)c.V1);
                    c.V1 = 128; // 0x80
                    p.WriteU8(c.S0 + 42, (byte)c.V1);
                    p.WriteU8(c.S0 + 41, (byte)c.V1);
                    p.WriteU8(c.S0 + 40, (byte)c.V1);
                    p.WriteU8(c.S0 + 30, (byte)c.V1);
                    p.WriteU8(c.S0 + 29, (byte)c.V1);
                    p.WriteU8(c.S0 + 28, (byte)c.V1);
                    p.WriteU8(c.S0 + 19, 0);
                    // +8 = table value * 4 + (rand & 3) + halfword at entity+2 - 25, with +20 and
                    // +44 set 18 above it. For example, table value 3, rand bits 2 and entity+2 =
                    // 100 give 12 + 2 + 75 = 89 and 107.
                    c.A0 = c.A0 << 2;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = c.S2 - 25;
                    c.A0 = c.A0 + c.V0;
                    p.WriteU16(c.S0 + 8, (ushort)c.A0);
                    c.V1 = p.ReadU16(c.S0 + 8);
                    c.V0 = 119; // 0x77
                    // 119 at +50 marks the node live; the step pass acts on any value other than
                    // 8.
                    p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    p.WriteU16(c.S0 + 32, (ushort)c.A0);
                    c.V1 = c.V1 + 18;
                    p.WriteU16(c.S0 + 20, (ushort)c.V1);
                    p.WriteU16(c.S0 + 44, (ushort)c.V1);
                    break;
                }
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.S0 = p.ReadU32(c.S1 + 124);
        if (c.S0 == 0) {
            c.S1 = 8;
        } else {
            c.S1 = 8;
            do {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 50);
                if (c.V0 != c.S1) {
                    // +10 drops by 1 every step and by one more whenever rand & 3 is non-zero, so
                    // it moves 1 or 2 units. Only +10 and its copy +22 move, while +34 and +46
                    // keep their fill value.
                    c.V0 = p.ReadU16(c.S0 + 10);
                    c.V0 = c.V0 - 1;
                    p.WriteU16(c.S0 + 10, (ushort)c.V0);
                    c.RA = 0x801C3F04;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 3;
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU16(c.S0 + 10);
                        c.V0 = c.V0 - 1;
                        p.WriteU16(c.S0 + 10, (ushort)c.V0);
                    }
                    c.A0 = p.ReadU16(c.S0 + 10);
                    c.V1 = p.ReadU8(c.S0 + 19);
                    c.V0 = p.ReadU8(c.S0 + 18);
                    c.V1 = c.V1 + 1;
                    p.WriteU8(c.S0 + 19, (byte)c.V1);
                    c.V1 = p.ReadU8(c.S0 + 42);
                    // Adding 240 to a byte subtracts 16 modulo 256, and adding 248 subtracts 8.
                    // From 255 the first group runs 239, 223, …, and from 128 the second runs 120,
                    // 112, ….
                    c.V0 = c.V0 + 240;
                    p.WriteU8(c.S0 + 18, (byte)c.V0);
                    p.WriteU8(c.S0 + 17, (byte)c.V0);
                    p.WriteU8(c.S0 + 16, (byte)c.V0);
                    p.WriteU8(c.S0 + 6, (byte)c.V0);
                    p.WriteU8(c.S0 + 5, (byte)c.V0);
                    p.WriteU8(c.S0 + 4, (byte)c.V0);
                    c.V0 = p.ReadU8(c.S0 + 4);
                    p.WriteU16(c.S0 + 22, (ushort)c.A0);
                    c.V1 = c.V1 + 248;
                    p.WriteU8(c.S0 + 42, (byte)c.V1);
                    // The node is freed once the new +4 is below 17. 255 - 16*15 = 15 is the first
                    // such value, so each node lives 15 steps, by which point the second group has
                    // reached 128 - 120 = 8.
                    c.V0 = c.V0 < 17 ? 1u : 0u;
                    p.WriteU8(c.S0 + 41, (byte)c.V1);
                    p.WriteU8(c.S0 + 40, (byte)c.V1);
                    p.WriteU8(c.S0 + 30, (byte)c.V1);
                    p.WriteU8(c.S0 + 29, (byte)c.V1);
                    if (c.V0 == 0) {
                        p.WriteU8(c.S0 + 28, (byte)c.V1);
                    } else {
                        p.WriteU8(c.S0 + 28, (byte)c.V1);
                        p.WriteU16(c.S0 + 50, (ushort)c.S1);
                    }
                }
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
    }
    // The epilogue restores S0–S2 and RA from their slots and releases the 32-byte frame.
    c.RA = p.ReadU32(c.SP + 28);
    c.S2 = p.ReadU32(c.SP + 24);
    c.S1 = p.ReadU32(c.SP + 20);
    c.S0 = p.ReadU32(c.SP + 16);
    c.SP += 32;
}
/// <summary>
/// Setup uses data 0x80180BBC and a request of (4, 16), and zeroes a cycle counter at +132. Each
/// update lays the node list out as vertical strips at column positions from a table of halfword
/// pairs, shifted by scaled values of two signed halfwords, then marks unused nodes free.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801C3FB0(CpuContext c, IMemory m) {
    PSMemory p = (PSMemory)m;
    bool done = false;
    // The 0x18-byte frame saves only S0 and RA, so every other register written here is treated as
    // scratch.
    c.SP -= 0x18;
    p.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    p.WriteU32(c.SP + 20, c.RA);
    c.V0 = p.ReadU16(c.S0 + 44);
    if (c.V0 == 0) {
        c.A0 = 0x80180000;
        c.A0 += 0xBBC; // 0x80180BBC
        c.RA = 0x801C3FE0;
        InitializeEntity_no4(c, m);
        c.A0 = 4;
        p.WriteU16(c.S0 + 84, 0);
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3848);
        c.A1 = 16; // 0x10
        c.RA = 0x801C3FFC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF; // -1
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC; // 0x80086FEC
            c.A1 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S0 + 52);
            c.V1 = 0x800000;
            p.WriteU32(c.S0 + 132, 0);
            p.WriteU32(c.S0 + 100, c.A0);
            p.WriteU32(c.S0 + 124, c.A1);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0) {
                p.WriteU32(c.S0 + 52, c.V0);
            } else {
                p.WriteU32(c.S0 + 52, c.V0);
                c.A3 = 15; // 0xF
                c.V1 = 130; // 0x82
                c.V0 = 157; // 0x9D
                c.A2 = 192; // 0xC0
                c.A0 = 8;
                do {
                    Interrupts.Poll(c, m);
                    // These fixed per-node values are written once here; the layout pass below
                    // overwrites the other fields each update.
                    p.WriteU16(c.A1 + 26, (ushort)c.A3);
                    p.WriteU8(c.A1 + 36, (byte)c.V1);
                    p.WriteU8(c.A1 + 12, (byte)c.V1);
                    p.WriteU8(c.A1 + 48, (byte)c.V0);
                    p.WriteU8(c.A1 + 24, (byte)c.V0);
                    p.WriteU16(c.A1 + 38, (ushort)c.A2);
                    p.WriteU16(c.A1 + 50, (ushort)c.A0);
                    c.A1 = p.ReadU32(c.A1);
                } while (c.A1 != 0);
            }
        } else {
            c.V0 = c.A0 << 1;
            c.A0 = c.S0;
            c.RA = 0x801C4018;
            DestroyEntity_no4(c, m);
            done = true;
        }
    }
    if (!done) {
        // T3 walks a table of signed halfword pairs starting at 0x80181570.
        c.T3 = 0x80180000;
        c.T3 = c.T3 + 0x1570; // 0x80181570
        c.V0 = p.ReadU32(c.S0 + 132);
        c.A1 = p.ReadU32(c.S0 + 124);
        // +132 runs 1..13, 0 and repeats; T5 = counter + 144 is written into +14 of each node laid
        // out.
        c.V0 = c.V0 + 1;
        p.WriteU32(c.S0 + 132, c.V0);
        c.V0 = (int)c.V0 < 14 ? 1u : 0u;
        if (c.V0 == 0) {
            p.WriteU32(c.S0 + 132, 0);
        }
        c.T4 = 0x80070000;
        // T4 is the signed halfword at 0x8007308E times 5 (x + 4x), divided by 4 with truncation
        // toward zero. The +3 before the shift handles negatives, so 100 gives 125 and -1 gives
        // -5, then -1.
        c.T4 = (uint)(short)p.ReadU16(c.T4 + 0x308E);
        c.V0 = c.T4 << 2;
        c.T4 = c.T4 + c.V0;
        if ((int)c.T4 >= 0) {
            c.V0 = c.T4;
        } else {
            c.V0 = c.T4;
            c.V0 = c.T4 + 3;
        }
        c.T2 = 0x80070000;
        // T2 gets the same 5/4 scaling from the halfword at 0x80073092 and is then reduced to its
        // signed remainder by 32, with +31 making that division truncate; for example, 100 gives
        // 125, then 125 - 96 = 29.
        c.T2 = (uint)(short)p.ReadU16(c.T2 + 0x3092);
        c.T4 = (uint)((int)c.V0 >> 2);
        c.V0 = c.T2 << 2;
        c.T2 = c.T2 + c.V0;
        if ((int)c.T2 >= 0) {
            c.V0 = c.T2;
        } else {
            c.V0 = c.T2;
            c.V0 = c.T2 + 3;
        }
        c.T2 = (uint)((int)c.V0 >> 2);
        if ((int)c.T2 >= 0) {
            c.V0 = c.T2;
        } else {
            c.V0 = c.T2;
            c.V0 = c.T2 + 31;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V0 = c.V0 << 5;
        c.V1 = p.ReadU32(c.S0 + 132);
        c.T2 = (uint)((int)c.T2 - (int)c.V0);
        if (c.A1 == 0) {
            c.T5 = c.V1 + 144;
        } else {
            c.T5 = c.V1 + 144;
            c.T7 = 113; // 0x71
            c.T6 = 232; // 0xE8
            do {
                Interrupts.Poll(c, m);
                // Each entry's first halfword minus T4 is the column offset. Entries below -27 are
                // passed over, and the first one at 256 or above ends placement.
                c.V1 = (uint)(short)p.ReadU16(c.T3);
                c.V1 = (uint)((int)c.V1 - (int)c.T4);
                c.V0 = (int)c.V1 < -27 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.T3 = c.T3 + 2;
                } else {
                    c.T3 = c.T3 + 2;
                    c.V0 = (int)c.V1 < 256 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    // The second halfword plus T2 gives A0, and the first strip is 96 - A0 high.
                    // T1 and T0 = T1 + 27 are the column's two edge values, written to +8/+32 and
                    // +20/+44.
                    c.V0 = (uint)(short)p.ReadU16(c.T3);
                    c.T3 = c.T3 + 2;
                    c.A3 = 0;
                    c.A0 = c.T2 + c.V0;
                    c.V0 = 96; // 0x60
                    if (c.A1 == 0) {
                        c.A2 = c.V0 - c.A0;
                        // With no node left, done skips the clearing pass.
                        done = true;
                        break;
                    }
                    c.A2 = c.V0 - c.A0;
                    c.T1 = c.V1;
                    c.T0 = c.V1 + 27;
                    c.V0 = c.A0 + 4;
                    // Each pass stacks one strip, one node, down the column: +10/+22 get its start
                    // (old A3), +34/+46 its end (new A3), and bytes +13/+25 and +37/+49 get V0 and
                    // V0 + A2. For example, A0 = 30 gives strips 0–66, 66–162 and 162–232, with
                    // byte ranges 34..100, 4..100 and 4..74.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V1 = c.V0 + c.A2;
                        c.A0 = c.A3;
                        c.A3 = c.A3 + c.A2;
                        p.WriteU8(c.A1 + 25, (byte)c.V0);
                        p.WriteU8(c.A1 + 13, (byte)c.V0);
                        c.V0 = c.A3;
                        p.WriteU16(c.A1 + 46, (ushort)c.V0);
                        p.WriteU16(c.A1 + 34, (ushort)c.V0);
                        c.V0 = (uint)((int)c.A3 < 232 ? 1 : 0);
                        p.WriteU16(c.A1 + 14, (ushort)c.T5);
                        p.WriteU8(c.A1 + 49, (byte)c.V1);
                        p.WriteU8(c.A1 + 37, (byte)c.V1);
                        p.WriteU16(c.A1 + 32, (ushort)c.T1);
                        p.WriteU16(c.A1 + 8, (ushort)c.T1);
                        p.WriteU16(c.A1 + 44, (ushort)c.T0);
                        p.WriteU16(c.A1 + 20, (ushort)c.T0);
                        p.WriteU16(c.A1 + 22, (ushort)c.A0);
                        p.WriteU16(c.A1 + 10, (ushort)c.A0);
                        // 113 at +50 marks the node as used, and the column ends once A3 reaches
                        // 232.
                        p.WriteU16(c.A1 + 50, (ushort)c.T7);
                        c.A1 = p.ReadU32(c.A1);
                        if (c.V0 == 0) {
                            c.V0 = (uint)((int)c.A3 < 137 ? 1 : 0);
                            break;
                        }
                        c.V0 = (uint)((int)c.A3 < 137 ? 1 : 0);
                        c.A0 = 0;
                        // Middle strips are 96 high; once A3 is at least 137, the last strip takes
                        // exactly the remainder up to 232.
                        if (c.V0 != 0) {
                            c.A2 = 96; // 0x60
                        } else {
                            c.A2 = 96; // 0x60
                            c.A2 = c.T6 - c.A3;
                        }
                        if (c.A1 == 0) {
                            c.V0 = c.A0 + 4;
                            break;
                        }
                        c.V0 = c.A0 + 4;
                    }
                }
            } while (c.A1 != 0);
            // When an entry at 256 or above stops placement, every node not yet reached gets 8 at
            // +50. If the list ran out instead, A1 is zero and this step does nothing.
            if (!done) {
                if (c.A1 == 0) {
                    c.V0 = 8;
                } else {
                    c.V0 = 8;
                    do {
                        Interrupts.Poll(c, m);
                        p.WriteU16(c.A1 + 50, (ushort)c.V0);
                        c.A1 = p.ReadU32(c.A1);
                    } while (c.A1 != 0);
                }
            }
        }
    }
    // The epilogue restores S0 and RA and releases the 24-byte frame.
    c.RA = p.ReadU32(c.SP + 20);
    c.S0 = p.ReadU32(c.SP + 16);
    c.SP += 24;
}
}
