using System.Numerics;
using ImGuiNET;
using ZalriVel.Runtime.Host.Window;

namespace Recompiled;

/// <summary>
/// Popup hosting the auto-update UI via AutoUpdater.DrawHeader/Notes/Actions.
/// Update() opens or closes the popup so that it follows
/// AutoUpdater.ShouldShowUi.
/// </summary>
public sealed class UpdatePopup : Popup
{
	protected override string TitleKey => "update.title";
	protected override Vector2 Size => new(560.0F, 460.0F);

	protected override void Update()
	{
		if (AutoUpdater.ShouldShowUi && !IsOpen)
		{
			Open();
		} else if (!AutoUpdater.ShouldShowUi && IsOpen)
		{
			Close();
		}
	}

	protected override void OnClosed()
	{
		AutoUpdater.DismissForSession();
	}

	protected override void DrawContent()
	{
		AutoUpdater.DrawHeader();
		ImGui.Spacing();

		// Reserve room at the bottom for the actions row so the release-notes
		// child window can fill the remaining vertical space.
		float actionsHeight = ImGui.GetFrameHeightWithSpacing();
		var style = ImGui.GetStyle();
		// Two gaps: after the child, and from the Spacing call.
		actionsHeight += style.ItemSpacing.Y * 2.0F;

		var phase = AutoUpdater.CurrentPhase;
		// These phases reserve one extra frame-height row.
		if (phase == AutoUpdater.Phase.Downloading ||
		    phase == AutoUpdater.Phase.Verifying)
		{
			actionsHeight += ImGui.GetFrameHeightWithSpacing();
		}

		// Negative height fills the window except actionsHeight, keeping the actions row visible.
		ImGui.BeginChild("##notes", new Vector2(0.0F, -actionsHeight), ImGuiChildFlags.Borders);
		AutoUpdater.DrawNotes();
		ImGui.EndChild();

		ImGui.Spacing();
		AutoUpdater.DrawActions();
	}
}
