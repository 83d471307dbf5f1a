/*
 * Walks and edits linked records in emulated memory, where the 32-bit word at offset 0 of each
 * record holds the address of the next record. Arguments and results pass through CpuContext
 * registers (A0 record address, A1 count or amount, V0 result), and every memory access goes
 * through PSMemory. The byte at 0x2B is a flag that the toggle propagates along the chain and
 * mirrors into bit 0x8 of the halfword at 0x32. BO3_UnkPolyFunc2 first calls BO3_PrimResetNext to
 * clear the following record, then writes new values into both records, while func_801B1F2C writes
 * similar fields without clearing. Interrupts.Poll runs inside every loop iteration.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_PrimToggleVisibility(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = p.ReadU8(c.A0 + 0x2Bu);
            // SP is lowered by 8 and raised again on both return paths, so the caller sees it
            // unchanged.
            c.SP = c.SP - 0x8u;
            // Toggles the head record's flag: zero becomes 1, and any other value becomes 0.
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                p.WriteU8(c.A0 + 0x2Bu, (byte)c.V0);
            }
            else
            {
                p.WriteU8(c.A0 + 0x2Bu, (byte)0x0u);
            }
            // A count that is zero or negative as a signed value skips the walk and returns the
            // head address in V0, with V1 = 0.
            if ((int)(c.A1) <= 0) { c.V1 = 0u; }
            else
            {
                c.V1 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU8(c.A0 + 0x2Bu);
                    // A zero flag gives A2 = 1 and sets bit 0x8 at 0x32, while a nonzero flag
                    // gives A2 = 0 and clears that bit. A2 is then stored as the next record's
                    // flag, so the flags alternate down the chain.
                    if (c.V0 == 0u)
                    {
                        c.A2 = 1u;
                        c.V0 = p.ReadU16(c.A0 + 0x32u);
                        c.V0 = c.V0 | 0x8u;
                    }
                    else
                    {
                        c.A2 = 0u; c.V0 = p.ReadU16(c.A0 + 0x32u); c.V0 = c.V0 & 0xFFF7u;
                    }
                    p.WriteU16(c.A0 + 0x32u, (ushort)c.V0);
                    // Follows the link. A null link ends the walk early, with V0 = 0 and V1
                    // counting the records processed.
                    c.A0 = p.ReadU32(c.A0);
                    if (c.A0 == 0u)
                    {
                        c.V1 = c.V1 + 1u;
                        Interrupts.Poll(c, m);
                        c.V0 = 0u;
                        c.SP = c.SP + 0x8u;
                        return;
                    }
                    c.V1 = c.V1 + 1u;
                    // Example with count 2 and head flag 0: the head flag becomes 1, so its bit
                    // clears and the second record gets flag 0. That record then gets its bit set,
                    // V1 reaches 2 and the loop stops, and the third record gets flag 1.
                    c.V0 = (int)(c.V1) < (int)(c.A1) ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    p.WriteU8(c.A0 + 0x2Bu, (byte)c.A2);
                }
                // Even when the count runs out, the record after the last processed one receives
                // its flag, and that record's address is returned in V0.
                p.WriteU8(c.A0 + 0x2Bu, (byte)c.A2);
            }
            c.V0 = c.A0;
            c.SP = c.SP + 0x8u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_PrimResetNext(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // Zeroes bytes 0x13, 0x1F and 0x2B of the record at A0, then zeroes halfwords 0x8 to
            // 0x22 and bytes 0x24, 0x25, 0x28 and 0x2A of the record its link points to.
            c.V0 = p.ReadU32(c.A0);
            p.WriteU8(c.A0 + 0x13u, (byte)0x0u);
            p.WriteU8(c.A0 + 0x1Fu, (byte)0x0u);
            p.WriteU8(c.A0 + 0x2Bu, (byte)0x0u);
            p.WriteU16(c.V0 + 0x14u, (ushort)0x0u);
            // The link is reloaded before each store, so a store that changes the link word makes
            // the later stores follow the new address.
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0x16u, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0xAu, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0x8u, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0xEu, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0xCu, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0x12u, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0x10u, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0x18u, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0x1Au, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0x1Cu, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0x1Eu, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU8(c.V0 + 0x24u, (byte)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU8(c.V0 + 0x25u, (byte)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU8(c.V0 + 0x28u, (byte)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU8(c.V0 + 0x2Au, (byte)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0x20u, (ushort)0x0u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0x22u, (ushort)0x0u);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_UnkPolyFunc2(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // S0 and RA are saved in a 0x18-byte frame, so the record address kept in S0 survives
            // the call and both registers are restored before returning.
            c.SP = c.SP - 0x18u; p.WriteU32(c.SP + 0x10u, c.S0); p.WriteU32(c.SP + 0x14u, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801B1EECu;
            BO3_PrimResetNext(c, m);
            c.V1 = p.ReadU32(c.S0);
            c.V0 = 0x8u;
            // After the reset, this record's flag becomes 8, and the next record gets flag 1, byte
            // 0x7 = 2 and halfword 0x32 = 0xA.
            p.WriteU8(c.S0 + 0x2Bu, (byte)0x8u);
            c.V0 = 0x1u;
            p.WriteU8(c.V1 + 0x2Bu, (byte)0x1u);
            c.V1 = p.ReadU32(c.S0);
            c.V0 = 0x2u;
            p.WriteU8(c.V1 + 0x7u, (byte)0x2u);
            c.V1 = p.ReadU32(c.S0);
            c.V0 = 0xAu;
            p.WriteU16(c.V1 + 0x32u, (ushort)0xAu);
            c.RA = p.ReadU32(c.SP + 0x14u);
            c.S0 = p.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x18u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1F2C(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // No reset runs first, so only the next record's flag (0), byte 0x7 (4) and halfword
            // 0x32 (8) change there. A1 is left holding 8.
            c.V0 = p.ReadU32(c.A0);
            c.A1 = 0x8u;
            p.WriteU8(c.A0 + 0x2Bu, (byte)0x0u);
            p.WriteU16(c.A0 + 0x32u, (ushort)0x8u);
            p.WriteU8(c.V0 + 0x2Bu, (byte)0x0u);
            c.V1 = p.ReadU32(c.A0);
            c.V0 = 0x4u;
            p.WriteU8(c.V1 + 0x7u, (byte)0x4u);
            c.V0 = p.ReadU32(c.A0);
            p.WriteU16(c.V0 + 0x32u, (ushort)0x8u);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_PrimDecreaseBrightness(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // A2 records whether any byte stayed non-negative after the subtraction, and it is
            // returned in V0.
            c.A2 = 0u;
            // Processes four groups of three bytes, starting at offset 4 with a stride of 0xC:
            // 0x4–0x6, 0x10–0x12, 0x1C–0x1E and 0x28–0x2A.
            c.A0 = c.A0 + 0x4u;
            c.T0 = 0u;
            // Only the low byte of A1 is used as the amount.
            c.A1 = c.A1 & 0xFFu;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = c.A0;
                c.A3 = c.A0 + 0x3u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU8(c.V1);
                    c.V0 = c.V0 - c.A1;
                    // The test is signed. For example, 5 minus 8 gives -3, which is stored as 0
                    // without setting A2, while 8 minus 8 gives 0, which still sets A2.
                    if ((int)(c.V0) < 0)
                    {
                        c.V0 = 0u;
                    }
                    else
                    {
                        c.A2 = c.A2 | 0x1u;
                    }
                    p.WriteU8(c.V1, (byte)c.V0);
                    c.V1 = c.V1 + 1u;
                    c.V0 = (int)(c.V1) < (int)(c.A3) ? 1u : 0u;
                } while (c.V0 != 0u);
                c.T0 = c.T0 + 1u;
                c.V0 = (int)(c.T0) < 4 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 = c.A0 + 0xCu;
            }
            // A0 finishes 0x34 bytes past its original value.
            c.A0 = c.A0 + 0xCu;
            c.V0 = c.A2;
        }
    }
}
