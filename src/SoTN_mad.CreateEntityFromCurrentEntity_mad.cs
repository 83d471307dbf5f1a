using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines this stage calls that no file of it holds. Their twins in other stages read each stage's own
    /// entity table, so they are written here with this stage's table.
    /// </summary>
    public static partial class SoTN_mad
    {
        /// <summary>
        /// A0 = type id, A1 = the new entity. The entity is cleared, takes the id at +38 and the update routine
        /// for that id from this stage's table at 0x80180498, and the position (+2, +6) of the current entity,
        /// whose pointer is stored at 0x8006C26C (this stage reads the current entity there, as SoTN_mad.func_80192408_mad.cs does).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_mad(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            DestroyEntity_mad(c, m);
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = (c.S0 & 0xFFFF) << 2;
            c.V0 = mem.ReadU32(0x80180498u + c.S0);
            c.V1 = mem.ReadU32(0x8006C26Cu);
            mem.WriteU32(c.S1 + 40, c.V0);
            c.V0 = mem.ReadU16(c.V1 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// A0 = type id, A1 = the source entity, A2 = the new entity. The new entity is cleared, takes the id at
        /// +38 and the update routine for that id from this stage's table at 0x80180498, and the source's
        /// position (+2, +6).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_mad(CpuContext c, IMemory m)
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
            DestroyEntity_mad(c, m);
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = (c.S0 & 0xFFFF) << 2;
            c.V0 = mem.ReadU32(0x80180498u + c.S0);
            mem.WriteU32(c.S1 + 40, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }
    }
}
