/*
 * Builds a seeded randomization of enemy drops, floor items, shop stock, prologue rewards, relic
 * locations and starting gear, then patches it into emulated game memory. RandomizeSeed is the
 * entry point. It needs both memory and CPU, and it refuses to run when the marker byte at
 * 0x8000C000 is nonzero. Otherwise it writes 13 there, seeds SeedRNG from SeedNumber and fills the
 * static tables. ApplyInternalRandomizer and GiveStartingGearAndRewards later copy those tables
 * into memory, but only while the marker reads 13, so they do nothing before RandomizeSeed has
 * run. The seed and option flags round-trip through RandoOptions via EnsureSeedLoaded and
 * SaveSeed. Every pick comes from SeedRNG in a fixed order, so moving or skipping a step changes
 * all the picks after it.
 */
using System;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class Randomizer
    {
        // Inventory IDs will be mostly different than relic IDs. The following
        // constants take care of the known gaps in inventory IDs
        const int ITEM_NOARMOR = 169;
        /// <summary>
        /// These ids bound the body-equipment draws: armor falls between ITEM_NOARMOR and
        /// ITEM_NOHEAD, helms between ITEM_NOHEAD and ITEM_NOCAPE, capes between ITEM_NOCAPE and
        /// ITEM_NOACCESSORY, and accessories from ITEM_NOACCESSORY up to 257; the draws exclude the
        /// bounds themselves.
        /// </summary>
        const int ITEM_SPIKEBREAKER = 183;
        const int ITEM_NOHEAD = 195;
        const int ITEM_HOLYGLASSES = 203;
        const int ITEM_NOCAPE = 217;
        const int ITEM_NOACCESSORY = 226;
        /// <summary>
        /// GOLDRING, SILVERRING, HOLYGLASSES and SPIKEBREAKER are the item numbers that relic
        /// indices 30 to 33 map to, both in ApplyRelicWrites and in RelicIdToItemNumber.
        /// </summary>
        const int ITEM_GOLDRING = 241;
        const int ITEM_SILVERRING = 242;
        /// <summary>
        /// Serves as the capacity scanned in RelicChecks and as the offset added to raw ids in
        /// GetRandomItem and UpdateGoldRing.
        /// </summary>
        const int RELIC_MAX = 128;
        /// <summary>
        /// Only flips _initialized on the first call; later calls return at once and nothing else
        /// is set up here.
        /// </summary>
        private static void EnsureInitialized()
        {
            if (_initialized) return;
            _initialized = true;
        }

        /// <summary>
        /// 255 marks an empty slot. AddRelicCheck appends at the first 255, ApplyRelicWrites stops
        /// at the first 255, and the Update methods treat a 255 in WhatIsAtLoc as "nothing at this
        /// location".
        /// </summary>
        private static void InitRelicChecks()
        {
            for (int i = 0; i < RELIC_MAX; i++)
            {
                RelicChecks[i].LocId = 255;
            }
            for (int i = 0; i < 105; i++)
            {
                WhatIsAtLoc[i] = 255;
            }

        }

        /// <summary>
        /// Appends one patch target by scanning linearly for the first empty slot. When all 128
        /// slots are taken it prints a message and drops the entry. The same LocId may appear more
        /// than once, so a location present in two stages gets patched in both. An EntityListY of 0
        /// means there is only one entity to patch.
        /// </summary>
        private static void AddRelicCheck(RelicLocationId LocId, byte StageId, uint EntityListX, uint EntityListY,
                                          byte EquipmentIndex, bool IsItem)
        {
            int index = 0;
            while (RelicChecks[index].LocId != 255)
            {
                index++;
                if (index >= RELIC_MAX)
                {
                    Console.WriteLine("Exceeded maximum number of relic checks.");
                    return;
                }
            }
            RelicChecks[index].LocId = (byte)LocId;
            RelicChecks[index].StageId = StageId;
            RelicChecks[index].EntityListX = EntityListX;
            RelicChecks[index].EntityListY = EntityListY;
            RelicChecks[index].EquipmentIndex = EquipmentIndex;
            // Equivalent to storing IsItem directly.
            RelicChecks[index].IsItem = IsItem != false;

        }
        /// <summary>
        /// Resets the table before adding entries, so calling this again rebuilds the same 29
        /// checks instead of appending duplicates. The stage pairs 7/65 and 9/27 match the
        /// floor-item lists that DoRandomizeItems copies between those stages.
        /// </summary>
        private static void SetupRelicChecks()
        {
            InitRelicChecks();

            AddRelicCheck(RelicLocationId.LOC_SOULOFBAT, 2, 0x80183826, 0x80183F06, 0, false);
            AddRelicCheck(RelicLocationId.LOC_FIREOFBAT, 13, 0x801828AE, 0x0, 2, false);
            AddRelicCheck(RelicLocationId.LOC_ECHOOFBAT, 4, 0x801835F6, 0x0, 2, false);
            AddRelicCheck(RelicLocationId.LOC_FORCEOFECHO, 41, 0x80183718, 0x0, 27, false);
            AddRelicCheck(RelicLocationId.LOC_SOULOFWOLF, 1, 0x80183C2E, 0x80184356, 2, false);
            AddRelicCheck(RelicLocationId.LOC_POWEROFWOLF, 7, 0x80183FBE, 0x8018468C, 8, false);
            // Same location as the stage 7 entry above, so the copy in stage 65 shows the same
            // relic.
            AddRelicCheck(RelicLocationId.LOC_POWEROFWOLF, 65, 0x801841E2, 0x80184914, 8, false);
            AddRelicCheck(RelicLocationId.LOC_FORMOFMIST, 10, 0x8018304A, 0x0, 2, false);
            AddRelicCheck(RelicLocationId.LOC_POWEROFMIST, 11, 0x80182138, 0x801827AC, 13, false);
            AddRelicCheck(RelicLocationId.LOC_GASCLOUD, 35, 0x80182596, 0x0, 17, false);
            AddRelicCheck(RelicLocationId.LOC_CUBEOFZOE, 7, 0x80183ECE, 0x8018460A, 3, false);
            AddRelicCheck(RelicLocationId.LOC_CUBEOFZOE, 65, 0x8018411A, 0x801848A6, 3, false);
            AddRelicCheck(RelicLocationId.LOC_SPIRITORB, 0, 0x8018309E, 0x80183FF0, 3, false);
            AddRelicCheck(RelicLocationId.LOC_GRAVITYBOOTS, 0, 0x8018298A, 0x0, 4, false);
            AddRelicCheck(RelicLocationId.LOC_LEAPSTONE, 11, 0x80182142, 0x8018286A, 17, false);
            AddRelicCheck(RelicLocationId.LOC_HOLYSYMBOL, 9, 0x80183EA6, 0x0, 25, false);
            AddRelicCheck(RelicLocationId.LOC_FAERIESCROLL, 2, 0x80183510, 0x80183A92, 8, false);
            AddRelicCheck(RelicLocationId.LOC_MERMANSTATUE, 9, 0x80184004, 0x0, 0, false);
            AddRelicCheck(RelicLocationId.LOC_GHOSTCARD, 11, 0x801825FC, 0x80182BA8, 14, false);
            AddRelicCheck(RelicLocationId.LOC_FAERIECARD, 2, 0x80183574, 0x0, 9, false);
            AddRelicCheck(RelicLocationId.LOC_DEMONCARD, 5, 0x80181ADE, 0x0, 2, false);
            AddRelicCheck(RelicLocationId.LOC_SWORDCARD, 4, 0x80183416, 0x0, 3, false);
            // From here on IsItem is true for the last seven checks.
            AddRelicCheck(RelicLocationId.LOC_SILVERRING, 6, 0x8018281A, 0x0, 2, true);
            AddRelicCheck(RelicLocationId.LOC_SPIKEBREAKER, 3, 0x8018342C, 0x0, 16, true);
            AddRelicCheck(RelicLocationId.LOC_CRYSTALCLOAK, 9, 0x80183352, 0x0, 2, true);
            AddRelicCheck(RelicLocationId.LOC_CRYSTALCLOAK, 27, 0x80181E42, 0x0, 2, true);
            AddRelicCheck(RelicLocationId.LOC_DARKBLADE, 41, 0x8018309C, 0x0, 23, true);
            AddRelicCheck(RelicLocationId.LOC_MORMEGIL, 3, 0x80182C02, 0x0, 3, true);
            AddRelicCheck(RelicLocationId.LOC_RINGOFARCANA, 44, 0x80182368, 0x0, 8, true);
        }

        /// <summary>
        /// Holds consecutive 34-byte configurations. DoRandomizeRelics draws an index from 0 to
        /// 1023, so the table must have at least 1024 × 34 = 34816 bytes.
        /// </summary>
        private static readonly byte[] RelicConfigs;
        /// <summary>
        /// A flag per item id, used to stop duplicates within one shop category or the prologue
        /// rewards. ResetItemPickPool clears indices 0 to 259.
        /// </summary>
        static ushort[] ItemPickedOnce;

        /// <summary>
        /// UpdateJewelOfOpen indexes RelicNames by relic index and writes each character minus 32
        /// into game memory.
        /// </summary>
        public static string[] RelicNames;
        public static string[] LocationNames;

        /// <summary>
        /// These are indexed by stage id. An offset of 0 means the stage has no list to patch, and
        /// the length counts 16-bit words.
        /// </summary>
        private static readonly uint[] StageItemListOffset;
        private static readonly byte[] StageItemListLength;

        // Randomizer results
        static byte[] WhereIsRelic;   // Relic is at a certain location
        /// <summary>
        /// The inverse of WhereIsRelic: a location index gives a relic index, or 255 when nothing
        /// was placed there.
        /// </summary>
        static byte[] WhatIsAtLoc;    // Something is at a certain relic location

        // Items
        static ushort[] EnemyDrops;
        /// <summary>
        /// Indexed as [stage, slot]. Stage ids up to 65 are used, including the mirrored stages 27
        /// and 65.
        /// </summary>
        static ushort[,] StageItems;
        /// <summary>
        /// Laid out as 41 entries: 0–17 consumables, 18–24 weapons, 25–26 shields, 27–30 helms,
        /// 31–33 body armor, 34–36 capes and 37–40 accessories.
        /// </summary>
        static ushort[] ShopItems;
        /// <summary>
        /// Holds three consumables, written by ApplyPrologueRewards and given by
        /// GiveStartingGearAndRewards.
        /// </summary>
        static ushort[] PrologueRewardItems;

        // Items that can't be easily put in a list
        static RelicCheck[] RelicChecks;

        // Options
        public static bool RandomizeItems = false;
        /// <summary>
        /// SaveSeed writes these flags to RandoOptions and EnsureSeedLoaded reads them back.
        /// </summary>
        public static bool RandomizeDrops = false;
        public static bool RandomizeRelics = false;
        public static bool RandomizeStartingGear = false;
        public static bool RemoveDeathFromEntrance = false;
        public static bool SkipPrologue = false;

        // Starting gear
        static ushort StartingWeapon;
        /// <summary>
        /// These hold raw ids. Memory writes for helm, armor, cape and accessory subtract
        /// ITEM_NOARMOR, while UpdateDeathStealIcons writes them unadjusted.
        /// </summary>
        static ushort StartingShield;
        static ushort StartingArmor;
        static ushort StartingHelm;
        static ushort StartingCape;
        static ushort StartingAccessory;

        // Fun item types
        static readonly ushort[] OneHandedWeapons;
        /// <summary>
        /// Drawn from uniformly. The shop needs 18 distinct consumables and 7 distinct weapons, and
        /// its do-while loops only end once enough unused ids are found, so the lists must hold at
        /// least that many distinct ids.
        /// </summary>
        static readonly ushort[] ConsumableList;


        // True Randomness, each player gets to keep what they randomized.
        public static int SeedNumber = 0;

        /// <summary>
        /// RandomizeSeed creates this from SeedNumber before any draw, and every GetRandom helper
        /// reads from it.
        /// </summary>
        static System.Random SeedRNG;
        static bool _initialized;
        /// <summary>
        /// Makes EnsureSeedLoaded read RandoOptions only once, so later changes to RandoOptions are
        /// not picked up.
        /// </summary>
        static bool _seedLoaded;

        /// <summary>
        /// Draws a seed from 0 to Int32.MaxValue - 1 using the shared generator, which is not
        /// seeded. SaveSeed then stores it along with the current option flags.
        /// </summary>
        public static void RandomizeSeedNumber()
        {
            SeedNumber = Random.Shared.Next(0, Int32.MaxValue);
            SaveSeed();
        }

        /// <summary>
        /// Copies the persisted seed and flags into the static fields on the first call only.
        /// </summary>
        public static void EnsureSeedLoaded()
        {
            if (_seedLoaded) return;
            _seedLoaded = true;
            SeedNumber = (int)RandoOptions.Seed;
            RandomizeItems = (bool)RandoOptions.Items;
            RandomizeDrops = (bool)RandoOptions.Drops;
            RandomizeRelics = (bool)RandoOptions.Relics;
            RandomizeStartingGear = (bool)RandoOptions.StartingGear;
            RemoveDeathFromEntrance = (bool)RandoOptions.RemoveDeathFromEntrance;
            SkipPrologue = (bool)RandoOptions.SkipPrologue;
        }

        /// <summary>
        /// Writes back every field that EnsureSeedLoaded reads, so the two stay symmetric.
        /// </summary>
        static void SaveSeed()
        {
            RandoOptions.Seed.Value = SeedNumber;
            RandoOptions.Items.Value = RandomizeItems;
            RandoOptions.Drops.Value = RandomizeDrops;
            RandoOptions.Relics.Value = RandomizeRelics;
            RandoOptions.StartingGear.Value = RandomizeStartingGear;
            RandoOptions.RemoveDeathFromEntrance.Value = RemoveDeathFromEntrance;
            RandoOptions.SkipPrologue.Value = SkipPrologue;
        }


        public static void RandomizeSeed(bool notify = true)
        {
            IMemory m = Runtime.Mem;
            CpuContext c = Runtime.Cpu;
            // Returns without doing anything when no runtime is attached.
            if (m == null || c == null) return;

            // Already applied this session. Must restart the app to re-apply.
            if (m.ReadU8(0x8000C000) != 0) return; // already modified
            // With all three of these off, nothing is written and the marker stays 0. In that case
            // RandomizeStartingGear on its own is never applied.
            if (!(RandomizeItems || RandomizeDrops || RandomizeRelics)) return;

            // The marker is set before any randomization. The apply methods only act when it reads
            // exactly 13, and this method refuses to run again while it is nonzero.
            m.WriteU8(0x8000C000, 13);
            SaveSeed();
            // A fresh generator per apply, so the same SeedNumber replays the same sequence of
            // draws.
            SeedRNG = new System.Random(SeedNumber);

            // The order is drops, then items, shop and prologue, then relics, then gear. Each step
            // consumes draws, so turning an earlier option on or off shifts every pick after it.
            if (RandomizeDrops)
            {
                DoRandomizeDrops();
            }
            if (RandomizeItems)
            {
                DoRandomizeItems();
                DoRandomizeShop();
                DoRandomizePrologueRewards();
            }
            if (RandomizeRelics)
            {
                DoRandomizeRelics();
            }
            if (RandomizeStartingGear)
            {
                DoRandomizeStartingGear(c, m);
            }
            // Applying a seed always turns BugFixes on.
            QualityOfLife.BugFixes = true;
            SaveLoadManager.MarkApplied(SaveStamp.FromRandomizer());
            if (notify)
            {
                ZalriVel.Runtime.Host.Window.ToastNotifications.Show(
                    "rando.toast.applied_title",
                    "rando.toast.applied",
                    SaveLoadManager.RandomIcon,
                    5.0f);
            }
        }

        /// <summary>
        /// Next(1, 259) yields 1 to 258. Raw values equal to one of the eight gap ids are redrawn,
        /// and only then is RELIC_MAX added. For example, a draw of 169 is redrawn, while 170
        /// returns 298. Results range from 129 to 386.
        /// </summary>
        private static ushort GetRandomItem()
        {
            ushort ItemId = 0;

            // Pick a random item
            ItemId = (ushort)SeedRNG.Next(1, 259);

            // Skip the inventory gaps
            while (ItemId == ITEM_NOARMOR || ItemId == ITEM_SPIKEBREAKER || ItemId == ITEM_NOHEAD ||
                   ItemId == ITEM_HOLYGLASSES || ItemId == ITEM_NOCAPE || ItemId == ITEM_NOACCESSORY ||
                   ItemId == ITEM_GOLDRING || ItemId == ITEM_SILVERRING)
            {
                ItemId = (ushort)SeedRNG.Next(1, 259);
            }

            // Inventory items have 128 free spots before Relics begin.
            ItemId += RELIC_MAX;

            return ItemId;
        }

        // Used for the Prologue rewards and the shop
        private static ushort GetRandomConsumable()
        {
            // The index is uniform over 0 to Length - 1.
            return ConsumableList[SeedRNG.Next(0, ConsumableList.Length)];
        }

        // Get weapons that alucard can hold in right hand
        private static ushort GetRandomWeapon()
        {
            return OneHandedWeapons[SeedRNG.Next(0, OneHandedWeapons.Length)];
        }


        // Get shields that alucard can hold in left hand.
        private static ushort GetRandomShield()
        {
            // Draws 0 to 12. A 12 becomes 0xA7 and anything else becomes 5 to 16; for example, a
            // draw of 3 returns 8.
            ushort ItemId = 0;

            ItemId = (ushort)SeedRNG.Next(0, 13);
            if (ItemId == 12)
            {
                ItemId = 0xA7;
            }
            else
            {
                ItemId += 5;
            }

            return ItemId;
        }

        // Get armor Alucard can wear for his head
        private static ushort GetRandomHelm()
        {
            ushort ItemId = 0;
            // Yields 196 to 216, redrawing 203.
            ItemId = (ushort)SeedRNG.Next(ITEM_NOHEAD + 1, ITEM_NOCAPE);

            while (ItemId == ITEM_HOLYGLASSES)
            {
                ItemId = (ushort)SeedRNG.Next(ITEM_NOHEAD + 1, ITEM_NOCAPE);
            }

            return ItemId;
        }

        // Get armor Alucard can wear for his body
        private static ushort GetRandomArmor()
        {
            ushort ItemId = 0;
            // Yields 170 to 194, redrawing 183.
            ItemId = (ushort)SeedRNG.Next(ITEM_NOARMOR + 1, ITEM_NOHEAD);

            while (ItemId == ITEM_SPIKEBREAKER)
            {
                ItemId = (ushort)SeedRNG.Next(ITEM_NOARMOR + 1, ITEM_NOHEAD);
            }

            return ItemId;
        }

        // Get capes Alucard can wear on his back
        private static ushort GetRandomCape()
        {
            // Yields 218 to 225.
            return (ushort)SeedRNG.Next(ITEM_NOCAPE + 1, ITEM_NOACCESSORY);
        }

        // Get armor Alucard can wear on his right finger
        private static ushort GetRandomAccessory()
        {
            ushort ItemId = 0;
            // Yields 227 to 257, redrawing 241 and 242. The shop also blocks 232 to 238 through
            // RemoveGemsFromPickPool.
            ItemId = (ushort)SeedRNG.Next(ITEM_NOACCESSORY + 1, 258);

            while (ItemId == ITEM_GOLDRING || ItemId == ITEM_SILVERRING)
            {
                ItemId = (ushort)SeedRNG.Next(ITEM_NOACCESSORY + 1, 258);
            }

            return ItemId;
        }

        /// <summary>
        /// Records the raw id and writes it to two words, with the id plus 31114 to two more. For
        /// example, a weapon id of 16 gives an EquipmentId of 31130.
        /// </summary>
        private static void SetStartingRightHand(
            ushort ItemId,
            CpuContext c,
            IMemory m
        )
        {
            StartingWeapon = ItemId;
            ushort EquipmentId = (ushort)(31114 + ItemId);

            m.WriteU16(0x801001A8, ItemId); // index 8
            m.WriteU16(0x800FF800, ItemId);
            m.WriteU16(0x800FF83C, EquipmentId);
            m.WriteU16(0x800FF850, EquipmentId);
        }

        private static void SetStartingLeftHand(
            ushort ItemId,
            CpuContext c,
            IMemory m
        )
        {
            StartingShield = ItemId;
            ushort EquipmentId = (ushort)(31114 + ItemId);

            m.WriteU16(0x801001B4, ItemId); // index 9
            m.WriteU16(0x800FF860, ItemId);
            m.WriteU16(0x800FF89C, EquipmentId);
            m.WriteU16(0x800FF8B0, EquipmentId);
        }

        private static void SetStartingHelm(
            ushort ItemId,
            CpuContext c,
            IMemory m
        )
        {
            StartingHelm = ItemId;
            ushort EquipmentId = (ushort)(31114 + ItemId);

            // EquipmentId has already been computed from the raw id, and only the inventory words
            // receive the adjusted value. For example, a helm of 196 writes 27, while EquipmentId
            // is 31310.
            ItemId -= ITEM_NOARMOR; // Adjust for gaps in index

            m.WriteU16(0x801001C0, ItemId); // index 10
            m.WriteU16(0x800FF8C0, ItemId);
            m.WriteU16(0x800FF8D8, EquipmentId);
            m.WriteU16(0x800FF8EC, EquipmentId);
        }

        private static void SetStartingArmor(
            ushort ItemId,
            CpuContext c,
            IMemory m
        )
        {
            StartingArmor = ItemId;
            ushort EquipmentId = (ushort)(31114 + ItemId);

            ItemId -= ITEM_NOARMOR; // Adjust for gaps in index

            m.WriteU16(0x801001CC, ItemId); // index 11
            m.WriteU16(0x800FF8FC, ItemId);
            m.WriteU16(0x800FF914, EquipmentId);
            m.WriteU16(0x800FF928, EquipmentId);
        }

        private static void SetStartingCape(
            ushort ItemId,
            CpuContext c,
            IMemory m
        )
        {
            StartingCape = ItemId;
            ushort EquipmentId = (ushort)(31114 + ItemId);

            ItemId -= ITEM_NOARMOR; // Adjust for gaps in index

            m.WriteU16(0x801001D8, ItemId); // index 12
            m.WriteU16(0x800FF938, ItemId);
            m.WriteU16(0x800FF958, EquipmentId);
            m.WriteU16(0x800FF96C, EquipmentId);
        }

        private static void SetStartingAccessory(
            ushort ItemId,
            CpuContext c,
            IMemory m
        )
        {
            StartingAccessory = ItemId;
            ushort EquipmentId = (ushort)(31114 + ItemId);

            ItemId -= ITEM_NOARMOR; // Adjust for gaps in index

            m.WriteU16(0x801001E4, ItemId); // index 13
            m.WriteU16(0x800FF97C, ItemId);
            m.WriteU16(0x800FF9B8, EquipmentId);
            m.WriteU16(0x800FF9CC, EquipmentId);
        }

        /// <summary>
        /// Picks the slots in a fixed order (weapon, shield, helm, armor, cape, accessory), so for
        /// a given seed each slot always receives the same draw position.
        /// </summary>
        public static void DoRandomizeStartingGear(
            CpuContext c,
            IMemory m
        )
        {
            int debugprint = 1;
            SetStartingRightHand(GetRandomWeapon(), c, m);
            SetStartingLeftHand(GetRandomShield(), c, m);
            SetStartingHelm(GetRandomHelm(), c, m);
            SetStartingArmor(GetRandomArmor(), c, m);
            SetStartingCape(GetRandomCape(), c, m);
            SetStartingAccessory(GetRandomAccessory(), c, m);

            // debugprint is fixed at 1, so the raw, unadjusted ids are always printed.
            if (debugprint > 0)
            {
                Console.WriteLine("Starting Weapon: 0x" + StartingWeapon.ToString("X2"));
                Console.WriteLine("Starting Shield: 0x" + StartingShield.ToString("X2"));
                Console.WriteLine("Starting Helm: 0x" + StartingHelm.ToString("X2"));
                Console.WriteLine("Starting Body: 0x" + StartingArmor.ToString("X2"));
                Console.WriteLine("Starting Cape: 0x" + StartingCape.ToString("X2"));
                Console.WriteLine("Starting Accessory: 0x" + StartingAccessory.ToString("X2"));
            }

            // Write to Inventory first
            m.WriteU16(0x800FF800, StartingWeapon);
            // These writes and the block below repeat the values the setters already stored at the
            // same addresses, with the same ITEM_NOARMOR adjustment on the body slots.
            m.WriteU16(0x800FF860, StartingShield);
            m.WriteU16(0x800FF8C0, (ushort)(StartingHelm - ITEM_NOARMOR));
            m.WriteU16(0x800FF8FC, (ushort)(StartingArmor - ITEM_NOARMOR));
            m.WriteU16(0x800FF938, (ushort)(StartingCape - ITEM_NOARMOR));
            m.WriteU16(0x800FF97C, (ushort)(StartingAccessory - ITEM_NOARMOR));

            // Update equipment in inventory
            m.WriteU16(0x801001A8, StartingWeapon);
            m.WriteU16(0x801001B4, StartingShield);
            m.WriteU16(0x801001C0, (ushort)(StartingHelm - ITEM_NOARMOR));
            m.WriteU16(0x801001CC, (ushort)(StartingArmor - ITEM_NOARMOR));
            m.WriteU16(0x801001D8, (ushort)(StartingCape - ITEM_NOARMOR));
            m.WriteU16(0x801001E4, (ushort)(StartingAccessory - ITEM_NOARMOR));
        }

        /// <summary>
        /// Writes the six raw ids, without the ITEM_NOARMOR adjustment, into consecutive words.
        /// ApplyInternalRandomizer calls this only in stage 65 with starting gear enabled.
        /// </summary>
        public static void UpdateDeathStealIcons(
            CpuContext c,
            IMemory m
        )
        {
            m.WriteU16(0x80181AD4, StartingWeapon);
            m.WriteU16(0x80181AD6, StartingShield);
            m.WriteU16(0x80181AD8, StartingHelm);
            m.WriteU16(0x80181ADA, StartingArmor);
            m.WriteU16(0x80181ADC, StartingCape);
            m.WriteU16(0x80181ADE, StartingAccessory);
        }


        private static void ResetItemPickPool()
        {
            for (int i = 0; i < 260; i++)
            {
                ItemPickedOnce[i] = 0;
            }
        }

        /// <summary>
        /// Call this after ResetItemPickPool. Marking 232 to 238 as used makes the accessory loop
        /// redraw those ids, leaving 22 of the 31 accessory ids available.
        /// </summary>
        private static void RemoveGemsFromPickPool()
        {
            for (int i = 232; i < 239; i++)
            {
                ItemPickedOnce[i] = 1;
            }
        }

        /// <summary>
        /// Draws three distinct consumables. The pool is reset first, so these may repeat shop
        /// consumables.
        /// </summary>
        private static void DoRandomizePrologueRewards()
        {
            ResetItemPickPool();
            ushort ItemId;
            for (int i = 0; i < 3; i++)
            {
                // 1. Pull a random ID from the available pool list you built
                do
                {
                    ItemId = GetRandomConsumable();
                } while (ItemPickedOnce[ItemId] == 1);

                // The id is marked before it is stored, so the next iteration's do-while skips it.
                ItemPickedOnce[ItemId] = 1;
                PrologueRewardItems[i] = ItemId;
            }
        }


        // Population of randomized shop items
        private static void DoRandomizeShop()
        {
            // The pool is cleared between categories, so duplicates are only prevented within a
            // category. Every category has more candidate ids than slots; for example, capes have
            // 8 ids for 3 slots, so each loop ends.
            ResetItemPickPool();
            ushort ItemId;
            // Populate consumables
            for (int i = 0; i < 18; i++)
            {
                // 1. Pull a random ID from the available pool list you built
                do
                {
                    ItemId = GetRandomConsumable();
                } while (ItemPickedOnce[ItemId] == 1);

                ItemPickedOnce[ItemId] = 1;
                ShopItems[i] = ItemId;
            }
            ResetItemPickPool();
            // Populate right hand weapons
            for (int i = 18; i < 25; i++)
            {
                // 1. Pull a random ID from the available pool list you built
                do
                {
                    ItemId = GetRandomWeapon();
                } while (ItemPickedOnce[ItemId] == 1);

                ItemPickedOnce[ItemId] = 1;
                ShopItems[i] = ItemId;
            }
            ResetItemPickPool();
            // Populate shields
            for (int i = 25; i < 27; i++)
            {
                // 1. Pull a random ID from the available pool list you built
                do
                {
                    ItemId = GetRandomShield();
                } while (ItemPickedOnce[ItemId] == 1);

                ItemPickedOnce[ItemId] = 1;
                ShopItems[i] = ItemId;
            }
            ResetItemPickPool();
            // Populate helms
            for (int i = 27; i < 31; i++)
            {
                // 1. Pull a random ID from the available pool list you built
                do
                {
                    ItemId = GetRandomHelm();
                } while (ItemPickedOnce[ItemId] == 1);

                ItemPickedOnce[ItemId] = 1;
                ShopItems[i] = ItemId;
                // The pool is keyed by the raw id, but ShopItems stores the gap-adjusted value;
                // for example, helm 200 is stored as 31.
                ShopItems[i] -= ITEM_NOARMOR;
            }
            ResetItemPickPool();
            // Populate body armor
            for (int i = 31; i < 34; i++)
            {
                // 1. Pull a random ID from the available pool list you built
                do
                {
                    ItemId = GetRandomArmor();
                } while (ItemPickedOnce[ItemId] == 1);

                ItemPickedOnce[ItemId] = 1;
                ShopItems[i] = ItemId;
                ShopItems[i] -= ITEM_NOARMOR;
            }
            ResetItemPickPool();
            // Populate capes
            for (int i = 34; i < 37; i++)
            {
                // 1. Pull a random ID from the available pool list you built
                do
                {
                    ItemId = GetRandomCape();
                } while (ItemPickedOnce[ItemId] == 1);

                ItemPickedOnce[ItemId] = 1;
                ShopItems[i] = ItemId;
                ShopItems[i] -= ITEM_NOARMOR;
            }
            ResetItemPickPool();
            RemoveGemsFromPickPool();
            // Populate accessories
            for (int i = 37; i < 41; i++)
            {
                // 1. Pull a random ID from the available pool list you built
                do
                {
                    ItemId = GetRandomAccessory();
                } while (ItemPickedOnce[ItemId] == 1);

                // 2. Mark it as used instantly
                ItemPickedOnce[ItemId] = 1;
                ShopItems[i] = ItemId;
                ShopItems[i] -= ITEM_NOARMOR;
            }
        }

        /// <summary>
        /// Writes the 41 entries 8 bytes apart, starting at 0x80181356, so the last entry lands at
        /// 0x80181496.
        /// </summary>
        private static void ApplyRandomizedShop(CpuContext c, IMemory m)
        {
            UInt32 ShopAddress = 0x80181356;
            for (int i = 0; i < 41; i++)
            {
                m.WriteU16(ShopAddress, ShopItems[i]);
                ShopAddress += 0x8;
            }
        }

        private static void ApplyPrologueRewards(CpuContext c, IMemory m)
        {
            m.WriteU16(0x800FFDC0, PrologueRewardItems[0]);
            m.WriteU16(0x800FFEAC, PrologueRewardItems[1]);
            m.WriteU16(0x800FFF08, PrologueRewardItems[2]);
        }

        /// <summary>
        /// Gives a new game of an applied run what the starting gear and prologue reward patches
        /// put into InitStatsAndGear's code, which is not run: the gear in the equip slots (words
        /// at 0x80097C00, body items gap-adjusted as in the patches) and each reward given through
        /// AddToInventory to the hand items (A1 = 0).
        /// </summary>
        public static void GiveStartingGearAndRewards(CpuContext c, IMemory m)
        {
            // Does nothing until RandomizeSeed has set the marker.
            if (m.ReadU8(0x8000C000) != 13)
            {
                return;
            }
            if (RandomizeStartingGear)
            {
                // These slots take 32-bit words. The body slots use the same minus-169 adjustment
                // as the inventory patches.
                m.WriteU32(0x80097C00, StartingWeapon); // right hand
                m.WriteU32(0x80097C04, StartingShield); // left hand
                m.WriteU32(0x80097C08, (uint)(StartingHelm - ITEM_NOARMOR));
                m.WriteU32(0x80097C0C, (uint)(StartingArmor - ITEM_NOARMOR));
                m.WriteU32(0x80097C10, (uint)(StartingCape - ITEM_NOARMOR));
                m.WriteU32(0x80097C14, (uint)(StartingAccessory - ITEM_NOARMOR)); // first accessory
            }
            if (RandomizeItems)
            {
                // Setting A0/A1 and running AddToInventory changes CPU state, so the snapshot is
                // restored after the loop and the caller's registers come back unchanged.
                CpuSnapshot ctx = c.Snapshot();
                foreach (ushort ItemId in PrologueRewardItems)
                {
                    c.A0 = ItemId;
                    c.A1 = 0x00;
                    SoTN_dra.AddToInventory(c, m);
                }
                c.Restore(ref ctx);
            }
        }



        // Enemy drops, stored as item and quantity pairs
        public static void DoRandomizeDrops()
        {
            // Fills 800 entries, which ApplyInternalRandomizer reads as 400 item/quantity pairs.
            // Every entry, including the quantity slots, receives a GetRandomItem value.
            for (int i = 0; i < 800; i++)
            {
                EnemyDrops[i] = GetRandomItem();
            }
        }

        public static void DoRandomizeItems()
        {
            int counter = 0;

            // Randomizes stages 0 to 45 except 27, which is skipped because it is filled from
            // stage 9 below.
            for (int i = 0; i < 46; i++)
            {
                if (i == 27)
                    i = 28;

                counter = 0;
                while (counter < StageItemListLength[i])
                {
                    StageItems[i, counter] = GetRandomItem();
                    counter++;
                }
            }
            // Stage 65 mirrors stage 7 and stage 27 mirrors stage 9, using the source stage's
            // length, so both copies hold identical items.
            for (int i = 0; i < StageItemListLength[7]; i++)
            {
                StageItems[65, i] = StageItems[7, i];
            }
            for (int i = 0; i < StageItemListLength[9]; i++)
            {
                StageItems[27, i] = StageItems[9, i];
            }

            // These fixed overrides run after the copies above, so they apply only to stages 6, 9
            // and 3, not to the mirrored stages.
            StageItems[6, 2] = 370; // Have glass set be held
            StageItems[9, 10] = 369; // Have flame set be held
            StageItems[3, 16] = 311; // Leather belt in bloodywallrm will crash if removed. 
        }

        public static void DoRandomizeRelics()
        {
            // Uses one draw to pick one of 1024 prebuilt configurations.
            ushort AlchemyPlusAichi = (ushort)SeedRNG.Next(0, 1024);

            // This also resets WhatIsAtLoc to 255, so only the locations named below become
            // filled.
            SetupRelicChecks();

            // Offline Configs:
            // Index 0: Relic Location, Max: 37
            for (int i = 0; i < 34; i++)
            {
                // Configuration k occupies bytes k × 34 to k × 34 + 33; for example, k = 5 reads
                // bytes 170 to 203.
                WhereIsRelic[i] = RelicConfigs[(AlchemyPlusAichi * (34)) + i];
            }

            for (int i = 0; i < 34; i++)
            {
                // Inverts the mapping: if WhereIsRelic[3] is 40, then WhatIsAtLoc[40] becomes 3.
                // If two relics share a location, the later one wins.
                WhatIsAtLoc[WhereIsRelic[i]] = (byte)i;
            }
        }

        /// <summary>
        /// Patches the current stage's memory from the tables built by RandomizeSeed.
        /// </summary>
        public static void ApplyInternalRandomizer(CpuContext c, IMemory m)
        {
            UInt32 PointerToEnemyHitExec = 0x800A8900;
            UInt16 ItemId;
            UInt16 Quantity;
            // The current stage id decides which floor list, relic checks and stage-specific
            // patches apply.
            byte StageId = m.ReadU8(0x800974A0);

            // Check rando state, assume we are on title screen and do nothing
            if (m.ReadU8(0x8000C000) != 13)
            {
                // A marker other than 13 means no seed was applied this session.
                return;
            }

            // Enemy Bonus Drops
            if (RandomizeDrops == true)
            {
                // The records are 0x28 bytes apart, with the item at +0x1A and the quantity at
                // +0x1C; for example, the second record's item word is at 0x800A8942.
                for (int i = 0; i < 400; i++)
                {
                    ItemId = EnemyDrops[i * 2];
                    Quantity = EnemyDrops[i * 2 + 1];
                    m.WriteU16(PointerToEnemyHitExec + 0x1A, ItemId);
                    m.WriteU16(PointerToEnemyHitExec + 0x1C, Quantity);
                    PointerToEnemyHitExec = PointerToEnemyHitExec + 0x28;
                }
            }

            // Attempt to write over some floor items
            if (RandomizeItems == true)
            {
                int counter = 0;

                UInt32 Generic_Item_Ptr = 0;
                Generic_Item_Ptr = StageItemListOffset[StageId];

                // An offset of 0 means this stage has no floor list.
                if (StageItemListOffset[StageId] > 0)
                {
                    while (counter < StageItemListLength[StageId])
                    {
                        // Writes contiguous 16-bit words, one per slot.
                        m.WriteU16(Generic_Item_Ptr, StageItems[StageId, counter]);
                        Generic_Item_Ptr += 2;
                        counter++;
                    }
                }

                //Apply Shopkeep randomized items
                if (StageId == 2) // Shopkeep room ID
                {
                    // Stage 2 receives the shop list. The prologue rewards are written on every
                    // call while items are enabled.
                    ApplyRandomizedShop(c, m);
                }

                //Apply Prologue rewards
                ApplyPrologueRewards(c, m);
            }

            if (RandomizeRelics == true)
            {
                // Change the location of the orb depending on which Relic is currently is in his place
                ApplyRelicWrites(c, m);
            }

            // These patches apply only in stage 65.
            if (StageId == 65) // Alucard's room ID
            {
                if (RemoveDeathFromEntrance == true)
                {
                    m.WriteU8(0x8003BE21, 0x1);
                }
                if (RandomizeStartingGear == true)
                {
                    UpdateDeathStealIcons(c, m); ;
                }
            }
        }

        /// <summary>
        /// For each relic check in the current stage, writes a classification word at +4 and an id
        /// word at +8 of the listed entities, then runs the per-stage extras.
        /// </summary>
        public static void ApplyRelicWrites(CpuContext c, IMemory m)
        {
            UInt16 EquipmentValue;
            byte StageId = m.ReadU8(0x800974A0);
            UInt16 ItemIndex;

            // Relic in place of Items
            for (int i = 0; i < RELIC_MAX; i++)
            {
                // 255 marks the first unused slot left by InitRelicChecks.
                if (RelicChecks[i].LocId == 255)
                { // Terminator found, break loop
                    break;
                }
                // Indices 0 to 29 are written as-is with classification 11.
                ItemIndex = WhatIsAtLoc[RelicChecks[i].LocId];
                // Classification Fix:
                // Classification 11 -> 10 denotes relic 30 to 33
                // Items need to have a 0x8000 constant added and classification 10
                EquipmentValue = 11;

                // Above 29 the classification is 10. Indices 30 to 33 become item numbers, 255
                // becomes 0, and 0x8000 is added; for example, 31 becomes 242 and is written as
                // 0x80F2.
                if (ItemIndex > 29)
                {
                    EquipmentValue = 10;

                    if (ItemIndex == 30)
                        ItemIndex = ITEM_GOLDRING;
                    if (ItemIndex == 31)
                        ItemIndex = ITEM_SILVERRING;
                    if (ItemIndex == 32)
                        ItemIndex = ITEM_HOLYGLASSES;
                    if (ItemIndex == 33)
                        ItemIndex = ITEM_SPIKEBREAKER;
                    if (ItemIndex == 255)
                        ItemIndex = 0;

                    ItemIndex += 0x8000;
                }

                // Only checks whose stage matches the current stage are patched, which is why
                // duplicate locations are listed once per stage.
                if (StageId == RelicChecks[i].StageId)
                {
                    m.WriteU16(RelicChecks[i].EntityListX + 0x4, EquipmentValue);
                    m.WriteU16(RelicChecks[i].EntityListX + 0x8, ItemIndex);
                    // An EntityListY of 0 marks a check with a single entity.
                    if (RelicChecks[i].EntityListY > 0)
                    {
                        m.WriteU16(RelicChecks[i].EntityListY + 0x4, EquipmentValue);
                        m.WriteU16(RelicChecks[i].EntityListY + 0x8, ItemIndex);
                    }
                }
            }


            // Update aftermarket modifications

            // Update Alchemy Lab glassware
            if (StageId == 12) // Alchemy Lab Stage ID
            {
                UpdateAlchemyGlassOrbs(c, m);
            }

            // Update BSC/TOP Sign
            if (StageId == 8) // Top of Battlements Stage ID
            {
                UpdateHolyGlasses(c, m);
            }

            // Alucard Gear Equip check (Wolf Ring)
            if (StageId == 9) // Ice Cavern Number
            {
                UpdateGoldRing(c, m);
            }

            // Cube of Zoe's Lever
            if (StageId == 2) // Shopkeep number
            {
                UpdateJewelOfOpen(c, m);
            }

            // Runs on every call, regardless of the current stage.
            UpdateReverseCastleBossRelics(c, m);
        }

        /// <summary>
        /// Maps relic indices 30 to 33 to their item numbers. Any other value, including 0 to 29
        /// and 255, returns 0.
        /// </summary>
        public static Byte RelicIdToItemNumber(byte RelicId)
        {
            if (RelicId == 30)
                return ITEM_GOLDRING;
            if (RelicId == 31)
                return ITEM_SILVERRING;
            if (RelicId == 32)
                return ITEM_HOLYGLASSES;
            if (RelicId == 33)
                return ITEM_SPIKEBREAKER;
            return 0;
        }

        /// <summary>
        /// Each orb follows three branches. An empty location writes 3 and 0 bytes. Indices 30 to
        /// 33 write 0xA and the item number plus 0x8000; for example, 30 gives 0x80F1. A relic
        /// index from 0 to 29 goes to a separate word instead.
        /// </summary>
        public static void UpdateAlchemyGlassOrbs(CpuContext c, IMemory m)
        {
            UInt16 ItemId;

            // Left orb
            ItemId = WhatIsAtLoc[(int)RelicLocationId.LOC_SKILLOFWOLF];
            if (ItemId > 29)
            {
                // Special items not in the list?
                if (ItemId == 255)
                {
                    m.WriteU8(0x80183058, 0x03);
                    m.WriteU8(0x8018305C, 0x00);
                }
                else
                {
                    ItemId = RelicIdToItemNumber((byte)ItemId);
                    ItemId += 0x8000;
                    m.WriteU16(0x80183058, 0xA);
                    m.WriteU16(0x8018305C, ItemId);
                }
            }
            else
            {
                m.WriteU16(0x80180FA2, ItemId);
            }

            // Right orb
            ItemId = WhatIsAtLoc[(int)RelicLocationId.LOC_BATCARD];
            if (ItemId > 29)
            {
                // Special items not in the list?
                if (ItemId == 255)
                {
                    m.WriteU8(0x80182A90, 0x03);
                    m.WriteU8(0x80182A94, 0x00);
                }
                else
                {
                    ItemId = RelicIdToItemNumber((byte)ItemId);
                    ItemId += 0x8000;
                    m.WriteU16(0x80182A90, 0xA);
                    m.WriteU16(0x80182A94, ItemId);
                }
            }
            else
            {
                m.WriteU16(0x80180FA0, ItemId);
            }
        }

        /// <summary>
        /// An empty location writes 0. Indices 30 to 33 write the mapped item number as a byte. A
        /// relic index from 0 to 29 writes 0 there and instead fills two five-word records with
        /// fixed words plus the relic index.
        /// </summary>
        public static void UpdateHolyGlasses(CpuContext c, IMemory m)
        {
            byte ItemId;
            UInt32 PointerToChecks;

            ItemId = WhatIsAtLoc[(int)RelicLocationId.LOC_HOLYGLASSES];
            if (ItemId > 29)
            {
                // Special items not in the list?
                if (ItemId == 255)
                {
                    m.WriteU8(0x8018FEA0, 0x00);
                }
                else
                {
                    ItemId = RelicIdToItemNumber(ItemId);
                    m.WriteU8(0x8018FEA0, ItemId);
                }
            }
            else
            {
                m.WriteU8(0x8018FEA0, 0x00);

                PointerToChecks = 0x80181328;

                for (int i = 0; i < 2; i++)
                {
                    m.WriteU16(PointerToChecks, 0x0180);
                    m.WriteU16(PointerToChecks + 0x2, 0x022E);
                    m.WriteU16(PointerToChecks + 0x4, 0x000B);
                    m.WriteU16(PointerToChecks + 0x6, 0x0010);
                    m.WriteU16(PointerToChecks + 0x8, ItemId);
                    // The pointer is reassigned rather than advanced, so the second pass writes
                    // its record at 0x801813BE.
                    PointerToChecks = 0x801813BE;
                }
            }
        }

        /// <summary>
        /// An empty location writes 0. Indices 30 to 33 write the item number plus RELIC_MAX; for
        /// example, 31 gives 242 + 128 = 370. A relic index from 0 to 29 writes a fixed 32-bit word
        /// and the relic index.
        /// </summary>
        public static void UpdateGoldRing(CpuContext c, IMemory m)
        {
            ushort ItemId;

            ItemId = WhatIsAtLoc[(int)RelicLocationId.LOC_GOLDRING];
            if (ItemId > 29)
            {
                // Special items not in the list?
                if (ItemId == 255)
                {
                    m.WriteU16(0x8018193C, 0x0000);
                }
                else
                {
                    ItemId = RelicIdToItemNumber((byte)ItemId);
                    ItemId += RELIC_MAX; // No checks for magical equipment.
                    m.WriteU16(0x8018193C, ItemId);
                }
            }
            else
            {
                m.WriteU32(0x801CC590, 0x08077AED);
                m.WriteU16(0x80184278, ItemId);
            }
        }

        /// <summary>
        /// An empty location writes two zero words. Indices 30 to 33 write 0xFF01 and the
        /// gap-adjusted item number, then a fixed label word per index. A relic index from 0 to 29
        /// writes the index, a label word and the relic's name.
        /// </summary>
        public static void UpdateJewelOfOpen(CpuContext c, IMemory m)
        {
            byte ItemId;
            byte color;
            UInt16 PatchId = 0x7964;

            ItemId = WhatIsAtLoc[(int)RelicLocationId.LOC_JEWELOFOPEN];
            if (ItemId > 29)
            {
                // Special items not in the list?
                if (ItemId == 255)
                {
                    m.WriteU16(0x8018134C, 0x0000);
                    m.WriteU16(0x8018134E, 0x000);
                }
                else
                {
                    ItemId = (RelicIdToItemNumber(ItemId));
                    // ITEM_NOARMOR is subtracted; for example, 30 maps to 241, which becomes 72.
                    ItemId = ((byte)(ItemId - ITEM_NOARMOR));
                    m.WriteU16(0x8018134C, 0xFF01);
                    m.WriteU16(0x8018134E, ItemId);

                    // The comparisons reread WhatIsAtLoc because ItemId has already been replaced
                    // by the item number.
                    if (WhatIsAtLoc[(int)RelicLocationId.LOC_JEWELOFOPEN] == 30)
                        m.WriteU16(0x801B2B08, 0x7A7B);
                    if (WhatIsAtLoc[(int)RelicLocationId.LOC_JEWELOFOPEN] == 31)
                    {
                        m.WriteU16(0x801B2B08, 0x7A7C);
                    }
                    if (WhatIsAtLoc[(int)RelicLocationId.LOC_JEWELOFOPEN] == 32)
                    {
                        m.WriteU16(0x801B2B08, 0x7A55);
                    }
                    if (WhatIsAtLoc[(int)RelicLocationId.LOC_JEWELOFOPEN] == 33)
                    {
                        m.WriteU16(0x801B2B08, 0x7A41);
                    }
                }
            }
            else
            {
                m.WriteU8(0x801814D4, ItemId);
                // The label word is 0x7964 plus the relic index; for example, index 5 gives
                // 0x7969.
                PatchId = ((ushort)(PatchId + ItemId));
                m.WriteU16(0x801B2B08, PatchId);

                for (UInt32 j = 0; j < RelicNames[ItemId].Length; j++)
                {
                    color = ((byte)RelicNames[ItemId][(int)j]);
                    // Each character's code is lowered by 32; for example, 'A' (65) is written as
                    // 33.
                    color -= 32;
                    m.WriteU8(0x801AD088 + j, color);
                }
                // The name is followed by a 255 byte and then a 0 byte.
                m.WriteU8((UInt32)(0x801AD088 + RelicNames[ItemId].Length), 255);
                m.WriteU8((UInt32)(0x801AD088 + RelicNames[ItemId].Length + 1), 0);
            }
        }
    }
}
