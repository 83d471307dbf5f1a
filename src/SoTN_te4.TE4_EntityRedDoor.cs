/*
 * Runs one frame of an entity whose record pointer arrives in A0. A step counter at offset 44
 * selects one of six handlers through a table of code addresses. The handlers set up the entity,
 * then swing an angle at offset 132 by 32 per frame from 0xc00 toward 0x1000 or 0x800 and back,
 * with bit 0x100 of offset 48 choosing the direction. Setup fills a linked list of 52-byte drawing
 * records whose index is kept at offset 100, and later handlers hide or show nodes through flag 8
 * at node offset 50. Unless a handler ends the frame early, a shared tail reshapes the visible
 * nodes from the angle using rcos and rsin. It then writes four 16-bit tile values into a grid,
 * taking them from one of two sets of four chosen by the flag at offset 86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_te4 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_EntityRedDoor(CpuContext c, IMemory m) {
        PSMemory mp = (PSMemory) m;
        // Set on the destroy path and by the handler that stops once the word at base+0x29b0
        // reaches 4. When true, the drawing and tile-writing tail after the switch is skipped, but
        // the saved registers are still restored at the end.
        bool finished = false;

        // Reserves a 64-byte frame and saves RA, FP and S0–S7 at offsets 24–60. Offset 16 stays
        // free and serves as a spill slot in the drawing loop, since all saved registers are in
        // use there.
        c.SP -= 64;
        mp.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        mp.WriteU32(c.SP + 60, c.RA);
        mp.WriteU32(c.SP + 56, c.FP);
        mp.WriteU32(c.SP + 52, c.S7);
        mp.WriteU32(c.SP + 48, c.S6);
        mp.WriteU32(c.SP + 44, c.S5);
        mp.WriteU32(c.SP + 40, c.S4);
        mp.WriteU32(c.SP + 36, c.S3);
        mp.WriteU32(c.SP + 32, c.S2);
        mp.WriteU32(c.SP + 24, c.S0);
        // The step is read as unsigned 16 bits. Values 0–5 go through the handler table. A step of
        // 6 or more skips the switch and goes straight to the tail, with V1 still holding that
        // step.
        c.V1 = mp.ReadU16(c.S1 + 44);
        c.V0 = c.V1 < 6 ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            // Handlers that move on set storeStep and leave the new step in V0, which is written
            // to offset 44 after the switch.
            bool storeStep = false;
            c.V0 = c.V1 << 2;
            // The table entry sits at base + step*4 − 9276. The word loaded from it is a code
            // address, and it is matched against the six handler addresses below.
            c.At = 2149318656;
            c.At = c.At + c.V0;
            c.V0 = mp.ReadU32(c.At - 9276);
            switch (c.V0) {
                // Setup handler. It initialises the record from a data block, sets offsets 84 and
                // 86, and acquires a list of drawing records. Only its near-player branch writes
                // the step, and that branch sets it to 4.
                case 0x801C0F18:
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 0x920;
                    c.RA = 0x801C0F28;
                    TE4_InitializeEntity(c, m);
                    c.V0 = 7;
                    mp.WriteU16(c.S1 + 84, (ushort)c.V0);
                    c.V0 = 1;
                    mp.WriteU16(c.S1 + 86, (ushort)c.V0);
                    c.V0 = 2147942400;
                    c.V0 = mp.ReadU16(c.V0 + 0x2eac);
                    c.V1 = mp.ReadU16(c.S1 + 48);
                    mp.WriteU16(c.S1 + 20, (ushort)0);
                    // Offset 36 takes a global 16-bit value minus 32, and offset 6 is raised by
                    // 31. The list fill below reads offset 6 back and subtracts 31, which recovers
                    // the value it had before setup.
                    c.V0 = c.V0 - 32;
                    mp.WriteU16(c.S1 + 36, (ushort)c.V0);
                    c.V0 = mp.ReadU16(c.S1 + 6);
                    c.V1 = c.V1 & 256;
                    c.V0 = c.V0 + 31;
                    mp.WriteU16(c.S1 + 6, (ushort)c.V0);
                    // Bit 0x100 of offset 48 picks the sign of a 4-unit shift stored at offset
                    // 134: 4 when the bit is clear, 0xFFFC (−4 in 16 bits) when it is set. Offset
                    // 2 is then moved by that shift.
                    if (c.V1 == 0) {
                        c.V0 = 4;
                    } else {
                        c.V0 = 0xfffffffc;
                    }
                    mp.WriteU16(c.S1 + 134, (ushort)c.V0);
                    c.V0 = mp.ReadU16(c.S1 + 2);
                    c.V1 = mp.ReadU16(c.S1 + 134);
                    // Calls a routine through the pointer table with A0=4 and A1=3. Its result,
                    // sign-extended from the low 16 bits, becomes the list index at offset 100. A
                    // low half of 0xFFFF becomes −1, which destroys the entity and ends the frame.
                    c.A0 = 4;
                    c.V0 = c.V0 + c.V1;
                    mp.WriteU16(c.S1 + 2, (ushort)c.V0);
                    c.V0 = 2147745792;
                    c.V0 = mp.ReadU32(c.V0 - 0x394c);
                    c.A1 = 3;
                    c.RA = 0x801C0F9C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int) c.V0 >> 16);
                    c.V1 = 0xffffffff;
                    mp.WriteU32(c.S1 + 100, c.V0);
                    if (c.V0 == c.V1) {
                        c.A0 = c.S1;
                        c.RA = 0x801C0FB8;
                        TE4_DestroyEntity(c, m);
                        finished = true;
                        break;
                    }
                    c.T0 = 2149056512;
                    c.T0 = c.T0 + 0x1064;
                    c.S2 = 0;
                    c.V1 = mp.ReadU32(c.S1 + 100);
                    c.A0 = mp.ReadU16(c.S1 + 6);
                    // Computes the list head as base + index*52 using shifts: index*3, then *12,
                    // then *13, then *52. For example, index 2 gives base+104. The same sum recurs
                    // in later handlers and in the tail, and every walk follows the word at node
                    // offset 0 until it is zero.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936;
                    c.V1 = c.V1 + 0x6a9c;
                    c.S0 = c.V0 + c.V1;
                    c.A3 = c.A0 - 31;
                    c.V0 = mp.ReadU32(c.S1 + 52);
                    // Sets bit 0x800000 in the word at offset 52 before the list is filled.
                    c.V1 = 8388608;
                    c.V0 = c.V0 | c.V1;
                    mp.WriteU32(c.S1 + 52, c.V0);
                    // A3 is the raised offset 6 minus 31, and A2 is that value plus 31. If offset
                    // 6 was 100 before setup, it is now 131, so A3 is 100 and A2 is 162. T0 walks
                    // a source table at 8 bytes per node, and A0 stays 7 bytes ahead of T0 so both
                    // advance by 8 together.
                    if (c.S0 != 0) {
                        c.A2 = c.A0 + 31;
                        c.A1 = 127;
                        c.A0 = c.T0 + 7;
                        while (true) {
                            // Interrupts.Poll is called at the top of each iteration here and in
                            // every later list walk.
                            Interrupts.Poll(c, m);
                            // Copies the node's eight source bytes into the corner pairs. Bytes
                            // 0–3 go to offsets 12, 24, 36 and 48, and bytes 4–7 go to offsets 13,
                            // 25, 37 and 49.
                            c.V0 = mp.ReadU8(c.T0);
                            mp.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = mp.ReadU8(c.A0 - 6);
                            mp.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = mp.ReadU8(c.A0 - 5);
                            mp.WriteU8(c.S0 + 36, (byte)c.V0);
                            c.V0 = mp.ReadU8(c.A0 - 4);
                            mp.WriteU8(c.S0 + 48, (byte)c.V0);
                            c.V0 = mp.ReadU8(c.A0 - 3);
                            mp.WriteU8(c.S0 + 13, (byte)c.V0);
                            c.V0 = mp.ReadU8(c.A0 - 2);
                            mp.WriteU8(c.S0 + 25, (byte)c.V0);
                            c.V0 = mp.ReadU8(c.A0 - 1);
                            mp.WriteU8(c.S0 + 37, (byte)c.V0);
                            c.V1 = mp.ReadU8(c.A0);
                            // Every node gets the same fixed 16-bit values: 31 at offset 26 and
                            // 408 at offset 14.
                            c.V0 = 31;
                            mp.WriteU16(c.S0 + 26, (ushort)c.V0);
                            c.V0 = 408;
                            mp.WriteU16(c.S0 + 14, (ushort)c.V0);
                            mp.WriteU8(c.S0 + 49, (byte)c.V1);
                            c.V0 = 2147942400;
                            c.V0 = mp.ReadU16(c.V0 + 0x2eac);
                            // Offsets 10 and 22 get A3, and offsets 34 and 46 get A2. Offset 38
                            // gets the same global-minus-32 value that setup stored in the entity
                            // at offset 36.
                            mp.WriteU16(c.S0 + 22, (ushort)c.A3);
                            mp.WriteU16(c.S0 + 10, (ushort)c.A3);
                            mp.WriteU16(c.S0 + 46, (ushort)c.A2);
                            mp.WriteU16(c.S0 + 34, (ushort)c.A2);
                            c.V0 = c.V0 - 32;
                            mp.WriteU16(c.S0 + 38, (ushort)c.V0);
                            if (c.S2 == 0) {
                                mp.WriteU16(c.S0 + 22, (ushort)c.A3);
                                mp.WriteU16(c.S0 + 10, (ushort)c.A3);
                                mp.WriteU16(c.S0 + 46, (ushort)c.A2);
                                mp.WriteU16(c.S0 + 34, (ushort)c.A2);
                            }
                            // Offset 50 starts at 6, and the three bytes at each of 4–6, 16–18,
                            // 28–30 and 40–42 are set to 127.
                            c.V0 = 6;
                            mp.WriteU16(c.S0 + 50, (ushort)c.V0);
                            c.V0 = 2;
                            mp.WriteU8(c.S0 + 5, (byte)c.A1);
                            mp.WriteU8(c.S0 + 6, (byte)c.A1);
                            mp.WriteU8(c.S0 + 4, (byte)c.A1);
                            mp.WriteU8(c.S0 + 17, (byte)c.A1);
                            mp.WriteU8(c.S0 + 18, (byte)c.A1);
                            mp.WriteU8(c.S0 + 16, (byte)c.A1);
                            mp.WriteU8(c.S0 + 29, (byte)c.A1);
                            mp.WriteU8(c.S0 + 30, (byte)c.A1);
                            mp.WriteU8(c.S0 + 28, (byte)c.A1);
                            mp.WriteU8(c.S0 + 41, (byte)c.A1);
                            mp.WriteU8(c.S0 + 42, (byte)c.A1);
                            mp.WriteU8(c.S0 + 40, (byte)c.A1);
                            // Node 2 is hidden with flag 8 when bit 0x100 is clear, and node 1
                            // when it is set; every other node stays visible. The tail skips
                            // hidden nodes entirely.
                            if (c.S2 == c.V0) {
                                c.V0 = mp.ReadU16(c.S1 + 48);
                                c.V0 = c.V0 & 256;
                                if (c.V0 == 0) {
                                    c.V0 = mp.ReadU16(c.S0 + 50);
                                    c.V0 = c.V0 | 8;
                                    mp.WriteU16(c.S0 + 50, (ushort)c.V0);
                                }
                            }
                            c.V0 = 1;
                            c.A0 = c.A0 + 8;
                            if (c.S2 == c.V0) {
                                c.V0 = mp.ReadU16(c.S1 + 48);
                                c.V0 = c.V0 & 256;
                                if (c.V0 != 0) {
                                    c.V0 = mp.ReadU16(c.S0 + 50);
                                    c.V0 = c.V0 | 8;
                                    mp.WriteU16(c.S0 + 50, (ushort)c.V0);
                                }
                            }
                            c.S2 = c.S2 + 1;
                            // Follows the link at node offset 0. A zero link ends the walk, so a
                            // list shorter than three nodes simply never reaches the index checks
                            // above.
                            c.S0 = mp.ReadU32(c.S0);
                            if (c.S0 == 0) {
                                break;
                            }
                            c.T0 = c.T0 + 8;
                        }
                        c.T0 = c.T0 + 8;
                    }
                    c.A0 = c.S1;
                    c.RA = 0x801C1168;
                    // The near-player test picks the starting state; a zero in V0 means the player
                    // is not near.
                    TE4_EntityIsNearPlayer(c, m);
                    if (c.V0 == 0) {
                        // Not near: the angle starts at 0xc00 and flag 8 is set on at most the
                        // first three nodes. The loop stops at three or at the end of a shorter
                        // list.
                        c.V0 = 0xc00;
                        c.V1 = mp.ReadU32(c.S1 + 100);
                        mp.WriteU16(c.S1 + 132, (ushort)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 = c.V1 + 0x6a9c;
                        c.S0 = c.V0 + c.V1;
                        c.S2 = 0;
                        if (c.S0 != 0) {
                            c.V1 = 3;
                            do {
                                Interrupts.Poll(c, m);
                                c.V0 = mp.ReadU16(c.S0 + 50);
                                c.S2 = c.S2 + 1;
                                c.V0 = c.V0 | 8;
                                mp.WriteU16(c.S0 + 50, (ushort)c.V0);
                                if (c.S2 == c.V1) {
                                    break;
                                }
                                c.S0 = mp.ReadU32(c.S0);
                            } while (c.S0 != 0);
                        }
                    } else {
                        // Near: calls a routine through the pointer table with 1600, 96 and −6
                        // when bit 0x100 is clear, and sets the angle to 0x1000. The bit is
                        // re-read after that call, so the second block, which passes 6 and sets
                        // 0x800, runs only when the bit is set at that point.
                        c.V0 = mp.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        c.A0 = 1600;
                        if (c.V0 == 0) {
                            c.A1 = 96;
                            c.V0 = 2147745792;
                            c.V0 = mp.ReadU32(c.V0 - 0x38ac);
                            c.A2 = 0xfffffffa;
                            c.RA = 0x801C119C;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mp.ReadU16(c.S1 + 48);
                            c.V1 = 0x1000;
                            c.V0 = c.V0 & 256;
                            mp.WriteU16(c.S1 + 132, (ushort)c.V1);
                        }
                        if (c.V0 != 0) {
                            c.A0 = 1600;
                            c.A1 = 96;
                            c.V0 = 2147745792;
                            c.V0 = mp.ReadU32(c.V0 - 0x38ac);
                            c.A2 = 6;
                            c.RA = 0x801C11CC;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 0x800;
                            mp.WriteU16(c.S1 + 132, (ushort)c.V0);
                        }
                        // Jumps the step to 4 and clears offset 86, so the tail writes the second
                        // set of four tile values. It also writes 0 to the words at base+0x2e94
                        // and base+0x29a8, and 24 to the word at base+0x29b0.
                        c.V0 = 4;
                        mp.WriteU16(c.S1 + 44, (ushort)c.V0);
                        c.V0 = 24;
                        mp.WriteU16(c.S1 + 86, (ushort)0);
                        c.At = 2147942400;
                        mp.WriteU32(c.At + 0x2e94, 0);
                        c.At = 2147942400;
                        mp.WriteU32(c.At + 0x29a8, 0);
                        c.At = 2147942400;
                        mp.WriteU32(c.At + 0x29b0, c.V0);
                    }
                    break;
                // Goes ahead only when the global 16-bit value at base+0x2eb4 equals 1, a call's
                // result differs from the value read at base+0x2e9c, and the player is near. Any
                // failed check leaves the step unchanged, so the checks repeat next frame.
                case 0x801C1264:
                    c.V1 = 2147942400;
                    c.V1 = mp.ReadU16(c.V1 + 0x2eb4);
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        break;
                    }
                    c.S0 = 2147942400;
                    c.S0 = mp.ReadU16(c.S0 + 0x2e9c);
                    c.RA = 0x801C1288;
                    Dispatcher.Call(c, m, 0x801C2B2C);
                    if (c.S0 == c.V0) {
                        break;
                    }
                    c.A0 = c.S1;
                    c.RA = 0x801C1298;
                    TE4_EntityIsNearPlayer(c, m);
                    if (c.V0 == 0) {
                        break;
                    }
                    // Makes the same ∓6 call as setup's near branch, but does not touch the angle.
                    c.V0 = mp.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    c.A0 = 1600;
                    if (c.V0 == 0) {
                        c.A1 = 96;
                        c.V0 = 2147745792;
                        c.V0 = mp.ReadU32(c.V0 - 0x38ac);
                        c.A2 = 0xfffffffa;
                        c.RA = 0x801C12CC;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mp.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        c.A0 = 1600;
                    }
                    if (c.V0 != 0) {
                        c.A1 = 96;
                        c.V0 = 2147745792;
                        c.V0 = mp.ReadU32(c.V0 - 0x38ac);
                        c.A2 = 6;
                        c.RA = 0x801C12F8;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    // Clears flag 8 on node 0 always. It also clears node 1 when bit 0x100 is
                    // clear, or node 2 when it is set, which is the one of nodes 1 and 2 that
                    // setup left visible.
                    c.V0 = mp.ReadU32(c.S1 + 100);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936;
                    c.V0 = c.V0 + 0x6a9c;
                    c.S0 = c.V1 + c.V0;
                    c.S2 = 0;
                    if (c.S0 != 0) {
                        c.A0 = 1;
                        c.V1 = 2;
                        while (true) {
                            Interrupts.Poll(c, m);
                            if (c.S2 == c.A0) {
                                c.V0 = mp.ReadU16(c.S1 + 48);
                                c.V0 = c.V0 & 256;
                                if (c.V0 == 0) {
                                    c.V0 = mp.ReadU16(c.S0 + 50);
                                    c.V0 = c.V0 & 65527;
                                    mp.WriteU16(c.S0 + 50, (ushort)c.V0);
                                }
                            }
                            if (c.S2 == c.V1) {
                                c.V0 = mp.ReadU16(c.S1 + 48);
                                c.V0 = c.V0 & 256;
                                if (c.V0 != 0) {
                                    c.V0 = mp.ReadU16(c.S0 + 50);
                                    c.V0 = c.V0 & 65527;
                                    mp.WriteU16(c.S0 + 50, (ushort)c.V0);
                                }
                            }
                            if (c.S2 == 0) {
                                c.V0 = mp.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 & 65527;
                                mp.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                            c.S0 = mp.ReadU32(c.S0);
                            if (c.S0 == 0) {
                                break;
                            }
                            c.S2 = c.S2 + 1;
                        }
                        c.S2 = c.S2 + 1;
                    }
                    // Clears offset 86, writes 0 to the base+0x29a8 word and 2 to the base+0x29b0
                    // word, then advances the step by one.
                    c.V0 = 2;
                    mp.WriteU16(c.S1 + 86, (ushort)0);
                    c.At = 2147942400;
                    mp.WriteU32(c.At + 0x29a8, 0);
                    c.At = 2147942400;
                    mp.WriteU32(c.At + 0x29b0, c.V0);
                    c.V0 = mp.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1;
                    storeStep = true;
                    break;
                // Moves the angle away from 0xc00 by 32 per frame: up to 0x1000 when bit 0x100 is
                // clear, down to 0x800 when it is set. Starting from 0xc00, either way takes
                // 0x400/32 = 32 frames, and the step advances on the frame the target is reached.
                case 0x801C13D4:
                    c.V0 = 24;
                    c.At = 2147942400;
                    mp.WriteU32(c.At + 0x29a8, 0);
                    c.At = 2147942400;
                    mp.WriteU32(c.At + 0x29b0, c.V0);
                    c.V0 = mp.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0) {
                        c.V0 = mp.ReadU16(c.S1 + 132);
                        c.V0 = c.V0 + 32;
                        mp.WriteU16(c.S1 + 132, (ushort)c.V0);
                        // The comparison uses the angle sign-extended from 16 bits. Any result of
                        // 0x1000 or above is clamped to 0x1000.
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int) c.V0 >> 16);
                        c.V0 = (int) c.V0 < 0x1000 ? 1u : 0;
                        if (c.V0 == 0) {
                            mp.WriteU16(c.S1 + 132, (ushort)0x1000);
                        }
                        c.V1 = (uint)(short) mp.ReadU16(c.S1 + 132);
                        c.V0 = 0x1000;
                    } else {
                        c.V0 = mp.ReadU16(c.S1 + 132);
                        c.V0 = c.V0 - 32;
                        mp.WriteU16(c.S1 + 132, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int) c.V0 >> 16);
                        // In the other direction, any result of 0x800 or below is clamped to
                        // 0x800.
                        c.V0 = (int) c.V0 < 0x801 ? 1u : 0;
                        if (c.V0 != 0) {
                            mp.WriteU16(c.S1 + 132, (ushort)0x800);
                        }
                        c.V1 = (uint)(short) mp.ReadU16(c.S1 + 132);
                        c.V0 = 0x800;
                    }
                    // V1 holds the re-read, sign-extended angle and V0 the target, so the step
                    // advances only when the two are equal.
                    if (c.V1 == c.V0) {
                        c.V0 = mp.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 1;
                        storeStep = true;
                    }
                    break;
                // Ends the whole frame, tail included, once the signed base+0x29b0 word is 4 or
                // more. Otherwise it writes 0x2000 (bit set) or 0x8000 (bit clear) to the
                // base+0x29a8 word and 3 to the base+0x29b0 word. This handler never advances the
                // step itself.
                case 0x801C1484:
                    c.V0 = 2147942400;
                    c.V0 = mp.ReadU32(c.V0 + 0x29b0);
                    c.V0 = (int) c.V0 < 4 ? 1u : 0;
                    if (c.V0 == 0) {
                        finished = true;
                        break;
                    }
                    c.V0 = mp.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 != 0) {
                        c.V0 = 0x2000;
                    } else {
                        c.V0 = 0x8000;
                    }
                    c.At = 2147942400;
                    mp.WriteU32(c.At + 0x29a8, c.V0);
                    c.V0 = 3;
                    c.At = 2147942400;
                    mp.WriteU32(c.At + 0x29b0, c.V0);
                    break;
                // Writes the opposite pairing from the previous handler: 0x8000 when bit 0x100 is
                // set and 0x2000 when it is clear, plus 4 to the base+0x29b0 word. The step
                // advances once the player is no longer near.
                case 0x801C14D0:
                    c.V0 = mp.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 != 0) {
                        c.V0 = 0x8000;
                    } else {
                        c.V0 = 0x2000;
                    }
                    c.At = 2147942400;
                    mp.WriteU32(c.At + 0x29a8, c.V0);
                    c.V0 = 4;
                    c.At = 2147942400;
                    mp.WriteU32(c.At + 0x29b0, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801C1504;
                    TE4_EntityIsNearPlayer(c, m);
                    if (c.V0 == 0) {
                        c.V0 = mp.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 1;
                        storeStep = true;
                    }
                    break;
                // Brings the angle back toward 0xc00 by 32 per frame, from whichever side it was
                // moved, clamping at 0xc00. Only on the frame it arrives are all nodes hidden, the
                // pointer-table routine called with 0x64d, 96 and ∓6, and offset 86 set to 1.
                case 0x801C1518:
                    c.V0 = 4;
                    c.At = 2147942400;
                    mp.WriteU32(c.At + 0x29a8, 0);
                    c.At = 2147942400;
                    mp.WriteU32(c.At + 0x29b0, c.V0);
                    c.V0 = mp.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0) {
                        c.V0 = mp.ReadU16(c.S1 + 132);
                        c.V0 = c.V0 - 32;
                        mp.WriteU16(c.S1 + 132, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int) c.V0 >> 16);
                        // Coming from above, any result of 0xc00 or less snaps to 0xc00; coming
                        // from below, any result of 0xc00 or more does.
                        c.V0 = (int) c.V0 < 0xc01 ? 1u : 0;
                        if (c.V0 != 0) {
                            mp.WriteU16(c.S1 + 132, (ushort)0xc00);
                        }
                    } else {
                        c.V0 = mp.ReadU16(c.S1 + 132);
                        c.V0 = c.V0 + 32;
                        mp.WriteU16(c.S1 + 132, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int) c.V0 >> 16);
                        c.V0 = (int) c.V0 < 0xc00 ? 1u : 0;
                        if (c.V0 == 0) {
                            mp.WriteU16(c.S1 + 132, (ushort)0xc00);
                        }
                    }
                    c.V1 = (uint)(short) mp.ReadU16(c.S1 + 132);
                    c.V0 = 0xc00;
                    if (c.V1 != c.V0) {
                        break;
                    }
                    c.V0 = mp.ReadU32(c.S1 + 100);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936;
                    c.V0 = c.V0 + 0x6a9c;
                    c.S0 = c.V1 + c.V0;
                    if (c.S0 != 0) {
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = mp.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            mp.WriteU16(c.S0 + 50, (ushort)c.V0);
                            c.S0 = mp.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                    c.V0 = mp.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    c.A0 = 0x64d;
                    if (c.V0 == 0) {
                        c.A1 = 96;
                        c.V0 = 2147745792;
                        c.V0 = mp.ReadU32(c.V0 - 0x38ac);
                        c.A2 = 0xfffffffa;
                        c.RA = 0x801C1620;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mp.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        c.A0 = 0x64d;
                    }
                    if (c.V0 != 0) {
                        c.A1 = 96;
                        c.V0 = 2147745792;
                        c.V0 = mp.ReadU32(c.V0 - 0x38ac);
                        c.A2 = 6;
                        c.RA = 0x801C164C;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    // V0 holds 1 here, so storeStep writes step 1 rather than step+1, and the
                    // step-1 check after the switch then skips its two calls.
                    c.V0 = 1;
                    mp.WriteU16(c.S1 + 86, (ushort)c.V0);
                    storeStep = true;
                    break;
                // A table word that matches none of the handlers is called through the dispatcher.
                // The method returns right after, without running the tail or the register restore
                // below.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // After any handler that did not finish, the possibly updated step is re-read into V1
            // for the check that follows.
            if (!finished) {
                if (storeStep) {
                    mp.WriteU16(c.S1 + 44, (ushort)c.V0);
                }
                c.V1 = mp.ReadU16(c.S1 + 44);
            }
        }
        if (!finished) {
            c.V0 = 1;
            c.A0 = 1;
            // Unless the step is 1, calls two routines through the pointer table: the first with
            // A0=1 and A1=0x20, the second with A0=1 and A1=1.
            if (c.V1 != c.V0) {
                c.V0 = 2147745792;
                c.V0 = mp.ReadU32(c.V0 - 0x38e4);
                c.A1 = 0x20;
                c.RA = 0x801C167C;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1;
                c.V0 = 2147745792;
                c.V0 = mp.ReadU32(c.V0 - 0x38e0);
                c.A1 = 1;
                c.RA = 0x801C1694;
                Dispatcher.Call(c, m, c.V0);
            }
            // S4 is the reference position: offset 2 minus the shift at 134, plus 1 when bit 0x100
            // is clear or minus 1 when set. With the bit clear and offset 2 at 204 after setup
            // added 4, S4 is 204 − 4 + 1 = 201. With the bit set, subtracting 0xFFFC wraps, and
            // the low 16 bits still come out as +4.
            c.A0 = mp.ReadU16(c.S1 + 2);
            c.V1 = mp.ReadU16(c.S1 + 134);
            c.V0 = mp.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            c.A0 = c.A0 - c.V1;
            if (c.V0 == 0) {
                c.S4 = c.A0 + 1;
            } else {
                c.S4 = c.A0 - 1;
            }
            c.V0 = mp.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 0x6a9c;
            c.S0 = c.V1 + c.V0;
            c.V1 = mp.ReadU16(c.S1 + 132);
            c.S2 = 0;
            if (c.S0 != 0) {
                // The angle is sign-extended into S3, and the test S3 < 0xe01 is spilled to stack
                // offset 16. FP is the angle's low 10 bits divided by 16, giving 0–63; for
                // example, 0xe00 gives 0x200 >> 4 = 32. S6 keeps FP and S5 holds FP + 63.
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int) c.V0 >> 16);
                c.T1 = (int) c.S3 < 0xe01 ? 1u : 0;
                mp.WriteU32(c.SP + 16, c.T1);
                c.V0 = c.V1 & 0x3ff;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 63;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mp.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 8;
                    // Nodes carrying flag 8 at offset 50 are skipped, so only visible nodes are
                    // reshaped.
                    if (c.V0 == 0) {
                        c.V0 = mp.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 == 0) {
                            // With bit 0x100 clear, node 0's shape follows the angle. The S7 it
                            // produces is reused by every later node in the same pass, so node 0
                            // must be visited first.
                            if (c.S2 == 0) {
                                c.A0 = c.S3;
                                c.RA = 0x801C1748;
                                // S7 = S4 + (rcos result >> 8) * 2, so a return of 4096 gives S4 +
                                // 32 and a return of 0 gives S4. The result is stored at offsets
                                // 32 and 8.
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int) c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                mp.WriteU16(c.S0 + 32, (ushort)c.S7);
                                mp.WriteU16(c.S0 + 8, (ushort)c.S7);
                                c.RA = 0x801C1768;
                                // The rsin result is shifted right 4, tripled, then shifted right
                                // 7. A return of 4096 becomes 256, then 768, then 6, and offsets
                                // 44 and 20 get offset 8 minus that.
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int) c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = mp.ReadU16(c.S0 + 8);
                                c.V1 = (uint)((int) c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                mp.WriteU16(c.S0 + 44, (ushort)c.V0);
                                mp.WriteU16(c.S0 + 20, (ushort)c.V0);
                                // For angles of 3969 and above, offsets 44 and 20 are instead
                                // forced to offset 8 plus 1.
                                c.V0 = (int) c.S3 < 3969 ? 1u : 0;
                                if (c.V0 == 0) {
                                    c.V0 = mp.ReadU16(c.S0 + 8);
                                    c.V0 = c.V0 + 1;
                                    mp.WriteU16(c.S0 + 44, (ushort)c.V0);
                                    mp.WriteU16(c.S0 + 20, (ushort)c.V0);
                                }
                                // The spilled S3 < 0xe01 test chooses the bytes written: 177 and
                                // 183 when true, 178 and 182 otherwise, at offsets 12/36 and
                                // 24/48.
                                c.T1 = mp.ReadU32(c.SP + 16);
                                if (c.T1 != 0) {
                                    c.V0 = 177;
                                    mp.WriteU8(c.S0 + 36, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 12, (byte)c.V0);
                                    c.V0 = 183;
                                } else {
                                    c.V0 = 178;
                                    mp.WriteU8(c.S0 + 36, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 12, (byte)c.V0);
                                    c.V0 = 182;
                                }
                                mp.WriteU8(c.S0 + 48, (byte)c.V0);
                                mp.WriteU8(c.S0 + 24, (byte)c.V0);
                                // The triples at 16–18 and 40–42 get 127 − FP, or 63 exactly at
                                // 0x1000, where FP is 0. For example, at 0xe00 they get 127 − 32 =
                                // 95.
                                c.V0 = 0x1000;
                                if (c.S3 != c.V0) {
                                    c.V0 = 127;
                                    c.V0 = c.V0 - c.FP;
                                } else {
                                    c.V0 = 63;
                                }
                                mp.WriteU8(c.S0 + 17, (byte)c.V0);
                                mp.WriteU8(c.S0 + 18, (byte)c.V0);
                                mp.WriteU8(c.S0 + 16, (byte)c.V0);
                                mp.WriteU8(c.S0 + 41, (byte)c.V0);
                                mp.WriteU8(c.S0 + 42, (byte)c.V0);
                                mp.WriteU8(c.S0 + 40, (byte)c.V0);
                            } else {
                                // For each later visible node, offsets 32 and 8 get S4, and
                                // offsets 44 and 20 get node 0's S7. Their triples at 4–6 and
                                // 28–30 get FP, or 63 at 0x1000.
                                c.V0 = 0x1000;
                                mp.WriteU16(c.S0 + 32, (ushort)c.S4);
                                mp.WriteU16(c.S0 + 8, (ushort)c.S4);
                                mp.WriteU16(c.S0 + 44, (ushort)c.S7);
                                mp.WriteU16(c.S0 + 20, (ushort)c.S7);
                                if (c.S3 == c.V0) {
                                    c.V0 = 63;
                                    mp.WriteU8(c.S0 + 5, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 6, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 4, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 29, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 30, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 28, (byte)c.V0);
                                } else {
                                    mp.WriteU8(c.S0 + 5, (byte)c.S6);
                                    mp.WriteU8(c.S0 + 6, (byte)c.S6);
                                    mp.WriteU8(c.S0 + 4, (byte)c.S6);
                                    mp.WriteU8(c.S0 + 29, (byte)c.S6);
                                    mp.WriteU8(c.S0 + 30, (byte)c.S6);
                                    mp.WriteU8(c.S0 + 28, (byte)c.S6);
                                }
                            }
                        } else {
                            // With bit 0x100 set, node 0 is handled as a mirror. S7 from rcos goes
                            // to offsets 44 and 20, and the rsin term is added to offset 20 to
                            // fill offsets 32 and 8.
                            if (c.S2 == 0) {
                                c.A0 = c.S3;
                                c.RA = 0x801C183C;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int) c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                mp.WriteU16(c.S0 + 44, (ushort)c.S7);
                                mp.WriteU16(c.S0 + 20, (ushort)c.S7);
                                c.RA = 0x801C185C;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int) c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = mp.ReadU16(c.S0 + 20);
                                c.V1 = (uint)((int) c.V1 >> 7);
                                c.V0 = c.V0 + c.V1;
                                mp.WriteU16(c.S0 + 32, (ushort)c.V0);
                                mp.WriteU16(c.S0 + 8, (ushort)c.V0);
                                // For angles below 2176, offsets 32 and 8 become offset 20 minus 1
                                // instead.
                                c.V0 = (int) c.S3 < 2176 ? 1u : 0;
                                if (c.V0 != 0) {
                                    c.V0 = mp.ReadU16(c.S0 + 20);
                                    c.V0 = c.V0 - 1;
                                    mp.WriteU16(c.S0 + 32, (ushort)c.V0);
                                    mp.WriteU16(c.S0 + 8, (ushort)c.V0);
                                }
                                // Angles below 2560 write 178/182 and angles above 2560 write
                                // 177/183. At exactly 2560 neither block runs, so those bytes keep
                                // their earlier values.
                                c.V0 = (int) c.S3 < 2560 ? 1u : 0;
                                if (c.V0 != 0) {
                                    c.V0 = 178;
                                    mp.WriteU8(c.S0 + 36, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 12, (byte)c.V0);
                                    c.V0 = 182;
                                    mp.WriteU8(c.S0 + 48, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 24, (byte)c.V0);
                                }
                                c.V0 = (int) c.S3 < 2561 ? 1u : 0;
                                if (c.V0 == 0) {
                                    c.V0 = 177;
                                    mp.WriteU8(c.S0 + 36, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 12, (byte)c.V0);
                                    c.V0 = 183;
                                    mp.WriteU8(c.S0 + 48, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 24, (byte)c.V0);
                                }
                                // The triples at 4–6 and 28–30 get 127 at 0x800, and otherwise S5
                                // (FP + 63). At 0x900, for example, FP is 16, so they get 79.
                                c.V0 = 0x800;
                                if (c.S3 == c.V0) {
                                    c.V0 = 127;
                                    mp.WriteU8(c.S0 + 5, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 6, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 4, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 29, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 30, (byte)c.V0);
                                    mp.WriteU8(c.S0 + 28, (byte)c.V0);
                                } else {
                                    c.V0 = 127;
                                    mp.WriteU8(c.S0 + 5, (byte)c.S5);
                                    mp.WriteU8(c.S0 + 6, (byte)c.S5);
                                    mp.WriteU8(c.S0 + 4, (byte)c.S5);
                                    mp.WriteU8(c.S0 + 29, (byte)c.S5);
                                    mp.WriteU8(c.S0 + 30, (byte)c.S5);
                                    mp.WriteU8(c.S0 + 28, (byte)c.S5);
                                }
                            } else {
                                // For later visible nodes, offsets 32 and 8 get S7 − 1 and offsets
                                // 44 and 20 get S4. Their triples at 16–18 and 40–42 get 63 − FP,
                                // which is 47 at 0x900, or 63 at 0x800.
                                c.V0 = c.S7 - 1;
                                mp.WriteU16(c.S0 + 32, (ushort)c.V0);
                                mp.WriteU16(c.S0 + 8, (ushort)c.V0);
                                c.V0 = 0x800;
                                mp.WriteU16(c.S0 + 44, (ushort)c.S4);
                                mp.WriteU16(c.S0 + 20, (ushort)c.S4);
                                if (c.S3 != c.V0) {
                                    c.V0 = 63;
                                    c.V0 = c.V0 - c.FP;
                                } else {
                                    c.V0 = 63;
                                }
                                mp.WriteU8(c.S0 + 17, (byte)c.V0);
                                mp.WriteU8(c.S0 + 18, (byte)c.V0);
                                mp.WriteU8(c.S0 + 16, (byte)c.V0);
                                mp.WriteU8(c.S0 + 41, (byte)c.V0);
                                mp.WriteU8(c.S0 + 42, (byte)c.V0);
                                mp.WriteU8(c.S0 + 40, (byte)c.V0);
                            }
                        }
                    }
                    // Follows the link. S2 counts the nodes visited, so a node's position in the
                    // list decides which branch above it takes.
                    c.S0 = mp.ReadU32(c.S0);
                    if (c.S0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // Offset 86 picks the tile set. A nonzero value, as setup and the closing handler
            // leave it, reads from offset 0 of the 16-byte entry. A zero value reads from offset
            // 8.
            c.V0 = (uint)(short) mp.ReadU16(c.S1 + 86);
            c.A0 = mp.ReadU8(c.S1 + 48);
            uint tileOffset = c.V0 != 0 ? 0u : 8u;
            c.S2 = 0;
            c.A3 = 2147942400;
            c.A3 = c.A3 + 0x2b3e;
            // The entry is chosen by the low byte of offset 48, at 16 bytes per entry. A2 then
            // moves 2 bytes per write across the chosen four values.
            c.V1 = 2149056512;
            c.V1 = c.V1 + 0xb24;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 takes the values −24, −8, 8 and 24 across the four writes, one row offset each,
            // 16 units apart.
            c.A1 = 0xffffffe8;
            while (true) {
                Interrupts.Poll(c, m);
                // Row = (offset 6 + A1 + the 16-bit value at A3+4), truncated to signed 16 bits
                // and shifted right 4. For example, 300 − 24 + 20 = 296, and 296 >> 4 gives 18.
                // The row is multiplied as a signed value by the word at A3+22, and only LO is
                // used.
                c.V0 = mp.ReadU16(c.S1 + 6);
                c.V1 = mp.ReadU16(c.A3 + 4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mp.ReadU32(c.A3 + 22);
                c.V0 = (uint)((int) c.V0 >> 20);
                long product = (long)(int) c.V0 * (int) c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = mp.ReadU16(c.A2 + tileOffset);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                // Column = (offset 2 + the 16-bit value at A3), with the same 16-bit truncation
                // and shift right 4.
                c.S4 = mp.ReadU16(c.S1 + 2);
                c.V1 = mp.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int) c.V1 >> 20);
                // Cell index = column + LO*16. It is doubled for 16-bit cells and added to the
                // pointer word at base+0x2b34, and the tile value is stored at the resulting
                // address.
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400;
                c.V1 = mp.ReadU32(c.V1 + 0x2b34);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mp.WriteU16(c.V0, (ushort)c.A0);
                // Stops after exactly four writes.
                c.V0 = (int) c.S2 < 4 ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.A1 + 16;
            }
            c.A1 = c.A1 + 16;
        }
        // Restores the saved registers and pops the 64-byte frame. Every path reaches this point
        // except the unmatched-table return.
        c.RA = mp.ReadU32(c.SP + 60);
        c.FP = mp.ReadU32(c.SP + 56);
        c.S7 = mp.ReadU32(c.SP + 52);
        c.S6 = mp.ReadU32(c.SP + 48);
        c.S5 = mp.ReadU32(c.SP + 44);
        c.S4 = mp.ReadU32(c.SP + 40);
        c.S3 = mp.ReadU32(c.SP + 36);
        c.S2 = mp.ReadU32(c.SP + 32);
        c.S1 = mp.ReadU32(c.SP + 28);
        c.S0 = mp.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
