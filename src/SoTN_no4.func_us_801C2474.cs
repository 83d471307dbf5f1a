/*
 * Two per-frame update routines work on an object whose address arrives in A0, acting through
 * CpuContext registers and PSMemory the way a MIPS routine would. Each routine saves its
 * callee-saved registers on the emulated stack and restores them at a single exit, and it loads
 * A0, A1 and RA before each call. While halfword +0x2C is zero, each routine initialises the
 * object and asks a function pointer for an index. A result of -1 destroys the object; any other
 * index links the object to a chain whose head is 0x80086FEC plus 52 times the index. After that,
 * both routines read signed halfwords at 0x8007308E and 0x80073092, derive extents from them, and
 * fill the first chain nodes with coordinates and byte values. Every later node gets 8 at +0x32.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using static System.Runtime.Intrinsics.X86.Avx;
using static System.Runtime.Intrinsics.X86.Avx2;
using static System.Runtime.Intrinsics.X86.Bmi1;
using static System.Runtime.Intrinsics.X86.Bmi2;
using static System.Runtime.Intrinsics.X86.Fma;
using static System.Runtime.Intrinsics.X86.Lzcnt;
using static System.Runtime.Intrinsics.X86.Pclmulqdq;
using static System.Runtime.Intrinsics.X86.Popcnt;
using static System.Runtime.Intrinsics.X86.Sse;
using static System.Runtime.Intrinsics.X86.Sse2;
using static System.Runtime.Intrinsics.X86.Sse3;
using static System.Runtime.Intrinsics.X86.Sse41;
using static System.Runtime.Intrinsics.X86.Sse42;
using static System.Runtime.Intrinsics.X86.Ssse3;
using static System.Runtime.Intrinsics.X86.X86Base;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        /// <summary>
        /// Computes two clamped values from global halfwords, prints them with FntPrint, and passes
        /// them to a routine through a function pointer. It then writes consecutive spans into
        /// chain nodes along the +0xA/+0x16 and +0x22/+0x2E halfwords.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C2474(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves a 0x28-byte frame and saves S0-S4 and RA into it, interleaved with setup
            // work; the shared exit restores them all.
            c.SP = c.SP - 0x28;
            a.WriteU32(c.SP + 0x18, c.S2);
            // S2 holds the object pointer for the whole routine, because A0 is reused for call
            // arguments.
            c.S2 = c.A0;
            c.A0 = 0x2AAA0000;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU16(c.V0 + 0x3092);
            c.A0 = c.A0 | 0xAAAB;
            a.WriteU32(c.SP + 0x20, c.S4);
            c.V0 = c.V0 << 16;
            // Shifting left and then arithmetic-right sign-extends the halfword at 0x80073092 into
            // S4, and V0 stays shifted so its sign can be taken later.
            c.S4 = (uint)((int)c.V0 >> 16);
            // This is a signed 64-bit product with 0x2AAAAAAB: HI shifted right by 2 is S4 divided
            // by 24, and subtracting the sign word (-1 for negative S4) rounds toward zero.
            ulong ulo = (ulong)(long)(int)c.S4 * (ulong)(long)(int)c.A0;
            c.LO = (uint)ulo;
            c.HI = (uint)(ulo >> 32);
            a.WriteU32(c.SP + 0x1C, c.S3);
            c.S3 = 0x80070000;
            c.S3 = (uint)(short)a.ReadU16(c.S3 + 0x308E);
            a.WriteU32(c.SP + 0x24, c.RA);
            a.WriteU32(c.SP + 0x14, c.S1);
            a.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            // S0 = S4/24 + 0x4D; for example, S4 = 480 gives 20 + 77 = 97.
            c.S0 = c.V1 + 0x4D;
            // Only the upper bound is clamped: any result of 0x80 or more becomes 0x7F, while
            // small or negative results pass through unchanged.
            c.V0 = (uint)((int)c.S0 < 0x80 ? 1 : 0);
            if (c.V0 == 0) {
                c.S0 = 0x7F;
            }
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x33DA);
            c.V1 = c.S3 + c.V0;
            // S1 is the distance of S3 plus the signed halfword at 0x800733DA from 0xD8, and the
            // branches below turn it into a step between -8 and 8.
            c.S1 = c.V1 - 0xD8;
            if ((int)c.S1 <= 0) {
                c.V0 = (uint)((int)c.S1 < 0x20 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.S1 < 0x20 ? 1 : 0);
                // Offsets 1 to 31 above 0xD8 form a dead zone that gives 0.
                if (c.V0 != 0) {
                    c.S1 = 0;
                } else {
                    c.S1 = 0;
                    // Past the dead zone, S1 = -((V1 - 0xF8) / 24), truncated toward zero using
                    // the same 0x2AAAAAAB multiply; sign minus quotient yields the negated
                    // quotient directly. For example, V1 = 296 gives 48/24 = 2, so S1 = -2.
                    c.V1 = c.V1 - 0xF8;
                    ulong ulo2 = (ulong)(long)(int)c.V1 * (ulong)(long)(int)c.A0;
                    c.LO = (uint)ulo2;
                    c.HI = (uint)(ulo2 >> 32);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.S1 = c.V1 - c.V0;
                }
                // Caps the negative step at -8.
                c.V0 = (uint)((int)c.S1 < -8 ? 1 : 0);
                if (c.V0 == 0) {
                    goto L1;
                }
                c.S1 = 0xFFFFFFF8;
                goto L1;
            }
            // On this side, offsets -31 to 0 are the dead zone and give 0.
            c.V0 = (uint)((int)c.S1 < -31 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.V1 - 0xB8;
            } else {
                c.V0 = c.V1 - 0xB8;
                c.S1 = 0;
                goto L0;
            }
            // Further below, S1 is (V1 - 0xB8) divided by 16; for negative values, using V1 - 0xA9
            // adds 15 before the arithmetic shift so the result rounds toward zero. For example,
            // V1 = 152 gives -32 + 15 = -17, which shifts to -2 and is negated to 2.
            if ((int)c.V0 >= 0) {
                c.S1 = (uint)((int)c.V0 >> 4);
            } else {
                c.S1 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V1 - 0xA9;
                c.S1 = (uint)((int)c.V0 >> 4);
            }
            c.S1 = 0 - c.S1;
L0:
            c.V0 = (uint)((int)c.S1 < 0x9 ? 1 : 0);
            if (c.V0 == 0) {
                c.S1 = 8;
            }
L1:
            c.A0 = 0x801C0000;
            c.A0 = c.A0 + 0x9A0;
            c.A1 = c.S0;
            c.RA = 0x801C2574;
            SoTN_main.FntPrint(c, m);
            c.A0 = 0x801C0000;
            c.A0 = c.A0 + 0x9AC;
            c.A1 = c.S1;
            c.RA = 0x801C2584;
            SoTN_main.FntPrint(c, m);
            // A zero halfword at +0x2C selects the setup path; otherwise only A0 is prepared for
            // the call that follows.
            c.V0 = a.ReadU16(c.S2 + 0x2C);
            if (c.V0 != 0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xBBC;
                c.RA = 0x801C25A4;
                InitializeEntity_no4(c, m);
                c.A0 = 4;
                a.WriteU16(c.S2 + 0x54, 0);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3848);
                c.A1 = 4;
                c.RA = 0x801C25C0;
                // Calls the routine stored at 0x8003C7B8 with A0 = A1 = 4 and sign-extends its
                // 16-bit result; -1 destroys the object and skips straight to the exit.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A1 != c.V0) {
                    c.V0 = c.A1 << 1;
                } else {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S2;
                    c.RA = 0x801C25DC;
                    DestroyEntity_no4(c, m);
                    goto L5;
                }
                // Turns the index into a byte offset, since ((i*2 + i)*4 + i)*4 = 52*i; index 3
                // therefore lands at 0x80086FEC + 156.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S2 + 0x34);
                c.V1 = 0x800000;
                // Clears the cycling counter at +0x84, records the index at +0x64 and the chain
                // head at +0x7C for later passes, and sets bit 0x800000 in the word at +0x34.
                a.WriteU32(c.S2 + 0x84, 0);
                a.WriteU32(c.S2 + 0x64, c.A1);
                a.WriteU32(c.S2 + 0x7C, c.A0);
                c.V0 = c.V0 | c.V1;
                if (c.A0 == 0) {
                    a.WriteU32(c.S2 + 0x34, c.V0);
                } else {
                    a.WriteU32(c.S2 + 0x34, c.V0);
                    c.V1 = 0x9C;
                    c.V0 = 0x8;
                    // Follows the next pointer at offset 0, writing 0x9C at +0x26 and 8 at +0x32
                    // on every node until a null link.
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU16(c.A0 + 0x26, (ushort)c.V1);
                        a.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                        c.A0 = a.ReadU32(c.A0);
                    } while (c.A0 != 0);
                }
                c.A0 = c.S0;
            }
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x37A4);
            c.A1 = c.S1;
            c.RA = 0x801C2658;
            // Calls the routine stored at 0x8003C85C with the clamped S0 and S1; both paths leave
            // S0 in A0.
            Dispatcher.Call(c, m, c.V0);
            // The counter at +0x84 runs from 0 to 13 and wraps, because reaching 14 stores 0; T3 =
            // counter + 0xA0 goes into +0xE of each written node.
            c.V0 = a.ReadU32(c.S2 + 0x84);
            c.V0 = c.V0 + 1;
            a.WriteU32(c.S2 + 0x84, c.V0);
            c.V0 = (uint)((int)c.V0 < 0xE ? 1 : 0);
            if (c.V0 != 0) {
                c.S1 = 0xB0;
            } else {
                c.S1 = 0xB0;
                a.WriteU32(c.S2 + 0x84, 0);
            }
            c.A2 = 0x5B0;
            // S1 is the start, 0xB0 - S4 floored at 0, and A2 is the remaining length, min(0x5B0 -
            // S4, 0xF0) minus that start.
            c.S1 = c.S1 - c.S4;
            c.A2 = c.A2 - c.S4;
            c.V0 = a.ReadU32(c.S2 + 0x84);
            c.A0 = a.ReadU32(c.S2 + 0x7C);
            if ((int)c.S1 >= 0) {
                c.T3 = c.V0 + 0xA0;
            } else {
                c.T3 = c.V0 + 0xA0;
                c.S1 = 0;
            }
            c.V0 = (uint)((int)c.A2 < 0xF1 ? 1 : 0);
            if (c.V0 != 0) {
                c.T2 = 0x87;
            } else {
                c.T2 = 0x87;
                c.A2 = 0xF0;
            }
            c.A2 = c.A2 - c.S1;
            // A3, T1 and T0 are 0xC0, 0x120 and 0xF1 minus S3; the first segment kind writes T1 at
            // +0x14/+0x2C, and the second kind writes T0 there.
            c.V0 = 0xC0;
            c.A3 = c.V0 - c.S3;
            c.V0 = 0x120;
            c.T1 = c.V0 - c.S3;
            c.V0 = 0xF1;
            c.T0 = c.V0 - c.S3;
            // V1 is the absolute position S1 + S4 of the segment about to be written.
            c.V1 = c.S1 + c.S4;
            // Each pass writes one node and consumes S0 of A2, and the loop ends only when A2
            // reaches exactly zero. Links are followed without a null test, so the chain needs a
            // node for every pass.
            while (true) {
                Interrupts.Poll(c, m);
                // Positions below 0xB0 + 0xFE use the first kind, which writes 0xE at +0x1A, 0xE7
                // and 0x87 bytes, and start byte V1 - 0xAF.
                c.S0 = c.V1 - 0xB0;
                c.V0 = (uint)((int)c.S0 < 0xFE ? 1 : 0);
                if (c.V0 == 0) {
                    c.A1 = c.S0 + c.A2;
                } else {
                    c.A1 = c.S0 + c.A2;
                    c.V1 = c.V1 - 0xAF;
                    c.V0 = 0xE;
                    a.WriteU16(c.A0 + 0x1A, (ushort)c.V0);
                    c.V0 = 0xE7;
                    a.WriteU8(c.A0 + 0x30, (byte)c.V0);
                    a.WriteU8(c.A0 + 0x18, (byte)c.V0);
                    // If the rest fits (S0 + A2 < 0xFF), the whole remainder is taken and the end
                    // byte is S0 + A2 + 1; otherwise the segment is cut to 0xFE - S0 and the end
                    // byte is 0xFF.
                    c.V0 = (uint)((int)c.A1 < 0xFF ? 1 : 0);
                    a.WriteU8(c.A0 + 0x24, (byte)c.T2);
                    a.WriteU8(c.A0 + 0xC, (byte)c.T2);
                    a.WriteU8(c.A0 + 0x19, (byte)c.V1);
                    if (c.V0 != 0) {
                        a.WriteU8(c.A0 + 0xD, (byte)c.V1);
                    } else {
                        a.WriteU8(c.A0 + 0xD, (byte)c.V1);
                        c.V0 = 0xFE;
                        c.S0 = c.V0 - c.S0;
                        c.V0 = 0xFF;
                        goto L2;
                    }
                    c.V0 = c.A1 + 1;
                    c.S0 = c.A2;
L2:
                    a.WriteU8(c.A0 + 0x31, (byte)c.V0);
                    a.WriteU8(c.A0 + 0x25, (byte)c.V0);
                    a.WriteU16(c.A0 + 0x20, (ushort)c.A3);
                    a.WriteU16(c.A0 + 0x8, (ushort)c.A3);
                    a.WriteU16(c.A0 + 0x2C, (ushort)c.T1);
                    a.WriteU16(c.A0 + 0x14, (ushort)c.T1);
                    goto L4;
                }
                // Beyond that point, the start byte is (V1 - 0x1AE) modulo 126. The quotient comes
                // from multiplying by 0x82082083, adding the value back to HI, shifting by 6 and
                // correcting for sign; then q*126, built as (q<<6 - q)<<1, is subtracted.
                c.S0 = c.V1 - 0x1AE;
                c.V0 = 0x82080000;
                c.V0 = c.V0 | 0x2083;
                ulong ulo3 = (ulong)(long)(int)c.S0 * (ulong)(long)(int)c.V0;
                c.LO = (uint)ulo3;
                c.HI = (uint)(ulo3 >> 32);
                c.V0 = 0xF;
                a.WriteU16(c.A0 + 0x1A, (ushort)c.V0);
                c.V0 = 0xCC;
                a.WriteU8(c.A0 + 0x24, (byte)c.V0);
                a.WriteU8(c.A0 + 0xC, (byte)c.V0);
                c.V0 = 0xFD;
                c.V1 = (uint)((int)c.S0 >> 31);
                a.WriteU8(c.A0 + 0x30, (byte)c.V0);
                a.WriteU8(c.A0 + 0x18, (byte)c.V0);
                c.V0 = c.HI;
                c.V0 = c.V0 + c.S0;
                c.V0 = (uint)((int)c.V0 >> 6);
                c.V0 = c.V0 - c.V1;
                c.V1 = c.V0 << 6;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.S0 = c.S0 - c.V1;
                c.V0 = c.S0 + 1;
                c.A1 = c.S0 + c.A2;
                a.WriteU8(c.A0 + 0x19, (byte)c.V0);
                a.WriteU8(c.A0 + 0xD, (byte)c.V0);
                // Applies the same fitting rule with a limit of 0x7F: either take all of A2 with
                // end byte S0 + A2 + 1, or cut to 0x7E - S0 with end byte 0x7F.
                c.V0 = (uint)((int)c.A1 < 0x7F ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0x7E;
                } else {
                    c.V0 = 0x7E;
                    c.S0 = c.V0 - c.S0;
                    c.V0 = 0x7F;
                    goto L3;
                }
                c.V0 = c.A1 + 1;
                c.S0 = c.A2;
L3:
                a.WriteU8(c.A0 + 0x31, (byte)c.V0);
                a.WriteU8(c.A0 + 0x25, (byte)c.V0);
                a.WriteU16(c.A0 + 0x20, (ushort)c.A3);
                a.WriteU16(c.A0 + 0x8, (ushort)c.A3);
                a.WriteU16(c.A0 + 0x2C, (ushort)c.T0);
                a.WriteU16(c.A0 + 0x14, (ushort)c.T0);
L4:
                c.V0 = c.S1;
                c.S1 = c.S1 + c.S0;
                c.A2 = c.A2 - c.S0;
                a.WriteU16(c.A0 + 0x16, (ushort)c.V0);
                a.WriteU16(c.A0 + 0xA, (ushort)c.V0);
                c.V0 = c.S1;
                a.WriteU16(c.A0 + 0x2E, (ushort)c.V0);
                a.WriteU16(c.A0 + 0x22, (ushort)c.V0);
                c.V0 = 0x13;
                a.WriteU16(c.A0 + 0xE, (ushort)c.T3);
                a.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                c.A0 = a.ReadU32(c.A0);
                if (c.A2 == 0) {
                    break;
                }
                c.V1 = c.S1 + c.S4;
            }
            c.V1 = c.S1 + c.S4;
            if (c.A0 == 0) {
                c.V0 = 0x8;
            } else {
                c.V0 = 0x8;
                // Nodes after the last written one get 8 at +0x32, the same value that setup
                // writes.
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                    c.A0 = a.ReadU32(c.A0);
                } while (c.A0 != 0);
            }
L5:
            c.RA = a.ReadU32(c.SP + 0x24);
            c.S4 = a.ReadU32(c.SP + 0x20);
            c.S3 = a.ReadU32(c.SP + 0x1C);
            c.S2 = a.ReadU32(c.SP + 0x18);
            c.S1 = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
            return;
        }
        /// <summary>
        /// Sets up the same kind of object using index request 3. Once the halfword at 0x80073092
        /// exceeds 0x300, it fills the first three chain nodes as adjacent spans whose bytes are
        /// scaled from clamped extents, then sets +0x32 to 8 on the remaining nodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C2850(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x18;
            a.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x14, c.RA);
            // Setup runs only while +0x2C is zero; unlike the routine above, it leaves +0x84 alone
            // and writes 0x9E instead of 0x9C.
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xBBC;
                c.RA = 0x801C2880;
                InitializeEntity_no4(c, m);
                c.A0 = 3;
                a.WriteU16(c.S0 + 0x54, 0);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3848);
                c.A1 = 3;
                c.RA = 0x801C289C;
                // A result of -1 from the routine at 0x8003C7B8 destroys the object and returns;
                // any other value is scaled by 52 and added to 0x80086FEC.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S0;
                    c.RA = 0x801C28B8;
                    DestroyEntity_no4(c, m);
                    goto L1;
                }
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.T2 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 0x34);
                c.V1 = 0x800000;
                a.WriteU32(c.S0 + 0x64, c.A0);
                a.WriteU32(c.S0 + 0x7C, c.T2);
                c.V0 = c.V0 | c.V1;
                if (c.T2 == 0) {
                    a.WriteU32(c.S0 + 0x34, c.V0);
                } else {
                    a.WriteU32(c.S0 + 0x34, c.V0);
                    c.V1 = 0x9E;
                    c.V0 = 0x8;
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU16(c.T2 + 0x26, (ushort)c.V1);
                        a.WriteU16(c.T2 + 0x32, (ushort)c.V0);
                        c.T2 = a.ReadU32(c.T2);
                    } while (c.T2 != 0);
                }
            }
            c.T2 = a.ReadU32(c.S0 + 0x7C);
            c.T4 = 0x80070000;
            c.T4 = (uint)(short)a.ReadU16(c.T4 + 0x308E);
            // The halfword counter at +0x80 is incremented on every pass, whether or not anything
            // is drawn, and its low bit later picks the scale factor.
            c.V0 = a.ReadU16(c.S0 + 0x80);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x3092);
            c.A0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V1 < 0x301 ? 1 : 0);
            // When the signed halfword at 0x80073092 is 0x300 or less, no node is filled, and the
            // trailing loop sets +0x32 to 8 along the whole chain.
            if (c.V0 != 0) {
                a.WriteU16(c.S0 + 0x80, (ushort)c.A0);
            } else {
                a.WriteU16(c.S0 + 0x80, (ushort)c.A0);
                c.A3 = 0x3E0;
                c.A2 = 0x5E0;
                c.A3 = c.A3 - c.V1;
                c.A2 = c.A2 - c.V1;
                // A3 = 0x3E0 - V1, and below -16 it becomes -16 - (V1 & 7), so A3 + V1 stays a
                // multiple of 8.
                c.V0 = (uint)((int)c.A3 < -16 ? 1 : 0);
                if (c.V0 == 0) {
                    c.T1 = c.V1 & 7;
                } else {
                    c.T1 = c.V1 & 7;
                    c.V0 = 0xFFFFFFF0;
                    c.A3 = c.V0 - c.T1;
                }
                // A2 = 0x5E0 - V1, and above 0xF0 it becomes 0xF0 + ((-V1) & 7), so A2 + V1 is
                // again a multiple of 8.
                c.V0 = (uint)((int)c.A2 < 0xF1 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = c.A3 + c.V1;
                } else {
                    c.V0 = c.A3 + c.V1;
                    c.V0 = 0 - c.T1;
                    c.V0 = c.V0 & 7;
                    c.A2 = c.V0 + 0xF0;
                    c.V0 = c.A3 + c.V1;
                }
                // T1 and T3 are the two extents measured back from 0x3E0; unclamped, they come out
                // as 0 and 0x200.
                c.T1 = c.V0 - 0x3E0;
                c.V0 = c.A2 + c.V1;
                c.T3 = c.V0 - 0x3E0;
                // Odd counter values scale both extents by 19/40 (20x - x), and even values by
                // 18/40 ((8x + x) << 1). Division by 40 is done by multiplying by 0x66666667,
                // taking HI >> 4, and subtracting the sign word.
                c.V0 = c.A0 & 1;
                if (c.V0 == 0) {
                    c.V0 = c.T1 << 2;
                } else {
                    c.V0 = c.T1 << 2;
                    c.V0 = c.V0 + c.T1;
                    c.V0 = c.V0 << 2;
                    c.T1 = c.V0 - c.T1;
                    c.A0 = 0x66660000;
                    c.A0 = c.A0 | 0x6667;
                    ulong ulo = (ulong)(long)(int)c.T1 * (ulong)(long)(int)c.A0;
                    c.LO = (uint)ulo;
                    c.HI = (uint)(ulo >> 32);
                    c.V0 = c.T3 << 2;
                    c.V0 = c.V0 + c.T3;
                    c.V1 = c.HI;
                    c.V0 = c.V0 << 2;
                    c.T3 = c.V0 - c.T3;
                    goto L0;
                }
                c.V0 = c.T1 << 3;
                c.V0 = c.V0 + c.T1;
                c.T1 = c.V0 << 1;
                c.A0 = 0x66660000;
                c.A0 = c.A0 | 0x6667;
                ulong ulo2 = (ulong)(long)(int)c.T1 * (ulong)(long)(int)c.A0;
                c.LO = (uint)ulo2;
                c.HI = (uint)(ulo2 >> 32);
                c.V0 = c.T3 << 3;
                c.V1 = c.HI;
                c.V0 = c.V0 + c.T3;
                c.T3 = c.V0 << 1;
L0:
                ulong ulo3 = (ulong)(long)(int)c.T3 * (ulong)(long)(int)c.A0;
                c.LO = (uint)ulo3;
                c.HI = (uint)(ulo3 >> 32);
                c.V0 = (uint)((int)c.T1 >> 31);
                c.V1 = (uint)((int)c.V1 >> 4);
                c.T1 = c.V1 - c.V0;
                c.V1 = (uint)((int)c.T3 >> 31);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.T3 = c.V0 - c.V1;
                // For example, V1 = 0x340 and T4 = 0 give A3 = 160, A2 = 240, T1 = 0 and T3 = 80,
                // so the byte values are 0 and 38 on odd passes or 36 on even ones.
                c.A1 = 0x80;
                c.A1 = c.A1 - c.T4;
                c.T0 = 0x120;
                c.T0 = c.T0 - c.T4;
                c.V1 = c.T1;
                c.V0 = c.T3;
                // Three nodes follow, covering halfword ranges 0x80-0x120, 0x20-0x80 and
                // 0x120-0x180, each minus T4. All three share A3 at +0xA/+0x16, A2 at +0x22/+0x2E
                // and 0x437 at +0x32, and the unconditional link reads need at least three nodes.
                c.T1 = 0x437;
                c.A0 = 0x20;
                // In the middle span, both byte groups hold the scaled values: T1's result at
                // +0x4-0x6 and +0x10-0x12, and T3's result at +0x1C-0x1E and +0x28-0x2A.
                a.WriteU8(c.T2 + 0x11, (byte)c.V1);
                a.WriteU8(c.T2 + 0x5, (byte)c.V1);
                a.WriteU8(c.T2 + 0x12, (byte)c.V1);
                a.WriteU8(c.T2 + 0x6, (byte)c.V1);
                a.WriteU8(c.T2 + 0x10, (byte)c.V1);
                a.WriteU8(c.T2 + 0x4, (byte)c.V1);
                a.WriteU8(c.T2 + 0x29, (byte)c.V0);
                a.WriteU8(c.T2 + 0x1D, (byte)c.V0);
                a.WriteU8(c.T2 + 0x2A, (byte)c.V0);
                a.WriteU8(c.T2 + 0x1E, (byte)c.V0);
                a.WriteU8(c.T2 + 0x28, (byte)c.V0);
                a.WriteU8(c.T2 + 0x1C, (byte)c.V0);
                a.WriteU16(c.T2 + 0x20, (ushort)c.A1);
                a.WriteU16(c.T2 + 0x8, (ushort)c.A1);
                a.WriteU16(c.T2 + 0x2C, (ushort)c.T0);
                a.WriteU16(c.T2 + 0x14, (ushort)c.T0);
                a.WriteU16(c.T2 + 0x16, (ushort)c.A3);
                a.WriteU16(c.T2 + 0xA, (ushort)c.A3);
                a.WriteU16(c.T2 + 0x2E, (ushort)c.A2);
                a.WriteU16(c.T2 + 0x22, (ushort)c.A2);
                a.WriteU16(c.T2 + 0x32, (ushort)c.T1);
                c.T2 = a.ReadU32(c.T2);
                c.A0 = c.A0 - c.T4;
                // The left span zeroes the groups paired with its left edge (+0x4-0x6, +0x1C-0x1E)
                // and keeps the scaled values at +0x10-0x12 and +0x28-0x2A.
                a.WriteU8(c.T2 + 0x1D, (byte)0);
                a.WriteU8(c.T2 + 0x5, (byte)0);
                a.WriteU8(c.T2 + 0x1E, (byte)0);
                a.WriteU8(c.T2 + 0x6, (byte)0);
                a.WriteU8(c.T2 + 0x1C, (byte)0);
                a.WriteU8(c.T2 + 0x4, (byte)0);
                a.WriteU8(c.T2 + 0x11, (byte)c.V1);
                a.WriteU8(c.T2 + 0x12, (byte)c.V1);
                a.WriteU8(c.T2 + 0x10, (byte)c.V1);
                a.WriteU8(c.T2 + 0x29, (byte)c.V0);
                a.WriteU8(c.T2 + 0x2A, (byte)c.V0);
                a.WriteU8(c.T2 + 0x28, (byte)c.V0);
                a.WriteU16(c.T2 + 0x20, (ushort)c.A0);
                a.WriteU16(c.T2 + 0x8, (ushort)c.A0);
                c.A0 = 0x180;
                a.WriteU16(c.T2 + 0x2C, (ushort)c.A1);
                a.WriteU16(c.T2 + 0x14, (ushort)c.A1);
                a.WriteU16(c.T2 + 0x16, (ushort)c.A3);
                a.WriteU16(c.T2 + 0xA, (ushort)c.A3);
                a.WriteU16(c.T2 + 0x2E, (ushort)c.A2);
                a.WriteU16(c.T2 + 0x22, (ushort)c.A2);
                a.WriteU16(c.T2 + 0x32, (ushort)c.T1);
                c.T2 = a.ReadU32(c.T2);
                c.A0 = c.A0 - c.T4;
                // The right span mirrors the left one, with scaled values beside its left edge and
                // zeros at +0x10-0x12 and +0x28-0x2A.
                a.WriteU8(c.T2 + 0x5, (byte)c.V1);
                a.WriteU8(c.T2 + 0x6, (byte)c.V1);
                a.WriteU8(c.T2 + 0x4, (byte)c.V1);
                a.WriteU8(c.T2 + 0x1D, (byte)c.V0);
                a.WriteU8(c.T2 + 0x1E, (byte)c.V0);
                a.WriteU8(c.T2 + 0x1C, (byte)c.V0);
                a.WriteU8(c.T2 + 0x29, (byte)0);
                a.WriteU8(c.T2 + 0x2A, (byte)0);
                a.WriteU8(c.T2 + 0x28, (byte)0);
                a.WriteU8(c.T2 + 0x11, (byte)0);
                a.WriteU8(c.T2 + 0x12, (byte)0);
                a.WriteU8(c.T2 + 0x10, (byte)0);
                a.WriteU16(c.T2 + 0x20, (ushort)c.T0);
                a.WriteU16(c.T2 + 0x8, (ushort)c.T0);
                a.WriteU16(c.T2 + 0x2C, (ushort)c.A0);
                a.WriteU16(c.T2 + 0x14, (ushort)c.A0);
                a.WriteU16(c.T2 + 0x16, (ushort)c.A3);
                a.WriteU16(c.T2 + 0xA, (ushort)c.A3);
                a.WriteU16(c.T2 + 0x2E, (ushort)c.A2);
                a.WriteU16(c.T2 + 0x22, (ushort)c.A2);
                a.WriteU16(c.T2 + 0x32, (ushort)c.T1);
                c.T2 = a.ReadU32(c.T2);
            }
            // Nodes after the filled ones, or the whole chain when nothing was filled, get 8 at
            // +0x32.
            if (c.T2 == 0) {
                c.V0 = 0x8;
            } else {
                c.V0 = 0x8;
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.T2 + 0x32, (ushort)c.V0);
                    c.T2 = a.ReadU32(c.T2);
                } while (c.T2 != 0);
            }
L1:
            c.RA = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        }
    }
}
