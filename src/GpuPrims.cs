namespace Recompiled;

/// <summary>
/// Sprites the program adds to the game's frame. An image is kept as RGBA beside VRAM (VRAM's
/// 16-bit texels hold no alpha ramp); a sprite places one, stretched, at VRAM coordinates of the
/// buffer being drawn and is linked to an entry of the game's ordering table, so whoever draws that
/// table draws the sprite at its place in the game's order.
/// </summary>
public static class GpuPrims
{
    public sealed record Image(int Width, int Height, byte[] Rgba);

    public readonly record struct QueuedSprite(uint Table, int Order, int Image, int X, int Y, int Width, int Height, bool Modulate);

    private static readonly List<Image> images = [];
    private static readonly List<QueuedSprite> sprites = [];
    private static uint table;

    public static IReadOnlyList<Image> Images => images;

    /// <summary>The sprites queued for each ordering table, in the order they were added.</summary>
    public static IReadOnlyList<QueuedSprite> Sprites => sprites;

    /// <summary>
    /// Makes the table at <paramref name="address"/> (of <paramref name="size"/> entries) the one
    /// later sprites go into. The sprites still queued for it belong to the frame drawn last time
    /// this buffer was used, so they are dropped.
    /// </summary>
    public static void SetOrderingTable(uint address, int size)
    {
        table = address;
        sprites.RemoveAll(s => s.Table == address);
    }

    /// <summary>Keeps an RGBA image of <paramref name="width"/> by <paramref name="height"/>; returns its id, or -1 when the size does not match the bytes.</summary>
    public static int RegisterImage(ReadOnlySpan<byte> rgba, int width, int height)
    {
        if (width <= 0 || height <= 0 || rgba.Length != width * height * 4) return -1;
        images.Add(new Image(width, height, rgba.ToArray()));
        return images.Count - 1;
    }

    /// <summary>
    /// Queues image <paramref name="image"/> stretched over the rectangle at the table's entry
    /// <paramref name="order"/>. <paramref name="modulate"/> marks an image whose alpha is to be
    /// blended over what lies beneath (the fades); without it the image is drawn as it is.
    /// </summary>
    public static void Sprite(int order, int image, int x, int y, int w, int h, bool modulate = false) =>
        sprites.Add(new QueuedSprite(table, order, image, x, y, w, h, modulate));
}
