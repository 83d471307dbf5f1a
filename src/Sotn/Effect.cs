/*
 * Named uint effect ids. The values are sparse, from 11 to 65, so each constant is a single id
 * rather than part of a range.
 */
namespace Sotn;

public static class Effect
{
    public const uint Invincibility = 11u;
    public const uint LevelUp = 21u;
    public const uint Dissolve = 32u;
    public const uint Potion = 39u;
    public const uint Stopwatch = 41u;
    public const uint Bible = 43u;
    public const uint AutoSummonSpirit = 61u;
    public const uint SummonSpirit = 63u;
    public const uint LibraryCard = 65u;
}
