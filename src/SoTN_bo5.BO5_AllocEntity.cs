/*
 * Works on fixed-layout records in emulated memory, most of them reached through a shared pointer
 * word at one fixed address. Each method reads its arguments from CpuContext registers A0–A3 and
 * leaves its result in V0. Methods that make calls save RA and any S registers they change in a
 * stack frame taken from SP, and restore them before returning. BO5_AllocEntity picks a record
 * whose halfword at +38 is zero, and BO5_EntityExplosionSpawn makes that halfword nonzero. Several
 * methods write values at +8 and +12 of the shared record, which BO5_UnkCollisionFunc later reads
 * from +8 to choose a direction, while the angle helpers turn coordinate differences at +2 and +6
 * into ratan2 results.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;
using System.Runtime.CompilerServices;

namespace Recompiled
{

    public static partial class SoTN_bo5
    {
        /// <summary>
        /// Scans records 188 bytes apart, from A0 up to but not including A1 (unsigned compare). It
        /// returns in V0 the first record whose halfword at +38 is zero, after passing that record
        /// to DestroyEntity_bo5. It returns 0 if no record is free or if A0 is not below A1.
        /// Example: A0=X, A1=X+376 checks only X and X+188.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_AllocEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // 24-byte frame: S0 is saved at +16 and RA at +20, and both are restored at Done, so
            // the caller's values survive the call to DestroyEntity_bo5.
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = c.A0;
            c.V0 = (c.S0 < c.A1 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
            }
            else
            {
                mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
                do
                {
                    Poll(c, m);
                    c.V0 = mem.ReadU16((uint)((int)c.S0 + 38));
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149230700u;
                        DestroyEntity_bo5(c, m);
                        // V0 is taken from S0 after the call, so the result is the record's
                        // address and not whatever the callee left in V0.
                        c.V0 = c.S0;
                        goto Done;
                    }
                    // A range whose length is not a multiple of 188 still stops once S0 reaches or
                    // passes A1.
                    c.S0 += 188;
                    c.V0 = (c.S0 < c.A1 ? 1u : 0u);
                } while (c.V0 != 0u);
            }
            c.V0 = 0u;
            Done:;
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Reads a signed 16-bit entry from the table at 2149056512+4452, indexed by the low byte
        /// of A0. It returns in V0 the low 32 bits of that entry times the sign-extended low
        /// halfword of A1, while HI and LO hold the full 64-bit product. Example: A0=0x1FF uses
        /// index 0xFF, at byte offset 510.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA89C(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = (c.A0 & 255);
            // Entries are two bytes wide, so the index is doubled.
            c.A0 <<= 1;
            c.At = 2149056512;
            c.At += c.A0;
            c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.At + 4452));
            // Shifting left and then arithmetically right by 16 keeps only A1's low halfword,
            // sign-extended: 0x0001FFFF becomes -1.
            c.A1 <<= 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            long product = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)((ulong)product);
            c.HI = (uint)((ulong)product >> 32);
            c.V0 = (uint)c.LO;
        }

        /// <summary>
        /// Same table lookup as func_801AA89C but without the multiply: V0 is the sign-extended
        /// entry for index A0&amp;255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA8C8(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = (c.A0 & 255);
            c.A0 <<= 1;
            c.At = 2149056512;
            c.At += c.A0;
            c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.At + 4452));
        }

        /// <summary>
        /// Takes an index in A0 and a signed 16-bit magnitude in A1, then stores
        /// entry[A0&amp;255]*A1 at +8 of the shared record and entry[(A0-64)&amp;255]*A1 at +12,
        /// both through func_801AA89C. Example: A0=0x10 uses indices 0x10 and 0xD0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // A 32-byte frame saves RA, S0 and S1, so S0 can keep the unmasked A0 and S1 the
            // sign-extended magnitude across both calls.
            c.SP -= 32;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = c.A0;
            c.A0 = (c.S0 & 255);
            mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            mem.WriteU32((uint)(c.SP + 24), (uint)c.RA);
            c.A1 = c.S1;
            c.RA = 2149230860u;
            func_801AA89C(c, m);
            // Subtracting before masking lets the index wrap within 0–255: 0x30-64 is -16, which
            // masks to 0xF0.
            c.S0 -= 64;
            c.A0 = (c.S0 & 255);
            c.V1 = 2147942400u;
            // The pointer word is loaded after each call, so each store uses whatever the word
            // holds at that moment.
            c.V1 = mem.ReadU32((uint)(c.V1 - 15432));
            c.A1 = c.S1;
            mem.WriteU32((uint)(c.V1 + 8), (uint)c.V0);
            c.RA = 2149230888u;
            func_801AA89C(c, m);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 - 15432));
            mem.WriteU32((uint)(c.V1 + 12), (uint)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
        }

        /// <summary>
        /// Swaps its two arguments, sign-extending each low halfword, and calls ratan2 with the old
        /// A1 first. It then shifts the result arithmetically right by 4, adds 64 and keeps the low
        /// byte. Example: a result of 1024 gives 64+64=128, and -1024 gives -64+64=0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA950_bo5(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            c.A1 <<= 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149230956u;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 += 64;
            c.V0 = (c.V0 & 255);
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Takes two record pointers and computes signed 16-bit differences, record A1 minus record
        /// A0, of the halfwords at +2 and at +6. It passes these in A0 and A1 to the routine
        /// Dispatcher runs for the constant 2149230928, and keeps the low byte of its reply.
        /// Example: +2 values of 100 in A0's record and 40 in A1's give A0=-60.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA988_bo5(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            c.V0 = mem.ReadU16((uint)((int)c.A1 + 2));
            c.A2 = mem.ReadU16((uint)((int)c.A0 + 2));
            // The subtraction is done at full width and then sign-extended from 16 bits, so
            // unsigned halfwords still give a signed difference: 5-10 becomes -5.
            c.V0 = (c.V0 - c.A2) << 16;
            c.A1 = mem.ReadU16((uint)((int)c.A1 + 6));
            c.V1 = mem.ReadU16((uint)((int)c.A0 + 6));
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (c.A1 - c.V1) << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149231036u;
            Dispatcher.Call(c, m, 2149230928);
            c.V0 = (c.V0 & 255);
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Same as func_801AA988_bo5, but the reference is the shared record. A0 and A1 form a
        /// point, and A0 minus the record's +2 halfword and A1 minus its +6 halfword go to the
        /// dispatched routine. V0 is the low byte of its reply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            c.V1 = mem.ReadU16((uint)((int)c.V0 + 2));
            c.V0 = mem.ReadU16((uint)((int)c.V0 + 6));
            c.A0 = (c.A0 - c.V1) << 16;
            c.A1 = (c.A1 - c.V0) << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149231108u;
            Dispatcher.Call(c, m, 2149230928);
            c.V0 = (c.V0 & 255);
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Moves an 8-bit value A1 toward target A2 by step A0 around the 256-value circle. If the
        /// wrapped distance exceeds the step, it returns (A1±A0)&amp;255, with the sign following
        /// the shorter direction; otherwise it returns A2&amp;255. Examples: A1=10, A2=20, A0=3
        /// gives 13; A1=20, A2=10 gives 17; A1=250, A2=5 gives 253, since the difference's low byte
        /// is 11; A1=10, A2=12 gives 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_AdjustValueWithinThreshold(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            // Bit 7 of the difference decides the direction, and shifting it into bit 31 lets a
            // signed test read it.
            c.V0 = c.A2 << 24;
            if ((int)c.V0 >= 0)
            {
                c.A1 = c.A2;
            }
            else
            {
                c.A1 = c.A2;
                // In the negative direction the distance is the negated difference, and only its
                // low byte is compared below.
                c.V0 = 0 - c.A2;
                goto Compare;
            }
            c.V0 = c.A1;
            Compare:;
            c.V1 = (c.V0 & 255);
            c.V0 = (c.A0 & 255);
            // A step strictly below the distance moves by the step; a step equal to or above it
            // snaps to the target, so the value does not overshoot.
            c.V0 = (c.V0 < c.V1 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = c.A1 << 24;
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
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = (c.V0 & 255);
                return;
            }
            c.V0 = (c.T0 & 255);
        }

        /// <summary>
        /// With angle A0&amp;65535 and signed 16-bit magnitude A1, writes rcos(angle)*magnitude/16
        /// at +8 of the shared record and rsin(angle)*magnitude/16 at +12. Each division truncates
        /// toward zero. RA, S0 and S1 are kept in a 32-byte frame, so the angle and magnitude
        /// survive both calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_UnkEntityFunc0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = c.A1;
            mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
            c.S1 = (c.A0 & 65535);
            mem.WriteU32((uint)(c.SP + 24), (uint)c.RA);
            c.A0 = c.S1;
            c.RA = 2149231248u;
            SoTN_main.rcos(c, m);
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            long cosProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)((ulong)cosProduct);
            c.HI = (uint)((ulong)cosProduct >> 32);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 - 15432));
            c.V0 = (uint)c.LO;
            // Adding 15 before an arithmetic shift by 4 makes negative products round toward zero,
            // like a signed division by 16: -17 becomes -2 and then -1, where a plain shift would
            // give -2.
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
            mem.WriteU32((uint)(c.V1 + 8), (uint)c.V0);
            c.RA = 2149231296u;
            SoTN_main.rsin(c, m);
            long sinProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)((ulong)sinProduct);
            c.HI = (uint)((ulong)sinProduct >> 32);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 - 15432));
            c.V0 = (uint)c.LO;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            mem.WriteU32((uint)(c.V1 + 12), (uint)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
        }

        /// <summary>
        /// Swaps the two arguments, sign-extending each low halfword, calls ratan2 with the old A1
        /// first, and returns only the low 16 bits of its result in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_Ratan2(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            c.A1 <<= 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149231384u;
            SoTN_main.ratan2(c, m);
            c.V0 = (c.V0 & 65535);
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Computes ratan2 of two records' signed coordinate differences, record A1 minus record
        /// A0. The +6 halfword difference is the first argument and the +2 difference the second,
        /// and V0 keeps the low 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_GetAngleBetweenEntities(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            // All four loads happen before A0 and A1 are overwritten, because both registers still
            // hold the record pointers.
            c.A2 = (uint)(short)mem.ReadU16((uint)((int)c.A1 + 2));
            c.V1 = (uint)(short)mem.ReadU16((uint)((int)c.A1 + 6));
            c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.A0 + 6));
            c.A1 = (uint)(short)mem.ReadU16((uint)((int)c.A0 + 2));
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 2149231440u;
            SoTN_main.ratan2(c, m);
            c.V0 = (c.V0 & 65535);
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Computes the angle from the shared record to point (A0, A1): A0 minus the record's +2
        /// halfword and A1 minus its +6 halfword are sign-extended, and ratan2 is called with the
        /// +6 difference first. V0 keeps the low 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_GetAnglePointToEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            c.V1 = mem.ReadU16((uint)((int)c.V0 + 2));
            c.A2 = mem.ReadU16((uint)((int)c.V0 + 6));
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            c.A0 <<= 16;
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149231512u;
            SoTN_main.ratan2(c, m);
            c.V0 = (c.V0 & 65535);
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// 12-bit counterpart of BO5_AdjustValueWithinThreshold: bit 2048 of A2-A1 marks the
        /// negative direction, and the distance in that case is (2048-diff)&amp;2047. If step A0 is
        /// below the distance, it returns (A1±A0)&amp;65535; otherwise it returns A2&amp;65535.
        /// Example: A1=100, A2=200, A0=16 gives 116.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_GetNormalizedAngle(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 & 2048;
            if (c.V0 == 0u)
            {
                c.A1 = c.A2;
            }
            else
            {
                c.A1 = c.A2;
                c.V0 = 2048;
                // For diff=-100, whose bit 2048 is set, 2048-(-100)=2148, and masking with 2047
                // leaves 100, so A1=200, A2=100, A0=16 returns 184.
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 & 2047;
                goto Compare;
            }
            c.V0 = c.A1;
            Compare:;
            c.V1 = c.V0 & 65535;
            c.V0 = c.A0 & 65535;
            // Both values are compared as unsigned halfwords; a step equal to or above the
            // distance returns A2 itself.
            c.V0 = (c.V0 < c.V1 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = c.A1 & 2048;
            }
            else
            {
                c.V0 = c.A1 & 2048;
                if (c.V0 == 0u)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 + c.A0;
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = c.V0 & 65535;
                return;
            }
            c.V0 = c.T0 & 65535;
        }

        /// <summary>
        /// Sets halfword +44 of the shared record to the low byte of A0 and clears halfwords +46,
        /// +80 and +82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AAC0C(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
            c.A0 = (c.A0 & 255);
            mem.WriteU16((uint)((int)c.V0 + 44), (ushort)c.A0);
            mem.WriteU16((uint)((int)c.V0 + 46), 0);
            mem.WriteU16((uint)((int)c.V0 + 80), 0);
            mem.WriteU16((uint)((int)c.V0 + 82), 0);
        }

        /// <summary>
        /// Like func_801AAC0C but leaves +44 untouched: the low byte of A0 goes to +46, and +80 and
        /// +82 are cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AAC2C(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
            c.A0 = (c.A0 & 255);
            mem.WriteU16((uint)((int)c.V0 + 46), (ushort)c.A0);
            mem.WriteU16((uint)((int)c.V0 + 80), 0);
            mem.WriteU16((uint)((int)c.V0 + 82), 0);
        }

        /// <summary>
        /// If A1's low halfword is nonzero, it is first passed to BO5_PlaySfxPositional. A low
        /// halfword of 255 in A0 then destroys the shared record. Any other value sets the record
        /// up: byte +25 is cleared, halfword +38 is set to 2, a fixed address goes to word +40, A0
        /// goes to +48, and +86, +44 and +46 are cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_EntityExplosionSpawn(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = c.A0;
            // A0's original value is kept in S0, because A0 is reused for the sound argument.
            c.A0 = (c.A1 & 65535);
            if (c.A0 == 0u)
            {
                mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
            }
            else
            {
                mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
                c.RA = 2149231720u;
                BO5_PlaySfxPositional(c, m);
            }
            c.V1 = (c.S0 & 65535);
            c.V0 = 255;
            // When the value is 255, the record is passed to DestroyEntity_bo5 and none of the
            // setup stores below run.
            if (c.V1 != c.V0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32((uint)(c.A0 - 15432));
                c.RA = 2149231752u;
                DestroyEntity_bo5(c, m);
                goto Done;
            }
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 - 15432));
            mem.WriteU8((uint)(c.V1 + 25), 0);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32((uint)(c.A0 - 15432));
            // BO5_AllocEntity treats a nonzero +38 as taken, so a scan that reaches this record
            // passes over it.
            mem.WriteU16((uint)((int)c.V1 + 38), (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = c.V0 - 15776;
            mem.WriteU32((uint)(c.V1 + 40), (uint)c.V0);
            mem.WriteU16((uint)((int)c.V1 + 48), (ushort)c.S0);
            mem.WriteU16((uint)((int)c.V1 + 86), 0);
            mem.WriteU16((uint)((int)c.A0 + 44), 0);
            mem.WriteU16((uint)((int)c.A0 + 46), 0);
            Done:;
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Copies setup data from a halfword stream at A0 into the shared record. The first four
        /// halfwords go to +84, +86, +90 and +22. The fifth is stored at +58 and also indexes
        /// 40-byte entries of a table reached through the pointer word at 2147745792-14328; that
        /// entry's halfwords at +4, +6, +8 and +12, its bytes at +34 and +35, and its word at +36
        /// are copied. It then clears +16, +18 and +46, adds one to +44, and fills +36 only if it
        /// was zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_InitializeEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32((uint)(c.A1 - 15432));
            c.V0 = mem.ReadU16(c.A0);
            c.A0 += 2;
            mem.WriteU16((uint)((int)c.A1 + 84), (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 += 2;
            mem.WriteU16((uint)((int)c.A1 + 86), (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 += 2;
            mem.WriteU16((uint)((int)c.A1 + 90), (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0);
            mem.WriteU16((uint)((int)c.A1 + 22), (ushort)c.V0);
            c.V1 = mem.ReadU16((uint)((int)c.A0 + 2));
            // The index is multiplied by 40: (i<<2)+i gives 5i, and <<3 makes 40i, so index 3
            // lands at byte 120 of the table.
            c.V0 = c.V1 << 2;
            c.V0 += c.V1;
            mem.WriteU16((uint)((int)c.A1 + 58), (ushort)c.V1);
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32((uint)(c.V1 - 14328));
            c.V0 <<= 3;
            c.V0 += c.V1;
            c.V1 = mem.ReadU16((uint)((int)c.V0 + 4));
            mem.WriteU16((uint)((int)c.A1 + 62), (ushort)c.V1);
            c.V1 = mem.ReadU16((uint)((int)c.V0 + 6));
            mem.WriteU16((uint)((int)c.A1 + 64), (ushort)c.V1);
            c.V1 = mem.ReadU16((uint)((int)c.V0 + 8));
            mem.WriteU16((uint)((int)c.A1 + 66), (ushort)c.V1);
            c.V1 = mem.ReadU16((uint)((int)c.V0 + 12));
            mem.WriteU16((uint)((int)c.A1 + 60), (ushort)c.V1);
            c.V1 = mem.ReadU8((uint)((int)c.V0 + 34));
            mem.WriteU8((uint)((int)c.A1 + 70), (byte)c.V1);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32((uint)(c.A0 - 15432));
            c.V1 = mem.ReadU8((uint)((int)c.V0 + 35));
            mem.WriteU8((uint)((int)c.A0 + 71), (byte)c.V1);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32((uint)(c.A0 - 15432));
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 36));
            mem.WriteU32((uint)((int)c.A0 + 52), (uint)c.V0);
            c.V0 = mem.ReadU16((uint)((int)c.A0 + 44));
            c.V1 = mem.ReadU16((uint)((int)c.A0 + 36));
            mem.WriteU16((uint)((int)c.A0 + 16), 0);
            mem.WriteU16((uint)((int)c.A0 + 18), 0);
            mem.WriteU16((uint)((int)c.A0 + 46), 0);
            // +44 is incremented on both paths, so every call advances it by one, with the 16-bit
            // store wrapping at 65536.
            c.V0 += 1;
            if (c.V1 != 0u)
            {
                mem.WriteU16((uint)((int)c.A0 + 44), (ushort)c.V0);
                return;
            }
            mem.WriteU16((uint)((int)c.A0 + 44), (ushort)c.V0);
            // Only a zero +36 is replaced, by the halfword at 2148073472+29704 minus 12.
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU16(c.V0 + 29704);
            c.V0 = c.V0 - 12;
            mem.WriteU16((uint)((int)c.A0 + 36), (ushort)c.V0);
        }

        /// <summary>
        /// Moves halfword +44 of the record at A0 from 0 to 1 and leaves any nonzero value
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AADD8(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU16((uint)((int)c.A0 + 44));
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16((uint)((int)c.A0 + 44));
                c.V0 += 1;
                mem.WriteU16((uint)((int)c.A0 + 44), (ushort)c.V0);
            }
        }

        /// <summary>
        /// Walks a path of halfword offset pairs read from A0, A1 steps long, starting at the
        /// shared record's +2 and +6 halfwords. Each point is probed with the routine whose address
        /// is stored at 2147745792-14404. It returns 2 as soon as a probe reports bit 2, except
        /// that on the first step bit 2 together with bit 32768 is ignored. It returns 0 when the
        /// path ends, when the count is zero or negative, or when the word at +8 is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_UnkCollisionFunc(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = c.A1;
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32((uint)(c.A1 - 15432));
            // 88-byte frame: the probe buffer sits at SP+16, and S0–S5 and RA are saved from +56
            // to +80 and restored at Done.
            c.SP -= 88;
            mem.WriteU32((uint)(c.SP + 80), (uint)c.RA);
            mem.WriteU32((uint)(c.SP + 76), (uint)c.S5);
            mem.WriteU32((uint)(c.SP + 72), (uint)c.S4);
            mem.WriteU32((uint)(c.SP + 68), (uint)c.S3);
            mem.WriteU32((uint)(c.SP + 64), (uint)c.S2);
            mem.WriteU32((uint)(c.SP + 60), (uint)c.S1);
            mem.WriteU32((uint)(c.SP + 56), (uint)c.S0);
            // The word at +8 chooses the direction: zero skips the walk, a negative value adds
            // each pair's first offset, and a positive value subtracts it.
            // BO5_SetEntityVelocityFromAngle and BO5_UnkEntityFunc0 both store values there.
            c.S4 = mem.ReadU32((uint)((int)c.A1 + 8));
            if (c.S4 == 0u)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                // The count is the sign-extended low halfword of A1.
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = mem.ReadU16((uint)((int)c.A1 + 2));
                c.S3 = mem.ReadU16((uint)((int)c.A1 + 6));
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 0u;
                }
                else
                {
                    c.S2 = 0u;
                    c.S5 = c.V0;
                    do
                    {
                        Poll(c, m);
                        // Offsets accumulate, because S1 and S3 keep the last point, so each pair
                        // moves from the previous point rather than from the start. Example: start
                        // x=100, positive direction, pairs (4,2),(4,2) probe x=96 and then x=92,
                        // with y rising by 2 each time.
                        if ((int)c.S4 < 0)
                        {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 += 2;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 += 2;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        // The probe receives x and y sign-extended in A0 and A1, the stack buffer
                        // at SP+16 in A2 and 0 in A3, and the first word of that buffer is then
                        // read back as its flags.
                        c.A2 = c.SP + 16;
                        c.A3 = 0u;
                        c.A1 = mem.ReadU16(c.S0);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32((uint)(c.V0 - 14404));
                        c.A1 = c.S3 + c.A1;
                        c.S3 = c.A1;
                        c.A1 <<= 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149232304u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = mem.ReadU32((uint)(c.SP + 16));
                        c.V0 = c.V1 & 2;
                        if (c.V0 == 0u)
                        {
                            // Each pair takes 4 bytes: S0 advanced 2 after the first offset and
                            // advances 2 more here on every path.
                            c.S0 += 2;
                        }
                        else
                        {
                            c.S0 += 2;
                            // Bit 32768 alongside bit 2 is tolerated only while S2's low halfword
                            // is 0, which is the first probe; at any later step, or without that
                            // bit, bit 2 ends the walk with 2.
                            c.V0 = c.V1 & 32768;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S2 << 16;
                            }
                            else
                            {
                                c.V0 = c.S2 << 16;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.S2 + 1u;
                                    goto NextStep;
                                }
                                c.V0 = c.S2 + 1u;
                            }
                            c.V0 = 2u;
                            goto Done;
                        }
                        c.V0 = c.S2 + 1u;
                        NextStep:;
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < (int)c.S5 ? 1u : 0u);
                    } while (c.V0 != 0u);
                }
                c.V0 = 0u;
            }
            Done:;
            c.RA = mem.ReadU32((uint)(c.SP + 80));
            c.S5 = mem.ReadU32((uint)(c.SP + 76));
            c.S4 = mem.ReadU32((uint)(c.SP + 72));
            c.S3 = mem.ReadU32((uint)(c.SP + 68));
            c.S2 = mem.ReadU32((uint)(c.SP + 64));
            c.S1 = mem.ReadU32((uint)(c.SP + 60));
            c.S0 = mem.ReadU32((uint)(c.SP + 56));
            c.SP += 88;
        }
    }
}
