using ZalriVel.Runtime;
using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Randomizer;

using Rando = Recompiled.Randomizer;

/// <summary>
/// The randomizer applied to a memory as the panel's button and the stage hook do it, the name
/// presets as the main menu detects them, and a quality-of-life hook.
/// </summary>
public class RandomizerTests
{
    private const uint Marker = 0x8000C000;
    private const uint Stage = 0x800974A0;
    private const uint Name = 0x801A78E5;

    static RandomizerTests() =>
        Settings.FilePath = Path.Combine(Path.GetTempPath(), $"rando-tests-{Environment.ProcessId}.json");

    /// <summary>A fresh memory in the shop stage with the seed applied through the panel and the stage hook run once.</summary>
    private static PSMemory Applied(string seed, bool on = true, byte marker = 0)
    {
        var c = new CpuContext();
        var m = new PSMemory();
        Runtime.SetContext(c, m);
        m.WriteU8(Marker, marker);
        m.WriteU8(Stage, 2);
        Rando.RandomizeItems = Rando.RandomizeDrops = Rando.RandomizeRelics = Rando.RandomizeStartingGear = on;
        RandoPanel.Apply(seed);
        Rando.ApplyInternalRandomizer(c, m);
        return m;
    }

    [Fact]
    public void A_seed_patches_memory_the_same_way_each_time_and_another_seed_differently()
    {
        var first = Applied("12345").Ram;
        Assert.Equal(13, first[Marker & 0x1FFFFF]);
        Assert.Equal(first, Applied("12345").Ram);
        Assert.NotEqual(first, Applied("54321").Ram);
    }

    [Fact]
    public void With_every_toggle_off_memory_is_left_alone()
    {
        var ram = Applied("12345", on: false).Ram;
        Assert.All(ram.Where((_, i) => i != (Stage & 0x1FFFFF)), b => Assert.Equal(0, b));
    }

    [Fact]
    public void An_empty_seed_or_an_already_marked_game_is_refused()
    {
        Rando.SeedNumber = 7;
        Assert.False(RandoPanel.Apply(""));
        Assert.Equal(7, Rando.SeedNumber);

        var ram = Applied("12345", marker: 1).Ram;
        Assert.Equal(1, ram[Marker & 0x1FFFFF]);
        Assert.All(ram.Where((_, i) => i != (Stage & 0x1FFFFF) && i != (Marker & 0x1FFFFF)), b => Assert.Equal(0, b));
    }

    [Fact]
    public void A_save_of_a_randomized_run_brings_the_run_back_when_loaded()
    {
        const uint Record = 0x80100000, Other = 0x80110000;
        SaveLoadManager.Register();
        var m = Applied("4242");
        var c = Runtime.Cpu!;
        (c.SP, c.A0, c.A1, c.A2) = (0x801FFF00, Record, 0, 0);
        SoTN_dra.StoreSaveData_dra(c, m);

        // A later run: nothing applied yet, a plain save of another game state, another seed in the panel.
        typeof(SaveLoadManager).GetProperty(nameof(SaveLoadManager.Current))!.SetValue(null, null);
        m.WriteU32(0x80097BE8, 1);
        (c.SP, c.A0, c.A1, c.A2) = (0x801FFF00, Other, 1, 0);
        SoTN_dra.StoreSaveData_dra(c, m);
        m.WriteU8(Marker, 0);
        Rando.SeedNumber = 1;
        (c.SP, c.A0) = (0x801FFF00, Record);
        SoTN_dra.ApplySaveData_dra(c, m);

        Assert.Equal(4242, Rando.SeedNumber);
        Assert.Equal(13, m.ReadU8(Marker));
    }

    [Fact]
    public void A_new_game_of_an_applied_run_wears_the_starting_gear_and_holds_the_prologue_rewards()
    {
        const uint Count = 0x8009798A, Order = 0x80097A8D;
        var m = Applied("12345");
        var c = Runtime.Cpu!;
        if (!Dispatcher.Overlays.ContainsKey("dra")) Dispatcher.Register("dra", new DraDispatchTable());
        Dispatcher.Activate("dra");
        for (uint i = 0; i < 169; i++) m.WriteU8(Order + i, (byte)i); // each hand item listed once, none held
        (c.SP, c.A0) = (0x801FFF00, 0);
        Dispatcher.Call(c, m, 0x800FF7B8); // InitStatsAndGear

        // The ids the randomizer wrote into the routine's code: weapon, shield, helm, armor, cape, accessory.
        uint[] code = [0x800FF800, 0x800FF860, 0x800FF8C0, 0x800FF8FC, 0x800FF938, 0x800FF97C];
        uint[] slots = [0x80097C00, 0x80097C04, 0x80097C08, 0x80097C0C, 0x80097C10, 0x80097C14];
        Assert.Equal(code.Select(a => (uint)m.ReadU16(a)), slots.Select(m.ReadU32));
        // AddToInventory counts each reward once and moves it to the first free place of the order list.
        var rewards = new uint[] { 0x800FFDC0, 0x800FFEAC, 0x800FFF08 }.Select(a => m.ReadU16(a)).ToArray();
        Assert.All(rewards, r => Assert.Equal(1, m.ReadU8(Count + r)));
        Assert.Equal(rewards, Enumerable.Range(0, 3).Select(i => (ushort)m.ReadU8(Order + (uint)i)));
        Assert.Equal((0x801FFF00u, 0u), (c.SP, c.A0));
    }

    [Fact]
    public void An_item_in_slot_26_reaches_the_second_pickup_of_stage_45_past_the_relics_without_the_top_bit()
    {
        const ushort SpikeBreaker = 183, RelicMax = 128;
        var m = Applied("19"); // this seed puts relic 33, the Spike Breaker item, at location 26
        m.WriteU8(Stage, 0x2D);
        Rando.ApplyInternalRandomizer(Runtime.Cpu!, m);
        Assert.Equal(0x8000 | SpikeBreaker, m.ReadU16(0x801AC85C));
        Assert.Equal(SpikeBreaker + RelicMax, m.ReadU16(0x80182570));
    }

    [Fact]
    public void The_nimble_names_choose_their_preset_and_its_starting_relics()
    {
        var c = new CpuContext();
        var m = new PSMemory();
        foreach (var (b, i) in "nimble-lite"u8.ToArray().Select((b, i) => (b, i))) m.WriteU8(Name + (uint)i, b);
        RandoPatch.DetectPreset(c, m);
        Assert.Equal(3, m.ReadU8(Marker));
        Assert.True(QualityOfLife.BugFixes);

        m.WriteU8(Marker, 0);
        m.WriteU8(Name + 6, 0);
        RandoPatch.DetectPreset(c, m);
        Assert.Equal(2, m.ReadU8(Marker));
        RandoPatch.InitStatsAndGear(c, m);
        Assert.Equal(3, m.ReadU8(0x80097964));
    }

    [Fact]
    public void Remove_flashing_skips_the_flash_routine_only_while_on()
    {
        const uint Entry = 0x800ACFB4, Colour = 0x8013803C; // entry 0 of the table, its first destination
        var (c, m) = (new CpuContext(), new PSMemory());
        m.WriteU8(Entry, 0x7F);
        QualityOfLifeOptions.RemoveFlashing.Value = true;
        SoTN_dra.func_80118C28_dra(c, m);
        Assert.Equal(0, m.ReadU8(Colour));
        QualityOfLifeOptions.RemoveFlashing.Value = false;
        SoTN_dra.func_80118C28_dra(c, m);
        Assert.Equal(0x7F, m.ReadU8(Colour));
    }
}
