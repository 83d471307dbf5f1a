// STAND-IN: the texture-replacement store belongs to the renderer, outside code that can't be had
// here. This one keeps only the bookkeeping: which folders each owner has loaded, at what priority,
// and the image files found in them. No pixels are read or drawn.
namespace Recompiled.Translation;

public sealed class AssetReplacerManager
{
    public static AssetReplacerManager Instance { get; } = new();

    public sealed record TextureFolder(string Owner, string Folder, int Priority, IReadOnlyList<string> Files);

    private readonly Dictionary<string, TextureFolder> _folders = new();

    /// <summary>Loads an owner's folder, replacing the one it had loaded before.</summary>
    public void LoadTextureFolder(string owner, string folder, int priority)
    {
        var files = Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories)
            .Where(f => Path.GetExtension(f).ToLowerInvariant() is ".png" or ".dds" or ".bmp" or ".tga" or ".jpg")
            .OrderBy(f => f, StringComparer.Ordinal).ToList();
        _folders[owner] = new TextureFolder(owner, folder, priority, files);
    }

    public void UnloadTextureFolder(string owner) => _folders.Remove(owner);
}
