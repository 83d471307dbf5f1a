/*
 * Reads disc sectors through the CD library and keeps global state for a streamed multi-sector
 * read. CD_cachefile loads one sector of variable-length records with cd_read, which seeks, reads
 * and waits, and unpacks the records into a table of 24-byte entries. It remembers the index it
 * loaded last, so a repeated request does no disc access. The streamed read keeps its state in
 * words at fixed offsets from 2147680256: a counter at +11728 (positive while sectors remain, 0
 * when done, negative after an error), the expected sector number, a destination pointer and VSync
 * stamps. func_8001C0E4 or func_8001C0F0 save the callbacks and call cd_read_retry to start the
 * read. cb_read handles each delivered sector, retries on error, applies a 1200-count timeout,
 * then restores the callbacks and calls a stored routine.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Sdk;

public static partial class SoTN_main {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void CD_cachefile(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    // The word at +11696 holds the index loaded last time; if it equals the request, the method
    // returns 1 without touching the disc or the table.
    c.V0 = 2147680256U;
    c.V0 = a.ReadU32(c.V0 + 11696U);
    // Reserves a 64-byte frame: callee-saved registers go at SP+32..60, and SP+16..27 holds printf
    // stack arguments and a scratch word.
    c.SP = c.SP - 64U;
    a.WriteU32(c.SP + 56U, c.S6);
    c.S6 = c.A0;
    a.WriteU32(c.SP + 60U, c.RA);
    a.WriteU32(c.SP + 52U, c.S5);
    a.WriteU32(c.SP + 48U, c.S4);
    a.WriteU32(c.SP + 44U, c.S3);
    a.WriteU32(c.SP + 40U, c.S2);
    a.WriteU32(c.SP + 36U, c.S1);
    if (c.S6 == c.V0) {
        a.WriteU32(c.SP + 32U, c.S0);
        c.V0 = 1U;
    }
    else {
        a.WriteU32(c.SP + 32U, c.S0);
        c.A0 = 1U;
        // Multiplies the index by 44: ((i*2+i)*4 - i)*4 = 44i. For i = 2 this gives 4, 6, 24, 22,
        // 88, so the sector number is the word at 2147745792 + 88 - 26528, in a table with a
        // 44-byte stride.
        c.V0 = c.S6 << 1;
        c.V0 = c.V0 + c.S6;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - c.S6;
        c.V0 = c.V0 << 2;
        c.At = 2147745792U;
        c.At = c.At + c.V0;
        c.A1 = a.ReadU32(c.At - 26528U);
        // The read buffer; the loop's end bound (-18812) lies 2048 bytes past its start (-20860),
        // which is one sector.
        c.S0 = 2147745792U;
        c.S0 = c.S0 - 20860U;
        c.A2 = c.S0;
        c.RA = 2147596680U;
        // cd_read is called with count 1, the sector number and the buffer. It returns 1 only when
        // the synchronous read finished with result 0.
        cd_read(c, m);
        c.V1 = 1U;
        if (c.V0 != c.V1) {
            // Read failed: the message prints only when the level word at +10928 is above 0. The
            // method returns -1 either way, and because the cached index is left unchanged, a
            // later call reads again.
            c.V0 = 2147680256U;
            c.V0 = a.ReadU32(c.V0 + 10928U);
            if ((int)c.V0 <= 0) {
                c.V0 = 4294967295U;
            }
            else {
                c.V0 = 4294967295U;
                c.A0 = 2147549184U;
                c.A0 = c.A0 + 2340U;
                c.RA = 2147596728U;
                printf(c, m);
                c.V0 = 4294967295U;
            }
        }
        else {
            // The success message needs level 2 or more. S2 counts the parsed records and also
            // indexes the output entries.
            c.V0 = 2147680256U;
            c.V0 = a.ReadU32(c.V0 + 10928U);
            c.V0 = (uint)(((int)c.V0 < 2) ? 1 : 0);
            if (c.V0 != 0) {
                c.S2 = 0U;
            }
            else {
                c.S2 = 0U;
                c.A0 = 2147549184U;
                c.A0 = c.A0 + 2372U;
                c.RA = 2147596776U;
                printf(c, m);
            }
            c.V0 = 1U;
            if (c.V0 != 0) {
                // S5 is the start of the 24-byte entry table. S4 (always S5 + S1) is the current
                // entry, S3 is its name field at +8, and S1 is its byte offset.
                c.S5 = 2147745792U;
                c.S5 = c.S5 - 28028U;
                c.S3 = c.S5 + 8U;
                c.S1 = 0U;
                c.S4 = c.S5;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Each record starts with its length in bytes; a zero length ends the list
                    // inside this sector.
                    c.V0 = a.ReadU8(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    // The left/right pair loads a possibly unaligned little-endian 32-bit value
                    // from record bytes 2..5. The stack pair stores it unaligned, so reloading
                    // SP+24 as a word gives the sector number. CdIntToPos then writes the matching
                    // position into bytes 0..3 of the entry.
                    c.V0 = a.ReadWordLeft(c.V0, c.S0 + 5U);
                    c.V0 = a.ReadWordRight(c.V0, c.S0 + 2U);
                    a.WriteWordLeft(c.SP + 27U, c.V0);
                    a.WriteWordRight(c.SP + 24U, c.V0);
                    c.A0 = a.ReadU32(c.SP + 24U);
                    c.A1 = c.S4;
                    c.RA = 2147596856U;
                    CdIntToPos(c, m);
                    c.V0 = c.S5 + 4U;
                    c.V0 = c.S1 + c.V0;
                    // Record bytes 10..13, loaded the same unaligned way, go into word +4 of the
                    // entry.
                    c.V1 = a.ReadWordLeft(c.V1, c.S0 + 13U);
                    c.V1 = a.ReadWordRight(c.V1, c.S0 + 10U);
                    a.WriteWordLeft(c.V0 + 3U, c.V1);
                    a.WriteWordRight(c.V0, c.V1);
                    // Entries 0 and 1 get fixed names from constants instead of the record's name.
                    // The first gets two bytes at S5+8; the second gets two bytes and one byte at
                    // S5+32, which is its name field since 32 = 24 + 8.
                    if (c.S2 == 0) {
                        c.V0 = 1U;
                        c.V0 = 2147549184U;
                        c.V0 = (uint)(ushort)a.ReadU16(c.V0 + 2400U);
                        a.WriteU16(c.S5 + 8U, (ushort)c.V0);
                    }
                    else {
                        c.V0 = 1U;
                        if (c.S2 == c.V0) {
                            c.A0 = c.S3;
                            c.V0 = 2147549184U;
                            c.V0 = (uint)(short)a.ReadU16(c.V0 + 2404U);
                            c.V1 = 2147549184U;
                            c.V1 = (uint)(sbyte)a.ReadU8(c.V1 + 2406U);
                            a.WriteU16(c.S5 + 32U, (ushort)c.V0);
                            a.WriteU8(c.S5 + 34U, (byte)c.V1);
                        }
                        else {
                            // Later entries copy the name: the length byte is at record offset 32
                            // and the characters start at offset 33. A zero byte written after the
                            // copied characters ends the name.
                            c.A0 = c.S3;
                            c.A2 = a.ReadU8(c.S0 + 32U);
                            c.A1 = c.S0 + 33U;
                            c.RA = 2147596968U;
                            memcpy2(c, m);
                            c.V0 = a.ReadU8(c.S0 + 32U);
                            c.V0 = c.S3 + c.V0;
                            a.WriteU8(c.V0, (byte)0);
                        }
                    }
                    // At level 2 or more, logs the entry's three position bytes, its +4 word and
                    // its name. The word and the name pointer go on the stack at SP+16 and SP+20
                    // as extra printf arguments.
                    c.V0 = 2147680256U;
                    c.V0 = a.ReadU32(c.V0 + 10928U);
                    c.V0 = (uint)(((int)c.V0 < 2) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.S4 = c.S4 + 24U;
                    }
                    else {
                        c.S4 = c.S4 + 24U;
                        c.At = 2147745792U;
                        c.At = c.At + c.S1;
                        c.A1 = a.ReadU8(c.At - 28028U);
                        c.At = 2147745792U;
                        c.At = c.At + c.S1;
                        c.A2 = a.ReadU8(c.At - 28027U);
                        c.At = 2147745792U;
                        c.At = c.At + c.S1;
                        c.A3 = a.ReadU8(c.At - 28026U);
                        c.At = 2147745792U;
                        c.At = c.At + c.S1;
                        c.V0 = a.ReadU32(c.At - 28024U);
                        c.A0 = 2147549184U;
                        c.A0 = c.A0 + 2408U;
                        a.WriteU32(c.SP + 20U, c.S3);
                        a.WriteU32(c.SP + 16U, c.V0);
                        c.RA = 2147597076U;
                        printf(c, m);
                    }
                    // Moves to the next entry, and to the next record by adding the current
                    // record's length byte.
                    c.S3 = c.S3 + 24U;
                    c.V0 = a.ReadU8(c.S0);
                    c.S2 = c.S2 + 1U;
                    c.S0 = c.S0 + c.V0;
                    // At most 64 entries are filled. Otherwise the loop runs until the record
                    // pointer reaches the end of the 2048-byte buffer.
                    c.V0 = (uint)(((int)c.S2 < 64) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.S1 = c.S1 + 24U;
                        break;
                    }
                    c.S1 = c.S1 + 24U;
                    c.V0 = 2147745792U;
                    c.V0 = c.V0 - 18812U;
                    c.V0 = (uint)((c.S0 < c.V0) ? 1 : 0);
                } while (c.V0 != 0);
            }
            // The index is recorded as loaded only after a successful read.
            c.At = 2147680256U;
            a.WriteU32(c.At + 11696U, c.S6);
            // With fewer than 64 entries, a zero first name byte marks the end of the list. The
            // offset 24*S2 is computed as ((S2*2)+S2)<<3, so 5 entries clear the byte at S5 + 120
            // + 8.
            c.V0 = (uint)(((int)c.S2 < 64) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.S2 << 1;
            }
            else {
                c.V0 = c.S2 << 1;
                c.V0 = c.V0 + c.S2;
                c.V0 = c.V0 << 3;
                c.At = 2147745792U;
                c.At = c.At + c.V0;
                a.WriteU8(c.At - 28020U, (byte)0);
            }
            // The final count message needs level 2 or more; the method returns 1.
            c.V0 = 2147680256U;
            c.V0 = a.ReadU32(c.V0 + 10928U);
            c.V0 = (uint)(((int)c.V0 < 2) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 1U;
            }
            else {
                c.V0 = 1U;
                c.A0 = 2147549184U;
                c.A0 = c.A0 + 2436U;
                c.A1 = c.S2;
                c.RA = 2147597204U;
                printf(c, m);
                c.V0 = 1U;
            }
        }
    }
    c.RA = a.ReadU32(c.SP + 60U);
    c.S6 = a.ReadU32(c.SP + 56U);
    c.S5 = a.ReadU32(c.SP + 52U);
    c.S4 = a.ReadU32(c.SP + 48U);
    c.S3 = a.ReadU32(c.SP + 44U);
    c.S2 = a.ReadU32(c.SP + 40U);
    c.S1 = a.ReadU32(c.SP + 36U);
    c.S0 = a.ReadU32(c.SP + 32U);
    c.SP = c.SP + 64U;
}

/// <summary>
/// Reads A0 sectors, starting at integer sector A1, into buffer A2 and waits for the read to
/// finish. Returns 1 when CdReadSync returns 0, and 0 otherwise.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void cd_read(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    c.SP = c.SP - 40U;
    a.WriteU32(c.SP + 28U, c.S1);
    c.S1 = c.A0;
    c.A0 = c.A1;
    // Converts the sector number into a position stored in the frame at SP+16, then passes that
    // position to CdControl with command 2.
    c.A1 = c.SP + 16U;
    a.WriteU32(c.SP + 24U, c.S0);
    a.WriteU32(c.SP + 32U, c.RA);
    c.S0 = c.A2;
    c.RA = 2147597288U;
    CdIntToPos(c, m);
    c.A0 = 2U;
    c.A1 = c.SP + 16U;
    c.A2 = 0U;
    c.RA = 2147597304U;
    CdControl(c, m);
    c.A0 = c.S1;
    c.A1 = c.S0;
    c.A2 = 128U;
    c.RA = 2147597320U;
    // CdRead gets the count, the buffer and mode value 128.
    CdRead(c, m);
    c.A0 = 0U;
    c.A1 = 0U;
    c.RA = 2147597332U;
    CdReadSync(c, m);
    // An unsigned V0 < 1 holds only for 0, so any non-zero sync result gives 0.
    c.V0 = (uint)((c.V0 < 1U) ? 1 : 0);
    c.RA = a.ReadU32(c.SP + 32U);
    c.S1 = a.ReadU32(c.SP + 28U);
    c.S0 = a.ReadU32(c.SP + 24U);
    c.SP = c.SP + 40U;
}

/// <summary>
/// Copies A2 bytes from A1 to A0, one byte at a time; a count of 0 copies nothing. V1 counts down
/// from A2-1 and the loop stops when it reaches -1 (kept in A2), so a count of 3 runs 2, 1, 0, -1
/// and copies three bytes. A0 ends one past the last byte written, and V0 is not set as a result.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void memcpy2(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    c.SP = c.SP - 8U;
    if (c.A2 == 0) {
        c.V1 = c.A2 - 1U;
    }
    else {
        c.V1 = c.A2 - 1U;
        c.A2 = 4294967295U;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.A1);
            c.A1 = c.A1 + 1U;
            c.V1 = c.V1 - 1U;
            a.WriteU8(c.A0, (byte)c.V0);
            if (c.V1 == c.A2) {
                break;
            }
            c.A0 = c.A0 + 1U;
        }
        c.A0 = c.A0 + 1U;
    }
    c.SP = c.SP + 8U;
}

/// <summary>
/// Puts selector 23 in T1 and dispatches to the address 160 held in T2; A0 and the other argument
/// registers stay as the caller set them.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void strcmp(CpuContext c, IMemory m) {
    c.T2 = 160U;
    c.T1 = 23U;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.T2);
}

/// <summary>
/// Same dispatch as strcmp, with selector 24.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void strncmp(CpuContext c, IMemory m) {
    c.T2 = 160U;
    c.T1 = 24U;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.T2);
}

/// <summary>
/// Handles one delivered sector; A0's low byte is a status and A1 is passed on to the stored
/// routine at the end. Only status 1 copies data; any other status sets the counter at +11728 to
/// -1.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void cb_read(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    c.SP = c.SP - 48U;
    a.WriteU32(c.SP + 36U, c.S1);
    c.S1 = c.A1;
    c.A0 = c.A0 & 255;
    c.V0 = 1U;
    a.WriteU32(c.SP + 40U, c.RA);
    if (c.A0 != c.V0) {
        a.WriteU32(c.SP + 32U, c.S0);
        c.V1 = 2147680256U;
        c.V1 = c.V1 + 11728U;
        c.V0 = 4294967295U;
        a.WriteU32(c.V1, c.V0);
    }
    else {
        a.WriteU32(c.SP + 32U, c.S0);
        c.S0 = 2147680256U;
        c.S0 = c.S0 + 11728U;
        c.V0 = a.ReadU32(c.S0);
        // Data is copied only while sectors remain, that is, while the counter is above 0.
        if ((int)c.V0 > 0) {
            c.V1 = 2147680256U;
            c.V1 = a.ReadU32(c.V1 + 11724U);
            c.V0 = 512U;
            // With a sector size of 512 words, first reads 3 words into SP+16 and compares their
            // position with the expected sector number at +11740. A mismatch prints a message and
            // sets the counter to -1; the copy below still runs.
            if (c.V1 != c.V0) {
                c.A0 = c.SP + 16U;
            }
            else {
                c.A0 = c.SP + 16U;
                c.A1 = 3U;
                c.RA = 2147597528U;
                CdGetSector(c, m);
                c.A0 = c.SP + 16U;
                c.RA = 2147597536U;
                CdPosToInt(c, m);
                c.V1 = 2147680256U;
                c.V1 = a.ReadU32(c.V1 + 11740U);
                if (c.V0 != c.V1) {
                    c.A0 = 2147549184U;
                    c.A0 = c.A0 + 2468U;
                    c.RA = 2147597572U;
                    puts(c, m);
                    c.V0 = 4294967295U;
                    a.WriteU32(c.S0, c.V0);
                }
            }
            // Moves the number of words at +11724 to the pointer at +11716, then advances that
            // pointer by count*4 bytes, so 512 words advance it 2048 bytes.
            c.S0 = 2147680256U;
            c.S0 = c.S0 + 11716U;
            c.A0 = a.ReadU32(c.S0);
            c.A1 = 2147680256U;
            c.A1 = a.ReadU32(c.A1 + 11724U);
            c.RA = 2147597608U;
            CdGetSector(c, m);
            c.V0 = 2147680256U;
            c.V0 = a.ReadU32(c.V0 + 11724U);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0, c.V0);
            // One sector fewer remains, and the expected sector number goes up by one.
            c.V0 = 2147680256U;
            c.V0 = a.ReadU32(c.V0 + 11728U);
            c.V0 = c.V0 - 1U;
            c.At = 2147680256U;
            a.WriteU32(c.At + 11728U, c.V0);
            c.V0 = 2147680256U;
            c.V0 = a.ReadU32(c.V0 + 11728U);
            c.V0 = 2147680256U;
            c.V0 = a.ReadU32(c.V0 + 11740U);
            c.V0 = c.V0 + 1U;
            c.At = 2147680256U;
            a.WriteU32(c.At + 11740U, c.V0);
            c.V0 = 2147680256U;
            c.V0 = a.ReadU32(c.V0 + 11740U);
        }
    }
    // Stores the VSync(-1) value at +11732 on every call.
    c.A0 = 4294967295U;
    c.RA = 2147597728U;
    VSync(c, m);
    c.V1 = 2147680256U;
    c.V1 = c.V1 + 11732U;
    a.WriteU32(c.V1, c.V0);
    c.V0 = 2147680256U;
    c.V0 = a.ReadU32(c.V0 + 11728U);
    // A negative counter calls cd_read_retry with flag 1, which may restart the read and reload
    // the counter.
    if ((int)c.V0 < 0) {
        c.A0 = 1U;
        c.RA = 2147597768U;
        cd_read_retry(c, m);
    }
    c.A0 = 4294967295U;
    c.RA = 2147597776U;
    VSync(c, m);
    // Timeout: when now exceeds the start stamp at +11736 plus 1200, compared signed, the counter
    // is forced to -1. For example, start 1000 and now 2201 gives 2200 < 2201.
    c.V1 = 2147680256U;
    c.V1 = a.ReadU32(c.V1 + 11736U);
    c.V1 = c.V1 + 1200U;
    c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
    if (c.V1 == 0) {
        c.V0 = 4294967295U;
    }
    else {
        c.V0 = 4294967295U;
        c.At = 2147680256U;
        a.WriteU32(c.At + 11728U, c.V0);
    }
    // A non-zero counter that has not timed out means the read goes on, so the method returns
    // here.
    c.V0 = 2147680256U;
    c.V0 = a.ReadU32(c.V0 + 11728U);
    if (c.V0 != 0) {
        c.A0 = 4294967295U;
        c.RA = 2147597840U;
        VSync(c, m);
        c.V1 = 2147680256U;
        c.V1 = a.ReadU32(c.V1 + 11736U);
        c.V1 = c.V1 + 1200U;
        c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
        if (c.V1 == 0) {
            goto return_label;
        }
    }
    // On finishing: the values saved at +11744 and +11748 go back to CdSyncCallback and
    // CdReadyCallback, and CdControl receives command 9.
    c.A0 = 2147680256U;
    c.A0 = a.ReadU32(c.A0 + 11744U);
    c.RA = 2147597884U;
    CdSyncCallback(c, m);
    c.A0 = 2147680256U;
    c.A0 = a.ReadU32(c.A0 + 11748U);
    c.RA = 2147597900U;
    CdReadyCallback(c, m);
    c.A0 = 9U;
    c.A1 = 0U;
    c.A2 = 0U;
    c.RA = 2147597916U;
    CdControl(c, m);
    // The routine whose address is stored at +11704 runs only when that address is non-zero. It
    // gets A0 = 2 when the counter is 0, 5 otherwise, and A1 = the pointer this method received.
    c.V1 = 2147680256U;
    c.V1 = a.ReadU32(c.V1 + 11704U);
    if (c.V1 != 0) {
        c.V0 = 2147680256U;
        c.V0 = a.ReadU32(c.V0 + 11728U);
        if (c.V0 != 0) {
            c.A0 = 5U;
        }
        else {
            c.A0 = 5U;
            c.A0 = 2U;
        }
        c.A1 = c.S1;
        c.RA = 2147597968U;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
    }
    return_label:
    c.RA = a.ReadU32(c.SP + 40U);
    c.S1 = a.ReadU32(c.SP + 36U);
    c.S0 = a.ReadU32(c.SP + 32U);
    c.SP = c.SP + 48U;
}

/// <summary>
/// Starts or restarts the streamed read and returns the counter at +11728 in V0. A non-zero A0
/// forces a seek back to the last position and a mode write. Both callbacks are set to 0 before
/// anything else.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void cd_read_retry(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    c.SP = c.SP - 40U;
    a.WriteU32(c.SP + 28U, c.S1);
    c.S1 = c.A0;
    c.A0 = 0U;
    a.WriteU32(c.SP + 32U, c.RA);
    a.WriteU32(c.SP + 24U, c.S0);
    c.RA = 2147598020U;
    CdSyncCallback(c, m);
    c.A0 = 0U;
    c.RA = 2147598028U;
    CdReadyCallback(c, m);
    c.RA = 2147598036U;
    CdStatus(c, m);
    // If status bit 16 is set, a message prints only when the VSync count is a multiple of 64. The
    // method then sends CdControlF command 1, restarts the timeout stamp at +11736 and sets the
    // counter to -1, so cb_read's next pass retries again.
    c.V0 = c.V0 & 16;
    if (c.V0 != 0) {
        c.A0 = 4294967295U;
        c.RA = 2147598056U;
        VSync(c, m);
        c.V0 = c.V0 & 63;
        if (c.V0 != 0) {
            c.A0 = 1U;
        }
        else {
            c.A0 = 1U;
            c.A0 = 2147549184U;
            c.A0 = c.A0 + 2492U;
            c.RA = 2147598084U;
            puts(c, m);
            c.A0 = 1U;
        }
        c.A1 = 0U;
        c.RA = 2147598096U;
        CdControlF(c, m);
        c.A0 = 4294967295U;
        c.RA = 2147598104U;
        VSync(c, m);
        c.V1 = 2147680256U;
        c.V1 = c.V1 + 11736U;
        a.WriteU32(c.V1, c.V0);
        c.V0 = 4294967295U;
        c.At = 2147680256U;
        a.WriteU32(c.At + 11728U, c.V0);
    }
    else {
        // Forced retry: sends command 9, then seeks to CdLastPos with command 2. If that CdControl
        // returns 0, the counter becomes -1 and is returned at once.
        if (c.S1 != 0) {
            c.A0 = 2147549184U;
            c.A0 = c.A0 + 2516U;
            c.RA = 2147598160U;
            puts(c, m);
            c.A0 = 9U;
            c.A1 = 0U;
            c.A2 = 0U;
            c.RA = 2147598176U;
            CdControl(c, m);
            c.RA = 2147598184U;
            CdLastPos(c, m);
            c.A0 = 2U;
            c.A1 = c.V0;
            c.A2 = 0U;
            c.RA = 2147598200U;
            CdControl(c, m);
            if (c.V0 != 0) {
                c.V1 = 4294967295U;
            }
            else {
                c.V1 = 4294967295U;
                c.V0 = 2147680256U;
                c.V0 = c.V0 + 11728U;
                a.WriteU32(c.V0, c.V1);
                c.V0 = a.ReadU32(c.V0);
                goto return_label;
            }
        }
        // Copies the low byte of the mode word at +11720 to SP+16. It is sent with command 14
        // unless it already equals CdMode() and no retry was forced. A 0 result sets the counter
        // to -1 and skips starting the read.
        c.RA = 2147598240U;
        CdFlush(c, m);
        c.V0 = 2147680256U;
        c.V0 = c.V0 + 11720U;
        c.S0 = a.ReadU32(c.V0);
        a.WriteU8(c.SP + 16U, (byte)c.S0);
        c.S0 = c.S0 & 255;
        c.RA = 2147598268U;
        CdMode(c, m);
        if (c.S0 != c.V0) {
            c.A0 = 14U;
        }
        else {
            c.A0 = 14U;
            if (c.S1 == 0) {
                goto start_read;
            }
        }
        c.A1 = c.SP + 16U;
        c.A2 = 0U;
        c.RA = 2147598296U;
        CdControl(c, m);
        if (c.V0 != 0) {
            c.V0 = 4294967295U;
        }
        else {
            c.V0 = 4294967295U;
            c.At = 2147680256U;
            a.WriteU32(c.At + 11728U, c.V0);
            goto read_state;
        }
        // Starts the read: the last position as an integer becomes the expected sector number, and
        // a ready callback at a fixed code address is installed. The destination pointer resets to
        // the buffer base at +11712, command 6 goes out through CdControlF, the counter is loaded
        // from the sector count at +11708, and the stamp at +11732 is taken.
        start_read:
        c.RA = 2147598328U;
        CdLastPos(c, m);
        c.A0 = c.V0;
        c.RA = 2147598336U;
        CdPosToInt(c, m);
        c.A0 = 2147614720U;
        c.A0 = c.A0 - 17276U;
        c.V1 = 2147680256U;
        c.V1 = c.V1 + 11740U;
        a.WriteU32(c.V1, c.V0);
        c.RA = 2147598364U;
        CdReadyCallback(c, m);
        c.A0 = 6U;
        c.V0 = 2147680256U;
        c.V0 = a.ReadU32(c.V0 + 11712U);
        c.A1 = 0U;
        c.At = 2147680256U;
        a.WriteU32(c.At + 11716U, c.V0);
        c.RA = 2147598396U;
        CdControlF(c, m);
        c.V0 = 2147680256U;
        c.V0 = a.ReadU32(c.V0 + 11708U);
        c.A0 = 4294967295U;
        c.At = 2147680256U;
        a.WriteU32(c.At + 11728U, c.V0);
        c.RA = 2147598424U;
        VSync(c, m);
        c.At = 2147680256U;
        a.WriteU32(c.At + 11732U, c.V0);
    }
    read_state:
    c.V0 = 2147680256U;
    c.V0 = a.ReadU32(c.V0 + 11728U);
    return_label:
    c.RA = a.ReadU32(c.SP + 32U);
    c.S1 = a.ReadU32(c.SP + 28U);
    c.S0 = a.ReadU32(c.SP + 24U);
    c.SP = c.SP + 40U;
}

/// <summary>
/// Repeats the read-start tail of cd_read_retry from the point where V0 already holds the integer
/// sector number, and returns the counter at +11728. It restores S0, S1 and RA from SP+24..32 and
/// pops 40 bytes without having pushed them, so it must be entered with cd_read_retry's 40-byte
/// frame in place.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_8001C000(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    c.A0 = 2147614720U;
    c.A0 = c.A0 - 17276U;
    c.V1 = 2147680256U;
    c.V1 = c.V1 + 11740U;
    a.WriteU32(c.V1, c.V0);
    c.RA = 2147598364U;
    CdReadyCallback(c, m);
    c.A0 = 6U;
    c.V0 = 2147680256U;
    c.V0 = a.ReadU32(c.V0 + 11712U);
    c.A1 = 0U;
    c.At = 2147680256U;
    a.WriteU32(c.At + 11716U, c.V0);
    c.RA = 2147598396U;
    CdControlF(c, m);
    c.V0 = 2147680256U;
    c.V0 = a.ReadU32(c.V0 + 11708U);
    c.A0 = 4294967295U;
    c.At = 2147680256U;
    a.WriteU32(c.At + 11728U, c.V0);
    c.RA = 2147598424U;
    VSync(c, m);
    c.At = 2147680256U;
    a.WriteU32(c.At + 11732U, c.V0);
    c.V0 = 2147680256U;
    c.V0 = a.ReadU32(c.V0 + 11728U);
    c.RA = a.ReadU32(c.SP + 32U);
    c.S1 = a.ReadU32(c.SP + 28U);
    c.S0 = a.ReadU32(c.SP + 24U);
    c.SP = c.SP + 40U;
}

/// <summary>
/// Forwards to LibCd.CdRead with the registers as set by the caller.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void CdRead(CpuContext c, IMemory m) {
    LibCd.CdRead(c, m);
}

/// <summary>
/// Prepares and starts a streamed read: V0 gives the words per sector (stored at +11724), A1 the
/// buffer base and A3 the sector count. V1 must already hold 2147680256, and a 24-byte frame with
/// RA at SP+16 must exist, because the method adds to V1 and pops that frame without building it.
/// Returns 1 when cd_read_retry leaves a positive counter, else 0.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_8001C0E4(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    c.V1 = c.V1 + 11724U;
    a.WriteU32(c.V1, c.V0);
    c.V1 = 2147680256U;
    c.V1 = c.V1 + 11720U;
    c.V0 = a.ReadU32(c.V1);
    c.A0 = 0U;
    // Sets bit 32 in the mode word; cd_read_retry later sends the low byte of this word.
    c.V0 = c.V0 | 32U;
    a.WriteU32(c.V1, c.V0);
    c.At = 2147680256U;
    a.WriteU32(c.At + 11712U, c.A1);
    c.At = 2147680256U;
    a.WriteU32(c.At + 11708U, c.A3);
    // What CdSyncCallback(0) and CdReadyCallback(0) return is saved at +11744 and +11748; cb_read
    // passes these values back to them. The VSync stamp stored at +11736 starts the 1200-count
    // timeout.
    c.RA = 2147598620U;
    CdSyncCallback(c, m);
    c.A0 = 0U;
    c.At = 2147680256U;
    a.WriteU32(c.At + 11744U, c.V0);
    c.RA = 2147598640U;
    CdReadyCallback(c, m);
    c.A0 = 4294967295U;
    c.At = 2147680256U;
    a.WriteU32(c.At + 11748U, c.V0);
    c.RA = 2147598660U;
    VSync(c, m);
    c.At = 2147680256U;
    a.WriteU32(c.At + 11736U, c.V0);
    c.RA = 2147598676U;
    // If any status bit in 224 is set, CdControlB sends command 9 before the read starts.
    CdStatus(c, m);
    c.V0 = c.V0 & 224;
    if (c.V0 == 0) {
        c.A0 = 9U;
    }
    else {
        c.A0 = 9U;
        c.A1 = 0U;
        c.A2 = 0U;
        c.RA = 2147598700U;
        CdControlB(c, m);
    }
    // Flag 0: no forced seek, and the mode is written only if it differs from CdMode().
    c.A0 = 0U;
    c.RA = 2147598708U;
    cd_read_retry(c, m);
    c.V0 = (uint)((0 < (int)c.V0) ? 1 : 0);
    c.RA = a.ReadU32(c.SP + 16U);
    c.SP = c.SP + 24U;
}

/// <summary>
/// Same as func_8001C0E4 but without storing the words-per-sector value, so +11724 keeps its old
/// contents. V1 must hold 2147680256, and the caller's 24-byte frame with RA at SP+16 must exist.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_8001C0F0(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    c.V1 = c.V1 + 11720U;
    c.V0 = a.ReadU32(c.V1);
    c.A0 = 0U;
    c.V0 = c.V0 | 32U;
    a.WriteU32(c.V1, c.V0);
    c.At = 2147680256U;
    a.WriteU32(c.At + 11712U, c.A1);
    c.At = 2147680256U;
    a.WriteU32(c.At + 11708U, c.A3);
    c.RA = 2147598620U;
    CdSyncCallback(c, m);
    c.A0 = 0U;
    c.At = 2147680256U;
    a.WriteU32(c.At + 11744U, c.V0);
    c.RA = 2147598640U;
    CdReadyCallback(c, m);
    c.A0 = 4294967295U;
    c.At = 2147680256U;
    a.WriteU32(c.At + 11748U, c.V0);
    c.RA = 2147598660U;
    VSync(c, m);
    c.At = 2147680256U;
    a.WriteU32(c.At + 11736U, c.V0);
    c.RA = 2147598676U;
    CdStatus(c, m);
    c.V0 = c.V0 & 224;
    if (c.V0 == 0) {
        c.A0 = 9U;
    }
    else {
        c.A0 = 9U;
        c.A1 = 0U;
        c.A2 = 0U;
        c.RA = 2147598700U;
        CdControlB(c, m);
    }
    c.A0 = 0U;
    c.RA = 2147598708U;
    cd_read_retry(c, m);
    c.V0 = (uint)((0 < (int)c.V0) ? 1 : 0);
    c.RA = a.ReadU32(c.SP + 16U);
    c.SP = c.SP + 24U;
}

/// <summary>
/// Forwards to LibCd.CdReadSync with the registers as set by the caller.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void CdReadSync(CpuContext c, IMemory m) {
    LibCd.CdReadSync(c, m);
}

/// <summary>
/// Forwards to LibCd.CdReadCallback with the registers as set by the caller.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void CdReadCallback(CpuContext c, IMemory m) {
    LibCd.CdReadCallback(c, m);
}
}
