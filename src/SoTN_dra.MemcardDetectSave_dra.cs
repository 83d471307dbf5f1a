/*
 * Memory-card helpers that work on per-slot records in a fixed table, 632 bytes per slot, and on a
 * few global words shared across calls. MemcardDetectSave_dra scans a slot's 40-byte directory
 * entries for a name and stores the hit as a byte, which IsMemcardBlockUsed_dra reads back. The
 * read, write and erase helpers build a file name with sprintf before calling the library routine;
 * read and write keep the opened descriptor in a global. MemcardClose_dra later checks the event
 * with _peek_event_dra, closes that descriptor and sets a bit in a flag word, which
 * MemcardFormat_dra and func_800E9880_dra clear with per-slot masks. func_800E9880_dra is a state
 * machine that runs one step per call, with its state held in a global word.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
    /// <summary>
    /// Looks for the string at A1 among slot A0's directory entries and returns 1 in V0 on a hit,
    /// else 0. The same value is stored as a byte at index A2 in that slot's detection bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardDetectSave_dra(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 8u;
        c.T4 = 0u;
        c.T6 = 0u;
        // V0 = ((A0*5)*16 - A0)*8 = A0*632, the byte offset of slot A0's record; for example, A0 =
        // 2 gives 1264.
        c.V0 = c.A0 << 2;
        c.V0 += c.A0;
        c.V0 <<= 4;
        c.V0 -= c.A0;
        c.V0 <<= 3;
        c.V1 = 2148794368u;
        c.V1 -= 20744u;
        c.At = 2148794368u;
        c.At += c.V0;
        // Entry count of the slot, read 608 bytes past the start of its entries (base-20136
        // against base-20744). A count of zero or below skips the search, so 0 is stored.
        c.T5 = mem.ReadU32(c.At - 20136u);
        if ((int)c.T5 <= 0) {
            c.V0 += c.V1;
        } else {
            c.V0 += c.V1;
            c.T2 = c.V0;
            do {
                Interrupts.Poll(c, m);
                c.T1 = 0u;
                c.A3 = c.T2;
                c.T0 = c.A1;
                // T3 limits the comparison to the first 21 bytes of the entry at T2.
                c.T3 = c.T2 + 21u;
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU8(c.T0);
                    // Reaching the search string's terminator with T1 still 0 counts as a match.
                    // The entry byte at that position is not compared, so the search string only
                    // has to be a prefix of the entry name.
                    if (c.V1 == 0u) goto L_80138B1C;
                    c.V0 = mem.ReadU8(c.A3);
                    // A differing byte goes to break_1, which increments T1 so that this entry is
                    // rejected.
                    if (c.V1 != c.V0) {
                        c.A3 += 1u;
                        goto break_1;
                    }
                    c.A3 += 1u;
                    c.V0 = (int)c.A3 < (int)c.T3 ? 1u : 0u;
                    // All 21 bytes agreed, so the inner loop is left as a match as well.
                    if (c.V0 == 0u) break;
                    c.T0 += 1u;
                } while (true);
                c.T0 += 1u;
                L_80138B1C:
                Interrupts.Poll(c, m);
                // T1 == 0 means this entry matched: set the result to 1 and stop scanning.
                if (c.T1 != 0u) goto L_80138B34;
                c.T6 = 1u;
                goto L_80138B4C;
                break_1:
                c.T1 += 1u;
                goto L_80138B1C;
                L_80138B34:
                c.T4 += 1u;
                // Move on to the next 40-byte entry until T4 reaches the count.
                c.V0 = (int)c.T4 < (int)c.T5 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.T2 += 40u;
            } while (true);
            c.T2 += 40u;
        }
        L_80138B4C:
        c.V0 = c.A0 << 2;
        c.V0 += c.A0;
        c.V0 <<= 4;
        c.V0 -= c.A0;
        c.V0 <<= 3;
        c.V1 = 2148794368u;
        c.V1 -= 20128u;
        c.V0 += c.V1;
        c.V0 += c.A2;
        mem.WriteU8(c.V0, (byte)c.T6);
        c.V0 = c.T6;
        c.SP += 8u;
        return;
    }

    /// <summary>
    /// Returns in V0 the byte that MemcardDetectSave_dra stored for slot A0 at index A1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void IsMemcardBlockUsed_dra(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = c.A0 << 2;
        c.V0 += c.A0;
        c.V0 <<= 4;
        c.V0 -= c.A0;
        c.V0 <<= 3;
        c.V1 = 2148794368u;
        c.V1 -= 20128u;
        c.V0 += c.V1;
        c.V0 += c.A1;
        c.V0 = mem.ReadU8(c.V0);
        return;
    }

    /// <summary>
    /// Builds a file name from A0, A1 and the fifth argument with sprintf, opens it and starts
    /// reading into the buffer at A3. Returns 0 once read has been issued, or -1 if open fails.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardReadFile_dra(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 72u;
        c.V0 = c.A0;
        c.V1 = c.A1;
        c.A0 = c.SP + 24u;
        mem.WriteU32(c.SP + 56u, c.S0);
        // SP+88 lies past this 72-byte frame at the caller's SP+16, so S0 takes the sixth
        // argument, the block count.
        c.S0 = mem.ReadU32(c.SP + 88u);
        c.A1 = 2148401152u;
        c.A1 -= 16660u;
        // Fifth sprintf argument; A2 and A3 carry this method's A0 and A1.
        mem.WriteU32(c.SP + 16u, c.A2);
        c.A2 = c.V0;
        mem.WriteU32(c.SP + 64u, c.S2);
        c.S2 = c.A3;
        c.A3 = c.V1;
        mem.WriteU32(c.SP + 68u, c.RA);
        mem.WriteU32(c.SP + 60u, c.S1);
        c.RA = 2148439680u;
        SoTN_main.sprintf(c, m);
        // Read size is the count times 8192 bytes, so a count of 2 reads 16384. A count of 0 reads
        // 696 bytes instead.
        if (c.S0 != 0u) {
            c.S1 = c.S0 << 13;
        } else {
            c.S1 = c.S0 << 13;
            c.S1 = 696u;
        }
        c.A0 = c.SP + 24u;
        c.A1 = 32769u;
        c.RA = 2148439704u;
        SoTN_main.open(c, m);
        c.S0 = c.V0;
        c.V0 = 0xFFFFFFFFu;
        // open returns -1 on failure, and that -1 is left in V0 as the result.
        if (c.S0 != c.V0) {
            c.At = 2148728832u;
            // The descriptor is stored globally so that MemcardClose_dra can close it once the
            // transfer's event arrives.
            mem.WriteU32(c.At + 29812u, c.S0);
            c.RA = 2148439736u;
            _clear_event_dra(c, m);
            c.A0 = c.S0;
            c.A1 = c.S2;
            c.A2 = c.S1;
            c.RA = 2148439752u;
            SoTN_main.read(c, m);
            c.V0 = 0u;
        }
        c.RA = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP += 72u;
        return;
    }

    /// <summary>
    /// Builds the name like MemcardReadFile_dra, then writes count*8192 bytes from the buffer at
    /// A3. The sixth argument is the block count; a seventh equal to 1 first opens the file with
    /// the count in the high half of the flags plus 512, then closes it. Returns 0 once write has
    /// been issued, -2 if that creating open fails and -1 if the write open fails.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardWriteFile_dra(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 72u;
        c.V0 = c.A0;
        c.V1 = c.A1;
        mem.WriteU32(c.SP + 60u, c.S1);
        c.S1 = mem.ReadU32(c.SP + 88u);
        c.A0 = c.SP + 24u;
        mem.WriteU32(c.SP + 56u, c.S0);
        c.S0 = mem.ReadU32(c.SP + 92u);
        c.A1 = 2148401152u;
        c.A1 -= 16660u;
        mem.WriteU32(c.SP + 16u, c.A2);
        c.A2 = c.V0;
        mem.WriteU32(c.SP + 64u, c.S2);
        c.S2 = c.A3;
        mem.WriteU32(c.SP + 68u, c.RA);
        c.A3 = c.V1;
        c.RA = 2148439852u;
        SoTN_main.sprintf(c, m);
        c.V0 = 1u;
        if (c.S0 != c.V0) {
            c.A0 = c.SP + 24u;
        } else {
            c.A0 = c.SP + 24u;
            // For example, 1 block gives flags (1<<16)|512 = 66048.
            c.A1 = c.S1 << 16;
            c.A1 |= 512u;
            c.RA = 2148439876u;
            SoTN_main.open(c, m);
            c.S0 = c.V0;
            c.V0 = 0xFFFFFFFFu;
            // On failure -2 is returned at once, and the second open is skipped.
            if (c.S0 == c.V0) {
                c.V0 = 0xFFFFFFFEu;
                goto L_80138C3C;
            }
            c.V0 = 0xFFFFFFFEu;
            c.A0 = c.S0;
            c.RA = 2148439900u;
            SoTN_main.close(c, m);
            c.A0 = c.SP + 24u;
        }
        c.A1 = 32770u;
        // Converts blocks to bytes: 3 blocks become 24576.
        c.S1 <<= 13;
        c.RA = 2148439916u;
        SoTN_main.open(c, m);
        c.S0 = c.V0;
        c.V0 = 0xFFFFFFFFu;
        if (c.S0 != c.V0) {
            c.At = 2148728832u;
            mem.WriteU32(c.At + 29812u, c.S0);
            c.RA = 2148439948u;
            _clear_event_dra(c, m);
            c.A0 = c.S0;
            c.A1 = c.S2;
            c.A2 = c.S1;
            c.RA = 2148439964u;
            SoTN_main.write(c, m);
            c.V0 = 0u;
        }
    L_80138C3C:
        c.RA = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP += 72u;
        return;
    }

    /// <summary>
    /// Erases the file named from A0, A1 and the fifth argument. Returns -1 when erase returns 0,
    /// and 0 for any other result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardEraseFile_dra(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 64u;
        c.V0 = c.A0;
        c.A3 = c.A1;
        c.A0 = c.SP + 24u;
        c.A1 = 2148401152u;
        c.A1 -= 16660u;
        mem.WriteU32(c.SP + 16u, c.A2);
        mem.WriteU32(c.SP + 56u, c.RA);
        c.A2 = c.V0;
        c.RA = 2148440036u;
        SoTN_main.sprintf(c, m);
        c.A0 = c.SP + 24u;
        c.RA = 2148440044u;
        SoTN_main.erase(c, m);
        // The result is first set to 1 if it was 0, otherwise 0, and then negated, which gives
        // 0xFFFFFFFF or 0.
        c.V0 = c.V0 < 1u ? 1u : 0u;
        c.V0 = 0u - c.V0;
        c.RA = mem.ReadU32(c.SP + 56u);
        c.SP += 64u;
        return;
    }

    /// <summary>
    /// Checks the pending card event. A result of 0 returns 0 without closing anything. Any other
    /// result closes the stored descriptor: result 1 sets bit A0 in the flag word and returns 1,
    /// and other results return -3.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardClose_dra(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.RA = 2148440092u;
        _peek_event_dra(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.V0 = 0u;
        } else {
            c.V0 = 0u;
            c.A0 = 2148728832u;
            c.A0 = mem.ReadU32(c.A0 + 29812u);
            c.RA = 2148440120u;
            SoTN_main.close(c, m);
            c.V0 = 1u;
            if (c.S0 != c.V0) {
                c.V1 = c.S0 << (int)(c.S1 & 31);
            } else {
                // S0 is 1 here, so V1 = 1 << (A0 & 31); for example, A0 = 1 ORs in the value 2.
                c.V1 = c.S0 << (int)(c.S1 & 31);
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32(c.A0 - 15444u);
                c.V1 |= c.A0;
                c.At = 2147942400u;
                mem.WriteU32(c.At - 15444u, c.V1);
                goto L_80138DB4;
            }
            c.V0 = 0xFFFFFFFDu;
        }
        L_80138DB4:
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 32u;
        return;
    }

    /// <summary>
    /// Runs one step per call of a card state machine for slot A0; S2 = A0*16 + A1 goes to the
    /// _card_* calls, and S1 points at the slot record. The state word at base-18848 picks a
    /// handler from a five-entry table, and states of 5 or more do nothing. Returns the word at
    /// record offset 604, which one handler fills from offset 600 while setting the state back to
    /// 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_800E9880_dra(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = c.S0 << 4;
        mem.WriteU32(c.SP + 24u, c.S2);
        // For example, A0 = 1 and A1 = 2 give S2 = 18.
        c.S2 = c.V0 + c.A1;
        c.V0 = c.S0 << 2;
        c.V0 += c.S0;
        c.V0 <<= 4;
        c.V0 -= c.S0;
        c.V0 <<= 3;
        c.A0 = 2148794368u;
        c.A0 = mem.ReadU32(c.A0 - 18848u);
        c.V1 = 2148794368u;
        c.V1 -= 20744u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.V0 + c.V1;
        // The compare is unsigned, so a state of 5 or more, or a negative one, goes straight to
        // the return.
        c.V0 = c.A0 < 5u ? 1u : 0u;
        if (c.V0 == 0u) {
            mem.WriteU32(c.SP + 28u, c.RA);
        } else {
            mem.WriteU32(c.SP + 28u, c.RA);
            c.V0 = c.A0 << 2;
            c.At = 2148401152u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At - 16648u);
            switch (c.V0) {
                case 2148440300u: goto L_80138EA8;
                case 2148440332u: goto L_80138EBC;
                case 2148440564u: goto L_80138F98;
                case 2148440608u: goto L_80138FD0;
                case 2148440808u: goto L_80139054;
            }
            // A table entry that matches none of the known targets is handed to the generic
            // dispatcher, and this method returns right after it.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Handler: clear the slot's reported result, set the global word at +29808 to 128,
            // request card info for S2 and advance the state.
            L_80138EA8:
            c.V0 = 128u;
            mem.WriteU32(c.S1 + 604u, 0u);
            c.At = 2148728832u;
            mem.WriteU32(c.At + 29808u, c.V0);
            c.A0 = c.S2;
            c.RA = 2148440324u;
            SoTN_main._card_info(c, m);
            goto L_80139038;
            // Handler: wait on the card event. Results of 5 or more leave the state unchanged, so
            // the next call polls again; results below 5 pick an outcome from a second table.
            L_80138EBC:
            c.RA = 2148440340u;
            _peek_event_with_retry_dra(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L_8013908C;
            }
            c.V0 = c.V1 << 2;
            c.At = 2148401152u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At - 16624u);
            switch (c.V0) {
                case 2148440380u: goto L_80138F48;
                case 2148440400u: goto L_80138FC8;
                case 2148440424u: goto L_80138F1C;
                case 2148440500u: goto L_80138F78;
                case 2148440824u: goto L_8013908C;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Outcome: store status 1 at offset 600 and advance the state.
            L_80138F48:
            c.V0 = 2148794368u;
            c.V0 = mem.ReadU32(c.V0 - 18848u);
            c.V1 = 1u;
            mem.WriteU32(c.S1 + 600u, c.V1);
            goto L_80139028;
            // Outcome: status -1. The shared tail masks the flag word with this slot's table entry
            // and sets the state to 4.
            L_80138FC8:
            c.V0 = c.S0 << 2;
            c.At = 2148139008u;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At + 1296u);
            c.V0 = 0xFFFFFFFFu;
            goto L_80138F88;
            // Outcome: status 2. The flag word is masked, _card_clear runs between
            // _clear_event_x_dra and _card_event_x_dra, and then the state advances.
            L_80138F1C:
            c.V0 = c.S0 << 2;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15444u);
            c.At = 2148139008u;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At + 1296u);
            c.V0 = 2u;
            mem.WriteU32(c.S1 + 600u, c.V0);
            c.V1 &= c.A0;
            c.At = 2147942400u;
            mem.WriteU32(c.At - 15444u, c.V1);
            c.RA = 2148440476u;
            _clear_event_x_dra(c, m);
            c.A0 = c.S2;
            c.RA = 2148440484u;
            SoTN_main._card_clear(c, m);
            c.RA = 2148440492u;
            _card_event_x_dra(c, m);
            goto L_80139038;
            // Outcome: status -3, handled through the same tail as -1.
            L_80138F78:
            c.V0 = c.S0 << 2;
            c.At = 2148139008u;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At + 1296u);
            c.V0 = 0xFFFFFFFDu;
        // Failure tail: the state is set to 4 directly instead of being incremented.
        L_80138F88:
            mem.WriteU32(c.S1 + 600u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15444u);
            c.V1 = 4u;
            c.At = 2148794368u;
            mem.WriteU32(c.At - 18848u, c.V1);
            c.V0 &= c.A0;
            c.At = 2147942400u;
            mem.WriteU32(c.At - 15444u, c.V0);
            goto L_8013908C;
            // Handler: clear the event, start _card_load for S2, set the +29808 word to 128 again
            // and advance the state.
            L_80138F98:
            c.RA = 2148440572u;
            _clear_event_dra(c, m);
            c.A0 = c.S2;
            c.RA = 2148440580u;
            SoTN_main._card_load(c, m);
            c.V0 = 2148794368u;
            c.V0 = mem.ReadU32(c.V0 - 18848u);
            c.V1 = 128u;
            c.At = 2148728832u;
            mem.WriteU32(c.At + 29808u, c.V1);
            c.V0 += 1u;
            goto L_8013902C;
            // Handler: wait on the load event. A third table sends results below 5 either to a
            // plain advance, to no change, or to storing -1, -2 or -3 at offset 600 with the flag
            // word masked and the state advanced.
            L_80138FD0:
            c.RA = 2148440616u;
            _peek_event_with_retry_dra(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L_8013908C;
            }
            c.V0 = c.V1 << 2;
            c.At = 2148401152u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At - 16600u);
            switch (c.V0) {
                case 2148440656u: goto L_80139038;
                case 2148440688u: goto L_80138F9C;
                case 2148440712u: goto L_80139074;
                case 2148440736u: goto L_80139068;
                case 2148440824u: goto L_8013908C;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Shared increment path: L_80139038 reloads the state, L_80139028 adds 1 and
            // L_8013902C stores it back.
            L_80139038:
            c.V0 = 2148794368u;
            c.V0 = mem.ReadU32(c.V0 - 18848u);
        L_80139028:
            c.V0 += 1u;
        L_8013902C:
            c.At = 2148794368u;
            mem.WriteU32(c.At - 18848u, c.V0);
            goto L_8013908C;
            L_80138F9C:
            c.V0 = c.S0 << 2;
            c.At = 2148139008u;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At + 1296u);
            c.V0 = 0xFFFFFFFFu;
            goto L_8013907C;
            L_80139068:
            c.V0 = c.S0 << 2;
            c.At = 2148139008u;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At + 1296u);
            c.V0 = 0xFFFFFFFDu;
            goto L_8013907C;
        L_80139074:
            c.V0 = c.S0 << 2;
            c.At = 2148139008u;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At + 1296u);
            c.V0 = 0xFFFFFFFEu;
        L_8013907C:
            mem.WriteU32(c.S1 + 600u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15444u);
            c.V1 = 2148794368u;
            c.V1 = mem.ReadU32(c.V1 - 18848u);
            c.V0 &= c.A0;
            c.V1 = c.V1 + 1u;
            c.At = 2147942400u;
            mem.WriteU32(c.At - 15444u, c.V0);
            c.At = 2148794368u;
            mem.WriteU32(c.At - 18848u, c.V1);
            goto L_8013908C;
            // Handler: copy the status from offset 600 to the result word at 604 and set the state
            // back to 0 for the next operation.
            L_80139054:
            c.V0 = mem.ReadU32(c.S1 + 600u);
            c.At = 2148794368u;
            mem.WriteU32(c.At - 18848u, 0u);
            mem.WriteU32(c.S1 + 604u, c.V0);
        }
    L_8013908C:
        c.V0 = mem.ReadU32(c.S1 + 604u);
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 32u;
        return;
    }

    /// <summary>
    /// Clears the slot's bits in the flag word with its mask and formats the card named from A0 and
    /// A1. It then maps the _card_event_x_dra result: 1 returns 1, 3 returns -1 and any other value
    /// returns -3.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardFormat_dra(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 32u;
        c.A2 = c.A0;
        c.A3 = c.A1;
        c.V1 = c.A2 << 2;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15444u);
        mem.WriteU32(c.SP + 24u, c.RA);
        c.At = 2148139008u;
        c.At += c.V1;
        c.V1 = mem.ReadU32(c.At + 1296u);
        c.A1 = 2148401152u;
        c.A1 -= 16672u;
        c.V0 &= c.V1;
        c.At = 2147942400u;
        mem.WriteU32(c.At - 15444u, c.V0);
        c.A0 = c.SP + 16u;
        c.RA = 2148440924u;
        SoTN_main.sprintf(c, m);
        c.RA = 2148440932u;
        _clear_event_x_dra(c, m);
        c.A0 = c.SP + 16u;
        c.RA = 2148440940u;
        SoTN_main.format(c, m);
        c.RA = 2148440948u;
        _card_event_x_dra(c, m);
        c.V1 = c.V0;
        c.V0 = 1u;
        // Trace: event 1 leaves V1 = 1, which becomes the result. The V0 = 3 set here only feeds
        // the next compare.
        if (c.V1 == c.V0) {
            c.V0 = 3u;
        } else {
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                c.V1 = 0xFFFFFFFDu;
            } else {
                c.V1 = 0xFFFFFFFDu;
                c.V1 = 0xFFFFFFFFu;
            }
        }
        c.V0 = c.V1;
        c.RA = mem.ReadU32(c.SP + 24u);
        c.SP += 32u;
        return;
    }

    /// <summary>
    /// Copies palette number A1, 16 halfwords or 32 bytes, from a fixed table to A0. For example,
    /// A1 = 3 reads from table offset 1304 + 96.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSavePalette_dra(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 2148139008u;
        c.V1 += 1304u;
        c.A1 <<= 5;
        c.V1 = c.A1 + c.V1;
        c.A1 = 0u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.V1);
            c.V1 += 2u;
            c.A1 += 1u;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = (int)c.A1 < 16 ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.A0 += 2u;
        } while (true);
        c.A0 += 2u;
        return;
    }

    /// <summary>
    /// Copies 384 bytes to A0 from the image whose pointer is word A1 of the pointer table at
    /// offset 7960.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSaveIcon_dra(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A1 <<= 2;
        c.At = 2148139008u;
        c.At += c.A1;
        c.A1 = mem.ReadU32(c.At + 7960u);
        c.V1 = 0u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A1);
            c.A1 += 1u;
            c.V1 += 1u;
            mem.WriteU8(c.A0, (byte)c.V0);
            c.V0 = (int)c.V1 < 384 ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.A0 += 1u;
        } while (true);
        c.A0 += 1u;
        return;
    }

    /// <summary>
    /// If the pre hook returns false, both the store and the post hook are skipped. Otherwise
    /// StoreSaveData_dra_Impl runs and is followed by OnStoreSaveData.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void StoreSaveData_dra(CpuContext c, IMemory m) {
        if (!PreHook.Run(GameHooks.PreStoreSaveData, c, m)) return;
        StoreSaveData_dra_Impl(c, m);
        GameHooks.OnStoreSaveData(c, m);
    }
}
