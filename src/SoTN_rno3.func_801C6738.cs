/*
 * Runs one update of the entity whose pointer arrives in A0, with a setup block on its first call.
 * The halfword at +44 chooses between setup followed by update, update only, or returning
 * unchanged. Setup fetches a 52-byte record index through an indirect call. It also builds a chain
 * of 52-byte nodes copied from a chain reached through the entity at +164. Each update prints the
 * +22 counter with FntPrint, stamps the counter onto every node and advances it, then calls a
 * fixed routine with the entity once the counter or the +164 entity's state meets the end test.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C6738(CpuContext c, IMemory m)
        {
            PSMemory b = (PSMemory)m;
            // Builds a 32-byte stack frame and saves S0, S1 and RA so they can be restored at the
            // end; the entity pointer from A0 stays in S0 for the whole call.
            c.SP = c.SP - 32u;
            b.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            b.WriteU32(c.SP + 24u, c.RA);
            b.WriteU32(c.SP + 20u, c.S1);
            // The halfword at +44 picks the path: 0 runs setup and then falls into the update, 1
            // jumps straight to the update, and any other value returns without touching the
            // entity. This method never writes +44.
            c.V1 = b.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == 0u)
                goto L_801C6758;
            c.V0 = 1u;
            if (c.V1 != c.V0)
                goto L_801C692C;
            goto L_801C6868;
            L_801C6758:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2576u;
            c.RA = 2149345148u;
            RNO3_InitializeEntity(c, m);
            c.A1 = 2097152u;
            c.A1 = c.A1 | 8192u;
            c.A0 = 4u;
            c.V0 = b.ReadU32(c.S0 + 52u);
            c.V1 = 33370u;
            b.WriteU16(c.S0 + 60u, (ushort)0);
            // 33370 has low 12 bits 602, so the update pass that follows setup raises the counter
            // to 603.
            b.WriteU16(c.S0 + 22u, (ushort)c.V1);
            c.V0 = c.V0 | c.A1;
            b.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 2147745792u;
            // Calls through a function pointer read from a fixed address with A0 = 4 and A1 = 5;
            // the low 16 bits of the result are a signed index, and -1 sends the entity straight
            // to the closing call at L_801C6908.
            c.V0 = b.ReadU32(c.V0 - 14408u);
            c.A1 = 5u;
            c.RA = 2149345204u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_801C6908;
            }
            // Computes index*52 by shifts and adds (3a, then 12a, then 13a, then 52a); for example
            // index 2 gives 104, which is added to a fixed base to address a 52-byte record.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T0 = c.V0 + c.V1;
            c.A1 = c.T0;
            c.S1 = b.ReadU32(c.S0 + 164u);
            c.V0 = b.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            // Stores the index at +100 and the record address at +124. S1 is the pointer at +164
            // minus 188; it is passed to the call below and has 188 added back after the copy.
            b.WriteU32(c.S0 + 100u, c.A0);
            b.WriteU32(c.S0 + 124u, c.A1);
            c.S1 = c.S1 - 188u;
            c.A0 = c.S1;
            c.V0 = c.V0 | c.V1;
            b.WriteU32(c.S0 + 52u, c.V0);
            c.RA = 2149345296u;
            Dispatcher.Call(c, m, 2149338392u);
            c.T1 = b.ReadU32(c.S1 + 124u);
            c.T0 = c.V0;
            if (c.T1 == 0u)
                goto L_801C683C;
            // Each pass copies one 52-byte node: three 16-byte blocks in the inner loop, then the
            // word at offset 48. The destination's first word, its link, is saved in T3 and
            // written back afterwards, so the destination chain stays linked. The copy's +38
            // becomes the source's +38 plus 1, and both chains advance until the source link is 0.
            L_801C67E4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.T3 = b.ReadU32(c.T0 + 0u);
            c.A3 = c.T0 + 0u;
            c.A2 = c.T1 + 0u;
            c.T2 = c.T1 + 48u;
            L_801C6804:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = b.ReadU32(c.A2 + 0u);
            c.V1 = b.ReadU32(c.A2 + 4u);
            c.A0 = b.ReadU32(c.A2 + 8u);
            c.A1 = b.ReadU32(c.A2 + 12u);
            b.WriteU32(c.A3 + 0u, c.V0);
            b.WriteU32(c.A3 + 4u, c.V1);
            b.WriteU32(c.A3 + 8u, c.A0);
            b.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T2)
                goto L_801C6828;
            c.A3 = c.A3 + 16u;
            goto L_801C6804;
            L_801C6828:
            c.A3 = c.A3 + 16u;
            c.V0 = b.ReadU32(c.A2 + 0u);
            b.WriteU32(c.A3 + 0u, c.V0);
            b.WriteU32(c.T0 + 0u, c.T3);
            c.V0 = b.ReadU16(c.T1 + 38u);
            c.V0 = c.V0 + 1u;
            b.WriteU16(c.T0 + 38u, (ushort)c.V0);
            c.T1 = b.ReadU32(c.T1 + 0u);
            c.T0 = c.T3;
            if (c.T1 != 0u)
                goto L_801C67E4;
            L_801C683C:
            c.S1 = c.S1 + 188u;
            c.V0 = b.ReadU16(c.S1 + 86u);
            b.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = b.ReadU16(c.S1 + 36u);
            c.V0 = c.V0 + 1u;
            b.WriteU16(c.S0 + 36u, (ushort)c.V0);
            // Reached both by falling through from setup and directly when +44 is 1.
            L_801C6868:
            c.A0 = 2149253120u;
            c.A0 = c.A0 + 664u;
            c.V0 = b.ReadU16(c.S0 + 22u);
            c.A1 = b.ReadU16(c.S0 + 22u);
            // S1 keeps the low 12 bits of +22 as they were before this pass's increment.
            c.S1 = c.V0 & 4095u;
            c.RA = 2149345476u;
            SoTN_main.FntPrint(c, m);
            c.T0 = b.ReadU32(c.S0 + 124u);
            c.V0 = 2u;
            if (c.T0 == 0u)
                goto L_801C68C0;
            // Writes those 12 bits to +14 and 2 to +50 of each node in the chain at +124; an empty
            // chain skips the loop.
            L_801C6894:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            b.WriteU16(c.T0 + 14u, (ushort)c.S1);
            b.WriteU16(c.T0 + 50u, (ushort)c.V0);
            c.T0 = b.ReadU32(c.T0 + 0u);
            if (c.T0 != 0u)
                goto L_801C6894;
            L_801C68C0:
            c.S1 = b.ReadU32(c.S0 + 164u);
            c.V0 = b.ReadU16(c.S0 + 22u);
            c.V1 = b.ReadU16(c.S1 + 86u);
            c.V0 = c.V0 + 1u;
            b.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = c.V0 & 4095u;
            // The closing call runs when the incremented low 12 bits reach 617 or more, or when
            // the +164 entity's +38 halfword is not 53. Starting from 603, the counter reaches 617
            // on the fourteenth update-only call.
            c.V0 = (uint)((int)c.V0 < 617 ? 1 : 0);
            b.WriteU16(c.S0 + 86u, (ushort)c.V1);
            if (c.V0 == 0u)
                goto L_801C6908;
            c.V1 = b.ReadU16(c.S1 + 38u);
            c.V0 = 53u;
            if (c.V1 == c.V0)
                goto L_801C692C;
            L_801C6908:
            c.A0 = c.S0;
            c.RA = 2149345576u;
            // The closing call receives the entity pointer in A0.
            Dispatcher.Call(c, m, 2149282504u);
            L_801C692C:
            c.RA = b.ReadU32(c.SP + 24u);
            c.S1 = b.ReadU32(c.SP + 20u);
            c.S0 = b.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
