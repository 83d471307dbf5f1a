using System.Reflection;
using System.Runtime.Loader;

namespace ZalriVel.Runtime.Modding;

/// <summary>
/// Finds and loads mods: the <see cref="IMod"/> classes built into the program, and script
/// assemblies (.dll files holding IMod classes) that a feature loads from a folder under its own
/// owner name and can unload again.
/// </summary>
public static class ModLoader
{
    private static readonly List<LoadedMod> loaded = [];
    private static readonly Dictionary<string, (AssemblyLoadContext Context, List<LoadedMod> Mods)> scripts = new();

    /// <summary>The folder that holds each mod's files, as mods/&lt;id&gt; beside the working directory.</summary>
    public static string ModsRoot { get; set; } = "mods";

    public static IReadOnlyList<LoadedMod> LoadedMods => loaded;

    /// <summary>Creates and loads every IMod class built into the program, once.</summary>
    public static void LoadAll()
    {
        if (loaded.Count > 0) return;
        foreach (var type in ModTypes(typeof(ModLoader).Assembly))
            Load(type, null);
    }

    /// <summary>Unloads the scripts <paramref name="owner"/> loaded before, then loads the assemblies in <paramref name="folder"/>.</summary>
    public static void LoadScripts(string owner, string folder)
    {
        UnloadScripts(owner);
        if (!Directory.Exists(folder)) return;
        var context = new AssemblyLoadContext("scripts:" + owner, isCollectible: true);
        var mods = new List<LoadedMod>();
        scripts[owner] = (context, mods);
        foreach (var dll in Directory.GetFiles(folder, "*.dll").Order(StringComparer.Ordinal))
        {
            var assembly = context.LoadFromAssemblyPath(Path.GetFullPath(dll));
            foreach (var type in ModTypes(assembly))
                if (Load(type, Path.GetFullPath(folder)) is { } mod) mods.Add(mod);
        }
    }

    /// <summary>Unloads the scripts loaded for <paramref name="owner"/>, if any.</summary>
    public static void UnloadScripts(string owner)
    {
        if (!scripts.Remove(owner, out var entry)) return;
        foreach (var mod in entry.Mods)
        {
            loaded.Remove(mod);
            try { mod.Mod.OnUnload(); }
            catch (Exception e) { Console.Error.WriteLine($"[mods] {mod.Id} failed to unload: {e.Message}"); }
        }
        entry.Context.Unload();
    }

    private static IEnumerable<Type> ModTypes(Assembly assembly) =>
        assembly.GetTypes()
            .Where(t => typeof(IMod).IsAssignableFrom(t) && t is { IsClass: true, IsAbstract: false })
            .OrderBy(t => t.FullName, StringComparer.Ordinal);

    private static LoadedMod? Load(Type type, string? folder)
    {
        var id = Id(type);
        var source = folder ?? Path.GetFullPath(Path.Combine(ModsRoot, id));
        var mod = new LoadedMod(id, Directory.Exists(source) ? source : null, (IMod)Activator.CreateInstance(type)!);
        // Listed before OnLoad, so the mod can find its own entry while it loads.
        loaded.Add(mod);
        try
        {
            mod.Mod.OnLoad();
            Console.WriteLine($"[mods] loaded {id}");
            return mod;
        }
        catch (Exception e)
        {
            loaded.Remove(mod);
            Console.Error.WriteLine($"[mods] {id} failed to load: {e.Message}");
            return null;
        }
    }

    /// <summary>A mod's id is its ModId constant when it declares one, else its class name in lower case.</summary>
    private static string Id(Type type) =>
        type.GetField("ModId", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.GetRawConstantValue() as string
        ?? type.Name.ToLowerInvariant();
}
