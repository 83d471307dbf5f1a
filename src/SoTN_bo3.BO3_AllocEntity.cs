/*
 * Entity helpers run on a MIPS-style CPU context. Each method takes arguments in A0–A3, returns in
 * V0, and saves and restores any S registers and RA it uses in its own frame on the emulated
 * stack. Many routines work on the record whose address is stored at 0x80070000 - 15432, called
 * the global record below. They read its 16-bit coordinates at offsets 2 and 6 and write words at
 * offsets 8 and 12, which func_801AA950_bo3 later reads back. Angle helpers build vectors from
 * those coordinates and pass them through ratan2, rcos and rsin, while the step helpers move a
 * value toward a target on a wrapping circle.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Scans slots from A0 up to but not including A1 in 188-byte steps, comparing addresses
        /// unsigned. The first slot whose 16-bit field at offset 38 is zero goes through
        /// DestroyEntity_bo3 and is returned in V0. If no slot is free, or A0 &gt;= A1, it returns
        /// 0. Example: A0 = 0x1000 and A1 = 0x1178 check only 0x1000 and 0x10BC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_AllocEntity(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // S0 is saved because it carries the slot cursor across the DestroyEntity_bo3 call.
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = (c.S0 < c.A1) ? 1u : 0u;
            mem.WriteU32(c.SP + 20, c.RA);
            bool found = false;
            if (c.V0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, mem);
                    c.V0 = mem.ReadU16(c.S0 + 38);
                    if (c.V0 == 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801AA3BCu;
                        DestroyEntity_bo3(c, mem);
                        // V0 is set from S0 after the call because the callee may overwrite V0, so
                        // the caller receives the slot address itself.
                        c.V0 = c.S0;
                        found = true;
                        break;
                    }
                    c.S0 = c.S0 + 188;
                    c.V0 = (c.S0 < c.A1) ? 1u : 0u;
                } while (c.V0 != 0);
            }
            if (!found)
                c.V0 = 0;
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Looks up a signed 16-bit entry in the table at 0x80180000 + 5372, indexed by the low
        /// byte of A0, and multiplies it by the sign-extended low half of A1. V0 gets the low 32
        /// bits of the product, and HI/LO hold the full 64-bit result. Example: A0 = 0x140 selects
        /// entry 0x40 at byte offset 0x80, and A1 = 0x0001FFFE is used as -2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA3EC(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = c.A0 & 0xFF;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 5372);
            c.A1 = c.A1 << 16;
            // The shift pair keeps only the low 16 bits of A1 and sign-extends them.
            c.A1 = (uint)((int)c.A1 >> 16);
            long product = (long)(int)c.V0 * (int)c.A1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
        }

        /// <summary>
        /// Performs the same lookup as func_801AA3EC without the multiply: V0 gets the
        /// sign-extended table entry for the low byte of A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA418(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = c.A0 & 0xFF;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 5372);
        }

        /// <summary>
        /// Takes an 8-bit angle in A0 and a signed 16-bit magnitude in A1. The scaled table entry
        /// for the angle goes to the word at offset 8 of the global record, and the entry for the
        /// angle minus 64 goes to offset 12. Example: angle 0x10 uses entries 0x10 and 0xD0, since
        /// (0x10 - 64) &amp; 255 = 0xD0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.S0 & 255;
            mem.WriteU32(c.SP + 20, c.S1);
            // S0 and S1 hold the angle and the sign-extended magnitude so that both survive the
            // two func_801AA3EC calls, which overwrite A0 and A1.
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            mem.WriteU32(c.SP + 24, c.RA);
            c.A1 = c.S1;
            c.RA = 0x801AA45Cu;
            func_801AA3EC(c, mem);
            c.S0 = c.S0 - 64;
            c.A0 = c.S0 & 255;
            c.V1 = 0x80070000u;
            // The record pointer is read from memory again after each call instead of being kept
            // in a register.
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.A1 = c.S1;
            mem.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x801AA478u;
            func_801AA3EC(c, mem);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            mem.WriteU32(c.V1 + 12, c.V0);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Sign-extends and swaps its two 16-bit arguments, so ratan2 gets the old A1 first and the
        /// old A0 second. It then turns the result into a byte angle: arithmetic shift right by 4,
        /// add 64, keep the low 8 bits. Example: a ratan2 result of 1024 becomes 64, then 128.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_Ratan2Shifted(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801AA4BCu;
            SoTN_main.ratan2(c, mem);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + 64;
            c.V0 = c.V0 & 255;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Takes the difference from the record at A0 to the record at A1 using their 16-bit fields
        /// at offsets 2 and 6, and truncates each difference to signed 16 bits. Both go to
        /// BO3_Ratan2Shifted, whose swap puts the offset-6 difference first. Example: fields (100,
        /// 50) at A0 and (90, 70) at A1 give -10 and 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = (uint)mem.ReadU16(c.A1 + 2);
            c.A2 = (uint)mem.ReadU16(c.A0 + 2);
            c.A1 = (uint)mem.ReadU16(c.A1 + 6);
            c.V1 = (uint)mem.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.A2;
            c.A1 = c.A1 - c.V1;
            c.V0 = c.V0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801AA50Cu;
            BO3_Ratan2Shifted(c, mem);
            c.V0 = c.V0 & 255;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Works like BO3_GetAngleBetweenEntitiesShifted, but measures from the global record to
        /// the point passed in A0 and A1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V1 = (uint)mem.ReadU16(c.V0 + 2);
            c.V0 = (uint)mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801AA554u;
            BO3_Ratan2Shifted(c, mem);
            c.V0 = c.V0 & 255;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Moves the byte value in A1 toward the byte target in A2 by the step in A0 on a wrapping
        /// 256-value circle. Bit 7 of the difference picks the direction. The low byte of the
        /// difference, negated when that bit is set, gives the distance. If the step is not smaller
        /// than the distance, the target's low byte is returned. Example: current 250, target 10,
        /// step 4 gives distance 16 with bit 7 clear, so the result is 254; current 10, target 250
        /// gives distance 16 with bit 7 set, so the result is 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_AdjustValueWithinThreshold(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            // Shifting left by 24 moves bit 7 into the sign bit, so the signed test reads the
            // difference as a signed byte.
            c.V0 = c.A2 << 24;
            if ((int)c.V0 >= 0)
            {
                c.A1 = c.A2;
                c.V0 = c.A1;
            }
            else
            {
                c.A1 = c.A2;
                c.V0 = 0 - c.A2;
            }
            c.V1 = c.V0 & 255;
            c.V0 = c.A0 & 255;
            // The low bytes are compared unsigned; a step equal to the distance counts as reaching
            // the target.
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A1 << 24;
                c.V0 = c.T0 & 255;
                return;
            }
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            // Only the low byte is returned, so stepping past 255 or below 0 wraps around.
            c.V0 = c.V0 & 255;
        }

        /// <summary>
        /// Combines a 16-bit angle in A0 with a signed 16-bit magnitude in A1. rcos(angle) times
        /// the magnitude, divided by 16, goes to offset 8 of the global record, and rsin(angle)
        /// times the magnitude, divided by 16, goes to offset 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA5C0_bo3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0 & 65535;
            mem.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801AA5E0u;
            SoTN_main.rcos(c, mem);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            long product = (long)(int)c.V0 * (int)c.S0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = c.LO;
            // A0 is reloaded from S1 because argument registers are not preserved across the rcos
            // call.
            c.A0 = c.S1;
            // Adding 15 before the arithmetic shift makes negative products round toward zero, as
            // signed division does. Example: -33 becomes -18, and -18 >> 4 is -2, whereas -33 >> 4
            // would be -3.
            if ((int)c.V0 < 0)
                c.V0 = c.V0 + 15;
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x801AA610u;
            SoTN_main.rsin(c, mem);
            product = (long)(int)c.V0 * (int)c.S0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = c.LO;
            if ((int)c.V0 < 0)
                c.V0 = c.V0 + 15;
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32(c.V1 + 12, c.V0);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Uses the same argument swap and sign extension as BO3_Ratan2Shifted but returns the raw
        /// ratan2 result masked to its low 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_Ratan2(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801AA668u;
            SoTN_main.ratan2(c, mem);
            c.V0 = c.V0 & 65535;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Loads the offset-2 and offset-6 fields of both records as signed 16-bit values and calls
        /// ratan2 directly. The offset-6 difference goes first and the offset-2 difference second,
        /// each measured from the A0 record to the A1 record. Unlike the shifted variant, these
        /// differences are not truncated to 16 bits; only the result is masked to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_GetAngleBetweenEntities(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A2 = (uint)(short)mem.ReadU16(c.A1 + 2);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 6);
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
            c.A1 = (uint)(short)mem.ReadU16(c.A0 + 2);
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 0x801AA6A0u;
            SoTN_main.ratan2(c, mem);
            c.V0 = c.V0 & 65535;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Calls ratan2 with A1 minus the global record's offset-6 field first and A0 minus its
        /// offset-2 field second, both sign-extended from 16 bits, and returns the low 16 bits of
        /// the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_GetAnglePointToEntity(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V1 = (uint)mem.ReadU16(c.V0 + 2);
            c.A2 = (uint)mem.ReadU16(c.V0 + 6);
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            c.A0 = c.A0 << 16;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801AA6E8u;
            SoTN_main.ratan2(c, mem);
            c.V0 = c.V0 & 65535;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Steps the value in A1 toward A2 by A0, using bit 11 of the difference as the direction.
        /// When that bit is set the distance is (2048 - difference) &amp; 2047; otherwise it is the
        /// difference's low 16 bits. If the 16-bit step is not smaller than the distance, the
        /// target's low 16 bits are returned. Otherwise the step is added or subtracted and the
        /// result is masked to 16 bits. Example: current 100, target 4000, step 16 gives difference
        /// 3900 with bit 11 set, distance 196, result 84.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_GetNormalizedAngle(CpuContext c, IMemory m)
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
                c.V0 = 2048;
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 & 2047;
            }
            c.V1 = c.V0 & 65535;
            c.V0 = c.A0 & 65535;
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A1 & 2048;
                c.V0 = c.T0 & 65535;
                return;
            }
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
            c.V0 = c.V0 & 65535;
        }

        /// <summary>
        /// Writes the low byte of A0 to the 16-bit field at offset 44 of the global record and
        /// clears the fields at 46, 80 and 82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA75C(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A0 = c.A0 & 255;
            mem.WriteU16(c.V0 + 44, (ushort)c.A0);
            mem.WriteU16(c.V0 + 46, (ushort)0);
            mem.WriteU16(c.V0 + 80, (ushort)0);
            mem.WriteU16(c.V0 + 82, (ushort)0);
        }

        /// <summary>
        /// Works like func_801AA75C but stores A0's low byte at offset 46 and leaves offset 44
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA77C(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A0 = c.A0 & 255;
            mem.WriteU16(c.V0 + 46, (ushort)c.A0);
            mem.WriteU16(c.V0 + 80, (ushort)0);
            mem.WriteU16(c.V0 + 82, (ushort)0);
        }

        /// <summary>
        /// If A1's low 16 bits are nonzero, they are first passed as A0 to BO3_PlaySfxPositional.
        /// If A0's low 16 bits equal 255, the global record is handed to DestroyEntity_bo3.
        /// Otherwise the record is reset: byte 25 cleared, field 38 set to 2, the word at 40 set to
        /// 0x801B0000 - 16976, field 48 set to A0's low 16 bits, and fields 86, 44 and 46 cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_EntityExplosionSpawn(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.S0);
            // S0 keeps A0 because the sound call may overwrite argument registers.
            c.S0 = c.A0;
            c.A0 = c.A1 & 65535;
            mem.WriteU32(c.SP + 20, c.RA);
            if (c.A0 != 0)
            {
                c.RA = 0x801AA7B8u;
                BO3_PlaySfxPositional(c, mem);
            }
            c.V1 = c.S0 & 65535;
            c.V0 = 255;
            if (c.V1 == c.V0)
            {
                c.V0 = 2;
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 15432);
                c.RA = 0x801AA7D8u;
                DestroyEntity_bo3(c, mem);
            }
            else
            {
                c.V0 = 2;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 15432);
                mem.WriteU8(c.V1 + 25, (byte)0);
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 15432);
                mem.WriteU16(c.V1 + 38, (ushort)c.V0);
                c.V0 = 0x801B0000u;
                c.V0 = c.V0 - 16976;
                mem.WriteU32(c.V1 + 40, c.V0);
                mem.WriteU16(c.V1 + 48, (ushort)c.S0);
                mem.WriteU16(c.V1 + 86, (ushort)0);
                mem.WriteU16(c.A0 + 44, (ushort)0);
                mem.WriteU16(c.A0 + 46, (ushort)0);
            }
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Copies a descriptor at A0 into the global record. Its first four 16-bit values go to
        /// offsets 84, 86, 90 and 22. The fifth is stored at 58 and also indexes a table of 40-byte
        /// entries whose base is the word at 0x80040000 - 14328. From that entry, the fields at 4,
        /// 6, 8 and 12, the bytes at 34 and 35, and the word at 36 go to offsets 62, 64, 66, 60,
        /// 70, 71 and 52.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_InitializeEntity(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.V0 = (uint)mem.ReadU16(c.A0 + 0);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A1 + 84, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.A0 + 0);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A1 + 86, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.A0 + 0);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A1 + 90, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.A0 + 0);
            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
            c.V1 = (uint)mem.ReadU16(c.A0 + 2);
            // Multiplying the index by 5 and then by 8 gives 40 bytes per entry. Example: index 3
            // selects byte offset 120.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A1 + 58, (ushort)c.V1);
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14328);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)mem.ReadU16(c.V0 + 4);
            mem.WriteU16(c.A1 + 62, (ushort)c.V1);
            c.V1 = (uint)mem.ReadU16(c.V0 + 6);
            mem.WriteU16(c.A1 + 64, (ushort)c.V1);
            c.V1 = (uint)mem.ReadU16(c.V0 + 8);
            mem.WriteU16(c.A1 + 66, (ushort)c.V1);
            c.V1 = (uint)mem.ReadU16(c.V0 + 12);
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
            // Offset 44 is incremented on both paths, and offsets 16, 18 and 46 are cleared.
            c.V0 = (uint)mem.ReadU16(c.A0 + 44);
            c.V1 = (uint)mem.ReadU16(c.A0 + 36);
            mem.WriteU16(c.A0 + 16, (ushort)0);
            mem.WriteU16(c.A0 + 18, (ushort)0);
            mem.WriteU16(c.A0 + 46, (ushort)0);
            c.V0 = c.V0 + 1;
            // When the field at 36 is zero, it is filled with the 16-bit value at 0x80090000 +
            // 29704 minus 12.
            if (c.V1 != 0)
            {
                mem.WriteU16(c.A0 + 44, (ushort)c.V0);
                return;
            }
            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 29704);
            c.V0 = c.V0 - 12;
            mem.WriteU16(c.A0 + 36, (ushort)c.V0);
        }

        /// <summary>
        /// Sets the 16-bit field at offset 44 of the record at A0 to 1 when it is zero and leaves
        /// it unchanged otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA928(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = (uint)mem.ReadU16(c.A0 + 44);
            if (c.V0 == 0)
            {
                c.V0 = (uint)mem.ReadU16(c.A0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A0 + 44, (ushort)c.V0);
            }
        }

        /// <summary>
        /// Walks A1 pairs of 16-bit offsets starting at A0, adding each pair onto running sums
        /// seeded from the global record's offset-2 and offset-6 fields. For each point it calls
        /// the function whose address is stored at 0x80040000 - 14404, with the point in A0 and A1,
        /// a result buffer at SP + 16 in A2, and 0 in A3. It returns 2 as soon as a result has bit
        /// 1 set, except that on the first point such a result with bit 15 also set is passed over.
        /// It returns 0 when every point passes or when the count is zero or negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA950_bo3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = c.A1;
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.SP -= 88;
            mem.WriteU32(c.SP + 80, c.RA);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 72, c.S4);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            c.S4 = mem.ReadU32(c.A1 + 8);
            // When the word at offset 8 is zero, no point is tested and V0 still holds the A1
            // argument.
            if (c.S4 == 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = (uint)mem.ReadU16(c.A1 + 2);
                c.S3 = (uint)mem.ReadU16(c.A1 + 6);
                bool stopped = false;
                c.S2 = 0;
                if ((int)c.V0 > 0)
                {
                    c.S5 = c.V0;
                    do
                    {
                        Interrupts.Poll(c, mem);
                        // The sign of the word at offset 8 mirrors each pair's first offset: the
                        // offset is added when that word is negative and subtracted otherwise.
                        // Example: starting at 100 with offsets 4 and 4, a positive word gives 96
                        // then 92, and a negative one gives 104 then 108.
                        if ((int)c.S4 < 0)
                        {
                            c.V0 = (uint)mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A1 = (uint)mem.ReadU16(c.S0);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 14404);
                        // The second offset is always added, and both running sums carry over
                        // between pairs, so each pair is relative to the previous point.
                        c.A1 = c.S3 + c.A1;
                        c.S3 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801AAA00u;
                        Dispatcher.Call(c, mem, c.V0);
                        // Only the word the callee wrote at SP + 16 decides whether scanning
                        // stops.
                        c.V1 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V1 & 2;
                        if (c.V0 == 0)
                        {
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S2 + 1;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2;
                            c.V0 = c.V1 & 32768;
                            bool highBit = c.V0 != 0;
                            c.V0 = c.S2 << 16;
                            if (highBit && c.V0 == 0)
                            {
                                c.V0 = c.S2 + 1;
                            }
                            else
                            {
                                if (highBit)
                                    c.V0 = c.S2 + 1;
                                c.V0 = 2;
                                stopped = true;
                                break;
                            }
                        }
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // The counter is compared as a signed 16-bit value against the
                        // sign-extended count.
                        c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
                    } while (c.V0 != 0);
                }
                if (!stopped)
                    c.V0 = 0;
            }
            c.RA = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP += 88;
        }
    }
}
