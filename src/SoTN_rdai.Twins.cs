using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rdai
{
    /// <summary>Same routine as <see cref="SoTN_dai.BlitChar_dai"/>.</summary>
    public static void RDAI_BlitChar(CpuContext c, IMemory m) => SoTN_dai.BlitChar_dai(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo4.RBO4_FindFirstUnkPrim"/>.</summary>
    public static void RDAI_FindFirstUnkPrim(CpuContext c, IMemory m) => SoTN_rbo4.RBO4_FindFirstUnkPrim(c, m);

    /// <summary>Same routine as <see cref="SoTN_rbo4.RBO4_FindFirstUnkPrim2"/>.</summary>
    public static void RDAI_FindFirstUnkPrim2(CpuContext c, IMemory m) => SoTN_rbo4.RBO4_FindFirstUnkPrim2(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.PrimDecreaseBrightness_lib"/>.</summary>
    public static void RDAI_PrimDecreaseBrightness(CpuContext c, IMemory m) => SoTN_lib.PrimDecreaseBrightness_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_rno4.RNO4_PrimResetNext"/>.</summary>
    public static void RDAI_PrimResetNext(CpuContext c, IMemory m) => SoTN_rno4.RNO4_PrimResetNext(c, m);

    /// <summary>Same routine as <see cref="SoTN_rare.PrimToggleVisibility_rare"/>.</summary>
    public static void RDAI_PrimToggleVisibility(CpuContext c, IMemory m) => SoTN_rare.PrimToggleVisibility_rare(c, m);

    /// <summary>Same routine as <see cref="SoTN_dai.UnkCollisionFunc4_dai"/>.</summary>
    public static void RDAI_UnkCollisionFunc4(CpuContext c, IMemory m) => SoTN_dai.UnkCollisionFunc4_dai(c, m);

    /// <summary>Same routine as <see cref="SoTN_lib.UnkPolyFunc2_lib"/>.</summary>
    public static void RDAI_UnkPolyFunc2(CpuContext c, IMemory m) => SoTN_lib.UnkPolyFunc2_lib(c, m);

    /// <summary>Same routine as <see cref="SoTN_rno4.RNO4_UpdateAnimation"/>.</summary>
    public static void RDAI_UpdateAnimation(CpuContext c, IMemory m) => SoTN_rno4.RNO4_UpdateAnimation(c, m);
}
