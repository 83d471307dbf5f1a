/*
 * Both routines work on a register context c and a memory m, keeping their stack frames in m
 * through SP and saving the registers they reuse. BottomCornerText_no1 copies an escape-coded byte
 * string into a 64-byte stack buffer while summing a width. It then calls a function whose address
 * is read from memory to get a record index, stores that index in a global word and, unless it is
 * -1, fills a linked chain of 52-byte records: four laid out from the width, then one per non-zero
 * buffer byte. SkeletonAttackCheck_no1 runs two calls against the object at A0, may subtract one
 * of its words from another, and calls SetStep_no1 with 5, or with 4 when a byte countdown reaches
 * zero.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BottomCornerText_no1(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The frame is 96 bytes: S0, S1 and RA are saved at SP+80, SP+84 and SP+88, and SP+16
            // to SP+79 is the buffer; A0 is the source pointer, and the low byte of A1, kept in
            // S1, later picks between two layouts.
            c.SP = c.SP - 96u;
            mem.WriteU32(c.SP + 84u, c.S1);
            c.S1 = c.A1;
            c.A1 = c.SP + 16u;
            mem.WriteU32(c.SP + 80u, c.S0);
            c.S0 = 0u;
            c.T5 = 0u;
            c.V0 = 63u;
            mem.WriteU32(c.SP + 88u, c.RA);
            // V0 runs from 63 down to -1 with a zero written before each decrement, so exactly 64
            // bytes are cleared.
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.A1, (byte)(0u));
                c.V0 = c.V0 - 1u;
                if ((int)c.V0 < 0) break;
                c.A1 = c.A1 + 1u;
            }

            c.A1 = c.A1 + 1u;
            c.A1 = c.SP + 16u;
            c.V0 = 255u;

            // A 255 byte acts as a prefix: 255 then 0 ends the copy, and 255 then any other value
            // copies that value. Every other byte, including a bare 0, is copied as it is and does
            // not end the string.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A0);

                if (c.V1 != c.V0)
                {
                    c.A0 = c.A0 + 1u;
                }
                else
                {
                    c.A0 = c.A0 + 1u;
                    c.V1 = mem.ReadU8(c.A0);

                    if (c.V1 == (0u))
                        { c.A0 = c.A0 + 1u; break; }

                    c.A0 = c.A0 + 1u;
                }

                mem.WriteU8(c.A1, (byte)(c.V1));

                // A copied zero adds 4 to the width S0, and a non-zero byte adds 8 and is counted
                // in T5; e.g. source 0x41,0x00,0x42,255,0 gives buffer 41 00 42, T5=2 and S0=20.
                if (c.V1 == (0u))
                {
                    c.A1 = c.A1 + 1u;
                }
                else
                {
                    c.A1 = c.A1 + 1u;
                    c.T5 = c.T5 + 1u;
                    c.S0 = c.S0 + 8u;
                    continue;
                }

                c.S0 = c.S0 + 4u;
            }

            // The callee gets A0=6 and A1 = low 16 bits of the count plus 4; its result is
            // sign-extended from 16 bits, so 0xFFFF becomes -1 and skips all record filling.
            c.A1 = c.T5 & 0xFFFFu;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7B8u);
            c.A1 = c.A1 + 4u;
            c.RA = 2149372736u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16/*16*/;
            c.V1 = (uint)((int)c.V0 >> 16/*16*/);
            c.V0 = 4294967295u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29716u, c.V1);

            if (c.V1 != c.V0)
            {
                // The shifts and adds give 52 times the index: 2i, 3i, 12i, 13i, 52i; e.g. index 2
                // gives 104, so T4 addresses that record in the table.
                c.V0 = c.V1 << 1/*1*/;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2/*2*/;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2/*2*/;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.T4 = c.V0 + c.V1;
                c.V0 = 3u;
                mem.WriteU8(c.T4 + 7u, (byte)(c.V0));
                c.V0 = c.S1 & 0xFFu;
                // In the first record, the bytes at offsets 4–6, 16–18, 28–30 and 40–42 are
                // cleared. The S1 low byte then puts 95 into offsets 5 and 17 when zero, or 175
                // into offsets 6 and 18 otherwise.
                mem.WriteU8(c.T4 + 40u, (byte)(0u));
                mem.WriteU8(c.T4 + 28u, (byte)(0u));
                mem.WriteU8(c.T4 + 16u, (byte)(0u));
                mem.WriteU8(c.T4 + 4u, (byte)(0u));
                mem.WriteU8(c.T4 + 41u, (byte)(0u));
                mem.WriteU8(c.T4 + 29u, (byte)(0u));
                mem.WriteU8(c.T4 + 17u, (byte)(0u));
                mem.WriteU8(c.T4 + 5u, (byte)(0u));
                mem.WriteU8(c.T4 + 42u, (byte)(0u));
                mem.WriteU8(c.T4 + 30u, (byte)(0u));
                mem.WriteU8(c.T4 + 18u, (byte)(0u));

                if (c.V0 == (0u))
                {
                    mem.WriteU8(c.T4 + 6u, (byte)(0u));
                    c.V0 = 95u;
                    mem.WriteU8(c.T4 + 17u, (byte)(c.V0));
                    mem.WriteU8(c.T4 + 5u, (byte)(c.V0));
                }
                else
                {
                    mem.WriteU8(c.T4 + 6u, (byte)(0u));
                    c.V0 = 175u;
                    mem.WriteU8(c.T4 + 18u, (byte)(c.V0));
                    mem.WriteU8(c.T4 + 6u, (byte)(c.V0));
                }

                c.V0 = c.S1 & 0xFFu;

                // With a zero low byte, T5 = 212 - S0, so the width ends at 212 (S0=20 gives 192).
                // Otherwise T5 is 7 and S0 grows by 4.
                if (c.V0 == (0u))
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

                // The first record spans x from T5 (+8, +32) to T5+S0+32 (+20, +44) and y from 208
                // to 223. In the zero case the right edge is always 244.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 32u;
                c.T2 = c.T5 + 10u;
                c.T3 = c.V1 + 24u;
                mem.WriteU16(c.T4 + 44u, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 20u, (ushort)(c.V0));
                c.V0 = 208u;
                mem.WriteU16(c.T4 + 22u, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 10u, (ushort)(c.V0));
                c.V0 = 223u;
                mem.WriteU16(c.T4 + 46u, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 34u, (ushort)(c.V0));
                c.V0 = 494u;
                mem.WriteU16(c.T4 + 38u, (ushort)(c.V0));
                c.V0 = 17u;
                c.A1 = 31u;
                c.A0 = 407u;
                mem.WriteU16(c.T4 + 50u, (ushort)(c.V0));
                // A1, A0, T1, T0, A2 and A3 are written unchanged into the next three records. T5
                // grows by 16 to become the x of the first byte record.
                c.V0 = c.T5 - 6u;
                c.T1 = 203u;
                c.T0 = 16u;
                c.A2 = 24u;
                c.A3 = 495u;
                mem.WriteU16(c.T4 + 32u, (ushort)(c.T5));
                mem.WriteU16(c.T4 + 8u, (ushort)(c.T5));
                c.T5 = c.T5 + 16u;
                // The word at offset 0 of each record links to the next one. The second record is
                // placed at x = T5-6 with 128 in byte +12.
                c.T4 = mem.ReadU32(c.T4);
                c.V1 = c.V1 + 22u;
                mem.WriteU16(c.T4 + 8u, (ushort)(c.V0));
                c.V0 = 128u;
                mem.WriteU16(c.T4 + 26u, (ushort)(c.A1));
                mem.WriteU16(c.T4 + 14u, (ushort)(c.A0));
                mem.WriteU16(c.T4 + 10u, (ushort)(c.T1));
                mem.WriteU8(c.T4 + 12u, (byte)(c.V0));
                mem.WriteU8(c.T4 + 13u, (byte)(0u));
                mem.WriteU8(c.T4 + 24u, (byte)(c.T0));
                mem.WriteU8(c.T4 + 25u, (byte)(c.A2));
                mem.WriteU16(c.T4 + 38u, (ushort)(c.A3));
                mem.WriteU16(c.T4 + 50u, (ushort)(0u));
                // The third record matches the second except that x is T5+S0+22 and byte +12 is
                // 168.
                c.T4 = mem.ReadU32(c.T4);
                c.V0 = 168u;
                mem.WriteU16(c.T4 + 26u, (ushort)(c.A1));
                mem.WriteU16(c.T4 + 14u, (ushort)(c.A0));
                mem.WriteU16(c.T4 + 8u, (ushort)(c.V1));
                mem.WriteU16(c.T4 + 10u, (ushort)(c.T1));
                mem.WriteU8(c.T4 + 12u, (byte)(c.V0));
                mem.WriteU8(c.T4 + 13u, (byte)(0u));
                mem.WriteU8(c.T4 + 24u, (byte)(c.T0));
                mem.WriteU8(c.T4 + 25u, (byte)(c.A2));
                mem.WriteU16(c.T4 + 38u, (ushort)(c.A3));
                mem.WriteU16(c.T4 + 50u, (ushort)(0u));
                // The fourth record spans x from T5+10 to T5+S0+24 and y from 205 to 225, with
                // byte pairs 152, 156, 2 and 22 written at their offsets.
                c.T4 = mem.ReadU32(c.T4);
                c.V0 = 4u;
                mem.WriteU8(c.T4 + 7u, (byte)(c.V0));
                c.V0 = 205u;
                mem.WriteU16(c.T4 + 22u, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 10u, (ushort)(c.V0));
                c.V0 = 225u;
                mem.WriteU16(c.T4 + 46u, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 34u, (ushort)(c.V0));
                c.V0 = 152u;
                mem.WriteU8(c.T4 + 36u, (byte)(c.V0));
                mem.WriteU8(c.T4 + 12u, (byte)(c.V0));
                c.V0 = 156u;
                mem.WriteU8(c.T4 + 48u, (byte)(c.V0));
                mem.WriteU8(c.T4 + 24u, (byte)(c.V0));
                c.V0 = 2u;
                mem.WriteU8(c.T4 + 25u, (byte)(c.V0));
                mem.WriteU8(c.T4 + 13u, (byte)(c.V0));
                c.V0 = 22u;
                mem.WriteU16(c.T4 + 26u, (ushort)(c.A1));
                mem.WriteU16(c.T4 + 14u, (ushort)(c.A0));
                mem.WriteU16(c.T4 + 32u, (ushort)(c.T2));
                mem.WriteU16(c.T4 + 8u, (ushort)(c.T2));
                mem.WriteU16(c.T4 + 44u, (ushort)(c.T3));
                mem.WriteU16(c.T4 + 20u, (ushort)(c.T3));
                mem.WriteU8(c.T4 + 49u, (byte)(c.V0));
                mem.WriteU8(c.T4 + 37u, (byte)(c.V0));
                mem.WriteU16(c.T4 + 38u, (ushort)(c.A3));
                mem.WriteU16(c.T4 + 50u, (ushort)(0u));
                c.T4 = mem.ReadU32(c.T4);

                if (c.T4 == (0u))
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

                    // The loop stops only when a link word is zero, not at the end of the string.
                    // A zero byte uses no record and moves x by 4, and a non-zero byte fills one
                    // record and moves x by 8.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.A1);

                        if (c.V1 == 0u)
                        {
                            c.A1 = c.A1 + 1u;
                        }
                        else
                        {
                            c.A1 = c.A1 + 1u;
                            mem.WriteU16(c.T4 + 8u, (ushort)(c.T5));
                            // The byte is split into two multiples of 8: the low nibble times 8
                            // goes to +12, and the high nibble times 8, via (b&240)>>1, goes to
                            // +13; e.g. 0x4A gives 80 and 32.
                            c.V0 = c.V1 & 15u;
                            c.V0 = c.V0 << 3/*3*/;
                            mem.WriteU8(c.T4 + 12u, (byte)(c.V0));
                            c.V0 = c.V1 & 240u;
                            c.V0 = c.V0 >> 1/*1*/;
                            mem.WriteU16(c.T4 + 26u, (ushort)(c.T1));
                            mem.WriteU16(c.T4 + 14u, (ushort)(c.T0));
                            mem.WriteU8(c.T4 + 13u, (byte)(c.V0));
                            mem.WriteU8(c.T4 + 25u, (byte)(c.A0));
                            mem.WriteU8(c.T4 + 24u, (byte)(c.A0));
                            mem.WriteU16(c.T4 + 38u, (ushort)(c.A3));
                            mem.WriteU16(c.T4 + 50u, (ushort)(0u));
                            mem.WriteU16(c.T4 + 10u, (ushort)(c.A2));
                            c.T4 = mem.ReadU32(c.T4);
                            c.T5 = c.T5 + 8u;
                            continue;
                        }

                        c.T5 = c.T5 + 4u;
                    }
                    while (c.T4 != (0u));
                }

                // 304 is written to the global word just below the stored index only when the
                // index was not -1.
                c.V0 = 304u;
                c.At = 2148073472u;
                mem.WriteU32(c.At + 29712u, c.V0);
            }
            else
            {
                c.V0 = c.V1 << 1/*1*/;
            }

            // Saved registers are reloaded from the frame before SP is released.
            c.RA = mem.ReadU32(c.SP + 88u);
            c.S1 = mem.ReadU32(c.SP + 84u);
            c.S0 = mem.ReadU32(c.SP + 80u);
            c.SP = c.SP + 96u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SkeletonAttackCheck_no1(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 24-byte frame saves S0 and RA, and S0 holds the incoming A0 object pointer for
            // the whole method.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10248u;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.RA = 2149373432u;
            UnkCollisionFunc2_no1(c, m);
            // Only bits 0x20 and 0x40 of UnkCollisionFunc2_no1's result are tested, and both must
            // be set before the word at S0+8 is subtracted from the word at S0, with unsigned
            // wrap.
            c.V0 = c.V0 & 96u;
            c.V1 = 96u;

            if (c.V0 == c.V1)
            {
                c.V0 = mem.ReadU32(c.S0);
                c.V1 = mem.ReadU32(c.S0 + 8u);
                c.V0 = c.V0 - c.V1;
                mem.WriteU32(c.S0, c.V0);
            }

            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10256u;
            c.A1 = 3u;
            c.RA = 2149373484u;
            // The second call passes an address 8 beyond the first one and A1=3, and bit 1 of its
            // result picks the path below.
            Dispatcher.Call(c, m, 2149339020u);
            c.V0 = c.V0 & 2u;

            bool callSetStep = true;

            // If bit 1 is set, SetStep_no1 gets 5. Otherwise the byte at S0+124 is decremented
            // modulo 256, and SetStep_no1 gets 4 only when it reaches zero; e.g. 1 becomes 0 and
            // calls it, but 0 becomes 255 and does not.
            if (c.V0 != 0u)
            {
                c.A0 = 5u;
            }
            else
            {
                c.A0 = 5u;
                c.V0 = mem.ReadU8(c.S0 + 124u);
                c.V0 = c.V0 - 1u;
                mem.WriteU8(c.S0 + 124u, (byte)(c.V0));
                c.V0 = c.V0 & 255u;

                if (c.V0 != 0u)
                {
                    callSetStep = false;
                }

                c.A0 = 4u;
            }

            if (callSetStep)
            {
                c.RA = 2149373532u;
                SetStep_no1(c, m);
            }

            // Restores RA and S0 and releases the 24-byte frame.
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
