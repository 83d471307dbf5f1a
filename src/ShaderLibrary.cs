/// <summary>
/// The presets installed on this machine: every .slangp file under <see cref="Root"/>, found again
/// by each <see cref="Refresh"/>. Folders whose name starts with a dot (the catalog cache) are skipped.
/// </summary>
internal sealed class ShaderLibrary(string root)
{
    private readonly object gate = new();
    private IReadOnlyList<InstalledPreset> presets = [];
    private HashSet<string> relatives = new(StringComparer.Ordinal);
    private int version;

    public string Root { get; } = root;

    /// <summary>Bumps on every refresh, so the UI can refilter without comparing lists.</summary>
    public int Version => Volatile.Read(ref version);

    public IReadOnlyList<InstalledPreset> Presets => presets;

    /// <summary>The file of a preset, from its '/'-separated path under the root.</summary>
    public string FullPath(string relative) => Path.Combine(Root, relative.Replace('/', Path.DirectorySeparatorChar));

    public bool Contains(string relative) => relatives.Contains(relative);

    /// <summary>Scans the root again; a missing root holds no presets.</summary>
    public void Refresh()
    {
        lock (gate)
        {
            var found = new List<InstalledPreset>();
            if (Directory.Exists(Root)) Scan(Root, found);
            found.Sort((a, b) => string.Compare(a.Relative, b.Relative, StringComparison.OrdinalIgnoreCase));
            relatives = found.Select(p => p.Relative).ToHashSet(StringComparer.Ordinal);
            presets = found;
            Interlocked.Increment(ref version);
        }
    }

    /// <summary>Deletes a preset's file; the files it includes stay, as other presets may share them.</summary>
    public void Remove(string relative)
    {
        var path = FullPath(relative);
        if (File.Exists(path)) File.Delete(path);
        Refresh();
    }

    private void Scan(string folder, List<InstalledPreset> found)
    {
        foreach (var file in Directory.GetFiles(folder, "*.slangp"))
        {
            var relative = Path.GetRelativePath(Root, file).Replace(Path.DirectorySeparatorChar, '/');
            var slash = relative.LastIndexOf('/');
            found.Add(new InstalledPreset(relative, Path.GetFileNameWithoutExtension(file), slash < 0 ? "" : relative[..slash]));
        }
        foreach (var sub in Directory.GetDirectories(folder))
            if (!Path.GetFileName(sub).StartsWith('.')) Scan(sub, found);
    }
}
