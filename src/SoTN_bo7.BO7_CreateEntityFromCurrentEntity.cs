/*
 * Recompiled routines that set up entity records and test how close one is to a global position.
 * The first two routines pass the destination entity (A1, or A2 in the second) to
 * DestroyEntity_bo7. They then store the 16-bit id from A0 at offset 38 and a word looked up by
 * that id at offset 40. Last, they copy the halfwords at offsets 2 and 6 from a source entity: the
 * one pointed to by the word at 0x8006C3B8, or the one passed in A1. func_80198DB0 returns V0 = 1
 * only when both halfword differences fall within its limits.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo7
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_CreateEntityFromCurrentEntity(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 20u, c.S1);
            // S0 and S1 are saved to the stack first, so they still hold the id and destination
            // after DestroyEntity_bo7 returns.
            c.S1 = c.A1;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24u, c.RA);
            c.A0 = c.S1;
            // RA is set to the address the call returns to, before calling with A0 = destination.
            c.RA = 0x80198CA0u;
            DestroyEntity_bo7(c, m);
            ps.WriteU16(c.S1 + 38u, (ushort)c.S0);
            c.S0 = (uint)((int)c.S0 & 65535);
            // The id is masked to 16 bits and scaled by 4 to index a word table at 0x80180360; for
            // example, id 3 reads 0x8018036C.
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = ps.ReadU32(c.At + 864u);
            c.V1 = 0x80070000u;
            // 0x80070000 - 15432 gives 0x8006C3B8, which holds the source entity pointer.
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            ps.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = ps.ReadU16(c.V1 + 2u);
            ps.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.V1 + 6u);
            ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_CreateEntityFromEntity(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A2;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 28u, c.RA);
            c.A0 = c.S1;
            c.RA = 0x80198D1Cu;
            DestroyEntity_bo7(c, m);
            ps.WriteU16(c.S1 + 38u, (ushort)c.S0);
            c.S0 = (uint)((int)c.S0 & 65535);
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = ps.ReadU32(c.At + 864u);
            ps.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 2u);
            ps.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 6u);
            ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = ps.ReadU32(c.SP + 28u);
            c.S2 = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80198DB0(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU16(c.V0 + 13274u);
            c.V1 = ps.ReadU16(c.A0 + 2u);
            c.V0 = (uint)((int)c.V0 - (int)c.V1);
            c.V0 = c.V0 << 16;
            // Shifting left 16 and arithmetically right 16 makes the difference a signed 16-bit
            // value before taking its absolute value.
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)(-(int)c.V0);
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The first test needs a distance of at most 16; for example, 100 vs 120 gives 20 and
            // returns 0.
            c.V0 = ((int)c.V0 < 17)
                ? 1u
                : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 0u;
                return;
            }

            c.V0 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU16(c.V0 + 13278u);
            c.V1 = ps.ReadU16(c.A0 + 6u);
            c.V0 = (uint)((int)c.V0 - (int)c.V1);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)(-(int)c.V0);
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The second difference must be at most 32, and V0 is this test's result.
            c.V0 = ((int)c.V0 < 33)
                ? 1u
                : 0u;
        }
    }
}
