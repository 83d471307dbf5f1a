using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rtop
{
    /// <summary>Same routine as <see cref="SoTN_top.CollectDummy_top"/>.</summary>
    public static void CollectDummy_rtop(CpuContext c, IMemory m) => SoTN_top.CollectDummy_top(c, m);

    /// <summary>Same routine as <see cref="SoTN_top.CollectHeartVessel_top"/>.</summary>
    public static void CollectHeartVessel_rtop(CpuContext c, IMemory m) => SoTN_top.CollectHeartVessel_top(c, m);

    /// <summary>Same routine as <see cref="SoTN_top.CollectLifeVessel_top"/>.</summary>
    public static void CollectLifeVessel_rtop(CpuContext c, IMemory m) => SoTN_top.CollectLifeVessel_top(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo4.RBO4_FindFirstUnkPrim2"/>.</summary>
    public static void FindFirstUnkPrim2_rtop(CpuContext c, IMemory m) => SoTN_rbo4.RBO4_FindFirstUnkPrim2(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo4.RBO4_FindFirstUnkPrim"/>.</summary>
    public static void FindFirstUnkPrim_rtop(CpuContext c, IMemory m) => SoTN_rbo4.RBO4_FindFirstUnkPrim(c, m);

    /// <summary>Same routine as <see cref="SoTN_top.PlayerIsWithinHitbox_top"/>.</summary>
    public static void PlayerIsWithinHitbox_rtop(CpuContext c, IMemory m) => SoTN_top.PlayerIsWithinHitbox_top(c, m);

    /// <summary>Same routine as <see cref="SoTN_top.PrimDecreaseBrightness_top"/>.</summary>
    public static void PrimDecreaseBrightness_rtop(CpuContext c, IMemory m) => SoTN_top.PrimDecreaseBrightness_top(c, m);

    /// <summary>Same routine as <see cref="SoTN_top.PrimResetNext_top"/>.</summary>
    public static void PrimResetNext_rtop(CpuContext c, IMemory m) => SoTN_top.PrimResetNext_top(c, m);

    /// <summary>Same routine as <see cref="SoTN_rare.PrimToggleVisibility_rare"/>.</summary>
    public static void PrimToggleVisibility_rtop(CpuContext c, IMemory m) => SoTN_rare.PrimToggleVisibility_rare(c, m);

    /// <summary>Same routine as <see cref="SoTN_top.UnkPolyFunc0_top"/>.</summary>
    public static void UnkPolyFunc0_rtop(CpuContext c, IMemory m) => SoTN_top.UnkPolyFunc0_top(c, m);

    /// <summary>Same routine as <see cref="SoTN_top.UnkPolyFunc2_top"/>.</summary>
    public static void UnkPolyFunc2_rtop(CpuContext c, IMemory m) => SoTN_top.UnkPolyFunc2_top(c, m);

    /// <summary>Same routine as <see cref="SoTN_rno4.RNO4_UpdateAnimation"/>.</summary>
    public static void UpdateAnimation_rtop(CpuContext c, IMemory m) => SoTN_rno4.RNO4_UpdateAnimation(c, m);

}
