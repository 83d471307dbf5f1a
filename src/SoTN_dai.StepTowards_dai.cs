/*
 * Moves a signed 16-bit value at A0 toward the target A1 by the step A2. Once the value is closer
 * than the step, it snaps to the target and returns V0 = 1; otherwise it takes one step and
 * returns 0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dai {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void StepTowards_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x0);
        c.SP -= 0x10;
        c.V0 = c.V1 - c.A1;
        // The absolute distance is compared signed against the step.
        if ((int)c.V0 < 0) { c.V0 = (uint)(-(int)c.V0); }
        c.V0 = ((int)c.V0 < (int)c.A2 ? 1u : 0u);
        if (c.V0 == 0)
        {
            c.A3 = c.V1;
            // Example: value 10, target 3, step 4 gives a distance of 7, so 10 becomes 6 and 0 is
            // returned; the next call snaps to 3 and returns 1.
            c.V0 = ((int)c.A1 < (int)c.V1 ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V0 = c.A3 - c.A2;
            }
            else
            {
                c.V0 = c.A3 - c.A2;
                mem.WriteU16(c.A0 + 0x0, (ushort)c.V0);
            }
            // The value is re-read so the upward check sees any downward step just written.
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x0);
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < (int)c.A1 ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + c.A2;
            }
            else
            {
                c.V0 = c.V1 + c.A2;
                mem.WriteU16(c.A0 + 0x0, (ushort)c.V0);
            }
            c.V0 = 0u;
        }
        else
        {
            c.A3 = c.V1;
            mem.WriteU16(c.A0 + 0x0, (ushort)c.A1);
            c.V0 = 1u;
        }
        // Releases the 16-byte stack frame.
        c.SP = c.SP + 16u;
    }
}
