using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Numerics;
using ImGuiNET;
using SotnShaders;
using ZalriVel.ImGui;
using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Host.Window;
using ZalriVel.Runtime.Modding;

/// <summary>The Shaders mod: it downloads a shader pack then lets you pick and tune a pass for the final image.</summary>
public class ShaderMod : IMod {
    internal const string ModId = "shaders";
    internal const string Prefix = "mods." + ModId + ".";
    internal const string DefaultRepository = "https://github.com/libretro/slang-shaders";

    private const string MenuKey = "menu." + ModId;

    internal ShaderLibrary Library;
    internal ShaderRepository Repository;
    internal string Selected { get; private set; } = "";

    private ShadersPopup popup;
    string repositoryInput = "", branchInput = "";   // bound by the Settings inputs

    public void OnLoad() {
        // Falls back to mods/<id> beside the working directory when the loader has no entry for
        // this mod.
        LoadStrings(ModLoader.LoadedMods.FirstOrDefault(m => m.Id == ModId)?.SourcePath
            ?? Path.GetFullPath(Path.Combine("mods", ModId)));
        Library = new ShaderLibrary(Path.GetFullPath(ModId));
        Repository = new ShaderRepository(Library);
        repositoryInput = Settings.Get(Prefix + "repository", DefaultRepository);
        branchInput = Settings.Get(Prefix + "branch", "");
        Repository.Configure(repositoryInput, branchInput);
        PostFx.NativeInput = Settings.Get(Prefix + "native", true);
        Library.Refresh();
        Apply(Settings.Get<string>(Prefix + "selected", ""));   // back where the player left it

        popup = new ShadersPopup(this);
        PopupManager.Register(popup);
        MenuRegistry.BarItem(MenuKey, popup.Open).After("menu.mods");
    }

    public void OnUnload() {
        MenuRegistry.Remove(MenuKey);
        if (popup != null) PopupManager.Unregister(popup);
        popup = null;
        Repository.Cancel();
        PostFx.Clear();
    }

    /// <summary>The Settings tab: the repository and branch the shaders come from, and the folder they land in.</summary>
    public void DrawSettings() {
        ImGui.SetNextItemWidth(320);
        ImGui.InputText(Localization.T("shaders.repository"), ref repositoryInput, 512);
        if (ImGui.IsItemDeactivatedAfterEdit()) SaveRepository();   // not on every keystroke
        SettingsWidgets.Hint("shaders.repository_hint");

        ImGui.SetNextItemWidth(320);
        ImGui.InputTextWithHint(Localization.T("shaders.branch"), "HEAD", ref branchInput, 128);
        if (ImGui.IsItemDeactivatedAfterEdit()) SaveRepository();
        SettingsWidgets.Hint("shaders.branch_hint");

        // Only a warning: SaveRepository still stores and configures text that does not parse.
        if (!ShaderRepository.TryParse(repositoryInput, out _, out _))
            ImGui.TextColored(new Vector4(1f, .4f, .4f, 1f), Localization.T("shaders.bad_repository"));

        if (ImGui.Button(Localization.T("shaders.default_repository"))) {
            repositoryInput = DefaultRepository; branchInput = "";
            SaveRepository();
        }
        ImGui.Spacing();
        if (ImGui.Button(FontSet.With(FontAwesome6.FolderOpen, Localization.T("shaders.open_folder"))))
            OpenFolder();
    }

    /// <summary>Flips the native/post switch and keeps the player's choice for the next run.</summary>
    internal void SetNative(bool native) {
        PostFx.NativeInput = native;
        Settings.Set(Prefix + "native", native);
    }

    void SaveRepository() {
        // Trimmed before saving so the stored values, the inputs and what Configure receives all
        // match.
        repositoryInput = repositoryInput.Trim();
        branchInput = branchInput.Trim();
        Settings.Set(Prefix + "repository", repositoryInput);
        Settings.Set(Prefix + "branch", branchInput);
        Repository.Configure(repositoryInput, branchInput);
    }

    /// <summary>Loads the chosen preset (or drops back to the untouched image) and keeps the player's tuning of it.</summary>
    internal void Apply(string relative) {
        // Selected and its setting are kept even when the file is missing or fails to load, so the
        // choice survives and Reload can apply it once the preset appears.
        Selected = relative;
        Settings.Set(Prefix + "selected", relative);
        if (string.IsNullOrEmpty(relative) || !File.Exists(Library.FullPath(relative))) {
            PostFx.Clear();
            return;
        }
        // Saved tuning goes on only after a successful load; a failed load is logged and leaves
        // the setting as chosen.
        if (PostFx.Load(Library.FullPath(relative))) PostFx.SetParams(SavedParams(relative));
        else Console.Error.WriteLine("[Shaders] " + relative + ": " + PostFx.Error);
    }

    /// <summary>Picks up presets the player added by hand, without restarting the game.</summary>
    internal void Reload() { Library.Refresh(); Apply(Selected); }

    /// <summary>Moves a parameter now and keeps it for this preset: a value at its default is just not stored.</summary>
    internal void SetParam(SlangParameter parameter, float value) {
        PostFx.SetParam(parameter.Name, value);
        var all = SavedParams(Selected);
        // Exact float compare: only a value moved off the preset's default is stored, so the saved
        // table holds just the player's deviations and a preset whose defaults change later
        // follows them.
        if (value == parameter.Default) all.Remove(parameter.Name);
        else all[parameter.Name] = value;
        SaveParams(all);
    }

    /// <summary>Puts every parameter back to the preset's own value.</summary>
    internal void ResetParams() {
        PostFx.ResetParams();
        Settings.Remove(ParamsKey(Selected));
    }

    /// <summary>Deletes a preset and its saved tuning; the image goes back to its original when it was the one applied.</summary>
    internal void Remove(string relative) {
        Settings.Remove(ParamsKey(relative));
        Library.Remove(relative);
        // Without this the pass of a deleted preset would stay on screen and its path would stay
        // saved as the choice.
        if (relative == Selected) Apply("");
    }

    /// <summary>
    /// Ordinal keys, so parameter names that differ only in case stay apart.
    /// </summary>
    private Dictionary<string, float> SavedParams(string relative)
        => Settings.Get(ParamsKey(relative), new Dictionary<string, float>(StringComparer.Ordinal));

    private void SaveParams(Dictionary<string, float> values) {
        // An empty table drops the key rather than storing an empty entry, matching ResetParams.
        if (values.Count == 0) Settings.Remove(ParamsKey(Selected));
        else Settings.Set(ParamsKey(Selected), values);
    }
    private static string ParamsKey(string relative) => Prefix + "params." + relative;

    internal void OpenFolder() {
        try {
            // Created first so the folder opens even before any download.
            Directory.CreateDirectory(Library.Root);
            // UseShellExecute lets the system shell open a folder path; without it .NET tries to
            // run it as a program.
            Process.Start(new ProcessStartInfo(Library.Root) { UseShellExecute = true });
        } catch (Exception ex) { Console.Error.WriteLine("[Shaders] fail to open the shaders folder: " + ex.Message); }
    }

    /// <summary>Folds the shaders' strings into the builtin tables (their own languages.json, in the mod's folder or zip).</summary>
    private static void LoadStrings(string source) {
        try {
            // When the path is neither a folder nor a readable zip, OpenRead throws and the catch
            // only logs it.
            if (Directory.Exists(source)) {   // dev folder run
                var loose = Path.Combine(source, "languages.json");
                if (File.Exists(loose)) Localization.Merge(File.ReadAllText(loose));
                return;
            }
            using var zip = ZipFile.OpenRead(source);
            var entry = zip.GetEntry("languages.json");
            if (entry != null) { using var reader = new StreamReader(entry.Open()); Localization.Merge(reader.ReadToEnd()); }
        } catch (Exception ex) { Console.Error.WriteLine("[Shaders] failed to load strings: " + ex.Message); }
    }
}
