/*
 * Adds a game-language entry to the host settings window. The entry draws an ImGui combo listing
 * the original text followed by each scanned language pack, and a selection goes to
 * GameLanguage.Select. It also shows pending and error status and offers a rescan button.
 */
namespace Recompiled.Translation;

using System.Collections.Generic;
using System.Linq;
using ImGuiNET;
using Host = ZalriVel.Runtime.Host;

internal static class TranslationSettings
{
    /// <summary>
    /// Stays null until the first Draw calls Rescan. After that, only Rescan replaces it, along
    /// with _scanError.
    /// </summary>
    private static IReadOnlyList<LanguagePackInfo>? _packs;
    private static string? _scanError;

    public static void Register()
    {
        Host.Window.SettingsPages.Page("language")
            .Add("game", Draw, 100, "settings.language.game");
    }

    private static void Draw()
    {
        if (_packs == null) Rescan();

        var selected = (string)GameLanguage.Pack;
        var original = Host.Window.Localization.T("translation.original");
        // If the selected id is not among the scanned packs, the id itself is shown as the label.
        var current = selected == GameLanguage.OriginalPack
            ? original
            : _packs!.FirstOrDefault(p => p.Id == selected)?.Name ?? selected;

        ImGui.SetNextItemWidth(-1);
        if (ImGui.BeginCombo("##game-language", current))
        {
            if (ImGui.Selectable(original, selected == GameLanguage.OriginalPack)) GameLanguage.Select(GameLanguage.OriginalPack);
            foreach (var pack in _packs!)
            {
                // The "##pack-" suffix is hidden by ImGui but makes each item's id unique, so two
                // packs with the same display name do not clash.
                if (ImGui.Selectable(pack.Name + "##pack-" + pack.Id, selected == pack.Id)) GameLanguage.Select(pack.Id);
            }

            ImGui.EndCombo();
        }

        Host.Window.SettingsWidgets.Note("translation.hint");

        if (GameLanguage.Pending)
        {
            ImGui.TextWrapped(Host.Window.Localization.T("translation.applying"));
        }

        if (ImGui.Button(Host.Window.Localization.T("translation.rescan"))) Rescan();

        // The scan, text patch and language load errors are each shown on their own, so several
        // can appear at once.
        if (_scanError != null) ImGui.TextWrapped(_scanError);
        if (TextPatches.LoadError != null) ImGui.TextWrapped(TextPatches.LoadError);
        if (GameLanguage.Error != null)
        {
            ImGui.TextWrapped(Host.Window.Localization.T("translation.load_error"));
            ImGui.TextWrapped(GameLanguage.Error);
        }
    }

    private static void Rescan()
    {
        _packs = LanguagePacks.Scan(out _scanError);
    }
}
