using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Events;

/// <summary>Raised once per vertical blank, after the guest's vsync interrupt has been delivered.</summary>
public sealed record VSyncEvent(IMemory Memory);

/// <summary>Raised when an overlay's image is in memory and its routines are reachable.</summary>
public sealed record OverlayLoadedEvent(string Name);

/// <summary>Raised once, when the disc is open, the executable is loaded and the game is about to start.</summary>
public sealed record RuntimeReadyEvent(IMemory Memory);

/// <summary>
/// Raised after the game has drawn the room's tile map for a frame: the scroll it was drawn at
/// and whether the layers were shown.
/// </summary>
public sealed record TilemapRenderedEvent(IMemory Memory, int ScrollX, int ScrollY, bool LayersVisible);
