using System.Numerics;
using ZalriVel.Runtime.Modding;

namespace ZalriVel.Runtime.Host.Window;

using ImGuiNET;

/// <summary>The host's UI as a whole: its own menu items, and what each frame draws.</summary>
public static class WindowUi
{
    private static readonly SettingsPopup settings = new();
    private static readonly ModsPopup mods = new();

    /// <summary>Puts the settings and the mods' settings on the menu bar; run once, before the mods load.</summary>
    public static void Start()
    {
        PopupManager.Register(settings);
        PopupManager.Register(mods);
        MenuRegistry.BarItem("menu.settings", settings.Open);
        MenuRegistry.BarItem("menu.mods", mods.Open).After("menu.settings");
    }

    /// <summary>Draws the menu bar, the panels, the popups and the toasts; called between the host's ImGui.NewFrame and Render.</summary>
    public static void Frame()
    {
        MenuRegistry.DrawBar();
        PanelManager.Draw();
        PopupManager.Draw();
        ToastNotifications.Draw();
    }

    private sealed class SettingsPopup : Popup
    {
        protected override string TitleKey => "settings.title";
        protected override Vector2 Size => new(640f, 480f);
        protected override void DrawContent() => SettingsPages.Draw();
    }

    /// <summary>Each loaded mod's own settings, under its menu name.</summary>
    private sealed class ModsPopup : Popup
    {
        protected override string TitleKey => "mods.title";
        protected override Vector2 Size => new(640f, 480f);

        protected override void DrawContent()
        {
            foreach (var mod in ModLoader.LoadedMods.ToArray())
            {
                if (!ImGui.CollapsingHeader(Localization.T("menu." + mod.Id) + "###" + mod.Id)) continue;
                ImGui.PushID(mod.Id);
                mod.Mod.DrawSettings();
                ImGui.PopID();
            }
        }
    }
}
