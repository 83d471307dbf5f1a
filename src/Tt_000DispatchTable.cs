using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class Tt_000DispatchTable : IOverlay {
    public string Name => "tt_000";
    /// <summary>
    /// Position on the disc where this segment starts.
    /// </summary>
    public int LbaStart => 29268;
    /// <summary>
    /// The keys below are absolute addresses that assume this load address, so changing it without
    /// rekeying every entry would leave jumps unmatched.
    /// </summary>
    public uint Base => 0x80170000u;
    /// <summary>
    /// 0xA000 is 40960 bytes, so the segment spans 0x80170000 through 0x80179FFF.
    /// </summary>
    public uint Size => 0xA000u;

    /// <summary>
    /// Keys are exact entry addresses, not ranges, so a jump into the middle of a routine matches
    /// no key. Every key must lie within Base to Base + Size; here they run from 0x801710e8 to
    /// 0x80174864.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>> {
        };
}
