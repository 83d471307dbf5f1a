/*
 * Two per-call update routines for entities that own a linked list of 52-byte records, chained
 * through a next pointer at +0. On the first call, marked by a zero halfword at +44, each routine
 * does the same setup. It initializes the entity and calls a global function pointer to get a list
 * index. A result of -1 destroys the entity. Otherwise it stores the index at +100 and the node
 * address at +124, and marks every node. Later calls rewrite node fields from two global signed
 * halfwords, at offsets 12430 and 12434 from one base. Any node not filled on a call gets 8 at
 * +50.
 */
namespace Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rno4 {
    /// <summary>
    /// Derives two small arguments from the globals and passes them to a second indirect call. It
    /// then fills list nodes with consecutive segments until a span is covered, while a 14-step
    /// counter at +132 feeds each filled node. A0 is the entity, kept in S2 throughout.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C5EE4(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory) m;
        // A 40-byte frame holds RA and S0–S4. They are restored in reverse at the end, so callers
        // see them unchanged.
        c.SP = c.SP - 40;
        memory.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        // A0 becomes a reciprocal multiplier. Multiplying by it, keeping HI, shifting right 2 and
        // subtracting the dividend's sign bit gives a signed division by 24, truncated toward
        // zero.
        c.A0 = 715784192;
        c.A0 = c.A0 | 43691;
        memory.WriteU32(c.SP + 32, c.S4);
        c.S4 = 2147942400;
        // S4 and S3 hold the signed global halfwords at offsets 12434 and 12430. They are read
        // once and used through the whole method.
        c.S4 = (uint)(short)memory.ReadU16(c.S4 + 12434);
        c.V0 = 1280;
        c.V0 = c.V0 - c.S4;
        {
            long _r = (long)(int)c.V0 * (long)(int)c.A0;
            c.LO = (uint)_r; c.HI = (uint)(_r >> 32);
        }
        memory.WriteU32(c.SP + 28, c.S3);
        c.S3 = 2147942400;
        c.S3 = (uint)(short)memory.ReadU16(c.S3 + 12430);
        memory.WriteU32(c.SP + 36, c.RA);
        memory.WriteU32(c.SP + 20, c.S1);
        memory.WriteU32(c.SP + 16, c.S0);
        c.V0 = (uint)((int)c.V0 >> 31);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V1 = c.V1 - c.V0;
        // S0 = (1280 - S4)/24 + 77, capped at 127 with no lower bound. For example, S4 = 800 gives
        // 480/24 = 20, so S0 = 97. S4 = 0 gives 53 + 77 = 130, which is capped to 127.
        c.S0 = c.V1 + 77;
        c.V0 = (uint)((int)c.S0 < 128 ? 1 : 0);
        if (c.V0 == 0u) {
            c.S0 = 127;
        }
        c.V0 = 2147942400;
        c.V0 = (uint)(short)memory.ReadU16(c.V0 + 13274);
        // V1 = S3 plus a third global signed halfword at offset 13274. S1 = V1 - 296 chooses a
        // branch, and each branch leaves S1 in -8..8.
        c.V1 = c.S3 + c.V0;
        c.S1 = c.V1 - 296;
        // At or below 296, a dead zone of 32 keeps S1 at 0. Beyond it, S1 = -(V1 - 264)/24,
        // truncated and capped at 8. V1 = 200 gives -64/24 = -2, so S1 = 2. V1 = 0 gives 11, which
        // is capped to 8.
        if ((int)c.S1 <= 0) {
            c.V0 = (uint)((int)c.S1 < 32 ? 1 : 0);
            c.V0 = (uint)((int)c.S1 < -31 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V1 = c.V1 - 264;
                {
                    long _r = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)_r; c.HI = (uint)(_r >> 32);
                }
                // Subtracting the shifted HI from the sign bit negates the truncated quotient.
                // Because V1 - 264 is not positive here, S1 comes out zero or positive.
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 2);
                c.S1 = c.V1 - c.V0;
            } else {
                c.V1 = c.V1 - 264;
                c.S1 = 0;
            }
            c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
            if (c.V0 == 0u) {
                c.S1 = 8;
            }
        } else {
            // Above 296, V1 below 328 keeps S1 at 0. Otherwise S1 = -((V1 - 328) >> 4), floored at
            // -8. V1 = 400 gives 72 >> 4 = 4, so S1 = -4.
            c.V0 = (uint)((int)c.S1 < 32 ? 1 : 0);
            if (c.V0 != 0u) {
                c.S1 = 0;
            } else {
                c.S1 = 0;
                c.V0 = c.V1 - 328;
                if ((int)c.V0 >= 0) {
                    c.S1 = (uint)((int)c.V0 >> 4);
                } else {
                    c.S1 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.V1 - 313;
                    c.S1 = (uint)((int)c.V0 >> 4);
                }
                c.S1 = 0 - c.S1;
            }
            c.V0 = (uint)((int)c.S1 < -8 ? 1 : 0);
            if (c.V0 != 0u) {
                c.S1 = 4294967288;
            }
        }
        // Set only when setup destroys the entity. The per-call work is then skipped, but the
        // saved registers are still restored.
        bool destroyed = false;
        // A zero halfword at +44 selects the one-time setup. Both paths leave A0 = S0 for the
        // indirect call that follows.
        c.V0 = memory.ReadU16(c.S2 + 44);
        if (c.V0 != 0u) {
            c.A0 = c.S0;
        } else {
            c.A0 = c.S0;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2828;
            c.RA = 2149343220;
            // The data pointer passed in A0 lies 2828 bytes into a fixed block. The +84 halfword
            // is cleared after the call.
            RNO4_InitializeEntity(c, m);
            // The global function pointer is called with A0 = A1 = 4. Its V0 result is
            // sign-extended from 16 bits, and -1 means no list, which leads to destruction.
            c.A0 = 4;
            memory.WriteU16(c.S2 + 84, (ushort)0);
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = 4;
            c.RA = 2149343248;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.A0 != c.V0) {
                // The node address is base + index * 52, built as ((index*3)*4 + index)*4. For
                // example, index 2 lands 104 bytes past the base.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A1 = c.V0 + c.V1;
                // The entity keeps the index at +100, the list head at +124 and a zeroed counter
                // at +132. Bit 0x800000 is also set in its +52 word.
                c.V0 = memory.ReadU32(c.S2 + 52);
                c.V1 = 8388608;
                memory.WriteU32(c.S2 + 132, 0u);
                memory.WriteU32(c.S2 + 100, c.A0);
                memory.WriteU32(c.S2 + 124, c.A1);
                c.V0 = c.V0 | c.V1;
                // Walks the list until a zero next pointer, giving each node 156 at +38 and 8 at
                // +50.
                if (c.A1 == 0u) {
                    memory.WriteU32(c.S2 + 52, c.V0);
                } else {
                    memory.WriteU32(c.S2 + 52, c.V0);
                    c.V1 = 156;
                    c.V0 = 8;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        memory.WriteU16(c.A1 + 38, (ushort)c.V1);
                        memory.WriteU16(c.A1 + 50, (ushort)c.V0);
                        c.A1 = memory.ReadU32(c.A1 + 0);
                    } while (c.A1 != 0u);
                }
                c.A0 = c.S0;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.S2;
                c.RA = 2149343276;
                DestroyEntity_rno4(c, m);
                destroyed = true;
            }
        }
        if (!destroyed) {
            // On every live call, the second global function pointer receives A0 = S0 and A1 = S1
            // as derived above.
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14244);
            c.A1 = c.S1;
            c.RA = 2149343400;
            Dispatcher.Call(c, m, c.V0);
            // The +132 counter stores 1..13 and wraps to 0 on reaching 14, so it cycles through 14
            // values. T4 = counter + 160 goes to +14 of each filled node.
            c.V0 = memory.ReadU32(c.S2 + 132);
            c.V0 = c.V0 + 1;
            memory.WriteU32(c.S2 + 132, c.V0);
            c.V0 = (uint)((int)c.V0 < 14 ? 1 : 0);
            if (c.V0 != 0u) {
                c.S1 = 80;
            } else {
                c.S1 = 80;
                memory.WriteU32(c.S2 + 132, 0u);
            }
            // S1 = 80 - S4, floored at 0, and A2 = 1360 - S4, capped at 240, bound the span; T0 =
            // A2 - S1 is what remains to fill. S4 = 1200 gives 0, 160 and T0 = 160. S4 = 0 gives
            // 80, 240 and again T0 = 160.
            c.A2 = 1360;
            c.A2 = c.A2 - c.S4;
            c.S1 = c.S1 - c.S4;
            c.V0 = memory.ReadU32(c.S2 + 132);
            c.A1 = memory.ReadU32(c.S2 + 124);
            if ((int)c.S1 >= 0) {
                c.T4 = c.V0 + 160;
            } else {
                c.T4 = c.V0 + 160;
                c.S1 = 0;
            }
            c.V0 = (uint)((int)c.A2 < 241 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A2 = 240;
            }
            // With an empty list only T0 is computed, and no node is touched.
            if (c.A1 == 0u) {
                c.T0 = c.A2 - c.S1;
            } else {
                c.T0 = c.A2 - c.S1;
                // A3, T2 and T1 are fixed per call, offset by S3. A2 = S1 + S4 adds S4 back so the
                // position can be compared with the fixed boundary 1106.
                c.T3 = 135;
                c.V0 = 320;
                c.A3 = c.V0 - c.S3;
                c.V0 = 224;
                c.T2 = c.V0 - c.S3;
                c.V0 = 271;
                c.T1 = c.V0 - c.S3;
                c.A2 = c.S1 + c.S4;
                // Each pass fills one node with a segment of length S0 starting at S1, then
                // advances S1 and reduces T0. The loop stops when T0 drops to 0 or below, or when
                // the list ends.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Before 1106, the segment length is the distance to 1106 modulo 126, with 0
                    // mapped to 126. Later segments therefore fall on 126-unit steps ending at
                    // 1106. For example, A2 = 900 gives 206 mod 126 = 80.
                    c.V0 = (uint)((int)c.A2 < 1106 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 2181562368;
                        c.V0 = c.V0 | 8323;
                        c.A0 = 1106;
                        c.A0 = c.A0 - c.A2;
                        {
                            // Multiplying by this constant, adding the dividend back to HI,
                            // shifting right 6 and subtracting the sign gives A0/126, truncated.
                            // The remainder is A0 minus 126 times that quotient.
                            long _r = (long)(int)c.A0 * (long)(int)c.V0;
                            c.LO = (uint)_r; c.HI = (uint)(_r >> 32);
                        }
                        c.V0 = 15;
                        memory.WriteU16(c.A1 + 26, (ushort)c.V0);
                        c.V1 = (uint)((int)c.A0 >> 31);
                        c.V0 = c.HI;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = (uint)((int)c.V0 >> 6);
                        c.S0 = c.V0 - c.V1;
                        c.V0 = c.S0 << 6;
                        c.V0 = c.V0 - c.S0;
                        c.V0 = c.V0 << 1;
                        c.S0 = c.A0 - c.V0;
                        if (c.S0 != 0u) {
                            c.V0 = 204;
                        } else {
                            c.V0 = 204;
                            c.S0 = 126;
                        }
                        memory.WriteU8(c.A1 + 36, (byte)c.V0);
                        memory.WriteU8(c.A1 + 12, (byte)c.V0);
                        c.V0 = 253;
                        memory.WriteU8(c.A1 + 48, (byte)c.V0);
                        memory.WriteU8(c.A1 + 24, (byte)c.V0);
                        c.V0 = c.S0;
                        memory.WriteU8(c.A1 + 49, (byte)c.V0);
                        memory.WriteU8(c.A1 + 37, (byte)c.V0);
                        // When S1 is at least 114, the +13/+25 bytes take S1 - 114; otherwise they
                        // take 0. The step S0 is then recomputed as byte +37 minus byte +13, so it
                        // shrinks by that amount.
                        c.V0 = c.S1 + 126;
                        c.V0 = (uint)((int)c.V0 < 240 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = c.S1 - 114;
                            memory.WriteU8(c.A1 + 25, (byte)c.V0);
                            memory.WriteU8(c.A1 + 13, (byte)c.V0);
                        } else {
                            c.V0 = c.S1 - 114;
                            memory.WriteU8(c.A1 + 25, (byte)0);
                            memory.WriteU8(c.A1 + 13, (byte)0);
                        }
                        c.V1 = memory.ReadU8(c.A1 + 37);
                        c.V0 = memory.ReadU8(c.A1 + 13);
                        c.S0 = c.V1 - c.V0;
                        // If the segment would reach 1107 or beyond, +13/+25 are rewritten from
                        // +37 and A2 - 1106. S0 keeps the value it already has.
                        c.V0 = c.A2 + c.S0;
                        c.V0 = (uint)((int)c.V0 < 1107 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = memory.ReadU8(c.A1 + 37);
                            c.S0 = c.A2 - 1106;
                            c.V0 = c.V0 - c.S0;
                            memory.WriteU8(c.A1 + 25, (byte)c.V0);
                            memory.WriteU8(c.A1 + 13, (byte)c.V0);
                        }
                        memory.WriteU16(c.A1 + 32, (ushort)c.A3);
                        memory.WriteU16(c.A1 + 8, (ushort)c.A3);
                        memory.WriteU16(c.A1 + 44, (ushort)c.T1);
                        memory.WriteU16(c.A1 + 20, (ushort)c.T1);
                    } else {
                        c.V0 = 2181562368;
                        c.V1 = 80;
                        c.V1 = c.V1 - c.A2;
                        c.V0 = 1360;
                        c.S0 = c.V0 - c.A2;
                        c.V0 = 14;
                        memory.WriteU16(c.A1 + 26, (ushort)c.V0);
                        c.V0 = 231;
                        memory.WriteU8(c.A1 + 36, (byte)c.T3);
                        memory.WriteU8(c.A1 + 12, (byte)c.T3);
                        memory.WriteU8(c.A1 + 48, (byte)c.V0);
                        memory.WriteU8(c.A1 + 24, (byte)c.V0);
                        memory.WriteU8(c.A1 + 49, (byte)c.V1);
                        memory.WriteU8(c.A1 + 37, (byte)c.V1);
                        memory.WriteU8(c.A1 + 25, (byte)0);
                        memory.WriteU8(c.A1 + 13, (byte)0);
                        memory.WriteU16(c.A1 + 32, (ushort)c.A3);
                        memory.WriteU16(c.A1 + 8, (ushort)c.A3);
                        memory.WriteU16(c.A1 + 44, (ushort)c.T2);
                        memory.WriteU16(c.A1 + 20, (ushort)c.T2);
                    }
                    // In the shared tail, +34/+46 take the segment start and +10/+22 its end, S1 +
                    // S0. For example, S1 = 0 and S0 = 80 write 0 and 80, leaving T0 = 160 - 80 =
                    // 80.
                    c.V0 = c.S1;
                    c.S1 = c.S1 + c.S0;
                    c.T0 = c.T0 - c.S0;
                    memory.WriteU16(c.A1 + 46, (ushort)c.V0);
                    memory.WriteU16(c.A1 + 34, (ushort)c.V0);
                    c.V0 = c.S1;
                    memory.WriteU16(c.A1 + 22, (ushort)c.V0);
                    memory.WriteU16(c.A1 + 10, (ushort)c.V0);
                    c.V0 = 19;
                    memory.WriteU16(c.A1 + 14, (ushort)c.T4);
                    memory.WriteU16(c.A1 + 50, (ushort)c.V0);
                    c.A1 = memory.ReadU32(c.A1 + 0);
                    // A1 has already moved to the next node when T0 runs out. That node and all
                    // after it are marked with 8 below.
                    if ((int)c.T0 <= 0) {
                        break;
                    }
                    c.A2 = c.S1 + c.S4;
                    if (c.A1 == 0u) {
                        break;
                    }
                }
                if (c.A1 == 0u) {
                    c.V0 = 8;
                } else {
                    c.V0 = 8;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        memory.WriteU16(c.A1 + 50, (ushort)c.V0);
                        c.A1 = memory.ReadU32(c.A1 + 0);
                    } while (c.A1 != 0u);
                }
            }
        }
        c.RA = memory.ReadU32(c.SP + 36);
        c.S4 = memory.ReadU32(c.SP + 32);
        c.S3 = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }
    /// <summary>
    /// Updates a three-node list for the entity at A0. Setup matches func_801C5EE4 but uses
    /// argument 3 and mark 158. Afterwards, while the halfword at 12434 is below 1040, it fills
    /// three strips spanning 128..480 minus the 12430 halfword. The middle strip covers 224..384,
    /// and the two outer strips fall to zero values at their far ends.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C62CC(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory) m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20, c.RA);
        // This is the same first-call test, and again -1 from the indirect call destroys the
        // entity. Unlike the other method, no +132 counter is cleared here.
        c.V0 = memory.ReadU16(c.S0 + 44);
        bool destroyed = false;
        if (c.V0 == 0u) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2828;
            c.RA = 2149343996;
            RNO4_InitializeEntity(c, m);
            c.A0 = 3;
            memory.WriteU16(c.S0 + 84, (ushort)0);
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = 3;
            c.RA = 2149344024;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.T2 = c.V0 + c.V1;
                c.V0 = memory.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                memory.WriteU32(c.S0 + 100, c.A0);
                memory.WriteU32(c.S0 + 124, c.T2);
                c.V0 = c.V0 | c.V1;
                if (c.T2 == 0u) {
                    memory.WriteU32(c.S0 + 52, c.V0);
                } else {
                    memory.WriteU32(c.S0 + 52, c.V0);
                    c.V1 = 158;
                    c.V0 = 8;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        memory.WriteU16(c.T2 + 38, (ushort)c.V1);
                        memory.WriteU16(c.T2 + 50, (ushort)c.V0);
                        c.T2 = memory.ReadU32(c.T2 + 0);
                    } while (c.T2 != 0u);
                }
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.S0;
                c.RA = 2149344052;
                DestroyEntity_rno4(c, m);
                destroyed = true;
            }
        }
        if (!destroyed) {
            // T4 and A0 hold the same two global halfwords that the other method keeps in S3 and
            // S4. The +128 halfword is incremented on every live call, and its low bit selects the
            // scale used below.
            c.T2 = memory.ReadU32(c.S0 + 124);
            c.T4 = 2147942400;
            c.T4 = (uint)(short)memory.ReadU16(c.T4 + 12430);
            c.V0 = memory.ReadU16(c.S0 + 128);
            c.A0 = 2147942400;
            c.A0 = (uint)(short)memory.ReadU16(c.A0 + 12434);
            c.A1 = c.V0 + 1;
            // At 1040 or above no strip is written. T2 still points at the head, so every node
            // gets 8.
            c.V0 = (uint)((int)c.A0 < 1040 ? 1 : 0);
            if (c.V0 == 0u) {
                memory.WriteU16(c.S0 + 128, (ushort)c.A1);
            } else {
                memory.WriteU16(c.S0 + 128, (ushort)c.A1);
                // A3 = 32 - A0 is floored at about -16, and A2 = 544 - A0 is capped at about 240.
                // A clamped value becomes (-A0 & 7) - 16 or (-A0 & 7) + 240, which keeps A3 + A0
                // and A2 + A0 multiples of 8. For A0 = 100, A3 = -68 becomes -12 and A2 = 444
                // becomes 244.
                c.A3 = 32;
                c.A2 = 544;
                c.A3 = c.A3 - c.A0;
                c.A2 = c.A2 - c.A0;
                c.V0 = (uint)((int)c.A3 < -16 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.T1 = c.A0 & 7;
                } else {
                    c.T1 = c.A0 & 7;
                    c.V0 = 0 - c.T1;
                    c.V0 = c.V0 & 7;
                    c.A3 = c.V0 - 16;
                }
                c.V0 = (uint)((int)c.A2 < 241 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V1 = 544;
                } else {
                    c.V1 = 544;
                    c.V0 = 0 - c.T1;
                    c.V0 = c.V0 & 7;
                    c.A2 = c.V0 + 240;
                }
                // T1 = 544 - (A3 + A0) and T3 = 544 - (A2 + A0). For A0 = 100 these are 456 and
                // 200.
                c.V0 = c.A3 + c.A0;
                c.T1 = c.V1 - c.V0;
                c.V0 = c.A2 + c.A0;
                c.T3 = c.V1 - c.V0;
                // Even counter values scale both by 18 and odd values by 19. The 0x66666667
                // multiply, with HI >> 4 minus the sign, divides by 40 truncated. So 456 and 200
                // give 205 and 90 on even calls, and 216 and 95 on odd calls.
                c.V0 = c.A1 & 1;
                if (c.V0 == 0u) {
                    c.V0 = c.T1 << 2;
                    c.V0 = c.T1 << 3;
                    c.V0 = c.V0 + c.T1;
                    c.T1 = c.V0 << 1;
                    c.A0 = 1717960704;
                    c.A0 = c.A0 | 26215;
                    {
                        long _r = (long)(int)c.T1 * (long)(int)c.A0;
                        c.LO = (uint)_r; c.HI = (uint)(_r >> 32);
                    }
                    c.V0 = c.T3 << 3;
                    c.V1 = c.HI;
                    c.V0 = c.V0 + c.T3;
                    c.T3 = c.V0 << 1;
                } else {
                    c.V0 = c.T1 << 2;
                    c.V0 = c.V0 + c.T1;
                    c.V0 = c.V0 << 2;
                    c.T1 = c.V0 - c.T1;
                    c.A0 = 1717960704;
                    c.A0 = c.A0 | 26215;
                    {
                        long _r = (long)(int)c.T1 * (long)(int)c.A0;
                        c.LO = (uint)_r; c.HI = (uint)(_r >> 32);
                    }
                    c.V0 = c.T3 << 2;
                    c.V0 = c.V0 + c.T3;
                    c.V1 = c.HI;
                    c.V0 = c.V0 << 2;
                    c.T3 = c.V0 - c.T3;
                }
                {
                    long _r = (long)(int)c.T3 * (long)(int)c.A0;
                    c.LO = (uint)_r; c.HI = (uint)(_r >> 32);
                }
                c.V0 = (uint)((int)c.T1 >> 31);
                c.V1 = (uint)((int)c.V1 >> 4);
                c.T1 = c.V1 - c.V0;
                c.V1 = (uint)((int)c.T3 >> 31);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.T3 = c.V0 - c.V1;
                // Along one axis, positions 128, 224, 384 and 480 minus T4 bound the three strips;
                // along the other, A3 and A2 bound them. Each filled node gets 1079 at +50.
                c.A1 = 384;
                c.A1 = c.A1 - c.T4;
                c.T0 = 224;
                c.T0 = c.T0 - c.T4;
                c.V1 = c.T1;
                c.V0 = c.T3;
                c.T1 = 1079;
                c.A0 = 480;
                // The first node spans 224..384. Its byte triples at +4 and +16 take the T1
                // result, and those at +28 and +40 take the T3 result, so both ends carry the same
                // values.
                memory.WriteU8(c.T2 + 17, (byte)c.V1);
                memory.WriteU8(c.T2 + 5, (byte)c.V1);
                memory.WriteU8(c.T2 + 18, (byte)c.V1);
                memory.WriteU8(c.T2 + 6, (byte)c.V1);
                memory.WriteU8(c.T2 + 16, (byte)c.V1);
                memory.WriteU8(c.T2 + 4, (byte)c.V1);
                memory.WriteU8(c.T2 + 41, (byte)c.V0);
                memory.WriteU8(c.T2 + 29, (byte)c.V0);
                memory.WriteU8(c.T2 + 42, (byte)c.V0);
                memory.WriteU8(c.T2 + 30, (byte)c.V0);
                memory.WriteU8(c.T2 + 40, (byte)c.V0);
                memory.WriteU8(c.T2 + 28, (byte)c.V0);
                memory.WriteU16(c.T2 + 32, (ushort)c.A1);
                memory.WriteU16(c.T2 + 8, (ushort)c.A1);
                memory.WriteU16(c.T2 + 44, (ushort)c.T0);
                memory.WriteU16(c.T2 + 20, (ushort)c.T0);
                memory.WriteU16(c.T2 + 22, (ushort)c.A3);
                memory.WriteU16(c.T2 + 10, (ushort)c.A3);
                memory.WriteU16(c.T2 + 46, (ushort)c.A2);
                memory.WriteU16(c.T2 + 34, (ushort)c.A2);
                memory.WriteU16(c.T2 + 50, (ushort)c.T1);
                // The second node spans 384..480. The triples at +4 and +28 sit beside its 480
                // positions and are zeroed, so values fall from the middle strip's to 0.
                c.T2 = memory.ReadU32(c.T2 + 0);
                c.A0 = c.A0 - c.T4;
                memory.WriteU8(c.T2 + 29, (byte)0);
                memory.WriteU8(c.T2 + 5, (byte)0);
                memory.WriteU8(c.T2 + 30, (byte)0);
                memory.WriteU8(c.T2 + 6, (byte)0);
                memory.WriteU8(c.T2 + 28, (byte)0);
                memory.WriteU8(c.T2 + 4, (byte)0);
                memory.WriteU8(c.T2 + 17, (byte)c.V1);
                memory.WriteU8(c.T2 + 18, (byte)c.V1);
                memory.WriteU8(c.T2 + 16, (byte)c.V1);
                memory.WriteU8(c.T2 + 41, (byte)c.V0);
                memory.WriteU8(c.T2 + 42, (byte)c.V0);
                memory.WriteU8(c.T2 + 40, (byte)c.V0);
                memory.WriteU16(c.T2 + 32, (ushort)c.A0);
                memory.WriteU16(c.T2 + 8, (ushort)c.A0);
                c.A0 = 128;
                memory.WriteU16(c.T2 + 44, (ushort)c.A1);
                memory.WriteU16(c.T2 + 20, (ushort)c.A1);
                memory.WriteU16(c.T2 + 22, (ushort)c.A3);
                memory.WriteU16(c.T2 + 10, (ushort)c.A3);
                memory.WriteU16(c.T2 + 46, (ushort)c.A2);
                memory.WriteU16(c.T2 + 34, (ushort)c.A2);
                memory.WriteU16(c.T2 + 50, (ushort)c.T1);
                // The third node spans 128..224 and zeroes the +16 and +40 triples beside its 128
                // positions. It mirrors the second node.
                c.T2 = memory.ReadU32(c.T2 + 0);
                c.A0 = c.A0 - c.T4;
                memory.WriteU8(c.T2 + 5, (byte)c.V1);
                memory.WriteU8(c.T2 + 6, (byte)c.V1);
                memory.WriteU8(c.T2 + 4, (byte)c.V1);
                memory.WriteU8(c.T2 + 29, (byte)c.V0);
                memory.WriteU8(c.T2 + 30, (byte)c.V0);
                memory.WriteU8(c.T2 + 28, (byte)c.V0);
                memory.WriteU8(c.T2 + 41, (byte)0);
                memory.WriteU8(c.T2 + 42, (byte)0);
                memory.WriteU8(c.T2 + 40, (byte)0);
                memory.WriteU8(c.T2 + 17, (byte)0);
                memory.WriteU8(c.T2 + 18, (byte)0);
                memory.WriteU8(c.T2 + 16, (byte)0);
                memory.WriteU16(c.T2 + 32, (ushort)c.T0);
                memory.WriteU16(c.T2 + 8, (ushort)c.T0);
                memory.WriteU16(c.T2 + 44, (ushort)c.A0);
                memory.WriteU16(c.T2 + 20, (ushort)c.A0);
                memory.WriteU16(c.T2 + 22, (ushort)c.A3);
                memory.WriteU16(c.T2 + 10, (ushort)c.A3);
                memory.WriteU16(c.T2 + 46, (ushort)c.A2);
                memory.WriteU16(c.T2 + 34, (ushort)c.A2);
                memory.WriteU16(c.T2 + 50, (ushort)c.T1);
                c.T2 = memory.ReadU32(c.T2 + 0);
            }
            // The fourth and later nodes get 8 at +50.
            if (c.T2 == 0u) {
                c.V0 = 8;
            } else {
                c.V0 = 8;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    memory.WriteU16(c.T2 + 50, (ushort)c.V0);
                    c.T2 = memory.ReadU32(c.T2 + 0);
                } while (c.T2 != 0u);
            }
        }
        // Restores RA and S0 from the 24-byte frame and releases it.
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
