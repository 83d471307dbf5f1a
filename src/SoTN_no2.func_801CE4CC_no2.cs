/*
 * Picks a numbered mode for the object whose pointer is stored at 0x80078000 - 15432 and passes it
 * to func_801CE1E8_no2. The choice uses a signed distance (the halfword at A0+2 minus a global
 * halfword, negated when the object's halfword at +20 is nonzero) and two func_801CE120_no2
 * probes. A distance below -16, or a probe returning nonzero, selects 10, 7 or 5 at once.
 * Otherwise distance bands and the current value at +44 choose among 5, 6, 7 and 8, and a byte
 * countdown at +142 gates mode 6.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_no2 {
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801CE4CC_no2(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        // Reserves a 32-byte frame and saves RA, S1 and S0, which are restored before returning;
        // S0 and S1 hold values across the calls below.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        // Counts the byte at +142 down by one per call and stops at zero, so it never wraps.
        c.V0 = mem.ReadU8(c.V1 + 142u);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU8(c.V1 + 142u);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.V1 + 142u, (byte)c.V0);
        }
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 2u);
        c.A1 = 2147942400u;
        c.A1 = mem.ReadU32(c.A1 - 15432u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13274u);
        c.A0 = mem.ReadU16(c.A1 + 20u);
        // Example: 120 at A0+2 and 100 globally give S1 = 20, or -20 when +20 is nonzero.
        if (c.A0 == 0) {
            c.S1 = c.V0 - c.V1;
        } else {
            c.S1 = c.V0 - c.V1;
            c.S1 = 0u - c.S1;
        }
        // Signed compare: S1 of -17 or lower selects mode 10 and skips both probes.
        c.V0 = ((int)c.S1 < -16) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = 1u;
            c.A0 = 10u;
            c.RA = 2149358432u;
            func_801CE1E8_no2(c, m);
        } else {
            c.V0 = 1u;
            // The probe base is object+1880 when the byte at +132 equals 1, else object+2444.
            c.V1 = mem.ReadU8(c.A1 + 132u);
            if (c.V1 != c.V0) {
                c.S0 = c.A1 + 2444u;
            } else {
                c.S0 = c.A1 + 2444u;
                c.S0 = c.A1 + 1880u;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.A1 = mem.ReadU16(c.V0 + 20u);
            c.A0 = c.S0;
            c.RA = 2149358484u;
            // The first probe passes the +20 halfword as A1; the second passes it with bit 0
            // flipped.
            func_801CE120_no2(c, m);
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.A0 = 7u;
                c.RA = 2149358500u;
                func_801CE1E8_no2(c, m);
            } else {
                c.A0 = c.S0;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 - 15432u);
                c.A1 = mem.ReadU16(c.V0 + 20u);
                c.A1 = c.A1 ^ 1u;
                c.RA = 2149358532u;
                func_801CE120_no2(c, m);
                if (c.V0 != 0) {
                    c.A0 = 5u;
                    c.RA = 2149358548u;
                    func_801CE1E8_no2(c, m);
                } else {
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 - 15432u);
                    c.V1 = mem.ReadU16(c.V0 + 44u);
                    c.V0 = 8u;
                    // While +44 is 8, the mode stays 8 down to S1 = 80; otherwise 8 needs S1 of
                    // 161 or more. Example: S1 = 100 gives 8 if +44 is 8, else 5.
                    if (c.V1 != c.V0) {
                        c.V0 = ((int)c.S1 < 80) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.S0 = 5u;
                        } else {
                            c.S0 = 5u;
                            c.S0 = 7u;
                        }
                        c.V0 = ((int)c.S1 < 161) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.S0 = 8u;
                        }
                    } else {
                        c.V0 = ((int)c.S1 < 80) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.S0 = 8u;
                        } else {
                            c.S0 = 8u;
                            c.S0 = 5u;
                        }
                    }
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 - 15432u);
                    c.V0 = mem.ReadU8(c.V1 + 142u);
                    // Mode 6 wins only when the countdown is zero and S1 is below 96. It then
                    // reloads the countdown to 3, so the next two calls cannot choose 6 again.
                    if (c.V0 != 0) {
                        c.V0 = ((int)c.S1 < 96) ? 1u : 0u;
                    } else {
                        c.V0 = ((int)c.S1 < 96) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = 3u;
                        } else {
                            c.V0 = 3u;
                            mem.WriteU8(c.V1 + 142u, (byte)c.V0);
                            c.S0 = 6u;
                        }
                    }
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 - 15432u);
                    c.V0 = mem.ReadU16(c.V0 + 44u);
                    // func_801CE1E8_no2 is called only when the chosen mode differs from the value
                    // at +44.
                    if (c.S0 != c.V0) {
                        c.A0 = c.S0;
                        c.RA = 2149358708u;
                        func_801CE1E8_no2(c, m);
                    }
                    // +44 is reread after that call; when it reads 7 and the chosen mode was 5,
                    // the halfword at +176 is set to 1.
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU32(c.A0 - 15432u);
                    c.V1 = mem.ReadU16(c.A0 + 44u);
                    c.V0 = 7u;
                    if (c.V1 == c.V0) {
                        c.V0 = 5u;
                        if (c.S0 == c.V0) {
                            c.V0 = 1u;
                            mem.WriteU16(c.A0 + 176u, (ushort)c.V0);
                        }
                    }
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }
}
