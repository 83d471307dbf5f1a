/*
 * Runs memory-card work on emulated CPU registers and PSMemory. A stepped handler advances a
 * counter kept in memory by one step on each call and returns a result word for each slot. Helpers
 * format a card, copy save palettes and icons, and wrap save-data storage in hooks. Every method
 * reads its arguments from A0 and A1 and leaves its result in V0 or in memory, so callers must set
 * those registers first. The stepped handler and MemcardFormat_sel both clear bits in one shared
 * flags word, using a mask for each slot taken from the same table.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_sel
    {
        /// <summary>
        /// Runs one step of a state machine for the slot in A0 on each call. S2 holds slot*16 + A1
        /// and is passed to the card routines. S1 points at the slot's record, 632 bytes apart from
        /// the next slot's; its word at +600 holds the pending result and its word at +604 the
        /// published one. The counter persists between calls, so callers keep calling until the
        /// publishing handler resets it to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800E9880_sel(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 32-byte frame saves S0, S1, S2 and RA at SP+16 to SP+28, and the common exit
            // restores them.
            c.SP -= 32;
            a.WriteU32(c.SP + 16, (uint)(int)c.S0);
            c.S0 = (uint)(int)c.A0;
            c.V0 = c.S0 << 4;
            a.WriteU32(c.SP + 24, (uint)(int)c.S2);
            c.S2 = (uint)(int)(c.V0 + c.A1);
            // This computes 632*slot by shifts and adds: (5*s*16 - s)*8. For slot 1 that gives
            // 632, for slot 2 it gives 1264.
            c.V0 = c.S0 << 2;
            c.V0 += c.S0;
            c.V0 = c.V0 << 4;
            c.V0 -= c.S0;
            c.V0 = c.V0 << 3;
            c.A0 = 2149384192U;
            // This loads the step counter, which only the handlers below change.
            c.A0 = a.ReadU32(c.A0 + 27424);
            c.V1 = 2149318656U;
            c.V1 -= 15376;
            a.WriteU32(c.SP + 20, (uint)(int)c.S1);
            c.S1 = (uint)(int)(c.V0 + c.V1);
            // Counter values 0 to 4 index the jump table. Any larger value skips all work and just
            // returns the published result.
            c.V0 = c.A0 < 5 ? 1U : 0U;
            if (c.V0 != 0)
            {
                a.WriteU32(c.SP + 28, (uint)(int)c.RA);
                c.V0 = c.A0 << 2;
                c.At = 2149187584U;
                c.At += (uint)(int)c.V0;
                c.V0 = a.ReadU32(c.At + 32144);
                // Table entries are matched against the handler addresses. An unmatched entry is
                // passed to Dispatcher.Call, and the method returns right after it.
                switch (c.V0)
                {
                    case 2149288696U: goto L_80EE6A54;
                    case 2149288728U: goto L_80EE6A84;
                    case 2149288960U: goto L_80EE6B50;
                    case 2149289004U: goto L_80EE6B7C;
                    case 2149289204U: goto L_80EE6C54;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            // This handler clears the published result, stores 128 in a shared word, calls
            // _card_info on S2 and advances the counter by one.
            L_80EE6A54:
                c.V0 = 128U;
                a.WriteU32(c.S1 + 604, 0);
                c.At = 2149318656U;
                a.WriteU32(c.At - 15624, (uint)(int)c.V0);
                c.A0 = c.S2;
                c.RA = 2149288720U;
                SoTN_main._card_info(c, m);
                goto L_80EE6BB4;
            L_80EE6A84:
                c.RA = 2149288736U;
                // This polls for an event. Codes of 5 and above change nothing, so the same step
                // runs again on the next call.
                _peek_event_with_retry_sel(c, m);
                c.V1 = c.V0;
                c.V0 = c.V1 < 5 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                    goto L_80EE6C60;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149187584U;
                c.At += (uint)(int)c.V0;
                // A second table maps the event code to an outcome.
                c.V0 = a.ReadU32(c.At + 32168);
                switch (c.V0)
                {
                    case 2149288776U: goto L_80EE6AA8;
                    case 2149288796U: goto L_80EE6AC0;
                    case 2149288820U: goto L_80EE6ADC;
                    case 2149288896U: goto L_80EE6B40;
                    case 2149289220U: goto L_80EE6C60;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            // This outcome sets the pending result to 1 and advances the counter by one.
            L_80EE6AA8:
                c.V0 = 2149384192U;
                c.V0 = a.ReadU32(c.V0 + 27424);
                c.V1 = 1U;
                a.WriteU32(c.S1 + 600, c.V1);
                goto L_80EE6BC0;
            L_80EE6AC0:
                c.V0 = c.S0 << 2;
                c.At = 2149056512U;
                c.At += (uint)(int)c.V0;
                c.A0 = a.ReadU32(c.At + 2268);
                c.V0 = 4294967295U;
                goto L_80EE6B48;
            L_80EE6ADC:
                c.V0 = c.S0 << 2;
                c.V1 = 2147942400U;
                c.V1 = a.ReadU32(c.V1 - 15444);
                c.At = 2149056512U;
                c.At += (uint)(int)c.V0;
                c.A0 = a.ReadU32(c.At + 2268);
                c.V0 = 2U;
                a.WriteU32(c.S1 + 600, c.V0);
                // ANDing with the slot's mask clears that slot's bits and leaves the other slots'
                // bits as they were.
                c.V1 &= (uint)(int)c.A0;
                c.At = 2147942400U;
                a.WriteU32(c.At - 15444, c.V1);
                c.RA = 2149288872U;
                _clear_event_x_sel(c, m);
                c.A0 = c.S2;
                c.RA = 2149288880U;
                SoTN_main._card_clear(c, m);
                c.RA = 2149288888U;
                Dispatcher.Call(c, m, 2149286932U);
                goto L_80EE6BB4;
            L_80EE6B40:
                c.V0 = c.S0 << 2;
                c.At = 2149056512U;
                c.At += (uint)(int)c.V0;
                c.A0 = a.ReadU32(c.At + 2268);
                c.V0 = 4294967293U;
            L_80EE6B48:
                a.WriteU32(c.S1 + 600, c.V0);
                c.V0 = 2147942400U;
                c.V0 = a.ReadU32(c.V0 - 15444);
                c.V1 = 4U;
                c.At = 2149384192U;
                // The counter is set to 4 here rather than incremented, so the next call runs the
                // handler at table index 4.
                a.WriteU32(c.At + 27424, c.V1);
                c.V0 &= (uint)(int)c.A0;
                c.At = 2147942400U;
                a.WriteU32(c.At - 15444, c.V0);
                goto L_80EE6C60;
            L_80EE6B50:
                c.RA = 2149288968U;
                _clear_event_sel(c, m);
                c.A0 = c.S2;
                c.RA = 2149288976U;
                SoTN_main._card_load(c, m);
                c.V0 = 2149384192U;
                c.V0 = a.ReadU32(c.V0 + 27424);
                c.V1 = 128U;
                c.At = 2149318656U;
                a.WriteU32(c.At - 15624, c.V1);
                c.V0 += 1;
            L_80EE6B70:
                c.At = 2149384192U;
                a.WriteU32(c.At + 27424, c.V0);
                goto L_80EE6C60;
            L_80EE6B7C:
                c.RA = 2149289012U;
                // This handler polls events again. Its table maps each code to one of five
                // outcomes: advance the counter with no result change, set a pending result of -1,
                // -2 or -3, or wait for the next call.
                _peek_event_with_retry_sel(c, m);
                c.V1 = c.V0;
                c.V0 = c.V1 < 5 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                    goto L_80EE6C60;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149187584U;
                c.At += (uint)(int)c.V0;
                c.V0 = a.ReadU32(c.At + 32192);
                switch (c.V0)
                {
                    case 2149289052U: goto L_80EE6BB4;
                    case 2149289084U: goto L_80EE6BE8;
                    case 2149289108U: goto L_80EE6BF8;
                    case 2149289132U: goto L_80EE6C08;
                    case 2149289220U: goto L_80EE6C60;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            L_80EE6BB4:
                c.V0 = 2149384192U;
                c.V0 = a.ReadU32(c.V0 + 27424);
            L_80EE6BC0:
                c.V0 += 1;
                c.At = 2149384192U;
                a.WriteU32(c.At + 27424, c.V0);
                goto L_80EE6C60;
            L_80EE6BE8:
                c.V0 = c.S0 << 2;
                c.At = 2149056512U;
                c.At += (uint)(int)c.V0;
                c.A0 = a.ReadU32(c.At + 2268);
                c.V0 = 4294967295U;
                goto L_80EE6C38;
            L_80EE6BF8:
                c.V0 = c.S0 << 2;
                c.At = 2149056512U;
                c.At += (uint)(int)c.V0;
                c.A0 = a.ReadU32(c.At + 2268);
                c.V0 = 4294967294U;
                goto L_80EE6C38;
            L_80EE6C08:
                c.V0 = c.S0 << 2;
                c.At = 2149056512U;
                c.At += (uint)(int)c.V0;
                c.A0 = a.ReadU32(c.At + 2268);
                c.V0 = 4294967293U;
            L_80EE6C38:
                a.WriteU32(c.S1 + 600, c.V0);
                c.V0 = 2147942400U;
                c.V0 = a.ReadU32(c.V0 - 15444);
                c.V1 = 2149384192U;
                c.V1 = a.ReadU32(c.V1 + 27424);
                c.V0 &= (uint)(int)c.A0;
                c.V1 += 1;
                c.At = 2147942400U;
                a.WriteU32(c.At - 15444, c.V0);
                c.At = 2149384192U;
                a.WriteU32(c.At + 27424, c.V1);
                goto L_80EE6C60;
            L_80EE6C54:
                c.V0 = a.ReadU32(c.S1 + 600);
                c.At = 2149384192U;
                a.WriteU32(c.At + 27424, 0);
                a.WriteU32(c.S1 + 604, c.V0);
            }
            else
            {
                // With the counter out of range, only RA is saved and no handler runs.
                a.WriteU32(c.SP + 28, (uint)(int)c.RA);
            }
        L_80EE6C60:
            c.V0 = a.ReadU32(c.S1 + 604);
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
        /// <summary>
        /// Formats the card for the slot in A0. It first clears the slot's bits in the shared flags
        /// word. It then builds a string on the stack with sprintf, clears events, calls format on
        /// that string, and maps the value returned by a dispatched routine to its result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MemcardFormat_sel(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            // The slot and A1 move to A2 and A3, so that A0 and A1 can carry the stack buffer and
            // the format-string address to sprintf.
            c.A2 = (uint)(int)c.A0;
            c.A3 = (uint)(int)c.A1;
            c.V1 = c.A2 << 2;
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15444);
            a.WriteU32(c.SP + 24, (uint)(int)c.RA);
            c.At = 2149056512U;
            c.At += (uint)(int)c.V1;
            c.V1 = a.ReadU32(c.At + 2268);
            c.A1 = 2149187584U;
            c.A1 += 32120;
            c.V0 &= (uint)(int)c.V1;
            c.At = 2147942400U;
            a.WriteU32(c.At - 15444, c.V0);
            c.A0 = c.SP + 16;
            c.RA = 2149289320U;
            SoTN_main.sprintf(c, m);
            c.RA = 2149289328U;
            _clear_event_x_sel(c, m);
            c.A0 = c.SP + 16;
            c.RA = 2149289336U;
            SoTN_main.format(c, m);
            c.RA = 2149289344U;
            Dispatcher.Call(c, m, 2149286932U);
            // This maps the dispatched result. A value of 1 returns 1 and a value of 3 returns -1.
            // Any other value returns -3; for example, 0 fails both checks and yields -3.
            c.V1 = c.V0;
            c.V0 = 1U;
            if (c.V1 == c.V0)
            {
                c.V0 = 3U;
            }
            else
            {
                c.V0 = 3U;
                if (c.V1 != c.V0)
                {
                    c.V1 = 4294967293U;
                }
                else
                {
                    c.V1 = 4294967293U;
                    c.V1 = 4294967295U;
                }
            }
            c.V0 = c.V1;
            c.RA = a.ReadU32(c.SP + 24);
            c.SP += 32;
            return;
        }
        /// <summary>
        /// Copies one 16-halfword palette, 32 bytes, for index A1 into A0. For index 2 it reads
        /// from 64 bytes past the table start at offset 2276. A0 ends 32 bytes past where it
        /// started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSavePalette_sel(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V1 = 2149056512U;
            c.V1 += 2276;
            c.A1 = c.A1 << 5;
            c.V1 = c.A1 + c.V1;
            c.A1 = 0U;
        L_80EECB2C:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.V1);
            c.V1 += 2;
            c.A1 += 1;
            a.WriteU16(c.A0, (ushort)(int)c.V0);
            c.V0 = c.A1 < 16U ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.A0 += 2;
                goto L_80EECB2C;
            }
            c.A0 += 2;
        }
        /// <summary>
        /// Copies 384 bytes for icon A1 into A0 one byte at a time. The source is the pointer
        /// stored at entry A1 of a word table, so the icons need not sit next to each other in
        /// memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSaveIcon_sel(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A1 = c.A1 << 2;
            c.At = 2149056512U;
            c.At += (uint)(int)c.A1;
            c.A1 = a.ReadU32(c.At + 8932);
            c.V1 = 0U;
        loc_80EECB58:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.A1);
            c.A1 += 1;
            c.V1 += 1;
            a.WriteU8(c.A0, (byte)(int)c.V0);
            c.V0 = c.V1 < 384U ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.A0 += 1;
                goto loc_80EECB58;
            }
            c.A0 += 1;
        }
        /// <summary>
        /// Wraps StoreSaveData_sel_Impl in game hooks. When PreHook.Run returns false, both the
        /// implementation and OnStoreSaveData are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StoreSaveData_sel(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(GameHooks.PreStoreSaveData, c, m))
            {
                return;
            }

            StoreSaveData_sel_Impl(c, m);

            GameHooks.OnStoreSaveData(c, m);
        }
    }
}
