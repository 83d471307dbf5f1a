/*
 * Works on records in emulated memory, each with a 32-bit link to a following record at offset 0,
 * a byte flag at offset 43 and a halfword at offset 50. Every routine takes the record address in
 * A0 and a second argument in A1, and returns any result in V0 through the shared CpuContext.
 * BO1_PrimToggleVisibility flips the first record's flag, then walks up to A1 records, setting
 * each halfword's 0x8 bit and the next record's flag from the current flag. func_801B0D68_bo1 runs
 * BO1_PrimResetNext before writing its own values, because the reset zeroes fields of the linked
 * record. func_801B0DBC writes the same kinds of fields directly, and func_801B0DE8_bo1 lowers
 * twelve bytes inside one record, stopping each at zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_bo1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_PrimToggleVisibility(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            // Flips the first record's flag: zero becomes 1 and any nonzero value becomes 0. Both
            // paths lower SP by 8, and SP is restored before return.
            c.V0 = a.ReadU8(c.A0 + 43u);
            if (c.V0 == 0u) {
                c.SP = c.SP - 8u;
                goto L_801B0D30;
            }
            c.SP = c.SP - 8u;
            a.WriteU8(c.A0 + 43u, (byte)0x0u);
            goto L_801B0DA0;
        L_801B0D18:
            Interrupts.Poll(c, m);
            c.V0 = 0x0u;
            goto L_801B0DB4;
        L_801B0D30:
            c.V0 = 0x1u;
            a.WriteU8(c.A0 + 43u, (byte)c.V0);
        L_801B0DA0:
            if ((int)c.A1 <= 0) {
                c.V1 = 0x0u;
            } else {
                c.V1 = 0x0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // A zero flag sets bit 0x8 of the record's halfword at 50 and gives the next
                    // record flag 1. A nonzero flag clears that bit (65527 is the mask 0xFFF7) and
                    // gives the next record flag 0. Flags therefore alternate along the chain: a
                    // first flag flipped to 1 gives bit clear, then 0 with bit set, then 1 with
                    // bit clear.
                    c.V0 = a.ReadU8(c.A0 + 43u);
                    if (c.V0 == 0u) {
                        c.A2 = 0x0u;
                    } else {
                        c.A2 = 0x0u;
                        c.V0 = a.ReadU16(c.A0 + 50u);
                        c.V0 = c.V0 & 65527u;
                        goto L_801B0E08;
                    }
                    c.V0 = a.ReadU16(c.A0 + 50u);
                    c.A2 = 0x1u;
                    c.V0 = c.V0 | 0x8u;
                L_801B0E08:
                    a.WriteU16(c.A0 + 50u, (ushort)c.V0);
                    // Follows the link. A null link ends the walk early, and the routine returns 0
                    // in V0 without writing through it.
                    c.A0 = a.ReadU32(c.A0 + 0u);
                    if (c.A0 == 0u) {
                        c.V1 = c.V1 + 1u;
                        goto L_801B0D18;
                    }
                    c.V1 = c.V1 + 1u;
                    // Stops after A1 records. The record after the last one processed still gets
                    // the computed flag, and its address is returned. Example: with A1=2 over
                    // R1→R2→R3, the halfwords of R1 and R2 are updated, R3's flag is set, and V0
                    // returns R3.
                    c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    a.WriteU8(c.A0 + 43u, (byte)c.A2);
                }
                a.WriteU8(c.A0 + 43u, (byte)c.A2);
            }
            c.V0 = c.A0;
        L_801B0DB4:
            c.SP = c.SP + 8u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_PrimResetNext(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            // The link at offset 0 is used without a check, so it must point at a record. The
            // record's own bytes at 19, 31 and 43 are cleared. Then eighteen fields of the linked
            // record are zeroed: the halfwords at every even offset from 8 to 34, and the bytes at
            // 36, 37, 40 and 42.
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU8(c.A0 + 19u, (byte)0x0u);
            a.WriteU8(c.A0 + 31u, (byte)0x0u);
            a.WriteU8(c.A0 + 43u, (byte)0x0u);
            a.WriteU16(c.V0 + 20u, (ushort)0x0u);
            // The link is reloaded before each write, so every field is reached through the
            // current value at offset 0.
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 22u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 10u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 8u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 14u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 12u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 18u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 16u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 24u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 26u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 28u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 30u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU8(c.V0 + 36u, (byte)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU8(c.V0 + 37u, (byte)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU8(c.V0 + 40u, (byte)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU8(c.V0 + 42u, (byte)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 32u, (ushort)0x0u);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 34u, (ushort)0x0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0D68_bo1(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            // Saves S0 and RA in a 24-byte frame. S0 holds the record address across the call,
            // since BO1_PrimResetNext changes only V0 and memory.
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            a.WriteU32(c.SP + 20u, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801B0D7Cu;
            BO1_PrimResetNext(c, m);
            // After the reset, this record's flag becomes 8. The linked record gets flag 1, byte 7
            // set to 2, and halfword 50 set to 10.
            c.V1 = a.ReadU32(c.S0 + 0u);
            c.V0 = 0x8u;
            a.WriteU8(c.S0 + 43u, (byte)c.V0);
            c.V0 = 0x1u;
            a.WriteU8(c.V1 + 43u, (byte)c.V0);
            c.V1 = a.ReadU32(c.S0 + 0u);
            c.V0 = 0x2u;
            a.WriteU8(c.V1 + 7u, (byte)c.V0);
            c.V1 = a.ReadU32(c.S0 + 0u);
            c.V0 = 0xAu;
            a.WriteU16(c.V1 + 50u, (ushort)c.V0);
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0DBC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            // Clears this record's flag and sets its halfword 50 to 8. The linked record gets flag
            // 0, byte 7 set to 4, and halfword 50 set to 8; A1 is left holding 8.
            c.V0 = a.ReadU32(c.A0 + 0u);
            c.A1 = 0x8u;
            a.WriteU8(c.A0 + 43u, (byte)0x0u);
            a.WriteU16(c.A0 + 50u, (ushort)c.A1);
            a.WriteU8(c.V0 + 43u, (byte)0x0u);
            c.V1 = a.ReadU32(c.A0 + 0u);
            c.V0 = 0x4u;
            a.WriteU8(c.V1 + 7u, (byte)c.V0);
            c.V0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.V0 + 50u, (ushort)c.A1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0DE8_bo1(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            // A2 collects the result, T0 counts four groups, and A1 is cut to its low byte. The
            // groups of three bytes start at offsets 4, 16, 28 and 40.
            c.A2 = 0x0u;
            c.A0 = c.A0 + 4u;
            c.T0 = 0x0u;
            c.A1 = c.A1 & 255u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = c.A0 + 0u;
                c.A3 = c.A0 + 3u;
                do {
                    Interrupts.Poll(c, m);
                    // Subtracts A1 from each byte and clamps negative results to 0. Any byte that
                    // was at least A1 sets the result to 1. Example: with A1=3, 10 becomes 7 and
                    // sets the result, while 2 becomes 0 and leaves it unchanged. With A1=0 the
                    // bytes stay the same and the result is 1.
                    c.V0 = a.ReadU8(c.V1 + 0u);
                    c.V0 = c.V0 - c.A1;
                    if ((int)c.V0 < 0) {
                        c.V0 = 0x0u;
                    } else {
                        c.A2 = c.A2 | 0x1u;
                    }
                    a.WriteU8(c.V1 + 0u, (byte)c.V0);
                    c.V1 = c.V1 + 1u;
                    c.V0 = ((int)c.V1 < (int)c.A3) ? 1u : 0u;
                } while (c.V0 != 0u);
                c.T0 = c.T0 + 1u;
                c.V0 = ((int)c.T0 < 4) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.A0 + 12u;
            }
            // A0 ends 52 bytes past its input. V0 is 1 if any byte was at least A1, otherwise 0.
            c.A0 = c.A0 + 12u;
            c.V0 = c.A2;
        }
    }
}
