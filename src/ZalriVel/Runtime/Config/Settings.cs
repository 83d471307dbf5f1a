using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace ZalriVel.Runtime.Config;

/// <summary>
/// The program's settings: one JSON object of keyed values, read from <see cref="FilePath"/> on
/// first use and written back whole on every change, so a value set now is there on the next run.
/// </summary>
public static class Settings
{
    private static readonly JsonSerializerOptions json = new()
    {
        WriteIndented = true,
        Converters = { new JsonStringEnumConverter() },
    };

    private static readonly object gate = new();
    private static JsonObject? values;
    private static string filePath = System.IO.Path.Combine(AppContext.BaseDirectory, "settings.json");

    /// <summary>The settings file. Setting it drops what was read, so the next access reads the new file.</summary>
    public static string FilePath
    {
        get => filePath;
        set { lock (gate) { filePath = value; values = null; } }
    }

    /// <summary>Reads the settings file again (a missing file is an empty set of settings).</summary>
    public static void Load(string? path = null)
    {
        lock (gate)
        {
            if (path != null) filePath = path;
            values = File.Exists(filePath)
                ? JsonNode.Parse(File.ReadAllText(filePath)) as JsonObject
                  ?? throw new InvalidDataException($"settings file {filePath} does not hold a JSON object")
                : new JsonObject();
        }
    }

    /// <summary>The stored value under <paramref name="key"/>, or <paramref name="fallback"/> when none is stored.</summary>
    public static T Get<T>(string key, T fallback)
    {
        lock (gate)
        {
            var node = Values[key];
            return node is null ? fallback : node.Deserialize<T>(json)!;
        }
    }

    public static bool Contains(string key)
    {
        lock (gate) return Values.ContainsKey(key);
    }

    public static void Set<T>(string key, T value)
    {
        lock (gate)
        {
            Values[key] = JsonSerializer.SerializeToNode(value, json);
            Save();
        }
    }

    public static void Remove(string key)
    {
        lock (gate)
            if (Values.Remove(key)) Save();
    }

    /// <summary>Writes every setting to <see cref="FilePath"/>.</summary>
    public static void Save()
    {
        lock (gate)
        {
            var directory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filePath));
            if (directory != null) Directory.CreateDirectory(directory);
            File.WriteAllText(filePath, Values.ToJsonString(json));
        }
    }

    private static JsonObject Values
    {
        get
        {
            if (values == null) Load();
            return values!;
        }
    }
}
