/*
 * Routines that work on the emulated MIPS register file in CpuContext and on PSMemory, taking
 * arguments in A0–A2 and leaving results in V0; each one that calls out saves S registers and RA
 * on a stack frame and restores them before returning. func_800FE3C4 and GetEquipProperties copy a
 * fixed-size record (20 and 52 bytes) from a table chosen by a caller index into a caller buffer,
 * then adjust fields of the copy using CheckEquipmentItemCount, rand and other globals.
 * HasEnoughMp, and the zero-index path of func_800FE3C4, compare a global counter with a cost and
 * subtract only when a flag argument is nonzero. AddHearts raises the word at 0x80097BA8, the same
 * counter func_800FE3C4 spends, up to the cap at 0x80097BAC. func_800FE8F0 sets a global word to
 * 64 only while it is zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_dra {
        /// <summary>
        /// Takes A0 as the destination buffer, A1 as a record index and A2 as a commit flag, kept
        /// in S0, S1 and S2 so they survive the calls below; the caller's S0–S2 and RA sit at
        /// SP+16..28 of a 32-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800FE3C4(CpuContext c, IMemory m) {
            PSMemory _mem = (PSMemory)m;
            c.SP = c.SP - 32;
            _mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            _mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            _mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A2;
            _mem.WriteU32(c.SP + 28, c.RA);
            // Index 0 takes the record index from the global word at 0x80097BFC instead and ends
            // in a cost check; any other index uses A1 and adjusts the value at offset 0 of the
            // copy.
            if (c.S1 == 0) {
                c.A0 = unchecked((uint)((int)(0U) + 0x4D));
                // Record address is 0x800A4A00 + 20 * index: V1 << 2 plus V1 gives 5 * V1, and the
                // second shift gives 20 * V1, so index 3 starts at 0x800A4A3C.
                c.V1 = unchecked(0x8009u << 16);
                c.V1 = _mem.ReadU32(c.V1 + 31740);
                c.V0 = unchecked(c.V1 << 2);
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = unchecked(c.V0 << 2);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                // Each ReadWordLeft/ReadWordRight pair at offsets +3 and +0 assembles one 32-bit
                // word the way MIPS lwl/lwr do, so the copy works whether or not the table entry
                // or the destination is word-aligned.
                c.V1 = _mem.ReadWordLeft(c.V1, c.At + 18947);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.V1 = _mem.ReadWordRight(c.V1, c.At + 18944);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.A2 = _mem.ReadWordLeft(c.A2, c.At + 18951);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.A2 = _mem.ReadWordRight(c.A2, c.At + 18948);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.A3 = _mem.ReadWordLeft(c.A3, c.At + 18955);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.A3 = _mem.ReadWordRight(c.A3, c.At + 18952);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.T0 = _mem.ReadWordLeft(c.T0, c.At + 18959);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.T0 = _mem.ReadWordRight(c.T0, c.At + 18956);
                _mem.WriteWordLeft(c.S0 + 3, c.V1);
                _mem.WriteWordRight(c.S0, c.V1);
                _mem.WriteWordLeft(c.S0 + 7, c.A2);
                _mem.WriteWordRight(c.S0 + 4, c.A2);
                _mem.WriteWordLeft(c.S0 + 11, c.A3);
                _mem.WriteWordRight(c.S0 + 8, c.A3);
                _mem.WriteWordLeft(c.S0 + 15, c.T0);
                _mem.WriteWordRight(c.S0 + 12, c.T0);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                // The fifth word reuses V1, which is free only after the first word has been
                // written, so it is read and stored after the first four.
                c.V1 = _mem.ReadWordLeft(c.V1, c.At + 18963);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.V1 = _mem.ReadWordRight(c.V1, c.At + 18960);
                _mem.WriteWordLeft(c.S0 + 19, c.V1);
                _mem.WriteWordRight(c.S0 + 16, c.V1);
                // Checks item 0x4D with A1 = 4; the V0 result, kept in A0, selects how the value
                // at offset 2 of the copy is reduced. RA is set first to the return address a MIPS
                // jal would leave.
                c.A1 = unchecked((uint)((int)(0U) + 0x4));
                c.RA = 0x800FE4B0u;
                CheckEquipmentItemCount(c, m);
                c.A0 = c.V0;
                c.V0 = unchecked((uint)((int)(0U) + 0x1));
                if (c.A0 == c.V0) {
                    // Result 1 halves the signed 16-bit value at offset 2, rounding toward zero:
                    // the sign bit is added before the arithmetic shift, so 15 becomes 7 and -15
                    // becomes -7.
                    c.V0 = _mem.ReadU16(c.S0 + 2);
                    c.V0 = unchecked(c.V0 << 16);
                    c.V1 = unchecked((uint)((int)c.V0 >> 16));
                    c.V0 = unchecked(c.V0 >> 31);
                    c.V1 = unchecked(c.V1 + c.V0);
                    c.V1 = unchecked((uint)((int)c.V1 >> 1));
                    _mem.WriteU16(c.S0 + 2, (ushort)c.V1);
                }
                // A0 still holds the call result, so after result 1 this test fails and the value
                // is not reduced twice.
                c.V0 = unchecked((uint)((int)(0U) + 0x2));
                if (c.A0 == c.V0) {
                    // Result 2 divides by three without a divide: HI of the product with
                    // 0x55555556 is floor(x / 3), and subtracting the sign bit turns that into
                    // truncation, so 10 gives 3 and -10 gives -4 + 1 = -3.
                    c.A0 = unchecked(0x5555u << 16);
                    c.V1 = _mem.ReadU16(c.S0 + 2);
                    c.A0 = unchecked(c.A0 | 0x5556);
                    c.V1 = unchecked(c.V1 << 16);
                    c.V0 = unchecked((uint)((int)c.V1 >> 16));
                    {
                        unchecked { long _product_0 = (long)((int)c.V0) * (long)((int)c.A0); c.LO = (uint)_product_0; c.HI = (uint)(_product_0 >> 32); }
                    }
                    c.V1 = unchecked((uint)((int)c.V1 >> 31));
                    c.V0 = c.HI;
                    c.V0 = unchecked(c.V0 - c.V1);
                    _mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                } else {
                    c.A0 = unchecked(0x5555u << 16);
                }
                // The cost is forced to at least 1, so a zero or negative value from the table or
                // from the reductions never makes the check free.
                c.V0 = unchecked((uint)(short)_mem.ReadU16(c.S0 + 2));
                if ((int)c.V0 > 0) {
                    c.V0 = unchecked((uint)((int)(0U) + 0x1));
                } else {
                    c.V0 = unchecked((uint)((int)(0U) + 0x1));
                    _mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                }
                // Compares the signed cost with the word at 0x80097BA8; when that word is smaller,
                // V0 is 0 and nothing is written.
                c.A0 = unchecked(0x8009u << 16);
                c.A0 = unchecked(c.A0 + 31656);
                c.V1 = unchecked((uint)(short)_mem.ReadU16(c.S0 + 2));
                c.A1 = _mem.ReadU32(c.A0 + 0);
                c.V0 = ((int)c.A1 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0) {
                    // The remainder is stored only when the A2 flag was nonzero, so a caller can
                    // test without spending; counter 20, cost 7 and a set flag leave 13.
                    c.V0 = unchecked(c.A1 - c.V1);
                    if (c.S2 != 0) {
                        _mem.WriteU32(c.A0 + 0, c.V0);
                    }
                    // On success V0 is reloaded with the record index read from 0x80097BFC, so the
                    // result is that index rather than a plain 1.
                    c.V0 = unchecked(0x8009u << 16);
                    c.V0 = _mem.ReadU32(c.V0 + 31740);
                } else {
                    c.V0 = unchecked((uint)((int)(0U) + 0x0));
                }
            } else {
                // The record at 0x800A4A00 + 20 * A1 is copied as in the other branch; A0–A2 serve
                // as scratch here because the arguments already live in S0–S2.
                c.V0 = unchecked(c.S1 << 2);
                c.V0 = unchecked(c.V0 + c.S1);
                c.V0 = unchecked(c.V0 << 2);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.V1 = _mem.ReadWordLeft(c.V1, c.At + 18947);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.V1 = _mem.ReadWordRight(c.V1, c.At + 18944);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.A0 = _mem.ReadWordLeft(c.A0, c.At + 18951);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.A0 = _mem.ReadWordRight(c.A0, c.At + 18948);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.A1 = _mem.ReadWordLeft(c.A1, c.At + 18955);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.A1 = _mem.ReadWordRight(c.A1, c.At + 18952);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.A2 = _mem.ReadWordLeft(c.A2, c.At + 18959);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.A2 = _mem.ReadWordRight(c.A2, c.At + 18956);
                _mem.WriteWordLeft(c.S0 + 3, c.V1);
                _mem.WriteWordRight(c.S0, c.V1);
                _mem.WriteWordLeft(c.S0 + 7, c.A0);
                _mem.WriteWordRight(c.S0 + 4, c.A0);
                _mem.WriteWordLeft(c.S0 + 11, c.A1);
                _mem.WriteWordRight(c.S0 + 8, c.A1);
                _mem.WriteWordLeft(c.S0 + 15, c.A2);
                _mem.WriteWordRight(c.S0 + 12, c.A2);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.V1 = _mem.ReadWordLeft(c.V1, c.At + 18963);
                c.At = unchecked(0x800Au << 16);
                c.At = unchecked(c.At + c.V0);
                c.V1 = _mem.ReadWordRight(c.V1, c.At + 18960);
                _mem.WriteWordLeft(c.S0 + 19, c.V1);
                _mem.WriteWordRight(c.S0 + 16, c.V1);
                // If the check for item 0x14 with A1 = 2 returns nonzero, 10 is added to the
                // 16-bit value at offset 0 of the copy.
                c.A0 = unchecked((uint)((int)(0U) + 0x14));
                c.A1 = unchecked((uint)((int)(0U) + 0x2));
                c.RA = 0x800FE624u;
                CheckEquipmentItemCount(c, m);
                if (c.V0 != 0) {
                    c.V0 = _mem.ReadU16(c.S0 + 0);
                    c.V0 = unchecked(c.V0 + 10);
                    _mem.WriteU16(c.S0 + 0, (ushort)c.V0);
                }
                // Runs the next check only for index 4 or 12: V0 becomes 12 when S1 is not 4, so
                // the equality test matches S1 against 4 in one case and 12 in the other. A0 is
                // preset to 0x3D for that call.
                c.V0 = unchecked((uint)((int)(0U) + 0x4));
                c.A0 = unchecked((uint)((int)(0U) + 0x3D));
                if (c.S1 != c.V0) {
                    c.V0 = unchecked((uint)((int)(0U) + 0xC));
                }
                if (c.S1 == c.V0) {
                    c.A1 = unchecked((uint)((int)(0U) + 0x4));
                    c.RA = 0x800FE65Cu;
                    CheckEquipmentItemCount(c, m);
                    c.A0 = c.V0;
                    c.V0 = unchecked((uint)((int)(0U) + 0x1));
                    // Result 1 doubles and result 2 triples (V1 * 2 + V1) the signed value at
                    // offset 0, so 25 becomes 50 or 75; the write keeps only the low 16 bits.
                    if (c.A0 == c.V0) {
                        c.V0 = unchecked((uint)(short)_mem.ReadU16(c.S0 + 0));
                        c.V0 = unchecked(c.V0 << 1);
                        _mem.WriteU16(c.S0 + 0, (ushort)c.V0);
                    }
                    c.V0 = unchecked((uint)((int)(0U) + 0x2));
                    if (c.A0 == c.V0) {
                        c.V1 = unchecked((uint)(short)_mem.ReadU16(c.S0 + 0));
                        c.V0 = unchecked(c.V1 << 1);
                        c.V0 = unchecked(c.V0 + c.V1);
                        _mem.WriteU16(c.S0 + 0, (ushort)c.V0);
                    }
                }
                // Adds a random bonus: rand's V0 is divided by 12 by multiplying with 0x2AAAAAAB
                // and shifting HI right by 1, and twelve times that quotient is subtracted to
                // leave the remainder.
                c.RA = 0x800FE6A4u;
                SoTN_main.rand(c, m);
                c.V1 = unchecked(0x2AAAu << 16);
                c.V1 = unchecked(c.V1 | 0xAAAB);
                {
                    unchecked { long _product_1 = (long)((int)c.V0) * (long)((int)c.V1); c.LO = (uint)_product_1; c.HI = (uint)(_product_1 >> 32); }
                }
                c.A2 = unchecked(0x6666u << 16);
                c.A2 = unchecked(c.A2 | 0x6667);
                // The word at 0x80097BE0 is doubled and added to that remainder, and the sum is
                // divided by 10 via 0x66666667 with HI shifted right by 2; a stored 20 and a
                // remainder of 7 add (40 + 7) / 10 = 4.
                c.A1 = unchecked(0x8009u << 16);
                c.A1 = _mem.ReadU32(c.A1 + 31712);
                c.V1 = unchecked((uint)((int)c.V0 >> 31));
                c.A1 = unchecked(c.A1 << 1);
                c.A0 = c.HI;
                c.A0 = unchecked((uint)((int)c.A0 >> 1));
                c.A0 = unchecked(c.A0 - c.V1);
                c.V1 = unchecked(c.A0 << 1);
                c.V1 = unchecked(c.V1 + c.A0);
                c.V1 = unchecked(c.V1 << 2);
                c.V0 = unchecked(c.V0 - c.V1);
                c.A1 = unchecked(c.A1 + c.V0);
                {
                    unchecked { long _product_2 = (long)((int)c.A1) * (long)((int)c.A2); c.LO = (uint)_product_2; c.HI = (uint)(_product_2 >> 32); }
                }
                // This path returns the record index A1 in V0.
                c.V0 = c.S1;
                c.A1 = unchecked((uint)((int)c.A1 >> 31));
                c.V1 = _mem.ReadU16(c.S0 + 0);
                c.A0 = c.HI;
                c.A0 = unchecked((uint)((int)c.A0 >> 2));
                c.A0 = unchecked(c.A0 - c.A1);
                c.V1 = unchecked(c.V1 + c.A0);
                _mem.WriteU16(c.S0 + 0, (ushort)c.V1);
            }
            // Restores the caller's registers in reverse of the prologue and releases the 32-byte
            // frame.
            c.RA = _mem.ReadU32(c.SP + 28);
            c.S2 = _mem.ReadU32(c.SP + 24);
            c.S1 = _mem.ReadU32(c.SP + 20);
            c.S0 = _mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Copies a 52-byte record from 0x800A4B04 + 52 * A2 into the buffer at A1, then rewrites
        /// its 16-bit field at offset 48 and, for most records, the field at offset 8; A0 chooses
        /// which global word is passed to CalcAttack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetEquipProperties(CpuContext c, IMemory m) {
            PSMemory _mem = (PSMemory)m;
            c.SP = c.SP - 40;
            _mem.WriteU32(c.SP + 32, c.S4);
            c.S4 = c.A0;
            _mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            _mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            c.A3 = c.S2;
            c.V1 = unchecked(0x800Au << 16);
            c.V1 = unchecked(c.V1 + 19204);
            // 52 * index is built from shifts and adds: (S1 * 3) * 4 + S1 = 13 * S1, then * 4. T0
            // marks the source address 48 bytes in, where the 16-byte loop stops.
            c.V0 = unchecked(c.S1 << 1);
            c.V0 = unchecked(c.V0 + c.S1);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.S1);
            c.V0 = unchecked(c.V0 << 2);
            c.A2 = unchecked(c.V0 + c.V1);
            c.T0 = unchecked(c.A2 + 48);
            _mem.WriteU32(c.SP + 36, c.RA);
            _mem.WriteU32(c.SP + 28, c.S3);
            _mem.WriteU32(c.SP + 16, c.S0);
            // Moves 16 bytes per pass, three passes in all; the destination is not advanced on the
            // last pass, so it is bumped once after the loop before the final 4-byte word at
            // offset 48 is copied.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = _mem.ReadU32(c.A2 + 0);
                c.V1 = _mem.ReadU32(c.A2 + 4);
                c.A0 = _mem.ReadU32(c.A2 + 8);
                c.A1 = _mem.ReadU32(c.A2 + 12);
                _mem.WriteU32(c.A3 + 0, c.V0);
                _mem.WriteU32(c.A3 + 4, c.V1);
                _mem.WriteU32(c.A3 + 8, c.A0);
                _mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 = unchecked(c.A2 + 16);
                if (c.A2 == c.T0) {
                    break;
                }
                c.A3 = unchecked(c.A3 + 16);
            }
            c.A3 = unchecked(c.A3 + 16);
            c.V0 = _mem.ReadU32(c.A2 + 0);
            _mem.WriteU32(c.A3 + 0, c.V0);
            // The copied offset-48 value is recomputed: 5 is subtracted and the V0 of SquareRoot0,
            // given twice the word at 0x80097BE4 plus a random 0..15, is added; a stored 10 and a
            // V0 of 6 give 11.
            c.S0 = _mem.ReadU16(c.S2 + 48);
            c.RA = 0x800FE7BCu;
            SoTN_main.rand(c, m);
            c.S3 = unchecked(0x8009u << 16);
            c.S3 = unchecked(c.S3 + 31716);
            c.A0 = _mem.ReadU32(c.S3 + 0);
            c.V0 = unchecked(c.V0 & 0xF);
            c.A0 = unchecked(c.A0 << 1);
            c.A0 = unchecked(c.A0 + c.V0);
            c.RA = 0x800FE7D8u;
            SoTN_main.SquareRoot0(c, m);
            c.V1 = unchecked(c.S0 - 5);
            c.S0 = unchecked(c.V1 + c.V0);
            // The result is clamped to 0..255: 256 or more becomes 255 and negatives become 0.
            c.V0 = ((int)c.S0 < 256) ? 1u : 0u;
            if (c.V0 == 0) {
                c.S0 = unchecked((0U) | 255);
            }
            if ((int)c.S0 >= 0) {
                c.V0 = unchecked((uint)((int)(0U) + 0x1F));
            } else {
                c.V0 = unchecked((uint)((int)(0U) + 0x1F));
                c.S0 = unchecked((uint)((int)(0U) + 0x0));
            }
            // When the word at 0x800974A0 equals 31, the field is forced to 0 whatever the
            // calculation gave.
            c.V1 = unchecked(0x8009u << 16);
            c.V1 = _mem.ReadU32(c.V1 + 29856);
            if (c.V1 == c.V0) {
                c.S0 = unchecked((uint)((int)(0U) + 0x0));
            }
            _mem.WriteU16(c.S2 + 48, (ushort)c.S0);
            c.RA = 0x800FE81Cu;
            func_800F4994(c, m);
            c.V0 = unchecked(c.S1 << 1);
            c.V0 = unchecked(c.V0 + c.S1);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.S1);
            c.V0 = unchecked(c.V0 << 2);
            c.At = unchecked(0x800Au << 16);
            c.At = unchecked(c.At + c.V0);
            // Reads the byte at offset 14 of the source record; values 6 and 10 skip the
            // CalcAttack step and leave offset 8 as copied.
            c.V1 = _mem.ReadU8(c.At + 19218);
            c.V0 = unchecked((uint)((int)(0U) + 0x6));
            if (c.V1 == c.V0) {
                c.V0 = unchecked((uint)((int)(0U) + 0xA));
            } else {
                c.V0 = unchecked((uint)((int)(0U) + 0xA));
                if (c.V1 == c.V0) {
                    c.V0 = unchecked((uint)((int)(0U) + 0x1));
                } else {
                    // A1 is read from 0x80097C00 + 4 * (1 - A0), so A0 = 0 reads 0x80097C04 and A0
                    // = 1 reads 0x80097C00; CalcAttack gets the record index in A0, and its V0 is
                    // written to offset 8 as 16 bits.
                    c.V0 = unchecked((uint)((int)(0U) + 0x1));
                    c.V0 = unchecked(c.V0 - c.S4);
                    c.V0 = unchecked(c.V0 << 2);
                    c.V0 = unchecked(c.S3 + c.V0);
                    c.A1 = _mem.ReadU32(c.V0 + 28);
                    c.A0 = unchecked(c.S1);
                    c.RA = 0x800FE868u;
                    CalcAttack(c, m);
                    c.V1 = c.V0;
                    _mem.WriteU16(c.S2 + 8, (ushort)c.V1);
                    // When bit 0x4000 of the word at 0x80072F2C is set, the value is halved: the
                    // shift left sign-extends its low 16 bits and the shift right by 17 halves
                    // with rounding down, so 101 becomes 50 and -3 becomes -2.
                    c.V0 = unchecked(0x8007u << 16);
                    c.V0 = _mem.ReadU32(c.V0 + 12076);
                    c.V0 = unchecked(c.V0 & 0x4000);
                    if (c.V0 == 0) {
                        c.V0 = unchecked(c.V1 << 16);
                    } else {
                        c.V0 = unchecked(c.V1 << 16);
                        c.V0 = unchecked((uint)((int)c.V0 >> 17));
                        _mem.WriteU16(c.S2 + 8, (ushort)c.V0);
                    }
                }
            }
            c.RA = _mem.ReadU32(c.SP + 36);
            c.S4 = _mem.ReadU32(c.SP + 32);
            c.S3 = _mem.ReadU32(c.SP + 28);
            c.S2 = _mem.ReadU32(c.SP + 24);
            c.S1 = _mem.ReadU32(c.SP + 20);
            c.S0 = _mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Compares the signed word at 0x80097BB0 with the cost in A0. V0 is 0 when the word covers
        /// the cost, and the difference is written back only if A1 is nonzero; otherwise V0 is 1
        /// and nothing changes. A word of 30, cost 10 and A1 set leave 20 and return 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HasEnoughMp(CpuContext c, IMemory m) {
            PSMemory _mem = (PSMemory)m;
            c.A2 = unchecked(0x8009u << 16);
            c.A2 = unchecked(c.A2 + 31664);
            c.V1 = _mem.ReadU32(c.A2 + 0);
            c.V0 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = unchecked(c.V1 - c.A0);
                if (c.A1 != 0) {
                    _mem.WriteU32(c.A2 + 0, c.V0);
                }
                c.V0 = unchecked((uint)((int)(0U) + 0x0));
                return;
            }
            c.V0 = unchecked((uint)((int)(0U) + 0x1));
        }

        /// <summary>
        /// Writes 64 to the word at 0x8013B5E8 only when it reads zero and leaves any nonzero value
        /// alone; V0 is 64 on both paths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800FE8F0(CpuContext c, IMemory m) {
            PSMemory _mem = (PSMemory)m;
            c.V0 = unchecked(0x8014u << 16);
            c.V0 = _mem.ReadU32(c.V0 - 18968);
            if (c.V0 != 0) {
                c.V0 = unchecked((uint)((int)(0U) + 0x40));
                return;
            }
            c.V0 = unchecked((uint)((int)(0U) + 0x40));
            c.At = unchecked(0x8014u << 16);
            _mem.WriteU32(c.At - 18968, c.V0);
        }

        /// <summary>
        /// Adds A0 to the word at 0x80097BA8 only when it is below the cap at 0x80097BAC, then
        /// clamps it to that cap; 95 with a cap of 99 and A0 = 10 stores 105, then 99. At or above
        /// the cap, nothing is stored and neither call is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddHearts(CpuContext c, IMemory m) {
            PSMemory _mem = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A2 = unchecked(0x8009u << 16);
            c.A2 = unchecked(c.A2 + 31656);
            _mem.WriteU32(c.SP + 16, c.RA);
            c.A1 = _mem.ReadU32(c.A2 + 0);
            c.V1 = unchecked(0x8009u << 16);
            c.V1 = _mem.ReadU32(c.V1 + 31660);
            c.V0 = ((int)c.A1 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = unchecked(c.A0 + c.A1);
            } else {
                c.V0 = unchecked(c.A0 + c.A1);
                _mem.WriteU32(c.A2 + 0, c.V0);
                c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A1 = unchecked((uint)((int)(0U) + 0x63));
                } else {
                    c.A1 = unchecked((uint)((int)(0U) + 0x63));
                    _mem.WriteU32(c.A2 + 0, c.V1);
                }
                // CreateEntFactoryFromEntity_dra receives A0 = 0x800733D8, A1 = 0x63 and A2 = 0,
                // then PlaySfx receives 0x67A; both run only when the value was raised.
                c.A0 = unchecked(0x8007u << 16);
                c.A0 = unchecked(c.A0 + 13272);
                c.A2 = unchecked((0U) | 0U);
                c.RA = 0x800FE964u;
                CreateEntFactoryFromEntity_dra(c, m);
                c.A0 = unchecked((uint)((int)(0U) + 0x67A));
                c.RA = 0x800FE96Cu;
                PlaySfx(c, m);
            }
            c.RA = _mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
