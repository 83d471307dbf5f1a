/*
 * Three routines work on MIPS-style register state in a CpuContext plus memory, passing arguments
 * and results through registers. Both create routines save callee-saved registers in a 32-byte
 * stack frame and clear the target entity with DestroyEntity_no4. They then store the 16-bit id at
 * offset 38 and write a word looked up by that id at offset 40. Last, they copy the halfwords at
 * offsets 2 and 6 from a source entity. The proximity routine returns 1 in V0 only when two
 * halfword distances are both within bounds.
 */
namespace Recompiled {
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_no4 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_no4(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 20, c.S1);
            // S0 and S1 keep the id and the target across the DestroyEntity_no4 call, which can
            // overwrite the argument registers; their old values are saved first and restored
            // before return.
            c.S1 = c.A1;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801CCC88;
            DestroyEntity_no4(c, m);
            p.WriteU16(c.S1 + 38, (ushort)c.S0);
            // Masking then shifting gives a word-table offset, e.g. id 0x10005 becomes 5 then 20,
            // which reads address 0x80180000 + 20 + 2568.
            c.S0 = c.S0 & 65535;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = p.ReadU32(c.At + 2568);
            c.V1 = 0x80070000;
            // The source entity pointer is read from the global word at 0x8006C3B8.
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
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_no4(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 24, c.S2);
            // Here A1 supplies the source entity instead of a global, while A2 is the target and
            // A0 the id.
            c.S2 = c.A1;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801CCD04;
            DestroyEntity_no4(c, m);
            p.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = c.S0 & 65535;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = p.ReadU32(c.At + 2568);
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
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_no4(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = p.ReadU16(c.V0 + 13274);
            c.V1 = p.ReadU16(c.A0 + 2);
            c.V0 = c.V0 - c.V1;
            // Sign-extending to 16 bits keeps a small negative difference negative, e.g. 5 - 10
            // stays -5, so negating gives 5.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)(c.V0) < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A first distance of 17 or more returns 0 at once.
            c.V0 = (int)c.V0 < 17 ? 1u : 0u;

            if (c.V0 == 0) {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V0 = 0x80070000;
            c.V0 = p.ReadU16(c.V0 + 13278);
            c.V1 = p.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)(c.V0) < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The second distance must be under 33, so V0 is 1 only when both checks pass.
            c.V0 = (int)c.V0 < 33 ? 1u : 0u;
            return;
        }
    }
}
