/*
 * Declares the randomizer's settings as static options, each built from a "rando." config key and
 * a default. The seed is an integer defaulting to 0, and every toggle defaults to false.
 */
using ZalriVel.Runtime.Config;

namespace Recompiled;

public static class RandoOptions
{
    public static readonly Option<int> Seed = Options.Int("rando.seed", 0);
    public static readonly Option<bool> Items = Options.Bool("rando.items", false);
    public static readonly Option<bool> Drops = Options.Bool("rando.drops", false);
    public static readonly Option<bool> Relics = Options.Bool("rando.relics", false);
    public static readonly Option<bool> StartingGear = Options.Bool("rando.starting_gear", false);
    /// <summary>
    /// The config key is the shorter "rando.remove_death", not a form of the field name.
    /// </summary>
    public static readonly Option<bool> RemoveDeathFromEntrance = Options.Bool("rando.remove_death", false);
    public static readonly Option<bool> SkipPrologue = Options.Bool("rando.skip_prologue", false);
}
