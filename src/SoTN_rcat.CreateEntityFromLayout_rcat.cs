/*
 * Fills an entity slot (A0) from a layout entry (A1). The slot is first passed to
 * DestroyEntity_rcat, and then the entry's fields are unpacked into it. A 10-bit id selects a word
 * from a table at 0x80180ED0. The entry's X and Y are made relative by subtracting the halfwords
 * at 0x8007308E and 0x80073092.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rcat
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_rcat(CpuContext c, IMemory m) 
        { 
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            // S0 and S1 hold the slot and entry pointers, so both pointers outlive the
            // DestroyEntity_rcat call, which gets the slot in A0.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 2149276508U; // 0x801B5B5C
            DestroyEntity_rcat(c, m);
            c.V0 = a.ReadU16(c.S1 + 4);
            // The low 10 bits of the entry's halfword at +4 are the id, and the id times 4 indexes
            // the word table. For example, 0x1C05 gives id 5 here, and (0x1C05 >> 10) & 7 = 7 is
            // stored at +104 further down.
            c.V0 = c.V0 & 1023U; // 0x000003FF
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 38);
            c.V0 = c.V0 << 2;
            c.At = 2149056512U; // 0x80180000
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 3792);
            a.WriteU32(c.S0 + 40, c.V0);
            c.V0 = a.ReadU16(c.S1);
            c.V1 = 2147942400U; // 0x80070000
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2);
            c.V1 = 2147942400U; // 0x80070000
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 8);
            a.WriteU16(c.S0 + 48, (ushort)c.V0);
            // Only the high byte of the entry's halfword at +6 is kept.
            c.V0 = a.ReadU16(c.S1 + 6);
            c.V0 = c.V0 >> 8;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 4);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7U; // 0x00000007
            a.WriteU16(c.S0 + 104, (ushort)c.V0);
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
    }
}
