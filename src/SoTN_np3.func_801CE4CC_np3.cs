/*
 * Picks a numbered value for the halfword at offset 44 of the object whose address is the word at
 * 0x80070000 - 15432, and hands any new choice to func_801CE1E8_np3. The choice comes from a
 * signed difference between two halfwords, two checks through func_801CE120_np3, and a countdown
 * byte at offset 142. Every exit path goes through label L, which restores the saved registers.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_np3 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CE4CC_np3(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = _m.ReadU32(c.V1 - 15432);
        // A 32-byte frame holds RA, S1 and S0, so S1 and S0 can carry values across the calls
        // below.
        c.SP -= 32;
        _m.WriteU32(c.SP + 24, c.RA);
        _m.WriteU32(c.SP + 20, c.S1);
        _m.WriteU32(c.SP + 16, c.S0);
        // The byte at offset 142 counts down by one per call while nonzero and then stays at zero.
        c.V0 = _m.ReadU8(c.V1 + 142);
        if ((c.V0 != 0) ^ true) {

        }
        else {
            c.V0 = _m.ReadU8(c.V1 + 142);
            c.V0 -= 1;
            _m.WriteU8(c.V1 + 142, (byte)(c.V0));
        }
        // Both halfwords are sign-extended so their difference is signed.
        c.V0 = (uint)(int)(short)_m.ReadU16(c.A0 + 2);
        c.A1 = 0x80070000;
        c.A1 = _m.ReadU32(c.A1 - 15432);
        c.V1 = 0x80070000;
        c.V1 = (uint)(int)(short)_m.ReadU16(c.V1 + 13274);
        c.A0 = _m.ReadU16(c.A1 + 20);
        // A nonzero halfword at offset 20 negates the difference. For example, 100 at A0+2, 130 in
        // the global and a zero flag give S1 = -30, which is below -16, so value 10 is chosen.
        if (c.A0 != 0) {
            c.S1 = c.V0 - c.V1;
            c.S1 = 0 - c.S1;
        }
        else {
            c.S1 = c.V0 - c.V1;
        }
        c.V0 = (((int)c.S1) < -16) ? 1U : 0;
        if ((c.V0 != 0) ^ true) {
            c.V0 = 1;
        }
        else {
            c.V0 = 1;
            c.A0 = 10;
            c.RA = 0x801CE540;
            func_801CE1E8_np3(c, m);
            goto L;
        }
        // If the byte at offset 132 equals 1, the block at offset 1880 is used, otherwise the one
        // at 2444. Both func_801CE120_np3 calls receive this same pointer.
        c.V1 = _m.ReadU8(c.A1 + 132);
        if (c.V1 != c.V0) {
            c.S0 = c.A1 + 2444;
        }
        else {
            c.S0 = c.A1 + 2444;
            c.S0 = c.A1 + 1880;
        }
        c.V0 = 0x80070000;
        c.V0 = _m.ReadU32(c.V0 - 15432);
        c.A1 = _m.ReadU16(c.V0 + 20);
        c.A0 = c.S0;
        c.RA = 0x801CE574;
        // If this check, made with the offset-20 flag, returns nonzero, value 7 is chosen and the
        // function exits.
        func_801CE120_np3(c, m);
        if (c.V0 == 0) {
            c.A0 = c.S0;
        }
        else {
            c.A0 = c.S0;
            c.A0 = 7;
            c.RA = 0x801CE584;
            func_801CE1E8_np3(c, m);
            goto L;
        }
        c.V0 = 0x80070000;
        c.V0 = _m.ReadU32(c.V0 - 15432);
        c.A1 = _m.ReadU16(c.V0 + 20);
        // The second check uses the flipped flag; a nonzero result picks 5 and skips the distance
        // logic.
        c.A1 ^= 1;
        c.RA = 0x801CE5A4;
        func_801CE120_np3(c, m);
        if (c.V0 != 0) {
            c.A0 = 5;
            c.RA = 0x801CE5B4;
            func_801CE1E8_np3(c, m);
        }
        else {
            c.V0 = 0x80070000;
            c.V0 = _m.ReadU32(c.V0 - 15432);
            c.V1 = _m.ReadU16(c.V0 + 44);
            c.V0 = 8;
            // When the current value is already 8, it becomes 5 below 80 and otherwise stays 8,
            // bypassing the 161 bound.
            if (c.V1 == c.V0) {
                c.V0 = (((int)c.S1) < 80) ? 1U : 0;
                if ((c.V0 != 0) ^ true) {
                    c.S0 = 8;
                    goto L0;
                }
                c.S0 = 8;
                c.S0 = 5;
                goto L0;
            }
            // Otherwise S1 below 80 picks 7, 80 to 160 picks 5, and 161 or more picks 8; for
            // example, S1 = 120 gives 5.
            c.V0 = (((int)c.S1) < 80) ? 1U : 0;
            if (c.V0 == 0) {
                c.S0 = 5;
            }
            else {
                c.S0 = 5;
                c.S0 = 7;
            }
            c.V0 = (((int)c.S1) < 161) ? 1U : 0;
            if (c.V0 == 0) {
                c.S0 = 8;
            }
L0:;
            c.V1 = 0x80070000;
            c.V1 = _m.ReadU32(c.V1 - 15432);
            c.V0 = _m.ReadU8(c.V1 + 142);
            // Only when the countdown has reached zero and S1 is below 96 does the choice become
            // 6, and the countdown restarts at 3.
            if (c.V0 != 0) {
                c.V0 = (((int)c.S1) < 96) ? 1U : 0;
            }
            else {
                c.V0 = (((int)c.S1) < 96) ? 1U : 0;
                if ((c.V0 != 0) ^ true) {
                    c.V0 = 3;
                }
                else {
                    c.V0 = 3;
                    _m.WriteU8(c.V1 + 142, (byte)(c.V0));
                    c.S0 = 6;
                }
            }
            c.V0 = 0x80070000;
            c.V0 = _m.ReadU32(c.V0 - 15432);
            c.V0 = _m.ReadU16(c.V0 + 44);
            // func_801CE1E8_np3 is called only when the choice differs from the current value.
            if (c.S0 != c.V0) {
                c.A0 = c.S0;
                c.RA = 0x801CE654;
                func_801CE1E8_np3(c, m);
            }
            c.A0 = 0x80070000;
            c.A0 = _m.ReadU32(c.A0 - 15432);
            // Offset 44 is read again after any call. The halfword at offset 176 is set to 1 only
            // when it reads 7 and the choice was 5.
            c.V1 = _m.ReadU16(c.A0 + 44);
            c.V0 = 7;
            if (c.V1 == c.V0) {
                c.V0 = 5;
                if (c.S0 == c.V0) {
                    c.V0 = 1;
                    _m.WriteU16(c.A0 + 176, (ushort)(c.V0));
                }
            }
        }
L:;
        c.RA = _m.ReadU32(c.SP + 24);
        c.S1 = _m.ReadU32(c.SP + 20);
        c.S0 = _m.ReadU32(c.SP + 16);
        c.SP += 32;
    }
}
