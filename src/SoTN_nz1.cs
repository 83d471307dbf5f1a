/*
 * Drives an entity configured from a table. On the first call (+0x2C zero) it initializes the
 * entity and copies fields from a 20-byte record chosen by the +0x30 parameter. On every call it
 * animates the entity using the record's word at +0x10. S1 keeps the record address across the
 * InitializeEntity_nz1 call so both paths reach AnimateEntity_nz1 with it.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void NZ1_EntityBackgroundBlock(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x20;
        a.WriteU32((c.SP + 0x10), c.S0);
        c.S0 = c.A0;
        a.WriteU32((c.SP + 0x18), c.RA);
        a.WriteU32((c.SP + 0x14), c.S1);
        c.V1 = a.ReadU16((c.S0 + 0x30));
        c.A0 = a.ReadU16((c.S0 + 0x2C));
        // ((p << 2) + p) << 2 equals p*20, the record size; for example p = 2 selects 0x80180D08 +
        // 40 = 0x80180D30.
        c.V0 = (c.V1 << 2);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 << 2);
        c.V1 = 0x8018_0000;
        c.V1 = (c.V1 + 0xD08);
        if (c.A0 != 0)
        {
            c.S1 = (c.V0 + c.V1);
            goto L_0x0;
        }
        c.S1 = (c.V0 + c.V1);
        c.A0 = 0x8018_0000;
        c.A0 = (c.A0 + 0xB7C);
        c.RA = (uint)(0x801A_5D80);
        InitializeEntity_nz1(c, m);
        c.V0 = a.ReadU16((c.S1 + 0x0));
        a.WriteU16((c.S0 + 0x54), (ushort)c.V0);
        c.V0 = a.ReadU16((c.S1 + 0x2));
        a.WriteU16((c.S0 + 0x24), (ushort)c.V0);
        c.V0 = a.ReadU16((c.S1 + 0x4));
        a.WriteU16((c.S0 + 0x5A), (ushort)c.V0);
        c.V0 = a.ReadU16((c.S1 + 0x6));
        a.WriteU16((c.S0 + 0x16), (ushort)c.V0);
        c.V0 = a.ReadU8((c.S1 + 0x8));
        a.WriteU8((c.S0 + 0x19), (byte)c.V0);
        c.V0 = a.ReadU8((c.S1 + 0xA));
        a.WriteU8((c.S0 + 0x18), (byte)c.V0);
        // A zero word leaves +0x34 as InitializeEntity_nz1 left it.
        c.V0 = a.ReadU32((c.S1 + 0xC));
        if (c.V0 != 0)
        {
            a.WriteU32((c.S0 + 0x34), c.V0);
        }
        c.V1 = a.ReadU16((c.S0 + 0x30));
        c.V0 = 0x1;
        // Only parameter 1 sets +0x1A and +0x1C to 0x200.
        if (c.V1 != c.V0)
        {
            c.V0 = 0x200;
            goto L_0x0;
        }
        c.V0 = 0x200;
        a.WriteU16((c.S0 + 0x1C), (ushort)c.V0);
        a.WriteU16((c.S0 + 0x1A), (ushort)c.V0);
    L_0x0:
        c.A0 = a.ReadU32((c.S1 + 0x10));
        c.A1 = c.S0;
        c.RA = (uint)(0x801A_5E00);
        AnimateEntity_nz1(c, m);
        c.RA = a.ReadU32((c.SP + 0x18));
        c.S1 = a.ReadU32((c.SP + 0x14));
        c.S0 = a.ReadU32((c.SP + 0x10));
        c.SP += 0x20;
    }
}
