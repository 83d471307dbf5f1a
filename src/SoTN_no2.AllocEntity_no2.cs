/*
 * Helper routines that work on fixed-layout records in emulated memory, taking arguments in A0–A3
 * and returning results in V0 through the shared CpuContext. Methods that call others save RA and
 * any S registers they use in a small frame carved from SP, and restore them before returning.
 * Many of them act on the record whose address is held in the global word at 0x80070000 - 15432,
 * and they load that pointer again after each call instead of keeping it in a register. The angle
 * helpers turn coordinate differences into angles through SoTN_main.ratan2, and the two threshold
 * helpers step a value toward a target around a wrapping range. Loops call Interrupts.Poll on each
 * pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_no2 {
        /// <summary>
        /// Scans records of 188 bytes from A0 up to, but not including, A1, and returns in V0 the
        /// first whose 16-bit field at +38 is zero, after passing it to DestroyEntity_no2. It
        /// returns 0 when no record qualifies or when A0 is not below A1. The comparison is
        /// unsigned, so for A0 = 0x1000 and A1 = 0x1000 + 3 * 188 at most three slots are checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AllocEntity_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // The 24-byte frame holds S0 at +16 and RA at +20, which are restored at L_done on
            // both exits.
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = c.S0 < c.A1 ? 1u : 0u;
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 20, c.RA);
            } else {
                mem.WriteU32(c.SP + 20, c.RA);
                do {
                    // Polled once per slot so that a long scan still services interrupts.
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 38);
                    if (c.V0 == 0) {
                        c.A0 = c.S0;
                        c.RA = 0x801BC3CC;
                        DestroyEntity_no2(c, m);
                        // The result comes from S0, which the code expects DestroyEntity_no2 to
                        // leave unchanged, not from that call's V0.
                        c.V0 = c.S0;
                        goto L_done;
                    }
                    c.S0 = c.S0 + 188;
                    c.V0 = c.S0 < c.A1 ? 1u : 0u;
                } while (c.V0 != 0);
            }
            // Reached only when the loop runs off the end or is skipped, so a zero result means no
            // slot was found.
            c.V0 = 0;
        L_done:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Reads a signed 16-bit entry from the table at 0x80180000 + 5164, using the low byte of
        /// A0 as the index. It multiplies that entry by the sign-extended low half of A1; V0 gets
        /// the low 32 bits of the product and HI the high 32. For A0 = 0x140 the index is 0x40,
        /// read from byte offset 0x80.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSineScaled_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Masking to a byte makes the index wrap every 256, so 0x140 and 0x40 give the same
            // entry.
            c.A0 = (uint)((int)c.A0 & 0xFF);
            c.A0 = (uint)((int)c.A0 << 1);
            c.At = 0x80180000u;
            c.At = (uint)((int)c.At + (int)c.A0);
            c.V0 = (uint)(short)mem.ReadU16(c.At + 5164);
            c.A1 = (uint)((int)c.A1 << 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            {
                // The signed 64-bit product fills the HI/LO pair, but callers that read only V0
                // get just the low 32 bits.
                long _prod = (long)((int)c.V0) * (long)((int)c.A1);
                c.LO = (uint)_prod;
                c.HI = (uint)(((ulong)_prod) >> 32);
            }
            c.V0 = c.LO;
        }

        /// <summary>
        /// Performs the same wrapped table lookup as GetSineScaled_no2 without the multiply; V0 is
        /// the sign-extended entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSine_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A0 = (uint)((int)c.A0 & 0xFF);
            c.A0 = (uint)((int)c.A0 << 1);
            c.At = 0x80180000u;
            c.At = (uint)((int)c.At + (int)c.A0);
            c.V0 = (uint)(short)mem.ReadU16(c.At + 5164);
        }

        /// <summary>
        /// Calls the routine at 0x801BC3FC twice with the same sign-extended 16-bit scale from A1.
        /// The first call gets the low byte of A0 and the second gets that byte less 64, wrapped to
        /// 0..255. The two results are stored at +8 and +12 of the global record. For A0 = 0x10 the
        /// second call gets 0xD0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityVelocityFromAngle_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // S0 keeps the original A0 and S1 keeps the scale across both calls, so both are saved
            // in the 32-byte frame along with RA.
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = (uint)((int)c.S0 & 0xFF);
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = (uint)((int)c.A1 << 16);
            c.S1 = (uint)((int)c.S1 >> 16);
            mem.WriteU32(c.SP + 24, c.RA);
            c.A1 = c.S1;
            c.RA = 0x801BC46C;
            Dispatcher.Call(c, m, 0x801BC3FC);
            c.S0 = (uint)(c.S0 - 64);
            c.A0 = (uint)((int)c.S0 & 0xFF);
            c.V1 = 0x80070000u;
            // The record pointer is loaded only after the call, since V1 is not kept across it,
            // and is loaded again before the second store.
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.A1 = c.S1;
            mem.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x801BC488;
            Dispatcher.Call(c, m, 0x801BC3FC);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            mem.WriteU32(c.V1 + 12, c.V0);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Sign-extends the low halves of A0 and A1 and swaps them, so ratan2 receives the former
        /// A1 first. It then turns the result into a byte angle: arithmetic shift right by 4, add
        /// 64, mask to a byte. A result of 1024 gives 64 + 64 = 128; a result of -1024 gives -64 +
        /// 64 = 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2Shifted_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A1 = (uint)((int)c.A1 << 16);
            c.V0 = (uint)((int)c.A0 << 16);
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801BC4CC;
            SoTN_main.ratan2(c, m);
            // The arithmetic shift keeps negative results negative before the offset is added.
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = (uint)(c.V0 + 64);
            c.V0 = (uint)((int)c.V0 & 0xFF);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Takes two records in A0 and A1 and subtracts the first record's 16-bit fields at +2 and
        /// +6 from the second's. The two differences go to Ratan2Shifted_no2 as A0 and A1, giving a
        /// byte angle in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntitiesShifted_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = mem.ReadU16(c.A1 + 2);
            c.A2 = mem.ReadU16(c.A0 + 2);
            c.A1 = mem.ReadU16(c.A1 + 6);
            c.V1 = mem.ReadU16(c.A0 + 6);
            c.V0 = (uint)(c.V0 - c.A2);
            c.A1 = (uint)(c.A1 - c.V1);
            // The differences are truncated to 16 bits and sign-extended, so unsigned reads that
            // wrap still yield a small signed delta: 0x0010 - 0xFFF0 becomes 32.
            c.V0 = (uint)((int)c.V0 << 16);
            c.A1 = (uint)((int)c.A1 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801BC51C;
            Ratan2Shifted_no2(c, m);
            c.V0 = (uint)((int)c.V0 & 0xFF);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Works like GetAngleBetweenEntitiesShifted_no2, except that the deltas are the point (A0,
        /// A1) minus the global record's fields at +2 and +6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntityShifted_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V1 = mem.ReadU16(c.V0 + 2);
            c.V0 = mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(c.A0 - c.V1);
            c.A1 = (uint)(c.A1 - c.V0);
            c.A0 = (uint)((int)c.A0 << 16);
            c.A1 = (uint)((int)c.A1 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801BC564;
            Ratan2Shifted_no2(c, m);
            c.V0 = (uint)((int)c.V0 & 0xFF);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Moves a byte value A1 toward the target A2 by at most the step A0, taking the shorter
        /// way around a 256 wrap, and returns the byte in V0. When the distance does not exceed the
        /// step, it returns the target's low byte. For A0 = 4, A1 = 250, A2 = 10, the difference is
        /// -240, whose low byte 0x10 has bit 7 clear, so the distance is 16 and the result is 250 +
        /// 4 = 254.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustValueWithinThreshold_no2(CpuContext c, IMemory m) {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = (uint)(c.A2 - c.A1);
            // Shifting left by 24 moves bit 7 into the sign bit, so the direction comes from the
            // difference read as a signed byte, not as a 32-bit value.
            c.V0 = (uint)((int)c.A2 << 24);
            if ((int)c.V0 >= 0) {
                c.A1 = c.A2;
                c.V0 = c.A1;
            } else {
                c.A1 = c.A2;
                c.V0 = (uint)(0 - c.A2);
            }
            c.V1 = (uint)((int)c.V0 & 0xFF);
            c.V0 = (uint)((int)c.A0 & 0xFF);
            // The equal case falls through to returning the target, so a step equal to the
            // distance lands exactly on it.
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = (uint)((int)c.A1 << 24);
            } else {
                c.V0 = (uint)((int)c.A1 << 24);
                if ((int)c.V0 >= 0) {
                    c.V0 = (uint)(c.A3 + c.A0);
                } else {
                    c.V0 = (uint)(c.A3 + c.A0);
                    c.V0 = (uint)(c.A3 - c.A0);
                }
                // Masking makes a step past 255 or below 0 wrap; for example, 254 + 4 gives 2.
                c.V0 = (uint)((int)c.V0 & 0xFF);
                return;
            }
            c.V0 = (uint)((int)c.T0 & 0xFF);
        }

        /// <summary>
        /// Computes rcos and rsin of the low 16 bits of A0 and multiplies each by the sign-extended
        /// low half of A1. Each product is divided by 16, rounding toward zero, and the two results
        /// are stored at +8 and +12 of the global record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkEntityFunc0_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            // S0 holds the scale and S1 holds the angle so that both survive the two calls; they
            // are saved in the 32-byte frame along with RA.
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = (uint)(c.A0 & 65535);
            mem.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801BC5F0;
            SoTN_main.rcos(c, m);
            c.S0 = (uint)((int)c.S0 << 16);
            c.S0 = (uint)((int)c.S0 >> 16);
            {
                long _prod = (long)((int)c.V0) * (long)((int)c.S0);
                c.LO = (uint)_prod;
                c.HI = (uint)(((ulong)_prod) >> 32);
            }
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = c.LO;
            // Adding 15 before the shift makes negative products round toward zero: -17 gives -2
            // >> 4 = -1, whereas -17 >> 4 alone would give -2.
            if ((int)c.V0 >= 0) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.V0 = (uint)(c.V0 + 15);
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            // The pointer is loaded only after rcos returns, since V1 is not kept across the call.
            mem.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x801BC620;
            SoTN_main.rsin(c, m);
            {
                long _prod = (long)((int)c.V0) * (long)((int)c.S0);
                c.LO = (uint)_prod;
                c.HI = (uint)(((ulong)_prod) >> 32);
            }
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) {
                c.V0 = (uint)(c.V0 + 15);
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32(c.V1 + 12, c.V0);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Performs the same register swap as Ratan2Shifted_no2, but returns ratan2's result masked
        /// to 16 bits without rescaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A1 = (uint)((int)c.A1 << 16);
            c.V0 = (uint)((int)c.A0 << 16);
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801BC678;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)(c.V0 & 65535);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Reads the signed 16-bit fields at +2 and +6 of both records and calls ratan2 with the +6
        /// difference first and the +2 difference second, each being second record minus first. It
        /// returns the low 16 bits. The differences stay full 32-bit values here, whereas
        /// GetAngleBetweenEntitiesShifted_no2 truncates them to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntities_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A2 = (uint)(short)mem.ReadU16(c.A1 + 2);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 6);
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
            c.A1 = (uint)(short)mem.ReadU16(c.A0 + 2);
            c.A0 = (uint)(c.V1 - c.V0);
            c.A1 = (uint)(c.A2 - c.A1);
            c.RA = 0x801BC6B0;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)(c.V0 & 65535);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Subtracts the global record's fields at +2 and +6 from the point (A0, A1), truncating
        /// each delta to 16 bits and sign-extending it. ratan2 receives the +6 delta first, and V0
        /// is its result masked to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntity_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V1 = mem.ReadU16(c.V0 + 2);
            c.A2 = mem.ReadU16(c.V0 + 6);
            c.V0 = (uint)(c.A0 - c.V1);
            c.A0 = (uint)(c.A1 - c.A2);
            c.A0 = (uint)((int)c.A0 << 16);
            c.V0 = (uint)((int)c.V0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801BC6F8;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)(c.V0 & 65535);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Moves A1 toward A2 by at most the step A0 on a 12-bit circle, returning the 16-bit
        /// result in V0. When the measured distance does not exceed the step, it returns the
        /// target's low 16 bits. Bit 11 of the difference picks the direction; when that bit is
        /// set, the distance is (2048 - diff) &amp; 2047. For A0 = 16, A1 = 100, A2 = 3000, the
        /// difference 2900 has bit 11 set, the distance is 1196, and the result is 100 - 16 = 84.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetNormalizedAngle_no2(CpuContext c, IMemory m) {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = (uint)(c.A2 - c.A1);
            c.V0 = (uint)(c.A2 & 2048);
            if (c.V0 == 0) {
                c.A1 = c.A2;
                c.V0 = c.A1;
            } else {
                c.A1 = c.A2;
                c.V0 = 2048;
                c.V0 = (uint)(c.V0 - c.A2);
                c.V0 = (uint)(c.V0 & 2047);
            }
            // Bits above 11 are kept on the bit-11-clear path: for A1 = 4000 and A2 = 100, the
            // distance is 0xF0C4, so a step of 16 gives 4016.
            c.V1 = (uint)(c.V0 & 65535);
            c.V0 = (uint)(c.A0 & 65535);
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = (uint)(c.A1 & 2048);
            } else {
                c.V0 = (uint)(c.A1 & 2048);
                if (c.V0 == 0) {
                    c.V0 = (uint)(c.A3 + c.A0);
                } else {
                    c.V0 = (uint)(c.A3 + c.A0);
                    c.V0 = (uint)(c.A3 - c.A0);
                }
                c.V0 = (uint)(c.V0 & 65535);
                return;
            }
            c.V0 = (uint)(c.T0 & 65535);
        }

        /// <summary>
        /// Writes the low byte of A0 to the 16-bit field at +44 of the global record and zeroes
        /// +46, +80 and +82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStep_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A0 = (uint)((int)c.A0 & 0xFF);
            mem.WriteU16(c.V0 + 44, (ushort)c.A0);
            mem.WriteU16(c.V0 + 46, 0);
            mem.WriteU16(c.V0 + 80, 0);
            mem.WriteU16(c.V0 + 82, 0);
        }

        /// <summary>
        /// Writes the low byte of A0 to +46 of the global record and zeroes +80 and +82, leaving
        /// +44 unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSubStep_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A0 = (uint)((int)c.A0 & 0xFF);
            mem.WriteU16(c.V0 + 46, (ushort)c.A0);
            mem.WriteU16(c.V0 + 80, 0);
            mem.WriteU16(c.V0 + 82, 0);
        }

        /// <summary>
        /// Calls PlaySfxPositional_no2 with the low half of A1 when that is nonzero. If the low
        /// half of A0 is 255, it then passes the global record to DestroyEntity_no2. Otherwise it
        /// rewrites that record: byte +25 is cleared, +38 is set to 2, +40 to the address
        /// 0x801C0000 - 8768 and +48 to the low half of A0, and +86, +44 and +46 are zeroed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionSpawn_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.S0);
            // A0 is kept in S0 so that it survives the PlaySfxPositional_no2 call.
            c.S0 = c.A0;
            c.A0 = (uint)(c.A1 & 65535);
            if (c.A0 == 0) {
                mem.WriteU32(c.SP + 20, c.RA);
            } else {
                mem.WriteU32(c.SP + 20, c.RA);
                c.RA = 0x801BC7C8;
                PlaySfxPositional_no2(c, m);
            }
            c.V1 = (uint)(c.S0 & 65535);
            c.V0 = (uint)255;
            if (c.V1 != c.V0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 15432);
                c.RA = 0x801BC7E8;
                DestroyEntity_no2(c, m);
                goto L_done;
            }
            // V1 and A0 are both loaded from the same global word, so the writes made through
            // either one reach the same record.
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            mem.WriteU8(c.V1 + 25, 0);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            mem.WriteU16(c.V1 + 38, (ushort)c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = (uint)(c.V0 - 8768);
            mem.WriteU32(c.V1 + 40, c.V0);
            mem.WriteU16(c.V1 + 48, (ushort)c.S0);
            mem.WriteU16(c.V1 + 86, 0);
            mem.WriteU16(c.A0 + 44, 0);
            mem.WriteU16(c.A0 + 46, 0);
        L_done:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Copies an initializer list at A0 into the global record: the first four u16 values go to
        /// +84, +86, +90 and +22. The fifth is stored at +58 and indexes a table of 40-byte entries
        /// whose base is the word at 0x80040000 - 14328. From the entry, fields +4, +6, +8 and +12
        /// go to +62, +64, +66 and +60; bytes +34 and +35 go to +70 and +71; and the word at +36
        /// goes to +52. It then clears +16, +18 and +46 and increments +44.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeEntity_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A1 + 84, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A1 + 86, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A1 + 90, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0);
            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
            // A0 still points at the fourth value, so the read at +2 gets the fifth.
            c.V1 = mem.ReadU16(c.A0 + 2);
            // Multiplying the index by 5 and then shifting left by 3 gives index * 40; index 3
            // selects byte offset 120.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A1 + 58, (ushort)c.V1);
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14328);
            c.V0 = (uint)((int)c.V0 << 3);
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
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V1 = mem.ReadU8(c.V0 + 35);
            mem.WriteU8(c.A0 + 71, (byte)c.V1);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V0 = mem.ReadU32(c.V0 + 36);
            mem.WriteU32(c.A0 + 52, c.V0);
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.V1 = mem.ReadU16(c.A0 + 36);
            mem.WriteU16(c.A0 + 16, 0);
            mem.WriteU16(c.A0 + 18, 0);
            mem.WriteU16(c.A0 + 46, 0);
            c.V0 = (uint)(c.V0 + 1);
            // If +36 is zero, it is filled from the u16 at 0x80090000 + 29704 minus 12; the +44
            // increment is stored either way.
            if (c.V1 != 0) {
                mem.WriteU16(c.A0 + 44, (ushort)c.V0);
                return;
            }
            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 29704);
            c.V0 = (uint)(c.V0 - 12);
            mem.WriteU16(c.A0 + 36, (ushort)c.V0);
        }

        /// <summary>
        /// Sets the u16 at +44 of the record in A0 from 0 to 1 and leaves any other value
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDummy_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU16(c.A0 + 44);
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.A0 + 44);
                c.V0 = (uint)(c.V0 + 1);
                mem.WriteU16(c.A0 + 44, (ushort)c.V0);
            }
        }

        /// <summary>
        /// Walks A1 pairs of u16 offsets from A0 (A1 is a sign-extended 16-bit count), moving a
        /// probe that starts at the global record's fields +2 and +6. For each probe it calls the
        /// function whose address is stored at 0x80040000 - 14404, with a result area at SP+16. It
        /// returns 2 when a result word has bit 1 set and either bit 15 is clear or the probe is
        /// not the first. It returns 0 after all probes or when the count is not positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc_no2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = c.A1;
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            // The 88-byte frame saves RA and S0–S5 from +56 upward, and the space from SP+16 is
            // handed to the callee.
            c.SP -= 88;
            mem.WriteU32(c.SP + 80, c.RA);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 72, c.S4);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            // When this word is zero the walk is skipped, and V0 still holds the count passed in
            // A1. Its sign picks the x direction: negative adds each x offset, otherwise it is
            // subtracted.
            c.S4 = mem.ReadU32(c.A1 + 8);
            if (c.S4 == 0) {
                c.S0 = c.A0;
            } else {
                c.S0 = c.A0;
                c.V0 = (uint)((int)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = mem.ReadU16(c.A1 + 2);
                c.S3 = mem.ReadU16(c.A1 + 6);
                if ((int)c.V0 <= 0) {
                    c.S2 = 0;
                } else {
                    c.S2 = 0;
                    c.S5 = c.V0;
                    do {
                        Interrupts.Poll(c, m);
                        if ((int)c.S4 < 0) {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            // The offsets accumulate, so S1 and S3 are running positions: starting
                            // from x = 100 with +8 positive and x offsets 4 then 6, the probes are
                            // at 96 and 90.
                            c.V0 = (uint)(c.S1 + c.V0);
                        } else {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = (uint)(c.S1 - c.V0);
                        }
                        c.S1 = c.V0;
                        c.A0 = (uint)((int)c.S1 << 16);
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = (uint)(c.SP + 16);
                        c.A3 = 0;
                        c.A1 = mem.ReadU16(c.S0);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 14404);
                        // The y offset is always added, whatever the sign of +8.
                        c.A1 = (uint)(c.S3 + c.A1);
                        c.S3 = c.A1;
                        c.A1 = (uint)((int)c.A1 << 16);
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801BCA10;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = mem.ReadU32(c.SP + 16);
                        c.V0 = (uint)(c.V1 & 2);
                        if (c.V0 == 0) {
                            c.S0 = c.S0 + 2;
                        } else {
                            c.S0 = c.S0 + 2;
                            c.V0 = (uint)(c.V1 & 32768);
                            if (c.V0 == 0) {
                                c.V0 = (uint)((int)c.S2 << 16);
                            } else {
                                c.V0 = (uint)((int)c.S2 << 16);
                                if (c.V0 == 0) {
                                    c.V0 = (uint)(c.S2 + 1);
                                    goto L_count;
                                }
                                c.V0 = (uint)(c.S2 + 1);
                            }
                            c.V0 = 2;
                            goto L_done;
                        }
                        c.V0 = (uint)(c.S2 + 1);
                    L_count:
                        c.S2 = c.V0;
                        c.V0 = (uint)((int)c.V0 << 16);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // S2 is compared with the count as a signed 16-bit counter.
                        c.V0 = (int)c.V0 < (int)c.S5 ? 1u : 0u;
                    } while (c.V0 != 0);
                }
                // Reached when no probe produced a hit.
                c.V0 = 0;
            }
        L_done:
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
