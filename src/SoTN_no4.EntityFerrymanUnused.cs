using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;

using static ZalriVel.Runtime.Dispatch.Dispatcher;

public static partial class SoTN_no4
{
    // FUNCTION: entity_ferryman_unused_us
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFerrymanUnused(CpuContext c, IMemory m)
    {
    }
}
