/*
 * Two routines fill a destination entity record. Each calls a routine at a fixed address with the
 * destination in A0, stores a 16-bit id at offset 38, reads a table word chosen by that id into
 * offset 40, and copies the halfwords at offsets 2 and 6 from a source record. The first finds its
 * source through a global pointer, and the second takes it from A1. A third routine sets V0 to 1
 * only when the record in A0 lies near two global halfwords.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo7
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_CreateEntityFromCurrentEntity(ZalriVel.Runtime.Context.CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // Reserves a 32-byte frame for S0, S1 and RA, which are reloaded before SP is
            // restored. A0 carries the id and A1 the destination.
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + (uint)(20), c.S1);
            c.S1 = c.A1;
            memory.WriteU32(c.SP + (uint)(16), c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + (uint)(24), c.RA);
            c.A0 = c.S1;
            // RA holds the resume address during the call, which is why the caller's RA was saved
            // first.
            c.RA = 2149156204u;
            Dispatcher.Call(c, m, 2149159660u);
            memory.WriteU16(c.S1 + (uint)(38), (ushort)(c.S0));
            c.S0 = c.S0 & 65535u;
            // Scaling the id by 4 makes it a byte offset into a table of 32-bit words, so id 3
            // reads the base plus 12 plus 824.
            c.S0 = c.S0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = memory.ReadU32(c.At + (uint)(824));
            c.V1 = 2147942400u;
            // Loads the global pointer to the record whose offsets 2 and 6 are copied.
            c.V1 = memory.ReadU32(c.V1 - 15432);
            memory.WriteU32(c.S1 + (uint)(40), c.V0);
            c.V0 = memory.ReadU16(c.V1 + (uint)(2));
            memory.WriteU16(c.S1 + (uint)(2), (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.V1 + (uint)(6));
            memory.WriteU16(c.S1 + (uint)(6), (ushort)(c.V0));
            c.RA = memory.ReadU32(c.SP + (uint)(24));
            c.S1 = memory.ReadU32(c.SP + (uint)(20));
            c.S0 = memory.ReadU32(c.SP + (uint)(16));
            c.SP = c.SP + 32;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_CreateEntityFromEntity(ZalriVel.Runtime.Context.CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + (uint)(24), c.S2);
            // Here A0 is the id, A1 the source and A2 the destination.
            c.S2 = c.A1;
            memory.WriteU32(c.SP + (uint)(20), c.S1);
            c.S1 = c.A2;
            memory.WriteU32(c.SP + (uint)(16), c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + (uint)(28), c.RA);
            c.A0 = c.S1;
            c.RA = 2149156328u;
            Dispatcher.Call(c, m, 2149159660u);
            memory.WriteU16(c.S1 + (uint)(38), (ushort)(c.S0));
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = memory.ReadU32(c.At + (uint)(824));
            memory.WriteU32(c.S1 + (uint)(40), c.V0);
            c.V0 = memory.ReadU16(c.S2 + (uint)(2));
            memory.WriteU16(c.S1 + (uint)(2), (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S2 + (uint)(6));
            memory.WriteU16(c.S1 + (uint)(6), (ushort)(c.V0));
            c.RA = memory.ReadU32(c.SP + (uint)(28));
            c.S2 = memory.ReadU32(c.SP + (uint)(24));
            c.S1 = memory.ReadU32(c.SP + (uint)(20));
            c.S0 = memory.ReadU32(c.SP + (uint)(16));
            c.SP = c.SP + 32;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019863C(ZalriVel.Runtime.Context.CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU16(c.V0 + (uint)(13274));
            c.V1 = memory.ReadU16(c.A0 + (uint)(2));
            c.V0 = c.V0 - c.V1;
            // The shifts keep the difference as a signed 16-bit value, so 90 minus 100 gives -10,
            // which then becomes 10.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            if (((int)(c.V0) < 0))
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V0 = ((int)(c.V0) < 17) ? 1u : 0u;
            // The first distance must be at most 16; otherwise the routine returns 0 without
            // reading offset 6.
            if ((c.V0 == 0))
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU16(c.V0 + (uint)(13278));
            c.V1 = memory.ReadU16(c.A0 + (uint)(6));
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            if (((int)(c.V0) < 0))
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            // The second distance must be at most 32 for the result to be 1.
            c.V0 = ((int)(c.V0) < 33) ? 1u : 0u;
        }
    }
}
