/*
 * Three routines work on entity records in emulated memory through CpuContext registers, with
 * arguments in A0–A2 and the result in V0. The two creation routines save S registers and RA in a
 * 32-byte stack frame and call DestroyEntity_nz0 on the destination record. They then store the
 * 16-bit value from A0 at offset 38, store a word looked up by that value at offset 40, and copy
 * the halfwords at offsets 2 and 6 from a source record. EntityIsNearPlayer_nz0 compares a
 * record's offsets 2 and 6 with two global halfwords and returns 1 or 0.
 */
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_nz0(CpuContext c, IMemory m)
        {
            var psi = (PSMemory)m;
            c.SP -= 32u;
            psi.WriteU32((c.SP + 0x00000014u), c.S1);
            c.S1 = c.A1;
            psi.WriteU32((c.SP + 0x00000010u), c.S0);
            c.S0 = c.A0;
            psi.WriteU32((c.SP + 0x00000018u), c.RA);
            c.A0 = c.S1;
            // RA is loaded with a fixed guest address before the call, as a jump-and-link would
            // do; the caller's RA was saved above and is restored at the end.
            c.RA = 0x801bbb6cu;
            DestroyEntity_nz0(c, m);
            // The field writes come after DestroyEntity_nz0, so they are the last values stored in
            // the record.
            psi.WriteU16((c.S1 + (uint)(38)), (ushort)(c.S0));
            c.S0 = c.S0 & 65535u;
            // The value is masked to 16 bits and scaled by 4 to index a word table at 0x80180A90,
            // so value 3 reads 0x80180A9C.
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = psi.ReadU32((c.At + (uint)(2704)));
            c.V1 = 0x80070000u;
            // The source record pointer is read from the global word at 0x8006C3B8.
            c.V1 = psi.ReadU32((c.V1 - 15432u));
            psi.WriteU32((c.S1 + (uint)(40)), c.V0);
            c.V0 = psi.ReadU16((c.V1 + (uint)(2)));
            psi.WriteU16((c.S1 + (uint)(2)), (ushort)(c.V0));
            c.V0 = psi.ReadU16((c.V1 + (uint)(6)));
            psi.WriteU16((c.S1 + (uint)(6)), (ushort)(c.V0));
            c.RA = psi.ReadU32((c.SP + 0x00000018u));
            c.S1 = psi.ReadU32((c.SP + 0x00000014u));
            c.S0 = psi.ReadU32((c.SP + 0x00000010u));
            c.SP = c.SP + 32u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_nz0(CpuContext c, IMemory m)
        {
            var psi = (PSMemory)m;
            c.SP -= 32u;
            psi.WriteU32((c.SP + 0x00000018u), c.S2);
            // Here the source record comes from A1, kept in S2, instead of a global pointer.
            c.S2 = c.A1;
            psi.WriteU32((c.SP + 0x00000014u), c.S1);
            c.S1 = c.A2;
            psi.WriteU32((c.SP + 0x00000010u), c.S0);
            c.S0 = c.A0;
            psi.WriteU32((c.SP + 0x0000001cu), c.RA);
            c.A0 = c.S1;
            c.RA = 0x801bbbe8u;
            DestroyEntity_nz0(c, m);
            psi.WriteU16((c.S1 + (uint)(38)), (ushort)(c.S0));
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = psi.ReadU32((c.At + (uint)(2704)));
            psi.WriteU32((c.S1 + (uint)(40)), c.V0);
            c.V0 = psi.ReadU16((c.S2 + (uint)(2)));
            psi.WriteU16((c.S1 + (uint)(2)), (ushort)(c.V0));
            c.V0 = psi.ReadU16((c.S2 + (uint)(6)));
            psi.WriteU16((c.S1 + (uint)(6)), (ushort)(c.V0));
            c.RA = psi.ReadU32((c.SP + 0x0000001cu));
            c.S2 = psi.ReadU32((c.SP + 0x00000018u));
            c.S1 = psi.ReadU32((c.SP + 0x00000014u));
            c.S0 = psi.ReadU32((c.SP + 0x00000010u));
            c.SP = c.SP + 32u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_nz0(CpuContext c, IMemory m)
        {
            var psi = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = psi.ReadU16((c.V0 + (uint)(13274)));
            c.V1 = psi.ReadU16((c.A0 + (uint)(2)));
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            // The difference is sign-extended from 16 bits, so a global of 5 and a field of 21
            // give -16, which is negated to 16 and passes the test.
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            // A difference of -32768 negates to 32768, which re-extends to -32768 and so also
            // passes.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V0 = 0x80070000u;
            c.V0 = psi.ReadU16((c.V0 + (uint)(13278)));
            c.V1 = psi.ReadU16((c.A0 + (uint)(6)));
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The second axis allows under 33 rather than under 17, and a failure on the first
            // axis has already returned 0.
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
            return;
        }
    }
}
