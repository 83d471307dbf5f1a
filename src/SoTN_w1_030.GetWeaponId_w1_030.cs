/*
 * Holds entry points that return a fixed answer or do nothing. GetWeaponId_w1_030 hands back 30 in
 * V0, and each of the other methods here takes the context and memory and changes neither.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
    public static partial class SoTN_w1_030 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w1_030(CpuContext c, IMemory mRaw) {
            // V0 is the result register the caller reads after the call returns, so the id 30 is
            // the whole answer; no memory is read or written.
            c.V0 = 30;
        }
        /// <summary>
        /// An empty body. Calling this method, or any method below it in this file, leaves the
        /// registers, the stack pointer and memory as they were; NoInlining only keeps each one a
        /// separate call target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w1_030(CpuContext c, IMemory mRaw) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w1_030(CpuContext c, IMemory mRaw) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w1_030(CpuContext c, IMemory mRaw) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w1_030(CpuContext c, IMemory mRaw) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w1_030(CpuContext c, IMemory mRaw) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w1_030(CpuContext c, IMemory mRaw) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w1_030(CpuContext c, IMemory mRaw) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w1_030(CpuContext c, IMemory mRaw) {
        }
    }
}
