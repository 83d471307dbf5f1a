using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_dra {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MenuDrawLine(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        PSMemory mem = (PSMemory) m;
        c.SP -= 56;
        mem.WriteU32(c.SP + 32, c.S4);
        c.S4 = c.A0;
        mem.WriteU32(c.SP + 36, c.S5);
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 40, c.S6);
        c.S6 = c.A2;
        mem.WriteU32(c.SP + 44, c.S7);
        c.S7 = c.A3;
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15492);
        c.V1 = 2148073472;
        c.V1 = mem.ReadU32(c.V1 + 31036);
        c.A1 = 65536;
        mem.WriteU32(c.SP + 20, c.S1);
        // The fifth argument is read from the caller's stack slot, 56 + 16 above the lowered SP.
        c.S1 = mem.ReadU32(c.SP + 72);
        c.A1 = c.A1 | 1012;
        mem.WriteU32(c.SP + 48, c.RA);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        c.S3 = c.A0 + 1140;
        // The primitive slot is counter*20 + 66548 from the base; the counter is bumped after
        // AddPrim, so each call takes a fresh 20-byte slot.
        c.V0 = unchecked(c.V1 << 2);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.A1);
        // With S1 zero the depth index is 128. Otherwise it is 4 past a signed short from a
        // 30-byte table entry at index S1-1.
        if (c.S1 == 0) {
            c.S0 = unchecked(c.V0 + c.A0);
            c.S2 = 128;
        } else {
            c.S0 = unchecked(c.V0 + c.A0);
            c.V0 = c.S1 - 1;
            c.V1 = unchecked(c.V0 << 4);
            c.V1 = unchecked(c.V1 - c.V0);
            c.V1 = unchecked(c.V1 << 1);
            c.At = 2148728832;
            c.At = unchecked(c.At + c.V1);
            c.V0 = (uint) (short) mem.ReadU16(c.At + 30260);
            c.S2 = unchecked(c.V0 + 4);
        }
        c.A0 = c.S0;
        c.A1 = 0;
        c.RA = 2148502844;
        SoTN_main.SetSemiTrans(c, m);
        c.A0 = c.S0;
        c.A1 = 1;
        c.RA = 2148502856;
        SoTN_main.SetShadeTex(c, m);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 13928);
        c.V0 = c.V0 & 32;
        // This gives a 0-31 triangle wave: rising while bit 5 is set, falling otherwise.
        if (c.V0 == 0) {
            c.V1 = 31;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU8(c.V0 - 13928);
            c.V0 = c.V0 & 31;
            c.V0 = unchecked(c.V1 - c.V0);
        } else {
            c.V1 = 31;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU8(c.V0 - 13928);
            c.V0 = c.V0 & 31;
        }
        c.V0 = c.V0 & 255;
        c.V0 = unchecked(c.V0 << 2);
        if (c.S1 == 0) {
            // Times 4 minus 128 gives bytes 128..252 (0→128, 31→252). A nonzero S1 overrides this
            // with a steady 255.
            c.V0 = unchecked(c.V0 - 128);
        } else {
            c.V0 = unchecked(c.V0 - 128);
            c.V0 = 255;
        }
        c.A0 = unchecked(c.S2 << 2);
        c.A0 = unchecked(c.S3 + c.A0);
        c.A1 = c.S0;
        // The same intensity goes into both vertices' three colour bytes.
        mem.WriteU8(c.A1 + 4, (byte) c.V0);
        mem.WriteU8(c.A1 + 5, (byte) c.V0);
        mem.WriteU8(c.A1 + 6, (byte) c.V0);
        mem.WriteU8(c.A1 + 12, (byte) c.V0);
        mem.WriteU8(c.A1 + 13, (byte) c.V0);
        mem.WriteU8(c.A1 + 14, (byte) c.V0);
        mem.WriteU16(c.A1 + 8, (ushort) c.S4);
        mem.WriteU16(c.A1 + 10, (ushort) c.S5);
        mem.WriteU16(c.A1 + 16, (ushort) c.S6);
        mem.WriteU16(c.A1 + 18, (ushort) c.S7);
        c.RA = 2148502992;
        SoTN_main.AddPrim(c, m);
        c.V1 = 2148073472;
        c.V1 = unchecked(c.V1 + 31036);
        c.V0 = mem.ReadU32(c.V1);
        c.V0 = unchecked(c.V0 + 1);
        mem.WriteU32(c.V1, c.V0);
        c.RA = mem.ReadU32(c.SP + 48);
        c.S7 = mem.ReadU32(c.SP + 44);
        c.S6 = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = unchecked(c.SP + 56);
    }

#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DrawConsumableCount(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        PSMemory mem = (PSMemory) m;
        c.SP -= 40;
        // A0*52 indexes a 52-byte record. A zero byte in that record skips the whole draw, leaving
        // the count unshown.
        c.V0 = unchecked(c.A0 << 1);
        c.V0 = unchecked(c.V0 + c.A0);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.A0);
        c.V0 = unchecked(c.V0 << 2);
        mem.WriteU32(c.SP + 32, c.RA);
        c.At = 2148139008;
        c.At = unchecked(c.At + c.V0);
        c.V0 = mem.ReadU8(c.At + 19229);
        if (c.V0 == 0) {
            c.A3 = c.A2;
        } else {
            c.A3 = c.A2;
            c.At = 2148073472;
            c.At = unchecked(c.At + c.A0);
            c.A0 = mem.ReadU8(c.At + 31114);
            c.V0 = 8;
            mem.WriteU8(c.SP + 16, (byte) c.V0);
            c.T0 = unchecked(c.A0 + 1);
            // The number shown is the stored count plus one, so a stored 0 displays as "1". A
            // single digit d is written as byte d+16.
            c.V0 = (uint) ((int)c.T0 < 10 ? 1 : 0);
            if (c.V0 == 0) {
                c.A2 = unchecked(c.SP + 17);
                c.V0 = 100;
                // A total of exactly 100 writes a leading 17 and resets T0 to 0, so the split
                // below emits two 16s and prints three digits.
                if (c.T0 != c.V0) {
                    c.V0 = 1717960704;
                } else {
                    c.V0 = 1717960704;
                    c.V0 = 17;
                    mem.WriteU8(c.SP + 17, (byte) c.V0);
                    c.A2 = unchecked(c.SP + 18);
                    c.T0 = 0;
                    c.V0 = 1717960704;
                }
                c.V0 = c.V0 | 26215;
                {
                    // Signed divide by 10 via multiply-high: HI>>2, minus the sign bit of T0. For
                    // T0 = 57 this gives tens 5 and ones 57-50 = 7, stored as 21 and 23.
                    long _mult = unchecked((long) (int) c.T0 * (int) c.V0);
                    c.LO = (uint) _mult;
                    c.HI = (uint) (_mult >> 32);
                }
                c.V0 = (uint) ((int) c.T0 >> 31);
                c.V1 = c.HI;
                c.V1 = (uint) ((int)c.V1 >> 2);
                c.V1 = unchecked(c.V1 - c.V0);
                c.V0 = unchecked(c.V1 + 16);
                mem.WriteU8(c.A2, (byte) c.V0);
                c.A2 = unchecked(c.A2 + 1);
                c.V0 = unchecked(c.V1 << 2);
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = unchecked(c.V0 << 1);
                c.V0 = unchecked(c.T0 - c.V0);
                c.V0 = unchecked(c.V0 + 16);
                mem.WriteU8(c.A2, (byte) c.V0);
                c.A2 = unchecked(c.A2 + 1);
            } else {
                c.A2 = unchecked(c.SP + 17);
                c.V0 = unchecked(c.A0 + 17);
                mem.WriteU8(c.SP + 17, (byte) c.V0);
                c.A2 = unchecked(c.SP + 18);
            }
            c.V0 = 9;
            mem.WriteU8(c.A2, (byte) c.V0);
            c.A2 = unchecked(c.A2 + 1);
            c.V0 = 255;
            mem.WriteU8(c.A2, (byte) c.V0);
            mem.WriteU8(c.A2 + 1, (byte) 0);
            // The text row is 13*A1 + 30 at x = 224; for A1 = 2 that is y = 56.
            c.A2 = unchecked(c.A1 << 1);
            c.A2 = unchecked(c.A2 + c.A1);
            c.A2 = unchecked(c.A2 << 2);
            c.A2 = unchecked(c.A2 + c.A1);
            c.A0 = unchecked(c.SP + 16);
            c.A1 = 224;
            c.A2 = unchecked(c.A2 + 30);
            c.RA = 2148503320;
            MenuDrawStr(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 32);
        c.SP = unchecked(c.SP + 40);
    }
#endif
}
