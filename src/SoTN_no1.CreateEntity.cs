using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        /// <summary>
        /// Turns the entity at A1 into a new entity of type A0 placed at the current entity. The
        /// target is cleared first, then +38 gets the type, +40 the update routine that the area's
        /// word table at 0x801807BC holds for that type (the table CreateEntityFromLayout_no1 and
        /// MakeEntityFromId_no1 read), and +2/+6 the current entity's position halfwords.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_no1(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801C4088;
            DestroyEntity_no1(c, m);
            p.WriteU16(c.S1 + 38, (ushort)c.S0);
            // Type 5 reads the word at 0x80180000 + 1980 + 20.
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = p.ReadU32(c.At + 1980);
            c.V1 = 0x80070000;
            c.V1 = p.ReadU32(c.V1 - 15432);
            p.WriteU32(c.S1 + 40, c.V0);
            c.V0 = p.ReadU16(c.V1 + 2);
            p.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = p.ReadU16(c.V1 + 6);
            p.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Turns the entity at A2 into a new entity of type A0 placed at the entity at A1: the
        /// target is cleared, +38 gets the type, +40 the type's update routine from the word table
        /// at 0x801807BC, and +2/+6 the source entity's position halfwords.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_no1(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801C4104;
            DestroyEntity_no1(c, m);
            p.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = p.ReadU32(c.At + 1980);
            p.WriteU32(c.S1 + 40, c.V0);
            c.V0 = p.ReadU16(c.S2 + 2);
            p.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S2 + 6);
            p.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
