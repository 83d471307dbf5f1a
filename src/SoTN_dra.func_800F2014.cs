using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static unsafe partial class SoTN_dra {
    /// <summary>
    /// Marks the room cell under the player as visited on the map, once per cell. It does nothing
    /// when the word at 0x80140000 - 20784 is zero or the flag word at 0x800974A0 equals 31.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F2014(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(object)m;
        c.V0 = 0x80140000u;
        c.V0 = mem.ReadU32(c.V0 - 20784u);
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        if (c.V0 != 0u) {
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU32(c.A0 + 29856u);
            c.V0 = 31u;
            if (c.A0 != c.V0) {
                c.V0 = 0x80090000u;
                c.V0 = mem.ReadU32(c.V0 + 29680u);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 + 12464u);
                // Each position word is shifted right 8 and then added to its base word to give
                // the cell. The signed shift keeps negative positions negative.
                c.V0 = (uint)((int)c.V0 >> 8);
                c.S0 = c.V0 + c.V1;
                c.V0 = 0x80090000u;
                c.V0 = mem.ReadU32(c.V0 + 29684u);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 + 12468u);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.S1 = c.V0 + c.V1;
                // The bitmap packs four cells per byte, two bits each, so a 64-cell row takes 16
                // bytes. Example: x = 13, y = 5 gives byte 3 + 80 = 83, shift (3 - 1) * 2 = 4,
                // mask 0x10. The leftmost cell of a byte uses the top bit pair.
                c.V1 = (uint)((int)c.S0 >> 2);
                c.V0 = c.S1 << 4;
                c.A2 = c.V1 + c.V0;
                c.V1 = c.S0 & 3u;
                c.V0 = 3u;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 1;
                c.V1 = 1u;
                c.V1 = c.V1 << (int)(c.V0 & 31);
                c.V0 = c.A0 & 32u;
                // Bit 32 of the flag word selects the second 1024-byte half, since 64 x 64 cells /
                // 4 per byte = 1024.
                if (c.V0 != 0u) {
                    c.A2 = c.A2 + 1024u;
                }
                c.At = 0x80070000u;
                c.At = c.At + c.A2;
                c.A3 = mem.ReadU8(c.At - 17548u);
                c.V0 = c.A3 & c.V1;
                c.A0 = c.S0;
                // Only the low bit of the pair is tested and set. The counter, redraw and passage
                // reveal therefore happen once per cell, and re-entering the cell changes nothing.
                if (c.V0 == 0u) {
                    c.A1 = c.S1;
                    c.V0 = c.A3 | c.V1;
                    c.At = 0x80070000u;
                    c.At = c.At + c.A2;
                    mem.WriteU8(c.At - 17548u, (byte)(c.V0 >> 0));
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 14496u);
                    c.V0 = c.V0 + 1u;
                    c.At = 0x80040000u;
                    mem.WriteU32(c.At - 14496u, c.V0);
                    // Mode 0 matches what func_800F2120 uses for cells with the low bit set.
                    c.A2 = 0u;
                    c.RA = 0x800F20F8u;
                    func_800F1B08(c, m);
                    c.A0 = c.S0;
                    c.A1 = c.S1;
                    c.A2 = 0xFFFFu;
                    c.RA = 0x800F2108u;
                    RevealSecretPassageOnMap(c, m);
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }

    /// <summary>
    /// Redraws all 64 x 64 cells from the bitmap half chosen by bit 32 of the flag word. It first
    /// repaints and clears the image, and DrawSync(0) waits for the clear before any cell is drawn
    /// over it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F2120(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(object)m;
        c.A0 = 0x80090000u;
        c.A0 = mem.ReadU32(c.A0 + 29856u);
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = 0u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = 3u;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.A0 = c.A0 & 32u;
        c.RA = 0x800F214Cu;
        repaintMapTilesOnCastleBlueprint(c, m);
        c.A0 = 0x800B0000u;
        c.A0 = c.A0 - 12824u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        c.RA = 0x800F2164u;
        SoTN_main.ClearImage(c, m);
        c.A0 = 0u;
        c.RA = 0x800F216Cu;
        SoTN_main.DrawSync(c, m);
        c.S0 = 0u;
        while (true) {
            // Interrupts are polled on every iteration so that the 4096 cell visits keep servicing
            // them.
            Interrupts.Poll(c, m);
            c.V1 = (uint)((int)c.S0 >> 2);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.S1 << 4;
                c.A0 = c.V1 + c.V0;
                c.V0 = c.S0 & 3u;
                c.V0 = c.S2 - c.V0;
                c.V0 = c.V0 << 1;
                c.V1 = 0x80090000u;
                c.V1 = mem.ReadU32(c.V1 + 29856u);
                c.V1 = c.V1 & 32u;
                // The mask covers both bits of the cell's pair: 3 << shift.
                c.A1 = c.S2 << (int)(c.V0 & 31);
                if (c.V1 != 0u) {
                    c.A0 = c.A0 + 1024u;
                }
                c.At = 0x80070000u;
                c.At = c.At + c.A0;
                c.V1 = mem.ReadU8(c.At - 17548u);
                c.V0 = c.V1 & 85u;
                c.V0 = c.V0 & c.A1;
                c.A0 = c.S0;
                // The low bit (0x55 lanes) wins, so a cell with both bits set takes only this
                // path: mode 0 plus RevealSecretPassageOnMap. A cell with only the high bit (0xAA
                // lanes) gets mode 1 and no passage reveal.
                if (c.V0 != 0u) {
                    c.A1 = c.S1;
                    c.A2 = 0u;
                    c.RA = 0x800F21D0u;
                    func_800F1B08(c, m);
                    c.A0 = c.S0;
                    c.A1 = c.S1;
                    c.A2 = 0xFFFFu;
                    c.RA = 0x800F21E0u;
                    RevealSecretPassageOnMap(c, m);
                    c.S0 = c.S0 + 1u;
                } else {
                    c.V0 = c.V1 & 170u;
                    c.V0 = c.V0 & c.A1;
                    c.S0 = c.S0 + 1u;
                    if (c.V0 != 0u) {
                        c.A1 = c.S1;
                        c.A2 = 1u;
                        c.RA = 0x800F2204u;
                        func_800F1B08(c, m);
                    }
                }
                c.V0 = (uint)((int)c.S0 < 64 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = (uint)((int)c.S0 >> 2);
            }
            c.V1 = (uint)((int)c.S0 >> 2);
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 64 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.S0 = 0u;
        }
        c.S0 = 0u;
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }

    /// <summary>
    /// When RandoPatch.ReverseLibraryCard_func_800F223C_Pre makes PreHook.Run return false, the
    /// body is skipped entirely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F223C(CpuContext c, IMemory m) {
        if (!PreHook.Run(RandoPatch.ReverseLibraryCard_func_800F223C_Pre, c, m)) {
            return;
        }
        func_800F223C_Impl(c, m);
        return;
    }

    /// <summary>
    /// Redraws the other castle's map by flipping bit 32, running func_800F2120, then flipping it
    /// back, so the flag word ends as it began. The first flip must come before the redraw, because
    /// func_800F2120 reads bit 32 for both the repaint argument and the half offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F223C_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(object)m;
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 29856u);
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.V0 = c.V0 ^ 32u;
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29856u, c.V0);
        c.RA = 0x800F2260u;
        func_800F2120(c, m);
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 29856u);
        c.V0 = c.V0 ^ 32u;
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29856u, c.V0);
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// Reveals the preset area whose record list is pointed to by the word at 0x800A2D44 + A0 * 4.
    /// Each record is x, y, bytes per row, row count, then bytes-per-row * rows bitmap bytes. An x
    /// of 255 ends the list. Example: header 10, 4, 2, 3 reads 6 bytes and covers cells x 10..25, y
    /// 4..6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F2288(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(object)m;
        c.SP = c.SP - 64u;
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 52u, c.S7);
        c.S7 = 3u;
        mem.WriteU32(c.SP + 60u, c.RA);
        mem.WriteU32(c.SP + 56u, c.FP);
        mem.WriteU32(c.SP + 48u, c.S6);
        mem.WriteU32(c.SP + 44u, c.S5);
        mem.WriteU32(c.SP + 40u, c.S4);
        mem.WriteU32(c.SP + 36u, c.S3);
        mem.WriteU32(c.SP + 32u, c.S2);
        mem.WriteU32(c.SP + 28u, c.S1);
        mem.WriteU32(c.SP + 24u, c.S0);
        c.At = 0x800A0000u;
        c.At = c.At + c.A0;
        c.S0 = mem.ReadU32(c.At + 11588u);
        while (true) {
            Interrupts.Poll(c, m);
            c.FP = mem.ReadU8(c.S0 + 0u);
            c.V0 = 255u;
            if (c.FP == c.V0) {
                c.S0 = c.S0 + 1u;
                break;
            }
            c.S0 = c.S0 + 1u;
            c.V0 = mem.ReadU8(c.S0 + 0u);
            c.S0 = c.S0 + 1u;
            c.A3 = mem.ReadU8(c.S0 + 0u);
            c.S0 = c.S0 + 1u;
            c.S5 = mem.ReadU8(c.S0 + 0u);
            c.S0 = c.S0 + 1u;
            c.S4 = c.V0;
            // A row count of zero consumes no bitmap bytes, and parsing moves straight to the next
            // record.
            if (c.S5 != 0u) {
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S3 = c.A3;
                    c.S2 = c.FP;
                    if (c.S3 != 0u) {
                        do {
                            Interrupts.Poll(c, m);
                            c.S6 = mem.ReadU8(c.S0 + 0u);
                            c.S0 = c.S0 + 1u;
                            c.S1 = 0u;
                            // Bits are taken least significant first, each one cell further right.
                            // S2 advances 8 per byte, 7 inside this loop and 1 after it.
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = (uint)((int)c.S6 >> (int)(c.S1 & 31));
                                c.V0 = c.V0 & 1u;
                                c.V1 = (uint)((int)c.S2 >> 2);
                                if (c.V0 != 0u) {
                                    c.V0 = c.S4 << 4;
                                    c.A0 = c.V1 + c.V0;
                                    c.V0 = c.S2 & 3u;
                                    c.V0 = c.S7 - c.V0;
                                    c.V0 = c.V0 << 1;
                                    c.V1 = 0x80090000u;
                                    c.V1 = mem.ReadU32(c.V1 + 29856u);
                                    c.V1 = c.V1 & 32u;
                                    c.A1 = c.S7 << (int)(c.V0 & 31);
                                    if (c.V1 != 0u) {
                                        c.A0 = c.A0 + 1024u;
                                    }
                                    c.At = 0x80070000u;
                                    c.At = c.At + c.A0;
                                    c.V1 = mem.ReadU8(c.At - 17548u);
                                    c.V0 = c.V1 & 170u;
                                    c.V0 = c.V0 & c.A1;
                                    // Only the high bit of the pair is ever set here, never the
                                    // low one. A cell whose high bit is already set is left alone,
                                    // so repeated reveals do not redraw it.
                                    if (c.V0 != 0u) {
                                        c.V0 = 0xFFFFFFAAu;
                                    } else {
                                        c.V0 = 0xFFFFFFAAu;
                                        c.V0 = c.A1 & c.V0;
                                        c.V0 = c.V1 | c.V0;
                                        c.At = 0x80070000u;
                                        c.At = c.At + c.A0;
                                        mem.WriteU8(c.At - 17548u, (byte)(c.V0 >> 0));
                                        c.A0 = c.S2;
                                        c.A1 = c.S4;
                                        c.A2 = 1u;
                                        // A3 holds bytes per row and is an argument register the
                                        // call may overwrite, so it is kept in the stack slot
                                        // across func_800F1B08.
                                        mem.WriteU32(c.SP + 16u, c.A3);
                                        c.RA = 0x800F239Cu;
                                        func_800F1B08(c, m);
                                        c.A3 = mem.ReadU32(c.SP + 16u);
                                    }
                                }
                                c.S1 = c.S1 + 1u;
                                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                                if (c.V0 == 0u) {
                                    break;
                                }
                                c.S2 = c.S2 + 1u;
                            }
                            c.S2 = c.S2 + 1u;
                            c.S3 = c.S3 - 1u;
                        } while (c.S3 != 0u);
                    }
                    c.S5 = c.S5 - 1u;
                    if (c.S5 == 0u) {
                        break;
                    }
                    c.S4 = c.S4 + 1u;
                }
                c.S4 = c.S4 + 1u;
            }
        }
        c.RA = mem.ReadU32(c.SP + 60u);
        c.FP = mem.ReadU32(c.SP + 56u);
        c.S7 = mem.ReadU32(c.SP + 52u);
        c.S6 = mem.ReadU32(c.SP + 48u);
        c.S5 = mem.ReadU32(c.SP + 44u);
        c.S4 = mem.ReadU32(c.SP + 40u);
        c.S3 = mem.ReadU32(c.SP + 36u);
        c.S2 = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 64u;
        return;
    }

    /// <summary>
    /// Resets the map menu state. A0 == 0 also clears the words at 0x80097410, 0x800973F8 and
    /// 0x800973FC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F2404(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(object)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 20u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        if (c.A0 == 0u) {
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 29712u, 0u);
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 29688u, 0u);
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 29692u, 0u);
        }
        c.S0 = 0x80090000u;
        c.S0 = c.S0 + 29696u;
        mem.WriteU32(c.S0 + 0u, 0u);
        c.V1 = 0x80090000u;
        // When A0 == 0 this word was just cleared, so FreePrimitives is not called in that case.
        c.V1 = mem.ReadU32(c.V1 + 29712u);
        c.V0 = 128u;
        c.At = 0x80040000u;
        mem.WriteU32(c.At - 14588u, 0u);
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29720u, 0u);
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29724u, 0u);
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29708u, c.V0);
        c.A0 = 7u;
        // The primitive index at 0x80097414 is passed to FreePrimitives before it is zeroed below.
        if (c.V1 != 0u) {
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU32(c.A0 + 29716u);
            c.RA = 0x800F247Cu;
            FreePrimitives(c, m);
            c.A0 = 7u;
        }
        c.V1 = c.S0 + 68u;
        c.V0 = 148u;
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29712u, 0u);
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29716u, 0u);
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29704u, c.V0);
        // Clears eight words, from S0 + 68 down to S0 + 40, while A0 counts 7 to 0.
        while (true) {
            Interrupts.Poll(c, m);
            mem.WriteU32(c.V1 + 0u, 0u);
            c.A0 = c.A0 - 1u;
            if ((int)c.A0 < 0) {
                break;
            }
            c.V1 = c.V1 - 4u;
        }
        c.V1 = c.V1 - 4u;
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29728u, 0u);
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29732u, 0u);
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29768u, 0u);
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29772u, 0u);
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 29776u, 0u);
        c.RA = 0x800F24E0u;
        SetGPUBuffRGBZero(c, m);
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

#if false // Left out of the build (see README): needs func_801042C4, itself left out
    /// <summary>
    /// Either runs func_801042C4 and func_80105428 and sets the word at 0x80137598 to 1, or only
    /// clears that word. Both require bit 32 of the halfword at 0x8003C708. The room exceptions
    /// below compare the whole flag word, not just bit 32.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F24F4(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(object)m;
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 29680u);
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 + 12464u);
        c.V1 = 0x80090000u;
        c.V1 = mem.ReadU32(c.V1 + 29684u);
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.S1 = c.V0 + c.A0;
        c.V1 = (uint)((int)c.V1 >> 8);
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 + 12468u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU16(c.V0 - 14584u);
        c.V0 = c.V0 & 32u;
        c.S0 = c.V1 + c.A0;
        bool proceed = c.V0 != 0u;
        if (proceed) {
            c.V1 = 0x80090000u;
            c.V1 = mem.ReadU32(c.V1 + 29856u);
            c.V0 = 32u;
            // Applies only when the flag is exactly 32 and the cell is (32, 36). It calls
            // TimeAttackController(22, 0), and if that returns 0 it calls (22, 1). This branch
            // never cancels.
            if (c.V1 == c.V0) {
                if (c.S1 == c.V1) {
                    c.V0 = 36u;
                    if (c.S0 == c.V0) {
                        c.A0 = 22u;
                        c.A1 = 0u;
                        c.RA = 0x800F257Cu;
                        TimeAttackController(c, m);
                        if (c.V0 == 0u) {
                            c.A0 = 22u;
                            c.A1 = 1u;
                            c.RA = 0x800F2590u;
                            TimeAttackController(c, m);
                        }
                        // V1 is reloaded because the calls may overwrite it, and the checks below
                        // read V1 as the flag word.
                        c.V1 = 0x80090000u;
                        c.V1 = mem.ReadU32(c.V1 + 29856u);
                    }
                }
            }
            c.V0 = 41u;
            c.A0 = 0u;
            // 41 is 9 | 32. With flag 41 at cell (18, 30), nothing runs and the word is cleared.
            if (c.V1 == c.V0) {
                c.V0 = 18u;
                if (c.S1 == c.V0) {
                    c.V0 = 30u;
                    if (c.S0 == c.V0) {
                        proceed = false;
                    }
                } else {
                    c.V0 = 30u;
                }
            }
            if (proceed) {
                c.V1 = 0x80090000u;
                c.V1 = mem.ReadU32(c.V1 + 29856u);
                c.V0 = 9u;
                if (c.V1 == c.V0) {
                    c.V0 = 45u;
                    if (c.S1 == c.V0) {
                        c.V0 = 33u;
                        if (c.S0 == c.V0) {
                            c.V0 = 128u;
                            c.V1 = 0x80070000u;
                            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13274u);
                            c.A0 = 9u;
                            // With flag 9 at cell (45, 33), a halfword of 128 at 0x800733DA sets
                            // the word at 0x8003C730 to 1 and proceeds. Otherwise it proceeds only
                            // when TimeAttackController(9, 0) returns 0.
                            if (c.V1 == c.V0) {
                                c.V0 = 1u;
                                c.At = 0x80040000u;
                                mem.WriteU32(c.At - 14544u, c.V0);
                            } else {
                                c.A1 = 0u;
                                c.RA = 0x800F260Cu;
                                TimeAttackController(c, m);
                                proceed = c.V0 == 0u;
                            }
                            c.A0 = 1u;
                        } else {
                            c.V0 = 128u;
                        }
                    } else {
                        c.V0 = 33u;
                    }
                } else {
                    c.V0 = 45u;
                }
            }
        }
        if (proceed) {
            c.RA = 0x800F261Cu;
            func_801042C4(c, m);
            c.V0 = 1u;
            c.At = 0x80130000u;
            mem.WriteU32(c.At + 30104u, c.V0);
            c.RA = 0x800F2630u;
            func_80105428(c, m);
        } else {
            c.At = 0x80130000u;
            mem.WriteU32(c.At + 30104u, 0u);
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }
#endif

    /// <summary>
    /// Builds one 52-byte textured quad in the slot counted by the word at 0x80097930, inside the
    /// buffer whose base is read from 0x8006C37C. It adds the quad to the list at base + 3184, then
    /// advances the count.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawMapCursor(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(object)m;
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 29680u);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 + 12464u);
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = 0x80070000u;
        c.S2 = mem.ReadU32(c.S2 - 15492u);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = 0x80090000u;
        c.S1 = c.S1 + 31024u;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.A3 = c.V0 + c.V1;
        c.A1 = c.A3 << 2;
        // Each cell is 4 pixels. The top-left is at 4x - 14, 4y - 13, or at 4x - 15, 4y - 30 on
        // the inverted map.
        c.A3 = c.A1 - 14u;
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 29684u);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 + 12468u);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.A2 = c.V0 + c.V1;
        c.A0 = c.A2 << 2;
        c.V1 = mem.ReadU32(c.S1 + 0u);
        c.A2 = c.A0 - 13u;
        // The slot offset is V1 * 52, built as ((V1 * 3) * 4 + V1) * 4, then 15476 is added to the
        // base.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 15476u;
        c.V1 = 0x80090000u;
        c.V1 = mem.ReadU32(c.V1 + 29856u);
        c.V1 = c.V1 & 32u;
        c.S0 = c.V0 + c.S2;
        if (c.V1 != 0u) {
            c.A3 = c.A1 - 15u;
            c.A2 = c.A0 - 30u;
        }
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 13924u);
        c.A1 = c.V0 & 63u;
        c.V0 = 63u;
        c.A1 = c.V0 - c.A1;
        // Blink inset is 15 - (((63 - t)^2) >> 8), where t is the low 6 bits of the word at
        // 0x8003C99C, and 0 is replaced by 15, giving 1..15. Examples: t = 0 gives 15, t = 32
        // gives 12, t = 63 gives 15.
        var product = (long)(int)c.A1 * (long)(int)c.A1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = c.LO;
        c.A1 = (uint)((int)c.V0 >> 8);
        c.V0 = 15u;
        c.A1 = c.V0 - c.A1;
        c.V0 = 32u;
        if (c.A1 == 0u) {
            c.A1 = 15u;
        }
        // All sides are inset equally so the square stays centred: side = 32 - 2 * inset. Inset 12
        // gives 8, and inset 1 gives 30.
        c.A3 = c.A3 + c.A1;
        c.A2 = c.A2 + c.A1;
        c.V1 = c.A1 << 1;
        c.V0 = c.V0 - c.V1;
        c.V1 = c.A3 + c.V0;
        c.V0 = c.A2 + c.V0;
        // Corners are written as (x, y) halfwords at 8/10 top-left, 20/22 top-right, 32/34
        // bottom-left and 44/46 bottom-right. The texture bytes at 12/13, 24/25, 36/37 and 48/49
        // span 0..32.
        mem.WriteU16(c.S0 + 34u, (ushort)(c.V0 >> 0));
        mem.WriteU16(c.S0 + 46u, (ushort)(c.V0 >> 0));
        c.V0 = 32u;
        mem.WriteU8(c.S0 + 24u, (byte)(c.V0 >> 0));
        mem.WriteU8(c.S0 + 37u, (byte)(c.V0 >> 0));
        mem.WriteU8(c.S0 + 48u, (byte)(c.V0 >> 0));
        mem.WriteU8(c.S0 + 49u, (byte)(c.V0 >> 0));
        c.V0 = mem.ReadU8(c.S0 + 7u);
        c.A0 = c.S0;
        mem.WriteU16(c.S0 + 20u, (ushort)(c.V1 >> 0));
        mem.WriteU16(c.S0 + 44u, (ushort)(c.V1 >> 0));
        c.V1 = 26u;
        mem.WriteU16(c.S0 + 8u, (ushort)(c.A3 >> 0));
        mem.WriteU16(c.S0 + 10u, (ushort)(c.A2 >> 0));
        mem.WriteU16(c.S0 + 22u, (ushort)(c.A2 >> 0));
        mem.WriteU16(c.S0 + 32u, (ushort)(c.A3 >> 0));
        mem.WriteU8(c.S0 + 12u, (byte)0);
        mem.WriteU8(c.S0 + 13u, (byte)0);
        mem.WriteU8(c.S0 + 25u, (byte)0);
        mem.WriteU8(c.S0 + 36u, (byte)0);
        mem.WriteU16(c.S0 + 26u, (ushort)(c.V1 >> 0));
        c.V0 = c.V0 | 2u;
        c.V0 = c.V0 & 254u;
        mem.WriteU8(c.S0 + 7u, (byte)(c.V0 >> 0));
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU16(c.V0 - 15388u);
        // The grey level is inset * 16, from 16 to 240, so brightness follows size.
        c.A1 = c.A1 << 4;
        mem.WriteU16(c.S0 + 14u, (ushort)(c.V0 >> 0));
        c.RA = 0x800F27BCu;
        DRA_SetPrimGrey(c, m);
        c.A0 = c.S2 + 3184u;
        c.A1 = c.S0;
        c.RA = 0x800F27C8u;
        SoTN_main.AddPrim(c, m);
        c.V0 = mem.ReadU32(c.S1 + 0u);
        c.V0 = c.V0 + 1u;
        mem.WriteU32(c.S1 + 0u, c.V0);
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }

    /// <summary>
    /// A0 != 0 sets the word at 0x801375C8 to 8 and returns 8. Otherwise the word is set to 1 and 1
    /// is returned only when the words at 0x800973FC and 0x8006BB00 are zero and bits 32 and 64 of
    /// the halfword at 0x8003C708 are clear. Any failed test returns 0 and leaves the word
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F27F4(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(object)m;
        c.V0 = 8u;
        if (c.A0 != 0u) {
            c.At = 0x80130000u;
            mem.WriteU32(c.At + 30152u, c.V0);
            return;
        }
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 29692u);
        if (c.V0 != 0u) {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 17664u);
        if (c.V0 != 0u) {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU16(c.V0 - 14584u);
        c.V0 = c.V0 & 96u;
        if (c.V0 != 0u) {
            c.V0 = 0u;
            return;
        }
        c.V0 = 1u;
        c.At = 0x80130000u;
        mem.WriteU32(c.At + 30152u, c.V0);
        return;
    }

    /// <summary>
    /// When FairySongPatch.RestoreNocturne makes PreHook.Run return false, func_800F2860_Impl is
    /// skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800F2860(CpuContext c, IMemory m) {
        if (!PreHook.Run(FairySongPatch.RestoreNocturne, c, m)) {
            return;
        }
        func_800F2860_Impl(c, m);
        return;
    }
}
