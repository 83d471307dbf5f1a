/*
 * Sets up entities and tests how close an entity is to a fixed point, all through the emulated CPU
 * registers in CpuContext and memory in PSMemory. Each of the first two methods passes its target
 * entity pointer to DestroyEntity_bo3. It then stores a 16-bit id at offset 0x26 and uses that id
 * to index a 32-bit table, storing the result at offset 0x28. Finally it copies the halfwords at
 * offsets 2 and 6 from a source entity. func_801A8E6C returns 1 or 0 in V0 from two distance
 * checks.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo3 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO3_CreateEntityFromCurrentEntity(CpuContext c, IMemory m) {
            var ps_memory = (PSMemory)m;

            // Function prologue
            c.SP -= 0x20;
            // S0, S1 and RA are saved because they are overwritten here and by the call, and the
            // epilogue restores them in the same stack slots.
            ps_memory.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A1;
            ps_memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            ps_memory.WriteU32(c.SP + 0x18, c.RA);

            // Call function 'DestroyEntity'.
            c.A0 = c.S1;
            c.RA = 0x801A8D9C;
            DestroyEntity_bo3(c, m);
            // Only the low 16 bits of the id are stored; the masked id times 4 indexes the table
            // at 0x80180424, so id 3 reads from 0x80180430.
            ps_memory.WriteU16(c.S1 + 0x26, (ushort)c.S0);
            c.S0 &= 0xFFFF;
            c.S0 <<= 2;
            c.At = 0x80180000;
            c.At += c.S0;
            c.V0 = ps_memory.ReadU32(c.At + 0x424);
            c.V1 = 0x80070000;
            // The source entity is the pointer stored at 0x8006C3B8, not an argument.
            c.V1 = ps_memory.ReadU32(c.V1 - 0x3C48);
            ps_memory.WriteU32(c.S1 + 0x28, c.V0);
            c.V0 = ps_memory.ReadU16(c.V1 + 0x2);
            ps_memory.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            c.V0 = ps_memory.ReadU16(c.V1 + 0x6);
            ps_memory.WriteU16(c.S1 + 0x6, (ushort)c.V0);

            // Function epilogue
            c.RA = ps_memory.ReadU32(c.SP + 0x18);
            c.S1 = ps_memory.ReadU32(c.SP + 0x14);
            c.S0 = ps_memory.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_bo3(CpuContext c, IMemory m) {
            var ps_memory = (PSMemory)m;

            // Function prologue
            c.SP -= 0x20;
            ps_memory.WriteU32(c.SP + 0x18, c.S2);
            // Unlike the method above, the source entity comes from A1 and the target from A2.
            c.S2 = c.A1;
            ps_memory.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A2;
            ps_memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            ps_memory.WriteU32(c.SP + 0x1C, c.RA);

            // Call function 'DestroyEntity'.
            c.A0 = c.S1;
            c.RA = 0x801A8E18;
            DestroyEntity_bo3(c, m);
            ps_memory.WriteU16(c.S1 + 0x26, (ushort)c.S0);
            c.S0 &= 0xFFFF;
            c.S0 <<= 2;
            c.At = 0x80180000;
            c.At += c.S0;
            c.V0 = ps_memory.ReadU32(c.At + 0x424);
            ps_memory.WriteU32(c.S1 + 0x28, c.V0);
            c.V0 = ps_memory.ReadU16(c.S2 + 0x2);
            ps_memory.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            c.V0 = ps_memory.ReadU16(c.S2 + 0x6);
            ps_memory.WriteU16(c.S1 + 0x6, (ushort)c.V0);

            // Function epilogue
            c.RA = ps_memory.ReadU32(c.SP + 0x1C);
            c.S2 = ps_memory.ReadU32(c.SP + 0x18);
            c.S1 = ps_memory.ReadU32(c.SP + 0x14);
            c.S0 = ps_memory.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A8E6C(CpuContext c, IMemory m) {
            var ps_memory = (PSMemory)m;

            // Block A00
            c.V0 = 0x80070000;
            // This reads the halfword at 0x800733DA, which is compared with offset 2 of the entity
            // in A0.
            c.V0 = ps_memory.ReadU16(c.V0 + 13274);
            c.V1 = ps_memory.ReadU16(c.A0 + 2);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            // Shifting left then arithmetically right by 16 keeps the difference as a signed
            // 16-bit value, so it wraps like a halfword.
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // For example, 100 and 90 differ by 10, which is under 17, so the second check runs; a
            // difference of 17 or more returns 0 at once.
            c.V0 = (uint)(((int)c.V0 < 17) ? 1 : 0);
            if (c.V0 == 0) {
                // Exit
                c.V0 = 0;
                return;
            }
            // Block 1
            c.V0 = 0;
            c.V0 = 0x80070000;
            c.V0 = ps_memory.ReadU16(c.V0 + 13278);
            c.V1 = ps_memory.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The second check compares offset 6 with 0x800733DE using a wider limit of 33, and
            // its 1 or 0 stays in V0 as the result.
            c.V0 = (uint)(((int)c.V0 < 33) ? 1 : 0);
        }
    }        
}
