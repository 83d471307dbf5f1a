/*
 * Plain data types for room fills, deserialized through System.Text.Json, whose fields marked
 * JsonIgnore stay out of the JSON and hold values kept at run time. A RoomFill places tiles, raw
 * data or an image in a room's rectangle and may carry a RoomFadeArea, whose Normalize maps the
 * older single-direction fade onto a center point and a per-side RoomFadeRange.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using ImGuiNET;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Host;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class RoomFillRect
{
    public int Left { get; set; }
    public int Top { get; set; }
    public int Right { get; set; }
    public int Bottom { get; set; }
}

/// <summary>A fade's strength at its two ends, in percent.</summary>
public sealed class RoomFadeRange
{
    public int Start { get; set; }
    public int End { get; set; } = 100;
}

/// <summary>
/// A gradient area of <c>Width</c> by <c>Height</c>, placed by <c>CenterX</c> and
/// <c>CenterY</c>, with a fade range per side. The older form gives one
/// <c>Direction</c> with <c>Start</c> and <c>End</c> instead.
/// </summary>
public sealed class RoomFadeArea
{
    public int Width { get; set; }
    public int Height { get; set; }
    public double? CenterX { get; set; }
    public double? CenterY { get; set; }
    public RoomFadeRange Left { get; set; }
    public RoomFadeRange Right { get; set; }
    public RoomFadeRange Top { get; set; }
    public RoomFadeRange Bottom { get; set; }
    public int Start { get; set; }
    public bool Inverted { get; set; }

    /// <summary>Converts the older single-direction form into a center and one side's range.</summary>
    public void Normalize()
    {
        // A set CenterX marks the newer form, so a second call, or an area already given with a
        // center, is left unchanged.
        if (CenterX.HasValue) return;

        // The flat Start and End become the one side's range, with End defaulting to 100.
        var range = new RoomFadeRange { Start = Start, End = End };
        // Underscores become spaces and case is ignored, so "Left_To_Right" matches "left to
        // right"; any other text, including the default "Top to bottom", takes the last case:
        // centered at the top edge, fading through the Bottom range.
        switch (Direction.Trim().Replace('_', ' ').ToLowerInvariant())
        {
            case "left to right": CenterX = 0; CenterY = 0.5; Right = range; break;
            case "right to left": CenterX = 1; CenterY = 0.5; Left = range; break;
            case "bottom to top": CenterX = 0.5; CenterY = 1; Top = range; break;
            default: CenterX = 0.5; CenterY = 0; Bottom = range; break;
        }
    }

    public string Direction { get; set; } = "Top to bottom";
    public string Color { get; set; } = "#000000";
    public int End { get; set; } = 100;
    public int Strength { get; set; } = 100;
    public int Softness { get; set; } = 50;

    [JsonIgnore] public int ImageId = -1;
}

public sealed class RoomFill
{
    public int Room { get; set; }
    public RoomFillRect Rect { get; set; }
    public int TileX { get; set; }
    public int TileY { get; set; }
    public string Tiles { get; set; }
    public string RawTiles { get; set; }
    public string Overlay { get; set; } = "";
    public string Image { get; set; } = "";
    public string Layer { get; set; } = "foreground";

    [JsonIgnore] public uint HideEntityAddr;

    public string HideWhenEntity { get; set; }
    public bool InOriginalAspect { get; set; }
    public string Note { get; set; }
    public RoomFadeArea FadeArea { get; set; }

    [JsonIgnore] public ushort[] TileData;
    [JsonIgnore] public uint[] RawData;
    /// <summary>
    /// True when either tile form is present; both arrays are kept out of the JSON.
    /// </summary>
    [JsonIgnore] public bool HasTiles => TileData is not null || RawData is not null;
}
