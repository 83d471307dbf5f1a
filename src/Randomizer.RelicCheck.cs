using System.IO.Compression;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Sotn;
using ZalriVel.Runtime.Config;

namespace Recompiled;

public static partial class Randomizer
{
    /// <summary>
    /// One check location the randomizer can shuffle; IsItem separates item checks from relic
    /// checks.
    /// </summary>
    public struct RelicCheck {
        public byte LocId;
        public byte StageId;
        public uint EntityListX;
        public uint EntityListY;
        public byte EquipmentIndex;
        public bool IsItem;
    }
    /// <summary>
    /// Creates the randomizer's result tables and the fixed data its pickers draw from. Sizes are
    /// those the code indexes: 34 relics, 105 locations, 400 drop pairs, a list per stage id (a
    /// byte), 41 shop slots, 3 prologue rewards, ids below 260.
    /// </summary>
    static Randomizer()
    {
        WhereIsRelic = new byte[34];
        WhatIsAtLoc = new byte[105];
        EnemyDrops = new ushort[800];
        StageItems = new ushort[256, 256];
        ShopItems = new ushort[41];
        PrologueRewardItems = new ushort[3];
        RelicChecks = new RelicCheck[RELIC_MAX];
        ItemPickedOnce = new ushort[260];

        // 1024 layouts of 34 bytes, the location of each relic 0-33. Layout k puts relic i at
        // location (i + k) % 37, so each layout places every relic at a distinct location 0-36.
        RelicConfigs = new byte[1024 * 34];
        for (int k = 0; k < 1024; k++)
            for (int i = 0; i < 34; i++)
                RelicConfigs[k * 34 + i] = (byte)((i + k) % 37);

        // No stage has a known floor-item list: offset 0 means none, so no floor item is patched.
        StageItemListOffset = new uint[256];
        StageItemListLength = new byte[256];

        // Relic names as the Relic enum spells them, "SoulOfBat" as "Soul Of Bat".
        RelicNames = [.. Enum.GetNames<Sotn.Relic>().Select(n => Regex.Replace(n, "(?<=.)([A-Z0-9])", " $1"))];

        // The hand items whose names are one-handed weapons (not shields, not two-handed swords).
        OneHandedWeapons = [.. new[] {
            HandItem.SwordOfDawn, HandItem.Basilard, HandItem.ShortSword, HandItem.CombatKnife, HandItem.Nunchaku,
            HandItem.WereBane, HandItem.Rapier, HandItem.RedRust, HandItem.Shotel, HandItem.Tyrfing,
            HandItem.Namakura, HandItem.KnuckleDuster, HandItem.Gladius, HandItem.Scimitar, HandItem.Cutlass,
            HandItem.Saber, HandItem.Falchion, HandItem.Broadsword, HandItem.Bekatowa, HandItem.DamascusSword,
            HandItem.HunterSword, HandItem.Estoc, HandItem.JewelKnuckles, HandItem.Talwar, HandItem.IronFist,
            HandItem.SwordOfHador, HandItem.Luminus, HandItem.Harper, HandItem.ObsidianSword, HandItem.Gram,
            HandItem.JewelSword, HandItem.Mormegil, HandItem.Firebrand, HandItem.Thunderbrand, HandItem.Icebrand,
            HandItem.StoneSword, HandItem.HolySword, HandItem.TerminusEst, HandItem.Marsil, HandItem.DarkBlade,
            HandItem.HeavenSword, HandItem.FistOfTulkas, HandItem.Gurthang, HandItem.Mourneblade,
            HandItem.AlucardSword, HandItem.MablungSword, HandItem.Badelaire, HandItem.Mace, HandItem.Morningstar,
            HandItem.HolyRod, HandItem.StarFlail, HandItem.MoonRod, HandItem.BlueKnuckles, HandItem.Runesword,
            HandItem.VorpalBlade, HandItem.Crissaegrim, HandItem.AlucartSword,
        }.Select(i => (ushort)i)];

        // The foods (Orange to Turkey) and the hand items the Potion enum also names.
        ConsumableList = [.. Enumerable.Range((int)HandItem.Orange, HandItem.Turkey - HandItem.Orange + 1).Select(i => (ushort)i),
                          .. Enum.GetNames<Sotn.Potion>().Where(n => Enum.IsDefined(typeof(HandItem), n))
                                 .Select(n => (ushort)Enum.Parse<HandItem>(n))];
    }
}
