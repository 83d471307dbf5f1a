using System.Globalization;
using System.Text.Json;
using ZalriVel.Runtime.Config;

namespace ZalriVel.Runtime.Host.Window;

/// <summary>
/// The UI's strings: one table of key to text per language, read from languages.json beside the
/// program (<c>{ "en": { "key": "text" }, "fr": { … } }</c>) and extended by mods through
/// <see cref="Merge"/>. A key the chosen language lacks falls back to English, then to the key.
/// </summary>
public static class Localization
{
    private const string Fallback = "en";

    /// <summary>The UI's language, as a code of languages.json.</summary>
    public static readonly Option<string> Language = Options.String("ui.language", Fallback);

    private static readonly object gate = new();
    private static Dictionary<string, Dictionary<string, string>>? tables;

    /// <summary>The text of <paramref name="key"/> in the UI's language.</summary>
    public static string T(string key)
    {
        lock (gate)
        {
            var all = Tables;
            if (all.TryGetValue(Language.Value, out var table) && table.TryGetValue(key, out var text)) return text;
            if (all.TryGetValue(Fallback, out table) && table.TryGetValue(key, out text)) return text;
            return key;
        }
    }

    /// <summary>The text of <paramref name="key"/> with {0}, {1} … replaced by <paramref name="args"/>.</summary>
    public static string T(string key, params object?[] args) => string.Format(CultureInfo.CurrentCulture, T(key), args);

    /// <summary>Adds the strings of a languages.json text to the tables; its keys replace those already there.</summary>
    public static void Merge(string json)
    {
        var incoming = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(json)
                       ?? throw new InvalidDataException("languages.json holds no object");
        lock (gate)
        {
            var all = Tables;
            foreach (var (language, strings) in incoming)
            {
                if (!all.TryGetValue(language, out var table)) all[language] = table = new(StringComparer.Ordinal);
                foreach (var (key, text) in strings) table[key] = text;
            }
        }
    }

    /// <summary>The builtin tables, read on first use; a missing file leaves every key as its own text.</summary>
    private static Dictionary<string, Dictionary<string, string>> Tables
    {
        get
        {
            if (tables != null) return tables;
            tables = new(StringComparer.Ordinal);
            var path = Path.Combine(AppContext.BaseDirectory, "languages.json");
            if (!File.Exists(path)) return tables;
            try
            {
                foreach (var (language, strings) in JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(path))!)
                    tables[language] = new(strings, StringComparer.Ordinal);
            }
            catch (Exception e) { Console.Error.WriteLine($"[ui] {path}: {e.Message}"); }
            return tables;
        }
    }
}
