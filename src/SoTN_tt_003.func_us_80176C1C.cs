/*
 * Runs one frame of a three-step update for the entity passed in A0, with its step in the halfword
 * at +44. Step 0 saves or restores the entity position against a global pair and gets a list index
 * from an indirect call. It then offsets the position by the mode halfword at +48, lays out an
 * eight-node linked list of 52-byte records, and makes a second indirect call. Steps 1 and 2
 * advance the halfword timer at +124: step 1 spawns an event entity, and step 2 ends in the call
 * at a fixed address. Every path that avoids that call reveals one more node per frame, then fades
 * and re-randomizes all eight.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_tt_003
    {
        /// <summary>
        /// Works on CpuContext registers as MIPS code does. The prologue stores RA and S0 to S4 in
        /// a 48-byte stack frame, and the block at L10_f restores them, so every return path must
        /// pass through L10_f.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80176C1C(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 48;
            mem.WriteU32(c.SP + 28, c.S1);
            // S1 keeps the entity pointer for the whole routine, and every entity field below is
            // an offset from it.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 44, c.RA);
            mem.WriteU32(c.SP + 40, c.S4);
            mem.WriteU32(c.SP + 36, c.S3);
            mem.WriteU32(c.SP + 32, c.S2);
            mem.WriteU32(c.SP + 24, c.S0);
            // Step dispatch: 0 goes to the setup below, 1 leaves this block for the timer code at
            // +124, 2 jumps to L6_f, and any other value skips straight to the per-frame node
            // update at L8_f.
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = (c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L8_f;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L8_f;
                    }
                    goto L6_f;
                }
                // When +48 is nonzero, the position words at +0 and +4 are copied from the global
                // pair. When it is zero, the entity stores its own position there instead. A0 is 4
                // on both paths for the call at L0_f.
                c.V0 = mem.ReadU16(c.S1 + 48);
                if (c.V0 != 0) {
                    c.A0 = 4;
                } else {
                    c.A0 = 4;
                    c.V0 = mem.ReadU32(c.S1);
                    c.V1 = mem.ReadU32(c.S1 + 4);
                    c.At = 2149056512u;
                    mem.WriteU32(c.At - 31104, c.V0);
                    c.At = 2149056512u;
                    mem.WriteU32(c.At - 31100, c.V1);
                    goto L0_f;
                }
                c.V0 = 2149056512u;
                c.V0 = mem.ReadU32(c.V0 - 31104);
                c.V1 = 2149056512u;
                c.V1 = mem.ReadU32(c.V1 - 31100);
                mem.WriteU32(c.S1, c.V0);
                mem.WriteU32(c.S1 + 4, c.V1);
                L0_f:
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 8;
                c.RA = 2149018836u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int) c.V0 >> 16);
                c.V1 = 4294967295u;
                // A result of -1 is still stored. Setup then stops, and control goes to the L7_f
                // call, skipping all node work.
                if (c.V0 == c.V1) {
                    mem.WriteU32(c.S1 + 100, c.V0);
                    goto L7_f;
                }
                mem.WriteU32(c.S1 + 100, c.V0);
                // Mode +48 picks a position offset, mirrored by the halfword at +20 (nonzero
                // subtracts from x at +2). Mode 0 moves x by 32; mode 1 moves x by 24 and adds 8
                // to y at +6; mode 2 moves x by 16 and adds 16 to y. Any other mode keeps the
                // position.
                c.V1 = mem.ReadU16(c.S1 + 48);
                c.V0 = 209715200;
                mem.WriteU32(c.S1 + 52, c.V0);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 2) ? 1u : 0u;
                } else {
                    c.V0 = (c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.S2 = 0;
                            goto L1_f;
                        }
                        c.S2 = 0;
                        goto L5_f;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.S2 = 0;
                        goto L2_f;
                    }
                    c.S2 = 0;
                    goto L5_f;
                    L1_f:
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2);
                    if (c.V0 != 0) {
                        c.V0 = c.V1 - 32;
                    } else {
                        // The first assignment is overwritten, so with +20 zero, x gains 32.
                        c.V0 = c.V1 - 32;
                        c.V0 = c.V1 + 32;
                    }
                    mem.WriteU16(c.S1 + 2, (ushort)c.V0);
                    goto L4_f;
                }
                c.V0 = mem.ReadU16(c.S1 + 20);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2);
                if (c.V0 != 0) {
                    c.V1 = c.V1 - 24;
                } else {
                    c.V1 = c.V1 + 24;
                }
                c.V0 = mem.ReadU16(c.S1 + 6);
                mem.WriteU16(c.S1 + 2, (ushort)c.V1);
                c.V0 = c.V0 + 8;
                goto L3_f;
                L2_f:
                c.V0 = mem.ReadU16(c.S1 + 20);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2);
                if (c.V0 != 0) {
                    c.V1 = c.V1 - 16;
                } else {
                    c.V1 = c.V1 + 16;
                }
                c.V0 = mem.ReadU16(c.S1 + 6);
                mem.WriteU16(c.S1 + 2, (ushort)c.V1);
                c.V0 = c.V0 + 16;
                L3_f:
                mem.WriteU16(c.S1 + 6, (ushort)c.V0);
                L4_f:
                c.S2 = 0;
                L5_f:
                c.S4 = 8;
                c.V0 = mem.ReadU32(c.S1 + 100);
                c.S3 = 0;
                // Multiplies the index by 52 with shifts and adds (3, 12, 13, then 52 times), so
                // S0 points at that record in a table of 52-byte records. For example, index 2
                // gives base plus 104.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                // Initializes eight records by following the next pointer stored in each record's
                // first word. The walk needs the chain to have at least eight links.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16(c.S1 + 36);
                    c.V0 = 63;
                    // Halfword +50 is set to 63, which includes bit value 8. The L8_f code clears
                    // that bit to reveal a node, and the fade loop sets it again.
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = 26;
                    mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                    c.V0 = 404;
                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    c.V1 = c.V1 + 1;
                    mem.WriteU16(c.S0 + 38, (ushort)c.V1);
                    c.RA = 2149019128u;
                    SoTN_main.rand(c, m);
                    c.V1 = 1717960704;
                    c.V1 = c.V1 | 26215;
                    // Computes the signed remainder of rand() by 5 without a divide. HI of the
                    // product with 0x66666667, shifted right once and corrected by the sign bit,
                    // is the quotient. For example, rand 13 gives quotient 2 and remainder 3;
                    // times 16 that is 48, stored as byte 192 at +36 and +12 and as byte 208 at
                    // +48 and +24 after wrapping.
                    long muldiv_lo = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)muldiv_lo;
                    c.HI = (uint)(muldiv_lo >> 32);
                    c.V1 = 192;
                    mem.WriteU8(c.S0 + 25, (byte)c.V1);
                    mem.WriteU8(c.S0 + 13, (byte)c.V1);
                    c.V1 = 208;
                    mem.WriteU8(c.S0 + 49, (byte)c.V1);
                    mem.WriteU8(c.S0 + 37, (byte)c.V1);
                    c.V1 = (uint)((int) c.V0 >> 31);
                    c.A0 = c.HI;
                    c.A0 = (uint)((int) c.A0 >> 1);
                    c.A0 = c.A0 - c.V1;
                    c.V1 = c.A0 << 2;
                    c.V1 = c.V1 + c.A0;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 4;
                    c.V1 = c.V0 - 112;
                    c.V0 = c.V0 - 96;
                    mem.WriteU8(c.S0 + 36, (byte)c.V1);
                    mem.WriteU8(c.S0 + 12, (byte)c.V1);
                    mem.WriteU8(c.S0 + 48, (byte)c.V0);
                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    // Nonzero +20 lays the node out toward smaller x, spanning position minus S3
                    // to minus S4 (node 2 covers x-16 to x-24). Otherwise it spans toward larger x
                    // by the same amounts.
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 - c.S3;
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 - c.S4;
                    } else {
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 + c.S3;
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 + c.S4;
                    }
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                    // Nodes 0 to 6 span y minus 6 to plus 6. The last node, index 7, narrows to
                    // plus or minus 4.
                    c.V0 = (c.S2 < 7) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S1 + 6);
                        c.V0 = c.V0 - 6;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 6);
                        c.V0 = c.V0 + 6;
                    } else {
                        c.V0 = mem.ReadU16(c.S1 + 6);
                        c.V0 = c.V0 - 4;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 6);
                        c.V0 = c.V0 + 4;
                    }
                    mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                    c.S4 = c.S4 + 8;
                    c.S2 = c.S2 + 1;
                    c.V0 = (c.S2 < 8) ? 1u : 0u;
                    // Clears the byte at +4 that the fade loop counts down, plus the ten bytes the
                    // fade loop later fills with that same value.
                    mem.WriteU8(c.S0 + 42, (byte)0);
                    mem.WriteU8(c.S0 + 30, (byte)0);
                    mem.WriteU8(c.S0 + 18, (byte)0);
                    mem.WriteU8(c.S0 + 6, (byte)0);
                    mem.WriteU8(c.S0 + 41, (byte)0);
                    mem.WriteU8(c.S0 + 29, (byte)0);
                    mem.WriteU8(c.S0 + 17, (byte)0);
                    mem.WriteU8(c.S0 + 40, (byte)0);
                    mem.WriteU8(c.S0 + 28, (byte)0);
                    mem.WriteU8(c.S0 + 16, (byte)0);
                    mem.WriteU8(c.S0 + 4, (byte)0);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    } else {
                        c.S3 = c.S3 + 8;
                    }
                }
                c.S3 = c.S3 + 8;
                c.A0 = c.S1;
                c.A1 = 26;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14220);
                c.A3 = 2149056512u;
                c.A3 = c.A3 - 31084;
                c.A2 = 1;
                c.RA = 2149019492u;
                Dispatcher.Call(c, m, c.V0);
                // Resets +16, +18 and +70, sets byte +71 to 4, then advances the step. Modes 0 and
                // 1 go to step 1; larger modes add 2 and go straight to step 2, skipping the event
                // spawn.
                c.A0 = mem.ReadU16(c.S1 + 44);
                c.V0 = 4;
                mem.WriteU8(c.S1 + 71, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48);
                mem.WriteU16(c.S1 + 16, (ushort)0);
                mem.WriteU16(c.S1 + 18, (ushort)0);
                mem.WriteU8(c.S1 + 70, (byte)0);
                c.V1 = c.A0 + 1;
                c.V0 = (c.V0 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    mem.WriteU16(c.S1 + 44, (ushort)c.V1);
                    goto L8_f;
                } else {
                    mem.WriteU16(c.S1 + 44, (ushort)c.V1);
                    c.V0 = c.A0 + 2;
                    mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                    goto L8_f;
                }
            }
            // Step 1 increments the timer at +124 and compares it as a signed halfword. Once it
            // reaches 3, an event entity is created with arguments 221 and mode plus one, and the
            // step moves to 2. The timer is not cleared here.
            c.V0 = mem.ReadU16(c.S1 + 124);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int) c.V0 >> 16);
            c.V0 = ((int)c.V0 < 3) ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = c.S1;
                goto L8_f;
            } else {
                c.A0 = c.S1;
                c.A2 = mem.ReadU16(c.S1 + 48);
                c.A1 = 221;
                c.A2 = c.A2 + 1;
                c.RA = 2149019600u;
                SoTN_tt_003.CreateEventEntity_tt_003(c, m);
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                goto L8_f;
            }
            L6_f:
            c.V0 = mem.ReadU16(c.S1 + 124);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int) c.V0 >> 16);
            c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L8_f;
            }
            L7_f:
            c.A0 = c.S1;
            c.RA = 2149019664u;
            Dispatcher.Call(c, m, 2149021944u);
            goto L10_f;
            L8_f:
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 126);
            c.V0 = ((int)c.A0 < 8) ? 1u : 0u;
            if (c.V0 != 0) {
                c.S2 = 0;
                c.V0 = mem.ReadU32(c.S1 + 100);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                if ((int)c.A0 <= 0) {
                    c.S0 = c.V1 + c.V0;
                } else {
                    c.S0 = c.V1 + c.V0;
                    c.V1 = c.A0;
                    do {
                        Interrupts.Poll(c, m);
                        c.S0 = mem.ReadU32(c.S0);
                        c.S2 = c.S2 + 1;
                        c.V0 = ((int)c.S2 < (int)c.V1) ? 1u : 0u;
                    } while (c.V0 != 0);
                }
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V1 = 128;
                mem.WriteU8(c.S0 + 4, (byte)c.V1);
                c.V0 = c.V0 & 65527u;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.A0 = mem.ReadU16(c.S1 + 126);
                c.V0 = mem.ReadU16(c.S1 + 16);
                c.V1 = mem.ReadU8(c.S1 + 70);
                c.A0 = c.A0 + 1;
                c.V0 = c.V0 + 4;
                c.V1 = c.V1 + 4;
                mem.WriteU16(c.S1 + 16, (ushort)c.V0);
                mem.WriteU8(c.S1 + 70, (byte)c.V1);
                mem.WriteU16(c.S1 + 126, (ushort)c.A0);
            }
            c.V0 = mem.ReadU32(c.S1 + 100);
            c.S2 = 0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            // Every node's byte +4 drops by 8 per frame, because adding 248 wraps modulo 256. A
            // node revealed at 128 reads 120 that same frame and 32 on its twelfth frame. On its
            // thirteenth frame it reads 24, below 32, so bit value 8 of +50 is set and its other
            // bytes keep their old values. Unrevealed nodes start from 0 and wrap to 248, but
            // their bit stays set from setup.
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.S0 + 4);
                c.V0 = c.V0 + 248;
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V1 = mem.ReadU8(c.S0 + 4);
                c.V0 = (c.V1 < 32) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = c.V1;
                    c.V0 = mem.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 8u;
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    goto L9_f;
                } else {
                    c.V0 = c.V1;
                }
                // Copies the value into the ten bytes cleared during setup, and re-randomizes the
                // byte pairs at +12, +24, +36 and +48 exactly as in setup.
                mem.WriteU8(c.S0 + 42, (byte)c.V0);
                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                mem.WriteU8(c.S0 + 18, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 41, (byte)c.V0);
                mem.WriteU8(c.S0 + 29, (byte)c.V0);
                mem.WriteU8(c.S0 + 17, (byte)c.V0);
                mem.WriteU8(c.S0 + 40, (byte)c.V0);
                mem.WriteU8(c.S0 + 28, (byte)c.V0);
                mem.WriteU8(c.S0 + 16, (byte)c.V0);
                c.RA = 2149019956u;
                SoTN_main.rand(c, m);
                c.V1 = 1717960704;
                c.V1 = c.V1 | 26215;
                long muldiv_lo = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)muldiv_lo;
                c.HI = (uint)(muldiv_lo >> 32);
                c.V1 = (uint)((int) c.V0 >> 31);
                c.A0 = c.HI;
                c.A0 = (uint)((int) c.A0 >> 1);
                c.A0 = c.A0 - c.V1;
                c.V1 = c.A0 << 2;
                c.V1 = c.V1 + c.A0;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 4;
                c.V1 = c.V0 - 112;
                c.V0 = c.V0 - 96;
                mem.WriteU8(c.S0 + 36, (byte)c.V1);
                mem.WriteU8(c.S0 + 12, (byte)c.V1);
                mem.WriteU8(c.S0 + 48, (byte)c.V0);
                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                L9_f:
                c.S0 = mem.ReadU32(c.S0);
                c.S2 = c.S2 + 1;
                c.V0 = ((int)c.S2 < 8) ? 1u : 0u;
            } while (c.V0 != 0);
            L10_f:
            c.RA = mem.ReadU32(c.SP + 44);
            c.S4 = mem.ReadU32(c.SP + 40);
            c.S3 = mem.ReadU32(c.SP + 36);
            c.S2 = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 48;
        }
    }
}
