/*
 * Runs one frame of a door entity whose record starts at c.A0. The step halfword at offset 44
 * picks a handler through a jump table. The handler changes the door's state. A shared tail then
 * repositions and shades the door's linked panel records from the angle at offset 132, and writes
 * four halfwords into a tilemap. Bit 256 of the halfword at offset 48 mirrors the door: it flips
 * the position offset, the swing direction, the shading formulas and which panels start hidden.
 * InitDoor ends by setting the step to 4, most other handlers advance it by one, and SwingClosed
 * sets it back to 1. The entity pointer stays in c.S1 throughout, and the ten saved registers live
 * in a 64-byte stack frame that Restore reloads.
 */
#pragma warning disable CS0164
#pragma warning disable CS0219
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_rare {
        /// <summary>
        /// Takes the entity address in c.A0 and returns nothing useful in registers; every effect
        /// is a write through the PSMemory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RARE_EntityRedDoor(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException for any IMemory that is not a PSMemory, so
            // callers must pass one.
            PSMemory ps = (PSMemory)m;
            // Reserves 64 bytes: slots 24 to 60 hold the ten saved registers, and slot 16 is
            // scratch for the panel loop's angle flag.
            c.SP -= 64u;
            ps.WriteU32(c.SP + 28u, c.S1);
            // c.S1 keeps the entity base for the whole method; every field offset below is
            // relative to it.
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 60u, c.RA);
            ps.WriteU32(c.SP + 56u, c.FP);
            ps.WriteU32(c.SP + 52u, c.S7);
            ps.WriteU32(c.SP + 48u, c.S6);
            ps.WriteU32(c.SP + 44u, c.S5);
            ps.WriteU32(c.SP + 40u, c.S4);
            ps.WriteU32(c.SP + 36u, c.S3);
            ps.WriteU32(c.SP + 32u, c.S2);
            ps.WriteU32(c.SP + 24u, c.S0);
            // Only steps 0 to 5 go through the jump table; the values 6 and above skip every
            // handler and reach the tail with c.V1 still holding the step.
            c.V1 = ps.ReadU16(c.S1 + 44u);
            c.V0 = (c.V1 < 6u) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Table entry address is 2149187584 + 21184 + step * 4; for example, step 3 reads
                // the word 12 bytes past the table start.
                c.At = 2149187584u;
                c.At += c.V0;
                c.V0 = ps.ReadU32(c.At + 21184u);
                uint target = c.V0;
                // Known handler addresses are matched to local labels, split first on whether the
                // target is at most 2149226580.
                if (target <= 2149226580u) {
                    if (target == 2149225340u) goto InitDoor;
                    if (target == 2149226184u) goto WaitForPlayer;
                    if (target == 2149226580u) goto SwingOpen;
                } else {
                    if (target == 2149226756u) goto HoldPlayer;
                    if (target == 2149226832u) goto PushPlayer;
                    if (target == 2149226904u) goto SwingClosed;
                }
                // Any other table value is run through the dispatcher, and the method returns at
                // once, skipping both the shared tail and the Restore block.
                Dispatcher.Call(c, m, c.V0);
                return;
            // Setup: initializes the entity from the data at 2149056512 + 1888, sets halfword 84
            // to 7 and halfword 86 to 1, and clears halfword 20.
            InitDoor:
                c.A0 = 2149056512u;
                c.A0 += 1888u;
                c.RA = 2149225356u;
                InitializeEntity_rare(c, m);
                c.V0 = 7u;
                ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                ps.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU16(c.V0 + 13308u);
                c.V1 = ps.ReadU16(c.S1 + 48u);
                ps.WriteU16(c.S1 + 20u, (ushort)0);
                // Halfword 36 gets the global halfword at 2147942400 + 13308 minus 32; for
                // example, a global of 200 stores 168.
                c.V0 = c.V0 - 32u;
                ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
                // Field 6 is raised by 31 whatever the mirror bit; the panel setup below recovers
                // the first value as field 6 minus 31.
                c.V0 = ps.ReadU16(c.S1 + 6u);
                c.V1 = c.V1 & 256u;
                c.V0 = c.V0 + 31u;
                // Mirror bit clear gives an offset of +4, and set gives -4, kept as 0xFFFC in the
                // halfword at 134.
                if (c.V1 == 0) {
                    ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
                } else {
                    ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
                    c.V0 = 4294967292u;
                    goto StoreOffset;
                }
                c.V0 = 4u;
            StoreOffset:
                ps.WriteU16(c.S1 + 134u, (ushort)c.V0);
                // Field 2 is shifted by that offset; the tail subtracts field 134 again, so the
                // panels are placed from the unshifted position.
                c.V0 = ps.ReadU16(c.S1 + 2u);
                c.V1 = ps.ReadU16(c.S1 + 134u);
                c.A0 = 4u;
                c.V0 += c.V1;
                ps.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.V0 = 2147745792u;
                // Calls the function pointer stored at 2147745792 - 14408 with arguments 4 and 3;
                // its result becomes the index kept at offset 100.
                c.V0 = ps.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 2149225472u;
                Dispatcher.Call(c, m, c.V0);
                // Sign-extends the low 16 bits so that 0xFFFF compares equal to uint.MaxValue,
                // that is -1.
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                // A result of -1 is still stored. The routine at 2149228376 is then called with
                // the entity, and the method jumps to Restore, skipping the tail.
                if (c.V0 != c.V1) {
                    ps.WriteU32(c.S1 + 100u, c.V0);
                } else {
                    ps.WriteU32(c.S1 + 100u, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149225500u;
                    Dispatcher.Call(c, m, 2149228376u);
                    goto Restore;
                }
                // T0 walks an 8-byte-per-panel table at 2149056512 + 3788, and S2 counts panels
                // from 0.
                c.T0 = 2149056512u;
                c.T0 += 3788u;
                c.S2 = 0u;
                c.V1 = ps.ReadU32(c.S1 + 100u);
                c.A0 = ps.ReadU16(c.S1 + 6u);
                // S0 = 2148007936 + 28652 + index * 52, built as ((i * 2 + i) * 4 + i) * 4; for
                // example, index 2 gives 104 bytes past that base.
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.S0 = c.V0 + c.V1;
                // A3 is field 6 minus 31, the value before the +31 above; A2, set below, is field
                // 6 plus 31, so 62 above A3.
                c.A3 = c.A0 - 31u;
                c.V0 = ps.ReadU32(c.S1 + 52u);
                // Bit 8388608 is set in the word at offset 52 on both branches, before any panel
                // is touched.
                c.V1 = 8388608u;
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0) {
                    ps.WriteU32(c.S1 + 52u, c.V0);
                } else {
                    ps.WriteU32(c.S1 + 52u, c.V0);
                    c.A2 = c.A0 + 31u;
                    c.A1 = 127u;
                    c.A0 = c.T0 + 7u;
                    // Each pass fills one panel record. Bytes T0 to T0+7 go to bytes 12, 24, 36,
                    // 48, 13, 25, 37 and 49. Halfwords 10 and 22 take A3, and halfwords 34 and 46
                    // take A2. Bytes 4 to 6, 16 to 18, 28 to 30 and 40 to 42 all get 127.
                    while (true) {
                        Interrupts.Poll(c, m);
                        // A0 runs 7 bytes ahead of T0, so A0 - 6 through A0 read T0 + 1 through T0
                        // + 7; both pointers advance 8 bytes per panel.
                        c.V0 = ps.ReadU8(c.T0);
                        ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 6u);
                        ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 5u);
                        ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 4u);
                        ps.WriteU8(c.S0 + 48u, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 3u);
                        ps.WriteU8(c.S0 + 13u, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 2u);
                        ps.WriteU8(c.S0 + 25u, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 1u);
                        ps.WriteU8(c.S0 + 37u, (byte)c.V0);
                        c.V1 = ps.ReadU8(c.A0);
                        c.V0 = 31u;
                        // Fixed values: halfword 26 gets 31, halfword 14 gets 408, halfword 38
                        // gets the global at +13308 minus 32, and halfword 50 gets 6 below.
                        ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
                        c.V0 = 408u;
                        ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                        ps.WriteU8(c.S0 + 49u, (byte)c.V1);
                        c.V0 = 2147942400u;
                        c.V0 = ps.ReadU16(c.V0 + 13308u);
                        ps.WriteU16(c.S0 + 22u, (ushort)c.A3);
                        ps.WriteU16(c.S0 + 10u, (ushort)c.A3);
                        ps.WriteU16(c.S0 + 46u, (ushort)c.A2);
                        ps.WriteU16(c.S0 + 34u, (ushort)c.A2);
                        c.V0 -= 32u;
                        if (c.S2 != 0) {
                            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        } else {
                            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            ps.WriteU16(c.S0 + 22u, (ushort)c.A3);
                            ps.WriteU16(c.S0 + 10u, (ushort)c.A3);
                            ps.WriteU16(c.S0 + 46u, (ushort)c.A2);
                            ps.WriteU16(c.S0 + 34u, (ushort)c.A2);
                        }
                        c.V0 = 6u;
                        ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        c.V0 = 2u;
                        ps.WriteU8(c.S0 + 5u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 6u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 4u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 17u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 18u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 16u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 29u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 30u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 28u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 41u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 42u, (byte)c.A1);
                        // Which panel starts hidden with bit 8 of halfword 50 depends on the
                        // mirror bit: panel 2 when the bit is clear, panel 1 when it is set.
                        if (c.S2 != c.V0) {
                            ps.WriteU8(c.S0 + 40u, (byte)c.A1);
                        } else {
                            ps.WriteU8(c.S0 + 40u, (byte)c.A1);
                            c.V0 = ps.ReadU16(c.S1 + 48u);
                            c.V0 &= 256u;
                            if (c.V0 != 0) {
                                c.V0 = 1u;
                                // V0 is 1 here, so the check below compares S2 with 1; with S2
                                // equal to 2 it does nothing more.
                                goto CheckMiddlePanel;
                            }
                            c.V0 = 1u;
                            c.V0 = ps.ReadU16(c.S0 + 50u);
                            c.V0 |= 8u;
                            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                        c.V0 = 1u;
                    CheckMiddlePanel:
                        if (c.S2 != c.V0) {
                            c.A0 += 8u;
                        } else {
                            c.A0 += 8u;
                            c.V0 = ps.ReadU16(c.S1 + 48u);
                            c.V0 &= 256u;
                            if (c.V0 != 0) {
                                c.V0 = ps.ReadU16(c.S0 + 50u);
                                c.V0 |= 8u;
                                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            }
                        }
                        c.S2 += 1u;
                        // The first word of each panel record links to the next; a zero link ends
                        // the walk, as in every list loop in this method.
                        c.S0 = ps.ReadU32(c.S0);
                        if (c.S0 == 0) {
                            break;
                        }
                        c.T0 += 8u;
                    }
                    c.T0 += 8u;
                }
                // The routine at 2149225128 is called with the entity. A zero result leaves the
                // angle at 3072 with the first three panels hidden. Any other result sets angle
                // 4096 (mirror bit clear) or 2048 (set) and goes to step 4.
                c.A0 = c.S1;
                c.RA = 2149225932u;
                Dispatcher.Call(c, m, 2149225128u);
                if (c.V0 == 0) {
                    c.V0 = 3072u;
                } else {
                    c.V0 = 3072u;
                    // Exactly one call goes to the function at 2147745792 - 14248: with (1602, 96,
                    // -6) when the mirror bit is clear, or (1602, 96, 6) when it is set. The bit
                    // is reread between the two call sites, so the clear case jumps past the
                    // second one.
                    c.V0 = ps.ReadU16(c.S1 + 48u);
                    c.V0 &= 256u;
                    if (c.V0 != 0) {
                        c.A0 = 1602u;
                    } else {
                        c.A0 = 1602u;
                        c.A1 = 96u;
                        c.V0 = 2147745792u;
                        c.V0 = ps.ReadU32(c.V0 - 14248u);
                        c.A2 = 4294967290u;
                        c.RA = 2149225984u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 48u);
                        c.V1 = 4096u;
                        c.V0 &= 256u;
                        if (c.V0 == 0) {
                            ps.WriteU16(c.S1 + 132u, (ushort)c.V1);
                            goto InitDone;
                        }
                        ps.WriteU16(c.S1 + 132u, (ushort)c.V1);
                        c.A0 = 1602u;
                    }
                    c.A1 = 96u;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14248u);
                    c.A2 = 6u;
                    c.RA = 2149226032u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 2048u;
                    ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                // Step 4 is set directly. Field 86 is cleared, the global words at 2147942400 +
                // 13284 and + 12020 are zeroed, and + 12028 gets 24.
                InitDone:
                    c.V0 = 4u;
                    ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    c.V0 = 24u;
                    ps.WriteU16(c.S1 + 86u, (ushort)0);
                    c.At = 2147942400u;
                    ps.WriteU32(c.At + 13284u, 0u);
                    c.At = 2147942400u;
                    ps.WriteU32(c.At + 12020u, 0u);
                    c.At = 2147942400u;
                    ps.WriteU32(c.At + 12028u, c.V0);
                    goto Update;
                }
                // V0 still holds 3072 from the branch above, so that becomes the angle at 132.
                c.V1 = ps.ReadU32(c.S1 + 100u);
                ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0) {
                    c.S2 = 0u;
                    goto Update;
                }
                c.S2 = 0u;
                // Only the first three panels get bit 8 of halfword 50; the loop stops when S2
                // reaches 3 or the list ends, whichever comes first.
                c.V1 = 3u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 50u);
                    c.S2 += 1u;
                    c.V0 |= 8u;
                    if (c.S2 == c.V1) {
                        ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        goto Update;
                    }
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0);
                goto Update;
            // Waits while the global halfword at 2147942400 + 13292 equals the side returned by
            // GetSideToPlayer_rare.
            WaitForPlayer:
                c.S0 = 2147942400u;
                c.S0 = ps.ReadU16(c.S0 + 13292u);
                c.RA = 2149226200u;
                GetSideToPlayer_rare(c, m);
                if (c.S0 == c.V0) {
                    c.V0 = 25u;
                    goto Update;
                }
                c.V0 = 25u;
                // Next, the global halfword at + 13316 decides. A value of 1 goes on to Unlock. A
                // value of 25 goes on only if the word at 2147745792 - 13920 is nonzero. Any other
                // value keeps waiting.
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU16(c.V1 + 13316u);
                if (c.V1 != c.V0) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 13920u);
                    if (c.V0 != 0) {
                        c.V0 = 1u;
                        goto Unlock;
                    }
                    c.V0 = 1u;
                }
                if (c.V1 != c.V0) {
                    goto Update;
                }
            // Unlock also needs the 2149225128 check to return nonzero, then makes the same single
            // mirror-dependent call as setup, with 1602.
            Unlock:
                c.A0 = c.S1;
                c.RA = 2149226264u;
                Dispatcher.Call(c, m, 2149225128u);
                if (c.V0 == 0) {
                    goto Update;
                }
                c.V0 = ps.ReadU16(c.S1 + 48u);
                c.V0 &= 256u;
                if (c.V0 != 0) {
                    c.A0 = 1602u;
                } else {
                    c.A0 = 1602u;
                    c.A1 = 96u;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14248u);
                    c.A2 = 4294967290u;
                    c.RA = 2149226316u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 48u);
                    c.V0 &= 256u;
                    if (c.V0 == 0) {
                        c.A0 = 1602u;
                        goto ShowPanels;
                    }
                    c.A0 = 1602u;
                }
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14248u);
                c.A2 = 6u;
                c.RA = 2149226360u;
                Dispatcher.Call(c, m, c.V0);
            // Clears bit 8 (mask 65527) on panel 0 always, on panel 1 when the mirror bit is
            // clear, and on panel 2 when it is set; any other panel keeps its bit.
            ShowPanels:
                c.V0 = ps.ReadU32(c.S1 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V0 = 2148007936u;
                c.V0 += 28652u;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0) {
                    c.S2 = 0u;
                } else {
                    c.S2 = 0u;
                    c.A0 = 1u;
                    c.V1 = 2u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.S2 == c.A0) {
                            c.V0 = ps.ReadU16(c.S1 + 48u);
                            c.V0 &= 256u;
                            if (c.V0 == 0) {
                                c.V0 = ps.ReadU16(c.S0 + 50u);
                                c.V0 &= 65527u;
                                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == c.V1) {
                            c.V0 = ps.ReadU16(c.S1 + 48u);
                            c.V0 &= 256u;
                            if (c.V0 != 0) {
                                c.V0 = ps.ReadU16(c.S0 + 50u);
                                c.V0 &= 65527u;
                                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == 0) {
                            c.V0 = ps.ReadU16(c.S0 + 50u);
                            c.V0 &= 65527u;
                            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                        c.S0 = ps.ReadU32(c.S0);
                        if (c.S0 == 0) {
                            break;
                        }
                        c.S2 += 1u;
                    }
                    c.S2 += 1u;
                }
                // Then field 86 is cleared, + 12020 is set to 0, + 12028 is set to 2, and the step
                // advances by one.
                c.V0 = 2u;
                ps.WriteU16(c.S1 + 86u, (ushort)0);
                c.At = 2147942400u;
                ps.WriteU32(c.At + 12020u, 0u);
                c.At = 2147942400u;
                ps.WriteU32(c.At + 12028u, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 44u);
                c.V0 += 1u;
                goto NextStep;
            // Each frame writes 0 to + 12020 and 24 to + 12028, and moves the angle at 132 by 32
            // toward 4096 (bit clear) or 2048 (bit set). It clamps at the limit and advances the
            // step only once the limit is reached; from 3072 that takes 32 frames.
            SwingOpen:
                c.V0 = 24u;
                c.At = 2147942400u;
                ps.WriteU32(c.At + 12020u, 0u);
                c.At = 2147942400u;
                ps.WriteU32(c.At + 12028u, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 48u);
                c.V0 &= 256u;
                if (c.V0 == 0) {
                    c.V0 = ps.ReadU16(c.S1 + 132u);
                    c.V0 += 32u;
                    ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                    // The angle is compared as a signed 16-bit value, so anything stored above
                    // 32767 reads as negative.
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 4096) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 4096u;
                    } else {
                        c.V0 = 4096u;
                        ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                    }
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 132u);
                    c.V0 = 4096u;
                    if (c.V1 != c.V0) {
                        goto Update;
                    }
                    c.V0 = ps.ReadU16(c.S1 + 44u);
                    c.V0 += 1u;
                    goto NextStep;
                }
                c.V0 = ps.ReadU16(c.S1 + 132u);
                c.V0 -= 32u;
                ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 2049) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 2048u;
                } else {
                    c.V0 = 2048u;
                    ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                }
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 132u);
                c.V0 = 2048u;
                if (c.V1 != c.V0) {
                    goto Update;
                }
                c.V0 = ps.ReadU16(c.S1 + 44u);
                c.V0 += 1u;
                goto NextStep;
            // While the signed word at + 12028 is 4 or more, this goes straight to Restore,
            // skipping the tail. Otherwise it writes 8192 (bit set) or 32768 (bit clear) to +
            // 12020 and 3 to + 12028. It never changes the step.
            HoldPlayer:
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU32(c.V0 + 12028u);
                c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                if (c.V0 == 0) {
                    goto Restore;
                }
                c.V0 = ps.ReadU16(c.S1 + 48u);
                c.V0 &= 256u;
                if (c.V0 != 0) {
                    c.V0 = 8192u;
                } else {
                    c.V0 = 8192u;
                    c.V0 = 32768u;
                }
                c.At = 2147942400u;
                ps.WriteU32(c.At + 12020u, c.V0);
                c.V0 = 3u;
                c.At = 2147942400u;
                ps.WriteU32(c.At + 12028u, c.V0);
                goto Update;
            // Writes the opposite pair, 32768 when the bit is set and 8192 when clear, plus 4 to +
            // 12028. It advances the step only once the 2149225128 check returns zero.
            PushPlayer:
                c.V0 = ps.ReadU16(c.S1 + 48u);
                c.V0 &= 256u;
                if (c.V0 != 0) {
                    c.V0 = 32768u;
                } else {
                    c.V0 = 32768u;
                    c.V0 = 8192u;
                }
                c.At = 2147942400u;
                ps.WriteU32(c.At + 12020u, c.V0);
                c.V0 = 4u;
                c.At = 2147942400u;
                ps.WriteU32(c.At + 12028u, c.V0);
                c.A0 = c.S1;
                c.RA = 2149226884u;
                Dispatcher.Call(c, m, 2149225128u);
                if (c.V0 != 0) {
                    goto Update;
                }
                c.V0 = ps.ReadU16(c.S1 + 44u);
                c.V0 += 1u;
                goto NextStep;
            // Writes 0 to + 12020 and 4 to + 12028, then moves the angle back toward 3072 by 32
            // per frame from either side; for example, from 4096 that takes 32 frames.
            SwingClosed:
                c.V0 = 4u;
                c.At = 2147942400u;
                ps.WriteU32(c.At + 12020u, 0u);
                c.At = 2147942400u;
                ps.WriteU32(c.At + 12028u, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 48u);
                c.V0 &= 256u;
                if (c.V0 == 0) {
                    c.V0 = ps.ReadU16(c.S1 + 132u);
                    c.V0 -= 32u;
                    ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // 3072 is written only when the step lands on or crosses it; otherwise the
                    // value already stored stands.
                    c.V0 = ((int)c.V0 < 3073) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 3072u;
                        goto CheckClosed;
                    }
                    c.V0 = 3072u;
                } else {
                    c.V0 = ps.ReadU16(c.S1 + 132u);
                    c.V0 += 32u;
                    ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 3072) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 3072u;
                        goto CheckClosed;
                    }
                    c.V0 = 3072u;
                }
                ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
            // Once the angle is exactly 3072, every panel is hidden and one mirror-dependent call
            // is made with 1602's partner 1615. Field 86 is then set to 1, and V0 = 1 becomes the
            // new step.
            CheckClosed:
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 132u);
                c.V0 = 3072u;
                if (c.V1 != c.V0) {
                    goto Update;
                }
                c.V0 = ps.ReadU32(c.S1 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V0 = 2148007936u;
                c.V0 += 28652u;
                c.S0 = c.V1 + c.V0;
                if (c.S0 != 0) {
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU16(c.S0 + 50u);
                        c.V0 |= 8u;
                        ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        c.S0 = ps.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                c.V0 = ps.ReadU16(c.S1 + 48u);
                c.V0 &= 256u;
                if (c.V0 != 0) {
                    c.A0 = 1615u;
                } else {
                    c.A0 = 1615u;
                    c.A1 = 96u;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14248u);
                    c.A2 = 4294967290u;
                    c.RA = 2149227168u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 48u);
                    c.V0 &= 256u;
                    if (c.V0 == 0) {
                        c.A0 = 1615u;
                        goto ClosedDone;
                    }
                    c.A0 = 1615u;
                }
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14248u);
                c.A2 = 6u;
                c.RA = 2149227212u;
                Dispatcher.Call(c, m, c.V0);
            ClosedDone:
                c.V0 = 1u;
                ps.WriteU16(c.S1 + 86u, (ushort)c.V0);
            // Every handler that changes the step writes its new value here.
            NextStep:
                ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
            // The tail needs the current step in V1.
            Update:
                c.V1 = ps.ReadU16(c.S1 + 44u);
            }
            // Unless the step is 1, the functions at 2147745792 - 14304 (arguments 1, 32) and -
            // 14300 (arguments 1, 1) are called.
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.A0 = 1u;
            } else {
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14304u);
                c.A1 = 32u;
                c.RA = 2149227260u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14300u);
                c.A1 = 1u;
                c.RA = 2149227284u;
                Dispatcher.Call(c, m, c.V0);
            }
            // S4 is the unshifted position (field 2 minus field 134) nudged by one: minus 1 when
            // mirrored, plus 1 otherwise. For example, field 2 = 104 with offset 4 gives 100, so
            // S4 = 101.
            c.A0 = ps.ReadU16(c.S1 + 2u);
            c.V1 = ps.ReadU16(c.S1 + 134u);
            c.V0 = ps.ReadU16(c.S1 + 48u);
            c.V0 &= 256u;
            if (c.V0 == 0) {
                c.A0 -= c.V1;
            } else {
                c.A0 -= c.V1;
                c.S4 = c.A0 - 1u;
                goto ComputePanels;
            }
            c.S4 = c.A0 + 1u;
        ComputePanels:
            c.V0 = ps.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V0 = 2148007936u;
            c.V0 += 28652u;
            c.S0 = c.V1 + c.V0;
            // S3 is the signed angle. The flag for S3 < 3585 is parked at stack slot 16.
            c.V1 = ps.ReadU16(c.S1 + 132u);
            if (c.S0 == 0) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = ((int)c.S3 < 3585) ? 1u : 0u;
                ps.WriteU32(c.SP + 16u, c.T1);
                // FP = (angle & 1023) >> 4, so it falls in 0 to 63 and feeds the shading. For
                // example, angle 3584 gives 512 >> 4 = 32, so S6 = 32 and S5 = 95.
                c.V0 = c.V1 & 1023u;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 63u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 50u);
                    c.V0 &= 8u;
                    // Only panels without bit 8 in halfword 50 are repositioned; hidden ones go
                    // straight to NextPanel.
                    if (c.V0 == 0) {
                        c.V0 = ps.ReadU16(c.S1 + 48u);
                        c.V0 &= 256u;
                        if (c.V0 == 0) {
                            // Mirror bit clear. Panel 0 is computed from rcos and rsin of the
                            // angle, and its result S7 is reused by the later panels, so panel 0
                            // must be visible and first for them to get a fresh S7.
                            if (c.S2 != 0) {
                                c.V0 = 4096u;
                            } else {
                                c.V0 = 4096u;
                                c.A0 = c.S3;
                                c.RA = 2149227464u;
                                SoTN_main.rcos(c, m);
                                // S7 = S4 + (rcos >> 8) * 2; if rcos returns 4096, this is S4 +
                                // 32.
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 <<= 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                ps.WriteU16(c.S0 + 32u, (ushort)c.S7);
                                ps.WriteU16(c.S0 + 8u, (ushort)c.S7);
                                c.RA = 2149227496u;
                                SoTN_main.rsin(c, m);
                                // The skew ((rsin >> 4) * 3) >> 7 is subtracted from halfword 8;
                                // an rsin of 4096 gives 256 * 3 = 768, then 6.
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 += c.V0;
                                c.V0 = ps.ReadU16(c.S0 + 8u);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 -= c.V1;
                                ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                // From angle 3969 upward, halfwords 44 and 20 become halfword 8
                                // plus 1 instead.
                                c.V0 = ((int)c.S3 < 3969) ? 1u : 0u;
                                if (c.V0 == 0) {
                                    c.V0 = ps.ReadU16(c.S0 + 8u);
                                    c.V0 += 1u;
                                    ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                    ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                }
                                c.T1 = ps.ReadU32(c.SP + 16u);
                                // Angles below 3585 write 177 and 183 to bytes 12, 36 and 24, 48;
                                // others write 178 and 182.
                                if (c.T1 != 0) {
                                    c.V0 = 178u;
                                } else {
                                    c.V0 = 178u;
                                    ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                                    ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                                    c.V0 = 182u;
                                    goto StoreBottomUv;
                                }
                                c.V0 = 177u;
                                ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                                ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 183u;
                            StoreBottomUv:
                                ps.WriteU8(c.S0 + 48u, (byte)c.V0);
                                ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                                c.V0 = 4096u;
                                // At exactly 4096, bytes 16 to 18 and 40 to 42 get 63; at any
                                // other angle they get 127 minus FP via ShadeFaded.
                                if (c.S3 != c.V0) {
                                    c.V0 = 127u;
                                    goto ShadeFaded;
                                }
                                c.V0 = 127u;
                                c.V0 = 63u;
                                goto ShadeRight;
                            }
                            // Later panels with the bit clear span from S4 to panel 0's S7. At
                            // 4096 their bytes 4 to 6 and 28 to 30 get 63 via ShadeLeft; otherwise
                            // they take FP.
                            ps.WriteU16(c.S0 + 32u, (ushort)c.S4);
                            ps.WriteU16(c.S0 + 8u, (ushort)c.S4);
                            ps.WriteU16(c.S0 + 44u, (ushort)c.S7);
                            if (c.S3 != c.V0) {
                                ps.WriteU16(c.S0 + 20u, (ushort)c.S7);
                            } else {
                                ps.WriteU16(c.S0 + 20u, (ushort)c.S7);
                                c.V0 = 63u;
                                goto ShadeLeft;
                            }
                            ps.WriteU8(c.S0 + 5u, (byte)c.S6);
                            ps.WriteU8(c.S0 + 6u, (byte)c.S6);
                            ps.WriteU8(c.S0 + 4u, (byte)c.S6);
                            ps.WriteU8(c.S0 + 29u, (byte)c.S6);
                            ps.WriteU8(c.S0 + 30u, (byte)c.S6);
                            ps.WriteU8(c.S0 + 28u, (byte)c.S6);
                            goto NextPanel;
                        }
                        // Mirror bit set: later panels run from S7 - 1 to S4 through
                        // FollowingPanel.
                        if (c.S2 != 0) {
                            c.V0 = c.S7 - 1u;
                            goto FollowingPanel;
                        }
                        // Mirrored panel 0: S7 from rcos goes to halfwords 44 and 20, and the rsin
                        // skew is added to halfword 20, not subtracted, to give halfwords 8 and
                        // 32.
                        c.V0 = c.S7 - 1u;
                        c.A0 = c.S3;
                        c.RA = 2149227708u;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 <<= 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        ps.WriteU16(c.S0 + 44u, (ushort)c.S7);
                        ps.WriteU16(c.S0 + 20u, (ushort)c.S7);
                        c.RA = 2149227740u;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V0 = ps.ReadU16(c.S0 + 20u);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 += c.V1;
                        ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        // Below angle 2176, halfwords 8 and 32 become halfword 20 minus 1 instead.
                        c.V0 = ((int)c.S3 < 2176) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
                        } else {
                            c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
                            c.V0 = ps.ReadU16(c.S0 + 20u);
                            c.V0 -= 1u;
                            ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                            ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
                        }
                        // Angles below 2560 write 178 and 182, and angles above 2560 write 177 and
                        // 183. At exactly 2560 neither write runs, so those bytes keep their
                        // earlier values.
                        if (c.V0 == 0) {
                            c.V0 = 178u;
                        } else {
                            c.V0 = 178u;
                            ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                            ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = 182u;
                            ps.WriteU8(c.S0 + 48u, (byte)c.V0);
                            ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                        }
                        c.V0 = ((int)c.S3 < 2561) ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = 2048u;
                        } else {
                            c.V0 = 2048u;
                            c.V0 = 177u;
                            ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                            ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = 183u;
                            ps.WriteU8(c.S0 + 48u, (byte)c.V0);
                            ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = 2048u;
                        }
                        // At 2048, ShadeLeft writes 127; otherwise ShadeBase writes FP + 63.
                        if (c.S3 != c.V0) {
                            c.V0 = 127u;
                            goto ShadeBase;
                        }
                        c.V0 = 127u;
                    ShadeLeft:
                        ps.WriteU8(c.S0 + 5u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 6u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 4u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 29u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 30u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 28u, (byte)c.V0);
                        goto NextPanel;
                    ShadeBase:
                        ps.WriteU8(c.S0 + 5u, (byte)c.S5);
                        ps.WriteU8(c.S0 + 6u, (byte)c.S5);
                        ps.WriteU8(c.S0 + 4u, (byte)c.S5);
                        ps.WriteU8(c.S0 + 29u, (byte)c.S5);
                        ps.WriteU8(c.S0 + 30u, (byte)c.S5);
                        ps.WriteU8(c.S0 + 28u, (byte)c.S5);
                        goto NextPanel;
                    FollowingPanel:
                        ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = 2048u;
                        ps.WriteU16(c.S0 + 44u, (ushort)c.S4);
                        // At 2048 the bytes 16 to 18 and 40 to 42 get 63; otherwise they get 63
                        // minus FP via ShadeFaded.
                        if (c.S3 != c.V0) {
                            ps.WriteU16(c.S0 + 20u, (ushort)c.S4);
                        } else {
                            ps.WriteU16(c.S0 + 20u, (ushort)c.S4);
                            c.V0 = 63u;
                            goto ShadeRight;
                        }
                        c.V0 = 63u;
                    // Subtracts FP from the 127 or 63 in V0; for example, FP 32 gives 95 or 31.
                    ShadeFaded:
                        c.V0 -= c.FP;
                    ShadeRight:
                        ps.WriteU8(c.S0 + 17u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 18u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 16u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 41u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 42u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 40u, (byte)c.V0);
                    }
                // S2 counts panels so that only the first visible-or-not record at position 0
                // takes the rcos and rsin path.
                NextPanel:
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.S0 == 0) {
                        break;
                    }
                    c.S2 += 1u;
                }
                c.S2 += 1u;
            }
            // Field 86 picks which half of a 16-byte tile row is written: nonzero uses bytes 0 to
            // 7, and zero uses bytes 8 to 15. The row is chosen by the low byte of field 48 times
            // 16.
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 86u);
            c.A0 = ps.ReadU8(c.S1 + 48u);
            if (c.V0 == 0) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                // A3 is a global block at 2147942400 + 12430. Its halfwords 0 and 4 offset x and
                // y, and its word at 22 multiplies the row. A1 steps the y offset through -24, -8,
                // 8 and 24.
                c.A3 = 2147942400u;
                c.A3 += 12430u;
                c.V1 = 2149056512u;
                c.V1 += 2184u;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 4294967272u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Row = (field 6 + A1 + halfword at A3 + 4), taken as signed 16 bits, >> 4.
                    // For example, 144 - 24 + 0 = 120 gives row 7, and the four passes give rows 7
                    // to 10.
                    c.V0 = ps.ReadU16(c.S1 + 6u);
                    c.V1 = ps.ReadU16(c.A3 + 4u);
                    c.V0 += c.A1;
                    c.V0 += c.V1;
                    c.V0 <<= 16;
                    c.V1 = ps.ReadU32(c.A3 + 22u);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    // The 64-bit product is split into LO and HI, and only LO is used.
                    long product = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = ps.ReadU16(c.A2);
                    c.A2 += 2u;
                    c.S2 += 1u;
                    // Column = (field 2 + halfword at A3) >> 4. The tile goes to base + (LO * 16 +
                    // column) * 2, with the base read from the word at 2147942400 + 12420.
                    c.S4 = ps.ReadU16(c.S1 + 2u);
                    c.V1 = ps.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 <<= 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 <<= 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 2147942400u;
                    c.V1 = ps.ReadU32(c.V1 + 12420u);
                    c.V0 <<= 1;
                    c.V0 += c.V1;
                    ps.WriteU16(c.V0, (ushort)c.A0);
                    // Exactly four halfwords are written per frame, one per row.
                    c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A1 += 16u;
                }
                c.A1 += 16u;
                goto Restore;
            }
            // Same four-row loop with field 86 zero, reading each tile value 8 bytes further into
            // the row.
            c.A3 = 2147942400u;
            c.A3 += 12430u;
            c.V1 = 2149056512u;
            c.V1 += 2184u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 4294967272u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.S1 + 6u);
                c.V1 = ps.ReadU16(c.A3 + 4u);
                c.V0 += c.A1;
                c.V0 += c.V1;
                c.V0 <<= 16;
                c.V1 = ps.ReadU32(c.A3 + 22u);
                c.V0 = (uint)((int)c.V0 >> 20);
                long product = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = ps.ReadU16(c.A2 + 8u);
                c.A2 += 2u;
                c.S2 += 1u;
                c.S4 = ps.ReadU16(c.S1 + 2u);
                c.V1 = ps.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 <<= 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 <<= 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU32(c.V1 + 12420u);
                c.V0 <<= 1;
                c.V0 += c.V1;
                ps.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A1 += 16u;
            }
            c.A1 += 16u;
        // Every path except the unknown-handler return ends here, reloading the saved registers
        // and releasing the 64-byte frame.
        Restore:
            c.RA = ps.ReadU32(c.SP + 60u);
            c.FP = ps.ReadU32(c.SP + 56u);
            c.S7 = ps.ReadU32(c.SP + 52u);
            c.S6 = ps.ReadU32(c.SP + 48u);
            c.S5 = ps.ReadU32(c.SP + 44u);
            c.S4 = ps.ReadU32(c.SP + 40u);
            c.S3 = ps.ReadU32(c.SP + 36u);
            c.S2 = ps.ReadU32(c.SP + 32u);
            c.S1 = ps.ReadU32(c.SP + 28u);
            c.S0 = ps.ReadU32(c.SP + 24u);
            c.SP += 64u;
        }
    }
}
