/*
 * On first use, while the halfword at +44 is zero, initializes the record through
 * RNZ1_InitializeEntity with 0x80180000+3192, creates a second record through
 * RNZ1_CreateEntityFromEntity, and adjusts that new record. Later calls only enter and leave the
 * 24-byte stack frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BD324(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20u, c.RA);
            c.V0 = p.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3192u;
                c.RA = 2149307220u;
                RNZ1_InitializeEntity(c, m);
                c.A0 = 72u;
                c.V0 = 1u;
                c.A1 = c.S0;
                c.A2 = c.S0 + 188u;
                p.WriteU16(c.S0 + 60u, (ushort)0u);
                p.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                c.RA = 2149307248u;
                // The arguments are 72, this record as the source, and the record 188 bytes later
                // as the target.
                RNZ1_CreateEntityFromEntity(c, m);
                c.V0 = p.ReadU16(c.S0 + 194u);
                c.V1 = p.ReadU16(c.S0 + 48u);
                // The created record's +6 halfword is raised by 32, and it receives this record's
                // +48, the field func_801BCFC8 reads to choose its index table.
                c.V0 = c.V0 + 32u;
                p.WriteU16(c.S0 + 194u, (ushort)(c.V0));
                p.WriteU16(c.S0 + 236u, (ushort)(c.V1));
            }
            c.RA = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
    }
}
