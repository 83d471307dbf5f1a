using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using PSMem = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        /// <summary>
        /// Runs the widescreen pre-hook first; if PreHook.Run returns false the record is left as
        /// is, otherwise the real clearing in DestroyEntity_nz0_Impl runs with the same context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_nz0(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.PreDestroyFadingActor, c, m))
                return;
            DestroyEntity_nz0_Impl(c, m);
        }

        /// <summary>
        /// Takes a record pointer in A0, optionally calls a function pointer for it, then zeroes
        /// the record's first 188 bytes; S0 and RA are saved in a 24-byte stack frame and restored
        /// before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_nz0_Impl(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.SP -= 24u;
            r.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            r.WriteU32(c.SP + 20u, c.RA);
            // Only records with bit 8388608 set in the word at +52 get the extra call; without
            // that bit the code goes straight to the clearing loop.
            c.V0 = r.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u) goto neq_80039f28;
            c.V0 = 2147745792u;
            c.V0 = r.ReadU32(c.V0 - 14412u);
            // The callee receives the word at +100 of the record in A0, and its address is loaded
            // from a fixed memory word rather than being a direct call.
            c.A0 = r.ReadU32(c.S0 + 100u);
            // RA is set before Dispatcher.Call so the called code sees a return address in the
            // context.
            c.RA = 2149304612u;
            {
                var _target = c.V0;
                Dispatcher.Call(c, m, _target);
            }
            goto after_9;
        neq_80039f28:
        after_9:
            c.A0 = c.S0;
            // Loop bounds: V1 counts 0 to 46 and each pass writes one zero word before the test,
            // so exactly 47 words (188 bytes) are cleared.
            c.A1 = 47u;
            c.V1 = 0u;
        loop_11:
            Interrupts.Poll(c, m);
            r.WriteU32(c.A0, 0u);
            c.V1 = c.V1 + 1u;
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0u) goto after_loop;
            c.A0 = c.A0 + 4u;
            goto loop_11;
        after_loop:
            c.A0 = c.A0 + 4u;
            // Restores S0 and RA from the frame and pops the 24 bytes pushed at entry.
            c.RA = r.ReadU32(c.SP + 20u);
            c.S0 = r.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Clears every 188-byte record from a given index up to a fixed end address by calling
        /// DestroyEntity_nz0 on each, so the widescreen pre-hook applies to every record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_nz0(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.SP -= 32u;
            // The shift pair sign-extends the low 16 bits of A0, so an index of 0xFFFF becomes -1.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // The shifts multiply the index by 188 without a multiply: for index 2, 2<<1=4, +2=6,
            // <<4=96, -2=94, <<2=376, which is 2*188.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 13272u;
            r.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.V0 + c.V1;
            c.V1 = 2148007936u;
            c.V1 = c.V1 - 4324u;
            // The start is compared unsigned with the end; if it is already at or past the end the
            // loop body never runs and only the registers are restored.
            c.V0 = (c.S0 < c.V1) ? 1u : 0u;
            r.WriteU32(c.SP + 24u, c.RA);
            r.WriteU32(c.SP + 20u, c.S1);
            if (c.V0 == 0u) goto after_1;
            // S1 holds the end address across each call because callees restore the S registers
            // they use.
            c.S1 = c.V1;
        loop_3:
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2149304748u;
            DestroyEntity_nz0(c, m);
            // The 188-byte stride matches the 47 words DestroyEntity_nz0_Impl clears, so
            // consecutive calls cover the array without gaps.
            c.S0 = c.S0 + 188u;
            c.V0 = (c.S0 < c.S1) ? 1u : 0u;
            if (c.V0 != 0u) goto loop_3;
            // The loop exit and the early exit restore RA, S1 and S0 identically and pop the
            // 32-byte frame.
            c.RA = r.ReadU32(c.SP + 24u);
            c.S1 = r.ReadU32(c.SP + 20u);
            c.S0 = r.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        after_1:
            c.RA = r.ReadU32(c.SP + 24u);
            c.S1 = r.ReadU32(c.SP + 20u);
            c.S0 = r.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Reads a 16-bit number n from +50 of the record and, when n is not zero, sets bit (n-1)
        /// in a bitmap of 32-bit words at a fixed address; n = 0 leaves the bitmap untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_nz0(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.A0 = r.ReadU16(c.A0 + 50u);
            if (c.A0 == 0u) goto after_1;
            c.A0 = c.A0 - 1u;
            // Word index is (n-1)>>5 and bit index is (n-1)&31: for n=37, 36 gives word 1 (byte
            // offset 4) and bit 4, so 16 is ORed into that word.
            c.V1 = c.A0 >> 5;
            c.V1 = c.V1 & 65535u;
            c.V0 = 2148073472u;
            c.V0 = c.V0 + 29736u;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 31u;
            c.V0 = 1u;
            c.A1 = r.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 | c.A1;
            r.WriteU32(c.V1, c.V0);
            return;
        after_1:
            c.A0 = c.A0 - 1u;
            return;
        }

        /// <summary>
        /// Steps a frame table of byte pairs (duration, value) at A0 for the record at A1: +80
        /// holds the pair index, +82 the remaining ticks and +86 the current value. V0 returns 0 on
        /// a restart or on a 255 marker, 129 when a new pair is loaded, and 1 while the current
        /// pair still runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateEntity_nz0(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.A3 = 0u;
            c.V0 = r.ReadU16(c.A1 + 80u);
            c.V1 = (uint)(short)r.ReadU16(c.A1 + 82u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535u;
            // The index is doubled because each pair takes two bytes; the 16-bit mask keeps the
            // byte offset within 65535.
            c.A2 = c.A0 + c.V0;
            if (c.V1 != 0u) goto L1;
            c.V1 = r.ReadU8(c.A2);
            // A zero duration byte marks the table end and restarts from pair 0; a 255 byte
            // returns 0 and changes nothing, so the record stays on its last value.
            if (c.V1 == 0u) goto BC_DEFAULT;
            c.V0 = 255u;
            c.A3 = 128u;
            if (c.V1 != c.V0) goto L0;
            c.V0 = 0u;
            goto after_10;
        L0:
            c.V0 = r.ReadU8(c.A2);
            c.A2 = c.A2 + 1u;
            r.WriteU16(c.A1 + 82u, (ushort)c.V0);
            c.V1 = r.ReadU8(c.A2);
            c.V0 = r.ReadU16(c.A1 + 80u);
            c.A2 = c.A2 + 1u;
            c.V0 = c.V0 + 1u;
            r.WriteU16(c.A1 + 80u, (ushort)c.V0);
            r.WriteU16(c.A1 + 86u, (ushort)c.V1);
            goto L1;
        BC_DEFAULT:
            c.A2 = c.A0;
            r.WriteU16(c.A1 + 80u, (ushort)0);
            r.WriteU16(c.A1 + 82u, (ushort)0);
            c.V1 = r.ReadU8(c.A2);
            c.V0 = 0u;
            r.WriteU16(c.A1 + 82u, (ushort)c.V1);
            c.V1 = r.ReadU16(c.A1 + 80u);
            c.A0 = r.ReadU8(c.A2 + 1u);
            c.V1 = c.V1 + 1u;
            r.WriteU16(c.A1 + 80u, (ushort)c.V1);
            r.WriteU16(c.A1 + 86u, (ushort)c.A0);
            goto after_10;
        L1:
            c.V1 = r.ReadU16(c.A1 + 82u);
            c.V0 = c.A3 | 1u;
            c.V1 = c.V1 - 1u;
            r.WriteU16(c.A1 + 82u, (ushort)c.V1);
            c.V1 = r.ReadU8(c.A2 - 1u);
            c.V0 = c.V0 & 255u;
            r.WriteU16(c.A1 + 86u, (ushort)c.V1);
        after_10:
            return;
        }

        /// <summary>
        /// Same pair-table stepping as AnimateEntity_nz0, but each duration is lengthened by the
        /// byte at +187 of the record. That byte is drawn again from Random_nz0 on every table
        /// restart, scaled by the low byte of A2. Return values in V0 follow the same 0, 1 and 129
        /// scheme.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_nz0(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.SP -= 32u;
            r.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1;
            r.WriteU32(c.SP + 28u, c.RA);
            r.WriteU32(c.SP + 24u, c.S2);
            r.WriteU32(c.SP + 20u, c.S1);
            c.V0 = r.ReadU16(c.S0 + 80u);
            c.A1 = 0u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535u;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)r.ReadU16(c.S0 + 82u);
            if (c.V0 != 0u) goto L3;
            // A2 is saved into S2 only on this path because the restart branch below is the only
            // code that needs the scale after Random_nz0 has been called.
            c.S2 = c.A2;
            c.V1 = r.ReadU8(c.S1);
            if (c.V1 == 0u) goto BC_DEFAULT;
            c.V0 = 255u;
            c.A1 = 128u;
            if (c.V1 != c.V0) goto L0;
            c.V0 = 0u;
            goto after_10;
        L0:
            c.V0 = r.ReadU8(c.S1);
            c.S1 = c.S1 + 1u;
            // Offset +187 is the last byte of the 188 bytes DestroyEntity_nz0_Impl clears, so a
            // fresh record adds nothing until its first restart.
            c.V1 = r.ReadU8(c.S0 + 187u);
            c.V0 = c.V0 + c.V1;
            r.WriteU16(c.S0 + 82u, (ushort)c.V0);
            c.V1 = r.ReadU8(c.S1);
            c.V0 = r.ReadU16(c.S0 + 80u);
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 + 1u;
            r.WriteU16(c.S0 + 80u, (ushort)c.V0);
            r.WriteU16(c.S0 + 86u, (ushort)c.V1);
            goto L3;
        BC_DEFAULT:
            c.S1 = c.A0;
            r.WriteU16(c.S0 + 80u, (ushort)0);
            r.WriteU16(c.S0 + 82u, (ushort)0);
            c.RA = 2149305204u;
            Random_nz0(c, m);
            c.V1 = c.S2 & 255u;
            // The extra ticks are (A2 & 255) * random >> 8, truncated to a byte: a scale of 64 and
            // a V0 of 200 give 12800 >> 8 = 50.
            var _t0 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(_t0);
            c.HI = (uint)((ulong)_t0 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            r.WriteU8(c.S0 + 187u, (byte)c.V0);
            c.V1 = r.ReadU8(c.S1);
            c.A0 = r.ReadU8(c.S0 + 187u);
            c.V0 = 0u;
            c.V1 = c.V1 + c.A0;
            r.WriteU16(c.S0 + 82u, (ushort)c.V1);
            c.V1 = r.ReadU16(c.S0 + 80u);
            c.A0 = r.ReadU8(c.S1 + 1u);
            c.V1 = c.V1 + 1u;
            r.WriteU16(c.S0 + 80u, (ushort)c.V1);
            r.WriteU16(c.S0 + 86u, (ushort)c.A0);
            goto after_10;
        L3:
            c.V1 = r.ReadU16(c.S0 + 82u);
            c.V0 = c.A1 | 1u;
            c.V1 = c.V1 - 1u;
            r.WriteU16(c.S0 + 82u, (ushort)c.V1);
            c.V1 = r.ReadU8(c.S1 - 1u);
            c.V0 = c.V0 & 255u;
            r.WriteU16(c.S0 + 86u, (ushort)c.V1);
        after_10:
            c.RA = r.ReadU32(c.SP + 28u);
            c.S2 = r.ReadU32(c.SP + 24u);
            c.S1 = r.ReadU32(c.SP + 20u);
            c.S0 = r.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Returns in V0 the absolute 16-bit difference between the halfword at +2 of the record
        /// whose address is read from a fixed word and the halfword at 2147942400+13274. That
        /// second halfword is offset 2 of the first 188-byte record in the array
        /// DestroyEntitiesFromIndex_nz0 walks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_nz0(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.V0 = 2147942400u;
            c.V0 = r.ReadU32(c.V0 - 15432u);
            c.V1 = r.ReadU16(c.V0 + 2u);
            c.V0 = 2147942400u;
            c.V0 = r.ReadU16(c.V0 + 13274u);
            c.V1 = c.V1 - c.V0;
            // The sign of the difference is tested on its low 16 bits, so wrap-around is judged as
            // 16-bit: 10 - 30 gives -20, which is negated to 20.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 < 0) goto L0;
            c.A0 = c.V1;
            goto after_3;
        L0:
            c.A0 = c.V1;
            c.A0 = 0u - c.V1;
        after_3:
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            return;
        }

        /// <summary>
        /// Y counterpart using offset +6 of both records; both halfwords are sign-extended before a
        /// 32-bit subtraction, so the absolute value can reach 65535 without wrapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_nz0(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.V0 = 2147942400u;
            c.V0 = r.ReadU32(c.V0 - 15432u);
            c.V1 = (uint)(short)r.ReadU16(c.V0 + 6u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)r.ReadU16(c.V0 + 13278u);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 >= 0) goto after_1;
            c.V0 = 0u - c.V0;
        after_1:
            return;
        }

        /// <summary>
        /// Builds a two-bit code in V0: bit 0 when the fixed array record's +2 halfword is less
        /// than the pointed record's, and bit 1 when its +6 halfword is less, giving values 0 to 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_nz0(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.A0 = 2147942400u;
            c.A0 = r.ReadU32(c.A0 - 15432u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)r.ReadU16(c.V0 + 13274u);
            c.V1 = (uint)(short)r.ReadU16(c.A0 + 2u);
            c.A1 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            c.V1 = (uint)(short)r.ReadU16(c.A0 + 6u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)r.ReadU16(c.V0 + 13278u);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0u) goto L0;
            c.A0 = c.A1;
            goto after_3;
        L0:
            c.A0 = c.A1;
            c.A0 = c.A1 | 2u;
        after_3:
            c.V0 = c.A0;
            return;
        }

        /// <summary>
        /// Adds the word at +8 to the word at +0 and the word at +12 to the word at +4 of the
        /// pointed record, with plain 32-bit wrap-around.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveEntity_nz0(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.V0 = 2147942400u;
            c.V0 = r.ReadU32(c.V0 - 15432u);
            c.V1 = r.ReadU32(c.V0);
            c.A1 = r.ReadU32(c.V0 + 8u);
            c.A0 = r.ReadU32(c.V0 + 4u);
            c.A2 = r.ReadU32(c.V0 + 12u);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            r.WriteU32(c.V0, c.V1);
            r.WriteU32(c.V0 + 4u, c.A0);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FallEntity_nz0(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.A0 = 2147942400u;
            c.A0 = r.ReadU32(c.A0 - 15432u);
            // The limit is 327680 | 65535 = 393215. The word at +12 grows by 16384 only while it
            // is not above that, so 380000 becomes 396384 and stays there on later calls.
            c.V0 = 327680u;
            c.V1 = r.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 | 65535u;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u) goto L0;
            c.V0 = c.V1 + 16384u;
            goto after_2;
        L0:
            c.V0 = c.V1 + 16384u;
            r.WriteU32(c.A0 + 12u, c.V0);
        after_2:
            return;
        }

        /// <summary>
        /// Moves and accelerates the pointed record, then probes up to four points given as
        /// cumulative 16-bit (dx, dy) pairs at A0 through a function pointer read from a fixed
        /// word. When a probe calls for it, the record is snapped and stopped. V0 returns 1 when
        /// snapped, 4 for a probe with bit 4 set, and 0 when nothing was hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_nz0(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.SP -= 136u;
            r.WriteU32(c.SP + 104u, c.S2);
            c.S2 = c.A0;
            r.WriteU32(c.SP + 128u, c.RA);
            r.WriteU32(c.SP + 124u, c.S7);
            r.WriteU32(c.SP + 120u, c.S6);
            r.WriteU32(c.SP + 116u, c.S5);
            r.WriteU32(c.SP + 112u, c.S4);
            r.WriteU32(c.SP + 108u, c.S3);
            r.WriteU32(c.SP + 100u, c.S1);
            r.WriteU32(c.SP + 96u, c.S0);
            c.RA = 2149305644u;
            MoveEntity_nz0(c, m);
            c.RA = 2149305652u;
            FallEntity_nz0(c, m);
            c.A1 = 2147942400u;
            c.A1 = r.ReadU32(c.A1 - 15432u);
            c.V0 = r.ReadU32(c.A1 + 12u);
            // A negative word at +12 skips all probes and goes straight to setting bit 268435456
            // in the word at +52.
            if ((int)c.V0 < 0) goto after_2;
            c.S3 = 0u;
            c.S7 = 2147745792u;
            c.S7 = c.S7 - 14404u;
            // S6 = 4026466304 | 65535 = 4026531839, all bits except 268435456, so ANDing with it
            // clears the bit the no-hit exit sets.
            c.S6 = 4026466304u;
            c.S6 = c.S6 | 65535u;
            c.S4 = r.ReadU16(c.A1 + 2u);
            c.S5 = r.ReadU16(c.A1 + 6u);
        loop_4:
            Interrupts.Poll(c, m);
            // Offsets accumulate: with the record at x 100, y 50 and pairs (2,3),(1,1), the probes
            // go to (102,53) and then (103,54).
            c.V1 = r.ReadU16(c.S2);
            c.S2 = c.S2 + 2u;
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = r.ReadU16(c.S2);
            c.V1 = c.S4 + c.V1;
            c.S4 = c.V1;
            c.V0 = c.S5 + c.V0;
            c.S5 = c.V0;
            c.V1 = c.V1 << 16;
            c.S1 = (uint)((int)c.V1 >> 16);
            c.A0 = c.S1;
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = r.ReadU32(c.S7);
            c.A1 = c.S0;
            c.RA = 2149305780u;
            {
                var _target = c.V0;
                Dispatcher.Call(c, m, _target);
            }
            // The probe fills a buffer at SP+16; its first word is a flag set that picks the
            // branch below, and the halfword at SP+40 (offset 24 in that buffer) is later added to
            // the Y.
            c.A0 = r.ReadU32(c.SP + 16u);
            c.V0 = c.A0 & 32768u;
            c.S2 = c.S2 + 2u;
            if (c.V0 == 0u) goto L3;
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 1u;
            // The probe with index 1 is handled differently. Unless flag 1 is set and a second
            // probe 8 units higher finds flag 1 clear, it just moves on to the next point.
            if (c.V0 == c.V1) goto L1;
            c.V0 = c.A0 & 5u;
            goto L2;
        L1:
            c.V0 = c.A0 & 5u;
            c.V0 = c.A0 & 1u;
            if (c.V0 == 0u) goto L0;
            c.A0 = c.S1;
            c.A1 = c.S0 - 8u;
            c.A2 = c.SP + 56u;
            c.V0 = r.ReadU32(c.S7);
            c.A3 = 0u;
            c.RA = 2149305860u;
            {
                var _target = c.V0;
                Dispatcher.Call(c, m, _target);
            }
            c.V0 = r.ReadU32(c.SP + 56u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto after_17;
        L0:
            c.V0 = c.S3 + 1u;
            goto L4;
        after_17:
            c.A1 = 2147942400u;
            c.A1 = r.ReadU32(c.A1 - 15432u);
            // Snap: clears both step words, adds 4 plus the buffer offset to the Y halfword,
            // clears the S6 bit and returns 1.
            c.A2 = r.ReadU16(c.SP + 40u);
            c.A0 = r.ReadU16(c.A1 + 6u);
            c.V1 = r.ReadU32(c.A1 + 52u);
            c.V0 = 1u;
            r.WriteU32(c.A1 + 8u, 0u);
            r.WriteU32(c.A1 + 12u, 0u);
            c.A0 = c.A0 + 4u;
            c.A0 = c.A0 + c.A2;
            c.V1 = c.V1 & c.S6;
            r.WriteU16(c.A1 + 6u, (ushort)c.A0);
            r.WriteU32(c.A1 + 52u, c.V1);
            goto L6;
        L3:
            c.V0 = c.A0 & 5u;
        L2:
            if (c.V0 != 0u) goto after_30;
            c.V0 = c.S3 + 1u;
        L4:
            c.S3 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
            if (c.V0 != 0u) goto loop_4;
            goto after_2;
        after_30:
            c.V0 = c.S3 + 1u;
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 1u;
            if (c.V0 == c.V1) goto L0;
            c.V0 = c.S3 + 1u;
            c.V0 = c.A0 & 4u;
            // At any point other than index 1, flag 4 clears the S6 bit and returns 4 without
            // changing position or the step words.
            if (c.V0 != 0u) goto after_34;
            c.V0 = 4u;
            goto after_33;
        after_34:
            c.V0 = 4u;
            c.A0 = 2147942400u;
            c.A0 = r.ReadU32(c.A0 - 15432u);
            c.V1 = r.ReadU32(c.A0 + 52u);
            c.V1 = c.V1 & c.S6;
            r.WriteU32(c.A0 + 52u, c.V1);
            goto L6;
        after_33:
            c.A0 = c.S4 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S5 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A1 = c.A1 - 8u;
            c.A2 = c.SP + 56u;
            c.V0 = 2147745792u;
            c.V0 = r.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149306056u;
            {
                var _target = c.V0;
                Dispatcher.Call(c, m, _target);
            }
            c.V0 = r.ReadU32(c.SP + 56u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) goto L5;
            c.V0 = c.S3 + 1u;
            c.A1 = 2147942400u;
            c.A1 = r.ReadU32(c.A1 - 15432u);
            c.A2 = r.ReadU16(c.SP + 40u);
            c.V1 = r.ReadU16(c.A1 + 6u);
            c.A0 = r.ReadU32(c.A1 + 52u);
            c.V0 = 1u;
            r.WriteU32(c.A1 + 8u, 0u);
            r.WriteU32(c.A1 + 12u, 0u);
            c.V1 = c.V1 + c.A2;
            c.A0 = c.A0 & c.S6;
            r.WriteU16(c.A1 + 6u, (ushort)c.V1);
            r.WriteU32(c.A1 + 52u, c.A0);
            goto L6;
        L5:
            c.V0 = c.S3 + 1u;
            goto L4;
        L6:
            c.RA = r.ReadU32(c.SP + 128u);
            c.S7 = r.ReadU32(c.SP + 124u);
            c.S6 = r.ReadU32(c.SP + 120u);
            c.S5 = r.ReadU32(c.SP + 116u);
            c.S4 = r.ReadU32(c.SP + 112u);
            c.S3 = r.ReadU32(c.SP + 108u);
            c.S2 = r.ReadU32(c.SP + 104u);
            c.S1 = r.ReadU32(c.SP + 100u);
            c.S0 = r.ReadU32(c.SP + 96u);
            c.SP = c.SP + 136u;
            return;
        after_2:
            c.V1 = 2147942400u;
            c.V1 = r.ReadU32(c.V1 - 15432u);
            c.V0 = 0u;
            c.A0 = r.ReadU32(c.V1 + 52u);
            c.A1 = 268435456u;
            c.A0 = c.A0 | c.A1;
            r.WriteU32(c.V1 + 52u, c.A0);
            goto L6;
        }

        /// <summary>
        /// Moves the pointed record's X by its step and its Y halfword down by 3, then probes three
        /// points from the table at A0. Depending on the result it snaps the Y, undoes the X move,
        /// or reports a code in V0: 0 (first probe misses), 1, 97, 128 or 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_nz0(CpuContext c, IMemory m)
        {
            var r = (PSMem)m;
            c.SP -= 72u;
            r.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16u;
            c.V1 = 2147942400u;
            c.V1 = r.ReadU32(c.V1 - 15432u);
            c.A3 = 0u;
            r.WriteU32(c.SP + 68u, c.RA);
            r.WriteU32(c.SP + 64u, c.S2);
            r.WriteU32(c.SP + 60u, c.S1);
            c.V0 = r.ReadU32(c.V1);
            c.A0 = r.ReadU32(c.V1 + 8u);
            c.T0 = r.ReadU16(c.V1 + 6u);
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3u;
            r.WriteU32(c.V1, c.V0);
            r.WriteU16(c.V1 + 6u, (ushort)c.T0);
            c.V1 = r.ReadU16(c.V1 + 2u);
            c.V0 = r.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            // The first probe is at the X halfword plus table[0] and the updated Y plus table[1];
            // the Y sum is kept in S2 for later probes.
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = r.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 2147745792u;
            c.V0 = r.ReadU32(c.V0 - 14404u);
            c.S2 = c.T0;
            c.RA = 2149306356u;
            {
                var _target = c.V0;
                Dispatcher.Call(c, m, _target);
            }
            c.V0 = r.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            // With flag 1 clear at the first point, the function returns 0 without touching Y
            // further.
            if (c.V0 != 0u) goto L0;
            c.S0 = c.S0 + 2u;
            c.V0 = 0u;
            goto L1;
        L0:
            c.S0 = c.S0 + 2u;
            c.V0 = 2147942400u;
            c.V0 = r.ReadU32(c.V0 - 15432u);
            // A hit adds the buffer halfword at SP+40 to Y; a zero X step then returns 1 straight
            // away.
            c.A0 = r.ReadU16(c.SP + 40u);
            c.V1 = r.ReadU16(c.V0 + 6u);
            c.A1 = r.ReadU32(c.V0 + 8u);
            c.V1 = c.V1 + c.A0;
            if (c.A1 == 0u) goto L2;
            r.WriteU16(c.V0 + 6u, (ushort)c.V1);
            // The side probe is placed ahead of the movement: table[2] is added to the first X for
            // a positive step and subtracted for a negative one.
            if ((int)c.A1 < 0) goto L3;
            c.V0 = r.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            c.V0 = c.S1 + c.V0;
            goto after_3;
        L3:
            c.V0 = r.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            c.V0 = c.S1 - c.V0;
        after_3:
            goto BC_1;
        L2:
            r.WriteU16(c.V0 + 6u, (ushort)c.V1);
            c.V0 = 1u;
            goto L1;
        BC_1:
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 16u;
            c.V0 = r.ReadU16(c.S0);
            c.A3 = 0u;
            c.S0 = c.S2 + c.V0;
            // S0 becomes the Y base for the side probes (S2 + table[3]), and S2 is reused from
            // here on to hold the address of the probe function pointer.
            c.A1 = c.S0 - 7u;
            c.S2 = 2147745792u;
            c.S2 = c.S2 - 14404u;
            c.A1 = c.A1 << 16;
            c.V0 = r.ReadU32(c.S2);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149306512u;
            {
                var _target = c.V0;
                Dispatcher.Call(c, m, _target);
            }
            c.V1 = r.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0u) goto L4;
            // A hit with flags & 32770 equal to exactly 2 undoes the X move and returns 255; any
            // other hit returns 97.
            c.V1 = c.V1 & 32770u;
            c.V0 = 2u;
            if (c.V1 != c.V0) goto L7;
            c.V0 = 97u;
            c.V1 = 2147942400u;
            c.V1 = r.ReadU32(c.V1 - 15432u);
            c.A0 = r.ReadU32(c.V1);
            c.A1 = r.ReadU32(c.V1 + 8u);
            c.V0 = 255u;
            goto L6;
        L7:
            c.V0 = 97u;
            goto L1;
        L4:
            c.V1 = c.V1 & 32770u;
            c.A0 = c.S1;
            // On a miss the point is probed again 8 units below the base. A hit returns 1, or 97
            // when flag 32768 is set.
            c.A1 = c.S0 + 8u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16u;
            c.V0 = r.ReadU32(c.S2);
            c.A3 = 0u;
            c.RA = 2149306608u;
            {
                var _target = c.V0;
                Dispatcher.Call(c, m, _target);
            }
            c.V1 = r.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0u) goto L5;
            c.V1 = c.V1 & 32768u;
            c.V0 = 1u;
            if (c.V1 == 0u) goto L1;
            c.V0 = 97u;
            goto L1;
        L5:
            c.V1 = c.V1 & 32768u;
            // Missing both side probes returns 128 and also undoes the X move.
            c.V0 = 128u;
            c.V1 = 2147942400u;
            c.V1 = r.ReadU32(c.V1 - 15432u);
            c.A0 = r.ReadU32(c.V1);
            c.A1 = r.ReadU32(c.V1 + 8u);
        L6:
            r.WriteU32(c.V1 + 8u, 0u);
            c.A0 = c.A0 - c.A1;
            r.WriteU32(c.V1, c.A0);
            goto L1;
        L1:
            c.RA = r.ReadU32(c.SP + 68u);
            c.S2 = r.ReadU32(c.SP + 64u);
            c.S1 = r.ReadU32(c.SP + 60u);
            c.S0 = r.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
            return;
        }
    }
}
