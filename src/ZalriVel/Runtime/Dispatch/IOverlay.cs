/*
 * Contract for each overlay: a name, an LbaStart value, the address range from Base to Base +
 * Size, and an address-to-method table.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;

namespace ZalriVel.Runtime.Dispatch;

public interface IOverlay
{
    public string Name { get; }

    public int LbaStart { get; }

    public uint Base { get; }
    public uint Size { get; }

    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; }
}
