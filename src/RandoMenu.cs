/*
 * Registers the randomizer panel and save/load handling, then adds a menu bar entry after misc
 * that flips the panel's visibility.
 */
using ZalriVel.Runtime.Host.Window;

namespace Recompiled;

/// <summary>
/// Registers the randomizer's menu panels.
/// </summary>
public static class RandoMenu
{
    public static void Register()
    {
        PanelManager.Register(new RandoPanel());
        SaveLoadManager.Register();
        MenuRegistry.BarItem("menu.randomizer", Toggle).After("menu.misc");
    }

    private static void Toggle()
    {
        var p = PanelManager.Get<RandoPanel>();
        // Does nothing if no RandoPanel is found.
        if (p is not null) p.IsOpen = !p.IsOpen;
    }
}
