/*
 * Declares ten boolean settings under "qol." keys through Options.Bool, each starting false, and
 * gathers them in All so other code can walk every toggle without naming each one.
 */
using System.Collections.Generic;
using ZalriVel.Runtime.Config;

namespace Recompiled;

/// <summary>Quality-of-life toggles. Each is bool, default off.</summary>
public static class QualityOfLifeOptions
{
    /// <summary>
    /// Each field is built once, during static initialization, from its key and a false default
    /// passed to Options.Bool.
    /// </summary>
    public static readonly Option<bool> ColorBlind            = Options.Bool("qol.color_blind", false);
    public static readonly Option<bool> RemoveFlashing        = Options.Bool("qol.remove_flashing", false);
    public static readonly Option<bool> BugFixes              = Options.Bool("qol.bug_fixes", false);
    public static readonly Option<bool> ClearFile             = Options.Bool("qol.clear_file", false);
    public static readonly Option<bool> AntiFreeze            = Options.Bool("qol.anti_freeze", false);
    public static readonly Option<bool> InfiniteWingSmash     = Options.Bool("qol.infinite_wing_smash", false);
    public static readonly Option<bool> UseEasySpellInput     = Options.Bool("qol.easy_spell_input", false);
    public static readonly Option<bool> IncreaseInvincibilityFrames = Options.Bool("qol.invincibility_frames", false);
    public static readonly Option<bool> SkipPrologue          = Options.Bool("qol.skip_prologue", false);
    public static readonly Option<bool> RestoreFairySong      = Options.Bool("qol.fairy_song", false);

    /// <summary>
    /// Re-evaluated on every read, so each caller gets a fresh ten-item sequence; a new field is
    /// left out unless added here too.
    /// </summary>
    public static IEnumerable<Option<bool>> All => [
        ColorBlind, RemoveFlashing, BugFixes, ClearFile, AntiFreeze, InfiniteWingSmash,
        UseEasySpellInput, IncreaseInvincibilityFrames, SkipPrologue, RestoreFairySong,
    ];
}
