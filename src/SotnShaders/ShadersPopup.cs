/*
 * An ImGui popup with two tabs: the installed shader presets with a detail pane for the active
 * one, and a catalog to browse and install from. Each opening refreshes the local library and
 * makes sure the repository is loaded. The filtered lists are cached and rebuilt only when their
 * filter text or the source's version counter changes. Both long lists are virtualized through
 * BeginRows and EndRows, which share the listTop field and must be called in that order around the
 * row loop. Every user action is forwarded to the mod or the repository; the popup itself only
 * draws and tracks filter state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using ImGuiNET;
using ZalriVel.ImGui;
using ZalriVel.Runtime.Host.Window;

namespace SotnShaders;

/// <summary>
/// The post-processing panel: the shaders installed on this machine, and the catalog to
/// install more from. Only one preset is active at a time.
/// </summary>
internal sealed class ShadersPopup : Popup {
    /// <summary>
    /// Widths are in unscaled units and are multiplied by Theme.Scale where they are used.
    /// </summary>
    private const float ListWidth = 280f;
    /// <summary>
    /// Width of the install and use buttons, which also sets the right-aligned action column in
    /// each catalog row.
    /// </summary>
    private const float ActionWidth = 110f;
    private const float ComboWidth = 200f;
    /// <summary>
    /// Icon glyph placed in front of the search hint text.
    /// </summary>
    private const string SearchIcon = "\uF002";
    private static readonly Vector4 ErrorColor = new(1f, 0.4f, 0.4f, 1f);

    private readonly ShaderMod mod;

    protected override string TitleKey => "shaders.title";
    protected override Vector2 Size => new(820f, 560f);

    private string labelsFor;      // preset path the labels below belong to
    private float listTop;             // content-space y of the first row, set by BeginRows
    private string installedFilter = "";
    private string browseFilter = "";
    private string category = "";

    private List<InstalledPreset> installed = [];
    private List<CatalogEntry> results = [];
    /// <summary>
    /// A version of -1 differs from any non-negative library version, so the first draw always runs
    /// the filter.
    /// </summary>
    private (string Query, int Version) installedKey = ("", -1);
    private (string Query, string Category, int Version) resultsKey = ("", "", -1);
    /// <summary>
    /// Keyed by parameter name and built by ParameterLabels.Build; rebuilt only when PostFx.Path
    /// differs from labelsFor.
    /// </summary>
    private Dictionary<string, string> labels = new();

    public ShadersPopup(ShaderMod mod) {
        this.mod = mod;
    }

    protected override void OnOpened() {
        // Both run on every opening, so presets added or removed outside the popup show up.
        mod.Library.Refresh();
        mod.Repository.EnsureLoaded();
    }

    protected override void DrawContent() {
        // ImGui requires EndTabBar only when BeginTabBar returned true, so this early return is
        // needed.
        if (!ImGui.BeginTabBar("##shader-tabs")) return;
        if (ImGui.BeginTabItem(Localization.T("shaders.installed"))) {
            DrawInstalledList();
            // Puts the detail pane beside the fixed-width list; its zero size makes it fill the
            // remaining space.
            ImGui.SameLine();
            DrawDetail();
            ImGui.EndTabItem();
        }
        if (ImGui.BeginTabItem(Localization.T("shaders.browse"))) {
            DrawBrowse();
            ImGui.EndTabItem();
        }
        ImGui.EndTabBar();
    }

    // ------------------------------------------------------------------ installed ---

    private void DrawInstalledList() {
        ImGui.BeginChild("##installed-list", new Vector2(ListWidth * Theme.Scale, 0f), ImGuiChildFlags.Borders);
        SearchBox("##installed-filter", ref installedFilter, -1f);
        ImGui.Spacing();

        // The filter runs only when the query or the library version changes; otherwise last
        // frame's list is reused.
        if (installedKey != (installedFilter, mod.Library.Version)) {
            installedKey = (installedFilter, mod.Library.Version);
            installed = mod.Library.Presets.Where(p => Matches(installedFilter, p.Name, p.Folder)).ToList();
        }

        // The "none" row is selected when nothing is active, and clicking it applies an empty
        // path.
        if (ImGui.Selectable(Localization.T("shaders.none"), mod.Selected.Length == 0)) mod.Apply("");

        // This checks the unfiltered presets, so a filter that matches nothing shows no message.
        if (mod.Library.Presets.Count == 0) {
            ImGui.Spacing();
            WrappedDisabled(Localization.T("shaders.no_installed"));
        }

        string removing = null;
        float rowHeight = ImGui.GetTextLineHeightWithSpacing();
        var (first, last) = BeginRows(installed.Count, rowHeight);
        for (int i = first; i < last; i++) {
            InstalledPreset preset = installed[i];
            // The "##" suffix keys the row by its relative path while showing only the name, so
            // presets sharing a name get separate IDs.
            if (ImGui.Selectable(preset.Name + "##" + preset.Relative, preset.Relative == mod.Selected)) {
                mod.Apply(preset.Relative);
            }
            Tooltip(preset.Relative);
            if (ImGui.BeginPopupContextItem("##context-" + preset.Relative)) {
                if (ImGui.MenuItem(FontSet.With("\uF1F8", Localization.T("shaders.remove")))) removing = preset.Relative;
                ImGui.EndPopup();
            }
        }
        EndRows(installed.Count, rowHeight);
        if (removing != null) mod.Remove(removing);   // once the rows are done being drawn

        ImGui.EndChild();
    }

    private void DrawDetail() {
        ImGui.BeginChild("##installed-detail", Vector2.Zero, ImGuiChildFlags.Borders);
        if (mod.Selected.Length == 0) {
            Centered(Localization.T("shaders.inactive"));
            ImGui.EndChild();
            return;
        }

        DrawHeader();
        ImGui.Spacing();

        // Checkbox needs a ref variable, so the flag is copied, and a change is sent to
        // mod.SetNative.
        bool native = PostFx.NativeInput;
        if (ImGui.Checkbox(Localization.T("shaders.native"), ref native)) mod.SetNative(native);
        SettingsWidgets.Hint("shaders.native_hint");

        if (PostFx.Error == null && PostFx.Parameters.Count > 0) {
            string reset = Localization.T("shaders.reset");
            // Right-aligns the reset button: available width minus the label width and the two
            // frame paddings that make up the button.
            ImGui.SameLine(ImGui.GetCursorPosX() + ImGui.GetContentRegionAvail().X -
                           ImGui.CalcTextSize(reset).X - ImGui.GetStyle().FramePadding.X * 2f);
            if (ImGui.Button(reset)) mod.ResetParams();
        }

        string error = PostFx.Error;
        if (error != null) {
            ImGui.Spacing();
            ErrorText(Localization.T("shaders.failed"));
            ErrorText(error);
        } else DrawParameters();

        ImGui.EndChild();
    }

    private void DrawHeader() {
        ImGuiStylePtr style = ImGui.GetStyle();
        float frame = ImGui.GetFrameHeight();
        float buttons = frame * 2f + style.ItemSpacing.X;

        Vector2 top = ImGui.GetCursorPos();
        float right = top.X + ImGui.GetContentRegionAvail().X;

        ImGui.PushTextWrapPos(right - buttons - style.ItemSpacing.X);
        // Without a shader name, the file name of the selected path is used without its extension,
        // so "crt/foo.slangp" shows "foo".
        ImGui.TextUnformatted(PostFx.Name ?? System.IO.Path.GetFileNameWithoutExtension(mod.Selected));
        ImGui.TextDisabled(mod.Selected);
        ImGui.PopTextWrapPos();

        // The two buttons sit at the right edge, centered vertically against the name and
        // path block, whose height depends on how the text wrapped.
        Vector2 content = ImGui.GetCursorPos();
        // slack is the height of the name and path block. With top.Y 10, content.Y 60, spacing 4
        // and frame 20, slack is 46 and the buttons start at y 23; Max keeps them from rising
        // above top when the block is shorter than a button.
        float slack = content.Y - top.Y - style.ItemSpacing.Y;
        ImGui.SetCursorPos(new Vector2(right - buttons, top.Y + MathF.Max(0f, (slack - frame) * 0.5f)));
        if (IconButton("\uF021", "shaders.reload", frame)) mod.Reload();
        ImGui.SameLine();
        if (IconButton("\uF1F8", "shaders.remove", frame)) mod.Remove(mod.Selected);
        // Returns the cursor to just below the text block, so later content flows from there and
        // not from the buttons' row.
        ImGui.SetCursorPos(content);
    }

    private void DrawParameters() {
        IReadOnlyList<SlangParameter> parameters = PostFx.Parameters;

        ImGui.Spacing();
        if (parameters.Count == 0) {
            ImGui.SeparatorText(Localization.T("shaders.parameters"));
            ImGui.TextDisabled(Localization.T("shaders.no_parameters"));
            return;
        }

        if (labelsFor != PostFx.Path) {
            labelsFor = PostFx.Path;
            labels = ParameterLabels.Build(parameters);
        }

        ImGui.SeparatorText(Localization.T("shaders.parameters"));
        ImGui.BeginChild("##parameters");
        if (ImGui.BeginTable("##parameter-table", 2, ImGuiTableFlags.SizingStretchProp)) {
            // Stretch weights split the width so that names get 55 percent and values 45 percent.
            ImGui.TableSetupColumn("name", ImGuiTableColumnFlags.WidthStretch, 0.55f);
            ImGui.TableSetupColumn("value", ImGuiTableColumnFlags.WidthStretch, 0.45f);
            foreach (SlangParameter parameter in parameters) DrawParameter(parameter);
            ImGui.EndTable();
        }
        ImGui.EndChild();
    }

    private void DrawParameter(SlangParameter parameter) {
        // A parameter with no built label falls back to its raw name.
        string label = labels.GetValueOrDefault(parameter.Name, parameter.Name);

        // Max not above Min means no range to edit; such a row is skipped when its label is empty.
        if (parameter.Max <= parameter.Min) {
            // A constant: nothing to adjust, so a non-empty label is shown as plain text.
            if (label.Length == 0) return;
            ImGui.TableNextRow();
            ImGui.TableNextColumn();
            ImGui.Spacing();
            ImGui.TextDisabled(label);
            return;
        }

        ImGui.TableNextRow();
        ImGui.TableNextColumn();
        ImGui.AlignTextToFramePadding();
        ImGui.PushTextWrapPos(0f);
        // An empty label on an adjustable parameter still needs text, so the raw name is shown.
        ImGui.TextUnformatted(label.Length == 0 ? parameter.Name : label);
        ImGui.PopTextWrapPos();
        Tooltip(parameter.Name);

        ImGui.TableNextColumn();
        // Scopes the shared "##value" ID to this parameter, so each row's widget is distinct.
        ImGui.PushID(parameter.Name);
        ImGui.SetNextItemWidth(-1f);

        float value = parameter.Value;

        // A 0..1 parameter with a step of 1 is a switch, shown as a check box.
        if (parameter.Min == 0f && parameter.Max == 1f && parameter.Step == 1f) {
            // Any value at or above 0.5 counts as on; a change writes exactly 1 or 0.
            bool on = value >= 0.5f;
            if (ImGui.Checkbox("##value", ref on)) mod.SetParam(parameter, on ? 1f : 0f);
        } else if (ImGui.SliderFloat("##value", ref value, parameter.Min, parameter.Max, Format(parameter.Step))) {
            mod.SetParam(parameter, Snap(parameter, value));
        }
        ImGui.PopID();
    }

    // --------------------------------------------------------------------- browse ---

    private void DrawBrowse() {
        ShaderRepository repository = mod.Repository;
        float width = ComboWidth * Theme.Scale;

        ImGuiStylePtr style = ImGui.GetStyle();
        float frame = ImGui.GetFrameHeight();
        // The search box leaves room for the category combo, the square refresh button and the two
        // gaps between them.
        SearchBox("##browse-filter", ref browseFilter, ImGui.GetContentRegionAvail().X - width - frame - style.ItemSpacing.X * 2f);

        ImGui.SameLine();
        ImGui.SetNextItemWidth(width);
        string all = Localization.T("shaders.all_categories");
        // An empty category means no category filter, shown as the "all categories" label.
        if (ImGui.BeginCombo("##category", category.Length == 0 ? all : category)) {
            if (ImGui.Selectable(all, category.Length == 0)) category = "";
            foreach (string name in repository.Categories) {
                if (ImGui.Selectable(name, name == category)) category = name;
            }
            ImGui.EndCombo();
        }

        ImGui.SameLine();
        // Refresh is disabled while a load is running or the catalog is not valid; IconButton
        // still shows its tooltip then.
        ImGui.BeginDisabled(repository.Busy || !repository.Valid);
        if (IconButton("\uF021", "shaders.refresh", frame)) repository.Refresh();
        ImGui.EndDisabled();

        if (repository.Valid) {
            string info = Localization.T("shaders.catalog_info", repository.Entries.Count, repository.Label);
            // Fetched is nullable; when set, it is shown in the general short date and time
            // format.
            if (repository.Fetched is DateTime fetched) info += $"  -  {fetched:g}";
            ImGui.TextDisabled(info);
        }

        if (repository.Truncated) ErrorText(Localization.T("shaders.truncated"));

        string error = repository.Error;
        if (error != null) ErrorText(error);

        string status = repository.Status;
        // When there is a status line, the catalog child ends one line early so the status fits
        // below it; a negative height in BeginChild means fill minus that amount.
        float reserved = status != null ? ImGui.GetTextLineHeightWithSpacing() + style.ItemSpacing.Y : 0f;
        ImGui.BeginChild("##catalog", new Vector2(0f, -reserved), ImGuiChildFlags.Borders);
        DrawCatalog(repository);
        ImGui.EndChild();

        if (status != null) ImGui.TextDisabled(status);
    }

    private void DrawCatalog(ShaderRepository repository) {
        if (repository.Entries.Count == 0) {
            // With no entries at all, the message tells a load in progress apart from an empty
            // catalog.
            Centered(Localization.T(repository.Busy ? "shaders.loading" : "shaders.no_results"));
            return;
        }

        // Same caching as the installed list, keyed also by the chosen category.
        if (resultsKey != (browseFilter, category, repository.Version)) {
            resultsKey = (browseFilter, category, repository.Version);
            results = repository.Entries.Where(e =>
                (category.Length == 0 || e.Category == category) && Matches(browseFilter, e.Name, e.Folder)).ToList();
        }

        if (results.Count == 0) {
            Centered(Localization.T("shaders.no_results"));
            return;
        }

        // Rows hold buttons, so they use the frame height instead of the text line height.
        float rowHeight = ImGui.GetFrameHeightWithSpacing();
        var (first, last) = BeginRows(results.Count, rowHeight);
        for (int i = first; i < last; i++) DrawEntry(repository, results[i]);
        EndRows(results.Count, rowHeight);
    }

    private void DrawEntry(ShaderRepository repository, CatalogEntry entry) {
        ImGui.PushID(entry.Path);

        float size = ActionWidth * Theme.Scale;
        ImGui.AlignTextToFramePadding();
        ImGui.TextUnformatted(entry.Name);
        ImGui.SameLine();
        ImGui.TextDisabled(entry.Folder);
        Tooltip(entry.Path);

        // Jumps to a column one button wide at the right edge, so actions line up in every row.
        ImGui.SameLine(ImGui.GetCursorPosX() + ImGui.GetContentRegionAvail().X - size);

        // A non-null progress means an install is running, and it replaces the buttons.
        string progress = repository.Progress(entry);
        if (progress != null) {
            ImGui.TextDisabled(Localization.T("shaders.installing", progress));
        } else if (!repository.IsInstalled(entry)) {
            if (ImGui.Button(FontSet.With("\uF019", Localization.T("shaders.install")), new Vector2(size, 0f)))
                repository.Install(entry);
        } else {
            // An installed entry is matched to the active preset by its local relative path.
            string relative = repository.LocalRelative(entry);
            if (relative == mod.Selected) {
                ImGui.TextColored(ImGui.GetStyle().Colors[(int)ImGuiCol.CheckMark],
                                  FontSet.With("\uF00C", Localization.T("shaders.active")));
            } else if (ImGui.Button(Localization.T("shaders.use"), new Vector2(size, 0f))) {
                mod.Apply(relative);
            }
        }

        ImGui.PopID();
    }

    // ---------------------------------------------------------------- helpers ---

    /// <summary>
    /// Returns the slice of "count" fixed-height rows that falls inside the scroll window, and
    /// moves the cursor to the first of them, so only visible rows are laid out.
    /// </summary>
    private (int First, int Last) BeginRows(int count, float rowHeight) {
        // listTop stays fixed for the frame so EndRows can place the cursor after the full list.
        listTop = ImGui.GetCursorPosY();

        float scroll = ImGui.GetScrollY();
        // With listTop 40, scroll 400, row height 20 and window height 300, first is 18 and last
        // is 33 + 1 = 34; the extra row covers a partly visible one, and both ends are clamped to
        // the row count.
        int first = Math.Clamp((int)((scroll - listTop) / rowHeight), 0, count);
        int last = Math.Clamp((int)((scroll + ImGui.GetWindowHeight() - listTop) / rowHeight) + 1, first, count);

        // Skips the rows above the view, so row i is drawn at listTop + i * rowHeight as if all of
        // them were laid out.
        ImGui.SetCursorPosY(listTop + first * rowHeight);
        return (first, last);
    }

    private void EndRows(int count, float rowHeight) {
        // Always put the cursor back where the full list would have left it, so the
        // scrollbar measures the whole list.
        ImGui.SetCursorPosY(listTop + count * rowHeight);
        // Moving the cursor is not enough alone; submitting an empty item makes the moved position
        // count toward the window's content size.
        ImGui.Dummy(Vector2.Zero);
    }

    private static void SearchBox(string id, ref string filter, float width) {
        ImGui.SetNextItemWidth(width);
        // 128 is the input buffer size passed to ImGui for the filter text.
        ImGui.InputTextWithHint(id, SearchIcon + "  " + Localization.T("shaders.search"), ref filter, 128);
    }

    private static bool IconButton(string icon, string tooltipKey, float size) {
        bool clicked = ImGui.Button(icon, new Vector2(size, size));
        // AllowWhenDisabled lets the tooltip appear on a button inside a BeginDisabled block.
        if (ImGui.IsItemHovered(ImGuiHoveredFlags.AllowWhenDisabled)) ImGui.SetTooltip(Localization.T(tooltipKey));
        return clicked;
    }

    private static void Tooltip(string text) {
        if (ImGui.IsItemHovered()) ImGui.SetTooltip(text);
    }

    private static void ErrorText(string text) {
        ImGui.PushStyleColor(ImGuiCol.Text, ErrorColor);
        ImGui.PushTextWrapPos(0f);
        ImGui.TextUnformatted(text);
        ImGui.PopTextWrapPos();
        ImGui.PopStyleColor();
    }

    private static void WrappedDisabled(string text) {
        ImGui.PushTextWrapPos(0f);
        ImGui.TextDisabled(text);
        ImGui.PopTextWrapPos();
    }

    private static void Centered(string text) {
        // If the text is wider than the region, the inset is negative and the text starts at the
        // left edge.
        float inset = (ImGui.GetContentRegionAvail().X - ImGui.CalcTextSize(text).X) * 0.5f;
        ImGui.Spacing();
        if (inset > 0f) ImGui.SetCursorPosX(ImGui.GetCursorPosX() + inset);
        ImGui.TextDisabled(text);
    }

    private static bool Matches(string filter, string name, string folder) {
        // Each space-separated word must appear, ignoring case, in the name or the folder; an
        // empty filter has no words and matches everything.
        foreach (string word in filter.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
            if (!name.Contains(word, StringComparison.OrdinalIgnoreCase) &&
                !folder.Contains(word, StringComparison.OrdinalIgnoreCase)) return false;
        }
        return true;
    }

    private static float Snap(SlangParameter parameter, float value) {
        // With Min 0, Step 0.25 and value 0.6, 0.6 / 0.25 = 2.4 rounds to 2, giving 0.5; a step of
        // zero or less only clamps.
        if (parameter.Step > 0f) value = parameter.Min + MathF.Round((value - parameter.Min) / parameter.Step) * parameter.Step;
        return Math.Clamp(value, parameter.Min, parameter.Max);
    }

    /// <summary>
    /// The decimal places follow the step size, so a step of 0.05 shows "%.2f" and a step of 0.001
    /// shows "%.3f".
    /// </summary>
    private static string Format(float step) => step >= 1f ? "%.0f" : step >= 0.1f ? "%.1f" : step >= 0.01f ? "%.2f" : "%.3f";
}
