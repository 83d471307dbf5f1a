/*
 * Updates one entity per call as a small state machine keyed by the halfword at entity offset 44.
 * Step 0 initializes the entity. Step 1 calls a function pointer read from a fixed address with
 * arguments 3 and 1, then either destroys the entity or fills every node of a linked list and
 * advances the step. EntityLavaGlow is the entry point and runs the body only when the pre-hook
 * allows it. The body keeps the entity pointer in S0 and restores S0 and RA from its 24-byte stack
 * frame on every exit.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_cat {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLavaGlow(CpuContext c, IMemory m) {
            // A false hook result skips the whole update, including the step advance, so the
            // entity keeps its current step.
            if (!PreHook.Run(WidescreenPatch.LavaGlowWide_catHook, c, m)) {
                return;
            }
            EntityLavaGlow_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLavaGlow_Impl(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP -= 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V1 = memory.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // Reached only when the step is not 1. This returns unless the step is exactly 0,
                // so steps of 2 and above change nothing.
                if (c.V0 == 0 || c.V1 != 0) {
                    goto Return;
                }
                c.A0 = 0x80180000 + 4428;
                c.RA = 0x801ca17c;
                InitializeEntity_cat(c, m);
                // These clears come after InitializeEntity_cat, so they override anything it wrote
                // at offsets 84 and 86.
                memory.WriteU16(c.S0 + 84, (ushort)(0));
                memory.WriteU16(c.S0 + 86, (ushort)(0));
                goto Return;
            }
            c.A0 = 3;
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 14368);
            c.A1 = 1;
            c.RA = 0x801ca1a0;
            Dispatcher.Call(c, m, c.V0);
            // Keeps only the low 16 bits of the result, sign-extended, so a return of 0xFFFF
            // becomes -1 and selects the destroy path.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffff;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                // Computes 52 * index with shifts and adds: 2a, 3a, 12a, 13a, then 52a. For
                // example, index 2 gives 104, so A0 = 0x80086FEC + 104 = 0x80087054.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A0 = c.V0 + c.V1;
                c.V0 = memory.ReadU32(c.S0 + 52);
                c.V1 = 0x800000;
                // Saves the index at offset 100 and the list head at offset 124, and sets bit 23
                // of the word at offset 52 on both branches.
                memory.WriteU32(c.S0 + 100, c.A1);
                memory.WriteU32(c.S0 + 124, c.A0);
                c.V0 = c.V0 | c.V1;
                if (c.A0 == 0) {
                    memory.WriteU32(c.S0 + 52, c.V0);
                    goto IncrementStep;
                }
                memory.WriteU32(c.S0 + 52, c.V0);
                c.A2 = 144;
                c.A1 = 256;
                c.T3 = 224;
                c.T2 = 48;
                c.T1 = 80;
                c.T0 = 208;
                c.A3 = 1077;
                memory.WriteU8(c.A0 + 4, (byte)(0));
                // Follows the next pointer stored at offset 0 of each node until it reaches null.
                // Byte 4 of each node is cleared just before that node is processed.
                while (true) {
                    Interrupts.Poll(c, m);
                    memory.WriteU8(c.A0 + 6, (byte)(0));
                    memory.WriteU8(c.A0 + 5, (byte)(0));
                    // With bytes 4 to 6 already zeroed, this word keeps only the original byte 7
                    // and is copied to offset 16.
                    c.V0 = memory.ReadU32(c.A0 + 4);
                    memory.WriteU8(c.A0 + 28, (byte)(c.T3));
                    memory.WriteU8(c.A0 + 30, (byte)(c.T2));
                    memory.WriteU8(c.A0 + 29, (byte)(c.T1));
                    // This word holds the three bytes just written plus the original byte 31, and
                    // is copied to offset 40.
                    c.V1 = memory.ReadU32(c.A0 + 28);
                    memory.WriteU16(c.A0 + 8, (ushort)(0));
                    memory.WriteU16(c.A0 + 10, (ushort)(c.A2));
                    memory.WriteU16(c.A0 + 20, (ushort)(c.A1));
                    memory.WriteU16(c.A0 + 22, (ushort)(c.A2));
                    memory.WriteU16(c.A0 + 32, (ushort)(0));
                    memory.WriteU16(c.A0 + 34, (ushort)(c.A1));
                    memory.WriteU16(c.A0 + 44, (ushort)(c.A1));
                    memory.WriteU16(c.A0 + 46, (ushort)(c.A1));
                    memory.WriteU16(c.A0 + 38, (ushort)(c.T0));
                    memory.WriteU16(c.A0 + 50, (ushort)(c.A3));
                    memory.WriteU32(c.A0 + 16, c.V0);
                    memory.WriteU32(c.A0 + 40, c.V1);
                    c.A0 = memory.ReadU32(c.A0);
                    if (c.A0 == 0) {
                        goto IncrementStep;
                    }
                    memory.WriteU8(c.A0 + 4, (byte)(0));
                }
            }
            // Reached only when the call returned -1. The entity is destroyed and the step does
            // not advance.
            c.A0 = c.S0;
            c.RA = 0x801ca278;
            DestroyEntity_cat(c, m);
            goto Return;
        // Step 1 ends here unless the entity was destroyed, so later calls see step 2 and do
        // nothing.
        IncrementStep:
            c.V0 = memory.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 44, (ushort)(c.V0));
        Return:
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
