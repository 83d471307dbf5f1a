/*
 * Walks a linked list of records that starts at S0 and fills each one with position halfwords,
 * small byte codes and byte triples. Every value is written twice, at offset k and at k+24, so the
 * two 24-byte halves of each record stay equal. func_801D7D94 handles one node and then reaches
 * func_801D7FD0, either directly or through func_801D7FC8 or func_801D7FCC. func_801D7FD0 moves to
 * the next node and re-enters func_801D7D94 until it reaches a node whose link word is zero. After
 * that it updates the S1 object and writes four table halfwords into a grid. It then reloads the
 * saved registers and releases the 64-byte stack frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dai
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D7D94(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // When bit 8 of the node's halfword at +50 is set, none of this node's fields are
            // touched here and control passes straight to func_801D7FE8.
            c.V0 = a.ReadU16(c.S0 + 50);
            c.V0 &= 8;
            if (c.V0 != 0)
            {
                func_801D7FE8(c,m);
                return;
            }
            // Bit 256 of the halfword at S1+48 picks between two mirrored layouts. When it is
            // clear, the rcos-derived value goes to +8/+32 and the rsin-adjusted one to +20/+44.
            // When it is set, the two pairs swap roles.
            c.V0 = a.ReadU16(c.S1 + 48);
            c.V0 &= 256;
            if (c.V0 == 0)
            {
                // S2 is raised by one for each node walked. These S2 == 0 branches therefore run
                // only for the first node when the walk starts with S2 at zero. Later nodes reuse
                // the S4 and S7 values this branch leaves behind.
                if (c.S2 == 0)
                {
                    c.V0 = 4096;
                    c.A0 = c.S3;
                    c.RA = 2149416396u;
                    SoTN_main.rcos(c,m);
                    // The rcos result is shifted right by 8 and then doubled. For example, a
                    // result of 4096 gives 16, then 32, so S7 becomes S4 + 32. S7 is kept in a
                    // register because later nodes store it.
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 <<= 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    a.WriteU16(c.S0 + 32, (ushort)c.S7);
                    a.WriteU16(c.S0 + 8, (ushort)c.S7);
                    c.RA = 2149416428u;
                    SoTN_main.rsin(c,m);
                    // The rsin result is scaled by 3/128 through >>4, times 3 and >>7. A result of
                    // 2048 gives 128, then 384, then 3, so +20/+44 become the +8 value minus 3.
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.S0 + 8);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 - c.V1;
                    a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    a.WriteU16(c.S0 + 20, (ushort)c.V0);
                    // For S3 of 3969 or more, the subtraction above is discarded and +20/+44
                    // become the +8 value plus one.
                    c.V0 = ((int)c.S3 < 3969) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = a.ReadU16(c.S0 + 8);
                        c.V0 += 1;
                        a.WriteU16(c.S0 + 44, (ushort)c.V0);
                        a.WriteU16(c.S0 + 20, (ushort)c.V0);
                    }

                    // The word at SP+16 is a local in the 64-byte frame that func_801D7FD0
                    // releases at the end. When it is nonzero the node gets 3 and 13; otherwise it
                    // gets 4 and 12.
                    c.T3 = a.ReadU32(c.SP + 16);
                    if (c.T3 != 0)
                    {
                        c.V0 = 3;
                        a.WriteU8(c.S0 + 36, (byte)c.V0);
                        a.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 13;
                    }
                    else
                    {
                        c.V0 = 4;
                        a.WriteU8(c.S0 + 36, (byte)c.V0);
                        a.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 12;
                    }
                    a.WriteU8(c.S0 + 48, (byte)c.V0);
                    a.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = 4096;
                    // Only when S3 is not exactly 4096 is 127 passed to func_801D7FCC, which
                    // subtracts FP from it before the byte triples are written. At 4096 the value
                    // 63 is written unchanged.
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 127;
                        func_801D7FCC(c,m);
                        return;
                    }
                    c.V0 = 63;
                    func_801D7FD0(c,m);
                    return;
                }

                // For later nodes, S4 and the S7 computed on the first node are copied as they
                // are, with no trigonometry.
                c.V0 = 4096;
                a.WriteU16(c.S0 + 32, (ushort)c.S4);
                a.WriteU16(c.S0 + 8, (ushort)c.S4);
                a.WriteU16(c.S0 + 44, (ushort)c.S7);
                a.WriteU16(c.S0 + 20, (ushort)c.S7);
                // The low byte of S6 fills both triples at +4..+6 and +28..+30, except when S3 is
                // exactly 4096, where 63 is used.
                if (c.S3 != c.V0)
                {
                    a.WriteU8(c.S0 + 5, (byte)c.S6);
                    a.WriteU8(c.S0 + 6, (byte)c.S6);
                    a.WriteU8(c.S0 + 4, (byte)c.S6);
                    a.WriteU8(c.S0 + 29, (byte)c.S6);
                    a.WriteU8(c.S0 + 30, (byte)c.S6);
                    a.WriteU8(c.S0 + 28, (byte)c.S6);
                    func_801D7FE8(c,m);
                    return;
                }
                c.V0 = 63;
                a.WriteU8(c.S0 + 5, (byte)c.V0);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                a.WriteU8(c.S0 + 4, (byte)c.V0);
                a.WriteU8(c.S0 + 29, (byte)c.V0);
                a.WriteU8(c.S0 + 30, (byte)c.V0);
                a.WriteU8(c.S0 + 28, (byte)c.V0);
                func_801D7FE8(c,m);
                return;
            }

            // In the mirrored layout, later nodes get S7 minus one and S4.
            if (c.S2 != 0)
            {
                c.V0 = (uint)c.S7 - 1;
                a.WriteU16(c.S0 + 32, (ushort)c.V0);
                a.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = 2048;
                a.WriteU16(c.S0 + 44, (ushort)c.S4);
                a.WriteU16(c.S0 + 20, (ushort)c.S4);
                // Unless S3 is exactly 2048, func_801D7FC8 writes 63 minus FP; at 2048, 63 is
                // written unchanged.
                if (c.S3 != c.V0)
                {
                    func_801D7FC8(c,m);
                    return;
                }
                c.V0 = 63;
                func_801D7FD0(c,m);
                return;
            }

            c.V0 = (uint)c.S7 - 1;
            c.A0 = c.S3;
            c.RA = 2149416640u;
            SoTN_main.rcos(c,m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 <<= 1;
            c.V0 = c.S4 + c.V0;
            c.S7 = c.V0;
            c.A0 = c.S3;
            // S7 is computed as in the other layout but stored at +20/+44. The rsin term is then
            // added rather than subtracted to give +8/+32.
            a.WriteU16(c.S0 + 44, (ushort)c.S7);
            a.WriteU16(c.S0 + 20, (ushort)c.S7);
            c.RA = 2149416672u;
            SoTN_main.rsin(c,m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = a.ReadU16(c.S0 + 20);
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S0 + 32, (ushort)c.V0);
            a.WriteU16(c.S0 + 8, (ushort)c.V0);
            // Below 2176 the rsin term is discarded and +8/+32 become the +20 value minus one.
            c.V0 = ((int)c.S3 < 2176) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S0 + 20);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S0 + 32, (ushort)c.V0);
                a.WriteU16(c.S0 + 8, (ushort)c.V0);
            }
            // The two range tests leave S3 == 2560 untouched. Below 2560 the node gets 4 and 12,
            // above 2560 it gets 3 and 13, and at exactly 2560 the bytes keep their previous
            // contents.
            c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 4;
                a.WriteU8(c.S0 + 36, (byte)c.V0);
                a.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 12;
                a.WriteU8(c.S0 + 48, (byte)c.V0);
                a.WriteU8(c.S0 + 24, (byte)c.V0);
            }

            c.V0 = ((int)c.S3 < 2561) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 3;
                a.WriteU8(c.S0 + 36, (byte)c.V0);
                a.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 13;
                a.WriteU8(c.S0 + 48, (byte)c.V0);
                a.WriteU8(c.S0 + 24, (byte)c.V0);
            }
            c.V0 = 2048;

            // The low byte of S5 fills the byte triples unless S3 is exactly 2048, where 127 is
            // written.
            if (c.S3 != c.V0)
            {
                c.V0 = 127;
                a.WriteU8(c.S0 + 5, (byte)c.S5);
                a.WriteU8(c.S0 + 6, (byte)c.S5);
                a.WriteU8(c.S0 + 4, (byte)c.S5);
                a.WriteU8(c.S0 + 29, (byte)c.S5);
                a.WriteU8(c.S0 + 30, (byte)c.S5);
                a.WriteU8(c.S0 + 28, (byte)c.S5);
                func_801D7FE8(c,m);
                return;
            }
            c.V0 = 127;
            a.WriteU8(c.S0 + 5, (byte)c.V0);
            a.WriteU8(c.S0 + 6, (byte)c.V0);
            a.WriteU8(c.S0 + 4, (byte)c.V0);
            a.WriteU8(c.S0 + 29, (byte)c.V0);
            a.WriteU8(c.S0 + 30, (byte)c.V0);
            a.WriteU8(c.S0 + 28, (byte)c.V0);
            func_801D7FE8(c,m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D7FC8(CpuContext c, IMemory m)
        {
            // Entry that supplies 63 as the value before FP is subtracted in func_801D7FCC.
            c.V0 = 63;
            func_801D7FCC(c,m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D7FCC(CpuContext c, IMemory m)
        {
            // Expects V0 to hold the base byte value. The result feeds the triples written by
            // func_801D7FD0.
            c.V0 = c.V0 - c.FP;
            func_801D7FD0(c,m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D7FD0(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // The low byte of V0 fills +16..+18 and +40..+42. Callers must set V0 before entering.
            a.WriteU8(c.S0 + 17, (byte)c.V0);
            a.WriteU8(c.S0 + 18, (byte)c.V0);
            a.WriteU8(c.S0 + 16, (byte)c.V0);
            a.WriteU8(c.S0 + 41, (byte)c.V0);
            a.WriteU8(c.S0 + 42, (byte)c.V0);
            a.WriteU8(c.S0 + 40, (byte)c.V0);
            // The first word of each node links to the next node. Each further node adds one
            // nested call through func_801D7D94, so list length sets call depth.
            c.S0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU32(c.S0);
            if (c.V0 != 0)
            {
                // S2 is raised only after advancing, so it counts the nodes already handled.
                c.S2 += 1;
                func_801D7D94(c,m);
                return;
            }
            c.S2 += 1;
            // The final node, whose own link is zero, gets 51 at +50 when the halfword at S1+86 is
            // nonzero and 10 otherwise. Its +14 takes S1+22 before that field is rewritten below.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86);
            if (c.V0 != 0)
            {
                c.V0 = 51;
            }
            else
            {
                c.V0 = 10;
            }
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 22);
            a.WriteU16(c.S0 + 14, (ushort)c.V0);
            // The halfword at S1+130 moves by 32 each pass. Once its signed value would reach 897
            // or more, it is stored negated. From 880 it goes to 912, is stored as -912, and then
            // climbs back by 32 each pass.
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V1 = c.V0 + 32;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 897) ? 1u : 0u;
            if (c.V0 != 0)
            {
                a.WriteU16(c.S1 + 130, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.S1 + 130, (ushort)c.V1);
                c.V0 = 0u - c.V1;
                a.WriteU16(c.S1 + 130, (ushort)c.V0);
            }

            // The absolute value shifted right by 8 is added to 581. For -912 this is 912 >> 8 =
            // 3, giving 584, so S1+22 stays within 581..584 on that cycle.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 130);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }

            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 += 581;
            a.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86);
            c.A0 = a.ReadU8(c.S1 + 48);
            // S2 is reused as the loop counter. The loop stops when it reaches 4, so exactly four
            // halfwords are written.
            c.S2 = 0;
            if (c.V0 != 0)
            {
                c.A3 = 2147942400u;
                c.A3 += 12430;
                c.V1 = 2149056512u;
                c.V1 += 8896;
                // A2 points at a 16-byte table row chosen by the byte at S1+48. This branch reads
                // the row's first four halfwords; the S1+86 == 0 branch reads the four that start
                // 8 bytes in.
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                // A1 starts at -24 as a signed value and rises by 16 each pass: -24, -8, 8, 24.
                c.A1 = 4294967272u;

                while(true){
                    Interrupts.Poll(c, m);

                    c.V0 = a.ReadU16(c.S1 + 6);
                    c.V1 = a.ReadU16(c.A3 + 4);
                    c.V0 += c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = a.ReadU32(c.A3 + 22);
                    // The row is the sum of the S1+6 halfword, A1 and the halfword at A3+4,
                    // sign-extended from 16 bits and shifted right by 4. If that sum without A1 is
                    // 100, the rows are 4, 5, 6 and 7.
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long v0_v1 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)v0_v1;
                    c.HI = (uint)(v0_v1 >> 32);
                    c.A0 = a.ReadU16(c.A2);
                    c.A2 += 2;
                    c.S2 += 1;
                    c.S4 = a.ReadU16(c.S1 + 2);
                    // The column is the sum of the S1+2 halfword and the halfword at A3,
                    // sign-extended and shifted right by 4. S4 is overwritten with the S1+2 value
                    // here.
                    c.V1 = a.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 <<= 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 2147942400u;
                    // The index is row times 16 times the word at A3+22, plus the column. It is
                    // doubled into a byte offset from the base pointer read at 2147942400 + 12420.
                    c.V1 = a.ReadU32(c.V1 + 12420);
                    c.V0 <<= 1;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.A1 += 16;
                }
            }
            else
            {
                c.A3 = 2147942400u;
                c.A3 = c.A3 + 12430u;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 8896u;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 4294967272u;

                while(true){
                    Interrupts.Poll(c, m);

                    c.V0 = a.ReadU16(c.S1 + 6);
                    c.V1 = a.ReadU16(c.A3 + 4);
                    c.V0 += c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = a.ReadU32(c.A3 + 22);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long v0_v1 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)v0_v1;
                    c.HI = (uint)(v0_v1 >> 32);
                    // This loop is identical except that it reads the table row 8 bytes further
                    // in.
                    c.A0 = a.ReadU16(c.A2 + 8);
                    c.A2 += 2;
                    c.S2 += 1;
                    c.S4 = a.ReadU16(c.S1 + 2);
                    c.V1 = a.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 <<= 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 + 12420);
                    c.V0 <<= 1;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.A1 += 16;
                }
            }
            c.A1 += 16;

            // Reloads RA, FP and S0–S7 from the 64-byte frame, which also holds the SP+16 local
            // read for the first node, then pops the frame.
            c.RA = a.ReadU32(c.SP + 60);
            c.FP = a.ReadU32(c.SP + 56);
            c.S7 = a.ReadU32(c.SP + 52);
            c.S6 = a.ReadU32(c.SP + 48);
            c.S5 = a.ReadU32(c.SP + 44);
            c.S4 = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP += 64;
        }
    }
}
