using System.Diagnostics;
using System.Numerics;

namespace ZalriVel.Runtime.Host.Window;

using ImGuiNET;

/// <summary>Short notices in the bottom-right corner of the window, each gone after its time.</summary>
public static class ToastNotifications
{
    private const float Margin = 16f;

    private static readonly object gate = new();
    private static readonly List<Toast> toasts = [];
    private static readonly Stopwatch clock = Stopwatch.StartNew();

    /// <summary>Shows <paramref name="textKey"/> under <paramref name="titleKey"/> and an icon for <paramref name="seconds"/>.</summary>
    public static void Show(string titleKey, string textKey, string icon, float seconds)
    {
        lock (gate) toasts.Add(new Toast(titleKey, textKey, icon, clock.Elapsed.TotalSeconds + seconds));
    }

    /// <summary>Draws the toasts still due, newest at the bottom; called inside the host's ImGui frame.</summary>
    public static void Draw()
    {
        Toast[] shown;
        lock (gate)
        {
            var now = clock.Elapsed.TotalSeconds;
            toasts.RemoveAll(t => t.Until <= now);
            shown = toasts.ToArray();
        }

        var viewport = ImGui.GetMainViewport();
        float bottom = viewport.WorkPos.Y + viewport.WorkSize.Y - Margin * Theme.Scale;
        for (int i = shown.Length - 1; i >= 0; i--)
        {
            var toast = shown[i];
            ImGui.SetNextWindowPos(new Vector2(viewport.WorkPos.X + viewport.WorkSize.X - Margin * Theme.Scale, bottom), ImGuiCond.Always, new Vector2(1f, 1f));
            ImGui.Begin("##toast" + i, ImGuiWindowFlags.NoDecoration | ImGuiWindowFlags.AlwaysAutoResize | ImGuiWindowFlags.NoFocusOnAppearing |
                                      ImGuiWindowFlags.NoNav | ImGuiWindowFlags.NoSavedSettings | ImGuiWindowFlags.NoInputs);
            ImGui.TextUnformatted(FontSet.With(toast.Icon, Localization.T(toast.TitleKey)));
            ImGui.TextDisabled(Localization.T(toast.TextKey));
            bottom -= ImGui.GetWindowHeight() + ImGui.GetStyle().ItemSpacing.Y;
            ImGui.End();
        }
    }

    private sealed record Toast(string TitleKey, string TextKey, string Icon, double Until);
}
