/*
 * Registers two settings sections on a page, checks that adding them runs neither callback, then
 * draws the page inside a headless ImGui frame and expects the sections in order of their numeric
 * argument rather than insertion order.
 */
using ZalriVel.Runtime.Host.Window;

namespace Recompiled.Tests.Window;

/// <summary>When the host's popups open and close, and when settings sections draw.</summary>
public class PopupTests
{

    [Fact]
    public void SettingsSections_AreRecordedWithoutAFrame_AndDrawnInTheirOrder()
    {
        var drawn = new List<string>();
        var page = SettingsPages.Page("test").Add("late", () => drawn.Add("late"), 20, "test.late")
                                  .Add("early", () => drawn.Add("early"), 10, "test.early");
        Assert.Empty(drawn);

        Headless.Frame(() =>
        {
            ImGuiNET.ImGui.Begin("settings");
            page.Draw();
            ImGuiNET.ImGui.End();
        });

        // Late (20) was added before early (10), so this order comes from the numbers.
        Assert.Equal(["early", "late"], drawn);
    }
}
