using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_mar
    {
        /// <summary>
        /// Scans 188-byte entity slots from A0 up to, but not including, A1. It returns in V0 the
        /// first slot whose halfword at +38 is zero, after passing that slot to DestroyEntity_mar.
        /// It returns 0 when no slot qualifies or when A0 is not below A1. The bound test is
        /// unsigned, and a slot that starts below A1 is examined even if it runs past A1. Example:
        /// A0 = 0x1000 and A1 = 0x1178 examine the slots at 0x1000 and 0x10BC only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AllocEntity_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // S0 carries the slot pointer across the call, so it and RA are saved in this frame
            // and restored for the caller.
            c.SP = (uint)(c.SP - 24);  // addiu sp, sp, -24
            ps.WriteU32((uint)(c.SP + 16), c.S0);  // sw s0, $10(sp)
            c.S0 = c.A0;  // or s0, a0, zero
            c.V0 = (c.S0 < c.A1) ? 1u : 0u;  // sltu v0, s0, a1
            ps.WriteU32((uint)(c.SP + 20), c.RA);  // sw ra, $14(sp)
            bool found = false;
            if (c.V0 != 0)
            {
                do
                {
                    // Interrupts are polled once for every slot examined.
                    Interrupts.Poll(c, m);  // cpu_idle
                    c.V0 = ps.ReadU16((uint)(c.S0 + 38));  // lhu v0, $26(s0)
                    if (c.V0 == 0)
                    {
                        c.A0 = c.S0;  // or a0, s0, zero
                        // RA is loaded with the return address the call would leave, so callee
                        // code that saves and reloads RA sees the same value.
                        c.RA = 2149125160u;
                        DestroyEntity_mar(c, m);
                        // S0 still holds the slot because callees restore the S registers they
                        // use. The callee's own V0 is discarded.
                        c.V0 = c.S0;  // or v0, s0, zero
                        found = true;
                        break;
                    }
                    c.S0 = (uint)(c.S0 + 188);  // addiu s0, s0, $BC
                    c.V0 = (c.S0 < c.A1) ? 1u : 0u;  // sltu v0, s0, a1
                }
                while (c.V0 != 0);
            }
            if (!found)
            {
                c.V0 = 0;  // addu v0, zero, zero
            }
            c.RA = ps.ReadU32((uint)(c.SP + 20));  // lw ra, $14(sp)
            c.S0 = ps.ReadU32((uint)(c.SP + 16));  // lw s0, $10(sp)
            c.SP = (uint)(c.SP + 24);  // addiu sp, sp, $18
        }

        /// <summary>
        /// Reads entry (A0 &amp; 0xFF) from a table of 256 signed halfwords and multiplies it by
        /// the low 16 bits of A1 taken as signed. V0 gets the low 32 bits of the product. Index
        /// 0x140 wraps to 0x40 (byte offset 0x80), and A1 = 0x0001FFFF acts as -1, negating the
        /// entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSineScaled_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // Masking before the shift keeps the byte offset at 510 or less, inside the 256-entry
            // table.
            c.A0 = (uint)((ushort)(c.A0 & 0xFF));  // andi a0, a0, $FF
            c.A0 = (uint)((ushort)(c.A0 << 1));  // sll a0, a0, 1
            c.At = 2149056512u;  // lui at, $8018
            c.At = c.At + c.A0;  // addu at, at, a0
            c.V0 = (uint)(short)ps.ReadU16((uint)(c.At + 2920));  // lh v0, $B68(at)
            c.A1 = c.A1 << 16;  // sll a1, a1, $10
            c.A1 = (uint)(short)((c.A1 >> 16) & 0xFFFF);  // sra a1, a1, $10
            // Both factors fit in 16 bits, so the product fits in 32 and HI only carries its sign.
            // HI and LO are both set the way the multiply leaves them.
            long product = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)(product);
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;  // mflo v0
        }  // jr ra; nop;

        /// <summary>
        /// Same lookup without scaling. V0 is the sign-extended entry, and index 256 reads entry 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSine_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A0 = (uint)((ushort)(c.A0 & 0xFF));  // andi a0, a0, $FF
            c.A0 = (uint)((ushort)(c.A0 << 1));  // sll a0, a0, 1
            c.At = 2149056512u;  // lui at, $8018
            c.At = c.At + c.A0;  // addu at, at, a0
            c.V0 = (uint)(short)ps.ReadU16((uint)(c.At + 2920));  // lh v0, $B68(at)
        }  // jr ra; nop;

        /// <summary>
        /// Writes two scaled table entries into the entity held by the global pointer. Index A0
        /// goes to the word at +8 and index A0 - 64 to the word at +12, both scaled by the signed
        /// low half of A1. 64 is a quarter of the 256-entry table, so angle 0x10 also reads index
        /// 0xD0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityVelocityFromAngle_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = (uint)(c.SP - 32);  // addiu sp, sp, -32
            ps.WriteU32((uint)(c.SP + 16), c.S0);  // sw s0, $10(sp)
            c.S0 = c.A0;  // or s0, a0, zero
            c.A0 = (uint)((ushort)(c.S0 & 0xFF));  // andi a0, s0, $FF
            ps.WriteU32((uint)(c.SP + 20), c.S1);  // sw s1, $14(sp)
            // S1 keeps the sign-extended scale because A1 is reused as the argument of each call.
            c.S1 = c.A1 << 16;  // sll s1, a1, $10
            c.S1 = (uint)(short)((c.S1 >> 16) & 0xFFFF);  // sra s1, s1, $10
            ps.WriteU32((uint)(c.SP + 24), c.RA);  // sw ra, $18(sp)
            c.A1 = c.S1;  // or a1, s1, zero
            c.RA = 2149125320u;
            GetSineScaled_mar(c, m);
            c.S0 = (uint)(c.S0 - 64);  // addiu s0, s0, $FFC0
            c.A0 = (uint)((ushort)(c.S0 & 0xFF));  // andi a0, s0, $FF
            c.V1 = 2147942400u;  // lui v1, $8007
            c.V1 = ps.ReadU32((uint)(c.V1 - 15432));  // lw v1, $C3B8(v1)
            c.A1 = c.S1;  // or a1, s1, zero
            ps.WriteU32((uint)(c.V1 + 8), c.V0);  // sw v0, 8(v1)
            c.RA = 2149125348u;
            GetSineScaled_mar(c, m);
            // V1 is not preserved across calls, so the entity pointer is loaded again after the
            // second call.
            c.V1 = 2147942400u;  // lui v1, $8007
            c.V1 = ps.ReadU32((uint)(c.V1 - 15432));  // lw v1, $C3B8(v1)
            ps.WriteU32((uint)(c.V1 + 12), c.V0);  // sw v0, $C(v1)
            c.RA = ps.ReadU32((uint)(c.SP + 24));  // lw ra, $18(sp)
            c.S1 = ps.ReadU32((uint)(c.SP + 20));  // lw s1, $14(sp)
            c.S0 = ps.ReadU32((uint)(c.SP + 16));  // lw s0, $10(sp)
            c.SP = (uint)(c.SP + 32);  // addiu sp, sp, $20
        }  // jr ra; nop;

        /// <summary>
        /// Calls ratan2 with the arguments swapped to (A1, A0), each sign-extended from 16 bits. It
        /// then reduces the result to a byte: arithmetic shift right by 4, add 64, keep the low 8
        /// bits. A result of 1024 gives 128, -1024 gives 0, and 2048 gives 192.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2Shifted_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);  // addiu sp, sp, -24
            ps.WriteU32((uint)(c.SP + 16), c.RA);  // sw ra, $10(sp)
            c.A1 = c.A1 << 16;  // sll a1, a1, $10
            c.V0 = c.A0 << 16;  // sll v0, a0, $10
            c.A0 = (uint)(short)((c.A1 >> 16) & 0xFFFF);  // sra a0, a1, $10
            c.A1 = (uint)(short)((c.V0 >> 16) & 0xFFFF);  // sra a1, v0, $10
            c.RA = 2149125416u;
            SoTN_main.ratan2(c, m);
            // The shift is arithmetic so a negative result stays negative before 64 is added.
            c.V0 = (uint)((int)c.V0 >> 4);  // sra v0, v0, 4
            c.V0 = c.V0 + 64;  // addiu v0, v0, $40
            c.V0 = (uint)((ushort)(c.V0 & 0xFF));  // andi v0, v0, $FF
            c.RA = ps.ReadU32((uint)(c.SP + 16));  // lw ra, $10(sp)
            c.SP = (uint)(c.SP + 24);  // addiu sp, sp, $18
        }  // jr ra; nop;

        /// <summary>
        /// Byte angle from entity A0 to entity A1, using the halfwords at +2 and +6 as the two
        /// coordinates. Differences are taken on the raw 16-bit values and then sign-extended, so
        /// they wrap as 16-bit: 10 minus 0xFFF0 gives 26. Ratan2Shifted_mar swaps the arguments, so
        /// ratan2 receives the +6 difference first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntitiesShifted_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);  // addiu sp, sp, -24
            ps.WriteU32((uint)(c.SP + 16), c.RA);  // sw ra, $10(sp)
            c.V0 = ps.ReadU16((uint)(c.A1 + 2));  // lhu v0, 2(a1)
            c.A2 = ps.ReadU16((uint)(c.A0 + 2));  // lhu a2, 2(a0)
            c.A1 = ps.ReadU16((uint)(c.A1 + 6));  // lhu a1, 6(a1)
            c.V1 = ps.ReadU16((uint)(c.A0 + 6));  // lhu v1, 6(a0)
            c.V0 = c.V0 - c.A2;  // subu v0, v0, a2
            c.A1 = c.A1 - c.V1;  // subu a1, a1, v1
            c.V0 = c.V0 << 16;  // sll v0, v0, $10
            c.A1 = c.A1 << 16;  // sll a1, a1, $10
            c.A0 = (uint)(short)((c.V0 >> 16) & 0xFFFF);  // sra a0, v0, $10
            c.A1 = (uint)(short)((c.A1 >> 16) & 0xFFFF);  // sra a1, a1, $10
            c.RA = 2149125496u;
            Ratan2Shifted_mar(c, m);
            c.V0 = (uint)((ushort)(c.V0 & 0xFF));  // andi v0, v0, $FF
            c.RA = ps.ReadU32((uint)(c.SP + 16));  // lw ra, $10(sp)
            c.SP = (uint)(c.SP + 24);  // addiu sp, sp, $18
        }  // jr ra; nop;

        /// <summary>
        /// Same angle from the entity held by the global pointer to the point (A0, A1). The pointer
        /// is read before the frame is set up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntityShifted_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;  // lui v0, $8007
            c.V0 = ps.ReadU32((uint)(c.V0 - 15432));  // lw v0, $C3B8(v0)
            c.SP = (uint)(c.SP - 24);  // addiu sp, sp, -24
            ps.WriteU32((uint)(c.SP + 16), c.RA);  // sw ra, $10(sp)
            c.V1 = ps.ReadU16((uint)(c.V0 + 2));  // lhu v1, 2(v0)
            c.V0 = ps.ReadU16((uint)(c.V0 + 6));  // lhu v0, 6(v0)
            c.A0 = c.A0 - c.V1;  // subu a0, a0, v1
            c.A1 = c.A1 - c.V0;  // subu a1, a1, v0
            c.A0 = c.A0 << 16;  // sll a0, a0, $10
            c.A1 = c.A1 << 16;  // sll a1, a1, $10
            c.A0 = (uint)(short)((c.A0 >> 16) & 0xFFFF);  // sra a0, a0, $10
            c.A1 = (uint)(short)((c.A1 >> 16) & 0xFFFF);  // sra a1, a1, $10
            c.RA = 2149125568u;
            Ratan2Shifted_mar(c, m);
            c.V0 = (uint)((ushort)(c.V0 & 0xFF));  // andi v0, v0, $FF
            c.RA = ps.ReadU32((uint)(c.SP + 16));  // lw ra, $10(sp)
            c.SP = (uint)(c.SP + 24);  // addiu sp, sp, $18
        }  // jr ra; nop;

        /// <summary>
        /// Moves byte angle A1 toward A2 by at most A0, the shorter way round the 256-step circle,
        /// and returns the result in V0. Bit 7 of the difference gives its sign. Example: A1 = 250,
        /// A2 = 4, A0 = 3 gives a difference byte of 0x0A, distance 10 &gt; 3, so V0 = 253. With A0
        /// = 12 the result is V0 = 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustValueWithinThreshold_mar(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;  // or a3, a1, zero
            c.T0 = c.A2;  // or t0, a2, zero
            c.A2 = c.A2 - c.A1;  // subu a2, a2, a1
            c.V0 = c.A2 << 24;  // sll v0, a2, $18
            c.A1 = c.A2;  // or a1, a2, zero
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A1;  // or v0, a1, zero
            }
            else
            {
                // A difference of exactly 128 has bit 7 set, so a half turn is treated as negative
                // and the value steps downward.
                c.V0 = 0u - c.A2;  // subu v0, zero, a2
            }
            c.V1 = c.V0 & 0xFF;  // andi v1, v0, $FF
            c.V0 = c.A0 & 0xFF;  // andi v0, a0, $FF
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;  // sltu v0, v0, v1
            // The comparison is captured here because V0 is overwritten next.
            bool withinThreshold = c.V0 == 0;
            c.V0 = c.A1 << 24;  // sll v0, a1, $18
            if (withinThreshold)
            {
                c.V0 = c.T0 & 0xFF;  // andi v0, t0, $FF
                return;
            }
            if ((int)c.V0 >= 0)
            {
                // Only the low byte of A0 is compared, but the whole register is added. The final
                // mask drops its upper bits, so A0 = 0x103 steps by 3.
                c.V0 = c.A3 + c.A0;  // addu v0, a3, a0
            }
            else
            {
                c.V0 = c.A3 - c.A0;  // subu v0, a3, a0
            }
            c.V0 = c.V0 & 0xFF;  // andi v0, v0, $FF
        }  // jr ra; nop;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkEntityFunc0_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = (uint)(c.SP - 32);  // addiu sp, sp, -32
            ps.WriteU32((uint)(c.SP + 16), c.S0);  // sw s0, $10(sp)
            c.S0 = c.A1;  // or s0, a1, zero
            ps.WriteU32((uint)(c.SP + 20), c.S1);  // sw s1, $14(sp)
            c.S1 = (uint)((ushort)(c.A0 & 65535));  // andi s1, a0, $FFFF
            ps.WriteU32((uint)(c.SP + 24), c.RA);  // sw ra, $18(sp)
            c.A0 = c.S1;  // or a0, s1, zero
            c.RA = 2149125708u;
            SoTN_main.rcos(c, m);
            c.S0 = c.S0 << 16;  // sll s0, s0, $10
            c.S0 = (uint)(short)((c.S0 >> 16) & 0xFFFF);  // sra s0, s0, $10
            long cosProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)(cosProduct);
            c.HI = (uint)(cosProduct >> 32);
            c.V1 = 2147942400u;  // lui v1, $8007
            c.V1 = ps.ReadU32((uint)(c.V1 - 15432));  // lw v1, $C3B8(v1)
            c.V0 = c.LO;  // mflo v0
            c.A0 = c.S1;  // or a0, s1, zero
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15;  // addiu v0, v0, $F
            }
            c.V0 = (uint)((int)c.V0 >> 4);  // sra v0, v0, 4
            ps.WriteU32((uint)(c.V1 + 8), c.V0);  // sw v0, 8(v1)
            c.RA = 2149125756u;
            SoTN_main.rsin(c, m);
            long sinProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)(sinProduct);
            c.HI = (uint)(sinProduct >> 32);
            c.V1 = 2147942400u;  // lui v1, $8007
            c.V1 = ps.ReadU32((uint)(c.V1 - 15432));  // lw v1, $C3B8(v1)
            c.V0 = c.LO;  // mflo v0
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15;  // addiu v0, v0, $F
            }
            c.V0 = (uint)((int)c.V0 >> 4);  // sra v0, v0, 4
            ps.WriteU32((uint)(c.V1 + 12), c.V0);  // sw v0, $C(v1)
            c.RA = ps.ReadU32((uint)(c.SP + 24));  // lw ra, $18(sp)
            c.S1 = ps.ReadU32((uint)(c.SP + 20));  // lw s1, $14(sp)
            c.S0 = ps.ReadU32((uint)(c.SP + 16));  // lw s0, $10(sp)
            c.SP = (uint)(c.SP + 32);  // addiu sp, sp, $20
        }  // jr ra; nop;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);  // addiu sp, sp, -24
            ps.WriteU32((uint)(c.SP + 16), c.RA);  // sw ra, $10(sp)
            c.A1 = c.A1 << 16;  // sll a1, a1, $10
            c.V0 = c.A0 << 16;  // sll v0, a0, $10
            c.A0 = (uint)(short)((c.A1 >> 16) & 0xFFFF);  // sra a0, a1, $10
            c.A1 = (uint)(short)((c.V0 >> 16) & 0xFFFF);  // sra a1, v0, $10
            c.RA = 2149125844u;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)((ushort)(c.V0 & 65535));  // andi v0, v0, $FFFF
            c.RA = ps.ReadU32((uint)(c.SP + 16));  // lw ra, $10(sp)
            c.SP = (uint)(c.SP + 24);  // addiu sp, sp, $18
        }  // jr ra; nop;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntities_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);  // addiu sp, sp, -24
            ps.WriteU32((uint)(c.SP + 16), c.RA);  // sw ra, $10(sp)
            c.A2 = (uint)(short)ps.ReadU16((uint)(c.A1 + 2));  // lh a2, 2(a1)
            c.V1 = (uint)(short)ps.ReadU16((uint)(c.A1 + 6));  // lh v1, 6(a1)
            c.V0 = (uint)(short)ps.ReadU16((uint)(c.A0 + 6));  // lh v0, 6(a0)
            c.A1 = (uint)(short)ps.ReadU16((uint)(c.A0 + 2));  // lh a1, 2(a0)
            c.A0 = c.V1 - c.V0;  // subu a0, v1, v0
            c.A1 = c.A2 - c.A1;  // subu a1, a2, a1
            c.RA = 2149125900u;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)((ushort)(c.V0 & 65535));  // andi v0, v0, $FFFF
            c.RA = ps.ReadU32((uint)(c.SP + 16));  // lw ra, $10(sp)
            c.SP = (uint)(c.SP + 24);  // addiu sp, sp, $18
        }  // jr ra; nop;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntity_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;  // lui v0, $8007
            c.V0 = ps.ReadU32((uint)(c.V0 - 15432));  // lw v0, $C3B8(v0)
            c.SP = (uint)(c.SP - 24);  // addiu sp, sp, -24
            ps.WriteU32((uint)(c.SP + 16), c.RA);  // sw ra, $10(sp)
            c.V1 = ps.ReadU16((uint)(c.V0 + 2));  // lhu v1, 2(v0)
            c.A2 = ps.ReadU16((uint)(c.V0 + 6));  // lhu a2, 6(v0)
            c.V0 = c.A0 - c.V1;  // subu v0, a0, v1
            c.A0 = c.A1 - c.A2;  // subu a0, a1, a2
            c.A0 = c.A0 << 16;  // sll a0, a0, $10
            c.V0 = c.V0 << 16;  // sll v0, v0, $10
            c.A0 = (uint)(short)((c.A0 >> 16) & 0xFFFF);  // sra a0, a0, $10
            c.A1 = (uint)(short)((c.V0 >> 16) & 0xFFFF);  // sra a1, v0, $10
            c.RA = 2149125972u;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)((ushort)(c.V0 & 65535));  // andi v0, v0, $FFFF
            c.RA = ps.ReadU32((uint)(c.SP + 16));  // lw ra, $10(sp)
            c.SP = (uint)(c.SP + 24);  // addiu sp, sp, $18
        }  // jr ra; nop;

        /// <summary>
        /// Same stepping on a 4096-step circle: A1 moves toward A2 by at most A0, with bit 11
        /// (0x800) of the difference as its sign. Example: A1 = 0x300, A2 = 0x100, A0 = 0x40 gives
        /// a difference of 0xFFFFFE00, which has bit 11 set. The distance is (0x800 - diff) &amp;
        /// 0x7FF = 0x200, so V0 = 0x2C0. Any A0 of 0x200 or more returns 0x100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetNormalizedAngle_mar(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;  // or a3, a1, zero
            c.T0 = c.A2;  // or t0, a2, zero
            c.A2 = c.A2 - c.A1;  // subu a2, a2, a1
            c.V0 = c.A2 & 0x800;  // andi v0, a2, $800
            c.A1 = c.A2;  // or a1, a2, zero
            if (c.V0 == 0)
            {
                c.V0 = c.A1;  // or v0, a1, zero
            }
            else
            {
                c.V0 = 2048u;  // addiu v0, zero, $800
                c.V0 = c.V0 - c.A2;  // subu v0, v0, a2
                c.V0 = c.V0 & 2047u;  // andi v0, v0, $7FF
            }
            c.V1 = c.V0 & 65535;  // andi v1, v0, $FFFF
            c.V0 = c.A0 & 65535;  // andi v0, a0, $FFFF
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;  // sltu v0, v0, v1
            bool withinThreshold = c.V0 == 0;
            c.V0 = c.A1 & 0x800;  // andi v0, a1, $800
            if (withinThreshold)
            {
                c.V0 = c.T0 & 65535;  // andi v0, t0, $FFFF
                return;
            }
            if (c.V0 == 0)
            {
                c.V0 = c.A3 + c.A0;  // addu v0, a3, a0
            }
            else
            {
                c.V0 = c.A3 - c.A0;  // subu v0, a3, a0
            }
            c.V0 = c.V0 & 65535;  // andi v0, v0, $FFFF
        }  // jr ra; nop;

        /// <summary>
        /// Stores the low byte of A0 as the halfword at +44 of the entity held by the global
        /// pointer. It zeroes +46, the field SetSubStep_mar writes, along with +80 and +82, so
        /// every new step starts from zero there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStep_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;  // lui v0, $8007
            c.V0 = ps.ReadU32((uint)(c.V0 - 15432));  // lw v0, $C3B8(v0)
            c.A0 = (uint)((ushort)(c.A0 & 0xFF));  // andi a0, a0, $FF
            ps.WriteU16((uint)(c.V0 + 44), (ushort)c.A0);  // sh a0, $2C(v0)
            ps.WriteU16((uint)(c.V0 + 46), (ushort)0);  // sh zero, $2E(v0)
            ps.WriteU16((uint)(c.V0 + 80), (ushort)0);  // sh zero, $50(v0)
            ps.WriteU16((uint)(c.V0 + 82), (ushort)0);  // sh zero, $52(v0)
        }  // jr ra; nop;

        /// <summary>
        /// Writes +46 and zeroes +80 and +82, leaving +44 unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSubStep_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;  // lui v0, $8007
            c.V0 = ps.ReadU32((uint)(c.V0 - 15432));  // lw v0, $C3B8(v0)
            c.A0 = (uint)((ushort)(c.A0 & 0xFF));  // andi a0, a0, $FF
            ps.WriteU16((uint)(c.V0 + 46), (ushort)c.A0);  // sh a0, $2E(v0)
            ps.WriteU16((uint)(c.V0 + 80), (ushort)0);  // sh zero, $50(v0)
            ps.WriteU16((uint)(c.V0 + 82), (ushort)0);  // sh zero, $52(v0)
        }  // jr ra; nop;

        /// <summary>
        /// When the low 16 bits of A1 are nonzero, that value is first played through
        /// PlaySfxPositional_mar. If the low half of A0 is 0xFF, the entity held by the global
        /// pointer is destroyed. Any other value rewrites that same entity in place: +38 = 2, +40 =
        /// the fixed routine address, +48 = A0, and +25, +86, +44, +46 are cleared so it starts at
        /// step 0. Only the low 16 bits are compared, so 0x01FF does not count as 0xFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionSpawn_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);  // addiu sp, sp, -24
            ps.WriteU32((uint)(c.SP + 16), c.S0);  // sw s0, $10(sp)
            // S0 keeps A0 across the sound call.
            c.S0 = c.A0;  // or s0, a0, zero
            c.A0 = (uint)((ushort)(c.A1 & 0xFFFF));  // andi a0, a1, $FFFF
            ps.WriteU32((uint)(c.SP + 20), c.RA);  // sw ra, $14(sp)
            // A0 now holds the sound id; A1 goes to the callee unchanged.
            if (c.A0 != 0)
            {
                c.RA = 2149126180u;
                PlaySfxPositional_mar(c, m);
            }
            c.V1 = (uint)((ushort)(c.S0 & 65535));  // andi v1, s0, $FFFF
            c.V0 = 255u;  // addiu v0, zero, $FF
            if (c.V1 == c.V0)
            {
                c.V0 = 2u;  // addiu v0, zero, 2
                c.A0 = 2147942400u;  // lui a0, $8007
                c.A0 = ps.ReadU32((uint)(c.A0 - 15432));  // lw a0, $C3B8(a0)
                c.RA = 2149126212u;
                DestroyEntity_mar(c, m);
            }
            else
            {
                c.V0 = 2u;  // addiu v0, zero, 2
                c.V1 = 2147942400u;  // lui v1, $8007
                // The entity pointer is read after the sound call.
                c.V1 = ps.ReadU32((uint)(c.V1 - 15432));  // lw v1, $C3B8(v1)
                ps.WriteU8((uint)(c.V1 + 25), (byte)0);  // sb zero, $19(v1)
                c.A0 = 2147942400u;  // lui a0, $8007
                c.A0 = ps.ReadU32((uint)(c.A0 - 15432));  // lw a0, $C3B8(a0)
                ps.WriteU16((uint)(c.V1 + 38), (ushort)c.V0);  // sh v0, $26(v1)
                c.V0 = 2149122048u;  // lui v0, $8019
                c.V0 = c.V0 + 9756;  // addiu v0, v0, $261C
                ps.WriteU32((uint)(c.V1 + 40), c.V0);  // sw v0, $28(v1)
                ps.WriteU16((uint)(c.V1 + 48), (ushort)c.S0);  // sh s0, $30(v1)
                ps.WriteU16((uint)(c.V1 + 86), (ushort)0);  // sh zero, $56(v1)
                ps.WriteU16((uint)(c.A0 + 44), (ushort)0);  // sh zero, $2C(a0)
                ps.WriteU16((uint)(c.A0 + 46), (ushort)0);  // sh zero, $2E(a0)
            }
            c.RA = ps.ReadU32((uint)(c.SP + 20));  // lw ra, $14(sp)
            c.S0 = ps.ReadU32((uint)(c.SP + 16));  // lw s0, $10(sp)
            c.SP = (uint)(c.SP + 24);  // addiu sp, sp, $18
        }  // jr ra; nop;

        /// <summary>
        /// Fills the entity held by the global pointer from a template of halfwords at A0: [0] to
        /// +84, [1] to +86, [2] to +90, [3] to +22, [4] to +58. [4] also indexes 40-byte records in
        /// a table whose base is held in a global word. The method then clears +16, +18 and +46,
        /// adds one to +44, and sets +36 only if it is still zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeEntity_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A1 = 2147942400u;  // lui a1, $8007
            c.A1 = ps.ReadU32((uint)(c.A1 - 15432));  // lw a1, $C3B8(a1)
            c.V0 = ps.ReadU16(c.A0);  // lhu v0, 0(a0)
            c.A0 = (uint)(c.A0 + 2);  // addiu a0, a0, 2
            ps.WriteU16((uint)(c.A1 + 84), (ushort)c.V0);  // sh v0, $54(a1)
            c.V0 = ps.ReadU16(c.A0);  // lhu v0, 0(a0)
            c.A0 = (uint)(c.A0 + 2);  // addiu a0, a0, 2
            ps.WriteU16((uint)(c.A1 + 86), (ushort)c.V0);  // sh v0, $56(a1)
            c.V0 = ps.ReadU16(c.A0);  // lhu v0, 0(a0)
            c.A0 = (uint)(c.A0 + 2);  // addiu a0, a0, 2
            ps.WriteU16((uint)(c.A1 + 90), (ushort)c.V0);  // sh v0, $5A(a1)
            c.V0 = ps.ReadU16(c.A0);  // lhu v0, 0(a0)
            ps.WriteU16((uint)(c.A1 + 22), (ushort)c.V0);  // sh v0, $16(a1)
            c.V1 = ps.ReadU16((uint)(c.A0 + 2));  // lhu v1, 2(a0)
            // index * 5 * 8 = index * 40, so index 3 selects the record at byte 120.
            c.V0 = c.V1 << 2;  // sll v0, v1, 2
            c.V0 = c.V0 + c.V1;  // addu v0, v0, v1
            ps.WriteU16((uint)(c.A1 + 58), (ushort)c.V1);  // sh v1, $3A(a1)
            c.V1 = 2147745792u;  // lui v1, $8004
            c.V1 = ps.ReadU32((uint)(c.V1 - 14328));  // lw v1, $C808(v1)
            c.V0 = c.V0 << 3;  // sll v0, v0, 3
            c.V0 = c.V0 + c.V1;  // addu v0, v0, v1
            c.V1 = ps.ReadU16((uint)(c.V0 + 4));  // lhu v1, 4(v0)
            ps.WriteU16((uint)(c.A1 + 62), (ushort)c.V1);  // sh v1, $3E(a1)
            c.V1 = ps.ReadU16((uint)(c.V0 + 6));  // lhu v1, 6(v0)
            ps.WriteU16((uint)(c.A1 + 64), (ushort)c.V1);  // sh v1, $40(a1)
            c.V1 = ps.ReadU16((uint)(c.V0 + 8));  // lhu v1, 8(v0)
            ps.WriteU16((uint)(c.A1 + 66), (ushort)c.V1);  // sh v1, $42(a1)
            c.V1 = ps.ReadU16((uint)(c.V0 + 12));  // lhu v1, $C(v0)
            ps.WriteU16((uint)(c.A1 + 60), (ushort)c.V1);  // sh v1, $3C(a1)
            c.V1 = ps.ReadU8((uint)(c.V0 + 34));  // lbu v1, $22(v0)
            ps.WriteU8((uint)(c.A1 + 70), (byte)c.V1);  // sb v1, $46(a1)
            c.A0 = 2147942400u;  // lui a0, $8007
            c.A0 = ps.ReadU32((uint)(c.A0 - 15432));  // lw a0, $C3B8(a0)
            c.V1 = ps.ReadU8((uint)(c.V0 + 35));  // lbu v1, $23(v0)
            ps.WriteU8((uint)(c.A0 + 71), (byte)c.V1);  // sb v1, $47(a0)
            c.A0 = 2147942400u;  // lui a0, $8007
            c.A0 = ps.ReadU32((uint)(c.A0 - 15432));  // lw a0, $C3B8(a0)
            c.V0 = ps.ReadU32((uint)(c.V0 + 36));  // lw v0, $24(v0)
            ps.WriteU32((uint)(c.A0 + 52), c.V0);  // sw v0, $34(a0)
            // +44 and +36 are read before the clears. The incremented +44 is written on both paths
            // and wraps from 0xFFFF to 0.
            c.V0 = ps.ReadU16((uint)(c.A0 + 44));  // lhu v0, $2C(a0)
            c.V1 = ps.ReadU16((uint)(c.A0 + 36));  // lhu v1, $24(a0)
            ps.WriteU16((uint)(c.A0 + 16), (ushort)0);  // sh zero, $10(a0)
            ps.WriteU16((uint)(c.A0 + 18), (ushort)0);  // sh zero, $12(a0)
            ps.WriteU16((uint)(c.A0 + 46), (ushort)0);  // sh zero, $2E(a0)
            c.V0 = c.V0 + 1;  // addiu v0, v0, 1
            if (c.V1 != 0)
            {
                ps.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);  // sh v0, $2C(a0)
                return;
            }
            // A zero +36 becomes a global halfword minus 12, truncated to 16 bits, so a global
            // value of 5 gives 0xFFF9.
            ps.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);  // sh v0, $2C(a0)
            c.V0 = 2148073472u;  // lui v0, $8009
            c.V0 = ps.ReadU16((uint)(c.V0 + 29704));  // lhu v0, $7408(v0)
            c.V0 = c.V0 - 12;  // addiu v0, v0, -$C
            ps.WriteU16((uint)(c.A0 + 36), (ushort)c.V0);  // sh v0, $24(a0)
        }

        /// <summary>
        /// Moves the halfword at +44 of entity A0 from 0 to 1. Any other value is left alone, so
        /// repeated calls change nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDummy_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = ps.ReadU16((uint)(c.A0 + 44));  // lhu v0, $2C(a0)
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU16((uint)(c.A0 + 44));  // lhu v0, $2C(a0)
                c.V0 = c.V0 + 1;  // addiu v0, v0, 1
                ps.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);  // sh v0, $2C(a0)
            }
        }

        /// <summary>
        /// Probes up to A1 points (signed 16-bit count) along a chain of [x, y] halfword offset
        /// pairs at A0, 4 bytes per probe. It returns 2 in V0 when a probe reports a hit. Offsets
        /// accumulate, so each probe moves from the previous one rather than from the entity's
        /// +2/+6 position. The x offset is added when the word at +8 is negative and subtracted
        /// otherwise; the y offset is always added. Nothing is probed when that word is zero or the
        /// count is not positive. Example: A1 = 0x10003 gives 3 probes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc_mar(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // The count moves to V0 because A1 is reused for the entity pointer.
            c.V0 = c.A1;  // or v0, a1, zero
            c.A1 = 2147942400u;  // lui a1, $8007
            c.A1 = ps.ReadU32((uint)(c.A1 - 15432));  // lw a1, $C3B8(a1)
            c.SP = (uint)(c.SP - 88);  // addiu sp, sp, -88
            ps.WriteU32((uint)(c.SP + 80), c.RA);  // sw ra, $50(sp)
            ps.WriteU32((uint)(c.SP + 76), c.S5);  // sw s5, $4C(sp)
            ps.WriteU32((uint)(c.SP + 72), c.S4);  // sw s4, $48(sp)
            ps.WriteU32((uint)(c.SP + 68), c.S3);  // sw s3, $44(sp)
            ps.WriteU32((uint)(c.SP + 64), c.S2);  // sw s2, $40(sp)
            ps.WriteU32((uint)(c.SP + 60), c.S1);  // sw s1, $3C(sp)
            ps.WriteU32((uint)(c.SP + 56), c.S0);  // sw s0, $38(sp)
            c.S4 = ps.ReadU32((uint)(c.A1 + 8));  // lw s4, 8(a1)
            c.S0 = c.A0;  // or s0, a0, zero
            if (c.S4 != 0)
            {
                bool blocked = false;
                c.V0 = c.V0 << 16;  // sll v0, v0, $10
                c.V0 = (uint)(short)((c.V0 >> 16) & 0xFFFF);  // sra v0, v0, $10
                c.S1 = ps.ReadU16((uint)(c.A1 + 2));  // lhu s1, 2(a1)
                c.S3 = ps.ReadU16((uint)(c.A1 + 6));  // lhu s3, 6(a1)
                c.S2 = 0u;  // or s2, zero, zero
                if ((int)c.V0 > 0)
                {
                    c.S5 = c.V0;  // or s5, v0, zero
                    do
                    {
                        Interrupts.Poll(c, m);  // cpu_idle
                        c.V0 = ps.ReadU16(c.S0);  // lhu v0, 0(s0)
                        c.S0 = (uint)(c.S0 + 2);  // addiu s0, s0, 2
                        // S4 holds the word at +8; only its sign is used here.
                        if ((int)c.S4 < 0)
                        {
                            c.V0 = c.S1 + c.V0;  // addu v0, s1, v0
                        }
                        else
                        {
                            c.V0 = c.S1 - c.V0;  // subu v0, s1, v0
                        }
                        c.S1 = c.V0;  // or s1, v0, zero
                        c.A0 = c.S1 << 16;  // sll a0, s1, $10
                        c.A0 = (uint)(short)((c.A0 >> 16) & 0xFFFF);  // sra a0, a0, $10
                        // The probe routine, called through the pointer in a global word, writes
                        // its result at SP+16. Only the first word is read back, and A3 is always
                        // 0.
                        c.A2 = (uint)(c.SP + 16);  // addiu a2, sp, $10
                        c.A3 = 0u;  // or a3, zero, zero
                        c.A1 = ps.ReadU16(c.S0);  // lhu a1, 0(s0)
                        c.V0 = 2147745792u;  // lui v0, $8004
                        c.V0 = ps.ReadU32((uint)(c.V0 - 14404));  // lw v0, $C7BC(v0)
                        c.A1 = c.S3 + c.A1;  // addu a1, s3, a1
                        c.S3 = c.A1;  // or s3, a1, zero
                        c.A1 = c.A1 << 16;  // sll a1, a1, $10
                        c.A1 = (uint)(short)((c.A1 >> 16) & 0xFFFF);  // sra a1, a1, $10
                        c.RA = 2149126764u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = ps.ReadU32((uint)(c.SP + 16));  // lw v1, $10(sp)
                        // Bit 1 marks a hit. A hit that also has bit 15 set is passed over only on
                        // the first probe (S2 = 0). On any later probe it ends the loop with V0 =
                        // 2.
                        c.V0 = c.V1 & 2u;  // andi v0, v1, 2
                        c.S0 = (uint)(c.S0 + 2);  // addiu s0, s0, 2
                        if (c.V0 != 0)
                        {
                            c.V0 = c.V1 & 32768u;  // andi v0, v1, $8000
                            bool passThrough = c.V0 != 0;
                            c.V0 = c.S2 << 16;  // sll v0, s2, $10
                            if (!passThrough || c.V0 != 0)
                            {
                                c.V0 = 2u;  // addiu v0, zero, 2
                                blocked = true;
                                break;
                            }
                        }
                        c.V0 = c.S2 + 1;  // addiu v0, s2, 1
                        c.S2 = c.V0;  // or s2, v0, zero
                        // The counter is compared as a signed 16-bit value, matching how the count
                        // was read.
                        c.V0 = c.V0 << 16;  // sll v0, v0, $10
                        c.V0 = (uint)(short)((c.V0 >> 16) & 0xFFFF);  // sra v0, v0, $10
                        c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;  // slt v0, v0, s5
                    }
                    while (c.V0 != 0);
                }
                if (!blocked)
                {
                    c.V0 = 0u;  // or v0, zero, zero
                }
            }
            c.RA = ps.ReadU32((uint)(c.SP + 80));  // lw ra, $50(sp)
            c.S5 = ps.ReadU32((uint)(c.SP + 76));  // lw s5, $4C(sp)
            c.S4 = ps.ReadU32((uint)(c.SP + 72));  // lw s4, $48(sp)
            c.S3 = ps.ReadU32((uint)(c.SP + 68));  // lw s3, $44(sp)
            c.S2 = ps.ReadU32((uint)(c.SP + 64));  // lw s2, $40(sp)
            c.S1 = ps.ReadU32((uint)(c.SP + 60));  // lw s1, $3C(sp)
            c.S0 = ps.ReadU32((uint)(c.SP + 56));  // lw s0, $38(sp)
            c.SP = (uint)(c.SP + 88);  // addiu sp, sp, $58
        }  // jr ra; nop;
    }
}
