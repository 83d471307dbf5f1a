/*
 * Runs the shaders mod end to end against a catalogue server built from files written in the
 * constructor. The constructor lays out a small preset repository on disk, points the mod's API
 * and raw-file settings at the server, moves the working directory into a scratch folder and loads
 * the mod, and Dispose undoes each of these. OpenCatalog and Install drive the mod as its menu
 * does and poll with WaitFor until the background work ends. The tests then check the listed
 * entries, the installed files, saved parameters, labels, removal and repository parsing.
 */
using SotnShaders;
using ZalriVel.ImGui;
using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Host.Window;

namespace Recompiled.Tests.Shaders;

/// <summary>
/// The shaders mod against a catalogue served on 127.0.0.1 from a repository made here: the
/// Browse tab's catalogue, an install with its includes, and a preset's parameters.
/// </summary>
public sealed class ShaderTests : IDisposable
{
    private const string Repository = "tests/presets";
    private const string Preset = "crt/crt-soft.slangp";

    /// <summary>
    /// A new folder per instance, and xUnit makes a new instance for each test, so no two tests
    /// share files.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), $"shader-tests-{Guid.NewGuid():N}");
    /// <summary>
    /// Kept so Dispose can put back the process-wide working directory and settings path, both of
    /// which the constructor changes.
    /// </summary>
    private readonly string directory = Environment.CurrentDirectory;
    private readonly string settings = Settings.FilePath;
    private readonly CatalogServer server;
    private readonly ShaderMod mod = new();

    public ShaderTests()
    {
        var repository = Path.Combine(folder, "catalog", "tests", "presets");
        // The preset names one pass, reaches its texture through a ../ path and sets GLOW to 0.25
        // over the shader's 0.5; the parameter test treats 0.25 as the default.
        Write(repository, Preset, "shaders = 1\nshader0 = shaders/soft.slang\ntextures = \"MASK\"\nMASK = ../lut/mask.png\nGLOW = 0.25\n");
        // The include sits outside the shader's folder, so an install has to follow it, and TITLE
        // has an all-zero range and a framed label.
        Write(repository, "crt/shaders/soft.slang", "#version 450\n#include \"../../include/common.inc\"\n" +
              "#pragma parameter TITLE \"=== Soft CRT ===\" 0.0 0.0 0.0 0.0\n" +
              "#pragma parameter GLOW \"Glow\" 0.5 0.0 1.0 0.05\n#pragma parameter SCAN \"Scanlines\" 1.0 0.0 1.0 1.0\n");
        Write(repository, "include/common.inc", "#pragma parameter GAMMA \"Gamma\" 2.2 1.0 3.0 0.1\n");
        // Only a PNG signature: the file matters only as something to fetch.
        Write(repository, "lut/mask.png", "\x89PNG");
        // A preset in a second category that is never installed, so the install test can check
        // that its shader was not fetched.
        Write(repository, "handheld/lcd-grid.slangp", "shaders = 1\nshader0 = lcd.slang\n");
        Write(repository, "handheld/lcd.slang", "#version 450\n");
        // Not a .slangp file, so it must not appear among the catalogue's entries.
        Write(repository, "README.md", "not a preset");

        server = new CatalogServer(Path.Combine(folder, "catalog"));
        Settings.FilePath = Path.Combine(folder, "settings.json");
        // Written before OnLoad so the mod reads the server's addresses when it loads.
        Settings.Set("mods.shaders.api", server.ApiBase);
        Settings.Set("mods.shaders.raw", server.RawBase);
        Settings.Set(ShaderMod.Prefix + "repository", Repository);
        // The mod keeps its presets in "shaders" beside the working directory.
        Directory.CreateDirectory(Path.Combine(folder, "run"));
        Environment.CurrentDirectory = Path.Combine(folder, "run");
        // Must come after the directory change, because the mod keeps its presets beside the
        // working directory.
        mod.OnLoad();
    }

    public void Dispose()
    {
        // The mod is unloaded before the server goes, while any fetch it still runs can reach it.
        mod.OnUnload();
        server.Dispose();
        Environment.CurrentDirectory = directory;
        Settings.FilePath = settings;
        Directory.Delete(folder, true);
    }

    private static void Write(string root, string relative, string text)
    {
        var path = Path.Combine(root, relative);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, text);
    }

    private static void WaitFor(Func<bool> done)
    {
        // A 20-second deadline, so a stuck fetch fails the test with "timed out" instead of
        // hanging it.
        var until = DateTime.UtcNow.AddSeconds(20);
        while (!done())
        {
            Assert.True(DateTime.UtcNow < until, "timed out");
            Thread.Sleep(10);
        }
    }

    /// <summary>The menu item opens the popup, which fetches the catalogue.</summary>
    private ShaderRepository OpenCatalog()
    {
        Assert.True(MenuRegistry.Click("menu.shaders"));
        // The fetch runs in the background, and Busy is polled until it clears.
        WaitFor(() => !mod.Repository.Busy);
        Assert.Null(mod.Repository.Error);
        return mod.Repository;
    }

    private string Install()
    {
        var repository = OpenCatalog();
        var entry = repository.Entries.Single(e => e.Path == Preset);
        repository.Install(entry);
        // A null progress marks the install as finished; Status is shown if the preset is still
        // not installed.
        WaitFor(() => repository.Progress(entry) == null);
        Assert.True(repository.IsInstalled(entry), repository.Status);
        return repository.LocalRelative(entry);
    }

    [Fact]
    public void MenuItem_OpensThePopup_WhichListsTheRepositorysPresets()
    {
        var repository = OpenCatalog();

        // README.md and the .slang files do not appear, and the categories are the presets' top
        // folders.
        Assert.Equal(["crt/crt-soft.slangp", "handheld/lcd-grid.slangp"], repository.Entries.Select(e => e.Path));
        Assert.Equal(["crt", "handheld"], repository.Categories);
        Assert.Equal("tests/presets", repository.Label);
    }

    [Fact]
    public void Install_FetchesThePresetWithEveryFileItIncludes()
    {
        var relative = Install();

        var root = Path.Combine(mod.Library.Root, "tests", "presets");
        foreach (var file in new[] { Preset, "crt/shaders/soft.slang", "include/common.inc", "lut/mask.png" })
            Assert.True(File.Exists(Path.Combine(root, file)), file);
        // The other preset's shader stays behind: only files the chosen preset reaches are
        // fetched.
        Assert.False(File.Exists(Path.Combine(root, "handheld/lcd.slang")));
        Assert.Contains(mod.Library.Presets, p => p.Relative == relative);
    }

    [Fact]
    public void Parameters_OnlyChangedValuesAreSaved_AndComeBackWithThePreset()
    {
        var relative = Install();
        mod.Apply(relative);

        var glow = PostFx.Parameters.Single(p => p.Name == "GLOW");
        var key = ShaderMod.Prefix + "params." + relative;
        mod.SetParam(glow, 0.75f);
        // Only GLOW differs from its default, so the saved dictionary holds one entry.
        Assert.Equal(new Dictionary<string, float> { ["GLOW"] = 0.75f }, Settings.Get<Dictionary<string, float>>(key, null!));

        // Applied again, the preset comes back with the saved value.
        mod.Apply("");
        // Applying "" first clears the pass, so the value here comes from the settings and not
        // from the pass that was already loaded.
        mod.Apply(relative);
        Assert.Equal(0.75f, PostFx.Parameters.Single(p => p.Name == "GLOW").Value);

        // Back at its default, the value is not stored, and with nothing else the key goes.
        mod.SetParam(PostFx.Parameters.Single(p => p.Name == "GLOW"), 0.25f);
        // 0.25 is the preset's own value, so the entry is dropped, and the key goes with it
        // because it is now empty.
        Assert.False(Settings.Contains(key));
    }

    [Fact]
    public void Labels_DropTheFramingOfConstants()
    {
        mod.Apply(Install());

        var labels = ParameterLabels.Build(PostFx.Parameters);

        // "=== Soft CRT ===" loses its framing and surrounding spaces.
        Assert.Equal("Soft CRT", labels["TITLE"]);
        Assert.Equal("Glow", labels["GLOW"]);
    }

    [Fact]
    public void Remove_DeletesTheActivePreset_AndClearsThePass()
    {
        var relative = Install();
        mod.Apply(relative);

        mod.Remove(relative);

        Assert.Equal("", mod.Selected);
        Assert.Null(PostFx.Path);
        Assert.DoesNotContain(mod.Library.Presets, p => p.Relative == relative);
    }

    [Theory]
    [InlineData("gitlab.com/owner/name")]   // another host
    [InlineData("owner")]                   // no name
    [InlineData("owner/.git")]              // a name that is only ".git"
    public void Repository_RefusesWhatIsNotAGitHubRepository(string text)
    {
        Assert.False(ShaderRepository.TryParse(text, out _, out _));

        // Configure rejects the same text that TryParse does, and reports it through the localized
        // error.
        mod.Repository.Configure(text, "");
        Assert.False(mod.Repository.Valid);
        Assert.Equal(Localization.T("shaders.bad_repository"), mod.Repository.Error);
    }

    [Fact]
    public void Repository_TakesItsAddressOrOwnerAndName()
    {
        // The scheme, the www prefix, the .git suffix and the trailing slash are all stripped,
        // leaving the owner and the name.
        Assert.True(ShaderRepository.TryParse("https://www.github.com/owner/name.git/", out var owner, out var name));
        Assert.Equal(("owner", "name"), (owner, name));
    }
}
