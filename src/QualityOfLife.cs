using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// The quality-of-life hooks the recompiled routines run in front of their bodies. Each reads its
/// <see cref="QualityOfLifeOptions"/> toggle; a hook whose toggle is off leaves the routine and
/// memory as they are.
/// </summary>
public static class QualityOfLife
{
    /// <summary>
    /// Set by a name preset or an applied randomization. Nothing reads it: the fix hooks of
    /// <see cref="FunctionFixes"/> don't say what they fix.
    /// </summary>
    public static bool BugFixes;

    /// <summary>In front of RenderEntities: the entities are always drawn.</summary>
    public static bool Apply(CpuContext c, IMemory m) => true;

    /// <summary>In front of CheckGravityBootsInput: its own input check always runs.</summary>
    public static bool EasyGravInput(CpuContext c, IMemory m) => true;

    /// <summary>In front of CheckWingSmashInput_dra: its own input check always runs.</summary>
    public static bool EasyWingInput(CpuContext c, IMemory m) => true;

    /// <summary>With qol.remove_flashing on, func_80118C28_dra is skipped and the flash colours stay.</summary>
    public static bool RemoveFlashes(CpuContext c, IMemory m) => !QualityOfLifeOptions.RemoveFlashing;

    /// <summary>
    /// In front of func_8010E168, which raises the invincibility timer to A1: with
    /// qol.invincibility_frames on, A1 is doubled first.
    /// </summary>
    public static bool EasyIFrames(CpuContext c, IMemory m)
    {
        if (QualityOfLifeOptions.IncreaseInvincibilityFrames) c.A1 *= 2;
        return true;
    }

    /// <summary>In front of CheckSoulStealInput: its own input check always runs.</summary>
    public static void EasySpellInput(CpuContext c, IMemory m) { }
}
