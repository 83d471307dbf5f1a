// Auto-generated file.
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_main {
        /// <summary>
        /// Manages records of 0xac (172) bytes, reached through a table of record-array pointers at
        /// 0x80097c9c, plus a small callback teardown in SsEnd. Arguments travel in A0 to A3; a
        /// function that makes a call saves RA, and S0 if it uses it, in a stack frame under SP and
        /// restores them before returning. SsSetTableSize fills the pointer table and sets every
        /// record's defaults. The play, stop and tempo functions then find a record from a table
        /// index and a record index, change bits in the record's word at +0x90, and reset or update
        /// its other fields. The remaining public functions narrow their arguments to signed 16-bit
        /// or 8-bit values and pass them on to one of these or to SpuVmSetSeqVol, SpuVmGetSeqVol or
        /// SpuVmSeqKeyOff.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsEnd(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.V0 = 0x80030000u;
            // A nonzero word at 0x80032ef4 makes SsEnd do nothing except build and release its
            // stack frame.
            c.V0 = psmem.ReadU32(c.V0 + 0x2ef4u);
            c.SP = c.SP - 24u;
            if (c.V0 != 0) {
                goto block_1;
            }
            // RA is saved because the calls below overwrite it; block_1 saves it as well, so the
            // shared epilogue at block_13 can always reload it.
            psmem.WriteU32(c.SP + 16u, c.RA);
            c.At = 0x80030000u;
            psmem.WriteU8(c.At + 0x2f01u, (byte)(uint)0);
            c.RA = 0x80020928u;
            // The flag reads and the callback changes below run between EnterCriticalSection and
            // ExitCriticalSection, so an interrupt cannot fire while they are half done.
            EnterCriticalSection(c, m);
            c.V0 = 0x80030000u;
            // The byte at 0x80032f00 chooses the branch. If it is nonzero, VSyncCallback is called
            // with A0 = 0 and the byte is cleared. If it is zero, the byte at 0x80032f02 chooses
            // which InterruptCallback call is made.
            c.V0 = psmem.ReadU8(c.V0 + 0x2f00u);
            if (c.V0 == 0) {
                goto block_3;
            }
            c.A0 = 0u;
            c.RA = 0x80020944u;
            VSyncCallback(c, m);
            c.At = 0x80030000u;
            psmem.WriteU8(c.At + 0x2f00u, (byte)(uint)0);
            goto block_7;
        block_3:
            c.V0 = 0x80030000u;
            c.V0 = psmem.ReadU8(c.V0 + 0x2f02u);
            if (c.V0 == 0) {
                goto block_5;
            }
            // When the byte at 0x80032f02 is nonzero, InterruptCallback gets A0 = 6 and A1 = 0.
            c.A0 = 6u;
            goto block_6;
        block_5:
            c.A0 = 6u;
            c.A1 = 0x80030000u;
            // The word saved at 0x80032efc goes to InterruptCallback as A1 and is then cleared, so
            // it is handed over only once.
            c.A1 = psmem.ReadU32(c.A1 + 0x2efcu);
            c.A0 = 0u;
            c.RA = 0x80020978u;
            InterruptCallback(c, m);
            c.At = 0x80030000u;
            psmem.WriteU32(c.At + 0x2efcu, 0u);
            goto block_7;
        block_6:
            c.A1 = 0u;
            c.RA = 0x80020990u;
            InterruptCallback(c, m);
        block_7:
            c.RA = 0x80020998u;
            ExitCriticalSection(c, m);
            // Setting the byte at 0x80032f02 to 0xff means a later SsEnd that reaches block_3
            // takes the A0 = 6, A1 = 0 branch.
            c.V0 = 0xffu;
            c.At = 0x80030000u;
            psmem.WriteU8(c.At + 0x2f02u, (byte)c.V0);
            goto block_13;
        block_1:
            psmem.WriteU32(c.SP + 16u, c.RA);
        block_13:
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Fills the pointer table at 0x80097c9c and sets every record to defaults. A0 is the base
        /// of one contiguous block of records, A1 is the number of table entries, and A2 is the
        /// number of records per entry. Both counts are also stored as 16-bit values at 0x8009879c
        /// and 0x800987a4, which the second loop reads back. A count of zero or a negative count
        /// skips the matching loop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsSetTableSize(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.At = 0x800a0000u;
            psmem.WriteU16(c.At - 0x7864u, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.At = 0x800a0000u;
            psmem.WriteU16(c.At - 0x785cu, (ushort)c.A2);
            // When the entry count is zero or negative, no table entry is written, and the second
            // loop also exits at once, because it reads the same count back from memory.
            if ((int)c.A1 <= 0) {
                c.A3 = 0u;
                goto block_3;
            }
            c.A3 = 0u;
            // T0 is the records-per-entry count, sign-extended, and V1 accumulates i*T0 over the
            // iterations.
            c.V0 = c.A2 << 16;
            c.T0 = (uint)((int)c.V0 >> 16);
            c.A2 = 0x80090000u;
            c.A2 = c.A2 + 0x7c9cu;
            c.V1 = 0u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The shifts and subtractions compute V1*172: V1*3, then *12, -V1 gives 11, *4
                // gives 44, -V1 gives 43, *4 gives 172. Entry i therefore points at A0 + i*A2*172.
                // For example, with A2 = 3, entry 1 is A0 + 516.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.A0 + c.V0;
                // Each entry is a 32-bit pointer, so A2 steps by 4. Interrupts.Poll runs on every
                // iteration so the loop can be interrupted while it runs.
                psmem.WriteU32(c.A2 + 0u, c.V0);
                c.A2 = c.A2 + 4u;
                c.A3 = c.A3 + 1u;
                c.V0 = ((int)c.A3 < (int)c.A1) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.V1 + c.T0;
            }
            c.V1 = c.V1 + c.T0;
        block_3:
            c.V0 = 0x800a0000u;
            // The counts are read back as signed 16-bit values, so only the low 16 bits of the A1
            // and A2 that were passed in count here.
            c.V0 = (uint)(short)psmem.ReadU16(c.V0 - 0x7864u);
            if ((int)c.V0 <= 0) {
                c.A3 = 0u;
                goto block_4;
            }
            c.A3 = 0u;
            // T0 = 0x7f is the default stored in the four half-words at +0x74 to +0x7a of every
            // record. T1 walks the pointer table one entry per outer iteration.
            c.T0 = 0x7fu;
            c.T1 = 0x80090000u;
            c.T1 = c.T1 + 0x7c9cu;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = 0x800a0000u;
                // The record count is read again on each outer pass and on each inner pass, not
                // cached in a register.
                c.V0 = (uint)(short)psmem.ReadU16(c.V0 - 0x785cu);
                if ((int)c.V0 <= 0) {
                    c.A2 = 0u;
                    goto block_17;
                }
                c.A2 = 0u;
                c.A1 = c.T1;
                c.A0 = 0u;
            block_8:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A0 is the byte offset of the current record inside the array that the table
                // entry points to. It steps by 0xac after each record, so record j is at entry +
                // j*172.
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                // The word at +0x90 is cleared here, so every flag bit that the other functions
                // set or clear starts at zero. The byte at +0x3c is set to 0xff.
                psmem.WriteU32(c.V0 + 0x90u, 0u);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V1 = 0xffu;
                c.V0 = c.A0 + c.V0;
                psmem.WriteU8(c.V0 + 0x3cu, (byte)c.V1);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU8(c.V0 + 0u, (byte)(uint)0);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU16(c.V0 + 0x3eu, (ushort)(uint)0);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU16(c.V0 + 0x40u, (ushort)(uint)0);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU32(c.V0 + 0x94u, 0u);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU32(c.V0 + 0x98u, 0u);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU16(c.V0 + 0x42u, (ushort)(uint)0);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU32(c.V0 + 0xa4u, 0u);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU32(c.V0 + 0xa0u, 0u);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU32(c.V0 + 0x9cu, 0u);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU16(c.V0 + 0x44u, (ushort)(uint)0);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU16(c.V0 + 0x74u, (ushort)c.T0);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = c.A0 + c.V0;
                psmem.WriteU16(c.V0 + 0x76u, (ushort)c.T0);
                c.V0 = psmem.ReadU32(c.A1 + 0x0u);
                c.A2 = c.A2 + 1u;
                c.V0 = c.A0 + c.V0;
                psmem.WriteU16(c.V0 + 0x78u, (ushort)c.T0);
                c.V1 = psmem.ReadU32(c.A1 + 0x0u);
                c.V0 = 0x800a0000u;
                c.V0 = (uint)(short)psmem.ReadU16(c.V0 - 0x785cu);
                c.V1 = c.A0 + c.V1;
                c.A0 = c.A0 + 0xacu;
                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0) {
                    goto block_10;
                }
                // The last default half-word (+0x7a) is written on both exits from the inner loop.
                // That way the final record gets it before control leaves for block_10.
                psmem.WriteU16(c.V1 + 0x7au, (ushort)c.T0);
                goto block_8;
            block_10:
                psmem.WriteU16(c.V1 + 0x7au, (ushort)c.T0);
            block_17:
                c.V0 = 0x800a0000u;
                c.V0 = (uint)(short)psmem.ReadU16(c.V0 - 0x7864u);
                c.A3 = c.A3 + 1u;
                c.V0 = ((int)c.A3 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.T1 = c.T1 + 4u;
            }
            c.T1 = c.T1 + 4u;
        block_4:
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Sets one record's play mode. A0 is the table index, A1 is the record index inside that
        /// entry's array, A2 is a mode byte, and A3 is a 16-bit value stored at +0x46. The record
        /// sits at table[A0] + A1*172. For example, A0 = 1 and A1 = 2 gives table[1] + 344.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Snd_SetPlayMode(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.T3 = c.A0;
            c.V0 = c.T3 << 16;
            c.V1 = 0x80090000u;
            c.V1 = c.V1 + 0x7c9cu;
            // Shifting left by 16 and then arithmetically right by 14 sign-extends the low 16 bits
            // of the table index and multiplies it by 4. The result is the byte offset of the
            // entry's pointer (index 1 gives 0x80097ca0).
            c.V0 = (uint)((int)c.V0 >> 14);
            c.T2 = c.V0 + c.V1;
            c.V1 = c.A1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            psmem.WriteU32(c.SP + 16u, c.RA);
            c.V1 = psmem.ReadU32(c.T2 + 0u);
            c.T1 = c.V0 << 2;
            c.T0 = c.T1 + c.V1;
            c.V0 = psmem.ReadU32(c.T0 + 0x90u);
            // Bits 0x200 and 0x4 of the flag word at +0x90 are cleared whatever the mode is. The
            // record address is loaded again from the table before each read-modify-write.
            c.V1 = 0xfffffdffu;
            c.V0 = c.V0 & c.V1;
            psmem.WriteU32(c.T0 + 0x90u, c.V0);
            c.V1 = psmem.ReadU32(c.T2 + 0u);
            c.A0 = 0xfffffffbu;
            c.V1 = c.T1 + c.V1;
            c.V0 = psmem.ReadU32(c.V1 + 0x90u);
            c.A2 = c.A2 & 0xffu;
            c.V0 = c.V0 & c.A0;
            psmem.WriteU32(c.V1 + 0x90u, c.V0);
            c.V0 = 1u;
            // Mode 1 starts the record. Mode 0 only sets bit 0x2. Any other mode does nothing
            // after the common bit clears and the store to +0x46.
            if (c.A2 != c.V0) {
                psmem.WriteU16(c.T0 + 0x46u, (ushort)c.A3);
                goto block_3;
            }
            psmem.WriteU16(c.T0 + 0x46u, (ushort)c.A3);
            // The combined id passed to SpuVmSetSeqVol packs the table index in the low byte and
            // the record index in the next byte, then sign-extends the result to 16 bits. For
            // example, table 1 and record 2 give 0x201.
            c.A0 = c.A1 << 8;
            c.A0 = c.T3 | c.A0;
            c.A0 = c.A0 << 16;
            c.V1 = psmem.ReadU32(c.T2 + 0u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V1 = c.T1 + c.V1;
            c.V0 = psmem.ReadU32(c.V1 + 0x90u);
            c.A3 = 0u;
            // Mode 1 sets bit 0x1, clears the half-word at +0x48 and sets the byte at +0x2b to 1.
            // It then passes the record's half-words at +0x74 and +0x76 to SpuVmSetSeqVol as A1
            // and A2, with A3 = 0.
            c.V0 = c.V0 | 0x1u;
            psmem.WriteU32(c.V1 + 0x90u, c.V0);
            c.A1 = psmem.ReadU16(c.T0 + 0x74u);
            c.A2 = psmem.ReadU16(c.T0 + 0x76u);
            c.V0 = 1u;
            psmem.WriteU16(c.T0 + 0x48u, (ushort)(uint)0);
            psmem.WriteU8(c.T0 + 0x2bu, (byte)c.V0);
            c.RA = 0x80020C58u;
            SpuVmSetSeqVol(c, m);
            goto block_5;
        block_3:
            if (c.A2 != 0) {
                goto block_4;
            }
            c.V1 = psmem.ReadU32(c.T2 + 0u);
            c.V1 = c.T1 + c.V1;
            c.V0 = psmem.ReadU32(c.V1 + 0x90u);
            c.V0 = c.V0 | 0x2u;
            psmem.WriteU32(c.V1 + 0x90u, c.V0);
        block_4:
        block_5:
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Plays record 0 of table entry A0. A1's low byte becomes the mode and A2's signed low 16
        /// bits become the value stored at +0x46.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsSeqPlay(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            psmem.WriteU32(c.SP + 16u, c.RA);
            c.A0 = c.A0 << 16;
            c.V0 = c.A1 & 0xffu;
            c.A3 = c.A2 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = 0u;
            c.A2 = c.V0;
            c.A3 = (uint)((int)c.A3 >> 16);
            c.RA = 0x80020CBCu;
            Snd_SetPlayMode(c, m);
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Same as SsSeqPlay, but the caller picks the record index in A1. The mode byte in A2 and
        /// the 16-bit value in A3 pass through narrowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsSepPlay(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            psmem.WriteU32(c.SP + 16u, c.RA);
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A3 = c.A3 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.A2 & 0xffu;
            c.A3 = (uint)((int)c.A3 >> 16);
            c.RA = 0x80020CF4u;
            Snd_SetPlayMode(c, m);
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Packs the table index (A0) and record index (A1) into a signed 16-bit id, A0 |
        /// A1&lt;&lt;8. It then passes the low 16 bits of A2 and A3 to SpuVmSetSeqVol, with A3
        /// cleared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SsSndSetVol(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            psmem.WriteU32(c.SP + 16u, c.RA);
            c.A1 = c.A1 << 8;
            c.A0 = c.A0 | c.A1;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A2 & 0xffffu;
            c.A2 = c.A3 & 0xffffu;
            c.A3 = 0u;
            c.RA = 0x80020D2Cu;
            SpuVmSetSeqVol(c, m);
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Passes only the sign-extended table index as the id, so the record-index byte is 0. The
        /// two volume arguments are masked to 16 bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsSeqSetVol(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            psmem.WriteU32(c.SP + 16u, c.RA);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 & 0xffffu;
            c.A2 = c.A2 & 0xffffu;
            c.A3 = 0u;
            c.RA = 0x80020D5Cu;
            SpuVmSetSeqVol(c, m);
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Does the same narrowing and packing as _SsSndSetVol before calling SpuVmSetSeqVol.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsSepSetVol(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            psmem.WriteU32(c.SP + 16u, c.RA);
            c.A1 = c.A1 << 8;
            c.A0 = c.A0 | c.A1;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A2 & 0xffffu;
            c.A2 = c.A3 & 0xffffu;
            c.A3 = 0u;
            c.RA = 0x80020D94u;
            SpuVmSetSeqVol(c, m);
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Packs the id the same way as the setters, but passes A2 and A3 through unmasked to
        /// SpuVmGetSeqVol.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsSeqGetVol(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            psmem.WriteU32(c.SP + 16u, c.RA);
            c.A1 = c.A1 << 8;
            c.A0 = c.A0 | c.A1;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A2;
            c.A2 = c.A3;
            c.RA = 0x80020DC8u;
            SpuVmGetSeqVol(c, m);
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Stops a record and resets its playback state. It finds the record as table[A0] + A1*172,
        /// changes its flag bits, calls SpuVmSeqKeyOff with the packed id A1&lt;&lt;8 | A0, and
        /// then rewrites the record's fields with default and saved values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SsSndStop(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 0x80090000u;
            c.V0 = c.V0 + 0x7c9cu;
            c.T0 = c.A0 << 2;
            c.T0 = c.T0 + c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V1 = c.A1 << 1;
            c.V1 = c.V1 + c.A1;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.A1;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.A1;
            // S0 holds the record address across the SpuVmSeqKeyOff call, so both S0 and RA are
            // saved in the frame and restored at the end.
            psmem.WriteU32(c.SP + 20u, c.RA);
            psmem.WriteU32(c.SP + 16u, c.S0);
            c.V0 = psmem.ReadU32(c.T0 + 0x0u);
            c.V1 = c.V1 << 2;
            c.S0 = c.V1 + c.V0;
            c.V0 = psmem.ReadU32(c.S0 + 0x90u);
            // On the word at +0x90, bits 0x1, 0x2 and 0x8 are cleared and bit 0x4 is set. A
            // stopped record therefore carries bit 0x4, which Snd_SetPlayMode later clears.
            c.A2 = 0xfffffffeu;
            c.V0 = c.V0 & c.A2;
            psmem.WriteU32(c.S0 + 0x90u, c.V0);
            c.A2 = psmem.ReadU32(c.T0 + 0x0u);
            c.A2 = c.V1 + c.A2;
            c.V0 = psmem.ReadU32(c.A2 + 0x90u);
            c.A3 = 0xfffffffdu;
            c.V0 = c.V0 & c.A3;
            psmem.WriteU32(c.A2 + 0x90u, c.V0);
            c.A2 = psmem.ReadU32(c.T0 + 0x0u);
            c.A2 = c.V1 + c.A2;
            c.V0 = psmem.ReadU32(c.A2 + 0x90u);
            c.A3 = 0xfffffff7u;
            c.V0 = c.V0 & c.A3;
            psmem.WriteU32(c.A2 + 0x90u, c.V0);
            c.V0 = psmem.ReadU32(c.T0 + 0x0u);
            c.A1 = c.A1 << 8;
            c.V1 = c.V1 + c.V0;
            c.V0 = psmem.ReadU32(c.V1 + 0x90u);
            // The id passed here is not sign-extended again. A1 was sign-extended before the shift
            // and A0 already was, so the upper bits come from those values.
            c.A0 = c.A1 | c.A0;
            c.V0 = c.V0 | 0x4u;
            psmem.WriteU32(c.V1 + 0x90u, c.V0);
            c.RA = 0x80020E90u;
            SpuVmSeqKeyOff(c, m);
            c.A3 = 0u;
            c.T2 = 0x40u;
            c.T1 = 0x7fu;
            // The source values are read before any field is cleared. The words at +0x7c and +0x84
            // are copied to +0x88 and +0x8c, the half-word at +0x72 to +0x70, and the word at +0x8
            // to both +0x4 and +0xc.
            c.V0 = psmem.ReadU32(c.S0 + 0x7cu);
            c.V1 = psmem.ReadU32(c.S0 + 0x84u);
            c.A0 = psmem.ReadU16(c.S0 + 0x72u);
            c.A1 = psmem.ReadU32(c.S0 + 0x8u);
            c.A2 = psmem.ReadU32(c.S0 + 0x8u);
            c.T0 = c.S0;
            psmem.WriteU8(c.S0 + 0x2bu, (byte)(uint)0);
            psmem.WriteU32(c.S0 + 0x80u, 0u);
            psmem.WriteU8(c.S0 + 0x27u, (byte)(uint)0);
            psmem.WriteU8(c.S0 + 0x13u, (byte)(uint)0);
            psmem.WriteU8(c.S0 + 0x14u, (byte)(uint)0);
            psmem.WriteU8(c.S0 + 0x29u, (byte)(uint)0);
            psmem.WriteU8(c.S0 + 0x15u, (byte)(uint)0);
            psmem.WriteU8(c.S0 + 0x16u, (byte)(uint)0);
            psmem.WriteU8(c.S0 + 0x2au, (byte)(uint)0);
            psmem.WriteU8(c.S0 + 0x12u, (byte)(uint)0);
            psmem.WriteU16(c.S0 + 0x48u, (ushort)(uint)0);
            psmem.WriteU8(c.S0 + 0x27u, (byte)(uint)0);
            psmem.WriteU8(c.S0 + 0x28u, (byte)(uint)0);
            psmem.WriteU8(c.S0 + 0x10u, (byte)(uint)0);
            psmem.WriteU8(c.S0 + 0x11u, (byte)(uint)0);
            psmem.WriteU32(c.S0 + 0x88u, c.V0);
            psmem.WriteU32(c.S0 + 0x8cu, c.V1);
            psmem.WriteU16(c.S0 + 0x70u, (ushort)c.A0);
            psmem.WriteU32(c.S0 + 0x4u, c.A1);
            psmem.WriteU32(c.S0 + 0xcu, c.A2);
            // This runs 16 times, once per slot i from 0 to 15. The byte at +0x2c+i gets i, the
            // byte at +0x17+i gets 0x40, and the half-word at +0x4e+2i gets 0x7f. T0 steps by 2 to
            // index the half-words.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.S0 + c.A3;
                psmem.WriteU8(c.V0 + 0x2cu, (byte)c.A3);
                psmem.WriteU8(c.V0 + 0x17u, (byte)c.T2);
                psmem.WriteU16(c.T0 + 0x4eu, (ushort)c.T1);
                c.A3 = c.A3 + 1u;
                c.V0 = ((int)c.A3 < 16) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.T0 = c.T0 + 2u;
            }
            c.T0 = c.T0 + 2u;
            // The half-words at +0x78 and +0x7a return to the same 0x7f default that
            // SsSetTableSize sets.
            c.V0 = 0x7fu;
            psmem.WriteU16(c.S0 + 0x78u, (ushort)c.V0);
            psmem.WriteU16(c.S0 + 0x7au, (ushort)c.V0);
            c.RA = psmem.ReadU32(c.SP + 20u);
            c.S0 = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Stops record 0 of table entry A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsSeqStop(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            psmem.WriteU32(c.SP + 16u, c.RA);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = 0u;
            c.RA = 0x80020F5Cu;
            _SsSndStop(c, m);
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Stops the record chosen by both the table index (A0) and the record index (A1), each
        /// narrowed to signed 16 bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsSepStop(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.SP = c.SP - 24u;
            psmem.WriteU32(c.SP + 16u, c.RA);
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x80020F88u;
            _SsSndStop(c, m);
            c.RA = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Advances one record's value at +0x8c toward the target at +0xa4, recomputes the
        /// half-word at +0x70 from it, and clears bits 0x40 and 0x80 of +0x90 when the countdown at
        /// +0xa0 reaches zero or the target is reached. It builds no stack frame and makes no calls
        /// except Bios.Break.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SsSndTempo(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.A2 = c.A0 << 16;
            c.A2 = (uint)((int)c.A2 >> 14);
            c.V1 = c.A1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80090000u;
            c.At = c.At + c.A2;
            c.V1 = psmem.ReadU32(c.At + 0x7c9cu);
            c.A2 = c.A0;
            c.A3 = c.V0 + c.V1;
            // The countdown word at +0xa0 is decremented on every call before anything else. The
            // signed step at +0x44 then chooses how +0x8c moves.
            c.V0 = psmem.ReadU32(c.A3 + 0xa0u);
            c.A0 = (uint)(short)psmem.ReadU16(c.A3 + 0x44u);
            c.V0 = c.V0 - 1u;
            if ((int)c.A0 <= 0) {
                psmem.WriteU32(c.A3 + 0xa0u, c.V0);
                goto block_11;
            }
            psmem.WriteU32(c.A3 + 0xa0u, c.V0);
            // If the step is positive, +0x8c moves by 1 only on calls where the decremented
            // countdown divides evenly by the step, compared unsigned. On any other call the
            // function returns at once. For example, with a step of 4, it moves on every fourth
            // countdown value.
            if (c.A0 == 0) {
                goto block_4;
            } else {
                c.LO = c.V0 / c.A0;
                c.HI = c.V0 % c.A0;
                goto block_5;
            }
        block_4:
            Bios.Break(c, m);
        block_5:
            c.V0 = c.HI;
            if (c.V0 != 0) {
                goto block_35;
            }
            c.V1 = psmem.ReadU32(c.A3 + 0x8cu);
            c.A0 = psmem.ReadU32(c.A3 + 0xa4u);
            // The comparisons are unsigned. +0x8c is moved by one toward +0xa4, and left as it is
            // when the two are equal.
            c.V0 = (c.A0 < c.V1) ? 1u : 0u;
            if (c.V0 != 0) {
                goto block_9;
            }
            c.V0 = c.V1 - 1u;
            c.V0 = (c.V1 < c.A0) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 + 1u;
                goto block_20;
            }
            c.V0 = c.V1 + 1u;
            psmem.WriteU32(c.A3 + 0x8cu, c.V0);
            goto block_20;
        block_9:
            c.V0 = c.V1 - 1u;
            psmem.WriteU32(c.A3 + 0x8cu, c.V0);
            goto block_20;
        block_11:
            c.V1 = psmem.ReadU32(c.A3 + 0x8cu);
            c.T0 = psmem.ReadU32(c.A3 + 0xa4u);
            // If the step is zero or negative, +0x8c moves by the step's magnitude on every call.
            // Adding the step lowers it, and subtracting the step raises it. It is then clamped to
            // +0xa4 if it overshoots. For example, with 100 toward 90 and a step of -4, the value
            // goes 96, 92, then 88, which is clamped to 90.
            c.V0 = (c.T0 < c.V1) ? 1u : 0u;
            if (c.V0 == 0) {
                goto block_16;
            }
            c.V0 = c.A0 + c.V1;
            psmem.WriteU32(c.A3 + 0x8cu, c.V0);
            c.V0 = (c.V0 < c.T0) ? 1u : 0u;
            goto block_18;
        block_16:
            c.V0 = (c.V1 < c.T0) ? 1u : 0u;
            if (c.V0 != 0) {
                goto block_21;
            }
            c.V0 = c.V1 - c.A0;
            goto block_20;
        block_21:
            c.V0 = c.V1 - c.A0;
            c.T0 = psmem.ReadU32(c.A3 + 0xa4u);
            psmem.WriteU32(c.A3 + 0x8cu, c.V0);
            c.V0 = (c.T0 < c.V0) ? 1u : 0u;
        block_18:
            if (c.V0 == 0) {
                goto block_20;
            }
            psmem.WriteU32(c.A3 + 0x8cu, c.T0);
        block_20:
            c.V1 = (uint)(short)psmem.ReadU16(c.A3 + 0x4au);
            c.V0 = psmem.ReadU32(c.A3 + 0x8cu);
            long result0 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)result0;
            c.HI = (uint)(result0 >> 32);
            c.A0 = 0x80090000u;
            c.A0 = psmem.ReadU32(c.A0 + 0x7950u);
            c.V0 = c.LO;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1;
            c.V0 = c.A0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            if (c.V0 == 0) {
                goto block_26;
            } else {
                c.LO = c.V1 / c.V0;
                c.HI = c.V1 % c.V0;
                goto block_27;
            }
        block_26:
            Bios.Break(c, m);
        block_27:
            c.V1 = c.LO;
            psmem.WriteU16(c.A3 + 0x70u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            // A result whose low 16 bits are zero or negative as a signed half-word is replaced by
            // 1. The stored value therefore always has a signed low half of at least 1.
            if ((int)c.V1 > 0) {
                goto block_29;
            }
            c.V0 = 1u;
            psmem.WriteU16(c.A3 + 0x70u, (ushort)c.V0);
            goto block_30;
        block_29:
            c.V0 = 1u;
        block_30:
            c.V0 = psmem.ReadU32(c.A3 + 0xa0u);
            if (c.V0 != 0) {
                goto block_31;
            }
            // A2 still holds the caller's table index. It is converted into a table-entry offset
            // again, because A0 was reused for the step.
            c.A2 = c.A2 << 16;
            goto block_32;
        block_31:
            c.A2 = c.A2 << 16;
            c.V1 = psmem.ReadU32(c.A3 + 0x8cu);
            c.V0 = psmem.ReadU32(c.A3 + 0xa4u);
            if (c.V1 != c.V0) {
                goto block_35;
            }
        block_32:
            c.V0 = 0x80090000u;
            c.V0 = c.V0 + 0x7c9cu;
            c.A2 = (uint)((int)c.A2 >> 14);
            c.A2 = c.A2 + c.V0;
            c.V1 = c.A1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.A1 = psmem.ReadU32(c.A2 + 0x0u);
            c.V0 = c.V0 << 2;
            c.A1 = c.V0 + c.A1;
            c.V1 = psmem.ReadU32(c.A1 + 0x90u);
            c.A0 = 0xffffffbfu;
            c.V1 = c.V1 & c.A0;
            psmem.WriteU32(c.A1 + 0x90u, c.V1);
            c.V1 = psmem.ReadU32(c.A2 + 0x0u);
            c.V0 = c.V0 + c.V1;
            c.V1 = psmem.ReadU32(c.V0 + 0x90u);
            c.A0 = 0xffffff7fu;
            c.V1 = c.V1 & c.A0;
            psmem.WriteU32(c.V0 + 0x90u, c.V1);
        block_35:
            return;
        }

        /// <summary>
        /// Writes 1 to the half-word at 0x8006baf8. SsSetStereo writes 0 to the same half-word.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsSetMono(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.V0 = 1u;
            c.At = 0x80070000u;
            psmem.WriteU16(c.At - 0x4508u, (ushort)c.V0);
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsSetStereo(CpuContext c, IMemory m) {
            PSMemory psmem = (PSMemory)m;
            c.At = 0x80070000u;
            psmem.WriteU16(c.At - 0x4508u, (ushort)(uint)0);
            return;
        }
    }
}
