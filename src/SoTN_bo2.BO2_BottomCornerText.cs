/*
 * Builds, animates and places screen primitives kept in linked lists, where each node links to the
 * next through its first word and keeps a use flag in byte 43. Arguments arrive in the A0/A1
 * fields of CpuContext and results leave in V0. Memory is read and written through PSMemory, and
 * each method that needs a stack frame moves SP and restores its saved registers before returning.
 * The text routine copies a string, gets a chain of nodes through a function pointer read from
 * memory, and fills those nodes with a frame and glyphs. The projection routine builds a matrix
 * from a node's record and writes the four projected corners back into the node. The animation and
 * search routines step a frame table and find free nodes.
 */
using System.Runtime.CompilerServices;
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    /// <summary>
    /// Auto-generated static class for SoTN_bo2.
    /// </summary>
    public static partial class SoTN_bo2 {
        /// <summary>
        /// Lays out a text label. A0 points at the string, and the low byte of A1 picks placement:
        /// zero makes the text end at X 212, non-zero starts it at X 7. The method fills a chain of
        /// entries with four frame pieces, then one entry per non-zero character. Nothing is filled
        /// if the entry request returns -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_BottomCornerText(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // The 96-byte frame holds a 64-byte text buffer at SP+16 and the saved S0, S1 and RA
            // at SP+80..88, restored from the same slots at the end.
            c.SP = c.SP - 96u;
            mem.WriteU32(c.SP + 84u, c.S1);
            c.S1 = c.A1;
            c.A1 = c.SP + 16u;
            mem.WriteU32(c.SP + 80u, c.S0);
            // S0 accumulates the text width and T5 counts non-zero characters; the copy loop below
            // builds both.
            c.S0 = 0u;
            c.T5 = 0u;
            c.V0 = 63u;
            mem.WriteU32(c.SP + 88u, c.RA);
            // Zeroes the buffer: V0 runs from 63 down to 0 with one write each, so exactly 64
            // bytes are cleared. The zero fill matters because the glyph loop treats zero bytes as
            // gaps and keeps reading past the copied text. Interrupts are polled on every pass so
            // they keep being serviced during the loop.
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.A1, (byte)0);
                c.V0 = c.V0 - 1u;
                if((int)(c.V0) < 0) break;
                c.A1 = c.A1 + 1u;
            }
            c.A1 = c.A1 + 1u;
            // Points A1 back at the start of the buffer for the copy.
            c.A1 = c.SP + 16u;
            c.V0 = 255u;
            // Copies until the byte pair 0xFF 0x00, consuming both bytes of that pair without
            // storing them. A 0xFF followed by any other byte stores only that following byte, so
            // 0xFF acts as an escape.
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A0);
                if(c.V1 == c.V0) {
                    c.A0 = c.A0 + 1u;
                    c.V1 = mem.ReadU8(c.A0);
                    if(c.V1 == 0u) {
                        c.A0 = c.A0 + 1u;
                        break;
                    }
                }
                c.A0 = c.A0 + 1u;
                mem.WriteU8(c.A1, (byte)c.V1);
                c.A1 = c.A1 + 1u;
                // Width rule: each non-zero byte adds 8 to S0 and 1 to the count, while each zero
                // byte adds only 4. Bytes 'A', 0, 'B' give a count of 2 and a width of 20.
                if(c.V1 != 0u) {
                    c.T5 = c.T5 + 1u;
                    c.S0 = c.S0 + 8u;
                } else {
                    c.S0 = c.S0 + 4u;
                }
            }
            // Asks for count+4 entries, passing 6 in A0, from a function whose address is read
            // from a fixed memory word. The call goes through Dispatcher because the target is
            // only known at run time.
            c.A1 = c.T5 & 65535u;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
            c.A1 = c.A1 + 4u;
            c.RA = 2149262420u;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits and stored to a global before it is tested,
            // so that global holds -1 when the request fails.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            c.At = 2148073472u;
            mem.WriteU32((uint)(c.At + 29716), c.V1);
            // On -1 all filling is skipped and only the stack frame is unwound.
            if(c.V1 == c.V0) {
                c.V0 = c.V1 << 1;
            } else {
                // Multiplies the index by 52 with shifts and adds: ((2v+v)<<2 + v)<<2 = 52v. Index
                // 3 gives offset 156 from the fixed base, so entries are 52 bytes apart.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.T4 = c.V0 + c.V1;
                c.V0 = 3u;
                // First frame piece: byte 7 gets 3, and the byte triples at 4, 16, 28 and 40 are
                // cleared before one channel is raised below.
                mem.WriteU8((uint)(c.T4 + 7), (byte)c.V0);
                c.V0 = c.S1 & 255u;
                mem.WriteU8((uint)(c.T4 + 40), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 28), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 16), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 4), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 41), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 29), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 17), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 5), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 42), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 30), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 18), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 6), (byte)0u);
                // With a zero selector, bytes 5 and 17 get 95; otherwise bytes 6 and 18 get 175.
                // Only the first two triples change, following the same flag that sets placement.
                if(c.V0 == 0u) {
                    c.V0 = 95u;
                    mem.WriteU8((uint)(c.T4 + 17), (byte)c.V0);
                    mem.WriteU8((uint)(c.T4 + 5), (byte)c.V0);
                } else {
                    c.V0 = 175u;
                    mem.WriteU8((uint)(c.T4 + 18), (byte)c.V0);
                    mem.WriteU8((uint)(c.T4 + 6), (byte)c.V0);
                }
                c.V0 = c.S1 & 255u;
                c.T5 = 7u;
                // Start X: with a zero selector T5 = 212 - width, so width 16 starts at 196.
                // Otherwise the start is 7 and the width gains 4.
                if(c.V0 == 0u) {
                    c.V0 = 212u;
                    c.T5 = c.V0 - c.S0;
                } else {
                    c.S0 = c.S0 + 4u;
                }
                // V1 is the end X. The halfword pairs at 8/10, 20/22, 32/34 and 44/46 take X
                // values from T5 and V1+32 and Y values 208 and 223. With start 196 and width 16,
                // V1 is 212 and the right X is 244.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 32u;
                c.T2 = c.T5 + 10u;
                c.T3 = c.V1 + 24u;
                mem.WriteU16((uint)(c.T4 + 44), (ushort)c.V0);
                mem.WriteU16((uint)(c.T4 + 20), (ushort)c.V0);
                c.V0 = 208u;
                mem.WriteU16((uint)(c.T4 + 22), (ushort)c.V0);
                mem.WriteU16((uint)(c.T4 + 10), (ushort)c.V0);
                c.V0 = 223u;
                mem.WriteU16((uint)(c.T4 + 46), (ushort)c.V0);
                mem.WriteU16((uint)(c.T4 + 34), (ushort)c.V0);
                c.V0 = 494u;
                mem.WriteU16((uint)(c.T4 + 38), (ushort)c.V0);
                c.V0 = 17u;
                c.A1 = 31u;
                c.A0 = 407u;
                mem.WriteU16((uint)(c.T4 + 50), (ushort)c.V0);
                // V0 = start - 6 is computed before T5 moves 16 to the right, which is where the
                // first character goes.
                c.V0 = c.T5 - 6u;
                c.T1 = 203u;
                c.T0 = 16u;
                c.A2 = 24u;
                c.A3 = 495u;
                mem.WriteU16((uint)(c.T4 + 32), (ushort)c.T5);
                mem.WriteU16((uint)(c.T4 + 8), (ushort)c.T5);
                c.T5 = c.T5 + 16u;
                // Later entries are reached by reading the link word at offset 0 of the current
                // one. The second and third entries share the fields at 10, 14, 24, 25, 26, 38 and
                // 50. They differ in X (start-6 against end+22) and in byte 12 (128 against 168).
                c.T4 = mem.ReadU32((uint)c.T4);
                c.V1 = c.V1 + 22u;
                mem.WriteU16((uint)(c.T4 + 8), (ushort)c.V0);
                c.V0 = 128u;
                mem.WriteU16((uint)(c.T4 + 26), (ushort)c.A1);
                mem.WriteU16((uint)(c.T4 + 14), (ushort)c.A0);
                mem.WriteU16((uint)(c.T4 + 10), (ushort)c.T1);
                mem.WriteU8((uint)(c.T4 + 12), (byte)c.V0);
                mem.WriteU8((uint)(c.T4 + 13), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 24), (byte)c.T0);
                mem.WriteU8((uint)(c.T4 + 25), (byte)c.A2);
                mem.WriteU16((uint)(c.T4 + 38), (ushort)c.A3);
                mem.WriteU16((uint)(c.T4 + 50), (ushort)0u);
                c.T4 = mem.ReadU32((uint)c.T4);
                c.V0 = 168u;
                mem.WriteU16((uint)(c.T4 + 26), (ushort)c.A1);
                mem.WriteU16((uint)(c.T4 + 14), (ushort)c.A0);
                mem.WriteU16((uint)(c.T4 + 8), (ushort)c.V1);
                mem.WriteU16((uint)(c.T4 + 10), (ushort)c.T1);
                mem.WriteU8((uint)(c.T4 + 12), (byte)c.V0);
                mem.WriteU8((uint)(c.T4 + 13), (byte)0u);
                mem.WriteU8((uint)(c.T4 + 24), (byte)c.T0);
                mem.WriteU8((uint)(c.T4 + 25), (byte)c.A2);
                mem.WriteU16((uint)(c.T4 + 38), (ushort)c.A3);
                mem.WriteU16((uint)(c.T4 + 50), (ushort)0u);
                // Fourth entry: byte 7 gets 4, X spans start+10 to end+24, Y spans 205 to 225, and
                // fixed values go to bytes 12, 13, 24, 25, 36, 37, 48 and 49.
                c.T4 = mem.ReadU32((uint)c.T4);
                c.V0 = 4u;
                mem.WriteU8((uint)(c.T4 + 7), (byte)c.V0);
                c.V0 = 205u;
                mem.WriteU16((uint)(c.T4 + 22), (ushort)c.V0);
                mem.WriteU16((uint)(c.T4 + 10), (ushort)c.V0);
                c.V0 = 225u;
                mem.WriteU16((uint)(c.T4 + 46), (ushort)c.V0);
                mem.WriteU16((uint)(c.T4 + 34), (ushort)c.V0);
                c.V0 = 152u;
                mem.WriteU8((uint)(c.T4 + 36), (byte)c.V0);
                mem.WriteU8((uint)(c.T4 + 12), (byte)c.V0);
                c.V0 = 156u;
                mem.WriteU8((uint)(c.T4 + 48), (byte)c.V0);
                mem.WriteU8((uint)(c.T4 + 24), (byte)c.V0);
                c.V0 = 2u;
                mem.WriteU8((uint)(c.T4 + 25), (byte)c.V0);
                mem.WriteU8((uint)(c.T4 + 13), (byte)c.V0);
                c.V0 = 22u;
                mem.WriteU16((uint)(c.T4 + 26), (ushort)c.A1);
                mem.WriteU16((uint)(c.T4 + 14), (ushort)c.A0);
                mem.WriteU16((uint)(c.T4 + 32), (ushort)c.T2);
                mem.WriteU16((uint)(c.T4 + 8), (ushort)c.T2);
                mem.WriteU16((uint)(c.T4 + 44), (ushort)c.T3);
                mem.WriteU16((uint)(c.T4 + 20), (ushort)c.T3);
                mem.WriteU8((uint)(c.T4 + 49), (byte)c.V0);
                mem.WriteU8((uint)(c.T4 + 37), (byte)c.V0);
                mem.WriteU16((uint)(c.T4 + 38), (ushort)c.A3);
                mem.WriteU16((uint)(c.T4 + 50), (ushort)0u);
                c.T4 = mem.ReadU32((uint)c.T4);
                // Walks the buffer again from its start and pairs each non-zero byte with the next
                // entry; X starts 16 past the text start.
                c.A1 = c.SP + 16u;
                if(c.T4 != 0u) {
                    c.T1 = 30u;
                    c.T0 = 406u;
                    c.A0 = 8u;
                    c.A3 = 496u;
                    c.A2 = 212u;
                    do {
                        Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.A1);
                        c.A1 = c.A1 + 1u;
                        // A character byte is split into nibbles, each multiplied by 8: the low
                        // nibble goes to byte 12 and the high nibble to byte 13. Byte 0x23 gives
                        // 24 and 16.
                        if(c.V1 != 0u) {
                            mem.WriteU16((uint)(c.T4 + 8), (ushort)c.T5);
                            c.V0 = c.V1 & 15u;
                            c.V0 = c.V0 << 3;
                            mem.WriteU8((uint)(c.T4 + 12), (byte)c.V0);
                            c.V0 = c.V1 & 240u;
                            c.V0 = c.V0 >> 1;
                            mem.WriteU16((uint)(c.T4 + 26), (ushort)c.T1);
                            mem.WriteU16((uint)(c.T4 + 14), (ushort)c.T0);
                            mem.WriteU8((uint)(c.T4 + 13), (byte)c.V0);
                            mem.WriteU8((uint)(c.T4 + 25), (byte)c.A0);
                            mem.WriteU8((uint)(c.T4 + 24), (byte)c.A0);
                            mem.WriteU16((uint)(c.T4 + 38), (ushort)c.A3);
                            mem.WriteU16((uint)(c.T4 + 50), (ushort)0u);
                            mem.WriteU16((uint)(c.T4 + 10), (ushort)c.A2);
                            c.T4 = mem.ReadU32((uint)c.T4);
                            c.T5 = c.T5 + 8u;
                        } else {
                            c.T5 = c.T5 + 4u;
                        }
                    } while(c.T4 != 0u);
                }
                // 304 is written to the global next to the saved index only on the success path.
                c.V0 = 304u;
                c.At = 2148073472u;
                mem.WriteU32((uint)(c.At + 29712), c.V0);
            }
            c.RA = mem.ReadU32((uint)(c.SP + 88u));
            c.S1 = mem.ReadU32((uint)(c.SP + 84u));
            c.S0 = mem.ReadU32((uint)(c.SP + 80u));
            c.SP = c.SP + 96u;
        }

        /// <summary>
        /// A0 points at a four-corner primitive whose first word points at a record. The method may
        /// advance the record's position, then copies a shade byte into all four corners. It builds
        /// a rotation, translation and scale matrix from the record. It then projects a rectangle
        /// of the record's width and height, storing each corner's screen position at offsets 8,
        /// 20, 32 and 44 of the primitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B26EC_bo2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 144u;
            mem.WriteU32(c.SP + 128u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 140u, c.RA);
            mem.WriteU32(c.SP + 136u, c.S2);
            mem.WriteU32(c.SP + 132u, c.S1);
            // Copies 8 bytes from a fixed address to SP+120 with left/right word accesses, which
            // work at any alignment; this is the angle vector given to RotMatrix below.
            c.A1 = 2149187584u;
            c.A1 = c.A1 + 8568u;
            c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.A1 + 3));
            c.V0 = mem.ReadWordRight(c.V0, (uint)c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.A1 + 7));
            c.V1 = mem.ReadWordRight(c.V1, (uint)(c.A1 + 4));
            mem.WriteWordLeft((uint)(c.SP + 123), c.V0);
            mem.WriteWordRight((uint)(c.SP + 120), c.V0);
            mem.WriteWordLeft((uint)(c.SP + 127), c.V1);
            mem.WriteWordRight((uint)(c.SP + 124), c.V1);
            c.V0 = mem.ReadU8((uint)(c.S0 + 43u));
            c.V0 = c.V0 & 8u;
            c.A1 = c.SP + 120u;
            // Bit 8 of byte 43 enables motion. Record halfwords 20 (high) and 22 (low) are joined
            // into one 32-bit value, the word at 12 is added, and the result is split back, so
            // carries reach 20: 5/0x8000 plus 0x8000 gives 6/0. The word at 8 also gets the word
            // at 16 added.
            if(c.V0 != 0u) {
                c.V0 = mem.ReadU32((uint)(c.S0));
                c.V0 = mem.ReadU16((uint)(c.V0 + 20u));
                mem.WriteU16((uint)(c.SP + 18), (ushort)c.V0);
                c.V0 = mem.ReadU32((uint)(c.S0));
                c.V0 = mem.ReadU16((uint)(c.V0 + 22u));
                mem.WriteU16((uint)(c.SP + 16), (ushort)c.V0);
                c.V1 = mem.ReadU32((uint)(c.S0));
                c.V0 = mem.ReadU32((uint)(c.SP + 16u));
                c.V1 = mem.ReadU32((uint)(c.V1 + 12u));
                c.V0 = c.V0 + c.V1;
                mem.WriteU32((uint)(c.SP + 16), c.V0);
                c.V1 = mem.ReadU32((uint)(c.S0));
                c.V0 = mem.ReadU16((uint)(c.SP + 18u));
                mem.WriteU16((uint)(c.V1 + 20u), (ushort)c.V0);
                c.V1 = mem.ReadU32((uint)(c.S0));
                c.V0 = mem.ReadU16((uint)(c.SP + 16u));
                mem.WriteU16((uint)(c.V1 + 22u), (ushort)c.V0);
                c.V1 = mem.ReadU32((uint)(c.S0));
                c.V0 = mem.ReadU32((uint)(c.V1 + 8u));
                c.A0 = mem.ReadU32((uint)(c.V1 + 16u));
                c.V0 = c.V0 + c.A0;
                mem.WriteU32((uint)(c.V1 + 8u), c.V0);
            }
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.A0 = c.A1;
            c.V1 = mem.ReadU8((uint)(c.V0 + 42u));
            c.S1 = c.SP + 88u;
            // Repeats the shade byte from record+42 into both halves of a halfword, so bytes 4..6,
            // 16..18, 28..30 and 40..42 of the primitive all receive it.
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16((uint)(c.S0 + 40u), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 28u), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 16u), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 4u), (ushort)c.V0);
            mem.WriteU8((uint)(c.S0 + 42u), (byte)c.V1);
            mem.WriteU8((uint)(c.S0 + 30u), (byte)c.V1);
            mem.WriteU8((uint)(c.S0 + 18u), (byte)c.V1);
            mem.WriteU8((uint)(c.S0 + 6u), (byte)c.V1);
            // Translation vector at SP+40 is (0, 0, 1024 - z), with z the signed halfword at
            // record+24; z = 200 gives depth 824. The same 1024 is later passed to SetGeomScreen.
            mem.WriteU32((uint)(c.SP + 40u), 0u);
            mem.WriteU32((uint)(c.SP + 44u), 0u);
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.A1 = c.S1;
            c.V1 = (uint)(short)(mem.ReadU16((uint)(c.V0 + 24u)));
            c.V0 = 1024u;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32((uint)(c.SP + 48u), c.V0);
            c.RA = 2149263384u;
            // RotMatrix builds the matrix at SP+88 (S1) from the copied angles. Each later matrix
            // call works on this same matrix, so their order decides the result.
            SoTN_main.RotMatrix(c, m);
            c.V0 = mem.ReadU8((uint)(c.S0 + 43u));
            c.V0 = c.V0 & 32u;
            // Bit 32 adds X and then Y rotations from the sign-extended record halfwords 44 and
            // 46. The Y angle is reloaded from SP+34 after the X call.
            if(c.V0 != 0u) {
                c.V0 = mem.ReadU32((uint)(c.S0));
                c.A0 = mem.ReadU16((uint)(c.V0 + 44u));
                c.A1 = c.S1;
                mem.WriteU16((uint)(c.SP + 32), (ushort)c.A0);
                c.V0 = mem.ReadU32((uint)(c.S0));
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16((uint)(c.V0 + 46u));
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16((uint)(c.SP + 34), (ushort)c.V0);
                c.RA = 2149263448u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)(mem.ReadU16((uint)(c.SP + 34u)));
                c.A1 = c.S1;
                c.RA = 2149263460u;
                SoTN_main.RotMatrixY(c, m);
            }
            // The Z rotation from record+26 is always applied, after the optional X and Y ones.
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.V0 = mem.ReadU16((uint)(c.V0 + 26u));
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16((uint)(c.SP + 36), (ushort)c.V0);
            c.RA = 2149263492u;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 40u;
            c.A1 = c.S2;
            c.RA = 2149263508u;
            SoTN_main.TransMatrix(c, m);
            // Bit 16 reuses the SP+40 vector for scaling, with X and Y from the signed halfwords
            // 32 and 34 and Z fixed at 4096. This runs after TransMatrix has already consumed the
            // vector.
            c.V0 = mem.ReadU8((uint)(c.S0 + 43u));
            c.V0 = c.V0 & 16u;
            c.A0 = c.S1;
            if(c.V0 != 0u) {
                c.V0 = mem.ReadU32((uint)(c.S0));
                c.V0 = (uint)(short)(mem.ReadU16((uint)(c.V0 + 32u)));
                mem.WriteU32((uint)(c.SP + 40), c.V0);
                c.V0 = mem.ReadU32((uint)(c.S0));
                c.A1 = c.S2;
                c.V1 = (uint)(short)(mem.ReadU16((uint)(c.V0 + 34u)));
                c.V0 = 4096u;
                mem.WriteU32((uint)(c.SP + 48), c.V0);
                mem.WriteU32((uint)(c.SP + 44), c.V1);
                c.RA = 2149263576u;
                SoTN_main.ScaleMatrix(c, m);
            }
            // Loads the finished matrix; the screen offset comes from record halfwords 20 (X) and
            // 10 (Y), so the motion step above moves the projected result.
            c.A0 = c.S1;
            c.RA = 2149263584u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 2149263592u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 1024u;
            c.RA = 2149263600u;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.A0 = (uint)(short)(mem.ReadU16((uint)(c.V0 + 20u)));
            c.A1 = (uint)(short)(mem.ReadU16((uint)(c.V0 + 10u)));
            c.RA = 2149263624u;
            SoTN_main.SetGeomOffset(c, m);
            c.V0 = mem.ReadU32((uint)(c.S0));
            // Builds corner vectors at SP+56, 64, 72 and 80 as (∓w/2, ∓h/2, 0), with w and h the
            // signed halfwords at record+28 and +30. Adding the sign bit before the arithmetic
            // shift rounds toward zero: w = 21 gives -10 and 10.
            c.V0 = (uint)(short)(mem.ReadU16((uint)(c.V0 + 28u)));
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16((uint)(c.SP + 56), (ushort)c.V0);
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.V0 = (uint)(short)(mem.ReadU16((uint)(c.V0 + 30u)));
            mem.WriteU16((uint)(c.SP + 60), (ushort)0u);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16((uint)(c.SP + 58), (ushort)c.V0);
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.V0 = mem.ReadU16((uint)(c.V0 + 28u));
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16((uint)(c.SP + 64), (ushort)c.V1);
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.V0 = (uint)(short)(mem.ReadU16((uint)(c.V0 + 30u)));
            mem.WriteU16((uint)(c.SP + 68), (ushort)0u);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16((uint)(c.SP + 66), (ushort)c.V0);
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.V0 = (uint)(short)(mem.ReadU16((uint)(c.V0 + 28u)));
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16((uint)(c.SP + 72), (ushort)c.V0);
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.V1 = mem.ReadU16((uint)(c.V0 + 30u));
            mem.WriteU16((uint)(c.SP + 76), (ushort)0u);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16((uint)(c.SP + 74), (ushort)c.V0);
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.V0 = mem.ReadU16((uint)(c.V0 + 28u));
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16((uint)(c.SP + 80), (ushort)c.V1);
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.V1 = mem.ReadU16((uint)(c.V0 + 30u));
            mem.WriteU16((uint)(c.SP + 84), (ushort)0u);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16((uint)(c.SP + 82), (ushort)c.V0);
            // Each corner is loaded into vector register 0 and transformed with RTPS. Data
            // register 14 is read back as a packed word and stored at offsets 8, 20, 32 and 44, in
            // corner order.
            c.V0 = c.SP + 56u;
            var gteData0 = mem.ReadU32((uint)c.V0); Gte.Write(0, gteData0);
            var gteData1 = mem.ReadU32((uint)(c.V0 + 4)); Gte.Write(1, gteData1);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8u;
            var gteRead14 = Gte.Read(14); mem.WriteU32((uint)c.V0, gteRead14);
            c.V0 = c.SP + 64u;
            var gteData2 = mem.ReadU32((uint)c.V0); Gte.Write(0, gteData2);
            var gteData3 = mem.ReadU32((uint)(c.V0 + 4)); Gte.Write(1, gteData3);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 20u;
            var gteRead15 = Gte.Read(14); mem.WriteU32((uint)c.V0, gteRead15);
            c.V0 = c.SP + 72u;
            var gteData4 = mem.ReadU32((uint)c.V0); Gte.Write(0, gteData4);
            var gteData5 = mem.ReadU32((uint)(c.V0 + 4)); Gte.Write(1, gteData5);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 32u;
            var gteRead16 = Gte.Read(14); mem.WriteU32((uint)c.V0, gteRead16);
            c.V0 = c.SP + 80u;
            var gteData6 = mem.ReadU32((uint)c.V0); Gte.Write(0, gteData6);
            var gteData7 = mem.ReadU32((uint)(c.V0 + 4)); Gte.Write(1, gteData7);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 44u;
            var gteRead17 = Gte.Read(14); mem.WriteU32((uint)c.V0, gteRead17);
            c.RA = mem.ReadU32((uint)(c.SP + 140u));
            c.S2 = mem.ReadU32((uint)(c.SP + 136u));
            c.S1 = mem.ReadU32((uint)(c.SP + 132u));
            c.S0 = mem.ReadU32((uint)(c.SP + 128u));
            c.SP = c.SP + 144u;
        }

        /// <summary>
        /// A0 points at a table of 5-byte frames: a duration, then two little-endian halfwords P
        /// and Q. A1 points at a primitive whose byte 19 is the next frame index and byte 31 the
        /// remaining time. V0 returns 1 while a frame is still timing, 129 when a new frame is
        /// loaded, and 0 on duration 255 or when duration 0 restarts at frame 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_UpdateAnimation(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 8u;
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = mem.ReadU8((uint)(c.A3 + 19u));
            c.A2 = 0u;
            // Entry offset = index*5 kept to one byte, so index 3 gives 15 and indexes above 51
            // wrap within the first 256 bytes.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 255u;
            c.V0 = mem.ReadU8((uint)(c.A3 + 31u));
            c.A1 = c.T0 + c.V1;
            // A zero timer means a new frame is due; a non-zero timer goes straight to the
            // countdown at the end.
            if(c.V0 == 0u) {
                c.V1 = mem.ReadU8((uint)c.A1);
                c.V0 = 255u;
                // Duration 0 restarts the table: index and timer are cleared, frame 0 is loaded
                // with its duration as the timer, the index becomes 1, and the method returns 0
                // without counting down.
                if(c.V1 == 0u) {
                    mem.WriteU8((uint)(c.A3 + 19u), (byte)0u);
                    mem.WriteU8((uint)(c.A3 + 31u), (byte)0u);
                    c.V0 = mem.ReadU8((uint)c.T0);
                    mem.WriteU8((uint)(c.A3 + 31u), (byte)c.V0);
                    c.V0 = 0u;
                    c.A1 = mem.ReadU8((uint)(c.T0 + 4u));
                    c.A0 = mem.ReadU8((uint)(c.T0 + 1u));
                    c.A2 = mem.ReadU8((uint)(c.T0 + 3u));
                    c.V1 = mem.ReadU8((uint)(c.T0 + 2u));
                    c.A1 = c.A1 << 8;
                    c.A2 = c.A2 + c.A1;
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    // Q is stored to the stack scratch so its bytes can be read separately. The
                    // halfwords written are +12 = P, +24 = P+low(Q), +36 = P+(high(Q)<<8) and +48
                    // = P+Q. P 0x2010 with Q 0x0818 gives 0x2010, 0x2028, 0x2810 and 0x2828.
                    mem.WriteU16((uint)c.SP, (ushort)c.A2);
                    c.A2 = c.A0 + c.A2;
                    mem.WriteU16((uint)(c.A3 + 12u), (ushort)c.A0);
                    c.V1 = mem.ReadU8((uint)c.SP);
                    c.A1 = mem.ReadU8((uint)(c.A3 + 19u));
                    c.V1 = c.A0 + c.V1;
                    mem.WriteU16((uint)(c.A3 + 24u), (ushort)c.V1);
                    c.V1 = mem.ReadU8((uint)(c.SP + 1u));
                    c.A1 = c.A1 + 1u;
                    mem.WriteU16((uint)(c.A3 + 48u), (ushort)c.A2);
                    mem.WriteU8((uint)(c.A3 + 19u), (byte)c.A1);
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16((uint)(c.A3 + 36u), (ushort)c.A0);
                    c.SP = c.SP + 8u;
                    return;
                }
                c.A2 = 128u;
                // Duration 255 returns 0 and leaves the index and timer unchanged, so later calls
                // keep meeting the same marker.
                if(c.V1 == c.V0) {
                    c.V0 = 0u;
                    c.SP = c.SP + 8u;
                    return;
                }
                // The usual case loads the frame at the current index in the same way, then falls
                // into the shared tail with A2 = 128.
                c.V0 = mem.ReadU8((uint)c.A1);
                c.A1 = c.A1 + 1u;
                mem.WriteU8((uint)(c.A3 + 31u), (byte)c.V0);
                c.V1 = mem.ReadU8((uint)c.A1);
                c.A0 = mem.ReadU8((uint)(c.A1 + 1u));
                c.A1 = c.A1 + 2u;
                c.V0 = mem.ReadU8((uint)(c.A1 + 1u));
                c.A1 = mem.ReadU8((uint)c.A1);
                c.V0 = c.V0 << 8;
                c.A1 = c.A1 + c.V0;
                c.A0 = c.A0 << 8;
                c.V1 = c.V1 + c.A0;
                mem.WriteU16((uint)c.SP, (ushort)c.A1);
                c.A1 = c.V1 + c.A1;
                mem.WriteU16((uint)(c.A3 + 12u), (ushort)c.V1);
                c.V0 = mem.ReadU8((uint)c.SP);
                c.A0 = mem.ReadU8((uint)(c.A3 + 19u));
                c.V0 = c.V1 + c.V0;
                mem.WriteU16((uint)(c.A3 + 24u), (ushort)c.V0);
                c.V0 = mem.ReadU8((uint)(c.SP + 1u));
                c.A0 = c.A0 + 1u;
                mem.WriteU16((uint)(c.A3 + 48u), (ushort)c.A1);
                mem.WriteU8((uint)(c.A3 + 19u), (byte)c.A0);
                c.V0 = c.V0 << 8;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16((uint)(c.A3 + 36u), (ushort)c.V1);
            }
            // The tail returns A2|1 and decrements the timer. A duration-4 frame therefore spans
            // its loading call plus three countdown calls before the next load.
            c.V0 = c.A2 | 1u;
            c.V1 = mem.ReadU8((uint)(c.A3 + 31u));
            c.V0 = c.V0 & 255u;
            c.V1 = c.V1 - 1u;
            mem.WriteU8((uint)(c.A3 + 31u), (byte)c.V1);
            c.SP = c.SP + 8u;
        }

        /// <summary>
        /// Returns in V0 the first node whose byte 43 is zero, following the link at offset 0. It
        /// returns 0 for a null head or when every node's byte is non-zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_FindFirstUnkPrim(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            if(c.A0 == 0u) {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8((uint)(c.A0 + 43u));
                if(c.V0 == 0u) {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = mem.ReadU32((uint)(c.A0));
                if(c.A0 == 0u) break;
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }

        /// <summary>
        /// Returns in V0 the first node of the earliest run of consecutive nodes with byte 43 zero,
        /// where the run length is the low byte of A1. It returns 0 for a null head, a count of 0,
        /// or a list that ends before a run completes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_FindFirstUnkPrim2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            if(c.A0 == 0u) {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.T0 = c.A1 & 255u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8((uint)(c.A0 + 43u));
                c.V1 = 1u;
                if(c.V0 == 0u) {
                    // A3 holds the run start and V1 the free nodes counted so far. The inner loop
                    // extends the run until it reaches the count or meets a used node; if it runs
                    // off the list, it returns 0 at once.
                    c.V0 = ((int)c.V1 < (int)c.T0) ? 1u : 0u;
                    c.A3 = c.A0;
                    if(c.V0 != 0u) {
                        c.A2 = c.A1 & 255u;
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = mem.ReadU32((uint)(c.A0));
                            if(c.A0 == 0u) {
                                c.V0 = 0u;
                                return;
                            }
                            c.V0 = 0u;
                            c.V0 = mem.ReadU8((uint)(c.A0 + 43u));
                            if(c.V0 != 0u) break;
                            c.V1 = c.V1 + 1u;
                            c.V0 = ((int)c.V1 < (int)c.A2) ? 1u : 0u;
                        } while(c.V0 != 0u);
                    }
                    // With count 1 the inner loop is skipped and the first free node is returned.
                    // A broken run resumes from the used node that broke it. With count 3 and
                    // flags 0,5,0,0,0, node 2 is returned.
                    if(c.V1 == c.T0) {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = mem.ReadU32((uint)(c.A0));
                if(c.A0 == 0u) break;
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }

    }
}
