/*
 * Three routines work on entity records in emulated memory, passing arguments and results in CPU
 * context registers. Two of them set up a target entity: they clear it with DestroyEntity_bo6,
 * store a 16-bit id at offset 38, and store at offset 40 the 32-bit entry a table holds for that
 * id. They then copy the 16-bit fields at offsets 2 and 6 from a source entity. The first reads
 * its source address from a global word, and the second takes it from A1. The third returns 1 in
 * V0 only when both of those fields lie close to two global 16-bit values.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo6 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_bo6(CpuContext c, IMemory memory) {
            PSMemory m = (PSMemory)memory;
            // RA is saved because it is overwritten before the call. S0 and S1 keep the id and the
            // target address across DestroyEntity_bo6.
            c.SP = c.SP - 32u;
            m.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1;
            m.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 24u, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801AC1ECu;
            DestroyEntity_bo6(c, m);
            m.WriteU16(c.S1 + 38u, (ushort)c.S0);
            // Each table entry is 4 bytes. For example, id 5 reads the word at 0x80180000 + 20 +
            // 804.
            c.S0 = c.S0 & 0xFFFFu;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = m.ReadU32(c.At + 804u);
            c.V1 = 0x80070000u;
            // The source address is read from the word at 0x8006C3B8, after the target has been
            // cleared.
            c.V1 = m.ReadU32(c.V1 - 15432u);
            m.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = m.ReadU16(c.V1 + 2u);
            m.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.V1 + 6u);
            m.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_bo6(CpuContext c, IMemory memory) {
            PSMemory m = (PSMemory)memory;
            c.SP = c.SP - 32u;
            m.WriteU32(c.SP + 24u, c.S2);
            // Works like the first routine, except that the target comes in A2 and the source in
            // A1, kept in S2.
            c.S2 = c.A1;
            m.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A2;
            m.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 28u, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801AC268u;
            DestroyEntity_bo6(c, m);
            m.WriteU16(c.S1 + 38u, (ushort)c.S0);
            c.S0 = c.S0 & 0xFFFFu;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = m.ReadU32(c.At + 804u);
            m.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = m.ReadU16(c.S2 + 2u);
            m.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S2 + 6u);
            m.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = m.ReadU32(c.SP + 28u);
            c.S2 = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_bo6(CpuContext c, IMemory memory) {
            PSMemory m = (PSMemory)memory;
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU16(c.V0 + 13274u);
            c.V1 = m.ReadU16(c.A0 + 2u);
            c.V0 = c.V0 - c.V1;
            // Shifting left and then arithmetically right by 16 sign-extends the 16-bit
            // difference. For example, 10 − 20 becomes −10, which is then negated to 10.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A first distance of 17 or more returns 0 at once and skips the second test.
            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU16(c.V0 + 13278u);
            c.V1 = m.ReadU16(c.A0 + 6u);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // V0 ends as 1 only if the second distance is below 33.
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        }
    }
}
