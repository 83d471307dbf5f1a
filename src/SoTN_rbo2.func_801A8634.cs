/*
 * Runs per-frame entity routines against an emulated CPU context: each routine takes an entity
 * address in A0, keeps its step number in the halfword at +44, and reads and writes entity fields
 * and global tables through the PSMemory view. func_801A8634 checks a bit table to decide whether
 * a new entity runs at all, then forwards to a handler address stored in the entity. The message
 * box routine steps through a jump table: setup, clearing and text rendering, an eight-call
 * opening animation and a timed hold. RBO2_CheckColliderOffsets probes a list of offsets around a
 * global object and packs the hits into a bitmask, and func_801A8D9C_rbo2 follows a parent entity
 * and spawns a child every sixth call. On their normal exit paths the routines restore RA and any
 * S registers they saved, so callers see those registers unchanged.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using Recompiled.Translation;

namespace Recompiled {
    public static partial class SoTN_rbo2 {
        /// <summary>
        /// Expects the entity address in A0 and keeps it in A2 throughout. The halfword at +44
        /// selects between first-run setup (zero), states 1 to 4 and later states, and every path
        /// except the early exit ends by calling the handler address stored at +184.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8634(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
                // The 24-byte frame is used only to save RA across the calls.
                c.SP -= 24;
                c.A2 = c.A0;
                mem.WriteU32(c.SP + 16, (uint)c.RA);
                c.V0 = mem.ReadU16(c.A2 + 44);
                if (c.V0 != 0) {
                    c.V0 = (c.V0 < 5) ? 1u : 0u;
                } else {
                    c.V0 = (c.V0 < 5) ? 1u : 0u;
                    // First run: the halfword parameter at +48 is copied to +180 so later states
                    // can find the same flag bit after +48 is rewritten below.
                    c.V0 = mem.ReadU16(c.A2 + 48);
                    c.V1 = c.V0;
                    c.A0 = c.V1 & 0xFFFF;
                    // The parameter indexes a bit table as byte param>>3, bit param&7; for
                    // example, parameter 19 tests bit 3 of byte 2.
                    c.V0 = (uint)(c.A0 >> 3);
                    mem.WriteU16(c.A2 + 180, (ushort)c.V1);
                    c.At = 2147745792U;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = mem.ReadU8(c.At - 16660);
                    c.V1 = c.V1 & 7;
                    c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31));
                    c.V0 = c.V0 & 1;
                    // A clear bit continues setup. A set bit calls the routine at 0x801A4E98 with
                    // the entity and returns without installing or calling a handler.
                    if (c.V0 == 0) {
                        c.V0 = c.A0 << 1;
                    } else {
                        c.V0 = c.A0 << 1;
                        c.A0 = c.A2;
                        c.RA = 0x801A8690;
                        Dispatcher.Call(c, m, 0x801A4E98);
                        goto L1;
                    }
                    // Reads a halfword from a table indexed by parameter*2. Values below 128
                    // choose the first handler address; values of 128 and up choose the second and
                    // are reduced by 128.
                    c.At = 2149056512U;
                    c.At = (uint)(c.At + c.V0);
                    c.V1 = mem.ReadU16(c.At + 1644);
                    c.V0 = (c.V1 < 128) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 2149187584U;
                        c.V0 = (uint)c.V0 + 26808;
                        mem.WriteU32(c.A2 + 184, c.V0);
                    } else {
                        c.V0 = 2149187584U;
                        c.V0 = (uint)c.V0 + 29388;
                        mem.WriteU32(c.A2 + 184, c.V0);
                        c.V1 = c.V1 - 128;
                    }
                    // The chosen value plus 32768 replaces the parameter at +48, so the handler
                    // sees bit 15 set. For example, a table value of 130 selects the second
                    // handler and stores 2 + 32768 = 32770.
                    c.V0 = 32768;
                    c.V0 = (uint)c.V1 + c.V0;
                    mem.WriteU16(c.A2 + 48, (ushort)c.V0);
                    goto L0;
                }
                // V0 still holds the state < 5 test from above, so the inner branch runs only for
                // states 1 to 4.
                c.V1 = mem.ReadU16(c.A2 + 180);
                if (c.V0 != 0) {
                    // When the byte at +72 is nonzero, the flag bit for the parameter saved at
                    // +180 is set in the same table and the state becomes 5. Marking therefore
                    // happens once, and a later first run with the same parameter takes the early
                    // exit above.
                    c.V0 = mem.ReadU8(c.A2 + 72);
                    if (c.V0 == 0) {
                        c.A1 = c.V1 >> 3;
                    } else {
                        c.A1 = c.V1 >> 3;
                        c.A0 = c.V1 & 0xFFFF;
                        c.A0 = c.A0 & 7;
                        c.V0 = 1;
                        c.At = 2147745792U;
                        c.At = (uint)(c.At + c.A1);
                        c.V1 = mem.ReadU8(c.At - 16660);
                        c.V0 = (uint)c.V0 << (int)(c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.V0 = 5;
                        c.At = 2147745792U;
                        c.At = (uint)(c.At + c.A1);
                        mem.WriteU8(c.At - 16660, (byte)c.V1);
                        mem.WriteU16(c.A2 + 44, (ushort)c.V0);
                    }
                }
L0:
                c.V0 = mem.ReadU32(c.A2 + 184);
                c.A0 = c.A2;
                c.RA = 0x801A8740;
                Dispatcher.Call(c, m, (uint)c.V0);
L1:
                c.RA = mem.ReadU32(c.SP + 16);
                c.SP += 24;
        }

        /// <summary>
        /// Runs the registered pre-hook first; a false result skips the built-in behaviour
        /// entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityMessageBox(CpuContext c, IMemory m) {
            if (!PreHook.Run(ScriptFunctions_rbo2.RBO2_EntityMessageBox, c, m)) {
                return;
            }
            RBO2_EntityMessageBox_Impl(c, m);
        }

        /// <summary>
        /// Step machine for a text box entity: the halfword at +44 picks a branch target from a
        /// five-entry address table, and values of 5 or more go straight to the exit. Each block
        /// that finishes its work increments +44, so the next call runs the next table entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityMessageBox_Impl(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
                // Saves RA and S0 to S3 in the 80-byte frame, and S0 holds the entity throughout.
                // The frame also holds a rectangle at SP+32, a column counter at SP+40 and stack
                // arguments at SP+16 to SP+24.
                c.SP -= 80;
                mem.WriteU32(c.SP + 56, (uint)c.S0);
                c.S0 = c.A0;
                mem.WriteU32(c.SP + 72, (uint)c.RA);
                mem.WriteU32(c.SP + 68, (uint)c.S3);
                mem.WriteU32(c.SP + 64, (uint)c.S2);
                mem.WriteU32(c.SP + 60, (uint)c.S1);
                c.V1 = mem.ReadU16(c.S0 + 44);
                c.V0 = (c.V1 < 5) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    // The table base plus state*4 gives the word holding the branch target, and
                    // the switch maps each known target to its block below.
                    c.At = 2149187584U;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = mem.ReadU32(c.At - 20588);
                    switch (c.V0) {
                        case 0x801A8798: goto L0;
                        case 0x801A887C: goto L1;
                        case 0x801A8A58: goto L3;
                        case 0x801A8B30: goto L4;
                        case 0x801A8C34: goto L7;
                        // A target not in the list is run through the dispatcher, and the method
                        // returns straight away.
                        default: Dispatcher.Call(c, m, c.V0); return;
                    }
L0:
                    c.A0 = 2149056512U;
                    c.A0 = (uint)c.A0 + 1076;
                    c.RA = 0x801A87A8;
                    RBO2_InitializeEntity(c, m);
                    c.V1 = 65536;
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    c.A0 = mem.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 | c.V1;
                    c.V1 = 134217728;
                    c.V0 = c.V0 ^ c.V1;
                    if (c.A0 != 0) {
                        mem.WriteU32(c.S0 + 52, c.V0);
                    } else {
                        mem.WriteU32(c.S0 + 52, c.V0);
                        c.V0 = 96;
                        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                    // Calls the function pointer stored in a global word with arguments 4 and 3.
                    // The low 16 bits of the result, sign-extended, serve as an index, and -1
                    // resets +44 to 0 so this block runs again on the next call.
                    c.A0 = 4;
                    c.V0 = 2147745792U;
                    c.V0 = mem.ReadU32(c.V0 - 14408);
                    c.A1 = 3;
                    c.RA = 0x801A87E8;
                    Dispatcher.Call(c, m, (uint)c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if ((uint)c.A0 != c.V0) {
                        c.V0 = c.A0 << 1;
                    } else {
                        c.V0 = c.A0 << 1;
                        mem.WriteU16(c.S0 + 44, (ushort)0);
                        goto L8;
                    }
                    // Shift-and-add computes index*52, the stride of the records at base+28652;
                    // for example, index 2 gives ((2*3)*4+2)*4 = 104.
                    c.V0 = (uint)c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = (uint)c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936U;
                    c.V1 = (uint)c.V1 + 28652;
                    c.A1 = (uint)c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    c.V1 = 8388608;
                    // The index is kept at +100 so later blocks find the same record, and bit 23
                    // is set in the word at +52.
                    mem.WriteU32(c.S0 + 100, (uint)c.A0);
                    c.V0 = c.V0 | c.V1;
                    if ((uint)c.A1 == 0) {
                        mem.WriteU32(c.S0 + 52, c.V0);
                    } else {
                        mem.WriteU32(c.S0 + 52, c.V0);
                        c.V0 = 8;
                        // Starting with the record itself, follows the chain through the first
                        // word of each node and writes 8 at +50 of every node until it reaches a
                        // zero link.
                        do {
                            Interrupts.Poll(c, m);
                            mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                            c.A1 = mem.ReadU32(c.A1);
                        } while (c.A1 != 0);
                    }
                    // The text data at +124 begins with two size bytes. The first goes to +128 and
                    // is used as the width, the second goes to +130 and is used as the height, and
                    // +124 is then advanced past both to the text itself.
                    c.A0 = mem.ReadU32(c.S0 + 124);
                    c.V0 = mem.ReadU8(c.A0);
                    mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S0 + 124);
                    c.V1 = mem.ReadU8(c.A0 + 1);
                    c.V0 = (uint)c.V0 + 2;
                    mem.WriteU32(c.S0 + 124, c.V0);
                    mem.WriteU16(c.S0 + 130, (ushort)c.V1);
                    goto L8;
L1:
                    c.A0 = c.SP + 32;
                    c.A1 = 0;
                    c.A2 = 0;
                    c.V0 = 384;
                    mem.WriteU16(c.SP + 34, (ushort)c.V0);
                    c.V0 = 64;
                    mem.WriteU16(c.SP + 32, (ushort)(0));
                    mem.WriteU16(c.SP + 36, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.A3 = 0;
                    mem.WriteU16(c.SP + 38, (ushort)c.V0);
                    c.RA = 0x801A88AC;
                    SoTN_main.ClearImage(c, m);
                    c.V1 = mem.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = (uint)c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = (uint)c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936U;
                    c.V1 = (uint)c.V1 + 28652;
                    c.A1 = (uint)c.V0 + c.V1;
                    // Fills the record chain with a running count in A2. The record itself (count
                    // 0) gets x = X - w/2 and y = Y - h/2 at +8/+10 from the coordinates at +2 and
                    // +6, its size bytes at +24/+25, and fixed values; for example, X 128 and w 96
                    // give x 80.
                    if ((uint)c.A1 == 0) {
                        c.A2 = 0;
                    } else {
                        c.A2 = 0;
                        c.A0 = 128;
                        do {
                            Interrupts.Poll(c, m);
                            if ((uint)c.A2 != 0) {
                                c.V0 = 3;
                            } else {
                                c.V0 = 3;
                                c.V0 = 6;
                                mem.WriteU8(c.A1 + 7, (byte)c.V0);
                                c.V0 = 16;
                                mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 128);
                                c.V1 = mem.ReadU16(c.S0 + 2);
                                c.V0 = c.V0 >> 1;
                                c.V1 = c.V1 - c.V0;
                                mem.WriteU16(c.A1 + 8, (ushort)c.V1);
                                c.V0 = mem.ReadU16(c.S0 + 130);
                                c.V1 = mem.ReadU16(c.S0 + 6);
                                mem.WriteU8(c.A1 + 12, (byte)0);
                                mem.WriteU8(c.A1 + 13, (byte)c.A0);
                                c.V0 = c.V0 >> 1;
                                c.V1 = c.V1 - c.V0;
                                mem.WriteU16(c.A1 + 10, (ushort)c.V1);
                                c.V0 = mem.ReadU8(c.S0 + 128);
                                mem.WriteU8(c.A1 + 24, (byte)c.V0);
                                c.V1 = mem.ReadU8(c.S0 + 130);
                                c.V0 = 417;
                                mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                                c.V0 = 509;
                                mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                                c.V0 = 8;
                                mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                                mem.WriteU8(c.A1 + 25, (byte)c.V1);
                                goto L2;
                            }
                            // Later nodes become four-vertex strips with vertices at +8/+10,
                            // +20/+22, +32/+34 and +44/+46, each preceded by three bytes that are
                            // cleared first. The left edge is X - w/2 - 4 and the right edge is X
                            // + w/2 + 4.
                            mem.WriteU8(c.A1 + 7, (byte)c.V0);
                            c.V1 = mem.ReadU16(c.S0 + 128);
                            c.V0 = mem.ReadU16(c.S0 + 2);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4;
                            mem.WriteU16(c.A1 + 32, (ushort)c.V0);
                            mem.WriteU16(c.A1 + 8, (ushort)c.V0);
                            c.V1 = mem.ReadU16(c.S0 + 128);
                            c.V0 = mem.ReadU16(c.S0 + 2);
                            mem.WriteU8(c.A1 + 40, (byte)0);
                            mem.WriteU8(c.A1 + 28, (byte)0);
                            mem.WriteU8(c.A1 + 16, (byte)0);
                            mem.WriteU8(c.A1 + 4, (byte)0);
                            mem.WriteU8(c.A1 + 41, (byte)0);
                            mem.WriteU8(c.A1 + 29, (byte)0);
                            mem.WriteU8(c.A1 + 17, (byte)0);
                            mem.WriteU8(c.A1 + 5, (byte)0);
                            mem.WriteU8(c.A1 + 42, (byte)0);
                            mem.WriteU8(c.A1 + 30, (byte)0);
                            mem.WriteU8(c.A1 + 18, (byte)0);
                            mem.WriteU8(c.A1 + 6, (byte)0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = (uint)c.V0 + c.V1;
                            c.V0 = (uint)c.V0 + 4;
                            mem.WriteU16(c.A1 + 44, (ushort)c.V0);
                            mem.WriteU16(c.A1 + 20, (ushort)c.V0);
                            c.V0 = 1;
                            // The count-1 strip sits on the top line Y - h/2 - 4 and sets the
                            // third byte before each vertex to 128. Every later strip sits on the
                            // bottom line Y + h/2 + 4 and sets the second byte instead, and
                            // because all four vertices share one y, each strip starts with zero
                            // height.
                            if ((uint)c.A2 == c.V0) {
                                c.V1 = mem.ReadU16(c.S0 + 130);
                                c.V0 = mem.ReadU16(c.S0 + 6);
                                mem.WriteU8(c.A1 + 42, (byte)c.A0);
                                mem.WriteU8(c.A1 + 30, (byte)c.A0);
                                mem.WriteU8(c.A1 + 18, (byte)c.A0);
                                mem.WriteU8(c.A1 + 6, (byte)c.A0);
                                c.V1 = c.V1 >> 1;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 - 4;
                            } else {
                                c.V1 = mem.ReadU16(c.S0 + 130);
                                c.V0 = mem.ReadU16(c.S0 + 6);
                                mem.WriteU8(c.A1 + 41, (byte)c.A0);
                                mem.WriteU8(c.A1 + 29, (byte)c.A0);
                                mem.WriteU8(c.A1 + 17, (byte)c.A0);
                                mem.WriteU8(c.A1 + 5, (byte)c.A0);
                                c.V1 = c.V1 >> 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 + 4;
                            }
                            mem.WriteU16(c.A1 + 46, (ushort)c.V0);
                            mem.WriteU16(c.A1 + 34, (ushort)c.V0);
                            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
                            mem.WriteU16(c.A1 + 10, (ushort)c.V0);
                            c.V0 = 508;
                            mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                            c.V0 = 17;
                            mem.WriteU16(c.A1 + 50, (ushort)c.V0);
L2:
                            c.A1 = mem.ReadU32(c.A1);
                            if (c.A1 == 0) { goto _loop_exit; }
                            c.A2 = (uint)c.A2 + 1;
                        } while (true); _loop_exit:;
                        c.A2 = (uint)c.A2 + 1;
                    }
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = (uint)c.V0 + 1;
                    goto L6;
L3:
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.V1 = mem.ReadU16(c.S0 + 130);
                    c.V0 = c.V0 >> 1;
                    long mult_1 = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)mult_1; c.HI = (uint)(mult_1 >> 32);
                    c.S2 = 2148007936U;
                    c.S2 = (uint)c.S2 - 4124;
                    c.S1 = (uint)c.S2;
                    c.A0 = mem.ReadU32(c.S0 + 124);
                    c.A2 = 0;
                    c.V0 = c.LO;
                    if ((int)c.V0 <= 0) {
                        mem.WriteU16(c.SP + 40, (ushort)0);
                    } else {
                        mem.WriteU16(c.SP + 40, (ushort)0);
                        do {
                            Interrupts.Poll(c, m);
                            mem.WriteU8(c.S1, (byte)0);
                            c.V0 = mem.ReadU16(c.S0 + 128);
                            c.V1 = mem.ReadU16(c.S0 + 130);
                            c.V0 = c.V0 >> 1;
                            long mult_2 = (long)(int)c.V0 * (int)c.V1;
                            c.LO = (uint)mult_2; c.HI = (uint)(mult_2 >> 32);
                            c.A2 = (uint)c.A2 + 1;
                            c.V0 = c.LO;
                            c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                            if (c.V0 != 0) {
                                c.S1 = (uint)c.S1 + 1;
                            } else {
                                goto _loop_3_exit;
                            }
                        } while (true); _loop_3_exit:;
                        c.S1 = (uint)c.S1 + 1;
                        c.S1 = (uint)c.S2;
                    }
                    // Text loop: a 0 byte ends the text, a 1 byte moves output to a new line and
                    // resets the column at SP+40 to 0, and any other byte goes to RBO2_BlitChar.
                    c.S3 = 1;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.A0);
                        if (c.V0 == 0) {
                            c.A1 = 0;
                            break;
                        }
                        c.A1 = 0;
                        if (c.V0 != c.S3) {
                            c.A1 = c.SP + 40;
                        } else {
                            c.A1 = c.SP + 40;
                            c.V0 = mem.ReadU16(c.S0 + 128);
                            c.A0 = (uint)c.A0 + 1;
                            mem.WriteU16(c.SP + 40, (ushort)0);
                            c.V0 = c.V0 << 3;
                            // The new line starts w*8 bytes after the buffer start, computed from
                            // the buffer start rather than from the current line.
                            c.S1 = (uint)c.S2 + c.V0;
                            continue;
                        }
                        // RBO2_BlitChar receives the text pointer, the address of the column
                        // counter, the current line start and w/2, and returns the next text
                        // pointer in V0.
                        c.A3 = mem.ReadU16(c.S0 + 128);
                        c.A2 = c.S1;
                        c.A3 = (uint)c.A3 >> 1;
                        c.RA = 0x801A8AF8;
                        RBO2_BlitChar(c, m);
                        c.A0 = c.V0;
                    } while (true);
                    // Uploads the buffer with LoadTPage to x 0, y 384, the area ClearImage
                    // cleared, with width +128 and height +130 passed on the stack. A1 is still 0
                    // from the loop's exit.
                    c.A0 = c.S2;
                    c.V0 = 384;
                    mem.WriteU32(c.SP + 16, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.A2 = 0;
                    mem.WriteU32(c.SP + 20, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.A3 = 0;
                    mem.WriteU32(c.SP + 24, c.V0);
                    c.RA = 0x801A8B28;
                    SoTN_main.LoadTPage(c, m);
                    goto L5;
L4:
                    c.V0 = mem.ReadU16(c.S0 + 134);
                    c.V1 = mem.ReadU32(c.S0 + 100);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 134, (ushort)c.V0);
                    c.V0 = c.V1 << 1;
                    c.V0 = (uint)c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = (uint)c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 2148007936U;
                    c.At = (uint)(c.At + c.V0);
                    // Starts at the link stored in the record's first word, so the record node is
                    // skipped and count 0 here is the top strip.
                    c.A1 = mem.ReadU32(c.At + 28652);
                    if (c.A1 == 0) {
                        c.A2 = 0;
                    } else {
                        c.A2 = 0;
                        do {
                            Interrupts.Poll(c, m);
                            // The top strip keeps its edge at +10, moves its lower vertices (+34,
                            // +46) down by ((h+8)*count)/8 rounded toward zero, and lowers bytes
                            // +6 and +18 by 16. Later strips keep their edge at +34, move their
                            // upper vertices up by the same amount, and lower bytes +29 and +41;
                            // for example, h 32 and count 3 give a move of 40*3/8 = 15.
                            if (c.A2 == 0) {
                                c.V0 = mem.ReadU16(c.S0 + 130);
                                c.V1 = mem.ReadU16(c.S0 + 134);
                                c.V0 = c.V0 + 8;
                                long mult_3 = (long)(int)c.V0 * (int)c.V1;
                                c.LO = (uint)mult_3; c.HI = (uint)(mult_3 >> 32);
                                c.V0 = c.LO;
                                if ((int)c.V0 < 0) {
                                    c.V0 = c.V0 + 7;
                                }
                                c.V0 = (uint)((int)c.V0 >> 3);
                                c.V1 = mem.ReadU16(c.A1 + 10);
                                c.A0 = mem.ReadU8(c.A1 + 18);
                                c.V1 = (uint)c.V1 + c.V0;
                                c.A0 = c.A0 - 16;
                                mem.WriteU16(c.A1 + 46, (ushort)c.V1);
                                mem.WriteU16(c.A1 + 34, (ushort)c.V1);
                                mem.WriteU8(c.A1 + 18, (byte)c.A0);
                                mem.WriteU8(c.A1 + 6, (byte)c.A0);
                            } else {
                                c.V0 = mem.ReadU16(c.S0 + 130);
                                c.V1 = mem.ReadU16(c.S0 + 134);
                                c.V0 = c.V0 + 8;
                                long mult_4 = (long)(int)c.V0 * (int)c.V1;
                                c.LO = (uint)mult_4; c.HI = (uint)(mult_4 >> 32);
                                c.V0 = c.LO;
                                if ((int)c.V0 < 0) {
                                    c.V0 = c.V0 + 7;
                                }
                                c.V0 = (uint)((int)c.V0 >> 3);
                                c.V1 = mem.ReadU16(c.A1 + 34);
                                c.A0 = mem.ReadU8(c.A1 + 41);
                                c.V1 = (uint)c.V1 - c.V0;
                                c.A0 = c.A0 - 16;
                                mem.WriteU16(c.A1 + 22, (ushort)c.V1);
                                mem.WriteU16(c.A1 + 10, (ushort)c.V1);
                                mem.WriteU8(c.A1 + 41, (byte)c.A0);
                                mem.WriteU8(c.A1 + 29, (byte)c.A0);
                            }
                            c.A1 = mem.ReadU32(c.A1);
                            if (c.A1 == 0) { goto _loop_5_exit; }
                            c.A2 = (uint)c.A2 + 1;
                        } while (true); _loop_5_exit:;
                        c.A2 = (uint)c.A2 + 1;
                    }
                    // At count 8 the move equals h+8, the full distance between the top and bottom
                    // lines, and the bytes set to 128 have reached 0, so the block advances the
                    // state. Any other count returns and repeats on the next call.
                    c.V1 = mem.ReadU16(c.S0 + 134);
                    c.V0 = 8;
                    if ((uint)c.V1 != c.V0) {
                        goto L8;
                    }
L5:
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    // Shared finish for the render and animation blocks: clears the count at +134
                    // for the next block and increments +44.
                    mem.WriteU16(c.S0 + 134, (ushort)0);
                    c.V0 = (uint)c.V0 + 1;
L6:
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L8;
L7:
                    c.V1 = mem.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = (uint)c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = (uint)c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 2148007936U;
                    c.At = (uint)(c.At + c.V0);
                    mem.WriteU16(c.At + 28702, (ushort)0);
                    c.V0 = mem.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 134, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 134);
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.A0 = c.S0;
                        c.RA = 0x801A8C8C;
                        Dispatcher.Call(c, m, 0x801A4E98);
                    }
                }
L8:
                c.RA = mem.ReadU32(c.SP + 72);
                c.S3 = mem.ReadU32(c.SP + 68);
                c.S2 = mem.ReadU32(c.SP + 64);
                c.S1 = mem.ReadU32(c.SP + 60);
                c.S0 = mem.ReadU32(c.SP + 56);
                c.SP += 80;
        }

        /// <summary>
        /// Returns in V0 a bitmask with one bit per (dx, dy) halfword pair in the list at A0, and
        /// the first pair ends in the highest used bit. The low byte of A1 chooses whether dx is
        /// added (nonzero) or subtracted (zero) from the x halfword at +2 of the object a global
        /// word points to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_CheckColliderOffsets(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
                c.SP -= 88;
                mem.WriteU32(c.SP + 72, (uint)c.S0);
                c.S0 = c.A0;
                mem.WriteU32(c.SP + 76, (uint)c.S1);
                c.S1 = 0;
                mem.WriteU32(c.SP + 80, (uint)c.S2);
                c.S2 = c.A1;
                c.V0 = 255;
                mem.WriteU32(c.SP + 84, (uint)c.RA);
                goto L2;
L0:
                Interrupts.Poll(c, m);
                // The mask is shifted before each probe so that each pair gets its own bit.
                if (c.V0 == 0) {
                    c.S1 = c.S1 << 1;
                } else {
                    c.S1 = c.S1 << 1;
                    c.V0 = 2147942400U;
                    c.V0 = mem.ReadU32(c.V0 - 15432);
                    c.V0 = mem.ReadU16(c.V0 + 2);
                    c.S0 = (uint)c.S0 + 2;
                    c.V0 = (uint)c.V0 + (uint)c.A0;
                    goto L1;
                }
                c.V0 = 2147942400U;
                c.V0 = mem.ReadU32(c.V0 - 15432);
                c.V1 = mem.ReadU16(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 2);
                c.S0 = (uint)c.S0 + 2;
                c.V0 = (uint)c.V0 - (uint)c.V1;
L1:
                c.A0 = c.V0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 2147942400U;
                c.V0 = mem.ReadU32(c.V0 - 15432);
                c.A2 = c.SP + 16;
                c.A1 = mem.ReadU16(c.V0 + 6);
                c.V0 = mem.ReadU16(c.S0);
                c.A3 = 0;
                c.A1 = (uint)c.A1 + (uint)c.V0;
                c.A1 = c.A1 << 16;
                c.V0 = 2147745792U;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801A8D50;
                Dispatcher.Call(c, m, (uint)c.V0);
                // Bit 0 of the first result word marks a hit and sets the low bit of the mask.
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.S0 = (uint)c.S0 + 2;
                } else {
                    c.S0 = (uint)c.S0 + 2;
                    c.S1 = c.S1 | 1;
                }
                c.V0 = 255;
L2:
                c.V1 = (uint)(short)mem.ReadU16(c.S0);
                c.A0 = mem.ReadU16(c.S0);
                if (c.V1 != c.V0) {
                    c.V0 = c.S2 & 0xFF;
                    goto L0;
                }
                c.V0 = c.S2 & 0xFF;
                // Only the low 8 bits are returned, so pairs beyond the last eight are shifted
                // out. For example, pair A hits and pair B misses: the mask is 1 after A and 2
                // after B, so 2 is returned.
                c.V0 = c.S1 & 0xFF;
                c.RA = mem.ReadU32(c.SP + 84);
                c.S2 = mem.ReadU32(c.SP + 80);
                c.S1 = mem.ReadU32(c.SP + 76);
                c.S0 = mem.ReadU32(c.SP + 72);
                c.SP += 88;
        }

        /// <summary>
        /// Follower entity: state 0 initialises from a descriptor and saves the parent's +38 value
        /// in +140. State 1 runs the per-call work, and any other state returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8D9C_rbo2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
                c.SP -= 32;
                mem.WriteU32(c.SP + 16, (uint)c.S0);
                c.S0 = c.A0;
                mem.WriteU32(c.SP + 24, (uint)c.RA);
                mem.WriteU32(c.SP + 20, (uint)c.S1);
                c.V1 = mem.ReadU16(c.S0 + 44);
                if (c.V1 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L1;
                    }
                    goto L0;
                }
                c.A0 = 2149056512U;
                c.A0 = (uint)c.A0 + 1124;
                c.RA = 0x801A8DE0;
                RBO2_InitializeEntity(c, m);
                c.V0 = mem.ReadU32(c.S0 + 128);
                c.V0 = mem.ReadU16(c.V0 + 38);
                mem.WriteU16(c.S0 + 140, (ushort)c.V0);
L0:
                c.V0 = mem.ReadU8(c.S0 + 124);
                c.V1 = c.V0 + 1;
                c.V0 = (c.V0 < 5) ? 1u : 0u;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S0 + 124, (byte)c.V1);
                } else {
                    mem.WriteU8(c.S0 + 124, (byte)c.V1);
                    // RBO2_AllocEntity is given a range from base-10152 to 6016 bytes beyond it. A
                    // zero result skips the child setup, but the counter is still cleared.
                    c.A0 = 2148007936U;
                    c.A0 = (uint)c.A0 - 10152;
                    c.A1 = (uint)c.A0 + 6016;
                    c.RA = 0x801A8E1C;
                    RBO2_AllocEntity(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0) {
                        c.A0 = 2;
                    } else {
                        c.A0 = 2;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 0x801A8E34;
                        // The child is built from this entity, then given 2 at +38, a handler
                        // address at +40 and this entity's +48 value.
                        RBO2_CreateEntityFromEntity(c, m);
                        c.V0 = 2;
                        mem.WriteU16(c.S1 + 38, (ushort)c.V0);
                        c.V0 = 2149187584U;
                        c.V0 = (uint)c.V0 + 28972;
                        mem.WriteU32(c.S1 + 40, c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 48);
                        mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                    }
                    mem.WriteU8(c.S0 + 124, (byte)0);
                }
                // Copies the coordinates at +2 and +6 from the parent entity that +128 points to.
                c.V0 = mem.ReadU32(c.S0 + 128);
                c.V1 = mem.ReadU32(c.S0 + 128);
                c.V0 = mem.ReadU16(c.V0 + 2);
                mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1 + 6);
                c.V1 = mem.ReadU32(c.S0 + 128);
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                // When the parent's +38 no longer matches the value saved at setup, calls
                // 0x801A4E98 with this entity.
                c.V1 = mem.ReadU16(c.V1 + 38);
                c.V0 = mem.ReadU16(c.S0 + 140);
                if (c.V1 != c.V0) {
                    c.A0 = c.S0;
                    c.RA = 0x801A8E94;
                    Dispatcher.Call(c, m, 0x801A4E98);
                }
L1:
                c.RA = mem.ReadU32(c.SP + 24);
                c.S1 = mem.ReadU32(c.SP + 20);
                c.S0 = mem.ReadU32(c.SP + 16);
                c.SP += 32;
        }

    }
}
