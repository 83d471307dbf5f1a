namespace Recompiled;

/// <summary>The randomizer settings a run was made with, kept beside the saves of that run.</summary>
public sealed record SaveStamp(int Seed, bool Items, bool Drops, bool Relics, bool StartingGear,
                               bool RemoveDeathFromEntrance, bool SkipPrologue)
{
    /// <summary>The settings the randomizer holds now.</summary>
    public static SaveStamp FromRandomizer() => new(Randomizer.SeedNumber, Randomizer.RandomizeItems,
        Randomizer.RandomizeDrops, Randomizer.RandomizeRelics, Randomizer.RandomizeStartingGear,
        Randomizer.RemoveDeathFromEntrance, Randomizer.SkipPrologue);

    /// <summary>Puts these settings back into the randomizer.</summary>
    public void ToRandomizer()
    {
        Randomizer.SeedNumber = Seed;
        Randomizer.RandomizeItems = Items;
        Randomizer.RandomizeDrops = Drops;
        Randomizer.RandomizeRelics = Relics;
        Randomizer.RandomizeStartingGear = StartingGear;
        Randomizer.RemoveDeathFromEntrance = RemoveDeathFromEntrance;
        Randomizer.SkipPrologue = SkipPrologue;
    }
}
