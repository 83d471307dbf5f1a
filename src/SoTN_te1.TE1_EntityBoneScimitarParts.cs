/*
 * Updates one entity whose record address arrives in A0 and is kept in S0 throughout. When the
 * halfword at offset 44 is zero, the entity is set up: TE1_InitializeEntity runs, offsets 25, 86
 * and 22 are filled from the halfword at offset 48, and the word at offset 8 is negated when
 * offset 20 is nonzero. Otherwise a byte countdown at offset 136 runs. Each step adds a table
 * halfword to offset 30 and calls two helpers, and reaching zero rewrites offsets 38, 40, 48 and
 * 44. S0 and RA are saved in a 24-byte frame and restored on every path.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
    public static partial class SoTN_te1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityBoneScimitarParts(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 44);
            if (c.V0 != (ulong)(long)(int)0) {
                c.V0 = memory.ReadU8(c.S0 + 136);
                // The countdown is decremented and then masked to 8 bits, so a count already at 0
                // wraps to 255 rather than expiring.
                c.V0 = unchecked((uint)((long)(int)c.V0 - 1));
                memory.WriteU8(c.S0 + 136, (byte)c.V0);
                c.V0 = (uint)(((int)c.V0 & (int)0xFF));
                if (c.V0 == (ulong)(long)(int)0) {
                    c.V0 = (uint)(int)2;
                    memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = unchecked(0x801c0000u);
                    c.V0 = c.V0 + 23488u;
                    memory.WriteU32(c.S0 + 40, c.V0);
                    memory.WriteU16(c.S0 + 48, (ushort)(int)0);
                    // Clearing offset 44 makes the next call take the setup branch again.
                    memory.WriteU16(c.S0 + 44, (ushort)(int)0);
                } else {
                    c.V0 = (uint)(int)2;
                    c.V0 = memory.ReadU16(c.S0 + 48);
                    c.V1 = memory.ReadU16(c.S0 + 30);
                    // Doubling turns the offset-48 value into a byte offset into a halfword table,
                    // so 3 becomes 6.
                    c.V0 <<= 1;
                    c.At = unchecked(0x80180000u);
                    c.At = c.At + c.V0;
                    c.V0 = memory.ReadU16(c.At + 6636);
                    c.V1 = c.V1 + c.V0;
                    memory.WriteU16(c.S0 + 30, (ushort)c.V1);
                    c.RA = 0x801ca900;
                    Dispatcher.Call(c, m, 0x801c3ac8);
                    c.RA = 0x801ca908;
                    func_801C3A98(c, m);
                }
            } else {
                c.A0 = unchecked(0x80180000u);
                c.A0 = c.A0 + 2564u;
                c.RA = 0x801ca93c;
                TE1_InitializeEntity(c, m);
                c.V0 = (uint)(int)4;
                memory.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = memory.ReadU8(c.S0 + 48);
                c.V1 = memory.ReadU16(c.S0 + 20);
                // Only the low byte of offset 48 is used here; for 0x0305, offset 86 gets 5 + 16 =
                // 21.
                c.V0 = unchecked((uint)((long)(int)c.V0 + 16));
                if (c.V1 == (ulong)(long)(int)0) {
                    memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                } else {
                    memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = memory.ReadU32(c.S0 + 8);
                    c.V0 = 0 - c.V0;
                    memory.WriteU32(c.S0 + 8, c.V0);
                }
                c.V0 = memory.ReadU16(c.S0 + 48);
                c.V0 = (uint)(((int)c.V0 & (int)0xF00));
                if (c.V0 != (ulong)(long)(int)0) {
                    c.V0 = memory.ReadU16(c.S0 + 48);
                    c.V1 = memory.ReadU16(c.S0 + 22);
                    // When any of bits 0xF00 is set, the whole high byte of offset 48 is added to
                    // offset 22; for 0x0305 that adds 3.
                    c.V0 = c.V0 >> 8;
                    c.V1 = unchecked((uint)((long)(int)c.V1 + (long)(int)c.V0));
                    memory.WriteU16(c.S0 + 22, (ushort)c.V1);
                }
            }
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
