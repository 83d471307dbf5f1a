using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te2
{
    /// <summary>
    /// This overlay's SetStep. Where TE2_EntityOuijaTableComponent calls it with A0 = 8, its twin
    /// EntityOuijaTableComponent (no0) calls SetStep_no0 with 8; TE2_EntityOuijaTable calls it with
    /// 3 and then runs state 3 with +46 clear. func_801C6BEC is SetStep's body with this build's
    /// current-entity pointer at 0x8006C26C.
    /// </summary>
    public static void TE2_SetBlueExplode(CpuContext c, IMemory m) => func_801C6BEC(c, m);

    /// <summary>
    /// This overlay's UnkPolyFunc0: where func_801DE444 calls it, its twin EntityWerewolfDeathFlames
    /// (rare) calls UnkPolyFunc0_rare, whose body touches only the primitive in A0. It sits 0x54 after
    /// TE2_UnkPolyFunc2, as UnkPolyFunc0_no0 does after UnkPolyFunc2_no0.
    /// </summary>
    public static void func_801DD520(CpuContext c, IMemory m) => SoTN_rare.UnkPolyFunc0_rare(c, m);
}
