/*
 * Runs a guest routine against the CPU context and memory. It saves S0 and RA in a 24-byte stack
 * frame and keeps the incoming A0 pointer in S0. It then runs two collision checks, which may
 * adjust the word at offset 0 or call SetStep_no0, before restoring the saved registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SkeletonAttackCheck_no0(CpuContext c, IMemory m)
        {
            var p = (PSMemory)(object)m;
            c.SP = (uint)(c.SP - 24);
            p.WriteU32(c.SP + 16, c.S0);
            // S0 keeps the pointer across both calls, since A0 is reused for their arguments.
            c.S0 = (uint)(c.A0);
            c.A0 = 0x80180000u;
            c.A0 = (uint)((uint)((uint)c.A0 + (uint)10076));
            p.WriteU32((uint)(c.SP) + (uint)(20), (uint)c.RA);
            c.RA = 2149436112;
            UnkCollisionFunc2_no0(c, m);
            c.V0 = (uint)((uint)((uint)c.V0 & (uint)96));
            c.V1 = (uint)96;
            // Both bits 32 and 64 must be set: 0x60 passes, but 0x40 alone does not.
            if (c.V0 == (uint)(c.V1))
            {
                c.V0 = (uint)(p.ReadU32((uint)((uint)((uint)c.S0 + 0))));
                c.V1 = (uint)(p.ReadU32((uint)((uint)((uint)c.S0 + 8))));
                // Unsigned subtraction, so the result wraps below zero.
                c.V0 = (uint)((uint)((uint)c.V0 - (uint)((uint)c.V1 & 0xFFFFFFFF)));
                p.WriteU32((uint)((uint)((uint)c.S0 + 0)), (uint)((uint)c.V0 & 0xFFFFFFFF));
            }
            c.A0 = 0x80180000u;
            c.A0 = (uint)((uint)((uint)c.A0 + (uint)10084));
            c.A1 = (uint)3;
            c.RA = 2149436164;
            UnkCollisionFunc_no0(c, m);
            c.V0 = (uint)((uint)((uint)c.V0 & (uint)2));
            bool callSetStep = true;
            if (c.V0 != 0)
            {
                // When bit 2 is set, step 5 is passed and the counter at offset 124 is left alone.
                c.A0 = (uint)5;
            }
            else
            {
                c.A0 = (uint)5;
                c.V0 = (uint)(p.ReadU8((uint)((uint)((uint)c.S0 + 124))));
                c.V0 = (uint)((uint)((uint)c.V0 - 1));
                // The byte decrement wraps, so 0 becomes 255.
                p.WriteU8((uint)((uint)((uint)c.S0 + 124)), (byte)c.V0);
                c.V0 = (uint)((uint)((uint)c.V0 & (uint)255));
                c.A0 = (uint)4;
                // Step 4 is set only when the counter reaches zero, for example 1 becoming 0.
                if (c.V0 != 0)
                {
                    callSetStep = false;
                }
            }
            if (callSetStep)
            {
                c.RA = 2149436212;
                SetStep_no0(c, m);
            }
            // Reads back from the same slots written at entry before the frame is released.
            c.RA = (uint)(p.ReadU32((uint)((uint)((uint)c.SP + 20))));
            c.S0 = (uint)(p.ReadU32((uint)((uint)((uint)c.SP + 16))));
            c.SP = (uint)(c.SP + 24);
        }
    }
}
