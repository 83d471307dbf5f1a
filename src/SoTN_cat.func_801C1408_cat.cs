using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        /// <summary>
        /// Splits one quad into four and projects each. S5 holds nine vertices at an 8-byte stride,
        /// with three 16-bit values each, laid out as a 3×3 grid. Only corners 0, 2, 6 and 8 are
        /// read as input. S6 holds the matching UV pairs at a 2-byte stride. The template at T5 (52
        /// bytes) is copied to T2 first, and each sub-quad's UVs and projection go into T2. On
        /// return, V0 is the T3 left after the four passes, or 0 if a queue link word was zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1408_cat(CpuContext c, IMemory m) {
            // Throws InvalidCastException if m is any other IMemory. Each midpoint below is (a + b
            // + 1) >> 1, with an arithmetic shift. For example, 10 and 15 give 13, and -3 and 0
            // give -1. Edge midpoints 1, 3, 5 and 7 come from corners, and centre 4 averages
            // midpoints 3 and 5. That makes vertex 4 depend on the earlier writes, so the order of
            // the stores matters. UV bytes are read unsigned, so 255 and 255 still give 255.
            PSMemory memory = (PSMemory)m;

            // 1C1408:
            // MTC2 V1, 12
            memory.WriteWordRight(c.S5 + 68, (uint)c.V1);
            // 1C140C:
            // ADDIU S6, T4, 14
            c.S6 = c.T4;
            // The 14 in the instruction is hex, so T4 moves by 20. S6 keeps the old T4 as a
            // 20-byte scratch block for the nine UV byte pairs, which use bytes 0–17. The bumped
            // T4 is stored as a stack argument for the recursive call, so a nested call is handed
            // space past this block.
            c.T4 = (uint)((c.T4 + 20));
            // 1C140C_END:
            // 1C140C_BD:
            // ADDU A3, T2, R0
            c.A3 = c.T2;
            // ADDU A2, T5, R0
            c.A2 = c.T5;
            // ADDIU T0, A2, 48
            c.T0 = (uint)((c.A2 + 48));
            // LH V0, 0 (S5)
            c.V0 = (uint)(short)memory.ReadU16(c.S5);
            // LH V1, 16 (S5)
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 16);
            // LH A0, 18 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 18);
            // ADDU V0, V0, V1
            c.V0 = (uint)((c.V0 + c.V1));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // LH V1, 2 (S5)
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 2);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 8 (S5)
            memory.WriteU16(c.S5 + 8, (ushort)c.V0);
            // LH V0, 4 (S5)
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 4);
            // ADDU V1, V1, A0
            c.V1 = (uint)((c.V1 + c.A0));
            // ADDIU V1, V1, 1
            c.V1 = (uint)((c.V1 + 1));
            // LH A0, 20 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 20);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SH V1, 10 (S5)
            memory.WriteU16(c.S5 + 10, (ushort)c.V1);
            // LH V1, 48 (S5)
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 48);
            // ADDU V0, V0, A0
            c.V0 = (uint)((c.V0 + c.A0));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // LH A0, 64 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 64);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 12 (S5)
            memory.WriteU16(c.S5 + 12, (ushort)c.V0);
            // LH V0, 50 (S5)
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 50);
            // ADDU V1, V1, A0
            c.V1 = (uint)((c.V1 + c.A0));
            // ADDIU V1, V1, 1
            c.V1 = (uint)((c.V1 + 1));
            // LH A0, 66 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 66);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SH V1, 56 (S5)
            memory.WriteU16(c.S5 + 56, (ushort)c.V1);
            // LH V1, 52 (S5)
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 52);
            // ADDU V0, V0, A0
            c.V0 = (uint)((c.V0 + c.A0));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // LH A0, 68 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 68);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 58 (S5)
            memory.WriteU16(c.S5 + 58, (ushort)c.V0);
            // LH V0, 0 (S5)
            c.V0 = (uint)(short)memory.ReadU16(c.S5);
            // ADDU V1, V1, A0
            c.V1 = (uint)((c.V1 + c.A0));
            // ADDIU V1, V1, 1
            c.V1 = (uint)((c.V1 + 1));
            // LH A0, 48 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 48);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SH V1, 60 (S5)
            memory.WriteU16(c.S5 + 60, (ushort)c.V1);
            // LH V1, 2 (S5)
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 2);
            // ADDU V0, V0, A0
            c.V0 = (uint)((c.V0 + c.A0));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // LH A0, 50 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 50);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 24 (S5)
            memory.WriteU16(c.S5 + 24, (ushort)c.V0);
            // LH V0, 4 (S5)
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 4);
            // ADDU V1, V1, A0
            c.V1 = (uint)((c.V1 + c.A0));
            // ADDIU V1, V1, 1
            c.V1 = (uint)((c.V1 + 1));
            // LH A0, 52 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 52);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SH V1, 26 (S5)
            memory.WriteU16(c.S5 + 26, (ushort)c.V1);
            // ADDU V0, V0, A0
            c.V0 = (uint)((c.V0 + c.A0));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 28 (S5)
            memory.WriteU16(c.S5 + 28, (ushort)c.V0);
            // LH V0, 16 (S5)
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 16);
            // LH V1, 64 (S5)
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 64);
            // LH A0, 66 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 66);
            // ADDU V0, V0, V1
            c.V0 = (uint)((c.V0 + c.V1));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // LH V1, 18 (S5)
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 18);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 40 (S5)
            memory.WriteU16(c.S5 + 40, (ushort)c.V0);
            // LH V0, 20 (S5)
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 20);
            // ADDU V1, V1, A0
            c.V1 = (uint)((c.V1 + c.A0));
            // ADDIU V1, V1, 1
            c.V1 = (uint)((c.V1 + 1));
            // LH A0, 68 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 68);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SH V1, 42 (S5)
            memory.WriteU16(c.S5 + 42, (ushort)c.V1);
            // LH V1, 24 (S5)
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 24);
            // ADDU V0, V0, A0
            c.V0 = (uint)((c.V0 + c.A0));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // LH A0, 40 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 40);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 44 (S5)
            memory.WriteU16(c.S5 + 44, (ushort)c.V0);
            // LH V0, 42 (S5)
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 42);
            // ADDU V1, V1, A0
            c.V1 = (uint)((c.V1 + c.A0));
            // ADDIU V1, V1, 1
            c.V1 = (uint)((c.V1 + 1));
            // LH A0, 26 (S5)
            c.A0 = (uint)(short)memory.ReadU16(c.S5 + 26);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SH V1, 32 (S5)
            memory.WriteU16(c.S5 + 32, (ushort)c.V1);
            // LH V1, 44 (S5)
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 44);
            // ADDU A0, A0, V0
            c.A0 = (uint)((c.A0 + c.V0));
            // ADDIU A0, A0, 1
            c.A0 = (uint)((c.A0 + 1));
            // LH V0, 28 (S5)
            c.V0 = (uint)(short)memory.ReadU16(c.S5 + 28);
            // SRA A0, A0, 1
            c.A0 = (uint)((int)c.A0 >> 1);
            // SH A0, 34 (S5)
            memory.WriteU16(c.S5 + 34, (ushort)c.A0);
            // ADDU V0, V0, V1
            c.V0 = (uint)((c.V0 + c.V1));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 36 (S5)
            memory.WriteU16(c.S5 + 36, (ushort)c.V0);
            // LB V0, 12 (T5)
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 12);
            // LB V1, 13 (T5)
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 13);
            // SB V0, 0 (S6)
            memory.WriteU8(c.S6, (byte)c.V0);
            // SB V1, 1 (S6)
            memory.WriteU8(c.S6 + 1, (byte)c.V1);
            // LB V0, 24 (T5)
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 24);
            // LB V1, 25 (T5)
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 25);
            // SB V0, 4 (S6)
            memory.WriteU8(c.S6 + 4, (byte)c.V0);
            // SB V1, 5 (S6)
            memory.WriteU8(c.S6 + 5, (byte)c.V1);
            // LB V0, 36 (T5)
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 36);
            // LB V1, 37 (T5)
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 37);
            // SB V0, 12 (S6)
            memory.WriteU8(c.S6 + 12, (byte)c.V0);
            // SB V1, 13 (S6)
            memory.WriteU8(c.S6 + 13, (byte)c.V1);
            // LB V0, 48 (T5)
            c.V0 = (uint)(sbyte)memory.ReadU8(c.T5 + 48);
            // LB V1, 49 (T5)
            c.V1 = (uint)(sbyte)memory.ReadU8(c.T5 + 49);
            // SB V0, 16 (S6)
            memory.WriteU8(c.S6 + 16, (byte)c.V0);
            // LBU V0, 0 (S6)
            c.V0 = memory.ReadU8(c.S6);
            // SB V1, 17 (S6)
            memory.WriteU8(c.S6 + 17, (byte)c.V1);
            // LBU V1, 4 (S6)
            c.V1 = memory.ReadU8(c.S6 + 4);
            // LBU A0, 5 (S6)
            c.A0 = memory.ReadU8(c.S6 + 5);
            // ADDU V0, V0, V1
            c.V0 = (uint)((c.V0 + c.V1));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // LBU V1, 1 (S6)
            c.V1 = memory.ReadU8(c.S6 + 1);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 2 (S6)
            memory.WriteU8(c.S6 + 2, (byte)c.V0);
            // LBU V0, 12 (S6)
            c.V0 = memory.ReadU8(c.S6 + 12);
            // ADDU V1, V1, A0
            c.V1 = (uint)((c.V1 + c.A0));
            // ADDIU V1, V1, 1
            c.V1 = (uint)((c.V1 + 1));
            // LBU A0, 16 (S6)
            c.A0 = memory.ReadU8(c.S6 + 16);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 3 (S6)
            memory.WriteU8(c.S6 + 3, (byte)c.V1);
            // ADDU V0, V0, A0
            c.V0 = (uint)((c.V0 + c.A0));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 14 (S6)
            memory.WriteU8(c.S6 + 14, (byte)c.V0);
            // LBU V0, 13 (S6)
            c.V0 = memory.ReadU8(c.S6 + 13);
            // LBU V1, 17 (S6)
            c.V1 = memory.ReadU8(c.S6 + 17);
            // LBU A0, 12 (S6)
            c.A0 = memory.ReadU8(c.S6 + 12);
            // ADDU V0, V0, V1
            c.V0 = (uint)((c.V0 + c.V1));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // LBU V1, 0 (S6)
            c.V1 = memory.ReadU8(c.S6);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 15 (S6)
            memory.WriteU8(c.S6 + 15, (byte)c.V0);
            // LBU V0, 1 (S6)
            c.V0 = memory.ReadU8(c.S6 + 1);
            // ADDU V1, V1, A0
            c.V1 = (uint)((c.V1 + c.A0));
            // ADDIU V1, V1, 1
            c.V1 = (uint)((c.V1 + 1));
            // LBU A0, 13 (S6)
            c.A0 = memory.ReadU8(c.S6 + 13);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 6 (S6)
            memory.WriteU8(c.S6 + 6, (byte)c.V1);
            // LBU V1, 4 (S6)
            c.V1 = memory.ReadU8(c.S6 + 4);
            // ADDU V0, V0, A0
            c.V0 = (uint)((c.V0 + c.A0));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // LBU A0, 16 (S6)
            c.A0 = memory.ReadU8(c.S6 + 16);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 7 (S6)
            memory.WriteU8(c.S6 + 7, (byte)c.V0);
            // LBU V0, 5 (S6)
            c.V0 = memory.ReadU8(c.S6 + 5);
            // ADDU V1, V1, A0
            c.V1 = (uint)((c.V1 + c.A0));
            // ADDIU V1, V1, 1
            c.V1 = (uint)((c.V1 + 1));
            // LBU A0, 17 (S6)
            c.A0 = memory.ReadU8(c.S6 + 17);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 10 (S6)
            memory.WriteU8(c.S6 + 10, (byte)c.V1);
            // LBU V1, 6 (S6)
            c.V1 = memory.ReadU8(c.S6 + 6);
            // ADDU V0, V0, A0
            c.V0 = (uint)((c.V0 + c.A0));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // LBU A0, 10 (S6)
            c.A0 = memory.ReadU8(c.S6 + 10);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 11 (S6)
            memory.WriteU8(c.S6 + 11, (byte)c.V0);
            // LBU V0, 7 (S6)
            c.V0 = memory.ReadU8(c.S6 + 7);
            // ADDU V1, V1, A0
            c.V1 = (uint)((c.V1 + c.A0));
            // ADDIU V1, V1, 1
            c.V1 = (uint)((c.V1 + 1));
            // LBU A0, 11 (S6)
            c.A0 = memory.ReadU8(c.S6 + 11);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 8 (S6)
            memory.WriteU8(c.S6 + 8, (byte)c.V1);
            // ADDU V0, V0, A0
            c.V0 = (uint)((c.V0 + c.A0));
            // ADDIU V0, V0, 1
            c.V0 = (uint)((c.V0 + 1));
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 9 (S6)
            memory.WriteU8(c.S6 + 9, (byte)c.V0);
            // Copies 48 bytes in 16-byte blocks. One more word after the loop makes the 52-byte
            // primitive. T0 was set to T5 + 48, so the loop exits on exact equality, and T5 must
            // advance in steps of 16 to reach it.
            while (true) {
                Interrupts.Poll(c, m);
                // LW V0, 0 (A2)
                c.V0 = memory.ReadU32(c.A2);
                // LW V1, 4 (A2)
                c.V1 = memory.ReadU32(c.A2 + 4);
                // LW A0, 8 (A2)
                c.A0 = memory.ReadU32(c.A2 + 8);
                // LW A1, 12 (A2)
                c.A1 = memory.ReadU32(c.A2 + 12);
                // SW V0, 0 (A3)
                memory.WriteU32(c.A3, c.V0);
                // SW V1, 4 (A3)
                memory.WriteU32(c.A3 + 4, c.V1);
                // SW A0, 8 (A3)
                memory.WriteU32(c.A3 + 8, c.A0);
                // SW A1, 12 (A3)
                memory.WriteU32(c.A3 + 12, c.A1);
                // ADDIU A2, A2, 16
                c.A2 = (uint)((c.A2 + 16));
                // BEQ A2, T0, -5
                if (c.A2 == c.T0) {
                    // The exit skips the destination bump that belongs to the branch delay slot,
                    // so the line after the loop adds it. That leaves A3 at +48 for the trailing
                    // word.
                    break;
                }
                // ADDIU A3, A3, 16
                c.A3 = (uint)((c.A3 + 16));
                // 1C14C4_BD:
            }
            // 1C14C4_END:
            // ADDIU A3, A3, 16
            c.A3 = (uint)((c.A3 + 16));
            // 1C14C8_END:
            // 1C14C8_BD:
            // LW V0, 0 (A2)
            c.V0 = memory.ReadU32(c.A2);
            // NOP
            // 1C14CC:
            // SW V0, 0 (A3)
            memory.WriteU32(c.A3, c.V0);
            // NOP
            // 1C14D0:
            // LUI S4, 8018
            c.S4 = (uint)(2149056512u);
            // ADDIU S4, S4, 7696
            c.S4 = (uint)((c.S4 + 7696));
            // SW R0, 48 (SP)
            memory.WriteU32(c.SP + 48, 0);
            // ADDIU T6, T2, 48
            c.T6 = (uint)((c.T2 + 48));
            // SW T6, 56 (SP)
            memory.WriteU32(c.SP + 56, (uint)c.T6);
            // Runs four passes, one per sub-quad, counted in SP+48 from 0 to 3. Each pass reads
            // four signed 16-bit grid indices from the table at S4 and advances it 8 bytes, so 32
            // bytes of the table are read in all. An index i selects S5 + i*8 for the vertex and
            // S6 + i*2 for its UV pair; index 4, for example, gives S5+32 and S6+8.
            while (true) {
                Interrupts.Poll(c, m);
                // LH S0, 0 (S4)
                c.S0 = (uint)(short)memory.ReadU16(c.S4);
                // NOP
                // 1C14D8:
                // ADDIU S4, S4, 2
                c.S4 = (uint)((c.S4 + 2));
                // LH S1, 0 (S4)
                c.S1 = (uint)(short)memory.ReadU16(c.S4);
                // NOP
                // 1C14E4:
                // ADDIU S4, S4, 2
                c.S4 = (uint)((c.S4 + 2));
                // LH S2, 0 (S4)
                c.S2 = (uint)(short)memory.ReadU16(c.S4);
                // NOP
                // 1C14F0:
                // ADDIU S4, S4, 2
                c.S4 = (uint)((c.S4 + 2));
                // LH S3, 0 (S4)
                c.S3 = (uint)(short)memory.ReadU16(c.S4);
                // ADDIU S4, S4, 2
                c.S4 = (uint)((c.S4 + 2));
                // 1C14FC:
                // ADDIU V0, T2, 8
                c.V0 = (uint)((c.T2 + 8));
                // SW V0, 16 (SP)
                memory.WriteU32(c.SP + 16, c.V0);
                // ADDIU V0, T2, 20
                c.V0 = (uint)((c.T2 + 20));
                // SW V0, 20 (SP)
                memory.WriteU32(c.SP + 20, c.V0);
                // 1C1508:
                // ADDIU V0, T2, 32
                c.V0 = (uint)((c.T2 + 32));
                // SW V0, 24 (SP)
                memory.WriteU32(c.SP + 24, c.V0);
                // ADDIU V0, T2, 44
                c.V0 = (uint)((c.T2 + 44));
                // SW V0, 28 (SP)
                memory.WriteU32(c.SP + 28, c.V0);
                // 1C1514:
                // ADDIU V0, SP, 40
                c.V0 = (uint)((c.SP + 40));
                // SW V0, 32 (SP)
                memory.WriteU32(c.SP + 32, c.V0);
                // ADDIU V0, SP, 44
                c.V0 = (uint)((c.SP + 44));
                // SW V0, 36 (SP)
                memory.WriteU32(c.SP + 36, c.V0);
                // 1C151C:
                // SW T2, 72 (SP)
                memory.WriteU32(c.SP + 72, (uint)c.T2);
                // SW T3, 76 (SP)
                memory.WriteU32(c.SP + 76, (uint)c.T3);
                // SW T4, 80 (SP)
                memory.WriteU32(c.SP + 80, (uint)c.T4);
                // SLL V0, S0, 3
                c.V0 = (uint)(c.S0 << 3);
                // ADDU T1, S5, V0
                c.T1 = (uint)((c.S5 + c.V0));
                // ADDU A0, T1, R0
                c.A0 = (uint)((c.T1));
                // SLL V0, S1, 3
                c.V0 = (uint)(c.S1 << 3);
                // ADDU T0, S5, V0
                c.T0 = (uint)((c.S5 + c.V0));
                // 1C1538:
                // ADDU A1, T0, R0
                c.A1 = (uint)((c.T0));
                // SLL V0, S2, 3
                c.V0 = (uint)(c.S2 << 3);
                // ADDU FP, S5, V0
                c.FP = (uint)((c.S5 + c.V0));
                // ADDU A2, FP, R0
                c.A2 = (uint)((c.FP));
                // SLL V0, S3, 3
                c.V0 = (uint)(c.S3 << 3);
                // ADDU S7, S5, V0
                c.S7 = (uint)((c.S5 + c.V0));
                // 1C1554:
                // ADDU A3, S7, R0
                c.A3 = (uint)((c.S7));
                // SW T0, 64 (SP)
                memory.WriteU32(c.SP + 64, (uint)c.T0);
                // SW T1, 68 (SP)
                memory.WriteU32(c.SP + 68, (uint)c.T1);
                // JAL 801C0C08
                // NOP
                c.RA = 2149324700u;
                // A0–A3 point at the four sub-quad vertices. The six stack slots at SP+16..36 are
                // further arguments: four point into the T2 primitive at +8, +20, +32 and +44, and
                // two point at SP+40 and SP+44. T0–T4 were spilled to SP+64..80 because the call
                // may change them. Its V0 is copied to V1 and tested only when the depth is 1.
                SoTN_main.RotTransPers4(c, m);
                // 1C1564:
                c.T2 = memory.ReadU32(c.SP + 72);
                // SLL S0, S0, 1
                c.S0 = (uint)(c.S0 << 1);
                // ADDU S0, S0, S6
                c.S0 = (uint)((c.S0 + c.S6));
                // SLL S1, S1, 1
                c.S1 = (uint)(c.S1 << 1);
                // ADDU S1, S1, S6
                c.S1 = (uint)((c.S1 + c.S6));
                // 1C1574:
                // SLL S2, S2, 1
                c.S2 = (uint)(c.S2 << 1);
                // ADDU S2, S2, S6
                c.S2 = (uint)((c.S2 + c.S6));
                // SLL S3, S3, 1
                c.S3 = (uint)(c.S3 << 1);
                // ADDU S3, S3, S6
                c.S3 = (uint)((c.S3 + c.S6));
                // LB V1, 0 (S0)
                c.V1 = (uint)(sbyte)memory.ReadU8(c.S0);
                // 1C158C:
                // LB A0, 1 (S0)
                c.A0 = (uint)(sbyte)memory.ReadU8(c.S0 + 1);
                // SB V1, 12 (T2)
                memory.WriteU8(c.T2 + 12, (byte)c.V1);
                // SB A0, 13 (T2)
                memory.WriteU8(c.T2 + 13, (byte)c.A0);
                // LB V1, 0 (S1)
                c.V1 = (uint)(sbyte)memory.ReadU8(c.S1);
                // LB A0, 1 (S1)
                c.A0 = (uint)(sbyte)memory.ReadU8(c.S1 + 1);
                // 1C15A8:
                // SB V1, 24 (T2)
                memory.WriteU8(c.T2 + 24, (byte)c.V1);
                // SB A0, 25 (T2)
                memory.WriteU8(c.T2 + 25, (byte)c.A0);
                // LB V1, 0 (S2)
                c.V1 = (uint)(sbyte)memory.ReadU8(c.S2);
                // LB A0, 1 (S2)
                c.A0 = (uint)(sbyte)memory.ReadU8(c.S2 + 1);
                // SB V1, 36 (T2)
                memory.WriteU8(c.T2 + 36, (byte)c.V1);
                // SB A0, 37 (T2)
                memory.WriteU8(c.T2 + 37, (byte)c.A0);
                // LB V1, 0 (S3)
                c.V1 = (uint)(sbyte)memory.ReadU8(c.S3);
                // LB A0, 1 (S3)
                c.A0 = (uint)(sbyte)memory.ReadU8(c.S3 + 1);
                // 1C15D0:
                // SB V1, 48 (T2)
                memory.WriteU8(c.T2 + 48, (byte)c.V1);
                // ADDU V1, V0, R0
                c.V1 = (uint)((c.V0));
                // ADDIU V0, R0, 1
                c.V0 = 1;
                // SB A0, 49 (T2)
                memory.WriteU8(c.T2 + 49, (byte)c.A0);
                // LW T0, 64 (SP)
                c.T0 = memory.ReadU32(c.SP + 64);
                // LW T1, 68 (SP)
                c.T1 = memory.ReadU32(c.SP + 68);
                // LW T3, 76 (SP)
                c.T3 = memory.ReadU32(c.SP + 76);
                // 1C15F0:
                // LW T6, 148 (SP)
                c.T6 = memory.ReadU32(c.SP + 148);
                // LW T4, 80 (SP)
                c.T4 = memory.ReadU32(c.SP + 80);
                // BNE T6, V0, 37
                if (c.T6 != c.V0) {
                    // ADDU A0, T1, R0
                    c.A0 = (uint)((c.T1));
                    // At any depth other than exactly 1, this sub-quad is split further instead of
                    // queued. The RotTransPers4 result is not checked on this path. The A0 move
                    // appears on both arms because it was the branch delay slot.
                    goto L1;
                } else {
                    // ADDU A0, T1, R0
                    c.A0 = (uint)((c.T1));
                    // BLEZ V1, 27
                    if ((int)c.V1 <= 0) {
                        // ADDU A3, T3, R0
                        c.A3 = (uint)((c.T3));
                        // A result of zero or below leaves this sub-quad unqueued, and T3 stays
                        // unchanged.
                        goto L3;
                    }
                    // ADDU A3, T3, R0
                    c.A3 = (uint)((c.T3));
                    // LW T0, 0 (T3)
                    c.T0 = memory.ReadU32(c.T3);
                    // ADDU A2, T2, R0
                    c.A2 = (uint)((c.T2));
                    // Queues the primitive by copying its 52 bytes from T2 over T3. T0 already
                    // holds T3's first word, which the copy overwrites. That word is put back
                    // afterwards and then becomes the next T3, so the target's link word survives
                    // and T3 walks that chain. The end bound is reloaded from SP+56 (T2 + 48)
                    // because T6 was reused for the depth.
                    while (true) {
                        Interrupts.Poll(c, m);
                        // LW V0, 0 (A2)
                        c.V0 = memory.ReadU32(c.A2);
                        // LW V1, 4 (A2)
                        c.V1 = memory.ReadU32(c.A2 + 4);
                        // LW A0, 8 (A2)
                        c.A0 = memory.ReadU32(c.A2 + 8);
                        // LW A1, 12 (A2)
                        c.A1 = memory.ReadU32(c.A2 + 12);
                        // SW V0, 0 (A3)
                        memory.WriteU32(c.A3, c.V0);
                        // SW V1, 4 (A3)
                        memory.WriteU32(c.A3 + 4, c.V1);
                        // SW A0, 8 (A3)
                        memory.WriteU32(c.A3 + 8, c.A0);
                        // SW A1, 12 (A3)
                        memory.WriteU32(c.A3 + 12, c.A1);
                        // ADDIU A2, A2, 16
                        c.A2 = (uint)((c.A2 + 16));
                        // LW T6, 56 (SP)
                        c.T6 = memory.ReadU32(c.SP + 56);
                        // BEQ A2, T6, -17
                        if (c.A2 == c.T6) {
                            // As in the first copy, the destination's last 16-byte step is done
                            // after the loop.
                            break;
                        }
                        // ADDIU A3, A3, 16
                        c.A3 = (uint)((c.A3 + 16));
                        // 1C1654_BD:
                    }
                    // 1C1654_END:
                    // ADDIU A3, A3, 16
                    c.A3 = (uint)((c.A3 + 16));
                    // 1C1658_END:
                    // 1C1658_BD:
                    // LW V0, 0 (A2)
                    c.V0 = memory.ReadU32(c.A2);
                    // SW V0, 0 (A3)
                    memory.WriteU32(c.A3, c.V0);
                    // SW T0, 0 (T3)
                    memory.WriteU32(c.T3, c.T0);
                    // ADDU T3, T0, R0
                    c.T3 = (uint)((c.T0));
                    // BNE T3, R0
                    if (c.T3 != 0) {
                        // When the link word is nonzero, the next pass writes to the primitive it
                        // points to.
                        goto L3;
                    }
                    // A zero link word ends this call at once with V0 = 0, and the remaining
                    // sub-quads are skipped. A recursive caller takes this 0 as its new T3.
                    c.V0 = 0;
                    goto L4;
                }
                // Sets up the recursive call. A0–A3 are the sub-quad's vertex pointers. The stack
                // arguments are T2 at SP+16, depth − 1 at SP+20, the current T3 at SP+24 and T4 at
                // SP+28. T2 and T4 are also saved at SP+72/80 because the callee may change them.
                L1:
                // 1C1678:
                // ADDU A1, T0, R0
                c.A1 = (uint)((c.T0));
                // ADDU A2, FP, R0
                c.A2 = (uint)((c.FP));
                // LW T6, 148 (SP)
                c.T6 = memory.ReadU32(c.SP + 148);
                // ADDU A3, S7, R0
                c.A3 = (uint)((c.S7));
                // SW T2, 16 (SP)
                memory.WriteU32(c.SP + 16, (uint)c.T2);
                // SW T3, 24 (SP)
                memory.WriteU32(c.SP + 24, (uint)c.T3);
                // SW T4, 28 (SP)
                memory.WriteU32(c.SP + 28, (uint)c.T4);
                // SW T2, 72 (SP)
                memory.WriteU32(c.SP + 72, (uint)c.T2);
                // SW T4, 80 (SP)
                memory.WriteU32(c.SP + 80, (uint)c.T4);
                // ADDIU V0, T6, -1
                c.V0 = (uint)((c.T6 - 1));
                // SW V0, 20 (SP)
                memory.WriteU32(c.SP + 20, c.V0);
                // JAL 801C1408
                // NOP
                c.RA = 2149324988u;
                // The call targets 801C1408, the same address as this method's name. The V0 it
                // returns becomes T3, so sub-quads queued later continue from wherever the nested
                // calls left the chain.
                UnkRecursivePrimFunc1_cat(c, m);
                // ADDU T3, V0, R0
                c.T3 = (uint)((c.V0));
                // Reloaded after the call because the nested pass may change T4 and T2. The next
                // pass and the SP+56 copy bound rely on T2 being the same primitive.
                c.T4 = memory.ReadU32(c.SP + 80);
                // LW T2, 72 (SP)
                c.T2 = memory.ReadU32(c.SP + 72);
                // The counter is read back from SP+48 because the recursive path overwrote T6.
                L3:
                // LW T6, 48 (SP)
                c.T6 = memory.ReadU32(c.SP + 48);
                // NOP
                // 1C16E0:
                // NOP
                // NOP
                // ADDIU T6, T6, 1
                c.T6 = (uint)((c.T6 + 1));
                // SLTI V0, T6, 4
                c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
                // BNE V0, R0, -89
                if (c.V0 == 0) {
                    // Leaves after the fourth pass. The final count is still stored below, and the
                    // last T3 becomes the return value.
                    break;
                }
                // SW T6, 48 (SP)
                memory.WriteU32(c.SP + 48, (uint)c.T6);
                // 1C16F8:
            }
            // SW T6, 48 (SP)
            memory.WriteU32(c.SP + 48, (uint)c.T6);
            // ADDU V0, T3, R0
            c.V0 = (uint)((c.T3));
            // Reached either after all four passes or early with V0 = 0. The callee-saved
            // registers and RA are restored from the same frame in both cases.
            L4:
            // 1C1700_TF:
            // LW RA, 124 (SP)
            c.RA = memory.ReadU32(c.SP + 124);
            // LW FP, 120 (SP)
            c.FP = memory.ReadU32(c.SP + 120);
            // LW S7, 116 (SP)
            c.S7 = memory.ReadU32(c.SP + 116);
            // LW S6, 112 (SP)
            c.S6 = memory.ReadU32(c.SP + 112);
            // LW S5, 108 (SP)
            c.S5 = memory.ReadU32(c.SP + 108);
            // LW S4, 104 (SP)
            c.S4 = memory.ReadU32(c.SP + 104);
            // LW S3, 100 (SP)
            c.S3 = memory.ReadU32(c.SP + 100);
            // LW S2, 96 (SP)
            c.S2 = memory.ReadU32(c.SP + 96);
            // LW S1, 92 (SP)
            c.S1 = memory.ReadU32(c.SP + 92);
            // LW S0, 88 (SP)
            c.S0 = memory.ReadU32(c.SP + 88);
            // The frame is 128 bytes, so the reads at SP+148 in the loop land on the caller's
            // SP+20, where the recursive call stores the depth. Changing the frame size here
            // without moving that offset would read the wrong word.
            c.SP = (uint)(c.SP + 128);
        }
    }
}
