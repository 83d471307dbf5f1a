using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class RandoPatch
{
    /// <summary>How many name bytes the last PresetNameIs call read, its terminator included.</summary>
    public static int LastPresetStringLength;

    /// <summary>
    /// Per stage id, the routine func_800FF494 puts at +40 (the update routine) of a spawned relic
    /// pickup: that stage's relic orb. Nothing in the code ties a stage id to its overlay's routine,
    /// so every entry is 0, which the spawn treats as "no relic for this stage".
    /// </summary>
    private static readonly uint[] RelicTable = new uint[256];

    /// <summary>
    /// Rooms where the magic mirror may not be used: (stage, room word, test word) triples ending
    /// with a triple whose stage is 0xFF. Only the end marker is listed; its first triple, which is
    /// compared before any end check, is a second end marker.
    /// </summary>
    private static readonly uint[] MM_Filter = [0xFF, 0, 0, 0xFF, 0, 0];

    /// <summary>
    /// Per stage id, what UseMagicMirror subtracts from the loaded room's halfword at 0x801375BC
    /// to get the room's place in its stage. No stage's value can be derived from the code, so
    /// every entry is 0, which makes the magic mirror fail (failure sound) on every stage.
    /// </summary>
    private static readonly ushort[] StageRoomTableBase = new ushort[256];

    /// <summary>In front of CheckEquipmentItemCount: the count always comes from the routine.</summary>
    public static bool RecyclerCheckEquipmentItemCount(CpuContext c, IMemory m) => true;

    /// <summary>In front of EntityAlucard, after the magic-mirror update: Alucard's update always runs.</summary>
    public static bool RecyclerFrameUpdate(CpuContext c, IMemory m) => true;

    /// <summary>
    /// When a new game sets its stats and gear: gives an applied run's starting gear and prologue
    /// rewards, then the name preset's starting relics.
    /// </summary>
    public static void InitStatsAndGear(CpuContext c, IMemory m)
    {
        Randomizer.GiveStartingGearAndRewards(c, m);
        SetupStartingRelics(c, m);
    }

    /// <summary>After each fade-out step of the main menu; does nothing.</summary>
    public static void SkipPrologue(CpuContext c, IMemory m) { }

    /// <summary>After func_801C0E1C in rno0; does nothing.</summary>
    public static void NewFinalDoorGoals(CpuContext c, IMemory m) { }

    /// <summary>In front of NZ0_EntityCutscene: the cutscene always runs.</summary>
    public static bool MariaAlchemyCutsceneFix(CpuContext c, IMemory m) => true;
}
