/*
 * Runs one step of a small state machine whose step number comes in through A0 and whose next step
 * goes back in V0, acting on the structure whose address is stored in the word at 0x80070000 -
 * 0x3C48. Step 0 sets up fields in that structure and then animates; step 1 only animates; step 2
 * clears fields and returns 0xFF. Other steps return unchanged. S0, S1 and RA are kept on the
 * stack frame across the call to AnimateEntity_st0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_st0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AC458(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32;
        // Shifting left then arithmetically right by 16 keeps only the low halfword as a signed
        // step, so 0x0001FFFF becomes -1.
        c.A0 = c.A0 << 16;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = (uint)((int)c.A0 >> 16);
        c.V0 = 0x00000001;
        a.WriteU32(c.SP + 24, c.RA);
        bool animate = false;
        bool reset = false;
        if (c.S0 == c.V0) {
            a.WriteU32(c.SP + 20, c.S1);
            animate = true;
        } else {
            a.WriteU32(c.SP + 20, c.S1);
            // Negative steps also take this branch and are returned as they are.
            c.V0 = (uint)((int)c.S0 < 0x00000002 ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = 0x00000002;
                if (c.S0 == 0) {
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 - 0x3C48);
                    c.S0 = 0x00000001;
                    c.A1 = a.ReadU16(c.V0 + 0x00000002);
                    c.A0 = a.ReadU16(c.V0 + 0x00000006);
                    a.WriteU8(c.V0 + 0x000000D5, (byte)c.V1);
                    c.V1 = 0x00000600;
                    a.WriteU16(c.V0 + 0x000000D8, (ushort)c.V1);
                    c.V1 = 0x00000002;
                    a.WriteU16(c.V0 + 0x0000010C, (ushort)0);
                    a.WriteU16(c.V0 + 0x0000010E, (ushort)0);
                    a.WriteU16(c.V0 + 0x000000E8, (ushort)c.V1);
                    // The halfword at +6 plus 16 goes to +0xC2, so 0x0050 becomes 0x0060.
                    c.A0 = c.A0 + 0x00000010;
                    a.WriteU16(c.V0 + 0x000000BE, (ushort)c.A1);
                    a.WriteU16(c.V0 + 0x000000C2, (ushort)c.A0);
                    animate = true;
                } else {
                    c.V0 = c.S0;
                }
            } else {
                c.V0 = 0x00000002;
                if (c.S0 == c.V0) {
                    c.V0 = 0x00000001;
                    reset = true;
                } else {
                    c.V0 = 0x00000001;
                    // Steps above 2 return unchanged with nothing written.
                    c.V0 = c.S0;
                }
            }
        }
        if (animate) {
            c.S1 = 0x80070000;
            c.S1 = a.ReadU32(c.S1 - 0x3C48);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x00000964;
            c.A1 = c.S1 + 0x000000BC;
            c.RA = 0x801AC4FC;
            // A zero result from AnimateEntity_st0 moves the step on by one, so step 0 can return
            // 2 in a single call.
            AnimateEntity_st0(c, m);
            if (c.V0 == 0) {
                c.S0 = c.S0 + 1;
            }
            // This 32-bit read covers both halfwords at +0x10C and +0x10E, so byte +0xA0 is set to
            // 1 only when they read as 6 and 0.
            c.V1 = a.ReadU32(c.S1 + 0x0000010C);
            c.V0 = 0x00000006;
            if (c.V1 != c.V0) {
                c.V0 = c.S0;
            } else {
                c.V0 = c.S0;
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 - 0x3C48);
                c.V0 = 0x00000001;
                a.WriteU8(c.V1 + 0x000000A0, (byte)c.V0);
                c.V0 = c.S0;
            }
        }
        if (reset) {
            c.S0 = 0x000000FF;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 0x3C48);
            a.WriteU16(c.V1 + 0x00000112, (ushort)0);
            a.WriteU8(c.V1 + 0x000000D5, (byte)0);
            // V0 still holds 1 from the branch above, so +0xE8 gets 1.
            a.WriteU16(c.V1 + 0x000000E8, (ushort)c.V0);
            c.V0 = c.S0;
        }
        // RA is reloaded from the stack because the call above overwrote it.
        c.RA = a.ReadU32(c.SP + 0x00000018);
        c.S1 = a.ReadU32(c.SP + 0x00000014);
        c.S0 = a.ReadU32(c.SP + 0x00000010);
        c.SP = c.SP + 0x00000020;
    }
}
