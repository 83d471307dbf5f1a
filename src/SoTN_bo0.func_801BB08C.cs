/*
 * Runs one update of an entity whose record pointer arrives in A0 and stays in S1 for the whole
 * call. The u16 at +44 is a stage index that selects a handler through a six-entry address table.
 * The handlers build a linked chain of 52-byte nodes, move the signed u16 at +132 by 0x20 per call
 * toward 0xC00, 0x1000 or 0x800, write the globals at 0x80072EF4 and 0x80072EFC, and advance +44.
 * Unless a handler returns early, shared code then recomputes node fields from +132 through rcos
 * and rsin, and writes four u16 values into a grid whose base pointer is stored at 0x80073084.
 * Bits 0x100 and 0x1000 of the u16 at +48 mirror or swap many of these choices.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Context.CpuContext;
using static ZalriVel.Runtime.Memory.IMemory;

namespace Recompiled;

public static partial class SoTN_bo0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BB08C(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) m;
        // Reserves an 80-byte frame. S0–S7, FP and RA are saved at SP+40..76 and restored at
        // L_Return. SP+16, +24 and +32 later hold three cached comparisons of the +132 value.
        c.SP = c.SP - 80u;
        mem.WriteU32(c.SP + 44, c.S1);
        // Every +N field access below is relative to this record pointer, which later calls such
        // as func_801BB014 and DestroyEntity_bo0 also receive in A0.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 76, c.RA);
        mem.WriteU32(c.SP + 72, c.FP);
        mem.WriteU32(c.SP + 68, c.S7);
        mem.WriteU32(c.SP + 64, c.S6);
        mem.WriteU32(c.SP + 60, c.S5);
        mem.WriteU32(c.SP + 56, c.S4);
        mem.WriteU32(c.SP + 52, c.S3);
        mem.WriteU32(c.SP + 48, c.S2);
        mem.WriteU32(c.SP + 40, c.S0);
        // The stage index at +44 is tested as unsigned. Values 0–5 go through the jump table. Any
        // value of 6 or more skips every handler and falls to the shared tail, with V1 still
        // holding the index.
        c.V1 = mem.ReadU16((uint)((int)c.S1 + 44));
        c.V0 = c.V1 < 6 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            // Each table word is a code address read at 0x801B0000 + 4 × index − 0x697C; index 3,
            // for example, reads offset 12 of the table. A word matching none of the six known
            // addresses is run through Dispatcher.Call, and this method returns right after that
            // call.
            c.V0 = mem.ReadU32((uint)((int)c.At + -0x697C));
            switch (c.V0) {
                case 0x801BB0E8u: goto L_Init;
                case 0x801BB458u: goto L_Step1;
                case 0x801BB580u: goto L_Step2;
                case 0x801BB630u: goto L_Step3;
                case 0x801BB67Cu: goto L_Step4;
                case 0x801BB6E8u: goto L_Step5;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
L_Init:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x648;
            c.RA = 0x801BB0F8;
            BO0_InitializeEntity(c, m);
            // +84 gets 7, but is cleared to 0 when bit 0x1000 of +48 is set. +86 gets 1 on both
            // paths, and the tail later reads it to choose which source values to write.
            c.V0 = 7u;
            mem.WriteU16((uint)((int)c.S1 + 84), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
            c.V1 = 1u;
            c.V0 = c.V0 & 0x1000;
            if (c.V0 == 0) {
                mem.WriteU16((uint)((int)c.S1 + 86), (ushort)c.V1);
            } else {
                mem.WriteU16((uint)((int)c.S1 + 86), (ushort)c.V1);
                mem.WriteU16((uint)((int)c.S1 + 84), (ushort)0);
            }
            c.V0 = 0x80070000u;
            // +36 is set to the u16 at 0x800733FC minus 0x20, and +20 is cleared. The node loop
            // below reads the same global again for each node's +38.
            c.V0 = mem.ReadU16((uint)((int)c.V0 + 0x33FC));
            c.V1 = mem.ReadU16((uint)((int)c.S1 + 48));
            mem.WriteU16((uint)((int)c.S1 + 20), (ushort)0);
            c.V0 = c.V0 - 0x20;
            mem.WriteU16((uint)((int)c.S1 + 36), (ushort)c.V0);
            // +6 is increased by 0x1F here. The node setup subtracts 0x1F again, so node fields
            // start from the value +6 had before this call.
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 6));
            c.V1 = c.V1 & 0x100;
            c.V0 = c.V0 + 0x1F;
            if (c.V1 == 0) {
                mem.WriteU16((uint)((int)c.S1 + 6), (ushort)c.V0);
            } else {
                mem.WriteU16((uint)((int)c.S1 + 6), (ushort)c.V0);
                // +134 becomes −4 (stored as 0xFFFC) when bit 0x100 of +48 is set, otherwise 4,
                // and is added to +2. The tail subtracts +134 back out, so +2 = 100 with +134 = 4
                // gives a base of 96 there.
                c.V0 = 0xFFFFFFFC;
                goto L_StoreDirection;
            }
            c.V0 = 4u;
L_StoreDirection:
            mem.WriteU16((uint)((int)c.S1 + 134), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 2));
            c.V1 = mem.ReadU16((uint)((int)c.S1 + 134));
            c.A0 = 4u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16((uint)((int)c.S1 + 2), (ushort)c.V0);
            c.V0 = 0x80040000u;
            // Calls the routine whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 3. The
            // shifts sign-extend its low 16 bits, so a return of 0xFFFF reads as −1.
            c.V0 = mem.ReadU32((uint)((int)c.V0 + -0x3848));
            c.A1 = 3u;
            c.RA = 0x801BB17C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            // The value is stored at +100 as a node index on both paths. −1 also destroys this
            // entity and jumps to L_Return, so neither the rest of this handler nor the shared
            // tail runs.
            if (c.V0 != c.V1) {
                mem.WriteU32((uint)((int)c.S1 + 100), c.V0);
            } else {
                mem.WriteU32((uint)((int)c.S1 + 100), c.V0);
                c.A0 = c.S1;
                c.RA = 0x801BB198;
                DestroyEntity_bo0(c, m);
                goto L_Return;
            }
            // T0 points to a source table at 0x801813D4 that supplies 8 bytes per node. It is
            // moved 0x18 bytes on when bit 0x1000 of +48 is set, and bit 0x800000 is ORed into the
            // u32 at +52 on both paths.
            c.T0 = 0x80180000u;
            c.T0 = c.T0 + 0x13D4;
            c.V0 = 0x800000u;
            c.V1 = mem.ReadU32((uint)((int)c.S1 + 52));
            c.A0 = mem.ReadU16((uint)((int)c.S1 + 48));
            c.V1 = c.V1 | c.V0;
            c.A0 = c.A0 & 0x1000;
            if (c.A0 == 0) {
                mem.WriteU32((uint)((int)c.S1 + 52), c.V1);
            } else {
                mem.WriteU32((uint)((int)c.S1 + 52), c.V1);
                c.T0 = c.T0 + 0x18;
            }
            c.S2 = 0;
            // Converts the index at +100 into a node address. The shift/add chain builds 2v, 3v,
            // 12v, 13v and then 52v, which is added to 0x80086FEC; index 2 gives 0x80086FEC + 104
            // = 0x80087054. Every handler that walks the chain, and the tail, repeats this
            // computation.
            c.V0 = mem.ReadU32((uint)((int)c.S1 + 100));
            c.A0 = mem.ReadU16((uint)((int)c.S1 + 6));
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            // The zero test only fires if the sum wraps around. Otherwise the chain is walked
            // until a node's first word, its next pointer, reads 0.
            if (c.S0 == 0) {
                c.A3 = c.A0 - 0x1F;
            } else {
                // A3 is the +6 value from before the 0x1F was added, and A2 is that value plus
                // 0x3E. A1 = 0x7F fills twelve byte fields on each node. A0 tracks T0 + 7, so both
                // move forward 8 bytes per node.
                c.A3 = c.A0 - 0x1F;
                c.A2 = c.A0 + 0x1F;
                c.A1 = 0x7F;
                c.A0 = c.T0 + 7;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Copies the node's eight source bytes, in order, to +12, +24, +36, +48, +13,
                    // +25, +37 and +49.
                    c.V0 = mem.ReadU8((uint)((int)c.T0 + 0));
                    mem.WriteU8((uint)((int)c.S0 + 12), (byte)c.V0);
                    c.V0 = mem.ReadU8((uint)((int)c.A0 + -6));
                    mem.WriteU8((uint)((int)c.S0 + 24), (byte)c.V0);
                    c.V0 = mem.ReadU8((uint)((int)c.A0 + -5));
                    mem.WriteU8((uint)((int)c.S0 + 36), (byte)c.V0);
                    c.V0 = mem.ReadU8((uint)((int)c.A0 + -4));
                    mem.WriteU8((uint)((int)c.S0 + 48), (byte)c.V0);
                    c.V0 = mem.ReadU8((uint)((int)c.A0 + -3));
                    mem.WriteU8((uint)((int)c.S0 + 13), (byte)c.V0);
                    c.V0 = mem.ReadU8((uint)((int)c.A0 + -2));
                    mem.WriteU8((uint)((int)c.S0 + 25), (byte)c.V0);
                    c.V0 = mem.ReadU8((uint)((int)c.A0 + -1));
                    mem.WriteU8((uint)((int)c.S0 + 37), (byte)c.V0);
                    c.V1 = mem.ReadU8((uint)((int)c.A0 + 0));
                    // The defaults are +26 = 0x1F and +14 = 0x198. Bit 0x1000 of +48 replaces them
                    // with 0x12 and 0x21B on every node.
                    c.V0 = 0x1F;
                    mem.WriteU16((uint)((int)c.S0 + 26), (ushort)c.V0);
                    c.V0 = 0x198;
                    mem.WriteU16((uint)((int)c.S0 + 14), (ushort)c.V0);
                    mem.WriteU8((uint)((int)c.S0 + 49), (byte)c.V1);
                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                    c.V0 = c.V0 & 0x1000;
                    if (c.V0 == 0) {
                        c.V0 = 0x12;
                    } else {
                        c.V0 = 0x12;
                        mem.WriteU16((uint)((int)c.S0 + 26), (ushort)c.V0);
                        c.V0 = 0x21B;
                        mem.WriteU16((uint)((int)c.S0 + 14), (ushort)c.V0);
                    }
                    // +38 gets the u16 at 0x800733FC minus 0x20. Both branches of the S2 test
                    // store the same A3 and A2 values, so the test changes no result.
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16((uint)((int)c.V0 + 0x33FC));
                    mem.WriteU16((uint)((int)c.S0 + 22), (ushort)c.A3);
                    mem.WriteU16((uint)((int)c.S0 + 10), (ushort)c.A3);
                    mem.WriteU16((uint)((int)c.S0 + 46), (ushort)c.A2);
                    mem.WriteU16((uint)((int)c.S0 + 34), (ushort)c.A2);
                    c.V0 = c.V0 - 0x20;
                    if (c.S2 != 0) {
                        mem.WriteU16((uint)((int)c.S0 + 38), (ushort)c.V0);
                    } else {
                        mem.WriteU16((uint)((int)c.S0 + 38), (ushort)c.V0);
                        mem.WriteU16((uint)((int)c.S0 + 22), (ushort)c.A3);
                        mem.WriteU16((uint)((int)c.S0 + 10), (ushort)c.A3);
                        mem.WriteU16((uint)((int)c.S0 + 46), (ushort)c.A2);
                        mem.WriteU16((uint)((int)c.S0 + 34), (ushort)c.A2);
                    }
                    // +50 starts at 6 on each node. Bit 8 is ORed in for node 2 when bit 0x100 of
                    // +48 is clear, or for node 1 when it is set; node 0 never gets it here. The
                    // tail skips any node whose +50 has bit 8 set.
                    c.V0 = 6u;
                    mem.WriteU16((uint)((int)c.S0 + 50), (ushort)c.V0);
                    c.V0 = 2u;
                    // Bytes +4..+6, +16..+18, +28..+30 and +40..+42 all get 0x7F. The tail later
                    // overwrites some of these groups depending on +132.
                    mem.WriteU8((uint)((int)c.S0 + 5), (byte)c.A1);
                    mem.WriteU8((uint)((int)c.S0 + 6), (byte)c.A1);
                    mem.WriteU8((uint)((int)c.S0 + 4), (byte)c.A1);
                    mem.WriteU8((uint)((int)c.S0 + 17), (byte)c.A1);
                    mem.WriteU8((uint)((int)c.S0 + 18), (byte)c.A1);
                    mem.WriteU8((uint)((int)c.S0 + 16), (byte)c.A1);
                    mem.WriteU8((uint)((int)c.S0 + 29), (byte)c.A1);
                    mem.WriteU8((uint)((int)c.S0 + 30), (byte)c.A1);
                    mem.WriteU8((uint)((int)c.S0 + 28), (byte)c.A1);
                    mem.WriteU8((uint)((int)c.S0 + 41), (byte)c.A1);
                    mem.WriteU8((uint)((int)c.S0 + 42), (byte)c.A1);
                    if (c.S2 != c.V0) {
                        mem.WriteU8((uint)((int)c.S0 + 40), (byte)c.A1);
                    } else {
                        mem.WriteU8((uint)((int)c.S0 + 40), (byte)c.A1);
                        c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0) {
                            c.V0 = 1u;
                            goto L_CheckSecond;
                        }
                        c.V0 = 1u;
                        c.V0 = mem.ReadU16((uint)((int)c.S0 + 50));
                        c.V0 = c.V0 | 8;
                        mem.WriteU16((uint)((int)c.S0 + 50), (ushort)c.V0);
                    }
                    c.V0 = 1u;
// V0 is 1 on arrival, so only node 1 can match. When node 2 jumped here, bit 0x100 was set, so
// node 2 gets no bit at this point.
L_CheckSecond:
                    if (c.S2 != c.V0) {
                        c.A0 = c.A0 + 8;
                    } else {
                        c.A0 = c.A0 + 8;
                        c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU16((uint)((int)c.S0 + 50));
                            c.V0 = c.V0 | 8;
                            mem.WriteU16((uint)((int)c.S0 + 50), (ushort)c.V0);
                        }
                    }
                    // S2 counts nodes from 0. T0 and A0 move to the next 8-byte group only when
                    // another node follows.
                    c.S2 = c.S2 + 1;
                    c.S0 = mem.ReadU32((uint)((int)c.S0 + 0));
                    if (c.S0 == 0) break;
                    c.T0 = c.T0 + 8;
                }
                c.T0 = c.T0 + 8;
            }
            // The result of func_801BB014 picks the starting state. If it is nonzero, +132 becomes
            // 0x800 (bit 0x100 set) or 0x1000 (clear), +44 becomes 4, and the globals at
            // 0x80073404 and 0x800733E4 are cleared. If it is zero, +132 becomes 0xC00, +44 is not
            // written, and the nodes are marked.
            c.A0 = c.S1;
            c.RA = 0x801BB378;
            func_801BB014(c, m);
            if (c.V0 == 0) {
                c.V0 = 0xC00u;
            } else {
                c.V0 = 0xC00u;
                c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0) {
                    c.V0 = 0x800u;
                } else {
                    c.V0 = 0x800u;
                    // Bit 0x100 is already known to be clear on this path, so it always stores
                    // 0x1000 and jumps. The following store of 0x800 is never reached.
                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                    c.V1 = 0x1000u;
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0) {
                        mem.WriteU16((uint)((int)c.S1 + 132), (ushort)c.V1);
                        goto L_ResetFlags;
                    }
                    mem.WriteU16((uint)((int)c.S1 + 132), (ushort)c.V1);
                    c.V0 = 0x800u;
                }
                mem.WriteU16((uint)((int)c.S1 + 132), (ushort)c.V0);
L_ResetFlags:
                c.V0 = 4u;
                mem.WriteU16((uint)((int)c.S1 + 86), (ushort)0);
                mem.WriteU16((uint)((int)c.S1 + 44), (ushort)c.V0);
                c.At = 0x80070000u;
                mem.WriteU16((uint)((int)c.At + 0x3404), (ushort)0);
                c.At = 0x80070000u;
                mem.WriteU32((uint)((int)c.At + 0x33E4), 0u);
                goto L_AfterStep;
            }
            // With +132 = 0xC00, bit 8 of +50 is set on each of the first three nodes. Node 0 is
            // left unmarked when bit 0x1000 of +48 is set. S2 reaching 3 stops the walk even when
            // the chain is longer.
            c.V1 = mem.ReadU32((uint)((int)c.S1 + 100));
            mem.WriteU16((uint)((int)c.S1 + 132), (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0) {
                c.S2 = 0;
                goto L_AfterStep;
            }
            c.S2 = 0;
            c.V1 = 3u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                c.V0 = c.V0 & 0x1000;
                if (c.V0 == 0 || c.S2 != 0) {
                    c.V0 = mem.ReadU16((uint)((int)c.S0 + 50));
                    c.V0 = c.V0 | 8;
                    mem.WriteU16((uint)((int)c.S0 + 50), (ushort)c.V0);
                }
                c.S2 = c.S2 + 1;
                if (c.S2 == c.V1) goto L_AfterStep;
                c.S0 = mem.ReadU32((uint)((int)c.S0 + 0));
            } while (c.S0 != 0);
            goto L_AfterStep;
L_Step1:
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16((uint)((int)c.V1 + 0x3404));
            c.V0 = 1u;
            if (c.V1 != c.V0) goto L_AfterStep;
            c.S0 = 0x80070000u;
            c.S0 = mem.ReadU16((uint)((int)c.S0 + 0x33EC));
            c.RA = 0x801BB47C;
            Dispatcher.Call(c, m, 0x801BF864u);
            if (c.S0 == c.V0) goto L_AfterStep;
            c.A0 = c.S1;
            c.RA = 0x801BB48C;
            func_801BB014(c, m);
            if (c.V0 == 0) goto L_AfterStep;
            c.V0 = mem.ReadU32((uint)((int)c.S1 + 100));
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FEC;
            // Clears bit 8 of +50 on node 0 always, on node 1 when bit 0x100 of +48 is clear, and
            // on node 2 when it is set. These are exactly the nodes that setup or the zero-result
            // path may have marked.
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.A0 = 1u;
                c.V1 = 2u;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0) {
                        c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0) {
                            c.V0 = mem.ReadU16((uint)((int)c.S0 + 50));
                            c.V0 = c.V0 & 0xFFF7;
                            mem.WriteU16((uint)((int)c.S0 + 50), (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1) {
                        c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU16((uint)((int)c.S0 + 50));
                            c.V0 = c.V0 & 0xFFF7;
                            mem.WriteU16((uint)((int)c.S0 + 50), (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0) {
                        c.V0 = mem.ReadU16((uint)((int)c.S0 + 50));
                        c.V0 = c.V0 & 0xFFF7;
                        mem.WriteU16((uint)((int)c.S0 + 50), (ushort)c.V0);
                    }
                    c.S0 = mem.ReadU32((uint)((int)c.S0 + 0));
                    if (c.S0 == 0) break;
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // After the nodes are updated, +86 is cleared, and the globals are set to 0x80072EF4 =
            // 0 and 0x80072EFC = 2. The routine stored at 0x8003C7DC is called with A0 = 0x642,
            // and +44 is then incremented through L_StoreStep.
            mem.WriteU16((uint)((int)c.S1 + 86), (ushort)0);
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32((uint)((int)c.V1 + -0x3824));
            c.V0 = 2u;
            c.At = 0x80070000u;
            mem.WriteU32((uint)((int)c.At + 0x2EF4), 0);
            c.At = 0x80070000u;
            mem.WriteU32((uint)((int)c.At + 0x2EFC), c.V0);
            c.A0 = 0x642u;
            c.RA = 0x801BB574;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 44));
            c.V0 = c.V0 + 1;
            goto L_StoreStep;
L_Step2:
            c.V0 = 0x18u;
            c.At = 0x80070000u;
            mem.WriteU32((uint)((int)c.At + 0x2EF4), 0);
            c.At = 0x80070000u;
            mem.WriteU32((uint)((int)c.At + 0x2EFC), c.V0);
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16((uint)((int)c.S1 + 132));
                c.V0 = c.V0 + 0x20;
                mem.WriteU16((uint)((int)c.S1 + 132), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Compares as signed 16 bits. Any value at or past 0x1000 is clamped to it, so an
                // overshoot such as 0xFF0 + 0x20 = 0x1010 still ends at 0x1000 and advances the
                // stage.
                c.V0 = (int)c.V0 < 0x1000 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 0x1000u;
                } else {
                    c.V0 = 0x1000u;
                    mem.WriteU16((uint)((int)c.S1 + 132), (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16((uint)((int)c.S1 + 132));
                c.V0 = 0x1000u;
                if (c.V1 != c.V0) goto L_AfterStep;
                c.V0 = mem.ReadU16((uint)((int)c.S1 + 44));
                c.V0 = c.V0 + 1;
                goto L_StoreStep;
            }
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 132));
            c.V0 = c.V0 - 0x20;
            mem.WriteU16((uint)((int)c.S1 + 132), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Any value below 0x801 is replaced by 0x800, so a start that is not a multiple of
            // 0x20 still lands exactly on the limit.
            c.V0 = (int)c.V0 < 0x801 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x800u;
            } else {
                c.V0 = 0x800u;
                mem.WriteU16((uint)((int)c.S1 + 132), (ushort)c.V0);
            }
            c.V1 = (uint)(short)mem.ReadU16((uint)((int)c.S1 + 132));
            c.V0 = 0x800u;
            if (c.V1 != c.V0) goto L_AfterStep;
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 44));
            c.V0 = c.V0 + 1;
            goto L_StoreStep;
L_Step3:
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 0x2EFC));
            c.V0 = (int)c.V0 < 0x4 ? 1u : 0u;
            if (c.V0 == 0) goto L_Return;
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.V0 = 0x2000u;
            } else {
                c.V0 = 0x2000u;
                c.V0 = 0x8000u;
            }
            c.At = 0x80070000u;
            mem.WriteU32((uint)((int)c.At + 0x2EF4), c.V0);
            c.V0 = 3u;
            c.At = 0x80070000u;
            mem.WriteU32((uint)((int)c.At + 0x2EFC), c.V0);
            goto L_AfterStep;
L_Step4:
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.V0 = 0x8000u;
            } else {
                c.V0 = 0x8000u;
                c.V0 = 0x2000u;
            }
            c.At = 0x80070000u;
            mem.WriteU32((uint)((int)c.At + 0x2EF4), c.V0);
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 0x2EFC;
            c.V0 = 4u;
            mem.WriteU32((uint)((int)c.S0 + 0), c.V0);
            c.A0 = c.S1;
            c.RA = 0x801BB6B4;
            func_801BB014(c, m);
            // While func_801BB014 returns nonzero, the stage stays. Once it returns 0, the routine
            // at 0x8003C7DC is called with 0x642, +44 is incremented, and 0x80072EFC is zeroed
            // through S0.
            if (c.V0 != 0) goto L_AfterStep;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + -0x3824));
            c.A0 = 0x642u;
            c.RA = 0x801BB6D0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 44));
            c.V0 = c.V0 + 1;
            mem.WriteU16((uint)((int)c.S1 + 44), (ushort)c.V0);
            mem.WriteU32((uint)((int)c.S0 + 0), 0);
            goto L_AfterStep;
L_Step5:
            c.V0 = 4u;
            c.At = 0x80070000u;
            mem.WriteU32((uint)((int)c.At + 0x2EF4), 0);
            c.At = 0x80070000u;
            mem.WriteU32((uint)((int)c.At + 0x2EFC), c.V0);
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16((uint)((int)c.S1 + 132));
                c.V0 = c.V0 - 0x20;
                mem.WriteU16((uint)((int)c.S1 + 132), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Values of 0xC01 and above are kept. The first result below that is replaced by
                // 0xC00, so 0x1000 takes 32 calls to get back.
                c.V0 = (int)c.V0 < 0xC01 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0xC00u;
                    goto L_CheckAngle;
                }
                c.V0 = 0xC00u;
            } else {
                c.V0 = mem.ReadU16((uint)((int)c.S1 + 132));
                c.V0 = c.V0 + 0x20;
                mem.WriteU16((uint)((int)c.S1 + 132), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Values below 0xC00 are kept, and reaching or passing it stores 0xC00. Starting
                // from 0x800, this also takes 32 calls.
                c.V0 = (int)c.V0 < 0xC00 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 0xC00u;
                    goto L_CheckAngle;
                }
                c.V0 = 0xC00u;
            }
            mem.WriteU16((uint)((int)c.S1 + 132), (ushort)c.V0);
L_CheckAngle:
            c.V1 = (uint)(short)mem.ReadU16((uint)((int)c.S1 + 132));
            c.V0 = 0xC00u;
            if (c.V1 != c.V0) goto L_AfterStep;
            c.V0 = mem.ReadU32((uint)((int)c.S1 + 100));
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                    c.V0 = c.V0 & 0x1000;
                    if (c.V0 == 0 || c.S2 != 0) {
                        c.V0 = mem.ReadU16((uint)((int)c.S0 + 50));
                        c.V0 = c.V0 | 8;
                        mem.WriteU16((uint)((int)c.S0 + 50), (ushort)c.V0);
                    }
                    c.S0 = mem.ReadU32((uint)((int)c.S0 + 0));
                    if (c.S0 == 0) break;
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            c.V0 = 1u;
            mem.WriteU16((uint)((int)c.S1 + 86), (ushort)c.V0);
L_StoreStep:
            mem.WriteU16((uint)((int)c.S1 + 44), (ushort)c.V0);
L_AfterStep:
            c.V1 = mem.ReadU16((uint)((int)c.S1 + 44));
        }
        // For any stage index other than 1, calls the routine stored at 0x8003C820 with (1, 0x20),
        // then the one at 0x8003C824 with (1, 1).
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.A0 = 1u;
        } else {
            c.A0 = 1u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + -0x37E0));
            c.A1 = 0x20u;
            c.RA = 0x801BB810;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + -0x37DC));
            c.A1 = 1u;
            c.RA = 0x801BB828;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is +2 minus the ±4 at +134, then one more: +1 when bit 0x100 of +48 is clear, −1 when
        // set. With +2 = 100 and +134 = 4, S4 = 97.
        c.A0 = mem.ReadU16((uint)((int)c.S1 + 2));
        c.V1 = mem.ReadU16((uint)((int)c.S1 + 134));
        c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) {
            c.A0 = c.A0 - c.V1;
        } else {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1;
            goto L_HaveBaseX;
        }
        c.S4 = c.A0 + 1;
L_HaveBaseX:
        c.V0 = mem.ReadU32((uint)((int)c.S1 + 100));
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FEC;
        c.S0 = c.V1 + c.V0;
        // S3 is +132 sign-extended. FP = (+132 & 0x3FF) >> 4, which ranges from 0 to 63; S6 copies
        // it and S5 = FP + 0x3F. For 0xC80 that gives 8 and 0x47. The stack slots cache S3 <
        // 0xE01, S3 < 0xA00 and S3 < 0xA01 for the loop.
        c.V1 = mem.ReadU16((uint)((int)c.S1 + 132));
        if (c.S0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = (int)c.S3 < 0xE01 ? 1u : 0u;
            c.V0 = c.V1 & 0x3FF;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            mem.WriteU32(c.SP + 16, c.T1);
            c.T1 = (int)c.S3 < 0xA00 ? 1u : 0u;
            mem.WriteU32(c.SP + 24, c.T1);
            c.T1 = (int)c.S3 < 0xA01 ? 1u : 0u;
            c.S5 = c.FP + 0x3F;
            mem.WriteU32(c.SP + 32, c.T1);
            while (true) {
                Interrupts.Poll(c, m);
                // Nodes with bit 8 of +50 are skipped, but still counted. Only node 0 calls rcos
                // and rsin; later nodes reuse the S7 computed at node 0.
                c.V0 = mem.ReadU16((uint)((int)c.S0 + 50));
                c.V0 = c.V0 & 0x8;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0) {
                        if (c.S2 != 0) {
                            c.V0 = 0x1000u;
                        } else {
                            c.V0 = 0x1000u;
                            // With bit 0x100 clear, node 0 gets +8/+32 = S4 + 2 × (rcos(S3) >> 8)
                            // and +20/+44 = that value minus (3 × (rsin(S3) >> 4)) >> 7. If rcos
                            // returns 0x800 and rsin 0x400, this gives S4 + 16 and then minus 1,
                            // since 64 × 3 = 192 and 192 >> 7 = 1.
                            c.A0 = c.S3;
                            c.RA = 0x801BB8EC;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            mem.WriteU16((uint)((int)c.S0 + 32), (ushort)c.S7);
                            mem.WriteU16((uint)((int)c.S0 + 8), (ushort)c.S7);
                            c.RA = 0x801BB90C;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = mem.ReadU16((uint)((int)c.S0 + 8));
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V0);
                            mem.WriteU16((uint)((int)c.S0 + 20), (ushort)c.V0);
                            // From 0xF81 upward, +20/+44 are instead set to +8 plus 1, which
                            // replaces the rsin result.
                            c.V0 = (int)c.S3 < 0xF81 ? 1u : 0u;
                            if (c.V0 == 0) {
                                c.V0 = mem.ReadU16((uint)((int)c.S0 + 8));
                                c.V0 = c.V0 + 1;
                                mem.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V0);
                                mem.WriteU16((uint)((int)c.S0 + 20), (ushort)c.V0);
                            }
                            // Byte fields +12/+36 and +24/+48 get 0xB1/0xB7 below 0xE01, or
                            // 0xB2/0xB6 from 0xE01 up. Bit 0x1000 of +48 replaces these with 3/0xD
                            // or 4/0xC.
                            c.T1 = mem.ReadU32(c.SP + 16);
                            if (c.T1 != 0) {
                                c.V0 = 0xB1u;
                            } else {
                                c.V0 = 0xB1u;
                                c.V0 = 0xB2u;
                                mem.WriteU8((uint)((int)c.S0 + 36), (byte)c.V0);
                                mem.WriteU8((uint)((int)c.S0 + 12), (byte)c.V0);
                                c.V0 = 0xB6u;
                                mem.WriteU8((uint)((int)c.S0 + 48), (byte)c.V0);
                                mem.WriteU8((uint)((int)c.S0 + 24), (byte)c.V0);
                                c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                                c.V0 = c.V0 & 0x1000;
                                if (c.V0 == 0) {
                                    c.V0 = 0x4u;
                                    goto L_CheckFull;
                                }
                                c.V0 = 0x4u;
                                mem.WriteU8((uint)((int)c.S0 + 36), (byte)c.V0);
                                mem.WriteU8((uint)((int)c.S0 + 12), (byte)c.V0);
                                c.V0 = 0xCu;
                                goto L_StoreColorB;
                            }
                            mem.WriteU8((uint)((int)c.S0 + 36), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.S0 + 12), (byte)c.V0);
                            c.V0 = 0xB7u;
                            mem.WriteU8((uint)((int)c.S0 + 48), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.S0 + 24), (byte)c.V0);
                            c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                            c.V0 = c.V0 & 0x1000;
                            if (c.V0 == 0) {
                                c.V0 = 0x3u;
                                goto L_CheckFull;
                            }
                            c.V0 = 0x3u;
                            mem.WriteU8((uint)((int)c.S0 + 36), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.S0 + 12), (byte)c.V0);
                            c.V0 = 0xDu;
L_StoreColorB:
                            mem.WriteU8((uint)((int)c.S0 + 48), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.S0 + 24), (byte)c.V0);
// Bytes +16..+18 and +40..+42 get 0x7F − FP. When S3 is exactly 0x1000 they get 0x3F instead;
// 0x1000 & 0x3FF is 0, so FP is also 0 there.
L_CheckFull:
                            c.V0 = 0x1000u;
                            if (c.S3 != c.V0) {
                                c.V0 = 0x7Fu;
                                goto L_ShadeBFade;
                            }
                            c.V0 = 0x7Fu;
                            c.V0 = 0x3Fu;
                            goto L_ShadeB;
                        }
                        // For nodes after the first with bit 0x100 clear: +8/+32 = S4 and +20/+44
                        // = S7. Bytes +4..+6 and +28..+30 get FP, or 0x3F when S3 is exactly
                        // 0x1000.
                        mem.WriteU16((uint)((int)c.S0 + 32), (ushort)c.S4);
                        mem.WriteU16((uint)((int)c.S0 + 8), (ushort)c.S4);
                        mem.WriteU16((uint)((int)c.S0 + 44), (ushort)c.S7);
                        if (c.S3 != c.V0) {
                            mem.WriteU16((uint)((int)c.S0 + 20), (ushort)c.S7);
                        } else {
                            mem.WriteU16((uint)((int)c.S0 + 20), (ushort)c.S7);
                            c.V0 = 0x3Fu;
                            goto L_ShadeA;
                        }
                        mem.WriteU8((uint)((int)c.S0 + 5), (byte)c.S6);
                        mem.WriteU8((uint)((int)c.S0 + 6), (byte)c.S6);
                        mem.WriteU8((uint)((int)c.S0 + 4), (byte)c.S6);
                        mem.WriteU8((uint)((int)c.S0 + 29), (byte)c.S6);
                        mem.WriteU8((uint)((int)c.S0 + 30), (byte)c.S6);
                        mem.WriteU8((uint)((int)c.S0 + 28), (byte)c.S6);
                        goto L_NextPrim;
                    }
                    // For nodes after the first with bit 0x100 set: +8/+32 = S7 − 1 and +20/+44 =
                    // S4. Bytes +16..+18 and +40..+42 get 0x3F − FP, or 0x3F when S3 is exactly
                    // 0x800.
                    if (c.S2 != 0) {
                        c.V0 = c.S7 - 1;
                        goto L_StoreLeft;
                    }
                    // Node 0 with bit 0x100 set mirrors the other side. +20/+44 = S4 + 2 × (rcos
                    // >> 8), and +8/+32 = that value plus the same rsin term. Below 0x880, +8/+32
                    // is instead +20 minus 1.
                    c.V0 = c.S7 - 1;
                    c.A0 = c.S3;
                    c.RA = 0x801BBA30;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    mem.WriteU16((uint)((int)c.S0 + 44), (ushort)c.S7);
                    mem.WriteU16((uint)((int)c.S0 + 20), (ushort)c.S7);
                    c.RA = 0x801BBA50;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16((uint)((int)c.S0 + 20));
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16((uint)((int)c.S0 + 32), (ushort)c.V0);
                    mem.WriteU16((uint)((int)c.S0 + 8), (ushort)c.V0);
                    c.V0 = (int)c.S3 < 0x880 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16((uint)((int)c.S0 + 20));
                        c.V0 = c.V0 - 1;
                        mem.WriteU16((uint)((int)c.S0 + 32), (ushort)c.V0);
                        mem.WriteU16((uint)((int)c.S0 + 8), (ushort)c.V0);
                    }
                    // Below 0xA00 the byte fields get 0xB2/0xB6, or 4/0xC with bit 0x1000. From
                    // 0xA01 up they get 0xB1/0xB7, or 3/0xD. At exactly 0xA00 neither test writes,
                    // so the bytes keep the values they held before.
                    c.T1 = mem.ReadU32(c.SP + 24);
                    if (c.T1 == 0) {
                        c.V0 = 0xB2u;
                    } else {
                        c.V0 = 0xB2u;
                        mem.WriteU8((uint)((int)c.S0 + 36), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.S0 + 12), (byte)c.V0);
                        c.V0 = 0xB6u;
                        mem.WriteU8((uint)((int)c.S0 + 48), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.S0 + 24), (byte)c.V0);
                        c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                        c.V0 = c.V0 & 0x1000;
                        if (c.V0 == 0) {
                            c.V0 = 0x4u;
                        } else {
                            c.V0 = 0x4u;
                            mem.WriteU8((uint)((int)c.S0 + 36), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.S0 + 12), (byte)c.V0);
                            c.V0 = 0xCu;
                            mem.WriteU8((uint)((int)c.S0 + 48), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.S0 + 24), (byte)c.V0);
                        }
                    }
                    c.T1 = mem.ReadU32(c.SP + 32);
                    if (c.T1 != 0) {
                        c.V0 = 0x800u;
                    } else {
                        c.V0 = 0x800u;
                        c.V0 = 0xB1u;
                        mem.WriteU8((uint)((int)c.S0 + 36), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.S0 + 12), (byte)c.V0);
                        c.V0 = 0xB7u;
                        mem.WriteU8((uint)((int)c.S0 + 48), (byte)c.V0);
                        mem.WriteU8((uint)((int)c.S0 + 24), (byte)c.V0);
                        c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
                        c.V0 = c.V0 & 0x1000;
                        if (c.V0 == 0) {
                            c.V0 = 0x3u;
                        } else {
                            c.V0 = 0x3u;
                            mem.WriteU8((uint)((int)c.S0 + 36), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.S0 + 12), (byte)c.V0);
                            c.V0 = 0xDu;
                            mem.WriteU8((uint)((int)c.S0 + 48), (byte)c.V0);
                            mem.WriteU8((uint)((int)c.S0 + 24), (byte)c.V0);
                        }
                        c.V0 = 0x800u;
                    }
                    // Bytes +4..+6 and +28..+30 get S5 = FP + 0x3F, or 0x7F when S3 is exactly
                    // 0x800.
                    if (c.S3 != c.V0) {
                        c.V0 = 0x7Fu;
                        goto L_ShadeAFade;
                    }
                    c.V0 = 0x7Fu;
L_ShadeA:
                    mem.WriteU8((uint)((int)c.S0 + 5), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.S0 + 6), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.S0 + 4), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.S0 + 29), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.S0 + 30), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.S0 + 28), (byte)c.V0);
                    goto L_NextPrim;
L_ShadeAFade:
                    mem.WriteU8((uint)((int)c.S0 + 5), (byte)c.S5);
                    mem.WriteU8((uint)((int)c.S0 + 6), (byte)c.S5);
                    mem.WriteU8((uint)((int)c.S0 + 4), (byte)c.S5);
                    mem.WriteU8((uint)((int)c.S0 + 29), (byte)c.S5);
                    mem.WriteU8((uint)((int)c.S0 + 30), (byte)c.S5);
                    mem.WriteU8((uint)((int)c.S0 + 28), (byte)c.S5);
                    goto L_NextPrim;
L_StoreLeft:
                    mem.WriteU16((uint)((int)c.S0 + 32), (ushort)c.V0);
                    mem.WriteU16((uint)((int)c.S0 + 8), (ushort)c.V0);
                    c.V0 = 0x800u;
                    mem.WriteU16((uint)((int)c.S0 + 44), (ushort)c.S4);
                    if (c.S3 != c.V0) {
                        mem.WriteU16((uint)((int)c.S0 + 20), (ushort)c.S4);
                    } else {
                        mem.WriteU16((uint)((int)c.S0 + 20), (ushort)c.S4);
                        c.V0 = 0x3Fu;
                        goto L_ShadeB;
                    }
                    c.V0 = 0x3Fu;
L_ShadeBFade:
                    c.V0 = c.V0 - c.FP;
L_ShadeB:
                    mem.WriteU8((uint)((int)c.S0 + 17), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.S0 + 18), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.S0 + 16), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.S0 + 41), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.S0 + 42), (byte)c.V0);
                    mem.WriteU8((uint)((int)c.S0 + 40), (byte)c.V0);
                }
L_NextPrim:
                c.S0 = mem.ReadU32((uint)((int)c.S0 + 0));
                if (c.S0 == 0) break;
                c.S2 = c.S2 + 1;
            }
            c.S2 = c.S2 + 1;
        }
        // +86 selects which half of a 16-byte row is read. The row starts at 0x80181404 and is
        // chosen by the low byte of +48. A nonzero +86 reads the four u16 at offsets 0..6; zero
        // reads those at 8..14. A low byte of 2 gives the row at 0x80181424.
        c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.S1 + 86));
        c.A0 = mem.ReadU8((uint)((int)c.S1 + 48));
        if (c.V0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.A3 = 0x80070000u;
            c.A3 = c.A3 + 0x308E;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x1404;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8;
            // Writes four u16 values down one column. Row = the sign-extended 16-bit value of (+6
            // + A1 + the u16 at 0x80073092), shifted right by 4, with A1 = −0x18, −8, 8 and 0x18
            // in turn. If +6 plus that u16 is 256, the rows are 14, 15, 16 and 17.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16((uint)((int)c.S1 + 6));
                c.V1 = mem.ReadU16((uint)((int)c.A3 + 4));
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32((uint)((int)c.A3 + 22));
                c.V0 = (uint)((int)c.V0 >> 20);
                // The row is multiplied by the u32 at 0x800730A4 (A3 + 22). Only the low 32 bits,
                // held in LO, are used, and they are shifted left by 4.
                var product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = mem.ReadU16((uint)((int)c.A2 + 0));
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                // Column = the sign-extended 16-bit value of (+2 + the u16 at 0x8007308E), shifted
                // right by 4. The slot is column + LO × 16, doubled for u16 size and added to the
                // base pointer stored at 0x80073084. Only the row changes between passes.
                c.S4 = mem.ReadU16((uint)((int)c.S1 + 2));
                c.V1 = mem.ReadU16((uint)((int)c.A3 + 0));
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32((uint)((int)c.V1 + 0x3084));
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16((uint)((int)c.V0 + 0), (ushort)c.A0);
                c.V0 = (int)c.S2 < 0x4 ? 1u : 0u;
                if (c.V0 == 0) break;
                c.A1 = c.A1 + 0x10;
            }
            c.A1 = c.A1 + 0x10;
            goto L_Return;
        }
        // Runs the same four writes for a zero +86, reading the values from offset 8 of the same
        // row. The +86 test above only chooses which four values are written.
        c.A3 = 0x80070000u;
        c.A3 = c.A3 + 0x308E;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x1404;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 6));
            c.V1 = mem.ReadU16((uint)((int)c.A3 + 4));
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = mem.ReadU32((uint)((int)c.A3 + 22));
            c.V0 = (uint)((int)c.V0 >> 20);
            var product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = mem.ReadU16((uint)((int)c.A2 + 8));
            c.A2 = c.A2 + 2;
            c.S2 = c.S2 + 1;
            c.S4 = mem.ReadU16((uint)((int)c.S1 + 2));
            c.V1 = mem.ReadU16((uint)((int)c.A3 + 0));
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32((uint)((int)c.V1 + 0x3084));
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16((uint)((int)c.V0 + 0), (ushort)c.A0);
            c.V0 = (int)c.S2 < 0x4 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A1 = c.A1 + 0x10;
        }
        c.A1 = c.A1 + 0x10;
L_Return:
        c.RA = mem.ReadU32(c.SP + 76);
        c.FP = mem.ReadU32(c.SP + 72);
        c.S7 = mem.ReadU32(c.SP + 68);
        c.S6 = mem.ReadU32(c.SP + 64);
        c.S5 = mem.ReadU32(c.SP + 60);
        c.S4 = mem.ReadU32(c.SP + 56);
        c.S3 = mem.ReadU32(c.SP + 52);
        c.S2 = mem.ReadU32(c.SP + 48);
        c.S1 = mem.ReadU32(c.SP + 44);
        c.S0 = mem.ReadU32(c.SP + 40);
        c.SP = c.SP + 80u;
    }
}
