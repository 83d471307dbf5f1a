/// <summary>The labels the shaders panel shows for a preset's parameters, from their descriptions.</summary>
internal static class ParameterLabels
{
    // Shaders draw section titles and blank lines with constant parameters such as
    // "=== Scanlines ===" or " ", framed by these characters.
    private static readonly char[] Decoration = [' ', '\t', '=', '-', '*', '#', '_', '~', '[', ']', '|', ':'];

    /// <summary>
    /// Parameter name to label: the trimmed description; for a constant (Max at or below Min) the
    /// description without its framing, so a spacer's label is empty.
    /// </summary>
    public static Dictionary<string, string> Build(IReadOnlyList<SlangParameter> parameters)
    {
        var labels = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var parameter in parameters)
            labels[parameter.Name] = parameter.Max <= parameter.Min
                ? parameter.Description.Trim(Decoration)
                : parameter.Description.Trim();
        return labels;
    }
}
