/*
 * Spawns room entities from two layout lists of 10-byte entries, each walked by a cursor word kept
 * in emulated memory: the horizontal one at 2149122048+15024 keys on the halfword at entry offset
 * 0, and the vertical one at +15028 keys on offset 2. The Find* methods move a cursor against a
 * 16-bit signed bound. The CreateEntities* methods walk it toward a bound and spawn each entry
 * whose bit in a bitmask table is clear. The flag bytes at +15032 and +15036 record which way each
 * cursor was last positioned, so a change of direction re-seeks first. InitRoomEntities_wrp_Impl
 * picks the lists, seeds both cursors and spawns the starting horizontal span.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_wrp
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_wrp_Impl(CpuContext c, IMemory m)
        {
            // Casting to PSMemory gives the typed reads and writes; any other IMemory
            // implementation throws InvalidCastException here, as in every method below.
            PSMemory p = (PSMemory)m;
            // A 24-byte frame is opened on the emulated stack and RA is saved at SP+16, because
            // the nested call below overwrites c.RA; the single exit at the end restores both.
            c.SP = c.SP - 24u;
            c.V1 = 2147942400u;
            // Camera x; InitRoomEntities_wrp_Impl reads the same halfword as its S1 block plus 10.
            c.V1 = (uint)p.ReadU16(c.V1 + 12430u);
            // The entry pointer moves to A1 because A0 is reused for the left bound and later for
            // the slot address.
            c.A1 = c.A0;
            p.WriteU32(c.SP + 16u, c.RA);
            // The window is [x-64, x+320], with the left edge clamped to 0 when bit 15 of x-64 is
            // set; x=32 gives -32, so the left edge is 0 and the right edge is 352.
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.A2 = c.V1 + 320u;
            if ((int)c.V0 < 0) { c.A0 = 0u; }
            // Entry x is the signed halfword at offset 0; both bounds are sign-extended from 16
            // bits before the signed compares.
            c.V1 = (uint)(short)p.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            bool leftOfRange = (int)c.V1 < (int)c.V0;
            c.V0 = c.A2 << 16;
            if (!leftOfRange)
            {
                c.V0 = (uint)((int)c.V0 >> 16);
                // The right edge is inclusive: an entry whose x equals x+320 still passes.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)p.ReadU16(c.A1 + 4u);
                    // The top three bits of the halfword at +4 choose the rule: 32768 never
                    // spawns, 0 spawns only if the target slot is free, 40960 always spawns, and
                    // any other value spawns nothing.
                    c.V1 = c.V0 & 57344u;
                    c.V0 = 32768u;
                    bool isSkipped = c.V1 == c.V0;
                    // V0 becomes 1 only when the masked value is above 32768, which routes to the
                    // 40960 test.
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (!isSkipped)
                    {
                        bool create = false;
                        if (c.V0 == 0u)
                        {
                            if (c.V1 == 0u)
                            {
                                c.V1 = (uint)p.ReadU8(c.A1 + 6u);
                                // The slot address is the byte at +6 times 188 plus
                                // 2147942400+25304, built as ((n*3)<<4 - n)<<2; n=2 gives 376.
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 4;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2147942400u;
                                c.V1 = c.V1 + 25304u;
                                c.A0 = c.V0 + c.V1;
                                // The halfword at slot+38 must be zero for the entry to spawn.
                                c.V0 = (uint)p.ReadU16(c.A0 + 38u);
                                create = c.V0 == 0u;
                            }
                        }
                        else
                        {
                            c.V0 = 40960u;
                            if (c.V1 == c.V0)
                            {
                                // Same 188-byte slot arithmetic, but with no check of the slot.
                                c.V0 = (uint)p.ReadU8(c.A1 + 6u);
                                c.A0 = c.V0 << 1;
                                c.A0 = c.A0 + c.V0;
                                c.A0 = c.A0 << 4;
                                c.A0 = c.A0 - c.V0;
                                c.A0 = c.A0 << 2;
                                c.V0 = 2147942400u;
                                c.V0 = c.V0 + 25304u;
                                c.A0 = c.A0 + c.V0;
                                create = true;
                            }
                        }
                        if (create)
                        {
                            // CreateEntityFromLayout_wrp receives A0 = slot address and A1 =
                            // layout entry.
                            c.RA = 2149097660u;
                            CreateEntityFromLayout_wrp(c, m);
                        }
                    }
                }
            }
            c.RA = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Performs only the spawn step, from a slot index already in V0, using the same 188-byte
        /// arithmetic. It then restores RA from SP+16 and pops 24 bytes that it never pushed, so it
        /// must run while a frame laid out like CreateEntityWhenInHorizontalRange_wrp_Impl's is
        /// live and A1 already holds the entry.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8018A090_wrp(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 25304u;
            c.A0 = c.A0 + c.V0;
            c.RA = 2149097660u;
            CreateEntityFromLayout_wrp(c, m);
            c.RA = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Moves the horizontal cursor forward in 10-byte steps until it reaches an entry whose x
        /// is at least the sign-extended bound in A0 and is not the 65534 marker. An entry of 65535
        /// always stops the walk, because it compares above any 16-bit signed bound.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_wrp(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.A1 = 65534u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                // Interrupts are polled once per step, as in every loop here.
                Interrupts.Poll(c, m);
                c.V1 = 2149122048u;
                c.V1 = (uint)p.ReadU32(c.V1 + 15024u);
                c.V0 = (uint)p.ReadU16(c.V1);
                bool isStart = c.V0 == c.A1;
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (!isStart && c.V0 == 0u) { break; }
                c.V0 = c.V1 + 10u;
                c.At = 2149122048u;
                // The cursor is written back each step, so its position lives in emulated memory
                // and not in a local.
                p.WriteU32(c.At + 15024u, c.V0);
            }
        }

        /// <summary>
        /// Moves the horizontal cursor back in 10-byte steps past 65535 markers and entries whose x
        /// is above the bound, stopping at the 65534 marker or at the first x at or below the
        /// bound; with bound 100 and entries 90, 150, 65535 walked from the end, it stops on 90.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_wrp(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.A3 = 65535u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149122048u;
                c.A1 = (uint)p.ReadU32(c.A1 + 15024u);
                c.V1 = (uint)p.ReadU16(c.A1);
                bool isEnd = c.V1 == c.A3;
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                // 65534 needs its own test because, as an unsigned halfword, it compares above
                // every bound.
                if (!isEnd && (c.V0 == 0u || c.V1 == c.A2)) { break; }
                c.V0 = c.A1 - 10u;
                c.At = 2149122048u;
                p.WriteU32(c.At + 15024u, c.V0);
            }
        }

        /// <summary>
        /// Spawns entries in forward order from the horizontal cursor while their x is at most the
        /// bound in A0, skipping those whose bitmask bit is set. S0 and S1 are callee-saved in a
        /// 32-byte frame.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_wrp(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = 2149122048u;
            c.V0 = (uint)(byte)p.ReadU8(c.V0 + 15032u);
            c.SP = c.SP - 32u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 20u, c.S1);
            // A nonzero flag means the cursor was last placed for a leftward walk; it is re-seeked
            // forward from the bound minus the halfword at 2148073472+30984, then the flag is
            // cleared.
            if (c.V0 != 0u)
            {
                c.A0 = 2148073472u;
                c.A0 = (uint)p.ReadU16(c.A0 + 30984u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149097900u;
                FindFirstEntityToTheRight_wrp(c, m);
                c.At = 2149122048u;
                p.WriteU8(c.At + 15032u, (byte)0);
            }
            // The bound is sign-extended from 16 bits but, unlike the leftward version, not
            // clamped at 0.
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149122048u;
                c.A1 = (uint)p.ReadU32(c.A1 + 15024u);
                c.V1 = (uint)p.ReadU16(c.A1);
                c.V0 = 65535u;
                bool isEnd = c.V1 == c.V0;
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                // The walk stops at the 65535 end marker or at the first x above the bound; x
                // equal to the bound is still handled.
                if (isEnd || c.V0 != 0u) { break; }
                c.V0 = (uint)p.ReadU16(c.A1 + 6u);
                // For the high byte h of the halfword at +6, h=0 wraps to 255 and skips the
                // bitmask test, so that entry always spawns. Otherwise bit h-1 is tested: adding
                // 255 equals subtracting 1 in both the &255 and the &31, since 256 is a multiple
                // of 32.
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                bool hasFlag = c.V1 != c.V0;
                c.V1 = c.V1 >> 5;
                if (hasFlag)
                {
                    // Word (h-1)>>5 of the table at 2148073472+29736 holds the bit (h-1)&31; h=37
                    // tests bit 4 of the word at S1+4.
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = (uint)p.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                }
                // A set bit suppresses the spawn; a clear bit, or h=0, spawns.
                if (!hasFlag || c.V0 == 0u)
                {
                    c.A0 = c.A1;
                    c.RA = 2149098036u;
                    // The spawn routine is reached through Dispatcher.Call at a fixed target
                    // address, with A0 pointing at the entry.
                    Dispatcher.Call(c, m, 2149097116u);
                }
                // The cursor is re-read from memory after the call instead of reusing A1, then
                // advanced one entry.
                c.V0 = 2149122048u;
                c.V0 = (uint)p.ReadU32(c.V0 + 15024u);
                c.V0 = c.V0 + 10u;
                c.At = 2149122048u;
                p.WriteU32(c.At + 15024u, c.V0);
            }
            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Spawns entries backward from the horizontal cursor while their x is at least the bound.
        /// The bound is clamped to 0 when bit 15 is set. A zero flag means the cursor was placed
        /// for forward walking, so it is re-seeked leftward and the flag set to 1. The walk stops
        /// at the 65534 marker or at the first x below the bound.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_wrp(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 32u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 20u, c.S1);
            if ((int)c.A0 < 0) { c.S0 = 0u; }
            c.V0 = 2149122048u;
            c.V0 = (uint)(byte)p.ReadU8(c.V0 + 15032u);
            if (c.V0 == 0u)
            {
                c.A0 = 2148073472u;
                c.A0 = (uint)p.ReadU16(c.A0 + 30984u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149098172u;
                FindFirstEntityToTheLeft_wrp(c, m);
                c.V0 = 1u;
                c.At = 2149122048u;
                p.WriteU8(c.At + 15032u, (byte)c.V0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149122048u;
                c.A1 = (uint)p.ReadU32(c.A1 + 15024u);
                c.V1 = (uint)p.ReadU16(c.A1);
                c.V0 = 65534u;
                bool isStart = c.V1 == c.V0;
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (isStart || c.V0 != 0u) { break; }
                c.V0 = (uint)p.ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                bool hasFlag = c.V1 != c.V0;
                c.V1 = c.V1 >> 5;
                if (hasFlag)
                {
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = (uint)p.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                }
                if (!hasFlag || c.V0 == 0u)
                {
                    c.A0 = c.A1;
                    c.RA = 2149098312u;
                    Dispatcher.Call(c, m, 2149097116u);
                }
                c.V0 = 2149122048u;
                c.V0 = (uint)p.ReadU32(c.V0 + 15024u);
                c.V0 = c.V0 - 10u;
                c.At = 2149122048u;
                p.WriteU32(c.At + 15024u, c.V0);
            }
            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Vertical counterpart of FindFirstEntityToTheRight_wrp: it uses the cursor at +15028 and
        /// the halfword at entry offset 2.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_wrp(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.A1 = 65534u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149122048u;
                c.V1 = (uint)p.ReadU32(c.V1 + 15028u);
                c.V0 = (uint)p.ReadU16(c.V1 + 2u);
                bool isStart = c.V0 == c.A1;
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (!isStart && c.V0 == 0u) { break; }
                c.V0 = c.V1 + 10u;
                c.At = 2149122048u;
                p.WriteU32(c.At + 15028u, c.V0);
            }
        }

        /// <summary>
        /// Vertical counterpart of FindFirstEntityToTheLeft_wrp, on the cursor at +15028 and entry
        /// offset 2, with the same special handling of the 65534 marker.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_wrp(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.A3 = 65535u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149122048u;
                c.A1 = (uint)p.ReadU32(c.A1 + 15028u);
                c.V1 = (uint)p.ReadU16(c.A1 + 2u);
                bool isEnd = c.V1 == c.A3;
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                if (!isEnd && (c.V0 == 0u || c.V1 == c.A2)) { break; }
                c.V0 = c.A1 - 10u;
                c.At = 2149122048u;
                p.WriteU32(c.At + 15028u, c.V0);
            }
        }

        /// <summary>
        /// Forward vertical walk mirroring CreateEntitiesToTheRight_wrp: flag byte +15036, re-seek
        /// offset from the halfword at 2148073472+30988, same bitmask table. Each passing entry
        /// goes to CreateEntityWhenInHorizontalRange_wrp instead of the dispatcher.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_wrp(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = 2149122048u;
            c.V0 = (uint)(byte)p.ReadU8(c.V0 + 15036u);
            c.SP = c.SP - 32u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 20u, c.S1);
            if (c.V0 != 0u)
            {
                c.A0 = 2148073472u;
                c.A0 = (uint)p.ReadU16(c.A0 + 30988u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149098592u;
                FindFirstEntityAbove_wrp(c, m);
                c.At = 2149122048u;
                p.WriteU8(c.At + 15036u, (byte)0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149122048u;
                c.A1 = (uint)p.ReadU32(c.A1 + 15028u);
                c.V1 = (uint)p.ReadU16(c.A1 + 2u);
                c.V0 = 65535u;
                bool isEnd = c.V1 == c.V0;
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (isEnd || c.V0 != 0u) { break; }
                c.V0 = (uint)p.ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                bool hasFlag = c.V1 != c.V0;
                c.V1 = c.V1 >> 5;
                if (hasFlag)
                {
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = (uint)p.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                }
                if (!hasFlag || c.V0 == 0u)
                {
                    c.A0 = c.A1;
                    c.RA = 2149098728u;
                    CreateEntityWhenInHorizontalRange_wrp(c, m);
                }
                c.V0 = 2149122048u;
                c.V0 = (uint)p.ReadU32(c.V0 + 15028u);
                c.V0 = c.V0 + 10u;
                c.At = 2149122048u;
                p.WriteU32(c.At + 15028u, c.V0);
            }
            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Backward vertical walk mirroring CreateEntitiesToTheLeft_wrp: the bound is clamped to 0,
        /// a zero flag triggers a re-seek and sets the flag to 1, and the walk stops at 65534 or
        /// the first coordinate below the bound.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_wrp(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 32u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 20u, c.S1);
            if ((int)c.A0 < 0) { c.S0 = 0u; }
            c.V0 = 2149122048u;
            c.V0 = (uint)(byte)p.ReadU8(c.V0 + 15036u);
            if (c.V0 == 0u)
            {
                c.A0 = 2148073472u;
                c.A0 = (uint)p.ReadU16(c.A0 + 30988u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149098864u;
                FindFirstEntityBelow_wrp(c, m);
                c.V0 = 1u;
                c.At = 2149122048u;
                p.WriteU8(c.At + 15036u, (byte)c.V0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149122048u;
                c.A1 = (uint)p.ReadU32(c.A1 + 15028u);
                c.V1 = (uint)p.ReadU16(c.A1 + 2u);
                c.V0 = 65534u;
                bool isStart = c.V1 == c.V0;
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (isStart || c.V0 != 0u) { break; }
                c.V0 = (uint)p.ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                bool hasFlag = c.V1 != c.V0;
                c.V1 = c.V1 >> 5;
                if (hasFlag)
                {
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = (uint)p.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                }
                if (!hasFlag || c.V0 == 0u)
                {
                    c.A0 = c.A1;
                    c.RA = 2149099004u;
                    CreateEntityWhenInHorizontalRange_wrp(c, m);
                }
                c.V0 = 2149122048u;
                c.V0 = (uint)p.ReadU32(c.V0 + 15028u);
                c.V0 = c.V0 - 10u;
                c.At = 2149122048u;
                p.WriteU32(c.At + 15028u, c.V0);
            }
            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// The widescreen post step runs after the implementation, so it sees the cursors and flags
        /// already seeded.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_wrp(CpuContext c, IMemory m)
        {
            InitRoomEntities_wrp_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Seeds both cursors for the room index in A0, chooses lists by weighted random pick when
        /// the horizontal list starts with a weight table, then spawns the starting horizontal
        /// span.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_wrp_Impl(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 32u;
            // The index is scaled by 4 to read one pointer each from the tables at 2149056512+572
            // (horizontal) and +784 (vertical).
            c.A0 = c.A0 << 2;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 20u, c.S1);
            p.WriteU32(c.SP + 16u, c.S0);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.A1 = (uint)p.ReadU32(c.At + 572u);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = (uint)p.ReadU32(c.At + 784u);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 12420u;
            c.At = 2149122048u;
            p.WriteU32(c.At + 15024u, c.A1);
            c.At = 2149122048u;
            p.WriteU32(c.At + 15028u, c.V0);
            // A first halfword other than 65534 marks a weight table rather than an entry list;
            // with 65534 the pointers are used as stored.
            c.V1 = (uint)p.ReadU16(c.A1);
            c.V0 = 65534u;
            bool isStart = c.V1 == c.V0;
            c.V0 = c.A1 + 2u;
            if (!isStart)
            {
                c.At = 2149122048u;
                p.WriteU32(c.At + 15024u, c.V0);
                c.RA = 2149099160u;
                Random_wrp(c, m);
                // A random byte from 0 to 255 is spent against the weights.
                c.A0 = c.V0 & 255u;
                c.A1 = 0u;
                // Each 6-byte record is a weight halfword followed by a list pointer split into
                // halfwords. Weights are subtracted until the 16-bit result goes negative, and A1
                // counts the records passed over; a byte of 100 with weights 60 and 50 leaves 40
                // and then -10, choosing record 1.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = 2149122048u;
                    c.V1 = (uint)p.ReadU32(c.V1 + 15024u);
                    c.V0 = c.V1 + 2u;
                    c.At = 2149122048u;
                    p.WriteU32(c.At + 15024u, c.V0);
                    c.V0 = (uint)p.ReadU16(c.V1);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    bool chosen = (int)c.V0 < 0;
                    c.V0 = c.V1 + 6u;
                    if (chosen) { break; }
                    c.At = 2149122048u;
                    p.WriteU32(c.At + 15024u, c.V0);
                    c.A1 = c.A1 + 1u;
                }
                // The chosen horizontal pointer is built from the low halfword at +2 and the high
                // halfword at +4.
                c.V0 = (uint)p.ReadU16(c.V1 + 4u);
                c.V1 = (uint)p.ReadU16(c.V1 + 2u);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 2149122048u;
                p.WriteU32(c.At + 15024u, c.V0);
                // (A1<<16)>>14 is A1*4 sign-extended; the vertical table has a 4-byte header, so
                // record 1 is read at base+8.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 2149122048u;
                c.V1 = (uint)p.ReadU32(c.V1 + 15028u);
                c.V0 = c.V0 + 4u;
                c.V0 = c.V0 + c.V1;
                c.V1 = (uint)p.ReadU16(c.V0 + 2u);
                c.At = 2149122048u;
                // This write is replaced at once by the assembled pointer below.
                p.WriteU32(c.At + 15028u, c.V0);
                c.V0 = (uint)p.ReadU16(c.V0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 2149122048u;
                p.WriteU32(c.At + 15028u, c.V1);
            }
            // Camera x gives the same window as the range check: x-64 clamped to 0 as the left
            // edge, x+320 in S0 as the right edge.
            c.A0 = (uint)p.ReadU16(c.S1 + 10u);
            c.V0 = c.A0 - 64u;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            c.S0 = c.A0 + 320u;
            if ((int)c.V0 < 0) { c.A1 = 0u; }
            c.A0 = c.A1 << 16;
            c.At = 2149122048u;
            // Clearing both flags marks the cursors as placed for forward walks, so the first
            // rightward or upward creation does not re-seek.
            p.WriteU8(c.At + 15032u, (byte)0);
            c.At = 2149122048u;
            p.WriteU8(c.At + 15036u, (byte)0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149099376u;
            // The cursor is seeked to the left edge, then entries up to x+320 are spawned.
            FindFirstEntityToTheRight_wrp(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149099388u;
            CreateEntitiesToTheRight_wrp(c, m);
            // The vertical cursor is only positioned, past entries below the halfword at S1+14
            // plus 288; nothing vertical is spawned here.
            c.A0 = (uint)p.ReadU16(c.S1 + 14u);
            c.A0 = c.A0 + 288u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149099412u;
            FindFirstEntityAbove_wrp(c, m);
            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_wrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // When PreHook.Run returns false, the implementation is skipped entirely for this
            // call.
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) { return; }
            UpdateRoomPosition_wrp_Impl(c, m);
            return;
        }
    }
}
