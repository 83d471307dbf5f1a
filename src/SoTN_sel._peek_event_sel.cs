/*
 * Memory-card support built on a shared CpuContext register file and emulated memory. Arguments
 * arrive in A0–A3 and in stack words, and results come back in V0. Two groups of four event
 * handles, read from fixed memory words, are tested through SoTN_main.TestEvent: once with early
 * exit (peek), unconditionally (clear), or in a spin loop. MemcardInit_sel and MemcardParse_sel
 * form a step-by-step directory scan that fills a 632-byte record per index with 40-byte file
 * entries, a file count, a free-block count and per-slot found flags, which the getters read back.
 * The read, write and erase wrappers build a path with sprintf and start the operation; read and
 * write store the open handle so MemcardClose_sel can close it once the routine it dispatches
 * reports a nonzero result.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_sel {

    /// <summary>
    /// Returns in V0 which handle of the first event group fired: 1, 2 or 3 for the words at
    /// +12392, +12396 and +12400, 4 for the word at +12408, or 0 when none tests as 1. Testing
    /// stops at the first hit, so later handles are not queried on that call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void _peek_event_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 + 12392u);
        // RA and S0 are saved because this method sets both before its calls; the epilogue
        // restores them.
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x14, c.RA);
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.RA = 0x801B8350u;
        SoTN_main.TestEvent(c, m);
        // S0 holds the constant 1 that each TestEvent result is compared against.
        c.S0 = 1;
        if (c.V0 == c.S0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 + 12396u);
            c.RA = 0x801B836Cu;
            SoTN_main.TestEvent(c, m);
            if (c.V0 == c.S0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32(c.A0 + 12400u);
                c.RA = 0x801B8384u;
                SoTN_main.TestEvent(c, m);
                if (c.V0 == c.S0) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU32(c.A0 + 12408u);
                    c.RA = 0x801B839Cu;
                    SoTN_main.TestEvent(c, m);
                    // Maps the last result to 4 or 0 without a branch: V0^1 is 0 only when V0 was
                    // 1, the unsigned below-1 test turns that into 1, and the shift makes it 4. A
                    // result of 0 gives 0^1=1, which is not below 1, so the method returns 0.
                    c.V0 = c.V0 ^ 1;
                    c.V0 = (c.V0 < 1) ? 1u : 0;
                    c.V0 = c.V0 << 2;
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }

    /// <summary>
    /// Queries all four handles of the first group in order and discards every result, so each
    /// handle is tested even when an earlier one reports 1. Only RA needs saving because no S
    /// register is used. The read and write wrappers call this right after storing a new handle and
    /// before starting the transfer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void _clear_event_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 + 12392u);
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.RA = 0x801B83D4u;
        SoTN_main.TestEvent(c, m);
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 + 12396u);
        c.RA = 0x801B83E4u;
        SoTN_main.TestEvent(c, m);
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 + 12400u);
        c.RA = 0x801B83F4u;
        SoTN_main.TestEvent(c, m);
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 + 12408u);
        c.RA = 0x801B8404u;
        SoTN_main.TestEvent(c, m);
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }

    /// <summary>
    /// Busy-waits on the second event group (words at 2148007936-4136, -4132, -4128 and +28644) and
    /// returns 1–4 for the first handle whose TestEvent result is 1. It never returns until one of
    /// them does.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void _card_event_x_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = 1;
        mem.WriteU32(c.SP + 0x14, c.RA);
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = 2148007936u;
            c.A0 = mem.ReadU32(c.A0 - 4136);
            c.RA = 0x801B8434u;
            SoTN_main.TestEvent(c, m);
            if (c.V0 == c.S0) {
                c.V0 = 1;
                goto L_800AD464;
            }
            c.V0 = 1;
            c.A0 = 2148007936u;
            c.A0 = mem.ReadU32(c.A0 - 4132);
            c.RA = 0x801B844Cu;
            SoTN_main.TestEvent(c, m);
            if (c.V0 == c.S0) {
                c.V0 = 2;
                goto L_800AD464;
            }
            c.V0 = 2;
            c.A0 = 2148007936u;
            c.A0 = mem.ReadU32(c.A0 - 4128);
            c.RA = 0x801B8464u;
            SoTN_main.TestEvent(c, m);
            if (c.V0 == c.S0) {
                c.V0 = 3;
                goto L_800AD464;
            }
            c.V0 = 3;
            c.A0 = 2148007936u;
            c.A0 = mem.ReadU32(c.A0 + 28644);
            c.RA = 0x801B847Cu;
            SoTN_main.TestEvent(c, m);
            if (c.V0 == c.S0) {
                break;
            }
            c.V0 = 4;
        }
        // Reached only through the break when the fourth handle fires, which gives result 4.
        c.V0 = 4;
L_800AD464:
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }

    /// <summary>
    /// Same as _clear_event_sel but for the second group, testing its four handles in the same
    /// order as _card_event_x_sel and discarding all results.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void _clear_event_x_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.A0 = 2148007936u;
        c.A0 = mem.ReadU32(c.A0 - 4136);
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.RA = 0x801B84B0u;
        SoTN_main.TestEvent(c, m);
        c.A0 = 2148007936u;
        c.A0 = mem.ReadU32(c.A0 - 4132);
        c.RA = 0x801B84C0u;
        SoTN_main.TestEvent(c, m);
        c.A0 = 2148007936u;
        c.A0 = mem.ReadU32(c.A0 - 4128);
        c.RA = 0x801B84D0u;
        SoTN_main.TestEvent(c, m);
        c.A0 = 2148007936u;
        c.A0 = mem.ReadU32(c.A0 + 28644);
        c.RA = 0x801B84E0u;
        SoTN_main.TestEvent(c, m);
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }

    /// <summary>
    /// Resets the scan step word at 2149384192+27424 to 0, so the next MemcardParse_sel call starts
    /// a fresh scan with firstfile. Without this reset, a finished scan stays finished.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardInit_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.At = 2149384192u;
        mem.WriteU32(c.At + 27424, 0);
        return;
    }

    /// <summary>
    /// Zeroes the stored file count of records 0 and 1. Offset -14768 is record 0's count field
    /// (the record base at -15376 plus 608), and -14136 is 632 bytes further on, the same field in
    /// record 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardInfoInit_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.At = 2149318656u;
        mem.WriteU32(c.At - 14768, 0);
        c.At = 2149318656u;
        mem.WriteU32(c.At - 14136, 0);
        return;
    }

    /// <summary>
    /// Advances a resumable directory scan for record index A0 by one step per call and returns -1
    /// until the scan is done. The word at +27424 holds the step: 0 is start, 1 is listing, and any
    /// other value is finish. The word at +27408 counts the entries found. Callers repeat the call
    /// until a value of 0 or more comes back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardParse_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 0x48;
        mem.WriteU32(c.SP + 0x3C, c.S1);
        c.S1 = c.A0;
        c.V1 = 2149384192u;
        c.V1 = mem.ReadU32(c.V1 + 27424);
        c.A3 = c.A1;
        mem.WriteU32(c.SP + 0x40, c.RA);
        // Step 0 formats the search pattern from the index and the caller's A1 into the stack
        // buffer at SP+0x10, using the format string at 0x801A0000+32120.
        if (c.V1 != 0) {
            mem.WriteU32(c.SP + 0x38, c.S0);
        } else {
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.A0 = c.SP + 0x10;
        c.A1 = 0x801A0000u;
        c.A1 = c.A1 + 32120;
        c.A2 = c.S1;
        c.RA = 0x801B8550u;
        SoTN_main.sprintf(c, m);
        // Computes 632 * index as ((i<<2)+i)<<4, minus i, then <<3, which is (80i - i)*8. For
        // index 1 this gives 632, the stride between the per-index records that start at
        // 2149318656-15376.
        c.V0 = c.S1 << 2;
        c.V0 = c.V0 + c.S1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.S1;
        c.V0 = c.V0 << 3;
        c.V1 = 2149318656u;
        c.V1 = c.V1 - 15376;
        c.S0 = c.V0 + c.V1;
        c.At = 2149384192u;
        // The entry counter restarts at 0 here, so firstfile fills the record's first 40-byte
        // entry.
        mem.WriteU32(c.At + 27408, 0);
        c.A0 = c.SP + 0x10;
        c.A1 = c.S0;
        c.RA = 0x801B8584u;
        SoTN_main.firstfile(c, m);
        // firstfile signals a hit by returning the entry pointer it was given. On a hit, the
        // counter and the step both become 1. On a miss, step 2 is stored, so the next call goes
        // straight to finish with zero entries.
        if (c.V0 != c.S0) {
            c.V0 = 2;
        } else {
        c.V0 = 2;
        c.V1 = 2149384192u;
        c.V1 = mem.ReadU32(c.V1 + 27408);
        c.A0 = 2149384192u;
        c.A0 = mem.ReadU32(c.A0 + 27424);
        c.V1 = c.V1 + 1;
        c.A0 = c.A0 + 1;
        c.At = 2149384192u;
        mem.WriteU32(c.At + 27408, c.V1);
        c.At = 2149384192u;
        mem.WriteU32(c.At + 27424, c.A0);
        c.V0 = 0xFFFFFFFFu;
        goto L_800AD79C;
        }
        c.At = 2149384192u;
        mem.WriteU32(c.At + 27424, c.V0);
        c.V0 = 0xFFFFFFFFu;
        goto L_800AD79C;
        }
        // Step 1 asks nextfile to fill the entry at record + counter*40; for example, counter 2
        // gives offset 80.
        c.V0 = 1;
        if (c.V1 != c.V0) {
            c.V0 = c.S1 << 2;
        } else {
        c.V0 = c.S1 << 2;
        c.V1 = c.S1 << 2;
        c.V1 = c.V1 + c.S1;
        c.V1 = c.V1 << 4;
        c.V1 = c.V1 - c.S1;
        c.A0 = 2149384192u;
        c.A0 = mem.ReadU32(c.A0 + 27408);
        c.V1 = c.V1 << 3;
        c.V0 = c.A0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 3;
        c.A0 = 2149318656u;
        c.A0 = c.A0 - 15376;
        c.V0 = c.V0 + c.A0;
        c.S0 = c.V1 + c.V0;
        c.A0 = c.S0;
        c.RA = 0x801B8618u;
        SoTN_main.nextfile(c, m);
        // A hit (the same pointer returned) bumps the counter and keeps step 1, while a miss moves
        // the step on to finish. Either way, this call returns -1.
        if (c.V0 != c.S0) {
            c.V0 = 0xFFFFFFFFu;
        } else {
        c.V0 = 0xFFFFFFFFu;
        c.V1 = 2149384192u;
        c.V1 = mem.ReadU32(c.V1 + 27408);
        c.V1 = c.V1 + 1;
        c.At = 2149384192u;
        mem.WriteU32(c.At + 27408, c.V1);
        goto L_800AD79C;
        }
        c.V0 = 2149384192u;
        c.V0 = mem.ReadU32(c.V0 + 27424);
        c.V0 = c.V0 + 1;
        c.At = 2149384192u;
        mem.WriteU32(c.At + 27424, c.V0);
        c.V0 = 0xFFFFFFFFu;
        goto L_800AD79C;
        }
        // Finish runs for any step other than 0 or 1. Nothing is reset here, so every later call
        // lands here again and recomputes from the stored entries.
        c.V0 = c.V0 + c.S1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.S1;
        c.V0 = c.V0 << 3;
        c.V1 = 2149318656u;
        c.V1 = c.V1 - 15376;
        c.S0 = c.V0 + c.V1;
        c.A2 = 0;
        c.V1 = 2149384192u;
        c.V1 = mem.ReadU32(c.V1 + 27408);
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        // Stores the entry count at record+608, which MemcardDetectSave_sel uses as its loop
        // bound.
        mem.WriteU32(c.At - 14768, c.V1);
        // With a count of 0 or less, the size sum stays 0 and the free count comes out as 15.
        if ((int)c.V1 <= 0) {
            c.A1 = 0;
        } else {
        c.A1 = 0;
        c.A0 = c.S0;
        while (true) {
            Interrupts.Poll(c, m);
            // Adds up the word at offset 24 of each 40-byte entry.
            c.V0 = mem.ReadU32(c.A0 + 24);
            c.A2 = c.A2 + 1;
            c.A1 = c.A1 + c.V0;
            c.V0 = ((int)c.A2 < (int)c.V1) ? 1u : 0;
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 40;
        }
        c.A0 = c.A0 + 40;
        }
        // Signed divide by 8192 that truncates toward zero: a negative sum gets 8191 added before
        // the arithmetic shift by 13. For example, sizes 8192 and 24576 sum to 32768, which gives
        // 4.
        if ((int)c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
        c.V0 = c.A1;
        c.V0 = c.A1 + 8191u;
        }
        c.A1 = (uint)((int)c.V0 >> 13);
        c.V0 = c.S1 << 2;
        c.V0 = c.V0 + c.S1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.S1;
        c.V0 = c.V0 << 3;
        // Free blocks are 15 minus that quotient (11 in the example), stored unclamped at
        // record+612 for GetMemcardFreeBlockCount_sel.
        c.V1 = 15;
        c.V1 = c.V1 - c.A1;
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        mem.WriteU32(c.At - 14764, c.V1);
        // Clamps the return value at 0 without a branch: the mask is all ones only when the value
        // is positive, so 11 stays 11 while 0 or -2 becomes 0.
        c.V0 = (0 < (int)c.V1) ? 1u : 0;
        c.V0 = 0u - c.V0;
        c.V0 = c.V1 & c.V0;
L_800AD79C:
        c.RA = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x48;
        return;
    }

    /// <summary>
    /// Returns the free-block word at record+612 for index A0 as last stored by MemcardParse_sel's
    /// finish step. Unlike that call's return value, this word is not clamped, so it can be
    /// negative.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetMemcardFreeBlockCount_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.V0 = c.A0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 3;
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 14764);
        return;
    }

    /// <summary>
    /// Searches record A0 for an entry whose name starts with the NUL-terminated string at A1. It
    /// stores the answer as a byte flag at record+616+A2 and returns it: 1 if found, 0 if not. The
    /// loop bound is the count written only by MemcardParse_sel's finish step.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardDetectSave_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 8;
        c.T4 = 0;
        c.T6 = 0;
        c.V0 = c.A0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 3;
        c.V1 = 2149318656u;
        c.V1 = c.V1 - 15376;
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.T5 = mem.ReadU32(c.At - 14768);
        if ((int)c.T5 <= 0) {
            c.V0 = c.V0 + c.V1;
        } else {
        c.V0 = c.V0 + c.V1;
        c.T2 = c.V0;
        while (true) {
            Interrupts.Poll(c, m);
            c.T1 = 0;
            c.A3 = c.T2;
            c.T0 = c.A1;
            // At most 21 bytes of each entry are compared. The inner loop stops on the search
            // string's NUL (a match), on the first differing byte (T1=1, a mismatch), or after 21
            // equal bytes (a match).
            c.T3 = c.T2 + 21;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.T0);
                // Reaching the NUL in A1 counts as a match, so "AB" matches an entry named "ABC",
                // and an empty string matches the first entry.
                if (c.V1 == 0) {
                    break;
                }
                c.V0 = mem.ReadU8(c.A3);
                if (c.V1 != c.V0) {
                    c.A3 = c.A3 + 1;
                    c.T1 = c.T1 + 1;
                    break;
                }
                c.A3 = c.A3 + 1;
                c.V0 = ((int)c.A3 < (int)c.T3) ? 1u : 0;
                if (c.V0 == 0) {
                    c.T0 = c.T0 + 1;
                    break;
                }
                c.T0 = c.T0 + 1;
            }
            Interrupts.Poll(c, m);
            // The first matching entry ends the search with T6=1.
            if (c.T1 == 0) {
                c.T6 = 1;
                break;
            }
            c.T4 = c.T4 + 1;
            c.V0 = ((int)c.T4 < (int)c.T5) ? 1u : 0;
            if (c.V0 == 0) {
                c.T2 = c.T2 + 40;
                break;
            }
            c.T2 = c.T2 + 40;
        }
        }
        // The flag address is 2149318656-14760 + 632*index + A2; for example, index 0 and slot 3
        // write the byte at offset 3 of that array.
        c.V0 = c.A0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 3;
        c.V1 = 2149318656u;
        c.V1 = c.V1 - 14760;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + c.A2;
        mem.WriteU8(c.V0, (byte)c.T6);
        c.V0 = c.T6;
        c.SP = c.SP + 8;
        return;
    }

    /// <summary>
    /// Returns the byte flag that MemcardDetectSave_sel stored for index A0 at slot A1, without
    /// searching again.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void IsMemcardBlockUsed_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.V0 = c.A0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 3;
        c.V1 = 2149318656u;
        c.V1 = c.V1 - 14760;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + c.A1;
        c.V0 = mem.ReadU8(c.V0);
        return;
    }

    /// <summary>
    /// Formats a path from A0, A1 and A2 (A2 is passed on the stack at SP+0x10) using the format at
    /// 0x801A0000+32132, opens it, and reads into the buffer at A3. The fifth argument, read from
    /// SP+0x58, is a block count that becomes the byte count. Returns -1 if open returns -1;
    /// otherwise it returns 0 after calling read, and read's own result is dropped.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardReadFile_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 0x48;
        c.V0 = c.A0;
        c.V1 = c.A1;
        c.A0 = c.SP + 0x18;
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = mem.ReadU32(c.SP + 0x58);
        c.A1 = 0x801A0000u;
        c.A1 = c.A1 + 32132;
        mem.WriteU32(c.SP + 0x10, c.A2);
        c.A2 = c.V0;
        mem.WriteU32(c.SP + 0x40, c.S2);
        c.S2 = c.A3;
        c.A3 = c.V1;
        mem.WriteU32(c.SP + 0x44, c.RA);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        c.RA = 0x801B888Cu;
        SoTN_main.sprintf(c, m);
        // The byte count is blocks*8192, so 2 blocks give 16384. A block count of 0 falls back to
        // 696 bytes.
        if (c.S0 != 0) {
            c.S1 = c.S0 << 13;
        } else {
        c.S1 = c.S0 << 13;
        c.S1 = 696;
        }
        c.A0 = c.SP + 0x18;
        c.A1 = 32769;
        c.RA = 0x801B88A4u;
        SoTN_main.open(c, m);
        c.S0 = c.V0;
        c.V0 = 0xFFFFFFFFu;
        if (c.S0 != c.V0) {
        // The handle is stored at 2149318656-15620 and left open for MemcardClose_sel to close
        // later. The first event group is cleared before read is called.
        c.At = 2149318656u;
        mem.WriteU32(c.At - 15620, c.S0);
        c.RA = 0x801B88C4u;
        _clear_event_sel(c, m);
        c.A0 = c.S0;
        c.A1 = c.S2;
        c.A2 = c.S1;
        c.RA = 0x801B88D4u;
        SoTN_main.read(c, m);
        c.V0 = 0;
        }
        c.RA = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x48;
        return;
    }

    /// <summary>
    /// Like MemcardReadFile_sel, but writes from A3 and takes two stack arguments: the block count
    /// at SP+0x58 and a create switch at SP+0x5C. Returns -2 if the create-open fails, -1 if the
    /// write-open fails, and otherwise 0 after calling write.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardWriteFile_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 0x48;
        c.V0 = c.A0;
        c.V1 = c.A1;
        mem.WriteU32(c.SP + 0x3C, c.S1);
        c.S1 = mem.ReadU32(c.SP + 0x58);
        c.A0 = c.SP + 0x18;
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = mem.ReadU32(c.SP + 0x5C);
        c.A1 = 0x801A0000u;
        c.A1 = c.A1 + 32132;
        mem.WriteU32(c.SP + 0x10, c.A2);
        c.A2 = c.V0;
        mem.WriteU32(c.SP + 0x40, c.S2);
        c.S2 = c.A3;
        mem.WriteU32(c.SP + 0x44, c.RA);
        c.A3 = c.V1;
        c.RA = 0x801B8938u;
        SoTN_main.sprintf(c, m);
        c.V0 = 1;
        // Only a switch value of exactly 1 creates the file. It is opened with the block count in
        // the upper 16 bits OR 512 and closed at once; for example, 3 blocks give (3<<16)|512.
        if (c.S0 != c.V0) {
        c.A0 = c.SP + 0x18;
        } else {
        c.A0 = c.SP + 0x18;
        c.A1 = c.S1 << 16;
        c.A1 = c.A1 | 512u;
        c.RA = 0x801B8950u;
        SoTN_main.open(c, m);
        c.S0 = c.V0;
        c.V0 = 0xFFFFFFFFu;
        if (c.S0 == c.V0) {
            c.V0 = 0xFFFFFFFEu;
            goto L_800ADB80;
        }
        c.V0 = 0xFFFFFFFEu;
        c.A0 = c.S0;
        c.RA = 0x801B8968u;
        SoTN_main.close(c, m);
        c.A0 = c.SP + 0x18;
        }
        c.A1 = 32770;
        // The byte count is blocks*8192; unlike the read path, 0 blocks gives 0 bytes.
        c.S1 = c.S1 << 13;
        c.RA = 0x801B8978u;
        SoTN_main.open(c, m);
        c.S0 = c.V0;
        c.V0 = 0xFFFFFFFFu;
        if (c.S0 != c.V0) {
        // As on the read path, the handle is kept at -15620 for MemcardClose_sel, and the first
        // event group is cleared before write is called.
        c.At = 2149318656u;
        mem.WriteU32(c.At - 15620, c.S0);
        c.RA = 0x801B8998u;
        _clear_event_sel(c, m);
        c.A0 = c.S0;
        c.A1 = c.S2;
        c.A2 = c.S1;
        c.RA = 0x801B89A8u;
        SoTN_main.write(c, m);
        c.V0 = 0;
        }
L_800ADB80:
        c.RA = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x48;
        return;
    }

    /// <summary>
    /// Formats the same kind of path from A0, A1 and A2, calls erase on it, and turns erase's
    /// result into 0 or -1. The unsigned below-1 test is 1 only for a result of 0, which negates to
    /// -1, so any nonzero erase result returns 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardEraseFile_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 0x40;
        c.V0 = c.A0;
        c.A3 = c.A1;
        c.A0 = c.SP + 0x18;
        c.A1 = 0x801A0000u;
        c.A1 = c.A1 + 32132;
        mem.WriteU32(c.SP + 0x10, c.A2);
        mem.WriteU32(c.SP + 0x38, c.RA);
        c.A2 = c.V0;
        c.RA = 0x801B89F0u;
        SoTN_main.sprintf(c, m);
        c.A0 = c.SP + 0x18;
        c.RA = 0x801B89F8u;
        SoTN_main.erase(c, m);
        c.V0 = (c.V0 < 1) ? 1u : 0;
        c.V0 = 0u - c.V0;
        c.RA = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x40;
        return;
    }

    /// <summary>
    /// Finishes a pending transfer by dispatching the routine at 0x801B8338; it returns 0 while
    /// that routine's result is 0, without touching the handle. For a nonzero result, it closes the
    /// handle saved by the read or write wrapper. A result of 1 sets bit A0 in the word at
    /// 2147942400-15444 and returns 1, and any other nonzero result returns -3.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MemcardClose_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 0x20;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.RA = 0x801B8A28u;
        Dispatcher.Call(c, m, 0x801B8338u);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.V0 = 0;
            goto L_800ADC44;
        }
        c.V0 = 0;
        c.A0 = 2149318656u;
        c.A0 = mem.ReadU32(c.A0 - 15620);
        c.RA = 0x801B8A44u;
        SoTN_main.close(c, m);
        // V0 is set to 1 after close returns, so a dispatched result of 1 makes this method return
        // 1.
        c.V0 = 1;
        if (c.S0 != c.V0) {
        c.V1 = c.S0 << ((int)c.S1 & 31);
        } else {
        // The shift amount is A0 masked to 0–31; for example, A0=1 ORs in 2.
        c.V1 = c.S0 << ((int)c.S1 & 31);
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15444);
        c.V1 = c.V1 | c.A0;
        c.At = 2147942400u;
        mem.WriteU32(c.At - 15444, c.V1);
        goto L_800ADC44;
        }
        c.V0 = 0xFFFFFFFDu;
L_800ADC44:
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
        return;
    }

}
