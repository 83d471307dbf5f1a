/// <summary>
/// One <c>#pragma parameter</c> of a preset's shaders: its name, its description, the preset's
/// default, its range and step, and the value the pass uses now.
/// </summary>
public sealed class SlangParameter(string name, string description, float @default, float min, float max, float step)
{
    public string Name { get; } = name;
    public string Description { get; } = description;
    public float Default { get; internal set; } = @default;
    public float Min { get; } = min;
    public float Max { get; } = max;
    public float Step { get; } = step;
    public float Value { get; internal set; } = @default;
}
