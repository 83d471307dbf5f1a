/*
 * Passes the context and memory unchanged to RandoPatch.func_us_801C8248, so that method supplies
 * all behaviour here.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;

using static ZalriVel.Runtime.Dispatch.Dispatcher;

public static partial class SoTN_no4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C8248(CpuContext c, IMemory m)
    {
        RandoPatch.func_us_801C8248(c, m);
    }
}
