/*
 * Reads and writes fixed-layout records in emulated PlayStation memory through the register
 * context. The two creation routines clear a target record with DestroyEntity_rbo1, store an id
 * and a table word looked up by it, then copy the halfwords at offsets 2 and 6 from a source
 * record. func_801978AC leaves 1 in V0 only when a record's halfwords at 2 and 6 lie near two
 * global halfwords.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo1
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_CreateEntityFromCurrentEntity(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m; c.SP = c.SP + 4294967264u;
            a.WriteU32(c.SP + 20u, (uint)(c.S1));
            c.S1 = c.A1;
            a.WriteU32(c.SP + 16u, (uint)(c.S0));
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, (uint)(c.RA));
            // The target record is passed in A0, so DestroyEntity_rbo1 clears it before any field
            // is written; S0 and S1 survive the call.
            c.A0 = c.S1;
            c.RA = 2149152732u;DestroyEntity_rbo1(c, m);
a.WriteU16(c.S1 + 38u, (ushort)(c.S0));
            c.S0 = c.S0 & 65535u;
            // Id 5 gives offset 20, so the word at 2149056512 + 932 + 20 is stored at offset 40.
            c.S0 = c.S0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = a.ReadU32(c.At + 932u);
            c.V1 = 2147942400u;
            // The offset wraps to minus 15432; the word read there is the source record's address.
            c.V1 = a.ReadU32(c.V1 + 4294951864u);
            a.WriteU32(c.S1 + 40u, (uint)(c.V0));
            c.V0 = a.ReadU16(c.V1 + 2u);
            a.WriteU16(c.S1 + 2u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.V1 + 6u);
            a.WriteU16(c.S1 + 6u, (ushort)(c.V0));
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_CreateEntityFromEntity(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m; c.SP = c.SP + 4294967264u;
            a.WriteU32(c.SP + 24u, (uint)(c.S2));
            c.S2 = c.A1;
            a.WriteU32(c.SP + 20u, (uint)(c.S1));
            c.S1 = c.A2;
            a.WriteU32(c.SP + 16u, (uint)(c.S0));
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28u, (uint)(c.RA));
            c.A0 = c.S1;
            // Same steps as above, except the source record comes in A1 and the target in A2.
            c.RA = 2149152856u;DestroyEntity_rbo1(c, m);
a.WriteU16(c.S1 + 38u, (ushort)(c.S0));
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = a.ReadU32(c.At + 932u);
            a.WriteU32(c.S1 + 40u, (uint)(c.V0));
            c.V0 = a.ReadU16(c.S2 + 2u);
            a.WriteU16(c.S1 + 2u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S2 + 6u);
            a.WriteU16(c.S1 + 6u, (ushort)(c.V0));
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801978AC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13274u);
            c.V1 = a.ReadU16(c.A0 + 2u);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            // Shifting left then arithmetic right sign-extends the 16-bit difference: global 100
            // minus field 110 gives -10, which the next step turns into 10.
            c.V0 = (uint)((int)c.V0 >> 16);
            if((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 17) ? 1u : 0u; // slti
            if(c.V0 == 0u) // beqz
            {
                // A first distance of 17 or more returns 0 without checking the second pair.
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13278u);
            c.V1 = a.ReadU16(c.A0 + 6u);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The second distance must be below 33.
            c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
        }

    }
}
