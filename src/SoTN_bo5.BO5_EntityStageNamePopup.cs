/*
 * Advances a per-frame state machine for one entity whose base arrives in A0. A step halfword at
 * +44 and a substep halfword at +46 select the work, while a countdown word at +128 and two
 * halfword levels at +144 and +146 pace it. Step 0 gets an index from a dispatched call, uses the
 * 52-byte record at that index as the head of a linked chain of nodes, lays out their fields and
 * runs the step-1 handlers in the same call. Step 1 moves through a five-entry jump table that
 * times, widens and fades parts of the chain, then hands over to a 64-call wait in step 2. Step 3
 * fades part of the chain, refills the last 80 nodes and runs BO5_StageNamePopupDissolver over
 * them, then narrows the node kept at +132 until DestroyEntity_bo5 removes the entity. The entity
 * keeps pointers into the chain at +124, +132, +136 and +140, each node's first word links to the
 * next, and three local flags route every path to one shared tail.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo5 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_EntityStageNamePopup(CpuContext c, IMemory m) {
        // The memory is cast to PSMemory for its sized reads and writes, and every access below
        // goes through p. Passing any other IMemory implementation makes this cast throw.
        var p = (PSMemory)m;
        // Reserves a 168-byte frame and saves S0 to S4 and RA in its top 24 bytes, +144 to +164.
        // They are reloaded from the same slots at the tail, so code below can overwrite these
        // registers freely.
        c.SP = c.SP - 168;
        p.WriteU32(c.SP + 152, c.S2);
        // S2 holds the entity base for the whole call because A0 is reused at once. Every entity
        // field below, +44, +46, +124 and so on, is addressed from S2.
        c.S2 = c.A0;
        p.WriteU32(c.SP + 164, c.RA);
        p.WriteU32(c.SP + 160, c.S4);
        p.WriteU32(c.SP + 156, c.S3);
        p.WriteU32(c.SP + 148, c.S1);
        p.WriteU32(c.SP + 144, c.S0);
        // The step number. Together with the substep at +46 it selects all the work done this
        // call. Values above 3 match no branch, and such a call only prints.
        c.A0 = p.ReadU16(c.S2 + 44);
        c.A2 = 1;
        // These flags replace jumps into shared code. destroy sends the entity to
        // DestroyEntity_bo5 instead of printing. runStepOne runs the step-1 jump table, which step
        // 0 also triggers right after its setup. advance writes V0 + 1 into the substep at the
        // tail.
        bool destroy = false;
        bool runStepOne = false;
        bool advance = false;
        // Step 1 goes straight to the substep jump table below and does nothing else here.
        if (c.A0 == c.A2) {
            c.V0 = (uint) ((int) (c.A0) < (int) (2) ? 1 : 0);
            runStepOne = true;
        } else {
            c.V0 = (uint) ((int) (c.A0) < (int) (2) ? 1 : 0);
            if (c.V0 == 0) {
                // A1 = 2 survives into the step-3 code, where substep 2 is recognised by comparing
                // against A1 rather than against a literal.
                c.A1 = 2;
                // Step 2 is a pure wait. The word at +128 drops by one per call, and on reaching 0
                // the substep is cleared and the step becomes 3. With the 64 loaded by the last
                // step-1 handler, the switch happens on the 64th call.
                if (c.A0 == c.A1) {
                    c.V0 = 3;
                    c.V0 = p.ReadU32(c.S2 + 128);
                    c.V0 = c.V0 - 1;
                    p.WriteU32(c.S2 + 128, c.V0);
                    if (c.V0 == 0) {
                        c.V0 = 3;
                        p.WriteU16(c.S2 + 46, (ushort) 0);
                        p.WriteU16(c.S2 + 44, (ushort) c.V0);
                    }
                } else {
                    c.V0 = 3;
                    // Step 3 is taken here. A0 still holds the step value 3, which is why substep
                    // 3 is later matched by comparing against A0.
                    if (c.A0 == c.V0) {
                        // Substep for step 3. Values above 3 fall through every test below, and
                        // the call only prints.
                        c.V1 = p.ReadU16(c.S2 + 46);
                        // Substep 1 refills the tail of the chain for the dissolve and starts a
                        // 112-call countdown. A2 still holds 1 from the step test above.
                        if (c.V1 == c.A2) {
                            c.V0 = (uint) ((int) (c.V1) < (int) (2) ? 1 : 0);
                            c.S0 = p.ReadU32(c.S2 + 124);
                            c.S1 = 0;
                            // Sets +50 to 8 on the first four nodes from +124. S1 is bumped to 1
                            // before the loop, and the break comes when it reaches 4, after the
                            // fourth write.
                            c.V1 = 8;
                            c.S1 = c.S1 + 1;
                            while (true) {
                                // Interrupts.Poll is called once at the top of every loop in this
                                // routine, so polling keeps pace with the number of nodes visited.
                                Interrupts.Poll(c, m);
                                c.V0 = (uint) ((int) (c.S1) < (int) (4) ? 1 : 0);
                                p.WriteU16(c.S0 + 50, (ushort) c.V1);
                                // Each node's first word links to the next node, and every loop
                                // here advances by following that link.
                                c.S0 = p.ReadU32(c.S0);
                                if (c.V0 == 0) {
                                    break;
                                }
                                c.S1 = c.S1 + 1;
                            }
                            c.S1 = c.S1 + 1;
                            // Starting at the node kept in +140, four runs of 20 nodes each are
                            // filled, alternating ascending and descending ramps. These 80 nodes
                            // are the same 80 that step 0 laid out in two runs of 40 from +140.
                            c.S0 = p.ReadU32(c.S2 + 140);
                            c.S1 = 0;
                            c.S3 = 128;
                            c.S4 = 53;
                            // A1 holds the index before its increment, times 4. Over the 20 nodes
                            // the byte at +19 therefore runs 0, 4, 8 and so on up to 76.
                            c.A1 = c.S1 << 2;
                            while (true) {
                                Interrupts.Poll(c, m);
                                // The three bytes +4 to +6 are set to 128 and then read back as
                                // one word. That packed word is copied to +16, +28 and +40, with
                                // the byte at +7 carried along unchanged.
                                p.WriteU8(c.S0 + 4, (byte) c.S3);
                                p.WriteU8(c.S0 + 5, (byte) c.S3);
                                p.WriteU8(c.S0 + 6, (byte) c.S3);
                                c.V0 = p.ReadU32(c.S0 + 4);
                                c.V1 = p.ReadU32(c.S0 + 4);
                                c.A0 = p.ReadU32(c.S0 + 4);
                                c.S1 = c.S1 + 1;
                                p.WriteU32(c.S0 + 16, c.V0);
                                p.WriteU32(c.S0 + 28, c.V1);
                                p.WriteU32(c.S0 + 40, c.A0);
                                p.WriteU8(c.S0 + 19, (byte) c.A1);
                                // RA is loaded with a fixed return address before each call, as
                                // the callee sees it under the register calling convention.
                                c.RA = 2149256492;
                                Random_bo5(c, m);
                                // Only the low two bits of Random_bo5's result are kept, so the
                                // byte at +31 gets a value from 0 to 3 per node.
                                c.V0 = c.V0 & 3;
                                p.WriteU8(c.S0 + 31, (byte) c.V0);
                                // The index is tested after its increment, so exactly 20 nodes are
                                // written before the break.
                                c.V0 = (uint) ((int) (c.S1) < (int) (20) ? 1 : 0);
                                // On every node of this run, +43 is cleared and +50 is set to 53.
                                p.WriteU8(c.S0 + 43, (byte) 0);
                                p.WriteU16(c.S0 + 50, (ushort) c.S4);
                                c.S0 = p.ReadU32(c.S0);
                                if (c.V0 == 0) {
                                    break;
                                }
                                c.A1 = c.S1 << 2;
                            }
                            c.A1 = c.S1 << 2;
                            c.S1 = 0;
                            c.S3 = 128;
                            c.V0 = 20;
                            while (true) {
                                Interrupts.Poll(c, m);
                                // Descending ramp: V0 is reset to 20 on each pass, so +19 receives
                                // the low byte of -(20 - S1) * 4. For S1 = 0 that is -80 (byte
                                // 176), and for S1 = 19 it is -4 (byte 252).
                                c.V0 = c.V0 - c.S1;
                                c.S1 = c.S1 + 1;
                                c.V0 = c.V0 << 2;
                                p.WriteU8(c.S0 + 4, (byte) c.S3);
                                p.WriteU8(c.S0 + 5, (byte) c.S3);
                                p.WriteU8(c.S0 + 6, (byte) c.S3);
                                c.V1 = p.ReadU32(c.S0 + 4);
                                c.A0 = p.ReadU32(c.S0 + 4);
                                c.A1 = p.ReadU32(c.S0 + 4);
                                c.V0 = 0 - c.V0;
                                p.WriteU32(c.S0 + 16, c.V1);
                                p.WriteU32(c.S0 + 28, c.A0);
                                p.WriteU32(c.S0 + 40, c.A1);
                                p.WriteU8(c.S0 + 19, (byte) c.V0);
                                c.RA = 2149256596;
                                Random_bo5(c, m);
                                c.V0 = c.V0 & 3;
                                p.WriteU8(c.S0 + 31, (byte) c.V0);
                                c.V0 = 53;
                                p.WriteU16(c.S0 + 50, (ushort) c.V0);
                                c.V0 = (uint) ((int) (c.S1) < (int) (20) ? 1 : 0);
                                p.WriteU8(c.S0 + 43, (byte) 0);
                                c.S0 = p.ReadU32(c.S0);
                                if (c.V0 == 0) {
                                    break;
                                }
                                c.V0 = 20;
                            }
                            // The next two loops repeat the ascending and descending runs with
                            // identical values on the following 40 nodes.
                            c.V0 = 20;
                            c.S1 = 0;
                            c.S3 = 128;
                            c.S4 = 53;
                            c.A1 = c.S1 << 2;
                            while (true) {
                                Interrupts.Poll(c, m);
                                p.WriteU8(c.S0 + 4, (byte) c.S3);
                                p.WriteU8(c.S0 + 5, (byte) c.S3);
                                p.WriteU8(c.S0 + 6, (byte) c.S3);
                                c.V0 = p.ReadU32(c.S0 + 4);
                                c.V1 = p.ReadU32(c.S0 + 4);
                                c.A0 = p.ReadU32(c.S0 + 4);
                                c.S1 = c.S1 + 1;
                                p.WriteU32(c.S0 + 16, c.V0);
                                p.WriteU32(c.S0 + 28, c.V1);
                                p.WriteU32(c.S0 + 40, c.A0);
                                p.WriteU8(c.S0 + 19, (byte) c.A1);
                                c.RA = 2149256696;
                                Random_bo5(c, m);
                                c.V0 = c.V0 & 3;
                                p.WriteU8(c.S0 + 31, (byte) c.V0);
                                c.V0 = (uint) ((int) (c.S1) < (int) (20) ? 1 : 0);
                                p.WriteU8(c.S0 + 43, (byte) 0);
                                p.WriteU16(c.S0 + 50, (ushort) c.S4);
                                c.S0 = p.ReadU32(c.S0);
                                if (c.V0 == 0) {
                                    break;
                                }
                                c.A1 = c.S1 << 2;
                            }
                            c.A1 = c.S1 << 2;
                            c.S1 = 0;
                            c.S3 = 128;
                            c.V0 = 20;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = c.V0 - c.S1;
                                c.S1 = c.S1 + 1;
                                c.V0 = c.V0 << 2;
                                p.WriteU8(c.S0 + 4, (byte) c.S3);
                                p.WriteU8(c.S0 + 5, (byte) c.S3);
                                p.WriteU8(c.S0 + 6, (byte) c.S3);
                                c.V1 = p.ReadU32(c.S0 + 4);
                                c.A0 = p.ReadU32(c.S0 + 4);
                                c.A1 = p.ReadU32(c.S0 + 4);
                                c.V0 = 0 - c.V0;
                                p.WriteU32(c.S0 + 16, c.V1);
                                p.WriteU32(c.S0 + 28, c.A0);
                                p.WriteU32(c.S0 + 40, c.A1);
                                p.WriteU8(c.S0 + 19, (byte) c.V0);
                                c.RA = 2149256800;
                                Random_bo5(c, m);
                                c.V0 = c.V0 & 3;
                                p.WriteU8(c.S0 + 31, (byte) c.V0);
                                c.V0 = 53;
                                p.WriteU16(c.S0 + 50, (ushort) c.V0);
                                c.V0 = (uint) ((int) (c.S1) < (int) (20) ? 1 : 0);
                                p.WriteU8(c.S0 + 43, (byte) 0);
                                c.S0 = p.ReadU32(c.S0);
                                if (c.V0 == 0) {
                                    break;
                                }
                                c.V0 = 20;
                            }
                            c.V0 = 20;
                            // V0 is loaded with the substep before advance is set, because the
                            // tail writes V0 + 1 back to +46. The countdown of 112 paces substep
                            // 2.
                            c.V0 = p.ReadU16(c.S2 + 46);
                            c.V1 = 112;
                            p.WriteU32(c.S2 + 128, c.V1);
                            advance = true;
                        } else {
                            c.V0 = (uint) ((int) (c.V1) < (int) (2) ? 1 : 0);
                            if (c.V0 != 0) {
                                // Substep 0 fades the third and fourth nodes of the +124 chain.
                                // Reading +124 and then following two links skips the first two
                                // nodes.
                                if (c.V1 == 0) {
                                    c.S1 = 0;
                                    c.S0 = p.ReadU32(c.S2 + 124);
                                    c.S0 = p.ReadU32(c.S0);
                                    c.V1 = 21;
                                    c.S0 = p.ReadU32(c.S0);
                                    do {
                                        Interrupts.Poll(c, m);
                                        // Each of the two nodes gets +50 = 21, and the low byte of
                                        // the level at +146 goes into all twelve bytes +4..+6,
                                        // +16..+18, +28..+30 and +40..+42.
                                        p.WriteU16(c.S0 + 50, (ushort) c.V1);
                                        c.V0 = p.ReadU8(c.S2 + 146);
                                        c.S1 = c.S1 + 1;
                                        p.WriteU8(c.S0 + 42, (byte) c.V0);
                                        p.WriteU8(c.S0 + 41, (byte) c.V0);
                                        p.WriteU8(c.S0 + 40, (byte) c.V0);
                                        p.WriteU8(c.S0 + 30, (byte) c.V0);
                                        p.WriteU8(c.S0 + 29, (byte) c.V0);
                                        p.WriteU8(c.S0 + 28, (byte) c.V0);
                                        p.WriteU8(c.S0 + 18, (byte) c.V0);
                                        p.WriteU8(c.S0 + 17, (byte) c.V0);
                                        p.WriteU8(c.S0 + 16, (byte) c.V0);
                                        p.WriteU8(c.S0 + 6, (byte) c.V0);
                                        p.WriteU8(c.S0 + 5, (byte) c.V0);
                                        p.WriteU8(c.S0 + 4, (byte) c.V0);
                                        c.V0 = (uint) ((int) (c.S1) < (int) (2) ? 1 : 0);
                                        c.S0 = p.ReadU32(c.S0);
                                    } while (c.V0 != 0);
                                    // The level drops by 4 per call, and the shift moves bit 15
                                    // into the sign, so a negative halfword ends the substep.
                                    // Starting from the 128 left by step 1, the bytes written are
                                    // 128, 124 and so on down to 0. The 33rd call produces -4,
                                    // which is pinned to 0 and advances the substep.
                                    c.V0 = p.ReadU16(c.S2 + 146);
                                    c.V0 = c.V0 - 4;
                                    p.WriteU16(c.S2 + 146, (ushort) c.V0);
                                    c.V0 = c.V0 << 16;
                                    if ((int) c.V0 < 0) {
                                        c.V0 = p.ReadU16(c.S2 + 46);
                                        p.WriteU16(c.S2 + 146, (ushort) 0);
                                        advance = true;
                                    }
                                } else {
                                    c.S1 = 0;
                                }
                            } else if (c.V1 == c.A1) {
                                c.S0 = p.ReadU32(c.S2 + 140);
                                if (c.S0 != 0) {
                                    do {
                                        Interrupts.Poll(c, m);
                                        c.A0 = c.S0;
                                        c.RA = 2149256876;
                                        BO5_StageNamePopupDissolver(c, m);
                                        c.S0 = p.ReadU32(c.S0);
                                    } while (c.S0 != 0);
                                }
                                // The countdown set in substep 1 runs down here. The substep
                                // advances when it reaches 0, so substep 2 lasts 112 calls.
                                c.V0 = p.ReadU32(c.S2 + 128);
                                c.V0 = c.V0 - 1;
                                p.WriteU32(c.S2 + 128, c.V0);
                                if (c.V0 == 0) {
                                    c.V0 = p.ReadU16(c.S2 + 46);
                                    advance = true;
                                }
                            } else if (c.V1 == c.A0) {
                                c.S0 = p.ReadU32(c.S2 + 140);
                                if (c.S0 != 0) {
                                    do {
                                        Interrupts.Poll(c, m);
                                        c.A0 = c.S0;
                                        c.RA = 2149256956;
                                        BO5_StageNamePopupDissolver(c, m);
                                        c.S0 = p.ReadU32(c.S0);
                                    } while (c.S0 != 0);
                                }
                                // +10 rises by 2 and +22 is set equal to it. +34 falls by 2 and
                                // +46 is set equal to it. Meanwhile +8 and +32 each fall by 2, and
                                // +20 and +44 each rise by 2.
                                c.S0 = p.ReadU32(c.S2 + 132);
                                c.V0 = p.ReadU16(c.S0 + 10);
                                c.V1 = p.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 + 2;
                                p.WriteU16(c.S0 + 10, (ushort) c.V0);
                                p.WriteU16(c.S0 + 22, (ushort) c.V0);
                                c.V0 = p.ReadU16(c.S0 + 34);
                                c.V1 = c.V1 - 2;
                                p.WriteU16(c.S0 + 8, (ushort) c.V1);
                                c.V1 = p.ReadU16(c.S0 + 32);
                                c.A0 = (uint) (short) p.ReadU16(c.S0 + 10);
                                c.V0 = c.V0 - 2;
                                p.WriteU16(c.S0 + 34, (ushort) c.V0);
                                p.WriteU16(c.S0 + 46, (ushort) c.V0);
                                c.V0 = p.ReadU16(c.S0 + 20);
                                c.V1 = c.V1 - 2;
                                p.WriteU16(c.S0 + 32, (ushort) c.V1);
                                c.V1 = (uint) (short) p.ReadU16(c.S0 + 34);
                                c.V0 = c.V0 + 2;
                                p.WriteU16(c.S0 + 20, (ushort) c.V0);
                                c.V0 = p.ReadU16(c.S0 + 44);
                                // The comparison uses signed values and destroys the entity once
                                // +34 drops below +10. From the 153 and 201 left by step 1, after
                                // 12 calls both are 177 and nothing happens. The 13th call gives
                                // 179 and 175, and that call destroys the entity.
                                c.V1 = (uint) ((int) (c.V1) < (int) (c.A0) ? 1 : 0);
                                c.V0 = c.V0 + 2;
                                p.WriteU16(c.S0 + 44, (ushort) c.V0);
                                destroy = c.V1 != 0;
                            }
                        }
                    }
                }
            } else {
                c.A1 = 2;
                // Step 0 is taken here. The entity removes itself at once if a global word or a
                // global byte is nonzero.
                if (c.A0 == 0) {
                    c.V0 = 2148073472;
                    c.V0 = p.ReadU32(c.V0 + 30996);
                    destroy = c.V0 != 0;
                    if (!destroy) {
                        c.V0 = 2147745792;
                        // This is the same global byte that the last step-1 handler sets to 1.
                        // Once any entity has reached that handler, a later step-0 entity is
                        // destroyed while the byte stays nonzero.
                        c.V0 = p.ReadU8(c.V0 - 16914);
                        destroy = c.V0 != 0;
                    }
                    if (!destroy) {
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 1156;
                        c.RA = 2149254116;
                        // BO5_InitializeEntity is called with A0 pointing at a fixed data address.
                        // S2 still holds the entity base.
                        BO5_InitializeEntity(c, m);
                        c.A0 = 4;
                        c.V0 = 2147745792;
                        // A function pointer is read from a global slot and called through
                        // Dispatcher.Call with A0 = 4 and A1 = 87. The V0 it returns is the index
                        // used below.
                        c.V0 = p.ReadU32(c.V0 - 14408);
                        c.A1 = 87;
                        c.RA = 2149254140;
                        Dispatcher.Call(c, m, c.V0);
                        // Only the low 16 bits of the result count: they are sign-extended, and -1
                        // (0xFFFF) destroys the entity instead of continuing setup.
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint) ((int) c.V0 >> (int) 16);
                        c.V0 = uint.MaxValue;
                        destroy = c.A0 == c.V0;
                        // The index is scaled to a byte offset in steps: 2A + A = 3A, times 4
                        // gives 12A, plus A gives 13A, times 4 gives 52A. Index 3, for example,
                        // lands 156 bytes past the fixed base, and the record there heads the
                        // chain.
                        c.V0 = c.A0 << 1;
                    }
                    if (!destroy) {
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 = c.V1 + 28652;
                        c.S0 = c.V0 + c.V1;
                        c.V0 = p.ReadU32(c.S2 + 52);
                        c.V1 = 8388608;
                        // The index is stored at +100 and the chain head at +124, and bit 23
                        // (8388608) is ORed into the flag word at +52.
                        p.WriteU32(c.S2 + 100, c.A0);
                        p.WriteU32(c.S2 + 124, c.S0);
                        c.V0 = c.V0 | c.V1;
                        p.WriteU32(c.S2 + 52, c.V0);
                        // Sets +50 to 8 on every node until a zero link. The walk leaves S0 at 0,
                        // which is why the head is reloaded from +124 right after.
                        if (c.S0 != 0) {
                            c.V0 = 8;
                            do {
                                Interrupts.Poll(c, m);
                                p.WriteU16(c.S0 + 50, (ushort) c.V0);
                                c.S0 = p.ReadU32(c.S0);
                            } while (c.S0 != 0);
                        }
                        // Lays out the first four nodes, two per iteration over two iterations.
                        // Most constants sit in registers across iterations. T3, T4, T5 and T6,
                        // assigned inside the loop, are reused by the setup code after it.
                        c.S0 = p.ReadU32(c.S2 + 124);
                        c.S1 = 0;
                        c.S3 = 17;
                        c.T7 = 415;
                        c.T2 = 4;
                        c.T1 = 120;
                        c.T0 = 40;
                        c.A3 = 12;
                        c.A2 = 157;
                        c.A1 = 128;
                        c.A0 = 197;
                        c.V1 = 8;
                        c.V0 = 192;
                        while (true) {
                            Interrupts.Poll(c, m);
                            // V0 is reset to 192 on every pass, so both nodes of the first pair
                            // get 192 at +38 and both of the second pair get 191.
                            c.V0 = c.V0 - c.S1;
                            c.S1 = c.S1 + 1;
                            c.T4 = 124;
                            c.T6 = 64;
                            c.T3 = 104;
                            p.WriteU16(c.S0 + 26, (ushort) c.S3);
                            p.WriteU16(c.S0 + 14, (ushort) c.T7);
                            p.WriteU8(c.S0 + 36, (byte) c.T2);
                            p.WriteU8(c.S0 + 12, (byte) c.T2);
                            p.WriteU8(c.S0 + 48, (byte) c.T1);
                            p.WriteU8(c.S0 + 24, (byte) c.T1);
                            p.WriteU8(c.S0 + 25, (byte) 0);
                            p.WriteU8(c.S0 + 13, (byte) 0);
                            p.WriteU8(c.S0 + 49, (byte) c.T0);
                            p.WriteU8(c.S0 + 37, (byte) c.T0);
                            p.WriteU16(c.S0 + 8, (ushort) c.A3);
                            p.WriteU16(c.S0 + 32, (ushort) c.A3);
                            p.WriteU16(c.S0 + 10, (ushort) c.A2);
                            p.WriteU16(c.S0 + 22, (ushort) c.A2);
                            p.WriteU16(c.S0 + 20, (ushort) c.A1);
                            p.WriteU16(c.S0 + 44, (ushort) c.A1);
                            p.WriteU16(c.S0 + 34, (ushort) c.A0);
                            p.WriteU16(c.S0 + 46, (ushort) c.A0);
                            p.WriteU16(c.S0 + 38, (ushort) c.V0);
                            p.WriteU16(c.S0 + 50, (ushort) c.V1);
                            c.S0 = p.ReadU32(c.S0);
                            c.T5 = 244;
                            p.WriteU16(c.S0 + 26, (ushort) c.S3);
                            p.WriteU16(c.S0 + 14, (ushort) c.T7);
                            p.WriteU8(c.S0 + 36, (byte) c.V1);
                            p.WriteU8(c.S0 + 12, (byte) c.V1);
                            p.WriteU8(c.S0 + 48, (byte) c.T4);
                            p.WriteU8(c.S0 + 24, (byte) c.T4);
                            p.WriteU8(c.S0 + 25, (byte) c.T6);
                            p.WriteU8(c.S0 + 13, (byte) c.T6);
                            p.WriteU8(c.S0 + 49, (byte) c.T3);
                            p.WriteU8(c.S0 + 37, (byte) c.T3);
                            p.WriteU16(c.S0 + 8, (ushort) c.A1);
                            p.WriteU16(c.S0 + 32, (ushort) c.A1);
                            p.WriteU16(c.S0 + 10, (ushort) c.A2);
                            p.WriteU16(c.S0 + 38, (ushort) c.V0);
                            c.V0 = (uint) ((int) (c.S1) < (int) (2) ? 1 : 0);
                            p.WriteU16(c.S0 + 22, (ushort) c.A2);
                            p.WriteU16(c.S0 + 20, (ushort) c.T5);
                            p.WriteU16(c.S0 + 44, (ushort) c.T5);
                            p.WriteU16(c.S0 + 34, (ushort) c.A0);
                            p.WriteU16(c.S0 + 46, (ushort) c.A0);
                            p.WriteU16(c.S0 + 50, (ushort) c.V1);
                            c.S0 = p.ReadU32(c.S0);
                            if (c.V0 == 0) {
                                break;
                            }
                            c.V0 = 192;
                        }
                        // The fifth node is remembered at +136 and laid out like the first node of
                        // each pair, except that +14 gets 413 and +38 gets 191.
                        c.V0 = 192;
                        c.S1 = 0;
                        c.T8 = 17;
                        c.S4 = 415;
                        c.T2 = 17;
                        c.A2 = 413;
                        c.V0 = 4;
                        p.WriteU32(c.S2 + 136, c.S0);
                        p.WriteU8(c.S0 + 36, (byte) c.V0);
                        p.WriteU8(c.S0 + 12, (byte) c.V0);
                        c.V0 = 120;
                        c.T1 = 40;
                        c.A1 = 12;
                        c.A0 = 157;
                        p.WriteU8(c.S0 + 48, (byte) c.V0);
                        p.WriteU8(c.S0 + 24, (byte) c.V0);
                        c.V0 = 128;
                        c.V1 = 197;
                        c.T0 = 191;
                        c.A3 = 8;
                        p.WriteU16(c.S0 + 26, (ushort) c.T2);
                        p.WriteU16(c.S0 + 14, (ushort) c.A2);
                        p.WriteU8(c.S0 + 25, (byte) 0);
                        p.WriteU8(c.S0 + 13, (byte) 0);
                        p.WriteU8(c.S0 + 49, (byte) c.T1);
                        p.WriteU8(c.S0 + 37, (byte) c.T1);
                        p.WriteU16(c.S0 + 8, (ushort) c.A1);
                        p.WriteU16(c.S0 + 32, (ushort) c.A1);
                        p.WriteU16(c.S0 + 10, (ushort) c.A0);
                        p.WriteU16(c.S0 + 22, (ushort) c.A0);
                        p.WriteU16(c.S0 + 20, (ushort) c.V0);
                        p.WriteU16(c.S0 + 44, (ushort) c.V0);
                        p.WriteU16(c.S0 + 34, (ushort) c.V1);
                        p.WriteU16(c.S0 + 46, (ushort) c.V1);
                        p.WriteU16(c.S0 + 38, (ushort) c.T0);
                        p.WriteU16(c.S0 + 50, (ushort) c.A3);
                        // The sixth node follows the pattern of the second node of each pair,
                        // again with 413 at +14 and 191 at +38. A2 is then reused as 8 for its
                        // bytes at +12 and +36.
                        c.S0 = p.ReadU32(c.S0);
                        c.T7 = 12;
                        p.WriteU16(c.S0 + 14, (ushort) c.A2);
                        c.A2 = 8;
                        p.WriteU16(c.S0 + 26, (ushort) c.T2);
                        p.WriteU8(c.S0 + 36, (byte) c.A2);
                        p.WriteU8(c.S0 + 12, (byte) c.A2);
                        p.WriteU8(c.S0 + 48, (byte) c.T4);
                        p.WriteU8(c.S0 + 24, (byte) c.T4);
                        p.WriteU8(c.S0 + 25, (byte) c.T6);
                        p.WriteU8(c.S0 + 13, (byte) c.T6);
                        p.WriteU8(c.S0 + 49, (byte) c.T3);
                        p.WriteU8(c.S0 + 37, (byte) c.T3);
                        p.WriteU16(c.S0 + 8, (ushort) c.V0);
                        p.WriteU16(c.S0 + 32, (ushort) c.V0);
                        p.WriteU16(c.S0 + 10, (ushort) c.A0);
                        p.WriteU16(c.S0 + 22, (ushort) c.A0);
                        p.WriteU16(c.S0 + 20, (ushort) c.T5);
                        p.WriteU16(c.S0 + 44, (ushort) c.T5);
                        p.WriteU16(c.S0 + 34, (ushort) c.V1);
                        p.WriteU16(c.S0 + 46, (ushort) c.V1);
                        p.WriteU16(c.S0 + 38, (ushort) c.T0);
                        p.WriteU16(c.S0 + 50, (ushort) c.A3);
                        // The seventh node is remembered at +132. It gets its own constants,
                        // including +7 = 3, and it is the node whose edges step 1 widens and step
                        // 3 narrows.
                        c.S0 = p.ReadU32(c.S0);
                        c.S3 = 128;
                        p.WriteU32(c.S2 + 132, c.S0);
                        p.WriteU8(c.S0 + 12, (byte) 0);
                        c.V1 = p.ReadU8(c.S0 + 12);
                        c.A3 = 4;
                        p.WriteU8(c.S0 + 24, (byte) c.T6);
                        c.A0 = p.ReadU8(c.S0 + 24);
                        c.V0 = 3;
                        p.WriteU8(c.S0 + 7, (byte) c.V0);
                        c.V0 = 26;
                        p.WriteU16(c.S0 + 26, (ushort) c.V0);
                        c.V0 = 351;
                        p.WriteU16(c.S0 + 14, (ushort) c.V0);
                        c.V0 = 192;
                        p.WriteU8(c.S0 + 13, (byte) c.V0);
                        p.WriteU8(c.S0 + 25, (byte) c.V0);
                        c.V0 = 255;
                        p.WriteU8(c.S0 + 37, (byte) c.V0);
                        p.WriteU8(c.S0 + 49, (byte) c.V0);
                        c.V0 = 155;
                        p.WriteU16(c.S0 + 10, (ushort) c.V0);
                        p.WriteU16(c.S0 + 22, (ushort) c.V0);
                        c.V0 = 199;
                        p.WriteU16(c.S0 + 34, (ushort) c.V0);
                        p.WriteU16(c.S0 + 46, (ushort) c.V0);
                        c.V0 = 16;
                        p.WriteU16(c.S0 + 8, (ushort) c.A1);
                        p.WriteU16(c.S0 + 32, (ushort) c.A1);
                        p.WriteU16(c.S0 + 20, (ushort) c.T5);
                        p.WriteU16(c.S0 + 44, (ushort) c.T5);
                        // Two packed words are built in place. Bytes +4..+6 (16, 40, 0) are read
                        // as a word and copied to +16. Bytes +28..+30 (8, 0, 56) are read as a
                        // word and copied to +40.
                        p.WriteU8(c.S0 + 4, (byte) c.V0);
                        p.WriteU8(c.S0 + 5, (byte) c.T1);
                        p.WriteU8(c.S0 + 36, (byte) c.V1);
                        p.WriteU8(c.S0 + 48, (byte) c.A0);
                        p.WriteU8(c.S0 + 6, (byte) 0);
                        c.V1 = p.ReadU32(c.S0 + 4);
                        c.V0 = 56;
                        p.WriteU8(c.S0 + 28, (byte) c.A2);
                        p.WriteU8(c.S0 + 29, (byte) 0);
                        p.WriteU8(c.S0 + 30, (byte) c.V0);
                        c.A0 = p.ReadU32(c.S0 + 28);
                        c.V0 = 176;
                        p.WriteU16(c.S0 + 38, (ushort) c.V0);
                        c.V0 = 29;
                        p.WriteU16(c.S0 + 50, (ushort) c.V0);
                        p.WriteU32(c.S0 + 16, c.V1);
                        p.WriteU32(c.S0 + 40, c.A0);
                        // The eighth node is remembered at +140 and starts the 80 nodes that step
                        // 3 refills and dissolves.
                        c.S0 = p.ReadU32(c.S0);
                        c.A2 = 120;
                        p.WriteU32(c.S2 + 140, c.S0);
                        c.V1 = c.S1 + 157;
                        // First run of 40 nodes. For index i: +10/+22 = 157 + i and +34/+46 = 158
                        // + i; +13/+25 = i and +37/+49 = i + 1; +8/+32 = 12 and +20/+44 = 128.
                        // Consecutive nodes thus cover consecutive one-unit bands, e.g. i = 5
                        // gives 162 and 163.
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S1 + 158;
                            c.A1 = c.S1;
                            c.V0 = c.S1 + 1;
                            c.S1 = c.V0;
                            c.V0 = c.S1;
                            p.WriteU8(c.S0 + 49, (byte) c.V0);
                            p.WriteU8(c.S0 + 37, (byte) c.V0);
                            c.V0 = 168;
                            p.WriteU16(c.S0 + 10, (ushort) c.V1);
                            p.WriteU16(c.S0 + 22, (ushort) c.V1);
                            // The bytes 120, 120, 168 at +4..+6 are packed into one word, which is
                            // copied to +16, +28 and +40 on every node of both runs.
                            p.WriteU8(c.S0 + 4, (byte) c.A2);
                            p.WriteU8(c.S0 + 5, (byte) c.A2);
                            p.WriteU8(c.S0 + 6, (byte) c.V0);
                            c.V1 = p.ReadU32(c.S0 + 4);
                            p.WriteU16(c.S0 + 34, (ushort) c.A0);
                            p.WriteU16(c.S0 + 46, (ushort) c.A0);
                            c.A0 = p.ReadU32(c.S0 + 4);
                            p.WriteU8(c.S0 + 25, (byte) c.A1);
                            p.WriteU8(c.S0 + 13, (byte) c.A1);
                            c.A1 = p.ReadU32(c.S0 + 4);
                            c.V0 = 192;
                            p.WriteU16(c.S0 + 38, (ushort) c.V0);
                            // The index is compared after its increment, so the break follows the
                            // 40th node. S0 is then left on the first node of the second run.
                            c.V0 = (uint) ((int) (c.S1) < (int) (40) ? 1 : 0);
                            p.WriteU16(c.S0 + 26, (ushort) c.T8);
                            p.WriteU16(c.S0 + 14, (ushort) c.S4);
                            p.WriteU16(c.S0 + 8, (ushort) c.T7);
                            p.WriteU16(c.S0 + 32, (ushort) c.T7);
                            p.WriteU16(c.S0 + 20, (ushort) c.S3);
                            p.WriteU16(c.S0 + 44, (ushort) c.S3);
                            p.WriteU8(c.S0 + 12, (byte) c.A3);
                            p.WriteU8(c.S0 + 36, (byte) c.A3);
                            p.WriteU8(c.S0 + 48, (byte) c.A2);
                            p.WriteU8(c.S0 + 24, (byte) c.A2);
                            p.WriteU16(c.S0 + 50, (ushort) c.T7);
                            p.WriteU32(c.S0 + 16, c.V1);
                            p.WriteU32(c.S0 + 28, c.A0);
                            p.WriteU32(c.S0 + 40, c.A1);
                            c.S0 = p.ReadU32(c.S0);
                            if (c.V0 == 0) {
                                break;
                            }
                            c.V1 = c.S1 + 157;
                        }
                        // Second run of 40 nodes, with the same bands 157 + i to 158 + i. Here
                        // +8/+32 = 128, +20/+44 = 244, +13/+25 = 64 + i, +37/+49 = 65 + i and +50
                        // = 12.
                        c.V1 = c.S1 + 157;
                        c.S1 = 0;
                        c.T4 = 17;
                        c.T3 = 128;
                        c.T2 = 244;
                        c.T1 = 8;
                        c.T0 = 124;
                        c.A3 = 120;
                        c.V1 = c.S1 + 157;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S1 + 158;
                            c.A1 = c.S1 + 64;
                            c.V0 = 415;
                            p.WriteU16(c.S0 + 14, (ushort) c.V0);
                            c.V0 = 168;
                            p.WriteU16(c.S0 + 10, (ushort) c.V1);
                            p.WriteU16(c.S0 + 22, (ushort) c.V1);
                            p.WriteU8(c.S0 + 4, (byte) c.A3);
                            p.WriteU8(c.S0 + 5, (byte) c.A3);
                            p.WriteU8(c.S0 + 6, (byte) c.V0);
                            c.V1 = p.ReadU32(c.S0 + 4);
                            c.A2 = c.S1 + 65;
                            p.WriteU16(c.S0 + 34, (ushort) c.A0);
                            p.WriteU16(c.S0 + 46, (ushort) c.A0);
                            c.A0 = p.ReadU32(c.S0 + 4);
                            c.S1 = c.S1 + 1;
                            p.WriteU8(c.S0 + 25, (byte) c.A1);
                            p.WriteU8(c.S0 + 13, (byte) c.A1);
                            c.A1 = p.ReadU32(c.S0 + 4);
                            c.V0 = 192;
                            p.WriteU16(c.S0 + 38, (ushort) c.V0);
                            c.V0 = 12;
                            p.WriteU16(c.S0 + 50, (ushort) c.V0);
                            c.V0 = (uint) ((int) (c.S1) < (int) (40) ? 1 : 0);
                            p.WriteU16(c.S0 + 26, (ushort) c.T4);
                            p.WriteU16(c.S0 + 8, (ushort) c.T3);
                            p.WriteU16(c.S0 + 32, (ushort) c.T3);
                            p.WriteU16(c.S0 + 20, (ushort) c.T2);
                            p.WriteU16(c.S0 + 44, (ushort) c.T2);
                            p.WriteU8(c.S0 + 12, (byte) c.T1);
                            p.WriteU8(c.S0 + 36, (byte) c.T1);
                            p.WriteU8(c.S0 + 48, (byte) c.T0);
                            p.WriteU8(c.S0 + 24, (byte) c.T0);
                            p.WriteU8(c.S0 + 49, (byte) c.A2);
                            p.WriteU8(c.S0 + 37, (byte) c.A2);
                            p.WriteU32(c.S0 + 16, c.V1);
                            p.WriteU32(c.S0 + 28, c.A0);
                            p.WriteU32(c.S0 + 40, c.A1);
                            c.S0 = p.ReadU32(c.S0);
                            if (c.V0 == 0) {
                                break;
                            }
                            c.V1 = c.S1 + 157;
                        }
                        c.V1 = c.S1 + 157;
                        // Sets a countdown of 32 for the first step-1 handler. runStepOne makes
                        // the jump table run in this same call, so that countdown already drops
                        // once during setup.
                        c.V0 = 32;
                        p.WriteU32(c.S2 + 128, c.V0);
                        runStepOne = true;
                    }
                }
            }
        }
        // Step-1 handlers are chosen by substep through a table of code addresses. Each case label
        // below is one such address.
        if (runStepOne) {
            c.V1 = p.ReadU16(c.S2 + 46);
            // The comparison is unsigned, so any substep of 5 or more skips the table and the call
            // goes straight to printing.
            c.V0 = (uint) (c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The table entry is read at a fixed base plus substep times 4, less 1420. Substep
                // 2, for example, reads the word 8 bytes past the entry for substep 0.
                c.At = 2149187584;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU32(c.At - 1420);
                switch (c.V0) {
                    // This handler waits out the countdown, decrementing it while nonzero. From
                    // the 32 set in step 0, whose first decrement happens in the setup call, it
                    // finds 0 on the 33rd call. It then sets +8/+20/+32/+44 of the +132 node to
                    // 128, +10/+22/+34/+46 to 177 and +50 to 21, and advances.
                    case 2149255344: {
                        c.V0 = p.ReadU32(c.S2 + 128);
                        if (c.V0 != 0) {
                            c.V0 = c.V0 - 1;
                            p.WriteU32(c.S2 + 128, c.V0);
                        } else {
                            c.V0 = c.V0 - 1;
                            c.S0 = p.ReadU32(c.S2 + 132);
                            c.V0 = 128;
                            p.WriteU16(c.S0 + 32, (ushort) c.V0);
                            p.WriteU16(c.S0 + 8, (ushort) c.V0);
                            p.WriteU16(c.S0 + 44, (ushort) c.V0);
                            p.WriteU16(c.S0 + 20, (ushort) c.V0);
                            c.V0 = 177;
                            p.WriteU16(c.S0 + 22, (ushort) c.V0);
                            p.WriteU16(c.S0 + 10, (ushort) c.V0);
                            p.WriteU16(c.S0 + 46, (ushort) c.V0);
                            p.WriteU16(c.S0 + 34, (ushort) c.V0);
                            c.V0 = 21;
                            p.WriteU16(c.S0 + 50, (ushort) c.V0);
                            c.V0 = p.ReadU16(c.S2 + 46);
                            advance = true;
                        }
                        break;
                    }
                    // This handler opens the +132 node one step per call on two axes. A0 records
                    // whether either edge moved this call.
                    case 2149255424: {
                        c.S0 = p.ReadU32(c.S2 + 132);
                        c.V0 = (uint) (short) p.ReadU16(c.S0 + 10);
                        c.V1 = c.V0;
                        // While +10 is at least 156, it drops by 4 together with +22, and +34/+46
                        // rise by 4. From 177 this takes six calls, ending at 153 and 201.
                        c.V0 = (uint) ((int) (c.V0) < (int) (156) ? 1 : 0);
                        if (c.V0 != 0) {
                            c.A0 = 0;
                        } else {
                            c.A0 = 0;
                            c.A0 = 1;
                            c.V0 = p.ReadU16(c.S0 + 34);
                            c.V1 = c.V1 - 4;
                            p.WriteU16(c.S0 + 10, (ushort) c.V1);
                            p.WriteU16(c.S0 + 22, (ushort) c.V1);
                            c.V0 = c.V0 + 4;
                            p.WriteU16(c.S0 + 34, (ushort) c.V0);
                            p.WriteU16(c.S0 + 46, (ushort) c.V0);
                        }
                        c.V0 = (uint) (short) p.ReadU16(c.S0 + 8);
                        c.V1 = c.V0;
                        // While +8 is at least 13, it drops by 8 together with +32, and +20/+44
                        // rise by 8. From 128 this takes 15 calls, ending at 8 and 248.
                        c.V0 = (uint) ((int) (c.V0) < (int) (13) ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = c.A0 & 255;
                        } else {
                            c.V0 = c.A0 & 255;
                            c.A0 = c.A0 | 1;
                            c.V0 = p.ReadU16(c.S0 + 20);
                            c.V1 = c.V1 - 8;
                            p.WriteU16(c.S0 + 8, (ushort) c.V1);
                            p.WriteU16(c.S0 + 32, (ushort) c.V1);
                            c.V0 = c.V0 + 8;
                            p.WriteU16(c.S0 + 20, (ushort) c.V0);
                            p.WriteU16(c.S0 + 44, (ushort) c.V0);
                            c.V0 = c.A0 & 255;
                        }
                        // On the first call in which neither edge moved (the 16th in the trace
                        // above), the countdown and both levels at +144 and +146 are cleared and
                        // the substep advances.
                        if (c.V0 == 0) {
                            c.V0 = p.ReadU16(c.S2 + 46);
                            p.WriteU32(c.S2 + 128, 0);
                            p.WriteU16(c.S2 + 144, (ushort) 0);
                            p.WriteU16(c.S2 + 146, (ushort) 0);
                            advance = true;
                        }
                        break;
                    }
                    // This handler raises the level at +144 by 3 per call and writes its low byte
                    // into the twelve colour-like bytes of the two nodes from +136. From 0 it
                    // reaches 129 on the 43rd call, the first value not below 128, and the substep
                    // is bumped then.
                    case 2149255576: {
                        c.V0 = p.ReadU16(c.S2 + 144);
                        c.V0 = c.V0 + 3;
                        p.WriteU16(c.S2 + 144, (ushort) c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint) ((int) c.V0 >> (int) 16);
                        c.V0 = (uint) ((int) (c.V0) < (int) (128) ? 1 : 0);
                        if (c.V0 != 0) {
                            c.S1 = 0;
                        } else {
                            c.S1 = 0;
                            c.V0 = p.ReadU16(c.S2 + 46);
                            c.V0 = c.V0 + 1;
                            // This handler increments +46 itself instead of going through advance.
                            // The node writes below still happen in the same call.
                            p.WriteU16(c.S2 + 46, (ushort) c.V0);
                        }
                        c.S0 = p.ReadU32(c.S2 + 136);
                        c.V1 = 117;
                        p.WriteU16(c.S0 + 50, (ushort) c.V1);
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = p.ReadU8(c.S2 + 144);
                            c.S1 = c.S1 + 1;
                            p.WriteU8(c.S0 + 42, (byte) c.V0);
                            p.WriteU8(c.S0 + 41, (byte) c.V0);
                            p.WriteU8(c.S0 + 40, (byte) c.V0);
                            p.WriteU8(c.S0 + 30, (byte) c.V0);
                            p.WriteU8(c.S0 + 29, (byte) c.V0);
                            p.WriteU8(c.S0 + 28, (byte) c.V0);
                            p.WriteU8(c.S0 + 18, (byte) c.V0);
                            p.WriteU8(c.S0 + 17, (byte) c.V0);
                            p.WriteU8(c.S0 + 16, (byte) c.V0);
                            p.WriteU8(c.S0 + 6, (byte) c.V0);
                            p.WriteU8(c.S0 + 5, (byte) c.V0);
                            p.WriteU8(c.S0 + 4, (byte) c.V0);
                            c.V0 = (uint) ((int) (c.S1) < (int) (2) ? 1 : 0);
                            c.S0 = p.ReadU32(c.S0);
                            if (c.V0 == 0) {
                                break;
                            }
                            // +50 = 117 is set on the first node before the loop and on the second
                            // node here, after the link was followed.
                            p.WriteU16(c.S0 + 50, (ushort) c.V1);
                        }
                        break;
                    }
                    // This handler cross-fades: +144 falls by 2 per call and is pinned at 0, while
                    // +146 is derived from it and written to four nodes of the +124 chain.
                    case 2149255720: {
                        c.V0 = p.ReadU16(c.S2 + 144);
                        c.V0 = c.V0 - 2;
                        p.WriteU16(c.S2 + 144, (ushort) c.V0);
                        c.V0 = c.V0 << 16;
                        // Shifting bit 15 into the sign tests for a negative halfword. A negative
                        // level is reset to 0 before it is written to the nodes.
                        if ((int) c.V0 >= 0) {
                            c.S1 = 0;
                        } else {
                            c.S1 = 0;
                            p.WriteU16(c.S2 + 144, (ushort) 0);
                        }
                        c.S0 = p.ReadU32(c.S2 + 136);
                        c.V1 = 53;
                        do {
                            Interrupts.Poll(c, m);
                            p.WriteU16(c.S0 + 50, (ushort) c.V1);
                            c.V0 = p.ReadU8(c.S2 + 144);
                            c.S1 = c.S1 + 1;
                            p.WriteU8(c.S0 + 42, (byte) c.V0);
                            p.WriteU8(c.S0 + 41, (byte) c.V0);
                            p.WriteU8(c.S0 + 40, (byte) c.V0);
                            p.WriteU8(c.S0 + 30, (byte) c.V0);
                            p.WriteU8(c.S0 + 29, (byte) c.V0);
                            p.WriteU8(c.S0 + 28, (byte) c.V0);
                            p.WriteU8(c.S0 + 18, (byte) c.V0);
                            p.WriteU8(c.S0 + 17, (byte) c.V0);
                            p.WriteU8(c.S0 + 16, (byte) c.V0);
                            p.WriteU8(c.S0 + 6, (byte) c.V0);
                            p.WriteU8(c.S0 + 5, (byte) c.V0);
                            p.WriteU8(c.S0 + 4, (byte) c.V0);
                            c.V0 = (uint) ((int) (c.S1) < (int) (2) ? 1 : 0);
                            c.S0 = p.ReadU32(c.S0);
                        } while (c.V0 != 0);
                        c.V0 = (uint) (short) p.ReadU16(c.S2 + 144);
                        // While +144 is nonzero, +146 = 128 - +144, so the two sum to 128. Once
                        // +144 is 0, +146 grows by 4 per call instead. From the 129 left by the
                        // previous handler, call 64 leaves 1 and 127, and call 65 gives 0 and 131.
                        if (c.V0 == 0) {
                            c.V1 = c.V0;
                            c.V0 = p.ReadU16(c.S2 + 146);
                            c.V0 = c.V0 + 4;
                        } else {
                            c.V1 = c.V0;
                            c.V0 = 128;
                            c.V0 = c.V0 - c.V1;
                        }
                        p.WriteU16(c.S2 + 146, (ushort) c.V0);
                        c.V0 = (uint) (short) p.ReadU16(c.S2 + 146);
                        // At 128 or more, +146 is pinned to 128 and the substep is bumped, which
                        // happens on call 65 in the trace above.
                        c.V0 = (uint) ((int) (c.V0) < (int) (128) ? 1 : 0);
                        if (c.V0 != 0) {
                            c.S1 = 0;
                        } else {
                            c.S1 = 0;
                            c.V0 = p.ReadU16(c.S2 + 46);
                            c.V1 = 128;
                            p.WriteU16(c.S2 + 146, (ushort) c.V1);
                            c.V0 = c.V0 + 1;
                            p.WriteU16(c.S2 + 46, (ushort) c.V0);
                        }
                        // The first two nodes from +124 get +50 = 53 and the +146 byte. S0 ends on
                        // the third node, where the next loop carries on.
                        c.S0 = p.ReadU32(c.S2 + 124);
                        c.V1 = 53;
                        do {
                            Interrupts.Poll(c, m);
                            p.WriteU16(c.S0 + 50, (ushort) c.V1);
                            c.V0 = p.ReadU8(c.S2 + 146);
                            c.S1 = c.S1 + 1;
                            p.WriteU8(c.S0 + 42, (byte) c.V0);
                            p.WriteU8(c.S0 + 41, (byte) c.V0);
                            p.WriteU8(c.S0 + 40, (byte) c.V0);
                            p.WriteU8(c.S0 + 30, (byte) c.V0);
                            p.WriteU8(c.S0 + 29, (byte) c.V0);
                            p.WriteU8(c.S0 + 28, (byte) c.V0);
                            p.WriteU8(c.S0 + 18, (byte) c.V0);
                            p.WriteU8(c.S0 + 17, (byte) c.V0);
                            p.WriteU8(c.S0 + 16, (byte) c.V0);
                            p.WriteU8(c.S0 + 6, (byte) c.V0);
                            p.WriteU8(c.S0 + 5, (byte) c.V0);
                            p.WriteU8(c.S0 + 4, (byte) c.V0);
                            c.V0 = (uint) ((int) (c.S1) < (int) (2) ? 1 : 0);
                            c.S0 = p.ReadU32(c.S0);
                        } while (c.V0 != 0);
                        // The third and fourth nodes get +50 = 21 and the same byte. These are the
                        // nodes that substep 0 of step 3 later fades back down to 0.
                        c.S1 = 0;
                        c.V1 = 21;
                        p.WriteU16(c.S0 + 50, (ushort) c.V1);
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = p.ReadU8(c.S2 + 146);
                            c.S1 = c.S1 + 1;
                            p.WriteU8(c.S0 + 42, (byte) c.V0);
                            p.WriteU8(c.S0 + 41, (byte) c.V0);
                            p.WriteU8(c.S0 + 40, (byte) c.V0);
                            p.WriteU8(c.S0 + 30, (byte) c.V0);
                            p.WriteU8(c.S0 + 29, (byte) c.V0);
                            p.WriteU8(c.S0 + 28, (byte) c.V0);
                            p.WriteU8(c.S0 + 18, (byte) c.V0);
                            p.WriteU8(c.S0 + 17, (byte) c.V0);
                            p.WriteU8(c.S0 + 16, (byte) c.V0);
                            p.WriteU8(c.S0 + 6, (byte) c.V0);
                            p.WriteU8(c.S0 + 5, (byte) c.V0);
                            p.WriteU8(c.S0 + 4, (byte) c.V0);
                            c.V0 = (uint) ((int) (c.S1) < (int) (2) ? 1 : 0);
                            c.S0 = p.ReadU32(c.S0);
                            if (c.V0 == 0) {
                                break;
                            }
                            p.WriteU16(c.S0 + 50, (ushort) c.V1);
                        }
                        break;
                    }
                    // This handler ends step 1. It sets +50 = 8 on the +136 node, loads a 64-call
                    // countdown, and moves to step 2 with substep 0. It also writes 1 to the
                    // global byte that step 0 checks.
                    case 2149256096: {
                        c.S0 = p.ReadU32(c.S2 + 136);
                        c.V0 = 8;
                        p.WriteU16(c.S0 + 50, (ushort) c.V0);
                        c.V0 = 64;
                        p.WriteU32(c.S2 + 128, c.V0);
                        c.V0 = 2;
                        p.WriteU16(c.S2 + 44, (ushort) c.V0);
                        c.V0 = 1;
                        p.WriteU16(c.S2 + 46, (ushort) 0);
                        c.At = 2147745792;
                        p.WriteU8(c.At - 16914, (byte) c.V0);
                        break;
                    }
                    // A table entry that matches none of the handlers above is entered through
                    // Dispatcher.Call. The call then returns at once, skipping the shared tail
                    // below.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
        }
        // Every path that sets advance loads V0 from +46 just before, so this writes substep + 1.
        if (advance) {
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S2 + 46, (ushort) c.V0);
        }
        // A destroyed entity is passed to DestroyEntity_bo5 in A0, and nothing is printed for it.
        if (destroy) {
            c.A0 = c.S2;
            c.RA = 2149257084;
            DestroyEntity_bo5(c, m);
        } else {
            // Otherwise the step and then the substep are printed with FntPrint. Each call gets A0
            // pointing at a fixed format string and the value in A1.
            c.A1 = p.ReadU16(c.S2 + 44);
            c.A0 = 2149187584;
            c.A0 = c.A0 - 1452;
            c.RA = 2149257112;
            SoTN_main.FntPrint(c, m);
            c.A1 = p.ReadU16(c.S2 + 46);
            c.A0 = 2149187584;
            c.A0 = c.A0 - 1436;
            c.RA = 2149257132;
            SoTN_main.FntPrint(c, m);
        }
        // Reloads the saved registers from the slots written at entry and releases the 168-byte
        // frame.
        c.RA = p.ReadU32(c.SP + 164);
        c.S4 = p.ReadU32(c.SP + 160);
        c.S3 = p.ReadU32(c.SP + 156);
        c.S2 = p.ReadU32(c.SP + 152);
        c.S1 = p.ReadU32(c.SP + 148);
        c.S0 = p.ReadU32(c.SP + 144);
        c.SP = c.SP + 168;
    }
}
