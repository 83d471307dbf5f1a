using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Shared helpers this area calls that are the same routines as those of another area: each
/// touches only registers, its arguments, the entity passed in and memory outside the areas' own
/// load range, so it runs the other area's translation.
/// </summary>
public static partial class SoTN_nz0
{
    /// <summary>Same routine as <see cref="SoTN_no0.EntityAxeKnightRotateAxe_no0"/>.</summary>
    public static void EntityAxeKnightRotateAxe_nz0(CpuContext c, IMemory m) => SoTN_no0.EntityAxeKnightRotateAxe_no0(c, m);

    /// <summary>Same routine as <see cref="SoTN_no0.SealedDoorIsNearPlayer_no0"/>.</summary>
    public static void SealedDoorIsNearPlayer_nz0(CpuContext c, IMemory m) => SoTN_no0.SealedDoorIsNearPlayer_no0(c, m);
}
