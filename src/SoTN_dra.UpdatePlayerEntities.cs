/*
 * Runs per-frame passes over a table of 188-byte entity slots in emulated memory. Each routine
 * walks a fixed range of slots and keeps a shared word at 0x80070000 - 15432 pointed at the slot
 * being processed. UpdatePlayerEntities and func_8011A870 pick a handler address by the halfword
 * id at offset 38 and call it through Dispatcher.Call. They then either destroy slots outside a
 * fixed coordinate window with DestroyEntity_dra or step their animation with UpdateAnim.
 * UpdatePlayerEntities also updates global counters and a per-value tally, and may print debug
 * text. func_8011A9D8 destroys slots or re-calls handlers according to flag bits, and
 * CreateEntFactoryFromEntity_dra fills a free slot from a source entity.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_dra {

        /// <summary>
        /// Updates the 60 slots whose counter runs 4 through 63, starting at 0x80070000 + 14024,
        /// then updates global counters and an id tally. Arguments and results pass through
        /// CpuContext registers. S0, S1, S2 and RA are saved in a 32-byte frame on the emulated
        /// stack and restored at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdatePlayerEntities(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32(c.SP + 24, c.S2);
            // S2 holds the word at 0x80090000 + 29728 for the whole loop. When it is nonzero, only
            // slots whose flag word at offset 52 has bit 0x10000 set get their handler called.
            c.S2 = 0x80090000U;
            c.S2 = a.ReadU32(c.S2 + 29728);
            c.V0 = 0x80070000U;
            c.V0 += 14024;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.V0;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = 4;
            a.WriteU32(c.SP + 28, c.RA);
            c.At = 0x80070000;
            // Stores the current slot pointer in the shared word. The reload after Dispatcher.Call
            // reads it back, so it must be set before the first call.
            a.WriteU32(c.At - 15432, c.S0);
            while (true) {
                // Polled once per slot so emulated interrupts are serviced during the loop.
                Interrupts.Poll(c, m);
                c.V0 = 16;
                // Only on the slot with counter 16 (the 13th slot visited) does an empty id also
                // clear the halfword at 0x80070000 + 12136.
                if (c.S1 == c.V0) {
                    c.V0 = a.ReadU16(c.S0 + 38);
                    if (c.V0 == 0) {
                        c.At = 0x80070000;
                        a.WriteU16(c.At + 12136, 0);
                        c.V0 = a.ReadU16(c.S0 + 38);
                    }
                } else {
                    c.V0 = a.ReadU16(c.S0 + 38);
                }
                // An id of zero marks a slot that is skipped entirely; only the counter and
                // pointers advance.
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S0 + 44);
                    // A zero halfword at offset 44 means the handler at offset 40 is looked up
                    // again from the id. A nonzero one keeps the stored handler.
                    if (c.V0 == 0) {
                        c.V1 = a.ReadU16(c.S0 + 38);
                        // The id times 4 indexes a table of 32-bit handler addresses, and the id
                        // range picks the table. For id 210 the offset is 840, so the read is at
                        // 0x80170000 + 840 - 832 = 0x80170008.
                        c.V0 = c.V1 << 2;
                        if (c.V1 < 208) {
                            c.At = 0x800B0000;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU32(c.At - 12092);
                        } else if (c.V1 < 224) {
                            c.At = 0x80170000;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU32(c.At - 832);
                        } else if (c.V1 == 0xEF || c.V1 == 0xFF || c.V1 == 0xED || c.V1 == 0xFD) {
                            c.V0 = 0x800B0000;
                            c.V0 = a.ReadU32(c.V0 - 12088);
                        } else if (c.V1 == 0xEE || c.V1 == 0xFE) {
                            c.V0 = 0x800B0000;
                            c.V0 = a.ReadU32(c.V0 - 12032);
                        } else if (c.V1 < 240) {
                            c.At = 0x80180000;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU32(c.At - 25472);
                        } else {
                            c.At = 0x80180000;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU32(c.At - 13248);
                        }
                        a.WriteU32(c.S0 + 40, c.V0);
                    }
                    bool runUpdate = true;
                    c.V1 = 0x10000;
                    if (c.S2 != 0) {
                        c.V0 = a.ReadU32(c.S0 + 52);
                        c.V0 = c.V0 & c.V1;
                        runUpdate = c.V0 != 0;
                    }
                    if (runUpdate) {
                        c.V0 = a.ReadU32(c.S0 + 40);
                        c.A0 = c.S0;
                        c.RA = 0x8011A640;
                        // The handler receives the slot in A0. Afterwards S0 is reloaded from the
                        // shared word rather than kept, so the rest of this pass works on whatever
                        // slot that word then names.
                        Dispatcher.Call(c, m, c.V0);
                        c.S0 = 0x80070000;
                        c.S0 = a.ReadU32(c.S0 - 15432);
                        c.V0 = a.ReadU16(c.S0 + 38);
                        c.V1 = 0x4000000;
                        if (c.V0 != 0) {
                            bool destroyed = false;
                            c.V0 = a.ReadU32(c.S0 + 52);
                            c.V0 = c.V0 & c.V1;
                            // Slots with flag 0x4000000 skip the bounds check. Otherwise the
                            // halfword at offset 2 plus 32, wrapped to 16 bits, must be below 321,
                            // and the halfword at offset 6 plus 16 below 273: signed values
                            // -32..288 and -16..256. Example: 0xFFE0 (-32) + 32 = 0 passes; 289 +
                            // 32 = 321 fails and the slot is destroyed.
                            if (c.V0 == 0) {
                                c.V0 = a.ReadU16(c.S0 + 2);
                                c.V0 = c.V0 + 32;
                                c.V0 &= 0xFFFF;
                                c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
                                if (c.V0 != 0) {
                                    c.V0 = a.ReadU16(c.S0 + 6);
                                    c.V0 = c.V0 + 16;
                                    c.V0 &= 0xFFFF;
                                    c.V0 = (uint)(c.V0 < 273 ? 1 : 0);
                                }
                                if (c.V0 == 0) {
                                    c.A0 = c.S0;
                                    c.RA = 0x8011A6B0;
                                    DestroyEntity_dra(c, m);
                                    destroyed = true;
                                }
                            }
                            // A slot destroyed in this pass is not animated. Otherwise flag
                            // 0x100000 calls UpdateAnim with A0 = 0 and A1 = 0x800B0000 - 12364.
                            if (!destroyed) {
                                c.V0 = a.ReadU32(c.S0 + 52);
                                c.V1 = 0x100000;
                                c.V0 = c.V0 & c.V1;
                                if (c.V0 != 0) {
                                    c.A1 = 0x800B0000;
                                    c.A1 = c.A1 - 12364;
                                    c.A0 = 0;
                                    c.RA = 0x8011A6DC;
                                    UpdateAnim(c, m);
                                }
                            }
                        }
                    }
                }
                // The shared pointer is advanced from its own stored value, not from S0, and S0 is
                // advanced separately; both step 188 bytes per slot.
                c.S1 = c.S1 + 1;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 - 15432);
                c.V0 = c.V0 + 188;
                c.At = 0x80070000;
                a.WriteU32(c.At - 15432, c.V0);
                c.V0 = (uint)((int)c.S1 < 64 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S0 = c.S0 + 188;
            }
            // The extra step leaves S0 one slot past the last; S0 is reassigned before it is read
            // again.
            c.S0 = c.S0 + 188;
            c.V0 = 0x80140000;
            c.V0 = a.ReadU8(c.V0 - 32708);
            // A nonzero byte counter at 0x80140000 - 32708 is decremented by adding 255 and
            // storing the low byte. If the new value is odd, func_800EA5AC is called with A0 = 1
            // and the bytes at -32704, -32700 and -32696 in A1 to A3. Example: 2 becomes 1 and
            // triggers the call; 3 becomes 2 and does not.
            if (c.V0 != 0) {
                c.V0 = c.V0 + 255;
                c.At = 0x80140000;
                a.WriteU8(c.At - 32708, (byte)(c.V0));
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.A1 = 0x80140000;
                    c.A1 = a.ReadU8(c.A1 - 32704);
                    c.A2 = 0x80140000;
                    c.A2 = a.ReadU8(c.A2 - 32700);
                    c.A3 = 0x80140000;
                    c.A3 = a.ReadU8(c.A3 - 32696);
                    c.A0 = 1;
                    c.RA = 0x8011A74C;
                    func_800EA5AC(c, m);
                }
            }
            c.V0 = 0x80140000;
            c.V0 = c.V0 - 32752;
            c.At = 0x80140000;
            // Clears the words at 0x80140000 - 32752 and - 32748, then sets the first to 1 when
            // the halfword at 0x80070000 + 16338 is 1, or the second when it is 2. Any other value
            // leaves both zero. These are entries 1 and 2 of the tally table used below.
            a.WriteU32(c.At - 32748, 0);
            a.WriteU32(c.V0, 0);
            c.A0 = 0x80070000;
            c.A0 = a.ReadU16(c.A0 + 16338);
            c.V1 = 1;
            if (c.A0 == c.V1) {
                a.WriteU32(c.V0, c.V1);
            } else {
                c.V0 = 2;
                if (c.A0 == c.V0) {
                    c.At = 0x80140000;
                    a.WriteU32(c.At - 32748, c.V1);
                }
            }
            // Clears eight words, from 0x80140000 - 32744 through - 32716, as A0 runs 3 to 10.
            // These are tally entries 3 to 10.
            c.A0 = 3;
            c.V1 = 0x80140000;
            c.V1 = c.V1 - 32744;
            while (true) {
                Interrupts.Poll(c, m);
                a.WriteU32(c.V1, 0);
                c.A0 = c.A0 + 1;
                c.V0 = (uint)((int)c.A0 < 11 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V1 = c.V1 + 4;
            }
            c.V1 = c.V1 + 4;
            // Slot k sits at 0x80070000 + 14024 + (k - 4) * 188, so +16468 is slot 17. This loop
            // visits slots 17 through 47, 31 slots in all.
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 16468;
            c.A0 = 17;
            c.A1 = 0x80140000;
            c.A1 = c.A1 - 32756;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = a.ReadU16(c.S0 + 58);
                // For a halfword value of 3 or more at offset 58, the word at (0x80140000 - 32756)
                // + value * 4 is incremented. Example: value 3 gives -32756 + 12 = -32744, the
                // first word cleared above. Values 0 to 2 are not counted.
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                c.S0 = c.S0 + 188;
                if (c.V0 == 0) {
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.A1;
                    c.V0 = a.ReadU32(c.V1);
                    c.V0 = c.V0 + 1;
                    a.WriteU32(c.V1, c.V0);
                }
                c.A0 = c.A0 + 1;
                c.V0 = (uint)((int)c.A0 < 48 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V1 = 0xC0000;
            }
            c.V1 = 0xC0000;
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 16468;
            c.V0 = 0x80070000;
            // Debug output runs when the word at 0x80070000 + 12076 has either bit of 0xC0000 set.
            // It also runs when the word at S0 - 3152, which is 0x80070000 + 13316, equals 0x12.
            c.V0 = a.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & c.V1;
            c.S1 = 4;
            bool showDebug = c.V0 != 0;
            if (!showDebug) {
                c.V1 = a.ReadU32(c.S0 - 3152);
                c.V0 = 0x12;
                showDebug = c.V1 == c.V0;
            }
            if (showDebug) {
                c.A0 = 0x800E0000;
                c.A0 = c.A0 + 6820;
                // FntPrint gets the address 0x800E0000 + 6820 in A0. S0 moves back 2444 bytes (13
                // slots) to slot 4, so the loop clears the halfword at offset 60 in the same 60
                // slots the main loop visited; S1 was reset to 4 above for this count.
                c.S0 = c.S0 - 2444;
                c.RA = 0x8011A840;
                SoTN_main.FntPrint(c, m);
                while (true) {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 60, 0);
                    c.S1 = c.S1 + 1;
                    c.V0 = (uint)((int)c.S1 < 64 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S0 = c.S0 + 188;
                }
                c.S0 = c.S0 + 188;
            }
            // Restores the saved registers and releases the frame in the reverse order of the
            // prologue.
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Runs handlers for the four slots with counter 4 through 7, starting at 0x80070000 +
        /// 14024. Unlike UpdatePlayerEntities, it only looks up handlers for ids 208 to 223, and it
        /// calls a stored handler only when that address is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8011A870(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            c.V0 = 0x80070000;
            c.V0 += 14024;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.V0;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = 4;
            a.WriteU32(c.SP + 24, c.RA);
            c.At = 0x80070000;
            a.WriteU32(c.At - 15432, c.V0);
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = a.ReadU16(c.S0 + 38);
                if (c.V1 != 0) {
                    bool hasHandler = true;
                    c.V0 = a.ReadU16(c.S0 + 44);
                    if (c.V0 == 0) {
                        c.V0 = a.ReadU16(c.S0 + 38);
                        // Unsigned subtraction lets one comparison test 208 <= id < 224, because
                        // smaller ids wrap to large values and fail. Example: id 215 gives 7 < 16
                        // and passes. If a lookup is needed and the id is outside the range, the
                        // slot is skipped.
                        c.V0 = c.V0 - 208;
                        c.V0 = (uint)(c.V0 < 16 ? 1 : 0);
                        hasHandler = c.V0 != 0;
                        c.V0 = c.V1 << 2;
                        if (hasHandler) {
                            c.At = 0x80170000;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU32(c.At - 832);
                            a.WriteU32(c.S0 + 40, c.V0);
                        }
                    }
                    if (hasHandler) {
                        c.V0 = a.ReadU32(c.S0 + 40);
                        // A zero handler address skips the call and also the bounds and animation
                        // steps that follow it.
                        if (c.V0 != 0) {
                            c.A0 = c.S0;
                            c.RA = 0x8011A8FC;
                            Dispatcher.Call(c, m, c.V0);
                            // Same post-handler steps as UpdatePlayerEntities: reload the slot
                            // from the shared word, destroy it outside the window unless flag
                            // 0x4000000 is set, otherwise animate on flag 0x100000.
                            c.S0 = 0x80070000;
                            c.S0 = a.ReadU32(c.S0 - 15432);
                            c.V0 = a.ReadU16(c.S0 + 38);
                            c.V1 = 0x4000000;
                            if (c.V0 != 0) {
                                bool destroyed = false;
                                c.V0 = a.ReadU32(c.S0 + 52);
                                c.V0 = c.V0 & c.V1;
                                if (c.V0 == 0) {
                                    c.V0 = a.ReadU16(c.S0 + 2);
                                    c.V0 = c.V0 + 32;
                                    c.V0 &= 0xFFFF;
                                    c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
                                    if (c.V0 != 0) {
                                        c.V0 = a.ReadU16(c.S0 + 6);
                                        c.V0 = c.V0 + 16;
                                        c.V0 &= 0xFFFF;
                                        c.V0 = (uint)(c.V0 < 273 ? 1 : 0);
                                    }
                                    if (c.V0 == 0) {
                                        c.A0 = c.S0;
                                        c.RA = 0x8011A96C;
                                        DestroyEntity_dra(c, m);
                                        destroyed = true;
                                    }
                                }
                                if (!destroyed) {
                                    c.V0 = a.ReadU32(c.S0 + 52);
                                    c.V1 = 0x100000;
                                    c.V0 = c.V0 & c.V1;
                                    if (c.V0 != 0) {
                                        c.A1 = 0x800B0000;
                                        c.A1 = c.A1 - 12364;
                                        c.A0 = 0;
                                        c.RA = 0x8011A998;
                                        UpdateAnim(c, m);
                                    }
                                }
                            }
                        }
                    }
                }
                c.S1 = c.S1 + 1;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 - 15432);
                c.V0 = c.V0 + 188;
                c.At = 0x80070000;
                a.WriteU32(c.At - 15432, c.V0);
                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S0 = c.S0 + 188;
            }
            c.S0 = c.S0 + 188;
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Walks the same 60 slots as UpdatePlayerEntities. S1 points at each slot and S0 at its
        /// flag word (offset 52), so S0 - 14 is the id, S0 - 12 the handler and S0 - 8 the halfword
        /// at offset 44.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8011A9D8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = 0x80070000;
            c.S1 = c.S1 + 14024;
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = 4;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.S1 + 52;
            a.WriteU32(c.SP + 28, c.RA);
            c.At = 0x80070000;
            a.WriteU32(c.At - 15432, c.S1);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.S0);
                c.V1 = 0x20000;
                c.V0 = c.V0 & c.V1;
                // Any slot whose flags lack 0x20000 is passed to DestroyEntity_dra first, whatever
                // its id.
                if (c.V0 == 0) {
                    c.A0 = c.S1;
                    c.RA = 0x8011AA20;
                    DestroyEntity_dra(c, m);
                }
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 13920);
                // Only when the word at 0x80040000 - 13920 is zero do ids 55 to 60 with a nonzero
                // offset-44 halfword get their handler called. The unsigned test id - 55 < 6
                // covers that range; id 54 wraps and fails.
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S0 - 14);
                    c.V0 = c.V0 - 55;
                    c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.S0 - 8);
                        if (c.V0 != 0) {
                            c.V0 = a.ReadU32(c.S0 - 12);
                            c.A0 = c.S1;
                            c.RA = 0x8011AA6C;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                }
                // Flags are reread after the calls above. With bit 0x2000000 set and a nonzero
                // offset-44 halfword, bit 0x200000 is set only while the handler runs. Afterwards
                // it is cleared with mask 0xFFDFFFFF on a fresh read, which keeps the other bits
                // the handler changed.
                c.A1 = a.ReadU32(c.S0);
                c.V0 = 0x2000000;
                c.V0 = c.A1 & c.V0;
                c.S2 = c.S2 + 1;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S0 - 8);
                    c.A0 = c.S1;
                    if (c.V0 != 0) {
                        c.V0 = 0x200000;
                        c.V1 = a.ReadU32(c.S0 - 12);
                        c.V0 = c.A1 | c.V0;
                        a.WriteU32(c.S0, c.V0);
                        c.RA = 0x8011AAA4;
                        Dispatcher.Call(c, m, c.V1);
                        c.V1 = 0xFFDF0000;
                        c.V0 = a.ReadU32(c.S0);
                        c.V1 = c.V1 | 0xFFFF;
                        c.V0 = c.V0 & c.V1;
                        a.WriteU32(c.S0, c.V0);
                    }
                }
                c.S0 = c.S0 + 188;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 - 15432);
                c.V0 = c.V0 + 188;
                c.At = 0x80070000;
                a.WriteU32(c.At - 15432, c.V0);
                c.V0 = (uint)((int)c.S2 < 64 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S1 = c.S1 + 188;
            }
            c.S1 = c.S1 + 188;
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Takes a source entity in A0, a parameter word in A1 and a value in A2. It asks
        /// GetFreeEntity_dra for a slot with A0 = 8 and A1 = 16 and returns 0 in V0 if that call
        /// gives 0. Otherwise it returns the new slot after DestroyEntity_dra and the setup below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntFactoryFromEntity_dra(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 40;
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            c.A0 = 8;
            a.WriteU32(c.SP + 28, c.S3);
            c.S3 = c.A2;
            c.A1 = 16;
            a.WriteU32(c.SP + 32, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            c.RA = 0x8011AB2C;
            GetFreeEntity_dra(c, m);
            c.S0 = c.V0;
            c.V0 = 0;
            if (c.S0 != 0) {
                c.A0 = c.S0;
                c.RA = 0x8011AB40;
                DestroyEntity_dra(c, m);
                c.V0 = 0x1;
                // The new slot gets id 1 and a pointer to the source at offset 140. It copies the
                // source's words at offsets 0 and 4 and its halfwords at 20 and 36.
                a.WriteU16(c.S0 + 38, (ushort)(c.V0));
                a.WriteU32(c.S0 + 140, c.S2);
                c.V0 = a.ReadU32(c.S2);
                a.WriteU32(c.S0, c.V0);
                c.V0 = a.ReadU32(c.S2 + 4);
                a.WriteU32(c.S0 + 4, c.V0);
                c.V0 = a.ReadU16(c.S2 + 20);
                a.WriteU16(c.S0 + 20, (ushort)(c.V0));
                c.V1 = a.ReadU16(c.S2 + 36);
                // The low 12 bits of A1 go to offset 48. Bits 0x5000 set offset 168 to 0xE0 and
                // bits 0xA000 set it to 0xF0; the second test runs later, so it wins when both
                // match.
                c.V0 = c.S1 & 0xFFF;
                a.WriteU16(c.S0 + 48, (ushort)(c.V0));
                c.V0 = c.S1 & 0x5000;
                a.WriteU16(c.S0 + 36, (ushort)(c.V1));
                if (c.V0 != 0) {
                    c.V0 = 0xE0;
                    a.WriteU16(c.S0 + 168, (ushort)(c.V0));
                }
                c.V0 = c.S1 & 0xA000;
                c.V1 = 0x10000;
                if (c.V0 != 0) {
                    c.V0 = 0xF0;
                    a.WriteU16(c.S0 + 168, (ushort)(c.V0));
                }
                // Bits 16 to 23 of A1 land in the high byte of offset 160. Example: A1 =
                // 0x00031005 gives 0x0005 at 48, 0x0300 at 160, 0xE0 at 168 and id 0xEF.
                c.V0 = c.S1 >> 8;
                c.V0 &= 0xFF00;
                a.WriteU16(c.S0 + 160, (ushort)(c.V0));
                a.WriteU16(c.S0 + 146, (ushort)(c.S3));
                // Copies flag 0x10000 from the source's word at offset 52. This is the bit
                // UpdatePlayerEntities requires when its S2 gate is active.
                c.V0 = a.ReadU32(c.S2 + 52);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU32(c.S0 + 52);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S0 + 52, c.V0);
                }
                // Each set bit of 0x1000, 0x2000, 0x4000 and 0x8000 overrides the id with 0xEF,
                // 0xFF, 0xED and 0xFD. Later tests win, so 0x9000 yields 0xFD.
                // UpdatePlayerEntities reads the shared handler word for these ids.
                c.V0 = c.S1 & 0x1000;
                if (c.V0 != 0) {
                    c.V0 = 0xEF;
                    a.WriteU16(c.S0 + 38, (ushort)(c.V0));
                }
                c.V0 = c.S1 & 0x2000;
                if (c.V0 != 0) {
                    c.V0 = 0xFF;
                    a.WriteU16(c.S0 + 38, (ushort)(c.V0));
                }
                c.V0 = c.S1 & 0x4000;
                if (c.V0 != 0) {
                    c.V0 = 0xED;
                    a.WriteU16(c.S0 + 38, (ushort)(c.V0));
                }
                c.V0 = c.S1 & 0x8000;
                if (c.V0 != 0) {
                    c.V0 = 0xFD;
                    a.WriteU16(c.S0 + 38, (ushort)(c.V0));
                }
                c.V0 = c.S0;
            }
            c.RA = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
    }
}
