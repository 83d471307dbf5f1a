using System.Globalization;
using ImGuiNET;
using ZalriVel.Runtime.Host.Window;

namespace Recompiled;

/// <summary>
/// The randomizer's window: the seed (typed or rolled), what to randomize, and the button that
/// applies it to the running game.
/// </summary>
public sealed class RandoPanel : Panel
{
    private string seedText = "";

    protected override string TitleKey => "rando.title";

    protected override void DrawContent()
    {
        Randomizer.EnsureSeedLoaded();
        if (seedText.Length == 0 && Randomizer.SeedNumber != 0) seedText = Randomizer.SeedNumber.ToString(CultureInfo.InvariantCulture);

        ImGui.InputText(Localization.T("rando.seed") + "##seed", ref seedText, 10, ImGuiInputTextFlags.CharsDecimal);
        ImGui.SameLine();
        if (ImGui.Button(Localization.T("rando.roll")))
        {
            Randomizer.RandomizeSeedNumber();
            seedText = Randomizer.SeedNumber.ToString(CultureInfo.InvariantCulture);
        }

        ImGui.Checkbox(Localization.T("rando.items"), ref Randomizer.RandomizeItems);
        ImGui.Checkbox(Localization.T("rando.drops"), ref Randomizer.RandomizeDrops);
        ImGui.Checkbox(Localization.T("rando.relics"), ref Randomizer.RandomizeRelics);
        ImGui.Checkbox(Localization.T("rando.starting_gear"), ref Randomizer.RandomizeStartingGear);
        ImGui.Checkbox(Localization.T("rando.remove_death"), ref Randomizer.RemoveDeathFromEntrance);

        if (ImGui.Button(Localization.T("rando.apply"))) Apply(seedText);
    }

    /// <summary>
    /// Takes <paramref name="seed"/> as the seed and applies the randomization; an empty or
    /// unreadable seed is refused and changes nothing.
    /// </summary>
    public static bool Apply(string seed)
    {
        if (!int.TryParse(seed, NumberStyles.None, CultureInfo.InvariantCulture, out int number)) return false;
        Randomizer.SeedNumber = number;
        Randomizer.RandomizeSeed();
        return true;
    }
}
