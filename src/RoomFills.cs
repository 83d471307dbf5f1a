using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>Which sides of the view an image fill covers beside the current room.</summary>
public readonly record struct RoomSides(bool Left, bool Right, bool Top, bool Bottom);

/// <summary>
/// The image fills (<see cref="RoomFill"/>) drawn beside rooms. No fill entries ship, and
/// nothing loads them, so no side of any room is covered by one.
/// </summary>
public static class RoomFills
{
    /// <summary>The sides of the current room that an image fill covers.</summary>
    public static RoomSides ImageSides(IMemory m) => default;
}
