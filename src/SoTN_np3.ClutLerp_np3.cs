/*
 * Builds a run of blended 16-entry tables of 15-bit colour values between two tables in a fixed
 * base array, and registers each blend. For each step S0 from 0 to A3-1 it mixes table A1 and
 * table A2 with 4.12 fixed-point weights and packs the 16 results into a buffer at SP+16. It then
 * uploads the buffer with LoadImage to the rectangle at SP+48: x is A0's first halfword, y is A0's
 * second halfword plus the step, and it is 16 wide by 1 high. GetClut's result for that row is
 * stored in a halfword table, starting at the slot given by the fifth argument. Callee-saved
 * registers are spilled on entry and restored before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_np3
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClutLerp_np3(CpuContext c, IMemory m) {
        var p = (PSMemory)m;
        c.SP = (c.SP - 96);
        p.WriteU32((c.SP + 84), c.S5);
        // The fifth argument is read from the caller's area (SP+112 once the 96-byte frame is
        // open). Only its low 16 bits are used, as the first slot of the halfword table written
        // after each GetClut.
        c.S5 = (uint)(p.ReadU16((c.SP + 112)));
        p.WriteU32((c.SP + 72), c.S2);
        c.S2 = c.A0;
        p.WriteU32((c.SP + 64), c.S0);
        c.S0 = 0;
        p.WriteU32((c.SP + 92), c.RA);
        p.WriteU32((c.SP + 88), c.S6);
        p.WriteU32((c.SP + 80), c.S4);
        p.WriteU32((c.SP + 76), c.S3);
        p.WriteU32((c.SP + 68), c.S1);
        // The rectangle x (A0's first halfword) is stored at SP+48 in both branches below, so it
        // is set even when no steps run.
        c.V1 = (uint)(p.ReadU16(c.S2));
        c.V0 = 16;
        p.WriteU16((c.SP + 52), (ushort)(c.V0));
        c.V0 = 1;
        c.S1 = c.A3;
        // A1 and A2 are cut to 16 bits and scaled by 32, the byte size of one 16-entry table of
        // halfwords, so S4 and S3 point at the two source tables in the same base array.
        c.A1 = (c.A1 & 65535);
        c.A1 = (c.A1 << 5);
        p.WriteU16((c.SP + 54), (ushort)(c.V0));
        c.V0 = 2147942400;
        c.V0 = (c.V0 - 13364);
        c.S4 = (c.A1 + c.V0);
        c.A2 = (c.A2 & 65535);
        c.A2 = (c.A2 << 5);
        c.S3 = (c.A2 + c.V0);
        // A step count of zero or less skips all blending, uploads and table writes; only the
        // registers are restored.
        if (((int)c.S1 <= 0)) {
            p.WriteU16((c.SP + 48), (ushort)(c.V1));
        }
        else {
            p.WriteU16((c.SP + 48), (ushort)(c.V1));
            // S6 is 1.0 in 4.12 fixed point. The weights T5 and T6 always sum to it, so each
            // blended 5-bit field stays within 0..31.
            c.S6 = 4096;
            c.V0 = (c.S0 << 12);
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.S1 != 0) {
                    // Computes T5 = (S0 << 12) / S1, the weight of the second table. S1 is
                    // positive here, so the zero and overflow traps below never fire. With S1 = 4,
                    // steps 0..3 give T5 = 0, 1024, 2048, 3072, so the last row is three quarters
                    // of the way toward the second table and never reaches it.
                    if (c.V0 == 2147483648 && c.S1 == 4294967295) {
                        c.LO = 2147483648;
                        c.HI = 0;
                    }
                    else {
                        c.LO = (uint)((int)c.V0 / (int)c.S1);
                        c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                }
                if (c.S1 == 0) { Bios.Break(c, m); }
                c.At = 4294967295;
                if (c.S1 != c.At) {
                    c.At = 2147483648;
                }
                else {
                    c.At = 2147483648;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.T5 = c.LO;
                c.T4 = 0;
                c.T3 = c.S3;
                c.T2 = c.S4;
                // T6 is the first table's weight. T2 walks the first table and T3 the second, one
                // halfword per entry.
                c.T6 = (c.S6 - c.T5);
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Each entry is split into fields at bits 0–4, 5–9 and 10–14, and each field
                    // becomes (a*T6 + b*T5) >> 12. For T6 = 3072, T5 = 1024 and fields 31 and 0:
                    // 95232 >> 12 = 23.
                    c.A1 = (uint)(p.ReadU16(c.T2));
                    c.V0 = (c.A1 & 31);
                    {
                        long _m = (long)((int)c.V0) * (long)((int)c.T6);
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.T0 = (uint)(p.ReadU16(c.T3));
                    c.A3 = c.LO;
                    c.V0 = (c.T0 & 31);
                    {
                        long _m = (long)((int)c.V0) * (long)((int)c.T5);
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.A0 = (uint)(p.ReadU16(c.T2));
                    c.T1 = c.LO;
                    c.V0 = (c.A0 >> 5);
                    c.V0 = (c.V0 & 31);
                    {
                        long _m = (long)((int)c.V0) * (long)((int)c.T6);
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.V1 = (uint)(p.ReadU16(c.T3));
                    c.A2 = c.LO;
                    c.V0 = (c.V1 >> 5);
                    c.V0 = (c.V0 & 31);
                    {
                        long _m = (long)((int)c.V0) * (long)((int)c.T5);
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.V0 = c.LO;
                    c.A0 = (c.A0 >> 10);
                    c.A0 = (c.A0 & 31);
                    {
                        long _m = (long)((int)c.A0) * (long)((int)c.T6);
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.T3 = (c.T3 + 2);
                    c.T2 = (c.T2 + 2);
                    // Bit 15 is not blended; the result has it set when either source entry has
                    // it.
                    c.A1 = (c.A1 & 32768);
                    c.T0 = (c.T0 & 32768);
                    c.A1 = (c.A1 | c.T0);
                    c.A0 = c.LO;
                    c.V1 = (c.V1 >> 10);
                    c.V1 = (c.V1 & 31);
                    {
                        long _m = (long)((int)c.V1) * (long)((int)c.T5);
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.T0 = (c.SP + 16);
                    c.A3 = (c.A3 + c.T1);
                    c.A3 = (c.A3 >> 12);
                    c.A1 = (c.A1 | c.A3);
                    c.A2 = (c.A2 + c.V0);
                    c.A2 = (c.A2 >> 12);
                    c.A2 = (c.A2 << 5);
                    c.A1 = (c.A1 | c.A2);
                    // V1 is SP+16 plus twice the index, taken before T4 is incremented. The loop
                    // exits once T4 reaches 16, and the store after the loop writes that sixteenth
                    // entry, so all 16 slots are filled.
                    c.V1 = (c.T4 << 1);
                    c.T4 = (c.T4 + 1);
                    c.V1 = (c.V1 + c.T0);
                    c.V0 = c.LO;
                    c.A0 = (c.A0 + c.V0);
                    c.A0 = (c.A0 >> 12);
                    c.A0 = (c.A0 << 10);
                    c.A1 = (c.A1 | c.A0);
                    c.V0 = ((int)c.T4 < 16) ? 1u : 0;
                    if (c.V0 == 0) {
                        break;
                    }
                    p.WriteU16((c.V1), (ushort)(c.A1));
                } while (true);
                p.WriteU16((c.V1), (ushort)(c.A1));
                // Each step gets its own row, with y set to A0's second halfword plus S0. A1
                // points LoadImage at the 16-entry buffer.
                c.A0 = (c.SP + 48);
                c.V0 = (uint)(p.ReadU16((c.S2 + 2)));
                c.A1 = c.T0;
                c.V0 = (c.V0 + c.S0);
                p.WriteU16((c.SP + 50), (ushort)(c.V0));
                c.RA = 2149328184;
                SoTN_main.LoadImage(c, m);
                // The rectangle's x and y are reloaded as signed halfwords to become GetClut's
                // arguments.
                c.A0 = (uint)((short)p.ReadU16((c.SP + 48)));
                c.A1 = (uint)((short)p.ReadU16((c.SP + 50)));
                c.RA = 2149328200;
                SoTN_main.GetClut(c, m);
                // GetClut's result is stored at the fixed base plus (fifth argument + step) * 2,
                // so consecutive steps fill consecutive slots.
                c.V1 = (c.S5 + c.S0);
                c.S0 = (c.S0 + 1);
                c.V1 = (c.V1 << 1);
                c.At = 2147745792;
                c.At = (c.At + c.V1);
                p.WriteU16((c.At - 16124), (ushort)(c.V0));
                // The loop continues while S0 < S1, giving exactly S1 rows.
                c.V0 = ((int)c.S0 < (int)c.S1) ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = (c.S0 << 12);
            } while (true);
            c.V0 = (c.S0 << 12);
        }
        c.RA = (uint)(p.ReadU32((c.SP + 92)));
        c.S6 = (uint)(p.ReadU32((c.SP + 88)));
        c.S5 = (uint)(p.ReadU32((c.SP + 84)));
        c.S4 = (uint)(p.ReadU32((c.SP + 80)));
        c.S3 = (uint)(p.ReadU32((c.SP + 76)));
        c.S2 = (uint)(p.ReadU32((c.SP + 72)));
        c.S1 = (uint)(p.ReadU32((c.SP + 68)));
        c.S0 = (uint)(p.ReadU32((c.SP + 64)));
        c.SP = (c.SP + 96);
        return;
    }

}
