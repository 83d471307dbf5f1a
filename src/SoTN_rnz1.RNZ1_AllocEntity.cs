/*
 * Helper routines for entities in the RNZ1 overlay, written against a register context `c` and a
 * memory interface `m`, with arguments in A0–A3 and results in V0. The routines cover several
 * jobs: finding a free entity slot; turning an angle and speed into the velocity words at +8 and
 * +12; measuring the angle between entities or points with ratan2; and stepping an angle toward a
 * target by a bounded amount. Others set up or reset an entity's state fields, and run a sequence
 * of collision probes. Most of them act on the entity whose pointer is read from a single global
 * word, re-reading it whenever it is needed. Routines that call others save RA and any S registers
 * they use in a stack frame and restore them on every exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        /// <summary>
        /// Walks 0xBC-byte slots from A0 up to, but not including, A1, and returns in V0 the first
        /// slot whose halfword at +38 is zero, after passing it to DestroyEntity_rnz1. V0 is 0 when
        /// no slot qualifies. RNZ1_EntityExplosionSpawn sets +38 to 2, so a slot it has set up is
        /// skipped here. Example: A1 = A0 + 3*0xBC checks A0, A0+0xBC and A0+0x178.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_AllocEntity(CpuContext c, IMemory m)
        {
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.S0);
            c.S0 = c.A0;

            // The comparison is unsigned, so an A1 at or below A0 gives zero iterations and the
            // result 0.
            c.V0 = unchecked(c.S0 < c.A1 ? 1u : 0u);

            if (c.V0 == 0)
            {
                m.WriteU32(c.SP + 20, (uint)c.RA);
            }
            else
            {
                m.WriteU32(c.SP + 20, (uint)c.RA);
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = m.ReadU16(c.S0 + 38);
                    if (c.V0 == 0)
                    {
                        // The free slot goes to DestroyEntity_rnz1 in A0, and V0 is reloaded from
                        // S0 afterward because the call's own return value would otherwise be
                        // returned.
                        c.A0 = c.S0;
                        c.RA = 0x801B0B58;
                        DestroyEntity_rnz1(c, m);
                        c.V0 = c.S0;
                        goto LABEL_801B0AC0;
                    }

                    // Advances one slot; the loop ends as soon as the pointer reaches A1.
                    c.S0 = c.S0 + 0xBC;
                    c.V0 = unchecked(c.S0 < c.A1 ? 1u : 0u);
                } while (c.V0 != 0);
            }

            // Reached only when the scan found no slot with +38 equal to zero.
            c.V0 = 0;
            LABEL_801B0AC0:
            c.RA = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        // Table value indexed by angle (0-255), multiplied by A1.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0B88(CpuContext c, IMemory m)
        {
            // Only the low byte of A0 counts, so 0x140 and 0x40 select the same entry. Doubling
            // turns the index into a byte offset into a table of 16-bit entries: index 0x40
            // becomes offset 0x80.
            c.A0 = c.A0 & 0xFF;

            c.A0 = c.A0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.A0;

            c.V0 = m.ReadU16(c.At + 5968);
            // The entry is sign-extended, so the table's halfwords are read as signed values.
            c.V0 = unchecked((uint)(short)(c.V0 & 0xFFFF));
            // A1 is cut to its low 16 bits and sign-extended in place, and the caller sees A1
            // changed.
            c.A1 = c.A1 << 0x10;
            c.A1 = unchecked((uint)((int)c.A1 >> 0x10));

            // The signed 64-bit product is split into LO and HI, but V0 receives only the low 32
            // bits. Example: entry -3 times A1 = 0xFFFE (-2) gives 6.
            ulong _rU = unchecked((ulong)((long)(int)c.V0 * (long)(int)c.A1));
            c.LO = (uint)_rU;
            c.HI = (uint)(_rU >> 32);

            c.V0 = c.LO;
        }

        // Table value indexed by angle (0-255).
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0BB4(CpuContext c, IMemory m)
        {
            // Uses the same indexing as func_801B0B88 but does no multiply: V0 is the
            // sign-extended entry, and A1 is left untouched.
            c.A0 = c.A0 & 0xFF;

            c.A0 = c.A0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.A0;

            c.V0 = m.ReadU16(c.At + 5968);
            c.V0 = unchecked((uint)(short)(c.V0 & 0xFFFF));
        }

        /**
         * Inputs:
         * A0: Angle (0-255)
         * A1: Distance (16-bit but can be negative)
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
        {
            // S0 keeps the raw angle and S1 the sign-extended distance across both table calls, so
            // both are saved along with RA in a 32-byte frame.
            c.SP = c.SP - 32;
            m.WriteU32(c.SP + 16, (uint)c.S0);
            c.S0 = c.A0;
            c.A0 = c.S0 & 0xFF;
            m.WriteU32(c.SP + 20, (uint)c.S1);
            c.S1 = c.A1 << 0x10;
            c.S1 = unchecked((uint)((int)c.S1 >> 0x10));
            m.WriteU32(c.SP + 24, (uint)c.RA);
            c.A1 = c.S1;
            // The first product, table[angle] times the distance, is stored in the word at +8 of
            // the current entity.
            c.RA = 0x801B0BF8;
            func_801B0B88(c, m);
            // The second lookup uses the angle minus 0x40, a quarter of the 256-step range,
            // wrapped by the mask. A0 = 0x20 reads entry 0xE0, and that product goes to +12.
            // Unlike RNZ1_UnkEntityFunc0, these products are stored without dividing by 16.
            c.S0 = c.S0 - 0x40;
            c.A0 = c.S0 & 0xFF;
            c.V1 = 0x80070000;
            c.V1 = m.ReadU32(c.V1 - 0x3C48);
            c.A1 = c.S1;
            m.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x801B0C14;
            func_801B0B88(c, m);
            c.V1 = 0x80070000;
            c.V1 = m.ReadU32(c.V1 - 0x3C48);
            m.WriteU32(c.V1 + 12, c.V0);
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /**
         * Inputs:
         * A0: DeltaX (short)
         * A1: DeltaY (short)
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_Ratan2Shifted(CpuContext c, IMemory m)
        {
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.RA);
            // Both deltas are sign-extended from 16 bits and swapped, so ratan2 receives DeltaY in
            // A0 and DeltaX in A1.
            c.A1 = c.A1 << 0x10;
            c.V0 = c.A0 << 0x10;
            c.A0 = unchecked((uint)((int)c.A1 >> 0x10));
            c.A1 = unchecked((uint)((int)c.V0 >> 0x10));
            c.RA = 0x801B0C58;
            SoTN_main.ratan2(c, m);
            // The arithmetic shift divides by 16 and keeps the sign, adding 0x40 rotates by a
            // quarter of the 256-step range, and the mask wraps the result into a byte. Example:
            // 0x400 becomes 0x40, then 0x80; -0x400 becomes -0x40, then 0.
            c.V0 = unchecked((uint)((int)c.V0 >> 4));
            c.V0 = c.V0 + 0x40;
            c.V0 = c.V0 & 0xFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /**
         * Shifts result right by 4.
         *
         * Inputs:
         * A0: Entity pointer
         * A1: Entity pointer 2
         * 
         * Outputs:
         * V0: Byte, angle.
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
        {
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.RA);
            // Reads the halfwords at +2 and +6 of both entities and subtracts Entity from Entity2,
            // so the angle points from A0's entity toward A1's.
            c.V0 = m.ReadU16(c.A1 + 2);
            c.A2 = m.ReadU16(c.A0 + 2);
            c.A1 = m.ReadU16(c.A1 + 6);
            c.V1 = m.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.A2;
            c.A1 = c.A1 - c.V1;
            // The differences are cut to 16 bits before sign-extension, so they wrap within the
            // 16-bit range.
            c.V0 = c.V0 << 0x10;
            c.A1 = c.A1 << 0x10;
            c.A0 = unchecked((uint)((int)c.V0 >> 0x10)); // Entity2.X - Entity.X
            c.A1 = unchecked((uint)((int)c.A1 >> 0x10)); // Entity2.Y - Entity.Y
            c.RA = 0x801B0CA8;
            RNZ1_Ratan2Shifted(c, m);
            c.V0 = c.V0 & 0xFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /**
         * Shifts result right by 4.
         *
         * Inputs:
         * A0: x
         * A1: y
         * 
         * Outputs:
         * V0: Byte, angle.
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
        {
            // The deltas are the given point minus the current entity's +2 and +6 halfwords, so
            // the angle runs from that entity toward (x, y).
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 - 0x3C48);
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.RA);
            c.V1 = m.ReadU16(c.V0 + 2);
            c.V0 = m.ReadU16(c.V0 + 6);
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A0 = c.A0 << 0x10;
            c.A1 = c.A1 << 0x10;
            c.A0 = unchecked((uint)((int)c.A0 >> 0x10));
            c.A1 = unchecked((uint)((int)c.A1 >> 0x10));
            c.RA = 0x801B0CF0;
            RNZ1_Ratan2Shifted(c, m);
            c.V0 = c.V0 & 0xFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        // Steps the 8-bit angle A1 toward A2 by at most A0.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0D04_rnz1(CpuContext c, IMemory m)
        {
            // 0x801B0D04
            c.A3 = c.A1;
            // A3 keeps the current angle and T0 the target; T0 is needed when the step would reach
            // or pass the target.
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            // Moving bit 7 of the difference into the sign bit treats the difference as a signed
            // byte; a negative one is negated to give the distance. Example: current 0x10 and
            // target 0xF0 give 0xE0, which is negative, so the distance is 0x20 and the angle
            // moves down through 0.
            c.V0 = c.A2 << 0x18;

            if ((int)c.V0 >= 0)
            {
                c.A1 = c.A2;
            }
            else
            {
                c.A1 = c.A2;
                c.V0 = 0 - c.A2;
                goto LA3C;
            }

            c.V0 = c.A1;
            LA3C:
            c.V1 = c.V0 & 0xFF;
            c.V0 = c.A0 & 0xFF;
            // If the step (A0's low byte) is below the distance, the angle moves by the step in
            // the chosen direction; otherwise the target itself is returned, so it never
            // overshoots. Example: current 0xF0, target 0x10, step 8 gives 0xF8; step 0x30 gives
            // 0x10. A difference of exactly 0x80 has bit 7 set and steps downward.
            c.V0 = unchecked(c.V0 < c.V1 ? 1u : 0u);

            if (c.V0 == 0)
            {
                c.V0 = c.A1 << 0x18;
            }
            else
            {
                c.V0 = c.A1 << 0x18;
                if ((int)c.V0 >= 0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 + c.A0;
                    c.V0 = c.A3 - c.A0;
                }

                // The mask wraps the result through 0 and 0xFF.
                c.V0 = c.V0 & 0xFF;
                return;
            }

            c.V0 = c.T0 & 0xFF;
        }

        // Sets the current entity's velocity from a 12-bit angle (A0) and speed (A1).
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_UnkEntityFunc0(CpuContext c, IMemory m)
        {
            // S0 holds the speed and S1 the angle, cut to 16 bits, across the rcos and rsin calls.
            c.SP = c.SP - 32;
            m.WriteU32(c.SP + 16, (uint)c.S0);
            c.S0 = c.A1;
            m.WriteU32(c.SP + 20, (uint)c.S1);
            c.S1 = c.A0 & 0xFFFF;
            m.WriteU32(c.SP + 24, (uint)c.RA);
            c.A0 = c.S1;
            c.RA = 0x801B0D7C;
            SoTN_main.rcos(c, m);
            c.S0 = c.S0 << 0x10;
            // The speed is sign-extended from 16 bits once and reused for both products.
            c.S0 = unchecked((uint)((int)c.S0 >> 0x10));
            ulong _rU = unchecked((ulong)((long)(int)c.V0 * (long)(int)c.S0));
            c.LO = (uint)_rU;
            c.HI = (uint)(_rU >> 32);
            c.V1 = 0x80070000;
            c.V1 = m.ReadU32(c.V1 - 0x3C48);
            c.V0 = c.LO;
            // Adding 15 to a negative product before the arithmetic shift makes the division by 16
            // round toward zero. Example: -20 becomes -5, then -1, where a plain shift would give
            // -2; 20 gives 1 either way.
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = unchecked(c.V0 + 0xF);
            }

            c.V0 = unchecked((uint)((int)c.V0 >> 4));
            // The rcos product goes to +8 and the rsin product to +12, the same words
            // RNZ1_SetEntityVelocityFromAngle fills.
            m.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x801B0DAC;
            SoTN_main.rsin(c, m);

            ulong _rU2 = unchecked((ulong)((long)(int)c.V0 * (long)(int)c.S0));
            c.LO = (uint)_rU2;
            c.HI = (uint)(_rU2 >> 32);

            c.V1 = 0x80070000;
            c.V1 = m.ReadU32(c.V1 - 0x3C48);
            c.V0 = c.LO;
            if ((int)c.V0 < 0)
            {
                c.V0 = unchecked(c.V0 + 0xF);
            }

            c.V0 = unchecked((uint)((int)c.V0 >> 4));
            m.WriteU32(c.V1 + 12, c.V0);
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        // 16-bit angle from deltas A0 (x) and A1 (y).
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0DE8_rnz1(CpuContext c, IMemory m)
        {
            // 0x801B0DE8
            c.SP = c.SP - 24;
            // Swaps the arguments the same way as RNZ1_Ratan2Shifted, but returns ratan2's result
            // masked to 16 bits, with no shift and no quarter offset.
            m.WriteU32(c.SP + 16, (uint)c.RA);
            c.A1 = c.A1 << 0x10;
            c.V0 = c.A0 << 0x10;
            c.A0 = unchecked((uint)((int)c.A1 >> 0x10));
            c.A1 = unchecked((uint)((int)c.V0 >> 0x10));
            c.RA = 0x801B0E04;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xFFFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /**
         * Inputs:
         * A0: Entity pointer
         * A1: Entity pointer 2
         * 
         * Outputs:
         * V0: Word, angle.
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_GetAngleBetweenEntities(CpuContext c, IMemory m)
        {
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.RA);
            // The coordinates are sign-extended before subtracting, and the differences are not
            // cut back to 16 bits, unlike the shifted variant. A0 gets Entity2.Y minus Entity.Y
            // and A1 gets the X difference, in ratan2's order.
            c.A2 = unchecked((uint)(short)m.ReadU16(c.A1 + 2));
            c.V1 = unchecked((uint)(short)m.ReadU16(c.A1 + 6));
            c.V0 = unchecked((uint)(short)m.ReadU16(c.A0 + 6));
            c.A1 = unchecked((uint)(short)m.ReadU16(c.A0 + 2));
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 0x801B0E3C;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xFFFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /**
         * Inputs:
         * A0: x
         * A1: y
         * 
         * Outputs:
         * V0: Word, angle.
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_GetAnglePointToEntity(CpuContext c, IMemory m)
        {
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 - 0x3C48);
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.RA);
            c.V1 = m.ReadU16(c.V0 + 2);
            c.A2 = m.ReadU16(c.V0 + 6);
            // dx lands in V0 and dy in A0; after sign-extension they move to A1 and A0 for ratan2,
            // giving point minus entity as in the shifted variant.
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            c.A0 = c.A0 << 0x10;
            c.V0 = c.V0 << 0x10;
            c.A0 = unchecked((uint)((int)c.A0 >> 0x10));
            c.A1 = unchecked((uint)((int)c.V0 >> 0x10));
            c.RA = 0x801B0E84;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xFFFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        // Steps the 12-bit angle A1 toward A2 by at most A0.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_GetNormalizedAngle(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            // Bit 11 marks a difference of half of a 4096-step turn or more. When it is set, 0x800
            // minus the difference, kept to 11 bits, is the downward distance. Example: current
            // 0x300 and target 0x100 give a distance of 0x200.
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 & 0x800;

            if (c.V0 == 0)
            {
                c.A1 = c.A2;
            }
            else
            {
                c.A1 = c.A2;
                c.V0 = 0x800;
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 & 0x7FF;
                goto LABEL_801B0E8C;
            }

            c.V0 = c.A1;
            LABEL_801B0E8C:
            c.V1 = c.V0 & 0xFFFF;
            c.V0 = c.A0 & 0xFFFF;
            // A step below the distance moves the angle that far, otherwise the target is
            // returned. Example: current 0x100, target 0x300, step 0x40 gives 0x140; step 0x200
            // gives 0x300. Results are masked to 16 bits, not 12.
            c.V0 = unchecked(c.V0 < c.V1 ? 1u : 0u);

            if (c.V0 == 0)
            {
                c.V0 = c.A1 & 0x800;
            }
            else
            {
                c.V0 = c.A1 & 0x800;
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 + c.A0;
                    c.V0 = c.A3 - c.A0;
                }

                c.V0 = c.V0 & 0xFFFF;
                return;
            }

            c.V0 = c.T0 & 0xFFFF;
        }

        /// <summary>
        /// Stores A0's low byte in halfword +44 of the current entity and zeroes +46, +80 and +82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0EF8(CpuContext c, IMemory m)
        {
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 - 0x3C48);
            c.A0 = c.A0 & 0xFF;
            m.WriteU16(c.V0 + 44, (ushort)c.A0);
            m.WriteU16(c.V0 + 46, (ushort)0);
            m.WriteU16(c.V0 + 80, (ushort)0);
            m.WriteU16(c.V0 + 82, (ushort)0);
        }

        /// <summary>
        /// Stores A0's low byte in halfword +46 of the current entity and zeroes +80 and +82,
        /// leaving +44 unchanged, unlike func_801B0EF8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0F18(CpuContext c, IMemory m)
        {
            // 0x801B0F18
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 - 0x3C48);
            c.A0 = c.A0 & 0xFF;
            m.WriteU16(c.V0 + 46, (ushort)c.A0);
            m.WriteU16(c.V0 + 80, (ushort)0);
            m.WriteU16(c.V0 + 82, (ushort)0);
        }

        /// <summary>
        /// Plays A1's low 16 bits through RNZ1_PlaySfxPositional only when they are nonzero. If
        /// A0's low 16 bits equal 0xFF, it destroys the current entity and stops. Otherwise it
        /// reconfigures that entity in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityExplosionSpawn(CpuContext c, IMemory m)
        {
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.S0);
            c.S0 = c.A0;
            c.A0 = c.A1 & 0xFFFF;
            if (c.A0 == 0)
            {
                m.WriteU32(c.SP + 20, (uint)c.RA);
            }
            else
            {
                m.WriteU32(c.SP + 20, (uint)c.RA);
                c.RA = 0x801B0F54;
                RNZ1_PlaySfxPositional(c, m);
            }

            c.V1 = c.S0 & 0xFFFF;
            c.V0 = 0xFF;
            if (c.V1 != c.V0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                c.A0 = 0x80070000;
                c.A0 = m.ReadU32(c.A0 - 0x3C48);
                c.RA = 0x801B0F74;
                DestroyEntity_rnz1(c, m);
                goto LABEL_801B10C0;
            }

            c.V1 = 0x80070000;
            c.V1 = m.ReadU32(c.V1 - 0x3C48);
            // This path clears byte +25 and sets +38 to 2; a nonzero +38 makes RNZ1_AllocEntity
            // skip this slot.
            m.WriteU8(c.V1 + 25, (byte)0);
            c.A0 = 0x80070000;
            c.A0 = m.ReadU32(c.A0 - 0x3C48);
            m.WriteU16(c.V1 + 38, (ushort)c.V0);
            c.V0 = 0x801B0000;
            c.V0 = c.V0 + 0x254C;
            // Stores a fixed address in the word at +40, stores A0's low 16 bits at +48, and
            // zeroes +86, +44 and +46.
            m.WriteU32(c.V1 + 40, c.V0);
            m.WriteU16(c.V1 + 48, (ushort)c.S0);
            m.WriteU16(c.V1 + 86, (ushort)0);
            m.WriteU16(c.A0 + 44, (ushort)0);
            m.WriteU16(c.A0 + 46, (ushort)0);
            LABEL_801B10C0:
            c.RA = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        // Setup EntityData
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_InitializeEntity(CpuContext c, IMemory m)
        {
            // A0 points to five consecutive halfwords. The first three are copied to +84, +86 and
            // +90, the fourth to +22, and the fifth to +58, where it also selects a record.
            c.A1 = 0x80070000;
            c.A1 = m.ReadU32(c.A1 - 0x3C48);

            c.V0 = m.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            m.WriteU16(c.A1 + 84, (ushort)c.V0);

            c.V0 = m.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            m.WriteU16(c.A1 + 86, (ushort)c.V0);

            c.V0 = m.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            m.WriteU16(c.A1 + 90, (ushort)c.V0);

            c.V0 = m.ReadU16(c.A0);
            m.WriteU16(c.A1 + 22, (ushort)c.V0);

            c.V1 = m.ReadU16(c.A0 + 2);
            // Multiplying by 5 and then shifting left by 3 multiplies the index by 40, the record
            // size. Index 3 gives offset 120 from a table base read from a global pointer.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            m.WriteU16(c.A1 + 58, (ushort)c.V1);

            c.V1 = 0x80040000;
            c.V1 = m.ReadU32(c.V1 - 0x37F8);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;

            // Copies record halfwords +4, +6, +8 and +12, bytes +34 and +35, and word +36 into
            // entity fields +62, +64, +66, +60, +70, +71 and +52.
            c.V1 = m.ReadU16(c.V0 + 4);
            m.WriteU16(c.A1 + 62, (ushort)c.V1);

            c.V1 = m.ReadU16(c.V0 + 6);
            m.WriteU16(c.A1 + 64, (ushort)c.V1);

            c.V1 = m.ReadU16(c.V0 + 8);
            m.WriteU16(c.A1 + 66, (ushort)c.V1);

            c.V1 = m.ReadU16(c.V0 + 12);
            m.WriteU16(c.A1 + 60, (ushort)c.V1);

            c.V1 = m.ReadU8(c.V0 + 34);
            m.WriteU8(c.A1 + 70, (byte)c.V1);

            // A0 is reused for the entity pointer, since the data pointer is no longer needed.
            c.A0 = 0x80070000;
            c.A0 = m.ReadU32(c.A0 - 0x3C48);
            c.V1 = m.ReadU8(c.V0 + 35);
            m.WriteU8(c.A0 + 71, (byte)c.V1);

            c.A0 = 0x80070000;
            c.A0 = m.ReadU32(c.A0 - 0x3C48);
            c.V0 = m.ReadU32(c.V0 + 36);
            m.WriteU32(c.A0 + 52, c.V0);

            // +44 is read and incremented while +16, +18 and +46 are cleared, so each call
            // advances +44 by one and restarts +46 at zero.
            c.V0 = m.ReadU16(c.A0 + 44);
            c.V1 = m.ReadU16(c.A0 + 36);
            m.WriteU16(c.A0 + 16, (ushort)0);
            m.WriteU16(c.A0 + 18, (ushort)0);
            m.WriteU16(c.A0 + 46, (ushort)0);

            c.V0 = c.V0 + 1;
            // +36 is filled only when it is zero, with a halfword from a global minus 12; a
            // nonzero value is kept.
            if (c.V1 != 0)
            {
                m.WriteU16(c.A0 + 44, (ushort)c.V0);
            }
            else
            {
                m.WriteU16(c.A0 + 44, (ushort)c.V0);
                c.V0 = 0x80090000;
                c.V0 = m.ReadU16(c.V0 + 0x7408);
                c.V0 = c.V0 - 0xC;
                m.WriteU16(c.A0 + 36, (ushort)c.V0);
            }
        }

        /// <summary>
        /// Takes the entity pointer in A0 rather than from the global, raises halfword +44 from 0
        /// to 1, and leaves any nonzero value unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B10C4(CpuContext c, IMemory m)
        {
            // 0x801B10C4
            c.V0 = m.ReadU16(c.A0 + 44);

            if (c.V0 == 0)
            {
                c.V0 = m.ReadU16(c.A0 + 44);
                c.V0 = c.V0 + 1;
                m.WriteU16(c.A0 + 44, (ushort)c.V0);
            }
        }

        /**
         *
         * Inputs:
         *  A0: Pointer to pairs of X/Y offsets
         *  A1: Number of pairs
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_UnkCollisionFunc(CpuContext c, IMemory m)
        {
            // The count moves to V0 because A1 takes the entity pointer. If the entity's word at
            // +8 is zero, no probe runs and V0 still holds the count on return.
            c.V0 = c.A1;
            c.A1 = 0x80070000;
            c.A1 = m.ReadU32(c.A1 - 0x3C48);
            c.SP = c.SP - 88;
            m.WriteU32(c.SP + 80, (uint)c.RA);
            m.WriteU32(c.SP + 76, (uint)c.S5);
            m.WriteU32(c.SP + 72, (uint)c.S4);
            m.WriteU32(c.SP + 68, (uint)c.S3);
            m.WriteU32(c.SP + 64, (uint)c.S2);
            m.WriteU32(c.SP + 60, (uint)c.S1);
            m.WriteU32(c.SP + 56, (uint)c.S0);

            c.S4 = m.ReadU32(c.A1 + 8);

            if (c.S4 == 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.V0 = c.V0 << 0x10;
                c.V0 = unchecked((uint)((int)c.V0 >> 0x10));
                // X and Y Position
                c.S1 = unchecked((ushort)m.ReadU16(c.A1 + 2));
                c.S3 = unchecked((ushort)m.ReadU16(c.A1 + 6));
                // The count is sign-extended; zero or a negative count returns 0 without probing.
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 0;
                }
                else
                {
                    c.S2 = 0;
                    c.S5 = c.V0;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // The sign of the word at +8 chooses the X direction: when it is negative
                        // the X offsets are added, otherwise they are subtracted. Y offsets are
                        // always added.
                        if (unchecked((int)c.S4) < 0)
                        {
                            c.V0 = m.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = m.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 - c.V0;
                        }

                        // Offsets accumulate, each applying to the previous probe point. Example:
                        // pairs (4,0) then (0,8), with +8 positive, probe (x-4, y) and then (x-4,
                        // y+8).
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 0x10;
                        c.A0 = unchecked((uint)((int)c.A0 >> 0x10));
                        // A2 points at SP+16 in this frame, where the called routine leaves its
                        // result; A3 is zero. The routine's address is read from a global word and
                        // reached through Dispatcher.Call.
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A1 = unchecked((ushort)m.ReadU16(c.S0));
                        c.V0 = 0x80040000;
                        c.V0 = m.ReadU32(c.V0 - 0x3844);
                        c.A1 = c.S3 + c.A1;
                        c.S3 = c.A1;
                        c.A1 = c.A1 << 0x10;
                        c.A1 = unchecked((uint)((int)c.A1 >> 0x10));
                        c.RA = 0x801B119C;
                        Dispatcher.Call(c, m, c.V0);
                        // Flags
                        c.V1 = m.ReadU32(c.SP + 16);
                        c.V0 = c.V1 & 0x2;
                        // A set bit 1 stops the scan and returns 2, unless bit 15 is also set on
                        // the first probe (S2 is zero), which is passed over.
                        if (c.V0 == 0)
                        {
                            c.S0 = c.S0 + 2;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2;
                            c.V0 = c.V1 & 0x8000;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S2 << 0x10;
                            }
                            else
                            {
                                c.V0 = c.S2 << 0x10;
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.S2 + 1;
                                    goto LABEL_801B13F0;
                                }
                                else
                                    c.V0 = c.S2 + 1;
                            }

                            c.V0 = 0x2;
                            goto LABEL_801B1404;
                        }

                        c.V0 = c.S2 + 1;
                        LABEL_801B13F0:
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 0x10;
                        c.V0 = unchecked((uint)((int)c.V0 >> 0x10));

                        // Repeats until S2 reaches the count; V0 is 0 when no probe stopped the
                        // loop.
                        c.V0 = unchecked((int)c.V0 < (int)c.S5 ? 1u : 0u);
                    } while (c.V0 != 0);
                }

                c.V0 = 0;
            }

            LABEL_801B1404:
            c.RA = m.ReadU32(c.SP + 80);
            c.S5 = m.ReadU32(c.SP + 76);
            c.S4 = m.ReadU32(c.SP + 72);
            c.S3 = m.ReadU32(c.SP + 68);
            c.S2 = m.ReadU32(c.SP + 64);
            c.S1 = m.ReadU32(c.SP + 60);
            c.S0 = m.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }
    }
}
