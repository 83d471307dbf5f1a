/*
 * Runs one update of the entity whose record address arrives in A0, choosing work by the 16-bit
 * step at record offset 44. For steps below 10 a table of code addresses selects a handler; the
 * handlers reserve a slot, build and animate a list of 52-byte nodes found through the index at
 * offset 100, load image data and finally hand the entity to a fixed routine. Offsets 124, 128 and
 * 130 hold counters that pace those handlers and the common tail. While the step is 0 or 1 the
 * tail keeps the list's head node around the entity position and spawns small fading nodes, and
 * then every pass through the tail ages those nodes. S0–S6 and RA are kept in a 72-byte stack
 * frame and restored at L25.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te5 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityRelicOrb(CpuContext c, IMemory m) {
            // Every access below goes through PSMemory, so an IMemory of any other type makes this
            // cast throw.
            PSMemory mem = (PSMemory)m;
            // Frame layout: SP+16..24 carry stack arguments for LoadTPage, SP+32..38 the four
            // values for ClearImage, and SP+40..68 the saved registers.
            c.SP = c.SP - 72;
            mem.WriteU32(c.SP + 44, c.S1);
            // S1 was saved just above because it now holds the entity record address for the whole
            // call; every offset such as +44 or +100 below is relative to it.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 68, c.RA);
            mem.WriteU32(c.SP + 64, c.S6);
            mem.WriteU32(c.SP + 60, c.S5);
            mem.WriteU32(c.SP + 56, c.S4);
            mem.WriteU32(c.SP + 52, c.S3);
            mem.WriteU32(c.SP + 48, c.S2);
            mem.WriteU32(c.SP + 40, c.S0);
            // Only the low 15 bits of the value at +48 are kept in S5 and used as an index later;
            // for example 32771 & 32767 gives 3.
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V1 = mem.ReadU16(c.S1 + 44);
            if (c.V1 == 0) {
                c.S5 = c.V0 & 32767;
            } else {
                c.S5 = c.V0 & 32767;
                // For steps 1 to 4, a nonzero byte at +72 forces the step to 5 at once, and the
                // step is reread so the lookup below uses the new value; steps 5 and up skip this
                // test.
                c.V0 = (c.V1 < 5) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = (c.V1 < 10) ? 1u : 0u;
                    goto L;
                }
                c.V0 = (c.V1 < 10) ? 1u : 0u;
                c.V0 = mem.ReadU8(c.S1 + 72);
                if (c.V0 == 0) {
                    c.V0 = 5;
                } else {
                    c.V0 = 5;
                    mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S1 + 44);
                }
            }
            c.V0 = (c.V1 < 10) ? 1u : 0u;
            // Steps of 10 or more run no handler and go straight to the common tail at L18.
            L:
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The step times 4 indexes a table of 32-bit code addresses, and each known
                // address jumps to its label, so which step runs which handler depends on the
                // table contents, not on the order of the labels.
                c.At = 2149318656;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 14792);
                uint localJumpAddress = c.V0;
                if (localJumpAddress <= 2149337004) {
                    if (localJumpAddress <= 2149336516) {
                        if (localJumpAddress == 2149336060) {
                            goto L1;
                        }
                        if (localJumpAddress == 2149336516) {
                            goto L5;
                        }
                    } else {
                        if (localJumpAddress == 2149336612) {
                            goto L6;
                        }
                        if (localJumpAddress == 2149337004) {
                            goto L9;
                        }
                    }
                } else if (localJumpAddress <= 2149337456) {
                    if (localJumpAddress == 2149337280) {
                        goto L10;
                    }
                    if (localJumpAddress == 2149337456) {
                        goto L11;
                    }
                } else {
                    if (localJumpAddress == 2149337832) {
                        goto L16;
                    }
                    if (localJumpAddress == 2149337952) {
                        goto L18;
                    }
                }
                // An address not matched above is run through Dispatcher.Call, and this method
                // returns right after it.
                Dispatcher.Call(c, mem, c.V0);
                return;
                // L1 handler: bit 0 of a per-parameter byte, indexed by S5, sends the entity
                // straight to L17 when set, and none of the setup below takes place.
                L1:
                c.V0 = c.S5 & 65535;
                c.At = 2148073472;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU8(c.At + 29712);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    goto L17;
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1904;
                c.S0 = 0;
                // RA is overwritten before each call here; its entry value was saved at SP+68 and
                // comes back at L25.
                c.RA = 2149336108;
                TE5_InitializeEntity(c, mem);
                // Scans up to 32 16-bit slots of a shared table for the first zero one. (S0 << 16)
                // >> 15 sign-extends the 16-bit index and doubles it into a byte offset; for
                // example S0 = 3 reads offset 6.
                c.V1 = 2149449728;
                c.V1 = c.V1 - 8852;
                c.V0 = c.S0 << 16;
                while (true) {
                    Interrupts.Poll(c, mem);
                    c.V0 = (uint)((int) c.V0 >> 15);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU16(c.V0);
                    if (c.V0 == 0) {
                        c.V0 = c.S0 + 1;
                        goto L2;
                    }
                    c.V0 = c.S0 + 1;
                    c.S0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int) c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
                    // Reaching 32 without finding a zero slot leaves S0 at 32, which the check
                    // after L2 treats as no slot found.
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.S0 << 16;
                }
                c.V0 = c.S0 << 16;
                L2:
                c.V0 = c.S0 << 16;
                // S3 is the found slot index sign-extended from 16 bits, and S0 still holds the
                // same value for the store at +140.
                c.S3 = (uint)((int) c.V0 >> 16);
                c.V0 = ((int)c.S3 < 32) ? 1u : 0u;
                // With no free slot, or when the call below returns -1 in its low 16 bits, the
                // step is set to 0 and the method leaves through L25 without touching the node
                // list.
                if (c.V0 == 0) {
                    c.A0 = 4;
                } else {
                    c.A0 = 4;
                    // Calls a function pointer read from a fixed address with A0 = 4 and A1 = 7.
                    // Its result, sign-extended from 16 bits into S2, becomes the node-list index
                    // stored at +100.
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14668);
                    c.A1 = 7;
                    c.RA = 2149336208;
                    Dispatcher.Call(c, mem, c.V0);
                    c.V0 = c.V0 << 16;
                    c.S2 = (uint)((int) c.V0 >> 16);
                    c.V0 = 4294967295;
                    if (c.S2 != c.V0) {
                        c.V1 = 8388608;
                        goto L3;
                    }
                    c.V1 = 8388608;
                }
                mem.WriteU16(c.S1 + 44, (ushort)0);
                goto L25;
                L3:
                c.V0 = mem.ReadU32(c.S1 + 52);
                mem.WriteU32(c.S1 + 100, c.S2);
                mem.WriteU16(c.S1 + 140, (ushort)c.S0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 52, c.V0);
                // S5 * 3, shifted left by 2, gives S5 * 12, the byte offset of this parameter's
                // 12-byte record in a table whose address is read from a fixed location; S5 = 3
                // gives 36. The record's 16-bit values at +8 and +10 go as A0 and A1, with the
                // slot index as A2, to another pointer-read function.
                c.V0 = c.S5 << 1;
                c.V0 = c.V0 + c.S5;
                c.V1 = 2147745792;
                c.V1 = mem.ReadU32(c.V1 - 14516);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16(c.V0 + 8);
                c.A1 = mem.ReadU16(c.V0 + 10);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14552);
                c.A2 = c.S3;
                c.RA = 2149336308;
                Dispatcher.Call(c, mem, c.V0);
                // S2 * 3, shifted left by 2, plus S2, shifted left by 2 again, is S2 * 52: the
                // byte offset of the list's head node in an array of 52-byte nodes. For example S2
                // = 2 gives 104.
                c.V0 = c.S2 << 1;
                c.V0 = c.V0 + c.S2;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S2;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 27292;
                c.A2 = c.V0 + c.V1;
                if (c.A2 == 0) {
                    c.A3 = 0;
                } else {
                    c.A3 = 0;
                    // The head's fields come from the slot index S0. With S0 = 10, (10 & 7) << 4 =
                    // 32 gives T0 = 33 and A1 = 47, (10 & 24) << 1 = 16 gives A0 = 145 and V1 =
                    // 159, and T1 = 474.
                    c.T3 = 8;
                    c.T2 = 26;
                    c.T1 = c.S0 + 464;
                    c.V1 = c.S0;
                    c.V0 = c.V1 & 7;
                    c.V0 = c.V0 << 4;
                    c.T0 = c.V0 | 1;
                    c.A1 = c.V0 | 15;
                    c.V1 = c.V1 & 24;
                    c.V1 = c.V1 << 1;
                    c.A0 = c.V1 | 129;
                    c.V1 = c.V1 | 143;
                    while (true) {
                        Interrupts.Poll(c, mem);
                        // Only the head (A3 = 0) gets these fields and the tag 6 at +50. Every
                        // later node gets tag 8, which L19 and the pass at L24 treat as a free
                        // node.
                        if (c.A3 == 0) {
                            c.V0 = 6;
                        } else {
                            c.V0 = 6;
                            mem.WriteU16(c.A2 + 50, (ushort)c.T3);
                            goto L4;
                        }
                        mem.WriteU16(c.A2 + 26, (ushort)c.T2);
                        mem.WriteU16(c.A2 + 14, (ushort)c.T1);
                        mem.WriteU8(c.A2 + 36, (byte)c.T0);
                        mem.WriteU8(c.A2 + 12, (byte)c.T0);
                        mem.WriteU8(c.A2 + 48, (byte)c.A1);
                        mem.WriteU8(c.A2 + 24, (byte)c.A1);
                        mem.WriteU8(c.A2 + 25, (byte)c.A0);
                        mem.WriteU8(c.A2 + 13, (byte)c.A0);
                        mem.WriteU8(c.A2 + 49, (byte)c.V1);
                        mem.WriteU8(c.A2 + 37, (byte)c.V1);
                        mem.WriteU16(c.A2 + 50, (ushort)c.V0);
                        L4:
                        c.V0 = 126;
                        mem.WriteU16(c.A2 + 38, (ushort)c.V0);
                        c.A2 = mem.ReadU32(c.A2);
                        if (c.A2 == 0) {
                            break;
                        }
                        c.A3 = c.A3 + 1;
                    }
                    c.A3 = c.A3 + 1;
                }
                // Stores the low 16 bits of the constant (32768) at +4, 16384 at +12, a countdown
                // of 64 at +144 and a per-update delta of -512 at +148, all of which the L5
                // handler consumes.
                c.V0 = 4294934528;
                mem.WriteU16(c.S1 + 4, (ushort)c.V0);
                c.V0 = 16384;
                mem.WriteU32(c.S1 + 12, c.V0);
                c.V0 = 64;
                mem.WriteU16(c.S1 + 144, (ushort)c.V0);
                c.V0 = 4294966784;
                mem.WriteU32(c.S1 + 148, c.V0);
                goto L18;
                // L5 handler: adds the delta at +148 to +12 and counts +144 down. When the count
                // reaches 0 it is reloaded with 64 and the delta is negated, so from 16384 and
                // -512 the value at +12 falls to -16384 over 64 updates and climbs back over the
                // next 64.
                L5:
                c.V0 = mem.ReadU32(c.S1 + 12);
                c.V1 = mem.ReadU16(c.S1 + 144);
                c.A0 = mem.ReadU32(c.S1 + 148);
                c.V1 = c.V1 - 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S1 + 144, (ushort)c.V1);
                c.V1 = c.V1 & 65535;
                if (c.V1 != 0) {
                    mem.WriteU32(c.S1 + 12, c.V0);
                } else {
                    mem.WriteU32(c.S1 + 12, c.V0);
                    c.V0 = mem.ReadU32(c.S1 + 148);
                    c.V1 = 64;
                    mem.WriteU16(c.S1 + 144, (ushort)c.V1);
                    c.V0 = 0 - c.V0;
                    mem.WriteU32(c.S1 + 148, c.V0);
                }
                c.RA = 2149336580;
                func_801C1AA4(c, mem);
                // After func_801C1AA4, this entity's slot (index at +140, read as signed 16 bits
                // and doubled) in the table scanned by L1 is set to 16, which keeps it nonzero so
                // that scan passes over it.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140);
                c.V1 = 16;
                c.V0 = c.V0 << 1;
                c.At = 2149449728;
                c.At = c.At + c.V0;
                mem.WriteU16(c.At - 8852, (ushort)c.V1);
                goto L18;
                // L6 handler: calls a pointer-read function with A0 = S5 and A1 = 8192, then sets
                // bit 16 (65536) in the flags word at +52.
                L6:
                c.A0 = c.S5;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14524);
                c.A1 = 8192;
                c.RA = 2149336636;
                Dispatcher.Call(c, mem, c.V0);
                // ClearImage receives the address of the four 16-bit values at SP+32..38 (0, 256,
                // 64, 16), with A1, A2 and A3 all zero.
                c.A0 = c.SP + 32;
                c.A1 = 0;
                c.A2 = 0;
                c.A3 = 0;
                c.V0 = mem.ReadU32(c.S1 + 52);
                c.V1 = 65536;
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 52, c.V0);
                c.V0 = 256;
                mem.WriteU16(c.SP + 34, (ushort)c.V0);
                c.V0 = 64;
                mem.WriteU16(c.SP + 36, (ushort)c.V0);
                c.V0 = 16;
                mem.WriteU16(c.SP + 32, (ushort)0);
                mem.WriteU16(c.SP + 38, (ushort)c.V0);
                c.RA = 2149336700;
                SoTN_main.ClearImage(c, mem);
                c.A3 = 0;
                // A0 = 128 and A1 = 167 give the corner values for nodes 1 and 2, and T0 = 16 is
                // used only for the head. A2 starts at the head node computed from +100, as in L3.
                c.T0 = 16;
                c.A0 = 128;
                c.V1 = mem.ReadU32(c.S1 + 100);
                c.A1 = 167;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 27292;
                c.A2 = c.V0 + c.V1;
                // The loop runs exactly three times and never tests the next pointer for zero, so
                // it needs a list of at least three nodes. The head gets 6 at +7, fixed positions,
                // 510 at +38 and tag 8; nodes 1 and 2 get 3 at +7, corners at 128 and 167, 509 at
                // +38 and tag 17.
                do {
                    Interrupts.Poll(c, mem);
                    if (c.A3 != 0) {
                        c.V0 = 3;
                    } else {
                        c.V0 = 3;
                        c.V0 = 6;
                        mem.WriteU8(c.A2 + 7, (byte)c.V0);
                        c.V0 = 160;
                        mem.WriteU16(c.A2 + 10, (ushort)c.V0);
                        c.V0 = 240;
                        mem.WriteU8(c.A2 + 24, (byte)c.V0);
                        c.V0 = 417;
                        mem.WriteU16(c.A2 + 14, (ushort)c.V0);
                        c.V0 = 510;
                        mem.WriteU16(c.A2 + 38, (ushort)c.V0);
                        c.V0 = 8;
                        mem.WriteU16(c.A2 + 26, (ushort)c.T0);
                        mem.WriteU16(c.A2 + 8, (ushort)c.T0);
                        mem.WriteU8(c.A2 + 12, (byte)0);
                        mem.WriteU8(c.A2 + 13, (byte)0);
                        mem.WriteU8(c.A2 + 25, (byte)c.T0);
                        goto L8;
                    }
                    mem.WriteU8(c.A2 + 7, (byte)c.V0);
                    c.V0 = 1;
                    mem.WriteU16(c.A2 + 44, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 32, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 20, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 8, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 46, (ushort)c.A1);
                    mem.WriteU16(c.A2 + 34, (ushort)c.A1);
                    mem.WriteU16(c.A2 + 22, (ushort)c.A1);
                    mem.WriteU16(c.A2 + 10, (ushort)c.A1);
                    mem.WriteU8(c.A2 + 40, (byte)0);
                    mem.WriteU8(c.A2 + 28, (byte)0);
                    mem.WriteU8(c.A2 + 16, (byte)0);
                    mem.WriteU8(c.A2 + 4, (byte)0);
                    mem.WriteU8(c.A2 + 41, (byte)0);
                    mem.WriteU8(c.A2 + 29, (byte)0);
                    mem.WriteU8(c.A2 + 17, (byte)0);
                    mem.WriteU8(c.A2 + 5, (byte)0);
                    mem.WriteU8(c.A2 + 42, (byte)0);
                    mem.WriteU8(c.A2 + 30, (byte)0);
                    mem.WriteU8(c.A2 + 18, (byte)0);
                    // Node 1 gets 128 in the bytes at +6, +18, +30 and +42, and node 2 gets it at
                    // +5, +17, +29 and +41. The other byte triples stay 0 from the stores above.
                    if (c.A3 != c.V0) {
                        mem.WriteU8(c.A2 + 6, (byte)0);
                    } else {
                        mem.WriteU8(c.A2 + 6, (byte)0);
                        mem.WriteU8(c.A2 + 42, (byte)c.A0);
                        mem.WriteU8(c.A2 + 30, (byte)c.A0);
                        mem.WriteU8(c.A2 + 18, (byte)c.A0);
                        mem.WriteU8(c.A2 + 6, (byte)c.A0);
                        goto L7;
                    }
                    mem.WriteU8(c.A2 + 41, (byte)c.A0);
                    mem.WriteU8(c.A2 + 29, (byte)c.A0);
                    mem.WriteU8(c.A2 + 17, (byte)c.A0);
                    mem.WriteU8(c.A2 + 5, (byte)c.A0);
                    L7:
                    c.V0 = 509;
                    mem.WriteU16(c.A2 + 38, (ushort)c.V0);
                    c.V0 = 17;
                    L8:
                    mem.WriteU16(c.A2 + 50, (ushort)c.V0);
                    c.A2 = mem.ReadU32(c.A2);
                    c.A3 = c.A3 + 1;
                    c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
                } while (c.V0 != 0);
                // The step advances by one through L15.
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto L15;
                // L9 handler: walks two zero-terminated byte streams. The first is pointed to by
                // offset 0 of this parameter's 12-byte record, and the second by a 32-bit address
                // stored at a fixed location. S4 marks that the second stream has begun, and a
                // zero byte in it ends the walk.
                L9:
                c.S2 = 0;
                c.S4 = 0;
                c.S3 = 0;
                c.S6 = 2149449728;
                c.S6 = c.S6 - 10504;
                c.V0 = c.S5 << 1;
                c.V0 = c.V0 + c.S5;
                c.V1 = 2147745792;
                c.V1 = mem.ReadU32(c.V1 - 14516);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.S0 = mem.ReadU32(c.V0);
                while (true) {
                    Interrupts.Poll(c, mem);
                    // A nonzero byte starts a two-byte code, high byte first: bytes 130 and 65
                    // give 130 * 256 + 65 = 33345. The code goes as A0, with A1 = 1, to a
                    // pointer-read lookup.
                    c.V1 = mem.ReadU8(c.S0);
                    if (c.V1 != 0) {
                        c.S0 = c.S0 + 1;
                    } else {
                        c.S0 = c.S0 + 1;
                        if (c.S4 != 0) {
                            c.S4 = 1;
                            break;
                        }
                        c.S4 = 1;
                        c.S0 = 2149056512;
                        c.S0 = mem.ReadU32(c.S0 + 5232);
                        continue;
                    }
                    c.V0 = mem.ReadU8(c.S0);
                    c.S0 = c.S0 + 1;
                    c.A1 = 1;
                    c.V1 = c.V1 << 8;
                    c.V1 = c.V0 | c.V1;
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14596);
                    c.A0 = c.V1 & 65535;
                    c.RA = 2149337136;
                    Dispatcher.Call(c, mem, c.V0);
                    c.A0 = c.V0;
                    // A zero result skips the code and uses no buffer. A nonzero result points to
                    // 48 16-bit values, which are copied into the buffer at S6 + S2 * 96 (S2 * 3
                    // shifted left by 5); S2 = 2 gives byte offset 192.
                    if (c.A0 == 0) {
                        c.V1 = c.S2 & 65535;
                    } else {
                        c.V1 = c.S2 & 65535;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 5;
                        c.V1 = c.V0 + c.S6;
                        c.A3 = 0;
                        // Copies exactly 48 halfwords (96 bytes), advancing source and destination
                        // by 2 each time.
                        while (true) {
                            Interrupts.Poll(c, mem);
                            c.V0 = mem.ReadU16(c.A0);
                            c.A0 = c.A0 + 2;
                            c.A3 = c.A3 + 1;
                            mem.WriteU16(c.V1, (ushort)c.V0);
                            c.V0 = ((int)c.A3 < 48) ? 1u : 0u;
                            if (c.V0 == 0) {
                                break;
                            }
                            c.V1 = c.V1 + 2;
                        }
                        c.V1 = c.V1 + 2;
                        c.V0 = c.S2 & 65535;
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 5;
                        c.A0 = c.A0 + c.S6;
                        c.A1 = 0;
                        c.A2 = 0;
                        // The same buffer goes to LoadTPage with A1 = A2 = 0 and A3 = S3, and 256,
                        // 12 and 16 are stored at SP+16, +20 and +24 as the stack-passed fifth to
                        // seventh arguments. Each loaded code adds 3 to S3 and 1 to S2.
                        c.A3 = c.S3 & 65535;
                        c.V0 = 256;
                        mem.WriteU32(c.SP + 16, c.V0);
                        c.V0 = 12;
                        mem.WriteU32(c.SP + 20, c.V0);
                        c.V0 = 16;
                        mem.WriteU32(c.SP + 24, c.V0);
                        c.RA = 2149337256;
                        SoTN_main.LoadTPage(c, mem);
                        c.S3 = c.S3 + 3;
                        c.S2 = c.S2 + 1;
                    }
                }
                // S2, the number of codes loaded, is kept at +126 for L16. L14 then clears +124
                // and advances the step.
                c.V0 = mem.ReadU16(c.S1 + 44);
                mem.WriteU16(c.S1 + 126, (ushort)c.S2);
                goto L14;
                // L10 handler: starts at the node pointed to by the node at +100, one node past
                // the head. The first of two nodes gets +22 - 4, +46 + 2, +32 - 3 and +44 + 3; the
                // second gets +22 - 2, +46 + 4, +8 - 3 and +20 + 3. In both, +10 and +34 copy the
                // new +22 and +46.
                L10:
                c.V1 = mem.ReadU32(c.S1 + 100);
                c.A3 = 0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936;
                c.At = c.At + c.V0;
                c.A2 = mem.ReadU32(c.At + 27292);
                do {
                    Interrupts.Poll(c, mem);
                    if (c.A3 == 0) {
                        c.A0 = mem.ReadU16(c.A2 + 22);
                        c.A1 = mem.ReadU16(c.A2 + 46);
                        c.V0 = mem.ReadU16(c.A2 + 32);
                        c.V1 = mem.ReadU16(c.A2 + 44);
                        c.A0 = c.A0 - 4;
                        c.A1 = c.A1 + 2;
                        c.V0 = c.V0 - 3;
                        c.V1 = c.V1 + 3;
                        mem.WriteU16(c.A2 + 32, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 44, (ushort)c.V1);
                    } else {
                        c.A0 = mem.ReadU16(c.A2 + 22);
                        c.A1 = mem.ReadU16(c.A2 + 46);
                        c.V0 = mem.ReadU16(c.A2 + 8);
                        c.V1 = mem.ReadU16(c.A2 + 20);
                        c.A0 = c.A0 - 2;
                        c.A1 = c.A1 + 4;
                        c.V0 = c.V0 - 3;
                        c.V1 = c.V1 + 3;
                        mem.WriteU16(c.A2 + 8, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 20, (ushort)c.V1);
                    }
                    mem.WriteU16(c.A2 + 22, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 10, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 46, (ushort)c.A1);
                    mem.WriteU16(c.A2 + 34, (ushort)c.A1);
                    c.A2 = mem.ReadU32(c.A2);
                    c.A3 = c.A3 + 1;
                    c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
                } while (c.V0 != 0);
                // L10 and L11 share the counter at +124 in L13: after 8 updates the counter is
                // cleared and the step advances.
                goto L13;
                // L11 handler, with k the counter at +124: V1 = 12 * (k + 1) and A0 = 120 * k (k *
                // 15, shifted left by 3). For example k = 2 gives V1 = 36 and A0 = 240.
                L11:
                c.A3 = 0;
                c.A2 = 2454257664;
                c.A1 = mem.ReadU16(c.S1 + 124);
                c.A2 = c.A2 | 9363;
                c.V0 = c.A1 + 1;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.A0 = c.A1 << 4;
                c.A0 = c.A0 - c.A1;
                c.A0 = c.A0 << 3;
                // The signed 64-bit product of A0 with the constant in A2 is split into LO and HI;
                // only HI is used below.
                long localTempResult = (long)(int) c.A0 * (long)(int) c.A2;
                c.LO = (uint) localTempResult;
                c.HI = (uint) (localTempResult >> 32);
                c.V0 = 128;
                // T1 = 128 - 12(k + 1) and T0 = 128 + 12(k + 1). For example k = 0 gives 116 and
                // 140, and k = 7 gives 32 and 224, so the pair moves apart as the counter rises.
                c.T1 = c.V0 - c.V1;
                c.T0 = c.V1 + 128;
                c.V1 = mem.ReadU32(c.S1 + 100);
                // A1 = 2k is the byte offset into four 16-bit tables at fixed addresses, one entry
                // for each counter value.
                c.A1 = c.A1 << 1;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936;
                c.At = c.At + c.V0;
                c.A2 = mem.ReadU32(c.At + 27292);
                // HI plus A0, shifted right by 2, minus A0 >> 31 (0 for non-negative A0, -1
                // otherwise) gives a quotient q rounded toward zero. A0 = 120k stays non-negative
                // for every 16-bit counter.
                c.V0 = c.HI;
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)((int) c.V0 >> 2);
                c.A0 = (uint)((int) c.A0 >> 31);
                c.A0 = c.V0 - c.A0;
                do {
                    Interrupts.Poll(c, mem);
                    // Starting one node past the head, the first of three nodes gets q + 104 at
                    // +32 and 152 - q at +44, with T1 and T0 at +20 and +8. The other two nodes
                    // get the mirror layout. Vertical values are table entries plus 167.
                    if (c.A3 != 0) {
                        c.V0 = c.A0 + 104;
                    } else {
                        c.V0 = c.A0 + 104;
                        mem.WriteU16(c.A2 + 32, (ushort)c.V0);
                        c.V0 = 152;
                        c.V0 = c.V0 - c.A0;
                        mem.WriteU16(c.A2 + 20, (ushort)c.T1);
                        mem.WriteU16(c.A2 + 8, (ushort)c.T0);
                        mem.WriteU16(c.A2 + 44, (ushort)c.V0);
                        c.At = 2149056512;
                        c.At = c.At + c.A1;
                        c.V0 = mem.ReadU16(c.At + 5252);
                        c.V0 = c.V0 + 167;
                        mem.WriteU16(c.A2 + 22, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 10, (ushort)c.V0);
                        // +42 drops by 16 per update and +30 copies it, so a value of 128 reaches
                        // 0 after the 8 updates of this handler. The later nodes do the same with
                        // +17 and +5.
                        c.V0 = mem.ReadU8(c.A2 + 42);
                        c.At = 2149056512;
                        c.At = c.At + c.A1;
                        c.V1 = mem.ReadU16(c.At + 5236);
                        c.V0 = c.V0 - 16;
                        c.V1 = c.V1 + 167;
                        mem.WriteU8(c.A2 + 42, (byte)c.V0);
                        mem.WriteU8(c.A2 + 30, (byte)c.V0);
                        goto L12;
                    }
                    mem.WriteU16(c.A2 + 8, (ushort)c.V0);
                    c.V0 = 152;
                    c.V0 = c.V0 - c.A0;
                    mem.WriteU16(c.A2 + 20, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 44, (ushort)c.T1);
                    mem.WriteU16(c.A2 + 32, (ushort)c.T0);
                    c.At = 2149056512;
                    c.At = c.At + c.A1;
                    c.V0 = mem.ReadU16(c.At + 5268);
                    c.V0 = c.V0 + 167;
                    mem.WriteU16(c.A2 + 22, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 10, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A2 + 17);
                    c.At = 2149056512;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU16(c.At + 5284);
                    c.V0 = c.V0 - 16;
                    c.V1 = c.V1 + 167;
                    mem.WriteU8(c.A2 + 17, (byte)c.V0);
                    mem.WriteU8(c.A2 + 5, (byte)c.V0);
                    L12:
                    mem.WriteU16(c.A2 + 46, (ushort)c.V1);
                    mem.WriteU16(c.A2 + 34, (ushort)c.V1);
                    c.A2 = mem.ReadU32(c.A2);
                    c.A3 = c.A3 + 1;
                    c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
                } while (c.V0 != 0);
                L13:
                c.V0 = mem.ReadU16(c.S1 + 124);
                c.V1 = 8;
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = c.V0 & 65535;
                // Only an exact 8 advances the step, which depends on L14 resetting the counter to
                // 0 before L10 begins.
                if (c.V0 != c.V1) {
                    goto L18;
                }
                c.V0 = mem.ReadU16(c.S1 + 44);
                // Shared exit of L9 and L13: clears +124 so the next handler counts from 0, then
                // L15 stores step + 1.
                L14:
                mem.WriteU16(c.S1 + 124, (ushort)0);
                c.V0 = c.V0 + 1;
                L15:
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                goto L18;
                // L16 handler: sets the head's +8 to 128 - 6n, where n is the code count at +126
                // (n = 5 gives 98), and its tag at +50 to 0. It then counts +124 up, and the
                // update that brings it to 97 goes to L17.
                L16:
                c.V1 = mem.ReadU32(c.S1 + 100);
                c.A0 = mem.ReadU16(c.S1 + 126);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 27292;
                c.A2 = c.V0 + c.V1;
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 1;
                c.V0 = 128;
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.A2 + 8, (ushort)c.V0);
                mem.WriteU16(c.A2 + 50, (ushort)0);
                c.V0 = mem.ReadU16(c.S1 + 124);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 124);
                c.V0 = (c.V0 < 97) ? 1u : 0u;
                if (c.V0 != 0) {
                    goto L18;
                }
                // L17 passes the entity (A0 = S1) to a routine at a fixed address and leaves
                // through L25, skipping the common tail.
                L17:
                c.A0 = c.S1;
                c.RA = 2149337944;
                Dispatcher.Call(c, mem, 2149324528);
                goto L25;
            }
            // Common tail. Only while the step is 0 or 1 does it center the head on the entity,
            // with corners 7 either side of the 16-bit values at +2 and +6; for example +2 = 100
            // gives 93 and 107.
            L18:
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = (c.V0 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V1 = mem.ReadU32(c.S1 + 100);
                c.A0 = 2148007936;
                c.A0 = c.A0 + 27292;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = mem.ReadU16(c.S1 + 2);
                c.A2 = c.V0 + c.A0;
                c.V0 = c.V1 - 7;
                c.V1 = c.V1 + 7;
                mem.WriteU16(c.A2 + 32, (ushort)c.V0);
                mem.WriteU16(c.A2 + 8, (ushort)c.V0);
                mem.WriteU16(c.A2 + 44, (ushort)c.V1);
                mem.WriteU16(c.A2 + 20, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S1 + 6);
                c.V1 = 2147745792;
                c.V1 = mem.ReadU32(c.V1 - 14252);
                c.A0 = c.V0 - 7;
                c.V0 = c.V0 + 7;
                // Bit 1 of a shared 32-bit word picks the value for the head's twelve color bytes:
                // 255 when set, 128 otherwise. Both cases write it through L21.
                c.V1 = c.V1 & 2;
                mem.WriteU16(c.A2 + 22, (ushort)c.A0);
                mem.WriteU16(c.A2 + 10, (ushort)c.A0);
                mem.WriteU16(c.A2 + 46, (ushort)c.V0);
                if (c.V1 == 0) {
                    mem.WriteU16(c.A2 + 34, (ushort)c.V0);
                    goto L20;
                }
                mem.WriteU16(c.A2 + 34, (ushort)c.V0);
                c.V0 = 255;
                goto L21;
                // L19 fills the free node found below: fixed fields, tag 55 at +50, age 0 at +19,
                // color bytes 128 and 127 at +38. Its position is the entity's +2 and +6 plus
                // entries from two 8-entry 16-bit tables chosen by +130 & 7, with corners 6 either
                // side; +130 = 11 uses entry 3, byte offset 6.
                L19:
                Interrupts.Poll(c, mem);
                c.V0 = 26;
                mem.WriteU16(c.A2 + 26, (ushort)c.V0);
                c.V0 = 433;
                mem.WriteU16(c.A2 + 14, (ushort)c.V0);
                c.V0 = 16;
                mem.WriteU8(c.A2 + 48, (byte)c.V0);
                mem.WriteU8(c.A2 + 24, (byte)c.V0);
                c.V0 = 80;
                mem.WriteU8(c.A2 + 25, (byte)c.V0);
                mem.WriteU8(c.A2 + 13, (byte)c.V0);
                c.V0 = 96;
                mem.WriteU8(c.A2 + 36, (byte)0);
                mem.WriteU8(c.A2 + 12, (byte)0);
                mem.WriteU8(c.A2 + 49, (byte)c.V0);
                mem.WriteU8(c.A2 + 37, (byte)c.V0);
                c.V1 = mem.ReadU16(c.S1 + 130);
                c.S0 = mem.ReadU16(c.S1 + 2);
                c.V1 = c.V1 & 7;
                c.V1 = c.V1 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU16(c.At + 5300);
                c.V0 = c.S0 + c.V0;
                c.A0 = c.V0 - 6;
                c.V0 = c.V0 + 6;
                mem.WriteU16(c.A2 + 32, (ushort)c.A0);
                mem.WriteU16(c.A2 + 8, (ushort)c.A0);
                mem.WriteU16(c.A2 + 44, (ushort)c.V0);
                mem.WriteU16(c.A2 + 20, (ushort)c.V0);
                c.S0 = mem.ReadU16(c.S1 + 6);
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU16(c.At + 5316);
                c.V0 = 128;
                mem.WriteU8(c.A2 + 40, (byte)c.V0);
                mem.WriteU8(c.A2 + 28, (byte)c.V0);
                mem.WriteU8(c.A2 + 16, (byte)c.V0);
                mem.WriteU8(c.A2 + 4, (byte)c.V0);
                mem.WriteU8(c.A2 + 41, (byte)c.V0);
                mem.WriteU8(c.A2 + 29, (byte)c.V0);
                mem.WriteU8(c.A2 + 17, (byte)c.V0);
                mem.WriteU8(c.A2 + 5, (byte)c.V0);
                mem.WriteU8(c.A2 + 42, (byte)c.V0);
                mem.WriteU8(c.A2 + 30, (byte)c.V0);
                c.V1 = c.S0 + c.V1;
                c.A0 = c.V1 - 6;
                c.V1 = c.V1 + 6;
                mem.WriteU16(c.A2 + 22, (ushort)c.A0);
                mem.WriteU16(c.A2 + 10, (ushort)c.A0);
                mem.WriteU16(c.A2 + 46, (ushort)c.V1);
                mem.WriteU16(c.A2 + 34, (ushort)c.V1);
                mem.WriteU8(c.A2 + 18, (byte)c.V0);
                mem.WriteU8(c.A2 + 6, (byte)c.V0);
                c.V0 = 127;
                mem.WriteU16(c.A2 + 38, (ushort)c.V0);
                c.V0 = 55;
                mem.WriteU8(c.A2 + 19, (byte)0);
                mem.WriteU16(c.A2 + 50, (ushort)c.V0);
                goto L22;
                L20:
                c.V0 = 128;
                L21:
                mem.WriteU8(c.A2 + 42, (byte)c.V0);
                mem.WriteU8(c.A2 + 30, (byte)c.V0);
                mem.WriteU8(c.A2 + 18, (byte)c.V0);
                mem.WriteU8(c.A2 + 6, (byte)c.V0);
                mem.WriteU8(c.A2 + 41, (byte)c.V0);
                mem.WriteU8(c.A2 + 29, (byte)c.V0);
                mem.WriteU8(c.A2 + 17, (byte)c.V0);
                mem.WriteU8(c.A2 + 5, (byte)c.V0);
                mem.WriteU8(c.A2 + 40, (byte)c.V0);
                mem.WriteU8(c.A2 + 28, (byte)c.V0);
                mem.WriteU8(c.A2 + 16, (byte)c.V0);
                mem.WriteU8(c.A2 + 4, (byte)c.V0);
                // Moves A2 forward three nodes (A3 runs 2, 1, 0), so the spawn search starts at
                // the fourth node.
                c.A3 = 2;
                do {
                    Interrupts.Poll(c, mem);
                    c.A2 = mem.ReadU32(c.A2);
                    c.A3 = c.A3 - 1;
                } while ((int)c.A3 >= 0);
                // +128 is a cooldown that is only decremented at L23 while it is nonzero. At 0, up
                // to four nodes from the fourth one are checked for tag 8, and the first match is
                // set up at L19. Whether or not a match is found, L22 reloads the cooldown with 4
                // and bumps +130, so a spawn is tried once every five passes.
                c.V0 = mem.ReadU16(c.S1 + 128);
                if (c.V0 != 0) {
                    c.A3 = 0;
                    goto L23;
                }
                c.A3 = 0;
                c.V1 = 8;
                do {
                    Interrupts.Poll(c, mem);
                    c.V0 = mem.ReadU16(c.A2 + 50);
                    if (c.V0 == c.V1) {
                        c.A3 = c.A3 + 1;
                        goto L19;
                    }
                    c.A3 = c.A3 + 1;
                    c.A2 = mem.ReadU32(c.A2);
                    c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
                } while (c.V0 != 0);
                L22:
                c.V0 = mem.ReadU16(c.S1 + 130);
                c.V1 = 4;
                mem.WriteU16(c.S1 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 130, (ushort)c.V0);
                goto L24;
                L23:
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            }
            // Ageing pass, reached by every update not sent to L17 or L25 earlier. Starting at the
            // fourth node it visits every node to the end of the list, and it moves and fades each
            // node whose tag is not 8.
            L24:
            c.V0 = mem.ReadU32(c.S1 + 100);
            c.A3 = 2;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 27292;
            c.A2 = c.V1 + c.V0;
            do {
                Interrupts.Poll(c, mem);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 1;
            } while ((int)c.A3 >= 0);
            // When the list ends before the fourth node, nothing is aged.
            if (c.A2 == 0) {
                c.A3 = 8;
            } else {
                c.A3 = 8;
                do {
                    Interrupts.Poll(c, mem);
                    c.V0 = mem.ReadU16(c.A2 + 50);
                    if (c.V0 != c.A3) {
                        // Bits 0–1 of the age at +19 choose the move. When either bit is set, +22
                        // and +46 drop by 1 and +10 and +34 take their old values. When the age is
                        // a multiple of 4, +46 and +34 drop by 2, +32 rises by 1 and +44 falls by
                        // 1, while +8 and +20 take the old values.
                        c.V0 = mem.ReadU8(c.A2 + 19);
                        c.V0 = c.V0 & 3;
                        if (c.V0 != 0) {
                            c.V1 = mem.ReadU16(c.A2 + 22);
                            c.A0 = mem.ReadU16(c.A2 + 46);
                            c.V0 = c.V1 - 1;
                            mem.WriteU16(c.A2 + 22, (ushort)c.V0);
                            c.V0 = c.A0 - 1;
                            mem.WriteU16(c.A2 + 10, (ushort)c.V1);
                            mem.WriteU16(c.A2 + 46, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 34, (ushort)c.A0);
                        } else {
                            c.V0 = mem.ReadU16(c.A2 + 46);
                            c.V1 = mem.ReadU16(c.A2 + 32);
                            c.A0 = mem.ReadU16(c.A2 + 44);
                            c.V0 = c.V0 - 2;
                            mem.WriteU16(c.A2 + 46, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 34, (ushort)c.V0);
                            c.V0 = c.V1 + 1;
                            mem.WriteU16(c.A2 + 32, (ushort)c.V0);
                            c.V0 = c.A0 - 1;
                            mem.WriteU16(c.A2 + 8, (ushort)c.V1);
                            mem.WriteU16(c.A2 + 44, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 20, (ushort)c.A0);
                        }
                        // Each pass lowers all three color triples by 6 and increments the age.
                        // When the age reaches 17 the tag goes back to 8, freeing the node; a node
                        // spawned at 128, aged in its spawn update too, ends at 128 - 17 * 6 = 26.
                        c.V1 = mem.ReadU8(c.A2 + 40);
                        c.A0 = mem.ReadU8(c.A2 + 41);
                        c.V0 = mem.ReadU8(c.A2 + 19);
                        c.V1 = c.V1 - 6;
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.A2 + 19, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A2 + 42);
                        c.A1 = mem.ReadU8(c.A2 + 19);
                        c.A0 = c.A0 - 6;
                        mem.WriteU8(c.A2 + 40, (byte)c.V1);
                        mem.WriteU8(c.A2 + 28, (byte)c.V1);
                        mem.WriteU8(c.A2 + 16, (byte)c.V1);
                        mem.WriteU8(c.A2 + 4, (byte)c.V1);
                        mem.WriteU8(c.A2 + 41, (byte)c.A0);
                        mem.WriteU8(c.A2 + 29, (byte)c.A0);
                        mem.WriteU8(c.A2 + 17, (byte)c.A0);
                        mem.WriteU8(c.A2 + 5, (byte)c.A0);
                        c.V0 = c.V0 - 6;
                        c.A1 = (c.A1 < 17) ? 1u : 0u;
                        mem.WriteU8(c.A2 + 42, (byte)c.V0);
                        mem.WriteU8(c.A2 + 30, (byte)c.V0);
                        mem.WriteU8(c.A2 + 18, (byte)c.V0);
                        if (c.A1 != 0) {
                            mem.WriteU8(c.A2 + 6, (byte)c.V0);
                        } else {
                            mem.WriteU8(c.A2 + 6, (byte)c.V0);
                            mem.WriteU16(c.A2 + 50, (ushort)c.A3);
                        }
                    }
                    c.A2 = mem.ReadU32(c.A2);
                } while (c.A2 != 0);
            }
            // Restores RA and S0–S6 from the frame and releases its 72 bytes, undoing the
            // prologue.
            L25:
            c.RA = mem.ReadU32(c.SP + 68);
            c.S6 = mem.ReadU32(c.SP + 64);
            c.S5 = mem.ReadU32(c.SP + 60);
            c.S4 = mem.ReadU32(c.SP + 56);
            c.S3 = mem.ReadU32(c.SP + 52);
            c.S2 = mem.ReadU32(c.SP + 48);
            c.S1 = mem.ReadU32(c.SP + 44);
            c.S0 = mem.ReadU32(c.SP + 40);
            c.SP = c.SP + 72;
        }
    }
}
