/*
 * Holds three per-frame entity routines, each taking an entity record pointer in A0 and branching
 * on the halfword step counter at offset 44, plus a helper that copies halfword rows into an array
 * reached through a global pointer. func_801A16E4 gets an index from a global function pointer and
 * fills two linked 52-byte records. On each later frame it moves those records with the entity and
 * fades two byte groups, and it destroys the entity once one byte drops below 9. func_801A1A6C
 * checks two sums of global halfwords against ranges from an 8-byte table row; when both are
 * inside, it decays or flags a global word. func_801A1BE8 runs behind a pre-hook and uses a jump
 * table of handlers that call func_801A1B7C, move offset 6 and advance the step. All of them pass
 * values through the shared CpuContext registers and restore the saved S registers and SP before
 * returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo3 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A16E4(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // Reserves a 32-byte frame and saves S0, S1, S2 and RA, which L_Return restores in
            // reverse order; both the destroy path and the update path leave through there.
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 28, c.RA);
            memory.WriteU32(c.SP + 24, c.S2);
            memory.WriteU32(c.SP + 20, c.S1);
            // Offset 44 is the step. A value of 0 runs the setup below, and 1 first lowers the
            // word at offset 132. Any other value goes straight to the per-frame update with A2
            // cleared as the record counter. This method never writes offset 44 itself.
            c.V1 = memory.ReadU16(c.S0 + 44);
            // S2 is the base of a global block. Its halfword at +14 is the same one read directly
            // at 0x80070000+12434, and it is added to offset 6 to form the sum kept at offset 130.
            c.S2 = 0x80070000;
            c.S2 = c.S2 + 12420;
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.A2 = 0;
                    goto L_State1;
                }
                c.A2 = 0;
                goto L_Update;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1416;
            c.RA = 0x801A1730;
            BO3_InitializeEntity(c, m);
            c.A0 = 4;
            c.V0 = 0x80040000;
            // Calls through a function pointer stored in a global word, with A0=4 and A1=2. The
            // low 16 bits of the result, sign-extended, become S1, the record index saved at
            // offset 100.
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = 2;
            c.RA = 0x801A1748;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(int)c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // A result of -1 leaves this block without the closing jump to L_ResetIndex, so
            // control falls into L_Destroy and the entity is removed during setup.
            if (c.S1 == c.V0) {
                c.A0 = 0x800000;
            } else {
                c.A0 = 0x800000;
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 2);
                c.V1 = memory.ReadU32(c.S0 + 52);
                memory.WriteU32(c.S0 + 100, c.S1);
                // Turns offset 2 into (value - 120) >> 4, an arithmetic shift that floors, then
                // clamps the result to -8..8 in A2. Example: 0 gives -120>>4 = -8, 330 gives
                // 210>>4 = 13 clamped to 8, and 250 gives 8 unchanged.
                c.V0 = c.V0 - 120;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.A2 = c.V0;
                // Sets bit 0x800000 in the word at offset 52. Both branches store it, and only the
                // below-range branch also replaces A2 with -8.
                c.V1 = c.V1 | c.A0;
                c.V0 = (int)c.V0 < -8 ? 1u : 0u;
                if (c.V0 == 0) {
                    memory.WriteU32(c.S0 + 52, c.V1);
                } else {
                    memory.WriteU32(c.S0 + 52, c.V1);
                    c.A2 = 0xFFFFFFF8;
                }
                c.V0 = (uint)(int)c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 9 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A2 = 8;
                }
                // When bit 0x8000 of offset 48 is clear, a second global function pointer is
                // called with 1987, 127 and the clamped value sign-extended; when the bit is set,
                // the call is skipped. Both branches leave S1*2 in V0 for the address math that
                // follows.
                c.V0 = memory.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 0x8000;
                if (c.V0 != 0) {
                    c.V0 = c.S1 << 1;
                } else {
                    c.V0 = c.S1 << 1;
                    c.A0 = 1987;
                    c.A1 = 127;
                    c.A2 = (uint)(int)c.A2 << 16;
                    c.V0 = 0x80040000;
                    c.V0 = memory.ReadU32(c.V0 - 14248);
                    c.A2 = (uint)((int)c.A2 >> 16);
                    c.RA = 0x801A17D4;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.S1 << 1;
                }
                // Computes 52*S1 with shifts: ((2*S1 + S1) * 4 + S1) * 4. Example: S1=3 gives
                // ((6+3)*4+3)*4 = 156, so A1 points at the fourth 52-byte record after 0x80086FEC.
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A1 = c.V0 + c.V1;
                c.A2 = 0;
                c.T5 = 30;
                c.T4 = 96;
                c.T3 = 124;
                c.A3 = 255;
                c.V1 = 128;
                c.T2 = 119;
                // T1 and A0 are offset 2 minus 9 and plus 9, the two edge values written into each
                // record; T0 is offset 6.
                c.A0 = memory.ReadU16(c.S0 + 2);
                c.T0 = memory.ReadU16(c.S0 + 6);
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU16(c.V0 + 12434);
                c.T1 = c.A0 - 9;
                c.A0 = c.A0 + 9;
                c.V0 = c.T0 + c.V0;
                // Offset 130 records offset 6 plus the global halfword, and the update measures
                // how far that sum has moved since this store.
                memory.WriteU16(c.S0 + 130, (ushort)c.V0);
                c.V0 = 354;
                // Fills two records: the first at A1, and the second reached through the link word
                // at the start of the first. Both get the same edges, the offset-6 value at +34
                // and +46, bytes of 255 at +4..6 and +16..18, and bytes of 128 at +28..30 and
                // +40..42.
                while (true) {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.A1 + 14, (ushort)c.V0);
                    c.V0 = 26;
                    memory.WriteU8(c.A1 + 36, (byte)0);
                    memory.WriteU8(c.A1 + 12, (byte)0);
                    memory.WriteU8(c.A1 + 48, (byte)c.T5);
                    memory.WriteU8(c.A1 + 24, (byte)c.T5);
                    memory.WriteU8(c.A1 + 25, (byte)c.T4);
                    memory.WriteU8(c.A1 + 13, (byte)c.T4);
                    memory.WriteU8(c.A1 + 49, (byte)c.T3);
                    memory.WriteU8(c.A1 + 37, (byte)c.T3);
                    memory.WriteU16(c.A1 + 46, (ushort)c.T0);
                    memory.WriteU16(c.A1 + 34, (ushort)c.T0);
                    memory.WriteU16(c.A1 + 8, (ushort)c.T1);
                    memory.WriteU16(c.A1 + 32, (ushort)c.T1);
                    memory.WriteU16(c.A1 + 20, (ushort)c.A0);
                    memory.WriteU16(c.A1 + 44, (ushort)c.A0);
                    memory.WriteU8(c.A1 + 18, (byte)c.A3);
                    memory.WriteU8(c.A1 + 17, (byte)c.A3);
                    memory.WriteU8(c.A1 + 16, (byte)c.A3);
                    memory.WriteU8(c.A1 + 6, (byte)c.A3);
                    memory.WriteU8(c.A1 + 5, (byte)c.A3);
                    memory.WriteU8(c.A1 + 4, (byte)c.A3);
                    memory.WriteU8(c.A1 + 42, (byte)c.V1);
                    memory.WriteU8(c.A1 + 41, (byte)c.V1);
                    memory.WriteU8(c.A1 + 40, (byte)c.V1);
                    memory.WriteU8(c.A1 + 30, (byte)c.V1);
                    memory.WriteU8(c.A1 + 29, (byte)c.V1);
                    memory.WriteU8(c.A1 + 28, (byte)c.V1);
                    memory.WriteU16(c.A1 + 26, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 36);
                    memory.WriteU16(c.A1 + 50, (ushort)c.T2);
                    c.V0 = c.V0 + 2;
                    // The first record keeps 354 at +14 and offset 36 plus 2 at +38; the second is
                    // rewritten to 353 and offset 36 plus 4.
                    if (c.A2 == 0) {
                        memory.WriteU16(c.A1 + 38, (ushort)c.V0);
                    } else {
                        memory.WriteU16(c.A1 + 38, (ushort)c.V0);
                        c.V0 = 353;
                        memory.WriteU16(c.A1 + 14, (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.S0 + 36);
                        memory.WriteU16(c.A1 + 50, (ushort)c.T2);
                        c.V0 = c.V0 + 4;
                        memory.WriteU16(c.A1 + 38, (ushort)c.V0);
                    }
                    // Follows the link word at record offset 0. This load has to come after the
                    // writes, because until then A1 still addresses the record being filled.
                    c.A1 = memory.ReadU32(c.A1);
                    c.A2 = c.A2 + 1;
                    c.V0 = (int)c.A2 < 2 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 354;
                }
                c.V0 = 354;
                c.RA = 0x801A18F0;
                // Offset 134 becomes a halfword from a table indexed by the low byte of offset 48,
                // plus 12, plus the low bit of rand, so it varies by 0 or 1 between spawns. Setup
                // then jumps into the update, so the records are moved and faded on the same
                // frame.
                SoTN_main.rand(c, m);
                c.V1 = memory.ReadU8(c.S0 + 48);
                c.V0 = c.V0 & 1;
                c.V1 = (uint)(int)c.V1 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V1 = memory.ReadU16(c.At + 3232);
                c.V0 = c.V0 + 12;
                c.V1 = c.V1 + c.V0;
                memory.WriteU16(c.S0 + 134, (ushort)c.V1);
                goto L_ResetIndex;
            }
        // Reached from setup when the index call returns -1, and from the update when a fading
        // byte drops below 9.
        L_Destroy:
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801A1920;
            DestroyEntity_bo3(c, m);
            goto L_Return;
        L_State1:
            c.V0 = memory.ReadU32(c.S0 + 132);
            c.V0 = c.V0 - 16384;
            memory.WriteU32(c.S0 + 132, c.V0);
        L_ResetIndex:
            c.A2 = 0;
        L_Update:
            c.V1 = memory.ReadU32(c.S0 + 100);
            c.A0 = memory.ReadU16(c.S0 + 2);
            c.V0 = (uint)(int)c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            // Offset 6 grows by a global halfword each frame. T0 is the old sum at offset 130
            // minus the new offset 6 minus the current global at S2+14, so subtracting T0 adds how
            // far the sum moved. Example: old sum 100, with offset 6 rising by 2 and the global
            // unchanged, gives T0 = -2, so +34 gains 2.
            c.V1 = memory.ReadU16(c.S0 + 6);
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU16(c.V0 + 10352);
            c.T1 = c.A0 - 9;
            c.V1 = c.V1 + c.V0;
            c.V0 = memory.ReadU16(c.S0 + 130);
            c.A3 = c.A0 + 9;
            memory.WriteU16(c.S0 + 6, (ushort)c.V1);
            c.A0 = memory.ReadU16(c.S2 + 14);
            c.V0 = c.V0 - c.V1;
            c.T0 = c.V0 - c.A0;
            do {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.A1 + 34);
                c.V1 = memory.ReadU16(c.A1 + 46);
                c.V0 = c.V0 - c.T0;
                memory.WriteU16(c.A1 + 34, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.A1 + 34);
                c.V1 = c.V1 - c.T0;
                memory.WriteU16(c.A1 + 46, (ushort)c.V1);
                // +10 and +22 are the moved +34 and +46 values minus offset 134, so they follow
                // those values at a fixed distance.
                c.V1 = memory.ReadU16(c.S0 + 134);
                c.V0 = c.V0 - c.V1;
                memory.WriteU16(c.A1 + 10, (ushort)c.V0);
                c.A0 = memory.ReadU16(c.S0 + 134);
                c.V0 = memory.ReadU8(c.A1 + 18);
                c.V1 = memory.ReadU8(c.A1 + 42);
                memory.WriteU16(c.A1 + 8, (ushort)c.T1);
                memory.WriteU16(c.A1 + 32, (ushort)c.T1);
                memory.WriteU16(c.A1 + 20, (ushort)c.A3);
                memory.WriteU16(c.A1 + 44, (ushort)c.A3);
                // Adding 248 or 252 to a byte subtracts 8 or 4 modulo 256. The +4 group goes from
                // 255 to 247, 239 and so on, and after the 31st update it is 7, below 9. By then
                // the +28 group has fallen from 128 to 4, so neither group wraps.
                c.V0 = c.V0 + 248;
                memory.WriteU8(c.A1 + 18, (byte)c.V0);
                memory.WriteU8(c.A1 + 17, (byte)c.V0);
                memory.WriteU8(c.A1 + 16, (byte)c.V0);
                memory.WriteU8(c.A1 + 6, (byte)c.V0);
                memory.WriteU8(c.A1 + 5, (byte)c.V0);
                memory.WriteU8(c.A1 + 4, (byte)c.V0);
                c.V0 = memory.ReadU16(c.A1 + 46);
                c.V1 = c.V1 + 252;
                memory.WriteU8(c.A1 + 42, (byte)c.V1);
                memory.WriteU8(c.A1 + 41, (byte)c.V1);
                memory.WriteU8(c.A1 + 40, (byte)c.V1);
                memory.WriteU8(c.A1 + 30, (byte)c.V1);
                memory.WriteU8(c.A1 + 29, (byte)c.V1);
                memory.WriteU8(c.A1 + 28, (byte)c.V1);
                c.V1 = memory.ReadU8(c.A1 + 4);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 < 9 ? 1u : 0u;
                // The check follows each record's write. Because both records start equal, it
                // trips on the first record, and the second is then left unchanged on that pass.
                if (c.V1 != 0) {
                    memory.WriteU16(c.A1 + 22, (ushort)c.V0);
                    goto L_Destroy;
                }
                memory.WriteU16(c.A1 + 22, (ushort)c.V0);
                c.A1 = memory.ReadU32(c.A1);
                c.A2 = c.A2 + 1;
                c.V0 = (int)c.A2 < 2 ? 1u : 0u;
            } while (c.V0 != 0);
            // Stores the new sum, so that the next frame's T0 measures only that frame's movement.
            c.V0 = memory.ReadU16(c.S0 + 6);
            c.V1 = memory.ReadU16(c.S2 + 14);
            c.V0 = c.V0 + c.V1;
            memory.WriteU16(c.S0 + 130, (ushort)c.V0);
        L_Return:
            c.RA = memory.ReadU32(c.SP + 28);
            c.S2 = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Runs setup once when offset 44 is 0, clearing offset 84. On every frame it then tests
        /// whether two global sums fall inside ranges from a row chosen by offset 48; it never
        /// changes offset 44.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1A6C(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // Saves S0 and RA in a 24-byte frame, so S0 keeps the entity pointer across the
            // initialization call.
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 44);
            if (c.V0 == 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1380;
                c.RA = 0x801A1A9C;
                BO3_InitializeEntity(c, m);
                memory.WriteU16(c.S0 + 84, (ushort)0);
            }
            // The row is at 0x80180CAC + offset48*8 and holds four halfwords: the first start, the
            // first length, the second start and the second length.
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 3244;
            c.V0 = memory.ReadU16(c.S0 + 48);
            c.A0 = 0x80070000;
            c.A0 = memory.ReadU16(c.A0 + 12430);
            c.V0 = (uint)(int)c.V0 << 3;
            c.A2 = c.V0 + c.V1;
            c.A1 = memory.ReadU16(c.A2);
            c.A2 = c.A2 + 2;
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU16(c.V0 + 13274);
            c.V1 = (uint)(short)memory.ReadU16(c.A2);
            // Tests 0 <= sum - start <= length with one compare. Masking the difference to 16 bits
            // turns a negative difference into 32768 or more, above any signed length. Example:
            // start 100, length 50: a sum of 120 gives 20, inside; a sum of 90 gives 65526,
            // outside.
            c.V0 = c.V0 + c.A0;
            c.A0 = c.V0 - c.A1;
            c.V0 = c.A0 & 0xFFFF;
            c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V1 != 0) {
                c.A2 = c.A2 + 2;
            } else {
                c.A2 = c.A2 + 2;
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU16(c.V0 + 13278);
                c.V1 = 0x80070000;
                c.V1 = memory.ReadU16(c.V1 + 12434);
                c.A0 = memory.ReadU16(c.A2);
                c.V0 = c.V0 + c.V1;
                c.A0 = c.V0 - c.A0;
                c.V0 = (uint)(short)memory.ReadU16(c.A2 + 2);
                c.V1 = c.A0 & 0xFFFF;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 == 0) {
                    // Only inside both ranges is the global word at 0x800733E4 read. A positive
                    // value sets the byte at 0x80073421 to 1, zero does nothing, and a negative
                    // value is scaled toward zero.
                    c.V1 = 0x80070000;
                    c.V1 = memory.ReadU32(c.V1 + 13284);
                    if ((int)c.V1 >= 0) {
                        c.V0 = (uint)(int)c.V1 << 3;
                    } else {
                        // A negative value is multiplied by 7 (as x*8 - x), then divided by 8 with
                        // truncation toward zero, because adding 7 before the arithmetic shift
                        // turns the floor into truncation. Example: -100 becomes -700, then -693
                        // >> 3 = -87; -1 becomes -7, then 0.
                        c.V0 = (uint)(int)c.V1 << 3;
                        c.V0 = c.V0 - c.V1;
                        c.At = 0x80070000;
                        memory.WriteU32(c.At + 13284, c.V0);
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.At = 0x80070000;
                        memory.WriteU32(c.At + 13284, c.V0);
                        goto L_Return;
                    }
                    if ((int)c.V1 <= 0) {
                        c.V0 = 1;
                    } else {
                        c.V0 = 1;
                        c.At = 0x80070000;
                        memory.WriteU8(c.At + 13345, (byte)c.V0);
                    }
                }
            }
        L_Return:
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Copies the four halfwords of the 8-byte row at 0x80180CD8 + A1*8 into a halfword array
        /// reached through the global pointer at 0x80073084. The first element index is a table
        /// halfword chosen by A1 rounded down to even, and each step adds the global halfword at
        /// +32 times 16. Example: A1=2 and A1=3 share table slot 1 but copy rows 2 and 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1B7C(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // A leaf routine with no frame; T0 is the same global base that func_801A16E4 keeps in
            // S2.
            c.T0 = 0x80070000;
            c.T0 = c.T0 + 12420;
            c.V0 = (uint)((int)c.A1 >> 1);
            c.V0 = (uint)(int)c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A3 = memory.ReadU16(c.At + 3268);
            c.A1 = (uint)(int)c.A1 << 3;
            c.V0 = 0x80180000;
            c.V0 = c.V0 + 3288;
            c.A1 = c.A1 + c.V0;
            c.A2 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = memory.ReadU16(c.A1);
                // Shifting left 16 and then arithmetically right 15 sign-extends the low 16 bits
                // of the element index and doubles it into a byte offset.
                c.V0 = (uint)(int)c.A3 << 16;
                c.V1 = memory.ReadU32(c.T0);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = memory.ReadU16(c.T0 + 32);
                c.A2 = c.A2 + 1;
                c.V0 = (uint)(int)c.V0 << 4;
                c.A3 = c.A3 + c.V0;
                c.V0 = (int)c.A2 < 4 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.A1 + 2;
            }
            c.A1 = c.A1 + 2;
        }

        /// <summary>
        /// Runs a pre-hook first and skips the body when the hook returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1BE8(CpuContext c, IMemory m) {
            if (!PreHook.Run(FunctionFixes.ScyllaDoorFix, c, m))
                return;
            func_801A1BE8_Impl(c, m);
        }

        /// <summary>
        /// Entity state machine: offset 48 (p) selects the rows and a bit of a global mask, and
        /// offset 44 selects the handler through a table of code addresses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1BE8_Impl(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 1;
            memory.WriteU32(c.SP + 28, c.RA);
            memory.WriteU32(c.SP + 24, c.S2);
            memory.WriteU32(c.SP + 20, c.S1);
            // S1 is bit p of the halfword mask at 0x80180C66, and the handlers branch on whether
            // that bit is set. Example: p=2 tests 0x0004.
            c.S2 = memory.ReadU16(c.S0 + 48);
            c.V1 = 0x80180000;
            c.V1 = memory.ReadU16(c.V1 + 3174);
            c.V0 = (uint)(int)c.V0 << ((int)c.S2);
            c.S1 = c.V1 & c.V0;
            c.V1 = memory.ReadU16(c.S0 + 44);
            // Steps of 7 or more run no handler and go straight to the restore. Smaller steps read
            // a code address at index step*4 and jump to the matching label. An address not listed
            // is called through the dispatcher, and this method returns right after that call,
            // skipping the restore.
            c.V0 = c.V1 < 7 ? 1u : 0u;
            if (c.V0 == 0) {
                c.S2 = (uint)(int)c.S2 << 1;
            } else {
                // S2 becomes 2p, and the handlers pass either 2p or 2p+1 as the row to
                // func_801A1B7C.
                c.S2 = (uint)(int)c.S2 << 1;
                c.V0 = (uint)(int)c.V1 << 2;
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At - 13812);
                switch (c.V0) {
                    case 0x801A1C48: // L_801A1C48
                        goto L_801A1C48;
                    case 0x801A1CBC: // L_801A1CBC
                        goto L_801A1CBC;
                    case 0x801A1CD0: // L_801A1CD0
                        goto L_801A1CD0;
                    case 0x801A1DA0: // L_801A1DA0
                        goto L_801A1DA0;
                    case 0x801A1DF4: // L_801A1DF4
                        goto L_801A1DF4;
                    case 0x801A1E20: // L_801A1E20
                        goto L_801A1E20;
                    case 0x801A1EC8: // L_801A1EC8
                        goto L_801A1EC8;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            L_801A1C48:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1416;
                c.RA = 0x801A1C58;
                BO3_InitializeEntity(c, m);
                c.V0 = 0xFFFF8001;
                memory.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 37;
                c.A1 = (uint)((int)c.S2 & 0xFFFF);
                memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = (uint)(int)c.A1 >> 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = memory.ReadU8(c.At + 3280);
                c.V0 = 158;
                memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                if (c.S1 == 0) {
                    memory.WriteU16(c.S0 + 20, (ushort)c.V1);
                } else {
                    memory.WriteU16(c.S0 + 20, (ushort)c.V1);
                    c.A0 = c.S0;
                    c.A1 = ((uint)c.A1 + 1);
                    c.RA = 0x801A1C98;
                    func_801A1B7C(c, m);
                    c.V0 = 4;
                    goto L_StoreState;
                }
                c.A0 = c.S0;
                c.RA = 0x801A1CA8;
                func_801A1B7C(c, m);
                c.V0 = memory.ReadU16(c.S0 + 6);
                c.V0 = c.V0 - 64;
                memory.WriteU16(c.S0 + 6, (ushort)c.V0);
                goto L_801A1EC8;
            // Waits until the mask bit is set, then stores 0x40000 in the word at offset 12 and
            // advances the step.
            L_801A1CBC:
                if (c.S1 == 0) {
                    c.V1 = 262144;
                    goto L_801A1EC8;
                }
                c.V1 = 262144;
                c.V0 = memory.ReadU16(c.S0 + 44);
                memory.WriteU32(c.S0 + 12, c.V1);
                goto L_NextState;
            L_801A1CD0:
                c.V0 = memory.ReadU16(c.S0 + 20);
                if (c.V0 != 0) {
                    c.V0 = memory.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 8;
                } else {
                    c.V0 = memory.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 8;
                }
                memory.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.A0 = c.S0;
                c.A1 = 16;
                c.A2 = 32;
                c.A3 = 11;
                c.RA = 0x801A1D10;
                BO3_GetPlayerCollisionWith(c, m);
                c.V0 = memory.ReadU16(c.S0 + 20);
                if (c.V0 != 0) {
                    c.V0 = memory.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 8;
                } else {
                    c.V0 = memory.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 8;
                }
                memory.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.RA = 0x801A1D40;
                func_801A9ED0(c, m);
                // Returns while offset 6 plus the global halfword at 0x80073092, taken as signed
                // 16 bits, is below 128. Once it reaches 128, the handler calls the same global
                // function pointer used in func_801A16E4 with 1621, 127 and -6, writes row 2p+1,
                // stores 0xFFFF0000 at offset 12 and advances the step.
                c.V0 = memory.ReadU16(c.S0 + 6);
                c.V1 = 0x80070000;
                c.V1 = memory.ReadU16(c.V1 + 12434);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 128 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = (uint)(int)1621;
                    goto L_801A1EC8;
                }
                c.A0 = (uint)(int)1621;
                c.A1 = (uint)(int)127;
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 14248);
                c.A2 = 0xFFFFFFFA;
                c.RA = 0x801A1D80;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S0;
                c.A1 = (uint)((int)c.S2 & 0xFFFF);
                c.A1 = c.A1 + 1;
                c.RA = 0x801A1D90;
                func_801A1B7C(c, m);
                c.V0 = memory.ReadU16(c.S0 + 44);
                c.V1 = 0xFFFF0000;
                memory.WriteU32(c.S0 + 12, c.V1);
                goto L_NextState;
            L_801A1DA0:
                c.V0 = memory.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + 8192;
                memory.WriteU32(c.S0 + 12, c.V0);
                c.RA = 0x801A1DB4;
                func_801A9ED0(c, m);
                c.V0 = memory.ReadU16(c.S0 + 6);
                c.A0 = 0x80070000;
                c.A0 = memory.ReadU16(c.A0 + 12434);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 128 ? 1u : 0u;
                // Once the signed sum reaches 128, it is pinned to exactly 128 by setting offset 6
                // to 128 minus the global value still held in A0, and the step advances.
                if (c.V0 != 0) {
                    c.V0 = (uint)(int)128;
                    goto L_801A1EC8;
                }
                c.V0 = (uint)(int)128;
                c.V1 = memory.ReadU16(c.S0 + 44);
                c.V0 = c.V0 - c.A0;
                memory.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V1 = c.V1 + 1;
                memory.WriteU16(c.S0 + 44, (ushort)c.V1);
                goto L_801A1EC8;
            L_801A1DF4:
                if (c.S1 != 0) {
                    c.A0 = c.S0;
                    goto L_801A1EC8;
                }
                c.A0 = c.S0;
                c.A1 = (uint)((int)c.S2 & 0xFFFF);
                c.V0 = memory.ReadU16(c.A0 + 44);
                c.V1 = 0xFFFF0000;
                memory.WriteU32(c.A0 + 12, c.V1);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.A0 + 44, (ushort)c.V0);
                c.RA = 0x801A1E18;
                func_801A1B7C(c, m);
                goto L_801A1EC8;
            L_801A1E20:
                c.V0 = memory.ReadU16(c.S0 + 20);
                if (c.V0 != 0) {
                    c.V0 = memory.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 8;
                } else {
                    c.V0 = memory.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 8;
                }
                memory.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.A0 = c.S0;
                c.A1 = 16;
                c.A2 = 32;
                c.A3 = 11;
                c.RA = 0x801A1E60;
                BO3_GetPlayerCollisionWith(c, m);
                c.V0 = memory.ReadU16(c.S0 + 20);
                if (c.V0 != 0) {
                    c.V0 = memory.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 8;
                } else {
                    c.V0 = memory.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 8;
                }
                memory.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.RA = 0x801A1E90;
                func_801A9ED0(c, m);
                c.V0 = memory.ReadU16(c.S0 + 6);
                c.V1 = 0x80070000;
                c.V1 = memory.ReadU16(c.V1 + 12434);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 65 ? 1u : 0u;
                if (c.V0 == 0) {
                    goto L_801A1EC8;
                }
                c.V0 = memory.ReadU16(c.S0 + 44);
            // Shared tail: V0 holds the step read just before the jump, so this stores step + 1.
            // The setup handler enters at L_StoreState with an explicit step instead.
            L_NextState:
                c.V0 = c.V0 + 1;
            L_StoreState:
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        // Restores the registers saved on entry and releases the 32-byte frame; every listed
        // handler and the path for steps of 7 or more end here.
        L_801A1EC8:
            c.RA = memory.ReadU32(c.SP + 28);
            c.S2 = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
