/*
 * Advances a three-phase routine for the object whose base address is in A0, with the phase read
 * from the byte at offset 43. In phase 0, a countdown byte at offset 19 moves toward zero. When it
 * reaches zero, it selects phase 1 or 2 and sets six bytes to 80. Phases 1 and 2 ramp a step
 * counter at offset 31 and use it to move the halfwords at offsets 8 and 20 up or down, then call
 * PrimDecreaseBrightness_nz0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_nz0
{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_nz0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
    // Builds the emulated 24-byte stack frame and saves RA, because the nested call overwrites it;
    // the frame and RA are restored at the end.
    c.SP -= 24; mem.WriteU32((c.SP + 16), c.RA);
    c.V1 = mem.ReadU8((c.A0 + 43));
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
        c.V0 = (c.V1 < 2) ? 1u : 0;
        c.V0 = mem.ReadU8((c.A0 + 31));
        // The counter at offset 31 grows by one per call until it reaches 20, then stays there.
        c.V0 = (c.V0 < 20) ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V1 = 0xCCCC0000u;
        }
        else
        {
            c.V1 = 0xCCCC0000u;
            c.V0 = mem.ReadU8((c.A0 + 31));
            c.V0 = c.V0 + 1;
            mem.WriteU8((c.A0 + 31), (byte)c.V0);
        }
        c.V0 = mem.ReadU8((c.A0 + 31));
        // 0xCCCCCCCD is the reciprocal multiplier for dividing by 5: HI holds the product shifted
        // right 32, and the extra shift by 2 gives counter / 5. For example, 13 gives 2 and 20
        // gives 4.
        c.V1 = c.V1 | 0xCCCD;
        var t0 = (ulong)c.V0;
        var t1 = (ulong)c.V1;
        var t2 = t0 * t1;
        c.LO = (uint)t2;
        c.HI = (uint)(t2 >> 32);
        c.A1 = 0x4;
        c.V0 = c.HI;
        c.V1 = c.V0 >> 2;
        c.V0 = mem.ReadU16((c.A0 + 8));
        c.V1 = c.V1 & 0xFF;
        // The step is added to the halfword at offset 8, which is mirrored into offsets 32 and 44,
        // and to the halfword at offset 20. All writes truncate to 16 bits.
        c.V0 = c.V1 + c.V0;
        mem.WriteU16((c.A0 + 8), (ushort)c.V0);
        mem.WriteU16((c.A0 + 32), (ushort)c.V0);
        c.V0 = mem.ReadU16((c.A0 + 20));
        c.A2 = mem.ReadU16((c.A0 + 8));
        c.V1 = c.V1 + c.V0;
        mem.WriteU16((c.A0 + 20), (ushort)c.V1);
        mem.WriteU16((c.A0 + 44), (ushort)c.A2);
        // RA is set to the return address the callee is given. A0 is still the object, A1 is 4,
        // and A2 holds the new halfword from offset 8.
        c.RA = 0x801C8C9C;
        PrimDecreaseBrightness_nz0(c, m);
    }
    else
    {
        c.V0 = (c.V1 < 2) ? 1u : 0;
        if (c.V0 != 0)
        {
            if (c.V1 == 0)
            {
                // The byte at offset 19 is a countdown. Below 128 it decrements, and from 128 up
                // it increments until it wraps to 0. Hitting zero sets phase 1 or phase 2
                // respectively: 2 then 1 then 0 gives phase 1, and 254 then 255 then 0 gives phase
                // 2. A starting value of 0 becomes 255 and then reaches phase 2.
                c.V0 = mem.ReadU8((c.A0 + 19));
                c.V0 = (c.V0 < 128) ? 1u : 0;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU8((c.A0 + 19));
                    c.V0 = c.V0 - 1;
                    mem.WriteU8((c.A0 + 19), (byte)c.V0);
                    c.V0 = c.V0 & 0xFF;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x1;
                    }
                    else
                    {
                        c.V0 = 1;
                        mem.WriteU8((c.A0 + 43), (byte)c.V0);
                    }
                }
                else
                {
                    c.V0 = mem.ReadU8((c.A0 + 19));
                    c.V0 = c.V0 + 1;
                    mem.WriteU8((c.A0 + 19), (byte)c.V0);
                    c.V0 = c.V0 & 0xFF;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x2;
                    }
                    else
                    {
                        c.V0 = 2;
                        mem.WriteU8((c.A0 + 43), (byte)c.V0);
                    }
                }
                // The phase is reread so that the setup below runs only on the call that leaves
                // phase 0.
                c.V1 = mem.ReadU8((c.A0 + 43));
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    // Phase 2 uses base offset 4, and phase 1 uses base offset 16.
                    if (c.V1 != c.V0)
                    {
                        c.A1 = c.A0 + 4;
                    }
                    else
                    {
                        c.A1 = c.A0 + 4;
                        c.A1 = c.A0 + 16;
                    }
                    c.A3 = 80;
                    c.A2 = 1;
                    // The outer loop runs twice (A2 is 1, then 0) and the inner loop three times
                    // (V1 is 2, 1, 0). Together they write 80 into base+2, base+1 and base, then
                    // into the same three bytes 24 further on. Interrupts.Poll keeps emulated
                    // interrupts serviced inside the loops.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = 2;
                        c.V0 = c.A1 + 2;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            mem.WriteU8(c.V0, (byte)c.A3);
                            c.V1 = c.V1 - 1;
                            if ((int)c.V1 < 0) break;
                            c.V0 = c.V0 - 1;
                        }
                        c.V0 = c.V0 - 1;
                        c.A2 = c.A2 - 1;
                        if ((int)c.A2 < 0) break;
                        c.A1 = c.A1 + 24;
                    }
                    c.A1 = c.A1 + 24;
                    // Resets the step counter so the new phase ramps from zero.
                    mem.WriteU8((c.A0 + 31), 0);
                }
            }
        }
        else
        {
            // Any phase above 2 falls through with no change to the object.
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = mem.ReadU8((c.A0 + 31));
                c.V0 = (c.V0 < 20) ? 1u : 0;
                if (c.V0 == 0)
                {
                    c.V1 = 0xCCCC0000u;
                }
                else
                {
                    c.V1 = 0xCCCC0000u;
                    c.V0 = mem.ReadU8((c.A0 + 31));
                    c.V0 = c.V0 + 1;
                    mem.WriteU8((c.A0 + 31), (byte)c.V0);
                }
                c.V0 = mem.ReadU8((c.A0 + 31));
                c.V1 = c.V1 | 0xCCCD;
                var s0 = (ulong)c.V0;
                var s1 = (ulong)c.V1;
                var s2 = s0 * s1;
                c.LO = (uint)s2;
                c.HI = (uint)(s2 >> 32);
                c.A1 = 0x4;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                c.V0 = mem.ReadU16((c.A0 + 8));
                c.A2 = c.V1 & 0xFF;
                // Mirrors phase 1 but subtracts the step from offsets 8 and 20. Here A2 keeps the
                // step, not the value from offset 8, when the callee runs.
                c.V0 = c.V0 - c.A2;
                mem.WriteU16((c.A0 + 8), (ushort)c.V0);
                mem.WriteU16((c.A0 + 32), (ushort)c.V0);
                c.V0 = mem.ReadU16((c.A0 + 20));
                c.V1 = mem.ReadU16((c.A0 + 8));
                c.V0 = c.V0 - c.A2;
                mem.WriteU16((c.A0 + 20), (ushort)c.V0);
                mem.WriteU16((c.A0 + 44), (ushort)c.V1);
                c.RA = 0x801C8C9C;
                PrimDecreaseBrightness_nz0(c, m);
            }
        }
    }
    c.RA = mem.ReadU32((c.SP + 16));
    c.SP += 24;
        }
}
