/*
 * Runs one per-frame pass over a block of fixed-size entity records, each 188 bytes, and calls
 * each occupied record's own update function through the dispatcher. Update_te3_Impl first counts
 * down 32 halfword counters and one word counter, and calls a stored function when the word
 * counter reaches zero. It then walks the records, removing those that fall outside position
 * windows and skipping updates based on flag bits, timers and global words.
 * TE3_UpdateStageEntities walks the same record range with a smaller set of checks and no removal.
 * Both methods share the same record layout, the same halfword lookup table and the global word
 * that holds the record being updated.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        /// <summary>
        /// Per-frame update. Counters run first, then the word countdown with its call, then the
        /// entity walk. Registers S0, S1 and RA are saved on entry and restored on exit, so the
        /// caller sees them unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_te3_Impl(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Reserves a 40-byte stack frame and saves RA, S1 and S0 at offsets 32, 28 and 24,
            // because this method overwrites all three.
            c.SP = c.SP - 40;
            c.A0 = 0;
            // A2 is the base of a table of 32 halfword counters. A1 is 65535, so adding it and
            // truncating to 16 bits subtracts one.
            c.A2 = 2149384192;
            c.A2 = c.A2 + 21504;
            c.A1 = 65535;
            p.WriteU32(c.SP + 32U, c.RA);
            p.WriteU32(c.SP + 28U, c.S1);
            p.WriteU32(c.SP + 24U, c.S0);
            c.V0 = c.A0 << 16;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Shifting left 16 and then arithmetically right 15 turns the low 16 bits of A0
                // into a signed index times two, the byte offset of a halfword. For example, index
                // 3 gives offset 6.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V1 = (uint)(((ulong)c.V0 + (ulong)c.A2) & 0xFFFFFFFF);
                c.V0 = p.ReadU16(c.V1);
                // A counter already at zero is left unchanged, so counters stop at zero. Otherwise
                // the counter goes down by one, for example from 5 to 4.
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(((ulong)c.A0 + 1) & 0xFFFFFFFF);
                }
                else
                {
                    c.V0 = (uint)(((ulong)c.A0 + 1) & 0xFFFFFFFF);
                    c.V0 = p.ReadU16(c.V1);
                    c.V0 = (uint)(((ulong)c.V0 + (ulong)c.A1) & 0xFFFFFFFF);
                    p.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = (uint)(((ulong)c.A0 + 1) & 0xFFFFFFFF);
                }
                c.A0 = c.V0;
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The loop continues while the sign-extended 16-bit index is below 32, so it
                // visits entries 0 through 31.
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V0 = c.A0 << 16;
            }
            c.V0 = c.A0 << 16;
            c.V1 = 2148073472;
            c.V1 = c.V1 + 28352;
            // A separate word countdown. If the word is zero it is left alone; otherwise it is
            // decremented and written back.
            c.V0 = p.ReadU32(c.V1);
            if (c.V0 == 0)
            {
                c.V0 = (uint)(((ulong)c.V0 + uint.MaxValue) & 0xFFFFFFFF);
            }
            else
            {
                c.V0 = (uint)(((ulong)c.V0 + uint.MaxValue) & 0xFFFFFFFF);
                // When the decrement reaches zero (the word was 1), the call below is made through
                // a function pointer read from memory. A0 holds the word stored 4 bytes after the
                // counter.
                if (c.V0 != 0)
                {
                    p.WriteU32(c.V1, c.V0);
                }
                else
                {
                    p.WriteU32(c.V1, c.V0);
                    c.A0 = 2148073472;
                    c.A0 = p.ReadU32(c.A0 + 28356U);
                    c.V0 = 2147745792;
                    c.V0 = p.ReadU32(c.V0 - 14672U);
                    // RA is set to the return address that the dispatched code expects before each
                    // dispatched or direct call.
                    c.RA = 2149293244;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
            }
            // S1 steps through the records in 188-byte strides until it reaches the end address.
            // S0 runs 72 bytes ahead of S1, so S0-32 is record offset 40, S0-20 is offset 52, and
            // so on. If the start is not below the end, no record is visited.
            c.S1 = 2147942400;
            c.S1 = c.S1 + 23944;
            c.V0 = 2148007936;
            c.V0 = c.V0 - 5496;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S0 = (uint)(((ulong)c.S1 + 72UL) & 0xFFFFFFFF);
            }
            else
            {
                c.S0 = (uint)(((ulong)c.S1 + 72UL) & 0xFFFFFFFF);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The word at record offset 40 is the function pointer called below. A zero
                    // value skips the record without clearing anything.
                    c.V0 = p.ReadU32(c.S0 - 32U);
                    if (c.V0 != 0)
                    {
                        c.V0 = p.ReadU16(c.S0 - 28U);
                        // If the halfword at record offset 44 is zero, all the flag checks are
                        // bypassed and the record's function is called directly.
                        if (c.V0 != 0)
                        {
                            // A1 holds the flags word at record offset 52. Bit 31 enables the
                            // position checks, and bit 30 chooses the narrower window.
                            c.A1 = p.ReadU32(c.S0 - 20U);
                            if ((int)c.A1 >= 0)
                            {
                                c.V0 = 33554432;
                            }
                            else
                            {
                                c.V0 = 33554432;
                                c.V0 = 1073741824;
                                c.V0 = c.A1 & c.V0;
                                c.A0 = p.ReadU16(c.S0 - 70U);
                                c.V1 = p.ReadU16(c.S0 - 66U);
                                // With bit 30 set, the halfwords at offsets 2 and 6 must lie in
                                // -64..320 and -64..288 as 16-bit values. Adding 64 and masking
                                // maps each range to start at 0. For example, 0xFFC0 (-64) becomes
                                // 0 and passes, while 321 becomes 385 and fails, leading to
                                // removal at L1.
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.A0 + 64;
                                }
                                else
                                {
                                    c.V0 = c.A0 + 64;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = c.V1 + 64;
                                        goto L1;
                                    }
                                    c.V0 = c.V1 + 64;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 33554432;
                                        goto L0;
                                    }
                                    c.V0 = 33554432;
                                    goto L1;
                                }
                                // With bit 30 clear, the wider window applies: -128..384 for
                                // offset 2 and -128..352 for offset 6. Adding 128 and masking
                                // works the same way as the narrower check.
                                c.V0 = c.A0 + 128;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 513 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.V1 + 128;
                                    goto L1;
                                }
                                c.V0 = c.V1 + 128;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 481 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = 33554432;
                                    goto L1;
                                }
                                c.V0 = 33554432;
                            }
                        L0:
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.A1 & 15;
                                goto L2;
                            }
                            c.V0 = c.A1 & 15;
                            c.V0 = p.ReadU16(c.S0 - 66U);
                            c.A0 = 2147942400;
                            c.A0 = p.ReadU16(c.A0 + 11074U);
                            c.V1 = 2147942400;
                            c.V1 = p.ReadU16(c.V1 + 11096U);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V1 + 128;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = c.V1 << 16;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                            if (c.V1 == 0)
                            {
                                c.V0 = c.A1 & 15;
                                goto L2;
                            }
                            c.V0 = c.A1 & 15;
                        // The record is removed through TE3_DestroyEntity with its base in A0. S1
                        // is advanced here, and the jump to L4 skips L3's advance, so S1 moves
                        // only once and the removed record gets no update call this pass.
                        L1:
                            c.A0 = c.S1;
                            c.RA = 2149293500;
                            TE3_DestroyEntity(c, m);
                            c.S1 = (uint)(((ulong)c.S1 + 188UL) & 0xFFFFFFFF);
                            goto L4;
                        L2:
                            if (c.V0 == 0)
                            {
                                c.V1 = c.A1 & 1;
                            }
                            else
                            {
                                c.V1 = c.A1 & 1;
                                c.V0 = p.ReadU8(c.S0 + 1U);
                                // The table index combines the byte at record offset 73 with flag
                                // bit 0. For example, byte 3 with bit 0 set gives ((3<<1)|1)<<1 =
                                // 14 bytes, the eighth halfword. The table base plus 3288 is the
                                // same table S2 holds in TE3_UpdateStageEntities.
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V1 = p.ReadU32(c.S0 - 20U);
                                c.At = 2149056512;
                                c.At = c.At + c.V0;
                                c.V0 = p.ReadU16(c.At + 3288U);
                                // Subtracting one from the whole word changes only the low nibble,
                                // because the nibble is nonzero here and nothing borrows. When the
                                // nibble reaches zero, the halfword at offset 106 is moved into
                                // offset 22 and offset 106 is cleared. A1 keeps the value from
                                // before the decrement, but its upper bits are unchanged, so the
                                // later bit tests still hold.
                                c.V1 = (uint)(((ulong)c.V1 + uint.MaxValue) & 0xFFFFFFFF);
                                p.WriteU32(c.S0 - 20U, c.V1);
                                c.V1 = c.V1 & 15;
                                if (c.V1 != 0)
                                {
                                    p.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                }
                                else
                                {
                                    p.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                    c.V0 = p.ReadU16(c.S0 + 34U);
                                    p.WriteU16(c.S0 + 34U, (ushort)0);
                                    p.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                }
                            }
                            c.V0 = 536870912;
                            // If flag bit 29 is set and bit 28 is clear, the update is skipped
                            // whenever the record is outside the narrower -64-margin window. The
                            // record is not removed in this case.
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0)
                            {
                                c.V0 = 268435456;
                            }
                            else
                            {
                                c.V0 = 268435456;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0)
                                {
                                    c.V0 = p.ReadU16(c.S0 - 70U);
                                    c.V0 = c.V0 + 64;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                                    if (c.V0 == 0) goto L3;
                                    c.V0 = p.ReadU16(c.S0 - 66U);
                                    c.V0 = c.V0 + 64;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                    if (c.V0 == 0) goto L3;
                                }
                            }
                            // The signed halfword at record offset 88 is a delay. When it is
                            // nonzero it is decremented, and the update is skipped unless flag bit
                            // 20 is set. A value of zero lets the update proceed.
                            c.V0 = (uint)(short)p.ReadU16(c.S0 + 16U);
                            if (c.V0 == 0)
                            {
                                c.V1 = c.V0;
                            }
                            else
                            {
                                c.V1 = c.V0;
                                c.V0 = (uint)(((ulong)c.V1 + uint.MaxValue) & 0xFFFFFFFF);
                                p.WriteU16(c.S0 + 16U, (ushort)c.V0);
                                c.V0 = 1048576;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0) goto L3;
                            }
                            c.V0 = 2148073472;
                            // A nonzero global word restricts which records update. Records with
                            // bit 8 or bit 13 set (mask 8448) still update. Records with only bit
                            // 9 set update only when the low two bits of another global word are
                            // zero. All others are skipped.
                            c.V0 = p.ReadU32(c.V0 + 28332U);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.A1 & 8448;
                            }
                            else
                            {
                                c.V0 = c.A1 & 8448;
                                if (c.V0 != 0)
                                {
                                    c.V0 = c.A1 & 512;
                                }
                                else
                                {
                                    c.V0 = c.A1 & 512;
                                    if (c.V0 == 0) goto L3;
                                    c.V0 = 2147745792;
                                    c.V0 = p.ReadU32(c.V0 - 14464U);
                                    c.V0 = c.V0 & 3;
                                    if (c.V0 != 0) goto L3;
                                }
                            }
                        }
                        // The function pointer is reloaded because V0 has been reused. The record
                        // base is stored in a global word and also passed in A0. After the call
                        // returns, the halfword at offset 68 and the byte at offset 72 are
                        // cleared.
                        c.V0 = p.ReadU32(c.S0 - 32U);
                        c.At = 2147942400;
                        p.WriteU32(c.At - 15764U, c.S1);
                        c.A0 = c.S1;
                        c.RA = 2149293788;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        p.WriteU16(c.S0 - 4U, (ushort)0);
                        p.WriteU8(c.S0 + 0U, (byte)0);
                    }
                L3:
                    c.S1 = (uint)(((ulong)c.S1 + 188UL) & 0xFFFFFFFF);
                L4:
                    c.V0 = 2148007936;
                    c.V0 = c.V0 - 5496;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S0 = (uint)(((ulong)c.S0 + 188UL) & 0xFFFFFFFF);
                }
                c.S0 = (uint)(((ulong)c.S0 + 188UL) & 0xFFFFFFFF);
            }
            // Restores RA, S1 and S0 from the frame and releases the 40 bytes of stack.
            c.RA = p.ReadU32(c.SP + 32U);
            c.S1 = p.ReadU32(c.SP + 28U);
            c.S0 = p.ReadU32(c.SP + 24U);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// A reduced version of the entity walk in Update_te3_Impl. It does no position checks, no
        /// removal, no delay timer and uses no bit 25/29 rules. It keeps the empty-slot skip, the
        /// optional flag-bit-16 filter, the low-nibble table countdown and the update call with its
        /// field clears.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_UpdateStageEntities(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Reserves 32 bytes and saves S0, S1, S2 and RA. S0 is saved on both paths, because
            // the loop uses it only when the range is non-empty.
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 20U, c.S1);
            c.S1 = 2147942400;
            c.S1 = c.S1 + 23944;
            c.V0 = 2148007936;
            c.V0 = c.V0 - 5496;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            p.WriteU32(c.SP + 28U, c.RA);
            p.WriteU32(c.SP + 24U, c.S2);
            if (c.V0 == 0)
            {
                p.WriteU32(c.SP + 16U, c.S0);
            }
            else
            {
                p.WriteU32(c.SP + 16U, c.S0);
                // S2 holds the halfword table's address once for the whole loop, instead of
                // rebuilding it for each record.
                c.S2 = 2149056512;
                c.S2 = c.S2 + 3288;
                c.S0 = (uint)(((ulong)c.S1 + 72UL) & 0xFFFFFFFF);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = p.ReadU32(c.S0 - 32U);
                    if (c.V0 != 0)
                    {
                        c.V0 = p.ReadU16(c.S0 - 28U);
                        if (c.V0 != 0)
                        {
                            c.V0 = 2148073472;
                            // When this global word is nonzero, only records with flag bit 16 set
                            // are updated and the rest skip to L0. When it is zero, every occupied
                            // record with a nonzero halfword at offset 44 goes through the
                            // countdown.
                            c.V0 = p.ReadU32(c.V0 + 28368U);
                            if (c.V0 == 0)
                            {
                                c.V1 = 65536;
                            }
                            else
                            {
                                c.V1 = 65536;
                                c.V0 = p.ReadU32(c.S0 - 20U);
                                c.V0 = c.V0 & c.V1;
                                if (c.V0 == 0) goto L0;
                            }
                            // Same low-nibble countdown as in Update_te3_Impl. Here the bit-0
                            // selector is taken from the halfword read at the flags offset, and
                            // the table entry is written to offset 22, with offset 106 restored
                            // when the nibble reaches zero.
                            c.V0 = p.ReadU32(c.S0 - 20U);
                            c.V0 = c.V0 & 15;
                            if (c.V0 != 0)
                            {
                                c.V0 = p.ReadU8(c.S0 + 1U);
                                c.V1 = p.ReadU16(c.S0 - 20U);
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 = (uint)(((ulong)c.V0 + (ulong)c.S2) & 0xFFFFFFFF);
                                c.V1 = p.ReadU32(c.S0 - 20U);
                                c.V0 = p.ReadU16(c.V0);
                                c.V1 = (uint)(((ulong)c.V1 + uint.MaxValue) & 0xFFFFFFFF);
                                p.WriteU32(c.S0 - 20U, c.V1);
                                c.V1 = c.V1 & 15;
                                if (c.V1 != 0)
                                {
                                    p.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                }
                                else
                                {
                                    p.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                    c.V0 = p.ReadU16(c.S0 + 34U);
                                    p.WriteU16(c.S0 + 34U, (ushort)0);
                                    p.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                }
                            }
                        }
                        // Stores the record base globally, passes it in A0, calls the record's
                        // function, and then clears the halfword at offset 68 and the byte at
                        // offset 72.
                        c.V0 = p.ReadU32(c.S0 - 32U);
                        c.At = 2147942400;
                        p.WriteU32(c.At - 15764U, c.S1);
                        c.A0 = c.S1;
                        c.RA = 2149294080;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        p.WriteU16(c.S0 - 4U, (ushort)0);
                        p.WriteU8(c.S0 + 0U, (byte)0);
                    }
                L0:
                    c.S1 = (uint)(((ulong)c.S1 + 188UL) & 0xFFFFFFFF);
                    c.V0 = 2148007936;
                    c.V0 = c.V0 - 5496;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S0 = (uint)(((ulong)c.S0 + 188UL) & 0xFFFFFFFF);
                }
                c.S0 = (uint)(((ulong)c.S0 + 188UL) & 0xFFFFFFFF);
            }
            // Restores RA, S2, S1 and S0 and releases the 32-byte frame.
            c.RA = p.ReadU32(c.SP + 28U);
            c.S2 = p.ReadU32(c.SP + 24U);
            c.S1 = p.ReadU32(c.SP + 20U);
            c.S0 = p.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32;
        }
    }
}
