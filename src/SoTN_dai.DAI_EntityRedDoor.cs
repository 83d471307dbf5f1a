/*
 * Updates one entity per call, with every register held in the CpuContext and all data in
 * PSMemory. The entity record passed in A0 is kept in S1, and its 16-bit step at offset 44 picks
 * one of six handlers through an address table. The handlers change the step, move a 16-bit angle
 * at offset 132, set or clear bit 8 in a chain of 52-byte records, and write two shared words at
 * 2147942400+12020 and +12028. Handlers that reach the common tail then reposition the record
 * chain from the entity's X and that angle using rcos and rsin, and copy four 16-bit values from a
 * per-entity table row into a grid. Bit 256 of the 16-bit word at offset 48 mirrors most of the
 * choices: the sign of offsets, which record is flagged, and which way the angle moves.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;

public static partial class SoTN_dai {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DAI_EntityRedDoor(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        // Reserves 64 bytes. Slots 24 to 60 keep the callee-saved registers and slot 16 is a
        // local.
        c.SP = c.SP - 64u;
        ps.WriteU32(c.SP + 28u, c.S1);
        // S1 keeps the entity address for the whole call, because A0 is reused as an argument for
        // every call below.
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
        // The 16-bit step at offset 44 decides the path. Values 0 to 5 go through the handler
        // table, and 6 or more skip straight to the common tail with V1 holding the step.
        c.V1 = ps.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // The table entry for step n is the word at 2149318656 + 4n - 32; for example, step 2
            // reads 2149318656 - 24. Its value is compared against six handler addresses rather
            // than jumped to directly.
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 32u);
            var sw = c.V0;
            if (sw <= 2149354652u) {
                if (sw == 2149353412u) {
                    goto L_21B4;
                }
                if (sw == 2149354256u) {
                    goto L_21F4;
                }
                if (sw == 2149354652u) {
                    goto L_2288;
                }
            } else {
                if (sw == 2149354828u) {
                    goto L_22CC;
                }
                if (sw == 2149354904u) {
                    goto L_22F0;
                }
                if (sw == 2149354976u) {
                    goto L_2320;
                }
            }
            // An entry that matches none of the six addresses is called through the dispatcher.
            // The method then returns at once, so neither the common tail nor the epilogue at
            // L_229C runs on this path.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Handler L_21B4 runs InitializeEntity_dai with a data pointer, allocates the record
            // chain and chooses the starting angle according to whether EntityIsNearPlayer_dai
            // reports the player near.
            L_21B4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2444u;
            c.RA = 2149353428u;
            InitializeEntity_dai(c, m);
            // Offsets 84 and 86 are set to 7 and 1. Offset 86 stays nonzero until a later handler
            // clears it, and the grid write in the tail uses it to choose which half of the table
            // row to copy.
            c.V0 = 7u;
            ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            ps.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 2147942400u;
            // Offset 36 gets the shared 16-bit value at 2147942400+13308 less 32, and offset 20 is
            // cleared.
            c.V0 = ps.ReadU16(c.V0 + 13308u);
            c.V1 = ps.ReadU16(c.S1 + 48u);
            ps.WriteU16(c.S1 + 20u, (ushort)0);
            c.V0 = c.V0 - 32u;
            ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 6u);
            c.V1 = c.V1 & 256u;
            // Y at offset 6 moves by 31. The chain set-up below uses Y-31 and Y+31 as its two
            // edges, so the records span from the original Y to 62 past it.
            c.V0 = c.V0 + 31u;
            if (c.V1 == 0u) {
                ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
                // Offset 134 becomes -4 (stored as 0xFFFC) when bit 256 of offset 48 is set and 4
                // otherwise, and it is added to X at offset 2 at once. The tail subtracts it
                // again, so the chain is placed from the unshifted X.
                c.V0 = 4294967292u;
                goto L_220C;
            }
            c.V0 = 4u;
            L_220C:
            ps.WriteU16(c.S1 + 134u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 2u);
            c.V1 = ps.ReadU16(c.S1 + 134u);
            c.A0 = 4u;
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = 2147745792u;
            // The function pointer at 2147745792-14408 is called with 4 and 3. Its result,
            // sign-extended from 16 bits, is the chain index saved at offset 100.
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149353544u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            // Shifting left and then arithmetic right by 16 sign-extends the low half, so 0xFFFF
            // becomes -1.
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            // A result of -1 is still stored. The entity is then passed to the routine at
            // 2149356448, and the method goes straight to the epilogue, skipping the tail.
            if (c.V0 != c.V1) {
                ps.WriteU32(c.S1 + 100u, c.V0);
            } else {
                ps.WriteU32(c.S1 + 100u, c.V0);
                c.A0 = c.S1;
                c.RA = 2149353572u;
                Dispatcher.Call(c, m, 2149356448u);
                goto L_229C;
            }
            c.T0 = 2149056512u;
            c.T0 = c.T0 + 5212u;
            c.S2 = 0u;
            c.V1 = ps.ReadU32(c.S1 + 100u);
            c.A0 = ps.ReadU16(c.S1 + 6u);
            // The shifts and adds give index*52: 2v+v=3v, times 4 is 12v, plus v is 13v, times 4
            // is 52v. For example, index 3 lands 156 bytes past 2148007936+28652. The same formula
            // recurs in every later walk of the chain.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.A3 = c.A0 - 31u;
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            // Bit 8388608 is set in the 32-bit flags at offset 52 before the chain is filled.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u) {
                ps.WriteU32(c.S1 + 52u, c.V0);
            } else {
                ps.WriteU32(c.S1 + 52u, c.V0);
                c.A2 = c.A0 + 31u;
                c.A1 = 127u;
                // T0 walks a source table at 2149056512+5212 with one 8-byte row per record. A0
                // runs 7 bytes ahead, so A0-6 through A0 reach bytes 1 to 7 of the same row, and
                // both pointers advance by 8 per record.
                c.A0 = c.T0 + 7u;
                // Each record is filled from its own row, then the word at offset 0 of the record
                // is followed to the next one. A zero link ends the loop, and S2 counts the
                // records.
                do {
                    Interrupts.Poll(c, m);
                    // Row bytes 0 to 3 go to record offsets 12, 24, 36 and 48, and bytes 4 to 7 go
                    // to the byte after each of those: 13, 25, 37 and 49.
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
                    // Offset 26 gets the fixed value 31 and offset 14 gets 408. The 16-bit slots
                    // 10 and 22 take Y-31 and slots 34 and 46 take Y+31, so every record gets the
                    // same vertical extent.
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
                    c.V0 = c.V0 - 32u;
                    // Both branches store the same values, so the record count in S2 does not
                    // change what is written here. Offset 38 gets the shared value at
                    // 2147942400+13308 less 32, the same as the entity's offset 36.
                    if (c.S2 != 0u) {
                        ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    } else {
                        ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 22u, (ushort)c.A3);
                        ps.WriteU16(c.S0 + 10u, (ushort)c.A3);
                        ps.WriteU16(c.S0 + 46u, (ushort)c.A2);
                        ps.WriteU16(c.S0 + 34u, (ushort)c.A2);
                    }
                    // Offset 50 is reset to 6, which clears bit 8. The twelve bytes at 4-6, 16-18,
                    // 28-30 and 40-42 are all set to 127.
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
                    // One record is flagged with bit 8 at offset 50: the third record (S2 = 2)
                    // when bit 256 of offset 48 is clear, and the second (S2 = 1) when it is set.
                    // The angle update in the tail skips flagged records.
                    if (c.S2 != c.V0) {
                        ps.WriteU8(c.S0 + 40u, (byte)c.A1);
                    } else {
                        ps.WriteU8(c.S0 + 40u, (byte)c.A1);
                        c.V0 = ps.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u) {
                            c.V0 = 1u;
                            goto L_241C;
                        }
                        c.V0 = 1u;
                        c.V0 = ps.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 | 8u;
                        ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.V0 = 1u;
                    // V0 is 1 on both routes in, so this test matches only the second record.
                    L_241C:
                    if (c.S2 != c.V0) {
                        c.A0 = c.A0 + 8u;
                    } else {
                        c.A0 = c.A0 + 8u;
                        c.V0 = ps.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u) {
                            c.V0 = ps.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 | 8u;
                            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    c.S2 = c.S2 + 1u;
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.S0 == 0u) {
                        break;
                    }
                    c.T0 = c.T0 + 8u;
                } while (true);
                c.T0 = c.T0 + 8u;
            }
            c.A0 = c.S1;
            c.RA = 2149354004u;
            // If the player is not near, the angle becomes 3072 and the first three records are
            // flagged. If the player is near, the function pointer at 2147745792-14248 is called
            // with 1602 and 96, and the angle becomes 4096 or 2048.
            EntityIsNearPlayer_dai(c, m);
            if (c.V0 == 0u) {
                c.V0 = 3072u;
            } else {
                c.V0 = 3072u;
                c.V0 = ps.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                // With bit 256 clear the call gets -6 and the angle is set to 4096; with it set
                // the call gets 6 and the angle is set to 2048. The flag is read again after the
                // first call, so if that call sets the bit, both calls run and 2048 is what
                // remains.
                if (c.V0 != 0u) {
                    c.A0 = 1602u;
                } else {
                    c.A0 = 1602u;
                    c.A1 = 96u;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14248u);
                    c.A2 = 4294967290u;
                    c.RA = 2149354056u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 48u);
                    c.V1 = 4096u;
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u) {
                        ps.WriteU16(c.S1 + 132u, (ushort)c.V1);
                        goto L_21E4;
                    }
                    ps.WriteU16(c.S1 + 132u, (ushort)c.V1);
                    c.A0 = 1602u;
                }
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14248u);
                c.A2 = 6u;
                c.RA = 2149354104u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2048u;
                ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                L_21E4:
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
                goto L_3048;
            }
            // The not-near case does not write the step. V0 still holds 3072, which becomes the
            // angle.
            c.V1 = ps.ReadU32(c.S1 + 100u);
            ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0u) {
                c.S2 = 0u;
                goto L_3048;
            }
            c.S2 = 0u;
            c.V1 = 3u;
            // Sets bit 8 in at most the first three records. The loop leaves when the count
            // reaches 3 or the chain ends.
            do {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.S0 + 50u);
                c.S2 = c.S2 + 1u;
                c.V0 = c.V0 | 8u;
                if (c.S2 == c.V1) {
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    goto L_3048;
                }
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.S0 = ps.ReadU32(c.S0);
            } while (c.S0 != 0u);
            goto L_3048;
            // Handler L_21F4 compares the shared 16-bit value at 2147942400+13292 with
            // GetSideToPlayer_dai's result, and when they are equal it goes straight to the tail.
            L_21F4:
            c.S0 = 2147942400u;
            c.S0 = ps.ReadU16(c.S0 + 13292u);
            c.RA = 2149354272u;
            GetSideToPlayer_dai(c, m);
            if (c.S0 == c.V0) {
                c.V0 = 25u;
                goto L_3048;
            }
            c.V0 = 25u;
            // Otherwise it continues only when the 16-bit value at 2147942400+13316 is 1, or is 25
            // while the word at 2147745792-13920 is nonzero. Any other value goes to the tail.
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU16(c.V1 + 13316u);
            if (c.V1 != c.V0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 13920u);
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    goto L_2244;
                }
                c.V0 = 1u;
            }
            if (c.V1 != c.V0) {
                goto L_3048;
            }
            L_2244:
            c.A0 = c.S1;
            c.RA = 2149354336u;
            // EntityIsNearPlayer_dai must also return nonzero. Then the same pair of calls as in
            // L_21B4 is made with 1602 and 96, passing -6 when bit 256 is clear and 6 when it is
            // set.
            EntityIsNearPlayer_dai(c, m);
            if (c.V0 == 0u) {
                goto L_3048;
            }
            c.V0 = ps.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.A0 = 1602u;
            } else {
                c.A0 = 1602u;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14248u);
                c.A2 = 4294967290u;
                c.RA = 2149354388u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u) {
                    c.A0 = 1602u;
                    goto L_22A8;
                }
                c.A0 = 1602u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14248u);
            c.A2 = 6u;
            c.RA = 2149354432u;
            Dispatcher.Call(c, m, c.V0);
            L_22A8:
            c.V0 = ps.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0u) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                c.A0 = 1u;
                c.V1 = 2u;
                // Clears bit 8 (mask 65527) at offset 50 on the first record always, on the second
                // when bit 256 is clear, and on the third when it is set. Records after the third
                // keep their current flag.
                do {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0) {
                        c.V0 = ps.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u) {
                            c.V0 = ps.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 & 65527u;
                            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1) {
                        c.V0 = ps.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u) {
                            c.V0 = ps.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 & 65527u;
                            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0u) {
                        c.V0 = ps.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 & 65527u;
                        ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.S0 == 0u) {
                        break;
                    }
                    c.S2 = c.S2 + 1u;
                } while (true);
                c.S2 = c.S2 + 1u;
            }
            c.V0 = 2u;
            // Clearing offset 86 makes the tail copy the second half of the table row. This
            // handler also stores 0 and 2 in the shared words at +12020 and +12028 and advances
            // the step by one.
            ps.WriteU16(c.S1 + 86u, (ushort)0);
            c.At = 2147942400u;
            ps.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            ps.WriteU32(c.At + 12028u, c.V0);
            c.V0 = ps.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_302C;
            // Handler L_2288 stores 0 and 24 in the shared words and moves the angle 32 units per
            // frame toward 4096 (bit 256 clear) or 2048 (set). The step advances only on the frame
            // the angle equals the target. For example, from 3072 it takes 32 frames to reach
            // 4096.
            L_2288:
            c.V0 = 24u;
            c.At = 2147942400u;
            ps.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            ps.WriteU32(c.At + 12028u, c.V0);
            c.V0 = ps.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 + 32u;
                ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Any signed result of 4096 or more is written back as 4096, so an overshoot is
                // never left stored.
                c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 4096u;
                } else {
                    c.V0 = 4096u;
                    ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                }
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 132u);
                c.V0 = 4096u;
                if (c.V1 != c.V0) {
                    goto L_3048;
                }
                c.V0 = ps.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                goto L_302C;
            }
            c.V0 = ps.ReadU16(c.S1 + 132u);
            c.V0 = c.V0 - 32u;
            ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Any signed result of 2048 or less is replaced by 2048.
            c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 2048u;
            } else {
                c.V0 = 2048u;
                ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
            }
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 132u);
            c.V0 = 2048u;
            if (c.V1 != c.V0) {
                goto L_3048;
            }
            c.V0 = ps.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_302C;
            // Handler L_22CC goes straight to the epilogue, skipping the tail, when the signed
            // word at 2147942400+12028 is 4 or more. Otherwise it stores 8192 (bit 256 set) or
            // 32768 (clear) at +12020 and 3 at +12028.
            L_22CC:
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 12028u);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L_229C;
            }
            c.V0 = ps.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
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
            goto L_3048;
            // Handler L_22F0 uses the opposite pairing, 32768 for bit 256 set and 8192 for clear,
            // with 4 at +12028. It advances the step once EntityIsNearPlayer_dai returns zero.
            L_22F0:
            c.V0 = ps.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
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
            c.RA = 2149354956u;
            EntityIsNearPlayer_dai(c, m);
            if (c.V0 != 0u) {
                goto L_3048;
            }
            c.V0 = ps.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_302C;
            // Handler L_2320 stores 0 and 4 in the shared words and moves the angle 32 units per
            // frame toward 3072: down when bit 256 is clear and up when it is set.
            L_2320:
            c.V0 = 4u;
            c.At = 2147942400u;
            ps.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            ps.WriteU32(c.At + 12028u, c.V0);
            c.V0 = ps.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            // With bit 256 clear, a result of 3072 or less is replaced by 3072; for example, 3100
            // - 32 = 3068 is stored as 3072.
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 - 32u;
                ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 3072u;
                    goto L_2360;
                }
                c.V0 = 3072u;
            } else {
                // With bit 256 set, a result of 3072 or more is replaced by 3072.
                c.V0 = ps.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 + 32u;
                ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 3072u;
                    goto L_2360;
                }
                c.V0 = 3072u;
            }
            ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
            L_2360:
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 132u);
            c.V0 = 3072u;
            if (c.V1 != c.V0) {
                goto L_3048;
            }
            c.V0 = ps.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            // Unlike the three-record loop in L_21B4, this loop flags every record in the chain.
            if (c.S0 != 0u) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 | 8u;
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            c.V0 = ps.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.A0 = 1615u;
            } else {
                c.A0 = 1615u;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14248u);
                c.A2 = 4294967290u;
                c.RA = 2149355240u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u) {
                    c.A0 = 1615u;
                    goto L_2418;
                }
                c.A0 = 1615u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14248u);
            c.A2 = 6u;
            c.RA = 2149355284u;
            Dispatcher.Call(c, m, c.V0);
            L_2418:
            c.V0 = 1u;
            ps.WriteU16(c.S1 + 86u, (ushort)c.V0);
            // Handlers that change the step arrive here with the new value in V0.
            L_302C:
            ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
            L_3048:
            c.V1 = ps.ReadU16(c.S1 + 44u);
        }
        c.V0 = 1u;
        // When the step is anything other than 1, the function pointers at 2147745792-14304 and
        // 2147745792-14300 are called with (1, 32) and (1, 1).
        if (c.V1 == c.V0) {
            c.A0 = 1u;
        } else {
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14304u);
            c.A1 = 32u;
            c.RA = 2149355332u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14300u);
            c.A1 = 1u;
            c.RA = 2149355356u;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is X minus the offset 134 shift, plus 1 when bit 256 is clear or minus 1 when it is
        // set. For example, a stored X of 200 with shift 4 gives 197 on the clear side.
        c.A0 = ps.ReadU16(c.S1 + 2u);
        c.V1 = ps.ReadU16(c.S1 + 134u);
        c.V0 = ps.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            c.A0 = c.A0 - c.V1;
        } else {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1u;
            goto L_23A0;
        }
        c.S4 = c.A0 + 1u;
        L_23A0:
        c.V0 = ps.ReadU32(c.S1 + 100u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S0 = c.V1 + c.V0;
        c.V1 = ps.ReadU16(c.S1 + 132u);
        if (c.S0 == 0u) {
            c.S2 = 0u;
        } else {
            c.S2 = 0u;
            // S3 is the angle, sign-extended. SP+16 records whether S3 is below 3585. FP = (angle
            // & 1023) >> 4 ranges from 0 to 63; for example, 3584 gives 512 >> 4 = 32. S5 is FP +
            // 63.
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
            ps.WriteU32(c.SP + 16u, c.T1);
            c.V0 = c.V1 & 1023u;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63u;
            // Records flagged with bit 8 at offset 50 are not written. S2 still counts them, so S2
            // = 0 always means the first record in the chain.
            do {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.S0 + 50u);
                c.V0 = c.V0 & 8u;
                if (c.V0 == 0u) {
                    c.V0 = ps.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u) {
                        // Bit 256 clear, first record: S7 = S4 + 2*(rcos(angle) >> 8) becomes the
                        // X at offsets 8 and 32. Offsets 20 and 44 take that X less
                        // (3*(rsin(angle) >> 4)) >> 7. For example, results of 4096 from both give
                        // an offset of 32 and a step back of 6.
                        if (c.S2 != 0u) {
                            c.V0 = 4096u;
                        } else {
                            c.V0 = 4096u;
                            c.A0 = c.S3;
                            c.RA = 2149355536u;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            ps.WriteU16(c.S0 + 32u, (ushort)c.S7);
                            ps.WriteU16(c.S0 + 8u, (ushort)c.S7);
                            c.RA = 2149355568u;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = ps.ReadU16(c.S0 + 8u);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            // At an angle of 3969 or more, offsets 20 and 44 are instead set to
                            // one past offset 8.
                            c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = ps.ReadU16(c.S0 + 8u);
                                c.V0 = c.V0 + 1u;
                                ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            }
                            c.T1 = ps.ReadU32(c.SP + 16u);
                            // Below angle 3585, bytes 12 and 36 get 177 and bytes 24 and 48 get
                            // 183. From 3585 up, they get 178 and 182.
                            if (c.T1 != 0u) {
                                c.V0 = 178u;
                            } else {
                                c.V0 = 178u;
                                ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                                ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 182u;
                                goto L_25C8;
                            }
                            c.V0 = 177u;
                            ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                            ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = 183u;
                            L_25C8:
                            ps.WriteU8(c.S0 + 48u, (byte)c.V0);
                            ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = 4096u;
                            // At exactly 4096 the bytes at 16-18 and 40-42 are set to 63.
                            // Otherwise they are 127 - FP, for example 95 at angle 3584.
                            if (c.S3 != c.V0) {
                                c.V0 = 127u;
                                goto L_26C0;
                            }
                            c.V0 = 127u;
                            c.V0 = 63u;
                            goto L_2700;
                        }
                        // Later records with bit 256 clear take S4 at offsets 8 and 32 and S7 from
                        // the first record at offsets 20 and 44. Bytes 4-6 and 28-30 get FP, or 63
                        // when the angle is exactly 4096.
                        ps.WriteU16(c.S0 + 32u, (ushort)c.S4);
                        ps.WriteU16(c.S0 + 8u, (ushort)c.S4);
                        ps.WriteU16(c.S0 + 44u, (ushort)c.S7);
                        if (c.S3 != c.V0) {
                            ps.WriteU16(c.S0 + 20u, (ushort)c.S7);
                        } else {
                            ps.WriteU16(c.S0 + 20u, (ushort)c.S7);
                            c.V0 = 63u;
                            goto L_25D8;
                        }
                        ps.WriteU8(c.S0 + 5u, (byte)c.S6);
                        ps.WriteU8(c.S0 + 6u, (byte)c.S6);
                        ps.WriteU8(c.S0 + 4u, (byte)c.S6);
                        ps.WriteU8(c.S0 + 29u, (byte)c.S6);
                        ps.WriteU8(c.S0 + 30u, (byte)c.S6);
                        ps.WriteU8(c.S0 + 28u, (byte)c.S6);
                        goto L_2710;
                    }
                    // Bit 256 set, later records: offsets 8 and 32 take S7 - 1 and offsets 20 and
                    // 44 take S4, mirroring the clear side.
                    if (c.S2 != 0u) {
                        c.V0 = c.S7 - 1u;
                        goto L_27BC;
                    }
                    // Bit 256 set, first record: S7 = S4 + 2*(rcos >> 8) goes to offsets 20 and
                    // 44. Offsets 8 and 32 take S7 plus (3*(rsin >> 4)) >> 7, the mirror image of
                    // the clear-side formula.
                    c.V0 = c.S7 - 1u;
                    c.A0 = c.S3;
                    c.RA = 2149355780u;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    ps.WriteU16(c.S0 + 44u, (ushort)c.S7);
                    ps.WriteU16(c.S0 + 20u, (ushort)c.S7);
                    c.RA = 2149355812u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = ps.ReadU16(c.S0 + 20u);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    // Below angle 2176, offsets 8 and 32 are instead set to one less than offset
                    // 20.
                    c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                        c.V0 = ps.ReadU16(c.S0 + 20u);
                        c.V0 = c.V0 - 1u;
                        ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                    }
                    // The 178/182 byte pair is written below 2560 and the 177/183 pair from 2561
                    // up. At exactly 2560 neither pair is written on this frame.
                    if (c.V0 == 0u) {
                        c.V0 = 178u;
                    } else {
                        c.V0 = 178u;
                        ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                        c.V0 = 182u;
                        ps.WriteU8(c.S0 + 48u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                    }
                    c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
                    if (c.V0 != 0u) {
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
                    // At exactly 2048 bytes 4-6 and 28-30 get 127. Otherwise they get FP + 63 from
                    // S5; for example, angle 2560 gives 512 >> 4 = 32, plus 63, which is 95.
                    if (c.S3 != c.V0) {
                        c.V0 = 127u;
                        goto L_274C;
                    }
                    c.V0 = 127u;
                    L_25D8:
                    ps.WriteU8(c.S0 + 5u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 6u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 4u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 29u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 30u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 28u, (byte)c.V0);
                    goto L_2710;
                    L_274C:
                    ps.WriteU8(c.S0 + 5u, (byte)c.S5);
                    ps.WriteU8(c.S0 + 6u, (byte)c.S5);
                    ps.WriteU8(c.S0 + 4u, (byte)c.S5);
                    ps.WriteU8(c.S0 + 29u, (byte)c.S5);
                    ps.WriteU8(c.S0 + 30u, (byte)c.S5);
                    ps.WriteU8(c.S0 + 28u, (byte)c.S5);
                    goto L_2710;
                    // For later records, bytes 16-18 and 40-42 are set to 63 when the angle is
                    // exactly 2048, and to 63 - FP otherwise.
                    L_27BC:
                    ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = 2048u;
                    ps.WriteU16(c.S0 + 44u, (ushort)c.S4);
                    if (c.S3 != c.V0) {
                        ps.WriteU16(c.S0 + 20u, (ushort)c.S4);
                    } else {
                        ps.WriteU16(c.S0 + 20u, (ushort)c.S4);
                        c.V0 = 63u;
                        goto L_2700;
                    }
                    c.V0 = 63u;
                    L_26C0:
                    c.V0 = c.V0 - c.FP;
                    L_2700:
                    ps.WriteU8(c.S0 + 17u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 18u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 16u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 41u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 42u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 40u, (byte)c.V0);
                }
                L_2710:
                c.S0 = ps.ReadU32(c.S0);
                if (c.S0 == 0u) {
                    break;
                }
                c.S2 = c.S2 + 1u;
            } while (true);
            c.S2 = c.S2 + 1u;
        }
        // Offset 86 picks the half of the table row: nonzero copies the first four 16-bit entries,
        // zero copies entries four to seven through A2+8. The row is 16 bytes at 2149056512+2780,
        // indexed by the low byte of offset 48.
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 86u);
        c.A0 = ps.ReadU8(c.S1 + 48u);
        if (c.V0 == 0u) {
            c.S2 = 0u;
        } else {
            c.S2 = 0u;
            // A3 points at a block at 2147942400+12430 that supplies an X offset at +0, a Y offset
            // at +4 and a 32-bit width at +22. The grid base address is the word at
            // 2147942400+12420.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 12430u;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 2780u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 4294967272u;
            // Four passes with A1 = -24, -8, 8, 24 write one value each. Row = (Y + A1 + Yoff) >>
            // 4 and column = (X + Xoff) >> 4, both as signed 16-bit values. The value goes to base
            // + 2*(column + 16*row*width). For example, Y + Yoff = 100 on the first pass gives row
            // (100-24) >> 4 = 4.
            do {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.S1 + 6u);
                c.V1 = ps.ReadU16(c.A3 + 4u);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = ps.ReadU32(c.A3 + 22u);
                c.V0 = (uint)((int)c.V0 >> 20);
                // The product is formed in 64 bits and split into LO and HI; only LO is used
                // below.
                ulong q = (ulong)(long)(int)c.V0 * (ulong)(long)(int)c.V1;
                c.LO = (uint)q; c.HI = (uint)(q >> 32);
                c.A0 = ps.ReadU16(c.A2);
                c.A2 = c.A2 + 2u;
                c.S2 = c.S2 + 1u;
                c.S4 = ps.ReadU16(c.S1 + 2u);
                c.V1 = ps.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU32(c.V1 + 12420u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                ps.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A1 = c.A1 + 16u;
            } while (true);
            c.A1 = c.A1 + 16u;
            // Both copy loops end at the same epilogue.
            goto L_229C;
        }
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 12430u;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 2780u;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272u;
        // Makes the same four writes as the loop above, but reads entries four to seven of the
        // row.
        do {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU16(c.S1 + 6u);
            c.V1 = ps.ReadU16(c.A3 + 4u);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = ps.ReadU32(c.A3 + 22u);
            c.V0 = (uint)((int)c.V0 >> 20);
            ulong r = (ulong)(long)(int)c.V0 * (ulong)(long)(int)c.V1;
            c.LO = (uint)r; c.HI = (uint)(r >> 32);
            c.A0 = ps.ReadU16(c.A2 + 8u);
            c.A2 = c.A2 + 2u;
            c.S2 = c.S2 + 1u;
            c.S4 = ps.ReadU16(c.S1 + 2u);
            c.V1 = ps.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 + 12420u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.A1 = c.A1 + 16u;
        } while (true);
        c.A1 = c.A1 + 16u;
        // Restores the callee-saved registers and releases the 64-byte frame. The early exits for
        // a -1 index and from L_22CC also land here.
        L_229C:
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
        c.SP = c.SP + 64u;
    }
}
