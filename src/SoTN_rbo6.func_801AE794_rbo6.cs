/*
 * Builds a series of intermediate 16-colour palettes between two 32-byte colour tables and uploads
 * each one. For each step i of the A3 steps, each halfword colour is mixed per 5-bit field as
 * (first × (4096 − w) + second × w) >> 12, with w = i × 4096 / A3, into a 16-entry stack buffer.
 * That buffer is passed to LoadImage with a 16×1 rectangle whose x comes from A0[0] and whose y is
 * A0[2] + i. The value GetClut returns for that spot is stored in a halfword table at the fifth
 * argument plus i.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_rbo6 {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801AE794_rbo6(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 96u;
        a.WriteU32(c.SP + 84u, c.S5);
        // Fifth argument, read from the caller's area just above this 96-byte frame; it is the
        // base index into the halfword table written after each GetClut.
        c.S5 = a.ReadU16(c.SP + 112u);
        a.WriteU32(c.SP + 72u, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 64u, c.S0);
        c.S0 = 0u;
        a.WriteU32(c.SP + 92u, c.RA);
        a.WriteU32(c.SP + 88u, c.S6);
        a.WriteU32(c.SP + 80u, c.S4);
        a.WriteU32(c.SP + 76u, c.S3);
        a.WriteU32(c.SP + 68u, c.S1);
        // Local rectangle at SP+48: x from A0[0], width 16, height 1; its y at SP+50 is filled in
        // on each step.
        c.V1 = a.ReadU16(c.S2);
        c.V0 = 16u;
        a.WriteU16(c.SP + 52u, (ushort)c.V0);
        c.V0 = 1u;
        c.S1 = c.A3;
        c.A1 = c.A1 & 65535u;
        // Table indices are scaled by 32 bytes, one block of 16 halfword colours each, so index 3
        // starts 96 bytes past the base.
        c.A1 = c.A1 << 5;
        a.WriteU16(c.SP + 54u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = c.V0 - 13364u;
        c.S4 = c.A1 + c.V0;
        c.A2 = c.A2 & 65535u;
        c.A2 = c.A2 << 5;
        c.S3 = c.A2 + c.V0;
        // A step count of zero or less returns without writing anything.
        if ((int)c.S1 <= 0) {
            a.WriteU16(c.SP + 48u, (ushort)c.V1);
            goto L2;
        }
        a.WriteU16(c.SP + 48u, (ushort)c.V1);
        c.S6 = 4096u;
        c.V0 = c.S0 << 12;
    L0:
        Interrupts.Poll(c, m);
        // Weight w = i × 4096 / count in 1/4096 units; with count 4, w is 0, 1024, 2048 and 3072,
        // so step 0 copies the first table and the last step still keeps a quarter of it.
        if (c.S1 != 0u) {
            if (c.V0 == 2147483648u && c.S1 == uint.MaxValue) {
                c.LO = 2147483648u;
                c.HI = 0u;
            } else {
                c.LO = (uint)((int)c.V0 / (int)c.S1);
                c.HI = (uint)((int)c.V0 % (int)c.S1);
            }
        }
        if (c.S1 == 0u) {
            Bios.Break(c, m);
        }
        c.At = unchecked((uint)-1);
        if (c.S1 != c.At) {
            c.At = 2147483648u;
            goto L1;
        }
        c.At = 2147483648u;
        if (c.V0 == c.At) {
            Bios.Break(c, m);
        }
    L1:
        c.T5 = c.LO;
        c.T4 = 0u;
        c.T3 = c.S3;
        c.T2 = c.S4;
        // T6 is the complementary weight 4096 − w, applied to the first table.
        c.T6 = c.S6 - c.T5;
    L3:
        Interrupts.Poll(c, m);
        // Each pass handles one colour, blending the 5-bit fields at bits 0–4, 5–9 and 10–14
        // separately so no field carries into the next.
        c.A1 = a.ReadU16(c.T2);
        c.V0 = c.A1 & 31u;
        long mult = (long)(int)c.V0 * (long)(int)c.T6;
        c.LO = (uint)mult;
        c.HI = (uint)(mult >> 32);
        c.T0 = a.ReadU16(c.T3);
        c.A3 = c.LO;
        c.V0 = c.T0 & 31u;
        long mult2 = (long)(int)c.V0 * (long)(int)c.T5;
        c.LO = (uint)mult2;
        c.HI = (uint)(mult2 >> 32);
        c.A0 = a.ReadU16(c.T2);
        c.T1 = c.LO;
        c.V0 = c.A0 >> 5;
        c.V0 = c.V0 & 31u;
        long mult3 = (long)(int)c.V0 * (long)(int)c.T6;
        c.LO = (uint)mult3;
        c.HI = (uint)(mult3 >> 32);
        c.V1 = a.ReadU16(c.T3);
        c.A2 = c.LO;
        c.V0 = c.V1 >> 5;
        c.V0 = c.V0 & 31u;
        long mult4 = (long)(int)c.V0 * (long)(int)c.T5;
        c.LO = (uint)mult4;
        c.HI = (uint)(mult4 >> 32);
        c.V0 = c.LO;
        c.A0 = c.A0 >> 10;
        c.A0 = c.A0 & 31u;
        long mult5 = (long)(int)c.A0 * (long)(int)c.T6;
        c.LO = (uint)mult5;
        c.HI = (uint)(mult5 >> 32);
        c.T3 = c.T3 + 2u;
        c.T2 = c.T2 + 2u;
        // Bit 15 of the result is set if either source colour has it set.
        c.A1 = c.A1 & 32768u;
        c.T0 = c.T0 & 32768u;
        c.A1 = c.A1 | c.T0;
        c.A0 = c.LO;
        c.V1 = c.V1 >> 10;
        c.V1 = c.V1 & 31u;
        long mult6 = (long)(int)c.V1 * (long)(int)c.T5;
        c.LO = (uint)mult6;
        c.HI = (uint)(mult6 >> 32);
        c.T0 = c.SP + 16u;
        // Example with w = 1024: fields 31 and 0 give (31 × 3072 + 0 × 1024) >> 12 = 23.
        c.A3 = c.A3 + c.T1;
        c.A3 = c.A3 >> 12;
        c.A1 = c.A1 | c.A3;
        c.A2 = c.A2 + c.V0;
        c.A2 = c.A2 >> 12;
        c.A2 = c.A2 << 5;
        c.A1 = c.A1 | c.A2;
        // Results go to SP+16 + 2·k for k = 0..15, the 32-byte buffer just below the rectangle.
        c.V1 = c.T4 << 1;
        c.T4 = c.T4 + 1u;
        c.V1 = c.V1 + c.T0;
        c.V0 = c.LO;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 >> 12;
        c.A0 = c.A0 << 10;
        c.A1 = c.A1 | c.A0;
        c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
        if (c.V0 == 0u) {
            goto L4;
        }
        a.WriteU16(c.V1, (ushort)c.A1);
        goto L3;
    L4:
        a.WriteU16(c.V1, (ushort)c.A1);
        // A0 is the rectangle and A1 the colour buffer for LoadImage; y = A0[2] + i gives each
        // step its own row.
        c.A0 = c.SP + 48u;
        c.V0 = a.ReadU16(c.S2 + 2u);
        c.A1 = c.T0;
        c.V0 = c.V0 + c.S0;
        a.WriteU16(c.SP + 50u, (ushort)c.V0);
        c.RA = 2149247276u;
        SoTN_main.LoadImage(c, m);
        // GetClut receives the rectangle's x and y sign-extended from the halfwords, and its V0
        // result is stored at entry fifth-argument + i of the halfword table.
        c.A0 = (uint)(short)a.ReadU16(c.SP + 48u);
        c.A1 = (uint)(short)a.ReadU16(c.SP + 50u);
        c.RA = 2149247292u;
        SoTN_main.GetClut(c, m);
        c.V1 = c.S5 + c.S0;
        c.S0 = c.S0 + 1u;
        c.V1 = c.V1 << 1;
        c.At = 2147745792u;
        c.At = c.At + c.V1;
        a.WriteU16(c.At - 16124u, (ushort)c.V0);
        // Repeats until all count steps have been uploaded.
        c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
        if (c.V0 == 0u) {
            goto L5;
        }
        c.V0 = c.S0 << 12;
        goto L0;
    L5:
        c.V0 = c.S0 << 12;
    L2:
        c.RA = a.ReadU32(c.SP + 92u);
        c.S6 = a.ReadU32(c.SP + 88u);
        c.S5 = a.ReadU32(c.SP + 84u);
        c.S4 = a.ReadU32(c.SP + 80u);
        c.S3 = a.ReadU32(c.SP + 76u);
        c.S2 = a.ReadU32(c.SP + 72u);
        c.S1 = a.ReadU32(c.SP + 68u);
        c.S0 = a.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96u;
    }
}
