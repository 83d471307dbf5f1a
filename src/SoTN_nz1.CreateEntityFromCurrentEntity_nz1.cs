/*
 * Sets up an entity slot from an id and a source entity, and tests whether an entity lies inside a
 * small box around a fixed pair of halfwords. Both creation methods save callee registers in a
 * 32-byte frame and call DestroyEntity_nz1 on the target slot. They then store the id, a table
 * word chosen by the id, and the source's halfwords at offsets 2 and 6. They differ only in the
 * source: a pointer read from a global word, or the A1 argument.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_nz1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_nz1(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            // S1 holds the target and S0 the id across the call, since these callee-saved
            // registers outlive DestroyEntity_nz1.
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801AED78;
            DestroyEntity_nz1(c, m);
            mem.WriteU16(c.S1 + 38, (ushort)(c.S0));
            // The id is masked to 16 bits and scaled by 4 to index 32-bit words from 0x801809C4;
            // id 3 reads the word at 0x801809D0.
            c.S0 = c.S0 & 0xFFFF;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 2500);
            c.V1 = 0x80070000;
            // The source entity is whatever the word at 0x8006C3B8 points to.
            c.V1 = mem.ReadU32(c.V1 - 15432);
            mem.WriteU32(c.S1 + 40, c.V0);
            c.V0 = mem.ReadU16(c.V1 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.V1 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)(c.V0));
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_nz1(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 24, c.S2);
            // Here the source comes from A1 and the target slot from A2.
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801AEDF4;
            DestroyEntity_nz1(c, m);
            mem.WriteU16(c.S1 + 38, (ushort)(c.S0));
            c.S0 = c.S0 & 0xFFFF;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 2500);
            mem.WriteU32(c.S1 + 40, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)(c.V0));
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_nz1(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // V0 becomes 1 only when the halfword at offset 2 is within 16 of the one at
            // 0x800733DA, and offset 6 is within 32 of 0x800733DE; otherwise 0.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13274);
            c.V1 = mem.ReadU16(c.A0 + 2);
            c.V0 = c.V0 - c.V1;
            // The difference is sign-extended from 16 bits before taking its absolute value, so 5
            // minus 10 gives -5, then 5.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            if(((int)c.V0) < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V0 = (uint)(((int)(c.V0)) < 0x11 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13278);
            c.V1 = mem.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            if(((int)c.V0) < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            // The second limit is twice the first: a gap of 20 gives 1, and a gap of 33 gives 0.
            c.V0 = (uint)(((int)(c.V0)) < 0x21 ? 1 : 0);
        }
    }
}
