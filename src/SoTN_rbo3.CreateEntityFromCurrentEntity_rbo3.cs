using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rbo3 {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_rbo3(CpuContext c, IMemory memory) {
            // A0 holds a 16-bit id and A1 the target entity. S0 and S1 keep them across the call,
            // and both are restored before return.
            PSMemory mem = (PSMemory)memory;
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 20, c.S1);// c.S1 = c.SP + 20; sw32
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 16, c.S0);// c.S0 = c.SP + 16; sw32
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);// c.RA = c.SP + 24; sw32
            c.A0 = c.S1;
            c.RA = 0x80195830;
            DestroyEntity_rbo3(c, memory);
            // Fields are written only after DestroyEntity returns, so nothing that call does to
            // the target can overwrite them.
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);// c.S0 = c.S1 + 38; sh
            c.S0 = c.S0 & 0xFFFF;
            // Word index into the table at 0x80180390. For example, id 5 reads 0x801803A4.
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 0x390);// c.V0 = c.At + 0x390; lw32
            c.V1 = 0x80070000;
            // 0x80070000 - 0x3C48 is 0x8006C3B8. Halfwords 2 and 6 of the entity pointed to there
            // are copied to the target.
            c.V1 = mem.ReadU32(c.V1 - 0x3C48);// c.V1 = c.V1 - 0x3C48; lw32
            mem.WriteU32(c.S1 + 40, c.V0);// c.V0 = c.S1 + 40; sw32
            c.V0 = mem.ReadU16(c.V1 + 2);// c.V0 = c.V1 + 2; lhu
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);// c.V0 = c.S1 + 2; sh
            c.V0 = mem.ReadU16(c.V1 + 6);// c.V0 = c.V1 + 6; lhu
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);// c.V0 = c.S1 + 6; sh
            c.RA = mem.ReadU32(c.SP + 24);// c.RA = c.SP + 24; lw32
            c.S1 = mem.ReadU32(c.SP + 20);// c.S1 = c.SP + 20; lw32
            c.S0 = mem.ReadU32(c.SP + 16);// c.S0 = c.SP + 16; lw32
            c.SP = c.SP + 32;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_rbo3(CpuContext c, IMemory memory) {
            PSMemory mem = (PSMemory)memory;
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 24, c.S2);// c.S2 = c.SP + 24; sw32
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);// c.S1 = c.SP + 20; sw32
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16, c.S0);// c.S0 = c.SP + 16; sw32
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);// c.RA = c.SP + 28; sw32
            c.A0 = c.S1;
            c.RA = 0x801958AC;
            DestroyEntity_rbo3(c, memory);
            // Fields are written after DestroyEntity returns, so that call cannot overwrite them.
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);// c.S0 = c.S1 + 38; sh
            c.S0 = c.S0 & 0xFFFF;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 0x390);// c.V0 = c.At + 0x390; lw32
            mem.WriteU32(c.S1 + 40, c.V0);// c.V0 = c.S1 + 40; sw32
            // Halfwords 2 and 6 come from the source entity passed in A1.
            c.V0 = mem.ReadU16(c.S2 + 2);// c.V0 = c.S2 + 2; lhu
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);// c.V0 = c.S1 + 2; sh
            c.V0 = mem.ReadU16(c.S2 + 6);// c.V0 = c.S2 + 6; lhu
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);// c.V0 = c.S1 + 6; sh
            c.RA = mem.ReadU32(c.SP + 28);// c.RA = c.SP + 28; lw32
            c.S2 = mem.ReadU32(c.SP + 24);// c.S2 = c.SP + 24; lw32
            c.S1 = mem.ReadU32(c.SP + 20);// c.S1 = c.SP + 20; lw32
            c.S0 = mem.ReadU32(c.SP + 16);// c.S0 = c.SP + 16; lw32
            c.SP = c.SP + 32;
        }

        // Sets V0 to 1 when both axes are within their proximity ranges, else 0.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_rbo3(CpuContext c, IMemory memory) {
            PSMemory mem = (PSMemory)memory;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x33DA);// c.V0 = c.V0 + 0x33DA; lhu
            c.V1 = mem.ReadU16(c.A0 + 2);// c.V1 = c.A0 + 2; lhu
            c.V0 = c.V0 - c.V1;
            // Keeping only the low 16 bits, sign-extended, makes the difference wrap. For example,
            // 0x0002 - 0xFFFE gives 0xFFFF0004, which becomes 4.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The limit is inclusive, so a distance of 16 passes and 17 fails. A failure returns 0
            // without checking the second axis.
            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0;
                return;
            }
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x33DE);// c.V0 = c.V0 + 0x33DE; lhu
            c.V1 = mem.ReadU16(c.A0 + 6);// c.V1 = c.A0 + 6; lhu
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The second axis allows a distance of up to 32.
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        }
    }
}
