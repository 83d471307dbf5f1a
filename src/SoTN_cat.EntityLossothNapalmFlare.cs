/*
 * Exposes each of the four C_ routines under its name without the prefix. Each wrapper forwards
 * the same CpuContext and memory unchanged, and NoInlining keeps every wrapper a separate call
 * frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLossothNapalmFlare(CpuContext c, IMemory m)
        {
            C_EntityLossothNapalmFlare(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLossothFlames(CpuContext c, IMemory m)
        {
            C_EntityLossothFlames(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpawnDustParticles_cat(CpuContext c, IMemory m)
        {
            C_SpawnDustParticles_cat(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D12E0_cat(CpuContext c, IMemory m)
        {
            C_func_us_801D12E0_cat(c, m);
        }
    }
}
