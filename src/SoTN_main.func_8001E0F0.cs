/*
 * Updates 172-byte entries in shared memory. Each method picks a 4-byte pointer from a table at a
 * fixed base plus 31900, indexed by the sign-extended low 16 bits of the first argument, and adds
 * 172 times the sign-extended second argument. Three paths loop over record indices up to a count
 * read back from SP+16 after SsUtGetProgAtr, reading each record with SsUtGetVagAtr, patching
 * bytes and writing it back with SsUtSetVagAtr. The other methods update counters and fields in
 * the entry, and one may call a handler from a function-pointer table. Each method calls
 * _SsReadDeltaValue with the two sign-extended arguments before returning, and all but one branch
 * store its result at entry offset 136.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_main {
        /// <summary>
        /// Runs the record patch loop of _SsContPortaTime, but writes the low byte of S7 to byte 8
        /// of the record at SP+32. It starts from registers already set by the caller: A0 must be
        /// the scaled table offset and V0 the entry offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001E0F0(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // S4 down to S0 go to SP+88 down to SP+72 and are reloaded from the same slots at the
            // end.
            mem.WriteU32((uint)(c.SP + 88), (uint)c.S4);
            mem.WriteU32((uint)(c.SP + 84), (uint)c.S3);
            mem.WriteU32((uint)(c.SP + 80), (uint)c.S2);
            mem.WriteU32((uint)(c.SP + 76), (uint)c.S1);
            mem.WriteU32((uint)(c.SP + 72), (uint)c.S0);
            // A0 is added as a ready byte offset into the 4-byte pointer table. V0 must already
            // hold 172 times the entry index.
            c.At = 2148073472;
            c.At = c.At + c.A0;
            c.V1 = mem.ReadU32((uint)(c.At + 31900));
            c.S5 = c.A3;
            c.S2 = c.V0 + c.V1;
            // Byte 18 of the entry selects one byte from offset 44 upward. If byte 18 is 3, A1
            // gets the byte at entry+47.
            c.V0 = mem.ReadU8((uint)(c.S2 + 18));
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
            c.S0 = c.S2 + c.V0;
            c.A1 = mem.ReadU8((uint)(c.S0 + 44));
            c.S6 = c.T0;
            c.RA = 2147606832;
            SsUtGetProgAtr(c, m);
            // The loop count is the byte at SP+16 after the call. A count of 0 skips the loop and
            // leaves S1 at 0.
            c.V0 = mem.ReadU8((uint)(c.SP + 16));
            if ((int)c.V0 > 0) {
                c.S1 = 0;
                // S4 keeps the base used to re-read A1 on every pass. S3 is the record buffer at
                // SP+32 passed in A3 to both record calls.
                c.S4 = c.S0;
                c.S3 = c.SP + 32;
                c.S0 = c.S1 << 16;
                while (true) {
                    // Interrupts.Poll is called once at the top of every pass.
                    Interrupts.Poll(c, m);
                    // Shifting S1 left 16 and then arithmetically right 16 sign-extends it. For
                    // any byte-sized count this equals S1, so A2 is the index 0, 1, 2 and so on.
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A2 = c.S0;
                    // The Get and Set calls receive the same A0, A1, A2 and A3, so the record read
                    // into SP+32 goes back to the same index with one byte changed.
                    c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
                    c.A1 = mem.ReadU8((uint)(c.S4 + 44));
                    c.A3 = c.S3;
                    c.RA = 2147606884;
                    SsUtGetVagAtr(c, m);
                    c.A2 = c.S0;
                    // Only byte 8 of the record (SP+40) is replaced. The rest of what the Get call
                    // left at SP+32 is written back as is.
                    mem.WriteU8((uint)(c.SP + 40), (byte)c.S7);
                    c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
                    c.A1 = mem.ReadU8((uint)(c.S4 + 44));
                    c.A3 = c.S3;
                    c.RA = 2147606908;
                    SsUtSetVagAtr(c, m);
                    // The count is re-read on every pass, and the loop ends once the incremented
                    // S1 is no longer below it. A count of 3 runs for indices 0, 1 and 2.
                    c.V0 = mem.ReadU8((uint)(c.SP + 16));
                    c.S1 = c.S1 + 1;
                    c.V0 = (int)c.S1 < (int)c.V0 ? 1U : 0;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S1 << 16;
                }
                c.S0 = c.S1 << 16;
            } else {
                c.S1 = 0;
            }
            // S5 and S6 were copied from A3 and T0 on entry. They are passed to _SsReadDeltaValue
            // sign-extended to 16 bits, and the V0 result is stored as a word at entry+136.
            c.A0 = c.S5 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S6 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2147606948;
            _SsReadDeltaValue(c, m);
            mem.WriteU32((uint)(c.S2 + 136), (uint)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 104));
            c.S7 = mem.ReadU32((uint)(c.SP + 100));
            c.S6 = mem.ReadU32((uint)(c.SP + 96));
            c.S5 = mem.ReadU32((uint)(c.SP + 92));
            c.S4 = mem.ReadU32((uint)(c.SP + 88));
            c.S3 = mem.ReadU32((uint)(c.SP + 84));
            c.S2 = mem.ReadU32((uint)(c.SP + 80));
            c.S1 = mem.ReadU32((uint)(c.SP + 76));
            c.S0 = mem.ReadU32((uint)(c.SP + 72));
            c.SP = c.SP + 112;
        }

        /// <summary>
        /// Same steps as func_8001E0F0 after its first stores. Only S2, S1 and S0 are saved here,
        /// at SP+80, SP+76 and SP+72, while the reload at the end reads SP+72 through SP+104.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001E0F8(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            mem.WriteU32((uint)(c.SP + 80), (uint)c.S2);
            mem.WriteU32((uint)(c.SP + 76), (uint)c.S1);
            mem.WriteU32((uint)(c.SP + 72), (uint)c.S0);
            c.At = 2148073472;
            c.At = c.At + c.A0;
            // Entry address is the table word at base+31900+A0 plus V0. As in func_8001E0F0, both
            // A0 and V0 come in already scaled.
            c.V1 = mem.ReadU32((uint)(c.At + 31900));
            c.S5 = c.A3;
            c.S2 = c.V0 + c.V1;
            c.V0 = mem.ReadU8((uint)(c.S2 + 18));
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
            c.S0 = c.S2 + c.V0;
            c.A1 = mem.ReadU8((uint)(c.S0 + 44));
            c.S6 = c.T0;
            c.RA = 2147606832;
            SsUtGetProgAtr(c, m);
            c.V0 = mem.ReadU8((uint)(c.SP + 16));
            // A count byte of 0 at SP+16 skips every record call and goes straight to the delta
            // refresh.
            if ((int)c.V0 > 0) {
                c.S1 = 0;
                c.S4 = c.S0;
                c.S3 = c.SP + 32;
                c.S0 = c.S1 << 16;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A2 = c.S0;
                    c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
                    c.A1 = mem.ReadU8((uint)(c.S4 + 44));
                    c.A3 = c.S3;
                    c.RA = 2147606884;
                    SsUtGetVagAtr(c, m);
                    c.A2 = c.S0;
                    // As in func_8001E0F0, byte 8 of the record at SP+32 receives the low byte of
                    // S7.
                    mem.WriteU8((uint)(c.SP + 40), (byte)c.S7);
                    c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
                    c.A1 = mem.ReadU8((uint)(c.S4 + 44));
                    c.A3 = c.S3;
                    c.RA = 2147606908;
                    SsUtSetVagAtr(c, m);
                    c.V0 = mem.ReadU8((uint)(c.SP + 16));
                    c.S1 = c.S1 + 1;
                    c.V0 = (int)c.S1 < (int)c.V0 ? 1U : 0;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S1 << 16;
                }
                c.S0 = c.S1 << 16;
            } else {
                c.S1 = 0;
            }
            c.A0 = c.S5 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S6 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2147606948;
            _SsReadDeltaValue(c, m);
            // The delta result goes to entry+136, the same field the other handlers here refresh.
            mem.WriteU32((uint)(c.S2 + 136), (uint)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 104));
            c.S7 = mem.ReadU32((uint)(c.SP + 100));
            c.S6 = mem.ReadU32((uint)(c.SP + 96));
            c.S5 = mem.ReadU32((uint)(c.SP + 92));
            c.S4 = mem.ReadU32((uint)(c.SP + 88));
            c.S3 = mem.ReadU32((uint)(c.SP + 84));
            c.S2 = mem.ReadU32((uint)(c.SP + 80));
            c.S1 = mem.ReadU32((uint)(c.SP + 76));
            c.S0 = mem.ReadU32((uint)(c.SP + 72));
            c.SP = c.SP + 112;
        }

        /// <summary>
        /// Sets byte 11 of each record, for indices 0 up to the count read back from SP+16, to the
        /// low byte of the third argument. It then refreshes entry+136 from _SsReadDeltaValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsContPortaTime(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // The 112-byte frame holds the lookup record at SP+16, the patched record at SP+32 and
            // saved registers at SP+72 to SP+104.
            c.SP = c.SP - 112;
            c.A3 = c.A0;
            c.T0 = c.A1;
            mem.WriteU32((uint)(c.SP + 100), (uint)c.S7);
            // S7 is saved first and then reused to carry the third argument into the loop.
            c.S7 = c.A2;
            c.A2 = c.SP + 16;
            // Shifting left 16 and then arithmetically right 14 gives the sign-extended first
            // argument times 4. An argument of 3 gives 12, and 0xFFFF gives -4.
            c.A0 = c.A3 << 16;
            c.A0 = (uint)((int)c.A0 >> 14);
            c.V1 = c.T0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            // This shift-and-add chain multiplies by 172: 3x, 12x, 11x, 44x, 43x, then 172x. A
            // second argument of 2 gives 344, the offset of entry 2.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            mem.WriteU32((uint)(c.SP + 104), (uint)c.RA);
            mem.WriteU32((uint)(c.SP + 96), (uint)c.S6);
            mem.WriteU32((uint)(c.SP + 92), (uint)c.S5);
            mem.WriteU32((uint)(c.SP + 88), (uint)c.S4);
            mem.WriteU32((uint)(c.SP + 84), (uint)c.S3);
            mem.WriteU32((uint)(c.SP + 80), (uint)c.S2);
            mem.WriteU32((uint)(c.SP + 76), (uint)c.S1);
            mem.WriteU32((uint)(c.SP + 72), (uint)c.S0);
            c.At = 2148073472;
            c.At = c.At + c.A0;
            c.V1 = mem.ReadU32((uint)(c.At + 31900));
            // The raw first and second arguments wait in S5 and S6 for the _SsReadDeltaValue call
            // after the loop.
            c.S5 = c.A3;
            c.S2 = c.V0 + c.V1;
            // If byte 18 is 5, A1 is the byte at entry+49.
            c.V0 = mem.ReadU8((uint)(c.S2 + 18));
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
            c.S0 = c.S2 + c.V0;
            c.A1 = mem.ReadU8((uint)(c.S0 + 44));
            c.S6 = c.T0;
            c.RA = 2147607144;
            SsUtGetProgAtr(c, m);
            // Only a count byte of 1 to 255 enters the loop.
            c.V0 = mem.ReadU8((uint)(c.SP + 16));
            if ((int)c.V0 > 0) {
                c.S1 = 0;
                c.S4 = c.S0;
                c.S3 = c.SP + 32;
                c.S0 = c.S1 << 16;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A2 = c.S0;
                    c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
                    c.A1 = mem.ReadU8((uint)(c.S4 + 44));
                    c.A3 = c.S3;
                    c.RA = 2147607196;
                    SsUtGetVagAtr(c, m);
                    c.A2 = c.S0;
                    // Byte 11 of the record (SP+43) is patched here, where func_8001E0F0 and
                    // func_8001E0F8 patch byte 8 (SP+40).
                    mem.WriteU8((uint)(c.SP + 43), (byte)c.S7);
                    c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
                    c.A1 = mem.ReadU8((uint)(c.S4 + 44));
                    c.A3 = c.S3;
                    c.RA = 2147607220;
                    SsUtSetVagAtr(c, m);
                    // The loop exits when S1 reaches the count re-read from SP+16.
                    c.V0 = mem.ReadU8((uint)(c.SP + 16));
                    c.S1 = c.S1 + 1;
                    c.V0 = (int)c.S1 < (int)c.V0 ? 1U : 0;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S1 << 16;
                }
                c.S0 = c.S1 << 16;
            } else {
                c.S1 = 0;
            }
            c.A0 = c.S5 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S6 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2147607260;
            _SsReadDeltaValue(c, m);
            mem.WriteU32((uint)(c.S2 + 136), (uint)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 104));
            c.S7 = mem.ReadU32((uint)(c.SP + 100));
            c.S6 = mem.ReadU32((uint)(c.SP + 96));
            c.S5 = mem.ReadU32((uint)(c.SP + 92));
            c.S4 = mem.ReadU32((uint)(c.SP + 88));
            c.S3 = mem.ReadU32((uint)(c.SP + 84));
            c.S2 = mem.ReadU32((uint)(c.SP + 80));
            c.S1 = mem.ReadU32((uint)(c.SP + 76));
            c.S0 = mem.ReadU32((uint)(c.SP + 72));
            c.SP = c.SP + 112;
        }

        /// <summary>
        /// Loops over the same records as _SsContPortaTime, but sets byte 1 of each record (SP+33)
        /// from the low byte of the third argument. Below 64 it writes 2, from 64 to 127 it writes
        /// 0, and from 128 to 255 it leaves the byte as the Get call returned it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsContPortamento(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 112;
            c.A3 = c.A0;
            c.T0 = c.A1;
            mem.WriteU32((uint)(c.SP + 88), (uint)c.S4);
            // The third argument is kept in S4 for the per-record choice, after S4's caller value
            // is stored at SP+88.
            c.S4 = c.A2;
            c.A2 = c.SP + 16;
            c.A0 = c.A3 << 16;
            c.A0 = (uint)((int)c.A0 >> 14);
            c.V1 = c.T0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            mem.WriteU32((uint)(c.SP + 104), (uint)c.RA);
            mem.WriteU32((uint)(c.SP + 100), (uint)c.S7);
            mem.WriteU32((uint)(c.SP + 96), (uint)c.S6);
            mem.WriteU32((uint)(c.SP + 92), (uint)c.S5);
            mem.WriteU32((uint)(c.SP + 84), (uint)c.S3);
            mem.WriteU32((uint)(c.SP + 80), (uint)c.S2);
            mem.WriteU32((uint)(c.SP + 76), (uint)c.S1);
            mem.WriteU32((uint)(c.SP + 72), (uint)c.S0);
            c.At = 2148073472;
            c.At = c.At + c.A0;
            c.V1 = mem.ReadU32((uint)(c.At + 31900));
            // Here S6 and S7 keep the first and second arguments for _SsReadDeltaValue.
            c.S6 = c.A3;
            c.S2 = c.V0 + c.V1;
            c.V0 = mem.ReadU8((uint)(c.S2 + 18));
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
            c.S0 = c.S2 + c.V0;
            c.A1 = mem.ReadU8((uint)(c.S0 + 44));
            c.S7 = c.T0;
            c.RA = 2147607456;
            SsUtGetProgAtr(c, m);
            c.V0 = mem.ReadU8((uint)(c.SP + 16));
            if ((int)c.V0 > 0) {
                c.S1 = 0;
                c.S3 = c.S0;
                // S5 is set once before the loop: 1 when the low byte of the third argument is
                // below 64.
                c.V0 = c.S4 & 255;
                c.S5 = c.V0 < 64 ? 1U : 0;
                // S0 holds the index shifted left by 16 and grows by 65536 per pass. An arithmetic
                // right shift by 16 recovers the index for A2.
                c.S0 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A2 = (uint)((int)c.S0 >> 16);
                    c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
                    c.A1 = mem.ReadU8((uint)(c.S3 + 44));
                    c.A3 = c.SP + 32;
                    c.RA = 2147607508;
                    SsUtGetVagAtr(c, m);
                    // When S5 is non-zero, 2 goes into byte 1 of the record and control jumps
                    // straight to the write-back.
                    if (c.S5 == 0) {
                        c.V0 = 2;
                    } else {
                        c.V0 = 2;
                        mem.WriteU8((uint)(c.SP + 33), (byte)c.V0);
                        goto L0;
                    }
                    // Adding 192 and masking to 8 bits maps 64..127 onto 0..63, so only those
                    // values pass. For example, 80 gives 272 & 255 = 16 and passes, while 144
                    // gives 80, fails, and leaves byte 1 untouched.
                    c.V0 = c.S4 + 192;
                    c.V0 = c.V0 & 255;
                    c.V0 = c.V0 < 64 ? 1U : 0;
                    if (c.V0 != 0) {
                        c.A2 = (uint)((int)c.S0 >> 16);
                        mem.WriteU8((uint)(c.SP + 33), (byte)0);
                        goto L0;
                    }
                    c.A2 = (uint)((int)c.S0 >> 16);
                    // Every path reaches this label and writes the record back to the same index
                    // from SP+32.
                    L0:
                    c.A2 = (uint)((int)c.S0 >> 16);
                    c.A3 = c.SP + 32;
                    c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 76));
                    c.A1 = mem.ReadU8((uint)(c.S3 + 44));
                    // S1 is incremented before the Set call and then compared with the re-read
                    // count. V1 = 65536 is the step added to S0 for the next index.
                    c.S1 = c.S1 + 1;
                    c.RA = 2147607572;
                    SsUtSetVagAtr(c, m);
                    c.V1 = 65536;
                    c.V0 = mem.ReadU8((uint)(c.SP + 16));
                    c.V0 = (int)c.S1 < (int)c.V0 ? 1U : 0;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + c.V1;
                }
                c.S0 = c.S0 + c.V1;
            } else {
                c.S1 = 0;
            }
            // The sign-extended arguments from S6 and S7 feed _SsReadDeltaValue, whose result
            // refreshes entry+136.
            c.A0 = c.S6 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S7 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2147607616;
            _SsReadDeltaValue(c, m);
            mem.WriteU32((uint)(c.S2 + 136), (uint)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 104));
            c.S7 = mem.ReadU32((uint)(c.SP + 100));
            c.S6 = mem.ReadU32((uint)(c.SP + 96));
            c.S5 = mem.ReadU32((uint)(c.SP + 92));
            c.S4 = mem.ReadU32((uint)(c.SP + 88));
            c.S3 = mem.ReadU32((uint)(c.SP + 84));
            c.S2 = mem.ReadU32((uint)(c.SP + 80));
            c.S1 = mem.ReadU32((uint)(c.SP + 76));
            c.S0 = mem.ReadU32((uint)(c.SP + 72));
            c.SP = c.SP + 112;
        }

        /// <summary>
        /// Resets the selected entry after SsUtReverbOff and SpuVmDamperOff return, using k = byte
        /// 18. It writes k into entry+44+k, 127 as a 16-bit value at entry+78+2k and 64 at
        /// entry+23+k, clears bytes 19 and 20, and refreshes entry+136. With k = 2, these are +46 =
        /// 2, halfword +82 = 127 and +25 = 64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsContResetAll(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32((uint)(c.SP + 24), (uint)c.S2);
            // S2 and S1 hold the sign-extended first and second arguments, and V0 = S2 times 4 is
            // the pointer table offset.
            c.S2 = c.A0 << 16;
            c.S2 = (uint)((int)c.S2 >> 16);
            c.V0 = c.S2 << 2;
            mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            // S0 becomes 43 times the second argument here and 172 times after the later shift by
            // 2, before the table pointer is added.
            c.S0 = c.S1 << 1;
            c.S0 = c.S0 + c.S1;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 - c.S1;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 - c.S1;
            mem.WriteU32((uint)(c.SP + 28), (uint)c.RA);
            c.At = 2148073472;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32((uint)(c.At + 31900));
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 + c.V0;
            c.RA = 2147607756;
            // These two calls receive A0 and A1 as the caller passed them, not the sign-extended
            // copies. Byte 18 is read only after they return.
            SsUtReverbOff(c, m);
            c.RA = 2147607764;
            SpuVmDamperOff(c, m);
            c.A0 = c.S2;
            c.A1 = c.S1;
            c.V0 = mem.ReadU8((uint)(c.S0 + 18));
            c.V1 = mem.ReadU8((uint)(c.S0 + 18));
            c.V0 = c.S0 + c.V0;
            mem.WriteU8((uint)(c.V0 + 44), (byte)c.V1);
            c.V0 = mem.ReadU8((uint)(c.S0 + 18));
            c.V1 = 127;
            // Clearing bytes 19 and 20 undoes the values _SsContRpn1 and _SsContRpn2 store there.
            mem.WriteU8((uint)(c.S0 + 19), (byte)0);
            mem.WriteU8((uint)(c.S0 + 20), (byte)0);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.S0;
            mem.WriteU16((uint)(c.V0 + 78), (ushort)c.V1);
            c.V0 = mem.ReadU8((uint)(c.S0 + 18));
            c.V1 = 64;
            c.V0 = c.S0 + c.V0;
            mem.WriteU8((uint)(c.V0 + 23), (byte)c.V1);
            c.RA = 2147607836;
            _SsReadDeltaValue(c, m);
            mem.WriteU32((uint)(c.S0 + 136), (uint)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 28));
            c.S2 = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// When byte 39 is 1 and byte 16 is 0, stores the third argument at byte 40 and sets byte
        /// 16 to 1. Otherwise, unless byte 22 is 30 or 20, it stores the argument at byte 21 and
        /// increments byte 42. A handler from the pointer table is called only when byte 22 equals
        /// 40.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsContNrpn1(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
            // The raw first and second arguments stay in S1 and S2 for the handler call and
            // _SsReadDeltaValue.
            c.S1 = c.A0;
            mem.WriteU32((uint)(c.SP + 24), (uint)c.S2);
            c.S2 = c.A1;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 14);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.A1;
            mem.WriteU32((uint)(c.SP + 28), (uint)c.RA);
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.At = 2148073472;
            c.At = c.At + c.A0;
            c.V1 = mem.ReadU32((uint)(c.At + 31900));
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.V1;
            // The arm path needs byte 39 equal to 1 and byte 16 equal to 0. If either test fails,
            // control falls through to the byte 22 tests.
            c.V1 = mem.ReadU8((uint)(c.S0 + 39));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU8((uint)(c.S0 + 16));
                if (c.V0 == 0) {
                    c.V0 = 1;
                    mem.WriteU8((uint)(c.S0 + 40), (byte)c.A2);
                    mem.WriteU8((uint)(c.S0 + 16), (byte)c.V0);
                    goto L0;
                }
            }
            // Byte 22 values 30 and 20 skip the store. V0 is 40 at the final compare in every
            // path, so the handler test is always byte 22 against 40.
            c.V1 = mem.ReadU8((uint)(c.S0 + 22));
            c.V0 = 30;
            if (c.V1 == c.V0) {
                c.V0 = 20;
                goto L1;
            }
            c.V0 = 20;
            if (c.V1 == c.V0) {
                c.V0 = 40;
                goto L2;
            }
            c.V0 = 40;
            c.V0 = mem.ReadU8((uint)(c.S0 + 42));
            mem.WriteU8((uint)(c.S0 + 21), (byte)c.A2);
            // Byte 42 is written back as a byte, so a count of 255 wraps to 0.
            c.V0 = c.V0 + 1;
            mem.WriteU8((uint)(c.S0 + 42), (byte)c.V0);
            L0:
            c.V1 = mem.ReadU8((uint)(c.S0 + 22));
            L1:
            c.V0 = 40;
            L2:
            if (c.V1 != c.V0) {
                c.A0 = c.S1 << 16;
            } else {
                c.A0 = c.S1 << 16;
                c.V0 = c.S1 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                // The handler table at base+32668 has 64-byte rows of 4-byte pointers, with the
                // row from the first argument and the column from the second. Arguments 2 and 3
                // read the word at base+32668+128+12.
                c.V0 = 2148073472;
                c.V0 = c.V0 + 32668;
                c.V1 = c.A0 << 6;
                c.V1 = c.V1 + c.V0;
                c.V0 = c.S2 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.A1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32((uint)c.V0);
                // A zero slot means no call. Otherwise Dispatcher.Call runs the stored address
                // with the sign-extended arguments in A0 and A1 and the low byte of the third in
                // A2.
                if (c.V0 != 0) {
                    c.A2 = c.A2 & 255;
                    c.RA = 2147608120;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.A0 = c.S1 << 16;
            }
            // Both paths end with the delta refresh of entry+136.
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S2 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2147608140;
            _SsReadDeltaValue(c, m);
            mem.WriteU32((uint)(c.S0 + 136), (uint)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 28));
            c.S2 = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Acts on the low byte of the third argument. For 20 it stores the byte at +22, sets byte
        /// 39 to 1 and copies the word at +4 to +12; byte 39 = 1 lets _SsContNrpn1 arm byte 40. For
        /// 30 it counts byte 40 down, and any other value is stored at +22 and increments byte 42.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsContNrpn2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A3 = c.A0;
            c.T0 = c.A1;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V1 = c.A0 << 2;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.A1;
            mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.At = 2148073472;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU32((uint)(c.At + 31900));
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.V1;
            // Only the low byte is compared, so 276 (0x114) acts like 20.
            c.V1 = c.A2 & 255;
            c.V0 = 20;
            if (c.V1 == c.V0) {
                c.V0 = 30;
            } else {
                c.V0 = 30;
                if (c.V1 == c.V0) {
                    goto L0;
                } else {
                    c.A0 = c.A3 << 16;
                }
                goto L1;
            }
            c.V0 = 1;
            mem.WriteU8((uint)(c.S0 + 22), (byte)c.A2);
            mem.WriteU8((uint)(c.S0 + 39), (byte)c.V0);
            c.RA = 2147608304;
            _SsReadDeltaValue(c, m);
            // The word at +4 is read after _SsReadDeltaValue returns and saved at +12, where the
            // 30 branch copies it back from.
            c.V1 = mem.ReadU32((uint)(c.S0 + 4));
            mem.WriteU32((uint)(c.S0 + 136), (uint)c.V0);
            mem.WriteU32((uint)(c.S0 + 12), (uint)c.V1);
            goto L3;
            // With byte 40 equal to zero, the argument goes to +22, byte 16 is cleared, and +136
            // is refreshed through L2.
            L0:
            c.V0 = mem.ReadU8((uint)(c.S0 + 40));
            if (c.V0 != 0) {
                mem.WriteU8((uint)(c.S0 + 22), (byte)c.A2);
                // Values 1 to 126 are decremented. From 3 it becomes 2: +136 gets the delta result
                // and +12 is copied to +4. From 1 it becomes 0: +136 is still updated and byte 16
                // is cleared, which lets _SsContNrpn1 arm again.
                c.V0 = (uint)(c.V0 < 127 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU8((uint)(c.S0 + 40));
                    c.V0 = c.V0 - 1;
                    mem.WriteU8((uint)(c.S0 + 40), (byte)c.V0);
                    c.RA = 2147608376;
                    _SsReadDeltaValue(c, m);
                    c.V1 = mem.ReadU8((uint)(c.S0 + 40));
                    if (c.V1 != 0) {
                        mem.WriteU32((uint)(c.S0 + 136), (uint)c.V0);
                        c.V0 = mem.ReadU32((uint)(c.S0 + 12));
                        mem.WriteU32((uint)(c.S0 + 4), (uint)c.V0);
                    } else {
                        mem.WriteU32((uint)(c.S0 + 136), (uint)c.V0);
                        mem.WriteU8((uint)(c.S0 + 16), (byte)0);
                    }
                    goto L3;
                }
                // For 127 to 255, byte 40 is left as is. _SsReadDeltaValue is still called, but
                // entry+136 is set to 0 rather than its result, and +12 is copied to +4.
                c.RA = 2147608420;
                _SsReadDeltaValue(c, m);
                c.V0 = mem.ReadU32((uint)(c.S0 + 12));
                mem.WriteU32((uint)(c.S0 + 136), (uint)0);
                mem.WriteU32((uint)(c.S0 + 4), (uint)c.V0);
                goto L3;
            }
            mem.WriteU8((uint)(c.S0 + 22), (byte)c.A2);
            mem.WriteU8((uint)(c.S0 + 16), (byte)0);
            goto L2;
            // For any other value, A0 and A1 become the sign-extended arguments, byte 22 takes the
            // argument and byte 42 is incremented with 8-bit wrap.
            L1:
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.T0 << 16;
            c.V0 = mem.ReadU8((uint)(c.S0 + 42));
            c.A1 = (uint)((int)c.A1 >> 16);
            mem.WriteU8((uint)(c.S0 + 22), (byte)c.A2);
            c.V0 = c.V0 + 1;
            mem.WriteU8((uint)(c.S0 + 42), (byte)c.V0);
            L2:
            c.RA = 2147608472;
            _SsReadDeltaValue(c, m);
            mem.WriteU32((uint)(c.S0 + 136), (uint)c.V0);
            L3:
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Stores the low byte of the third argument at entry byte 19, increments the byte counter
        /// at +41 (255 wraps to 0) and refreshes entry+136.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsContRpn1(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 2;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            // S0 becomes 43 times the second argument, and 172 times after the shift by 2, before
            // the table pointer is added.
            c.S0 = c.A1 << 1;
            c.S0 = c.S0 + c.A1;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 - c.A1;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 - c.A1;
            mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
            c.At = 2148073472;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32((uint)(c.At + 31900));
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 + c.V0;
            c.V0 = mem.ReadU8((uint)(c.S0 + 41));
            mem.WriteU8((uint)(c.S0 + 19), (byte)c.A2);
            c.V0 = c.V0 + 1;
            mem.WriteU8((uint)(c.S0 + 41), (byte)c.V0);
            c.RA = 2147608592;
            _SsReadDeltaValue(c, m);
            mem.WriteU32((uint)(c.S0 + 136), (uint)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Same as _SsContRpn1 except that the argument goes to byte 20. Both share the counter at
        /// +41, so one call of each advances it by 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsContRpn2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 2;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = c.A1 << 1;
            c.S0 = c.S0 + c.A1;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 - c.A1;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 - c.A1;
            mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
            c.At = 2148073472;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32((uint)(c.At + 31900));
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 + c.V0;
            // The counter byte at +41 is read before the store to byte 20 and written back one
            // higher.
            c.V0 = mem.ReadU8((uint)(c.S0 + 41));
            mem.WriteU8((uint)(c.S0 + 20), (byte)c.A2);
            c.V0 = c.V0 + 1;
            mem.WriteU8((uint)(c.S0 + 41), (byte)c.V0);
            c.RA = 2147608712;
            _SsReadDeltaValue(c, m);
            mem.WriteU32((uint)(c.S0 + 136), (uint)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
        }
    }
}
