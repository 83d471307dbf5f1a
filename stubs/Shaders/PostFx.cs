// STAND-IN: the post-processing renderer, which runs a slang preset's passes on the GPU over the
// final image, can't be had here (no GPU, no shader compiler). This stand-in does the renderer's
// work short of the pixels: it reads a preset and every file it names (#reference presets, the
// passes' .slang files and their #includes), collects the passes' #pragma parameter lines with
// the preset's own values over them, and keeps the values the player sets. It draws nothing.
using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>The post-processing pass over the final image: the preset loaded, its parameters, and the native-input switch.</summary>
public static partial class PostFx
{
    private static readonly string[] PresetExtensions = [".slangp", ".params"];

    private static List<SlangParameter> parameters = [];

    /// <summary>True feeds the pass the console's own resolution; false the image after the host's scaling.</summary>
    public static bool NativeInput { get; set; } = true;

    /// <summary>The preset file loaded (or that failed to load), null when none is.</summary>
    public static string? Path { get; private set; }

    /// <summary>The loaded preset's name, null when none is loaded.</summary>
    public static string? Name { get; private set; }

    /// <summary>Why the last load failed, null when it did not.</summary>
    public static string? Error { get; private set; }

    public static IReadOnlyList<SlangParameter> Parameters => parameters;

    /// <summary>Loads a preset; false (with <see cref="Error"/>) when one of its files is missing or malformed.</summary>
    public static bool Load(string path)
    {
        Clear();
        Path = path;
        try
        {
            var values = new Dictionary<string, string>(StringComparer.Ordinal);
            var passes = new List<string>();
            ReadPreset(System.IO.Path.GetFullPath(path), values, passes, []);

            var found = new List<SlangParameter>();
            foreach (var pass in passes) ReadParameters(pass, found, []);
            // The preset's own value of a parameter replaces the shader's default.
            foreach (var parameter in found)
                if (values.TryGetValue(parameter.Name, out var text)) parameter.Default = parameter.Value = Number(text);
            parameters = found;
            Name = System.IO.Path.GetFileNameWithoutExtension(path);
            return true;
        }
        catch (Exception e) when (e is IOException or InvalidDataException or FormatException or UnauthorizedAccessException)
        {
            Error = e.Message;
            return false;
        }
    }

    /// <summary>Drops the preset: the image goes out untouched.</summary>
    public static void Clear()
    {
        parameters = [];
        Path = Name = Error = null;
    }

    public static void SetParam(string name, float value)
    {
        var parameter = parameters.Find(p => p.Name == name);
        if (parameter != null) parameter.Value = value;
    }

    /// <summary>Sets the parameters named in <paramref name="values"/>; names the preset lacks are ignored.</summary>
    public static void SetParams(IReadOnlyDictionary<string, float> values)
    {
        foreach (var (name, value) in values) SetParam(name, value);
    }

    public static void ResetParams()
    {
        foreach (var parameter in parameters) parameter.Value = parameter.Default;
    }

    /// <summary>
    /// The files <paramref name="text"/> (the file at <paramref name="path"/>) names, as written:
    /// a preset's #reference presets, passes and textures; a shader's #includes.
    /// </summary>
    public static IEnumerable<string> References(string path, string text)
    {
        var extension = System.IO.Path.GetExtension(path).ToLowerInvariant();
        if (!PresetExtensions.Contains(extension))
        {
            foreach (Match include in IncludeLine().Matches(text)) yield return include.Groups[1].Value;
            yield break;
        }

        var values = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var line in text.Split('\n'))
        {
            if (ReferenceLine().Match(line) is { Success: true } reference) yield return reference.Groups[1].Value;
            else if (KeyValue(line) is (var key, var value)) values[key] = value;
        }
        foreach (var (key, value) in values)
            if (ShaderKey().IsMatch(key)) yield return value;
        if (values.TryGetValue("textures", out var textures))
            foreach (var name in textures.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                if (values.TryGetValue(name, out var file)) yield return file;
    }

    /// <summary>Reads a preset and the presets it references: the referencing preset's values win, and its passes replace theirs.</summary>
    private static void ReadPreset(string file, Dictionary<string, string> values, List<string> passes, HashSet<string> seen)
    {
        if (!seen.Add(file)) throw new InvalidDataException($"{System.IO.Path.GetFileName(file)}: #reference loops back to itself");
        var directory = System.IO.Path.GetDirectoryName(file)!;
        var own = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var line in ReadAll(file).Split('\n'))
        {
            if (ReferenceLine().Match(line) is { Success: true } reference)
                ReadPreset(System.IO.Path.GetFullPath(System.IO.Path.Combine(directory, reference.Groups[1].Value)), values, passes, seen);
            else if (KeyValue(line) is (var key, var value))
                own[key] = value;
        }
        foreach (var (key, value) in own) values[key] = value;

        if (!own.TryGetValue("shaders", out var count)) return;
        passes.Clear();
        int total = int.Parse(count, CultureInfo.InvariantCulture);
        for (int i = 0; i < total; i++)
        {
            if (!own.TryGetValue("shader" + i, out var pass))
                throw new InvalidDataException($"{System.IO.Path.GetFileName(file)}: shader{i} is missing");
            passes.Add(System.IO.Path.GetFullPath(System.IO.Path.Combine(directory, pass)));
        }
    }

    /// <summary>Collects the #pragma parameter lines of a shader and of the files it includes; the first of each name counts.</summary>
    private static void ReadParameters(string file, List<SlangParameter> found, HashSet<string> seen)
    {
        if (!seen.Add(file)) return;
        var directory = System.IO.Path.GetDirectoryName(file)!;
        foreach (var line in ReadAll(file).Split('\n'))
        {
            if (IncludeLine().Match(line) is { Success: true } include)
            {
                ReadParameters(System.IO.Path.GetFullPath(System.IO.Path.Combine(directory, include.Groups[1].Value)), found, seen);
                continue;
            }
            var pragma = ParameterLine().Match(line);
            if (!pragma.Success || found.Exists(p => p.Name == pragma.Groups[1].Value)) continue;
            var numbers = pragma.Groups[3].Value.Split([' ', '\t'], StringSplitOptions.RemoveEmptyEntries).Select(Number).ToArray();
            if (numbers.Length < 3)
                throw new InvalidDataException($"{System.IO.Path.GetFileName(file)}: #pragma parameter {pragma.Groups[1].Value} lacks its range");
            // Without a step, the range is walked in tenths.
            float step = numbers.Length > 3 ? numbers[3] : 0.1f * (numbers[2] - numbers[1]);
            found.Add(new SlangParameter(pragma.Groups[1].Value, pragma.Groups[2].Value, numbers[0], numbers[1], numbers[2], step));
        }
    }

    private static string ReadAll(string file) =>
        File.Exists(file) ? File.ReadAllText(file) : throw new FileNotFoundException($"{file}: file not found", file);

    /// <summary>A preset line "key = value" (the value's quotes dropped), null for blanks and comments.</summary>
    private static (string Key, string Value)? KeyValue(string line)
    {
        var text = line.Trim();
        if (text.Length == 0 || text.StartsWith('#') || text.StartsWith("//")) return null;
        int equals = text.IndexOf('=');
        if (equals <= 0) return null;
        return (text[..equals].Trim(), text[(equals + 1)..].Trim().Trim('"'));
    }

    private static float Number(string text) => float.Parse(text.Trim().Trim('"'), NumberStyles.Float, CultureInfo.InvariantCulture);

    [GeneratedRegex("""^\s*#reference\s+"([^"]+)"\s*$""")]
    private static partial Regex ReferenceLine();

    [GeneratedRegex("""^\s*#include\s+"([^"]+)"\s*$""", RegexOptions.Multiline)]
    private static partial Regex IncludeLine();

    [GeneratedRegex("""^\s*#pragma\s+parameter\s+(\w+)\s+"([^"]*)"\s+(.*?)\s*$""")]
    private static partial Regex ParameterLine();

    [GeneratedRegex(@"^shader\d+$")]
    private static partial Regex ShaderKey();
}
