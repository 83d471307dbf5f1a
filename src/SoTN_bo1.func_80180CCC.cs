/*
 * Routines that drive records passed in A0, working on an emulated CPU register set (CpuContext)
 * and emulated memory. Each routine except func_80180CCC lowers SP to make a stack frame, saves RA
 * and the S registers it uses, and restores them in the same slots before returning. Those four
 * routines then branch on the halfword at record offset 44. When it is zero, they call
 * BO1_InitializeEntity with a fixed template address and fill record fields from static tables
 * indexed by the halfword at offset 48. On other values they run the per-call update, calling
 * other BO1_ routines or targets chosen through Dispatcher.Call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo1 {
        /// <summary>
        /// Forwards to Dispatcher.Call with target 0, passing the context and memory as they are,
        /// with no stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80180CCC(CpuContext c, IMemory m) {
            Dispatcher.Call(c, m, 0);
        }

        /// <summary>
        /// Uses the halfword at offset 48 of the record in A0 to pick a 20-byte table entry. On
        /// first use it copies that entry's fields into the record, and on every call it passes the
        /// entry's animation word to BO1_AnimateEntity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A0CDC(CpuContext c, IMemory m) {
            // Goes through object, so any IMemory that is not a PSMemory throws
            // InvalidCastException here.
            PSMemory am = (PSMemory)(object)m;
            c.SP = c.SP - 32;
            am.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            am.WriteU32(c.SP + 24, c.RA);
            am.WriteU32(c.SP + 16, c.S0);
            c.V1 = am.ReadU16(c.S1 + 48);
            c.A0 = am.ReadU16(c.S1 + 44);
            // These shifts compute index*20: (v<<2)+v is 5v, and <<2 makes it 20v; for index 3
            // this gives 60, so S0 = table base + 2952 + 60.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 2952;
            if (c.A0 != 0) {
                // S0 is set on both paths because BO1_AnimateEntity later takes the word at S0+16,
                // even when no initialization happens.
                c.S0 = c.V0 + c.V1;
            } else {
                c.S0 = c.V0 + c.V1;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2784;
                // RA gets a fixed value before each call so called code sees a return address in
                // the register, while control itself comes back through the C# call.
                c.RA = 2149190948;
                BO1_InitializeEntity(c, m);
                // S0 and S1 are read again after BO1_InitializeEntity returns, so this relies on
                // the callee keeping the S registers.
                c.V0 = am.ReadU16(c.S0);
                am.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = am.ReadU16(c.S0 + 2);
                am.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = am.ReadU16(c.S0 + 4);
                am.WriteU16(c.S1 + 90, (ushort)c.V0);
                c.V0 = am.ReadU16(c.S0 + 6);
                am.WriteU16(c.S1 + 22, (ushort)c.V0);
                // Only the bytes at entry offsets 8 and 10 are copied; bytes 9 and 11 are skipped.
                c.V0 = am.ReadU8(c.S0 + 8);
                am.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = am.ReadU8(c.S0 + 10);
                am.WriteU8(c.S1 + 24, (byte)c.V0);
                c.V0 = am.ReadU32(c.S0 + 12);
                // A zero word leaves record offset 52 as it was after initialization.
                if (c.V0 != 0) {
                    am.WriteU32(c.S1 + 52, c.V0);
                }
            }
            // The animation word at entry offset 16 goes in A0 and the record in A1, on the
            // initializing call as well as later ones.
            c.A0 = am.ReadU32(c.S0 + 16);
            c.A1 = c.S1;
            c.RA = 2149191052;
            BO1_AnimateEntity(c, m);
            c.RA = am.ReadU32(c.SP + 24);
            c.S1 = am.ReadU32(c.SP + 20);
            c.S0 = am.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Sets up the record in A0 from byte tables indexed by its offset-48 halfword. Afterwards
        /// it may copy four halfwords from a per-index table into four words at a second base +
        /// 12480..12492, depending on the index and on BO1_GetSideToPlayer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO1_EntityLockCamera(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)(object)m;
            c.SP = c.SP - 32;
            am.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            am.WriteU32(c.SP + 24, c.RA);
            am.WriteU32(c.SP + 20, c.S1);
            // S1 keeps the index across calls; it is changed before the table read but restored
            // from the frame on exit.
            c.S1 = am.ReadU16(c.S0 + 48);
            c.V0 = am.ReadU16(c.S0 + 44);
            if (c.V0 == 0) {
                am.WriteU8(c.S0 + 109, (byte)0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2772;
                c.RA = 2149191412;
                BO1_InitializeEntity(c, m);
                c.V1 = c.S1 & 0xFFFF;
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = am.ReadU8(c.At + 2980);
                // In both cases the table byte ends up at offset 124. It also decides which of
                // bytes 70 and 71 gets 16 and which gets the byte from the table at 2972.
                if (c.V0 == 0) {
                    am.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = 16;
                    am.WriteU8(c.S0 + 70, (byte)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V0 = am.ReadU8(c.At + 2972);
                    am.WriteU8(c.S0 + 71, (byte)c.V0);
                } else {
                    am.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V1 = am.ReadU8(c.At + 2972);
                    c.V0 = 16;
                    am.WriteU8(c.S0 + 71, (byte)c.V0);
                    am.WriteU8(c.S0 + 70, (byte)c.V1);
                }
            } else {
                // Index 0–3 and index 7 or more go straight to the copy. Index 4–5 copies only
                // when the word at +12480 is zero. Index 6 tests bit 16 of a halfword flag.
                am.WriteU8(c.S0 + 109, (byte)0);
                c.V1 = c.S1 & 0xFFFF;
                c.V0 = (c.V1 < 4) ? 1u : 0u;
                bool updateBounds;
                if (c.V0 != 0) {
                    c.V0 = (c.V1 < 6) ? 1u : 0u;
                    updateBounds = true;
                } else {
                    c.V0 = (c.V1 < 6) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 6;
                        c.V0 = 2147942400u;
                        c.V0 = am.ReadU32(c.V0 + 12480);
                        updateBounds = c.V0 == 0;
                    } else {
                        c.V0 = 6;
                        if (c.V1 != c.V0) {
                            updateBounds = true;
                        } else {
                            c.V0 = 2148073472u;
                            c.V0 = am.ReadU16(c.V0 + 29840);
                            c.V0 = c.V0 & 16;
                            if (c.V0 == 0) {
                                c.V0 = 1280u;
                                updateBounds = true;
                            } else {
                                // When the flag bit is set, the four-word copy is skipped. Instead
                                // +12480 is zeroed, +12488 gets 1280, and the state halfword at
                                // offset 44 advances by one.
                                c.V0 = 1280u;
                                c.At = 2147942400u;
                                am.WriteU32(c.At + 12480, 0);
                                c.At = 2147942400u;
                                am.WriteU32(c.At + 12488, c.V0);
                                c.V0 = am.ReadU16(c.S0 + 44);
                                c.V0 = c.V0 + 1u;
                                am.WriteU16(c.S0 + 44, (ushort)c.V0);
                                updateBounds = false;
                            }
                        }
                    }
                }
                if (updateBounds) {
                    c.V0 = am.ReadU16(c.S0 + 68);
                    // Nothing is copied while the halfword at offset 68 is zero.
                    if (c.V0 != 0) {
                        c.RA = 2149191268;
                        BO1_GetSideToPlayer(c, m);
                        c.V1 = am.ReadU16(c.S0 + 124);
                        // The side value is reduced to 0 or 4: bit 2 when offset 124 is nonzero,
                        // bit 1 otherwise. This picks one of two four-halfword sets per index.
                        if (c.V1 != 0) {
                            c.V0 = c.V0 & 2;
                            c.V1 = c.V0 << 1;
                        } else {
                            c.V0 = c.V0 & 1;
                            c.V1 = c.V0 << 2;
                        }
                        // Element index = index*8 + 0 or 4, doubled for halfwords. For index 2
                        // with side 4 that is 20, so bytes 40–47 past base + 2988 are read.
                        c.V0 = c.S1 << 3;
                        c.S1 = c.V1 + c.V0;
                        c.V0 = c.S1 & 0xFFFF;
                        c.V0 = c.V0 << 1;
                        c.V1 = 2149056512u;
                        c.V1 = c.V1 + 2988;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = am.ReadU16(c.V0);
                        c.V0 = c.V0 + 2;
                        c.At = 2147942400u;
                        am.WriteU32(c.At + 12480, c.V1);
                        c.V1 = am.ReadU16(c.V0);
                        c.V0 = c.V0 + 2;
                        c.At = 2147942400u;
                        am.WriteU32(c.At + 12484, c.V1);
                        c.V1 = am.ReadU16(c.V0);
                        c.At = 2147942400u;
                        am.WriteU32(c.At + 12488, c.V1);
                        c.V0 = am.ReadU16(c.V0 + 2);
                        c.At = 2147942400u;
                        am.WriteU32(c.At + 12492, c.V0);
                    }
                }
            }

            c.RA = am.ReadU32(c.SP + 24);
            c.S1 = am.ReadU32(c.SP + 20);
            c.S0 = am.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Takes a table index from the top four bits of the halfword at offset 48 (value &gt;&gt;
        /// 12, so 0–15). On first use it fills fields from tables; later it animates, and once
        /// offset 68 is nonzero it spawns a record and calls BO1_ReplaceBreakableWithItemDrop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A0F60(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)(object)m;
            c.SP = c.SP - 32;
            am.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            am.WriteU32(c.SP + 28, c.RA);
            am.WriteU32(c.SP + 24, c.S2);
            am.WriteU32(c.SP + 16, c.S0);
            c.V0 = am.ReadU16(c.S1 + 48);
            c.V1 = am.ReadU16(c.S1 + 44);
            if (c.V1 == 0) {
                c.S0 = c.V0 >> 12;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2700;
                c.RA = 2149191716;
                BO1_InitializeEntity(c, m);
                // Byte tables at 3168 and 3152 use the index directly, and halfword tables at 3172
                // and 3160 use index*2.
                c.V1 = c.S0 & 0xFFFF;
                c.V0 = 2148073472u;
                c.V0 = am.ReadU16(c.V0 + 29704);
                c.A0 = c.V1 << 1;
                c.V0 = c.V0 - 20;
                am.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.A0;
                c.V0 = am.ReadU16(c.At + 3172);
                am.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = am.ReadU8(c.At + 3168);
                am.WriteU8(c.S1 + 24, (byte)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = am.ReadU8(c.At + 3152);
                am.WriteU8(c.S1 + 71, (byte)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.A0;
                c.V0 = am.ReadU16(c.At + 3160);
                am.WriteU16(c.S1 + 84, (ushort)c.V0);
            } else {
                c.S0 = c.V0 >> 12;
                // S2 holds the index across the calls below, which is why it gets its own frame
                // slot at +24.
                c.S2 = c.S0 & 0xFFFF;
                c.V0 = c.S2 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                // Word table at 3136 is indexed by index*4.
                c.A0 = am.ReadU32(c.At + 3136);
                c.A1 = c.S1;
                c.RA = 2149191592;
                BO1_AnimateEntity(c, m);
                c.V0 = am.ReadU16(c.S1 + 68);
                if (c.V0 != 0) {
                    // Calls through a code pointer loaded from memory, with A0 = 1588.
                    c.V0 = 2147745792u;
                    c.V0 = am.ReadU32(c.V0 - 14372);
                    c.A0 = 1588;
                    c.RA = 2149191628;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152;
                    // A1 is 6016 past A0, giving BO1_AllocEntity a start and an end address.
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149191644;
                    BO1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    // A zero result skips creating the new record, but the replace call below runs
                    // either way.
                    if (c.S0 == 0) {
                        c.A0 = 2;
                    } else {
                        c.A0 = 2;
                        c.A1 = c.S0;
                        c.RA = 2149191664;
                        BO1_CreateEntityFromCurrentEntity(c, m);
                        c.At = 2149056512u;
                        c.At = c.At + c.S2;
                        // The new record's offset-48 halfword gets a byte from table 3156 for the
                        // same index.
                        c.V0 = am.ReadU8(c.At + 3156);
                        am.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                    c.A0 = c.S1;
                    c.RA = 2149191692;
                    BO1_ReplaceBreakableWithItemDrop(c, m);
                }
            }

            c.RA = am.ReadU32(c.SP + 28);
            c.S2 = am.ReadU32(c.SP + 24);
            c.S1 = am.ReadU32(c.SP + 20);
            c.S0 = am.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Builds and moves a chain of fragment nodes linked through the word at each node's offset
        /// 0. A counter at offset 128 is decremented per update, and the record is destroyed when
        /// it reaches zero or when no node set could be obtained.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A10A8(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)(object)m;
            c.SP = c.SP - 24;
            am.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            am.WriteU32(c.SP + 20, c.RA);
            c.V1 = am.ReadU16(c.S0 + 44);
            bool fragmentsActive;
            bool destroy = false;
            if (c.V1 == 0) {
                c.V0 = 1;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2724;
                c.RA = 2149191912;
                BO1_InitializeEntity(c, m);
                c.A0 = 17;
                c.V0 = 64;
                // The counter starts at 64. The initializing call also runs one update, so the
                // last of 64 calls reaches zero and destroys the record.
                am.WriteU16(c.S0 + 128, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = am.ReadU32(c.V0 - 14368);
                c.A1 = 8;
                c.RA = 2149191944;
                Dispatcher.Call(c, m, c.V0);
                // The call result is sign-extended from 16 bits, so only a low half of 0xFFFF
                // matches -1 and destroys the record at once.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 == c.V0) {
                    // Node set address = idx*52 + base: 3a, 12a, 13a, then 52a. Index 2 gives 104
                    // past base + 28652.
                    c.V0 = c.A0 << 1;
                    fragmentsActive = false;
                    destroy = true;
                } else {
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652;
                    c.A2 = c.V0 + c.V1;
                    c.V0 = am.ReadU32(c.S0 + 52);
                    c.V1 = 8388608u;
                    am.WriteU32(c.S0 + 100, c.A0);
                    am.WriteU32(c.S0 + 124, c.A2);
                    // Sets bit 0x800000 in the word at offset 52, keeping its other bits.
                    c.V0 = c.V0 | c.V1;
                    am.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = am.ReadU32(c.A2);
                    if (c.V0 == 0) {
                        c.A3 = 2;
                    } else {
                        c.A3 = 2;
                        c.A1 = 96;
                        c.T0 = 64;
                        c.A0 = 0;
                        // The loop moves A2 to the next node and then tests that node's link word,
                        // so the node whose link is zero is never set up here; the reset after the
                        // loop handles it.
                        do {
                            Interrupts.Poll(c, m);
                            am.WriteU8(c.A2 + 12, (byte)c.A3);
                            am.WriteU8(c.A2 + 13, (byte)c.A3);
                            c.V0 = am.ReadU16(c.S0 + 2);
                            am.WriteU16(c.A2 + 8, (ushort)c.V0);
                            c.V0 = am.ReadU16(c.S0 + 6);
                            am.WriteU8(c.A2 + 4, (byte)c.A1);
                            am.WriteU8(c.A2 + 5, (byte)c.T0);
                            am.WriteU8(c.A2 + 6, (byte)c.A1);
                            am.WriteU16(c.A2 + 10, (ushort)c.V0);
                            c.At = 2149056512u;
                            c.At = c.At + c.A0;
                            // Node k reads the word pair at 3188 + 8k and 3192 + 8k as its
                            // starting values for offsets 28 and 32.
                            c.V0 = am.ReadU32(c.At + 3188);
                            am.WriteU32(c.A2 + 28, c.V0);
                            c.At = 2149056512u;
                            c.At = c.At + c.A0;
                            c.V1 = am.ReadU32(c.At + 3192);
                            am.WriteU32(c.A2 + 32, c.V1);
                            c.V0 = am.ReadU16(c.S0 + 48);
                            c.V0 = c.V0 & 16;
                            // Flag bit 16 turns the pair (x, y) into (y, -x); bit 1 then negates
                            // offset 28.
                            if (c.V0 != 0) {
                                c.V0 = am.ReadU32(c.A2 + 28);
                                am.WriteU32(c.A2 + 28, c.V1);
                                c.V0 = 0u - c.V0;
                                am.WriteU32(c.A2 + 32, c.V0);
                            }
                            c.V0 = am.ReadU16(c.S0 + 48);
                            c.V0 = c.V0 & 1;
                            if (c.V0 == 0) {
                                c.A0 = c.A0 + 8u;
                            } else {
                                c.A0 = c.A0 + 8u;
                                c.V0 = am.ReadU32(c.A2 + 28);
                                c.V0 = 0u - c.V0;
                                am.WriteU32(c.A2 + 28, c.V0);
                            }
                            am.WriteU32(c.A2 + 16, 0);
                            am.WriteU32(c.A2 + 20, 0);
                            c.V0 = am.ReadU16(c.S0 + 36);
                            am.WriteU16(c.A2 + 50, (ushort)0);
                            am.WriteU16(c.A2 + 38, (ushort)c.V0);
                            c.A2 = am.ReadU32(c.A2);
                            c.V0 = am.ReadU32(c.A2);
                        } while (c.V0 != 0);
                    }

                    // The terminal node gets zero bytes and coordinates, and 2 at offset 50.
                    am.WriteU8(c.A2 + 13, (byte)0);
                    am.WriteU8(c.A2 + 12, (byte)0);
                    am.WriteU16(c.A2 + 10, (ushort)0);
                    am.WriteU16(c.A2 + 8, (ushort)0);
                    c.V1 = am.ReadU16(c.S0 + 36);
                    c.V0 = 2;
                    am.WriteU16(c.A2 + 50, (ushort)c.V0);
                    am.WriteU16(c.A2 + 38, (ushort)c.V1);
                    fragmentsActive = true;
                }
            } else {
                // Only state 1 updates fragments; any other nonzero state does nothing in this
                // routine.
                c.V0 = 1;
                fragmentsActive = c.V1 == c.V0;
            }

            if (fragmentsActive) {
                c.A2 = am.ReadU32(c.S0 + 124);
                c.T0 = am.ReadU16(c.S0 + 2);
                c.V0 = am.ReadU32(c.A2);
                c.A3 = am.ReadU16(c.S0 + 6);
                if (c.V0 != 0) {
                    do {
                        Interrupts.Poll(c, m);
                        // The positions at offsets 16 and 20 are rebuilt from signed halfwords,
                        // and offsets 28 and 32 are added to them.
                        c.V0 = (uint)(short)am.ReadU16(c.A2 + 18);
                        c.V1 = (uint)(short)am.ReadU16(c.A2 + 16);
                        c.A0 = am.ReadU32(c.A2 + 28);
                        c.V0 = c.V0 << 16;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = (uint)(short)am.ReadU16(c.A2 + 22);
                        c.V1 = (uint)(short)am.ReadU16(c.A2 + 20);
                        c.A1 = c.A1 + c.A0;
                        am.WriteU32(c.A2 + 16, c.A1);
                        c.V0 = c.V0 << 16;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = am.ReadU32(c.A2 + 32);
                        c.V1 = am.ReadU32(c.A2 + 32);
                        // Offset 32 grows by 4096 after being used, so starting from 0, offset 20
                        // gains 0+4096+8192+12288 = 24576 over four updates.
                        c.V0 = c.V0 + 4096u;
                        am.WriteU32(c.A2 + 32, c.V0);
                        // The high halves are read after the new positions are written and added
                        // to the record's offsets 2 and 6 to give each node's offsets 8 and 10.
                        c.V0 = am.ReadU16(c.A2 + 18);
                        c.A1 = c.A1 + c.V1;
                        am.WriteU32(c.A2 + 20, c.A1);
                        c.V1 = am.ReadU16(c.A2 + 22);
                        c.V0 = c.T0 + c.V0;
                        c.V1 = c.A3 + c.V1;
                        am.WriteU16(c.A2 + 8, (ushort)c.V0);
                        am.WriteU16(c.A2 + 10, (ushort)c.V1);
                        c.A2 = am.ReadU32(c.A2);
                        c.V0 = am.ReadU32(c.A2);
                    } while (c.V0 != 0);
                }

                am.WriteU8(c.A2 + 13, (byte)0);
                am.WriteU8(c.A2 + 12, (byte)0);
                am.WriteU16(c.A2 + 10, (ushort)0);
                am.WriteU16(c.A2 + 8, (ushort)0);
                c.V1 = am.ReadU16(c.S0 + 36);
                c.V0 = 2;
                am.WriteU16(c.A2 + 50, (ushort)c.V0);
                am.WriteU16(c.A2 + 38, (ushort)c.V1);
                c.V0 = am.ReadU16(c.S0 + 128);
                c.V0 = c.V0 - 1u;
                am.WriteU16(c.S0 + 128, (ushort)c.V0);
                // Only the low 16 bits are tested, so a counter already at 0 wraps to 0xFFFF and
                // the record is not destroyed.
                c.V0 = c.V0 << 16;
                destroy = c.V0 == 0;
            }

            if (destroy) {
                c.A0 = c.S0;
                c.RA = 2149192480;
                DestroyEntity_bo1(c, m);
            }

            c.RA = am.ReadU32(c.SP + 20);
            c.S0 = am.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
    }
}
