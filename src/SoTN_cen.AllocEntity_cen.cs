/*
 * Entity helper routines that take their arguments in A0–A3 of a CPU register context and return
 * results in V0, reading and writing entity fields in emulated memory. Routines that call others
 * push RA and the S registers they use into a frame carved from SP and restore them before
 * returning. Many of them act on the entity whose pointer is stored at 0x80070000 - 15432 rather
 * than on an argument. Angle helpers rest on a 256-entry lookup table or on SoTN_main.ratan2, rcos
 * and rsin, and the Shifted variants turn ratan2 results into 0..255 steps. AllocEntity_cen scans
 * 188-byte slots whose +38 halfword marks them used, a halfword EntityExplosionSpawn_cen sets.
 */
#pragma warning disable CS0626
#pragma warning disable CS0219

namespace Recompiled {
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Dispatch;

    public static partial class SoTN_cen {
        /// <summary>
        /// Scans 188-byte slots from A0 up to but not including A1, using unsigned comparisons. It
        /// returns in V0 the first slot whose halfword at +38 is zero, after clearing it with
        /// DestroyEntity_cen, or 0 if none is found. Example: with only the third slot free, the
        /// result is A0 + 376.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AllocEntity_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = (c.S0 < c.A1) ? 1u : 0u;
            // An empty range, where A0 is not below A1, skips the loop and returns 0.
            if (c.V0 != 0) goto L0;
            mem.WriteU32(c.SP + 20, c.RA);
            goto L2;
        L0:
            mem.WriteU32(c.SP + 20, c.RA);
            // L1 loop
            do {
                // Polled once per slot, so a long scan still services interrupts.
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 38);
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    c.RA = 0x80194B04;
                    DestroyEntity_cen(c, m);
                    // V0 is loaded from S0 after the call, so the caller receives the slot
                    // address.
                    c.V0 = c.S0;
                    goto L3;
                }
                c.S0 = c.S0 + 188;
                c.V0 = (c.S0 < c.A1) ? 1u : 0u;
            } while (c.V0 != 0);
        L2:
            c.V0 = 0u;
        L3:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Looks up entry A0 &amp; 0xff in a table of signed halfwords at 0x80180000 + 3004 and
        /// multiplies it by the sign-extended low 16 bits of A1. Example: A0 = 0x140 masks to 64,
        /// reading offset 128; A1 = 0x1FFFF becomes -1, so V0 is the negated entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSineScaled_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 = c.A0 & 0xff;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 3004);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            {
                // Signed 64-bit product: HI gets the upper word and V0 the lower one.
                long p = (long)(int)c.V0 * (long)(int)c.A1;
                c.LO = (uint)p;
                c.HI = (uint)(p >> 32);
                c.V0 = c.LO;
            }
        }

        /// <summary>
        /// Same table lookup as GetSineScaled_cen without scaling; V0 holds the sign-extended
        /// entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSine_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 = c.A0 & 0xff;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 3004);
            return;
        }

        /// <summary>
        /// Stores A1 times the table value for angle A0 as the word at +8 of the entity at the
        /// fixed address, and A1 times the value for angle A0 - 64 at +12. S0 and S1 keep the angle
        /// and magnitude across both GetSineScaled_cen calls, so their old values are saved first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityVelocityFromAngle_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.S0 & 0xff;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            mem.WriteU32(c.SP + 24, c.RA);
            c.A1 = c.S1;
            c.RA = 0x80194BA4;
            GetSineScaled_cen(c, m);
            // 64 is a quarter of the 256 table steps: with A0 = 64 the first lookup uses entry 64
            // and the second entry 0.
            c.S0 = c.S0 - 64;
            c.A0 = c.S0 & 0xff;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.A1 = c.S1;
            mem.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x80194BC0;
            GetSineScaled_cen(c, m);
            // The entity pointer is read again from the fixed address before each store.
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            mem.WriteU32(c.V1 + 12, c.V0);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Sign-extends the low 16 bits of A0 and A1 and passes them to SoTN_main.ratan2 in swapped
        /// order. The result is shifted right by 4, raised by 64 and masked to 0..255. Example:
        /// 1024 gives 64 + 64 = 128, and -2048 gives -128 + 64 = -64, which masks to 192.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2Shifted_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x80194C04;
            SoTN_main.ratan2(c, m);
            // An arithmetic shift keeps negative results negative before the offset and mask.
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + 64;
            c.V0 = c.V0 & 0xff;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Returns in V0 the shifted angle from entity A0 to entity A1, using each one's halfwords
        /// at +2 and +6 as its two coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntitiesShifted_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = mem.ReadU16(c.A1 + 2);
            c.A2 = mem.ReadU16(c.A0 + 2);
            c.A1 = mem.ReadU16(c.A1 + 6);
            c.V1 = mem.ReadU16(c.A0 + 6);
            // The differences of unsigned halfwords are sign-extended from 16 bits, so 10 - 20
            // becomes -10, not a large positive value.
            c.V0 = c.V0 - c.A2;
            c.A1 = c.A1 - c.V1;
            c.V0 = c.V0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x80194C54;
            // Ratan2Shifted_cen swaps its arguments, so ratan2 receives the +6 difference first.
            Ratan2Shifted_cen(c, m);
            c.V0 = c.V0 & 0xff;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Works like GetAngleBetweenEntitiesShifted_cen but measures from the entity at the fixed
        /// address to the point A0, paired with +2, and A1, paired with +6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntityShifted_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V1 = mem.ReadU16(c.V0 + 2);
            c.V0 = mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x80194C9C;
            Ratan2Shifted_cen(c, m);
            c.V0 = c.V0 & 0xff;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Moves byte value A1 toward target A2 by at most A0 on a 256-step circle, wrapping
        /// through 0 along the shorter way. Example: A1 = 250, A2 = 10, A0 = 8: the difference -240
        /// has low byte 16 with bit 7 clear, so the result is 258 &amp; 0xff = 2. If the step is
        /// not below the distance, V0 is A2 &amp; 0xff.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustValueWithinThreshold_cen(CpuContext c, IMemory m) {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            // Shifting left by 24 moves bit 7 of the difference into the sign bit, testing it as a
            // signed byte.
            c.V0 = c.A2 << 24;
            if ((int)c.V0 >= 0) goto L0;
            c.A1 = c.A2;
            // A negative byte distance is negated so its magnitude can be compared with the step.
            c.V0 = 0u - c.A2;
            goto L1;
        L0:
            c.A1 = c.A2;
            c.V0 = c.A1;
        L1:
            c.V1 = c.V0 & 0xff;
            c.V0 = c.A0 & 0xff;
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 != 0) goto L2;
            c.V0 = c.A1 << 24;
            goto L3;
        L2:
            c.V0 = c.A1 << 24;
            if ((int)c.V0 < 0) goto L4;
            c.V0 = c.A3 + c.A0;
            goto L5;
        L4:
            c.V0 = c.A3 + c.A0;
            // Bit 7 set means the target lies behind, so the step is subtracted.
            c.V0 = c.A3 - c.A0;
        L5:
            c.V0 = c.V0 & 0xff;
            return;
        L3:
            c.V0 = c.T0 & 0xff;
        }

        /// <summary>
        /// Calls SoTN_main.rcos and SoTN_main.rsin on angle A0 &amp; 0xffff and multiplies each
        /// result by the sign-extended low 16 bits of A1. Each product is divided by 16 and stored
        /// as the word at +8 or +12 of the entity at the fixed address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkEntityFunc0_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0 & 0xffff;
            mem.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            c.RA = 0x80194D28;
            SoTN_main.rcos(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            {
                long p = (long)(int)c.V0 * (long)(int)c.S0;
                c.LO = (uint)p;
                c.HI = (uint)(p >> 32);
            }
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = c.LO;
            // The angle kept in S1 is copied back into A0 for the rsin call.
            c.A0 = c.S1;
            if ((int)c.V0 >= 0) goto L0;
            // Adding 15 before the shift makes division by 16 round toward zero: -17 becomes -2 >>
            // 4 = -1, where a plain shift gives -2.
            c.V0 = c.V0 + 15;
        L0:
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x80194D58;
            SoTN_main.rsin(c, m);
            {
                long p = (long)(int)c.V0 * (long)(int)c.S0;
                c.LO = (uint)p;
                c.HI = (uint)(p >> 32);
            }
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L1;
            c.V0 = c.V0 + 15;
        L1:
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32(c.V1 + 12, c.V0);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Same sign extension and swapped argument order as Ratan2Shifted_cen, but ratan2's result
        /// is only masked to 16 bits, with no shift or offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x80194DB0;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xffff;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Returns the 16-bit ratan2 angle from entity A0 to entity A1, passing the +6 difference
        /// first. Coordinates are sign-extended on load and subtracted in 32 bits, so unlike the
        /// Shifted variant the differences are not wrapped to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntities_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A2 = (uint)(short)mem.ReadU16(c.A1 + 2);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 6);
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
            c.A1 = (uint)(short)mem.ReadU16(c.A0 + 2);
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 0x80194DE8;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xffff;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Returns the 16-bit ratan2 angle from the entity at the fixed address to point (A0, A1),
        /// with A0 against +2 and A1 against +6. The +6 difference goes first, and both are wrapped
        /// to signed 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntity_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V1 = mem.ReadU16(c.V0 + 2);
            c.A2 = mem.ReadU16(c.V0 + 6);
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            c.A0 = c.A0 << 16;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x80194E30;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xffff;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Moves angle A1 toward A2 by at most A0, choosing the direction from bit 0x800 of the
        /// difference and returning 16 bits. When that bit is set, the distance is (2048 -
        /// difference) &amp; 0x7ff and the step is subtracted. Example: A1 = 100, A2 = 4000, A0 =
        /// 16 gives difference 3900, distance 196 and result 84. If the step is not below the
        /// distance, A2 &amp; 0xffff is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetNormalizedAngle_cen(CpuContext c, IMemory m) {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 & 0x800;
            if (c.V0 == 0) goto L0;
            c.A1 = c.A2;
            c.V0 = 2048u;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 0x7ff;
            goto L1;
        L0:
            c.A1 = c.A2;
            c.V0 = c.A1;
        L1:
            c.V1 = c.V0 & 0xffff;
            c.V0 = c.A0 & 0xffff;
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 != 0) goto L2;
            c.V0 = c.A1 & 0x800;
            goto L3;
        L2:
            c.V0 = c.A1 & 0x800;
            if (c.V0 != 0) goto L4;
            c.V0 = c.A3 + c.A0;
            goto L5;
        L4:
            c.V0 = c.A3 + c.A0;
            c.V0 = c.A3 - c.A0;
        L5:
            c.V0 = c.V0 & 0xffff;
            return;
        L3:
            c.V0 = c.T0 & 0xffff;
        }

        /// <summary>
        /// Sets the +44 halfword of the entity at the fixed address to A0 &amp; 0xff and clears
        /// +46, +80 and +82, so any earlier +46 value is reset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStep_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A0 = c.A0 & 0xff;
            mem.WriteU16(c.V0 + 44, (ushort)c.A0);
            mem.WriteU16(c.V0 + 46, (ushort)0u);
            mem.WriteU16(c.V0 + 80, (ushort)0u);
            mem.WriteU16(c.V0 + 82, (ushort)0u);
        }

        /// <summary>
        /// Writes A0 &amp; 0xff to +46 and clears +80 and +82, leaving +44 as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSubStep_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A0 = c.A0 & 0xff;
            mem.WriteU16(c.V0 + 46, (ushort)c.A0);
            mem.WriteU16(c.V0 + 80, (ushort)0u);
            mem.WriteU16(c.V0 + 82, (ushort)0u);
        }

        /// <summary>
        /// If A1's low 16 bits are nonzero, they are passed to PlaySfxPositional_cen in A0, while
        /// S0 keeps the first argument. If that argument's low 16 bits are 0xff, the entity at the
        /// fixed address is destroyed; otherwise it is given new field values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionSpawn_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A1 & 0xffff;
            if (c.A0 == 0) goto L0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.RA = 0x80194F00;
            PlaySfxPositional_cen(c, m);
            goto L1;
        L0:
            mem.WriteU32(c.SP + 20, c.RA);
        L1:
            c.V1 = c.S0 & 0xffff;
            c.V0 = 0xff;
            if (c.V1 == c.V0) goto L2;
            c.V0 = 2u;
            goto L3;
        L2:
            c.V0 = 2u;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.RA = 0x80194F20;
            DestroyEntity_cen(c, m);
            goto L4;
        L3:
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            mem.WriteU8(c.V1 + 25, (byte)0u);
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            mem.WriteU16(c.V1 + 38, (ushort)c.V0);
            c.V0 = 0x801964F8;
            mem.WriteU32(c.V1 + 40, c.V0);
            mem.WriteU16(c.V1 + 48, (ushort)c.S0);
            mem.WriteU16(c.V1 + 86, (ushort)0u);
            mem.WriteU16(c.A0 + 44, (ushort)0u);
            mem.WriteU16(c.A0 + 46, (ushort)0u);
        L4:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Copies a record of five halfwords at A0 into the entity at the fixed address: +84, +86,
        /// +90 and +22, then the fifth to +58. That fifth value selects a 40-byte entry in a table
        /// whose base pointer is at 0x80040000 - 14328. The entry's halfwords +4, +6, +8 and +12 go
        /// to +62, +64, +66 and +60, bytes +34 and +35 go to +70 and +71, and word +36 goes to +52.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeEntity_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A1 = 0x80070000;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.V0 = mem.ReadU16(c.A0 + 0);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A1 + 84, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 0);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A1 + 86, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 0);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A1 + 90, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 0);
            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.A0 + 2);
            // The index times 5 here and times 8 at the next shift: index 3 gives offset 120.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A1 + 58, (ushort)c.V1);
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 14328);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.V0 + 4);
            mem.WriteU16(c.A1 + 62, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.V0 + 6);
            mem.WriteU16(c.A1 + 64, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.V0 + 8);
            mem.WriteU16(c.A1 + 66, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.V0 + 12);
            mem.WriteU16(c.A1 + 60, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.V0 + 34);
            mem.WriteU8(c.A1 + 70, (byte)c.V1);
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V1 = mem.ReadU8(c.V0 + 35);
            mem.WriteU8(c.A0 + 71, (byte)c.V1);
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V0 = mem.ReadU32(c.V0 + 36);
            mem.WriteU32(c.A0 + 52, c.V0);
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.V1 = mem.ReadU16(c.A0 + 36);
            mem.WriteU16(c.A0 + 16, (ushort)0u);
            mem.WriteU16(c.A0 + 18, (ushort)0u);
            mem.WriteU16(c.A0 + 46, (ushort)0u);
            // In both branches +44 is incremented and +16, +18 and +46 are cleared.
            c.V0 = c.V0 + 1;
            // Only a zero +36 is replaced, with the halfword at 0x80090000 + 29704 minus 12.
            if (c.V1 != 0) goto L0;
            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 29704);
            c.V0 = c.V0 - 12;
            mem.WriteU16(c.A0 + 36, (ushort)c.V0);
            return;
        L0:
            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
        }

        /// <summary>
        /// Takes the entity in A0 and changes its +44 halfword from 0 to 1; a nonzero value is left
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDummy_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU16(c.A0 + 44);
            if (c.V0 != 0) goto L0;
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
        L0: ;
        }

        /// <summary>
        /// Tests up to A1 points through a function pointer read from 0x80040000 - 14404. Each
        /// point comes from a halfword pair at A0 added to a running position that starts at the
        /// entity's +2 and +6. Returns 2 in V0 when a point reports bit 2, otherwise 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc_cen(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = c.A1;
            c.A1 = 0x80070000;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.SP = c.SP - 88;
            mem.WriteU32(c.SP + 80, c.RA);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 72, c.S4);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            // The sign of word +8, which SetEntityVelocityFromAngle_cen and UnkEntityFunc0_cen
            // write, sets the direction. If it is zero, the routine returns at once with V0 still
            // holding the A1 argument.
            c.S4 = mem.ReadU32(c.A1 + 8);
            if (c.S4 != 0) goto L0;
            c.S0 = c.A0;
            goto L1;
        L0:
            c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = mem.ReadU16(c.A1 + 2);
            c.S3 = mem.ReadU16(c.A1 + 6);
            c.S2 = 0u;
            // A count of zero or less returns 0 without any call.
            if ((int)c.V0 <= 0) goto L2;
            c.S5 = c.V0;
        L3: // L3 loop
            Interrupts.Poll(c, m);
            // A negative +8 word adds the first halfword to the running +2 coordinate and a
            // positive one subtracts it: from 100 with offset 8, the point is 108 or 92.
            if ((int)c.S4 >= 0) goto L4;
            c.V0 = mem.ReadU16(c.S0 + 0);
            c.S0 = c.S0 + 2;
            c.V0 = c.S1 + c.V0;
            goto L5;
        L4:
            c.V0 = mem.ReadU16(c.S0 + 0);
            c.S0 = c.S0 + 2;
            c.V0 = c.S1 - c.V0;
        L5:
            c.S1 = c.V0;
            c.A0 = c.S1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // The callee gets both sign-extended coordinates, a result buffer in this frame and 0;
            // its first word is read back from SP + 16.
            c.A2 = c.SP + 16;
            c.A3 = 0u;
            c.A1 = mem.ReadU16(c.S0 + 0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.S3 + c.A1;
            c.S3 = c.A1;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x80195148;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V1 & 2;
            if (c.V0 == 0) goto L6;
            c.S0 = c.S0 + 2;
            c.V0 = c.V1 & 0x8000;
            // With bit 2 set, a set bit 0x8000 lets only the first point, while the counter is
            // still 0, be skipped; every other hit returns 2.
            if (c.V0 == 0) goto L7;
            c.V0 = c.S2 << 16;
            if (c.V0 != 0) goto L8;
            c.V0 = c.S2 + 1;
            goto L9;
        L7:
            c.V0 = c.S2 << 16;
        L8:
            c.V0 = 2u;
            goto L1;
        L6:
            c.S0 = c.S0 + 2;
            c.V0 = c.S2 + 1;
        L9:
            c.S2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The counter and the count are compared as signed 16-bit values.
            c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
            if (c.V0 != 0) goto L3;
        L2:
            c.V0 = 0u;
        L1:
            c.RA = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }
    }
}
