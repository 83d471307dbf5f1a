namespace ZalriVel.Runtime.Host.Window;

/// <summary>The popups the host draws on each frame, in the order they were registered.</summary>
public static class PopupManager
{
    private static readonly List<Popup> popups = [];

    public static void Register(Popup popup)
    {
        if (!popups.Contains(popup)) popups.Add(popup);
    }

    public static void Unregister(Popup popup) => popups.Remove(popup);

    /// <summary>Updates every registered popup and draws those that are open; called inside the host's ImGui frame.</summary>
    public static void Draw()
    {
        // A copy, so a popup may register or unregister popups while it draws.
        foreach (var popup in popups.ToArray()) popup.Frame();
    }
}
