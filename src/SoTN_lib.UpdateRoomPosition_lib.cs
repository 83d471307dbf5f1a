/*
 * These routines share one CpuContext and PSMemory. Arguments arrive in A0–A2 and results go out
 * in V0, while saved S registers and RA sit in a stack frame cut from SP and restored before
 * return. UpdateRoomPosition_lib runs its body only when PreHook.Run allows it. The body reads two
 * signed words and, by their signs, calls up to two entity-spawning routines with a sign-extended
 * 16-bit position. The create helpers reset a target entity, then fill in an id, a table-looked-up
 * word and two 16-bit fields copied from a source entity.
 */
#pragma warning disable CS0109
#pragma warning disable CS1591

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_lib {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_lib(CpuContext c, IMemory m) {

            // When PreHook.Run returns false the body below is skipped entirely.
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) { return; }
            UpdateRoomPosition_lib_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_lib_Impl(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x8009_0000u;
            // This word is read as signed: zero skips horizontal spawning, a positive value spawns
            // to the right, and a negative one spawns to the left.
            c.V0 = mem.ReadU32(c.V0 + 0x00007908u);
            // The 24-byte frame holds S0 at SP+16 and RA at SP+20, so both survive the calls
            // below.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 0x8007_0000u;
            // S0 becomes 0x80073084 and outlives the calls. The A0 read below at +12430 is S0+10,
            // and the later read uses S0+14.
            c.S0 = c.S0 + 12420u;
            if (c.V0 == 0u) {
                mem.WriteU32(c.SP + 20u, c.RA);
            } else {
                mem.WriteU32(c.SP + 20u, c.RA);
                c.A0 = 0x8007_0000u;
                c.A0 = mem.ReadU16(c.A0 + 12430u);
                if ((int)(c.V0) > 0) {
                    // The shift left then arithmetic shift right sign-extends the low 16 bits. For
                    // example 100+320 gives 420, while 30-64 wraps to 0xFFFFFFDE and becomes -34.
                    c.A0 = c.A0 + 320u;
                    c.A0 = (uint)c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801C_1734u;
                    CreateEntitiesToTheRight_lib(c, m);
                } else {
                    c.A0 = c.A0 - 64u;
                    c.A0 = (uint)c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801C_174Cu;
                    CreateEntitiesToTheLeft_lib(c, m);
                }
            }
            c.V0 = 0x8009_0000u;
            // The same sign test is applied to the next word. Positive adds 288 and spawns above,
            // negative subtracts 64 and spawns below, and zero spawns nothing.
            c.V0 = mem.ReadU32(c.V0 + 0x0000790Cu);
            if (c.V0 != 0u) {
                c.A0 = mem.ReadU16(c.S0 + 14u);
                if ((int)(c.V0) > 0) {
                    c.A0 = c.A0 + 288u;
                    c.A0 = (uint)c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801C_177Cu;
                    CreateEntitiesAbove_lib(c, m);
                } else {
                    c.A0 = c.A0 - 64u;
                    c.A0 = (uint)c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801C_1794u;
                    CreateEntitiesBelow_lib(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_lib(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            // The id (A0) and target entity (A1) move into S0 and S1 so they survive
            // DestroyEntity_lib.
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801C_17C8u;
            DestroyEntity_lib(c, m);
            mem.WriteU16(c.S1 + 38u, (ushort) c.S0);
            c.S0 = c.S0 & 65535u;
            // The 16-bit id times 4 indexes 32-bit words at 0x801806C4. For example, id 5 reads
            // 0x801806D8.
            c.S0 = c.S0 << 2;
            c.At = 0x8018_0000u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 1732u);
            c.V1 = 0x8007_0000u;
            // The source entity pointer is loaded from 0x8006C3B8, and its halfwords at +2 and +6
            // are copied into the target.
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            mem.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = mem.ReadU16(c.V1 + 2u);
            mem.WriteU16(c.S1 + 2u, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.V1 + 6u);
            mem.WriteU16(c.S1 + 6u, (ushort) c.V0);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_lib(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 24u, c.S2);
            // Same steps as above, but the source entity comes from A1 and the target from A2.
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28u, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801C_1844u;
            DestroyEntity_lib(c, m);
            mem.WriteU16(c.S1 + 38u, (ushort) c.S0);
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 2;
            c.At = 0x8018_0000u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 1732u);
            mem.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 2u);
            mem.WriteU16(c.S1 + 2u, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6u);
            mem.WriteU16(c.S1 + 6u, (ushort) c.V0);
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_lib(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x8007_0000u;
            // The signed 16-bit difference from the halfword at 0x800733DA is made absolute. Only
            // a distance below 17 goes on to the second check, so 100 against 90 passes.
            c.V0 = mem.ReadU16(c.V0 + 0x000033DAu);
            c.V1 = mem.ReadU16(c.A0 + 2u);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)(c.V0) < 17) ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V0 = 0x8007_0000u;
            c.V0 = mem.ReadU16(c.V0 + 0x000033DEu);
            c.V1 = mem.ReadU16(c.A0 + 6u);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // V0 ends as 1 only when the second absolute difference is also below 33. Otherwise it
            // is 0.
            c.V0 = (uint)(((int)(c.V0) < 33) ? 1 : 0);
        }
    }
}
