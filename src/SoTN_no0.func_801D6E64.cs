/*
 * Six methods end in one shared tail that classifies a status byte of the object addressed by S2
 * and writes one of two value sets into it; SlingerAttackCheck instead picks a step from two
 * collision queries and a countdown. The func_ methods differ only in the work done before the
 * tail: clearing two words and calling SetSubStep_no0, choosing step 4 or 5 at random, storing a
 * halfword at offset 46, or nothing. They all pop a 104-byte stack frame they never push,
 * restoring RA and S0 through S6 from it, so they may only be entered with SP pointing at such a
 * frame. State passes only through CpuContext registers and the PSMemory view of m. Helpers take
 * arguments in A0/A1 and return results in V0. SlingerAttackCheck builds and releases its own
 * 32-byte frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_no0 {
        /// <summary>
        /// Starts from bit 0 of S1. When it is set, the method clears the 32-bit words at S2+8 and
        /// S2+12 and calls SetSubStep_no0 with A0 = 3. When it is clear, only A0 is set to 3.
        /// Either way it then runs the shared classification of byte S2+86 and the frame pop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D6E64(CpuContext c, IMemory m) {
            // The memory argument must actually be a PSMemory; otherwise this cast throws
            // InvalidCastException.
            PSMemory a = (PSMemory)m;
            c.V0 = c.S1 & 1u;
            if (c.V0 == 0u) {
                c.A0 = 3u;
            } else {
                c.A0 = 3u;
                a.WriteU32(c.S2 + 8u, 0u);
                a.WriteU32(c.S2 + 12u, 0u);
                c.RA = 2149412844u;
                SetSubStep_no0(c, m);
            }
            // The byte at S2+86 is tested against three ranges. Any value in 8..13, 25..31 or
            // 34..37 is forced to 0 in S1, and afterwards only whether S1 is zero matters.
            c.S1 = a.ReadU8(c.S2 + 86u);
            // Unsigned subtraction makes values below 8 wrap to a huge number, so one compare
            // against 6 covers exactly 8..13. For example, 5 - 8 wraps and fails, while 10 - 8 = 2
            // passes.
            c.V0 = c.S1 - 8u;
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 25u;
            } else {
                c.V0 = c.S1 - 25u;
                c.S1 = 0u;
                c.V0 = c.S1 - 25u;
            }
            // Masking to 8 bits keeps the wrap inside a byte. After S1 was zeroed, (0 - 25) & 255
            // = 231, which fails the < 7 test, so this range selects 25..31 only.
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 34u;
            } else {
                c.V0 = c.S1 - 34u;
                c.S1 = 0u;
                c.V0 = c.S1 - 34u;
            }
            // The same trick selects 34..37. A zeroed S1 gives (0 - 34) & 255 = 222 and stays
            // zero.
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 255u;
            } else {
                c.V0 = c.S1 & 255u;
                c.S1 = 0u;
                c.V0 = c.S1 & 255u;
            }
            // A nonzero S1 (for example 20) writes 1, 5, 3 and 18 to offsets 16, 18, 70 and 71. A
            // zero S1, whether read as 0 or cleared above (for example 10), writes 1, 16, 3 and
            // 11.
            if (c.V0 != 0u) {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 5u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 18u;
            } else {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 11u;
            }
            // V0 carries the chosen branch's last value into this shared byte store at offset 71.
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            // Restores RA and S0–S6 from a 104-byte frame at SP and releases it. This method never
            // pushed that frame, so SP must already point at one laid out with these offsets, or
            // the registers come back wrong.
            c.RA = a.ReadU32(c.SP + 100u);
            c.S6 = a.ReadU32(c.SP + 96u);
            c.S5 = a.ReadU32(c.SP + 92u);
            c.S4 = a.ReadU32(c.SP + 88u);
            c.S3 = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 104u;
        }
        /// <summary>
        /// Same body as func_801D6E64 minus its first step. The choice of clearing offsets 8 and 12
        /// and calling SetSubStep_no0 rests on V0 as the caller left it, not on bit 0 of S1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D6E68(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Zero V0 skips the clearing; a nonzero V0 of any value takes it.
            if (c.V0 == 0u) {
                c.A0 = 3u;
            } else {
                c.A0 = 3u;
                a.WriteU32(c.S2 + 8u, 0u);
                a.WriteU32(c.S2 + 12u, 0u);
                c.RA = 2149412844u;
                SetSubStep_no0(c, m);
            }
            // From here the code matches func_801D6E64: range classification of byte S2+86, the
            // paired writes, and the frame pop.
            c.S1 = a.ReadU8(c.S2 + 86u);
            c.V0 = c.S1 - 8u;
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 25u;
            } else {
                c.V0 = c.S1 - 25u;
                c.S1 = 0u;
                c.V0 = c.S1 - 25u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 34u;
            } else {
                c.V0 = c.S1 - 34u;
                c.S1 = 0u;
                c.V0 = c.S1 - 34u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 255u;
            } else {
                c.V0 = c.S1 & 255u;
                c.S1 = 0u;
                c.V0 = c.S1 & 255u;
            }
            if (c.V0 != 0u) {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 5u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 18u;
            } else {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 11u;
            }
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.RA = a.ReadU32(c.SP + 100u);
            c.S6 = a.ReadU32(c.SP + 96u);
            c.S5 = a.ReadU32(c.SP + 92u);
            c.S4 = a.ReadU32(c.SP + 88u);
            c.S3 = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 104u;
        }
        /// <summary>
        /// When V1 equals V0, this passes an address in A0 and the object base S2 in A1 to the
        /// routine at a fixed address through Dispatcher.Call. A zero result then picks step 4 or 5
        /// from the low bit of Random_no0. Unequal registers, or a nonzero result, go straight to
        /// the shared tail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D6EAC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            if (c.V1 == c.V0) {
                // A0 is built in two steps, a base plus 8420, and the sum is the first argument of
                // the dispatched call.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8420u;
                c.A1 = c.S2;
                c.RA = 2149412868u;
                Dispatcher.Call(c, m, 2149349680u);
                if (c.V0 == 0u) {
                    c.RA = 2149412884u;
                    Random_no0(c, m);
                    // Only the low bit of the random value is used: an even result picks step 5,
                    // an odd one step 4.
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u) {
                        c.A0 = 5u;
                        c.RA = 2149412904u;
                        SetStep_no0(c, m);
                        // Only the step-5 path stores 10 into the halfword at S2+80, and it does
                        // so after SetStep_no0 returns. The code relies on S2 still holding the
                        // object base at that point.
                        c.V0 = 10u;
                        a.WriteU16(c.S2 + 80u, (ushort)c.V0);
                    } else {
                        c.A0 = 4u;
                        c.RA = 2149413328u;
                        SetStep_no0(c, m);
                    }
                }
            }
            // Shared classification and pop, identical to func_801D6E64.
            c.S1 = a.ReadU8(c.S2 + 86u);
            c.V0 = c.S1 - 8u;
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 25u;
            } else {
                c.V0 = c.S1 - 25u;
                c.S1 = 0u;
                c.V0 = c.S1 - 25u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 34u;
            } else {
                c.V0 = c.S1 - 34u;
                c.S1 = 0u;
                c.V0 = c.S1 - 34u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 255u;
            } else {
                c.V0 = c.S1 & 255u;
                c.S1 = 0u;
                c.V0 = c.S1 & 255u;
            }
            if (c.V0 != 0u) {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 5u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 18u;
            } else {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 11u;
            }
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.RA = a.ReadU32(c.SP + 100u);
            c.S6 = a.ReadU32(c.SP + 96u);
            c.S5 = a.ReadU32(c.SP + 92u);
            c.S4 = a.ReadU32(c.SP + 88u);
            c.S3 = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 104u;
        }
        /// <summary>
        /// Stores V0 + 1 into the halfword at S2+46, then runs the shared tail. The sum is
        /// truncated to 16 bits, so an incoming 0xFFFF stores 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D74B8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            c.S1 = a.ReadU8(c.S2 + 86u);
            c.V0 = c.S1 - 8u;
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 25u;
            } else {
                c.V0 = c.S1 - 25u;
                c.S1 = 0u;
                c.V0 = c.S1 - 25u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 34u;
            } else {
                c.V0 = c.S1 - 34u;
                c.S1 = 0u;
                c.V0 = c.S1 - 34u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 255u;
            } else {
                c.V0 = c.S1 & 255u;
                c.S1 = 0u;
                c.V0 = c.S1 & 255u;
            }
            if (c.V0 != 0u) {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 5u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 18u;
            } else {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 11u;
            }
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.RA = a.ReadU32(c.SP + 100u);
            c.S6 = a.ReadU32(c.SP + 96u);
            c.S5 = a.ReadU32(c.SP + 92u);
            c.S4 = a.ReadU32(c.SP + 88u);
            c.S3 = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 104u;
        }
        /// <summary>
        /// Like func_801D74B8 but stores V0 unchanged, so the caller must already have computed the
        /// value. For example, V0 = 7 stores 7, where func_801D74B8 would store 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D74BC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            c.S1 = a.ReadU8(c.S2 + 86u);
            c.V0 = c.S1 - 8u;
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 25u;
            } else {
                c.V0 = c.S1 - 25u;
                c.S1 = 0u;
                c.V0 = c.S1 - 25u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 34u;
            } else {
                c.V0 = c.S1 - 34u;
                c.S1 = 0u;
                c.V0 = c.S1 - 34u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 255u;
            } else {
                c.V0 = c.S1 & 255u;
                c.S1 = 0u;
                c.V0 = c.S1 & 255u;
            }
            if (c.V0 != 0u) {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 5u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 18u;
            } else {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 11u;
            }
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.RA = a.ReadU32(c.SP + 100u);
            c.S6 = a.ReadU32(c.SP + 96u);
            c.S5 = a.ReadU32(c.SP + 92u);
            c.S4 = a.ReadU32(c.SP + 88u);
            c.S3 = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 104u;
        }
        /// <summary>
        /// Runs only the shared tail: it classifies byte S2+86, writes the matching values at
        /// offsets 16, 18, 70 and 71, and pops the 104-byte frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D7528(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.S1 = a.ReadU8(c.S2 + 86u);
            c.V0 = c.S1 - 8u;
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 25u;
            } else {
                c.V0 = c.S1 - 25u;
                c.S1 = 0u;
                c.V0 = c.S1 - 25u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 - 34u;
            } else {
                c.V0 = c.S1 - 34u;
                c.S1 = 0u;
                c.V0 = c.S1 - 34u;
            }
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 255u;
            } else {
                c.V0 = c.S1 & 255u;
                c.S1 = 0u;
                c.V0 = c.S1 & 255u;
            }
            if (c.V0 != 0u) {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 5u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 18u;
            } else {
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 3u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 11u;
            }
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.RA = a.ReadU32(c.SP + 100u);
            c.S6 = a.ReadU32(c.SP + 96u);
            c.S5 = a.ReadU32(c.SP + 92u);
            c.S4 = a.ReadU32(c.SP + 88u);
            c.S3 = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 104u;
        }
        /// <summary>
        /// Takes the object address in A0 and decides whether to set step 5, set step 4, or do
        /// nothing. The decision uses two collision queries and a per-object byte countdown at
        /// offset 124.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SlingerAttackCheck(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Reserves a 32-byte frame and saves S1, S0 and RA before they are overwritten. The
            // saves at offsets 16..24 match the restores at the end.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            // A0 is copied to S1 before A0 is reused for the query address, so the object address
            // survives both calls.
            c.S1 = c.A0;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8788u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149414404u;
            UnkCollisionFunc2_no0(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8796u;
            // The first query's result is kept in S0 because the second call overwrites V0.
            c.S0 = c.V0;
            c.A1 = 3u;
            c.RA = 2149414424u;
            UnkCollisionFunc_no0(c, m);
            c.V1 = c.V0;
            // Only the low 16 bits of the first result are compared with 128, and bit 1 of the
            // second result must also be set. Both together select step 5.
            c.S0 = c.S0 & 65535u;
            c.V0 = 128u;
            bool matched = c.S0 == c.V0;
            c.V0 = c.V1 & 2u;
            bool setStep;
            if (matched && c.V0 != 0u) {
                c.A0 = 5u;
                setStep = true;
            } else {
                // Otherwise the byte countdown at S1+124 is decremented on every call that misses,
                // and step 4 is set only when it reaches exactly 0. For example, 1 becomes 0 and
                // sets step 4, while 0 wraps to 255 and sets nothing.
                c.V0 = a.ReadU8(c.S1 + 124u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S1 + 124u, (byte)c.V0);
                c.V0 = c.V0 & 255u;
                // A0 is loaded with 4 on this path even when SetStep_no0 ends up skipped.
                c.A0 = 4u;
                setStep = c.V0 == 0u;
            }
            if (setStep) {
                c.RA = 2149414488u;
                SetStep_no0(c, m);
            }
            // Restores the saved registers and releases the 32 bytes, leaving SP as the caller
            // passed it.
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
