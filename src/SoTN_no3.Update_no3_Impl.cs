/*
 * Runs two update passes over a table of 192 entries of 188 bytes each, starting at 0x800762D8,
 * and routes a hit-detection call through a hook. Every value is held in CpuContext registers or
 * PSMemory. Update_no3_Impl first counts down 32 halfword counters and one word counter, which
 * calls a stored address when it reaches zero. It then walks the table and decides for each entry
 * whether to destroy it, refresh a halfword from a lookup table, or call the code address stored
 * in the entry. UpdateStageEntities_no3 walks the same table with fewer rules, and both save and
 * restore the S registers and RA they use. HitDetection_no3 continues to HitDetection_no3_Impl
 * only when its pre-hook returns true.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using CpuContext = ZalriVel.Runtime.Context.CpuContext;
using IMemory = ZalriVel.Runtime.Memory.IMemory;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_no3_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Reserves a 40-byte stack frame; RA, S1 and S0 go into its top three words and are
            // reloaded before SP is restored at the end.
            c.SP = c.SP - 40;
            c.A0 = 0;
            // A2 becomes 0x801D7DD8, the base of 32 halfword counters indexed by A0 from 0 to 31;
            // A1 = 0xFFFF is added later as a 16-bit minus one.
            c.A2 = 0x801D0000u;
            c.A2 = c.A2 + 0x7DD8;
            c.A1 = 0xFFFFu;
            mem.WriteU32(c.SP + 32, c.RA);
            mem.WriteU32(c.SP + 28, c.S1);
            mem.WriteU32(c.SP + 24, c.S0);
            c.V0 = c.A0 << 16;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Shifting the index left 16 and then arithmetic right 15 gives index times 2, so
                // counter 5 is read at 0x801D7DD8 + 10 = 0x801D7DE2.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V1 = c.V0 + c.A2;
                c.V0 = mem.ReadU16(c.V1);
                // Only nonzero counters are decremented: adding 0xFFFF and storing the low 16 bits
                // turns 7 into 6, and a 0 stays 0 instead of wrapping to 0xFFFF.
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.V1);
                    c.V0 = c.V0 + c.A1;
                    mem.WriteU16(c.V1, (ushort)(c.V0));
                }
                c.V0 = c.A0 + 1;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The index is sign-extended from 16 bits before the signed compare with 32, so
                // the loop body runs 32 times.
                c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.A0 << 16;
            }
            c.V0 = c.A0 << 16;
            // Word counter at 0x80097410: when it is already zero, only the register is
            // decremented and memory keeps zero, so the call below is not repeated until a new
            // count is stored.
            c.V1 = 0x80090000u;
            c.V1 = c.V1 + 0x7410;
            c.V0 = mem.ReadU32(c.V1);
            if (c.V0 == 0)
            {
                c.V0 = c.V0 - 1;
            }
            else
            {
                c.V0 = c.V0 - 1;
                mem.WriteU32(c.V1, c.V0);
                // Only the decrement from 1 to 0 makes this call, to the address stored at
                // 0x8003C7B4, with A0 set to the word at 0x80097414.
                if (c.V0 == 0)
                {
                    c.A0 = 0x80090000u;
                    c.A0 = mem.ReadU32(c.A0 + 0x7414);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 14412);
                    c.RA = 2149325088u;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            // S1 walks entries from 0x800762D8 in 188-byte steps while below 0x8007EFD8, a span of
            // 36096 bytes, which gives 192 entries; with S0 = S1 + 72, S0 - 32 is entry offset 40
            // and S0 - 20 is offset 52.
            c.S1 = 0x80070000u;
            c.S1 = c.S1 + 0x62D8;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
            c.S0 = c.S1 + 72;
            if (c.V0 != 0)
            {
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // A zero word at entry offset 40 leaves the entry untouched this pass;
                    // otherwise that word is the code address called at the end.
                    c.V0 = mem.ReadU32(c.S0 - 32);
                    if (c.V0 != 0)
                    {
                        // When the halfword at offset 44 is zero, all the checks below are skipped
                        // and the entry is dispatched directly.
                        c.V0 = mem.ReadU16(c.S0 - 28);
                        bool dispatch = true;
                        if (c.V0 != 0)
                        {
                            bool destroy = false;
                            c.A1 = mem.ReadU32(c.S0 - 20);
                            // Bit 31 of the flags word at offset 52 enables a window test on the
                            // halfwords at offsets 2 and 6, and bit 30 selects the narrower
                            // window.
                            if ((int)c.A1 < 0)
                            {
                                c.V0 = 0x40000000u;
                                c.V0 = c.A1 & c.V0;
                                c.A0 = mem.ReadU16(c.S0 - 70);
                                c.V1 = mem.ReadU16(c.S0 - 66);
                                if (c.V0 == 0)
                                {
                                    // Adding 128 and masking to 16 bits turns a signed range test
                                    // into one unsigned compare, so offset 2 must lie in -128..384
                                    // and offset 6 in -128..352; for example, 400 gives 528, which
                                    // is not below 513, so the entry is destroyed.
                                    c.V0 = c.A0 + 128;
                                    c.V0 = c.V0 & 0xFFFFu;
                                    c.V0 = (uint)((c.V0 < 513) ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        destroy = true;
                                    }
                                    else
                                    {
                                        c.V0 = c.V1 + 128;
                                        c.V0 = c.V0 & 0xFFFFu;
                                        c.V0 = (uint)((c.V0 < 481) ? 1 : 0);
                                        destroy = c.V0 == 0;
                                    }
                                }
                                else
                                {
                                    // In the narrower window, offset 2 must lie in -64..320 and
                                    // offset 6 in -64..288; for example, -65 becomes 0xFFFF and
                                    // fails.
                                    c.V0 = c.A0 + 64;
                                    c.V0 = c.V0 & 0xFFFFu;
                                    c.V0 = (uint)((c.V0 < 385) ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        destroy = true;
                                    }
                                    else
                                    {
                                        c.V0 = c.V1 + 64;
                                        c.V0 = c.V0 & 0xFFFFu;
                                        c.V0 = (uint)((c.V0 < 353) ? 1 : 0);
                                        destroy = c.V0 == 0;
                                    }
                                }
                            }
                            c.V0 = 0x2000000u;
                            if (!destroy)
                            {
                                // Bit 25 adds a second destroy test: offset 6 plus the halfword at
                                // 0x80073092, taken as a signed 16-bit sum, must not exceed the
                                // halfword at 0x800730A8 times 256 plus 128; with 1 stored there
                                // the limit is 384, so a sum of 400 destroys the entry.
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 != 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 - 66);
                                    c.A0 = 0x80070000u;
                                    c.A0 = mem.ReadU16(c.A0 + 12434);
                                    c.V1 = 0x80070000u;
                                    c.V1 = mem.ReadU16(c.V1 + 12456);
                                    c.V0 = c.V0 + c.A0;
                                    c.V1 = c.V1 << 8;
                                    c.V1 = c.V1 + 128;
                                    c.V0 = c.V0 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V1 = c.V1 << 16;
                                    c.V1 = (uint)((int)c.V1 >> 16);
                                    c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
                                    destroy = c.V1 != 0;
                                }
                                // V0 keeps the low four flag bits for the countdown test after the
                                // destroy decision; on the destroy path this value goes unused.
                                c.V0 = c.A1 & 15u;
                            }
                            if (destroy)
                            {
                                // A destroyed entry is passed to DestroyEntity_no3 in A0 and is
                                // not dispatched this pass.
                                c.A0 = c.S1;
                                c.RA = 2149325344u;
                                DestroyEntity_no3(c, m);
                                dispatch = false;
                            }
                            else
                            {
                                c.V1 = c.A1 & 1u;
                                if (c.V0 != 0)
                                {
                                    // A nonzero low nibble counts down: the byte at offset 73
                                    // times 4, plus flag bit 0 times 2, indexes halfwords at
                                    // 0x80181CC0, and the value read is stored at offset 22. For
                                    // example, byte 5 with bit 0 set reads 0x80181CD6.
                                    c.V0 = mem.ReadU8(c.S0 + 1);
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 | c.V1;
                                    c.V0 = c.V0 << 1;
                                    c.V1 = mem.ReadU32(c.S0 - 20);
                                    c.At = 0x80180000u;
                                    c.At = c.At + c.V0;
                                    c.V0 = mem.ReadU16(c.At + 0x1CC0);
                                    // Subtracting 1 from the whole word changes only the low
                                    // nibble, because that nibble is at least 1 here, so no borrow
                                    // reaches the upper flag bits.
                                    c.V1 = c.V1 - 1;
                                    mem.WriteU32(c.S0 - 20, c.V1);
                                    c.V1 = c.V1 & 15u;
                                    mem.WriteU16(c.S0 - 50, (ushort)(c.V0));
                                    // When the nibble reaches zero, the halfword at offset 106
                                    // replaces the value at offset 22 and is then cleared, so it
                                    // is applied only once.
                                    if (c.V1 == 0)
                                    {
                                        c.V0 = mem.ReadU16(c.S0 + 34);
                                        mem.WriteU16(c.S0 + 34, (ushort)(0));
                                        mem.WriteU16(c.S0 - 50, (ushort)(c.V0));
                                    }
                                }
                                c.V0 = 0x20000000u;
                                c.V0 = c.A1 & c.V0;
                                // Bit 29 with bit 28 clear holds back the dispatch while the entry
                                // lies outside the narrower -64 window; unlike the bit 31 test,
                                // the entry is kept.
                                if (c.V0 != 0)
                                {
                                    c.V0 = 0x10000000u;
                                    c.V0 = c.A1 & c.V0;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = mem.ReadU16(c.S0 - 70);
                                        c.V0 = c.V0 + 64;
                                        c.V0 = c.V0 & 0xFFFFu;
                                        c.V0 = (uint)((c.V0 < 385) ? 1 : 0);
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = mem.ReadU16(c.S0 - 66);
                                            c.V0 = c.V0 + 64;
                                            c.V0 = c.V0 & 0xFFFFu;
                                            c.V0 = (uint)((c.V0 < 353) ? 1 : 0);
                                        }
                                        dispatch = c.V0 != 0;
                                    }
                                }
                                if (dispatch)
                                {
                                    // A nonzero signed halfword at offset 88 is counted down by
                                    // one each pass; while it was nonzero, the entry is dispatched
                                    // only if flag bit 20 is set.
                                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 16);
                                    c.V1 = c.V0;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = c.V1 - 1;
                                        mem.WriteU16(c.S0 + 16, (ushort)(c.V0));
                                        c.V0 = 0x100000u;
                                        c.V0 = c.A1 & c.V0;
                                        dispatch = c.V0 != 0;
                                    }
                                }
                                if (dispatch)
                                {
                                    // When the word at 0x800973FC is nonzero, entries with neither
                                    // bit 13 nor bit 8 set (mask 0x2100) are held back unless bit
                                    // 9 is set. Those with bit 9 then run only when the low two
                                    // bits of the word at 0x8003C8C4 are zero, one value in four.
                                    c.V0 = 0x80090000u;
                                    c.V0 = mem.ReadU32(c.V0 + 0x73FC);
                                    bool checkFlags = c.V0 != 0;
                                    c.V0 = c.A1 & 8448u;
                                    if (checkFlags && c.V0 == 0)
                                    {
                                        c.V0 = c.A1 & 512u;
                                        if (c.V0 == 0)
                                        {
                                            dispatch = false;
                                        }
                                        else
                                        {
                                            c.V0 = 0x80040000u;
                                            c.V0 = mem.ReadU32(c.V0 - 14140);
                                            c.V0 = c.V0 & 3u;
                                            dispatch = c.V0 == 0;
                                        }
                                    }
                                }
                            }
                        }
                        if (dispatch)
                        {
                            // The entry address is stored at 0x8006C3B8 and passed in A0 before
                            // its code address is called; afterwards the halfword at offset 68 and
                            // the byte at offset 72 are cleared.
                            c.V0 = mem.ReadU32(c.S0 - 32);
                            c.At = 0x80070000u;
                            mem.WriteU32(c.At - 15432, c.S1);
                            c.A0 = c.S1;
                            c.RA = 2149325632u;
                            Dispatcher.Call(c, m, c.V0);
                            mem.WriteU16(c.S0 - 4, (ushort)(0));
                            mem.WriteU8(c.S0, (byte)(0));
                        }
                    }
                    // The end test is an unsigned compare, so the last entry processed starts at
                    // 0x8007EF1C.
                    c.S1 = c.S1 + 188;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 4136;
                    c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 188;
                }
                c.S0 = c.S0 + 188;
            }
            // Restores the saved registers from the frame layout and releases the 40 bytes.
            c.RA = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Walks the same 192-entry table as Update_no3_Impl but without window tests, destruction,
        /// the offset 88 countdown or the 0x800973FC gate; S2 holds the lookup base 0x80181CC0 for
        /// the whole loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateStageEntities_no3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Uses a 32-byte frame that saves S0, S1, S2 and RA, all restored in the epilogue.
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = 0x80070000u;
            c.S1 = c.S1 + 0x62D8;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 16, c.S0);
            if (c.V0 != 0)
            {
                c.S2 = 0x80180000u;
                c.S2 = c.S2 + 0x1CC0;
                c.S0 = c.S1 + 72;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S0 - 32);
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 - 28);
                        bool dispatch = true;
                        // A zero halfword at offset 44 dispatches at once; otherwise flag bit 16
                        // (0x10000) must be set, or the entry is skipped this pass.
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x10000u;
                        }
                        else
                        {
                            c.V0 = 0x10000u;
                            c.V1 = mem.ReadU32(c.S0 - 20);
                            c.V0 = c.V1 & c.V0;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.V1 & 15u;
                                dispatch = false;
                            }
                            else
                            {
                                c.V0 = c.V1 & 15u;
                                if (c.V0 != 0)
                                {
                                    // The lookup index is built as in Update_no3_Impl: the byte at
                                    // offset 73 times 4, plus bit 0 of the halfword at offset 52
                                    // times 2.
                                    c.V0 = mem.ReadU8(c.S0 + 1);
                                    c.V1 = mem.ReadU16(c.S0 - 20);
                                    c.V0 = c.V0 << 1;
                                    c.V1 = c.V1 & 1;
                                    c.V0 = c.V0 | c.V1;
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.S2;
                                    c.V1 = mem.ReadU32(c.S0 - 20);
                                    c.V0 = mem.ReadU16(c.V0);
                                    c.V1 = c.V1 - 1;
                                    mem.WriteU32(c.S0 - 20, c.V1);
                                    c.V1 = c.V1 & 15u;
                                    mem.WriteU16(c.S0 - 50, (ushort)(c.V0));
                                    // As in Update_no3_Impl, when the nibble reaches zero, offset
                                    // 106 supplies the final value at offset 22 and is then
                                    // cleared.
                                    if (c.V1 == 0)
                                    {
                                        c.V0 = mem.ReadU16(c.S0 + 34);
                                        mem.WriteU16(c.S0 + 34, (ushort)(0));
                                        mem.WriteU16(c.S0 - 50, (ushort)(c.V0));
                                    }
                                }
                            }
                        }
                        if (dispatch)
                        {
                            // The dispatch matches Update_no3_Impl: the current entry is recorded
                            // at 0x8006C3B8, its code address is called, and then offsets 68 and
                            // 72 are cleared.
                            c.V0 = mem.ReadU32(c.S0 - 32);
                            c.At = 0x80070000u;
                            mem.WriteU32(c.At - 15432, c.S1);
                            c.A0 = c.S1;
                            c.RA = 2149325892u;
                            Dispatcher.Call(c, m, c.V0);
                            mem.WriteU16(c.S0 - 4, (ushort)(0));
                            mem.WriteU8(c.S0, (byte)(0));
                        }
                    }
                    // Uses the same 188-byte stride and the same 0x8007EFD8 end bound as
                    // Update_no3_Impl.
                    c.S1 = c.S1 + 188;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 4136;
                    c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 188;
                }
                c.S0 = c.S0 + 188;
            }
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Runs the WidescreenPatch.HitDetectionWide pre-hook first; when PreHook.Run returns
        /// false, the method returns without running HitDetection_no3_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_no3(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) { return; }
            HitDetection_no3_Impl(c, m);
        }
    }
}
