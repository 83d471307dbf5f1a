using System.Numerics;
using ImGuiNET;

namespace Recompiled.Tests.Window;

/// <summary>ImGui frames without a window or renderer, as the host runs them, for the UI's tests.</summary>
internal static class Headless
{
    public static unsafe void Frame(Action draw)
    {
        if (ImGui.GetCurrentContext() == IntPtr.Zero)
        {
            ImGui.CreateContext();
            var io = ImGui.GetIO();
            io.NativePtr->IniFilename = null;
            io.DisplaySize = new Vector2(1280f, 720f);
            io.Fonts.AddFontDefault();
            io.Fonts.GetTexDataAsRGBA32(out IntPtr _, out _, out _);
        }
        ImGui.GetIO().DeltaTime = 1f / 60f;
        ImGui.NewFrame();
        draw();
        ImGui.Render();
    }
}
