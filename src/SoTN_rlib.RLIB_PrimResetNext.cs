/*
 * Routines that work on emulated memory through a CPU register context, where A0 holds the address
 * of a record whose first word points to a second record. RLIB_PrimResetNext zeroes three bytes of
 * the first record and a fixed set of fields in the second. RLIB_UnkPolyFunc2 runs that reset and
 * then stores fixed values in both records, while func_801B06E8 stores similar values without
 * resetting. RLIB_PrimDecreaseBrightness lowers twelve bytes by an amount, clamping at zero, and
 * returns in V0 whether any byte was at least that amount.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rlib
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_PrimResetNext(CpuContext c, IMemory m)
        {
            // The memory passed in must be a PSMemory, or this cast throws InvalidCastException.
            var pmem = (PSMemory)m;
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU8(c.A0 + 19u, (byte)(0x0u));
            pmem.WriteU8(c.A0 + 31u, (byte)(0x0u));
            pmem.WriteU8(c.A0 + 43u, (byte)(0x0u));
            // This write uses the pointer read before the three byte clears above.
            pmem.WriteU16(c.V0 + 20u, (ushort)(0x0u));
            // The pointer is reloaded before every later write, so each write targets whatever
            // word sits at A0+0 at that moment, and V0 ends up holding that pointer.
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 22u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 10u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 8u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 14u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 12u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 18u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 16u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 24u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 26u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 28u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 30u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            // Only bytes 36, 37, 40 and 42 are cleared here, so bytes 38, 39 and 41 keep their
            // values.
            pmem.WriteU8(c.V0 + 36u, (byte)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU8(c.V0 + 37u, (byte)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU8(c.V0 + 40u, (byte)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU8(c.V0 + 42u, (byte)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 32u, (ushort)(0x0u));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 34u, (ushort)(0x0u));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_UnkPolyFunc2(CpuContext c, IMemory m)
        {
            var pmem = (PSMemory)m;
            // This reserves 0x18 bytes of emulated stack and saves S0 and RA, because S0 is reused
            // to keep A0 across the call and both are restored at the end.
            c.SP -= 0x18u;
            pmem.WriteU32(c.SP + 0x10u, c.S0);
            pmem.WriteU32(c.SP + 0x14u, c.RA);
            c.S0 = c.A0;
            // RA is set to the return address a real call would load, so the callee sees the same
            // register state.
            c.RA = 0x801b06a8u;
            RLIB_PrimResetNext(c, m);
            // RLIB_PrimResetNext never writes S0, so S0 still holds the caller's A0 here.
            c.V1 = pmem.ReadU32(c.S0 + 0x0u);
            c.V0 = 0x8u;
            // The first record's byte 43 gets 8, and the second record's byte 43 gets 1.
            pmem.WriteU8(c.S0 + 43u, (byte)(c.V0 & 0xFFu));
            c.V0 = 0x1u;
            pmem.WriteU8(c.V1 + 43u, (byte)(c.V0 & 0xFFu));
            c.V1 = pmem.ReadU32(c.S0 + 0x0u);
            c.V0 = 0x2u;
            pmem.WriteU8(c.V1 + 7u, (byte)(c.V0 & 0xFFu));
            c.V1 = pmem.ReadU32(c.S0 + 0x0u);
            c.V0 = 0xau;
            pmem.WriteU16(c.V1 + 50u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = pmem.ReadU32(c.SP + 0x14u);
            c.S0 = pmem.ReadU32(c.SP + 0x10u);
            c.SP += 0x18u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B06E8(CpuContext c, IMemory m)
        {
            var pmem = (PSMemory)m;
            // The pointer is read before the first record is written.
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            c.A1 = 0x8u;
            pmem.WriteU8(c.A0 + 43u, (byte)(0x0u));
            // The value 8 in A1 is used for both halfword writes at offset 50, once in each
            // record.
            pmem.WriteU16(c.A0 + 50u, (ushort)(c.A1 & 0xFFFFu));
            pmem.WriteU8(c.V0 + 43u, (byte)(0x0u));
            c.V1 = pmem.ReadU32(c.A0 + 0x0u);
            c.V0 = 0x4u;
            pmem.WriteU8(c.V1 + 7u, (byte)(c.V0 & 0xFFu));
            c.V0 = pmem.ReadU32(c.A0 + 0x0u);
            pmem.WriteU16(c.V0 + 50u, (ushort)(c.A1 & 0xFFFFu));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_PrimDecreaseBrightness(CpuContext c, IMemory m)
        {
            var pmem = (PSMemory)m;
            c.A2 = 0x0u;
            // Processing starts at offset 4 of the record.
            c.A0 = c.A0 + 0x4u;
            c.T0 = 0x0u;
            // andi $a1, $a1, 0xff
            c.A1 = (c.A1 & 0xFFu);
            // LAB_801b07d8
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = c.A0;
                // A3 bounds the inner loop to three bytes per group.
                c.A3 = c.A0 + 0x3;
                // LAB_801b07dc
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = pmem.ReadU8(c.V1 + 0x0);
                    // The subtraction wraps as unsigned, so its signed view is negative when the
                    // amount is larger. For example, 10 - 16 gives -6, which is stored as 0. By
                    // contrast, 20 - 16 stores 4 and sets A2.
                    c.V0 = c.V0 - c.A1;
                    // bgez $v0, LAB_801b07f4
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0x0;
                    }
                    else
                    {
                        // LAB_801b07f4
                        c.A2 = c.A2 | 0x1;
                    }
                    // LAB_801b07f8
                    pmem.WriteU8(c.V1 + 0x0, (byte)(c.V0 & 0xFF));
                    c.V1 = c.V1 + 0x1;
                    c.V0 = (uint)(((int)c.V1 < (int)c.A3) ? 1 : 0);
                }
                while (c.V0 != 0);
                c.T0 = c.T0 + 0x1;
                // There are four groups, so the byte offsets are 4-6, 16-18, 28-30 and 40-42.
                c.V0 = (uint)(((int)c.T0 < 0x4) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 0xc;
            }
            while (true);
            // Three in-loop strides plus this one advance A0 by 48 bytes, so A0 ends at the
            // original address plus 52.
            c.A0 = c.A0 + 0xc;
            // The result is 1 if any byte was at least the amount, including one that became
            // exactly 0, and 0 otherwise. An amount of 0 therefore always returns 1.
            c.V0 = c.A2;
        }
    }
}
