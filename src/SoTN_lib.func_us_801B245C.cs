/*
 * Moves points in a chain of linked records, where each record's first word is the address of the
 * next record, by sine and cosine offsets scaled 4096-to-one, and sets the records' byte values.
 * It first skips six links from the head given in A0. Two passes then each edit one record and
 * copy its four coordinate pairs into three records counted from the head. Two more passes edit
 * the next two records and fill all twelve of their bytes with one value. Arguments come in A0–A3
 * plus three stack slots, and the callee-saved registers live in a 72-byte frame until the end.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_lib {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B245C(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        // Frame layout: S0–S7, FP and RA are saved at 32 through 68, the seventh argument is
        // copied to 24 and the fifth to 16. The caller's stack arguments start at SP+88 once the
        // 72 bytes are dropped.
        c.SP = c.SP - 72;
        mem.WriteU32(c.SP + 48, c.S4);
        // SP+92 is the caller's sixth argument slot. Its low six bits choose which byte lanes get
        // a value in the second stage.
        c.S4 = mem.ReadU32(c.SP + 92);
        // The seventh argument is only tested for zero later, to choose the value stored in
        // halfword 50.
        c.T0 = mem.ReadU32(c.SP + 96);
        mem.WriteU32(c.SP + 32, c.S0);
        // S0 walks forward from the head record, while S1 (set a few lines below) keeps the head
        // as the first copy target.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 60, c.S7);
        // A1 goes to S7 and is masked to 16 bits as the rsin/rcos input. A2 in S6 sets the byte
        // values, and A3 in FP scales the sine offsets.
        c.S7 = c.A1;
        mem.WriteU32(c.SP + 56, c.S6);
        c.S6 = c.A2;
        mem.WriteU32(c.SP + 64, c.FP);
        c.FP = c.A3;
        mem.WriteU32(c.SP + 36, c.S1);
        c.S1 = c.S0;
        mem.WriteU32(c.SP + 52, c.S5);
        c.S5 = 0;
        mem.WriteU32(c.SP + 68, c.RA);
        mem.WriteU32(c.SP + 44, c.S3);
        mem.WriteU32(c.SP + 40, c.S2);
        mem.WriteU32(c.SP + 24, c.T0);
        // The fifth argument is read as an unsigned halfword and scales the cosine offsets in both
        // later stages.
        c.T0 = mem.ReadU16(c.SP + 88);
        mem.WriteU16(c.SP + 16, (ushort)c.T0);
        // S5 counts 1..6 as a sign-extended 16-bit value, and the loop stops when it reaches 6. S0
        // therefore ends six records past the head.
        while (true) {
            Interrupts.Poll(c, m);
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = c.S5 + 1;
            c.S5 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = unchecked((int)c.V0 < 6) ? (uint)1 : (uint)0;
            if (c.V0 == 0) break;
        }
        // S3 = (A2 & 0xFFFF)/2 + 48 and S2 = A2 + 32 are the byte values for the second and first
        // passes. For example, A2 = 64 gives 80 and 96. Only the low byte is stored.
        c.V0 = c.S6 & 0xFFFF;
        c.S5 = 0;
        c.V0 = unchecked((uint)((int)c.V0 >> 1));
        c.S3 = c.V0 + 48;
        c.S2 = c.S6 + 32;
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S7 & 0xFFFF;
            // Overwriting RA before the call is harmless because its entry value was saved at
            // SP+68 and is reloaded at the end.
            c.RA = 0x801B24F0;
            SoTN_main.rsin(c, m);
            c.V1 = c.FP & 0xFFFF;
            { long temp = unchecked((long)(int)c.V0 * (long)(int)c.V1); c.LO = (uint)temp; c.HI = (uint)(temp >> 32); }
            // V1 = sin(A1) * (A3 & 0xFFFF) / 4096, using only the low 32 bits of the product.
            c.V0 = c.LO;
            // A signed shift floors, so a negative product gets 4095 added first to round toward
            // zero: -5000 gives -1, not -2.
            if (unchecked((int)c.V0 >= 0)) {
                c.V1 = unchecked((uint)((int)c.V0 >> 12));
            }
            else {
                c.V1 = unchecked((uint)((int)c.V0 >> 12));
                c.V0 = c.V0 + 4095;
                c.V1 = unchecked((uint)((int)c.V0 >> 12));
            }
            // Shifting by 16 tests the counter's low halfword. The first branch runs on the second
            // pass (S5 = 1), and the else branch on the first pass.
            c.V0 = c.S5 << 16;
            if (c.V0 != 0) {
                // The halfwords at 20 and 44 become the one at 8 plus the sine offset, so the
                // record's second pair of points sits that far from its first pair.
                c.V0 = mem.ReadU16(c.S0 + 8);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                // Each low bit of the sixth argument covers one byte lane in two groups. Bits 0, 2
                // and 4 set bytes 0–2 of the groups at 4 and 16; bits 1, 3 and 5 set those at 28
                // and 40. A clear bit writes zero.
                c.V0 = c.S4 & 1;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 16, (byte)c.S3);
                    mem.WriteU8(c.S0 + 4, (byte)c.S3);
                }
                else {
                    mem.WriteU8(c.S0 + 16, (byte)0);
                    mem.WriteU8(c.S0 + 4, (byte)0);
                }
                c.V0 = c.S4 & 2;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 40, (byte)c.S3);
                    mem.WriteU8(c.S0 + 28, (byte)c.S3);
                }
                else {
                    mem.WriteU8(c.S0 + 40, (byte)0);
                    mem.WriteU8(c.S0 + 28, (byte)0);
                }
                c.V0 = c.S4 & 4;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 17, (byte)c.S3);
                    mem.WriteU8(c.S0 + 5, (byte)c.S3);
                }
                else {
                    mem.WriteU8(c.S0 + 17, (byte)0);
                    mem.WriteU8(c.S0 + 5, (byte)0);
                }
                c.V0 = c.S4 & 8;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 41, (byte)c.S3);
                    mem.WriteU8(c.S0 + 29, (byte)c.S3);
                }
                else {
                    mem.WriteU8(c.S0 + 41, (byte)0);
                    mem.WriteU8(c.S0 + 29, (byte)0);
                }
                c.V0 = c.S4 & 0x10;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 18, (byte)c.S3);
                    mem.WriteU8(c.S0 + 6, (byte)c.S3);
                }
                else {
                    mem.WriteU8(c.S0 + 18, (byte)0);
                    mem.WriteU8(c.S0 + 6, (byte)0);
                }
                c.V0 = c.S4 & 0x20;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 42, (byte)c.S3);
                    mem.WriteU8(c.S0 + 30, (byte)c.S3);
                }
                else {
                    mem.WriteU8(c.S0 + 42, (byte)0);
                    mem.WriteU8(c.S0 + 30, (byte)0);
                }
            }
            else {
                // The first pass mirrors the second: halfwords 8 and 32 become halfword 20 minus
                // the offset, and the set lanes get S2 instead of S3.
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = c.S4 & 1;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 16, (byte)c.S2);
                    mem.WriteU8(c.S0 + 4, (byte)c.S2);
                }
                else {
                    mem.WriteU8(c.S0 + 16, (byte)0);
                    mem.WriteU8(c.S0 + 4, (byte)0);
                }
                c.V0 = c.S4 & 2;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 40, (byte)c.S2);
                    mem.WriteU8(c.S0 + 28, (byte)c.S2);
                }
                else {
                    mem.WriteU8(c.S0 + 40, (byte)0);
                    mem.WriteU8(c.S0 + 28, (byte)0);
                }
                c.V0 = c.S4 & 4;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 17, (byte)c.S2);
                    mem.WriteU8(c.S0 + 5, (byte)c.S2);
                }
                else {
                    mem.WriteU8(c.S0 + 17, (byte)0);
                    mem.WriteU8(c.S0 + 5, (byte)0);
                }
                c.V0 = c.S4 & 8;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 41, (byte)c.S2);
                    mem.WriteU8(c.S0 + 29, (byte)c.S2);
                }
                else {
                    mem.WriteU8(c.S0 + 41, (byte)0);
                    mem.WriteU8(c.S0 + 29, (byte)0);
                }
                c.V0 = c.S4 & 0x10;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 18, (byte)c.S2);
                    mem.WriteU8(c.S0 + 6, (byte)c.S2);
                }
                else {
                    mem.WriteU8(c.S0 + 18, (byte)0);
                    mem.WriteU8(c.S0 + 6, (byte)0);
                }
                c.V0 = c.S4 & 0x20;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 42, (byte)c.S2);
                    mem.WriteU8(c.S0 + 30, (byte)c.S2);
                }
                else {
                    mem.WriteU8(c.S0 + 42, (byte)0);
                    mem.WriteU8(c.S0 + 30, (byte)0);
                }
            }
            // The cosine angle here is not A1 but the halfword at offset 0x7E of the record whose
            // address is stored at 0x8006C3B8.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.A0 = mem.ReadU16(c.V0 + 0x7E);
            c.RA = 0x801B26D0;
            SoTN_main.rcos(c, m);
            // A0 = fifth argument * cos / 4096, rounded toward zero as above.
            c.T0 = mem.ReadU16(c.SP + 16);
            { long temp = unchecked((long)(int)c.T0 * (long)(int)c.V0); c.LO = (uint)temp; c.HI = (uint)(temp >> 32); }
            c.V0 = c.LO;
            if (unchecked((int)c.V0 >= 0)) {
                c.A0 = unchecked((uint)((int)c.V0 >> 12));
            }
            else {
                c.A0 = unchecked((uint)((int)c.V0 >> 12));
                c.V0 = c.V0 + 4095;
                c.A0 = unchecked((uint)((int)c.V0 >> 12));
            }
            c.V0 = c.S5 << 16;
            // The second pass sets halfwords 22 and 46 from 10 and 34. V0 carries halfword 46 to
            // the store at 22 of the target after the branch.
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 10);
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 34);
                c.V1 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.A0 + c.V0;
                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                // The head-side target gets pairs 20/22 and 44/46 on the second pass and 8/10 and
                // 32/34 on the first, and its halfword 50 is cleared.
                mem.WriteU16(c.S1 + 8, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S0 + 22);
                mem.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 44);
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46);
                mem.WriteU16(c.S1 + 50, (ushort)0);
            }
            else {
                c.V0 = mem.ReadU16(c.S0 + 22);
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46);
                c.V1 = mem.ReadU16(c.S0 + 8);
                c.V0 = c.A0 + c.V0;
                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                mem.WriteU16(c.S1 + 8, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S0 + 10);
                mem.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 32);
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 34);
                mem.WriteU16(c.S1 + 50, (ushort)0);
            }
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            // The next two chain records receive pairs 8/10 with 20/22, then 32/34 with 44/46, so
            // S1 advances three records per pass. On the second pass it continues from where the
            // first pass stopped.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU16(c.S0 + 8);
            mem.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 10);
            mem.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 20);
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 22);
            mem.WriteU16(c.S1 + 50, (ushort)0);
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU16(c.S0 + 32);
            mem.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 34);
            mem.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 46);
            mem.WriteU16(c.S1 + 50, (ushort)0);
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.T0 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.S1);
            // A nonzero seventh argument writes 0x415 into halfword 50 of the edited record, and
            // zero writes 0x404.
            if (c.T0 != 0) {
                c.V0 = 0x415;
            }
            else {
                c.V0 = 0x404;
            }
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.S0 = mem.ReadU32(c.S0);
            // The loop runs exactly two passes, S5 = 0 and 1. S0 then points to the record after
            // the two edited ones.
            c.V0 = c.S5 + 1;
            c.S5 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = unchecked((int)c.V0 < 2) ? (uint)1 : (uint)0;
            if (c.V0 == 0) break;
        }
        // The last stage reuses S1 as a number: the sine scale is A3's low halfword minus 8, so A3
        // = 40 gives 32. Values below 8 give a negative scale and reverse the offset.
        c.V0 = c.FP & 0xFFFF;
        c.S5 = 0;
        c.S1 = c.V0 - 8;
        do {
            Interrupts.Poll(c, m);
            // In this stage both rsin and rcos take A1's angle.
            c.A0 = c.S7 & 0xFFFF;
            c.RA = 0x801B283C;
            SoTN_main.rsin(c, m);
            { long temp = unchecked((long)(int)c.V0 * (long)(int)c.S1); c.LO = (uint)temp; c.HI = (uint)(temp >> 32); }
            c.V0 = c.LO;
            if (unchecked((int)c.V0 >= 0)) {
                c.V1 = unchecked((uint)((int)c.V0 >> 12));
            }
            else {
                c.V1 = unchecked((uint)((int)c.V0 >> 12));
                c.V0 = c.V0 + 4095;
                c.V1 = unchecked((uint)((int)c.V0 >> 12));
            }
            // The same point layout is used as in the second stage, but there is no flag test
            // here.
            c.V0 = c.S5 << 16;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 8);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            }
            else {
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            }
            c.A0 = c.S7 & 0xFFFF;
            c.RA = 0x801B2894;
            SoTN_main.rcos(c, m);
            c.T0 = mem.ReadU16(c.SP + 16);
            { long temp = unchecked((long)(int)c.T0 * (long)(int)c.V0); c.LO = (uint)temp; c.HI = (uint)(temp >> 32); }
            c.V1 = c.LO;
            // The product is multiplied by 3 and then shifted right by 14, so A0 is three quarters
            // of T0*cos/4096, rounded toward zero. For example, T0 = 16 and cos = 4096 give 12.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            if (unchecked((int)c.V0 >= 0)) {
                c.A0 = unchecked((uint)((int)c.V0 >> 14));
            }
            else {
                c.A0 = unchecked((uint)((int)c.V0 >> 14));
                c.V0 = c.V0 + 16383;
                c.A0 = unchecked((uint)((int)c.V0 >> 14));
            }
            c.V0 = c.S5 << 16;
            if (c.V0 != 0) {
                // The second pass fills all twelve byte lanes with A2 + 96, and the first pass
                // with (A2 & 0xFFFF)*2 + 64. Only the low byte is kept, so A2 = 100 gives 196 and
                // 264, which wraps to 8.
                c.V0 = c.S6 + 96;
                mem.WriteU8(c.S0 + 40, (byte)c.V0);
                mem.WriteU8(c.S0 + 28, (byte)c.V0);
                mem.WriteU8(c.S0 + 16, (byte)c.V0);
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                mem.WriteU8(c.S0 + 41, (byte)c.V0);
                mem.WriteU8(c.S0 + 29, (byte)c.V0);
                mem.WriteU8(c.S0 + 17, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                mem.WriteU8(c.S0 + 42, (byte)c.V0);
                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                mem.WriteU8(c.S0 + 18, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                // The cosine offset is subtracted from the halfword at 10 and added to the one at
                // 34 to produce 22 and 46.
                c.V0 = mem.ReadU16(c.S0 + 10);
                c.V1 = mem.ReadU16(c.S0 + 34);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.A0 + c.V1;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                mem.WriteU16(c.S0 + 46, (ushort)c.V1);
            }
            else {
                c.V0 = c.S6 & 0xFFFF;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 64;
                mem.WriteU8(c.S0 + 40, (byte)c.V0);
                mem.WriteU8(c.S0 + 28, (byte)c.V0);
                mem.WriteU8(c.S0 + 16, (byte)c.V0);
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                mem.WriteU8(c.S0 + 41, (byte)c.V0);
                mem.WriteU8(c.S0 + 29, (byte)c.V0);
                mem.WriteU8(c.S0 + 17, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                mem.WriteU8(c.S0 + 42, (byte)c.V0);
                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                mem.WriteU8(c.S0 + 18, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                // The first pass works the other way: 10 and 34 are derived from 22 and 46.
                c.V0 = mem.ReadU16(c.S0 + 22);
                c.V1 = mem.ReadU16(c.S0 + 46);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.A0 + c.V1;
                mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                mem.WriteU16(c.S0 + 34, (ushort)c.V1);
            }
            c.V0 = c.S5 + 1;
            c.S5 = c.V0;
            c.V1 = 4;
            c.V0 = c.V0 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = unchecked((int)c.V0 < 2) ? (uint)1 : (uint)0;
            // Halfword 50 is set to 4 for these records whatever the seventh argument is.
            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.S0 = mem.ReadU32(c.S0);
        } while (c.V0 != 0);
        // Every saved register is restored from the frame before SP is raised back by 72.
        c.RA = mem.ReadU32(c.SP + 68);
        c.FP = mem.ReadU32(c.SP + 64);
        c.S7 = mem.ReadU32(c.SP + 60);
        c.S6 = mem.ReadU32(c.SP + 56);
        c.S5 = mem.ReadU32(c.SP + 52);
        c.S4 = mem.ReadU32(c.SP + 48);
        c.S3 = mem.ReadU32(c.SP + 44);
        c.S2 = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 72;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B29C4(CpuContext c, IMemory m) {
            // Passes the context and memory unchanged to RandoPatch's method of the same name,
            // which does all of this method's work.
            RandoPatch.func_us_801B29C4(c, m);
        }
    }
}
