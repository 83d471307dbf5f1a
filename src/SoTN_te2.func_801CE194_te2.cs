/*
 * Walks a chain of seven linked records, starting at the record stored at offset 124 of a global
 * object, and eases two coordinate pairs in each record. Each pair moves one eighth of the way
 * toward a midpoint. That midpoint averages the next record's matching pair (offset 32/34 or
 * 44/46) with the current record's pair at 8/10 or 20/22. Each new value is also copied into the
 * next record's 8/10 and 20/22, so the following pass averages with it.
 */
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

using global::System;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CE194_te2(CpuContext c, IMemory m)
        {
            var p = (PSMemory) m;
            c.V0 = 2147942400u;
            // The global pointer is read first, and its field at 124 gives the head record of the
            // chain.
            c.V0 = p.ReadU32(c.V0 - 15764u);
            c.T1 = 0u;
            c.A3 = p.ReadU32(c.V0 + 124u);
// Runs seven passes. T1 counts the passes, and A3 moves to the record linked at its offset 0 on
// each pass.
while(true) {
            Interrupts.Poll(c, m);
            c.T0 = p.ReadU32(c.A3 + 0u);
            c.V0 = (uint)(short)p.ReadU16(c.A3 + 8u);
            c.V1 = (uint)(short)p.ReadU16(c.T0 + 32u);
            c.A0 = (uint)(short)p.ReadU16(c.T0 + 34u);
            c.A2 = c.V1 + c.V0;
            // Adding the sign bit before the arithmetic shift halves toward zero, so a sum of -3
            // gives -1, not -2.
            c.V0 = c.A2 >> 31;
            c.V0 = c.A2 + c.V0;
            c.V1 = (uint)(short)p.ReadU16(c.A3 + 10u);
            c.A2 = (uint)((int)c.V0 >> 1);
            c.A0 = c.A0 + c.V1;
            c.V0 = c.A0 >> 31;
            c.V0 = c.A0 + c.V0;
            c.A0 = (uint)((int)c.V0 >> 1);
            c.V0 = (uint)(short)p.ReadU16(c.A3 + 32u);
            c.V1 = (uint)(short)p.ReadU16(c.A3 + 34u);
            c.V0 = c.V0 - c.A2;
            c.V1 = c.V1 - c.A0;
            if ((int)c.V0 >= 0) {
                c.A1 = c.V0;
            } else {
                // Adding 7 to a negative difference makes the shift by 3 divide by 8 toward zero,
                // so -9 gives -1 rather than -2.
                c.A1 = c.V0;
                c.A1 = c.V0 + 7u;
            }
            // For example, a midpoint of 15 and a current value of 7 give a difference of 8, a
            // step of 1 and a new value of 16.
            c.V0 = (uint)((int)c.A1 >> 3);
            c.V0 = c.V0 + c.A2;
            if ((int)c.V1 >= 0) {
                c.A1 = c.V1;
            } else {
                c.A1 = c.V1;
                c.A1 = c.V1 + 7u;
            }
            c.V1 = (uint)((int)c.A1 >> 3);
            c.V1 = c.V1 + c.A0;
            p.WriteU16(c.A3 + 32u, (ushort)c.V0);
            p.WriteU16(c.T0 + 8u, (ushort)c.V0);
            p.WriteU16(c.A3 + 34u, (ushort)c.V1);
            p.WriteU16(c.T0 + 10u, (ushort)c.V1);
            c.V1 = (uint)(short)p.ReadU16(c.T0 + 44u);
            c.V0 = (uint)(short)p.ReadU16(c.A3 + 20u);
            c.A0 = (uint)(short)p.ReadU16(c.T0 + 46u);
            c.A2 = c.V1 + c.V0;
            c.V0 = c.A2 >> 31;
            c.V0 = c.A2 + c.V0;
            c.V1 = (uint)(short)p.ReadU16(c.A3 + 22u);
            c.A2 = (uint)((int)c.V0 >> 1);
            c.A0 = c.A0 + c.V1;
            c.V0 = c.A0 >> 31;
            c.V0 = c.A0 + c.V0;
            c.A0 = (uint)((int)c.V0 >> 1);
            c.V0 = (uint)(short)p.ReadU16(c.A3 + 44u);
            c.V1 = (uint)(short)p.ReadU16(c.A3 + 46u);
            c.V0 = c.V0 - c.A2;
            c.V1 = c.V1 - c.A0;
            if ((int)c.V0 >= 0) {
                c.A1 = c.V0;
            } else {
                c.A1 = c.V0;
                c.A1 = c.V0 + 7u;
            }
            c.V0 = (uint)((int)c.A1 >> 3);
            c.V0 = c.V0 + c.A2;
            if ((int)c.V1 >= 0) {
                c.A1 = c.V1;
            } else {
                c.A1 = c.V1;
                c.A1 = c.V1 + 7u;
            }
            c.V1 = (uint)((int)c.A1 >> 3);
            c.V1 = c.V1 + c.A0;
            p.WriteU16(c.A3 + 44u, (ushort)c.V0);
            p.WriteU16(c.T0 + 20u, (ushort)c.V0);
            p.WriteU16(c.A3 + 46u, (ushort)c.V1);
            c.A3 = c.T0;
            c.T1 = c.T1 + 1u;
            c.V0 = (uint)((int)c.T1 < 7 ? 1 : 0);
            if (c.V0 == 0u) break;
            // A3 already points to the next record, so this stores the last result at that
            // record's offset 22. The write after the loop does the same for the final pass.
            p.WriteU16(c.A3 + 22u, (ushort)c.V1);
        }
        p.WriteU16(c.A3 + 22u, (ushort)c.V1);
        }

    }
}
