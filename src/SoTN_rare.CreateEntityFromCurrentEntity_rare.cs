/*
 * Both create routines set up one entity record in PSMemory for a type index passed in A0. Each
 * saves its callee-saved registers in a 32-byte stack frame and runs the routine at 0x801AA358 on
 * the target record. It then stores the index and a table word in that record and copies two
 * halfwords from a source record. The first routine reads the source pointer from a global word
 * and takes the target from A1; the second takes the source from A1 and the target from A2.
 * EntityIsNearPlayer_rare sets V0 to 1 or 0 from two distance checks against global halfwords.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_rare(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            // S0, S1 and RA are overwritten below, so they are saved here and restored before SP
            // is popped.
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            // RA holds the return address expected by the callee; A0 carries the target record
            // pointer.
            c.RA = 0x801A9CD8;
            Dispatcher.Call(c, m, 0x801AA358);
            // Only the low halfword of the index is stored; the masked index times 4 selects a
            // 32-bit entry of the table at 0x80180660, e.g. index 3 reads 0x8018066C.
            memory.WriteU16(c.S1 + 0x26, (ushort)c.S0);
            c.S0 = c.S0 & 0xFFFF;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = memory.ReadU32(c.At + 0x660);
            c.V1 = 0x80070000;
            // The address works out to 0x8006C3B8, a global word holding the source record
            // pointer.
            c.V1 = memory.ReadU32(c.V1 - 0x3C48);
            memory.WriteU32(c.S1 + 0x28, c.V0);
            c.V0 = memory.ReadU16(c.V1 + 0x2);
            memory.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.V1 + 0x6);
            memory.WriteU16(c.S1 + 0x6, (ushort)c.V0);
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_rare(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 24, c.S2);
            // S2 keeps the source pointer across the call.
            c.S2 = c.A1;
            memory.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801A9D54;
            Dispatcher.Call(c, m, 0x801AA358);
            memory.WriteU16(c.S1 + 0x26, (ushort)c.S0);
            c.S0 = c.S0 & 0xFFFF;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = memory.ReadU32(c.At + 0x660);
            memory.WriteU32(c.S1 + 0x28, c.V0);
            c.V0 = memory.ReadU16(c.S2 + 0x2);
            memory.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S2 + 0x6);
            memory.WriteU16(c.S1 + 0x6, (ushort)c.V0);
            c.RA = memory.ReadU32(c.SP + 28);
            c.S2 = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_rare(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU16(c.V0 + 0x33DA);
            c.V1 = memory.ReadU16(c.A0 + 0x2);
            // The difference is sign-extended from 16 bits before taking its absolute value, so 5
            // minus 10 gives -5 and then 5.
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < (int)0)
            {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The test passes only for a distance of at most 16; otherwise V0 is 0 and the second
            // axis is never checked.
            c.V0 = (uint)((int)c.V0 < 0x11 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU16(c.V0 + 0x33DE);
            c.V1 = memory.ReadU16(c.A0 + 0x6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < (int)0)
            {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The second distance must be at most 32 for V0 to end as 1.
            c.V0 = (uint)((int)c.V0 < 0x21 ? 1 : 0);
        }
    }
}
