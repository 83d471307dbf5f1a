/*
 * Routines for a singly linked chain of records in emulated memory, where the first word of each
 * record holds the address of the next and zero ends the chain. Each method takes its arguments in
 * A0 and A1 of the shared CpuContext, returns its result in V0, and reaches memory through the
 * PSMemory cast of m. The toggle walks the chain, alternating a byte flag at +0x2B and bit 0x8 of
 * the halfword at +0x32. The reset and setup routines clear or load fields of the record linked
 * from A0. The brightness routine lowers twelve bytes toward zero.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rbo2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_PrimToggleVisibility(CpuContext c, IMemory m) {
        PSMemory psmem = (PSMemory)(object)m;
        // Inverts the first record's flag at +0x2B: zero becomes 1 and any nonzero value becomes
        // 0.
        c.V0 = psmem.ReadU8(c.A0 + 0x2B);
        c.SP = c.SP - 0x8;
        if (c.V0 == 0) {
            c.V0 = 0x1;
            psmem.WriteU8(c.A0 + 0x2B, (byte)c.V0);
        } else {
            psmem.WriteU8(c.A0 + 0x2B, (byte)0);
        }
        c.V1 = 0x0;
        // Signed test, so a zero or negative count skips the walk and V0 returns the unchanged A0.
        if ((int)c.A1 > 0) {
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = psmem.ReadU8(c.A0 + 0x2B);
                c.A2 = 0x0;
                // A clear flag sets bit 0x8 and makes A2 = 1, so the next record receives the
                // opposite flag. Example with count 2 and a first flag of 0: the toggle sets it to
                // 1, so record 0 clears bit 0x8. Record 1 then gets flag 0 and has its bit set.
                // Record 2 gets flag 1, and record 2 is returned.
                if (c.V0 == 0) {
                    c.V0 = psmem.ReadU16(c.A0 + 0x32);
                    c.A2 = 0x1;
                    c.V0 = c.V0 | 0x8;
                } else {
                    c.V0 = psmem.ReadU16(c.A0 + 0x32);
                    c.V0 = c.V0 & 0xFFF7;
                }
                psmem.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                c.A0 = psmem.ReadU32(c.A0);
                c.V1 = c.V1 + 1;
                // Reaching the end of the chain returns 0 in V0 instead of a record address.
                if (c.A0 == 0) {
                    Interrupts.Poll(c, m);
                    c.V0 = 0x0;
                    c.SP = c.SP + 0x8;
                    return;
                }
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                // The flag is written to the next record even on the final pass, so one record
                // beyond the count receives a flag.
                psmem.WriteU8(c.A0 + 0x2B, (byte)c.A2);
                if (c.V0 == 0) break;
            }
        }
        c.V0 = c.A0;
        c.SP = c.SP + 0x8;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_PrimResetNext(CpuContext c, IMemory m) {
        PSMemory psmem = (PSMemory)(object)m;
        // The link at A0 is used without a zero check, so callers must pass a record whose next
        // pointer is set. The link is reloaded before each write.
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU8(c.A0 + 0x13, (byte)0);
        psmem.WriteU8(c.A0 + 0x1F, (byte)0);
        psmem.WriteU8(c.A0 + 0x2B, (byte)0);
        psmem.WriteU16(c.V0 + 0x14, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0x16, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0xA, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0x8, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0xE, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0xC, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0x12, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0x10, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0x18, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0x1A, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0x1C, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0x1E, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU8(c.V0 + 0x24, (byte)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU8(c.V0 + 0x25, (byte)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU8(c.V0 + 0x28, (byte)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU8(c.V0 + 0x2A, (byte)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0x20, (ushort)0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0x22, (ushort)0);
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_UnkPolyFunc2(CpuContext c, IMemory m) {
        PSMemory psmem = (PSMemory)(object)m;
        c.SP = c.SP - 0x18;
        psmem.WriteU32(c.SP + 0x10, c.S0);
        psmem.WriteU32(c.SP + 0x14, c.RA);
        // A0 is kept in the saved S0 because it is needed after the call.
        c.S0 = c.A0;
        c.RA = 0x801ad25c;
        RBO2_PrimResetNext(c, m);
        c.V1 = psmem.ReadU32(c.S0);
        c.V0 = 0x8;
        // After the reset, loads fixed values: 8 in this record's flag, and 1, 2 and 0xA into the
        // next record's +0x2B, +0x7 and +0x32.
        psmem.WriteU8(c.S0 + 0x2B, (byte)c.V0);
        c.V0 = 0x1;
        psmem.WriteU8(c.V1 + 0x2B, (byte)c.V0);
        c.V1 = psmem.ReadU32(c.S0);
        c.V0 = 0x2;
        psmem.WriteU8(c.V1 + 0x7, (byte)c.V0);
        c.V1 = psmem.ReadU32(c.S0);
        c.V0 = 0xA;
        psmem.WriteU16(c.V1 + 0x32, (ushort)c.V0);
        c.RA = psmem.ReadU32(c.SP + 0x14);
        c.S0 = psmem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AD29C(CpuContext c, IMemory m) {
        PSMemory psmem = (PSMemory)(object)m;
        // Unlike RBO2_UnkPolyFunc2 there is no reset. Both records get 8 at +0x32 and flag 0, and
        // the next record's +0x7 is set to 4.
        c.V0 = psmem.ReadU32(c.A0);
        c.A1 = 0x8;
        psmem.WriteU8(c.A0 + 0x2B, (byte)0x0);
        psmem.WriteU16(c.A0 + 0x32, (ushort)c.A1);
        psmem.WriteU8(c.V0 + 0x2B, (byte)0x0);
        c.V1 = psmem.ReadU32(c.A0);
        c.V0 = 0x4;
        psmem.WriteU8(c.V1 + 0x7, (byte)c.V0);
        c.V0 = psmem.ReadU32(c.A0);
        psmem.WriteU16(c.V0 + 0x32, (ushort)c.A1);
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_PrimDecreaseBrightness(CpuContext c, IMemory m) {
        PSMemory psmem = (PSMemory)(object)m;
        c.A2 = 0x0;
        // Four groups of three bytes, starting at +0x4 and spaced 0xC apart (+0x4, +0x10, +0x1C,
        // +0x28).
        c.A0 = c.A0 + 0x4;
        c.T0 = 0x0;
        c.A1 = c.A1 & 0xFF;
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = c.A0;
            c.A3 = c.A0 + 0x3;
            do {
                Interrupts.Poll(c, m);
                c.V0 = psmem.ReadU8(c.V1);
                c.V0 = c.V0 - c.A1;
                // The signed test clamps underflow to zero. Example: 0x10 minus 0x18 gives -8,
                // which is stored as 0. 0x30 minus 0x18 gives 0x18 and sets A2.
                if ((int)c.V0 < 0) {
                    c.V0 = 0x0;
                } else {
                    c.A2 = c.A2 | 0x1;
                }
                psmem.WriteU8(c.V1, (byte)c.V0);
                c.V1 = c.V1 + 0x1;
                c.V0 = ((int)c.V1 < (int)c.A3) ? 1u : 0u;
            } while (c.V0 != 0);
            c.T0 = c.T0 + 0x1;
            c.V0 = ((int)c.T0 < 0x4) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 0xC;
        }
        c.A0 = c.A0 + 0xC;
        // Returns 1 if any of the twelve bytes was at least the amount before the subtraction,
        // otherwise 0.
        c.V0 = c.A2;
        return;
    }

}
