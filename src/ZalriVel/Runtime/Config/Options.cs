namespace ZalriVel.Runtime.Config;

/// <summary>Declares the typed options the program keeps in <see cref="Settings"/>.</summary>
public static class Options
{
    public static Option<bool> Bool(string key, bool fallback) => new(key, fallback);
    public static Option<int> Int(string key, int fallback) => new(key, fallback);
    public static Option<string> String(string key, string fallback) => new(key, fallback);
    public static Option<T> Enum<T>(string key, T fallback) where T : struct, System.Enum => new(key, fallback);
}

/// <summary>
/// One setting with a key and a default. <see cref="Value"/> reads the settings file's value (the
/// default when none is stored) and writing it saves the file.
/// </summary>
public sealed class Option<T>
{
    private Func<T, T>? normalize;

    public Option(string key, T fallback)
    {
        Key = key;
        Default = fallback;
    }

    public string Key { get; }
    public T Default { get; }

    public T Value
    {
        get
        {
            var value = Settings.Get(Key, Default);
            return normalize == null ? value : normalize(value);
        }
        set => Settings.Set(Key, value);
    }

    /// <summary>Makes every read pass through <paramref name="rule"/>; the stored value is left as it was.</summary>
    public Option<T> Normalized(Func<T, T> rule)
    {
        normalize = rule;
        return this;
    }

    public void Reset() => Settings.Remove(Key);

    public static implicit operator T(Option<T> option) => option.Value;
}
