/*
 * Each method here works on a CpuContext register set and PSMemory, takes its arguments in A0–A3
 * and returns any result in V0. Methods that make calls save RA and the S registers they use in a
 * frame below SP and restore them before returning. Many of them act on a record whose address
 * they read from the global word at 0x80070000 - 0x3C48, so that word must hold the record's
 * address before they are called. Together they move that record and probe a collision callback,
 * scan a record array for a free slot, and build angles and velocities from a 256-entry table,
 * rsin, rcos and ratan2. They also turn a value toward a target by a bounded step and write step
 * counters and table-driven fields.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_no1
    {

        /// <summary>
        /// Moves the global record by adding its +8 word to its +0 word and 3 to its +6 halfword.
        /// It then probes up to three points through the function pointer stored at 0x80040000 -
        /// 0x3844, and bit 0 of each probe's result flags reports a hit. A0 points at four halfword
        /// offsets, read in order. It returns 0 if the first probe misses and 1 if that probe hits
        /// while the +8 word is zero. Otherwise the later probes decide the result, which is 0xFF,
        /// 0x61, 1 or 0x80.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 72u;
            // S0 is saved before it is overwritten; RA, S2 and S1 are saved a few lines later, and
            // all four are restored at L1.
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 68u, c.RA);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.V0 = mem.ReadU32(c.V1);
            c.A0 = mem.ReadU32(c.V1 + 8u);
            c.T0 = mem.ReadU16(c.V1 + 6u);
            // The +8 word is added to the +0 word here, and the 0xFF and 0x80 exits at L0 subtract
            // the +8 value read there.
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3u;
            mem.WriteU32(c.V1, c.V0);
            mem.WriteU16(c.V1 + 6u, (ushort)(c.T0));
            c.V1 = mem.ReadU16(c.V1 + 2u);
            c.V0 = mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            // First probe point: field +2 plus the first offset, and the updated +6 field plus the
            // second offset, each sign-extended from 16 bits. Example: +2 = 100 and offset 5 give
            // 105; +6 = 40 becomes 43 after the +3, and offset 10 gives 53.
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = mem.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3844u);
            // S1 keeps the first coordinate and S2 the second, for the later probes.
            c.S2 = c.T0;
            c.RA = 0x801C4860u;
            // A2 = SP+16 is the result buffer and A3 = 0; the flag word at SP+16 is read back
            // after each call.
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            // A first-probe miss returns 0, leaving the +0 and +6 updates already made in place.
            if (c.V0 == 0)
            {
                c.S0 = c.S0 + 2u;
                c.V0 = 0u;
                goto L1;
            }
            c.S0 = c.S0 + 2u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            // On a hit, the halfword at SP+40 (offset 24 of the result buffer) is added to the +6
            // field.
            c.A0 = mem.ReadU16(c.SP + 40u);
            c.V1 = mem.ReadU16(c.V0 + 6u);
            c.A1 = mem.ReadU32(c.V0 + 8u);
            c.V1 = c.V1 + c.A0;
            // With the +8 word zero, no further probe is made and 1 is returned.
            if (c.A1 == 0)
            {
                mem.WriteU16(c.V0 + 6u, (ushort)(c.V1));
                goto L2;
            }
            mem.WriteU16(c.V0 + 6u, (ushort)(c.V1));
            // The sign of the +8 word picks the side: non-negative adds the third offset to the
            // first coordinate, negative subtracts it. Example: S1 = 105 and offset 8 give 113 or
            // 97.
            if ((int)c.A1 >= 0)
            {
                c.V0 = mem.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.S1;
                goto L3;
            }
            c.V0 = mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            c.V0 = c.S1 - c.V0;
            /* fallthrough */
            L3:
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 16u;
            c.V0 = mem.ReadU16(c.S0);
            c.A3 = 0u;
            // The second and third probes share S1 as their first coordinate; their other
            // coordinate is S2 plus the fourth offset, shifted by -7 here and by +8 at L4.
            // Example: S2 = 53 and offset 4 give 50 here and 65 later.
            c.S0 = c.S2 + c.V0;
            c.A1 = c.S0 - 7u;
            // S2 now holds the address of the callback pointer, so L4 can reload it.
            c.S2 = 0x80040000u;
            c.S2 = c.S2 - 0x3844u;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S2);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C48FCu;
            Dispatcher.Call(c, mem, c.V0);
            c.V1 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0)
            {
                c.V1 = c.V1 & 0x8002u;
                goto L4;
            }
            c.V1 = c.V1 & 0x8002u;
            c.V0 = 0x2u;
            // A second-probe hit whose flags masked with 0x8002 are anything but exactly 2 returns
            // 0x61; exactly 2 goes to the 0xFF exit.
            if (c.V1 != c.V0)
            {
                c.V0 = 0x61u;
                goto L1;
            }
            c.V0 = 0x61u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.A0 = mem.ReadU32(c.V1);
            c.A1 = mem.ReadU32(c.V1 + 8u);
            c.V0 = 0xFFu;
            // The 0xFF exit shares L0 with the 0x80 exit and uses the +0 and +8 words just read.
            goto L0;
            // A second-probe miss leads here, to the third probe.
            L4:
            c.A0 = c.S1;
            c.A1 = c.S0 + 8u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16u;
            c.V0 = mem.ReadU32(c.S2);
            c.A3 = 0u;
            c.RA = 0x801C495Cu;
            Dispatcher.Call(c, mem, c.V0);
            c.V1 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            // A third-probe hit returns 1 if flag bit 15 is clear and 0x61 if it is set; a miss
            // goes to L5 and returns 0x80.
            if (c.V0 == 0)
            {
                c.V1 = c.V1 & 0x8000u;
                goto L5;
            }
            c.V1 = c.V1 & 0x8000u;
            if (c.V1 == 0)
            {
                c.V0 = 1u;
                goto L1;
            }
            c.V0 = 1u;
            c.V0 = 0x61u;
            goto L1;
            L5:
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.A0 = mem.ReadU32(c.V1);
            c.A1 = mem.ReadU32(c.V1 + 8u);
            c.V0 = 0x80u;
            /* fallthrough */
            L0:
            mem.WriteU32(c.V1 + 8u, 0u);
            c.A0 = c.A0 - c.A1;
            mem.WriteU32(c.V1, c.A0);
            goto L1;
            // Reached only when the +8 word was zero after the first hit.
            L2:
            c.V0 = 1u;
            L1:
            c.RA = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }

        /// <summary>
        /// Scans records from A0 up to but not including A1 in 188-byte steps. It returns the first
        /// one whose +38 halfword is zero, after passing it to DestroyEntity_no1. It returns 0 if
        /// none is found, or if A0 is not below A1 by unsigned compare.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AllocEntity_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 20u, c.RA);
                c.V0 = 0u;
                goto L0;
            }
            mem.WriteU32(c.SP + 20u, c.RA);
            do_loop_0:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S0 + 38u);
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801C49F8u;
                // V0 is set from S0 after the call, so the returned value is the slot address
                // rather than anything DestroyEntity_no1 leaves in V0.
                DestroyEntity_no1(c, m);
                c.V0 = c.S0;
                goto L0;
            }
            // Example: A0 = 0x1000 and A1 = 0x1178 examine 0x1000 and 0x10BC; 0x1178 is not below
            // A1, so the scan stops.
            c.S0 = c.S0 + 188u;
            c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto do_loop_0;
            }
            c.V0 = 0u;
            L0:
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Multiplies a signed halfword from a 256-entry table at 0x80180000 + 0x1E48 by A1's low
        /// 16 bits, sign-extended. The index is A0's low byte, so A0 = 0x140 selects entry 0x40 at
        /// byte offset 0x80. The 64-bit product goes to HI/LO, and V0 gets its low 32 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSineScaled_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = c.A0 & 0xFFu;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 0x1E48u);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            long product = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
        }

        /// <summary>
        /// Returns the same sign-extended table entry as GetSineScaled_no1, without the multiply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSine_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = c.A0 & 0xFFu;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 0x1E48u);
        }

        /// <summary>
        /// Writes A1 (low 16 bits, sign-extended) times the table entry for angle A0 into the
        /// global record's +8 word, and times the entry for A0 - 64 into its +12 word. Example:
        /// angle 0x10 uses entries 0x10 and 0xD0, since 0x10 - 64 wraps to 0xD0 in the low byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityVelocityFromAngle_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.S0 & 0xFFu;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            mem.WriteU32(c.SP + 24u, c.RA);
            c.A1 = c.S1;
            c.RA = 0x801C4A98u;
            GetSineScaled_no1(c, m);
            c.S0 = c.S0 - 64u;
            c.A0 = c.S0 & 0xFFu;
            c.V1 = 0x80070000u;
            // The record pointer is reloaded after each call rather than kept in a register.
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.A1 = c.S1;
            mem.WriteU32(c.V1 + 8u, c.V0);
            c.RA = 0x801C4AB4u;
            GetSineScaled_no1(c, m);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            mem.WriteU32(c.V1 + 12u, c.V0);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Calls SoTN_main.ratan2 with the arguments swapped, A1 first and A0 second, each
        /// sign-extended from 16 bits. It then shifts the result right arithmetically by 4, adds 64
        /// and keeps the low byte. Example: 1024 becomes 64, then 128.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2Shifted_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801C4AF8u;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + 64u;
            c.V0 = c.V0 & 0xFFu;
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Takes B - A of the +2 and +6 halfwords, with record A at A0 and record B at A1, each
        /// difference truncated to signed 16 bits. It passes the +2 difference as A0 and the +6
        /// difference as A1 to Ratan2Shifted_no1, which swaps them again for ratan2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntitiesShifted_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V0 = mem.ReadU16(c.A1 + 2u);
            c.A2 = mem.ReadU16(c.A0 + 2u);
            c.A1 = mem.ReadU16(c.A1 + 6u);
            c.V1 = mem.ReadU16(c.A0 + 6u);
            c.V0 = c.V0 - c.A2;
            c.A1 = c.A1 - c.V1;
            c.V0 = c.V0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C4B48u;
            Ratan2Shifted_no1(c, m);
            c.V0 = c.V0 & 0xFFu;
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Same as GetAngleBetweenEntitiesShifted_no1, but the differences are the point (A0, A1)
        /// minus the global record's +2 and +6 halfwords.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntityShifted_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V1 = mem.ReadU16(c.V0 + 2u);
            c.V0 = mem.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C4B90u;
            Ratan2Shifted_no1(c, m);
            c.V0 = c.V0 & 0xFFu;
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Moves the 8-bit value A1 toward A2 by at most A0 on a 256-step circle. The difference A2
        /// - A1 is read as a signed byte, so the move goes the shorter way round. If A0's low byte
        /// is below the difference's magnitude, A0 is added or subtracted according to the
        /// difference's sign; otherwise A2's low byte is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustValueWithinThreshold_no1(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 << 24;
            // Bit 7 of the difference is its sign; when it is set, the magnitude is the negated
            // difference.
            if ((int)c.V0 >= 0)
            {
                c.A1 = c.A2;
                c.V0 = c.A1;
                goto L0;
            }
            c.A1 = c.A2;
            c.V0 = 0u - c.A2;
            /* fallthrough */
            L0:
            c.V1 = c.V0 & 0xFFu;
            c.V0 = c.A0 & 0xFFu;
            // Example: A1 = 250 and A2 = 10 give a difference with low byte 0x10 and bit 7 clear,
            // so the magnitude is 16. With A0 = 4 the result is 254, stepping up through the wrap
            // toward 10.
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.A1 << 24;
                goto L1;
            }
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A3 + c.A0;
                goto L2;
            }
            c.V0 = c.A3 + c.A0;
            c.V0 = c.A3 - c.A0;
            /* fallthrough */
            L2:
            c.V0 = c.V0 & 0xFFu;
            return;
            L1:
            c.V0 = c.T0 & 0xFFu;
        }

        /// <summary>
        /// Writes rcos of A0's low 16 bits, times A1's low 16 bits sign-extended and divided by 16,
        /// into the global record's +8 word. It does the same with rsin into the +12 word.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkEntityFunc0_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0 & 0xFFFFu;
            mem.WriteU32(c.SP + 24u, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801C4C1Cu;
            SoTN_main.rcos(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            long cosProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S1;
                goto L0;
            }
            c.A0 = c.S1;
            // Adding 15 before the arithmetic shift makes the divide by 16 round toward zero for
            // negative products: -17 becomes -2 >> 4 = -1 rather than -2.
            c.V0 = c.V0 + 15u;
            /* fallthrough */
            L0:
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32(c.V1 + 8u, c.V0);
            c.RA = 0x801C4C4Cu;
            SoTN_main.rsin(c, m);
            long sinProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = c.LO;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15u;
                goto L1;
            }
            /* fallthrough */
            L1:
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32(c.V1 + 12u, c.V0);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Uses the same argument swap as Ratan2Shifted_no1, but returns ratan2's result masked to
        /// 16 bits with no scaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801C4CA4u;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xFFFFu;
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Passes B+6 - A+6 as A0 and B+2 - A+2 as A1 straight to ratan2, with record A at A0 and
        /// record B at A1. The halfwords are sign-extended before subtracting, and the differences
        /// are not cut back to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntities_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.A2 = (uint)(short)mem.ReadU16(c.A1 + 2u);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 6u);
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6u);
            c.A1 = (uint)(short)mem.ReadU16(c.A0 + 2u);
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 0x801C4CDCu;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xFFFFu;
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// ratan2 receives A1 minus the global record's +6 field first and A0 minus its +2 field
        /// second, each truncated to signed 16 bits; the result is masked to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntity_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V1 = mem.ReadU16(c.V0 + 2u);
            c.A2 = mem.ReadU16(c.V0 + 6u);
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            c.A0 = c.A0 << 16;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801C4D24u;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xFFFFu;
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Works like AdjustValueWithinThreshold_no1 on a 12-bit circle, with bit 11 (0x800) of A2
        /// - A1 giving the direction. When that bit is set, the magnitude is (0x800 - difference)
        /// &amp; 0x7FF; when clear, it is the difference's low 16 bits. If A0's low 16 bits are
        /// below the magnitude, A1 moves by A0 and is masked to 16 bits; otherwise A2, masked to 16
        /// bits, is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetNormalizedAngle_no1(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 & 0x800u;
            if (c.V0 == 0)
            {
                c.A1 = c.A2;
                c.V0 = c.A1;
                goto L0;
            }
            c.A1 = c.A2;
            c.V0 = 0x800u;
            // Example: A1 = 0x100 and A2 = 0 give difference 0xFFFFFF00 with bit 11 set, so the
            // magnitude is 0x900 & 0x7FF = 0x100. With A0 = 16 the result is 0xF0.
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 0x7FFu;
            /* fallthrough */
            L0:
            c.V1 = c.V0 & 0xFFFFu;
            c.V0 = c.A0 & 0xFFFFu;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.A1 & 0x800u;
                goto L1;
            }
            c.V0 = c.A1 & 0x800u;
            if (c.V0 == 0)
            {
                c.V0 = c.A3 + c.A0;
                goto L2;
            }
            c.V0 = c.A3 + c.A0;
            c.V0 = c.A3 - c.A0;
            /* fallthrough */
            L2:
            c.V0 = c.V0 & 0xFFFFu;
            return;
            L1:
            c.V0 = c.T0 & 0xFFFFu;
        }

        /// <summary>
        /// Stores A0's low byte in the global record's +44 halfword and zeroes +46, +80 and +82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStep_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.A0 = c.A0 & 0xFFu;
            mem.WriteU16(c.V0 + 44u, (ushort)(c.A0));
            mem.WriteU16(c.V0 + 46u, (ushort)(0));
            mem.WriteU16(c.V0 + 80u, (ushort)(0));
            mem.WriteU16(c.V0 + 82u, (ushort)(0));
        }

        /// <summary>
        /// Stores A0's low byte in the global record's +46 halfword and zeroes +80 and +82, leaving
        /// +44 as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSubStep_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.A0 = c.A0 & 0xFFu;
            mem.WriteU16(c.V0 + 46u, (ushort)(c.A0));
            mem.WriteU16(c.V0 + 80u, (ushort)(0));
            mem.WriteU16(c.V0 + 82u, (ushort)(0));
        }

        /// <summary>
        /// If A1's low 16 bits are nonzero, first calls the routine at 0x801CA21C with that value
        /// in A0. Then, if A0's low 16 bits are 0xFF, the global record goes to DestroyEntity_no1.
        /// Any other value is stored at +48, with +38 set to 2, +40 to 0x801C63EC, and byte +25 and
        /// halfwords +86, +44 and +46 set to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionSpawn_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A1 & 0xFFFFu;
            if (c.A0 == 0)
            {
                mem.WriteU32(c.SP + 20u, c.RA);
                goto L0;
            }
            mem.WriteU32(c.SP + 20u, c.RA);
            c.RA = 0x801C4DF4u;
            // S0 holds the original A0 across this call.
            Dispatcher.Call(c, m, 0x801CA21Cu);
            /* fallthrough */
            L0:
            c.V1 = c.S0 & 0xFFFFu;
            c.V0 = 0xFFu;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x2u;
                goto L1;
            }
            c.V0 = 0x2u;
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
            c.RA = 0x801C4E14u;
            DestroyEntity_no1(c, m);
            goto L2;
            L1:
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            mem.WriteU8(c.V1 + 25u, (byte)(0));
            c.A0 = 0x80070000u;
            // A0 is reloaded from the same global word, so the +44 and +46 writes go to the same
            // record as the writes through V1.
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
            mem.WriteU16(c.V1 + 38u, (ushort)(c.V0));
            c.V0 = 0x801C0000u;
            c.V0 = c.V0 + 0x63ECu;
            mem.WriteU32(c.V1 + 40u, c.V0);
            mem.WriteU16(c.V1 + 48u, (ushort)(c.S0));
            mem.WriteU16(c.V1 + 86u, (ushort)(0));
            mem.WriteU16(c.A0 + 44u, (ushort)(0));
            mem.WriteU16(c.A0 + 46u, (ushort)(0));
            /* fallthrough */
            L2:
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Fills the global record from five halfwords at A0: the first three go to +84, +86 and
        /// +90 and the fourth to +22. The fifth goes to +58 and is also an index into a
        /// 40-byte-per-entry table whose base is read from 0x80040000 - 0x37F8. Entry fields +4,
        /// +6, +8, +12, bytes +34 and +35, and word +36 are copied to record offsets +62, +64, +66,
        /// +60, +70, +71 and +52.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeEntity_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2u;
            mem.WriteU16(c.A1 + 84u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2u;
            mem.WriteU16(c.A1 + 86u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2u;
            mem.WriteU16(c.A1 + 90u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.A0);
            mem.WriteU16(c.A1 + 22u, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.A0 + 2u);
            // The index times 5, then times 8, gives the entry offset: index 3 lands 120 bytes
            // past the table base.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A1 + 58u, (ushort)(c.V1));
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 0x37F8u);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.V0 + 4u);
            mem.WriteU16(c.A1 + 62u, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.V0 + 6u);
            mem.WriteU16(c.A1 + 64u, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.V0 + 8u);
            mem.WriteU16(c.A1 + 66u, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.V0 + 12u);
            mem.WriteU16(c.A1 + 60u, (ushort)(c.V1));
            c.V1 = mem.ReadU8(c.V0 + 34u);
            mem.WriteU8(c.A1 + 70u, (byte)(c.V1));
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
            c.V1 = mem.ReadU8(c.V0 + 35u);
            mem.WriteU8(c.A0 + 71u, (byte)(c.V1));
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
            c.V0 = mem.ReadU32(c.V0 + 36u);
            mem.WriteU32(c.A0 + 52u, c.V0);
            // Next, +16, +18 and +46 are cleared and +44 goes up by one. The +36 halfword is set
            // only when it was zero, to the halfword at 0x80090000 + 0x7408 minus 12.
            c.V0 = mem.ReadU16(c.A0 + 44u);
            c.V1 = mem.ReadU16(c.A0 + 36u);
            mem.WriteU16(c.A0 + 16u, (ushort)(0));
            mem.WriteU16(c.A0 + 18u, (ushort)(0));
            mem.WriteU16(c.A0 + 46u, (ushort)(0));
            c.V0 = c.V0 + 1u;
            if (c.V1 != 0)
            {
                mem.WriteU16(c.A0 + 44u, (ushort)(c.V0));
                goto L0;
            }
            mem.WriteU16(c.A0 + 44u, (ushort)(c.V0));
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 0x7408u);
            c.V0 = c.V0 - 12u;
            mem.WriteU16(c.A0 + 36u, (ushort)(c.V0));
            /* fallthrough */
            L0: ;
        }

        /// <summary>
        /// Uses the record at A0 directly rather than the global pointer: its +44 halfword goes
        /// from 0 to 1 and is left alone when already nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDummy_no1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU16(c.A0 + 44u);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.A0 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.A0 + 44u, (ushort)(c.V0));
            }
        }
    }
}
