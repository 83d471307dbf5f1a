using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Shared helpers this area calls that are the same routines as those of another area: each
/// touches only registers, its arguments, the entity passed in and memory outside the areas' own
/// load range, so it runs the other area's translation.
/// </summary>
public static partial class SoTN_nz1
{
    /// <summary>Same routine as <see cref="SoTN_lib.BlitChar_lib"/>.</summary>
    public static void BlitChar_nz1(CpuContext c, IMemory m) => SoTN_lib.BlitChar_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.CollectDummy_lib"/>.</summary>
    public static void CollectDummy_nz1(CpuContext c, IMemory m) => SoTN_lib.CollectDummy_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.CollectHeartVessel_lib"/>.</summary>
    public static void CollectHeartVessel_nz1(CpuContext c, IMemory m) => SoTN_lib.CollectHeartVessel_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.CollectLifeVessel_lib"/>.</summary>
    public static void CollectLifeVessel_nz1(CpuContext c, IMemory m) => SoTN_lib.CollectLifeVessel_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.UnkCollisionFunc4_lib"/>.</summary>
    public static void UnkCollisionFunc4_nz1(CpuContext c, IMemory m) => SoTN_lib.UnkCollisionFunc4_lib(c, m);
}
