/*
 * Enumerations of game-side values: timers, blend modes, equipment, hand items, buttons, fades,
 * game and play states, player steps, potions, relics, shortcuts, spells, subweapons, time-attack
 * events and warps. Every member has an explicit number, so the declared values matter, not the
 * order of declaration. Only Button and Warp are marked [Flags] and are meant to combine bitwise;
 * the other enums hold one value at a time.
 */
namespace Sotn;

using System;

/// <summary>
/// Sixteen contiguous timer slots, 0 to 15. Names ending in a number are kept as placeholders, so
/// every index in the range has a member.
/// </summary>
public enum AluTimer
{
    Poison = 0,
    Curse = 1,
    HitEffect = 2,
    /// <summary>
    /// Placeholder names run from Unk3 to Unk9 and keep the numbering contiguous up to UseSubWeapon
    /// at 10.
    /// </summary>
    Unk3 = 3,
    Unk4 = 4,
    Unk5 = 5,
    Unk6 = 6,
    Unk7 = 7,
    Unk8 = 8,
    Unk9 = 9,
    UseSubWeapon = 10,
    DarkMetamorphosis = 11,
    UseSpell = 12,
    Invincible = 13,
    InvincibleConsumables = 14,
    Unk15 = 15,
}

/// <summary>
/// Not marked [Flags], yet Quarter is 96, which is Add (32) plus Sub (64). Quarter &amp; Add is
/// therefore nonzero, so compare with == rather than testing bits.
/// </summary>
public enum BlendMode
{
    None = 0,
    Transparent = 16,
    Add = 32,
    Sub = 64,
    Quarter = 96,
}

/// <summary>
/// One numbering covers several equipment groups. Each group opens with an empty entry: NoArmor 0,
/// EmptyHead 26, NoCape 48 and NoAccessory 57.
/// </summary>
public enum BodyItem
{
    NoArmor = 0,
    ClothTunic = 1,
    HideCuirass = 2,
    BronzeCuirass = 3,
    IronCuirass = 4,
    SteelCuirass = 5,
    SilverPlate = 6,
    GoldPlate = 7,
    PlatinumMail = 8,
    DiamondPlate = 9,
    FireMail = 10,
    LightningMail = 11,
    IceMail = 12,
    MirrorCuirass = 13,
    SpikeBreaker = 14,
    AlucardMail = 15,
    DarkArmor = 16,
    HealingMail = 17,
    HolyMail = 18,
    WalkArmor = 19,
    BrilliantMail = 20,
    MojoMail = 21,
    FuryPlate = 22,
    DraculaTunic = 23,
    GodsGarb = 24,
    AxeLordArmor = 25,
    EmptyHead = 26,
    Sunglasses = 27,
    BallroomMask = 28,
    Bandanna = 29,
    FeltHat = 30,
    VelvetHat = 31,
    Goggles = 32,
    LeatherHat = 33,
    HolyGlasses = 34,
    SteelHelm = 35,
    StoneMask = 36,
    Circlet = 37,
    GoldCirclet = 38,
    RubyCirclet = 39,
    OpalCirclet = 40,
    TopazCirclet = 41,
    BerylCirclet = 42,
    CatEyeCirclet = 43,
    CoralCirclet = 44,
    DragonHelm = 45,
    SilverCrown = 46,
    WizardHat = 47,
    NoCape = 48,
    ClothCape = 49,
    ReverseCloak = 50,
    ElvenCloak = 51,
    CrystalCloak = 52,
    RoyalCloak = 53,
    BloodCloak = 54,
    JosephsCloak = 55,
    TwilightCloak = 56,
    NoAccessory = 57,
    Moonstone = 58,
    Sunstone = 59,
    Bloodstone = 60,
    Staurolite = 61,
    RingOfPales = 62,
    Zircon = 63,
    Aquamarine = 64,
    Turquoise = 65,
    Onyx = 66,
    Garnet = 67,
    Opal = 68,
    Diamond = 69,
    LapisLazuli = 70,
    RingOfAres = 71,
    GoldRing = 72,
    SilverRing = 73,
    RingOfVarda = 74,
    RingOfArcana = 75,
    MysticPendant = 76,
    HeartBroach = 77,
    NecklaceOfJ = 78,
    Gauntlet = 79,
    AnkhOfLife = 80,
    RingOfFeanor = 81,
    Medal = 82,
    Talisman = 83,
    Duplicator = 84,
    KingsStone = 85,
    CovenantStone = 86,
    Nauglamir = 87,
    SecretBoots = 88,
    /// <summary>
    /// AlucartMail is 89, after the accessory entries, and not beside the other mail pieces between
    /// 0 and 25.
    /// </summary>
    AlucartMail = 89,
}

/// <summary>
/// One bit per button across the whole ushort. The 16 members use all 16 bits, with Left on the top
/// bit at 32768. A chord is an OR: Up | Cross is 4096 + 64 = 4160.
/// </summary>
[Flags]
public enum Button : ushort
{
    L2 = 1,
    R2 = 2,
    L1 = 4,
    R1 = 8,
    Triangle = 16,
    Circle = 32,
    Cross = 64,
    Square = 128,
    Select = 256,
    L3 = 512,
    R3 = 1024,
    Start = 2048,
    Up = 4096,
    Right = 8192,
    Down = 16384,
    Left = 32768,
}

/// <summary>
/// Five equipment kinds. These values do not match ItemSlot: Head is 1 here and 2 there, because
/// ItemSlot has two hand slots and two accessory slots.
/// </summary>
public enum EquipKind
{
    Hand = 0,
    Head = 1,
    Armor = 2,
    Cape = 3,
    Accessory = 4,
}

/// <summary>
/// Fade modes run contiguously from 0 to 7, with None at 0.
/// </summary>
public enum FadeMode
{
    None = 0,
    ToBlack = 1,
    FromBlack = 2,
    BlueTint = 3,
    ToBlackFast = 4,
    ToBlackSlow = 5,
    ShowMap = 6,
    HideMap = 7,
}

/// <summary>
/// States 0 to 10. Boot is declared last, at 10, even though Init is 0.
/// </summary>
public enum GameState
{
    Init = 0,
    Title = 1,
    Play = 2,
    GameOver = 3,
    NowLoading = 4,
    VideoPlayback = 5,
    Unk6 = 6,
    PrologueEnd = 7,
    MainMenu = 8,
    Ending = 9,
    Boot = 10,
}

/// <summary>
/// Hand items run from 0 (EmptyHand) to 168. AlucartShield and AlucartSword sit at the end, apart
/// from the other shields and swords.
/// </summary>
public enum HandItem
{
    EmptyHand = 0,
    MonsterVial1 = 1,
    MonsterVial2 = 2,
    MonsterVial3 = 3,
    ShieldRod = 4,
    LeatherShield = 5,
    KnightShield = 6,
    IronShield = 7,
    AxelordShield = 8,
    HeraldShield = 9,
    DarkShield = 10,
    GoddessShield = 11,
    ShamanShield = 12,
    MedusaShield = 13,
    SkullShield = 14,
    FireShield = 15,
    AlucardShield = 16,
    SwordOfDawn = 17,
    Basilard = 18,
    ShortSword = 19,
    CombatKnife = 20,
    Nunchaku = 21,
    WereBane = 22,
    Rapier = 23,
    KarmaCoin = 24,
    MagicMissile = 25,
    RedRust = 26,
    Takemitsu = 27,
    Shotel = 28,
    Orange = 29,
    Apple = 30,
    Banana = 31,
    Grapes = 32,
    Strawberry = 33,
    Pineapple = 34,
    Peanuts = 35,
    Toadstool = 36,
    Shiitake = 37,
    Cheesecake = 38,
    Shortcake = 39,
    Tart = 40,
    Parfait = 41,
    Pudding = 42,
    IceCream = 43,
    Frankfurter = 44,
    Hamburger = 45,
    Pizza = 46,
    Cheese = 47,
    HamAndEggs = 48,
    Omelette = 49,
    MorningSet = 50,
    LunchA = 51,
    LunchB = 52,
    CurryRice = 53,
    GyrosPlate = 54,
    Spaghetti = 55,
    GrapeJuice = 56,
    BarleyTea = 57,
    GreenTea = 58,
    Natou = 59,
    Ramen = 60,
    MisoSoup = 61,
    Sushi = 62,
    PorkBun = 63,
    RedBeanBun = 64,
    ChineseBun = 65,
    DimSumSet = 66,
    PotRoast = 67,
    Sirlion = 68,
    Turkey = 69,
    MealTicket = 70,
    NeutronBomb = 71,
    PowerOfSire = 72,
    Pentagram = 73,
    BatPentagram = 74,
    Shuriken = 75,
    CrossShuriken = 76,
    BuffaloStar = 77,
    FlameStar = 78,
    Tnt = 79,
    BwakaKnife = 80,
    Boomerang = 81,
    Javelin = 82,
    Tyrfing = 83,
    Namakura = 84,
    KnuckleDuster = 85,
    Gladius = 86,
    Scimitar = 87,
    Cutlass = 88,
    Saber = 89,
    Falchion = 90,
    Broadsword = 91,
    Bekatowa = 92,
    DamascusSword = 93,
    HunterSword = 94,
    Estoc = 95,
    BastardSword = 96,
    JewelKnuckles = 97,
    Claymore = 98,
    Talwar = 99,
    Katana = 100,
    Flamberge = 101,
    IronFist = 102,
    Zweihander = 103,
    SwordOfHador = 104,
    Luminus = 105,
    Harper = 106,
    ObsidianSword = 107,
    Gram = 108,
    JewelSword = 109,
    Mormegil = 110,
    Firebrand = 111,
    Thunderbrand = 112,
    Icebrand = 113,
    StoneSword = 114,
    HolySword = 115,
    TerminusEst = 116,
    Marsil = 117,
    DarkBlade = 118,
    HeavenSword = 119,
    FistOfTulkas = 120,
    Gurthang = 121,
    Mourneblade = 122,
    AlucardSword = 123,
    MablungSword = 124,
    Badelaire = 125,
    SwordFamiliar = 126,
    GreatSword = 127,
    Mace = 128,
    Morningstar = 129,
    HolyRod = 130,
    StarFlail = 131,
    MoonRod = 132,
    Chakram = 133,
    FireBoomerang = 134,
    IronBall = 135,
    HolbeinDagger = 136,
    BlueKnuckles = 137,
    Dynamite = 138,
    OsafuneKatana = 139,
    Masamune = 140,
    Muramasa = 141,
    HeartRefresh = 142,
    Runesword = 143,
    /// <summary>
    /// From Antivenom to ResistStone, Potion = HandItem − 144: StrPotion 148 − 144 = 4. LifeApple
    /// (146) and Hammer (147) fall where Potion has DummySound (2) and Unknown (3).
    /// </summary>
    Antivenom = 144,
    Uncurse = 145,
    LifeApple = 146,
    Hammer = 147,
    StrPotion = 148,
    LuckPotion = 149,
    SmartPotion = 150,
    AttackPotion = 151,
    ShieldPotion = 152,
    ResistFire = 153,
    ResistThunder = 154,
    ResistIce = 155,
    ResistStone = 156,
    /// <summary>
    /// Potion has ResistCurse at 13, which has no hand item, so from ResistHoly onward the offset
    /// becomes 143: ResistHoly 157 − 143 = 14, and MannaPrism 162 − 143 = 19.
    /// </summary>
    ResistHoly = 157,
    ResistDark = 158,
    Potion = 159,
    HighPotion = 160,
    Elixir = 161,
    MannaPrism = 162,
    VorpalBlade = 163,
    Crissaegrim = 164,
    Yasutsuna = 165,
    LibraryCard = 166,
    AlucartShield = 167,
    AlucartSword = 168,
}

/// <summary>
/// Seven equipment slots, 0 to 6. Both hands come first, so Head is 2 here but 1 in EquipKind.
/// </summary>
public enum ItemSlot
{
    LeftHand = 0,
    RightHand = 1,
    Head = 2,
    Armor = 3,
    Cape = 4,
    Accessory1 = 5,
    Accessory2 = 6,
}

public enum MenuCategory
{
    Equip = 0,
    Spells = 1,
    Relics = 2,
    System = 3,
    Familiars = 4,
}

/// <summary>
/// Steps 0 to 16 are contiguous. Unk11 through Unk15 fill the gap before Prologue at 16.
/// </summary>
public enum PlayStep
{
    Reset = 0,
    Init = 1,
    PrepareDemo = 2,
    Default = 3,
    PrepareNextStage = 4,
    LoadStageChr = 5,
    WaitStageChr = 6,
    LoadStageSfx = 7,
    WaitStageSfx = 8,
    LoadStagePrg = 9,
    WaitStagePrg = 10,
    Unk11 = 11,
    Unk12 = 12,
    Unk13 = 13,
    Unk14 = 14,
    Unk15 = 15,
    Prologue = 16,
}

public enum PlayableCharacter
{
    Alucard = 0,
    Richter = 1,
}

/// <summary>
/// Player steps are sparse, with gaps such as 3, 6 and 8, so a value can match no member. The
/// highest member is Unk30, with the value 48.
/// </summary>
public enum PlayerStep
{
    Standing = 0,
    Walking = 1,
    Crouching = 2,
    Aerial = 4,
    Bat = 5,
    Mist = 7,
    UntransformBat = 9,
    Poison = 10,
    Stone = 11,
    UntransformMist = 14,
    Death = 16,
    Wolf = 24,
    UntransformWolf = 25,
    DarkMetamorphosis = 32,
    SummonSpirit = 33,
    Hellfire = 34,
    TetraSpirit = 35,
    Unk30 = 48,
}

/// <summary>
/// Potion ids 0 to 19. DummySound and Unknown take 2 and 3 between Uncurse and StrPotion.
/// </summary>
public enum Potion
{
    Antivenom = 0,
    Uncurse = 1,
    DummySound = 2,
    Unknown = 3,
    StrPotion = 4,
    LuckPotion = 5,
    SmartPotion = 6,
    AttackPotion = 7,
    ShieldPotion = 8,
    ResistFire = 9,
    ResistThunder = 10,
    ResistIce = 11,
    ResistStone = 12,
    ResistCurse = 13,
    ResistHoly = 14,
    ResistDark = 15,
    Potion = 16,
    HighPotion = 17,
    Elixir = 18,
    MannaPrism = 19,
}

/// <summary>
/// Relic ids 0 to 29. Jp0 and Jp1 hold 23 and 24, which keeps HeartOfVlad at 25.
/// </summary>
public enum Relic
{
    SoulOfBat = 0,
    FireOfBat = 1,
    EchoOfBat = 2,
    ForceOfEcho = 3,
    SoulOfWolf = 4,
    PowerOfWolf = 5,
    SkillOfWolf = 6,
    FormOfMist = 7,
    PowerOfMist = 8,
    GasCloud = 9,
    CubeOfZoe = 10,
    SpiritOrb = 11,
    GravityBoots = 12,
    LeapStone = 13,
    HolySymbol = 14,
    FaerieScroll = 15,
    JewelOfOpen = 16,
    MermanStatue = 17,
    BatCard = 18,
    GhostCard = 19,
    FaerieCard = 20,
    DemonCard = 21,
    SwordCard = 22,
    Jp0 = 23,
    Jp1 = 24,
    HeartOfVlad = 25,
    ToothOfVlad = 26,
    RibOfVlad = 27,
    RingOfVlad = 28,
    EyeOfVlad = 29,
}

/// <summary>
/// Sparse values from 0 to 228, with no [Flags] attribute, so each value names one shortcut and
/// values are not combined.
/// </summary>
public enum Shortcut
{
    FirstClockRoomDoor = 0,
    MarbleBlueDoor = 1,
    OuterWallElevator = 16,
    EntranceToCaverns = 48,
    EntranceToMarble = 49,
    EntranceWarp = 50,
    FirstDemonButton = 80,
    SecondDemonButton = 88,
    ChapelStatue = 96,
    AlchemyElevator = 131,
    KeepStairs = 148,
    ColosseumToChapel = 177,
    ColosseumElevator = 178,
    CavernsSwitchAndBridge = 199,
    SecondClockRoomDoor = 228,
}

/// <summary>
/// Eight spells, 0 to 7.
/// </summary>
public enum Spell
{
    DarkMetamorphosis = 0,
    SummonSpirit = 1,
    Hellfire = 2,
    TetraSpirit = 3,
    WolfCharge = 4,
    SoulSteal = 5,
    WingSmash = 6,
    SwordBrothers = 7,
}

/// <summary>
/// None is 0, and the nine subweapons take 1 to 9.
/// </summary>
public enum Subweapon
{
    None = 0,
    Dagger = 1,
    Axe = 2,
    HolyWater = 3,
    Cross = 4,
    Bible = 5,
    Stopwatch = 6,
    ReboundStone = 7,
    VibhutiHand = 8,
    Agunea = 9,
}

/// <summary>
/// Twenty-seven contiguous events, 0 to 26.
/// </summary>
public enum TimeAttackEvent
{
    DraculaDefeat = 0,
    OlroxDefeat = 1,
    Doppleganger10Defeat = 2,
    GranfaloonDefeat = 3,
    MinotaurWerewolfDefeat = 4,
    ScyllaDefeat = 5,
    SlograGaibonDefeat = 6,
    HippogryphDefeat = 7,
    BeelzebubDefeat = 8,
    SuccubusDefeat = 9,
    KarasumanDefeat = 10,
    TrioDefeat = 11,
    DeathDefeat = 12,
    CerberusDefeat = 13,
    SaveRichter = 14,
    MedusaDefeat = 15,
    CreatureDefeat = 16,
    LesserDemonDefeat = 17,
    Doppleganger40Defeat = 18,
    AkmodanDefeat = 19,
    DarkwingBatDefeat = 20,
    GalamothDefeat = 21,
    FinalSavepoint = 22,
    MeetDeath = 23,
    GetHolyGlasses = 24,
    MeetMasterLibrarian = 25,
    FirstMariaMeet = 26,
}

/// <summary>
/// Five single-bit warps. All of them together are 1 + 2 + 4 + 8 + 16 = 31.
/// </summary>
[Flags]
public enum Warp
{
    Entrance = 1,
    Mines = 2,
    OuterWall = 4,
    Keep = 8,
    Olrox = 16,
}
