namespace ZalriVel.Runtime.Host.Window;

/// <summary>The panels the host draws on each frame; one of each type.</summary>
public static class PanelManager
{
    private static readonly List<Panel> panels = [];

    /// <summary>Adds a panel; a second panel of the same type replaces the first.</summary>
    public static void Register(Panel panel)
    {
        panels.RemoveAll(p => p.GetType() == panel.GetType());
        panels.Add(panel);
    }

    /// <summary>The registered panel of type <typeparamref name="T"/>, or null when none is.</summary>
    public static T? Get<T>() where T : Panel => panels.OfType<T>().FirstOrDefault();

    /// <summary>Draws the open panels; called inside the host's ImGui frame.</summary>
    public static void Draw()
    {
        foreach (var panel in panels.ToArray()) panel.Frame();
    }
}
