using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace ZalriVel.ImGui;

/// <summary>
/// Download and cache for one shader repository on github.com.
///
/// Nothing is installed from this repository automatically: the catalog lists what is there,
/// the user picks what to install, and .slangp files get their include chain downloaded so
/// the preset keeps working on its own.
/// </summary>
internal sealed class ShaderRepository
{
    private static readonly HttpClient Http = CreateClient();

    //how many files of one install are downloaded at the same time
    private const int Downloads = 6;

    private const string CatalogFolder = ".catalog";

    //images are copied as they are; text files are read for the files they include
    private static readonly string[] Binary = [".png", ".jpg", ".jpeg", ".bmp", ".tga", ".gif"];
    private static readonly string[] Text = [".slangp", ".params", ".slang", ".h", ".inc", ".glsl", ".hlsl", ".fx", ".fxh"];

    private readonly ShaderLibrary library;
    private CancellationTokenSource cancel = new();
    private IReadOnlyList<CatalogEntry> entries = Array.Empty<CatalogEntry>();
    private IReadOnlyList<string> categories = Array.Empty<string>();

    /// <summary>
    /// Written by background tasks and read by the UI thread.
    /// </summary>
    private volatile bool busy;
    /// <summary>
    /// Each background task captures this and drops its result when it has changed, so a fetch
    /// started for an earlier repository never publishes into the current one.
    /// </summary>
    private int generation;

    //value is how many files of this shader arrived, for the UI
    private readonly ConcurrentDictionary<string, string> installing = new(StringComparer.Ordinal);

    public string Owner { get; private set; } = "";
    public string Name { get; private set; } = "";
    public string Branch { get; private set; } = "";

    public ShaderRepository(ShaderLibrary library) => this.library = library;

    /// <summary>True when Owner/Name point at a repository.</summary>
    public bool Valid { get; private set; }

    public bool Busy => busy;

    /// <summary>The catalog did not fit one request.</summary>
    public bool Truncated { get; private set; }

    public DateTime? Fetched { get; private set; }
    public string? Error { get; private set; }
    public string? Status { get; private set; }

    /// <summary>Bumps whenever the catalog changes, so the UI can refilter without comparing lists.</summary>
    public int Version { get; private set; }

    public IReadOnlyList<CatalogEntry> Entries => entries;
    public IReadOnlyList<string> Categories => categories;

    /// <summary>owner/name, for the UI.</summary>
    public string Label => Valid ? $"{Owner}/{Name}" : "";

    /// <summary>
    /// Splits https://github.com/owner/name, github.com/owner/name or owner/name. Anything carrying another
    /// host is refused outright: GitHub is the only place this reads from.
    /// </summary>
    public static bool TryParse(string text, out string owner, out string name)
    {
        name = owner = "";

        var value = text.Trim();
        foreach (var scheme in new[] { "https://", "http://" })
        {
            if (value.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
                value = value[scheme.Length..];
        }

        if (value.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
            value = value[4..];

        // "github.com/" is 11 characters; any other value containing a dot is taken as another
        // host and refused.
        if (value.StartsWith("github.com/", StringComparison.OrdinalIgnoreCase))
            value = value[11..];
        else if (value.Contains('.'))
            return false;

        var parts = value.Trim('/').Split('/');
        if (parts.Length < 2 || parts[0].Length == 0 || parts[1].Length == 0)
            return false;

        owner = parts[0];
        // "name.git" becomes "name"; a bare ".git" leaves an empty name and fails.
        name = parts[1].EndsWith(".git", StringComparison.OrdinalIgnoreCase) ? parts[1][..^4] : parts[1];
        return name.Length > 0;
    }

    public void Configure(string url, string branch)
    {
        // Runs first, so work still in flight for the previous repository is cancelled and its
        // generation no longer matches.
        Cancel();

        Valid = TryParse(url, out var owner, out var name);
        Owner = owner;
        Name = name;
        Branch = branch;
        Error = Valid ? null : Runtime.Host.Window.Localization.T("shaders.bad_repository");
        Status = null;
        Fetched = null;
        Truncated = false;
        // Clears the list and bumps Version even when the cache is loaded next, so the UI never
        // shows the previous repository's presets.
        Publish([]);

        if (Valid)
            LoadCache();
    }

    /// <summary>Stops whatever the last repository was doing and forgets about it.</summary>
    public void Cancel()
    {
        cancel.Cancel();
        cancel = new();
        installing.Clear();
        busy = false;
        // Invalidates every task started before this call.
        generation++;
    }

    public void EnsureLoaded()
    {
        // Error must be null so a failed fetch is not retried on every call; only an explicit
        // Refresh tries again.
        if (Valid && entries.Count == 0 && !busy && Error is null)
            Refresh();
    }

    public void Refresh()
    {
        if (!Valid || busy)
            return;

        busy = true;
        Error = null;
        var token = cancel.Token;
        var expected = generation;

        _ = Task.Run(async () =>
        {
            try
            {
                var found = await FetchCatalog(token);
                // Configure or Cancel ran while this was fetching; the result belongs to a
                // repository no longer shown.
                if (expected != generation)
                    return;

                Publish(found);
                Fetched = DateTime.Now;
                SaveCache(found);
            }
            catch (Exception ex) when (!token.IsCancellationRequested)
            {
                if (expected == generation)
                    Error = ex.Message;
            }
            finally
            {
                // Cancel has already cleared busy, and a newer Refresh may have set it again, so
                // only the task of the current generation clears it.
                if (expected == generation)
                    busy = false;
            }
        }, token);
    }

    /// <summary>Where an entry is installed, relative to library.Root.</summary>
    public string LocalRelative(CatalogEntry entry) => $"{Owner}/{Name}/{entry.Path}";

    public bool IsInstalled(CatalogEntry entry) => library.Contains(LocalRelative(entry));

    /// <summary>Files already downloaded for this entry, or null when it is not installing.</summary>
    public string? Progress(CatalogEntry entry) => installing.TryGetValue(entry.Path, out var count) ? count : null;

    public void Install(CatalogEntry entry)
    {
        // TryAdd makes a second Install of the same preset a no-op while the first runs, and "0"
        // shows progress right away.
        if (!Valid || !Allowed(entry.Path) || !installing.TryAdd(entry.Path, "0"))
            return;

        var token = cancel.Token;

        _ = Task.Run(async () =>
        {
            try
            {
                await InstallAsync(entry, token);
                library.Refresh();
                Status = Runtime.Host.Window.Localization.T("shaders.installed_ok", entry.Name);
            }
            catch (Exception ex) when (!token.IsCancellationRequested)
            {
                Status = Runtime.Host.Window.Localization.T("shaders.install_failed", entry.Name, ex.Message);
                Console.Error.WriteLine($"[Shaders] {Status}");
            }
            finally
            {
                // Removing the entry clears the progress shown, whether the install succeeded,
                // failed or was cancelled.
                installing.TryRemove(entry.Path, out _);
            }
        }, token);
    }

    /// <summary>
    /// Downloads the preset and everything it includes, transitively, and only then writes the files
    /// under Owner/Name.
    /// </summary>
    private async Task InstallAsync(CatalogEntry entry, CancellationToken token)
    {
        var files = new Dictionary<string, byte[]>(StringComparer.Ordinal);
        var requested = new HashSet<string>(StringComparer.Ordinal);
        var pending = new List<string> { entry.Path };
        // Shared by all rounds, so at most Downloads requests run at once for this install.
        var gate = new SemaphoreSlim(Downloads);

        try
        {
            while (pending.Count > 0)
            {
                //each file is requested once, and no more than Downloads at a time
                var wanted = pending.Where(path => !files.ContainsKey(path) && requested.Add(path))
                    .Distinct(StringComparer.Ordinal)
                    .ToList();
                // Reset before the round runs, so references found in this round are fetched in
                // the next one, breadth first, until a round finds nothing new.
                pending = [];

                var downloads = wanted.Select(async path =>
                {
                    await gate.WaitAsync(token);
                    // Only the preset itself must exist; a missing include is skipped, but any
                    // other failure aborts the install before anything is written.
                    try { return (path, bytes: await Download(path, path == entry.Path, token)); }
                    finally { gate.Release(); }
                });

                foreach (var (path, bytes) in await Task.WhenAll(downloads))
                {
                    if (bytes is null)
                        continue;

                    files[path] = bytes;
                    installing[entry.Path] = files.Count.ToString();

                    //images include nothing; only text files are read for references
                    if (Binary.Contains(Path.GetExtension(path).ToLowerInvariant()))
                        continue;

                    // References are relative to the including file's folder:
                    // "crt/shaders/a.slang" gives "crt/shaders", a root-level file gives "".
                    var directory = path.Contains('/') ? path[..path.LastIndexOf('/')] : "";
                    foreach (var reference in PostFx.References(path, Encoding.UTF8.GetString(bytes)))
                    {
                        var resolved = Combine(directory, reference);
                        if (resolved is not null && !files.ContainsKey(resolved) && Allowed(resolved))
                            pending.Add(resolved);
                    }
                }
            }

            //the requested preset goes down last so an install that stops halfway leaves nothing the
            //library would mistake for a working shader
            var root = Path.GetFullPath(Path.Combine(library.Root, Owner, Name));
            // The trailing separator keeps a sibling folder such as "name2" from passing the check
            // for "name".
            var prefix = Path.EndsInDirectorySeparator(root) ? root : root + Path.DirectorySeparatorChar;
            // false orders before true, so the requested preset is written after every file it
            // includes.
            foreach (var (path, bytes) in files.OrderBy(f => f.Key == entry.Path))
            {
                token.ThrowIfCancellationRequested();
                var destination = Path.GetFullPath(Path.Combine(root, path.Replace('/', Path.DirectorySeparatorChar)));
                // Combine already refuses paths that climb above the repository; this also covers
                // anything GetFullPath resolves outside Owner/Name.
                if (!destination.StartsWith(prefix, StringComparison.Ordinal))
                    throw new IOException($"{path} lies outside {Owner}/{Name}");
                Directory.CreateDirectory(Path.GetDirectoryName(destination)!);
                await File.WriteAllBytesAsync(destination, bytes, token);
            }
        }
        finally
        {
            // Safe here because every download of every round has been awaited.
            gate.Dispose();
        }
    }

    /// <summary>Only shader files get written: no controller configs, readmes or code from an arbitrary repository.</summary>
    private static bool Allowed(string path)
    {
        var extension = Path.GetExtension(path).ToLowerInvariant();
        if (Binary.Contains(extension) || Text.Contains(extension))
            return true;

        Console.Error.WriteLine($"[Shaders] {path} is not a shader file, skipping");
        return false;
    }

    /// <summary>Resolves a reference inside a preset; null when it would escape the repository.</summary>
    private static string? Combine(string directory, string reference)
    {
        var parts = new List<string>();

        if (directory.Length > 0)
            parts.AddRange(directory.Split('/'));

        // Example: directory "crt/shaders" and reference "..\lut/a.png" give "crt/lut/a.png"; a
        // ".." with nothing left to remove returns null, and so does an empty result.
        foreach (var part in reference.Replace('\\', '/').Split('/'))
        {
            if (part == "." || part.Length == 0)
                continue;

            if (part == "..")
            {
                if (parts.Count == 0)
                    return null;
                parts.RemoveAt(parts.Count - 1);
            }
            else
            {
                parts.Add(part);
            }
        }

        return parts.Count > 0 ? string.Join('/', parts) : null;
    }

    /// <summary>
    /// null when the file does not exist and is not required.
    /// </summary>
    private async Task<byte[]?> Download(string path, bool required, CancellationToken token)
    {
        //each segment of the path is escaped on its own
        var escaped = string.Join('/', path.Split('/').Select(Uri.EscapeDataString));
        var url = $"{RawBase}/{Owner}/{Name}/{Ref()}/{escaped}";

        using var response = await Http.GetAsync(url, token);
        if (response.StatusCode == HttpStatusCode.NotFound && !required)
        {
            Console.Error.WriteLine($"[Shaders] {path} not found, skipping");
            return null;
        }
        if (!response.IsSuccessStatusCode)
            throw new HttpRequestException($"{path}: {(int)response.StatusCode}");
        return await response.Content.ReadAsByteArrayAsync(token);
    }

    private async Task<List<CatalogEntry>> FetchCatalog(CancellationToken token)
    {
        //recursive=1 returns the whole tree in one request; github rate-limits unauthenticated requests,
        //which is why this never refetches on a timer
        var url = $"{ApiBase}/repos/{Owner}/{Name}/git/trees/{Uri.EscapeDataString(Ref())}?recursive=1";

        using var response = await Http.GetAsync(url, token);
        if (!response.IsSuccessStatusCode)
            throw new HttpRequestException($"{Owner}/{Name}: {(int)response.StatusCode} {response.ReasonPhrase}");

        await using var stream = await response.Content.ReadAsStreamAsync(token);
        using var document = await JsonDocument.ParseAsync(stream, cancellationToken: token);

        var root = document.RootElement;
        Truncated = root.TryGetProperty("truncated", out var cut) && cut.ValueKind == JsonValueKind.True;

        var found = new List<CatalogEntry>();
        foreach (var item in root.GetProperty("tree").EnumerateArray())
        {
            // Folders appear as "tree" items and are skipped.
            if (item.GetProperty("type").GetString() != "blob")
                continue;

            var path = item.GetProperty("path").GetString();
            if (path is not null && path.EndsWith(".slangp", StringComparison.OrdinalIgnoreCase))
                found.Add(Entry(path));
        }

        return found;
    }

    /// <summary>
    /// Example: "crt/shaders/crt-x.slangp" gives name "crt-x", category "crt" and folder
    /// "crt/shaders"; a root-level preset gets "" for both.
    /// </summary>
    private static CatalogEntry Entry(string path)
    {
        var slash = path.LastIndexOf('/');
        var folder = slash < 0 ? "" : path[..slash];
        var category = slash < 0 ? "" : path[..path.IndexOf('/')];
        return new(path, Path.GetFileNameWithoutExtension(path), category, folder);
    }

    private void Publish(List<CatalogEntry> found)
    {
        found.Sort((a, b) => string.Compare(a.Path, b.Path, StringComparison.OrdinalIgnoreCase));

        entries = found;
        // Root-level presets have no category and are left out; duplicates are removed ordinally
        // but the list is ordered ignoring case.
        categories = found.Select(e => e.Category).Where(c => c.Length > 0).Distinct(StringComparer.Ordinal)
            .OrderBy(c => c, StringComparer.OrdinalIgnoreCase).ToList();
        Version++;
    }

    /// <summary>
    /// "HEAD" lets github resolve the repository's default branch when none is configured.
    /// </summary>
    private string Ref() => string.IsNullOrWhiteSpace(Branch) ? "HEAD" : Branch;

    // The hosts are settings, so a run can read the catalog from a server on this machine.
    private static string ApiBase => Runtime.Config.Settings.Get("mods.shaders.api", "https://api.github.com");
    private static string RawBase => Runtime.Config.Settings.Get("mods.shaders.raw", "https://raw.githubusercontent.com");

    private string CachePath()
    {
        // Characters other than letters, digits, '-' and '.' become '_', so owner "a", name "b" on
        // the default branch give "a_b_HEAD.json", and each branch keeps its own file.
        var key = string.Join('_', new[] { Owner, Name, Ref() }
            .Select(part => new string(part.Select(c => char.IsLetterOrDigit(c) || c is '-' or '.' ? c : '_').ToArray())));
        return Path.Combine(library.Root, CatalogFolder, key + ".json");
    }

    private void LoadCache()
    {
        try
        {
            var path = CachePath();
            if (!File.Exists(path))
                return;

            // A missing or unreadable cache only leaves the catalog empty, which EnsureLoaded then
            // fetches.
            using var document = JsonDocument.Parse(File.ReadAllText(path));
            var root = document.RootElement;
            var found = root.GetProperty("presets").EnumerateArray()
                .Select(p => p.GetString()).Where(p => !string.IsNullOrEmpty(p)).Select(p => Entry(p!)).ToList();
            Truncated = root.TryGetProperty("truncated", out var cut) && cut.GetBoolean();
            if (root.TryGetProperty("fetched", out var when) && when.TryGetDateTime(out var timestamp))
                Fetched = timestamp;
            Publish(found);
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine($"[Shaders] failed to read the catalog cache: {ex.Message}");
        }
    }

    private void SaveCache(List<CatalogEntry> found)
    {
        try
        {
            var path = CachePath();
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            File.WriteAllText(path, JsonSerializer.Serialize(new
            {
                fetched = DateTime.Now,
                truncated = Truncated,
                presets = found.Select(e => e.Path),
            }));
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine($"[Shaders] failed to save the catalog cache: {ex.Message}");
        }
    }

    /// <summary>github.com requires a User-Agent.</summary>
    private static HttpClient CreateClient()
    {
        // GetAsync buffers the whole body by default, so the 60 seconds cover reading it too.
        var http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        http.DefaultRequestHeaders.UserAgent.ParseAdd("ZalriVel-Shaders/1.0");
        return http;
    }
}
