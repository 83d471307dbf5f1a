using System.Numerics;

namespace ZalriVel.Runtime.Host.Window;

using ImGuiNET;

/// <summary>
/// A floating window of the host's UI. <see cref="PopupManager"/> calls <see cref="Update"/> on
/// every frame, open or not, and draws the window while it is open; closing it with its title
/// bar button is the same as <see cref="Close"/>.
/// </summary>
public abstract class Popup
{
    /// <summary>The localization key of the window's title; it also keeps the window's ImGui id.</summary>
    protected abstract string TitleKey { get; }

    /// <summary>The window's size on first use, before <see cref="Theme.Scale"/>.</summary>
    protected abstract Vector2 Size { get; }

    public bool IsOpen { get; private set; }

    public void Open()
    {
        if (IsOpen) return;
        IsOpen = true;
        OnOpened();
    }

    public void Close()
    {
        if (!IsOpen) return;
        IsOpen = false;
        OnClosed();
    }

    /// <summary>Runs on every frame, before the window is drawn, whether it is open or not.</summary>
    protected virtual void Update() { }

    protected virtual void OnOpened() { }
    protected virtual void OnClosed() { }

    protected abstract void DrawContent();

    /// <summary>One frame: the update, then the window while it is open.</summary>
    internal void Frame()
    {
        Update();
        if (!IsOpen) return;

        ImGui.SetNextWindowSize(Size * Theme.Scale, ImGuiCond.FirstUseEver);
        bool open = true;
        // "###" keeps the id on the key, so the window keeps its place when the language changes.
        if (ImGui.Begin(Localization.T(TitleKey) + "###" + TitleKey, ref open)) DrawContent();
        ImGui.End();
        if (!open) Close();
    }
}
