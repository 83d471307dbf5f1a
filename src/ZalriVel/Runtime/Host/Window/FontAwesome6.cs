namespace ZalriVel.Runtime.Host.Window;

/// <summary>Code points of the Font Awesome 6 icons the UI shows (the icon font is merged into the UI font).</summary>
public static class FontAwesome6
{
    public const string FolderOpen = "\uF07C";
}
