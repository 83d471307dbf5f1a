/*
 * Positions and draws screen pieces. BottomCornerText_cat copies a 0xFF-escaped byte string into a
 * stack buffer and measures it. It then gets a chain of 52-byte records through a dispatched call
 * and fills them as a box of frame records followed by one record per character. The placement
 * helpers set an object's two-word position from another object's position, offset by a radius
 * times rsin/rcos of an angle. The angle is negated when a halfword in a shared global structure
 * is nonzero. func_801CD658_cat shows one frame from a shared buffer chain, and func_801CD734_cat
 * keeps calling it while it waits on the pad. Each method keeps the registers it must preserve on
 * the stack at SP and restores them before returning.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_cat
    {

        /// <summary>
        /// Expects A0 to point at an encoded string; the low byte of A1 picks the layout. Zero puts
        /// the left edge at 212 minus the measured width, and nonzero puts it at 7. When the
        /// dispatched call returns -1, only the global result slot is written and no record is
        /// touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BottomCornerText_cat(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // Prologue: stacksize=96
            c.SP = c.SP - 96;
            // S0, S1 and RA are saved at the top of the 96-byte frame; the 64 bytes from SP+16 are
            // the text buffer, ending just below the saved S0 at SP+80.
            mem.WriteU32(c.SP + 84, c.S1);
            c.S1 = c.A1;
            c.A1 = c.SP + 16;
            mem.WriteU32(c.SP + 80, c.S0);
            c.S0 = 0;
            c.T5 = 0;
            c.V0 = 63;
            mem.WriteU32(c.SP + 88, c.RA);
            // Clears 64 bytes: V0 counts 63 down to 0 with one store per value, so the buffer
            // holds zeros past the copied text.
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.A1, 0);
                c.V0 = c.V0 - 1;
                if ((int)c.V0 < 0)
                    break;
                c.A1 = c.A1 + 1;
            }
            c.A1 = c.A1 + 1;
            // A1 restarts at the buffer start to receive the copy.
            c.A1 = c.SP + 16;
            c.V0 = 255;
            // Copies bytes from A0 until the pair 0xFF 0x00. A 0xFF followed by any other byte
            // stores that byte, so 0xFF itself is written by doubling it. A bare zero byte is
            // copied and does not end the string, and A0 ends just past the terminator.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A0);
                if (c.V1 != c.V0)
                {
                    c.A0 = c.A0 + 1;
                }
                else
                {
                    c.A0 = c.A0 + 1;
                    c.V1 = mem.ReadU8(c.A0);
                    if (c.V1 == 0)
                    {
                        c.A0 = c.A0 + 1;
                        break;
                    }
                    c.A0 = c.A0 + 1;
                }

                mem.WriteU8(c.A1, (byte)c.V1);
                // Measures the text: each nonzero byte adds 1 to the count in T5 and 8 to the
                // width in S0, and each zero byte adds only 4 to the width. For example, the bytes
                // A, 0, B give T5 = 2 and S0 = 20.
                if (c.V1 != 0)
                {
                    c.A1 = c.A1 + 1;
                    c.T5 = c.T5 + 1;
                    c.S0 = c.S0 + 8;
                }
                else
                {
                    c.A1 = c.A1 + 1;
                    c.S0 = c.S0 + 4;
                }
            }
            // Calls the routine whose address sits in a fixed memory slot, passing 6 in A0 and the
            // character count plus 4 in A1. That matches the four frame records filled below ahead
            // of the per-character ones.
            c.A1 = c.T5 & 65535;
            c.A0 = 6;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = c.A1 + 4;
            c.RA = 2149379056;
            Dispatcher.Call(c, m, c.V0);
            // The low 16 bits of the result are sign-extended and kept in a global slot; -1 skips
            // everything that follows.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            c.At = 2148073472;
            mem.WriteU32(c.At + 29716, c.V1);
            if (c.V1 != c.V0)
            {
                // Turns the index into a byte offset with stride 52 through shifts and adds (2V,
                // 3V, 12V, 13V, 52V), so index 3 lands 156 bytes past the table base.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.T4 = c.V0 + c.V1;
                c.V0 = 3;
                // The first record gets 3 in byte 7 and zeros in the byte triples at 4, 16, 28 and
                // 40, except the bytes the flag sets next.
                mem.WriteU8(c.T4 + 7, (byte)c.V0);
                c.V0 = c.S1 & 255;
                mem.WriteU8(c.T4 + 40, 0);
                mem.WriteU8(c.T4 + 28, 0);
                mem.WriteU8(c.T4 + 16, 0);
                mem.WriteU8(c.T4 + 4, 0);
                mem.WriteU8(c.T4 + 41, 0);
                mem.WriteU8(c.T4 + 29, 0);
                mem.WriteU8(c.T4 + 17, 0);
                mem.WriteU8(c.T4 + 5, 0);
                mem.WriteU8(c.T4 + 42, 0);
                mem.WriteU8(c.T4 + 30, 0);
                mem.WriteU8(c.T4 + 18, 0);
                // With the flag zero, bytes 5 and 17 become 95; otherwise bytes 6 and 18 become
                // 175, and byte 6 is zeroed first in both branches.
                if (c.V0 == 0)
                {
                    mem.WriteU8(c.T4 + 6, 0);
                    c.V0 = 95;
                    mem.WriteU8(c.T4 + 17, (byte)c.V0);
                    mem.WriteU8(c.T4 + 5, (byte)c.V0);
                }
                else
                {
                    mem.WriteU8(c.T4 + 6, 0);
                    c.V0 = 175;
                    mem.WriteU8(c.T4 + 18, (byte)c.V0);
                    mem.WriteU8(c.T4 + 6, (byte)c.V0);
                }
                // With the flag zero, the left edge T5 is 212 minus the width, so three characters
                // (S0 = 24) give 188. Otherwise T5 is 7 and the width grows by 4. V1 = T5 + S0 is
                // the right end of the text span.
                c.V0 = c.S1 & 255;
                if (c.V0 == 0)
                {
                    c.T5 = 7;
                    c.V0 = 212;
                    c.T5 = c.V0 - c.S0;
                }
                else
                {
                    c.T5 = 7;
                    c.S0 = c.S0 + 4;
                }
                // Derived edges are V1+32 for the first record, and T5+10 and V1+24 for the fourth
                // record; with T5 = 188 and V1 = 212 they are 244, 198 and 236.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 32;
                c.T2 = c.T5 + 10;
                c.T3 = c.V1 + 24;
                // The first record's halfword pairs at 8/10, 20/22, 32/34 and 44/46 become (T5,
                // 208), (V1+32, 208), (T5, 223) and (V1+32, 223).
                mem.WriteU16(c.T4 + 44, (ushort)c.V0);
                mem.WriteU16(c.T4 + 20, (ushort)c.V0);
                c.V0 = 208;
                mem.WriteU16(c.T4 + 22, (ushort)c.V0);
                mem.WriteU16(c.T4 + 10, (ushort)c.V0);
                c.V0 = 223;
                mem.WriteU16(c.T4 + 46, (ushort)c.V0);
                mem.WriteU16(c.T4 + 34, (ushort)c.V0);
                c.V0 = 494;
                mem.WriteU16(c.T4 + 38, (ushort)c.V0);
                c.V0 = 17;
                c.A1 = 31;
                c.A0 = 407;
                mem.WriteU16(c.T4 + 50, (ushort)c.V0);
                c.V0 = c.T5 - 6;
                c.T1 = 203;
                c.T0 = 16;
                c.A2 = 24;
                c.A3 = 495;
                // T5 is stored here before being moved 16 further right, which is where the
                // per-character loop starts placing glyphs.
                mem.WriteU16(c.T4 + 32, (ushort)c.T5);
                mem.WriteU16(c.T4 + 8, (ushort)c.T5);
                c.T5 = c.T5 + 16;
                // Offset 0 of each record holds the address of the next record; this read steps to
                // the second record.
                c.T4 = mem.ReadU32(c.T4);
                c.V1 = c.V1 + 22;
                // The second and third records share every field except the halfword at 8 (T5-6
                // versus V1+22) and the byte at 12 (128 versus 168).
                mem.WriteU16(c.T4 + 8, (ushort)c.V0);
                c.V0 = 128;
                mem.WriteU16(c.T4 + 26, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14, (ushort)c.A0);
                mem.WriteU16(c.T4 + 10, (ushort)c.T1);
                mem.WriteU8(c.T4 + 12, (byte)c.V0);
                mem.WriteU8(c.T4 + 13, 0);
                mem.WriteU8(c.T4 + 24, (byte)c.T0);
                mem.WriteU8(c.T4 + 25, (byte)c.A2);
                mem.WriteU16(c.T4 + 38, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50, 0);
                c.T4 = mem.ReadU32(c.T4);
                c.V0 = 168;
                mem.WriteU16(c.T4 + 26, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14, (ushort)c.A0);
                mem.WriteU16(c.T4 + 8, (ushort)c.V1);
                mem.WriteU16(c.T4 + 10, (ushort)c.T1);
                mem.WriteU8(c.T4 + 12, (byte)c.V0);
                mem.WriteU8(c.T4 + 13, 0);
                mem.WriteU8(c.T4 + 24, (byte)c.T0);
                mem.WriteU8(c.T4 + 25, (byte)c.A2);
                mem.WriteU16(c.T4 + 38, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50, 0);
                c.T4 = mem.ReadU32(c.T4);
                // The fourth record gets 4 in byte 7 and the pairs (T5+10, 205), (V1+24, 205),
                // (T5+10, 225) and (V1+24, 225) at 8/10 through 44/46, reusing the first-record
                // edges computed above.
                c.V0 = 4;
                mem.WriteU8(c.T4 + 7, (byte)c.V0);
                c.V0 = 205;
                mem.WriteU16(c.T4 + 22, (ushort)c.V0);
                mem.WriteU16(c.T4 + 10, (ushort)c.V0);
                c.V0 = 225;
                mem.WriteU16(c.T4 + 46, (ushort)c.V0);
                mem.WriteU16(c.T4 + 34, (ushort)c.V0);
                c.V0 = 152;
                mem.WriteU8(c.T4 + 36, (byte)c.V0);
                mem.WriteU8(c.T4 + 12, (byte)c.V0);
                c.V0 = 156;
                mem.WriteU8(c.T4 + 48, (byte)c.V0);
                mem.WriteU8(c.T4 + 24, (byte)c.V0);
                c.V0 = 2;
                mem.WriteU8(c.T4 + 25, (byte)c.V0);
                mem.WriteU8(c.T4 + 13, (byte)c.V0);
                c.V0 = 22;
                mem.WriteU16(c.T4 + 26, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14, (ushort)c.A0);
                mem.WriteU16(c.T4 + 32, (ushort)c.T2);
                mem.WriteU16(c.T4 + 8, (ushort)c.T2);
                mem.WriteU16(c.T4 + 44, (ushort)c.T3);
                mem.WriteU16(c.T4 + 20, (ushort)c.T3);
                mem.WriteU8(c.T4 + 49, (byte)c.V0);
                mem.WriteU8(c.T4 + 37, (byte)c.V0);
                mem.WriteU16(c.T4 + 38, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50, 0);
                // If the fourth record's link is null, no characters are placed; A1 points at the
                // buffer start in both cases.
                c.T4 = mem.ReadU32(c.T4);
                if (c.T4 == 0)
                {
                    c.A1 = c.SP + 16;
                }
                else
                {
                    c.A1 = c.SP + 16;
                    c.T1 = 30;
                    c.T0 = 406;
                    c.A0 = 8;
                    c.A3 = 496;
                    c.A2 = 212;
                    // Walks the buffer from its start. A nonzero byte fills the current record,
                    // steps to the next record and advances the position by 8, while a zero byte
                    // only adds 4. The loop ends only when a link read from a record is zero.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.A1);
                        if (c.V1 != 0)
                        {
                            c.A1 = c.A1 + 1;
                            mem.WriteU16(c.T4 + 8, (ushort)c.T5);
                            // The byte's low nibble times 8 goes to byte 12 and its high nibble
                            // times 8 to byte 13. For example, 0x41 gives 8 and 32, one cell in a
                            // 16-by-16 grid of 8-unit cells.
                            c.V0 = c.V1 & 15;
                            c.V0 = c.V0 << 3;
                            mem.WriteU8(c.T4 + 12, (byte)c.V0);
                            c.V0 = c.V1 & 240;
                            c.V0 = c.V0 >> 1;
                            mem.WriteU16(c.T4 + 26, (ushort)c.T1);
                            mem.WriteU16(c.T4 + 14, (ushort)c.T0);
                            mem.WriteU8(c.T4 + 13, (byte)c.V0);
                            mem.WriteU8(c.T4 + 25, (byte)c.A0);
                            mem.WriteU8(c.T4 + 24, (byte)c.A0);
                            mem.WriteU16(c.T4 + 38, (ushort)c.A3);
                            mem.WriteU16(c.T4 + 50, 0);
                            mem.WriteU16(c.T4 + 10, (ushort)c.A2);
                            c.T4 = mem.ReadU32(c.T4);
                            c.T5 = c.T5 + 8;
                        }
                        else
                        {
                            c.A1 = c.A1 + 1;
                            c.T5 = c.T5 + 4;
                        }
                    } while (c.T4 != 0);
                }
                // Once the records are filled, 304 is stored in the global word next to the one
                // holding the index.
                c.V0 = 304;
                c.At = 2148073472;
                mem.WriteU32(c.At + 29712, c.V0);
            }
            else
            {
                c.V0 = c.V1 << 1;
            }
            // Restores the caller's RA, S1 and S0 and releases the 96-byte frame.
            c.RA = mem.ReadU32(c.SP + 88);
            c.S1 = mem.ReadU32(c.SP + 84);
            c.S0 = mem.ReadU32(c.SP + 80);
            c.SP = c.SP + 96;
        }

        /// <summary>
        /// Shows one frame: advances a global buffer pointer, prints five values, waits for drawing
        /// and vertical sync, then applies the environments held in the new buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD658_cat(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // Prologue: stacksize=24
            c.V0 = 2147942400;
            // The global word holds the current buffer, whose first word points to the next;
            // storing that back makes successive calls step through the chain.
            c.V0 = mem.ReadU32(c.V0 - 15492);
            c.A1 = 2149449728;
            c.A1 = mem.ReadU32(c.A1 - 31484);
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = mem.ReadU32(c.V0);
            // Five FntPrint calls pair consecutive format strings 8 bytes apart with five
            // consecutive words read from one global block.
            c.A0 = 2149253120;
            c.A0 = c.A0 + 27576;
            c.At = 2147942400;
            mem.WriteU32(c.At - 15492, c.V0);
            c.RA = 2149379772;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149449728;
            c.A1 = mem.ReadU32(c.A1 - 31480);
            c.A0 = 2149253120;
            c.A0 = c.A0 + 27584;
            c.RA = 2149379796;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149449728;
            c.A1 = mem.ReadU32(c.A1 - 31476);
            c.A0 = 2149253120;
            c.A0 = c.A0 + 27592;
            c.RA = 2149379820;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149449728;
            c.A1 = mem.ReadU32(c.A1 - 31472);
            c.A0 = 2149253120;
            c.A0 = c.A0 + 27600;
            c.RA = 2149379844;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149449728;
            c.A1 = mem.ReadU32(c.A1 - 31468);
            c.A0 = 2149253120;
            c.A0 = c.A0 + 27608;
            c.RA = 2149379868;
            SoTN_main.FntPrint(c, m);
            // DrawSync(0) and VSync(0) wait for drawing to finish and for the next vertical blank,
            // so the environments below take effect between frames.
            c.A0 = 0;
            c.RA = 2149379876;
            SoTN_main.DrawSync(c, m);
            c.A0 = 0;
            c.RA = 2149379884;
            SoTN_main.VSync(c, m);
            // The buffer pointer is read again after the calls; its draw environment sits at
            // offset 4 and its display environment at offset 96.
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15492);
            c.A0 = c.A0 + 4;
            c.RA = 2149379900;
            SoTN_main.PutDrawEnv(c, m);
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15492);
            c.A0 = c.A0 + 96;
            c.RA = 2149379916;
            SoTN_main.PutDispEnv(c, m);
            // FntFlush with -1 outputs the text queued by the prints above.
            c.A0 = 4294967295;
            c.RA = 2149379924;
            SoTN_main.FntFlush(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Blocks, redrawing through func_801CD658_cat on every pass, until PadRead(0) returns zero
        /// and then until it returns nonzero. A button held on entry must therefore be released
        /// before a new press ends the wait.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD734_cat(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // Prologue: stacksize=24
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 0;
                c.RA = 2149379956;
                SoTN_main.PadRead(c, m);
                if (c.V0 == 0)
                    break;
                c.RA = 2149379972;
                func_801CD658_cat(c, m);
            }
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 0;
                c.RA = 2149379988;
                SoTN_main.PadRead(c, m);
                if (c.V0 != 0)
                    break;
                c.RA = 2149380004;
                func_801CD658_cat(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Computes A3[0] = A0[0] - ((A1 * rsin(a)) &lt;&lt; 4) and A3[1] = A0[1] + ((A1 * rcos(a))
        /// &lt;&lt; 4). Here a is A2, negated when the halfword at offset 20 of the global
        /// structure is nonzero, then cut to 16 signed bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD78C_cat(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // Prologue: stacksize=32
            c.SP = c.SP - 32;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.T0 = c.A0;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A3;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = mem.ReadU16(c.V0 + 20);
            if (c.V0 == 0)
            {
                c.S0 = c.A2;
            }
            else
            {
                c.S0 = c.A2;
                c.S0 = 0 - c.A2;
            }
            // Both source words are copied to the destination before the offsets are applied to
            // it.
            c.V0 = mem.ReadU32(c.T0);
            c.V1 = mem.ReadU32(c.T0 + 4);
            mem.WriteU32(c.S1, c.V0);
            mem.WriteU32(c.S1 + 4, c.V1);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149380120;
            // rsin and rcos use 4096 for 1.0 and 4096 angle units per turn, and only the low 32
            // bits of each product are kept. The shift by 4 yields 16 fractional bits: radius 10
            // at angle 1024 gives 4096, then 40960, then 655360, which is 10 << 16.
            SoTN_main.rsin(c, m);
            {
                long prod = (long)(int)c.S2 * (long)(int)c.V0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.A0 = c.S0;
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S1, c.V1);
            c.RA = 2149380152;
            SoTN_main.rcos(c, m);
            {
                long prod = (long)(int)c.S2 * (long)(int)c.V0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.V1 = mem.ReadU32(c.S1 + 4);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 4, c.V0);
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Places the object at A0 from the position of the object linked at offset 160, using its
        /// own signed radius at 158 and angle at 156, with the same mirror check and math as
        /// func_801CD78C_cat. If byte 168 is nonzero it prints the halfword at 86, and it then sets
        /// bit 0 of byte 168.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void polarPlacePart_cat(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // Prologue: stacksize=32
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = mem.ReadU16(c.V0 + 20);
            // The angle is read unsigned and negated as 32 bits before being cut to signed 16
            // bits, so 0x8000 gives -32768 whether negated or not.
            c.S0 = mem.ReadU16(c.S1 + 156);
            if (c.V0 != 0)
            {
                c.S0 = 0 - c.S0;
            }
            // The linked object's first two words are copied into this object's first two words
            // before the offsets are applied.
            c.V1 = mem.ReadU32(c.S1 + 160);
            c.S0 = c.S0 << 16;
            c.V0 = mem.ReadU32(c.V1);
            c.S0 = (uint)((int)c.S0 >> 16);
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU32(c.V1 + 4);
            c.A0 = c.S0;
            mem.WriteU32(c.S1 + 4, c.V0);
            c.RA = 2149380288;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 158);
            {
                long prod = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.A0 = c.S0;
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S1, c.V1);
            c.RA = 2149380328;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 158);
            {
                long prod = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.A0 = mem.ReadU8(c.S1 + 168);
            c.V1 = mem.ReadU32(c.S1 + 4);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            // The print happens only when byte 168 was already nonzero at entry, because bit 0 is
            // set after it.
            if (c.A0 == 0)
            {
                mem.WriteU32(c.S1 + 4, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 4, c.V0);
                c.A1 = (uint)(short)mem.ReadU16(c.S1 + 86);
                c.A0 = 2149253120;
                c.A0 = c.A0 + 27616;
                c.RA = 2149380388;
                SoTN_main.FntPrint(c, m);
            }
            c.V0 = mem.ReadU8(c.S1 + 168);
            c.V0 = c.V0 | 1;
            mem.WriteU8(c.S1 + 168, (byte)c.V0);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Works the other way: the object linked at 160 is placed from this object's position with
        /// the radius at 158 negated. Its first word therefore gets plus r times sin and its second
        /// minus r times cos, each shifted by 4. Printing and the bit 0 update use this object's
        /// byte 168, as in polarPlacePart_cat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD91C_cat(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // Prologue: stacksize=32
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = mem.ReadU16(c.V0 + 20);
            c.S0 = mem.ReadU16(c.S2 + 156);
            if (c.V0 != 0)
            {
                c.S0 = 0 - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S1 = mem.ReadU32(c.S2 + 160);
            c.V0 = mem.ReadU32(c.S2);
            c.S0 = (uint)((int)c.S0 >> 16);
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU32(c.S2 + 4);
            c.A0 = c.S0;
            mem.WriteU32(c.S1 + 4, c.V0);
            c.RA = 2149380516;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 158);
            c.V1 = 0 - c.V1;
            {
                long prod = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.A0 = c.S0;
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S1, c.V1);
            c.RA = 2149380560;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 158);
            c.V1 = 0 - c.V1;
            {
                long prod = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.V1 = mem.ReadU32(c.S1 + 4);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 4, c.V0);
            c.V0 = mem.ReadU8(c.S2 + 168);
            if (c.V0 != 0)
            {
                c.A1 = (uint)(short)mem.ReadU16(c.S2 + 86);
                c.A0 = 2149253120;
                c.A0 = c.A0 + 27644;
                c.RA = 2149380632;
                SoTN_main.FntPrint(c, m);
            }
            c.V0 = mem.ReadU8(c.S2 + 168);
            c.V0 = c.V0 | 1;
            mem.WriteU8(c.S2 + 168, (byte)c.V0);
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Chains two placements. The object at A0 is placed from its linked object (offset 160)
        /// using that linked object's radius and angle. Then the object at A1 is placed from the A0
        /// object using A1's own radius and angle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDA14_cat(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // Prologue: stacksize=32
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            c.A0 = mem.ReadU32(c.S0 + 160);
            c.S1 = c.A1;
            c.A1 = (uint)(short)mem.ReadU16(c.A0 + 158);
            c.A2 = (uint)(short)mem.ReadU16(c.A0 + 156);
            c.A3 = c.S0;
            c.RA = 2149380720;
            // The second call has to come after the first because it reads the A0 object's
            // position, which the first call just wrote.
            func_801CD78C_cat(c, m);
            c.A0 = c.S0;
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 158);
            c.A2 = (uint)(short)mem.ReadU16(c.S1 + 156);
            c.A3 = c.S1;
            c.RA = 2149380740;
            func_801CD78C_cat(c, m);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Walks outward from A0 with negated radii. The object linked at 160 is placed from A0
        /// using A0's angle and minus A0's radius. Then the object at A1 is placed from that linked
        /// object using the linked object's angle and minus its radius.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDA6C_cat(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // Prologue: stacksize=32
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            c.A2 = (uint)(short)mem.ReadU16(c.A0 + 156);
            c.A1 = (uint)(short)mem.ReadU16(c.A0 + 158);
            c.S0 = mem.ReadU32(c.A0 + 160);
            c.A1 = 0 - c.A1;
            c.A3 = c.S0;
            c.RA = 2149380808;
            func_801CD78C_cat(c, m);
            // A0 switches to the linked object before its fields are read, so the second call
            // takes the linked object's radius and angle.
            c.A0 = c.S0;
            c.A3 = c.S1;
            c.A1 = (uint)(short)mem.ReadU16(c.A0 + 158);
            c.A2 = (uint)(short)mem.ReadU16(c.A0 + 156);
            c.A1 = 0 - c.A1;
            c.RA = 2149380832;
            func_801CD78C_cat(c, m);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

    }
}
