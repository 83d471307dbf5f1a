using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_ric {
    /// <summary>Same routine as <see cref="SoTN_dra.SetSpeedX_dra"/>: A0 into +8 of the current entity, negated when it faces left.</summary>
    public static void RicSetSpeedX(CpuContext c, IMemory m) => SoTN_dra.SetSpeedX_dra(c, m);

    /// <summary>Same routine as <see cref="SoTN_dra.DecelerateX_dra"/>: moves +8 of the current entity toward 0 by A0.</summary>
    public static void RicDecelerateX(CpuContext c, IMemory m) => SoTN_dra.DecelerateX_dra(c, m);

    /// <summary>Same routine as <see cref="SoTN_dra.DecelerateY_dra"/>: moves +12 of the current entity toward 0 by A0.</summary>
    public static void DecelerateY_ric(CpuContext c, IMemory m) => SoTN_dra.DecelerateY_dra(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo6.BO6_RicSetAnimation"/>: A0 into +76 of the current entity, +80 and +82 cleared.</summary>
    public static void RicSetAnimation(CpuContext c, IMemory m) => SoTN_bo6.BO6_RicSetAnimation(c, m);

    /// <summary>Same routine as <see cref="SoTN_dra.CreateEntFactoryFromEntity_dra"/>: a factory entity spawned from the entity in A0 with the parameters in A1 and A2.</summary>
    public static void RicCreateEntFactoryFromEntity(CpuContext c, IMemory m) => SoTN_dra.CreateEntFactoryFromEntity_dra(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo6.EntityDummy_bo6"/>: only moves the entity in A0 from step 0 to step 1.</summary>
    public static void RicEntityDummy(CpuContext c, IMemory m) => SoTN_bo6.EntityDummy_bo6(c, m);

    /// <summary>
    /// Sets the player's step (0x80073404) to A0 and clears its sub-step (0x80073406), as
    /// RicSetInit does by hand; callers pass the next step's number in A0 ("Step 240").
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicSetStep(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.At = 0x80070000;
        mem.WriteU16(c.At + 0x3404, (ushort)c.A0);
        c.At = 0x80070000;
        mem.WriteU16(c.At + 0x3406, (ushort)0);
    }
}
