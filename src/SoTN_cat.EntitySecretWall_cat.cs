/*
 * Runs one update of an entity whose record address arrives in A0 and is kept in S1 for the whole
 * call. A halfword step at record offset 44 picks a handler from a table of code addresses. The
 * handlers spawn child entities through AllocEntity_cat and Dispatcher.Call, count a value at
 * offset 86, move and bounce the entity, and latch flag bytes and a flag word at fixed addresses.
 * Most handlers end in a shared tail that writes three tile values into a tile map chosen by
 * offsets 86 and 48. The caller must supply A0 and a stack pointer the method can lower by 48
 * bytes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_cat {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySecretWall_cat(CpuContext c, IMemory m) {
            var r = (PSMemory)m;
            // Saves S0–S3 and RA in a 48-byte frame, because the loops and calls below overwrite
            // them. S1 takes A0 so the record address survives every call.
            c.SP = c.SP - 48u;
            r.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            r.WriteU32(c.SP + 40u, c.RA);
            r.WriteU32(c.SP + 36u, c.S3);
            r.WriteU32(c.SP + 32u, c.S2);
            r.WriteU32(c.SP + 24u, c.S0);
            // The step is a halfword at offset 44. Steps 0 to 16 go through the address table.
            // Step 17 or more skips the whole else-block and lands straight on the tile tail at
            // switch_68314_L9.
            c.V1 = r.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The entry address is the fixed base plus 26548 plus step × 4. For step 5 the
                // entry is read at base + 26548 + 20.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = r.ReadU32(c.At + 26548u);
                uint __LBL_switch_jtbl_addr_0 = c.V0;
                // The nested comparisons are a binary search over the handler addresses the table
                // can hold. Each match jumps to its label.
                if (__LBL_switch_jtbl_addr_0 <= 2149294276u) {
                    if (__LBL_switch_jtbl_addr_0 <= 2149293808u) {
                        if (__LBL_switch_jtbl_addr_0 == 2149293412u) {
                            goto switch_68314_L0;
                        }
                        if (__LBL_switch_jtbl_addr_0 == 2149293596u) {
                            goto switch_68314_L2;
                        }
                        if (__LBL_switch_jtbl_addr_0 == 2149293808u) {
                            goto switch_68314_L3;
                        }
                    } else if (__LBL_switch_jtbl_addr_0 <= 2149293860u) {
                        if (__LBL_switch_jtbl_addr_0 == 2149293828u) {
                            goto switch_68314_L4;
                        }
                        if (__LBL_switch_jtbl_addr_0 == 2149293860u) {
                            goto switch_68314_L6;
                        }
                    } else {
                        if (__LBL_switch_jtbl_addr_0 == 2149293976u) {
                            goto switch_68314_L8;
                        }
                        if (__LBL_switch_jtbl_addr_0 == 2149294276u) {
                            goto switch_68314_L9;
                        }
                    }
                } else if (__LBL_switch_jtbl_addr_0 <= 2149295296u) {
                    if (__LBL_switch_jtbl_addr_0 == 2149295056u) {
                        goto switch_68314_L10;
                    }
                    if (__LBL_switch_jtbl_addr_0 == 2149295268u) {
                        goto switch_68314_L12;
                    }
                    if (__LBL_switch_jtbl_addr_0 == 2149295296u) {
                        goto switch_68314_L13;
                    }
                } else if (__LBL_switch_jtbl_addr_0 <= 2149295972u) {
                    if (__LBL_switch_jtbl_addr_0 == 2149295880u) {
                        goto switch_68314_L14;
                    }
                    if (__LBL_switch_jtbl_addr_0 == 2149295972u) {
                        goto switch_68314_L15;
                    }
                } else {
                    if (__LBL_switch_jtbl_addr_0 == 2149296076u) {
                        goto switch_68314_L17;
                    }
                    if (__LBL_switch_jtbl_addr_0 == 2149296092u) {
                        goto switch_68314_L18;
                    }
                }
                // An entry that matches no label is handed to Dispatcher.Call as a code address,
                // and the method returns right after that call.
                Dispatcher.Call(c, m, c.V0);
                return;
                switch_68314_L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4572u;
                c.RA = 2149293428u;
                InitializeEntity_cat(c, m);
                c.V1 = r.ReadU16(c.S1 + 48u);
                c.V0 = 10;
                r.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = 168;
                // Offset 48 picks one of two flag bytes. Zero reads the byte at -16851 from the
                // base and nonzero reads the one at -16848. The handler at switch_68314_L6 sets
                // these same bytes.
                if (c.V1 != 0) {
                    r.WriteU16(c.S1 + 36u, (ushort)c.V0);
                } else {
                    r.WriteU16(c.S1 + 36u, (ushort)c.V0);
                    c.V0 = 2147745792u;
                    c.V0 = r.ReadU8(c.V0 - 16851u);
                    goto if_end_31;
                }
                c.V0 = 2147745792u;
                c.V0 = r.ReadU8(c.V0 - 16848u);
                if_end_31: ;
                // If the chosen flag byte is already set, the handler clears offset 86, sets the
                // step to 4 and goes straight to the tile tail without spawning anything.
                if (c.V0 == 0x0) {
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    r.WriteU16(c.S1 + 86u, (ushort)0);
                    r.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    goto switch_68314_L9;
                }
                // Spawns kind 38 into the record 188 bytes past this one. The child gets 1 at its
                // own offset 48 (236 = 188 + 48), and its halfwords at 2 and 6 are raised by 4 and
                // 16.
                c.A0 = 38;
                c.A1 = c.S1;
                c.A2 = c.S1 + 188u;
                c.RA = 2149293516u;
                Dispatcher.Call(c, m, 2149309840u);
                // A second kind-38 child goes 376 bytes past this record. It gets 2 at offset 424
                // (376 + 48) and is raised by 4 and 48 at offsets 378 and 382.
                c.A0 = 38;
                c.A1 = c.S1;
                c.A2 = c.S1 + 376u;
                c.V0 = 1;
                r.WriteU16(c.S1 + 236u, (ushort)c.V0);
                c.V0 = r.ReadU16(c.S1 + 190u);
                c.V1 = r.ReadU16(c.S1 + 194u);
                c.V0 = c.V0 + 4u;
                c.V1 = c.V1 + 16u;
                r.WriteU16(c.S1 + 190u, (ushort)c.V0);
                r.WriteU16(c.S1 + 194u, (ushort)c.V1);
                c.RA = 2149293564u;
                Dispatcher.Call(c, m, 2149309840u);
                c.V0 = 2;
                r.WriteU16(c.S1 + 424u, (ushort)c.V0);
                c.V0 = r.ReadU16(c.S1 + 378u);
                c.V1 = r.ReadU16(c.S1 + 382u);
                c.V0 = c.V0 + 4u;
                c.V1 = c.V1 + 48u;
                r.WriteU16(c.S1 + 378u, (ushort)c.V0);
                r.WriteU16(c.S1 + 382u, (ushort)c.V1);
                // The handler at switch_68314_L2 also runs right after the first handler. It fires
                // a burst only once the signed counter at offset 130 reaches 3.
                switch_68314_L2:
                c.V0 = (uint)(short)r.ReadU16(c.S1 + 130u);
                c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                if (c.V0 != 0x0) {
                    c.A0 = 1604;
                } else {
                    c.A0 = 1604;
                    c.V0 = 2147745792u;
                    // Calls the function whose address is stored at a fixed location, with 1604 in
                    // A0, then clears offset 130 so the next burst needs the count again.
                    c.V0 = r.ReadU32(c.V0 - 14372u);
                    c.S3 = 2148007936u;
                    c.S3 = c.S3 - 10152u;
                    c.S2 = 0;
                    c.RA = 2149293640u;
                    Dispatcher.Call(c, m, c.V0);
                    r.WriteU16(c.S1 + 130u, (ushort)0);
                    // Makes four passes, asking AllocEntity_cat for a slot between S3 and S3 +
                    // 6016. A null result skips the pass, but the index S2 still advances, so
                    // fewer than four children may appear.
                    c.A0 = c.S3;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A1 = c.S3 + 6016u;
                        c.RA = 2149293656u;
                        AllocEntity_cat(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0x0) {
                            c.A0 = 39;
                        } else {
                            c.A0 = 39;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149293680u;
                            Dispatcher.Call(c, m, 2149309840u);
                            c.V0 = r.ReadU16(c.S0 + 2u);
                            c.V1 = r.ReadU16(c.S0 + 6u);
                            // Each kind-39 child stores its pass index 0 to 3 at its offset 48,
                            // and its halfwords at 2 and 6 are raised by 8 and 32.
                            r.WriteU16(c.S0 + 48u, (ushort)c.S2);
                            c.V0 = c.V0 + 8u;
                            c.V1 = c.V1 + 32u;
                            r.WriteU16(c.S0 + 2u, (ushort)c.V0);
                            r.WriteU16(c.S0 + 6u, (ushort)c.V1);
                        }
                        c.S2 = c.S2 + 1u;
                        c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                        if (c.V0 == 0x0) break;
                        c.A0 = c.S3;
                    }
                    c.A0 = c.S3;
                    // Offset 86 goes up by one per burst but stops at 13. For example, 12 becomes
                    // 13, and 13 stays 13.
                    c.V0 = (uint)(short)r.ReadU16(c.S1 + 86u);
                    c.V1 = c.V0;
                    c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
                    if (c.V0 == 0x0) {
                        c.V0 = c.V1 + 1u;
                    } else {
                        c.V0 = c.V1 + 1u;
                        r.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    }
                }
                // A nonzero byte at offset 132 sets the step to that byte plus 1 and clears the
                // sub-step at 46. Value 1 gives step 2 and value 2 gives step 3. Value 3 would
                // give 4, but it is changed to 2 below.
                c.V0 = r.ReadU8(c.S1 + 132u);
                if (c.V0 == 0x0) {
                    goto switch_68314_L9;
                }
                c.V0 = r.ReadU8(c.S1 + 132u);
                c.V1 = r.ReadU8(c.S1 + 132u);
                r.WriteU16(c.S1 + 46u, (ushort)0);
                c.V0 = c.V0 + 1u;
                r.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    c.V0 = 2;
                    goto switch_68314_L9;
                }
                c.V0 = 2;
                r.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto switch_68314_L9;
                // The handlers at switch_68314_L3 and switch_68314_L4 set offset 86 to 14 or 15.
                // Each then tests bit 2 or bit 1 of offset 132, and a set bit moves the step to 4.
                switch_68314_L3:
                c.V0 = r.ReadU8(c.S1 + 132u);
                c.V1 = 14;
                r.WriteU16(c.S1 + 86u, (ushort)c.V1);
                c.V0 = c.V0 & 2u;
                goto if_end_43;
                switch_68314_L4:
                c.V0 = r.ReadU8(c.S1 + 132u);
                c.V1 = 15;
                r.WriteU16(c.S1 + 86u, (ushort)c.V1);
                c.V0 = c.V0 & 1u;
                if_end_43: ;
                if (c.V0 == 0x0) {
                    c.V0 = 4;
                    goto switch_68314_L9;
                }
                c.V0 = 4;
                r.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto switch_68314_L9;
                // The handler at switch_68314_L6 clears offset 86 and sets to 1 the flag byte
                // chosen by offset 48. Later runs of the first handler then take its shortcut to
                // step 4.
                switch_68314_L6:
                c.V0 = r.ReadU16(c.S1 + 48u);
                if (c.V0 != 0x0) {
                    r.WriteU16(c.S1 + 86u, (ushort)0);
                } else {
                    r.WriteU16(c.S1 + 86u, (ushort)0);
                    c.V0 = 1;
                    c.At = 2147745792u;
                    r.WriteU8(c.At - 16851u, (byte)c.V0);
                    goto switch_68314_L7;
                }
                c.V0 = 1;
                c.At = 2147745792u;
                r.WriteU8(c.At - 16848u, (byte)c.V0);
                // Stores a fixed code address at offset 40 and clears the step, sub-step and
                // halfwords 80 and 82. It also moves the halfword at offset 2 by 8.
                switch_68314_L7:
                c.V0 = 2149318656u;
                c.V0 = c.V0 + 17908u;
                r.WriteU32(c.S1 + 40u, c.V0);
                c.V0 = r.ReadU16(c.S1 + 2u);
                c.V1 = r.ReadU16(c.S1 + 48u);
                r.WriteU16(c.S1 + 44u, (ushort)0);
                r.WriteU16(c.S1 + 46u, (ushort)0);
                r.WriteU16(c.S1 + 80u, (ushort)0);
                r.WriteU16(c.S1 + 82u, (ushort)0);
                c.V0 = c.V0 + 8u;
                // Offset 48 becomes 4 when it was nonzero and stays 0 otherwise.
                if (c.V1 == 0x0) {
                    r.WriteU16(c.S1 + 2u, (ushort)c.V0);
                } else {
                    r.WriteU16(c.S1 + 2u, (ushort)c.V0);
                    c.V0 = 4;
                    r.WriteU16(c.S1 + 48u, (ushort)c.V0);
                    goto switch_68314_L9;
                }
                r.WriteU16(c.S1 + 48u, (ushort)0);
                goto switch_68314_L9;
                // The handler at switch_68314_L8 prints four tile-map values with
                // SoTN_main.FntPrint. Each value is taken 16 units further along offset 6, and S0
                // points at a block of halfwords and words at a fixed address.
                switch_68314_L8:
                c.S2 = 0;
                c.S0 = 2147942400u;
                c.S0 = c.S0 + 12430u;
                do {
                    Interrupts.Poll(c, m);
                    // The row is offset 6 + 16 × i + 2 + the halfword at S0 + 4. Its low 16 bits
                    // are sign-extended and shifted right by 4. For example, a sum of 50 gives row
                    // 3, which is then multiplied by the word at S0 + 22.
                    c.V0 = r.ReadU16(c.S1 + 6u);
                    c.V1 = c.S2 << 4;
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V1 = r.ReadU16(c.S0 + 4u);
                    c.V0 = c.V0 + 2u;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = r.ReadU32(c.S0 + 22u);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = 2149253120u;
                    c.A0 = c.A0 + 26528u;
                    c.V1 = r.ReadU16(c.S1 + 2u);
                    c.V0 = r.ReadU16(c.S0);
                    c.V1 = c.V1 + 8u;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    // The column comes from offset 2 + 8 + the halfword at S0 + 0, reduced the
                    // same way. The index is the column plus the row product × 16, and each
                    // halfword is two bytes.
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.A1 = c.V1 + c.V0;
                    c.V1 = 2147942400u;
                    c.V1 = r.ReadU32(c.V1 + 12420u);
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.A2 = r.ReadU16(c.V0);
                    c.S2 = c.S2 + 1u;
                    c.RA = 2149294100u;
                    SoTN_main.FntPrint(c, m);
                    c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                } while (c.V0 != 0x0);
                // A second print shows the signed value at offset 86.
                c.A1 = (uint)(short)r.ReadU16(c.S1 + 86u);
                c.A0 = 2149253120u;
                c.A0 = c.A0 + 26444u;
                c.RA = 2149294132u;
                SoTN_main.FntPrint(c, m);
                // Bit 128 of a halfword at a fixed address raises offset 86 by one only when
                // offset 48 is zero, and then sets bit 0 of offset 48. The step therefore happens
                // once per set period, and a clear bit resets the latch. While the latch is set,
                // the jump also skips the bit-32 check below.
                c.V0 = 2148073472u;
                c.V0 = r.ReadU16(c.V0 + 29848u);
                c.V0 = c.V0 & 128u;
                if (c.V0 != 0x0) {
                    c.V0 = r.ReadU16(c.S1 + 48u);
                    if (c.V0 != 0x0) {
                        goto switch_68314_L9;
                    }
                    c.V0 = r.ReadU16(c.S1 + 86u);
                    c.V1 = r.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 | 1u;
                    r.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    r.WriteU16(c.S1 + 48u, (ushort)c.V1);
                } else {
                    r.WriteU16(c.S1 + 48u, (ushort)0);
                }
                // Bit 32 lowers offset 86 in the same way, with offset 46 as its latch.
                c.V0 = 2148073472u;
                c.V0 = r.ReadU16(c.V0 + 29848u);
                c.V0 = c.V0 & 32u;
                if (c.V0 != 0x0) {
                    c.V0 = r.ReadU16(c.S1 + 46u);
                    if (c.V0 == 0x0) {
                        c.V0 = r.ReadU16(c.S1 + 86u);
                        c.V1 = r.ReadU16(c.S1 + 46u);
                        c.V0 = c.V0 - 1u;
                        c.V1 = c.V1 | 1u;
                        r.WriteU16(c.S1 + 86u, (ushort)c.V0);
                        r.WriteU16(c.S1 + 46u, (ushort)c.V1);
                    }
                } else {
                    r.WriteU16(c.S1 + 46u, (ushort)0);
                }
            }
            // Shared tail: a nonzero byte at offset 86 has 9 taken off and is masked to 8 bits to
            // pick a row of three halfwords. For example, 12 gives row 3 and a row start 18 bytes
            // past base + 5620. A value of 0 gives row 0.
            switch_68314_L9:
            c.V0 = r.ReadU8(c.S1 + 86u);
            if (c.V0 == 0x0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.V0 = c.V0 - 9u;
            }
            c.V0 = c.V0 & 255u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5620u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1;
            c.T0 = c.V1 + c.A0;
            c.A3 = 2149056512u;
            c.A3 = c.A3 + 5612u;
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 5604u;
            // Makes three passes. Each pass writes the row's next halfword into the tile map at an
            // index taken from the table at base + 5604, or from the one at base + 5612 when
            // offset 48 is nonzero.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = r.ReadU16(c.S1 + 48u);
                c.A1 = r.ReadU16(c.A2);
                if (c.V0 == 0x0) {
                    c.A2 = c.A2 + 2u;
                } else {
                    c.A2 = c.A2 + 2u;
                    c.A1 = r.ReadU16(c.A3);
                }
                c.A0 = r.ReadU16(c.T0);
                c.T0 = c.T0 + 2u;
                c.S2 = c.S2 + 1u;
                c.V1 = 2147942400u;
                // The tile map address is the word at a fixed location, plus the index × 2.
                c.V1 = r.ReadU32(c.V1 + 12420u);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.V1;
                r.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                if (c.V0 == 0x0) break;
                c.A3 = c.A3 + 2u;
            }
            c.A3 = c.A3 + 2u;
            // Restores the saved registers from the frame made at entry and pops its 48 bytes.
            c.RA = r.ReadU32(c.SP + 40u);
            c.S3 = r.ReadU32(c.SP + 36u);
            c.S2 = r.ReadU32(c.SP + 32u);
            c.S1 = r.ReadU32(c.SP + 28u);
            c.S0 = r.ReadU32(c.SP + 24u);
            c.SP = c.SP + 48u;
            return;
            // The handler at switch_68314_L10 initializes like the first handler and sets offset
            // 86 to offset 48 + 16. Nonzero offset 48 places the entity at 7 and 321, less two
            // fixed halfwords, and zero places it at 503 and 65.
            switch_68314_L10:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4572u;
            c.RA = 2149295072u;
            InitializeEntity_cat(c, m);
            c.V0 = r.ReadU16(c.S1 + 48u);
            c.V1 = r.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 + 16u;
            if (c.V1 == 0x0) {
                r.WriteU16(c.S1 + 86u, (ushort)c.V0);
            } else {
                r.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = r.ReadU16(c.V1 + 12430u);
                c.V0 = 7;
                c.V0 = c.V0 - c.V1;
                r.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = r.ReadU16(c.V1 + 12434u);
                c.V0 = 321;
                goto if_end_146;
            }
            c.V1 = 2147942400u;
            c.V1 = r.ReadU16(c.V1 + 12430u);
            c.V0 = 503;
            c.V0 = c.V0 - c.V1;
            r.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = r.ReadU16(c.V1 + 12434u);
            c.V0 = 65;
            if_end_146: ;
            c.V0 = c.V0 - c.V1;
            r.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.A1 = 0x0;
            c.A3 = 2149056512u;
            c.A3 = c.A3 + 5728u;
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 5752u;
            // Writes four halfwords from base + 5752 into the tile map. Their indices come from
            // base + 5728, eight bytes (four indices) per offset-48 value. For example, offset 48
            // = 1 reads indices at base + 5736.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = r.ReadU16(c.A2);
                c.V1 = c.A1 << 1;
                c.V0 = r.ReadU16(c.S1 + 48u);
                c.A1 = c.A1 + 1u;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V1 = c.V1 + c.V0;
                c.V0 = r.ReadU16(c.V1);
                c.V1 = 2147942400u;
                c.V1 = r.ReadU32(c.V1 + 12420u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                r.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                if (c.V0 == 0x0) break;
                c.A2 = c.A2 + 2u;
            }
            c.A2 = c.A2 + 2u;
            // After the tiles are written, DestroyEntity_cat removes the entity, so this handler
            // runs once.
            c.A0 = c.S1;
            c.RA = 2149295260u;
            DestroyEntity_cat(c, m);
            goto switch_68314_L18;
            // The handler at switch_68314_L12 advances the step only when the flag word at base +
            // 5760 is nonzero. Otherwise it waits.
            switch_68314_L12:
            c.V0 = 2149056512u;
            c.V0 = r.ReadU32(c.V0 + 5760u);
            if (c.V0 != 0x0) {
                goto switch_68314_L16;
            }
            goto switch_68314_L18;
            // The handler at switch_68314_L13 adds the word at offset 12 to the word at offset 4,
            // whose upper halfword is offset 6, and then adds 32768 to offset 12. That stored
            // value is the one the bounce check reads.
            switch_68314_L13:
            c.A2 = c.SP + 16u;
            c.A3 = 0x0;
            c.V0 = r.ReadU32(c.S1 + 4u);
            c.V1 = r.ReadU32(c.S1 + 12u);
            c.A0 = (uint)(short)r.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + c.V1;
            c.V1 = 32768u;
            r.WriteU32(c.S1 + 4u, c.V0);
            c.V0 = r.ReadU32(c.S1 + 12u);
            c.A1 = r.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 + c.V1;
            c.A1 = c.A1 + 32u;
            c.A1 = c.A1 << 16;
            r.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 2147745792u;
            // Calls the function whose address is stored at a fixed location. It passes the signed
            // halfword at offset 2 and offset 6 + 32, sign-extended, plus the frame address SP +
            // 16 in A2, and then reads a result word from there.
            c.V0 = r.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149295372u;
            Dispatcher.Call(c, m, c.V0);
            // On a nonzero result, offset 12 is negated and divided by 4, rounding toward zero:
            // adding 3 before an arithmetic shift right by 2 makes negatives round up. For
            // example, -5 becomes -1, where a plain shift would give -2.
            c.V0 = r.ReadU32(c.SP + 16u);
            if (c.V0 != 0x0) {
                c.V0 = r.ReadU32(c.S1 + 12u);
                c.V1 = r.ReadU16(c.S1 + 6u);
                c.A0 = r.ReadU16(c.SP + 40u);
                c.V0 = 0u - c.V0;
                c.V1 = c.V1 + c.A0;
                r.WriteU16(c.S1 + 6u, (ushort)c.V1);
                if ((int)c.V0 >= 0) {
                    r.WriteU32(c.S1 + 12u, c.V0);
                } else {
                    r.WriteU32(c.S1 + 12u, c.V0);
                    c.V0 = c.V0 + 3u;
                }
                c.A1 = 2149056512u;
                c.A1 = r.ReadU32(c.A1 + 5760u);
                c.V0 = (uint)((int)c.V0 >> 2);
                r.WriteU32(c.S1 + 12u, c.V0);
                // Bit 16 of the flag word at base + 5760 is set once. Setting it also calls the
                // function at a fixed address with A0 = 1, and later bounces skip that call.
                c.V0 = c.A1 & 16u;
                if (c.V0 != 0x0) {
                    c.V0 = c.A1 | 16u;
                } else {
                    c.V0 = c.A1 | 16u;
                    c.V1 = 2147745792u;
                    c.V1 = r.ReadU32(c.V1 - 14400u);
                    c.At = 2149056512u;
                    r.WriteU32(c.At + 5760u, c.V0);
                    c.A0 = 1;
                    c.RA = 2149295476u;
                    Dispatcher.Call(c, m, c.V1);
                }
                // Both spawns on a bounce take slots between S2 and S2 + 6016. A null slot skips
                // only that child's setup.
                c.S2 = 2148007936u;
                c.S2 = c.S2 - 10152u;
                c.A0 = c.S2;
                c.S3 = c.S2 + 6016u;
                c.A1 = c.S3;
                c.RA = 2149295500u;
                AllocEntity_cat(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0x0) {
                    c.A0 = 6;
                } else {
                    c.A0 = 6;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149295524u;
                    Dispatcher.Call(c, m, 2149309840u);
                    c.RA = 2149295532u;
                    // The kind-6 child lands at offset 2 - 8 + 2 × (Random_cat & 7), which is 8
                    // below to 6 above the parent's offset 2. Its offset 48 is 16 and its offset 6
                    // is raised by 32.
                    Random_cat(c, m);
                    c.V1 = 16;
                    c.V0 = c.V0 & 7u;
                    c.A0 = r.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 << 1;
                    r.WriteU16(c.S0 + 48u, (ushort)c.V1);
                    c.V1 = r.ReadU16(c.S0 + 6u);
                    c.A0 = c.A0 - 8u;
                    c.A0 = c.A0 + c.V0;
                    c.V1 = c.V1 + 32u;
                    r.WriteU16(c.S0 + 2u, (ushort)c.A0);
                    r.WriteU16(c.S0 + 6u, (ushort)c.V1);
                }
                c.A0 = c.S2;
                c.A1 = c.S3;
                c.RA = 2149295588u;
                AllocEntity_cat(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0x0) {
                    c.A0 = 42;
                } else {
                    c.A0 = 42;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149295612u;
                    Dispatcher.Call(c, m, 2149309840u);
                    c.V0 = r.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 + 32u;
                    r.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    // The kind-42 child moves 8 up at offset 2 when offset 48 is nonzero, or 8
                    // down when it is zero, and copies the parent's offset 48.
                    c.V0 = r.ReadU16(c.S1 + 48u);
                    if (c.V0 != 0x0) {
                        c.V0 = r.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 + 8u;
                    } else {
                        c.V0 = r.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 - 8u;
                    }
                    r.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = r.ReadU16(c.S1 + 48u);
                    r.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                // The step advances once the stored offset-12 value is no longer below -8191. For
                // example, -49152 keeps the handler running and -8000 moves on.
                c.V0 = r.ReadU32(c.S1 + 12u);
                c.V0 = (uint)((int)c.V0 < -8191 ? 1 : 0);
                if (c.V0 == 0x0) {
                    c.V0 = r.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    r.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
            }
            // Offset 132 is a one-shot latch. While it is clear and offset 12 exceeds 262144, it
            // is set and one more kind-42 child is spawned.
            c.V0 = r.ReadU8(c.S1 + 132u);
            if (c.V0 != 0x0) {
                c.V0 = 262144;
                goto switch_68314_L18;
            }
            c.V0 = 262144;
            c.V1 = r.ReadU32(c.S1 + 12u);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0x0) {
                c.V0 = 1;
                goto switch_68314_L18;
            }
            c.V0 = 1;
            r.WriteU8(c.S1 + 132u, (byte)c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149295776u;
            AllocEntity_cat(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0x0) {
                c.A0 = 42;
                goto switch_68314_L18;
            }
            c.A0 = 42;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149295800u;
            Dispatcher.Call(c, m, 2149309840u);
            c.V0 = r.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + 16u;
            r.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S1 + 48u);
            if (c.V0 != 0x0) {
                c.V0 = r.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 + 8u;
            } else {
                c.V0 = r.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 - 8u;
            }
            r.WriteU16(c.S0 + 2u, (ushort)c.V0);
            // This child is raised by 16 at offset 6, moved 8 by side like the bounce child, and
            // given the parent's offset 48 + 16.
            c.V0 = r.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 + 16u;
            r.WriteU16(c.S0 + 48u, (ushort)c.V0);
            goto switch_68314_L18;
            // The handlers at switch_68314_L14 and switch_68314_L15 write four tile values like
            // the handler at switch_68314_L10, from base + 5744 or base + 5752, and then advance
            // the step.
            switch_68314_L14:
            c.A1 = 0x0;
            c.A3 = 2149056512u;
            c.A3 = c.A3 + 5728u;
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 5744u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = r.ReadU16(c.A2);
                c.V1 = c.A1 << 1;
                c.V0 = r.ReadU16(c.S1 + 48u);
                c.A1 = c.A1 + 1u;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V1 = c.V1 + c.V0;
                c.V0 = r.ReadU16(c.V1);
                c.V1 = 2147942400u;
                c.V1 = r.ReadU32(c.V1 + 12420u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                r.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                if (c.V0 == 0x0) break;
                c.A2 = c.A2 + 2u;
            }
            c.A2 = c.A2 + 2u;
            goto switch_68314_L16;
            switch_68314_L15:
            c.A1 = 0x0;
            c.A3 = 2149056512u;
            c.A3 = c.A3 + 5728u;
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 5752u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = r.ReadU16(c.A2);
                c.V1 = c.A1 << 1;
                c.V0 = r.ReadU16(c.S1 + 48u);
                c.A1 = c.A1 + 1u;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V1 = c.V1 + c.V0;
                c.V0 = r.ReadU16(c.V1);
                c.V1 = 2147942400u;
                c.V1 = r.ReadU32(c.V1 + 12420u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                r.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                if (c.V0 == 0x0) break;
                c.A2 = c.A2 + 2u;
            }
            c.A2 = c.A2 + 2u;
            // Raises the step by one, so the next call runs the handler at the next table entry.
            switch_68314_L16:
            c.V0 = r.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            r.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto switch_68314_L18;
            // The handler at switch_68314_L17 lowers offset 6 by one on each call and leaves the
            // step as it is.
            switch_68314_L17:
            c.V0 = r.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 - 1u;
            r.WriteU16(c.S1 + 6u, (ushort)c.V0);
            // The exit shared by the handlers that jump here reloads the saved registers from its
            // frame offsets and raises the stack pointer.
            switch_68314_L18:
            c.RA = r.ReadU32(c.SP + 72u);
            c.S3 = r.ReadU32(c.SP + 68u);
            c.S2 = r.ReadU32(c.SP + 64u);
            c.S1 = r.ReadU32(c.SP + 60u);
            c.S0 = r.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
    }
}
