using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class RandoPatch
{
    /// <summary>How many name bytes the last PresetNameIs call read, its terminator included.</summary>
    public static int LastPresetStringLength;

    /// <summary>
    /// Per stage id, the word func_800FF494 writes at +40 of a spawned relic pickup. Every entry is
    /// 0, which the spawn treats as "no relic for this stage".
    /// </summary>
    private static readonly uint[] RelicTable = new uint[256];

    /// <summary>
    /// Rooms where the magic mirror may not be used: (stage, room word, test word) triples ending
    /// with a triple whose stage is 0xFF. Only the end marker is listed; its first triple, which is
    /// compared before any end check, is a second end marker.
    /// </summary>
    private static readonly uint[] MM_Filter = [0xFF, 0, 0, 0xFF, 0, 0];

    /// <summary>
    /// Per stage id, the number of that stage's first room. Every entry is 0, which makes the
    /// magic mirror fail (failure sound) on every stage.
    /// </summary>
    private static readonly ushort[] StageRoomTableBase = new ushort[256];

    /// <summary>In front of CheckEquipmentItemCount: the count always comes from the routine.</summary>
    public static bool RecyclerCheckEquipmentItemCount(CpuContext c, IMemory m) => true;

    /// <summary>In front of EntityAlucard, after the magic-mirror update: Alucard's update always runs.</summary>
    public static bool RecyclerFrameUpdate(CpuContext c, IMemory m) => true;

    /// <summary>When a new game sets its stats and gear: gives the name preset's starting relics.</summary>
    public static void InitStatsAndGear(CpuContext c, IMemory m) => SetupStartingRelics(c, m);

    /// <summary>After each fade-out step of the main menu; does nothing.</summary>
    public static void SkipPrologue(CpuContext c, IMemory m) { }

    /// <summary>After func_801C0E1C in rno0; does nothing.</summary>
    public static void NewFinalDoorGoals(CpuContext c, IMemory m) { }

    /// <summary>In front of NZ0_EntityCutscene: the cutscene always runs.</summary>
    public static bool MariaAlchemyCutsceneFix(CpuContext c, IMemory m) => true;
}
