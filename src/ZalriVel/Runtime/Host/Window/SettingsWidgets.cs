using ZalriVel.Runtime.Config;

namespace ZalriVel.Runtime.Host.Window;

using ImGuiNET;

/// <summary>The controls of the settings pages: each shows an <see cref="Option{T}"/> and writes it back when changed.</summary>
public static class SettingsWidgets
{
    /// <summary>A drop-down of <paramref name="items"/>; the option takes the value of the one picked.</summary>
    public static void Combo<T>(Option<T> option, string key, (T Value, string Label)[] items, string hintKey)
    {
        var current = option.Value;
        var preview = Array.Find(items, i => EqualityComparer<T>.Default.Equals(i.Value, current)).Label ?? current?.ToString() ?? "";
        if (ImGui.BeginCombo(Localization.T(key) + "##" + option.Key, preview))
        {
            foreach (var (value, label) in items)
                if (ImGui.Selectable(label, EqualityComparer<T>.Default.Equals(value, current))) option.Value = value;
            ImGui.EndCombo();
        }
        Hint(hintKey);
    }

    public static void Toggle(Option<bool> option, string key, string hintKey)
    {
        bool value = option.Value;
        if (ImGui.Checkbox(Localization.T(key) + "##" + option.Key, ref value)) option.Value = value;
        Hint(hintKey);
    }

    /// <summary>A slider from <paramref name="min"/> to <paramref name="max"/>, its value shown with the printf <paramref name="format"/>.</summary>
    public static void Slider(Option<int> option, string key, int min, int max, string format)
    {
        int value = option.Value;
        if (ImGui.SliderInt(Localization.T(key) + "##" + option.Key, ref value, min, max, format)) option.Value = value;
    }

    /// <summary>A "(?)" after the last control that shows the hint's text while hovered.</summary>
    public static void Hint(string hintKey)
    {
        ImGui.SameLine();
        ImGui.TextDisabled("(?)");
        if (!ImGui.IsItemHovered()) return;
        ImGui.BeginTooltip();
        ImGui.PushTextWrapPos(ImGui.GetFontSize() * 30f);
        ImGui.TextUnformatted(Localization.T(hintKey));
        ImGui.PopTextWrapPos();
        ImGui.EndTooltip();
    }

    /// <summary>A note under the controls, in the dimmed text colour and wrapped to the width.</summary>
    public static void Note(string key)
    {
        ImGui.PushTextWrapPos(0f);
        ImGui.TextDisabled(Localization.T(key));
        ImGui.PopTextWrapPos();
    }
}
