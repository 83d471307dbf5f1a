/*
 * Three routines run on an emulated MIPS register context and a memory object that each casts to
 * PSMemory, following the MIPS calling convention: arguments go in A0 to A2, results come back in
 * V0 and return addresses in RA, and S0, S1 and RA are saved in a stack frame cut from SP and
 * restored before returning. The two entity updates branch on the step halfword at entity offset
 * 44 and set up through InitializeEntity_no0 when it is 0. Both entity updates call the routine at
 * the fixed address 2149349680 with a table pointer in A0 and the entity in A1.
 * BottomCornerText_no0 and EntitySoulStealOrb_no0 share a pool of 52-byte records at 2148007936 +
 * 28652. They get a pool index from the function pointer stored at 2147745792 - 14408, and a
 * result of -1 stops their setup.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#nullable enable

namespace Recompiled
{
    public static partial class SoTN_no0
    {
        /// <summary>
        /// Per-frame update for the entity that A0 points to. The halfword at +48 selects a 20-byte
        /// entry in the table at 2149056512 + 5460, so a value of 3 lands at offset 60. On step 0
        /// the entity is initialised and several fields are copied from that entry. On every call,
        /// including the first, the entry's word at +16 is passed with the entity to the routine at
        /// 2149349680.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRoomForeground_no0(CpuContext c, IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserve 32 bytes and save S0, S1 and RA, which the calls below may clobber; they are
            // reloaded from the same slots at the end.
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.A0 = mem.ReadU16(c.S0 + 44u);
            // V0 = V1 * 20, built as ((V1 << 2) + V1) << 2, which is the byte offset of the entry
            // within the table.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 5460u;
            if (c.A0 != 0)
            {
                // S1 gets the entry pointer in both branches because the call at the end reads
                // from it.
                c.S1 = c.V0 + c.V1;
            }
            else
            {
                c.S1 = c.V0 + c.V1;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2792u;
                c.RA = 2149346280u;
                // The copies below run after InitializeEntity_no0, so they are the last values
                // written to those entity offsets.
                InitializeEntity_no0(c, m);
                c.V0 = mem.ReadU16(c.S1 + 0u);
                mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 2u);
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 4u);
                mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6u);
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 8u);
                mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 10u);
                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                // A zero word at entry +12 leaves entity +52 as it was, so only nonzero entries
                // override it.
                c.V0 = mem.ReadU32(c.S1 + 12u);
                if (c.V0 != 0u)
                {
                    mem.WriteU32(c.S0 + 52u, c.V0);
                }
                // Entries with index 5 or above also get 2048 at +30 and bit 4 set in the byte at
                // +25, which was just copied from the entry; indices 0 to 4 skip both.
                c.V0 = mem.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 < 5u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V1 = 2048u;
                }
                else
                {
                    c.V1 = 2048u;
                    c.V0 = mem.ReadU8(c.S0 + 25u);
                    mem.WriteU16(c.S0 + 30u, (ushort)c.V1);
                    c.V0 = c.V0 | 4u;
                    mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                }
            }
            // This runs on every step. The entry's word at +16 becomes A0 and the entity becomes
            // A1 for the routine at 2149349680, and its V0 result is not used.
            c.A0 = mem.ReadU32(c.S1 + 16u);
            c.A1 = c.S0;
            c.RA = 2149346420u;
            Dispatcher.Call(c, m, 2149349680u);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// Decodes an escaped byte string (A0) into a 64-byte stack buffer and measures its width.
        /// It then requests pool records and fills them as four fixed records followed by one
        /// record per nonzero character. The low byte of A1 sets placement: zero right-aligns the
        /// text against x 212, and nonzero starts it at x 7. If the pool call returns -1, nothing
        /// is filled, but the -1 is still stored in the global at 2148073472 + 29716.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BottomCornerText_no0(CpuContext c, IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The 96-byte frame holds the text buffer at SP+16 to SP+79 and saves S0, S1 and RA at
            // +80, +84 and +88.
            c.SP = c.SP - 96u;
            mem.WriteU32(c.SP + 84u, c.S1);
            c.S1 = c.A1;
            c.A1 = c.SP + 16u;
            mem.WriteU32(c.SP + 80u, c.S0);
            // S0 accumulates the text width in pixels and T5 counts nonzero characters; both start
            // at zero.
            c.S0 = 0u;
            c.T5 = 0u;
            c.V0 = 63u;
            mem.WriteU32(c.SP + 88u, c.RA);
            // Zeroes the buffer. V0 counts down from 63 and the loop breaks once V0 goes negative,
            // which happens after the write for V0 = 0, so there are 64 writes. Interrupts.Poll
            // runs on every pass of each loop here.
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.A1, (byte)0);
                c.V0 = c.V0 + 4294967295u;
                if ((int)c.V0 < 0)
                {
                    break;
                }
                c.A1 = c.A1 + 1u;
            }
            c.A1 = c.A1 + 1u;
            c.A1 = c.SP + 16u;
            c.V0 = 255u;
            // Copies the source into the buffer. A byte of 255 is an escape: 255 followed by 0
            // ends the string, and 255 followed by any other byte stores that byte as-is, so 255
            // 255 stores a literal 255. A plain 0 does not end the string and is stored like any
            // other byte.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A0 + 0u);
                if (c.V1 != c.V0)
                {
                    c.A0 = c.A0 + 1u;
                }
                else
                {
                    c.A0 = c.A0 + 1u;
                    c.V1 = mem.ReadU8(c.A0 + 0u);
                    if (c.V1 == 0u)
                    {
                        c.A0 = c.A0 + 1u;
                        break;
                    }
                    c.A0 = c.A0 + 1u;
                }
                mem.WriteU8(c.A1 + 0u, (byte)c.V1);
                // Each stored zero adds 4 to the width, and each other byte adds 8 and increments
                // T5. For example, two nonzero bytes around one zero give S0 = 20 and T5 = 2.
                if (c.V1 == 0u)
                {
                    c.A1 = c.A1 + 1u;
                    c.S0 = c.S0 + 4u;
                }
                else
                {
                    c.A1 = c.A1 + 1u;
                    c.T5 = c.T5 + 1u;
                    c.S0 = c.S0 + 8u;
                }
            }
            // Asks for T5 + 4 records, one per nonzero character plus four fixed ones, by calling
            // the stored function pointer with A0 = 6. The count is truncated to 16 bits first.
            c.A1 = c.T5 & 65535u;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = c.A1 + 4u;
            c.RA = 2149346596u;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result, so 65535 compares equal to 4294967295
            // (-1), the value that skips all filling.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29716u, c.V1);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                // The record address is the pool base plus index * 52, where 52 is built as ((((i
                // << 1) + i) << 2) + i) << 2; index 2 gives offset 104.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.T4 = c.V0 + c.V1;
                c.V0 = 3u;
                // The first record gets 3 at +7 and a run of cleared bytes.
                mem.WriteU8(c.T4 + 7u, (byte)c.V0);
                c.V0 = c.S1 & 255u;
                mem.WriteU8(c.T4 + 40u, (byte)0);
                mem.WriteU8(c.T4 + 28u, (byte)0);
                mem.WriteU8(c.T4 + 16u, (byte)0);
                mem.WriteU8(c.T4 + 4u, (byte)0);
                mem.WriteU8(c.T4 + 41u, (byte)0);
                mem.WriteU8(c.T4 + 29u, (byte)0);
                mem.WriteU8(c.T4 + 17u, (byte)0);
                mem.WriteU8(c.T4 + 5u, (byte)0);
                mem.WriteU8(c.T4 + 42u, (byte)0);
                mem.WriteU8(c.T4 + 30u, (byte)0);
                mem.WriteU8(c.T4 + 18u, (byte)0);
                // Placement flag 0 writes 95 to +17 and +5; any other flag writes 175 to +18 and
                // +6. Both branches zero +6 first.
                if (c.V0 == 0u)
                {
                    mem.WriteU8(c.T4 + 6u, (byte)0);
                    c.V0 = 95u;
                    mem.WriteU8(c.T4 + 17u, (byte)c.V0);
                    mem.WriteU8(c.T4 + 5u, (byte)c.V0);
                }
                else
                {
                    mem.WriteU8(c.T4 + 6u, (byte)0);
                    c.V0 = 175u;
                    mem.WriteU8(c.T4 + 18u, (byte)c.V0);
                    mem.WriteU8(c.T4 + 6u, (byte)c.V0);
                }
                c.V0 = c.S1 & 255u;
                // Sets the left edge T5. Flag 0 right-aligns with T5 = 212 - width; otherwise T5 =
                // 7 and the width is padded by 4. For example, a width of 44 gives T5 = 168 with
                // flag 0, or T5 = 7 and width 48 otherwise.
                if (c.V0 == 0u)
                {
                    c.T5 = 7u;
                    c.V0 = 212u;
                    c.T5 = c.V0 - c.S0;
                }
                else
                {
                    c.T5 = 7u;
                    c.S0 = c.S0 + 4u;
                }
                // V1 is the text's right end. The first record gets T5 at +8 and +32, V1 + 32 at
                // +20 and +44, 208 at +10 and +22, and 223 at +34 and +46. T2 = T5 + 10 and T3 =
                // V1 + 24 are kept for the fourth record. With T5 = 168 and width 44: V1 = 212,
                // the right value is 244, T2 = 178 and T3 = 236.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 32u;
                c.T2 = c.T5 + 10u;
                c.T3 = c.V1 + 24u;
                mem.WriteU16(c.T4 + 44u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 20u, (ushort)c.V0);
                c.V0 = 208u;
                mem.WriteU16(c.T4 + 22u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 10u, (ushort)c.V0);
                c.V0 = 223u;
                mem.WriteU16(c.T4 + 46u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 34u, (ushort)c.V0);
                c.V0 = 494u;
                mem.WriteU16(c.T4 + 38u, (ushort)c.V0);
                c.V0 = 17u;
                c.A1 = 31u;
                c.A0 = 407u;
                mem.WriteU16(c.T4 + 50u, (ushort)c.V0);
                // V0 = T5 - 6 is taken before T5 advances by 16 to the x of the first character.
                c.V0 = c.T5 - 6u;
                c.T1 = 203u;
                c.T0 = 16u;
                c.A2 = 24u;
                c.A3 = 495u;
                mem.WriteU16(c.T4 + 32u, (ushort)c.T5);
                mem.WriteU16(c.T4 + 8u, (ushort)c.T5);
                c.T5 = c.T5 + 16u;
                // Each following record is reached through the link word at offset 0 of the
                // previous one.
                c.T4 = mem.ReadU32(c.T4 + 0u);
                // The third record's +8 is V1 + 22 and the second record's is T5 - 6. Their other
                // fields match except +12, which is 128 in the second and 168 in the third.
                c.V1 = c.V1 + 22u;
                mem.WriteU16(c.T4 + 8u, (ushort)c.V0);
                c.V0 = 128u;
                mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
                mem.WriteU16(c.T4 + 10u, (ushort)c.T1);
                mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                mem.WriteU8(c.T4 + 13u, (byte)0);
                mem.WriteU8(c.T4 + 24u, (byte)c.T0);
                mem.WriteU8(c.T4 + 25u, (byte)c.A2);
                mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50u, (ushort)0);
                c.T4 = mem.ReadU32(c.T4 + 0u);
                c.V0 = 168u;
                mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
                mem.WriteU16(c.T4 + 8u, (ushort)c.V1);
                mem.WriteU16(c.T4 + 10u, (ushort)c.T1);
                mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                mem.WriteU8(c.T4 + 13u, (byte)0);
                mem.WriteU8(c.T4 + 24u, (byte)c.T0);
                mem.WriteU8(c.T4 + 25u, (byte)c.A2);
                mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50u, (ushort)0);
                // The fourth record gets 4 at +7, x values from T2 and T3, y values 205 and 225,
                // and fixed byte values in the paired slots +12/+36, +24/+48, +13/+25 and +37/+49.
                c.T4 = mem.ReadU32(c.T4 + 0u);
                c.V0 = 4u;
                mem.WriteU8(c.T4 + 7u, (byte)c.V0);
                c.V0 = 205u;
                mem.WriteU16(c.T4 + 22u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 10u, (ushort)c.V0);
                c.V0 = 225u;
                mem.WriteU16(c.T4 + 46u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 34u, (ushort)c.V0);
                c.V0 = 152u;
                mem.WriteU8(c.T4 + 36u, (byte)c.V0);
                mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                c.V0 = 156u;
                mem.WriteU8(c.T4 + 48u, (byte)c.V0);
                mem.WriteU8(c.T4 + 24u, (byte)c.V0);
                c.V0 = 2u;
                mem.WriteU8(c.T4 + 25u, (byte)c.V0);
                mem.WriteU8(c.T4 + 13u, (byte)c.V0);
                c.V0 = 22u;
                mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
                mem.WriteU16(c.T4 + 32u, (ushort)c.T2);
                mem.WriteU16(c.T4 + 8u, (ushort)c.T2);
                mem.WriteU16(c.T4 + 44u, (ushort)c.T3);
                mem.WriteU16(c.T4 + 20u, (ushort)c.T3);
                mem.WriteU8(c.T4 + 49u, (byte)c.V0);
                mem.WriteU8(c.T4 + 37u, (byte)c.V0);
                mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50u, (ushort)0);
                // T4 is the first character record; if the chain already ends here, the character
                // loop is skipped.
                c.T4 = mem.ReadU32(c.T4 + 0u);
                if (c.T4 == 0u)
                {
                    c.A1 = c.SP + 16u;
                }
                else
                {
                    c.A1 = c.SP + 16u;
                    c.T1 = 30u;
                    c.T0 = 406u;
                    c.A0 = 8u;
                    c.A3 = 496u;
                    c.A2 = 212u;
                    // Walks the buffer from its start. A zero byte only moves x on by 4 and uses
                    // no record. A nonzero byte fills the current record at x = T5, follows the
                    // link and moves x on by 8. The loop ends when a link read is zero.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.A1 + 0u);
                        if (c.V1 == 0u)
                        {
                            c.A1 = c.A1 + 1u;
                            c.T5 = c.T5 + 4u;
                        }
                        else
                        {
                            c.A1 = c.A1 + 1u;
                            mem.WriteU16(c.T4 + 8u, (ushort)c.T5);
                            // The byte's low nibble times 8 goes to +12, and its high nibble times
                            // 8 (the masked byte shifted right once) goes to +13. For example, a
                            // byte of 35 gives 24 and 16.
                            c.V0 = c.V1 & 15u;
                            c.V0 = c.V0 << 3;
                            mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                            c.V0 = c.V1 & 240u;
                            c.V0 = c.V0 >> 1;
                            mem.WriteU16(c.T4 + 26u, (ushort)c.T1);
                            mem.WriteU16(c.T4 + 14u, (ushort)c.T0);
                            mem.WriteU8(c.T4 + 13u, (byte)c.V0);
                            mem.WriteU8(c.T4 + 25u, (byte)c.A0);
                            mem.WriteU8(c.T4 + 24u, (byte)c.A0);
                            mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                            mem.WriteU16(c.T4 + 50u, (ushort)0);
                            mem.WriteU16(c.T4 + 10u, (ushort)c.A2);
                            c.T4 = mem.ReadU32(c.T4 + 0u);
                            c.T5 = c.T5 + 8u;
                        }
                    } while (c.T4 != 0u);
                }
                // 304 is stored at 2148073472 + 29712 only when the pool call succeeded.
                c.V0 = 304u;
                c.At = 2148073472u;
                mem.WriteU32(c.At + 29712u, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 88u);
            c.S1 = mem.ReadU32(c.SP + 84u);
            c.S0 = mem.ReadU32(c.SP + 80u);
            c.SP = c.SP + 96u;
        }
        
        /// <summary>
        /// Per-frame update for the entity in A0, driven by the step at +44. Step 0 reserves one
        /// pool record and stores its index at +100. It then sets a starting heading at +124: the
        /// angle toward the entity at 2147942400 + 13272, plus or minus a random table value. Step
        /// 1 turns and moves the entity using that angle each frame, raises the values at +126 and
        /// +128, and copies frame-table data into its record until the byte at +72 becomes nonzero,
        /// at which point the entity is destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySoulStealOrb_no0(CpuContext c, IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
                // Requests one record (A0 = 4, A1 = 1) through the shared function pointer. A
                // sign-extended result of -1 destroys the entity at once.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149347336u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S0 == c.V0)
                {
                    c.A0 = c.S1;
                    c.RA = 2149347700u;
                    DestroyEntity_no0(c, m);
                }
                else
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2672u;
                    c.RA = 2149347372u;
                    InitializeEntity_no0(c, m);
                    c.A0 = c.S1;
                    c.A1 = 2147942400u;
                    c.A1 = c.A1 + 13272u;
                    // The record address is index * 52 from the pool base, and its halfword at +50
                    // (28702 - 28652) is set to 8.
                    c.V0 = c.S0 << 1;
                    c.V0 = c.V0 + c.S0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 8u;
                    c.At = 2148007936u;
                    c.At = c.At + c.V0;
                    mem.WriteU16(c.At + 28702u, (ushort)c.V1);
                    // Keeps the record index at +100 for step 1, clears +84 and sets bit 23
                    // (8388608) in the word at +52.
                    c.V0 = mem.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    mem.WriteU32(c.S1 + 100u, c.S0);
                    mem.WriteU16(c.S1 + 84u, (ushort)0);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 52u, c.V0);
                    c.RA = 2149347448u;
                    // A0 is this entity and A1 the entity at 2147942400 + 13272; the returned
                    // angle is kept in S0.
                    GetAngleBetweenEntities_no0(c, m);
                    c.S0 = c.V0;
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6u);
                    c.A0 = 2147942400u;
                    c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13274u);
                    // A2 is 1 when the signed halfword at +6 is below 113. V1 is 1 when the signed
                    // halfword at +2 is below the other entity's halfword at +2 (2147942400 +
                    // 13274). The selector A1 is A2 when V1 is 1 and A2 ^ 1 otherwise, so it is 1
                    // exactly when both tests agree.
                    c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2u);
                    c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                    if (c.V1 == 0)
                    {
                        c.A1 = c.A2 ^ 1u;
                    }
                    else
                    {
                        c.A1 = c.A2 ^ 1u;
                        c.A1 = c.A2;
                    }
                    // Selector 1 subtracts and selector 0 adds one of eight halfwords at
                    // 2149056512 + 5580, chosen by the low 3 bits of Random_no0 and doubled into a
                    // byte offset.
                    c.V0 = c.A1 & 65535u;
                    if (c.V0 != 0u)
                    {
                        c.RA = 2149347512u;
                        Random_no0(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 5580u);
                        c.V0 = c.S0 - c.V0;
                    }
                    else
                    {
                        c.RA = 2149347548u;
                        Random_no0(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 5580u);
                        c.V0 = c.V0 + c.S0;
                    }
                    mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    // Sets 1024 at +128 and 0 at +126 and clears +60; step 1 raises +126 and +128
                    // toward their caps.
                    c.V0 = 1024u;
                    mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 126u, (ushort)0);
                    mem.WriteU16(c.S1 + 60u, (ushort)0);
                }
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V1 = 16u;
                    // Counts frames at +130; when the sign-extended count reaches exactly 16, +60
                    // becomes 1.
                    c.V0 = mem.ReadU16(c.S1 + 130u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != c.V1)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
                    }
                    // A nonzero byte at +72 ends the entity. The halfword at 2147942400 + 12150 is
                    // set to 1, and 8 is written at +12152, only if that halfword was still 0; a
                    // nonzero value there is left alone.
                    c.V0 = mem.ReadU8(c.S1 + 72u);
                    if (c.V0 != 0u)
                    {
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 12150u;
                        c.V0 = mem.ReadU16(c.V1 + 0u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            mem.WriteU16(c.V1 + 0u, (ushort)c.V0);
                            c.V0 = 8u;
                            c.At = 2147942400u;
                            mem.WriteU16(c.At + 12152u, (ushort)c.V0);
                        }
                        c.A0 = c.S1;
                        c.RA = 2149347700u;
                        DestroyEntity_no0(c, m);
                    }
                    else
                    {
                        // While the signed halfword at +26 is below 256, +28 grows by 16 and the
                        // same value is copied into +26.
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26u);
                        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 28u);
                            c.V0 = c.V0 + 16u;
                            mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
                            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
                        }
                        // +126 grows by 2 per frame up to 512 and +128 by 4 per frame up to 2048.
                        // From the step 0 values of 0 and 1024, each cap is reached after 256
                        // frames.
                        c.V0 = mem.ReadU16(c.S1 + 126u);
                        c.V0 = c.V0 < 512u ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 126u);
                            c.V0 = c.V0 + 2u;
                            mem.WriteU16(c.S1 + 126u, (ushort)c.V0);
                        }
                        c.V0 = mem.ReadU16(c.S1 + 128u);
                        c.V0 = c.V0 < 2048u ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 128u);
                            c.V0 = c.V0 + 4u;
                            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                        }
                        c.A1 = 2147942400u;
                        c.A1 = c.A1 + 13272u;
                        c.A0 = c.S1;
                        c.RA = 2149347836u;
                        // GetNormalizedAngle_no0 is called with A0 = +126, A1 = the current
                        // heading at +124 and A2 = the fresh angle toward the other entity; its
                        // result becomes the new heading.
                        GetAngleBetweenEntities_no0(c, m);
                        c.A0 = mem.ReadU16(c.S1 + 126u);
                        c.A1 = mem.ReadU16(c.S1 + 124u);
                        c.A2 = c.V0 & 65535u;
                        c.RA = 2149347852u;
                        GetNormalizedAngle_no0(c, m);
                        c.A1 = mem.ReadU16(c.S1 + 128u);
                        c.A0 = c.V0 & 65535u;
                        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
                        // The new heading and the value at +128 go to UnkEntityFunc0_no0, then
                        // MoveEntity_no0 runs with the entity in A0.
                        c.RA = 2149347868u;
                        UnkEntityFunc0_no0(c, m);
                        c.A0 = c.S1;
                        c.RA = 2149347876u;
                        MoveEntity_no0(c, m);
                        // Finds the record reserved in step 0 from the index at +100, then calls
                        // the routine at 2149349680 with the table at 2149056512 + 5692 and the
                        // entity.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 5692u;
                        c.V1 = mem.ReadU32(c.S1 + 100u);
                        c.A1 = c.S1;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S0 = c.V0 + c.V1;
                        c.RA = 2149347928u;
                        Dispatcher.Call(c, m, 2149349680u);
                        c.V0 = 24u;
                        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                        c.V0 = 404u;
                        mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                        // The halfword at +86 picks a 16-byte entry in the table at 2149056512 +
                        // 5596. The offset is (value * 8 - 8), truncated to 16 bits, then doubled,
                        // so value 1 reads the first entry and value 2 starts 16 bytes in.
                        c.V0 = mem.ReadU16(c.S1 + 86u);
                        c.V1 = 2149056512u;
                        c.V1 = c.V1 + 5596u;
                        c.V0 = c.V0 << 3;
                        c.V0 = c.V0 - 8u;
                        c.V0 = c.V0 & 65535u;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.V1;
                        // The first two entry halfwords are added to the entity's halfwords at +2
                        // and +6 to give the record's +8/+32 and +10/+22. The next two are added
                        // to those results to give +20/+44 and +34/+46.
                        c.V1 = mem.ReadU16(c.S1 + 2u);
                        c.A0 = mem.ReadU16(c.V0 + 0u);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
                        mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
                        c.V1 = mem.ReadU16(c.S1 + 6u);
                        c.A0 = mem.ReadU16(c.V0 + 0u);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                        mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                        c.V1 = mem.ReadU16(c.S0 + 8u);
                        c.A0 = mem.ReadU16(c.V0 + 0u);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
                        c.V1 = mem.ReadU16(c.S0 + 10u);
                        c.A0 = mem.ReadU16(c.V0 + 0u);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
                        mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
                        // The last four entry slots are each read as a single byte at the slot's
                        // start and written to two record offsets.
                        c.V1 = mem.ReadU8(c.V0 + 0u);
                        c.V0 = c.V0 + 2u;
                        mem.WriteU8(c.S0 + 36u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 12u, (byte)c.V1);
                        c.V1 = mem.ReadU8(c.V0 + 0u);
                        c.V0 = c.V0 + 2u;
                        mem.WriteU8(c.S0 + 25u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 13u, (byte)c.V1);
                        c.V1 = mem.ReadU8(c.V0 + 0u);
                        mem.WriteU8(c.S0 + 48u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.V0 + 2u);
                        mem.WriteU8(c.S0 + 49u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                        // The record's +38 takes the entity's halfword at +36, and +50, set to 8
                        // in step 0, is cleared.
                        c.V0 = mem.ReadU16(c.S1 + 36u);
                        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 50u, (ushort)0);
                    }
                }
                else
                {
                    // Any step other than 0 and 1 reaches the epilogue with nothing changed.
                    c.V1 = 16u;
                }
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
