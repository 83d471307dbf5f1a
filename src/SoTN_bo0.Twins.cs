using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0
{
    /// <summary>Same routine as <see cref="SoTN_bo1.BO1_BlinkItem"/>.</summary>
    public static void BO0_BlinkItem(CpuContext c, IMemory m) => SoTN_bo1.BO1_BlinkItem(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo2.BO2_UnkCollisionFunc4"/>.</summary>
    public static void BO0_UnkCollisionFunc4(CpuContext c, IMemory m) => SoTN_bo2.BO2_UnkCollisionFunc4(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo2.BO2_UnkCollisionFunc5"/>.</summary>
    public static void BO0_UnkCollisionFunc5(CpuContext c, IMemory m) => SoTN_bo2.BO2_UnkCollisionFunc5(c, m);
}
