/*
 * Tests whether the halfword pair at 0x800733DA and 0x800733DE lies within the box of the entity
 * in A0, returning 1 or 0 in V0; the horizontal test runs first and returns 0 early if it fails.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PlayerIsWithinHitbox_nz1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 0x8007_0000;
        c.V0 = a.ReadU16((c.V0 + 0x33DA));
        c.V1 = a.ReadU16((c.A0 + 0x2));
        // Each difference is wrapped to signed 16 bits, made absolute and compared inclusively, so
        // |dx| equal to the byte at +0x46 still passes; a difference of -32768 stays negative
        // after negation and re-sign-extension, so it also passes.
        c.V0 = (c.V0 - c.V1);
        c.V0 = (c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = ((uint)0 - c.V0);
        }
        c.V0 = (c.V0 << 16);
        c.V1 = a.ReadU8((c.A0 + 0x46));
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 != 0)
        {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.V1 = 0x8007_0000;
        c.V1 = a.ReadU16((c.V1 + 0x33DE));
        c.V0 = a.ReadU16((c.A0 + 0x6));
        c.V1 = (c.V1 - c.V0);
        c.V1 = (c.V1 << 16);
        c.V1 = (uint)((int)c.V1 >> 16);
        if ((int)c.V1 < 0)
        {
            c.V1 = ((uint)0 - c.V1);
        }
        c.V1 = (c.V1 << 16);
        c.V0 = a.ReadU8((c.A0 + 0x47));
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        // Flipping the "size < distance" flag leaves V0 at 1 when |dy| <= the byte at +0x47.
        c.V0 = (c.V0 ^ 1);
        return;
    }
}
