/*
 * Routines that work on 188-byte records through a shared CpuContext. Arguments pass in A0–A3 and
 * results come back in V0. Callee-saved registers and RA are kept on a stack frame taken from SP.
 * Many routines read a record pointer from one fixed global address and write fields of that
 * record, so that pointer must be set before they are called. The group covers a scan for a record
 * whose field +38 is zero, angle values from a signed table or from ratan2, stepping a value
 * toward a target on an 8-bit or 12-bit circle, field setup from a descriptor and a lookup table,
 * and a stepping loop through an indirect callback.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// Scans records from A0 up to but not including A1 in 188-byte steps. The first record
        /// whose u16 at +38 is zero is passed in A0 to DestroyEntity_bo0, and its address is
        /// returned in V0. V0 is 0 if no record matches or if A0 is not below A1. Example:
        /// A0=0x1000 and A1=0x1178 check only 0x1000 and 0x10BC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_AllocEntity(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // S0 holds the cursor across the call, so the caller's S0 and RA are saved here and
            // restored before returning.
            c.SP -= 24u;
            ps.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            c.V0 = (c.S0) < c.A1 ? 1u : 0u;
            ps.WriteU32((c.SP + 20u), c.RA);
            bool found = false;
            if(c.V0 != 0)
            {
                do
                {
                    // Gives the runtime's interrupt polling a chance to run on every record, even
                    // in a long scan.
                    Poll(c, m);
                    c.V0 = ps.ReadU16((c.S0 + 38u));
                    if(c.V0 == 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149318036u; // 0x801bfd94
                        DestroyEntity_bo0(c, m);
                        // The returned address is taken from S0 after the call, not from whatever
                        // DestroyEntity_bo0 leaves in V0.
                        c.V0 = c.S0;
                        found = true;
                        break;
                    }
                    // The bound check is unsigned, so once the cursor reaches or passes A1 the
                    // loop ends.
                    c.S0 = c.S0 + 188u;
                    c.V0 = (c.S0) < c.A1 ? 1u : 0u;
                }
                while(c.V0 != 0);
            }
            if(!found)
            {
                c.V0 = 0;
            }
            c.RA = ps.ReadU32((c.SP + 20u));
            c.S0 = ps.ReadU32((c.SP + 16u));
            c.SP += 24u;
        }
        
        /// <summary>
        /// Reads a signed 16-bit table entry at the fixed base plus 6268, indexed by the low byte
        /// of A0, and multiplies it by the low 16 bits of A1 taken as signed. Only the low 32 bits
        /// of the 64-bit product reach V0. HI and LO hold the two halves. Example: A0=0x140 uses
        /// index 0x40, byte offset 128, and A1=0x18000 becomes -32768.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BFDC4(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // Masking before the shift keeps the index within 0..255, so the read stays within 512
            // bytes of the table start.
            c.A0 &= 255;
            c.A0 <<= 1;
            c.At = 2149056512u;
            c.At += c.A0;
            c.V0 = (uint)(int)(short)ps.ReadU16((c.At + 6268u));
            c.A1 <<= 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            long product = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)product; // low 32 bits
            c.HI = (uint)(product >> 32); // high 32 bits
            c.V0 = c.LO;
        }
        
        /// <summary>
        /// Same table lookup as func_801BFDC4 without the multiply: V0 is the entry for index
        /// A0&amp;255, sign-extended to 32 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BFDF0_bo0(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A0 &= 255;
            c.A0 <<= 1;
            c.At = 2149056512u;
            c.At += c.A0;
            c.V0 = (uint)(int)(short)ps.ReadU16((c.At + 6268u));
        }
        
        /// <summary>
        /// Writes two products of a table entry and the signed 16-bit A1 into the record named by
        /// the global pointer. Index A0&amp;255 goes to +8 and index (A0-64)&amp;255 goes to +12.
        /// Example: A0=0x10 uses indices 0x10 and 0xD0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 32u;
            ps.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            c.A0 = c.S0 & 255;
            ps.WriteU32((c.SP + 20u), c.S1);
            // The multiplier is sign-extended once into S1. func_801BFDC4 changes A1, so each call
            // reloads it from S1.
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            ps.WriteU32((c.SP + 24u), c.RA);
            c.A1 = c.S1;
            c.RA = 2149318196u; // 0x801bfe34
            func_801BFDC4(c, m);
            c.S0 -= 64u;
            c.A0 = c.S0 & 255;
            c.V1 = 2147942400u;
            // The record pointer is reread after each call, so each store goes to whatever record
            // the global names at that moment.
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            c.A1 = c.S1;
            ps.WriteU32((c.V1 + 8u), c.V0);
            c.RA = 2149318224u; // 0x801bfe50
            func_801BFDC4(c, m);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            ps.WriteU32((c.V1 + 12u), c.V0);
            c.RA = ps.ReadU32((c.SP + 24u));
            c.S1 = ps.ReadU32((c.SP + 20u));
            c.S0 = ps.ReadU32((c.SP + 16u));
            c.SP += 32u;
        }
        
        /// <summary>
        /// Swaps its two signed 16-bit arguments, so ratan2 gets A1 first and A0 second. It then
        /// rescales the result to 8 bits: arithmetic shift right by 4, add 64, keep the low byte.
        /// Example: 1024 gives 64+64=128, and -512 gives -32+64=32.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_Ratan2Shifted(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            // A1 is shifted into place before A0 is overwritten, which is why A0's shifted copy
            // goes through V0.
            c.A1 <<= 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149318292u; // 0x801bfe94
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 += 64u;
            c.V0 &= 255;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP += 24u;
        }
        
        /// <summary>
        /// Returns in V0 the 8-bit angle value from the record at A0 to the record at A1, computed
        /// by BO0_Ratan2Shifted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            // Each difference is the A1 record's u16 field minus the A0 record's, truncated to
            // signed 16 bits, so a gap wider than 32767 wraps. The +2 difference goes in A0 and
            // the +6 difference in A1, and BO0_Ratan2Shifted then swaps them.
            c.V0 = ps.ReadU16((c.A1 + 2u));
            c.A2 = ps.ReadU16((c.A0 + 2u));
            c.A1 = ps.ReadU16((c.A1 + 6u));
            c.V1 = ps.ReadU16((c.A0 + 6u));
            c.V0 = (c.V0 - c.A2);
            c.A1 = (c.A1 - c.V1);
            c.V0 <<= 16;
            c.A1 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149318372u; // 0x801bfee4
            BO0_Ratan2Shifted(c, m);
            c.V0 &= 255;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP += 24u;
        }
        
        /// <summary>
        /// Like the two-record version, but the source is the record named by the global pointer
        /// and the target is the pair (A0, A1). Example: A0=5 with a +2 field of 10 gives -5 after
        /// sign extension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.SP -= 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            c.V1 = ps.ReadU16((c.V0 + 2u));
            c.V0 = ps.ReadU16((c.V0 + 6u));
            c.A0 = (c.A0 - c.V1);
            c.A1 = (c.A1 - c.V0);
            c.A0 <<= 16;
            c.A1 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149318444u; // 0x801bff2c
            BO0_Ratan2Shifted(c, m);
            c.V0 &= 255;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP += 24u;
        }
        
        /// <summary>
        /// Moves the current value A1 toward the target A2 by step A0 on a circle of 256 values,
        /// returning the result in V0. If the step is less than the distance, the current value
        /// moves by the step, wrapped to 8 bits. Otherwise V0 is the target's low byte, so an equal
        /// step lands exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_AdjustValueWithinThreshold(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = (c.A2 - c.A1);
            // Bit 7 of the difference, moved to the sign bit, picks the shorter direction, and the
            // negative branch negates to get the distance. Example: current 250, target 10, step 8
            // gives 0xFFFFFF10, bit 7 clear, distance 16, result (250+8)&255=2.
            c.V0 = c.A2 << 24;
            c.A1 = c.A2;
            if((int)c.V0 >= (int)0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = 0u - c.A2;
            }
            c.V1 = c.V0 & 255;
            c.V0 = c.A0 & 255;
            c.V0 = (c.V0) < c.V1 ? 1u : 0u;
            if(c.V0 != 0)
            {
                c.V0 = c.A1 << 24;
                if((int)c.V0 >= (int)0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 &= 255;
                return;
            }
            c.V0 = c.T0 & 255;
        }
        
        /// <summary>
        /// Multiplies rcos and then rsin of A0&amp;65535 by the signed 16-bit A1 and divides each
        /// product by 16. The results are stored at +8 and +12 of the record named by the global
        /// pointer. S1 keeps the argument and S0 the multiplier across both library calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_UnkEntityFunc0(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 32u;
            ps.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A1;
            ps.WriteU32((c.SP + 20u), c.S1);
            c.S1 = c.A0 & 65535;
            ps.WriteU32((c.SP + 24u), c.RA);
            c.A0 = c.S1;
            c.RA = 2149318584u; // 0x801bffb8
            SoTN_main.rcos(c, m);
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            uint temp_v0 = c.V0;
            uint temp_v1 = c.S0;
            long product = (long)(int)temp_v0 * (long)(int)temp_v1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            c.V0 = c.LO;
            c.A0 = c.S1;
            // Adding 15 before the arithmetic shift rounds negative products toward zero: -17
            // gives (-17+15)>>4=-1, where a bare shift would give -2.
            if((int)c.V0 < (int)0)
            {
                c.V0 = c.V0 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            ps.WriteU32((c.V1 + 8u), c.V0);
            c.RA = 2149318632u; // 0x801c0028
            SoTN_main.rsin(c, m);
            temp_v0 = c.V0;
            temp_v1 = c.S0;
            product = (long)(int)temp_v0 * (long)(int)temp_v1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            c.V0 = c.LO;
            if((int)c.V0 < (int)0)
            {
                c.V0 = c.V0 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            ps.WriteU32((c.V1 + 12u), c.V0);
            c.RA = ps.ReadU32((c.SP + 24u));
            c.S1 = ps.ReadU32((c.SP + 20u));
            c.S0 = ps.ReadU32((c.SP + 16u));
            c.SP += 32u;
        }
        
        /// <summary>
        /// Same argument swap as BO0_Ratan2Shifted, but V0 is the ratan2 result kept to 16 bits
        /// without rescaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_Ratan2(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            c.A1 <<= 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149318720u; // 0x801c0080
            SoTN_main.ratan2(c, m);
            c.V0 &= 65535;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP += 24u;
        }
        
        /// <summary>
        /// Fields are sign-extended on load and subtracted in 32 bits, so no 16-bit wraparound
        /// occurs. Both differences are the A1 record minus the A0 record, and ratan2 gets the +6
        /// difference first and the +2 difference second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_GetAngleBetweenEntities(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            c.A2 = (uint)(int)(short)ps.ReadU16((c.A1 + 2u));
            c.V1 = (uint)(int)(short)ps.ReadU16((c.A1 + 6u));
            c.V0 = (uint)(int)(short)ps.ReadU16((c.A0 + 6u));
            c.A1 = (uint)(int)(short)ps.ReadU16((c.A0 + 2u));
            c.A0 = (c.V1 - c.V0);
            c.A1 = (c.A2 - c.A1);
            c.RA = 2149318776u; // 0x801c00b8
            SoTN_main.ratan2(c, m);
            c.V0 &= 65535;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP += 24u;
        }
        
        /// <summary>
        /// Differences are A0 minus the global record's +2 field and A1 minus its +6 field,
        /// truncated to signed 16 bits. They go to ratan2 with the +6 difference first, and V0
        /// keeps the low 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_GetAnglePointToEntity(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.SP -= 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            c.V1 = ps.ReadU16((c.V0 + 2u));
            c.A2 = ps.ReadU16((c.V0 + 6u));
            c.V0 = (c.A0 - c.V1);
            c.A0 = (c.A1 - c.A2);
            c.A0 <<= 16;
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149318848u; // 0x801c0100
            SoTN_main.ratan2(c, m);
            c.V0 &= 65535;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP += 24u;
        }
        
        /// <summary>
        /// Works like BO0_AdjustValueWithinThreshold on a 12-bit circle. Bit 11 of target minus
        /// current picks the direction, and (2048 - difference) &amp; 2047 gives the backward
        /// distance. Example: current 300, target 100, step 16 gives -200 with bit 11 set, distance
        /// 2248&amp;2047=200, result 284. A step of 250 returns 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_GetNormalizedAngle(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = (c.A2 - c.A1);
            c.V0 = c.A2 & 2048;
            c.A1 = c.A2;
            if(c.V0 == 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = 2048u;
                c.V0 = (c.V0 - c.A2);
                c.V0 &= 2047;
            }
            // Distance and step are compared as unsigned 16-bit values, and results are masked to
            // 16 bits rather than 12.
            c.V1 = c.V0 & 65535;
            c.V0 = c.A0 & 65535;
            c.V0 = (c.V0) < c.V1 ? 1u : 0u;
            if(c.V0 != 0)
            {
                c.V0 = c.A1 & 2048;
                if(c.V0 == 0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 &= 65535;
                return;
            }
            c.V0 = c.T0 & 65535;
        }
        
        /// <summary>
        /// Sets the u16 at +44 of the global record to the low byte of A0 and clears +46, +80 and
        /// +82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C0134(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.A0 &= 255;
            ps.WriteU16((c.V0 + 44u), (ushort) (c.A0));
            ps.WriteU16((c.V0 + 46u), (ushort) 0u);
            ps.WriteU16((c.V0 + 80u), (ushort) 0u);
            ps.WriteU16((c.V0 + 82u), (ushort) 0u);
        }
        
        /// <summary>
        /// Like func_801C0134, but writes A0's low byte to +46 and leaves +44 untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C0154(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.A0 &= 255;
            ps.WriteU16((c.V0 + 46u), (ushort) (c.A0));
            ps.WriteU16((c.V0 + 80u), (ushort) 0u);
            ps.WriteU16((c.V0 + 82u), (ushort) 0u);
        }
        
        /// <summary>
        /// If A1's low 16 bits are nonzero, that value first goes to func_801C55AC. Then, unless
        /// A0's low 16 bits equal 255, the global record is set up: byte +25 cleared, +38 set to 2,
        /// +40 set to a fixed address, +48 set to A0, and +86, +44 and +46 cleared. With 255 the
        /// record goes to DestroyEntity_bo0 instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_EntityExplosionSpawn(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 24u;
            ps.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            c.A0 = c.A1 & 65535;
            ps.WriteU32((c.SP + 20u), c.RA);
            if(c.A0 != 0)
            {
                c.RA = 2149319056u; // 0x801c01d0
                func_801C55AC(c, m);
            }
            c.V1 = c.S0 & 65535;
            c.V0 = 255u;
            if(c.V1 != c.V0)
            {
                c.V0 = 2u;
                c.V1 = 2147942400u;
                // The global pointer is read after func_801C55AC returns, so the writes reach
                // whichever record it names then.
                c.V1 = ps.ReadU32((c.V1 - 15432u));
                ps.WriteU8((c.V1 + 25u), (byte) 0u);
                c.A0 = 2147942400u;
                c.A0 = ps.ReadU32((c.A0 - 15432u));
                ps.WriteU16((c.V1 + 38u), (ushort) (c.V0));
                c.V0 = 2149318656u;
                c.V0 += 6024u;
                ps.WriteU32((c.V1 + 40u), c.V0);
                ps.WriteU16((c.V1 + 48u), (ushort) (c.S0));
                ps.WriteU16((c.V1 + 86u), (ushort) 0u);
                ps.WriteU16((c.A0 + 44u), (ushort) 0u);
                ps.WriteU16((c.A0 + 46u), (ushort) 0u);
            }
            else
            {
                c.V0 = 2u;
                c.A0 = 2147942400u;
                c.A0 = ps.ReadU32((c.A0 - 15432u));
                c.RA = 2149319088u; // 0x801c01f0
                DestroyEntity_bo0(c, m);
            }
            c.RA = ps.ReadU32((c.SP + 20u));
            c.S0 = ps.ReadU32((c.SP + 16u));
            c.SP += 24u;
        }
        
        /// <summary>
        /// Copies a descriptor at A0 into the global record. u16 words 0, 1 and 2 go to +84, +86
        /// and +90, and word 3 goes to +22. Word 4 goes to +58 and also indexes a table of 40-byte
        /// entries whose base pointer is read from a fixed address. That entry fills +62, +64, +66
        /// and +60, bytes +70 and +71, and u32 +52.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_InitializeEntity(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A1 = 2147942400u;
            c.A1 = ps.ReadU32((c.A1 - 15432u));
            c.V0 = ps.ReadU16(c.A0 + 0);
            c.A0 += 2;
            ps.WriteU16((c.A1 + 84u), (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.A0 + 0);
            c.A0 += 2;
            ps.WriteU16((c.A1 + 86u), (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.A0 + 0);
            c.A0 += 2;
            ps.WriteU16((c.A1 + 90u), (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.A0 + 0);
            ps.WriteU16((c.A1 + 22u), (ushort)(c.V0));
            c.V1 = ps.ReadU16(c.A0 + 2);
            // Index times 40 is built as (i*4+i)*8, so index 3 gives offset 120.
            c.V0 = c.V1 << 2;
            c.V0 += c.V1;
            ps.WriteU16((c.A1 + 58u), (ushort)(c.V1));
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32(c.V1 - 14328u);
            c.V0 <<= 3;
            c.V0 += c.V1;
            c.V1 = ps.ReadU16(c.V0 + 4);
            ps.WriteU16((c.A1 + 62u), (ushort)(c.V1));
            c.V1 = ps.ReadU16(c.V0 + 6);
            ps.WriteU16(c.A1 + 64, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.V0 + 8);
            ps.WriteU16(c.A1 + 66, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.V0 + 12);
            ps.WriteU16(c.A1 + 60, (ushort)c.V1);
            c.V1 = ps.ReadU8(c.V0 + 34);
            ps.WriteU8(c.A1 + 70, (byte)(c.V1));
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU32(c.A0 - 15432u);
            c.V1 = ps.ReadU8(c.V0 + 35);
            ps.WriteU8(c.A0 + 71, (byte)(c.V1));
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU32(c.A0 - 15432u);
            c.V0 = ps.ReadU32(c.V0 + 36);
            ps.WriteU32(c.A0 + 52, c.V0);
            // Fields +16, +18 and +46 are cleared and +44 goes up by one. If +36 was zero, it is
            // also set to a u16 from a fixed address minus 12.
            c.V0 = ps.ReadU16(c.A0 + 44);
            c.V1 = ps.ReadU16(c.A0 + 36);
            ps.WriteU16((c.A0 + 16u), (ushort)0);
            ps.WriteU16((c.A0 + 18u), (ushort)0);
            ps.WriteU16((c.A0 + 46u), (ushort)0);
            c.V0 = c.V0 + 1u;
            if(c.V1 != 0) {
                ps.WriteU16((c.A0 + 44), (ushort)c.V0);
            }
            else
            {
                ps.WriteU16((c.A0 + 44), (ushort)c.V0);
                c.V0 = 2148073472u;
                c.V0 = ps.ReadU16(c.V0 + 29704);
                c.V0 = c.V0 - 12;
                ps.WriteU16((c.A0 + 36), (ushort)c.V0);
            }
        }
        
        /// <summary>
        /// Sets the u16 at A0+44 to 1 only when it is zero; a nonzero value is left as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C0300(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = ps.ReadU16((c.A0 + 44u));
            if(c.V0 == 0)
            {
                c.V0 = ps.ReadU16((c.A0 + 44u));
                c.V0 = c.V0 + 1;
                ps.WriteU16((c.A0 + 44u), (ushort) (c.V0));
            }
        }
        
        /// <summary>
        /// Steps two running values, starting from the global record's +2 and +6 fields, through A1
        /// pairs of u16 offsets at A0. At each step it calls a function whose address is read from
        /// a fixed location, passing the values in A0 and A1, a stack buffer in A2 and 0 in A3. It
        /// returns 2 from the first step whose result has bit 1 set, and otherwise 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_UnkCollisionFunc(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = c.A1;
            c.A1 = 2147942400u;
            c.A1 = ps.ReadU32((c.A1 - 15432u));
            // The 88-byte frame saves RA and S0–S5 at +56 to +80 and leaves +16 free for the
            // callee's result word.
            c.SP -= 88u;
            ps.WriteU32((c.SP + 80u), c.RA);
            ps.WriteU32((c.SP + 76u), c.S5);
            ps.WriteU32((c.SP + 72u), c.S4);
            ps.WriteU32((c.SP + 68u), c.S3);
            ps.WriteU32((c.SP + 64u), c.S2);
            ps.WriteU32((c.SP + 60u), c.S1);
            ps.WriteU32((c.SP + 56u), c.S0);
            c.S4 = ps.ReadU32((c.A1 + 8u));
            c.S0 = c.A0;
            // No call is made when the u32 at +8 of the global record is zero or when the count is
            // not positive.
            if(c.S4 != 0)
            {
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = ps.ReadU16((c.A1 + 2u));
                c.S3 = ps.ReadU16((c.A1 + 6u));
                c.S2 = 0u;
                bool solidHit = false;
                if((int)c.V0 > (int)0)
                {
                    c.S5 = c.V0;
                    do
                    {
                        Poll(c, m);
                        // The sign of the +8 field sets the direction of the first value: if
                        // negative each offset is added, otherwise subtracted. The second value
                        // always adds. Example: start 100 with offsets 8 and 8 and a non-negative
                        // +8 gives 92, then 84.
                        if((int)c.S4 < (int)0)
                        {
                            c.V0 = ps.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = (c.S1 + c.V0);
                        }
                        else
                        {
                            c.V0 = ps.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = (c.S1 - c.V0);
                        }
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        // The callee fills the result word at SP+16 in this frame, which is read
                        // right after it returns.
                        c.A2 = (c.SP + 16u);
                        c.A3 = 0u;
                        c.A1 = ps.ReadU16(c.S0);
                        c.V0 = 2147745792u;
                        c.V0 = ps.ReadU32((c.V0 - 14404u));
                        c.A1 = (c.S3 + c.A1);
                        c.S3 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149319640u; // 0x801c0458
                        Call(c, m, c.V0);
                        c.V1 = ps.ReadU32((c.SP + 16u));
                        c.V0 = c.V1 & 2;
                        c.S0 = c.S0 + 2;
                        if(c.V0 != 0)
                        {
                            c.V0 = c.V1 & 32768;
                            // Bit 0x8000 set alongside bit 1 suppresses the stop only on the first
                            // step, while S2 is still 0. From the second step on, bit 1 alone ends
                            // the loop.
                            if(c.V0 == 0 || (c.S2 << 16) != 0)
                            {
                                c.V0 = 2u;
                                solidHit = true;
                                break;
                            }
                        }
                        // The step counter is compared as a signed 16-bit value against the count
                        // held in S5.
                        c.V0 = (c.S2 + 1u);
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < (int)c.S5 ? 1u : 0u;
                    }
                    while((c.V0 != 0));
                }
                if(!solidHit)
                {
                    c.V0 = 0u;
                }
            }
            // Return
            c.RA = ps.ReadU32((c.SP + 80u));
            c.S5 = ps.ReadU32((c.SP + 76u));
            c.S4 = ps.ReadU32((c.SP + 72u));
            c.S3 = ps.ReadU32((c.SP + 68u));
            c.S2 = ps.ReadU32((c.SP + 64u));
            c.S1 = ps.ReadU32((c.SP + 60u));
            c.S0 = ps.ReadU32((c.SP + 56u));
            c.SP += 88u;
        }
    }
}
