/*
 * Per-frame routines for stage entities: each takes an entity address in A0 and reads and writes
 * fields at fixed offsets in emulated memory. Each sets up a stack frame that saves and restores
 * the S registers and RA it uses. One routine sets up an entity from a table and destroys it at
 * once when its bit in a shared flag array is already set; a later state sets that bit when byte
 * +72 is nonzero. A message-box routine goes through states that claim a record of linked nodes,
 * clear, fill and upload a text buffer, animate the nodes and destroy the entity after a timeout.
 * A helper probes a list of point offsets around an object and returns a hit bitmask, and another
 * entity follows the entity at its +128, spawns a child every sixth update and removes itself when
 * that entity's +38 changes. Routines at unknown addresses are called through Dispatcher.Call, and
 * the loops call Interrupts.Poll on each pass.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;
using static Recompiled.SoTN_main;
using static Recompiled.SoTN_nz0;
using Recompiled.Translation;

namespace Recompiled {
    public static partial class SoTN_nz0 {

        /// <summary>
        /// Handles one frame of the entity at A0, which is copied to A2 because A0 is reused.
        /// Halfword +44 picks the path: 0 initializes from +48, and 1 to 4 may mark the flag bit
        /// and move to state 5. Any path that does not destroy the entity ends by calling the
        /// address stored at +184 with the entity in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_nz0(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
            // Reserves a 24-byte frame; only RA is saved, at SP+16, and it is restored before the
            // frame is released at the end.
            c.SP -= 24u;
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = a.ReadU16(c.A2 + 44);
            // Set only when DestroyEntity_nz0 runs, so the routine at +184 is never called for an
            // entity that was just removed.
            var destroyed = false;
            // Nonzero state: values 1 to 4 are handled here, and 5 and above go straight to the
            // call through +184.
            if (c.V0 != 0) {
                c.V0 = c.V0 < 5 ? 1u : 0u;
                c.A0 = a.ReadU16(c.A2 + 180);
                if (c.V0 != 0) {
                    // With byte +72 zero, the state is left as it is and only the call through
                    // +184 follows.
                    c.V0 = a.ReadU8(c.A2 + 72);
                    if (c.V0 == 0) {
                        c.A1 = c.A0 >> 3;
                    }
                    else {
                        // Marks this entity's bit in the byte array at the fixed base minus 16660.
                        // The byte index is the +180 value shifted right 3 and the bit is its low
                        // 3 bits, so +180 = 251 gives byte 31, mask 8. Writing state 5 means this
                        // runs only once, and any later entity whose +48 maps to the same bit is
                        // destroyed during state 0.
                        c.A1 = c.A0 >> 3;
                        c.A0 &= 7;
                        c.V0 = 1;
                        c.At = 2147745792;
                        c.At += c.A1;
                        c.V1 = a.ReadU8(c.At - 16660);
                        c.V0 <<= (int)(c.A0 & 31);
                        c.V1 |= c.V0;
                        c.V0 = 5;
                        c.At = 2147745792;
                        c.At += c.A1;
                        a.WriteU8(c.At - 16660, (byte)c.V1);
                        a.WriteU16(c.A2 + 44, (ushort)c.V0);
                    }
                }
            }
            else {
                c.V0 = c.V0 < 5 ? 1u : 0u;
                // State 0: the flag index is +48 plus 248, kept in +180 for the marking step
                // above; for example, +48 = 3 gives 251.
                c.V0 = a.ReadU16(c.A2 + 48);
                c.A0 = c.V0 + 248;
                c.V0 = c.A0;
                a.WriteU16(c.A2 + 180, (ushort)c.V0);
                c.V0 &= 65535;
                c.V0 >>= 3;
                c.At = 2147745792;
                c.At += c.V0;
                // Tests the same bit that the marking step sets. The shifted value is a
                // zero-extended byte, so the arithmetic shift acts as a plain shift.
                c.V0 = a.ReadU8(c.At - 16660);
                c.V1 = c.A0 & 7;
                c.V0 = unchecked((uint)(((int)c.V0) >> ((int)(c.V1 & 31))));
                c.V0 &= 1;
                // Bit clear: +48 is recovered by subtracting 248 and masking to 16 bits. It
                // indexes a halfword table at the second fixed base plus 5040, two bytes per
                // entry.
                if (c.V0 == 0) {
                    c.A0 -= 248;
                    c.V0 = c.A0 & 65535;
                    c.V0 <<= 1;
                    c.At = 2149056512;
                    c.At += c.V0;
                    c.A0 = a.ReadU16(c.At + 5040);
                    // Entries below 128 select the first address for +184. Entries of 128 and
                    // above select the second and are reduced by 128, so an entry of 130 leaves 2.
                    c.V0 = c.A0 < 128 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 2149318656;
                        c.V0 -= 7412;
                        a.WriteU32(c.A2 + 184, c.V0);
                    }
                    else {
                        c.V0 = 2149318656;
                        c.V0 -= 4832;
                        a.WriteU32(c.A2 + 184, c.V0);
                        c.A0 -= 128;
                    }
                    // The reduced entry is written back to +48 with bit 15 set, so the example
                    // gives 32768 + 2 = 32770 and replaces the value used for the lookup.
                    c.V0 = 32768;
                    c.V0 += c.A0;
                    a.WriteU16(c.A2 + 48, (ushort)c.V0);
                }
                else {
                    // Bit already set: the entity is destroyed during initialization, and the call
                    // through +184 below is skipped.
                    c.A0 -= 248;
                    c.A0 = c.A2;
                    c.RA = 2149318888;
                    DestroyEntity_nz0(c, m);
                    destroyed = true;
                }
            }
            if (!destroyed) {
                // Calls the address held at +184 with the entity in A0. State 0 stores that
                // address; an entity that arrives in a nonzero state uses whatever +184 already
                // holds.
                c.V0 = a.ReadU32(c.A2 + 184);
                c.A0 = c.A2;
                c.RA = 2149319072;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 16);
            c.SP += 24u;
        }

        /// <summary>
        /// Runs two pre-hooks in order and runs the implementation only when both return true; a
        /// false from the first also skips the second hook.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_nz0(CpuContext c, IMemory m) {
            if (PreHook.Run(ScriptFunctions_nz0.EntityMessageBox_nz0, c, m)) {
            if (PreHook.Run(TextPatches.MessageBox, c, m)) {
            EntityMessageBox_nz0_Impl(c, m);
            }}
        
        }
        /// <summary>
        /// State machine for the entity at A0, kept in S0. When halfword +44 is below 5, it indexes
        /// a table of 32-bit addresses at a fixed base plus 2048, four bytes per state, and each
        /// known address is handled inline as one state. A state of 5 or more does nothing in this
        /// frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_nz0_Impl(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
            // An 80-byte frame saves S0 to S3 and RA at SP+56 to SP+72. SP+16 to SP+40 hold
            // outgoing stack arguments and the locals used by the states below.
            c.SP -= 80u;
            a.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 72, c.RA);
            a.WriteU32(c.SP + 68, c.S3);
            a.WriteU32(c.SP + 64, c.S2);
            a.WriteU32(c.SP + 60, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V1 < 5 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                c.At = 2149253120;
                c.At += c.V0;
                c.V0 = a.ReadU32(c.At + 2048);
                switch (c.V0) {
                // State 0: initializes the entity, sets bit 16 of the flags word at +52 and
                // toggles bit 27. When +48 is zero it gets a default of 96, and state 4 later uses
                // +48 as its timeout.
                case 2149319160u: {
                    c.A0 = 2149056512;
                    c.A0 += 3028;
                    c.RA = 2149319176;
                    InitializeEntity_nz0(c, m);
                    c.V1 = 65536;
                    c.V0 = a.ReadU32(c.S0 + 52);
                    c.A0 = a.ReadU16(c.S0 + 48);
                    c.V0 |= c.V1;
                    c.V1 = 134217728;
                    c.V0 ^= c.V1;
                    if (c.A0 != 0) {
                        a.WriteU32(c.S0 + 52, c.V0);
                    }
                    else {
                        a.WriteU32(c.S0 + 52, c.V0);
                        c.V0 = 96;
                        a.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                    // Calls the routine whose address is held at a fixed global, with A0 = 4 and
                    // A1 = 3. The low 16 bits of the result are sign-extended, and -1 means no
                    // record index was returned.
                    c.A0 = 4;
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14408);
                    c.A1 = 3;
                    c.RA = 2149319240;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 <<= 16;
                    c.A0 = unchecked((uint)(((int)c.V0) >> 16));
                    c.V0 = uint.MaxValue;
                    if (c.A0 != c.V0) {
                        // Record address = fixed base + 28652 + index * 52, built by shifts: (2i +
                        // i) << 2 = 12i, plus i = 13i, << 2 = 52i. Index 3 gives offset 156.
                        c.V0 = c.A0 << 1;
                        c.V0 += c.A0;
                        c.V0 <<= 2;
                        c.V0 += c.A0;
                        c.V0 <<= 2;
                        c.V1 = 2148007936;
                        c.V1 += 28652;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = a.ReadU32(c.S0 + 52);
                        c.V1 = 8388608;
                        // The index is kept in +100 so that later states can recompute the same
                        // record address, and bit 23 of the flags is set.
                        a.WriteU32(c.S0 + 100, c.A0);
                        c.V0 |= c.V1;
                        if (c.A1 == 0) {
                            a.WriteU32(c.S0 + 52, c.V0);
                        }
                        else {
                            a.WriteU32(c.S0 + 52, c.V0);
                            c.V0 = 8;
                        while (true) {Interrupts.Poll(c, m);
                            a.WriteU16(c.A1 + 50, (ushort)c.V0);
                            c.A1 = a.ReadU32(c.A1);
                            if (c.A1 == 0) {
                                break;
                            }
                        }
                        }
                        // The text at +124 starts with two size bytes: the first goes to +128 and
                        // is used as the width, and the second goes to +130 as the height. The
                        // pointer is then advanced past both.
                        c.A0 = a.ReadU32(c.S0 + 124);
                        c.V0 = a.ReadU8(c.A0);
                        a.WriteU16(c.S0 + 128, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S0 + 124);
                        c.V1 = a.ReadU8(c.A0 + 1);
                        c.V0 += 2;
                        a.WriteU32(c.S0 + 124, c.V0);
                        a.WriteU16(c.S0 + 130, (ushort)c.V1);
                    }
                    else {
                        // No record: state 0 is stored again, so initialization is retried on the
                        // next frame.
                        c.V0 = c.A0 << 1;
                        a.WriteU16(c.S0 + 44, (ushort)0);
                    }
                    break;
                }
                // State 1: ClearImage gets a four-halfword rectangle built at SP+32 (x 0, y 384,
                // width 64, height +130) with colour arguments 0. The nodes of the record's chain
                // are then laid out.
                case 2149319388u: {
                    c.A0 = c.SP + 32;
                    c.A1 = 0;
                    c.A2 = 0;
                    c.V0 = 384;
                    a.WriteU16(c.SP + 34, (ushort)c.V0);
                    c.V0 = 64;
                    a.WriteU16(c.SP + 32, (ushort)0);
                    a.WriteU16(c.SP + 36, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 130);
                    c.A3 = 0;
                    a.WriteU16(c.SP + 38, (ushort)c.V0);
                    c.RA = 2149319436;
                    ClearImage(c, m);
                    // Recomputes the record address from +100 with the same 52-byte stride used in
                    // state 0.
                    c.V1 = a.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = 2148007936;
                    c.V1 += 28652;
                    c.A1 = c.V0 + c.V1;
                    if (c.A1 == 0) {
                        c.A2 = 0;
                    }
                    else {
                        c.A2 = 0;
                        c.A0 = 128;
                    while (true) {Interrupts.Poll(c, m);
                        // Nodes after the first get byte +7 = 3. Their x at +8 and +32 is +2 minus
                        // half of +128 minus 4, and their x at +20 and +44 is +2 plus half of +128
                        // plus 4. For example, +2 = 128 and +128 = 100 give 74 and 182.
                        if (c.A2 != 0) {
                            c.V0 = 3;
                            a.WriteU8(c.A1 + 7, (byte)c.V0);
                            c.V1 = a.ReadU16(c.S0 + 128);
                            c.V0 = a.ReadU16(c.S0 + 2);
                            c.V1 >>= 1;
                            c.V0 -= c.V1;
                            c.V0 -= 4;
                            a.WriteU16(c.A1 + 32, (ushort)c.V0);
                            a.WriteU16(c.A1 + 8, (ushort)c.V0);
                            c.V1 = a.ReadU16(c.S0 + 128);
                            c.V0 = a.ReadU16(c.S0 + 2);
                            a.WriteU8(c.A1 + 40, (byte)0);
                            a.WriteU8(c.A1 + 28, (byte)0);
                            a.WriteU8(c.A1 + 16, (byte)0);
                            a.WriteU8(c.A1 + 4, (byte)0);
                            a.WriteU8(c.A1 + 41, (byte)0);
                            a.WriteU8(c.A1 + 29, (byte)0);
                            a.WriteU8(c.A1 + 17, (byte)0);
                            a.WriteU8(c.A1 + 5, (byte)0);
                            a.WriteU8(c.A1 + 42, (byte)0);
                            a.WriteU8(c.A1 + 30, (byte)0);
                            a.WriteU8(c.A1 + 18, (byte)0);
                            a.WriteU8(c.A1 + 6, (byte)0);
                            c.V1 >>= 1;
                            c.V0 += c.V1;
                            c.V0 += 4;
                            a.WriteU16(c.A1 + 44, (ushort)c.V0);
                            a.WriteU16(c.A1 + 20, (ushort)c.V0);
                            c.V0 = 1;
                            // Node 1 gets the smaller y, +6 minus half the height minus 4, and 128
                            // in bytes +6, +18, +30 and +42. Later nodes get +6 plus half the
                            // height plus 4, and 128 in bytes +5, +17, +29 and +41.
                            if (c.A2 == c.V0) {
                                c.V1 = a.ReadU16(c.S0 + 130);
                                c.V0 = a.ReadU16(c.S0 + 6);
                                a.WriteU8(c.A1 + 42, (byte)c.A0);
                                a.WriteU8(c.A1 + 30, (byte)c.A0);
                                a.WriteU8(c.A1 + 18, (byte)c.A0);
                                a.WriteU8(c.A1 + 6, (byte)c.A0);
                                c.V1 >>= 1;
                                c.V0 -= c.V1;
                                c.V0 -= 4;
                            }
                            else {
                                c.V1 = a.ReadU16(c.S0 + 130);
                                c.V0 = a.ReadU16(c.S0 + 6);
                                a.WriteU8(c.A1 + 41, (byte)c.A0);
                                a.WriteU8(c.A1 + 29, (byte)c.A0);
                                a.WriteU8(c.A1 + 17, (byte)c.A0);
                                a.WriteU8(c.A1 + 5, (byte)c.A0);
                                c.V1 >>= 1;
                                c.V0 += c.V1;
                                c.V0 += 4;
                            }
                            a.WriteU16(c.A1 + 46, (ushort)c.V0);
                            a.WriteU16(c.A1 + 34, (ushort)c.V0);
                            a.WriteU16(c.A1 + 22, (ushort)c.V0);
                            a.WriteU16(c.A1 + 10, (ushort)c.V0);
                            c.V0 = 508;
                            a.WriteU16(c.A1 + 38, (ushort)c.V0);
                            c.V0 = 17;
                            a.WriteU16(c.A1 + 50, (ushort)c.V0);
                        }
                        else {
                            // The first node gets byte +7 = 6 and an origin of +2 minus half the
                            // width and +6 minus half the height. The low bytes of +128 and +130
                            // go to +24 and +25, with fixed halfwords 417 at +14 and 509 at +38.
                            c.V0 = 3;
                            c.V0 = 6;
                            a.WriteU8(c.A1 + 7, (byte)c.V0);
                            c.V0 = 16;
                            a.WriteU16(c.A1 + 26, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 128);
                            c.V1 = a.ReadU16(c.S0 + 2);
                            c.V0 >>= 1;
                            c.V1 -= c.V0;
                            a.WriteU16(c.A1 + 8, (ushort)c.V1);
                            c.V0 = a.ReadU16(c.S0 + 130);
                            c.V1 = a.ReadU16(c.S0 + 6);
                            a.WriteU8(c.A1 + 12, (byte)0);
                            a.WriteU8(c.A1 + 13, (byte)c.A0);
                            c.V0 >>= 1;
                            c.V1 -= c.V0;
                            a.WriteU16(c.A1 + 10, (ushort)c.V1);
                            c.V0 = a.ReadU8(c.S0 + 128);
                            a.WriteU8(c.A1 + 24, (byte)c.V0);
                            c.V1 = a.ReadU8(c.S0 + 130);
                            c.V0 = 417;
                            a.WriteU16(c.A1 + 14, (ushort)c.V0);
                            c.V0 = 509;
                            a.WriteU16(c.A1 + 38, (ushort)c.V0);
                            c.V0 = 8;
                            a.WriteU16(c.A1 + 50, (ushort)c.V0);
                            a.WriteU8(c.A1 + 25, (byte)c.V1);
                        }
                        // Moves to the next node; a zero link ends the layout, so a one-node chain
                        // gets only the first-node setup.
                        c.A1 = a.ReadU32(c.A1);
                        if (c.A1 == 0) {
                            break;
                        }
                        c.A2 += 1;
                    }
                        c.A2 += 1;
                    }
                    // The state advances after a single frame of layout.
                    c.V0 = a.ReadU16(c.S0 + 44);
                    c.V0 += 1;
                    a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                // State 2: zeroes (width / 2) * height bytes of the text buffer at a fixed base
                // minus 4124, using the signed multiply result. A product of zero or less skips
                // the clearing; width 64 and height 32 clear 1024 bytes.
                case 2149319864u: {
                    c.V0 = a.ReadU16(c.S0 + 128);
                    c.V1 = a.ReadU16(c.S0 + 130);
                    c.V0 >>= 1;
                    {
                        var t = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)t;
                        c.HI = (uint)(t >> 32);
                    }
                    c.S2 = 2148007936;
                    c.S2 -= 4124;
                    c.S1 = c.S2;
                    c.A0 = a.ReadU32(c.S0 + 124);
                    c.A2 = 0;
                    c.V0 = c.LO;
                    if ((int)c.V0 <= 0) {
                        a.WriteU16(c.SP + 40, (ushort)0);
                    }
                    else {
                        a.WriteU16(c.SP + 40, (ushort)0);
                    while (true) {Interrupts.Poll(c, m);
                        a.WriteU8(c.S1, (byte)0);
                        c.V0 = a.ReadU16(c.S0 + 128);
                        c.V1 = a.ReadU16(c.S0 + 130);
                        c.V0 >>= 1;
                        {
                            var t = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)t;
                            c.HI = (uint)(t >> 32);
                        }
                        c.A2 += 1;
                        c.V0 = c.LO;
                        c.V0 = (int)c.A2 < (int)c.V0 ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.S1 += 1;
                            break;
                        }
                        c.S1 += 1;
                    }
                        c.S1 = c.S2;
                    }
                    c.S3 = 1;
                while (true) {Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(c.A0);
                    if (c.V0 == 0) {
                        c.A1 = 0;
                        break;
                    }
                    c.A1 = 0;
                    if (c.V0 != c.S3) {
                        c.A1 = c.SP + 40;
                    }
                    else {
                        c.A1 = c.SP + 40;
                        // A line break resets the cursor and sets the line start to width * 8
                        // bytes past the buffer start, which is sixteen rows of width/2 bytes. It
                        // is measured from the buffer start, not from the current line.
                        c.V0 = a.ReadU16(c.S0 + 128);
                        c.A0 += 1;
                        a.WriteU16(c.SP + 40, (ushort)0);
                        c.V0 <<= 3;
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }
                    c.A3 = a.ReadU16(c.S0 + 128);
                    c.A2 = c.S1;
                    c.A3 >>= 1;
                    c.RA = 2149320024;
                    Dispatcher.Call(c, m, 2149315336);
                    c.A0 = c.V0;
                }
                    // Uploads the buffer with LoadTPage to x 0, y 384, width +128 and height +130,
                    // the area cleared in state 1. The y, width and height go in the stack slots
                    // at SP+16 to SP+24, and A1 and A2 are 0.
                    c.A0 = c.S2;
                    c.V0 = 384;
                    a.WriteU32(c.SP + 16, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 128);
                    c.A2 = 0;
                    a.WriteU32(c.SP + 20, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 130);
                    c.A3 = 0;
                    a.WriteU32(c.SP + 24, c.V0);
                    c.RA = 2149320072;
                    LoadTPage(c, m);
                    // Zeroes the frame counter at +134, which state 3 runs up to 8, and advances
                    // the state.
                    c.V0 = a.ReadU16(c.S0 + 44);
                    a.WriteU16(c.S0 + 134, (ushort)0);
                    c.V0 += 1;
                    a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                // State 3: one frame of an eight-frame animation over the chain that follows the
                // record. The record's own node, set up as the first node in state 1, is not
                // visited.
                case 2149320080u: {
                    c.V0 = a.ReadU16(c.S0 + 134);
                    c.V1 = a.ReadU32(c.S0 + 100);
                    c.V0 += 1;
                    a.WriteU16(c.S0 + 134, (ushort)c.V0);
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.At = 2148007936;
                    c.At += c.V0;
                    c.A1 = a.ReadU32(c.At + 28652);
                    if (c.A1 == 0) {
                        c.A2 = 0;
                    }
                    else {
                        c.A2 = 0;
                    while (true) {Interrupts.Poll(c, m);
                        // For the first node visited, the y values at +34 and +46 become its y at
                        // +10 plus ((height + 8) * counter) / 8, with the +7 on negatives rounding
                        // toward zero. Height 32 at counter 3 gives 15. Bytes +18 and +6 drop by
                        // 16 from the 128 stored in state 1.
                        if (c.A2 == 0) {
                            c.V0 = a.ReadU16(c.S0 + 130);
                            c.V1 = a.ReadU16(c.S0 + 134);
                            c.V0 += 8;
                            {
                                var t = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)t;
                                c.HI = (uint)(t >> 32);
                            }
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0) {
                                c.V0 += 7;
                            }
                            c.V0 = unchecked((uint)(((int)c.V0) >> 3));
                            c.V1 = a.ReadU16(c.A1 + 10);
                            c.A0 = a.ReadU8(c.A1 + 18);
                            c.V1 += c.V0;
                            c.A0 -= 16;
                            a.WriteU16(c.A1 + 46, (ushort)c.V1);
                            a.WriteU16(c.A1 + 34, (ushort)c.V1);
                            a.WriteU8(c.A1 + 18, (byte)c.A0);
                            a.WriteU8(c.A1 + 6, (byte)c.A0);
                        }
                        else {
                            // Later nodes move the other way: +10 and +22 become the y at +34
                            // minus the same amount, and bytes +41 and +29 drop by 16. At counter
                            // 8 the amount is height + 8, which for an even height is the full gap
                            // state 1 put between the two y values, and the bytes reach 0.
                            c.V0 = a.ReadU16(c.S0 + 130);
                            c.V1 = a.ReadU16(c.S0 + 134);
                            c.V0 += 8;
                            {
                                var t = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)t;
                                c.HI = (uint)(t >> 32);
                            }
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0) {
                                c.V0 += 7;
                            }
                            c.V0 = unchecked((uint)(((int)c.V0) >> 3));
                            c.V1 = a.ReadU16(c.A1 + 34);
                            c.A0 = a.ReadU8(c.A1 + 41);
                            c.V1 -= c.V0;
                            c.A0 -= 16;
                            a.WriteU16(c.A1 + 22, (ushort)c.V1);
                            a.WriteU16(c.A1 + 10, (ushort)c.V1);
                            a.WriteU8(c.A1 + 41, (byte)c.A0);
                            a.WriteU8(c.A1 + 29, (byte)c.A0);
                        }
                        c.A1 = a.ReadU32(c.A1);
                        if (c.A1 == 0) {
                            break;
                        }
                        c.A2 += 1;
                    }
                        c.A2 += 1;
                    }
                    // After the eighth frame the counter is reset so state 4 can reuse it as a
                    // timeout, and the state advances.
                    c.V1 = a.ReadU16(c.S0 + 134);
                    c.V0 = 8;
                    if (c.V1 == c.V0) {
                        c.V0 = a.ReadU16(c.S0 + 44);
                        a.WriteU16(c.S0 + 134, (ushort)0);
                        c.V0 += 1;
                        a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    break;
                }
                // State 4: each frame writes 0 to halfword +50 of the record node (28702 is 28652
                // + 50) and counts +134 up. The entity is destroyed once the count exceeds +48, so
                // the default of 96 lasts 96 frames and ends on the 97th.
                case 2149320340u: {
                    c.V1 = a.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.At = 2148007936;
                    c.At += c.V0;
                    a.WriteU16(c.At + 28702, (ushort)0);
                    c.V0 = a.ReadU16(c.S0 + 134);
                    c.V0 += 1;
                    a.WriteU16(c.S0 + 134, (ushort)c.V0);
                    c.V1 = a.ReadU16(c.S0 + 134);
                    c.V0 = a.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 < c.V1 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.A0 = c.S0;
                        c.RA = 2149320428;
                        DestroyEntity_nz0(c, m);
                    }
                    break;
                }
                // Any other table address is handed to Dispatcher.Call, and the method returns at
                // once.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
            c.RA = a.ReadU32(c.SP + 72);
            c.S3 = a.ReadU32(c.SP + 68);
            c.S2 = a.ReadU32(c.SP + 64);
            c.S1 = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP += 80u;
        }

        /// <summary>
        /// Probes a list of signed halfword (dx, dy) pairs from A0, ended by a halfword equal to
        /// 255, around the object whose address is held in a fixed global. When the low byte of A1
        /// is zero, dx is subtracted from the object's +2; otherwise it is added. Each point goes
        /// to the routine addressed by another fixed global, and bit 0 of the word it writes at
        /// SP+16 is shifted into the result, which returns in V0 as its low 8 bits. Two pairs where
        /// only the first hits give binary 10, so V0 = 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_nz0(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
            c.SP -= 88u;
            a.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 76, c.S1);
            c.S1 = 0;
            a.WriteU32(c.SP + 80, c.S2);
            c.S2 = c.A1;
            c.V0 = 255;
            a.WriteU32(c.SP + 84, c.RA);
            while (true) {
                // The terminator is checked only at the start of a pair, so the list must hold
                // whole pairs followed by 255.
                c.V1 = unchecked((uint)((short)(a.ReadU16(c.S0))));
                c.A0 = a.ReadU16(c.S0);
                if (c.V1 == c.V0) {
                    c.V0 = c.S2 & 255;
                    break;
                }
                c.V0 = c.S2 & 255;
                Interrupts.Poll(c, m);
                if (c.V0 == 0) {
                    // The result shifts left before each probe, so every later pair moves earlier
                    // hits up one bit. With more than eight pairs, the earliest hits fall out of
                    // the returned byte.
                    c.S1 <<= 1;
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32(c.V0 - 15432);
                    c.V1 = a.ReadU16(c.S0);
                    c.V0 = a.ReadU16(c.V0 + 2);
                    c.S0 += 2u;
                    c.V0 -= c.V1;
                }
                else {
                    c.S1 <<= 1;
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32(c.V0 - 15432);
                    c.V0 = a.ReadU16(c.V0 + 2);
                    c.S0 += 2u;
                    c.V0 += c.A0;
                }
                // Both coordinates are cut to signed 16 bits before the call: x in A0 and y in A1
                // as +6 plus dy. A2 points at the output word at SP+16, and A3 is 0.
                c.A0 = c.V0;
                c.A0 <<= 16;
                c.A0 = unchecked((uint)(((int)c.A0) >> 16));
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 - 15432);
                c.A2 = c.SP + 16;
                c.A1 = a.ReadU16(c.V0 + 6);
                c.V0 = a.ReadU16(c.S0);
                c.A3 = 0;
                c.A1 += c.V0;
                c.A1 <<= 16;
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14404);
                c.A1 = unchecked((uint)(((int)c.A1) >> 16));
                c.RA = 2149320624;
                Dispatcher.Call(c, m, c.V0);
                // Only bit 0 of the output word counts as a hit.
                c.V0 = a.ReadU32(c.SP + 16);
                c.V0 &= 1;
                if (c.V0 == 0) {
                    c.S0 += 2u;
                }
                else {
                    c.S0 += 2u;
                    c.S1 |= 1;
                }
                c.V0 = 255;
            }
            c.V0 = c.S1 & 255;
            c.RA = a.ReadU32(c.SP + 84);
            c.S2 = a.ReadU32(c.SP + 80);
            c.S1 = a.ReadU32(c.SP + 76);
            c.S0 = a.ReadU32(c.SP + 72);
            c.SP += 88u;
        }

        /// <summary>
        /// Entity that follows the entity whose address is at +128. State 0 initializes it, caches
        /// that entity's halfword +38 in +140 and runs the update in the same call. State 1 runs
        /// only the update, and any other state does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_nz0(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
            c.SP -= 32u;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44);
            var update = true;
            if (c.V1 == 0) {
                c.V0 = 1;
                c.A0 = 2149056512;
                c.A0 += 3076;
                c.RA = 2149320768;
                InitializeEntity_nz0(c, m);
                c.V0 = a.ReadU32(c.S0 + 128);
                c.V0 = a.ReadU16(c.V0 + 38);
                a.WriteU16(c.S0 + 140, (ushort)c.V0);
            }
            else {
                c.V0 = 1;
                update = c.V1 == c.V0;
            }
            if (update) {
                // Byte +124 counts update frames. Values 0 to 4 are incremented, and on the frame
                // it reads 5 a child is allocated and the counter returns to 0, so a child is
                // tried every sixth update.
                c.V0 = a.ReadU8(c.S0 + 124);
                c.V1 = c.V0 + 1u;
                c.V0 = c.V0 < 5 ? 1u : 0u;
                if (c.V0 != 0) {
                    a.WriteU8(c.S0 + 124, (byte)c.V1);
                }
                else {
                    a.WriteU8(c.S0 + 124, (byte)c.V1);
                    c.A0 = 2148007936;
                    c.A0 -= 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149320828;
                    // AllocEntity_nz0 is given the range from a fixed base minus 10152 to 6016
                    // bytes beyond it. A zero result skips the child setup, but the counter is
                    // still reset.
                    AllocEntity_nz0(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0) {
                        c.A0 = 2;
                    }
                    else {
                        // The routine at a fixed address gets 2, this entity and the child. The
                        // child then gets 2 at +38, a fixed address at +40 and a copy of this
                        // entity's +48.
                        c.A0 = 2;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 2149320852;
                        Dispatcher.Call(c, m, 2149301184);
                        c.V0 = 2;
                        a.WriteU16(c.S1 + 38, (ushort)c.V0);
                        c.V0 = 2149318656;
                        c.V0 -= 5248;
                        a.WriteU32(c.S1 + 40, c.V0);
                        c.V0 = a.ReadU16(c.S0 + 48);
                        a.WriteU16(c.S1 + 48, (ushort)c.V0);
                    }
                    a.WriteU8(c.S0 + 124, (byte)0);
                }
                // Copies halfwords +2 and +6 from the entity at +128 into this one on every
                // update.
                c.V0 = a.ReadU32(c.S0 + 128);
                c.V1 = a.ReadU32(c.S0 + 128);
                c.V0 = a.ReadU16(c.V0 + 2);
                a.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = a.ReadU16(c.V1 + 6);
                c.V1 = a.ReadU32(c.S0 + 128);
                a.WriteU16(c.S0 + 6, (ushort)c.V0);
                // When that entity's +38 no longer matches the value cached at +140, this entity
                // destroys itself, after its position has already been copied for this frame.
                c.V1 = a.ReadU16(c.V1 + 38);
                c.V0 = a.ReadU16(c.S0 + 140);
                if (c.V1 != c.V0) {
                    c.A0 = c.S0;
                    c.RA = 2149320948;
                    DestroyEntity_nz0(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32u;
        }
    }
}
