/*
 * Three routines work on a CPU register context and memory in MIPS style, taking arguments in A0
 * to A2 and returning a result in V0. The first two call DestroyEntity_rdai on a target record,
 * then write into it a 16-bit id at offset 38, a word looked up by that id at offset 40, and
 * halfwords at offsets 2 and 6 copied from a source record. They differ only in where the source
 * comes from: a pointer held in a global word, or the record passed in A1. The third tests whether
 * record A0's halfwords at offsets 2 and 6 lie within 16 and 32 of two global halfwords.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rdai
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_rdai(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            // The 32-byte frame saves S0, S1 and RA, which are restored at the end so the caller
            // sees them unchanged. A0 and A1 are moved into S0 and S1 so they are still available
            // after the call.
            c.SP = c.SP - 32U;
            memory.WriteU32(((uint)((int)(c.SP + 20U))), c.S1);
            c.S1 = c.A1;
            memory.WriteU32(((uint)((int)(c.SP + 16U))), c.S0);
            c.S0 = c.A0;
            memory.WriteU32(((uint)((int)(c.SP + 24U))), c.RA);
            c.A0 = c.S1;
            c.RA = 2149280964U;
            Recompiled.SoTN_rdai.DestroyEntity_rdai(c, m);
            // Only the low 16 bits of A0 are stored. The same value times 4 is the byte offset of
            // a 32-bit table entry; for example, id 3 reads the word at 0x80180000 + 1812 + 12.
            memory.WriteU16(((uint)((int)(c.S1 + 38U))), ((ushort)(c.S0)));
            c.S0 = c.S0 & 65535U;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000U;
            c.At = ((uint)((int)c.At)) + c.S0;
            c.V0 = memory.ReadU32(((uint)((int)((int)c.At + 1812))));
            c.V1 = 0x80070000U;
            // V1 receives a pointer read from a fixed global, and its halfwords at offsets 2 and 6
            // are the ones copied.
            c.V1 = memory.ReadU32(((uint)((int)((int)c.V1 - 15432))));
            memory.WriteU32(((uint)((int)(c.S1 + 40U))), c.V0);
            c.V0 = memory.ReadU16(((uint)((int)(c.V1 + 2U))));
            memory.WriteU16(((uint)((int)(c.S1 + 2U))), ((ushort)(c.V0)));
            c.V0 = memory.ReadU16(((uint)((int)(c.V1 + 6U))));
            memory.WriteU16(((uint)((int)(c.S1 + 6U))), ((ushort)(c.V0)));
            c.RA = memory.ReadU32(((uint)((int)(c.SP + 24U))));
            c.S1 = memory.ReadU32(((uint)((int)(c.SP + 20U))));
            c.S0 = memory.ReadU32(((uint)((int)(c.SP + 16U))));
            c.SP = c.SP + 32U;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CreateEntityFromEntity(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 32U;
            memory.WriteU32(((uint)((int)(c.SP + 24U))), c.S2);
            // The steps match CreateEntityFromCurrentEntity_rdai, except that A1 is the source
            // record, kept in S2, and A2 is the target. For that reason the frame also saves S2.
            c.S2 = c.A1;
            memory.WriteU32(((uint)((int)(c.SP + 20U))), c.S1);
            c.S1 = c.A2;
            memory.WriteU32(((uint)((int)(c.SP + 16U))), c.S0);
            c.S0 = c.A0;
            memory.WriteU32(((uint)((int)(c.SP + 28U))), c.RA);
            c.A0 = c.S1;
            c.RA = 2149281088U;
            Recompiled.SoTN_rdai.DestroyEntity_rdai(c, m);
            memory.WriteU16(((uint)((int)(c.S1 + 38U))), ((ushort)(c.S0)));
            c.S0 = c.S0 & 65535U;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000U;
            c.At = ((uint)((int)c.At)) + c.S0;
            c.V0 = memory.ReadU32(((uint)((int)((int)c.At + 1812))));
            memory.WriteU32(((uint)((int)(c.S1 + 40U))), c.V0);
            c.V0 = memory.ReadU16(((uint)((int)(c.S2 + 2U))));
            memory.WriteU16(((uint)((int)(c.S1 + 2U))), ((ushort)(c.V0)));
            c.V0 = memory.ReadU16(((uint)((int)(c.S2 + 6U))));
            memory.WriteU16(((uint)((int)(c.S1 + 6U))), ((ushort)(c.V0)));
            c.RA = memory.ReadU32(((uint)((int)(c.SP + 28U))));
            c.S2 = memory.ReadU32(((uint)((int)(c.SP + 24U))));
            c.S1 = memory.ReadU32(((uint)((int)(c.SP + 20U))));
            c.S0 = memory.ReadU32(((uint)((int)(c.SP + 16U))));
            c.SP = c.SP + 32U;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B6D94(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.V0 = 0x80070000U;
            c.V0 = memory.ReadU16(((uint)((int)((int)c.V0 + 13274))));
            c.V1 = memory.ReadU16(((uint)((int)(c.A0 + 2U))));
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            // Shifting left and then arithmetic-shifting right by 16 sign-extends the 16-bit
            // difference. For example, a global of 90 minus a field of 100 gives -10, which is
            // negated to 10.
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0U - c.V0;
            }

            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 17) ? 1 : 0);
            // A first distance of 17 or more returns V0 = 0 without checking the second pair.
            if (c.V0 == 0)
            {
                c.V0 = 0;
                return;
            }

            c.V0 = 0;
            c.V0 = 0x80070000U;
            c.V0 = memory.ReadU16(((uint)((int)((int)c.V0 + 13278))));
            c.V1 = memory.ReadU16(((uint)((int)(c.A0 + 6U))));
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0U - c.V0;
            }

            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // V0 is 1 only when both distances pass. For example, distances of 10 and 32 give 1,
            // while 10 and 33 give 0.
            c.V0 = (uint)(((int)c.V0 < 33) ? 1 : 0);
        }
    }
}
