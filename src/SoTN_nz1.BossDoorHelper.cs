/*
 * Calls MoveEntity_nz1 on the object in A0, then adds 0x4000 to a word of the record a global
 * points to and sums three signed halfwords. If the sum reaches 0xD0, the record's halfword at
 * +0x06 is pulled back, two words are zeroed and V0 is 1; otherwise V0 is 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BossDoorHelper(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;

        c.SP -= 0x20;
        psm.WriteU32(c.SP + 0x18, c.S0);
        psm.WriteU32(c.SP + 0x1C, c.RA);
        // S0 keeps A0 across the call for the read at +0x02.
        c.S0 = c.A0;
        c.RA = 0x801AAB20;
        MoveEntity_nz1(c, m);
        c.A2 = 0x80070000;
        c.A2 = psm.ReadU32(c.A2 - 0x3C48);
        c.V0 = psm.ReadU32(c.A2 + 0x0C);
        c.A0 = (uint)(int)(short)psm.ReadU16(c.A2 + 0x06);
        c.V0 = c.V0 + 0x4000;
        psm.WriteU32(c.A2 + 0x0C, c.V0);
        c.V0 = (uint)(int)(short)psm.ReadU16(c.S0 + 0x02);
        c.V1 = 0x80070000;
        c.V1 = (uint)(int)(short)psm.ReadU16(c.V1 + 0x3092);
        c.V0 = c.A0 + c.V0;
        c.A1 = c.V0 + c.V1;
        c.V0 = 0xD0;
        // E.g. a sum of 0xD5 gives A1 = -5; adding it to +0x06 makes the sum exactly 0xD0.
        c.A1 = c.V0 - c.A1;
        if ((int)c.A1 <= (int)0)
        {
            c.V1 = c.A0;
            c.V0 = (uint)(int)0x1;
            c.V1 = c.V1 + c.A1;
            psm.WriteU16(c.A2 + 0x06, (ushort)c.V1);
            psm.WriteU32(c.A2 + 0x08, 0);
            psm.WriteU32(c.A2 + 0x0C, 0);
        }
        else
        {
            c.V1 = c.A0;
            c.V0 = (uint)(int)0;
        }
        c.RA = psm.ReadU32(c.SP + 0x1C);
        c.S0 = psm.ReadU32(c.SP + 0x18);
        c.SP += 0x20;

        return;
    }
}
