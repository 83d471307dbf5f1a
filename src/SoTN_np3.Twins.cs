using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Shared helpers this area calls that are the same routines as those of another area: each
/// touches only registers, its arguments, the entity passed in and memory outside the areas' own
/// load range, so it runs the other area's translation.
/// </summary>
public static partial class SoTN_np3
{
    /// <summary>Same routine as <see cref="SoTN_lib.BlinkItem_lib"/>.</summary>
    public static void BlinkItem_np3(CpuContext c, IMemory m) => SoTN_lib.BlinkItem_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.CollectDummy_lib"/>.</summary>
    public static void CollectDummy_np3(CpuContext c, IMemory m) => SoTN_lib.CollectDummy_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.CollectHeartVessel_lib"/>.</summary>
    public static void CollectHeartVessel_np3(CpuContext c, IMemory m) => SoTN_lib.CollectHeartVessel_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.CollectLifeVessel_lib"/>.</summary>
    public static void CollectLifeVessel_np3(CpuContext c, IMemory m) => SoTN_lib.CollectLifeVessel_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.FindFirstUnkPrim2_lib"/>.</summary>
    public static void FindFirstUnkPrim2_np3(CpuContext c, IMemory m) => SoTN_lib.FindFirstUnkPrim2_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.FindFirstUnkPrim_lib"/>.</summary>
    public static void FindFirstUnkPrim_np3(CpuContext c, IMemory m) => SoTN_lib.FindFirstUnkPrim_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.PrimDecreaseBrightness_lib"/>.</summary>
    public static void PrimDecreaseBrightness_np3(CpuContext c, IMemory m) => SoTN_lib.PrimDecreaseBrightness_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.PrimResetNext_lib"/>.</summary>
    public static void PrimResetNext_np3(CpuContext c, IMemory m) => SoTN_lib.PrimResetNext_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.PrimToggleVisibility_lib"/>.</summary>
    public static void PrimToggleVisibility_np3(CpuContext c, IMemory m) => SoTN_lib.PrimToggleVisibility_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.UnkPolyFunc0_lib"/>.</summary>
    public static void UnkPolyFunc0_np3(CpuContext c, IMemory m) => SoTN_lib.UnkPolyFunc0_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.UnkPolyFunc2_lib"/>.</summary>
    public static void UnkPolyFunc2_np3(CpuContext c, IMemory m) => SoTN_lib.UnkPolyFunc2_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.UpdateAnimation_lib"/>.</summary>
    public static void UpdateAnimation_np3(CpuContext c, IMemory m) => SoTN_lib.UpdateAnimation_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.func_801CF778_no2"/>.</summary>
    public static void func_801CF778_np3(CpuContext c, IMemory m) => SoTN_no2.func_801CF778_no2(c, m);

    /// <summary>Same routine as <see cref="SoTN_no2.func_801CF7A0_no2"/>.</summary>
    public static void func_801CF7A0_np3(CpuContext c, IMemory m) => SoTN_no2.func_801CF7A0_no2(c, m);
}
