/*
 * Runs a per-frame state machine for one entity whose pointer arrives in A0, with the step in the
 * halfword at +44 and the substep at +46. Step 0 either destroys the entity or initializes it,
 * obtains a chain of 52-byte nodes through a dispatched call, and fills 87 of them. Step 1 runs
 * substep handlers picked through an in-memory jump table; they move a rectangle, ramp the
 * counters at +144 and +146, and finally switch to step 2, a countdown. Step 3 ramps, dissolves
 * and shrinks the nodes, then destroys the entity. Every call that does not destroy the entity
 * ends by printing the step and substep.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled {
    public static partial class SoTN_bo7 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_EntityStageNamePopup(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)(object)m;
            // Opens a 168-byte frame and saves RA and S0..S4 at SP+144..164, because this method
            // reuses those registers across its own calls.
            c.SP -= 168;
            mem.WriteU32(c.SP + 152, c.S2);
            // S2 holds the entity pointer for the whole call. Any +offset in these comments that
            // does not name a node is relative to it.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 164, c.RA);
            mem.WriteU32(c.SP + 160, c.S4);
            mem.WriteU32(c.SP + 156, c.S3);
            mem.WriteU32(c.SP + 148, c.S1);
            mem.WriteU32(c.SP + 144, c.S0);
            // +44 is the step. Step 1 skips the init and jumps straight to the substep dispatch
            // after the init block. Step 0 goes to L0, 2 goes to L7, 3 goes to L8, and any other
            // value only prints.
            c.A0 = mem.ReadU16(c.S2 + 44);
            c.A2 = 1;
            if (c.A0 == c.A2) {
                c.V0 = ((int)(c.A0) < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)(c.A0) < 2) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A1 = 2;
                } else {
                    c.A1 = 2;
                    if (c.A0 != 0) {
                        goto L15;
                    }
                    goto L0;
                }
                if (c.A0 == c.A1) {
                    c.V0 = 3;
                    goto L7;
                }
                c.V0 = 3;
                if (c.A0 != c.V0) {
                    goto L15;
                }
                goto L8;
            // Step 0 destroys the entity instead of building it when the global word here, or the
            // global byte read next, is non-zero.
            L0:
                c.V0 = 2148073472;
                c.V0 = mem.ReadU32(c.V0 + 30996);
                if (c.V0 != 0) {
                    goto L14;
                }
                // This is the same global byte that the step-1 handler at L6 sets to 1.
                c.V0 = 2147745792;
                c.V0 = mem.ReadU8(c.V0 - 16914);
                if (c.V0 != 0) {
                    goto L14;
                }
                c.A0 = 2149056512;
                c.A0 += 1048;
                // Each RA load before a call gives the emulated callee its resume address. The
                // caller's own RA stays at SP+164 until the epilogue restores it.
                c.RA = 2149189308;
                BO7_InitializeEntity(c, m);
                // Calls the routine whose address is stored in a global word, with A0 = 4 and A1 =
                // 87. The 87 equals the number of chained nodes the setup below fills.
                c.A0 = 4;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 87;
                c.RA = 2149189332;
                Dispatcher.Call(c, m, c.V0);
                // Only the low 16 bits of the result are used, sign-extended. A value of −1 sends
                // the entity to DestroyEntity_bo7; any other value is used as an index.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L14;
                }
                // Multiplies the index by 52 using shifts and adds: 2A, 3A, 12A, 13A, then 52A.
                // For example, index 3 gives 156, so the first node sits 156 bytes past the fixed
                // base.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                // +100 keeps the index and +124 keeps the first node. Bit 23 (8388608) is set in
                // the flag word at +52 on both branches below.
                c.V0 = mem.ReadU32(c.S2 + 52);
                c.V1 = 8388608;
                mem.WriteU32(c.S2 + 100, c.A0);
                mem.WriteU32(c.S2 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                // Follows the next pointers at node offset 0 until one is null, setting each
                // node's +50 to 8 before any other field is filled.
                if (c.S0 != 0) {
                    mem.WriteU32(c.S2 + 52, c.V0);
                    c.V0 = 8;
                    do {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0);
                } else {
                    mem.WriteU32(c.S2 + 52, c.V0);
                }
                // From here the fill follows next pointers with no null checks, so the chain must
                // hold all 87 nodes written. This loop fills four nodes as two pairs. Their x runs
                // 12–128 and 128–244 (+8/+32, +20/+44) and their y runs 157–197 (+10/+22,
                // +34/+46), with +14 = 415, +26 = 17, +50 = 8 and per-half bytes at +12/+13,
                // +24/+25, +36/+37 and +48/+49.
                c.S0 = mem.ReadU32(c.S2 + 124);
                c.S1 = 0;
                c.S3 = 17;
                c.T7 = 415;
                c.T2 = 4;
                c.T1 = 120;
                c.T0 = 40;
                c.A3 = 12;
                c.A2 = 157;
                c.A1 = 128;
                c.A0 = 197;
                c.V1 = 8;
                c.V0 = 192;
                while (true) {
                    Interrupts.Poll(c, m);
                    // V0 is reset to 192 at the end of each pass, so +38 receives 192 − S1: 192 on
                    // the first pass and 191 on the second.
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 1;
                    c.T4 = 124;
                    c.T6 = 64;
                    c.T3 = 104;
                    mem.WriteU16(c.S0 + 26, (ushort)c.S3);
                    mem.WriteU16(c.S0 + 14, (ushort)c.T7);
                    mem.WriteU8(c.S0 + 36, (byte)c.T2);
                    mem.WriteU8(c.S0 + 12, (byte)c.T2);
                    mem.WriteU8(c.S0 + 48, (byte)c.T1);
                    mem.WriteU8(c.S0 + 24, (byte)c.T1);
                    mem.WriteU8(c.S0 + 25, (byte)0);
                    mem.WriteU8(c.S0 + 13, (byte)0);
                    mem.WriteU8(c.S0 + 49, (byte)c.T0);
                    mem.WriteU8(c.S0 + 37, (byte)c.T0);
                    mem.WriteU16(c.S0 + 8, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 32, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 10, (ushort)c.A2);
                    mem.WriteU16(c.S0 + 22, (ushort)c.A2);
                    mem.WriteU16(c.S0 + 20, (ushort)c.A1);
                    mem.WriteU16(c.S0 + 44, (ushort)c.A1);
                    mem.WriteU16(c.S0 + 34, (ushort)c.A0);
                    mem.WriteU16(c.S0 + 46, (ushort)c.A0);
                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.S0 = mem.ReadU32(c.S0);
                    c.T5 = 244;
                    mem.WriteU16(c.S0 + 26, (ushort)c.S3);
                    mem.WriteU16(c.S0 + 14, (ushort)c.T7);
                    mem.WriteU8(c.S0 + 36, (byte)c.V1);
                    mem.WriteU8(c.S0 + 12, (byte)c.V1);
                    mem.WriteU8(c.S0 + 48, (byte)c.T4);
                    mem.WriteU8(c.S0 + 24, (byte)c.T4);
                    mem.WriteU8(c.S0 + 25, (byte)c.T6);
                    mem.WriteU8(c.S0 + 13, (byte)c.T6);
                    mem.WriteU8(c.S0 + 49, (byte)c.T3);
                    mem.WriteU8(c.S0 + 37, (byte)c.T3);
                    mem.WriteU16(c.S0 + 8, (ushort)c.A1);
                    mem.WriteU16(c.S0 + 32, (ushort)c.A1);
                    mem.WriteU16(c.S0 + 10, (ushort)c.A2);
                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    // The test uses S1 after its increment, so the loop runs exactly twice. S0
                    // then points at the fifth node.
                    c.V0 = ((int)(c.S1) < 2) ? 1u : 0u;
                    mem.WriteU16(c.S0 + 22, (ushort)c.A2);
                    mem.WriteU16(c.S0 + 20, (ushort)c.T5);
                    mem.WriteU16(c.S0 + 44, (ushort)c.T5);
                    mem.WriteU16(c.S0 + 34, (ushort)c.A0);
                    mem.WriteU16(c.S0 + 46, (ushort)c.A0);
                    mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 192;
                }
                c.V0 = 192;
                c.S1 = 0;
                c.T8 = 17;
                c.S4 = 415;
                c.T2 = 17;
                c.A2 = 413;
                c.V0 = 4;
                // +136 keeps the fifth node. The fifth and sixth nodes repeat the left/right
                // layout with +14 = 413 and +38 = 191. T4, T6, T3 and T5 still hold 124, 64, 104
                // and 244 from the loop.
                mem.WriteU32(c.S2 + 136, c.S0);
                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 120;
                c.T1 = 40;
                c.A1 = 12;
                c.A0 = 157;
                mem.WriteU8(c.S0 + 48, (byte)c.V0);
                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = 128;
                c.V1 = 197;
                c.T0 = 191;
                c.A3 = 8;
                mem.WriteU16(c.S0 + 26, (ushort)c.T2);
                mem.WriteU16(c.S0 + 14, (ushort)c.A2);
                mem.WriteU8(c.S0 + 25, (byte)0);
                mem.WriteU8(c.S0 + 13, (byte)0);
                mem.WriteU8(c.S0 + 49, (byte)c.T1);
                mem.WriteU8(c.S0 + 37, (byte)c.T1);
                mem.WriteU16(c.S0 + 8, (ushort)c.A1);
                mem.WriteU16(c.S0 + 32, (ushort)c.A1);
                mem.WriteU16(c.S0 + 10, (ushort)c.A0);
                mem.WriteU16(c.S0 + 22, (ushort)c.A0);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                mem.WriteU16(c.S0 + 34, (ushort)c.V1);
                mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                mem.WriteU16(c.S0 + 38, (ushort)c.T0);
                mem.WriteU16(c.S0 + 50, (ushort)c.A3);
                c.S0 = mem.ReadU32(c.S0);
                c.T7 = 12;
                mem.WriteU16(c.S0 + 14, (ushort)c.A2);
                c.A2 = 8;
                mem.WriteU16(c.S0 + 26, (ushort)c.T2);
                mem.WriteU8(c.S0 + 36, (byte)c.A2);
                mem.WriteU8(c.S0 + 12, (byte)c.A2);
                mem.WriteU8(c.S0 + 48, (byte)c.T4);
                mem.WriteU8(c.S0 + 24, (byte)c.T4);
                mem.WriteU8(c.S0 + 25, (byte)c.T6);
                mem.WriteU8(c.S0 + 13, (byte)c.T6);
                mem.WriteU8(c.S0 + 49, (byte)c.T3);
                mem.WriteU8(c.S0 + 37, (byte)c.T3);
                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                mem.WriteU16(c.S0 + 10, (ushort)c.A0);
                mem.WriteU16(c.S0 + 22, (ushort)c.A0);
                mem.WriteU16(c.S0 + 20, (ushort)c.T5);
                mem.WriteU16(c.S0 + 44, (ushort)c.T5);
                mem.WriteU16(c.S0 + 34, (ushort)c.V1);
                mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                mem.WriteU16(c.S0 + 38, (ushort)c.T0);
                mem.WriteU16(c.S0 + 50, (ushort)c.A3);
                c.S0 = mem.ReadU32(c.S0);
                c.S3 = 128;
                // +132 keeps the seventh node, which is set up on its own. It gets +7 = 3, +26 =
                // 26, +14 = 351, +38 = 176 and +50 = 29, with corners at x 12 and 244 and y 155
                // and 199.
                mem.WriteU32(c.S2 + 132, c.S0);
                mem.WriteU8(c.S0 + 12, (byte)0);
                c.V1 = mem.ReadU8(c.S0 + 12);
                c.A3 = 4;
                mem.WriteU8(c.S0 + 24, (byte)c.T6);
                c.A0 = mem.ReadU8(c.S0 + 24);
                c.V0 = 3;
                mem.WriteU8(c.S0 + 7, (byte)c.V0);
                c.V0 = 26;
                mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = 351;
                mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 192;
                mem.WriteU8(c.S0 + 13, (byte)c.V0);
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = 255;
                mem.WriteU8(c.S0 + 37, (byte)c.V0);
                mem.WriteU8(c.S0 + 49, (byte)c.V0);
                c.V0 = 155;
                mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 199;
                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                c.V0 = 16;
                mem.WriteU16(c.S0 + 8, (ushort)c.A1);
                mem.WriteU16(c.S0 + 32, (ushort)c.A1);
                mem.WriteU16(c.S0 + 20, (ushort)c.T5);
                mem.WriteU16(c.S0 + 44, (ushort)c.T5);
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.T1);
                mem.WriteU8(c.S0 + 36, (byte)c.V1);
                mem.WriteU8(c.S0 + 48, (byte)c.A0);
                mem.WriteU8(c.S0 + 6, (byte)0);
                // Bytes +4..+7 are read back as one word and copied to +16. Likewise, the word at
                // +28..+31 is read and copied to +40.
                c.V1 = mem.ReadU32(c.S0 + 4);
                c.V0 = 56;
                mem.WriteU8(c.S0 + 28, (byte)c.A2);
                mem.WriteU8(c.S0 + 29, (byte)0);
                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                c.A0 = mem.ReadU32(c.S0 + 28);
                c.V0 = 176;
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 29;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                mem.WriteU32(c.S0 + 16, c.V1);
                mem.WriteU32(c.S0 + 40, c.A0);
                c.S0 = mem.ReadU32(c.S0);
                c.A2 = 120;
                // +140 keeps the eighth node, the first of 80 one-row strips built by the next two
                // loops.
                mem.WriteU32(c.S2 + 140, c.S0);
                c.V1 = c.S1 + 157;
                // Each of the 40 passes handles row i = the old S1. The row runs y 157+i to 158+i
                // and x 12 to 128, with +13/+25 = i and +37/+49 = i+1, +50 = 12, and the word at
                // +4 (bytes 120, 120, 168) copied to +16, +28 and +40. For example, i = 39 spans y
                // 196 to 197.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 158;
                    c.A1 = c.S1;
                    c.V0 = c.S1 + 1;
                    c.S1 = c.V0;
                    c.V0 = c.S1;
                    mem.WriteU8(c.S0 + 49, (byte)c.V0);
                    mem.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V0 = 168;
                    mem.WriteU16(c.S0 + 10, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                    mem.WriteU8(c.S0 + 4, (byte)c.A2);
                    mem.WriteU8(c.S0 + 5, (byte)c.A2);
                    mem.WriteU8(c.S0 + 6, (byte)c.V0);
                    c.V1 = mem.ReadU32(c.S0 + 4);
                    mem.WriteU16(c.S0 + 34, (ushort)c.A0);
                    mem.WriteU16(c.S0 + 46, (ushort)c.A0);
                    c.A0 = mem.ReadU32(c.S0 + 4);
                    mem.WriteU8(c.S0 + 25, (byte)c.A1);
                    mem.WriteU8(c.S0 + 13, (byte)c.A1);
                    c.A1 = mem.ReadU32(c.S0 + 4);
                    c.V0 = 192;
                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    // S1 already counts finished rows, so the loop stops after 40, and S0 moves to
                    // the next node on every pass.
                    c.V0 = ((int)(c.S1) < 40) ? 1u : 0u;
                    mem.WriteU16(c.S0 + 26, (ushort)c.T8);
                    mem.WriteU16(c.S0 + 14, (ushort)c.S4);
                    mem.WriteU16(c.S0 + 8, (ushort)c.T7);
                    mem.WriteU16(c.S0 + 32, (ushort)c.T7);
                    mem.WriteU16(c.S0 + 20, (ushort)c.S3);
                    mem.WriteU16(c.S0 + 44, (ushort)c.S3);
                    mem.WriteU8(c.S0 + 12, (byte)c.A3);
                    mem.WriteU8(c.S0 + 36, (byte)c.A3);
                    mem.WriteU8(c.S0 + 48, (byte)c.A2);
                    mem.WriteU8(c.S0 + 24, (byte)c.A2);
                    mem.WriteU16(c.S0 + 50, (ushort)c.T7);
                    mem.WriteU32(c.S0 + 16, c.V1);
                    mem.WriteU32(c.S0 + 28, c.A0);
                    mem.WriteU32(c.S0 + 40, c.A1);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = c.S1 + 157;
                }
                c.V1 = c.S1 + 157;
                c.S1 = 0;
                c.T4 = 17;
                c.T3 = 128;
                c.T2 = 244;
                c.T1 = 8;
                c.T0 = 124;
                c.A3 = 120;
                c.V1 = c.S1 + 157;
                // The second set of 40 strips mirrors the first for x 128 to 244, with +13/+25 =
                // 64+i and +37/+49 = 65+i. That brings the filled nodes to 4 + 2 + 1 + 40 + 40 =
                // 87.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 158;
                    c.A1 = c.S1 + 64;
                    c.V0 = 415;
                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    c.V0 = 168;
                    mem.WriteU16(c.S0 + 10, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                    mem.WriteU8(c.S0 + 4, (byte)c.A3);
                    mem.WriteU8(c.S0 + 5, (byte)c.A3);
                    mem.WriteU8(c.S0 + 6, (byte)c.V0);
                    c.V1 = mem.ReadU32(c.S0 + 4);
                    c.A2 = c.S1 + 65;
                    mem.WriteU16(c.S0 + 34, (ushort)c.A0);
                    mem.WriteU16(c.S0 + 46, (ushort)c.A0);
                    c.A0 = mem.ReadU32(c.S0 + 4);
                    c.S1 = c.S1 + 1;
                    mem.WriteU8(c.S0 + 25, (byte)c.A1);
                    mem.WriteU8(c.S0 + 13, (byte)c.A1);
                    c.A1 = mem.ReadU32(c.S0 + 4);
                    c.V0 = 192;
                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = 12;
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = ((int)(c.S1) < 40) ? 1u : 0u;
                    mem.WriteU16(c.S0 + 26, (ushort)c.T4);
                    mem.WriteU16(c.S0 + 8, (ushort)c.T3);
                    mem.WriteU16(c.S0 + 32, (ushort)c.T3);
                    mem.WriteU16(c.S0 + 20, (ushort)c.T2);
                    mem.WriteU16(c.S0 + 44, (ushort)c.T2);
                    mem.WriteU8(c.S0 + 12, (byte)c.T1);
                    mem.WriteU8(c.S0 + 36, (byte)c.T1);
                    mem.WriteU8(c.S0 + 48, (byte)c.T0);
                    mem.WriteU8(c.S0 + 24, (byte)c.T0);
                    mem.WriteU8(c.S0 + 49, (byte)c.A2);
                    mem.WriteU8(c.S0 + 37, (byte)c.A2);
                    mem.WriteU32(c.S0 + 16, c.V1);
                    mem.WriteU32(c.S0 + 28, c.A0);
                    mem.WriteU32(c.S0 + 40, c.A1);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = c.S1 + 157;
                }
                c.V1 = c.S1 + 157;
                // +128 is the countdown that the substep handlers read. Init then falls straight
                // into the substep dispatch in the same call.
                c.V0 = 32;
                mem.WriteU32(c.S2 + 128, c.V0);
            }
            // Substeps 0..4 select a word from a table at a fixed address plus 4 × substep. A
            // substep of 5 or more skips to the print. For example, substep 2 reads offset 8.
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L15;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149122048;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 12164);
            // The loaded word is a code address, and five known addresses map to local handlers.
            // The table's order therefore decides which handler each substep runs.
            switch (c.V0) {
                case 2149190536: goto L1;
                case 2149190616: goto L2;
                case 2149190768: goto L3;
                case 2149190912: goto L4;
                case 2149191288: goto L6;
            }
            // A table entry that matches none of the five addresses is run through Dispatcher.Call
            // instead.
            Dispatcher.Call(c, m, c.V0);
            return;
        L1:
            c.V0 = mem.ReadU32(c.S2 + 128);
            if (c.V0 == 0) {
                c.V0 = c.V0 - 1;
            } else {
                c.V0 = c.V0 - 1;
                mem.WriteU32(c.S2 + 128, c.V0);
                goto L15;
            }
            // Collapses the seventh node to a single point, with x 128 and y 177 at all four
            // corners, sets +50 = 21, and advances the substep through L11.
            c.S0 = mem.ReadU32(c.S2 + 132);
            c.V0 = 128;
            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 177;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = 21;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            goto L11;
        L2:
            c.S0 = mem.ReadU32(c.S2 + 132);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 10);
            c.V1 = c.V0;
            c.V0 = ((int)(c.V0) < 156) ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 0;
            } else {
                c.A0 = 0;
                c.A0 = 1;
                c.V0 = mem.ReadU16(c.S0 + 34);
                c.V1 = c.V1 - 4;
                mem.WriteU16(c.S0 + 10, (ushort)c.V1);
                mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                c.V0 = c.V0 + 4;
                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 8);
            c.V1 = c.V0;
            c.V0 = ((int)(c.V0) < 13) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = c.A0 & 255;
            } else {
                c.V0 = c.A0 & 255;
                c.A0 = c.A0 | 1;
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V1 = c.V1 - 8;
                mem.WriteU16(c.S0 + 8, (ushort)c.V1);
                mem.WriteU16(c.S0 + 32, (ushort)c.V1);
                c.V0 = c.V0 + 8;
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                c.V0 = c.A0 & 255;
            }
            // A0 records whether either edge moved. Only when neither did are +128, +144 and +146
            // zeroed and the substep advanced, with V0 carrying the substep into L12.
            if (c.V0 != 0) {
                goto L15;
            }
            c.V0 = mem.ReadU16(c.S2 + 46);
            mem.WriteU32(c.S2 + 128, 0);
            mem.WriteU16(c.S2 + 144, (ushort)0);
            mem.WriteU16(c.S2 + 146, (ushort)0);
            goto L12;
        L3:
            c.V0 = mem.ReadU16(c.S2 + 144);
            c.V0 = c.V0 + 3;
            mem.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)(c.V0) < 128) ? 1u : 0u;
            if (c.V0 != 0) {
                c.S1 = 0;
            } else {
                c.S1 = 0;
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // The fifth and sixth nodes get +50 = 117. The low byte of +144 goes into the low
            // three bytes of each of their words at +4, +16, +28 and +40. The next node's +50 is
            // written before the second pass.
            c.S0 = mem.ReadU32(c.S2 + 136);
            c.V1 = 117;
            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.S2 + 144);
                c.S1 = c.S1 + 1;
                mem.WriteU8(c.S0 + 42, (byte)c.V0);
                mem.WriteU8(c.S0 + 41, (byte)c.V0);
                mem.WriteU8(c.S0 + 40, (byte)c.V0);
                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                mem.WriteU8(c.S0 + 29, (byte)c.V0);
                mem.WriteU8(c.S0 + 28, (byte)c.V0);
                mem.WriteU8(c.S0 + 18, (byte)c.V0);
                mem.WriteU8(c.S0 + 17, (byte)c.V0);
                mem.WriteU8(c.S0 + 16, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)(c.S1) < 2) ? 1u : 0u;
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0) {
                    goto L15;
                }
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
        L4:
            c.V0 = mem.ReadU16(c.S2 + 144);
            c.V0 = c.V0 - 2;
            mem.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)(c.V0) > -1) {
                c.S1 = 0;
            } else {
                c.S1 = 0;
                mem.WriteU16(c.S2 + 144, (ushort)0);
            }
            c.S0 = mem.ReadU32(c.S2 + 136);
            c.V1 = 53;
            do {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.S2 + 144);
                c.S1 = c.S1 + 1;
                mem.WriteU8(c.S0 + 42, (byte)c.V0);
                mem.WriteU8(c.S0 + 41, (byte)c.V0);
                mem.WriteU8(c.S0 + 40, (byte)c.V0);
                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                mem.WriteU8(c.S0 + 29, (byte)c.V0);
                mem.WriteU8(c.S0 + 28, (byte)c.V0);
                mem.WriteU8(c.S0 + 18, (byte)c.V0);
                mem.WriteU8(c.S0 + 17, (byte)c.V0);
                mem.WriteU8(c.S0 + 16, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)(c.S1) < 2) ? 1u : 0u;
                c.S0 = mem.ReadU32(c.S0);
            } while (c.V0 != 0);
            // While +144 is non-zero, +146 becomes 128 − +144. Once +144 is 0, +146 grows by 4
            // instead. For example, +144 = 129 falls to 127 and +146 becomes 1.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 144);
            if (c.V0 == 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = 128;
                c.V0 = c.V0 - c.V1;
                goto L5;
            }
            c.V0 = mem.ReadU16(c.S2 + 146);
            c.V0 = c.V0 + 4;
        L5:
            mem.WriteU16(c.S2 + 146, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 146);
            // When +146 reaches 128 it is capped at 128 and the substep advances. From 129, +144
            // reaches 1 after 64 calls, with +146 = 127. The next call clamps +144 to 0, lifts
            // +146 to 131, caps it and advances.
            c.V0 = ((int)(c.V0) < 128) ? 1u : 0u;
            if (c.V0 != 0) {
                c.S1 = 0;
            } else {
                c.S1 = 0;
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V1 = 128;
                mem.WriteU16(c.S2 + 146, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // +146 is written into the first four nodes. The first two get +50 = 53, and the third
            // and fourth, reached by continuing down the chain, get +50 = 21.
            c.S0 = mem.ReadU32(c.S2 + 124);
            c.V1 = 53;
            do {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                mem.WriteU8(c.S0 + 42, (byte)c.V0);
                mem.WriteU8(c.S0 + 41, (byte)c.V0);
                mem.WriteU8(c.S0 + 40, (byte)c.V0);
                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                mem.WriteU8(c.S0 + 29, (byte)c.V0);
                mem.WriteU8(c.S0 + 28, (byte)c.V0);
                mem.WriteU8(c.S0 + 18, (byte)c.V0);
                mem.WriteU8(c.S0 + 17, (byte)c.V0);
                mem.WriteU8(c.S0 + 16, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)(c.S1) < 2) ? 1u : 0u;
                c.S0 = mem.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.S1 = 0;
            c.V1 = 21;
            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                mem.WriteU8(c.S0 + 42, (byte)c.V0);
                mem.WriteU8(c.S0 + 41, (byte)c.V0);
                mem.WriteU8(c.S0 + 40, (byte)c.V0);
                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                mem.WriteU8(c.S0 + 29, (byte)c.V0);
                mem.WriteU8(c.S0 + 28, (byte)c.V0);
                mem.WriteU8(c.S0 + 18, (byte)c.V0);
                mem.WriteU8(c.S0 + 17, (byte)c.V0);
                mem.WriteU8(c.S0 + 16, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)(c.S1) < 2) ? 1u : 0u;
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0) {
                    goto L15;
                }
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
        L6:
            c.S0 = mem.ReadU32(c.S2 + 136);
            c.V0 = 8;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 64;
            mem.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 2;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.S2 + 46, (ushort)0);
            c.At = 2147745792;
            mem.WriteU8(c.At - 16914, (byte)c.V0);
            goto L15;
        L7:
            c.V0 = mem.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0) {
                mem.WriteU32(c.S2 + 128, c.V0);
                goto L15;
            }
            mem.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 3;
            mem.WriteU16(c.S2 + 46, (ushort)0);
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L15;
        L8:
            c.V1 = mem.ReadU16(c.S2 + 46);
            if (c.V1 == c.A2) {
                c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.S1 = 0;
                        goto L9;
                    }
                    c.S1 = 0;
                    goto L15;
                }
                if (c.V1 == c.A1) {
                    goto L10;
                }
                if (c.V1 != c.A0) {
                    goto L15;
                }
                goto L13;
            L9:
                c.S0 = mem.ReadU32(c.S2 + 124);
                c.S0 = mem.ReadU32(c.S0);
                c.V1 = 21;
                c.S0 = mem.ReadU32(c.S0);
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.S2 + 146);
                    c.S1 = c.S1 + 1;
                    mem.WriteU8(c.S0 + 42, (byte)c.V0);
                    mem.WriteU8(c.S0 + 41, (byte)c.V0);
                    mem.WriteU8(c.S0 + 40, (byte)c.V0);
                    mem.WriteU8(c.S0 + 30, (byte)c.V0);
                    mem.WriteU8(c.S0 + 29, (byte)c.V0);
                    mem.WriteU8(c.S0 + 28, (byte)c.V0);
                    mem.WriteU8(c.S0 + 18, (byte)c.V0);
                    mem.WriteU8(c.S0 + 17, (byte)c.V0);
                    mem.WriteU8(c.S0 + 16, (byte)c.V0);
                    mem.WriteU8(c.S0 + 6, (byte)c.V0);
                    mem.WriteU8(c.S0 + 5, (byte)c.V0);
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    c.V0 = ((int)(c.S1) < 2) ? 1u : 0u;
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.V0 != 0);
                // Lowers +146 by 4, and the substep holds while the 16-bit result stays
                // non-negative. From 128 it reaches 0 after 32 calls; the 33rd goes negative,
                // clamps to 0 and advances the substep.
                c.V0 = mem.ReadU16(c.S2 + 146);
                c.V0 = c.V0 - 4;
                mem.WriteU16(c.S2 + 146, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)(c.V0) >= 0) {
                    goto L15;
                }
                c.V0 = mem.ReadU16(c.S2 + 46);
                mem.WriteU16(c.S2 + 146, (ushort)0);
                goto L12;
            }
            // S1 is already 1 on the first pass, and the loop breaks after writing with S1 = 4.
            // Exactly four nodes from +124 therefore get +50 = 8.
            c.S0 = mem.ReadU32(c.S2 + 124);
            c.S1 = 0;
            c.V1 = 8;
            c.S1 = c.S1 + 1;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ((int)(c.S1) < 4) ? 1u : 0u;
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            // Rewrites all 80 strips from +140 in four groups of 20. Each strip gets 128 in the
            // low three bytes of +4, with that word copied to +16, +28 and +40. It also gets a
            // Random_bo7 result masked to 0..3 in byte +31, 0 in +43, and +50 = 53.
            c.S0 = mem.ReadU32(c.S2 + 140);
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            c.A1 = c.S1 << 2;
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S0 + 4, (byte)c.S3);
                mem.WriteU8(c.S0 + 5, (byte)c.S3);
                mem.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = mem.ReadU32(c.S0 + 4);
                c.V1 = mem.ReadU32(c.S0 + 4);
                c.A0 = mem.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                mem.WriteU32(c.S0 + 16, c.V0);
                mem.WriteU32(c.S0 + 28, c.V1);
                mem.WriteU32(c.S0 + 40, c.A0);
                // In the first and third groups, byte +19 is written after the copy to +16,
                // replacing that byte with 4 × i for i = 0..19: 0, 4, … 76. A1 is recomputed from
                // the incremented S1 at the end of each pass.
                mem.WriteU8(c.S0 + 19, (byte)c.A1);
                c.RA = 2149191684;
                Random_bo7(c, m);
                c.V0 = c.V0 & 3;
                mem.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = ((int)(c.S1) < 20) ? 1u : 0u;
                mem.WriteU8(c.S0 + 43, (byte)0);
                mem.WriteU16(c.S0 + 50, (ushort)c.S4);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 128;
            c.V0 = 20;
            while (true) {
                Interrupts.Poll(c, m);
                // In the second and fourth groups, byte +19 gets −4 × (20 − i). For example, i = 0
                // gives −80, stored as 176, and i = 19 gives −4, stored as 252.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                mem.WriteU8(c.S0 + 4, (byte)c.S3);
                mem.WriteU8(c.S0 + 5, (byte)c.S3);
                mem.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = mem.ReadU32(c.S0 + 4);
                c.A0 = mem.ReadU32(c.S0 + 4);
                c.A1 = mem.ReadU32(c.S0 + 4);
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.S0 + 16, c.V1);
                mem.WriteU32(c.S0 + 28, c.A0);
                mem.WriteU32(c.S0 + 40, c.A1);
                mem.WriteU8(c.S0 + 19, (byte)c.V0);
                c.RA = 2149191788;
                Random_bo7(c, m);
                c.V0 = c.V0 & 3;
                mem.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = 53;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = ((int)(c.S1) < 20) ? 1u : 0u;
                mem.WriteU8(c.S0 + 43, (byte)0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 20;
            }
            // The third and fourth groups repeat the first two on the right-hand 40 strips,
            // because S0 simply keeps following the chain.
            c.V0 = 20;
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            c.A1 = c.S1 << 2;
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S0 + 4, (byte)c.S3);
                mem.WriteU8(c.S0 + 5, (byte)c.S3);
                mem.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = mem.ReadU32(c.S0 + 4);
                c.V1 = mem.ReadU32(c.S0 + 4);
                c.A0 = mem.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                mem.WriteU32(c.S0 + 16, c.V0);
                mem.WriteU32(c.S0 + 28, c.V1);
                mem.WriteU32(c.S0 + 40, c.A0);
                mem.WriteU8(c.S0 + 19, (byte)c.A1);
                c.RA = 2149191888;
                Random_bo7(c, m);
                c.V0 = c.V0 & 3;
                mem.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = ((int)(c.S1) < 20) ? 1u : 0u;
                mem.WriteU8(c.S0 + 43, (byte)0);
                mem.WriteU16(c.S0 + 50, (ushort)c.S4);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 128;
            c.V0 = 20;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                mem.WriteU8(c.S0 + 4, (byte)c.S3);
                mem.WriteU8(c.S0 + 5, (byte)c.S3);
                mem.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = mem.ReadU32(c.S0 + 4);
                c.A0 = mem.ReadU32(c.S0 + 4);
                c.A1 = mem.ReadU32(c.S0 + 4);
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.S0 + 16, c.V1);
                mem.WriteU32(c.S0 + 28, c.A0);
                mem.WriteU32(c.S0 + 40, c.A1);
                mem.WriteU8(c.S0 + 19, (byte)c.V0);
                c.RA = 2149191992;
                Random_bo7(c, m);
                c.V0 = c.V0 & 3;
                mem.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = 53;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = ((int)(c.S1) < 20) ? 1u : 0u;
                mem.WriteU8(c.S0 + 43, (byte)0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 20;
            }
            c.V0 = 20;
            // +128 = 112 is the countdown used by substep 2, and V0 carries the substep into L12.
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V1 = 112;
            mem.WriteU32(c.S2 + 128, c.V1);
            goto L12;
        L10:
            c.S0 = mem.ReadU32(c.S2 + 140);
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149192068;
                    BO7_StageNamePopupDissolver(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.V0 = mem.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0) {
                mem.WriteU32(c.S2 + 128, c.V0);
                goto L15;
            }
            mem.WriteU32(c.S2 + 128, c.V0);
        // L11 reloads the substep and L12 adds 1 to it. Other paths jump to L12 with the substep
        // already in V0.
        L11:
            c.V0 = mem.ReadU16(c.S2 + 46);
        L12:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            goto L15;
        L13:
            c.S0 = mem.ReadU32(c.S2 + 140);
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149192148;
                    BO7_StageNamePopupDissolver(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.S0 = mem.ReadU32(c.S2 + 132);
            c.V0 = mem.ReadU16(c.S0 + 10);
            c.V1 = mem.ReadU16(c.S0 + 8);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - 2;
            mem.WriteU16(c.S0 + 8, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 10);
            c.V0 = c.V0 - 2;
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 20);
            c.V1 = c.V1 - 2;
            mem.WriteU16(c.S0 + 32, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 34);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            // Destroys the entity once the new bottom (+34) is above the new top (+10), compared
            // as signed 16-bit values. From top 153 and bottom 201, this happens on the 13th call:
            // after 12 calls both are 177, and then they become 179 over 175.
            c.V1 = ((int)(c.V1) < (int)(c.A0)) ? 1u : 0u;
            c.V0 = c.V0 + 2;
            if (c.V1 == 0) {
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L15;
            }
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        L14:
            c.A0 = c.S2;
            c.RA = 2149192276;
            DestroyEntity_bo7(c, m);
            goto L16;
        L15:
            c.A1 = mem.ReadU16(c.S2 + 44);
            c.A0 = 2149122048;
            c.A0 = c.A0 + 12132;
            c.RA = 2149192304;
            SoTN_main.FntPrint(c, m);
            c.A1 = mem.ReadU16(c.S2 + 46);
            c.A0 = 2149122048;
            c.A0 = c.A0 + 12148;
            c.RA = 2149192324;
            SoTN_main.FntPrint(c, m);
        L16:
            c.RA = mem.ReadU32(c.SP + 164);
            c.S4 = mem.ReadU32(c.SP + 160);
            c.S3 = mem.ReadU32(c.SP + 156);
            c.S2 = mem.ReadU32(c.SP + 152);
            c.S1 = mem.ReadU32(c.SP + 148);
            c.S0 = mem.ReadU32(c.SP + 144);
            c.SP += 168;
        }
    }
}
