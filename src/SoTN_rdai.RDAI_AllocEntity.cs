/*
 * Helpers that act on entity records, mostly the current entity whose address is stored at
 * 0x8006C3B8. They find a free slot in an entity array, turn an angle and a magnitude into the
 * pair of words at +0x08/+0x0C, and compute angles with ratan2 either between two entities or from
 * the current entity to a point. They also step a value toward a target by the shorter way around
 * a wrapping range, and probe a chain of points through a callback reached by address. Inputs come
 * from the CpuContext argument registers, and results come back in V0. Methods that call others
 * save RA and the S registers they use in a frame below SP and restore them before returning.
 * Those that write the current entity after a call read its pointer again from 0x8006C3B8
 * afterwards.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rdai
    {
        /// <summary>
        /// Scans slots of 0xBC bytes from A0 up to, but not including, A1 and returns the first
        /// slot whose halfword at +0x26 is zero, or 0 if there is none. The bound test is unsigned,
        /// so A0 &gt;= A1 returns 0 at once. For example, A0=0x1000 and A1=0x1178 test only 0x1000
        /// and 0x10BC, because 0x1178 is not below the bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_AllocEntity(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = c.S0 < c.A1 ? 1u : 0u;
            // RA is stored on both paths because the early exit still restores it from the frame
            // at the common epilogue.
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 0x14, c.RA);
                goto L_80105C6C;
            }
            mem.WriteU32(c.SP + 0x14, c.RA);
        L_80105C40:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S0 + 0x26);
            if (c.V0 != 0) {
                goto L_80105C64;
            }
            // The free slot is passed to DestroyEntity_rdai before its address is returned.
            c.A0 = c.S0;
            c.RA = 0x801B82E4;
            DestroyEntity_rdai(c, m);
            c.V0 = c.S0;
            goto L_80105C70;
        L_80105C64:
            c.S0 += 0xBC;
            c.V0 = c.S0 < c.A1 ? 1u : 0u;
            if (c.V0 != 0) {
                goto L_80105C40;
            }
        L_80105C6C:
            c.V0 = 0;
        L_80105C70:
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
        /// <summary>
        /// Uses the low byte of A0 to pick a signed halfword from the table at 0x8018119C and
        /// multiplies it by the sign-extended low half of A1. The low 32 bits of the product come
        /// back in V0, and HI keeps the upper 32 bits. For example, A0=0x140 masks to 0x40, which
        /// is byte offset 0x80, so the entry read is at 0x8018121C.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B8314(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 &= 0xFF;
            c.A0 <<= 1;
            c.At = 0x80180000;
            c.At += c.A0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 0x119C);
            // The shift pair sign-extends bit 15 of A1, so 0xFFFF acts as -1 in the multiply.
            c.A1 <<= 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            {
                long __prod = (long)(int)c.V0 * (long)(int)c.A1;
                c.LO = (uint)__prod;
                c.HI = (uint)(__prod >> 32);
            }
            c.V0 = c.LO;
        }
        /// <summary>
        /// Performs the same byte-indexed table lookup as func_801B8314 but returns the
        /// sign-extended entry without scaling it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B8340(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 &= 0xFF;
            c.A0 <<= 1;
            c.At = 0x80180000;
            c.At += c.A0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 0x119C);
        }
        /// <summary>
        /// Scales two table entries by the signed 16-bit A1 and stores them in the current entity.
        /// The entry at the low byte of A0 goes to +0x08, and the entry at that byte minus 0x40
        /// goes to +0x0C. For example, A0=0x10 uses indices 0x10 and 0xD0, because
        /// (0x10-0x40)&amp;0xFF is 0xD0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_SetEntityVelocityFromAngle(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 0x10, c.S0);
            // A0 and the sign-extended A1 are kept in S0 and S1 so that both survive the first
            // call and can be reused for the second lookup.
            c.S0 = c.A0;
            c.A0 = c.S0 & 0xFF;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            mem.WriteU32(c.SP + 0x18, c.RA);
            c.A1 = c.S1;
            c.RA = 0x801B8384;
            func_801B8314(c, m);
            c.S0 -= 0x40;
            c.A0 = c.S0 & 0xFF;
            // The entity pointer is read only after the call and read again after the second one.
            c.V1 = mem.ReadU32(0x8006C3B8);
            c.A1 = c.S1;
            mem.WriteU32(c.V1 + 0x08, c.V0);
            c.RA = 0x801B83A0;
            func_801B8314(c, m);
            c.V1 = mem.ReadU32(0x8006C3B8);
            mem.WriteU32(c.V1 + 0x0C, c.V0);
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }
        /// <summary>
        /// Passes the sign-extended low halves of A0 and A1 to ratan2 in swapped order, so ratan2
        /// receives (A1, A0). The result is then arithmetically shifted right by 4, offset by 0x40
        /// and cut to a byte. For example, a result of 0x400 becomes 0x40 and then 0x80, while
        /// -0x400 becomes -0x40 and then 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_Ratan2Shifted(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.RA);
            c.A1 <<= 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801B83E4;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 += 0x40;
            c.V0 &= 0xFF;
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
        /// <summary>
        /// Gives the byte angle from the entity at A0 to the entity at A1. It takes the differences
        /// of their halfwords at +0x02 and +0x06 (second minus first) and passes them to
        /// RDAI_Ratan2Shifted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.RA);
            c.V0 = mem.ReadU16(c.A1 + 0x2);
            c.A2 = mem.ReadU16(c.A0 + 0x2);
            c.A1 = mem.ReadU16(c.A1 + 0x6);
            c.V1 = mem.ReadU16(c.A0 + 0x6);
            c.V0 -= c.A2;
            c.A1 -= c.V1;
            // Each difference is truncated to 16 bits and sign-extended, so coordinates that wrap
            // past 0xFFFF still give a small signed delta.
            c.V0 <<= 16;
            c.A1 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801B8434;
            RDAI_Ratan2Shifted(c, m);
            c.V0 &= 0xFF;
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
        /// <summary>
        /// Gives the byte angle from the current entity to the point (A0, A1). The entity's
        /// halfwords at +0x02 and +0x06 are subtracted from the point before RDAI_Ratan2Shifted is
        /// called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_GetAnglePointToEntityShifted(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU32(0x8006C3B8);
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.RA);
            c.V1 = mem.ReadU16(c.V0 + 0x2);
            c.V0 = mem.ReadU16(c.V0 + 0x6);
            c.A0 -= c.V1;
            c.A1 -= c.V0;
            c.A0 <<= 16;
            c.A1 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801B847C;
            RDAI_Ratan2Shifted(c, m);
            c.V0 &= 0xFF;
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
        /// <summary>
        /// Moves the byte value A1 toward the byte value A2 by at most A0, going the shorter way
        /// around 256, and returns a byte. The sign of the difference is taken from its bit 7, so
        /// the distance is measured modulo 256. If the step is not smaller than that distance, the
        /// target itself is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_AdjustValueWithinThreshold(CpuContext c, IMemory m) {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 -= c.A1;
            // Shifting left by 24 brings bit 7 of the difference into the sign bit. A difference
            // of 0x80 therefore counts as negative and moves downward.
            c.V0 = c.A2 << 24;
            if ((int)c.V0 >= 0) {
                goto L_80105F5C;
            }
            c.A1 = c.A2;
            c.V0 = 0 - c.A2;
            goto L_80105F60;
        L_80105F5C:
            c.A1 = c.A2;
            c.V0 = c.A1;
        L_80105F60:
            c.V1 = c.V0 & 0xFF;
            c.V0 = c.A0 & 0xFF;
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_80105F9C;
            }
            c.A1 = c.A2;
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0) {
                goto L_80105F8C;
            }
            c.V0 = c.A3 - c.A0;
            goto L_80105F90;
        L_80105F8C:
            c.V0 = c.A3 + c.A0;
        L_80105F90:
            c.V0 &= 0xFF;
            return;
        L_80105F9C:
            c.V0 = c.T0 & 0xFF;
        }
        /// <summary>
        /// Converts the angle in the low half of A0 and the signed 16-bit magnitude in A1 into two
        /// words on the current entity. The first is rcos(angle)*magnitude/16, stored at +0x08, and
        /// the second is rsin(angle)*magnitude/16, stored at +0x0C.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_UnkEntityFunc0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0 & 0xFFFF;
            mem.WriteU32(c.SP + 0x18, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801B8508;
            SoTN_main.rcos(c, m);
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            {
                long __prod = (long)(int)c.V0 * (long)(int)c.S0;
                c.LO = (uint)__prod;
                c.HI = (uint)(__prod >> 32);
            }
            c.V1 = mem.ReadU32(0x8006C3B8);
            c.V0 = c.LO;
            // Adding 15 before the arithmetic shift makes the division by 16 round toward zero.
            // For example, -17 becomes -2 and then -1, where a plain shift would give -2.
            if ((int)c.V0 >= 0) {
                c.A0 = c.S1;
                goto L_80105FDC;
            }
            c.A0 = c.S1;
            c.V0 = c.V0 + 0xF;
        L_80105FDC:
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32(c.V1 + 0x08, c.V0);
            c.RA = 0x801B8538;
            // A0 is set to the saved angle before this call, and S0 still holds the sign-extended
            // magnitude for the second product.
            SoTN_main.rsin(c, m);
            {
                long __prod = (long)(int)c.V0 * (long)(int)c.S0;
                c.LO = (uint)__prod;
                c.HI = (uint)(__prod >> 32);
            }
            c.V1 = mem.ReadU32(0x8006C3B8);
            c.V0 = c.LO;
            // This is the same toward-zero rounding as for the rcos product.
            if ((int)c.V0 < 0) {
                goto L_80106008;
            }
            goto L_8010600C;
        L_80106008:
            c.V0 = c.V0 + 0xF;
        L_8010600C:
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32(c.V1 + 0x0C, c.V0);
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }
        /// <summary>
        /// Works like RDAI_Ratan2Shifted, calling ratan2 with the swapped, sign-extended low halves
        /// of A0 and A1, but it returns the raw result cut to 16 bits with no shift or offset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_Ratan2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.RA);
            c.A1 <<= 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801B8590;
            SoTN_main.ratan2(c, m);
            c.V0 &= 0xFFFF;
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
        /// <summary>
        /// Calls ratan2(dy, dx) for the vector from the entity at A0 to the entity at A1. It reads
        /// the signed halfwords at +0x02 and +0x06 and returns the low 16 bits of the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_GetAngleBetweenEntities(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.RA);
            c.A2 = (uint)(short)mem.ReadU16(c.A1 + 0x2);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 0x6);
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x6);
            c.A1 = (uint)(short)mem.ReadU16(c.A0 + 0x2);
            // The fields are sign-extended before subtracting, so the deltas are full 32-bit
            // differences rather than truncated 16-bit ones.
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 0x801B85C8;
            SoTN_main.ratan2(c, m);
            c.V0 &= 0xFFFF;
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
        /// <summary>
        /// Calls ratan2(dy, dx) for the vector from the current entity to the point (A0, A1) and
        /// returns the low 16 bits of the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_GetAnglePointToEntity(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU32(0x8006C3B8);
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.RA);
            c.V1 = mem.ReadU16(c.V0 + 0x2);
            c.A2 = mem.ReadU16(c.V0 + 0x6);
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            // Both deltas are cut to 16 bits and sign-extended. The x delta computed in V0 goes to
            // A1 and the y delta goes to A0.
            c.A0 <<= 16;
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801B8610;
            SoTN_main.ratan2(c, m);
            c.V0 &= 0xFFFF;
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
        /// <summary>
        /// Moves A1 toward A2 by at most A0 in the 12-bit angle space, going the shorter way, with
        /// bit 0x800 of the difference treated as its sign. It returns (A1 ± A0)&amp;0xFFFF, or
        /// A2&amp;0xFFFF once the step covers the distance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_GetNormalizedAngle(CpuContext c, IMemory m) {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 -= c.A1;
            c.V0 = c.A2 & 0x800;
            if (c.V0 == 0) {
                goto L_801060C4;
            }
            // For a negative difference, the distance is (0x800 - diff)&0x7FF. For example,
            // A1=0x100 and A2=0xF00 give a difference of 0xE00, and (0x800-0xE00)&0x7FF is 0x200.
            // A step of 0x20 then returns 0x100-0x20, which is 0xE0.
            c.A1 = c.A2;
            c.V0 = 0x800;
            c.V0 -= c.A2;
            c.V0 &= 0x7FF;
            goto L_801060C8;
        L_801060C4:
            c.A1 = c.A2;
            c.V0 = c.A1;
        L_801060C8:
            c.V1 = c.V0 & 0xFFFF;
            c.V0 = c.A0 & 0xFFFF;
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_80106104;
            }
            c.A1 = c.A2;
            c.V0 = c.A1 & 0x800;
            if (c.V0 == 0) {
                goto L_801060F4;
            }
            c.V0 = c.A3 - c.A0;
            goto L_801060F8;
        L_801060F4:
            c.V0 = c.A3 + c.A0;
        L_801060F8:
            c.V0 &= 0xFFFF;
            return;
        L_80106104:
            c.V0 = c.T0 & 0xFFFF;
        }
        /// <summary>
        /// Sets the halfword at +0x2C of the current entity to the low byte of A0 and clears the
        /// halfwords at +0x2E, +0x50 and +0x52.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B8684(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU32(0x8006C3B8);
            c.A0 &= 0xFF;
            mem.WriteU16(c.V0 + 0x2C, (ushort)(c.A0));
            mem.WriteU16(c.V0 + 0x2E, (ushort)(0));
            mem.WriteU16(c.V0 + 0x50, (ushort)(0));
            mem.WriteU16(c.V0 + 0x52, (ushort)(0));
        }
        /// <summary>
        /// Sets +0x2E of the current entity to the low byte of A0 and clears +0x50 and +0x52,
        /// leaving +0x2C as it is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B86A4(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU32(0x8006C3B8);
            c.A0 &= 0xFF;
            mem.WriteU16(c.V0 + 0x2E, (ushort)(c.A0));
            mem.WriteU16(c.V0 + 0x50, (ushort)(0));
            mem.WriteU16(c.V0 + 0x52, (ushort)(0));
        }
        /// <summary>
        /// Optionally calls RDAI_PlaySfxPositional with the low half of A1, skipping the call when
        /// that half is zero. It then either destroys the current entity or resets it, depending on
        /// A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B86C0_rdai(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A1 & 0xFFFF;
            if (c.A0 == 0) {
                mem.WriteU32(c.SP + 0x14, c.RA);
                goto L_801060D0;
            }
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.RA = 0x801B86E0;
            RDAI_PlaySfxPositional(c, m);
        L_801060D0:
            c.V1 = c.S0 & 0xFFFF;
            c.V0 = 0xFF;
            if (c.V1 != c.V0) {
                goto L_80106100;
            }
            c.V0 = 0x2;
            c.A0 = mem.ReadU32(0x8006C3B8);
            c.RA = 0x801B8700;
            DestroyEntity_rdai(c, m);
            goto L_8010610C;
        L_80106100:
            c.V0 = 0x2;
            // The entity pointer is read after the sound call. V1 and A0 both hold that same
            // address, because nothing runs between the two reads.
            c.V1 = mem.ReadU32(0x8006C3B8);
            mem.WriteU8(c.V1 + 0x19, (byte)(0));
            c.A0 = mem.ReadU32(0x8006C3B8);
            // A nonzero value at +0x26 is what RDAI_AllocEntity checks to skip a slot. The
            // constant address stored at +0x28 is written unchanged, and the low half of A0 goes
            // to +0x30.
            mem.WriteU16(c.V1 + 0x26, (ushort)(c.V0));
            c.V0 = 0x801B9CD8;
            mem.WriteU32(c.V1 + 0x28, c.V0);
            mem.WriteU16(c.V1 + 0x30, (ushort)(c.S0));
            mem.WriteU16(c.V1 + 0x56, (ushort)(0));
            mem.WriteU16(c.A0 + 0x2C, (ushort)(0));
            mem.WriteU16(c.A0 + 0x2E, (ushort)(0));
        L_8010610C:
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
        /// <summary>
        /// Copies a record of halfwords at A0 into the current entity. Record word 4 is also used
        /// as an index into a table of 40-byte entries, whose base is read from 0x8003C808, and
        /// several fields of the selected entry are copied over as well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_InitializeEntity(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A1 = mem.ReadU32(0x8006C3B8);
            c.V0 = mem.ReadU16(c.A0 + 0x0);
            c.A0 += 0x2;
            mem.WriteU16(c.A1 + 0x54, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.A0 + 0x0);
            c.A0 += 0x2;
            mem.WriteU16(c.A1 + 0x56, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.A0 + 0x0);
            c.A0 += 0x2;
            mem.WriteU16(c.A1 + 0x5A, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.A0 + 0x0);
            mem.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.A0 + 0x2);
            // The offset is index*5*8, which is index*40. Index 3, for example, selects byte
            // offset 0x78.
            c.V0 = c.V1 << 2;
            c.V0 += c.V1;
            mem.WriteU16(c.A1 + 0x3A, (ushort)(c.V1));
            c.V1 = mem.ReadU32(0x8003C808);
            c.V0 <<= 3;
            c.V0 += c.V1;
            c.V1 = mem.ReadU16(c.V0 + 0x4);
            mem.WriteU16(c.A1 + 0x3E, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.V0 + 0x6);
            mem.WriteU16(c.A1 + 0x40, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.V0 + 0x8);
            mem.WriteU16(c.A1 + 0x42, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.V0 + 0xC);
            mem.WriteU16(c.A1 + 0x3C, (ushort)(c.V1));
            c.V1 = mem.ReadU8(c.V0 + 0x22);
            mem.WriteU8(c.A1 + 0x46, (byte)(c.V1));
            c.A0 = mem.ReadU32(0x8006C3B8);
            c.V1 = mem.ReadU8(c.V0 + 0x23);
            mem.WriteU8(c.A0 + 0x47, (byte)(c.V1));
            c.A0 = mem.ReadU32(0x8006C3B8);
            c.V0 = mem.ReadU32(c.V0 + 0x24);
            mem.WriteU32(c.A0 + 0x34, c.V0);
            // The old +0x2C is read before the clears so that it can be written back increased by
            // one on both exit paths.
            c.V0 = mem.ReadU16(c.A0 + 0x2C);
            c.V1 = mem.ReadU16(c.A0 + 0x24);
            mem.WriteU16(c.A0 + 0x10, (ushort)(0));
            mem.WriteU16(c.A0 + 0x12, (ushort)(0));
            mem.WriteU16(c.A0 + 0x2E, (ushort)(0));
            c.V0 += 0x1;
            // A zero at +0x24 is replaced by the halfword at 0x80097408 minus 0xC, and a nonzero
            // value is kept.
            if (c.V1 != 0) {
                goto L_80107420;
            }
            mem.WriteU16(c.A0 + 0x2C, (ushort)(c.V0));
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7408);
            c.V0 -= 0xC;
            mem.WriteU16(c.A0 + 0x24, (ushort)(c.V0));
            return;
        L_80107420:
            mem.WriteU16(c.A0 + 0x2C, (ushort)(c.V0));
        }
        /// <summary>
        /// Raises the halfword at +0x2C of the entity at A0 from 0 to 1 and leaves any nonzero
        /// value untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B8850(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU16(c.A0 + 0x2C);
            if (c.V0 == 0) {
                goto L_80107450;
            }
            return;
        L_80107450:
            c.V0 = mem.ReadU16(c.A0 + 0x2C);
            c.V0 += 0x1;
            mem.WriteU16(c.A0 + 0x2C, (ushort)(c.V0));
        }
        /// <summary>
        /// Walks a chain of points starting at the current entity's halfwords +0x02 and +0x06,
        /// stepping by each (dx, dy) halfword pair read from A0. It tests each point through the
        /// routine whose address is stored at 0x8003C7BC. The sign-extended low half of A1 gives
        /// the number of pairs, and the word at +0x08 chooses the x direction. The result is 2 on a
        /// qualifying hit and 0 when the walk ends with no such hit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RDAI_UnkCollisionFunc(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = c.A1;
            c.A1 = mem.ReadU32(0x8006C3B8);
            c.SP -= 0x58;
            mem.WriteU32(c.SP + 0x50, c.RA);
            mem.WriteU32(c.SP + 0x4C, c.S5);
            mem.WriteU32(c.SP + 0x48, c.S4);
            mem.WriteU32(c.SP + 0x44, c.S3);
            mem.WriteU32(c.SP + 0x40, c.S2);
            mem.WriteU32(c.SP + 0x3C, c.S1);
            mem.WriteU32(c.SP + 0x38, c.S0);
            c.S4 = mem.ReadU32(c.A1 + 0x08);
            if (c.S4 != 0) {
                goto L_801074B8;
            }
            c.S0 = c.A0;
            goto L_80107948;
        L_801074B8:
            c.S0 = c.A0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = mem.ReadU16(c.A1 + 0x02);
            c.S3 = mem.ReadU16(c.A1 + 0x06);
            // A count of zero or less returns 0 without calling the test.
            if ((int)c.V0 <= 0) {
                goto L_801074F4;
            }
            c.S2 = 0;
            c.S5 = c.V0;
        L_801074DC:
            Interrupts.Poll(c, m);
            // The sign of the +0x08 word decides whether each dx is added to x (negative word) or
            // subtracted from x (positive word).
            if ((int)c.S4 < 0) {
                goto L_801074EC;
            }
            goto L_80107500;
        L_801074EC:
            c.V0 = mem.ReadU16(c.S0 + 0x0);
            c.S0 += 0x2;
            c.V0 = c.S1 + c.V0;
            goto L_80107508;
        L_801074F4:
            c.S2 = 0;
            goto L_80107520;
        L_80107500:
            c.V0 = mem.ReadU16(c.S0 + 0x0);
            c.S0 += 0x2;
            c.V0 = c.S1 - c.V0;
        L_80107508:
            c.S1 = c.V0;
            c.A0 = c.S1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // The callee receives x in A0, y in A1, A2 pointing to a buffer in this frame where it
            // writes the result, and 0 in A3.
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A1 = mem.ReadU16(c.S0 + 0x0);
            c.V0 = mem.ReadU32(0x8003C7BC);
            c.A1 = c.S3 + c.A1;
            c.S3 = c.A1;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801B8928;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V1 & 0x2;
            // If bit 0x2 of the result word is clear, the point is not a hit.
            if (c.V0 == 0) {
                c.S0 += 0x2;
                goto L_8010756C;
            }
            c.S0 += 0x2;
            c.V0 = c.V1 & 0x8000;
            if (c.V0 == 0) {
                goto L_80107550;
            }
            // A hit that also has bit 0x8000 set is ignored only on the first pair (counter 0). On
            // any later pair it returns 2 like any other hit.
            c.V0 = c.S2 << 16;
            if (c.V0 == 0) {
                goto L_8010756C;
            }
        L_80107550:
            c.V0 = 0x2;
            goto L_80107948;
        L_8010756C:
            c.V0 = c.S2 + 1;
            c.S2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < (int)c.S5) {
                goto L_801074DC;
            }
        L_80107520:
            c.V0 = 0;
        L_80107948:
            c.RA = mem.ReadU32(c.SP + 0x50);
            c.S5 = mem.ReadU32(c.SP + 0x4C);
            c.S4 = mem.ReadU32(c.SP + 0x48);
            c.S3 = mem.ReadU32(c.SP + 0x44);
            c.S2 = mem.ReadU32(c.SP + 0x40);
            c.S1 = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP += 0x58;
        }
    }
}
