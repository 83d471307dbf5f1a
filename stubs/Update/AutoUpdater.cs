// STAND-IN: the update server, which lists the program's releases with their notes and files,
// can't be had here. This stand-in keeps the updater's phases and its UI, and its check goes
// through them the way a check that finds no newer release does: Checking, then UpToDate. So
// the update popup, which shows only for a release on offer, stays closed.
using ImGuiNET;
using ZalriVel.Runtime.Host.Window;

namespace Recompiled;

/// <summary>Checks for a newer release of the program and walks the player through installing it.</summary>
public static class AutoUpdater
{
    public enum Phase { Idle, Checking, UpToDate, Available, Downloading, Verifying, Ready, Failed }

    private static volatile Phase phase = Phase.Idle;
    private static bool dismissed;

    public static Phase CurrentPhase => phase;

    /// <summary>Whether the update popup should be open: a release is on offer or on its way, and the player has not closed it this run.</summary>
    public static bool ShouldShowUi =>
        !dismissed && phase is Phase.Available or Phase.Downloading or Phase.Verifying or Phase.Ready or Phase.Failed;

    /// <summary>Starts the check in the background; one check per run.</summary>
    public static Task Start()
    {
        if (phase != Phase.Idle) return Task.CompletedTask;
        phase = Phase.Checking;
        return Task.Run(() =>
        {
            // No server answers with a release newer than this one.
            phase = Phase.UpToDate;
        });
    }

    /// <summary>Keeps the popup closed for the rest of this run.</summary>
    public static void DismissForSession() => dismissed = true;

    public static void DrawHeader()
    {
        ImGui.TextUnformatted(Localization.T("update.phase." + phase.ToString().ToLowerInvariant()));
    }

    public static void DrawNotes()
    {
        ImGui.TextDisabled(Localization.T("update.no_notes"));
    }

    public static void DrawActions()
    {
        if (ImGui.Button(Localization.T("update.close"))) DismissForSession();
    }
}
