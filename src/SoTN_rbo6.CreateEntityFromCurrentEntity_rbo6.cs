/*
 * Two routines reset a target entity with DestroyEntity_rbo6 and then fill it in. Each stores a
 * 16-bit id and a pointer looked up by that id in a table at 0x801803FC. Each also copies the
 * halfwords at offsets 0x2 and 0x6 from a source entity. The third routine sets V0 to 1 when an
 * entity's halfwords at 0x2 and 0x6 lie near the halfwords at 0x800733DA and 0x800733DE.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        /// <summary>
        /// A0 holds the id and A1 the target entity. S0, S1 and RA are spilled to the stack frame
        /// and restored at the end, so callers see them unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_rbo6(CpuContext c, IMemory m)
        {
            PSMemory r = (PSMemory)m;
            c.SP -= 0x20;
            r.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A1;
            r.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            r.WriteU32(c.SP + 0x18, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801A7B54;
            // The reset runs first, so the fields written below overwrite whatever it left in the
            // entity.
            DestroyEntity_rbo6(c, m);
            r.WriteU16(c.S1 + 0x26, (ushort)c.S0);
            c.S0 = c.S0 & 0xFFFF;
            // The id is masked to 16 bits and scaled by 4 because each table entry is a 32-bit
            // word. For example, id 3 reads from 0x801803FC + 12 = 0x80180408.
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = r.ReadU32(c.At + 0x3FC);
            c.V1 = 0x80070000;
            // 0x80070000 - 0x3C48 gives 0x8006C3B8, which holds the pointer to the source entity.
            c.V1 = r.ReadU32(c.V1 - 0x3C48);
            r.WriteU32(c.S1 + 0x28, c.V0);
            c.V0 = r.ReadU16(c.V1 + 0x2);
            r.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            c.V0 = r.ReadU16(c.V1 + 0x6);
            r.WriteU16(c.S1 + 0x6, (ushort)c.V0);
            c.RA = r.ReadU32(c.SP + 0x18);
            c.S1 = r.ReadU32(c.SP + 0x14);
            c.S0 = r.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }

        /// <summary>
        /// Works like the routine above, but A1 gives the source entity and A2 the target, so S2 is
        /// saved as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CreateEntityFromEntity(CpuContext c, IMemory m)
        {
            PSMemory r = (PSMemory)m;
            c.SP -= 0x20;
            r.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A1;
            r.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A2;
            r.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            r.WriteU32(c.SP + 0x1C, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801A7BD0;
            DestroyEntity_rbo6(c, m);
            r.WriteU16(c.S1 + 0x26, (ushort)c.S0);
            c.S0 = c.S0 & 0xFFFF;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = r.ReadU32(c.At + 0x3FC);
            r.WriteU32(c.S1 + 0x28, c.V0);
            c.V0 = r.ReadU16(c.S2 + 0x2);
            r.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S2 + 0x6);
            r.WriteU16(c.S1 + 0x6, (ushort)c.V0);
            c.RA = r.ReadU32(c.SP + 0x1C);
            c.S2 = r.ReadU32(c.SP + 0x18);
            c.S1 = r.ReadU32(c.SP + 0x14);
            c.S0 = r.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A7C24(CpuContext c, IMemory m)
        {
            PSMemory r = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = r.ReadU16(c.V0 + 0x33DA);
            c.V1 = r.ReadU16(c.A0 + 0x2);
            c.V0 = c.V0 - c.V1;
            // The shift pair sign-extends the 16-bit difference. For example, 5 - 10 becomes -5,
            // and its absolute value is 5.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0U - c.V0;
            }

            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Here, being in range means a distance of at most 16. Otherwise V0 is 0 and the
            // second test is skipped.
            c.V0 = (int)c.V0 < 0x11 ? 1U : 0U;
            if (c.V0 == 0U)
            {
                c.V0 = 0;
                return;
            }

            c.V0 = 0;
            c.V0 = 0x80070000;
            c.V0 = r.ReadU16(c.V0 + 0x33DE);
            c.V1 = r.ReadU16(c.A0 + 0x6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0U - c.V0;
            }

            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // V0 ends as 1 only when the second distance is also at most 32.
            c.V0 = (int)c.V0 < 0x21 ? 1U : 0U;
        }
    }
}
