/*
 * Two entity routines work on a CPU register context and a byte-addressed memory. They take
 * arguments and return results in registers, and keep saved registers in a stack frame carved from
 * SP. BottomCornerText_rnz0 copies an escape-coded byte string into a 64-byte stack buffer and
 * measures its width as it goes. It then asks a routine, reached through a stored function
 * address, for a linked chain of 52-byte records, fills four of them as a frame and one per
 * non-zero glyph, and places the box by a flag. EntityFloorTrap runs a step machine keyed on the
 * entity halfword at offset 44, and every step ends in a shared tail that calls a routine at a
 * fixed address and refreshes the entity's timers.
 */
#nullable disable
#pragma warning disable CS8500, CS8507, CS8633, CS0465
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Recompiled;

namespace Recompiled
{
    public static partial class SoTN_rnz0
    {
        /// <summary>
        /// Expects A0 to point at the source bytes and A1 to hold the placement flag, of which only
        /// the low byte is ever tested. S0 collects the text width and T5 the count of non-zero
        /// glyphs; both are needed after the copy loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BottomCornerText_rnz0(CpuContext c, IMemory m)
        {
            var _p = (PSMemory)m;
            // The 96-byte frame holds S0, S1 and RA at offsets 80, 84 and 88 and the text buffer
            // from SP+16 to SP+79. The epilogue restores the registers and pops the frame using
            // the same layout.
            c.SP = (uint)(c.SP - 96);
            _p.WriteU32((uint)((c.SP + 84)), c.S1);
            c.S1 = c.A1;
            c.A1 = (uint)((c.SP + 16));
            _p.WriteU32((uint)((c.SP + 80)), c.S0);
            c.S0 = 0u;
            c.T5 = 0u;
            // V0 counts down from 63 and the loop exits once it goes negative, so exactly 64 zero
            // bytes are written, from SP+16 through SP+79. This leaves the copied string
            // zero-padded.
            c.V0 = 63u;
            _p.WriteU32((uint)((c.SP + 88)), c.RA);
            while (true)
            {
                // Every loop in this file calls Interrupts.Poll once per pass, before its body.
                Interrupts.Poll(c, m);
                _p.WriteU8((uint)(c.A1), (byte)0);
                c.V0 = (uint)(c.V0 - 1);
                if ((int)(c.V0) < 0) break;
                c.A1 = (uint)(c.A1 + 1);
            }
            c.A1 = (uint)(c.A1 + 1);
            // A1 goes back to the start of the buffer for the copy, and V0 holds the escape byte
            // 255.
            c.A1 = (uint)((c.SP + 16));
            c.V0 = 255u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // A byte other than 255 is copied as is. A 255 is an escape: 255 followed by 0
                // ends the string without storing anything, and 255 followed by any other byte
                // stores that byte, so 255, 255 yields a literal 255.
                c.V1 = (uint)(_p.ReadU8((uint)(c.A0)));
                if (c.V1 != c.V0)
                {
                    c.A0 = (uint)(c.A0 + 1);
                }
                else
                {
                    c.A0 = (uint)(c.A0 + 1);
                    c.V1 = (uint)(_p.ReadU8((uint)(c.A0)));
                    if (c.V1 == 0u) { c.A0 = (uint)(c.A0 + 1); break; }
                    c.A0 = (uint)(c.A0 + 1);
                }
                // A stored zero byte adds 4 to the width in S0 and is not counted; any other byte
                // adds 8 to S0 and 1 to T5. For the input 0x41, 0x00, 0x42, 255, 0 the loop stores
                // three bytes and ends with S0 = 20 and T5 = 2.
                _p.WriteU8((uint)(c.A1), (byte)c.V1);
                if (c.V1 == 0u) { c.A1 = (uint)(c.A1 + 1); }
                else { c.A1 = (uint)(c.A1 + 1); c.T5 = (uint)(c.T5 + 1); c.S0 = (uint)(c.S0 + 8); continue; }
                c.S0 = (uint)(c.S0 + 4); continue;
            }
            // Asks for T5 + 4 records, using only the low 16 bits of the glyph count, by calling
            // the routine whose address is read from a fixed word, with 6 in A0.
            c.A1 = (uint)(c.T5 & 0xFFFFu);
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = (uint)(_p.ReadU32((uint)((c.V0 - 14408))));
            c.A1 = (uint)(c.A1 + 4);
            c.RA = 2149284340u;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from its low 16 bits and stored in a global word. A
            // result of -1 skips all drawing and the second global store, and goes straight to the
            // epilogue.
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            c.At = 2148073472u;
            _p.WriteU32((uint)((uint)(c.At + 29716)), c.V1);
            if (c.V1 == c.V0) { c.V0 = (uint)(c.V1 << 1); }
            else
            {
            // Multiplies the index by 52 with shifts: 2v, then 3v, then 12v, then 13v, then 52v.
            // Index 3 gives 156 bytes past the base at 2148007936 + 28652, and T4 ends up pointing
            // at the first record.
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652);
            c.T4 = (uint)(c.V0 + c.V1);
            c.V0 = 3u;
            // The first record gets 3 at byte 7 and zeros in four groups of bytes. The flag then
            // decides which bytes change: a set flag writes 175 to bytes 18 and 6, and a clear
            // flag writes 95 to bytes 17 and 5.
            _p.WriteU8((uint)((uint)(c.T4 + 7)), (byte)c.V0);
            c.V0 = (uint)(c.S1 & 255);
            _p.WriteU8((uint)((uint)(c.T4 + 40)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 28)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 16)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 4)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 41)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 29)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 17)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 5)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 42)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 30)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 18)), (byte)0);
            if (c.V0 == 0u) { _p.WriteU8((uint)((uint)(c.T4 + 6)), (byte)0); goto Label_0004; }
            _p.WriteU8((uint)((uint)(c.T4 + 6)), (byte)0);
            c.V0 = 175u;
            _p.WriteU8((uint)((uint)(c.T4 + 18)), (byte)c.V0);
            _p.WriteU8((uint)((uint)(c.T4 + 6)), (byte)c.V0);
            goto Label_0014;
            Label_0004:
            c.V0 = 95u;
            _p.WriteU8((uint)((uint)(c.T4 + 17)), (byte)c.V0);
            _p.WriteU8((uint)((uint)(c.T4 + 5)), (byte)c.V0);
            Label_0014:
            c.V0 = (uint)(c.S1 & 255); if (c.V0 == 0u) { c.T5 = 7u; goto Label_0008; }
            c.T5 = 7u;
            c.S0 = (uint)(c.S0 + 4);
            goto Label_0018;
            Label_0008:
            c.V0 = 212u;
            c.T5 = (uint)(c.V0 - c.S0);
            Label_0018:
            c.V1 = (uint)(c.T5 + c.S0);
            c.V0 = (uint)(c.V1 + 32);
            c.T2 = (uint)(c.T5 + 10);
            c.T3 = (uint)(c.V1 + 24);
            _p.WriteU16((uint)((uint)(c.T4 + 44)), (ushort)(c.V0));
            _p.WriteU16((uint)((uint)(c.T4 + 20)), (ushort)(c.V0));
            c.V0 = 208u;
            _p.WriteU16((uint)((uint)(c.T4 + 22)), (ushort)(c.V0));
            _p.WriteU16((uint)((uint)(c.T4 + 10)), (ushort)(c.V0));
            c.V0 = 223u;
            _p.WriteU16((uint)((uint)(c.T4 + 46)), (ushort)(c.V0));
            _p.WriteU16((uint)((uint)(c.T4 + 34)), (ushort)(c.V0));
            c.V0 = 494u;
            _p.WriteU16((uint)((uint)(c.T4 + 38)), (ushort)(c.V0));
            c.V0 = 17u;
            c.A1 = 31u;
            c.A0 = 407u;
            _p.WriteU16((uint)((uint)(c.T4 + 50)), (ushort)(c.V0));
            c.V0 = (uint)(c.T5 - 6);
            c.T1 = 203u;
            c.T0 = 16u;
            c.A2 = 24u;
            c.A3 = 495u;
            _p.WriteU16((uint)((uint)(c.T4 + 32)), (ushort)(c.T5));
            _p.WriteU16((uint)((uint)(c.T4 + 8)), (ushort)(c.T5));
            // Glyphs start 16 past the left edge. The second record's position, T5 - 6, is taken
            // into V0 just before this change.
            c.T5 = (uint)(c.T5 + 16);
            // The next record is reached through the word at offset 0 of the current one, so the
            // records form a singly linked chain that the code walks in order.
            c.T4 = (uint)(_p.ReadU32((uint)((c.T4))));
            // The second and third records share every field except position and byte 12: they sit
            // at T5 - 6 and at right edge + 22, take 128 or 168 at byte 12, and get 16 and 24 at
            // bytes 24 and 25.
            c.V1 = (uint)(c.V1 + 22);
            _p.WriteU16((uint)((uint)(c.T4 + 8)), (ushort)(c.V0));
            c.V0 = 128u;
            _p.WriteU16((uint)((uint)(c.T4 + 26)), (ushort)(c.A1));
            _p.WriteU16((uint)((uint)(c.T4 + 14)), (ushort)(c.A0));
            _p.WriteU16((uint)((uint)(c.T4 + 10)), (ushort)(c.T1));
            _p.WriteU8((uint)((uint)(c.T4 + 12)), (byte)c.V0);
            _p.WriteU8((uint)((uint)(c.T4 + 13)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 24)), (byte)c.T0);
            _p.WriteU8((uint)((uint)(c.T4 + 25)), (byte)c.A2);
            _p.WriteU16((uint)((uint)(c.T4 + 38)), (ushort)c.A3);
            _p.WriteU16((uint)((uint)(c.T4 + 50)), (ushort)0);
            c.T4 = (uint)(_p.ReadU32((uint)((c.T4))));
            c.V0 = 168u;
            _p.WriteU16((uint)((uint)(c.T4 + 26)), (ushort)(c.A1));
            _p.WriteU16((uint)((uint)(c.T4 + 14)), (ushort)(c.A0));
            _p.WriteU16((uint)((uint)(c.T4 + 8)), (ushort)(c.V1));
            _p.WriteU16((uint)((uint)(c.T4 + 10)), (ushort)(c.T1));
            _p.WriteU8((uint)((uint)(c.T4 + 12)), (byte)c.V0);
            _p.WriteU8((uint)((uint)(c.T4 + 13)), (byte)0);
            _p.WriteU8((uint)((uint)(c.T4 + 24)), (byte)c.T0);
            _p.WriteU8((uint)((uint)(c.T4 + 25)), (byte)c.A2);
            _p.WriteU16((uint)((uint)(c.T4 + 38)), (ushort)c.A3);
            _p.WriteU16((uint)((uint)(c.T4 + 50)), (ushort)0);
            c.T4 = (uint)(_p.ReadU32((uint)((c.T4))));
            // The fourth record gets type byte 4 and spans T2 to T3 by 205 to 225, using the inset
            // and extended edges computed earlier.
            c.V0 = 4u;
            _p.WriteU8((uint)((uint)(c.T4 + 7)), (byte)c.V0);
            c.V0 = 205u;
            _p.WriteU16((uint)((uint)(c.T4 + 22)), (ushort)(c.V0));
            _p.WriteU16((uint)((uint)(c.T4 + 10)), (ushort)(c.V0));
            c.V0 = 225u;
            _p.WriteU16((uint)((uint)(c.T4 + 46)), (ushort)(c.V0));
            _p.WriteU16((uint)((uint)(c.T4 + 34)), (ushort)(c.V0));
            c.V0 = 152u;
            _p.WriteU8((uint)((uint)(c.T4 + 36)), (byte)c.V0);
            _p.WriteU8((uint)((uint)(c.T4 + 12)), (byte)c.V0);
            c.V0 = 156u;
            _p.WriteU8((uint)((uint)(c.T4 + 48)), (byte)c.V0);
            _p.WriteU8((uint)((uint)(c.T4 + 24)), (byte)c.V0);
            c.V0 = 2u;
            _p.WriteU8((uint)((uint)(c.T4 + 25)), (byte)c.V0);
            _p.WriteU8((uint)((uint)(c.T4 + 13)), (byte)c.V0);
            c.V0 = 22u;
            _p.WriteU16((uint)((uint)(c.T4 + 26)), (ushort)(c.A1));
            _p.WriteU16((uint)((uint)(c.T4 + 14)), (ushort)(c.A0));
            _p.WriteU16((uint)((uint)(c.T4 + 32)), (ushort)(c.T2));
            _p.WriteU16((uint)((uint)(c.T4 + 8)), (ushort)(c.T2));
            _p.WriteU16((uint)((uint)(c.T4 + 44)), (ushort)(c.T3));
            _p.WriteU16((uint)((uint)(c.T4 + 20)), (ushort)(c.T3));
            _p.WriteU8((uint)((uint)(c.T4 + 49)), (byte)c.V0);
            _p.WriteU8((uint)((uint)(c.T4 + 37)), (byte)c.V0);
            _p.WriteU16((uint)((uint)(c.T4 + 38)), (ushort)c.A3);
            _p.WriteU16((uint)((uint)(c.T4 + 50)), (ushort)0);
            c.T4 = (uint)(_p.ReadU32((uint)((c.T4))));
            // A zero link right after the frame means no glyph records follow, so the glyph loop
            // is skipped.
            if (c.T4 == 0u) { c.A1 = (uint)((c.SP + 16)); }
            else
            {
            c.A1 = (uint)((c.SP + 16));
            c.T1 = 30u;
            c.T0 = 406u;
            c.A0 = 8u;
            c.A3 = 496u;
            c.A2 = 212u;
            do
            {
            Interrupts.Poll(c, m);
            // A zero byte moves x on by 4 without using a record. A non-zero byte c fills the
            // current record at x = T5 with column (c & 15) * 8 and row (c & 240) >> 1, which is
            // the high nibble times 8, at size 8 by 8, then moves x on by 8 and steps to the next
            // record; c = 0x4A gives column 80 and row 32.
            c.V1 = (uint)(_p.ReadU8((uint)(c.A1)));
            if (c.V1 == 0u) { c.A1 = (uint)(c.A1 + 1); }
            else { c.A1 = (uint)(c.A1 + 1); _p.WriteU16((uint)((uint)(c.T4 + 8)), (ushort)(c.T5)); c.V0 = (uint)(c.V1 & 15); c.V0 = (uint)(c.V0 << 3); _p.WriteU8((uint)((uint)(c.T4 + 12)), (byte)c.V0); c.V0 = (uint)(c.V1 & 240); c.V0 = (uint)(c.V0 >> 1); _p.WriteU16((uint)((uint)(c.T4 + 26)), (ushort)(c.T1)); _p.WriteU16((uint)((uint)(c.T4 + 14)), (ushort)(c.T0)); _p.WriteU8((uint)((uint)(c.T4 + 13)), (byte)c.V0); _p.WriteU8((uint)((uint)(c.T4 + 25)), (byte)c.A0); _p.WriteU8((uint)((uint)(c.T4 + 24)), (byte)c.A0); _p.WriteU16((uint)((uint)(c.T4 + 38)), (ushort)c.A3); _p.WriteU16((uint)((uint)(c.T4 + 50)), (ushort)0); _p.WriteU16((uint)((uint)(c.T4 + 10)), (ushort)c.A2); c.T4 = (uint)(_p.ReadU32((uint)((c.T4))));
            c.T5 = (uint)(c.T5 + 8); continue; }
            c.T5 = (uint)(c.T5 + 4);
            } while (c.T4 != 0u);
            }
            // Reached only when records were obtained; stores 304 into a second global word.
            c.V0 = 304u;
            c.At = 2148073472u;
            _p.WriteU32((uint)((uint)(c.At + 29712)), c.V0);
            }
            // Restores RA, S1 and S0 from the offsets they were saved at and releases the 96-byte
            // frame.
            c.RA = (uint)(_p.ReadU32((uint)((uint)(c.SP + 88))));
            c.S1 = (uint)(_p.ReadU32((uint)((uint)(c.SP + 84))));
            c.S0 = (uint)(_p.ReadU32((uint)((uint)(c.SP + 80))));
            c.SP = (uint)(c.SP + 96);
        }

        /// <summary>
        /// A0 is the entity and S0 keeps it for the whole call. Step 0 initialises, 1 measures
        /// against a neighbour, 2 waits for proximity, 3 runs the slide, 8 is the child and 255
        /// edits a value; any other step goes straight to the tail. The halfword at 48 acts as a
        /// direction parameter, and its bit 256 marks a child.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFloorTrap(CpuContext c, IMemory m)
        {
            var _p = (PSMemory)m;
            c.SP = (uint)(c.SP - 64);
            _p.WriteU32((uint)((c.SP + 48)), c.S0);
            c.S0 = c.A0;
            _p.WriteU32((uint)((c.SP + 56)), c.RA);
            _p.WriteU32((uint)((uint)(c.SP + 52)), c.S1);
            c.A0 = (uint)(_p.ReadU16((uint)((c.S0 + 44))));
            c.A1 = 2u;
            // Step 2 skips this block. Inside it, values below 3 split into 0 and 1, then 8 is
            // tested, then 3 to 7 where only 3 has a case, then 255; any unmatched value jumps to
            // Label_0013.
            if (c.A0 == c.A1) { c.V0 = (uint)((int)c.A0 < 3 ? 1 : 0); }
            else
            {
            c.V0 = (uint)((int)c.A0 < 3 ? 1 : 0);
            if (c.V0 != 0u) { if (c.A0 == 0u) { c.V0 = 1u; goto Label_0000; }
            c.V0 = 1u;
            if (c.A0 == c.V0) { c.A0 = c.S0; goto Label_0002; }
            c.A0 = c.S0;
            goto Label_0013; }
            c.V0 = 8u;
            if (c.A0 == c.V0) { c.V0 = (uint)((int)c.A0 < 9 ? 1 : 0); goto Label_0010; }
            c.V0 = (uint)((int)c.A0 < 9 ? 1 : 0);
            if (c.V0 == 0u) { c.V0 = 3u; }
            else
            {
            c.V0 = 3u;
            if (c.A0 == c.V0) { c.V0 = 1u; goto Label_0005; }
            c.V0 = 1u;
            c.A0 = c.S0;
            goto Label_0013;
            }
            c.V0 = 255u;
            if (c.A0 == c.V0) { c.A0 = c.S0; goto Label_0011; }
            c.A0 = c.S0;
            goto Label_0013;
            Label_0000:
            c.A0 = unchecked((uint)(2149056512 + 2544));
            c.RA = 2149285144u;
            InitializeEntity_rnz0(c, m);
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 == 0u) { c.V0 = 3u; }
            else
            {
            c.V0 = 3u;
            _p.WriteU16((uint)((uint)(c.S0 + 86)), (ushort)c.V0);
            c.V0 = 8u;
            _p.WriteU16((uint)((uint)(c.S0 + 44)), (ushort)c.V0);
            goto Label_0012;
            }
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            // A non-zero parameter writes 2, 5 and 2 to offsets 86, 16 and 18 and decrements the
            // halfword at 36. A zero parameter writes 1, -5 and 2 instead.
            if (c.V0 == 0u) { c.A0 = 2u; }
            else
            {
            c.A0 = 2u;
            c.V1 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 36))));
            c.V0 = 5u;
            _p.WriteU16((uint)((uint)(c.S0 + 86)), (ushort)c.A0);
            _p.WriteU16((uint)((uint)(c.S0 + 16)), (ushort)c.V0);
            _p.WriteU16((uint)((uint)(c.S0 + 18)), (ushort)c.A0);
            c.V1 = (uint)(c.V1 - 1);
            _p.WriteU16((uint)((uint)(c.S0 + 36)), (ushort)c.V1);
            goto Label_0001;
            }
            c.V0 = 1u;
            _p.WriteU16((uint)((uint)(c.S0 + 86)), (ushort)c.V0);
            c.V0 = unchecked((uint)-5);
            _p.WriteU16((uint)((uint)(c.S0 + 16)), (ushort)c.V0);
            c.V0 = 2u;
            _p.WriteU16((uint)((uint)(c.S0 + 18)), (ushort)c.V0);
            Label_0001:
            c.A0 = 2148007936u;
            c.A0 = (uint)(c.A0 - 10152);
            c.A1 = (uint)(c.A0 + 6016);
            c.V0 = 6u;
            _p.WriteU8((uint)((uint)(c.S0 + 70)), (byte)c.V0);
            c.V0 = 5u;
            _p.WriteU8((uint)((uint)(c.S0 + 71)), (byte)c.V0);
            c.V0 = 80u;
            _p.WriteU16((uint)((uint)(c.S0 + 66)), (ushort)c.V0);
            c.V0 = 15u;
            _p.WriteU16((uint)((uint)(c.S0 + 64)), (ushort)c.V0);
            c.V0 = 1u;
            _p.WriteU16((uint)((uint)(c.S0 + 60)), (ushort)c.V0);
            c.RA = 2149285308u;
            // Calls a fixed-address routine with two table addresses 6016 bytes apart in A0 and
            // A1. Its V0, kept in S1, is the child entity; zero skips the spawn entirely.
            Dispatcher.Call(c, m, 2149255308u);
            c.S1 = (uint)(c.V0);
            if (c.S1 == 0u) { c.A0 = 26u; goto Label_0012; }
            c.A0 = 26u;
            c.A1 = (uint)(c.S0);
            c.A2 = (uint)(c.S1);
            c.RA = 2149285332u;
            CreateEntityFromEntity_rnz0(c, m);
            // The child gets 256 at 48 so that its own step 0 sends it to step 8, gets a back link
            // to this entity at word 156, and gets this entity's halfword 36 plus 1. A parent with
            // 10 there drops to 9 under a non-zero parameter, so its child gets 10.
            c.V0 = 256u;
            _p.WriteU16((uint)((uint)(c.S1 + 48)), (ushort)c.V0);
            _p.WriteU32((uint)((uint)(c.S1 + 156)), (uint)(c.S0));
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 36))));
            c.V0 = (uint)(c.V0 + 1);
            _p.WriteU16((uint)((uint)(c.S1 + 36)), (ushort)c.V0); goto Label_0012;
            Label_0002:
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 2))));
            c.V1 = 2147942400u;
            c.V1 = (uint)(_p.ReadU16((uint)((uint)(c.V1 + 12430))));
            c.A0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            c.V0 = (uint)(c.V0 + c.V1);
            if (c.A0 == 0u) { _p.WriteU16((uint)((uint)(c.S0 + 132)), (ushort)c.V0); }
            else { _p.WriteU16((uint)((uint)(c.S0 + 132)), (ushort)c.V0); c.S1 = (uint)(c.S0 - 188); goto Label_0003; }
            c.S1 = (uint)(c.S0 + 188);
            Label_0003:
            c.V1 = (uint)(_p.ReadU16((uint)((uint)(c.S1 + 38))));
            c.V0 = 26u;
            if (c.V1 != c.V0) { c.A0 = c.S0; goto Label_0013; }
            c.A0 = c.S0;
            c.A0 = (uint)(short)(_p.ReadU16((uint)((uint)(c.S1 + 2))));
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)(_p.ReadU16((uint)((uint)(c.V1 + 12430))));
            c.V0 = (uint)(short)(_p.ReadU16((uint)((uint)(c.S0 + 132))));
            c.A1 = (uint)(c.A0 + c.V1);
            c.V0 = (uint)(c.V0 + c.A1);
            // Adding the sign bit before the arithmetic shift halves toward zero, so -7 becomes -3
            // and 7 becomes 3.
            c.V1 = (uint)(c.V0 >> 31);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            c.V0 = (uint)((int)c.V0 >> 1);
            if (c.V1 == 0u) { _p.WriteU16((uint)((uint)(c.S0 + 134)), (ushort)c.V0); }
            else { _p.WriteU16((uint)((uint)(c.S0 + 134)), (ushort)c.V0); c.V0 = (uint)(c.V0 - 12); goto Label_0004; }
            // The target at 134 is the midpoint plus 12 when the parameter is zero and minus 12
            // otherwise. Both paths store it twice, and the second store holds the final value.
            c.V0 = (uint)(c.V0 + 12);
            Label_0004:
            _p.WriteU16((uint)((uint)(c.S0 + 134)), (ushort)c.V0);
            c.V0 = (uint)(short)(_p.ReadU16((uint)((uint)(c.S0 + 132))));
            c.V1 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 44))));
            // Offset 136 keeps the absolute gap between the neighbour's shifted position and 132,
            // and the step advances to 2. With 132 = 100 and a neighbour at 164, the midpoint is
            // 132, the target is 144 under a zero parameter, and the gap is 64.
            c.A1 = (uint)(c.A1 - c.V0);
            c.V1 = (uint)(c.V1 + 1);
            if ((int)c.A1 >= 0) { c.V0 = (uint)(c.A1); }
            else { c.V0 = (uint)(c.A1); c.V0 = (uint)(0u - c.V0); }
            _p.WriteU16((uint)((uint)(c.S0 + 136)), (ushort)c.V0);
            _p.WriteU16((uint)((uint)(c.S0 + 44)), (ushort)c.V1); goto Label_0012;
            }
            // Step 2 tests only while bit 0 of the global word at 2147942400 + 12064 is set. The
            // vertical gap between halfword 6 and the global at 13278 must be below 33. The
            // horizontal gap to the global at 13274, negated under a zero parameter, must be
            // positive and below halfword 136 for SetStep_rnz0 to be called with 3; a gap of zero
            // or less reaches the same tail call through Label_0014.
            c.A0 = (uint)(short)(_p.ReadU16((uint)((uint)(c.S0 + 6))));
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)(_p.ReadU16((uint)((uint)(c.V1 + 13278))));
            c.V0 = 2147942400u;
            c.V0 = (uint)(_p.ReadU32((uint)((uint)(c.V0 + 12064))));
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0u) { c.A0 = (uint)(c.A0 - c.V1); goto Label_0012; }
            c.A0 = (uint)(c.A0 - c.V1);
            if ((int)c.A0 >= 0) { c.V0 = (uint)(c.A0); }
            else { c.V0 = (uint)(c.A0); c.V0 = (uint)(0u - c.V0); }
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
            if (c.V0 == 0u) { c.A0 = c.S0; goto Label_0013; }
            c.A0 = c.S0;
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)(_p.ReadU16((uint)((uint)(c.V0 + 13274))));
            c.V1 = (uint)(short)(_p.ReadU16((uint)((uint)(c.S0 + 2))));
            c.A0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            if (c.A0 != 0u) { c.A1 = (uint)(c.V0 - c.V1); }
            else { c.A1 = (uint)(c.V0 - c.V1); c.A1 = (uint)(0u - c.A1); }
            c.V0 = (uint)(short)(_p.ReadU16((uint)((uint)(c.S0 + 136))));
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0u) { c.A0 = c.S0; goto Label_0013; }
            c.A0 = c.S0;
            if ((int)c.A1 <= 0) { c.A1 = 7u; goto Label_0014; }
            c.A1 = 7u;
            c.A0 = 3u;
            c.RA = 2149285652u;
            SetStep_rnz0(c, m);
            c.A0 = c.S0;
            goto Label_0013;
            Label_0005:
            c.V1 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 46))));
            if (c.V1 == c.V0) { c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); }
            else
            {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) { if (c.V1 == 0u) { c.A0 = c.S0; goto Label_0006; }
            c.A0 = c.S0;
            goto Label_0013; }
            if (c.V1 == c.A1) { goto Label_0007; }
            if (c.V1 == c.A0) { c.A0 = c.S0; goto Label_0009; }
            c.A0 = c.S0;
            goto Label_0013;
            Label_0006:
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            if (c.V0 != 0u) { c.V0 = 262144u; }
            else { c.V0 = 262144u; c.V0 = 4294705152u; }
            // The speed word at 8 becomes 262144 under a non-zero parameter and -262144 under a
            // zero one.
            _p.WriteU32((uint)((uint)(c.S0 + 8)), (uint)(c.V0));
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 46))));
            c.V0 = (uint)(c.V0 + 1);
            _p.WriteU16((uint)((uint)(c.S0 + 46)), (ushort)c.V0);
            }
            c.RA = 2149285772u;
            MoveEntity_rnz0(c, m);
            // The overshoot test computes 134 - (x + offset), negated under a zero parameter, and
            // a negative result means the entity has passed. It then snaps x so that x + offset
            // equals 134, loads 32 into 128, plays sound 1653 through PlaySfxPositional_rnz0 and
            // advances to substep 2.
            c.V0 = (uint)(short)(_p.ReadU16((uint)((uint)(c.S0 + 2))));
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)(_p.ReadU16((uint)((uint)(c.V1 + 12430))));
            c.A0 = (uint)(short)(_p.ReadU16((uint)((uint)(c.S0 + 134))));
            c.A1 = (uint)(c.V0 + c.V1);
            c.A1 = (uint)(c.A0 - c.A1);
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            if (c.V0 != 0u) { c.A2 = (uint)(c.A0); }
            else { c.A2 = (uint)(c.A0); c.A1 = (uint)(0u - c.A1); }
            if ((int)c.A1 >= 0) { c.A0 = c.S0; goto Label_0013; }
            c.A0 = c.S0;
            c.A0 = 1653u;
            c.V0 = (uint)(c.A2 - c.V1);
            _p.WriteU16((uint)((uint)(c.S0 + 2)), (ushort)c.V0);
            c.V0 = 32u;
            _p.WriteU16((uint)((uint)(c.S0 + 128)), (ushort)c.V0);
            c.RA = 2149285848u;
            PlaySfxPositional_rnz0(c, m);
            goto Label_0008;
            Label_0007:
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 128))));
            _p.WriteU32((uint)((uint)(c.S0 + 8)), (uint)(0u));
            c.V0 = (uint)(c.V0 - 1);
            _p.WriteU16((uint)((uint)(c.S0 + 128)), (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0u) { c.A0 = c.S0; goto Label_0013; }
            c.A0 = c.S0;
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            if (c.V0 != 0u) { c.V0 = 4294901760u; }
            else { c.V0 = 4294901760u; c.V0 = 65536u; }
            _p.WriteU32((uint)((uint)(c.S0 + 8)), (uint)(c.V0));
            Label_0008:
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 46))));
            c.V0 = (uint)(c.V0 + 1);
            _p.WriteU16((uint)((uint)(c.S0 + 46)), (ushort)c.V0); goto Label_0012;
            Label_0009:
            c.RA = 2149285936u;
            MoveEntity_rnz0(c, m);
            // Substep 3 uses the same overshoot test against 132, with the negation applied under
            // a non-zero parameter instead. On passing, it snaps x, zeroes the speed and calls
            // SetStep_rnz0 with 2 to return to waiting.
            c.V0 = (uint)(short)(_p.ReadU16((uint)((uint)(c.S0 + 2))));
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)(_p.ReadU16((uint)((uint)(c.V1 + 12430))));
            c.A0 = (uint)(short)(_p.ReadU16((uint)((uint)(c.S0 + 132))));
            c.A1 = (uint)(c.V0 + c.V1);
            c.A1 = (uint)(c.A0 - c.A1);
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            if (c.V0 == 0u) { c.A2 = (uint)(c.A0); }
            else { c.A2 = (uint)(c.A0); c.A1 = (uint)(0u - c.A1); }
            if ((int)c.A1 >= 0) { c.A0 = c.S0; goto Label_0013; }
            c.A0 = c.S0;
            c.A0 = 2u;
            c.V0 = (uint)(c.A2 - c.V1);
            _p.WriteU16((uint)((uint)(c.S0 + 2)), (ushort)c.V0);
            _p.WriteU32((uint)((uint)(c.S0 + 8)), (uint)(0u));
            c.RA = 2149286008u;
            SetStep_rnz0(c, m);
            c.A0 = c.S0;
            goto Label_0013;
            Label_0010:
            c.S1 = (uint)(_p.ReadU32((uint)((uint)(c.S0 + 156))));
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S1 + 2))));
            _p.WriteU16((uint)((uint)(c.S0 + 2)), (ushort)c.V0);
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S1 + 6))));
            _p.WriteU16((uint)((uint)(c.S0 + 6)), (ushort)c.V0);
            c.V0 = (uint)(_p.ReadU32((uint)((uint)(c.S1 + 8))));
            if (c.V0 == 0u) { c.A0 = c.S0; goto Label_0013; }
            c.A0 = c.S0;
            c.A0 = unchecked((uint)(2149056512 + 6364));
            c.A1 = (uint)(c.S0);
            c.RA = 2149286080u;
            AnimateEntity_rnz0(c, m);
            c.A0 = c.S0;
            goto Label_0013;
            Label_0011:
            c.A1 = (uint)(short)(_p.ReadU16((uint)((uint)(c.S0 + 86))));
            c.A0 = unchecked((uint)(2149253120 - 21212));
            c.RA = 2149286108u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.V0 + 29848))));
            c.V0 = (uint)(c.V0 & 128);
            if (c.V0 != 0u) { c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            if (c.V0 != 0u) { c.A0 = c.S0; goto Label_0013; }
            c.A0 = c.S0;
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 86))));
            c.V1 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = (uint)(c.V1 | 1);
            _p.WriteU16((uint)((uint)(c.S0 + 86)), (ushort)c.V0);
            _p.WriteU16((uint)((uint)(c.S0 + 48)), (ushort)c.V1); }
            else { _p.WriteU16((uint)((uint)(c.S0 + 48)), (ushort)0); }
            c.V0 = 2148073472u;
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.V0 + 29848))));
            c.V0 = (uint)(c.V0 & 32);
            if (c.V0 != 0u) { c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 46))));
            if (c.V0 != 0u) { c.A0 = c.S0; goto Label_0013; }
            c.A0 = c.S0;
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 86))));
            c.V1 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 46))));
            c.V0 = (uint)(c.V0 - 1);
            c.V1 = (uint)(c.V1 | 1);
            _p.WriteU16((uint)((uint)(c.S0 + 86)), (ushort)c.V0);
            _p.WriteU16((uint)((uint)(c.S0 + 46)), (ushort)c.V1); goto Label_0013; }
            _p.WriteU16((uint)((uint)(c.S0 + 46)), (ushort)0);
            Label_0012:
            c.A0 = c.S0;
            Label_0013:
            c.A1 = 7u;
            Label_0014:
            c.A2 = 6u;
            c.A3 = 4u;
            c.RA = 2149286272u;
            Dispatcher.Call(c, m, 2149257424u);
            c.V1 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 48))));
            c.V1 = (uint)(c.V1 & 256);
            if (c.V1 != 0u) { c.V0 = (uint)(c.V0 & 4); }
            else
            {
            c.V0 = (uint)(c.V0 & 4);
            if (c.V0 != 0u) { c.A1 = unchecked((uint)(2148073472 + 29834));
            c.A0 = (uint)(_p.ReadU32((uint)((c.S0 + 8))));
            c.V0 = 2147942400u;
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.V0 + 13278))));
            c.V1 = (uint)(_p.ReadU16((uint)((c.A1))));
            c.V0 = (uint)(c.V0 + c.A0);
            c.V1 = (uint)(c.V1 + c.A0);
            c.At = 2147942400u;
            _p.WriteU16((uint)((uint)(c.At + 13278)), (ushort)c.V0);
            _p.WriteU16((uint)((c.A1)), (ushort)c.V1); }
            }
            // A non-zero byte 72 reloads word 140 with 63, and 140 then counts down to zero and
            // stays there. Halfword 22 becomes the halfword at 2149056512 + 2550 plus 140 >> 3, so
            // 63 adds 7 and 7 adds 0.
            c.V0 = (uint)(_p.ReadU8((uint)((uint)(c.S0 + 72))));
            if (c.V0 == 0u) { c.V0 = 63u; }
            else { c.V0 = 63u; _p.WriteU32((uint)((uint)(c.S0 + 140)), (uint)(c.V0)); }
            c.V0 = (uint)(_p.ReadU32((uint)((uint)(c.S0 + 140))));
            if (c.V0 == 0u) { c.V0 = (uint)(c.V0 - 1); }
            else { c.V0 = (uint)(c.V0 - 1); _p.WriteU32((uint)((uint)(c.S0 + 140)), (uint)(c.V0)); }
            c.V0 = (uint)(_p.ReadU32((uint)((uint)(c.S0 + 140))));
            c.V1 = 2149056512u;
            c.V1 = (uint)(_p.ReadU16((uint)((uint)(c.V1 + 2550))));
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V1 = (uint)(c.V1 + c.V0);
            // Halfword 144 gets x plus the same global offset used for 132.
            c.V0 = (uint)(_p.ReadU16((uint)((uint)(c.S0 + 2))));
            _p.WriteU16((uint)((uint)(c.S0 + 22)), (ushort)c.V1);
            c.V1 = 2147942400u;
            c.V1 = (uint)(_p.ReadU16((uint)((uint)(c.V1 + 12430))));
            c.V0 = (uint)(c.V0 + c.V1);
            _p.WriteU16((uint)((uint)(c.S0 + 144)), (ushort)c.V0);
            // Restores RA, S1 and S0 and releases the 64-byte frame.
            c.RA = (uint)(_p.ReadU32((uint)((uint)(c.SP + 56))));
            c.S1 = (uint)(_p.ReadU32((uint)((uint)(c.SP + 52))));
            c.S0 = (uint)(_p.ReadU32((uint)((uint)(c.SP + 48))));
            c.SP = (uint)(c.SP + 64);
        }
    }
}
