namespace ZalriVel.Runtime.Host.Window;

using ImGuiNET;

/// <summary>
/// The pages of the settings window ("display", "language" …): features add their sections to a
/// page when they register, and the sections are drawn only in the host's frame, in their order.
/// </summary>
public static class SettingsPages
{
    private static readonly List<SettingsPage> pages = [];

    /// <summary>The page <paramref name="id"/>, created on first use; its tab shows "settings.&lt;id&gt;".</summary>
    public static SettingsPage Page(string id)
    {
        var page = pages.Find(p => p.Id == id);
        if (page == null) pages.Add(page = new SettingsPage(id));
        return page;
    }

    /// <summary>Draws the pages as tabs, each with its sections; called inside a window of the host's frame.</summary>
    public static void Draw()
    {
        if (!ImGui.BeginTabBar("##settings-pages")) return;
        foreach (var page in pages.ToArray())
        {
            if (!ImGui.BeginTabItem(Localization.T("settings." + page.Id) + "###" + page.Id)) continue;
            page.Draw();
            ImGui.EndTabItem();
        }
        ImGui.EndTabBar();
    }
}

public sealed class SettingsPage(string id)
{
    private readonly List<Section> sections = [];

    public string Id { get; } = id;

    /// <summary>
    /// Adds (or replaces) the section <paramref name="id"/>: its title <paramref name="labelKey"/>, an
    /// optional hint beside the title, and <paramref name="draw"/> for its controls. Lower orders come first.
    /// </summary>
    public SettingsPage Add(string id, Action draw, int order, string labelKey, string? hintKey = null)
    {
        sections.RemoveAll(s => s.Id == id);
        sections.Add(new Section(id, draw, order, labelKey, hintKey));
        // Stable, so sections of the same order keep the order they were added in.
        var sorted = sections.OrderBy(s => s.Order).ToList();
        sections.Clear();
        sections.AddRange(sorted);
        return this;
    }

    internal void Draw()
    {
        foreach (var section in sections.ToArray())
        {
            ImGui.SeparatorText(Localization.T(section.LabelKey));
            if (section.HintKey != null) SettingsWidgets.Hint(section.HintKey);
            ImGui.PushID(section.Id);
            section.Draw();
            ImGui.PopID();
            ImGui.Spacing();
        }
    }

    private sealed record Section(string Id, Action Draw, int Order, string LabelKey, string? HintKey);
}
