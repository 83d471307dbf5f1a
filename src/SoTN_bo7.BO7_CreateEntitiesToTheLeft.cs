/*
 * Walks the horizontal entry list backward from the cursor word at 2149187584 + 10152 in 10-byte
 * steps. Each entry whose halfword at offset 0 is at least the sign-extended argument is offered
 * to BO7_CreateEntityWhenInVerticalRange. The walk stops at an entry holding 65534 or at a smaller
 * value. The flag byte at 2149187584 + 10160 is set here and cleared by
 * BO7_CreateEntitiesToTheRight, so each side re-seeks the cursor only after the horizontal
 * direction changes.
 */
using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Context.CpuContext;

namespace Recompiled;

public static partial class SoTN_bo7
{
    /// <param name="c">Current CPU context</param>
    /// <param name="m">Emulated memory</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO7_CreateEntitiesToTheLeft(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 32u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        memory.WriteU32(c.SP + 24u, c.RA);
        // A negative 16-bit argument is clamped to 0.
        if ((int)c.A0 >= 0)
        {
            goto L3;
        }
        memory.WriteU32(c.SP + 20u, c.S1);
        c.S0 = 0u;
        goto L4;
        L3:
        memory.WriteU32(c.SP + 20u, c.S1);
        L4:
        c.V0 = 2149187584u;
        c.V0 = memory.ReadU8(c.V0 + 10160u);
        // With the flag clear, the cursor is first moved back by BO7_FindFirstEntityToTheLeft,
        // using the argument minus the halfword at 2148073472 + 30984. The flag is then set to 1.
        if (c.V0 != 0u)
        {
            c.V0 = c.S0 << 16;
            goto L7;
        }
        c.V0 = c.S0 << 16;
        c.A0 = 2148073472u;
        c.A0 = memory.ReadU16(c.A0 + 30984u);
        c.A0 = SignExtend((ushort)((c.S0 - c.A0)), 16);
        c.RA = 2149156636u;
        BO7_FindFirstEntityToTheLeft(c, m);
        c.V0 = 1u;
        c.At = 2149187584u;
        memory.WriteU8(c.At + 10160u, (byte)c.V0);
        c.V0 = c.S0 << 16;
        L7:
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        L8:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 2149187584u;
        c.A1 = memory.ReadU32(c.A1 + 10152u);
        c.V1 = memory.ReadU16(c.A1 + 0u);
        c.V0 = 65534u;
        // 65534 ends the walk. So does any value below S0 in the signed comparison.
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
            goto L11;
        }
        c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            goto L11;
        }
        c.V0 = memory.ReadU16(c.A1 + 6u);
        c.V0 = c.V0 >> 8;
        // The high byte minus one selects the suppression bit. For example, byte 1 gives 0, which
        // is word 0, bit 0 of the table at 2148073472 + 29736. Byte 0 becomes 255 and is offered
        // without a test.
        c.A0 = c.V0 + 255u;
        c.V1 = c.A0 & 255u;
        c.V0 = 255u;
        if (c.V1 != c.V0)
        {
            goto L12;
        }
        c.V1 = c.V1 >> 5;
        goto L13;
        L12:
        c.V1 = c.V1 >> 5;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.S1;
        c.A0 = c.A0 & 31u;
        c.V0 = 1u;
        c.V1 = memory.ReadU32(c.V1 + 0u);
        c.V0 = c.V0 << ((int)c.A0 & 31);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u)
        {
            goto L15;
        }
        L13:
        c.A0 = c.A1;
        c.RA = 2149156776u;
        BO7_CreateEntityWhenInVerticalRange(c, m);
        L15:
        c.V0 = 2149187584u;
        c.V0 = memory.ReadU32(c.V0 + 10152u);
        c.V0 = c.V0 - 10u;
        c.At = 2149187584u;
        memory.WriteU32(c.At + 10152u, c.V0);
        goto L8;
        L11:
        c.RA = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
