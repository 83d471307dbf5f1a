// STAND-IN: ImGui.NET 1.89.1, the only binding served here, lacks two calls of newer Dear ImGui
// releases that the UI uses: child windows taking ImGuiChildFlags, and ImGui.SeparatorText. They
// are added to ImGui as static extension members, drawn with the calls 1.89.1 has.
using System.Numerics;

namespace ImGuiNET;

[Flags]
public enum ImGuiChildFlags
{
    None = 0,
    Borders = 1 << 0,
}

public static class ImGuiShim
{
    extension(ImGui)
    {
        public static bool BeginChild(string id, Vector2 size, ImGuiChildFlags flags) =>
            ImGui.BeginChild(id, size, (flags & ImGuiChildFlags.Borders) != 0);

        /// <summary>A text label followed by a horizontal line, as the newer call draws a separator with a title.</summary>
        public static void SeparatorText(string label)
        {
            ImGui.TextUnformatted(label);
            ImGui.Separator();
        }
    }
}
