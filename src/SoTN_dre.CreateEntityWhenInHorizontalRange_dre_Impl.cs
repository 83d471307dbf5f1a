/*
 * Streams layout records into the world as the view moves. Two cursor words, at 0x801A32C4 and
 * 0x801A32C8, walk lists of 10-byte records, compared by the halfword at offset 0 or at offset 2
 * respectively. InitRoomEntities_dre_Impl picks the lists for a room index, seeds both cursors and
 * positions them. UpdateRoomPosition_dre_Impl then reads the signed words at 0x80097908 and
 * 0x8009790C and runs the matching CreateEntities* scan, which moves a cursor past every record up
 * to a new edge, skips records whose bit is set in the table at 0x80097428, and hands the rest to
 * a range check on the other axis. The bytes at 0x801A32CC and 0x801A32D0 record which way each
 * cursor was last scanned, so a reversal reseeks first.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_dre {
    /// <summary>
    /// Expects A0 to point at a layout record and creates it only when the record's signed halfword
    /// at offset 0 lies in [base-64, base+320] inclusive. Here base is the unsigned halfword at
    /// 0x8007308E, and the lower bound is clamped to 0. For base 100 the window is 36..420; for
    /// base 30 it is 0..350. RA is kept in the 24-byte frame because the creation call overwrites
    /// it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_dre_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.SP -= 24;
        c.V1 = 0x80070000;
        c.V1 = a.ReadU16(c.V1 + 0x308E);
        c.A1 = c.A0;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        // The lower bound is tested as a signed 16-bit value; a negative result is replaced by 0
        // in A0, while A2 gets base+320 either way.
        if ((int) c.V0 >= 0) {
            c.A2 = c.V1 + 320;
        } else {
            c.A2 = c.V1 + 320;
            c.A0 = 0;
        }
        // The record position is sign-extended, so values of 0x8000 and up compare as negative and
        // fall below the window.
        c.V1 = (uint)(short) a.ReadU16(c.A1);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int) c.V0 >> 16);
        c.V0 = (int) c.V1 < (int) c.V0 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = c.A2 << 16;
        } else {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int) c.V0 >> 16);
            c.V0 = (int) c.V0 < (int) c.V1 ? 1u : 0u;
            if (c.V0 == 0) {
                // The top three bits of the halfword at offset 4 pick the rule. 0x0000 creates
                // only if the target slot's offset-38 halfword is zero, and 0xA000 creates without
                // that check. Every other value (0x2000, 0x4000, 0x6000, 0x8000, 0xC000, 0xE000)
                // creates nothing.
                c.V0 = a.ReadU16(c.A1 + 4);
                c.V1 = c.V0 & 0xE000;
                c.V0 = 0x8000;
                if (c.V1 == c.V0) {
                    c.V0 = (int) c.V0 < (int) c.V1 ? 1u : 0u;
                } else {
                    c.V0 = (int) c.V0 < (int) c.V1 ? 1u : 0u;
                    if (c.V0 == 0) {
                        if (c.V1 == 0) {
                            // Slot address = 0x800762D8 + 188 * (byte at offset 6), built as
                            // ((v*3)*16 - v)*4; a byte of 2 gives 0x800762D8 + 376.
                            // CreateEntityFromLayout_dre receives that slot in A0 and the record
                            // in A1.
                            c.V1 = a.ReadU8(c.A1 + 6);
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 4;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80070000;
                            c.V1 = c.V1 + 0x62D8;
                            c.A0 = c.V0 + c.V1;
                            c.V0 = a.ReadU16(c.A0 + 38);
                            if (c.V0 == 0) {
                                c.RA = 0x80198E64;
                                CreateEntityFromLayout_dre(c, m);
                            }
                        }
                    } else {
                        // Rule 0xA000 computes the same slot address but calls
                        // CreateEntityFromLayout_dre without reading offset 38.
                        c.V0 = 0xA000;
                        if (c.V1 == c.V0) {
                            c.V0 = a.ReadU8(c.A1 + 6);
                            c.A0 = c.V0 << 1;
                            c.A0 = c.A0 + c.V0;
                            c.A0 = c.A0 << 4;
                            c.A0 = c.A0 - c.V0;
                            c.A0 = c.A0 << 2;
                            c.V0 = 0x80070000;
                            c.V0 = c.V0 + 0x62D8;
                            c.A0 = c.A0 + c.V0;
                            c.RA = 0x80198E64;
                            CreateEntityFromLayout_dre(c, m);
                        }
                    }
                }
            }
        }
        c.RA = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Forward seek of the cursor at 0x801A32C4 to the first record whose offset-0 halfword is at
    /// least the signed 16-bit threshold in A0, stepping 10 bytes at a time. Records holding 0xFFFE
    /// are stepped over. The halfword is read zero-extended, so 0xFFFF compares as 65535 and always
    /// stops the walk. The cursor is left on the found record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_dre(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.A1 = 0xFFFE;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int) c.A0 >> 16);
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 0x801A0000;
            c.V1 = a.ReadU32(c.V1 + 12996);
            c.V0 = a.ReadU16(c.V1);
            if (c.V0 == c.A1) {
                c.V0 = (int) c.V0 < (int) c.A0 ? 1u : 0u;
            } else {
                c.V0 = (int) c.V0 < (int) c.A0 ? 1u : 0u;
                if (c.V0 == 0) break;
            }
            c.V0 = c.V1 + 10;
            c.At = 0x801A0000;
            a.WriteU32(c.At + 12996, c.V0);
        }
    }

    /// <summary>
    /// Backward counterpart: steps the cursor back 10 bytes until it reaches a record whose
    /// offset-0 halfword is at most the threshold, or one holding 0xFFFE. Records holding 0xFFFF
    /// are stepped over. Example: threshold 100 over values 40, 90, 150 with the cursor on 150
    /// stops on 90.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_dre(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.A3 = 0xFFFF;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int) c.A0 >> 16);
        c.A2 = 0xFFFE;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            c.A1 = a.ReadU32(c.A1 + 12996);
            c.V1 = a.ReadU16(c.A1);
            if (c.V1 == c.A3) {
                c.V0 = (int) c.A0 < (int) c.V1 ? 1u : 0u;
            } else {
                c.V0 = (int) c.A0 < (int) c.V1 ? 1u : 0u;
                if (c.V0 == 0 || c.V1 == c.A2) break;
            }
            c.V0 = c.A1 - 10;
            c.At = 0x801A0000;
            a.WriteU32(c.At + 12996, c.V0);
        }
    }

    /// <summary>
    /// Walks the cursor at 0x801A32C4 forward and offers each record whose offset-0 halfword is at
    /// most the signed edge in A0 to CreateEntityWhenInVerticalRange_dre. It stops on the first
    /// record past the edge or on 0xFFFF, leaving the cursor there. If the byte at 0x801A32CC is
    /// nonzero, the cursor is first reseeked through the routine dispatched at 0x80198E74 with edge
    /// minus the halfword at 0x80097908, and the byte is cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_dre(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.V0 = 0x801A0000;
        c.V0 = a.ReadU8(c.V0 + 13004);
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        if (c.V0 == 0) {
            a.WriteU32(c.SP + 20, c.S1);
        } else {
            a.WriteU32(c.SP + 20, c.S1);
            c.A0 = 0x80090000;
            c.A0 = a.ReadU16(c.A0 + 30984);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int) c.A0 >> 16);
            c.RA = 0x80198F54;
            Dispatcher.Call(c, m, 0x80198E74);
            c.At = 0x801A0000;
            a.WriteU8(c.At + 13004, 0);
        }
        // S0 holds the edge as a signed 16-bit value for the loop; S1 is the base of a bit table
        // of 32-bit words at 0x80097428.
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int) c.V0 >> 16);
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            // The cursor is reread from memory at the top of each pass and again before advancing,
            // so each step starts from the value stored after the previous call.
            c.A1 = a.ReadU32(c.A1 + 12996);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = 0xFFFF;
            if (c.V1 == c.V0) {
                c.V0 = (int) c.S0 < (int) c.V1 ? 1u : 0u;
                break;
            }
            c.V0 = (int) c.S0 < (int) c.V1 ? 1u : 0u;
            if (c.V0 != 0) break;
            // The high byte h of the halfword at offset 6 selects bit h-1. When h is 0, the masked
            // value is 0xFF, so no lookup is made and the record is always offered. Otherwise bit
            // (h-1)&31 of word (h-1)>>5 is tested; h = 33 tests bit 0 of the word at 0x8009742C.
            c.V0 = a.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool alreadyDestroyed = false;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x1F;
                c.V0 = 1;
                c.V1 = a.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                alreadyDestroyed = c.V0 != 0;
            }
            // A set bit only suppresses the creation call; the cursor still advances past the
            // record.
            if (!alreadyDestroyed) {
                c.A0 = c.A1;
                c.RA = 0x80198FDC;
                CreateEntityWhenInVerticalRange_dre(c, m);
            }
            c.V0 = 0x801A0000;
            c.V0 = a.ReadU32(c.V0 + 12996);
            c.V0 = c.V0 + 10;
            c.At = 0x801A0000;
            a.WriteU32(c.At + 12996, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Mirror of the rightward scan: walks the cursor at 0x801A32C4 backward, offering each record
    /// whose offset-0 halfword is at least the edge in A0, and stops on a smaller value or on
    /// 0xFFFE. A negative edge is clamped to 0 first. When the byte at 0x801A32CC is 0, the cursor
    /// is reseeked with FindFirstEntityToTheLeft_dre at edge minus the halfword at 0x80097908, and
    /// the byte is set to 1 so later leftward calls skip the reseek.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_dre(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        a.WriteU32(c.SP + 24, c.RA);
        if ((int) c.A0 >= 0) {
            a.WriteU32(c.SP + 20, c.S1);
        } else {
            a.WriteU32(c.SP + 20, c.S1);
            c.S0 = 0;
        }
        c.V0 = 0x801A0000;
        c.V0 = a.ReadU8(c.V0 + 13004);
        if (c.V0 != 0) {
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000;
            c.A0 = a.ReadU16(c.A0 + 30984);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int) c.A0 >> 16);
            c.RA = 0x80199064;
            FindFirstEntityToTheLeft_dre(c, m);
            c.V0 = 1;
            c.At = 0x801A0000;
            a.WriteU8(c.At + 13004, (byte) c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int) c.V0 >> 16);
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            c.A1 = a.ReadU32(c.A1 + 12996);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = 0xFFFE;
            if (c.V1 == c.V0) {
                c.V0 = (int) c.V1 < (int) c.S0 ? 1u : 0u;
                break;
            }
            c.V0 = (int) c.V1 < (int) c.S0 ? 1u : 0u;
            if (c.V0 != 0) break;
            c.V0 = a.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool alreadyDestroyed = false;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x1F;
                c.V0 = 1;
                c.V1 = a.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                alreadyDestroyed = c.V0 != 0;
            }
            if (!alreadyDestroyed) {
                c.A0 = c.A1;
                c.RA = 0x801990F0;
                CreateEntityWhenInVerticalRange_dre(c, m);
            }
            c.V0 = 0x801A0000;
            c.V0 = a.ReadU32(c.V0 + 12996);
            // Steps back one 10-byte record.
            c.V0 = c.V0 - 10;
            c.At = 0x801A0000;
            a.WriteU32(c.At + 12996, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Same forward seek as FindFirstEntityToTheRight_dre, but it moves the cursor at 0x801A32C8
    /// and compares the halfword at offset 2 of each record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_dre(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.A1 = 0xFFFE;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int) c.A0 >> 16);
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 0x801A0000;
            c.V1 = a.ReadU32(c.V1 + 13000);
            c.V0 = a.ReadU16(c.V1 + 2);
            if (c.V0 == c.A1) {
                c.V0 = (int) c.V0 < (int) c.A0 ? 1u : 0u;
            } else {
                c.V0 = (int) c.V0 < (int) c.A0 ? 1u : 0u;
                if (c.V0 == 0) break;
            }
            c.V0 = c.V1 + 10;
            c.At = 0x801A0000;
            a.WriteU32(c.At + 13000, c.V0);
        }
    }

    /// <summary>
    /// Backward seek on the cursor at 0x801A32C8 by offset-2 value: steps over 0xFFFF and stops on
    /// 0xFFFE or on the first value at most the threshold.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_dre(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.A3 = 0xFFFF;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int) c.A0 >> 16);
        c.A2 = 0xFFFE;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            c.A1 = a.ReadU32(c.A1 + 13000);
            c.V1 = a.ReadU16(c.A1 + 2);
            if (c.V1 == c.A3) {
                c.V0 = (int) c.A0 < (int) c.V1 ? 1u : 0u;
            } else {
                c.V0 = (int) c.A0 < (int) c.V1 ? 1u : 0u;
                if (c.V0 == 0 || c.V1 == c.A2) break;
            }
            c.V0 = c.A1 - 10;
            c.At = 0x801A0000;
            a.WriteU32(c.At + 13000, c.V0);
        }
    }

    /// <summary>
    /// Counterpart of CreateEntitiesToTheRight_dre on the cursor at 0x801A32C8, walking forward
    /// while offset-2 values are at most the edge. Its reseek uses the flag byte at 0x801A32D0 and
    /// the halfword at 0x8009790C, and calls FindFirstEntityAbove_dre directly. Records that pass
    /// the bit table go to CreateEntityWhenInHorizontalRange_dre, so creation on this axis is gated
    /// by the other axis's window.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_dre(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.V0 = 0x801A0000;
        c.V0 = a.ReadU8(c.V0 + 13008);
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        if (c.V0 == 0) {
            a.WriteU32(c.SP + 20, c.S1);
        } else {
            a.WriteU32(c.SP + 20, c.S1);
            c.A0 = 0x80090000;
            c.A0 = a.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int) c.A0 >> 16);
            c.RA = 0x80199208;
            FindFirstEntityAbove_dre(c, m);
            c.At = 0x801A0000;
            a.WriteU8(c.At + 13008, 0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int) c.V0 >> 16);
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            c.A1 = a.ReadU32(c.A1 + 13000);
            c.V1 = a.ReadU16(c.A1 + 2);
            c.V0 = 0xFFFF;
            if (c.V1 == c.V0) {
                c.V0 = (int) c.S0 < (int) c.V1 ? 1u : 0u;
                break;
            }
            c.V0 = (int) c.S0 < (int) c.V1 ? 1u : 0u;
            if (c.V0 != 0) break;
            c.V0 = a.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool alreadyDestroyed = false;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x1F;
                c.V0 = 1;
                c.V1 = a.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                alreadyDestroyed = c.V0 != 0;
            }
            if (!alreadyDestroyed) {
                c.A0 = c.A1;
                c.RA = 0x80199290;
                CreateEntityWhenInHorizontalRange_dre(c, m);
            }
            c.V0 = 0x801A0000;
            c.V0 = a.ReadU32(c.V0 + 13000);
            c.V0 = c.V0 + 10;
            c.At = 0x801A0000;
            a.WriteU32(c.At + 13000, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Counterpart of CreateEntitiesToTheLeft_dre on the cursor at 0x801A32C8. It clamps a negative
    /// edge to 0, and when the byte at 0x801A32D0 is 0 it reseeks with FindFirstEntityBelow_dre and
    /// sets that byte. It then walks backward while offset-2 values are at least the edge.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_dre(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        a.WriteU32(c.SP + 24, c.RA);
        if ((int) c.A0 >= 0) {
            a.WriteU32(c.SP + 20, c.S1);
        } else {
            a.WriteU32(c.SP + 20, c.S1);
            c.S0 = 0;
        }
        c.V0 = 0x801A0000;
        c.V0 = a.ReadU8(c.V0 + 13008);
        if (c.V0 != 0) {
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000;
            c.A0 = a.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int) c.A0 >> 16);
            c.RA = 0x80199318;
            FindFirstEntityBelow_dre(c, m);
            c.V0 = 1;
            c.At = 0x801A0000;
            a.WriteU8(c.At + 13008, (byte) c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int) c.V0 >> 16);
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            c.A1 = a.ReadU32(c.A1 + 13000);
            c.V1 = a.ReadU16(c.A1 + 2);
            c.V0 = 0xFFFE;
            if (c.V1 == c.V0) {
                c.V0 = (int) c.V1 < (int) c.S0 ? 1u : 0u;
                break;
            }
            c.V0 = (int) c.V1 < (int) c.S0 ? 1u : 0u;
            if (c.V0 != 0) break;
            c.V0 = a.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool alreadyDestroyed = false;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x1F;
                c.V0 = 1;
                c.V1 = a.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                alreadyDestroyed = c.V0 != 0;
            }
            if (!alreadyDestroyed) {
                c.A0 = c.A1;
                c.RA = 0x801993A4;
                CreateEntityWhenInHorizontalRange_dre(c, m);
            }
            c.V0 = 0x801A0000;
            c.V0 = a.ReadU32(c.V0 + 13000);
            c.V0 = c.V0 - 10;
            c.At = 0x801A0000;
            a.WriteU32(c.At + 13000, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Runs the room setup first, so WidescreenPatch.PostInitRoomEntities sees the cursors and
    /// direction bytes already set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_dre(CpuContext c, IMemory m) {
        InitRoomEntities_dre_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    /// <summary>
    /// Takes a room index in A0 and loads two pointers, at index*4 in word tables at 0x80180220 and
    /// 0x801802F4, into the cursors at 0x801A32C4 and 0x801A32C8. Both cursors are then positioned
    /// for a window around the halfword at 0x8007308E, and the second is sought to the halfword at
    /// 0x80073092 plus 288.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_dre_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.SP -= 32;
        c.A0 = c.A0 << 2;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        a.WriteU32(c.SP + 16, c.S0);
        c.At = 0x80180000;
        c.At += c.A0;
        c.A1 = a.ReadU32(c.At + 0x220);
        c.At = 0x80180000;
        c.At += c.A0;
        c.V0 = a.ReadU32(c.At + 0x2F4);
        c.S1 = 0x80070000;
        c.S1 += 0x3084;
        c.At = 0x801A0000;
        a.WriteU32(c.At + 12996, c.A1);
        c.At = 0x801A0000;
        a.WriteU32(c.At + 13000, c.V0);
        c.V1 = a.ReadU16(c.A1);
        c.V0 = 0xFFFE;
        // A first halfword of 0xFFFE leaves the loaded pointers as they are. Any other value means
        // a list of weighted choices follows, starting 2 bytes in.
        if (c.V1 == c.V0) {
            c.V0 = c.A1 + 2;
        } else {
            c.V0 = c.A1 + 2;
            c.At = 0x801A0000;
            a.WriteU32(c.At + 12996, c.V0);
            c.RA = 0x80199440;
            // The low byte of Random_dre's result (0..255) is the roll; A1 counts how many choices
            // were passed over.
            Random_dre(c, m);
            c.A0 = c.V0 & 0xFF;
            c.A1 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 0x801A0000;
                c.V1 = a.ReadU32(c.V1 + 12996);
                c.V0 = c.V1 + 2;
                c.At = 0x801A0000;
                a.WriteU32(c.At + 12996, c.V0);
                c.V0 = a.ReadU16(c.V1);
                // Each 6-byte choice is a weight followed by a pointer stored as two halfwords.
                // Weights are subtracted in turn, and the first choice that drives the 16-bit
                // remainder negative is taken. Example: roll 80 with weights 60 and 40 leaves 20,
                // then -20, so choice 1 is picked.
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int) c.V0 < 0) {
                    c.V0 = c.V1 + 6;
                    break;
                }
                c.V0 = c.V1 + 6;
                c.At = 0x801A0000;
                a.WriteU32(c.At + 12996, c.V0);
                c.A1 = c.A1 + 1;
            }
            // The first cursor becomes the picked choice's pointer, with its high halfword at +4
            // and low halfword at +2.
            c.V0 = a.ReadU16(c.V1 + 4);
            c.V1 = a.ReadU16(c.V1 + 2);
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.At = 0x801A0000;
            a.WriteU32(c.At + 12996, c.V0);
            // The second table is indexed by the same choice, at base + 4 + 4*count, and its
            // pointer is rebuilt from two halfwords the same way; choice 1 reads base+8.
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int) c.V0 >> 14);
            c.V1 = 0x801A0000;
            c.V1 = a.ReadU32(c.V1 + 13000);
            c.V0 = c.V0 + 4;
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.V0 + 2);
            c.At = 0x801A0000;
            a.WriteU32(c.At + 13000, c.V0);
            c.V0 = a.ReadU16(c.V0);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.At = 0x801A0000;
            a.WriteU32(c.At + 13000, c.V1);
        }
        // The window is base-64 (clamped to 0) up to base+320, the same bounds the horizontal
        // range check uses.
        c.A0 = a.ReadU16(c.S1 + 10);
        c.V0 = c.A0 - 64;
        c.A1 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int) c.V0 >= 0) {
            c.S0 = c.A0 + 320;
        } else {
            c.S0 = c.A0 + 320;
            c.A1 = 0;
        }
        c.A0 = c.A1 << 16;
        c.At = 0x801A0000;
        // With both bytes cleared, the next leftward or downward scan reseeks first, while
        // rightward and upward scans continue from where the seeks below leave the cursors.
        a.WriteU8(c.At + 13004, 0);
        c.At = 0x801A0000;
        a.WriteU8(c.At + 13008, 0);
        c.A0 = (uint)((int) c.A0 >> 16);
        c.RA = 0x80199518;
        Dispatcher.Call(c, m, 0x80198E74);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int) c.A0 >> 16);
        c.RA = 0x80199524;
        Dispatcher.Call(c, m, 0x80198F18);
        c.A0 = a.ReadU16(c.S1 + 14);
        c.A0 = c.A0 + 288;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int) c.A0 >> 16);
        c.RA = 0x8019953C;
        // Only a seek, with no creation pass: the second cursor ends at the first record whose
        // offset-2 value reaches base+288.
        FindFirstEntityAbove_dre(c, m);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// The _Impl body runs only when PreHook.Run returns true for
    /// WidescreenPatch.UpdateRoomPositionWide; a false result skips it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_dre(CpuContext c, IMemory m) {
        if (!(PreHook.Run((Func<CpuContext, IMemory, bool>) WidescreenPatch.UpdateRoomPositionWide, c, m))) return;
        UpdateRoomPosition_dre_Impl(c, m);
    }

    /// <summary>
    /// Acts on the signed words at 0x80097908 and 0x8009790C; a zero word skips that axis. For the
    /// first word, a positive value dispatches to 0x80198F18 with base+320, and a negative one
    /// scans left from base-64, where base is the halfword at 0x8007308E. For the second word, a
    /// positive value calls CreateEntitiesAbove_dre with the halfword at 0x80073092 plus 288, and a
    /// negative one calls CreateEntitiesBelow_dre with it minus 64.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_dre_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.V0 = 0x80090000;
        c.V0 = a.ReadU32(c.V0 + 30984);
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = 0x80070000;
        c.S0 = c.S0 + 0x3084;
        if (c.V0 == 0) {
            a.WriteU32(c.SP + 20, c.RA);
        } else {
            a.WriteU32(c.SP + 20, c.RA);
            c.A0 = 0x80070000;
            c.A0 = a.ReadU16(c.A0 + 0x308E);
            // The sign test uses the full 32-bit word, while the scan routines read the same
            // address as a halfword when reseeking.
            if ((int) c.V0 > 0) {
                c.A0 = c.A0 + 320;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int) c.A0 >> 16);
                c.RA = 0x80199594;
                Dispatcher.Call(c, m, 0x80198F18);
            } else {
                c.A0 = c.A0 - 64;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int) c.A0 >> 16);
                c.RA = 0x801995AC;
                CreateEntitiesToTheLeft_dre(c, m);
            }
        }
        c.V0 = 0x80090000;
        c.V0 = a.ReadU32(c.V0 + 30988);
        if (c.V0 != 0) {
            c.A0 = a.ReadU16(c.S0 + 14);
            if ((int) c.V0 > 0) {
                c.A0 = c.A0 + 288;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int) c.A0 >> 16);
                c.RA = 0x801995DC;
                CreateEntitiesAbove_dre(c, m);
            } else {
                c.A0 = c.A0 - 64;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int) c.A0 >> 16);
                c.RA = 0x801995F4;
                CreateEntitiesBelow_dre(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }
}
