/*
 * Recompiled routines that edit primitive records in emulated memory through a register context.
 * UnkPolyFunc2_are saves S0 and RA on the emulated stack and calls PrimResetNext_are. It then sets
 * bytes at offsets 43 and 7 and a halfword at 50, on the record in A0 and on the record its first
 * word points to. UnkPolyFunc0_are writes the same fields with other values and uses no stack
 * frame. PrimDecreaseBrightness_are lowers bytes by A1 and reports in V0 whether any stayed
 * non-negative.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_are
{
[MethodImpl(MethodImplOptions.NoInlining)]
public static void UnkPolyFunc2_are(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.SP -= 24;
    mem.WriteU32(c.SP + 16, c.S0);
    mem.WriteU32(c.SP + 20, c.RA);
    // S0 keeps the record pointer across the call, since the callee may change A0.
    c.S0 = c.A0;
    c.RA = 0x801d53f4;
    PrimResetNext_are(c, m);
    c.V1 = mem.ReadU32(c.S0);
    c.V0 = 8;
    mem.WriteU8(c.S0 + 43, (byte)(c.V0));
    c.V0 = 1;
    mem.WriteU8(c.V1 + 43, (byte)(c.V0));
    c.V1 = mem.ReadU32(c.S0);
    c.V0 = 2;
    mem.WriteU8(c.V1 + 7, (byte)(c.V0));
    c.V1 = mem.ReadU32(c.S0);
    c.V0 = 10;
    mem.WriteU16(c.V1 + 50, (ushort)(c.V0));
    c.RA = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16);
    c.SP += 24;
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void UnkPolyFunc0_are(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.V0 = mem.ReadU32(c.A0);
    c.A1 = 8;
    mem.WriteU8(c.A0 + 43, (byte)(0));
    mem.WriteU16(c.A0 + 50, (ushort)(c.A1));
    mem.WriteU8(c.V0 + 43, (byte)(0));
    c.V1 = mem.ReadU32(c.A0);
    c.V0 = 4;
    mem.WriteU8(c.V1 + 7, (byte)(c.V0));
    c.V0 = mem.ReadU32(c.A0);
    mem.WriteU16(c.V0 + 50, (ushort)(c.A1));
}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimDecreaseBrightness_are(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A2 = 0;
        c.A0 += 4;
        c.T0 = 0;
        // Only the low byte of the amount is used.
        c.A1 = c.A1 & 0xff;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = c.A0;
            // Each block has three bytes, starting at offset 4 and then every 12 bytes, across
            // four blocks.
            c.A3 = c.A0 + 3;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.V1);
                c.V0 = c.V0 - c.A1;
                // With byte 5 and amount 8, the difference 0xFFFFFFFD reads as -3 when signed, so
                // the byte becomes 0 and no flag is set.
                if ((int)(c.V0) < (int)(0))
                {
                    c.V0 = 0;
                }
                else
                {
                    c.A2 = (uint)c.A2 | 1;
                }
                mem.WriteU8(c.V1, (byte)(c.V0));
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)(c.V1) < (int)(c.A3) ? 1 : 0);
            } while (c.V0 != 0);
            c.T0 = c.T0 + 1;
            c.V0 = (uint)((int)(c.T0) < (int)(4) ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A0 = c.A0 + 12;
        }
        c.A0 = c.A0 + 12;
        // V0 is 1 if any byte was at least the amount, otherwise 0.
        c.V0 = c.A2;
    }
}
