/*
 * Updates a chain of 11 linked nodes hanging from an object reached through a pointer read from a
 * fixed global address, placing each node a bounded step from the one before it. The anchor comes
 * from that object's halfwords at offsets 2 and 6, and the first node comes through its pointer at
 * offset 124. A0 picks a 4- or 6-unit anchor offset and a 12- or 14-unit width for each node's
 * second x field. Positions build up in 8.8 fixed point in S5/S4 through ratan2, rsin and rcos,
 * and results go back into each node. Callee-saved registers are spilled to the stack frame and
 * restored at exit.
 */
#pragma warning disable CS0164, CS1591, CS1574, CS1584, CS1573, CS0168
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te2 {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801DA6B8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = (uint)2147942400;
            c.V1 = a.ReadU32(c.V1 - 15764);
            c.SP -= 56;
            a.WriteU32(c.SP + 44, c.S7);
            c.S7 = c.A0;
            a.WriteU32(c.SP + 52, c.RA);
            a.WriteU32(c.SP + 48, c.FP);
            a.WriteU32(c.SP + 40, c.S6);
            a.WriteU32(c.SP + 36, c.S5);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            // The phase in S6 is the halfword at +154 minus 96, written back, so the stored value
            // drops by 96 each call while each link adds 512 to the working copy.
            c.V0 = a.ReadU16(c.V1 + 154);
            c.S2 = a.ReadU32(c.V1 + 124);
            c.V0 -= 96;
            c.S6 = c.V0;
            a.WriteU16(c.V1 + 154, (ushort)(c.S6));
            // The word at +124 is dereferenced once to reach the first node; each node's first
            // word links to the next one (see the end of the loop).
            c.S2 = a.ReadU32(c.S2);
            if(c.S7 != 0) {
                c.V0 = (uint)(short)a.ReadU16(c.V1 + 2);
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 6);
                c.S1 = c.V0 - 4;
                c.S0 = c.V1 + 4;
            } else {
                c.V0 = (uint)(short)a.ReadU16(c.V1 + 2);
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 6);
                c.S1 = c.V0 - 6;
                c.S0 = c.V1 + 6;
            }
            // The anchor moves to 8.8 fixed point, e.g. x=100 with A0 nonzero gives S1=96 and
            // S5=24576.
            c.S5 = c.S1 << 8;
            c.S4 = c.S0 << 8;
            c.FP = 0;
            while(true) {
                // Interrupts are polled once per link, so they can run between nodes.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if(c.S7 == 0) {
                    a.WriteU16(c.S2 + 8, (ushort)(c.S1));
                    c.V0 = c.S1 + 14;
                } else {
                    a.WriteU16(c.S2 + 8, (ushort)(c.S1));
                    c.V0 = c.S1 + 12;
                }
                a.WriteU16(c.S2 + 20, (ushort)(c.V0));
                c.V0 = c.S0;
                a.WriteU16(c.S2 + 22, (ushort)(c.V0));
                a.WriteU16(c.S2 + 10, (ushort)(c.V0));
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 32);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 34);
                // The node's previous position is rebuilt from an integer halfword plus a fraction
                // byte, then taken relative to the running chain point.
                c.S1 = c.V0 << 8;
                c.S0 = c.V1 << 8;
                c.V0 = a.ReadU8(c.S2 + 31);
                c.V1 = a.ReadU8(c.S2 + 43);
                c.S1 = c.S1 + c.V0;
                c.S0 = c.S0 + c.V1;
                c.S1 = c.S1 - c.S5;
                c.V0 = (uint)2147942400;
                c.V0 = a.ReadU32(c.V0 - 15764);
                c.S0 = c.S0 - c.S4;
                c.V0 = a.ReadU32(c.V0 + 52);
                // Bit 0x100 of word +52 of the global object sets the vertical bias: +384 when
                // clear, 384−1024 = −640 when set.
                c.V0 = c.V0 & 0x100;
                if(c.V0 == 0) {
                    c.S0 = c.S0 + 384;
                } else {
                    c.S0 = c.S0 + 384;
                    c.S0 = c.S0 - 1024;
                }
                c.A0 = 0 - c.S1;
                c.A1 = c.S0;
                c.RA = (uint)2149427128;
                SoTN_main.ratan2(c, m);
                // The squared length is tested against 4194304 = 2048², i.e. 8 whole units in 8.8.
                // A longer offset is replaced by one of length 2048 in the same direction:
                // ratan2(−dx, dy) gives sin = −dx/r and cos = dy/r, and the 4096-scale results are
                // halved by <<3 then >>4.
                long tmp_0 = (long)(int)c.S1 * (int)c.S1;
                c.LO = (uint)(tmp_0 >> 0);
                c.HI = (uint)((ulong)tmp_0 / (1UL << 32));
                c.V1 = c.LO;
                long tmp_1 = (long)(int)c.S0 * (int)c.S0;
                c.LO = (uint)(tmp_1 >> 0);
                c.HI = (uint)((ulong)tmp_1 / (1UL << 32));
                c.S3 = c.V0;
                c.V0 = c.LO;
                c.V1 = c.V1 + c.V0;
                c.V0 = (uint)4194304;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if(c.V0 == 0) {
                    c.V0 = c.S6 << 16;
                } else {
                    c.V0 = c.S6 << 16;
                    c.A0 = c.S3;
                    c.RA = (uint)2149427184;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 3;
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.S1 = 0 - c.V0;
                    c.A0 = c.S3;
                    c.RA = (uint)2149427204;
                    SoTN_main.rcos(c, m);
                    c.V0 = c.V0 << 3;
                    c.S0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.S6 << 16;
                }
                // The vertical step is scaled by (4096 − |cos(phase)|/4)/4096, a factor from 0.75
                // to 1. For example, phase 0 gives cos 4096 and factor 3072, so a step of 2048
                // becomes 1536.
                c.S3 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S3;
                c.RA = (uint)2149427228;
                SoTN_main.rcos(c, m);
                if((int)c.V0 < 0) {
                    c.V0 = 0 - c.V0;
                }
                if((int)c.V0 >= 0) {
                    c.V1 = (uint)4096;
                } else {
                    c.V1 = (uint)4096;
                    c.V0 = c.V0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V1 = c.V1 - c.V0;
                long tmp_2 = (long)(int)c.V1 * (int)c.S0;
                c.LO = (uint)(tmp_2 >> 0);
                c.HI = (uint)((ulong)tmp_2 / (1UL << 32));
                c.V0 = c.LO;
                // With A0 nonzero, the horizontal step also gains cos(phase)>>6, at most ±64 (a
                // quarter unit).
                if(c.S7 == 0) {
                    c.S0 = (uint)((int)c.V0 >> 12);
                } else {
                    c.S0 = (uint)((int)c.V0 >> 12);
                    c.A0 = c.S3;
                    c.RA = (uint)2149427284;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    c.S1 = c.S1 + c.V0;
                }
                // Steps accumulate, so each link sits relative to the previous link, not the
                // anchor.
                c.S5 = c.S5 + c.S1;
                c.S4 = c.S4 + c.S0;
                c.A0 = (uint)((int)c.S5 >> 8);
                c.V0 = c.A0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.V1 = (uint)((int)c.S4 >> 8);
                c.V0 = c.V1 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                // Integer parts go to +32/+34 and low bytes to +31/+43, the same fields read back
                // on the next call.
                a.WriteU16(c.S2 + 32, (ushort)(c.A0));
                a.WriteU16(c.S2 + 34, (ushort)(c.V1));
                a.WriteU8(c.S2 + 31, (byte)c.S5);
                if(c.S7 == 0) {
                    a.WriteU8(c.S2 + 43, (byte)c.S4);
                    c.V0 = c.S1 + 14;
                } else {
                    a.WriteU8(c.S2 + 43, (byte)c.S4);
                    c.V0 = c.S1 + 12;
                }
                a.WriteU16(c.S2 + 44, (ushort)(c.V0));
                // FP counts links. The next node is loaded before the exit test, and the loop ends
                // after the 11th link.
                c.FP = c.FP + 1;
                c.V0 = (int)c.FP < 11 ? 1u : 0u;
                a.WriteU16(c.S2 + 46, (ushort)(c.S0));
                c.S2 = a.ReadU32(c.S2);
                if(c.V0 == 0) {
                    break;
                }
                c.S6 = c.S6 + 512;
            }
            c.S6 = c.S6 + 512;
            // Saved registers and the stack pointer are restored in the reverse of the prologue's
            // layout.
            c.RA = a.ReadU32(c.SP + 52);
            c.FP = a.ReadU32(c.SP + 48);
            c.S7 = a.ReadU32(c.SP + 44);
            c.S6 = a.ReadU32(c.SP + 40);
            c.S5 = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 56;
        }

    }
}
