/*
 * Spawns child entities into free slots and runs their per-update logic, all through one shared
 * table region at a fixed base. Two spawner routines place children relative to a source entity's
 * halfwords at +2 and +6. Two handlers treat a zero step field at +44 as "initialise from the
 * tables", then count updates in +82 until they call 0x801B9DD4 on the entity. The drool handler
 * ties these together: it sets up a chain of 52-byte nodes and spawns one explosion variant on its
 * first collider hit. It ends itself once its own +6 drops under its node's +22, and
 * UnkCollisionFunc5_bo4 moves an entity by its velocity words and reflects +12 on contact.
 */
using System;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled;

public static partial class SoTN_bo4 {
    /// <summary>
    /// Fills up to (A1 &amp; 255) slots with children whose +38 is 20. A0 is the source entity, and
    /// the low byte of A2 goes to each child's +48. A3 is added to the source's +2. The three stack
    /// words are a +6 offset, a base index and a signed per-child step for +2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariantsSpawner_bo4(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (PSMemory)m;
        // The stack arguments are read at SP+80, +84 and +88 of this 64-byte frame, which are the
        // caller's SP+16, +20 and +24.
        c.SP = c.SP - 64;
        c.V1 = a.ReadU32(c.SP + 80);
        // Saved registers are restored at exit; the drool handler keeps using S1 after calling
        // this method, so they must survive.
        a.WriteU32(c.SP + 36, c.S3);
        c.S3 = c.A0;
        a.WriteU32(c.SP + 24, c.S0);
        c.S0 = 0;
        a.WriteU32(c.SP + 40, c.S4);
        c.S4 = c.A1;
        a.WriteU32(c.SP + 52, c.S7);
        a.WriteU32(c.SP + 60, c.RA);
        a.WriteU32(c.SP + 56, c.FP);
        a.WriteU32(c.SP + 48, c.S6);
        a.WriteU32(c.SP + 44, c.S5);
        a.WriteU32(c.SP + 32, c.S2);
        a.WriteU32(c.SP + 28, c.S1);
        c.V0 = a.ReadU16(c.S3 + 6);
        c.S2 = a.ReadU8(c.SP + 84);
        // The source's +6 plus the first stack word is the same for every child; it is written as
        // a halfword, so the sum wraps to 16 bits.
        c.FP = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S3 + 2);
        c.V1 = a.ReadU32(c.SP + 88);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 255;
        // The low byte of A1 is the count; a count of zero jumps straight to the epilogue without
        // allocating anything.
        if ((int)c.V0 <= 0) { goto L32; }
        c.S7 = c.A2;
        c.S5 = 2148007936;
        c.S5 = c.S5 - 22184;
        c.V0 = c.V1 << 16;
        // Shifting left 16 and then arithmetic-shifting right sign-extends the step, so 0xFFF0
        // becomes -16 and each later child's +2 is 16 less.
        c.S6 = (uint)((int)c.V0 >> 16);
        c.S1 = c.A0;
        do {
            Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.A1 = c.S5 + 6016;
            c.RA = 2149310056;
            // The routine receives a base and base+6016 and returns a slot pointer in V0. A zero
            // return skips that child, but the iteration still counts toward the total.
            Dispatcher.Call(c, m, 0x801BA644);
            c.A0 = c.V0;
            if (c.A0 != 0) { goto L1; }
            c.V0 = 20;
            goto L2;
        L1:
            c.V0 = 20;
            a.WriteU16(c.A0 + 38, (ushort)(c.V0));
            c.V0 = 2149318656;
            c.V0 = c.V0 - 8192;
            a.WriteU32(c.A0 + 40, c.V0);
            c.V0 = c.S7 & 255;
            a.WriteU16(c.A0 + 48, (ushort)(c.V0));
            // Base index plus loop index is stored as a byte in +148; EntityExplosionVariants_bo4
            // uses it to pick its +12 from the word table at +4160.
            c.V0 = c.S2 + c.S0;
            a.WriteU8(c.A0 + 148, (byte)(c.V0));
            c.V0 = c.S2 + c.S0;
            // The same sum, doubled, indexes the halfword table at +4104, and the entry goes to
            // both +26 and +28. For example, base index 3 with the first child reads byte offset
            // 6.
            c.V0 = c.V0 << 1;
            a.WriteU16(c.A0 + 2, (ushort)(c.S1));
            a.WriteU16(c.A0 + 6, (ushort)(c.FP));
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU16(c.At + 4104);
            c.V0 = 3;
            a.WriteU8(c.A0 + 25, (byte)(c.V0));
            a.WriteU16(c.A0 + 26, (ushort)(c.V1));
            a.WriteU16(c.A0 + 28, (ushort)(c.V1));
            c.V0 = a.ReadU16(c.S3 + 36);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.A0 + 36, (ushort)(c.V0));
        L2:
            c.S0 = c.S0 + 1;
            c.V0 = c.S4 & 255;
            c.V0 = ((int)c.S0 < (int)c.V0) ? 1U : 0;
            if (c.V0 == 0) { break; }
            // The step is added before the next pass, so child n gets start + n·step whether or
            // not earlier slots were filled.
            c.S1 = c.S1 + c.S6;
        } while (true);
        c.S1 = c.S1 + c.S6;
    L32:
        c.RA = a.ReadU32(c.SP + 60);
        c.FP = a.ReadU32(c.SP + 56);
        c.S7 = a.ReadU32(c.SP + 52);
        c.S6 = a.ReadU32(c.SP + 48);
        c.S5 = a.ReadU32(c.SP + 44);
        c.S4 = a.ReadU32(c.SP + 40);
        c.S3 = a.ReadU32(c.SP + 36);
        c.S2 = a.ReadU32(c.SP + 32);
        c.S1 = a.ReadU32(c.SP + 28);
        c.S0 = a.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
        return;
    }

    /// <summary>
    /// Runs the same slot-filling loop with 21 at +38 and a different word at +40. It does not read
    /// A2 or the caller's SP+20 word.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityGreyPuffSpawner_bo4(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 56;
        // This is the caller's SP+16 word, added to the source's +6 for every child.
        c.V1 = a.ReadU32(c.SP + 72);
        a.WriteU32(c.SP + 32, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 24, c.S0);
        a.WriteU32(c.SP + 52, c.RA);
        a.WriteU32(c.SP + 48, c.S6);
        a.WriteU32(c.SP + 44, c.S5);
        a.WriteU32(c.SP + 40, c.S4);
        a.WriteU32(c.SP + 36, c.S3);
        a.WriteU32(c.SP + 28, c.S1);
        c.V0 = a.ReadU16(c.S2 + 6);
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S2 + 2);
        // This is the caller's SP+24 word; it is sign-extended below into the per-child step for
        // +2.
        c.V1 = a.ReadU32(c.SP + 80);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 255;
        if ((int)c.V0 <= 0) { goto L32; }
        c.S0 = 0;
        c.S4 = 2148007936;
        c.S4 = c.S4 - 22184;
        c.V0 = c.V1 << 16;
        c.S5 = (uint)((int)c.V0 >> 16);
        c.S1 = c.A0;
        do {
            Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.A1 = c.S4 + 6016;
            c.RA = 2149310344;
            Dispatcher.Call(c, m, 0x801BA644);
            c.V1 = c.V0;
            if (c.V1 != 0) { goto L1; }
            c.V0 = 21;
            goto L2;
        L1:
            c.V0 = 21;
            a.WriteU16(c.V1 + 38, (ushort)(c.V0));
            c.V0 = 2149318656;
            c.V0 = c.V0 - 7952;
            a.WriteU32(c.V1 + 40, c.V0);
            a.WriteU16(c.V1 + 2, (ushort)(c.S1));
            a.WriteU16(c.V1 + 6, (ushort)(c.S6));
            // +48 gets the raw loop index, including indices whose allocation failed. With a count
            // of 3 and the second call returning zero, the two children get 0 and 2.
            a.WriteU16(c.V1 + 48, (ushort)(c.S0));
            c.V0 = a.ReadU16(c.S2 + 36);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.V1 + 36, (ushort)(c.V0));
        L2:
            c.S0 = c.S0 + 1;
            c.V0 = c.S3 & 255;
            c.V0 = ((int)c.S0 < (int)c.V0) ? 1U : 0;
            if (c.V0 == 0) { break; }
            c.S1 = c.S1 + c.S5;
        } while (true);
        c.S1 = c.S1 + c.S5;
    L32:
        c.RA = a.ReadU32(c.SP + 52);
        c.S6 = a.ReadU32(c.SP + 48);
        c.S5 = a.ReadU32(c.SP + 44);
        c.S4 = a.ReadU32(c.SP + 40);
        c.S3 = a.ReadU32(c.SP + 36);
        c.S2 = a.ReadU32(c.SP + 32);
        c.S1 = a.ReadU32(c.SP + 28);
        c.S0 = a.ReadU32(c.SP + 24);
        c.SP = c.SP + 56;
        return;
    }

    /// <summary>
    /// On the first call (+44 zero) it fills fixed fields and the +12 and +86 values from the
    /// tables, then advances +44. Every later call increments +82 and lowers +4 by +12, then calls
    /// 0x801B9DD4 once +82 exceeds the per-variant limit.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariants_bo4(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 24;
        c.A2 = c.A0;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A2 + 44);
        if (c.V0 != 0) { goto L1; }
        c.A0 = 201326592;
        c.A0 = c.A0 | 8192;
        c.V0 = a.ReadU8(c.A2 + 148);
        c.V1 = a.ReadU16(c.A2 + 44);
        // +148 times 4 selects the word from the table at +4160, which becomes the per-update
        // decrement stored in +12.
        c.V0 = c.V0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.A1 = a.ReadU32(c.At + 4160);
        c.V1 = c.V1 + 1;
        a.WriteU32(c.A2 + 52, c.A0);
        c.A0 = a.ReadU16(c.A2 + 48);
        c.V0 = 33173;
        a.WriteU16(c.A2 + 22, (ushort)(c.V0));
        c.V0 = 2;
        a.WriteU16(c.A2 + 84, (ushort)(c.V0));
        a.WriteU32(c.A2 + 12, c.A1);
        c.At = 2149056512;
        c.At = c.At + c.A0;
        // +48, unscaled, indexes a byte table at +4184 that gives the starting +86.
        c.A0 = a.ReadU8(c.At + 4184);
        c.V0 = 16;
        a.WriteU8(c.A2 + 24, (byte)(c.V0));
        a.WriteU16(c.A2 + 44, (ushort)(c.V1));
        a.WriteU16(c.A2 + 86, (ushort)(c.A0));
        goto L2;
    L1:
        c.V0 = a.ReadU16(c.A2 + 82);
        c.A0 = a.ReadU32(c.A2 + 12);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A2 + 82, (ushort)(c.V0));
        c.V0 = a.ReadU32(c.A2 + 4);
        c.V1 = a.ReadU16(c.A2 + 82);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 1U;
        // Both branches store +4 minus +12. Only an even counter (2, 4, …) also increments +86, so
        // +86 advances every second update.
        if (c.V1 != 0) { goto L3; }
        a.WriteU32(c.A2 + 4, c.V0);
        c.V0 = a.ReadU16(c.A2 + 86);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A2 + 86, (ushort)(c.V0));
        goto L4;
    L3:
        a.WriteU32(c.A2 + 4, c.V0);
    L4:
        c.V0 = a.ReadU16(c.A2 + 48);
        c.V1 = (uint)(int)((short)a.ReadU16(c.A2 + 82));
        c.V0 = c.V0 << 1;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        // The limit is a halfword from +4188 at +48 times 2, compared against the sign-extended
        // counter. A limit of 20 triggers the call on the update where +82 reaches 21.
        c.V0 = a.ReadU16(c.At + 4188);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0;
        if (c.V0 == 0) { goto L2; }
        c.A0 = c.A2;
        c.RA = 2149310688;
        Dispatcher.Call(c, m, 0x801B9DD4);
    L2:
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Follows the same scheme as EntityExplosionVariants_bo4, but +84 starts at 5 and +86 at 1.
    /// +26 and +28 come from the halfword table at +4120 and +12 from the word table at +4136, both
    /// indexed by +48.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityGreyPuff_bo4(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 24;
        c.A1 = c.A0;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A1 + 44);
        if (c.V0 != 0) { goto L1; }
        c.V0 = 201326592;
        c.V0 = c.V0 | 8192;
        a.WriteU32(c.A1 + 52, c.V0);
        c.V0 = 33173;
        a.WriteU16(c.A1 + 22, (ushort)(c.V0));
        c.V0 = 5;
        a.WriteU16(c.A1 + 84, (ushort)(c.V0));
        c.V0 = 1;
        a.WriteU16(c.A1 + 86, (ushort)(c.V0));
        c.V0 = 16;
        a.WriteU8(c.A1 + 24, (byte)(c.V0));
        c.V0 = a.ReadU16(c.A1 + 48);
        c.V1 = 3;
        a.WriteU8(c.A1 + 25, (byte)(c.V1));
        c.V1 = a.ReadU16(c.A1 + 48);
        c.V0 = c.V0 << 1;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16(c.At + 4120);
        c.V1 = c.V1 << 2;
        a.WriteU16(c.A1 + 26, (ushort)(c.V0));
        a.WriteU16(c.A1 + 28, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.A1 + 44);
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.V1 = a.ReadU32(c.At + 4136);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A1 + 44, (ushort)(c.V0));
        a.WriteU32(c.A1 + 12, c.V1);
        goto L2;
    L1:
        c.V0 = a.ReadU16(c.A1 + 82);
        c.A0 = a.ReadU32(c.A1 + 12);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A1 + 82, (ushort)(c.V0));
        c.V0 = a.ReadU32(c.A1 + 4);
        c.V1 = a.ReadU16(c.A1 + 82);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 1U;
        if (c.V1 != 0) { goto L3; }
        a.WriteU32(c.A1 + 4, c.V0);
        c.V0 = a.ReadU16(c.A1 + 86);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A1 + 86, (ushort)(c.V0));
        goto L4;
    L3:
        a.WriteU32(c.A1 + 4, c.V0);
    L4:
        c.V0 = (uint)(int)((short)a.ReadU16(c.A1 + 82));
        // While the counter is under 37 the handler returns; the update where +82 reaches 37 calls
        // 0x801B9DD4.
        c.V0 = ((int)c.V0 < 37) ? 1U : 0;
        if (c.V0 != 0) { goto L2; }
        c.A0 = c.A1;
        c.RA = 2149310932;
        Dispatcher.Call(c, m, 0x801B9DD4);
    L2:
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>Handles the update logic of an Olrox drool</summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityOlroxDrool_bo4(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (PSMemory)m;
        // The step at +44 selects the path: 0 initialises, 1 updates, and any other value returns
        // without touching the entity.
        c.SP = c.SP - 56;
        a.WriteU32(c.SP + 44, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 48, c.RA);
        a.WriteU32(c.SP + 40, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44);
        if (c.V1 == 0) { goto L1; }
        c.V0 = 1;
        if (c.V1 != c.V0) { goto L7; }
        goto L3;
    L1:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 956;
        c.RA = 2149311016;
        InitializeEntity_bo4(c, m);
        c.A0 = 2;
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2149311040;
        // Calls the routine whose address is stored at a fixed word, with A0 = 2 and A1 = 1. The
        // result is sign-extended from 16 bits, and -1 ends setup early.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.A0 == c.V0) { goto L7; }
        // The shift-and-add computes index × 52 as ((i·2 + i)·4 + i)·4; index 2 gives offset 104.
        // The node address is kept in +124 and the index in +100.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V1 = 8388608;
        a.WriteU32(c.S1 + 100, c.A0);
        a.WriteU16(c.S1 + 60, (ushort)(0));
        a.WriteU32(c.S1 + 124, c.S0);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S1 + 52, c.V0);
        if (c.S0 == 0) { goto L5; }
        c.A0 = 64;
        c.A2 = 255;
        c.A1 = 16;
    // Walks the chain through each node's word at +0 until it is zero. Each node gets the drool's
    // +2 at +8 and +20, its +6 at +10 and +22, fixed bytes, 55 ORed into +50, and the drool's +36
    // plus one at +38.
    L6:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU16(c.S1 + 2);
        a.WriteU16(c.S0 + 20, (ushort)(c.V0));
        a.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S1 + 6);
        a.WriteU8(c.S0 + 4, (byte)(c.A0));
        a.WriteU8(c.S0 + 16, (byte)(0));
        a.WriteU8(c.S0 + 5, (byte)(c.A0));
        a.WriteU8(c.S0 + 17, (byte)(0));
        a.WriteU8(c.S0 + 6, (byte)(c.A2));
        a.WriteU8(c.S0 + 18, (byte)(c.A1));
        a.WriteU16(c.S0 + 22, (ushort)(c.V0));
        a.WriteU16(c.S0 + 10, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S0 + 50);
        c.V1 = a.ReadU16(c.S1 + 36);
        c.V0 = c.V0 | 55;
        c.V1 = c.V1 + 1;
        a.WriteU16(c.S0 + 50, (ushort)(c.V0));
        a.WriteU16(c.S0 + 38, (ushort)(c.V1));
        c.S0 = a.ReadU32(c.S0);
        if (c.S0 != 0) { goto L6; }
    L5:
        goto L7;
    L3:
        c.S0 = a.ReadU32(c.S1 + 124);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 4196;
        c.A1 = 0;
        c.RA = 2149311252;
        CheckColliderOffsets_bo4(c, m);
        c.V0 = c.V0 & 255;
        // Only the low byte of the collider check result is tested.
        if (c.V0 == 0) { goto L8; }
        c.V0 = a.ReadU16(c.S0 + 22);
        // On a hit, node +22 grows by 2 per update while the drool's +4 and +12 stay unchanged.
        c.V0 = c.V0 + 2;
        a.WriteU16(c.S0 + 22, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S1 + 46);
        // +46 is set after the first hit, so only one explosion child is ever spawned.
        if (c.V0 != 0) { goto L9; }
        c.A0 = c.S1;
        c.A1 = 1;
        c.V0 = 3;
        c.A2 = 2;
        c.A3 = 0;
        // The spawner's stack words are a +6 offset of 0, base index 3 and step 0. With A1 = 1, A2
        // = 2 and A3 = 0, this gives one child at the drool's +2/+6 with +48 = 2 and +148 = 3.
        a.WriteU32(c.SP + 16, 0);
        a.WriteU32(c.SP + 20, c.V0);
        a.WriteU32(c.SP + 24, 0);
        c.RA = 2149311328;
        EntityExplosionVariantsSpawner_bo4(c, m);
        c.V0 = 1;
        a.WriteU16(c.S1 + 46, (ushort)(c.V0));
        goto L10;
    L9:
        c.A0 = c.S1;
    L10:
        goto L11;
    L8:
        c.V0 = a.ReadU32(c.S1 + 12);
        c.V1 = a.ReadU32(c.S1 + 4);
        // Without a hit, +12 grows by 1024 and the new value is added to +4, so +4 changes by
        // 1024, 2048, 3072, … on successive updates.
        c.V0 = c.V0 + 1024;
        c.V1 = c.V1 + c.V0;
        a.WriteU32(c.S1 + 12, c.V0);
        a.WriteU32(c.S1 + 4, c.V1);
        c.V0 = (uint)(int)((short)a.ReadU16(c.S0 + 10));
        c.V1 = (uint)(int)((short)a.ReadU16(c.S0 + 22));
        c.A0 = c.V0;
        // If node +10 minus node +22 is 9 or more, +22 is pulled to +10 minus 8. So 100 and 90
        // give 92, while 100 and 95 leave 95.
        c.V0 = c.V0 - c.V1;
        c.V0 = ((int)c.V0 < (int)9) ? 1U : 0;
        if (c.V0 == 0) { goto L12; }
        c.V0 = c.A0 - 8;
        goto L13;
    L12:
        c.V0 = c.A0 - 8;
        a.WriteU16(c.S0 + 22, (ushort)(c.V0));
    L13:
    L11:
        c.V0 = a.ReadU16(c.S1 + 2);
        c.V1 = (uint)(int)((short)a.ReadU16(c.S0 + 22));
        a.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S1 + 2);
        a.WriteU16(c.S0 + 20, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S1 + 6);
        a.WriteU16(c.S0 + 10, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0;
        // When the drool's +6 is less than node +22, the index in +100 is passed to the routine at
        // another fixed word, then 0x801B9DD4 is called on the drool.
        if (c.V0 == 0) { goto L14; }
        c.A0 = a.ReadU32(c.S1 + 100);
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14412);
        c.RA = 2149311476;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S1;
        c.RA = 2149311484;
        Dispatcher.Call(c, m, 0x801B9DD4);
    L14:
    L7:
        c.RA = a.ReadU32(c.SP + 48);
        c.S1 = a.ReadU32(c.SP + 44);
        c.S0 = a.ReadU32(c.SP + 40);
        c.SP = c.SP + 56;
        return;
    }

    /// <summary>
    /// Calls 0x801BA1B8, then advances the entity held at a fixed pointer: word +0 by word +8 and
    /// word +4 by word +12. A0 points at two halfword offsets used for the contact probe. The
    /// return in V0 is 1 only after contact leaves a halved, reflected +12 above -65536.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc5_bo4(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 64;
        a.WriteU32(c.SP + 56, c.S0);
        a.WriteU32(c.SP + 60, c.RA);
        c.S0 = c.A0;
        c.RA = 2149311528;
        Dispatcher.Call(c, m, 0x801BA1B8);
        c.A1 = 2147942400;
        c.A1 = a.ReadU32(c.A1 - 15432);
        c.V0 = a.ReadU32(c.A1);
        c.V1 = a.ReadU32(c.A1 + 8);
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.A1, c.V0);
        c.V0 = a.ReadU32(c.A1 + 4);
        c.V1 = a.ReadU32(c.A1 + 12);
        c.A0 = a.ReadU32(c.A1 + 12);
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.A1 + 4, c.V0);
        // A negative +12 skips the probe entirely and returns 0.
        if ((int)c.A0 < 0) { goto L1; }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        // The probe point is the entity's +2 and +6 plus the two offsets at A0, each sign-extended
        // to 16 bits. Results are written to the local buffer at SP+16.
        c.A0 = a.ReadU16(c.A1 + 2);
        c.A1 = a.ReadU16(c.A1 + 6);
        c.V0 = a.ReadU16(c.S0);
        c.V1 = a.ReadU16(c.S0 + 2);
        c.A0 = c.A0 + c.V0;
        c.A1 = c.A1 + c.V1;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149311648;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        // Bit 0 of the first result word signals contact; if it is clear, the method returns 0.
        c.V0 = c.V0 & 1U;
        if (c.V0 == 0) { goto L2; }
        c.V0 = 0;
        c.A0 = 2147942400;
        c.A0 = a.ReadU32(c.A0 - 15432);
        c.A1 = a.ReadU16(c.SP + 40);
        // +6 is shifted by the halfword at buffer offset 24 (SP+40).
        c.V0 = a.ReadU16(c.A0 + 6);
        c.V1 = a.ReadU32(c.A0 + 12);
        c.V0 = c.V0 + c.A1;
        // +12 is negated and halved toward zero: adding the sign bit before the arithmetic shift
        // turns -3 into -1 rather than -2.
        c.V1 = 0 - c.V1;
        a.WriteU16(c.A0 + 6, (ushort)(c.V0));
        c.V0 = c.V1 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V0 = 4294901760;
        // The halved value is always stored. +12 = 0x10000 gives -32768 and returns 1, while +12 =
        // 0x30000 gives -98304 and returns 0.
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0;
        if (c.V0 == 0) { goto L3; }
        a.WriteU32(c.A0 + 12, c.V1);
        c.V0 = 1;
        goto L4;
    L3:
        a.WriteU32(c.A0 + 12, c.V1);
    L1:
    L2:
        c.V0 = 0;
    L4:
        c.RA = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP = c.SP + 64;
        return;
    }
}
