namespace ZalriVel.Runtime.Host.Window;

/// <summary>The look of the host's UI.</summary>
public static class Theme
{
    /// <summary>How much the UI is scaled from its 96-dpi sizes; the host sets it from the display.</summary>
    public static float Scale { get; set; } = 1f;
}
