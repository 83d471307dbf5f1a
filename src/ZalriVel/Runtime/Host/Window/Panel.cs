using System.Numerics;

namespace ZalriVel.Runtime.Host.Window;

using ImGuiNET;

/// <summary>
/// A tool window of the host's UI, kept by <see cref="PanelManager"/> and shown while
/// <see cref="IsOpen"/> is set (the menu item that owns it flips it).
/// </summary>
public abstract class Panel
{
    public bool IsOpen { get; set; }

    /// <summary>The localization key of the window's title; it also keeps the window's ImGui id.</summary>
    protected abstract string TitleKey { get; }

    /// <summary>The window's size on first use, before <see cref="Theme.Scale"/>.</summary>
    protected virtual Vector2 Size => new(480f, 360f);

    protected abstract void DrawContent();

    internal void Frame()
    {
        if (!IsOpen) return;
        ImGui.SetNextWindowSize(Size * Theme.Scale, ImGuiCond.FirstUseEver);
        bool open = true;
        if (ImGui.Begin(Localization.T(TitleKey) + "###" + TitleKey, ref open)) DrawContent();
        ImGui.End();
        if (!open) IsOpen = false;
    }
}
