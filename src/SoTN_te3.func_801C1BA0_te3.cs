/*
 * Runs a two-step handler for the entity in A0, chosen by its +0x2C halfword; any other value
 * returns at once. Step 0 initializes the entity and gets a slot index from a function pointer. It
 * stores at +0x7C the node 52 bytes times that index past a fixed base, and seeds that node and
 * every node chained from it through their first words. Step 1 reads that node back from +0x7C
 * and, based on TE3_CheckColliderOffsets, either moves the node's +0x16 halfword or advances the
 * entity's +4 word, then refreshes the node from the entity. Once the entity's +6 halfword is
 * below the node's +0x16, the saved index goes to another function pointer and the entity is
 * destroyed.
 */
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te3 {
    /// <summary>
    /// S1 keeps the entity pointer and S0 the current node for the whole call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C1BA0_te3(CpuContext c, IMemory m) {
        PSMemory __p = (PSMemory)m;
        c.SP -= 0x38;
        __p.WriteU32(c.SP + 0x2C, c.S1);
        c.S1 = c.A0;
        __p.WriteU32(c.SP + 0x30, c.RA);
        __p.WriteU32(c.SP + 0x28, c.S0);
        c.V1 = __p.ReadU16(c.S1 + 0x2C);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L_801C1C44;
            }
            goto block_4;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2108u;
        c.RA = 2149325796u;
        TE3_InitializeEntity(c, m);
        // The index source is called with A0 = 2 and A1 = 1. A 16-bit result of -1 ends the call
        // with the entity initialized but no node stored.
        c.A0 = 2u;
        c.V0 = 2147745792u;
        c.V0 = __p.ReadU32(c.V0 - 14668u);
        c.A1 = 1u;
        c.RA = 2149325820u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L_801C1C44;
        }
        // Computes index * 52 through 2i, 3i, 12i, 13i and 52i; index 3 gives 156 bytes past the
        // base.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 27292u;
        c.S0 = c.V0 + c.V1;
        // The index is kept at +0x64 for the call in step 1 and the node at +0x7C. Bit 0x800000 is
        // set in +0x34 before the node test, whether or not the loop runs.
        c.V0 = __p.ReadU32(c.S1 + 0x34);
        c.V1 = 8388608u;
        __p.WriteU32(c.S1 + 0x64, c.A0);
        __p.WriteU16(c.S1 + 0x3C, (ushort)(int)0);
        __p.WriteU32(c.S1 + 0x7C, c.S0);
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0u) {
            __p.WriteU32(c.S1 + 0x34, c.V0);
            goto L_801C1C44;
        }
        __p.WriteU32(c.S1 + 0x34, c.V0);
        c.A0 = 64u;
        c.A2 = 255u;
        c.A1 = 16u;
        // Each node gets the entity's +2 at +0x8 and +0x14 and its +6 at +0xA and +0x16. It also
        // gets bytes 64, 64, 255 at +4..+6 and 0, 0, 16 at +0x10..+0x12, bits 0x37 ORed into
        // +0x32, and the entity's +0x24 plus 1 at +0x26. The walk ends at a zero next-node word.
        do {
            // Polls interrupts once per node.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = __p.ReadU16(c.S1 + 0x2);
            __p.WriteU16(c.S0 + 0x14, (ushort)(int)(short)(c.V0));
            __p.WriteU16(c.S0 + 0x8, (ushort)(int)(short)(c.V0));
            c.V0 = __p.ReadU16(c.S1 + 0x6);
            __p.WriteU8(c.S0 + 0x4, (byte)(int)(sbyte)(c.A0));
            __p.WriteU8(c.S0 + 0x10, (byte)(int)0u);
            __p.WriteU8(c.S0 + 0x5, (byte)(int)(sbyte)(c.A0));
            __p.WriteU8(c.S0 + 0x11, (byte)(int)0u);
            __p.WriteU8(c.S0 + 0x6, (byte)(int)(sbyte)(c.A2));
            __p.WriteU8(c.S0 + 0x12, (byte)(int)(sbyte)(c.A1));
            __p.WriteU16(c.S0 + 0x16, (ushort)(int)(short)(c.V0));
            __p.WriteU16(c.S0 + 0xA, (ushort)(int)(short)(c.V0));
            c.V0 = __p.ReadU16(c.S0 + 0x32);
            c.V1 = __p.ReadU16(c.S1 + 0x24);
            c.V0 = c.V0 | 0x37u;
            c.V1 = c.V1 + 1u;
            __p.WriteU16(c.S0 + 0x32, (ushort)(int)(short)(c.V0));
            __p.WriteU16(c.S0 + 0x26, (ushort)(int)(short)(c.V1));
            c.S0 = __p.ReadU32(c.S0 + 0x0);
        } while (c.S0 != 0u);
        goto L_801C1C44;
        // Step 1 relies on step 0 having stored the node at +0x7C.
        block_4:
        c.S0 = __p.ReadU32(c.S1 + 0x7C);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5876u;
        c.A1 = 0u;
        c.RA = 2149326032u;
        TE3_CheckColliderOffsets(c, m);
        // Only the low byte of the TE3_CheckColliderOffsets result is tested.
        c.V0 = c.V0 & 255u;
        if (c.V0 != 0u) {
            // On a nonzero result the node's +0x16 rises by 2. On the first such call
            // TE3_EntityExplosionVariantsSpawner runs with A1 = 1, A2 = 2, A3 = 0 and stack words
            // 0, 3, 0, and setting +0x2E to 1 keeps it from running again.
            c.V0 = __p.ReadU16(c.S0 + 0x16);
            c.V0 = c.V0 + 2u;
            __p.WriteU16(c.S0 + 0x16, (ushort)(int)(short)(c.V0));
            c.V0 = __p.ReadU16(c.S1 + 0x2E);
            if (c.V0 != 0u) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.A1 = 1u;
                c.V0 = 3u;
                c.A2 = 2u;
                c.A3 = 0u;
                __p.WriteU32(c.SP + 0x10, 0u);
                __p.WriteU32(c.SP + 0x14, c.V0);
                __p.WriteU32(c.SP + 0x18, 0u);
                c.RA = 2149326108u;
                TE3_EntityExplosionVariantsSpawner(c, m);
                c.V0 = 1u;
                __p.WriteU16(c.S1 + 0x2E, (ushort)(int)(short)(c.V0));
            }
        } else {
            // Otherwise +0xC grows by 1024 and the new +0xC is added to +4, so from a zero +0xC
            // the +4 word moves by 1024, then 2048, and so on.
            c.V0 = __p.ReadU32(c.S1 + 0xC);
            c.V1 = __p.ReadU32(c.S1 + 0x4);
            c.V0 = c.V0 + 1024u;
            c.V1 = c.V1 + c.V0;
            __p.WriteU32(c.S1 + 0xC, c.V0);
            __p.WriteU32(c.S1 + 0x4, c.V1);
            // If the node's +0xA exceeds +0x16 by 9 or more, +0x16 becomes +0xA - 8; 100 and 80
            // give 92, while 100 and 92 are left as they are.
            c.V0 = unchecked((uint)(short)(__p.ReadU16(c.S0 + 0xA)));
            c.V1 = unchecked((uint)(short)(__p.ReadU16(c.S0 + 0x16)));
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = c.A0 - 8u;
            } else {
                c.V0 = c.A0 - 8u;
                __p.WriteU16(c.S0 + 0x16, (ushort)(int)(short)(c.V0));
            }
        }
        // The node's +0x8, +0x14 and +0xA are refreshed from the entity on each step-1 call,
        // before the compare.
        c.V0 = __p.ReadU16(c.S1 + 0x2);
        c.V1 = unchecked((uint)(short)(__p.ReadU16(c.S0 + 0x16)));
        __p.WriteU16(c.S0 + 0x8, (ushort)(int)(short)(c.V0));
        c.V0 = __p.ReadU16(c.S1 + 0x2);
        __p.WriteU16(c.S0 + 0x14, (ushort)(int)(short)(c.V0));
        c.V0 = __p.ReadU16(c.S1 + 0x6);
        __p.WriteU16(c.S0 + 0xA, (ushort)(int)(short)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // This is a signed compare: when the entity's +6 is below the node's +0x16, the index
        // saved at +0x64 goes to a function pointer read from a fixed address, then
        // TE3_DestroyEntity runs on the entity.
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0u) {
            c.A0 = __p.ReadU32(c.S1 + 0x64);
            c.V0 = 2147745792u;
            c.V0 = __p.ReadU32(c.V0 - 14672u);
            c.RA = 2149326256u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 2149326264u;
            TE3_DestroyEntity(c, m);
        }
        L_801C1C44:
        c.RA = __p.ReadU32(c.SP + 0x30);
        c.S1 = __p.ReadU32(c.SP + 0x2C);
        c.S0 = __p.ReadU32(c.SP + 0x28);
        c.SP += 0x38;
        return;
    }

}
