using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz1
{
    /// <summary>Same routine as <see cref="SoTN_nz1.CheckFieldCollision_nz1"/>.</summary>
    public static void RNZ1_CheckFieldCollision(CpuContext c, IMemory m) => SoTN_nz1.CheckFieldCollision_nz1(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz1.ClutLerp_nz1"/>.</summary>
    public static void RNZ1_ClutLerp(CpuContext c, IMemory m) => SoTN_nz1.ClutLerp_nz1(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz1.GetPlayerCollisionWith_nz1"/>.</summary>
    public static void RNZ1_GetPlayerCollisionWith(CpuContext c, IMemory m) => SoTN_nz1.GetPlayerCollisionWith_nz1(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz1.PlaySfxPositional_nz1"/>.</summary>
    public static void RNZ1_PlaySfxPositional(CpuContext c, IMemory m) => SoTN_nz1.PlaySfxPositional_nz1(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz1.PrizeDropFall_nz1"/>.</summary>
    public static void RNZ1_PrizeDropFall(CpuContext c, IMemory m) => SoTN_nz1.PrizeDropFall_nz1(c, m);

    /// <summary>Same routine as <see cref="SoTN_nz1.PrizeDropFall2_nz1"/>.</summary>
    public static void RNZ1_PrizeDropFall2(CpuContext c, IMemory m) => SoTN_nz1.PrizeDropFall2_nz1(c, m);

}
