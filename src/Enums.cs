/*
 * Enumerations for this program's own settings and data: display mode, preset ids, relic ids,
 * relic location ids and room extension mode. Every member has an explicit value.
 */
namespace Recompiled;

public enum DisplayMode
{
    Unknown = 0,
    Stage = 1,
    Menu = 2,
    Cutscene = 3,
    Title = 4,
}

/// <summary>
/// Byte-backed preset ids from 0 to 13. Unknown is 12, and Integrated follows it at 13, so Unknown
/// is not the last value.
/// </summary>
public enum PresetId : byte
{
    None = 0,
    Lycanthrope = 1,
    Nimble = 2,
    NimbleLite = 3,
    Expedition = 4,
    Warlock = 5,
    BountyHunter = 6,
    Hitman = 7,
    TargetConfirmed = 8,
    MagicMirror = 9,
    Mobility = 10,
    Recycler = 11,
    Unknown = 12,
    Integrated = 13,
}

/// <summary>
/// Byte-backed relic ids from 0 to 33. NOSEDEVIL at 24 pushes HEARTOFVLAD to 25, which matches
/// Sotn.Relic.HeartOfVlad, while the entries from 0 to 22 match Sotn.Relic one for one.
/// </summary>
public enum RelicIdNumber : byte
{
    SOULOFBAT = 0,
    FIREOFBAT = 1,
    ECHOOFBAT = 2,
    FORCEOFECHO = 3,
    SOULOFWOLF = 4,
    POWEROFWOLF = 5,
    SKILLOFWOLF = 6,
    FORMOFMIST = 7,
    POWEROFMIST = 8,
    GASCLOUD = 9,
    CUBEOFZOE = 10,
    SPIRITORB = 11,
    GRAVITYBOOTS = 12,
    LEAPSTONE = 13,
    HOLYSYMBOL = 14,
    FAERIESCROLL = 15,
    JEWELOFOPEN = 16,
    MERMANSTATUE = 17,
    BATCARD = 18,
    GHOSTCARD = 19,
    FAERIECARD = 20,
    DEMONCARD = 21,
    SWORDCARD = 22,
    SPRITECARD = 23,
    NOSEDEVIL = 24,
    HEARTOFVLAD = 25,
    TOOTHOFVLAD = 26,
    RIBOFVLAD = 27,
    RINGOFVLAD = 28,
    EYEOFVLAD = 29,
    GOLDRING = 30,
    SILVERRING = 31,
    HOLYGLASSES = 32,
    SPIKEBREAKER = 33,
}

/// <summary>
/// Location ids share names and values with RelicIdNumber only up to LOC_SWORDCARD at 22. There is
/// no sprite card or nose devil entry, so LOC_HEARTOFVLAD is 23 where HEARTOFVLAD is 25, and
/// entries 32 to 36 have no relic counterpart at all.
/// </summary>
public enum RelicLocationId : byte
{
    LOC_SOULOFBAT = 0,
    LOC_FIREOFBAT = 1,
    LOC_ECHOOFBAT = 2,
    LOC_FORCEOFECHO = 3,
    LOC_SOULOFWOLF = 4,
    LOC_POWEROFWOLF = 5,
    LOC_SKILLOFWOLF = 6,
    LOC_FORMOFMIST = 7,
    LOC_POWEROFMIST = 8,
    LOC_GASCLOUD = 9,
    LOC_CUBEOFZOE = 10,
    LOC_SPIRITORB = 11,
    LOC_GRAVITYBOOTS = 12,
    LOC_LEAPSTONE = 13,
    LOC_HOLYSYMBOL = 14,
    LOC_FAERIESCROLL = 15,
    LOC_JEWELOFOPEN = 16,
    LOC_MERMANSTATUE = 17,
    LOC_BATCARD = 18,
    LOC_GHOSTCARD = 19,
    LOC_FAERIECARD = 20,
    LOC_DEMONCARD = 21,
    LOC_SWORDCARD = 22,
    LOC_HEARTOFVLAD = 23,
    LOC_TOOTHOFVLAD = 24,
    LOC_RIBOFVLAD = 25,
    LOC_RINGOFVLAD = 26,
    LOC_EYEOFVLAD = 27,
    LOC_GOLDRING = 28,
    LOC_SILVERRING = 29,
    LOC_HOLYGLASSES = 30,
    LOC_SPIKEBREAKER = 31,
    LOC_CRYSTALCLOAK = 32,
    LOC_DARKBLADE = 33,
    LOC_MORMEGIL = 34,
    LOC_TRIO = 35,
    LOC_RINGOFARCANA = 36,
}

/// <summary>
/// Custom is 0, so an unset or default RoomExtensionMode reads as Custom, not Disabled.
/// </summary>
public enum RoomExtensionMode
{
    Custom = 0,
    FillBlank = 1,
    Disabled = 2,
}
