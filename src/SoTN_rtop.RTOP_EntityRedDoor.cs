/*
 * Runs one update of a step-driven entity whose record arrives in A0 and is held in S1. The u16
 * step at +44 picks one of six handlers through a six-word table in memory. Paths that reach the
 * common tail then lay out a linked list of 52-byte panel records from the rotation value at +132
 * using rcos and rsin, and write four u16 values into a buffer addressed through words near
 * g_World. The 0x100 bit of the u16 at +48 sets the direction of every rotation and offset, and
 * the u16 at +86 picks which half of a 16-byte value row the tail writes. S0 to S7, FP and RA are
 * kept in a 64-byte stack frame from entry until L_Exit reloads them.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rtop {
        // rtop EntityRedDoor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RTOP_EntityRedDoor(CpuContext c, IMemory m) {
            // Every memory access below goes through PSMemory, so the IMemory passed in must be
            // that type or this cast throws.
            PSMemory ps = (PSMemory)m;
            // Opens a 64-byte frame. SP+24 to SP+60 hold the saved registers, and SP+16 is scratch
            // space for the panel loop's angle test.
            c.SP -= 64;
            ps.WriteU32(c.SP + 28, c.S1);
            // S1 keeps the entity record pointer for the whole call, because A0 is reused as an
            // argument register for each callee.
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 60, c.RA);
            ps.WriteU32(c.SP + 56, c.FP);
            ps.WriteU32(c.SP + 52, c.S7);
            ps.WriteU32(c.SP + 48, c.S6);
            ps.WriteU32(c.SP + 44, c.S5);
            ps.WriteU32(c.SP + 40, c.S4);
            ps.WriteU32(c.SP + 36, c.S3);
            ps.WriteU32(c.SP + 32, c.S2);
            ps.WriteU32(c.SP + 24, c.S0);
            // V1 keeps the step value even when no handler runs, because the tail compares it with
            // 1.
            c.V1 = ps.ReadU16(c.S1 + 44);
            // Steps 6 and above skip every handler and go straight to the tail, where the panels
            // are laid out again from the stored rotation.
            c.V0 = c.V1 < 6 ? 1u : 0u;
            if (c.V0 == 0) {
                // V0 is only computed on this path and is then overwritten before use; the branch
                // exists to leave V1 holding the step.
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The step times 4 indexes a table of six words at a fixed address, so step 2
                // reads the word 8 bytes past the first.
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At - 884);
                // Each table word that matches a known handler address jumps to that block inside
                // this method.
                switch (c.V0) {
                case 0x801A4D30u: goto L_801A4D30; // state_0
                case 0x801A507Cu: goto L_801A507C; // state_1
                case 0x801A5208u: goto L_801A5208; // state_2
                case 0x801A52B8u: goto L_801A52B8; // state_3
                case 0x801A5304u: goto L_801A5304; // state_4
                case 0x801A534Cu: goto L_801A534C; // state_5
                }
                // A table word that matches none of the cases is called through the dispatcher,
                // and the method returns straight after that call.
                Dispatcher.Call(c, m, c.V0);
                return;
            // Step 0 runs once per entity. It initialises the record, sets the step direction,
            // claims a panel list and sets the starting rotation.
            L_801A4D30:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1436;
                c.RA = 2149207360u;
                InitializeEntity_rtop(c, m);
                // The u16 fields at +84 and +86 get 7 and 1. +86 set to 1 makes the tail write the
                // first four values of its row.
                c.V0 = 7;
                ps.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 1;
                ps.WriteU16(c.S1 + 86, (ushort)c.V0);
                // The u16 read through the g_World base, minus 32, is copied into +36. The panel
                // loop repeats this read for each node's +38.
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU16(c.V0 + 13308);
                c.V1 = ps.ReadU16(c.S1 + 48);
                ps.WriteU16(c.S1 + 20, 0);
                c.V0 = c.V0 - 32;
                ps.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 6);
                // The 0x100 bit of +48 is tested here and at each later direction choice. A set
                // bit makes the step -4, and a clear bit makes it 4.
                c.V1 = c.V1 & 256; // 0x100
                c.V0 = c.V0 + 31;
                if (c.V1 == 0) {
                    ps.WriteU16(c.S1 + 6, (ushort)c.V0);
                } else {
                    ps.WriteU16(c.S1 + 6, (ushort)c.V0);
                    // The step is stored as a u16, so -4 is kept as 0xFFFC and still adds
                    // correctly to +2 modulo 16 bits.
                    c.V0 = 0xFFFFFFFC;
                    goto L_StoreStep;
                }
                c.V0 = 4;
            // +134 keeps the step so the tail can subtract it again. For example, a +2 of 100 with
            // a clear bit becomes 104, and the tail later gets back 104 - 4 = 100.
            L_StoreStep:
                ps.WriteU16(c.S1 + 134, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 2);
                c.V1 = ps.ReadU16(c.S1 + 134);
                c.A0 = 4;
                c.V0 = c.V0 + c.V1;
                ps.WriteU16(c.S1 + 2, (ushort)c.V0);
                // Calls a function taken from a table at a fixed address with arguments 4 and 3.
                // The result is used as a panel index.
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14408);
                c.A1 = 3;
                c.RA = 2149207476u;
                Dispatcher.Call(c, m, c.V0);
                // The shift pair sign-extends the low 16 bits, so 0xFFFF becomes -1 and matches
                // the failure test that follows.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue; // -1
                // The index is stored at +100 on both branches. On -1 the entity is destroyed and
                // the method leaves through L_Exit without drawing anything.
                if (c.V0 != c.V1) {
                    ps.WriteU32(c.S1 + 100, c.V0);
                } else {
                    ps.WriteU32(c.S1 + 100, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149207504u;
                    DestroyEntity_rtop(c, m);
                    goto L_Exit;
                }
                // T0 points at a fixed source table with 8 bytes per panel. Each loop pass copies
                // one such row into the current node.
                c.T0 = 2149056512u;
                c.T0 = c.T0 + 3356;
                c.S2 = 0;
                c.V1 = ps.ReadU32(c.S1 + 100);
                c.A0 = ps.ReadU16(c.S1 + 6);
                // The shifts and adds compute index times 52: ((i*3)*4 + i)*4. Index 3 lands 156
                // bytes past the array base. The same sequence recurs wherever +100 is turned into
                // a node address.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                // A3 and A2 are the entity's +6 minus and plus 31. They become the two y-like u16
                // pairs of every node.
                c.A3 = c.A0 - 31;
                c.V0 = ps.ReadU32(c.S1 + 52);
                // Sets bit 0x800000 in the word at +52 before the nodes are filled.
                c.V1 = 8388608;
                c.V0 = c.V0 | c.V1;
                // A zero node address skips the fill. Otherwise nodes are walked through the u32
                // link stored at offset 0 of each node until that link reads 0.
                if (c.S0 == 0) {
                    ps.WriteU32(c.S1 + 52, c.V0);
                } else {
                    ps.WriteU32(c.S1 + 52, c.V0);
                    c.A2 = c.A0 + 31;
                    c.A1 = 127;
                    c.A0 = c.T0 + 7;
                    while (true) {
                        Interrupts.Poll(c, m);
                        // The eight source bytes at T0+0 to T0+7 go to node offsets 12, 24, 36,
                        // 48, 13, 25, 37 and 49 in that order. A0 is T0+7 so the reads can use
                        // negative offsets.
                        c.V0 = ps.ReadU8(c.T0);
                        ps.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 6);
                        ps.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 5);
                        ps.WriteU8(c.S0 + 36, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 4);
                        ps.WriteU8(c.S0 + 48, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 3);
                        ps.WriteU8(c.S0 + 13, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 2);
                        ps.WriteU8(c.S0 + 25, (byte)c.V0);
                        c.V0 = ps.ReadU8(c.A0 - 1);
                        ps.WriteU8(c.S0 + 37, (byte)c.V0);
                        c.V1 = ps.ReadU8(c.A0);
                        c.V0 = 31;
                        // Fixed values for each node: 31 at +26, 408 at +14, and 6 at +50, which
                        // also clears bit 8 before the index checks below may set it.
                        ps.WriteU16(c.S0 + 26, (ushort)c.V0);
                        c.V0 = 408;
                        ps.WriteU16(c.S0 + 14, (ushort)c.V0);
                        ps.WriteU8(c.S0 + 49, (byte)c.V1);
                        c.V0 = 2147942400u;
                        c.V0 = ps.ReadU16(c.V0 + 13308);
                        ps.WriteU16(c.S0 + 22, (ushort)c.A3);
                        ps.WriteU16(c.S0 + 10, (ushort)c.A3);
                        ps.WriteU16(c.S0 + 46, (ushort)c.A2);
                        ps.WriteU16(c.S0 + 34, (ushort)c.A2);
                        c.V0 = c.V0 - 32;
                        // Both branches end up with the same coordinate values. Node 0 only
                        // rewrites its y-like fields a second time.
                        if (c.S2 != 0) {
                            ps.WriteU16(c.S0 + 38, (ushort)c.V0);
                        } else {
                            ps.WriteU16(c.S0 + 38, (ushort)c.V0);
                            ps.WriteU16(c.S0 + 22, (ushort)c.A3);
                            ps.WriteU16(c.S0 + 10, (ushort)c.A3);
                            ps.WriteU16(c.S0 + 46, (ushort)c.A2);
                            ps.WriteU16(c.S0 + 34, (ushort)c.A2);
                        }
                        c.V0 = 6;
                        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.V0 = 2;
                        // All twelve bytes at +4..6, +16..18, +28..30 and +40..42 start at 127.
                        // The panel loop later rewrites some of them from the angle.
                        ps.WriteU8(c.S0 + 5, (byte)c.A1);
                        ps.WriteU8(c.S0 + 6, (byte)c.A1);
                        ps.WriteU8(c.S0 + 4, (byte)c.A1);
                        ps.WriteU8(c.S0 + 17, (byte)c.A1);
                        ps.WriteU8(c.S0 + 18, (byte)c.A1);
                        ps.WriteU8(c.S0 + 16, (byte)c.A1);
                        ps.WriteU8(c.S0 + 29, (byte)c.A1);
                        ps.WriteU8(c.S0 + 30, (byte)c.A1);
                        ps.WriteU8(c.S0 + 28, (byte)c.A1);
                        ps.WriteU8(c.S0 + 41, (byte)c.A1);
                        ps.WriteU8(c.S0 + 42, (byte)c.A1);
                        // At list position 2, bit 8 of +50 is set only when the 0x100 bit is
                        // clear. Nodes with bit 8 set are skipped by the panel loop and by nothing
                        // else here.
                        if (c.S2 != c.V0) {
                            ps.WriteU8(c.S0 + 40, (byte)c.A1);
                        } else {
                            ps.WriteU8(c.S0 + 40, (byte)c.A1);
                            c.V0 = ps.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 256; // 0x100
                            if (c.V0 != 0) {
                                c.V0 = 1;
                                goto L_CheckSecond;
                            }
                            c.V0 = 1;
                            c.V0 = ps.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        c.V0 = 1;
                    // At list position 1, bit 8 is set only when the 0x100 bit is set, so exactly
                    // one of positions 1 and 2 starts hidden.
                    L_CheckSecond:
                        if (c.S2 != c.V0) {
                            c.A0 = c.A0 + 8;
                        } else {
                            c.A0 = c.A0 + 8;
                            c.V0 = ps.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 256; // 0x100
                            if (c.V0 != 0) {
                                c.V0 = ps.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 | 8;
                                ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        // S2 counts list positions from 0, and T0 and A0 both move 8 bytes per
                        // node so each node gets the next source row.
                        c.S2 = c.S2 + 1;
                        c.S0 = ps.ReadU32(c.S0);
                        if (c.S0 == 0) {
                            break;
                        }
                        c.T0 = c.T0 + 8;
                    }
                    c.T0 = c.T0 + 8;
                }
                // The near-player test decides the starting step. A false result parks the
                // rotation at 3072 and stays in step 0's tail. A true result starts already
                // rotated in step 4.
                c.A0 = c.S1;
                c.RA = 2149207936u;
                EntityIsNearPlayer_rtop(c, m);
                if (c.V0 == 0) {
                    c.V0 = 3072;
                } else {
                    c.V0 = 3072;
                    // With the 0x100 bit clear, a table function gets 1602, 96 and -6. With the
                    // bit set, it gets 1602, 96 and 6 instead.
                    c.V0 = ps.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256; // 0x100
                    if (c.V0 != 0) {
                        c.A0 = 1602;
                    } else {
                        c.A0 = 1602;
                        c.A1 = 96;
                        c.V0 = 2147745792u;
                        c.V0 = ps.ReadU32(c.V0 - 14248);
                        c.A2 = 0xFFFFFFFA;
                        c.RA = 2149207988u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 48);
                        c.V1 = 4096; // 0x1000
                        c.V0 = c.V0 & 256; // 0x100
                        if (c.V0 == 0) {
                            ps.WriteU16(c.S1 + 132, (ushort)c.V1);
                            goto L_OpenStart;
                        }
                        ps.WriteU16(c.S1 + 132, (ushort)c.V1);
                        c.A0 = 1602;
                    }
                    c.A1 = 96;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14248);
                    c.A2 = 6;
                    c.RA = 2149208036u;
                    Dispatcher.Call(c, m, c.V0);
                    // The set-bit case starts at 2048, the other end of the rotation range.
                    c.V0 = 2048; // 0x800
                    ps.WriteU16(c.S1 + 132, (ushort)c.V0);
                L_OpenStart:
                    c.V0 = 4;
                    // Jumps to step 4 and clears +86 so the tail writes the second four values. It
                    // also zeroes the g_World words at +13284 and +12020 and stores 24 at +12028.
                    ps.WriteU16(c.S1 + 44, (ushort)c.V0);
                    c.V0 = 24;
                    ps.WriteU16(c.S1 + 86, 0);
                    c.At = 2147942400u; // g_World
                    ps.WriteU32(c.At + 13284, 0);
                    c.At = 2147942400u; // g_World
                    ps.WriteU32(c.At + 12020, 0);
                    c.At = 2147942400u; // g_World
                    ps.WriteU32(c.At + 12028, c.V0);
                    goto L_ReadState;
                }
                // Not near the player: the rotation is stored as 3072 and the first three list
                // nodes get bit 8, so they are skipped when drawn.
                c.V1 = ps.ReadU32(c.S1 + 100);
                ps.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0) {
                    c.S2 = 0;
                    goto L_ReadState;
                }
                c.S2 = 0;
                // The loop stops after its third pass or at the end of the list, whichever comes
                // first. A list with two nodes marks both.
                c.V1 = 3;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 50);
                    c.S2 = c.S2 + 1;
                    c.V0 = c.V0 | 8;
                    if (c.S2 == c.V1) {
                        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                        goto L_ReadState;
                    }
                    ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0);
                goto L_ReadState;
            // Step 1 does nothing while the u16 at g_World base +13292 equals the result of the
            // fixed-address call.
            L_801A507C:
                c.S0 = 2147942400u;
                c.S0 = ps.ReadU16(c.S0 + 13292);
                c.RA = 2149208204u;
                Dispatcher.Call(c, m, 2149211260u);
                if (c.S0 == c.V0) {
                    c.V0 = 25;
                    goto L_ReadState;
                }
                c.V0 = 25;
                // The check continues when the u16 at base +13316 is 1, or when it is 25 and the
                // word read from the fixed table address is nonzero. Any other value leaves the
                // step unchanged.
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU16(c.V1 + 13316);
                if (c.V1 != c.V0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 13920);
                    if (c.V0 != 0) {
                        c.V0 = 1;
                        goto L_CheckNear;
                    }
                    c.V0 = 1;
                }
                if (c.V1 != c.V0) {
                    goto L_ReadState;
                }
            // Even after the checks pass, the entity only advances on a call where
            // EntityIsNearPlayer_rtop returns nonzero.
            L_CheckNear:
                c.A0 = c.S1;
                c.RA = 2149208268u;
                EntityIsNearPlayer_rtop(c, m);
                if (c.V0 == 0) {
                    goto L_ReadState;
                }
                // Same direction-dependent call with 1602 and 96 as in step 0: -6 for a clear
                // 0x100 bit, 6 for a set bit.
                c.V0 = ps.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256; // 0x100
                if (c.V0 != 0) {
                    c.A0 = 1602;
                } else {
                    c.A0 = 1602;
                    c.A1 = 96;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14248);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 2149208320u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256; // 0x100
                    if (c.V0 == 0) {
                        c.A0 = 1602;
                        goto L_ClearFlags;
                    }
                    c.A0 = 1602;
                }
                c.A1 = 96;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14248);
                c.A2 = 6;
                c.RA = 2149208364u;
                Dispatcher.Call(c, m, c.V0);
            // Clears bit 8 (the mask 65527 is ~8) on node 0 always, on node 1 when the 0x100 bit
            // is clear, and on node 2 when it is set. This reverses the hiding done in step 0.
            L_ClearFlags:
                c.V0 = ps.ReadU32(c.S1 + 100);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0) {
                    c.S2 = 0;
                } else {
                    c.S2 = 0;
                    c.A0 = 1;
                    c.V1 = 2;
                    while (true) {
                        Interrupts.Poll(c, m);
                        // A0 and V1 hold the constants 1 and 2 for the position tests. S2 advances
                        // only after the link is read, so the last node is tested at its true
                        // position.
                        if (c.S2 == c.A0) {
                            c.V0 = ps.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 256; // 0x100
                            if (c.V0 == 0) {
                                c.V0 = ps.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 & 65527;
                                ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == c.V1) {
                            c.V0 = ps.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 256; // 0x100
                            if (c.V0 != 0) {
                                c.V0 = ps.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 & 65527;
                                ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == 0) {
                            c.V0 = ps.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 65527;
                            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        c.S0 = ps.ReadU32(c.S0);
                        if (c.S0 == 0) {
                            break;
                        }
                        c.S2 = c.S2 + 1;
                    }
                    c.S2 = c.S2 + 1;
                }
                // +86 becomes 0, the g_World word at +12020 becomes 0 and the one at +12028
                // becomes 2. The step moves from 1 to 2.
                c.V0 = 2;
                ps.WriteU16(c.S1 + 86, 0);
                c.At = 2147942400u; // g_World
                ps.WriteU32(c.At + 12020, 0);
                c.At = 2147942400u; // g_World
                ps.WriteU32(c.At + 12028, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto L_StoreState;
            // Step 2 rotates by 32 per call: up to 4096 with a clear 0x100 bit, down to 2048 with
            // a set bit. From 3072 either end is 1024 away, so this takes 32 calls.
            L_801A5208:
                c.V0 = 24;
                // These g_World writes repeat on every call while the step rotates.
                c.At = 2147942400u; // g_World
                ps.WriteU32(c.At + 12020, 0);
                c.At = 2147942400u; // g_World
                ps.WriteU32(c.At + 12028, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256; // 0x100
                if (c.V0 == 0) {
                    // The sum is stored first and then clamped. A value that reaches or passes
                    // 4096 is rewritten as exactly 4096 before the equality test.
                    c.V0 = ps.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 + 32;
                    ps.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 4096 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 4096; // 0x1000
                    } else {
                        c.V0 = 4096; // 0x1000
                        ps.WriteU16(c.S1 + 132, (ushort)c.V0);
                    }
                    // The step advances to 3 only once the stored rotation equals the end value
                    // exactly. Until then control goes to the tail with the step unchanged.
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 132);
                    c.V0 = 4096; // 0x1000
                    if (c.V1 != c.V0) {
                        goto L_ReadState;
                    }
                    c.V0 = ps.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1;
                    goto L_StoreState;
                }
                // In the set-bit direction, 2049 is the bound, so anything at or below 2048 is
                // clamped to 2048.
                c.V0 = ps.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 32;
                ps.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 2049 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 2048; // 0x800
                } else {
                    c.V0 = 2048; // 0x800
                    ps.WriteU16(c.S1 + 132, (ushort)c.V0);
                }
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 132);
                c.V0 = 2048; // 0x800
                if (c.V1 != c.V0) {
                    goto L_ReadState;
                }
                c.V0 = ps.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto L_StoreState;
            // Step 3 leaves at once through L_Exit when the signed g_World word at +12028 is 4 or
            // more. That path skips the tail, so the panels and the value row are not rewritten on
            // that call.
            L_801A52B8:
                c.V0 = 2147942400u; // g_World
                c.V0 = ps.ReadU32(c.V0 + 12028);
                c.V0 = (int)c.V0 < 4 ? 1u : 0u;
                if (c.V0 == 0) {
                    goto L_Exit;
                }
                // +12020 gets 0x2000 with a set 0x100 bit and 0x8000 with a clear bit, and +12028
                // gets 3. This block never changes the step.
                c.V0 = ps.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256; // 0x100
                if (c.V0 != 0) {
                    c.V0 = 8192; // 0x2000
                } else {
                    c.V0 = 8192; // 0x2000
                    c.V0 = 32768; // 0x8000
                }
                c.At = 2147942400u; // g_World
                ps.WriteU32(c.At + 12020, c.V0);
                c.V0 = 3;
                c.At = 2147942400u; // g_World
                ps.WriteU32(c.At + 12028, c.V0);
                goto L_ReadState;
            // Step 4 writes the opposite pair from step 3 (0x8000 with a set bit, 0x2000 with a
            // clear bit) and stores 4 at +12028.
            L_801A5304:
                c.V0 = ps.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256; // 0x100
                if (c.V0 != 0) {
                    c.V0 = 32768; // 0x8000
                } else {
                    c.V0 = 32768; // 0x8000
                    c.V0 = 8192; // 0x2000
                }
                c.At = 2147942400u; // g_World
                ps.WriteU32(c.At + 12020, c.V0);
                c.V0 = 4;
                c.At = 2147942400u; // g_World
                ps.WriteU32(c.At + 12028, c.V0);
                c.A0 = c.S1;
                c.RA = 2149208888u;
                EntityIsNearPlayer_rtop(c, m);
                // The step stays at 4 while the player is near and moves to 5 on the first call
                // where EntityIsNearPlayer_rtop returns zero.
                if (c.V0 != 0) {
                    goto L_ReadState;
                }
                c.V0 = ps.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto L_StoreState;
            // Step 5 rotates back toward 3072 by 32 per call, opposite to step 2, with g_World
            // +12020 held at 0 and +12028 at 4.
            L_801A534C:
                c.V0 = 4;
                c.At = 2147942400u; // g_World
                ps.WriteU32(c.At + 12020, 0);
                c.At = 2147942400u; // g_World
                ps.WriteU32(c.At + 12028, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256; // 0x100
                if (c.V0 == 0) {
                    // Clear bit: values of 3073 and up keep the decremented result, and anything
                    // lower is clamped to 3072. For example, 3088 - 32 = 3056 is stored as 3072.
                    c.V0 = ps.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 - 32;
                    ps.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 3073 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = 3072;
                        goto L_CheckClosed;
                    }
                    c.V0 = 3072;
                } else {
                    // Set bit: values below 3072 keep the incremented result, and anything at or
                    // above it is clamped to 3072.
                    c.V0 = ps.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 + 32;
                    ps.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 3072 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 3072;
                        goto L_CheckClosed;
                    }
                    c.V0 = 3072;
                }
                ps.WriteU16(c.S1 + 132, (ushort)c.V0);
            // When the rotation is back at 3072, every node in the list gets bit 8, so the panel
            // loop skips them all from then on.
            L_CheckClosed:
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 132);
                c.V0 = 3072;
                if (c.V1 != c.V0) {
                    goto L_ReadState;
                }
                c.V0 = ps.ReadU32(c.S1 + 100);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652;
                c.S0 = c.V1 + c.V0;
                if (c.S0 != 0) {
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8;
                        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.S0 = ps.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // The direction-dependent call is repeated with 1615 instead of 1602.
                c.V0 = ps.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256; // 0x100
                if (c.V0 != 0) {
                    c.A0 = 1615;
                } else {
                    c.A0 = 1615;
                    c.A1 = 96;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14248);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 2149209172u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256; // 0x100
                    if (c.V0 == 0) {
                        c.A0 = 1615;
                        goto L_SetBlocking;
                    }
                    c.A0 = 1615;
                }
                c.A1 = 96;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14248);
                c.A2 = 6;
                c.RA = 2149209216u;
                Dispatcher.Call(c, m, c.V0);
            // +86 returns to 1 so the tail writes the first half of the row again. V0 still holds
            // 1, so L_StoreState sets the step back to 1.
            L_SetBlocking:
                c.V0 = 1;
                ps.WriteU16(c.S1 + 86, (ushort)c.V0);
            L_StoreState:
                ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            // The step is read back so the tail sees any change made by the handler that just ran.
            L_ReadState:
                c.V1 = ps.ReadU16(c.S1 + 44);
            }
            // When the step is anything but 1, two table functions run with (1, 32) and (1, 1)
            // before the panels are laid out.
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.A0 = 1;
            } else {
                c.A0 = 1;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14304);
                c.A1 = 32;
                c.RA = 2149209264u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14300);
                c.A1 = 1;
                c.RA = 2149209288u;
                Dispatcher.Call(c, m, c.V0);
            }
            // Removing the +134 step from +2 gives back the position before step 0 added it. S4 is
            // that position plus 1 with a clear 0x100 bit, or minus 1 with a set bit.
            c.A0 = ps.ReadU16(c.S1 + 2);
            c.V1 = ps.ReadU16(c.S1 + 134);
            c.V0 = ps.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256; // 0x100
            if (c.V0 == 0) {
                c.A0 = c.A0 - c.V1;
            } else {
                c.A0 = c.A0 - c.V1;
                c.S4 = c.A0 - 1;
                goto L_UpdatePanels;
            }
            c.S4 = c.A0 + 1;
        L_UpdatePanels:
            c.V0 = ps.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            // The signed rotation goes into S3. The stack slot at SP+16 keeps whether it is below
            // 3585, because T1 does not survive the rcos and rsin calls.
            c.V1 = ps.ReadU16(c.S1 + 132);
            if (c.S0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = (int)c.S3 < 3585 ? 1u : 0u;
                ps.WriteU32(c.SP + 16, c.T1);
                // The low 10 bits of the rotation divided by 16 give FP in 0 to 63. For example,
                // 3584 & 1023 = 512, and 512 >> 4 = 32. S6 is that value and S5 is 63 more.
                c.V0 = c.V1 & 1023; // 0x3FF
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 63;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Nodes with bit 8 set in +50 are skipped. The position count S2 still goes up
                    // for them, so a hidden node 0 leaves S7 as it was on entry.
                    c.V0 = ps.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 8; // 0x8
                    if (c.V0 == 0) {
                        c.V0 = ps.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256; // 0x100
                        // Clear 0x100 bit: node 0 is laid out from the angle, and every later
                        // visible node spans from S4 to the S7 that node 0 produced.
                        if (c.V0 == 0) {
                            if (c.S2 != 0) {
                                c.V0 = 4096; // 0x1000
                            } else {
                                c.V0 = 4096; // 0x1000
                                c.A0 = c.S3;
                                c.RA = 2149209468u;
                                SoTN_main.rcos(c, m);
                                // S7 is S4 plus twice (rcos >> 8). A return of 4096, for example,
                                // puts S7 32 units past S4.
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                // S7 is the value written to +8 and +32 of node 0.
                                ps.WriteU16(c.S0 + 32, (ushort)c.S7);
                                ps.WriteU16(c.S0 + 8, (ushort)c.S7);
                                c.RA = 2149209500u;
                                SoTN_main.rsin(c, m);
                                // The rsin result is scaled by 3/16/128. A return of 4096 gives
                                // (256 * 3) >> 7 = 6, which is subtracted from +8 to give +20 and
                                // +44.
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = ps.ReadU16(c.S0 + 8);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                                ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                                // From 3969 upward, +20 and +44 are set to just one past +8
                                // instead of the sine-based value.
                                c.V0 = (int)c.S3 < 3969 ? 1u : 0u;
                                if (c.V0 == 0) {
                                    c.V0 = ps.ReadU16(c.S0 + 8);
                                    c.V0 = c.V0 + 1;
                                    ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                                    ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                                }
                                // The saved test picks the bytes for +12 and +36 and for +24 and
                                // +48: 177 and 183 below 3585, or 178 and 182 from 3585 up.
                                c.T1 = ps.ReadU32(c.SP + 16);
                                if (c.T1 != 0) {
                                    c.V0 = 178;
                                } else {
                                    c.V0 = 178;
                                    ps.WriteU8(c.S0 + 36, (byte)c.V0);
                                    ps.WriteU8(c.S0 + 12, (byte)c.V0);
                                    c.V0 = 182;
                                    goto L_SetBottomColor;
                                }
                                c.V0 = 177;
                                ps.WriteU8(c.S0 + 36, (byte)c.V0);
                                ps.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 183;
                            L_SetBottomColor:
                                ps.WriteU8(c.S0 + 48, (byte)c.V0);
                                ps.WriteU8(c.S0 + 24, (byte)c.V0);
                                // At exactly 4096, the bytes at +16..18 and +40..42 get 63. At any
                                // other angle they get 127 minus FP, for example 95 when FP is 32.
                                c.V0 = 4096; // 0x1000
                                if (c.S3 != c.V0) {
                                    c.V0 = 127;
                                    goto L_ShadeNear;
                                }
                                c.V0 = 127;
                                c.V0 = 63;
                                goto L_ShadeEdge;
                            }
                            // Later nodes in the clear-bit direction put S4 in +8 and +32 and S7
                            // in +20 and +44. Their bytes at +4..6 and +28..30 are 63 at 4096 and
                            // FP otherwise.
                            ps.WriteU16(c.S0 + 32, (ushort)c.S4);
                            ps.WriteU16(c.S0 + 8, (ushort)c.S4);
                            ps.WriteU16(c.S0 + 44, (ushort)c.S7);
                            if (c.S3 != c.V0) {
                                ps.WriteU16(c.S0 + 20, (ushort)c.S7);
                            } else {
                                ps.WriteU16(c.S0 + 20, (ushort)c.S7);
                                c.V0 = 63;
                                goto L_ShadeFull;
                            }
                            ps.WriteU8(c.S0 + 5, (byte)c.S6);
                            ps.WriteU8(c.S0 + 6, (byte)c.S6);
                            ps.WriteU8(c.S0 + 4, (byte)c.S6);
                            ps.WriteU8(c.S0 + 29, (byte)c.S6);
                            ps.WriteU8(c.S0 + 30, (byte)c.S6);
                            ps.WriteU8(c.S0 + 28, (byte)c.S6);
                            goto L_NextPanel;
                        }
                        // Set 0x100 bit: the roles are mirrored. Node 0 puts S7 in +20 and +44 and
                        // the sine term in +8 and +32, and later nodes use S7 - 1 and S4.
                        if (c.S2 != 0) {
                            c.V0 = c.S7 - 1;
                            goto L_FlatOpen;
                        }
                        c.V0 = c.S7 - 1;
                        c.A0 = c.S3;
                        c.RA = 2149209712u;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        ps.WriteU16(c.S0 + 44, (ushort)c.S7);
                        ps.WriteU16(c.S0 + 20, (ushort)c.S7);
                        c.RA = 2149209744u;
                        SoTN_main.rsin(c, m);
                        // The same 3/16/128 rsin scaling as the clear-bit path, but added to +20
                        // instead of subtracted.
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = ps.ReadU16(c.S0 + 20);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU16(c.S0 + 32, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 8, (ushort)c.V0);
                        // Below 2176, +8 and +32 are set to one less than +20 instead of the
                        // sine-based value.
                        c.V0 = (int)c.S3 < 2176 ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = (int)c.S3 < 2560 ? 1u : 0u;
                        } else {
                            c.V0 = (int)c.S3 < 2560 ? 1u : 0u;
                            c.V0 = ps.ReadU16(c.S0 + 20);
                            c.V0 = c.V0 - 1;
                            ps.WriteU16(c.S0 + 32, (ushort)c.V0);
                            ps.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = (int)c.S3 < 2560 ? 1u : 0u;
                        }
                        // Below 2560, the bytes get 178 and 182. From 2561 up, they get 177 and
                        // 183. At exactly 2560 neither write happens, so the bytes keep their
                        // earlier values.
                        if (c.V0 == 0) {
                            c.V0 = 178;
                        } else {
                            c.V0 = 178;
                            ps.WriteU8(c.S0 + 36, (byte)c.V0);
                            ps.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 182;
                            ps.WriteU8(c.S0 + 48, (byte)c.V0);
                            ps.WriteU8(c.S0 + 24, (byte)c.V0);
                        }
                        c.V0 = (int)c.S3 < 2561 ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = 2048; // 0x800
                        } else {
                            c.V0 = 2048; // 0x800
                            c.V0 = 177;
                            ps.WriteU8(c.S0 + 36, (byte)c.V0);
                            ps.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 183;
                            ps.WriteU8(c.S0 + 48, (byte)c.V0);
                            ps.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = 2048; // 0x800
                        }
                        // At exactly 2048, the bytes at +4..6 and +28..30 get 127. At any other
                        // angle they get S5, which is FP + 63.
                        if (c.S3 != c.V0) {
                            c.V0 = 127;
                            goto L_ShadeFar;
                        }
                        c.V0 = 127;
                    L_ShadeFull:
                        ps.WriteU8(c.S0 + 5, (byte)c.V0);
                        ps.WriteU8(c.S0 + 6, (byte)c.V0);
                        ps.WriteU8(c.S0 + 4, (byte)c.V0);
                        ps.WriteU8(c.S0 + 29, (byte)c.V0);
                        ps.WriteU8(c.S0 + 30, (byte)c.V0);
                        ps.WriteU8(c.S0 + 28, (byte)c.V0);
                        goto L_NextPanel;
                    L_ShadeFar:
                        ps.WriteU8(c.S0 + 5, (byte)c.S5);
                        ps.WriteU8(c.S0 + 6, (byte)c.S5);
                        ps.WriteU8(c.S0 + 4, (byte)c.S5);
                        ps.WriteU8(c.S0 + 29, (byte)c.S5);
                        ps.WriteU8(c.S0 + 30, (byte)c.S5);
                        ps.WriteU8(c.S0 + 28, (byte)c.S5);
                        goto L_NextPanel;
                    // Later nodes in the set-bit direction take S7 - 1 and S4. Their bytes at
                    // +16..18 and +40..42 get 63 at exactly 2048, and 63 minus FP otherwise.
                    L_FlatOpen:
                        ps.WriteU16(c.S0 + 32, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = 2048; // 0x800
                        ps.WriteU16(c.S0 + 44, (ushort)c.S4);
                        if (c.S3 != c.V0) {
                            ps.WriteU16(c.S0 + 20, (ushort)c.S4);
                        } else {
                            ps.WriteU16(c.S0 + 20, (ushort)c.S4);
                            c.V0 = 63; // 0x3F
                            goto L_ShadeEdge;
                        }
                        c.V0 = 63; // 0x3F
                    L_ShadeNear:
                        c.V0 = c.V0 - c.FP;
                    L_ShadeEdge:
                        ps.WriteU8(c.S0 + 17, (byte)c.V0);
                        ps.WriteU8(c.S0 + 18, (byte)c.V0);
                        ps.WriteU8(c.S0 + 16, (byte)c.V0);
                        ps.WriteU8(c.S0 + 41, (byte)c.V0);
                        ps.WriteU8(c.S0 + 42, (byte)c.V0);
                        ps.WriteU8(c.S0 + 40, (byte)c.V0);
                    }
                // The walk ends at a zero link. The count after the loop is not read again before
                // S2 is reset.
                L_NextPanel:
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.S0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // +86 picks the half of a 16-byte row: the first four u16 values when nonzero, the
            // next four when zero. The row is chosen by the low byte of +48 times 16.
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 86);
            c.A0 = ps.ReadU8(c.S1 + 48);
            if (c.V0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                // A3 points at a block in the g_World area. Its u16 at +0, u16 at +4 and word at
                // +22 are combined with the entity's +2 and +6 to find each target slot.
                c.A3 = 2147942400u;
                c.A3 = c.A3 + 12430;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 1600;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                // A1 starts at -24 and grows by 16, so the four writes use the entity's +6 offset
                // by -24, -8, 8 and 24.
                c.A1 = 4294967272u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S1 + 6);
                    c.V1 = ps.ReadU16(c.A3 + 4);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = ps.ReadU32(c.A3 + 22);
                    // The sum is sign-extended from 16 bits and then divided by 16. For example,
                    // +6 = 128 with a zero at A3+4 gives row 6 on the first pass and rows 7, 8 and
                    // 9 after it.
                    c.V0 = (uint)((int)c.V0 >> 20);
                    // LO and HI hold the low and high halves of the signed 64-bit product. Only LO
                    // is used, as the row times the word at A3+22.
                    long product = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = ps.ReadU16(c.A2);
                    c.A2 = c.A2 + 2;
                    c.S2 = c.S2 + 1;
                    c.S4 = ps.ReadU16(c.S1 + 2);
                    c.V1 = ps.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    // The column is the entity's +2 plus the u16 at A3, sign-extended and divided
                    // by 16 in the same way.
                    c.V1 = (uint)((int)c.V1 >> 20);
                    // The slot index is column + LO * 16. It is doubled for u16 entries and added
                    // to the buffer pointer read from g_World base +12420.
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 2147942400u;
                    c.V1 = ps.ReadU32(c.V1 + 12420);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU16(c.V0, (ushort)c.A0);
                    // The loop runs exactly four times, one value per row offset, and A2 moves 2
                    // bytes per pass through the chosen half of the row.
                    c.V0 = (int)c.S2 < 4 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A1 = c.A1 + 16;
                }
                c.A1 = c.A1 + 16;
                goto L_Exit;
            }
            // With +86 zero, the same four-row walk reads from A2 + 8, which is the second half of
            // the same 16-byte row.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 12430;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1600;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 4294967272u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.S1 + 6);
                c.V1 = ps.ReadU16(c.A3 + 4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = ps.ReadU32(c.A3 + 22);
                c.V0 = (uint)((int)c.V0 >> 20);
                long product = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = ps.ReadU16(c.A2 + 8);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                c.S4 = ps.ReadU16(c.S1 + 2);
                c.V1 = ps.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU32(c.V1 + 12420);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                ps.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (int)c.S2 < 4 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.A1 + 16;
            }
            c.A1 = c.A1 + 16;
        // Every early exit and both tail loops meet here, so the saved registers are reloaded and
        // the 64-byte frame is released on each of those paths.
        L_Exit:
            c.RA = ps.ReadU32(c.SP + 60);
            c.FP = ps.ReadU32(c.SP + 56);
            c.S7 = ps.ReadU32(c.SP + 52);
            c.S6 = ps.ReadU32(c.SP + 48);
            c.S5 = ps.ReadU32(c.SP + 44);
            c.S4 = ps.ReadU32(c.SP + 40);
            c.S3 = ps.ReadU32(c.SP + 36);
            c.S2 = ps.ReadU32(c.SP + 32);
            c.S1 = ps.ReadU32(c.SP + 28);
            c.S0 = ps.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
        }
    }
}
