// STAND-IN: the console GPU's rasteriser is outside code that can't be had here. This stand-in
// draws no pixels; it counts the drawing commands of each frame so the host can report them.
// VRAM and its transfers are real (ZalriVel.Runtime.Gpu).
using ZalriVel.Runtime;

namespace Recompiled.Stubs;

public sealed class StandInDrawing : IGpuDrawing
{
    public long Commands { get; private set; }

    public void Draw(Gpu gpu, ReadOnlySpan<uint> command)
    {
        if (command[0] >> 29 is 1 or 2 or 3) Commands++;
    }
}
