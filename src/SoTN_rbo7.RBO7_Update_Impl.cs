/*
 * Each call to RBO7_Update_Impl ticks 32 halfword countdowns at 0x801A2CAC. It then ticks a word
 * countdown that calls a stored routine when it reaches zero. Finally it walks a table of 188-byte
 * records and calls each active record's stored routine, unless the record's flag word hands it to
 * 0x801992EC, skips it outside a position window, holds it with a per-record delay, or holds it
 * while a global word is set. RBO7_UpdateStageEntities walks the same records with only the
 * offset-44 halfword and flag bit 16 deciding. Both share the record layout, the halfword table at
 * 0x801807A8 and the current-record word at 0x8006C3B8. RBO7_HitDetection lets PreHook.Run decide
 * whether RBO7_HitDetection_Impl runs.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rbo7
    {
        /// <summary>
        /// Saves RA, S1 and S0 in a 40-byte frame, runs the three passes in fixed order, then
        /// restores them and SP so the caller sees them unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_Update_Impl(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is any IMemory other than PSMemory; the
            // typed view serves every read and write below.
            var a = (PSMemory)m;
            // Offsets 24, 28 and 32 of this frame hold S0, S1 and RA and are read back before SP
            // is restored at the end.
            c.SP = c.SP - 40;
            c.A0 = 0;
            // A2 becomes the base of the halfword counters at 0x801A2CAC; A0 is the index from 0
            // to 31 and A1 holds 0xFFFF, which acts as -1 when added to a halfword.
            c.A2 = 2149187584; /* 0x801A0000UL */
            c.A2 = c.A2 + 11436;
            c.A1 = 65535; /* 0xFFFFUL */
            a.WriteU32(c.SP + 32, c.RA);
            a.WriteU32(c.SP + 28, c.S1);
            a.WriteU32(c.SP + 24, c.S0);
            c.V0 = c.A0 << 16;
            while(true)
            {
                Interrupts.Poll(c, m);
                // Shifting left 16 and then arithmetic right 15 sign-extends the 16-bit index and
                // doubles it into a byte offset: index 3 becomes 0x30000 and then 6.
                c.V0 = (uint)((int)(c.V0) >> 15);
                c.V1 = c.V0 + c.A2;
                c.V0 = (uint)a.ReadU16(c.V1);
                // A counter already at zero is left alone, so counters stop at zero and never wrap
                // to 0xFFFF.
                if(c.V0 == 0)
                {
                    /* delay slot */
                    c.V0 = c.A0 + 1;
                }
                else
                {
                    c.V0 = c.A0 + 1;
                    c.V0 = (uint)a.ReadU16(c.V1);
                    // Adding 0xFFFF and keeping the low 16 bits subtracts one: 5 + 65535 = 65540,
                    // stored as 4.
                    c.V0 = c.V0 + c.A1;
                    a.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = c.A0 + 1;
                }
                // Both branches set V0 to A0 + 1, so the index advances whether or not the counter
                // was ticked.
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                // The index is compared as a signed 16-bit value, so the loop ends after index 31
                // has been handled.
                c.V0 = (uint)((int)(c.V0) < 32 ? 1 : 0);
                if(c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.A0 << 16;
            }
            c.V0 = c.A0 << 16;
            // V1 keeps the address 0x80097410 of a word countdown so the branches below can write
            // back to it.
            c.V1 = 2148073472; /* 0x80090000UL */
            c.V1 = c.V1 + 29712;
            c.V0 = a.ReadU32(c.V1);
            // A zero countdown is neither written nor fired; the decrement here changes only V0,
            // which is overwritten before use.
            if(c.V0 == 0)
            {
                c.V0 = c.V0 - 1;
            }
            else
            {
                c.V0 = c.V0 - 1;
                // A nonzero result is stored and nothing else happens; the routine fires only on
                // the call where the count goes from 1 to 0, after which the stored zero keeps it
                // idle.
                if(c.V0 != 0)
                {
                    a.WriteU32(c.V1, c.V0);
                }
                else
                {
                    a.WriteU32(c.V1, c.V0);
                    // The argument word at 0x80097414 goes in A0 and the routine address is read
                    // from 0x8003C7B4 (0x80040000 - 14412); RA is set before Dispatcher.Call, as
                    // on every dispatched call here.
                    c.A0 = 2148073472; /* 0x80090000UL */
                    c.A0 = a.ReadU32(c.A0 + 29716);
                    c.V0 = 2147745792; /* 0x80040000UL */
                    c.V0 = a.ReadU32(c.V0 - 14412);
                    c.RA = 2149146536; /* 0x80195FA8UL */
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            // S1 walks 188-byte records from 0x800762D8 up to, not including, 0x8007EFD8: 36096
            // bytes, so 192 records. S0 stays 72 bytes ahead, so S0 - 32 is record offset 40 (the
            // routine address), S0 - 20 is offset 52 (the flag word), and S0 - 70 and S0 - 66 are
            // offsets 2 and 6.
            c.S1 = 2147942400; /* 0x80070000UL */
            c.S1 = c.S1 + 25304;
            c.V0 = 2148007936; /* 0x80080000UL */
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if(c.V0 == 0)
            {
                /* delay slot */
                c.S0 = c.S1 + 72;
            }
            else
            {
                c.S0 = c.S1 + 72;
                // Each pass handles one record; the loop ends once S1 reaches 0x8007EFD8.
                while(true)
                {
                    Interrupts.Poll(c, m);
                    // A record whose routine word is zero is treated as empty and only advances
                    // the pointers.
                    c.V0 = a.ReadU32(c.S0 - 32);
                    if(c.V0 != 0)
                    {
                        c.V0 = (uint)a.ReadU16(c.S0 - 28);
                        // When the halfword at offset 44 is zero none of the flag tests below
                        // apply and the routine is called directly.
                        if(c.V0 != 0)
                        {
                            c.A1 = a.ReadU32(c.S0 - 20);
                            // Bit 31 of the flag word turns on the window test; without it V0 gets
                            // bit 25 and control falls to L_F18.
                            if((int)(c.A1) >= 0)
                            {
                                c.V0 = 33554432; /* 0x2000000UL */
                            }
                            else
                            {
                                c.V0 = 33554432; /* 0x2000000UL */
                                c.V0 = 1073741824; /* 0x40000000UL */
                                c.V0 = c.A1 & c.V0;
                                c.A0 = (uint)a.ReadU16(c.S0 - 70);
                                c.V1 = (uint)a.ReadU16(c.S0 - 66);
                                // Bit 30 picks the window: with it, offsets 2 and 6 must lie in
                                // -64..320 and -64..288; without it, in -128..384 and -128..352,
                                // as 16-bit values. Adding the margin and masking turns each
                                // signed range into one unsigned compare: 0xFFA0 (-96) gives
                                // 0xFFE0 with margin 64, outside, but 32 with margin 128, inside.
                                if(c.V0 == 0)
                                {
                                    // This V0 is discarded; control falls past the block to the
                                    // wider 128-margin test.
                                    c.V0 = c.A0 + 64;
                                }
                                else
                                {
                                    c.V0 = c.A0 + 64;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                                    if(c.V0 == 0)
                                    {
                                        c.V0 = c.V1 + 64;
                                        // Outside the window the record goes to L_F5C and is
                                        // handed to the routine at 0x801992EC instead of being
                                        // updated.
                                        goto L_F5C;
                                    }
                                    c.V0 = c.V1 + 64;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                    if(c.V0 != 0)
                                    {
                                        c.V0 = 33554432; /* 0x2000000UL */
                                        goto L_F18;
                                    }
                                    c.V0 = 33554432; /* 0x2000000UL */
                                    goto L_F5C;
                                }
                                c.V0 = c.A0 + 128;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 513 ? 1 : 0);
                                if(c.V0 == 0)
                                {
                                    c.V0 = c.V1 + 128;
                                    goto L_F5C;
                                }
                                c.V0 = c.V1 + 128;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 481 ? 1 : 0);
                                if(c.V0 == 0)
                                {
                                    c.V0 = 33554432; /* 0x2000000UL */
                                    goto L_F5C;
                                }
                                c.V0 = 33554432; /* 0x2000000UL */
                            }
                            L_F18: ;
                            // Bit 25 adds a second limit: offset 6 plus the halfword at 0x80073092
                            // is compared with the halfword at 0x800730A8 times 256 plus 128, both
                            // sign-extended to 16 bits. With 100 at offset 6, 200 and 0 in those
                            // globals, 300 exceeds 128 and the record goes to L_F5C.
                            c.V0 = c.A1 & c.V0;
                            if(c.V0 == 0)
                            {
                                c.V0 = c.A1 & 15;
                                goto L_F80;
                            }
                            c.V0 = c.A1 & 15;
                            c.V0 = (uint)a.ReadU16(c.S0 - 66);
                            c.A0 = 2147942400; /* 0x80070000UL */
                            c.A0 = (uint)a.ReadU16(c.A0 + 12434);
                            c.V1 = 2147942400; /* 0x80070000UL */
                            c.V1 = (uint)a.ReadU16(c.V1 + 12456);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V1 + 128;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)(c.V0) >> 16);
                            c.V1 = c.V1 << 16;
                            c.V1 = (uint)((int)(c.V1) >> 16);
                            c.V1 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
                            if(c.V1 == 0)
                            {
                                c.V0 = c.A1 & 15;
                                goto L_F80;
                            }
                            c.V0 = c.A1 & 15;
                            L_F5C: ;
                            // The record address goes in A0. S1 is advanced here and the jump
                            // lands past the L_103C increment, so the record is stepped over once
                            // and its routine is not called this pass.
                            c.A0 = c.S1;
                            c.RA = 2149146792; /* 0x801960A8UL */
                            Dispatcher.Call(c, m, 2149159660); /* 0x801992ECUL */
                            c.S1 = c.S1 + 188;
                            goto L_156C;
                            L_F80: ;
                            // The low four bits of the flag word are a countdown; while nonzero
                            // they pick a halfword for offset 22 (S0 - 50) and are decremented.
                            if(c.V0 == 0)
                            {
                                c.V1 = c.A1 & 1;
                            }
                            else
                            {
                                c.V1 = c.A1 & 1;
                                // The index is ((byte at offset 73 << 1) | count parity) << 1, so
                                // each byte value owns two halfwords that alternate as the count
                                // drops: byte 3 with count 5 reads offset 14 from 0x801807A8.
                                c.V0 = (uint)a.ReadU8(c.S0 + 1);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V1 = a.ReadU32(c.S0 - 20);
                                c.At = 2149056512; /* 0x80180000UL */
                                c.At = c.At + c.V0;
                                c.V0 = (uint)a.ReadU16(c.At + 1960);
                                // Subtracting one from the whole word only touches the low four
                                // bits, since they are nonzero on this path.
                                c.V1 = c.V1 - 1;
                                a.WriteU32(c.S0 - 20, (uint)(c.V1));
                                c.V1 = c.V1 & 15;
                                if(c.V1 != 0)
                                {
                                    a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                }
                                else
                                {
                                    // When the count reaches zero the halfword at offset 106 (S0 +
                                    // 34) replaces the table value and that slot is cleared, so it
                                    // is written back only once.
                                    a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                    c.V0 = (uint)a.ReadU16(c.S0 + 34);
                                    a.WriteU16(c.S0 + 34, (ushort)0);
                                    a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                }
                            }
                            c.V0 = 536870912; /* 0x20000000UL */
                            c.V0 = c.A1 & c.V0;
                            // Bit 29 without bit 28 skips the routine, without removal, while
                            // offsets 2 and 6 are outside -64..320 by -64..288; bit 28 cancels
                            // that test.
                            if(c.V0 == 0)
                            {
                                c.V0 = 268435456; /* 0x10000000UL */
                            }
                            else
                            {
                                c.V0 = 268435456; /* 0x10000000UL */
                                c.V0 = c.A1 & c.V0;
                                if(c.V0 == 0)
                                {
                                    c.V0 = (uint)a.ReadU16(c.S0 - 70);
                                    c.V0 = c.V0 + 64;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                                    if(c.V0 == 0)
                                    {
                                        goto L_103C;
                                    }
                                    c.V0 = (uint)a.ReadU16(c.S0 - 66);
                                    c.V0 = c.V0 + 64;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                    if(c.V0 == 0)
                                    {
                                        goto L_103C;
                                    }
                                }
                            }
                            // The signed halfword at offset 88 (S0 + 16) is a delay: while nonzero
                            // it is decremented each pass and the routine is skipped unless flag
                            // bit 20 is set.
                            c.V0 = (uint)(short)a.ReadU16(c.S0 + 16);
                            if(c.V0 == 0)
                            {
                                c.V1 = c.V0;
                            }
                            else
                            {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1;
                                a.WriteU16(c.S0 + 16, (ushort)c.V0);
                                c.V0 = 1048576; /* 0x100000UL */
                                c.V0 = c.A1 & c.V0;
                                if(c.V0 == 0)
                                {
                                    goto L_103C;
                                }
                            }
                            c.V0 = 2148073472; /* 0x80090000UL */
                            // While the word at 0x800973FC is nonzero, records with bit 13 or bit
                            // 8 (mask 0x2100) still run; one with only bit 9 runs when the low two
                            // bits of the word at 0x8003C8C4 are zero, one value in four, and all
                            // others are skipped.
                            c.V0 = a.ReadU32(c.V0 + 29692);
                            if(c.V0 == 0)
                            {
                                c.V0 = c.A1 & 8448;
                            }
                            else
                            {
                                c.V0 = c.A1 & 8448;
                                if(c.V0 != 0)
                                {
                                    c.V0 = c.A1 & 512;
                                }
                                else
                                {
                                    c.V0 = c.A1 & 512;
                                    if(c.V0 == 0)
                                    {
                                        goto L_103C;
                                    }
                                    c.V0 = 2147745792; /* 0x80040000UL */
                                    c.V0 = a.ReadU32(c.V0 - 14140);
                                    c.V0 = c.V0 & 3;
                                    if(c.V0 != 0)
                                    {
                                        goto L_103C;
                                    }
                                }
                            }
                        }
                        c.V0 = a.ReadU32(c.S0 - 32);
                        c.At = 2147942400; /* 0x80070000UL */
                        // The record address is stored in the word at 0x8006C3B8 and passed in A0
                        // before its routine is called.
                        a.WriteU32(c.At - 15432, (uint)(c.S1));
                        c.A0 = c.S1;
                        c.RA = 2149147080; /* 0x801961C8UL */
                        Dispatcher.Call(c, m, c.V0);
                        // After the routine returns, the halfword at offset 68 and the byte at
                        // offset 72 are cleared.
                        a.WriteU16(c.S0 - 4, (ushort)0);
                        a.WriteU8(c.S0, (byte)0);
                    }
                    L_103C: ;
                    // Skipped and updated records advance here; L_156C is shared with the removal
                    // path, which has already advanced S1.
                    c.S1 = c.S1 + 188;
                    L_156C: ;
                    c.V0 = 2148007936; /* 0x80080000UL */
                    c.V0 = c.V0 - 4136;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if(c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 188;
                }
                c.S0 = c.S0 + 188;
            }
            // Restores the registers from the frame slots they were saved to on entry.
            c.RA = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
            return;
        }

        /// <summary>
        /// Walks the same 192 records with fewer rules: when the halfword at offset 44 is nonzero a
        /// record runs only with flag bit 16 set, and no window, delay or global test applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_UpdateStageEntities(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = 2147942400; /* 0x80070000UL */
            c.S1 = c.S1 + 25304;
            c.V0 = 2148007936; /* 0x80080000UL */
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 24, c.S2);
            if(c.V0 == 0)
            {
                a.WriteU32(c.SP + 16, c.S0);
            }
            else
            {
                a.WriteU32(c.SP + 16, c.S0);
                // S2 holds the table base 0x801807A8 for the whole loop; its caller value is saved
                // at SP + 24 and restored on exit.
                c.S2 = 2149056512; /* 0x80180000UL */
                c.S2 = c.S2 + 1960;
                c.S0 = c.S1 + 72;
                while(true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.S0 - 32);
                    if(c.V0 != 0)
                    {
                        c.V0 = (uint)a.ReadU16(c.S0 - 28);
                        // A zero halfword at offset 44 means the record runs with no flag checks,
                        // as in RBO7_Update_Impl.
                        if(c.V0 == 0)
                        {
                            c.V0 = 65536; /* 0x10000UL */
                        }
                        else
                        {
                            c.V0 = 65536; /* 0x10000UL */
                            c.V1 = a.ReadU32(c.S0 - 20);
                            c.V0 = c.V1 & c.V0;
                            // Without bit 16 the record is skipped this pass and its low-four-bit
                            // countdown is left untouched.
                            if(c.V0 == 0)
                            {
                                c.V0 = c.V1 & 15;
                                goto L_A0C;
                            }
                            c.V0 = c.V1 & 15;
                            if(c.V0 != 0)
                            {
                                c.V0 = (uint)a.ReadU8(c.S0 + 1);
                                // Parity here comes from bit 0 of the halfword read with ReadU16
                                // at the flag word's address.
                                c.V1 = (uint)a.ReadU16(c.S0 - 20);
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S2;
                                c.V1 = a.ReadU32(c.S0 - 20);
                                c.V0 = (uint)a.ReadU16(c.V0);
                                c.V1 = c.V1 - 1;
                                a.WriteU32(c.S0 - 20, (uint)(c.V1));
                                c.V1 = c.V1 & 15;
                                // Same countdown step as in RBO7_Update_Impl: the table value goes
                                // to offset 22, or on reaching zero the saved halfword at offset
                                // 106 does and that slot is cleared.
                                if(c.V1 != 0)
                                {
                                    a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                }
                                else
                                {
                                    a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                    c.V0 = (uint)a.ReadU16(c.S0 + 34);
                                    a.WriteU16(c.S0 + 34, (ushort)0);
                                    a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                }
                            }
                        }
                        c.V0 = a.ReadU32(c.S0 - 32);
                        c.At = 2147942400; /* 0x80070000UL */
                        // Same call sequence as the other walker: record address stored at
                        // 0x8006C3B8, routine called with it in A0, then offsets 68 and 72
                        // cleared.
                        a.WriteU32(c.At - 15432, (uint)(c.S1));
                        c.A0 = c.S1;
                        c.RA = 2149147340; /* 0x801962CCUL */
                        Dispatcher.Call(c, m, c.V0);
                        a.WriteU16(c.S0 - 4, (ushort)0);
                        a.WriteU8(c.S0, (byte)0);
                    }
                    L_A0C: ;
                    c.S1 = c.S1 + 188;
                    c.V0 = 2148007936; /* 0x80080000UL */
                    c.V0 = c.V0 - 4136;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if(c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 188;
                }
                c.S0 = c.S0 + 188;
            }
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// The hook runs first; when PreHook.Run returns false, RBO7_HitDetection_Impl is not
        /// called at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_HitDetection(CpuContext c, IMemory m)
        {
            if(!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m))
            {
                return;
            }
            RBO7_HitDetection_Impl(c, m);
            return;
        }
    }
}
