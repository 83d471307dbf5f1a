using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Sdk;

/// <summary>
/// The graphics library routines the executable calls, done on <see cref="Runtime.Gpu"/> through
/// its GP0/GP1 commands. Arguments come in A0..A3 and results go to V0, as in the library; the
/// GPU finishes each command at once, so nothing is ever queued.
/// </summary>
public static class LibGpu
{
    // Where the library keeps the last environments it was given (GetDrawEnv and GetDispEnv copy
    // them back from here).
    private const uint DrawEnvCopy = 0x80037E60, DrawEnvSize = 92;
    private const uint DispEnvCopy = 0x80037EBC, DispEnvSize = 20;

    private static int videoMode;

    private static Gpu Gpu => Runtime.Gpu ?? throw new InvalidOperationException("the GPU is not set up: Runtime.Initialize has not run");

    private static (int X, int Y, int W, int H) Rect(IMemory m, uint address) =>
        ((short)m.ReadU16(address), (short)m.ReadU16(address + 2), (short)m.ReadU16(address + 4), (short)m.ReadU16(address + 6));

    private static uint XY(int x, int y) => (uint)(x & 0xFFFF | y << 16);

    /// <summary>DrawSync(mode): drawing is never pending, so 0 for both waiting and asking.</summary>
    public static void DrawSync(CpuContext c, IMemory m) => c.V0 = 0;

    /// <summary>ClearImage(rect, r, g, b): fills the rectangle with one color.</summary>
    public static void ClearImage(CpuContext c, IMemory m)
    {
        var r = Rect(m, c.A0);
        var gpu = Gpu;
        gpu.WriteGp0(0x02000000u | (c.A1 & 0xFF) | (c.A2 & 0xFF) << 8 | (c.A3 & 0xFF) << 16);
        gpu.WriteGp0(XY(r.X, r.Y));
        gpu.WriteGp0(XY(r.W, r.H));
        c.V0 = 0;
    }

    /// <summary>LoadImage(rect, pixels): copies the rectangle's pixels from memory to VRAM.</summary>
    public static void LoadImage(CpuContext c, IMemory m)
    {
        var r = Rect(m, c.A0);
        var gpu = Gpu;
        gpu.WriteGp0(0xA0000000u);
        gpu.WriteGp0(XY(r.X, r.Y));
        gpu.WriteGp0(XY(r.W, r.H));
        int words = (r.W * r.H + 1) / 2;
        for (int i = 0; i < words; i++) gpu.WriteGp0(m.ReadU32(c.A1 + (uint)i * 4));
        c.V0 = 0;
    }

    /// <summary>StoreImage(rect, pixels): copies the rectangle's pixels from VRAM to memory.</summary>
    public static void StoreImage(CpuContext c, IMemory m)
    {
        var r = Rect(m, c.A0);
        var gpu = Gpu;
        gpu.WriteGp0(0xC0000000u);
        gpu.WriteGp0(XY(r.X, r.Y));
        gpu.WriteGp0(XY(r.W, r.H));
        int words = (r.W * r.H + 1) / 2;
        for (int i = 0; i < words; i++) m.WriteU32(c.A1 + (uint)i * 4, gpu.ReadGpuRead());
        c.V0 = 0;
    }

    /// <summary>MoveImage(rect, x, y): copies a VRAM rectangle to (x, y).</summary>
    public static void MoveImage(CpuContext c, IMemory m)
    {
        var r = Rect(m, c.A0);
        var gpu = Gpu;
        gpu.WriteGp0(0x80000000u);
        gpu.WriteGp0(XY(r.X, r.Y));
        gpu.WriteGp0(XY((int)c.A1, (int)c.A2));
        gpu.WriteGp0(XY(r.W, r.H));
        c.V0 = 0;
    }

    /// <summary>DrawPrim(p): sends one primitive, the words after its tag (the tag's top byte counts them).</summary>
    public static void DrawPrim(CpuContext c, IMemory m)
    {
        Send(m, c.A0);
        c.V0 = 0;
    }

    /// <summary>DrawOTag(p): walks the ordering table from p to its 0xFFFFFF end and sends every packet.</summary>
    public static void DrawOTag(CpuContext c, IMemory m)
    {
        uint address = c.A0;
        while (true)
        {
            uint next = Send(m, address);
            if (next == 0xFFFFFF) break;
            address = next | 0x80000000;
        }
        c.V0 = 0;
    }

    // Sends the packet at address and returns its link.
    private static uint Send(IMemory m, uint address)
    {
        uint tag = m.ReadU32(address);
        var gpu = Gpu;
        for (uint i = 1; i <= tag >> 24; i++) gpu.WriteGp0(m.ReadU32(address + i * 4));
        return tag & 0xFFFFFF;
    }

    /// <summary>
    /// PutDrawEnv(env): sets the draw area, offset, texture page and window from the DRAWENV,
    /// clears the area to the background color when isbg is set, and keeps a copy of it.
    /// </summary>
    public static void PutDrawEnv(CpuContext c, IMemory m)
    {
        uint env = c.A0;
        var clip = Rect(m, env);
        var window = Rect(m, env + 12);
        var gpu = Gpu;
        uint tpage = m.ReadU16(env + 20);
        gpu.WriteGp0(0xE1000000u | tpage & 0x9FF | (uint)m.ReadU8(env + 22) << 9 | (uint)m.ReadU8(env + 23) << 10);
        gpu.WriteGp0(0xE2000000u | (uint)(~(window.W - 1) >> 3 & 0x1F) | (uint)(~(window.H - 1) >> 3 & 0x1F) << 5
                     | (uint)(window.X >> 3 & 0x1F) << 10 | (uint)(window.Y >> 3 & 0x1F) << 15);
        gpu.WriteGp0(0xE3000000u | (uint)(clip.X & 0x3FF) | (uint)(clip.Y & 0x3FF) << 10);
        gpu.WriteGp0(0xE4000000u | (uint)(clip.X + clip.W - 1 & 0x3FF) | (uint)(clip.Y + clip.H - 1 & 0x3FF) << 10);
        gpu.WriteGp0(0xE5000000u | (uint)((short)m.ReadU16(env + 8) & 0x7FF) | (uint)((short)m.ReadU16(env + 10) & 0x7FF) << 11);
        if (m.ReadU8(env + 24) != 0)
        {
            gpu.WriteGp0(0x02000000u | m.ReadU8(env + 25) | (uint)m.ReadU8(env + 26) << 8 | (uint)m.ReadU8(env + 27) << 16);
            gpu.WriteGp0(XY(clip.X, clip.Y));
            gpu.WriteGp0(XY(clip.W, clip.H));
        }
        Copy(m, env, DrawEnvCopy, DrawEnvSize);
        c.V0 = env;
    }

    /// <summary>PutDispEnv(env): shows the DISPENV's area of VRAM with its mode, and keeps a copy of it.</summary>
    public static void PutDispEnv(CpuContext c, IMemory m)
    {
        uint env = c.A0;
        var disp = Rect(m, env);
        var screen = Rect(m, env + 8);
        var gpu = Gpu;
        gpu.WriteGp1(0x05000000u | (uint)(disp.X & 0x3FF) | (uint)(disp.Y & 0x1FF) << 10);
        uint mode = disp.W switch { > 560 => 3u, > 400 => 2u, > 352 => 0x40u, > 280 => 1u, _ => 0u };
        if (disp.H > 256) mode |= 0x24;                              // 480 lines, interlaced
        if (m.ReadU8(env + 16) != 0) mode |= 0x20;                   // isinter
        if (m.ReadU8(env + 17) != 0) mode |= 0x10;                   // isrgb24
        if (videoMode == 1) mode |= 0x08;                            // PAL
        gpu.WriteGp1(0x08000000u | mode);
        int left = 0x260 + screen.X * 10, top = (videoMode == 1 ? 0x13 : 0x10) + screen.Y;
        int width = (screen.W == 0 ? 256 : screen.W) * 10, height = screen.H == 0 ? 240 : screen.H;
        gpu.WriteGp1(0x06000000u | (uint)(left & 0xFFF) | (uint)(left + width & 0xFFF) << 12);
        gpu.WriteGp1(0x07000000u | (uint)(top & 0x3FF) | (uint)(top + height & 0x3FF) << 10);
        gpu.WriteGp1(0x03000000u);
        Copy(m, env, DispEnvCopy, DispEnvSize);
        c.V0 = env;
    }

    /// <summary>SetVideoMode(mode): 0 NTSC, 1 PAL; returns the mode it replaces.</summary>
    public static void SetVideoMode(CpuContext c, IMemory m)
    {
        c.V0 = (uint)videoMode;
        videoMode = (int)c.A0;
    }

    public static void GetVideoMode(CpuContext c, IMemory m) => c.V0 = (uint)videoMode;

    private static void Copy(IMemory m, uint from, uint to, uint length)
    {
        for (uint i = 0; i < length; i++) m.WriteU8(to + i, m.ReadU8(from + i));
    }
}
