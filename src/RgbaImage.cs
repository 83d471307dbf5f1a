/*
 * Decodes image bytes, or a file's contents, into an RGBA8 buffer through StbImageSharp. It offers
 * per-pixel reads; the private constructor makes Load the only way to build one.
 */
using System.IO;

using StbImageSharp;

namespace Recompiled;

public readonly record struct RgbaPixel(byte R, byte G, byte B, byte A);

/// <summary>
/// Decoded image in RGBA8, backed by StbImageSharp.
/// </summary>
public sealed class RgbaImage
{
	private RgbaImage(int width, int height, byte[] pixels)
	{
		Width = width;
		Height = height;
		Pixels = pixels;
	}

	public int Width { get; }
	public int Height { get; }
	public byte[] Pixels { get; }

	public RgbaPixel this[int x, int y]
	{
		get
		{
			// Four bytes per pixel, row-major: in a width-10 image, x=2, y=1 gives i = (1*10+2)*4
			// = 48.
			int i = (y * Width + x) * 4;
			return new RgbaPixel(Pixels[i], Pixels[i + 1], Pixels[i + 2], Pixels[i + 3]);
		}
	}

	public static RgbaImage Load(string path) => Load(File.ReadAllBytes(path));

	public static RgbaImage Load(byte[] data)
	{
		ImageResult img = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
		return new RgbaImage(img.Width, img.Height, img.Data);
	}
}
