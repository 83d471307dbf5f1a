// STAND-IN: the window and renderer are outside code that can't be had here. This host opens no
// window and draws no pixels: on each frame the runtime presents it runs one ImGui frame (new
// frame, the UI's draw callback, render) at the console's display size, so the UI code runs as it
// would under a real window.
using ImGuiNET;

namespace Recompiled.Stubs;

public sealed class HeadlessWindow
{
    /// <summary>Draws the program's UI inside the current ImGui frame.</summary>
    public Action? Draw { get; set; }

    public HeadlessWindow(int width = 640, int height = 480)
    {
        ImGui.CreateContext();
        var io = ImGui.GetIO();
        io.DisplaySize = new System.Numerics.Vector2(width, height);
        io.DeltaTime = 1f / 60f;
        // The font atlas has to be built before the first frame; its pixels go nowhere.
        io.Fonts.GetTexDataAsRGBA32(out IntPtr _, out int _, out int _);
    }

    /// <summary>Runs one UI frame.</summary>
    public void Present()
    {
        ImGui.NewFrame();
        Draw?.Invoke();
        ImGui.Render();
    }
}
