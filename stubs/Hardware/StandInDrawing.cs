// STAND-IN: the console GPU's rasteriser is outside code that can't be had here. This stand-in
// draws no pixels. VRAM and its transfers are real (ZalriVel.Runtime.Gpu).
using ZalriVel.Runtime;

namespace Recompiled.Stubs;

public sealed class StandInDrawing : IGpuDrawing
{
    public void Draw(Gpu gpu, ReadOnlySpan<uint> command) { }
}
