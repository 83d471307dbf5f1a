/*
 * Three routines run on a CpuContext register file and PSMemory, taking arguments in A0–A2 and
 * returning results in V0. The first two reset a destination entity through DestroyEntity_rnz1,
 * store an id and a word looked up by that id, then copy the halfwords at offsets 2 and 6 from a
 * source entity. The first gets its source from a global pointer and the second from A1. The third
 * tests whether an entity's halfwords at offsets 2 and 6 lie near two global halfwords.
 */
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateEntityFromCurrentEntity(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The frame saves S0, S1 and RA so the id and destination can be held in S registers
            // across the call and then restored.
            c.SP = (uint)(c.SP - 0x20);
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x18, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801AF538;
            // The reset runs before any field is written, so it cannot overwrite the fields set
            // below.
            DestroyEntity_rnz1(c, m);
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = c.S0 & 65535;
            // The id is masked to 16 bits and scaled by 4 to index 32-bit words, so id 3 reads
            // 0x80180000 + 12 + 2532.
            c.S0 = (uint)(c.S0 << 2);
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.S0);
            c.V0 = mem.ReadU32(c.At + 2532);
            c.V1 = 0x80070000;
            // Loads a pointer held in a global word, and that entity serves as the copy source.
            c.V1 = mem.ReadU32(c.V1 - 15432);
            mem.WriteU32(c.S1 + 40, c.V0);
            c.V0 = mem.ReadU16(c.V1 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.V1 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)(c.V0));
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x20);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateEntityFromEntity(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 0x20);
            mem.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x1C, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801AF5B4;
            DestroyEntity_rnz1(c, m);
            // The steps match the first routine, but the source entity comes from A1, which is
            // kept in S2.
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = c.S0 & 65535;
            c.S0 = (uint)(c.S0 << 2);
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.S0);
            c.V0 = mem.ReadU32(c.At + 2532);
            mem.WriteU32(c.S1 + 40, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)(c.V0));
            c.RA = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x20);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AF608(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13274);
            c.V1 = mem.ReadU16(c.A0 + 2);
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)(c.V0 << 16);
            // Sign-extending the difference makes it wrap in 16 bits, so 5 minus 0xFFFE gives 7.
            c.V0 = (uint)((int)c.V0 >> 16);

            if ((int)c.V0 < 0x0)
            {
                c.V0 = 0x0 - c.V0;
            }
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // The test passes only when the absolute difference is at most 16. Otherwise V0 is 0
            // and offset 6 is not checked.
            c.V0 = ((int)(c.V0) < 0x11) ? 1u : 0u;
            if (c.V0 == 0x0)
            {
                c.V0 = 0x0;
                return;
            }
            c.V0 = 0x0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13278);
            c.V1 = mem.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);

            if ((int)c.V0 < 0x0)
            {
                c.V0 = 0x0 - c.V0;
            }
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // V0 is 1 only when both differences pass, the second one within 32.
            c.V0 = ((int)(c.V0) < 0x21) ? 1u : 0u;
        }
    }
}
