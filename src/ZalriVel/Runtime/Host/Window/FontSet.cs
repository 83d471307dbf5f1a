namespace ZalriVel.Runtime.Host.Window;

/// <summary>The UI's fonts: the text font with the icon font merged into it, so one string holds both.</summary>
public static class FontSet
{
    /// <summary>An icon followed by a text, as one label.</summary>
    public static string With(string icon, string text) => icon + "  " + text;
}
