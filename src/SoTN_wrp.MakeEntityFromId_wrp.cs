using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines this stage calls that no file of it holds. Their twins in other stages read each stage's own
    /// entity table, so they are written here with this stage's table.
    /// </summary>
    public static partial class SoTN_wrp
    {
        /// <summary>
        /// A0 = type id, A1 = the source entity, A2 = the new entity. The new entity is cleared, takes the id at
        /// +38 and the update routine for that id from this stage's table at 0x801803E0, and the source's
        /// +2, +6, +90, +36 and +84; its flags (+52) become 0xCD002000, and +22 is the source's +22, or the
        /// source's +106 when bit 15 of that is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeEntityFromId_wrp(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            DestroyEntity_wrp(c, m);
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = (c.S0 & 0xFFFF) << 2;
            c.V0 = mem.ReadU32(0x801803E0u + c.S0);
            mem.WriteU32(c.S1 + 40, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 90);
            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 36);
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 84);
            c.V1 = 0xCD002000u;
            mem.WriteU32(c.S1 + 52, c.V1);
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 22);
            c.V0 = c.V1 & 0x8000;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 106);
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 22, (ushort)c.V1);
            }
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }
    }
}
