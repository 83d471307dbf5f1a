namespace ZalriVel.Runtime.Host.Window;

using ImGuiNET;

/// <summary>
/// The items of the host's main menu bar: each is a localization key and the action its click
/// runs. Items show in the order they were added, except those placed after another item.
/// </summary>
public static class MenuRegistry
{
    private static readonly List<BarEntry> items = [];

    /// <summary>Adds (or replaces) the bar item <paramref name="key"/>.</summary>
    public static BarEntry BarItem(string key, Action onClick)
    {
        var entry = new BarEntry(key, onClick);
        int index = items.FindIndex(i => i.Key == key);
        if (index >= 0) items[index] = entry;
        else items.Add(entry);
        return entry;
    }

    public static void Remove(string key) => items.RemoveAll(i => i.Key == key);

    /// <summary>Runs the action of the item <paramref name="key"/>, as a click on it does; false when there is none.</summary>
    public static bool Click(string key)
    {
        var entry = items.Find(i => i.Key == key);
        entry?.OnClick();
        return entry != null;
    }

    /// <summary>Draws the main menu bar; called inside the host's ImGui frame.</summary>
    public static void DrawBar()
    {
        if (!ImGui.BeginMainMenuBar()) return;
        foreach (var entry in Ordered())
            if (ImGui.MenuItem(Localization.T(entry.Key) + "###" + entry.Key)) entry.OnClick();
        ImGui.EndMainMenuBar();
    }

    private static List<BarEntry> Ordered()
    {
        // An item placed after one that is not on the bar keeps its own place.
        var order = items.Where(i => i.AfterKey == null || items.TrueForAll(o => o.Key != i.AfterKey)).ToList();
        var waiting = items.Except(order).ToList();
        while (waiting.Count > 0)
        {
            int placed = 0;
            foreach (var entry in waiting.ToArray())
            {
                int target = order.FindIndex(o => o.Key == entry.AfterKey);
                if (target < 0) continue;
                // Several items after the same one keep their own order behind it.
                int at = target + 1;
                while (at < order.Count && order[at].AfterKey == entry.AfterKey) at++;
                order.Insert(at, entry);
                waiting.Remove(entry);
                placed++;
            }
            // Items placed after each other in a loop go at the end.
            if (placed == 0) { order.AddRange(waiting); break; }
        }
        return order;
    }

    public sealed class BarEntry(string key, Action onClick)
    {
        public string Key { get; } = key;
        internal Action OnClick { get; } = onClick;
        internal string? AfterKey { get; private set; }

        /// <summary>Shows this item right after the item <paramref name="key"/> when that one is on the bar.</summary>
        public BarEntry After(string key)
        {
            AfterKey = key;
            return this;
        }
    }
}
