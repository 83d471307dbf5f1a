using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_dra
    {
        /// <summary>
        /// Moves the 32-bit cursor word at A0 by one step for each set bit in the 16-bit button
        /// word at 0x80097496. The low byte of A1 is the item count. A2 picks the movement mode,
        /// and modes 0 to 5 are looked up in the word table at 0x800DC71C (0x800E0000 - 0x38E4 + A2
        /// * 4).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuHandleCursorInput(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP -= 24u;
            c.A3 = c.A0;
            // A mode of 6 or more moves nothing. It still reaches the sound check at the end,
            // which then finds no change.
            c.V0 = (c.A2 < 6u ? 1u : 0u);
            memory.WriteU32(c.SP + 16u, c.RA);
            c.T0 = memory.ReadU8(c.A3);
            if (c.V0 == 0u) {
                c.V0 = c.A2 << 2;
            } else {
                c.V0 = c.A2 << 2;
                c.At = 0x800E0000u;
                c.At += c.V0;
                c.V0 = memory.ReadU32(c.At - 0x38E4u);
                uint target = c.V0;
                // Table entries 0x800FA068 and 0x800FA0F0 both keep the cursor within 0..count-1.
                // They differ only in which button bits move it: 0x1000/0x4000 for the first,
                // 0x8000/0x2000 for the second.
                if (target == 0x800FA068u || target == 0x800FA0F0u) {
                    if (target == 0x800FA068u) {
                        c.V0 = 0x80090000u;
                        c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                        c.V0 &= 0x1000u;
                        // Stepping back stops at 0. This mode never wraps.
                        if (c.V0 != 0u) {
                            c.V0 = memory.ReadU32(c.A3);
                            if (c.V0 != 0u) {
                                c.V0 -= 1u;
                                memory.WriteU32(c.A3, c.V0);
                            }
                        }
                        c.V0 = 0x80090000u;
                        c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                        c.V0 &= 0x4000u;
                    } else {
                        c.V0 = 0x80090000u;
                        c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                        c.V0 &= 0x8000u;
                        if (c.V0 != 0u) {
                            c.V0 = memory.ReadU32(c.A3);
                            if (c.V0 == 0u) {
                                c.V0 -= 1u;
                            } else {
                                c.V0 -= 1u;
                                memory.WriteU32(c.A3, c.V0);
                            }
                        }
                        c.V0 = 0x80090000u;
                        c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                        c.V0 &= 0x2000u;
                    }
                    // Stepping forward stops once the cursor equals count-1.
                    if (c.V0 == 0u) {
                        c.V0 = c.A1 & 0xFFu;
                    } else {
                        c.V0 = c.A1 & 0xFFu;
                        c.V1 = memory.ReadU32(c.A3);
                        c.V0 -= 1u;
                        if (c.V1 == c.V0) {
                            c.V0 = c.V1 + 1u;
                        } else {
                            c.V0 = c.V1 + 1u;
                            memory.WriteU32(c.A3, c.V0);
                        }
                    }
                } else if (target == 0x800FA0A8u || target == 0x800FA14Cu) {
                    if (target == 0x800FA0A8u) {
                        c.V0 = 0x80090000u;
                        c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                        c.V0 &= 0x1000u;
                        if (c.V0 == 0u) {
                            c.V1 = 0xFFFFFFFFu;
                        } else {
                            c.V1 = 0xFFFFFFFFu;
                            c.V0 = memory.ReadU32(c.A3);
                            c.V0 -= 1u;
                            if (c.V0 != c.V1) {
                                memory.WriteU32(c.A3, c.V0);
                            } else {
                                // The -1 is written first and then replaced by count-1, so only
                                // count-1 remains.
                                memory.WriteU32(c.A3, c.V0);
                                c.V0 = c.A1 & 0xFFu;
                                c.V0 -= 1u;
                                memory.WriteU32(c.A3, c.V0);
                            }
                        }
                        c.V0 = 0x80090000u;
                        c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                        c.V0 &= 0x4000u;
                    } else {
                        c.V0 = 0x80090000u;
                        c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                        c.V0 &= 0x8000u;
                        if (c.V0 == 0u) {
                            c.V1 = 0xFFFFFFFFu;
                        } else {
                            c.V1 = 0xFFFFFFFFu;
                            c.V0 = memory.ReadU32(c.A3);
                            c.V0 -= 1u;
                            if (c.V0 != c.V1) {
                                memory.WriteU32(c.A3, c.V0);
                            } else {
                                memory.WriteU32(c.A3, c.V0);
                                c.V0 = c.A1 & 0xFFu;
                                c.V0 -= 1u;
                                memory.WriteU32(c.A3, c.V0);
                            }
                        }
                        c.V0 = 0x80090000u;
                        c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                        c.V0 &= 0x2000u;
                    }
                    if (c.V0 == 0u) {
                        c.V1 = c.A1 & 0xFFu;
                    } else {
                        c.V1 = c.A1 & 0xFFu;
                        c.V0 = memory.ReadU32(c.A3);
                        c.V0 += 1u;
                        if (c.V0 != c.V1) {
                            memory.WriteU32(c.A3, c.V0);
                        } else {
                            memory.WriteU32(c.A3, c.V0);
                            memory.WriteU32(c.A3, 0u);
                        }
                    }
                } else if (target == 0x800FA1B8u) {
                    c.V0 = 0x80090000u;
                    c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                    c.V0 &= 0x1000u;
                    if (c.V0 != 0u) {
                        c.V1 = memory.ReadU32(c.A3);
                        // The comparison is signed, so a row step up happens only from index 2 or
                        // more.
                        c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
                        if (c.V0 != 0u) {
                            c.V0 = c.V1 - 2u;
                        } else {
                            c.V0 = c.V1 - 2u;
                            memory.WriteU32(c.A3, c.V0);
                        }
                    }
                    c.V0 = 0x80090000u;
                    c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                    c.V0 &= 0x4000u;
                    if (c.V0 == 0u) {
                        c.A0 = c.A1 & 0xFFu;
                    } else {
                        c.A0 = c.A1 & 0xFFu;
                        c.V1 = memory.ReadU32(c.A3);
                        // If the cursor is at count-2 and is odd (so the count is odd), the row
                        // below holds only count-1, and the cursor lands there. For example, with
                        // count 7 a cursor at 5 moves to 6.
                        c.V0 = c.A0 - 2u;
                        if (c.V1 != c.V0) {
                            c.V0 = c.A1 & 0xFFu;
                        } else {
                            c.V0 = c.A1 & 0xFFu;
                            c.V0 = c.V1 & 0x1u;
                            if (c.V0 == 0u) {
                                c.V0 = c.A0 - 1u;
                            } else {
                                c.V0 = c.A0 - 1u;
                                memory.WriteU32(c.A3, c.V0);
                            }
                            c.V0 = c.A1 & 0xFFu;
                            c.V1 = memory.ReadU32(c.A3);
                        }
                        c.V0 -= 2u;
                        // Otherwise a row step down is taken only while cursor < count-2, so the
                        // cursor never passes the last index.
                        c.V0 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
                        if (c.V0 == 0u) {
                            c.V0 = c.V1 + 2u;
                        } else {
                            c.V0 = c.V1 + 2u;
                            memory.WriteU32(c.A3, c.V0);
                        }
                    }
                    c.V0 = 0x80090000u;
                    c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                    // Either bit 0x8000 or bit 0x2000 toggles the column. If the toggle would give
                    // count (the empty right cell of an odd last row), the original value is
                    // written back. With count 7, cursor 6 would become 7, so it stays 6.
                    c.V0 &= 0xA000u;
                    if (c.V0 == 0u) {
                        c.V0 = c.A1 & 0xFFu;
                    } else {
                        c.V0 = c.A1 & 0xFFu;
                        c.A0 = memory.ReadU32(c.A3);
                        c.V1 = c.A0 ^ 1u;
                        if (c.V1 != c.V0) {
                            memory.WriteU32(c.A3, c.V1);
                        } else {
                            memory.WriteU32(c.A3, c.V1);
                            memory.WriteU32(c.A3, c.A0);
                        }
                    }
                    // Only mode 2 also pages. Each step is 12 items (six two-item rows), and the
                    // signed 16-bit scroll at 0x8013768C moves by 0x48 (72 = 6 rows × 12).
                    c.V0 = 2u;
                    if (c.A2 == c.V0) {
                        c.V0 = 0x80090000u;
                        c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                        c.V0 &= 0x4u;
                        if (c.V0 != 0u) {
                            c.V1 = memory.ReadU32(c.A3);
                            // Paging up from within the first 12 items snaps the cursor to 0 and
                            // resets the scroll to 0.
                            c.V0 = ((int)c.V1 < 12 ? 1u : 0u);
                            if (c.V0 != 0u) {
                                c.V0 = c.V1 - 12u;
                                memory.WriteU32(c.A3, 0u);
                                c.At = 0x80130000u;
                                memory.WriteU16(c.At + 0x768Cu, 0);
                            } else {
                                c.V0 = c.V1 - 12u;
                                c.V1 = 0x80130000u;
                                c.V1 += 0x768Cu;
                                memory.WriteU32(c.A3, c.V0);
                                c.V0 = memory.ReadU16(c.V1);
                                c.V0 += 0x48u;
                                memory.WriteU16(c.V1, (ushort)c.V0);
                                // The scroll stays at 0 or below, so a positive 16-bit result is
                                // clamped to 0.
                                c.V0 <<= 16;
                                if ((int)c.V0 > 0) {
                                    memory.WriteU16(c.V1, 0);
                                }
                            }
                        }
                        c.V0 = 0x80090000u;
                        c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                        c.V0 &= 0x8u;
                        if (c.V0 == 0u) {
                            c.V1 = c.A1 & 0xFFu;
                        } else {
                            c.V1 = c.A1 & 0xFFu;
                            c.A0 = memory.ReadU32(c.A3);
                            c.V0 = c.V1 - 12u;
                            // A full page down is taken only while cursor < count-12. The scroll's
                            // lower limit is -((count-1)/2 - 5) * 12. For count 30: 29/2 = 14,
                            // minus 5 is 9, so the limit is -108.
                            c.V0 = ((int)c.A0 < (int)c.V0 ? 1u : 0u);
                            if (c.V0 != 0u) {
                                c.V0 = c.A0 + 12u;
                                c.A1 = 0x80130000u;
                                c.A1 += 0x768Cu;
                                memory.WriteU32(c.A3, c.V0);
                                c.V0 = c.V1 - 1u;
                                // Adding the sign bit before the arithmetic shift makes the
                                // halving round toward zero, like a signed divide.
                                c.V1 = c.V0 >> 31;
                                c.V0 += c.V1;
                                c.V0 = (uint)((int)c.V0 >> 1);
                                c.V0 -= 5u;
                                c.V1 = c.V0 << 1;
                                c.V1 += c.V0;
                                c.V1 <<= 2;
                                c.A0 = memory.ReadU16(c.A1);
                                c.V1 = 0u - c.V1;
                                c.A0 -= 0x48u;
                                memory.WriteU16(c.A1, (ushort)c.A0);
                                c.A0 <<= 16;
                                c.A0 = (uint)((int)c.A0 >> 16);
                                c.A0 = ((int)c.A0 < (int)c.V1 ? 1u : 0u);
                                if (c.A0 != 0u) {
                                    memory.WriteU16(c.A1, (ushort)c.V1);
                                }
                            } else {
                                // Near the end, the cursor snaps to count-1. With 12 or fewer
                                // items the scroll is left as it was; otherwise it jumps straight
                                // to the lower limit.
                                c.V0 = c.A0 + 12u;
                                c.A0 = c.V1 - 1u;
                                c.V0 = (c.V1 < 13u ? 1u : 0u);
                                if (c.V0 != 0u) {
                                    memory.WriteU32(c.A3, c.A0);
                                } else {
                                    memory.WriteU32(c.A3, c.A0);
                                    c.V1 = c.A0 >> 31;
                                    c.V1 += c.A0;
                                    c.V1 = (uint)((int)c.V1 >> 1);
                                    c.V1 -= 5u;
                                    c.V0 = c.V1 << 1;
                                    c.V0 += c.V1;
                                    c.V0 <<= 2;
                                    c.V0 = 0u - c.V0;
                                    c.At = 0x80130000u;
                                    memory.WriteU16(c.At + 0x768Cu, (ushort)c.V0);
                                }
                            }
                        }
                    }
                } else {
                    // Table targets other than the five handled above are called through the
                    // runtime dispatcher. Control returns from here without the sound check.
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
            c.V0 = memory.ReadU8(c.A3);
            // Sound 0x67B plays only when the cursor's low byte changed, so a press against a
            // clamp stays silent.
            if (c.T0 != c.V0) {
                c.A0 = 0x67Bu;
                c.RA = 0x800FA3B4u;
                PlaySfx(c, m);
            }
            c.RA = memory.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        /// <summary>
        /// Keeps cursor A0's row inside the visible window. When A2 is nonzero, it also draws a
        /// frame at that row: an outline if A1 is 0, or the two diagonals otherwise. Nothing
        /// happens at all while the byte at 0x80137692 is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800FA3C4(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP -= 48u;
            c.A3 = c.A0;
            c.V0 = 0x80130000u;
            c.V0 = memory.ReadU8(c.V0 + 0x7692u);
            c.T2 = 0x80130000u;
            // T2 + 0x16 is the same scroll word at 0x8013768C that is read below.
            c.T2 += 0x7676u;
            memory.WriteU32(c.SP + 40u, c.RA);
            memory.WriteU32(c.SP + 36u, c.S3);
            memory.WriteU32(c.SP + 32u, c.S2);
            memory.WriteU32(c.SP + 28u, c.S1);
            if (c.V0 != 0u) {
                memory.WriteU32(c.SP + 24u, c.S0);
            } else {
                memory.WriteU32(c.SP + 24u, c.S0);
                // 0x2AAAAAAB is about 2^32/6. The high word of the product, halved and corrected
                // by the sign, is scroll/12 rounded toward zero. A scroll of -108 gives -9, so the
                // first visible row is 9.
                c.T1 = 0x2AAA0000u;
                c.T0 = 0x80130000u;
                c.T0 = memory.ReadU16(c.T0 + 0x768Cu);
                c.T1 |= 0xAAABu;
                c.A0 = c.T0 << 16;
                c.V0 = (uint)((int)c.A0 >> 16);
                long mh = (long)(int)c.V0 * (long)(int)c.T1;
                c.LO = (uint)mh;
                c.HI = (uint)(mh >> 32);
                c.V1 = c.A3 & 0x1u;
                // The row is cursor/2, rounded toward zero. The column comes from bit 0: S3 =
                // column * 168 + 40, giving a left edge of 40 or 208.
                c.V0 = c.A3 >> 31;
                c.V0 += c.A3;
                c.A3 = (uint)((int)c.V0 >> 1);
                c.V0 = c.V1 << 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 3;
                c.S3 = c.V0 + 0x28u;
                c.A0 = (uint)((int)c.A0 >> 31);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 -= c.A0;
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.A0 = 0u - c.V0;
                // If the row is above the window, the scroll rises by one row (12) and the frame
                // goes on the top row at y = halfword at 0x80137678 + 1. Each call applies at most
                // one row of scroll.
                c.V0 = ((int)c.A3 < (int)c.A0 ? 1u : 0u);
                if (c.V0 != 0u) {
                    c.V0 = c.T0 + 0xCu;
                    c.V1 = 0x80130000u;
                    c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x7678u);
                    c.At = 0x80130000u;
                    memory.WriteU16(c.At + 0x768Cu, (ushort)c.V0);
                    c.S2 = c.V1 + 1u;
                } else {
                    c.V0 = c.T0 + 0xCu;
                    c.V1 = 0x80130000u;
                    // The halfword at 0x8013767C, divided by 12 the same way, gives the number of
                    // visible rows.
                    c.V1 = memory.ReadU16(c.V1 + 0x767Cu);
                    c.V1 <<= 16;
                    c.V0 = (uint)((int)c.V1 >> 16);
                    long ml = (long)(int)c.V0 * (long)(int)c.T1;
                    c.LO = (uint)ml;
                    c.HI = (uint)(ml >> 32);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.V0 -= c.V1;
                    c.V0 <<= 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.A0 + c.V1;
                    // If the row is inside the window, y = (row - first) * 12 + top + 1.
                    c.V0 = ((int)c.A3 < (int)c.V0 ? 1u : 0u);
                    if (c.V0 != 0u) {
                        c.V0 = c.A3 - c.A0;
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V0 = 0x80130000u;
                        c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x7678u);
                        c.V1 <<= 2;
                        c.V1 += c.V0;
                        c.S2 = c.V1 + 1u;
                    } else {
                        // If the row is below the window, the scroll drops by one row and the
                        // frame goes on the last visible row.
                        c.V0 = c.A3 - c.A0;
                        c.V0 = c.T0 - 0xCu;
                        c.V1 = c.V1 - 1u;
                        c.At = 0x80130000u;
                        memory.WriteU16(c.At + 0x768Cu, (ushort)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V1 = 0x80130000u;
                        c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x7678u);
                        c.V0 = c.V0 + 1u;
                        c.S2 = c.V1 + c.V0;
                    }
                }
                // The scroll is saved 0x14 bytes past the cursor slot that
                // MenuEquipHandlePageScroll uses. That is 0x8003C9C8 when the word at 0x801375CC
                // is 0; otherwise it is 0x8003C9CC + index * 4, with the index read from
                // 0x801375D4.
                c.V0 = 0x80130000u;
                c.V0 = memory.ReadU32(c.V0 + 0x75CCu);
                if (c.V0 == 0u) {
                    c.V0 = (uint)(short)memory.ReadU16(c.T2 + 0x16u);
                    c.At = 0x80040000u;
                    memory.WriteU32(c.At - 0x3638u, c.V0);
                } else {
                    c.V0 = 0x80130000u;
                    c.V0 = memory.ReadU32(c.V0 + 0x75D4u);
                    c.V1 = (uint)(short)memory.ReadU16(c.T2 + 0x16u);
                    c.V0 <<= 2;
                    c.At = 0x80040000u;
                    c.At += c.V0;
                    memory.WriteU32(c.At - 0x3634u, c.V1);
                }
                if (c.A2 != 0u) {
                    // The frame is 0x70 wide and 0xB tall. Its edges are drawn top, left, right,
                    // then bottom.
                    if (c.A1 == 0u) {
                        c.A0 = c.S3;
                        c.A1 = c.S2;
                        c.S1 = c.S3 + 0x70u;
                        c.A2 = c.S1;
                        c.A3 = c.S2;
                        // The 0 stored at SP+0x10 is MenuDrawLine's fifth argument, passed in the
                        // stack slot after the four argument registers.
                        memory.WriteU32(c.SP + 0x10u, 0u);
                        c.RA = 0x800FA570u;
                        MenuDrawLine(c, m);
                        c.A0 = c.S3;
                        c.A1 = c.S2;
                        c.A2 = c.S3;
                        c.S0 = c.S2 + 0xBu;
                        c.A3 = c.S0;
                        memory.WriteU32(c.SP + 0x10u, 0u);
                        c.RA = 0x800FA58Cu;
                        MenuDrawLine(c, m);
                        c.A0 = c.S1;
                        c.A1 = c.S2;
                        c.A2 = c.S1;
                        c.A3 = c.S0;
                        memory.WriteU32(c.SP + 0x10u, 0u);
                        c.RA = 0x800FA5A4u;
                        MenuDrawLine(c, m);
                        c.A0 = c.S3;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.A3 = c.A1;
                    } else {
                        c.A0 = c.S3;
                        c.A1 = c.S2;
                        c.S1 = c.S3 + 0x70u;
                        c.A2 = c.S1;
                        c.S0 = c.S2 + 0xBu;
                        c.A3 = c.S0;
                        memory.WriteU32(c.SP + 0x10u, 0u);
                        c.RA = 0x800FA5D4u;
                        MenuDrawLine(c, m);
                        c.A0 = c.S3;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.A3 = c.S2;
                    }
                    memory.WriteU32(c.SP + 0x10u, 0u);
                    c.RA = 0x800FA5ECu;
                    MenuDrawLine(c, m);
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x28u);
            c.S3 = memory.ReadU32(c.SP + 0x24u);
            c.S2 = memory.ReadU32(c.SP + 0x20u);
            c.S1 = memory.ReadU32(c.SP + 0x1Cu);
            c.S0 = memory.ReadU32(c.SP + 0x18u);
            c.SP += 0x30u;
        }

        /// <summary>
        /// Pages the equipment list when A0 is nonzero. It always calls func_800FA3C4 with A1 and
        /// A2 zero, which draws nothing but pulls the scroll toward the cursor row and saves it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuEquipHandlePageScroll(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = 0x80130000u;
            c.V0 = memory.ReadU32(c.V0 + 0x75CCu);
            c.SP -= 32u;
            memory.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            memory.WriteU32(c.SP + 20u, c.S1);
            c.S1 = 0x80130000u;
            c.S1 += 0x7676u;
            memory.WriteU32(c.SP + 28u, c.RA);
            // S0 points at the cursor slot: 0x8003C9B8 + index * 4 when the word at 0x801375CC is
            // nonzero, otherwise 0x8003C9B4.
            if (c.V0 != 0u) {
                memory.WriteU32(c.SP + 16u, c.S0);
                c.V0 = 0x80130000u;
                c.V0 = memory.ReadU32(c.V0 + 0x75D4u);
                c.V1 = 0x80040000u;
                c.V1 -= 0x3648u;
                c.V0 = c.V0 << 2;
                c.S0 = c.V0 + c.V1;
            } else {
                memory.WriteU32(c.SP + 16u, c.S0);
                c.S0 = 0x80040000u;
                c.S0 -= 0x364Cu;
            }
            c.A0 = 0x80130000u;
            c.A0 = memory.ReadU32(c.A0 + 0x75CCu);
            c.RA = 0x800FA670u;
            // The value func_800FD6C4 returns in V0 serves as the item count for the bounds below.
            // It is held in A1 because V0 gets reused.
            func_800FD6C4(c, m);
            if (c.S2 == 0u) {
                c.A1 = c.V0;
            } else {
                c.A1 = c.V0;
                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                c.V0 &= 0x4u;
                // These are the same paging rules as mode 2 of MenuHandleCursorInput, applied to
                // the same scroll word (S1 + 22 = 0x8013768C).
                if (c.V0 != 0u) {
                    c.V1 = memory.ReadU32(c.S0);
                    c.V0 = ((int)c.V1 < 12 ? 1u : 0u);
                    if (c.V0 != 0u) {
                        c.V0 = c.V1 - 12u;
                        memory.WriteU32(c.S0, 0u);
                        memory.WriteU16(c.S1 + 22u, 0);
                    } else {
                        c.V0 = c.V1 - 12u;
                        memory.WriteU32(c.S0, c.V0);
                        c.V0 = memory.ReadU16(c.S1 + 22u);
                        c.V0 += 0x48u;
                        memory.WriteU16(c.S1 + 22u, (ushort)c.V0);
                        c.V0 <<= 16;
                        if ((int)c.V0 > 0) {
                            memory.WriteU16(c.S1 + 22u, 0);
                        }
                        // After an actual page up, the word at 0x80137844 is set to 5 only if it
                        // was already nonzero; a zero there stays zero. The word at 0x80137848 is
                        // handled the same way after a page down.
                        c.V1 = 0x80130000u;
                        c.V1 += 0x7844u;
                        c.V0 = memory.ReadU32(c.V1);
                        if (c.V0 == 0u) {
                            c.V0 = 5u;
                        } else {
                            c.V0 = 5u;
                            memory.WriteU32(c.V1, c.V0);
                        }
                    }
                }
                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU16(c.V0 + 0x7496u);
                c.V0 &= 0x8u;
                if (c.V0 == 0u) {
                    c.V0 = c.A1 - 12u;
                } else {
                    c.V0 = c.A1 - 12u;
                    c.V1 = memory.ReadU32(c.S0);
                    c.V0 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
                    if (c.V0 != 0u) {
                        c.V0 = c.V1 + 12u;
                        memory.WriteU32(c.S0, c.V0);
                        c.V0 = c.A1 - 1u;
                        c.V1 = c.V0 >> 31;
                        c.V0 += c.V1;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V0 -= 5u;
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 2;
                        c.A0 = memory.ReadU16(c.S1 + 22u);
                        c.V1 = 0u - c.V1;
                        c.A0 -= 0x48u;
                        memory.WriteU16(c.S1 + 22u, (ushort)c.A0);
                        c.A0 <<= 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A0 = ((int)c.A0 < (int)c.V1 ? 1u : 0u);
                        if (c.A0 != 0u) {
                            memory.WriteU16(c.S1 + 22u, (ushort)c.V1);
                        }
                        c.V1 = 0x80130000u;
                        c.V1 += 0x7848u;
                        c.V0 = memory.ReadU32(c.V1);
                        if (c.V0 == 0u) {
                            c.V0 = 5u;
                        } else {
                            c.V0 = 5u;
                            memory.WriteU32(c.V1, c.V0);
                        }
                    } else {
                        c.V0 = c.V1 + 12u;
                        c.A0 = c.A1 - 1u;
                        c.V0 = ((int)c.A1 < 13 ? 1u : 0u);
                        if (c.V0 != 0u) {
                            memory.WriteU32(c.S0, c.A0);
                        } else {
                            memory.WriteU32(c.S0, c.A0);
                            c.V1 = c.A0 >> 31;
                            c.V1 += c.A0;
                            c.V1 = (uint)((int)c.V1 >> 1);
                            c.V1 -= 5u;
                            c.V0 = c.V1 << 1;
                            c.V0 += c.V1;
                            c.V0 <<= 2;
                            c.V0 = 0u - c.V0;
                            memory.WriteU16(c.S1 + 22u, (ushort)c.V0);
                        }
                    }
                }
            }
            c.A0 = memory.ReadU32(c.S0);
            c.A1 = 0x0u;
            c.A2 = 0x0u;
            c.RA = 0x800FA7CCu;
            func_800FA3C4(c, m);
            c.RA = memory.ReadU32(c.SP + 28u);
            c.S2 = memory.ReadU32(c.SP + 24u);
            c.S1 = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }

        /// <summary>
        /// Looks up a combo for the two items at 0x80097C00 and 0x80097C04 and stores the result
        /// word at 0x8013AEE4. The result is 0 when there is no match. Otherwise it is the matching
        /// record index, with bit 31 set if the match came only from the swapped pairing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckWeaponCombo(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.A2 = 0x80000000u;
            c.V0 = 0x80090000u;
            c.V0 = memory.ReadU32(c.V0 + 0x7C00u);
            c.V1 = 0x80090000u;
            c.V1 = memory.ReadU32(c.V1 + 0x7C04u);
            // Records are 52 bytes apart (index * 13 * 4) starting at 0x800A4B20. Each record
            // holds two 32-bit masks, at +0 and +4.
            c.A0 = c.V0 << 1;
            c.A0 += c.V0;
            c.A0 <<= 2;
            c.A0 += c.V0;
            c.A0 <<= 2;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.At = 0x800A0000u;
            c.At += c.A0;
            c.A1 = memory.ReadU32(c.At + 0x4B20u);
            c.At = 0x800A0000u;
            c.At += c.V0;
            c.V1 = memory.ReadU32(c.At + 0x4B24u);
            c.At = 0x800A0000u;
            c.At += c.A0;
            c.A0 = memory.ReadU32(c.At + 0x4B24u);
            c.At = 0x800A0000u;
            c.At += c.V0;
            c.V0 = memory.ReadU32(c.At + 0x4B20u);
            c.A1 &= c.V1;
            // V1 becomes all ones when the first item's +0 mask and the second item's +4 mask
            // share no bits. Only in that case does A2 keep bit 31.
            c.V1 = (c.A1 < 1u ? 1u : 0u);
            c.V1 = 0u - c.V1;
            c.A0 &= c.V0;
            c.A1 |= c.A0;
            if (c.A1 == 0u) {
                c.A2 = c.V1 & c.A2;
            } else {
                c.A2 = c.V1 & c.A2;
                // The scan covers records 0xAA through 0xD8; 0x2288 is 0xAA * 52, the first
                // record's offset. The first record whose +0 mask shares a bit with the combined
                // mask wins.
                c.V1 = 0xAAu;
                c.A0 = 0x2288u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.At = 0x800A0000u;
                    c.At += c.A0;
                    c.V0 = memory.ReadU32(c.At + 0x4B20u);
                    c.V0 = c.A1 & c.V0;
                    if (c.V0 == 0u) {
                        c.V0 = c.A2 + c.V1;
                    } else {
                        c.V0 = c.A2 + c.V1;
                        c.At = 0x80140000u;
                        memory.WriteU32(c.At - 0x511Cu, c.V0);
                        return;
                    }
                    c.V1++;
                    // The scan ends after index 0xD8. If nothing matched, the result is 0.
                    c.V0 = ((int)c.V1 < 0xD9 ? 1u : 0u);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A0 += 0x34u;
                }
                c.A0 += 0x34u;
            }
            c.At = 0x80140000u;
            memory.WriteU32(c.At - 0x511Cu, 0u);
        }

#if false // Left out of the build (see README): needs LoadFileSim, itself left out
        /// <summary>
        /// Makes sure the file for the item in slot A0 (an index into the words at 0x80097C00) is
        /// loaded. V0 returns 1 when the file is already loaded, needs no load, or has a request
        /// queued. It returns 0 when loading could not start or failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPrg(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP -= 32u;
            memory.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            c.A1 = c.S1 << 2;
            c.V1 = 0x80090000u;
            c.V1 = memory.ReadU32(c.V1 + 0x7C0Cu);
            c.V0 = 0x19u;
            memory.WriteU32(c.SP + 24u, c.RA);
            memory.WriteU32(c.SP + 16u, c.S0);
            c.At = 0x80090000u;
            c.At += c.A1;
            c.A0 = memory.ReadU32(c.At + 0x7C00u);
            // When the word at 0x80097C0C is 0x19, item 0xD8 is used instead of the equipped one.
            if (c.V1 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = 0xD8u;
                c.V0 = c.A0 << 1;
            }
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.At = 0x800A0000u;
            c.At += c.V0;
            // The file id is the byte at 0x800A4B13 + index * 52. That is 0xD bytes before the
            // masks CheckWeaponCombo reads for the same index.
            c.S0 = memory.ReadU8(c.At + 0x4B13u);
            c.At = 0x80040000u;
            c.At += c.A1;
            // 0x8003C90C + slot * 4 holds the id last recorded for each slot. A matching id
            // returns 1 without loading.
            c.V0 = memory.ReadU32(c.At - 0x36F4u);
            if (c.S0 == c.V0) {
                c.V0 = 0xFFu;
                c.V0 = 0x1u;
            } else {
                c.V0 = 0xFFu;
                // Id 0xFF means there is no file, and it also returns 1.
                if (c.S0 == c.V0) {
                    c.V0 = 0x1u;
                } else {
                    c.V0 = 0x1u;
                    c.V0 = 0x80090000u;
                    c.V0 = memory.ReadU32(c.V0 + 0x78ACu);
                    bool loaded;
                    // When the word at 0x800978AC is nonzero, the load is only requested. If the
                    // word at 0x8006C3B0 is 0, this sets 0x8006C398 to 1 and 0x8006BAFC to slot +
                    // 0x11. If that word is nonzero, nothing is requested and 0 is returned.
                    if (c.V0 != 0u) {
                        c.V0 = 0x80070000u;
                        c.V0 = memory.ReadU32(c.V0 - 0x3C50u);
                        loaded = c.V0 == 0u;
                        c.V0 = 0x0u;
                        if (loaded) {
                            c.V0 = 0x1u;
                            c.At = 0x80070000u;
                            memory.WriteU32(c.At - 0x3C68u, c.V0);
                            c.V0 = c.S1 + 0x11u;
                            c.At = 0x80070000u;
                            memory.WriteU32(c.At - 0x4504u, c.V0);
                            c.V0 = c.S1 << 2;
                        }
                    } else {
                        // Otherwise LoadFileSim runs twice, with second arguments slot+7 and then
                        // slot+9. A negative result from the first call skips the second.
                        c.A0 = c.S0;
                        c.A1 = c.S1 + 0x7u;
                        c.RA = 0x800FA994u;
                        LoadFileSim(c, m);
                        loaded = false;
                        // A0 is set again because argument registers are not preserved across a
                        // call.
                        c.A0 = c.S0;
                        if ((int)c.V0 >= 0) {
                            c.A1 = c.S1 + 0x9u;
                            c.RA = 0x800FA9A4u;
                            LoadFileSim(c, m);
                            loaded = (int)c.V0 >= 0;
                            c.V0 = c.S1 << 2;
                        }
                        if (!loaded) {
                            c.V0 = 0x0u;
                        }
                    }
                    // The id is recorded only on success, so a failed or skipped load is tried
                    // again on the next call.
                    if (loaded) {
                        c.At = 0x80040000u;
                        c.At += c.V0;
                        memory.WriteU32(c.At - 0x36F4u, c.S0);
                        c.V0 = 0x1u;
                    }
                }
            }
            c.RA = memory.ReadU32(c.SP + 24u);
            c.S1 = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }
#endif

    }
}
