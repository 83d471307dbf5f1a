/*
 * Initializes the entity on its first frame (entity+44 is 0) and animates it on every frame. Its
 * fields come from a 20-byte record selected by entity+48, and the word at record+16 is passed to
 * AnimateEntity on every frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_rbo0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityRoomForeground_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        c.V1 = a.ReadU16(c.S0 + 48u);
        c.A0 = a.ReadU16(c.S0 + 44u);
        // S1 = base + 20 × entity+48: i << 2 = 4i, + i = 5i, << 2 = 20i, so index 3 gives base +
        // 60. S1 is set on both branches because AnimateEntity reads record+16 on every frame.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 6356u;
        if (c.A0 != 0u)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1148u;
            c.RA = 2149207308u;
            InitializeEntity_rbo0(c, m);
            c.V0 = a.ReadU16(c.S1);
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 4u);
            a.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S1 + 8u);
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 10u);
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            // A zero word at record+12 leaves +52 as InitializeEntity set it.
            c.V0 = a.ReadU32(c.S1 + 12u);
            if (c.V0 != 0u)
            {
                a.WriteU32(c.S0 + 52u, c.V0);
            }
            // For indices 5 and above (unsigned compare), sets +30 = 2048 and ORs 4 into byte +25
            // after +25 has been copied from the record.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V1 = 2048u;
            }
            else
            {
                c.V1 = 2048u;
                c.V0 = (uint)a.ReadU8(c.S0 + 25u);
                a.WriteU16(c.S0 + 30u, (ushort)c.V1);
                c.V0 = c.V0 | 4u;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
            }
        }
        c.A0 = (uint)a.ReadU32(c.S1 + 16u);
        c.A1 = c.S0;
        c.RA = 2149207448u;
        AnimateEntity_rbo0(c, m);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
