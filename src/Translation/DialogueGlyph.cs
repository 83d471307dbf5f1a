namespace Recompiled.Translation;

/// <summary>
/// One dialogue glyph: Width x Height level indices (0..8, row by row) in Pixels, drawn X pixels
/// right and Y rows down from the pen, which then moves Advance pixels.
/// </summary>
internal sealed record DialogueGlyph(int Width, int Height, int Advance, int X, int Y, byte[] Pixels);
