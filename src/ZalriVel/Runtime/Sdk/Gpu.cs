namespace ZalriVel.Runtime;

/// <summary>
/// The graphics chip as the program sees it: 1 MB of VRAM (1024x512 16-bit pixels), the GP0
/// command stream with its VRAM transfers (fill, CPU to VRAM, VRAM to CPU, VRAM to VRAM) done for
/// real, the drawing environment, and the GP1 display settings. Drawing commands (polygons, lines,
/// rectangles) are measured and handed whole to <see cref="Drawing"/>.
/// </summary>
public sealed class Gpu
{
    public const int Width = 1024, Height = 512;

    /// <summary>VRAM, row by row: the pixel at (x, y) is Vram[y * 1024 + x].</summary>
    public readonly ushort[] Vram = new ushort[Width * Height];

    /// <summary>Receives each drawing command's words; null draws nothing.</summary>
    public IGpuDrawing? Drawing { get; set; }

    // Drawing environment (GP0 E1..E6).
    public uint DrawMode, TextureWindow, MaskSetting;
    public int AreaLeft, AreaTop, AreaRight, AreaBottom, OffsetX, OffsetY;

    // Display (GP1).
    public bool DisplayEnabled;
    public int DisplayX, DisplayY;
    public uint DisplayMode, HorizontalRange, VerticalRange;

    private readonly List<uint> command = new(16);
    private int expected;           // words the current command needs, or -1 for a polyline
    private int loadX, loadY, loadW, loadH, loadIndex, loadCount;   // CPU to VRAM
    private int storeX, storeY, storeW, storeH, storeIndex, storeCount; // VRAM to CPU
    private uint gpuRead;

    /// <summary>GPUSTAT: always ready for commands, VRAM reads and DMA blocks.</summary>
    public uint Status =>
        0x1C000000u | (storeIndex < storeCount ? 0x08000000u : 0) | (DisplayEnabled ? 0 : 0x00800000u)
        | (DrawMode & 0x7FF) | (MaskSetting & 3) << 11;

    public void WriteGp0(uint word)
    {
        if (loadIndex < loadCount)
        {
            StorePixel(loadIndex++, (ushort)word);
            if (loadIndex < loadCount) StorePixel(loadIndex++, (ushort)(word >> 16));
            return;
        }
        command.Add(word);
        if (command.Count == 1) expected = Length(word);
        if (expected < 0)
        {
            // A polyline ends with a word of the form 0x5xxx5xxx after its first two vertices.
            if (command.Count < 4 || (word & 0xF000F000) != 0x50005000) return;
        }
        else if (command.Count < expected) return;
        Execute();
        command.Clear();
    }

    public void WriteGp1(uint word)
    {
        switch (word >> 24)
        {
            case 0x00: // reset
                command.Clear(); loadCount = loadIndex = storeCount = storeIndex = 0;
                DisplayEnabled = false; DrawMode = TextureWindow = MaskSetting = 0;
                break;
            case 0x01: command.Clear(); loadCount = loadIndex = 0; break;
            case 0x03: DisplayEnabled = (word & 1) == 0; break;
            case 0x05: DisplayX = (int)(word & 0x3FF); DisplayY = (int)(word >> 10 & 0x1FF); break;
            case 0x06: HorizontalRange = word & 0xFFFFFF; break;
            case 0x07: VerticalRange = word & 0xFFFFF; break;
            case 0x08: DisplayMode = word & 0xFF; break;
            case 0x10:
                gpuRead = (word & 7) switch
                {
                    2 => TextureWindow & 0xFFFFF,
                    3 => (uint)(AreaLeft | AreaTop << 10),
                    4 => (uint)(AreaRight | AreaBottom << 10),
                    5 => (uint)(OffsetX & 0x7FF | (OffsetY & 0x7FF) << 11),
                    7 => 2u,
                    _ => gpuRead,
                };
                break;
        }
    }

    /// <summary>GPUREAD: the next two pixels of a VRAM to CPU transfer, or the last GP1(10h) answer.</summary>
    public uint ReadGpuRead()
    {
        if (storeIndex >= storeCount) return gpuRead;
        uint low = LoadPixel(storeIndex++);
        uint high = storeIndex < storeCount ? LoadPixel(storeIndex++) : 0u;
        return gpuRead = low | high << 16;
    }

    // Words a GP0 command takes, counting its first word; -1 for a polyline.
    private static int Length(uint word)
    {
        uint op = word >> 24;
        bool gouraud = (word & 0x10000000) != 0, textured = (word & 0x04000000) != 0;
        switch (op >> 5)
        {
            case 1: // polygon
                int vertices = (word & 0x08000000) != 0 ? 4 : 3;
                return 1 + vertices * (textured ? 2 : 1) + (gouraud ? vertices - 1 : 0);
            case 2: // line
                return (word & 0x08000000) != 0 ? -1 : gouraud ? 4 : 3;
            case 3: // rectangle
                return 2 + (textured ? 1 : 0) + ((op >> 3 & 3) == 0 ? 1 : 0);
            case 4: return 4;  // VRAM to VRAM
            case 5: case 6: return 3; // CPU to VRAM, VRAM to CPU
        }
        return op == 0x02 ? 3 : 1;
    }

    private void Execute()
    {
        uint word = command[0];
        uint op = word >> 24;
        switch (op >> 5)
        {
            case 1: case 2: case 3:
                Drawing?.Draw(this, System.Runtime.InteropServices.CollectionsMarshal.AsSpan(command));
                return;
            case 4:
                MoveImage((int)(command[1] & 0x3FF), (int)(command[1] >> 16 & 0x1FF), (int)(command[2] & 0x3FF),
                    (int)(command[2] >> 16 & 0x1FF), Size(command[3] & 0xFFFF, Width), Size(command[3] >> 16, Height));
                return;
            case 5:
                loadX = (int)(command[1] & 0x3FF); loadY = (int)(command[1] >> 16 & 0x1FF);
                loadW = Size(command[2] & 0xFFFF, Width); loadH = Size(command[2] >> 16, Height);
                loadIndex = 0; loadCount = loadW * loadH;
                return;
            case 6:
                storeX = (int)(command[1] & 0x3FF); storeY = (int)(command[1] >> 16 & 0x1FF);
                storeW = Size(command[2] & 0xFFFF, Width); storeH = Size(command[2] >> 16, Height);
                storeIndex = 0; storeCount = storeW * storeH;
                return;
        }
        switch (op)
        {
            case 0x02:
                // Fill: x is rounded down and the width up to 16 pixels; the color is 24-bit.
                uint c = word & 0xFFFFFF;
                var color = (ushort)((c >> 3 & 0x1F) | (c >> 11 & 0x1F) << 5 | (c >> 19 & 0x1F) << 10);
                int x = (int)(command[1] & 0x3F0), y = (int)(command[1] >> 16 & 0x1FF);
                int w = (int)(((command[2] & 0x3FF) + 15) & ~15u), h = (int)(command[2] >> 16 & 0x1FF);
                Fill(x, y, w, h, color);
                break;
            case 0xE1: DrawMode = word & 0xFFFFFF; break;
            case 0xE2: TextureWindow = word & 0xFFFFF; break;
            case 0xE3: AreaLeft = (int)(word & 0x3FF); AreaTop = (int)(word >> 10 & 0x3FF); break;
            case 0xE4: AreaRight = (int)(word & 0x3FF); AreaBottom = (int)(word >> 10 & 0x3FF); break;
            case 0xE5: OffsetX = (int)(word << 21) >> 21; OffsetY = (int)(word << 10) >> 21; break;
            case 0xE6: MaskSetting = word & 3; break;
        }
        if (op is >= 0xE1 and <= 0xE6) Drawing?.Draw(this, System.Runtime.InteropServices.CollectionsMarshal.AsSpan(command));
    }

    // A zero size means the full span; sizes wrap at the VRAM's width or height.
    private static int Size(uint value, int full) => (int)(((value - 1) & (uint)(full - 1)) + 1);

    public void Fill(int x, int y, int w, int h, ushort color)
    {
        for (int row = 0; row < h; row++)
            for (int col = 0; col < w; col++)
                Vram[((y + row) & (Height - 1)) * Width + ((x + col) & (Width - 1))] = color;
    }

    public void MoveImage(int sx, int sy, int dx, int dy, int w, int h)
    {
        var copy = new ushort[w * h];
        for (int row = 0; row < h; row++)
            for (int col = 0; col < w; col++)
                copy[row * w + col] = Vram[((sy + row) & (Height - 1)) * Width + ((sx + col) & (Width - 1))];
        for (int row = 0; row < h; row++)
            for (int col = 0; col < w; col++)
                Vram[((dy + row) & (Height - 1)) * Width + ((dx + col) & (Width - 1))] = copy[row * w + col];
    }

    private void StorePixel(int i, ushort value) =>
        Vram[((loadY + i / loadW) & (Height - 1)) * Width + ((loadX + i % loadW) & (Width - 1))] = value;

    private ushort LoadPixel(int i) =>
        Vram[((storeY + i / storeW) & (Height - 1)) * Width + ((storeX + i % storeW) & (Width - 1))];
}

/// <summary>Draws GP0 drawing commands (and sees the drawing-environment ones) into VRAM.</summary>
public interface IGpuDrawing
{
    void Draw(Gpu gpu, ReadOnlySpan<uint> command);
}
