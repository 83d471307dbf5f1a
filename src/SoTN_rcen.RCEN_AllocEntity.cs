/*
 * Helpers for entity records that run on an emulated register set, where arguments arrive in A0–A3
 * and results leave in V0. Methods that call others build a stack frame in memory to save RA and
 * the S registers they use, and restore them before returning. Many methods act on the record
 * whose address is the word at 0x8006C3B8, and they read that word again each time they need it.
 * They write words at +8 and +12 of that record, take angles from its halfwords at +2 and +6, and
 * fill fields from data streams and lookup tables. RCEN_AllocEntity scans a slot array, several
 * angle helpers wrap SoTN_main.ratan2, and two step functions move a wrapped value toward a
 * target. func_801A46B8_rcen walks a list of offsets from the record's position and tests each
 * point through a function pointer read from memory.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rcen
    {
        /// <summary>
        /// Scans slots from A0 up to but not including A1 in steps of 188 bytes. It returns in V0
        /// the first slot whose halfword at +38 is zero, after passing that slot to
        /// DestroyEntity_rcen, and returns 0 when no slot qualifies. Bounds compare unsigned.
        /// Example: A0 = 0x1000 and A1 = 0x1000 + 3*188 tests 0x1000, 0x10BC and 0x1178, then gives
        /// up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_AllocEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // 24-byte frame with S0 at +16 and RA at +20; both are restored at the end on every
            // path.
            c.SP -= 24;
            mem.WriteU32((c.SP + 16), c.S0);
            c.S0 = c.A0;
            c.V0 = c.S0 < c.A1 ? 1u : 0u;
            // An empty or inverted range returns 0 without reading any slot.
            if (c.V0 == 0)
            {
                mem.WriteU32((c.SP + 20), c.RA);
                c.V0 = 0;
            }
            else
            {
                mem.WriteU32((c.SP + 20), c.RA);
                while (true)
                {
                    // Polls once per pass of the scan.
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((c.S0 + 38));
                    if (c.V0 == 0)
                    {
                        // DestroyEntity_rcen receives the slot in A0, and V0 is set only after the
                        // call so the slot address is what the caller gets back.
                        c.A0 = c.S0;
                        c.RA = 2149204260; // 0x801A4124
                        DestroyEntity_rcen(c, m);
                        c.V0 = c.S0;
                        break;
                    }
                    // The bound is tested after stepping, so a slot that starts before A1 is
                    // examined even if A1 is not a multiple of 188 past A0.
                    c.S0 = c.S0 + 188;
                    c.V0 = c.S0 < c.A1 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0;
                        break;
                    }
                }
            }
            c.RA = mem.ReadU32((c.SP + 20));
            c.S0 = mem.ReadU32((c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Returns in V0 the low 32 bits of table[A0 &amp; 0xFF] times the sign-extended low half
        /// of A1; the table holds signed halfwords at 0x80180E90, and HI keeps the upper 32 bits.
        /// Example: A0 = 0x140 masks to 0x40, so the entry at 0x80180F10 is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4154(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 &= 0xffu;
            c.A0 = c.A0 << 1;
            c.At = 2149056512; // 0x80180000
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)mem.ReadU16((c.At + 3728));
            // Shifting left then arithmetic right by 16 sign-extends the low halfword, so A1 =
            // 0x0001FFFF acts as -1.
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            // The signed 64-bit product fills LO and HI the way a mult does.
            long product = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
        }

        /// <summary>
        /// Same lookup as func_801A4154 without the multiply, so V0 is the sign-extended entry: a
        /// stored 0xFFF0 returns 0xFFFFFFF0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4180(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 &= 0xffu;
            c.A0 = c.A0 << 1;
            c.At = 2149056512; // 0x80180000
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)mem.ReadU16((c.At + 3728));
        }

        /// <summary>
        /// Writes table[A0] * A1 into the word at +8 and table[(A0 - 64) &amp; 0xFF] * A1 into the
        /// word at +12 of the record referenced at 0x8006C3B8, both through func_801A4154. Example:
        /// A0 = 0x10 uses indices 0x10 and 0xD0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // S0 and S1 hold the angle and multiplier across both calls, so they are saved along
            // with RA.
            c.SP -= 32;
            mem.WriteU32((c.SP + 16), c.S0);
            c.S0 = c.A0;
            c.A0 = c.S0 & 0xffu;
            mem.WriteU32((c.SP + 20), c.S1);
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            mem.WriteU32((c.SP + 24), c.RA);
            c.A1 = c.S1;
            c.RA = 2149204420; // 0x801A41C4
            func_801A4154(c, m);
            // The second index sits 64 entries before the first and wraps within the byte.
            c.S0 = c.S0 - 64;
            c.A0 = c.S0 & 0xffu;
            c.V1 = 2147942400; // 0x80070000
            // V1 is not kept across calls, so the record pointer is read again after each one.
            c.V1 = mem.ReadU32((c.V1 - 15432));
            c.A1 = c.S1;
            mem.WriteU32((c.V1 + 8), c.V0);
            c.RA = 2149204448; // 0x801A41E0
            func_801A4154(c, m);
            c.V1 = 2147942400; // 0x80070000
            c.V1 = mem.ReadU32((c.V1 - 15432));
            mem.WriteU32((c.V1 + 12), c.V0);
            c.RA = mem.ReadU32((c.SP + 24));
            c.S1 = mem.ReadU32((c.SP + 20));
            c.S0 = mem.ReadU32((c.SP + 16));
            c.SP += 32;
        }

        /// <summary>
        /// Swaps A0 and A1 while sign-extending their low halves, so ratan2 receives (A1, A0), then
        /// reduces its result r to a byte: (r &gt;&gt; 4) + 64, masked to 0xFF. Examples: r = 1024
        /// gives 128; r = -8 gives -1 + 64 = 63 because the shift is arithmetic.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_Ratan2Shifted(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((c.SP + 16), c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149204516; // 0x801A4224
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            // Adding 64 before masking shifts the byte result by a quarter of its 256 range.
            c.V0 = c.V0 + 64;
            c.V0 = c.V0 & 0xffu;
            c.RA = mem.ReadU32((c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Byte angle from record A0 to record A1: the halfword differences at +2 and +6 (second
        /// minus first) are cut to signed 16 bits and passed to RCEN_Ratan2Shifted, which gives
        /// ratan2 the +6 difference first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((c.SP + 16), c.RA);
            c.V0 = mem.ReadU16((c.A1 + 2));
            c.A2 = mem.ReadU16((c.A0 + 2));
            c.A1 = mem.ReadU16((c.A1 + 6));
            c.V1 = mem.ReadU16((c.A0 + 6));
            c.V0 = c.V0 - c.A2;
            c.A1 = c.A1 - c.V1;
            // Cutting to 16 bits makes the differences wrap: 0x0010 minus 0xFFF0 becomes 0x0020,
            // which is 32.
            c.V0 = c.V0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149204596; // 0x801A4274
            RCEN_Ratan2Shifted(c, m);
            c.V0 = c.V0 & 0xffu;
            c.RA = mem.ReadU32((c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Byte angle from the record referenced at 0x8006C3B8 to the point (A0, A1): A0 minus its
        /// +2 halfword and A1 minus its +6 halfword, each wrapped to signed 16 bits, go through
        /// RCEN_Ratan2Shifted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400; // 0x80070000
            c.V0 = mem.ReadU32((c.V0 - 15432));
            c.SP -= 24;
            mem.WriteU32((c.SP + 16), c.RA);
            c.V1 = mem.ReadU16((c.V0 + 2));
            c.V0 = mem.ReadU16((c.V0 + 6));
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149204668; // 0x801A42BC
            RCEN_Ratan2Shifted(c, m);
            c.V0 = c.V0 & 0xffu;
            c.RA = mem.ReadU32((c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Moves the byte value A1 toward the target A2 by A0 along the shorter way round 256 and
        /// returns the new byte in V0. When the distance is not larger than the step, it returns
        /// the target itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_AdjustValueWithinThreshold(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            // Bit 7 of the difference picks the direction: clear means step upward by the
            // difference, set means the target is nearer going down, so the distance is the
            // negated difference.
            c.V0 = c.A2 << 24;
            if ((int)c.V0 >= 0)
            {
                c.A1 = c.A2;
                c.V0 = c.A1;
            }
            else
            {
                c.A1 = c.A2;
                // Example: A1 = 0 and A2 = 200 give a difference with bit 7 set, and -200 masked
                // to a byte is 56, the distance going downward.
                c.V0 = 0 - c.A2;
            }
            c.V1 = c.V0 & 0xffu;
            c.V0 = c.A0 & 0xffu;
            // Only low bytes are compared, and a distance equal to the step lands exactly on the
            // target.
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A1 << 24;
                c.V0 = c.T0 & 0xffu;
            }
            else
            {
                c.V0 = c.A1 << 24;
                if ((int)c.V0 >= 0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 + c.A0;
                    // Continuing the example with A0 = 4, the result is (0 - 4) & 0xFF = 252.
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = c.V0 & 0xffu;
            }
        }

        /// <summary>
        /// Fills the words at +8 and +12 of the record referenced at 0x8006C3B8 with rcos(A0) and
        /// rsin(A0), each times the sign-extended low half of A1 and divided by 16. A0 is masked to
        /// 16 bits and kept in S1 for both calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_UnkEntityFunc0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32((c.SP + 16), c.S0);
            c.S0 = c.A1;
            mem.WriteU32((c.SP + 20), c.S1);
            c.S1 = c.A0 & 0xffffu;
            mem.WriteU32((c.SP + 24), c.RA);
            c.A0 = c.S1;
            c.RA = 2149204808; // 0x801A4348
            SoTN_main.rcos(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            long cosProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            c.V1 = 2147942400; // 0x80070000
            c.V1 = mem.ReadU32((c.V1 - 15432));
            c.V0 = c.LO;
            // Adding 15 to a negative product before the arithmetic shift makes the division round
            // toward zero: -33 becomes -18 >> 4 = -2 rather than -33 >> 4 = -3.
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = c.V0 + 15;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32((c.V1 + 8), c.V0);
            c.RA = 2149204856; // 0x801A4378
            SoTN_main.rsin(c, m);
            // S0 still holds the sign-extended multiplier set up before the rcos call.
            long sinProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            c.V1 = 2147942400; // 0x80070000
            c.V1 = mem.ReadU32((c.V1 - 15432));
            c.V0 = c.LO;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32((c.V1 + 12), c.V0);
            c.RA = mem.ReadU32((c.SP + 24));
            c.S1 = mem.ReadU32((c.SP + 20));
            c.S0 = mem.ReadU32((c.SP + 16));
            c.SP += 32;
        }

        /// <summary>
        /// Same argument swap and sign extension as RCEN_Ratan2Shifted, but returns the low 16 bits
        /// of ratan2 instead of a byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_Ratan2(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((c.SP + 16), c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149204944; // 0x801A43D0
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xffffu;
            c.RA = mem.ReadU32((c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// 16-bit counterpart of RCEN_GetAngleBetweenEntitiesShifted: it reads the +2 and +6
        /// halfwords of both records as signed values and calls ratan2 directly with the +6
        /// difference, then the +2 difference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_GetAngleBetweenEntities(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((c.SP + 16), c.RA);
            c.A2 = (uint)(short)mem.ReadU16((c.A1 + 2));
            c.V1 = (uint)(short)mem.ReadU16((c.A1 + 6));
            c.V0 = (uint)(short)mem.ReadU16((c.A0 + 6));
            c.A1 = (uint)(short)mem.ReadU16((c.A0 + 2));
            // The halfwords are sign-extended before subtracting and not cut afterwards, so the
            // differences do not wrap: -30000 minus 30000 stays -60000.
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 2149205000; // 0x801A4408
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xffffu;
            c.RA = mem.ReadU32((c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// 16-bit counterpart of RCEN_GetAnglePointToEntityShifted: ratan2 gets A1 minus the
        /// record's +6 halfword and A0 minus its +2 halfword, each wrapped to signed 16 bits, and
        /// V0 keeps the low 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_GetAnglePointToEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400; // 0x80070000
            c.V0 = mem.ReadU32((c.V0 - 15432));
            c.SP -= 24;
            mem.WriteU32((c.SP + 16), c.RA);
            c.V1 = mem.ReadU16((c.V0 + 2));
            c.A2 = mem.ReadU16((c.V0 + 6));
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            c.A0 = c.A0 << 16;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149205072; // 0x801A4450
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xffffu;
            c.RA = mem.ReadU32((c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// 12-bit version of RCEN_AdjustValueWithinThreshold that moves A1 toward A2 by A0, with
        /// bit 11 of the difference choosing the direction. It returns A2 masked to 16 bits once
        /// the distance is no larger than the step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_GetNormalizedAngle(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 & 2048;
            if (c.V0 == 0)
            {
                c.A1 = c.A2;
                c.V0 = c.A1;
            }
            else
            {
                c.A1 = c.A2;
                // Example: A1 = 0 and A2 = 4000 have bit 11 set, and (2048 - 4000) & 2047 = 96,
                // the distance going downward.
                c.V0 = 2048;
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 & 2047;
            }
            c.V1 = c.V0 & 0xffffu;
            c.V0 = c.A0 & 0xffffu;
            // Distance and step are compared as unsigned 16-bit values.
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A1 & 2048;
                c.V0 = c.T0 & 0xffffu;
            }
            else
            {
                c.V0 = c.A1 & 2048;
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 + c.A0;
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = c.V0 & 0xffffu;
            }
        }

        /// <summary>
        /// Stores A0's low byte into the halfword at +44 of the record referenced at 0x8006C3B8 and
        /// clears +46, +80 and +82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A44C4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400; // 0x80070000
            c.V0 = mem.ReadU32((c.V0 - 15432));
            c.A0 &= 0xffu;
            mem.WriteU16((c.V0 + 44), (ushort)c.A0);
            mem.WriteU16((c.V0 + 46), (ushort)0);
            mem.WriteU16((c.V0 + 80), (ushort)0);
            mem.WriteU16((c.V0 + 82), (ushort)0);
        }

        /// <summary>
        /// Like func_801A44C4 but sets +46 from A0's low byte, clears +80 and +82, and leaves +44
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A44E4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400; // 0x80070000
            c.V0 = mem.ReadU32((c.V0 - 15432));
            c.A0 = c.A0 & 255u;
            mem.WriteU16((c.V0 + 46), (ushort)c.A0);
            mem.WriteU16((c.V0 + 80), (ushort)0);
            mem.WriteU16((c.V0 + 82), (ushort)0);
        }

        /// <summary>
        /// Calls func_801A9948 with A1's low 16 bits unless they are zero, then acts on the record
        /// referenced at 0x8006C3B8. When A0's low 16 bits equal 255 the record goes to
        /// DestroyEntity_rcen; otherwise it is reset in place with A0 stored at +48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_EntityExplosionSpawn(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((c.SP + 16), c.S0);
            c.S0 = c.A0;
            c.A0 = c.A1 & 0xffffu;
            if (c.A0 == 0)
            {
                mem.WriteU32((c.SP + 20), c.RA);
            }
            else
            {
                mem.WriteU32((c.SP + 20), c.RA);
                c.RA = 2149205280; // 0x801A4520
                func_801A9948(c, m);
            }
            // Only the low 16 bits are compared, so A0 = 0x100FF also takes the destroy branch.
            c.V1 = c.S0 & 0xffffu;
            c.V0 = 255;
            if (c.V1 != c.V0)
            {
                c.V0 = 2;
                c.V1 = 2147942400; // 0x80070000
                c.V1 = mem.ReadU32((c.V1 - 15432));
                // Clears byte +25, sets halfword +38 to 2 (the offset RCEN_AllocEntity tests for
                // zero), stores 0x801A5B18 in the word at +40, stores A0 at +48, and clears +86,
                // +44 and +46.
                mem.WriteU8((c.V1 + 25), (byte)0);
                c.A0 = 2147942400; // 0x80070000
                c.A0 = mem.ReadU32((c.A0 - 15432));
                mem.WriteU16((c.V1 + 38), (ushort)c.V0);
                c.V0 = 2149187584; // 0x801A0000
                c.V0 = c.V0 + 23320;
                mem.WriteU32((c.V1 + 40), c.V0);
                mem.WriteU16((c.V1 + 48), (ushort)c.S0);
                mem.WriteU16((c.V1 + 86), (ushort)0);
                mem.WriteU16((c.A0 + 44), (ushort)0);
                mem.WriteU16((c.A0 + 46), (ushort)0);
            }
            else
            {
                c.V0 = 2;
                c.A0 = 2147942400; // 0x80070000
                c.A0 = mem.ReadU32((c.A0 - 15432));
                c.RA = 2149205312; // 0x801A4540
                DestroyEntity_rcen(c, m);
            }
            c.RA = mem.ReadU32((c.SP + 20));
            c.S0 = mem.ReadU32((c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Reads five halfwords from the stream at A0 into the record referenced at 0x8006C3B8. The
        /// fifth is an index into a table of 40-byte entries whose base is the word at 0x8003C808,
        /// and several fields of that entry are copied into the record. It then clears +16, +18 and
        /// +46, increments +44, and fills +36 only when it was zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4594_rcen(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A1 = 2147942400; // 0x80070000
            c.A1 = mem.ReadU32((c.A1 - 15432));
            // The first four halfwords go to +84, +86, +90 and +22 in that order; A0 is not
            // advanced after the fourth, so the fifth is read at A0 + 2.
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            mem.WriteU16((c.A1 + 84), (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            mem.WriteU16((c.A1 + 86), (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            mem.WriteU16((c.A1 + 90), (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0);
            mem.WriteU16((c.A1 + 22), (ushort)c.V0);
            c.V1 = mem.ReadU16((c.A0 + 2));
            // (n << 2) + n, then << 3, equals n * 40; with n = 3 the entry starts 120 bytes into
            // the table.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16((c.A1 + 58), (ushort)c.V1);
            c.V1 = 2147745792; // 0x80040000
            c.V1 = mem.ReadU32((c.V1 - 14328));
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            // Entry halfwords +4, +6 and +8 go to +62, +64 and +66, and +12 goes to +60; bytes +34
            // and +35 go to +70 and +71, and the word at +36 goes to +52.
            c.V1 = mem.ReadU16((c.V0 + 4));
            mem.WriteU16((c.A1 + 62), (ushort)c.V1);
            c.V1 = mem.ReadU16((c.V0 + 6));
            mem.WriteU16((c.A1 + 64), (ushort)c.V1);
            c.V1 = mem.ReadU16((c.V0 + 8));
            mem.WriteU16((c.A1 + 66), (ushort)c.V1);
            c.V1 = mem.ReadU16((c.V0 + 12));
            mem.WriteU16((c.A1 + 60), (ushort)c.V1);
            c.V1 = mem.ReadU8((c.V0 + 34));
            mem.WriteU8((c.A1 + 70), (byte)c.V1);
            c.A0 = 2147942400; // 0x80070000
            c.A0 = mem.ReadU32((c.A0 - 15432));
            c.V1 = mem.ReadU8((c.V0 + 35));
            mem.WriteU8((c.A0 + 71), (byte)c.V1);
            c.A0 = 2147942400; // 0x80070000
            c.A0 = mem.ReadU32((c.A0 - 15432));
            c.V0 = mem.ReadU32((c.V0 + 36));
            mem.WriteU32((c.A0 + 52), c.V0);
            // +44 and +36 are read before the clears below, and +44 is written back incremented on
            // both paths.
            c.V0 = mem.ReadU16((c.A0 + 44));
            c.V1 = mem.ReadU16((c.A0 + 36));
            mem.WriteU16((c.A0 + 16), (ushort)0);
            mem.WriteU16((c.A0 + 18), (ushort)0);
            mem.WriteU16((c.A0 + 46), (ushort)0);
            c.V0 = c.V0 + 1;
            // A nonzero +36 is kept; otherwise it becomes the halfword at 0x80097408 minus 12,
            // which wraps if that halfword is below 12.
            if (c.V1 != 0)
            {
                mem.WriteU16((c.A0 + 44), (ushort)c.V0);
                return;
            }
            mem.WriteU16((c.A0 + 44), (ushort)c.V0);
            c.V0 = 2148073472; // 0x80090000
            c.V0 = mem.ReadU16((c.V0 + 29704));
            c.V0 = c.V0 - 12;
            mem.WriteU16((c.A0 + 36), (ushort)c.V0);
        }

        /// <summary>
        /// Sets the halfword at A0 + 44 to 1 when it is zero and leaves any other value alone; here
        /// A0 is the record itself, not the one referenced at 0x8006C3B8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4690(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU16((c.A0 + 44));
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16((c.A0 + 44));
                c.V0 = c.V0 + 1;
                mem.WriteU16((c.A0 + 44), (ushort)c.V0);
            }
        }

        /// <summary>
        /// Probes up to A1 points, built from halfword pairs at A0, against the callback whose
        /// address is the word at 0x8003C7BC, starting from the +2 and +6 halfwords of the record
        /// referenced at 0x8006C3B8. It returns 2 when a probe reports a hit and 0 when all probes
        /// pass, and it scans only when the record's word at +8 is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A46B8_rcen(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = c.A1;
            c.A1 = 2147942400; // 0x80070000
            c.A1 = mem.ReadU32((c.A1 - 15432));
            // The 88-byte frame saves RA and S0–S5, and the callback's output word lives at SP +
            // 16 inside it.
            c.SP -= 88;
            mem.WriteU32((c.SP + 80), c.RA);
            mem.WriteU32((c.SP + 76), c.S5);
            mem.WriteU32((c.SP + 72), c.S4);
            mem.WriteU32((c.SP + 68), c.S3);
            mem.WriteU32((c.SP + 64), c.S2);
            mem.WriteU32((c.SP + 60), c.S1);
            mem.WriteU32((c.SP + 56), c.S0);
            // S4 is the word at +8, the same field RCEN_SetEntityVelocityFromAngle writes, and its
            // sign sets the x direction of every probe.
            c.S4 = mem.ReadU32((c.A1 + 8));
            if (c.S4 == 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = mem.ReadU16((c.A1 + 2));
                c.S3 = mem.ReadU16((c.A1 + 6));
                // A count that is zero or less after sign-extending its low 16 bits returns 0
                // without probing.
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 0;
                    c.V0 = 0;
                }
                else
                {
                    c.S2 = 0;
                    c.S5 = c.V0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Offsets accumulate, so each pair moves the running point further. A
                        // negative word at +8 adds the first halfword to x and a positive one
                        // subtracts it. Example: start (100, 50) with +8 positive and pairs (8, 0)
                        // and (8, 4) probes (92, 50), then (84, 54).
                        if ((int)c.S4 < 0)
                        {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        // The second halfword is read without advancing; the +2 after the call
                        // moves S0 to the next pair, so each pair takes 4 bytes.
                        c.A1 = mem.ReadU16(c.S0);
                        c.V0 = 2147745792; // 0x80040000
                        c.V0 = mem.ReadU32((c.V0 - 14404));
                        c.A1 = c.S3 + c.A1;
                        c.S3 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149205864; // 0x801A4768
                        // The callback gets x in A0 and y in A1 as signed 16-bit values, the
                        // output buffer in A2 and 0 in A3.
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = mem.ReadU32((c.SP + 16));
                        // Bit 1 clear in the output word means no hit, and the scan continues.
                        c.V0 = c.V1 & 2u;
                        if (c.V0 == 0)
                        {
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S2 + 1;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2;
                            // With bit 1 set, a result without bit 15 is a hit at once, while one
                            // with bit 15 is ignored only for the first probe, at index 0.
                            c.V0 = c.V1 & 32768u;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S2 << 16;
                                c.V0 = 2;
                                break;
                            }
                            c.V0 = c.S2 << 16;
                            if (c.V0 != 0)
                            {
                                c.V0 = c.S2 + 1;
                                c.V0 = 2;
                                break;
                            }
                            c.V0 = c.S2 + 1;
                        }
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // The probe index is compared as a signed 16-bit value against the
                        // sign-extended count.
                        c.V0 = (int)c.V0 < (int)c.S5 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0;
                            break;
                        }
                    }
                }
            }
            c.RA = mem.ReadU32((c.SP + 80));
            c.S5 = mem.ReadU32((c.SP + 76));
            c.S4 = mem.ReadU32((c.SP + 72));
            c.S3 = mem.ReadU32((c.SP + 68));
            c.S2 = mem.ReadU32((c.SP + 64));
            c.S1 = mem.ReadU32((c.SP + 60));
            c.S0 = mem.ReadU32((c.SP + 56));
            c.SP += 88;
        }
    }
}
