/*
 * Each method works on emulated CPU registers in c and memory in m, taking arguments in A0 to A2
 * and returning a result in V0. The two create methods save registers in a 32-byte stack frame and
 * call DestroyEntity_no3 on the target entity. They then set the entity's halfword at offset 38
 * from the low 16 bits of A0, its word at offset 40 from a table, and its halfwords at offsets 2
 * and 6 from a source entity. EntityIsNearPlayer_no3 compares an entity's halfwords at offsets 2
 * and 6 with two halfwords at fixed addresses.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no3 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_no3(CpuContext c, IMemory m)  {
            PSMemory ps = (PSMemory)m;
            // Arguments are moved into S0 and S1 because the call below may overwrite A0 and A1,
            // so the old S0, S1 and RA are saved first and restored at the end.
            c.SP = c.SP - 32;
            ps.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801C3EE4;
            DestroyEntity_no3(c, m);
            ps.WriteU16(c.S1 + 38, (ushort)c.S0);
            // A0 becomes a 16-bit index times 4, so for A0 = 5 the word is read from 0x80180000 +
            // 20 + 2336 = 0x80180934.
            c.S0 = c.S0 & 65535;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = ps.ReadU32(c.At + 2336);
            c.V1 = 0x80070000;
            // The source entity here is the pointer stored at 0x80070000 - 15432, not a parameter.
            c.V1 = ps.ReadU32(c.V1 - 15432);
            ps.WriteU32(c.S1 + 40, c.V0);
            c.V0 = ps.ReadU16(c.V1 + 2);
            ps.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.V1 + 6);
            ps.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_no3(CpuContext c, IMemory m)  {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 32;
            ps.WriteU32(c.SP + 24, c.S2);
            // These are the same steps as above, except that the source entity comes from A1 and
            // the target entity comes from A2.
            c.S2 = c.A1;
            ps.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801C3F60;
            DestroyEntity_no3(c, m);
            ps.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = c.S0 & 65535;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = ps.ReadU32(c.At + 2336);
            ps.WriteU32(c.S1 + 40, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 2);
            ps.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 6);
            ps.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_no3(CpuContext c, IMemory m)  {

            PSMemory ps = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 13274);
            c.V1 = ps.ReadU16(c.A0 + 2);
            // The difference is sign-extended to 16 bits and then made absolute, so 100 - 90 and
            // 90 - 100 both give 10.
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
            // The method returns V0 = 0 early when the first distance is 17 or more. Otherwise the
            // second check, on offset 6, needs a distance below 33.
            if (c.V0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 13278);
            c.V1 = ps.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // V0 ends as 1 only when both distances pass.
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        }
    }
}
