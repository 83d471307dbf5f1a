using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo6
{
    /// <summary>Same routine as <see cref="SoTN_ric.AguneaShuffleParams"/>.</summary>
    public static void BO6_AguneaShuffleParams(CpuContext c, IMemory m) => SoTN_ric.AguneaShuffleParams(c, m);

    /// <summary>Same routine as <see cref="SoTN_ric.RicCreateEntFactoryFromEntity"/>.</summary>
    public static void BO6_RicCreateEntFactoryFromEntity(CpuContext c, IMemory m) => SoTN_ric.RicCreateEntFactoryFromEntity(c, m);

    /// <summary>Same routine as <see cref="SoTN_ric.RicEntitySubwpnBibleTrail"/>.</summary>
    public static void BO6_RicEntitySubwpnBibleTrail(CpuContext c, IMemory m) => SoTN_ric.RicEntitySubwpnBibleTrail(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo0.BO0_BlitChar"/>.</summary>
    public static void BlitChar_bo6(CpuContext c, IMemory m) => SoTN_bo0.BO0_BlitChar(c, m);

    /// <summary>The translation hook runs first; when it returns false the original routine does not run.</summary>
    public static void EntityRelicOrb_bo6(CpuContext c, IMemory m)
    {
        if (!ZalriVel.Runtime.Context.PreHook.Run(Translation.ScriptFunctions_bo6.EntityRelicOrb_bo6, c, m)) return;
        EntityRelicOrb_bo6_Impl(c, m);
    }
}
