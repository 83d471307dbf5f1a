namespace Recompiled;

/// <summary>
/// The named regions of VRAM that the game's textures come from, declared once at start by
/// <see cref="TextureSourcesPatch"/>. A name may be declared more than once, for several regions.
/// </summary>
public static class TextureSources
{
    /// <summary>
    /// A region of <paramref name="Width"/> by <paramref name="Height"/> at (X, Y) in VRAM, cut
    /// into cells of CellWidth by CellHeight (0 for none), with the two flags given at declaration.
    /// </summary>
    public sealed record Source(string Name, int X, int Y, int Width, int Height, int CellWidth, int CellHeight,
        bool Flag1, bool Flag2);

    private static readonly List<Source> sources = [];

    public static void Declare(string name, int x, int y, int width, int height, int cellWidth, int cellHeight,
        bool flag1, bool flag2) =>
        sources.Add(new Source(name, x, y, width, height, cellWidth, cellHeight, flag1, flag2));
}
