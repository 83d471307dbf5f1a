/*
 * Runs one call's worth of a multi-step sequence, driven by a step counter at offset 46 of the
 * object whose pointer is stored at 0x800A0000 - 15432. Each call reads that step and, for steps 0
 * to 7, fetches a code address from the table at 0x801B0000 + 4804 and runs the matching case.
 * Step 0 sets up eight linked nodes reached from the object's offset 124 and plays a sound. Steps
 * 1 to 4 move the nodes at offsets 124 and 156 a few units per call, and steps 5 and 6 make a
 * timed change to the object's own fields. Byte counters at offsets 153 and 152, or a position
 * test, decide when a step ends, and each finishing step increments offset 46 so the next call
 * runs the next case.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rdai {
        #region Functions
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C5AA0(CpuContext c, IMemory m) {
            // The cast needs the memory to be a PSMemory; any other IMemory implementation throws
            // InvalidCastException here.
            var mem = (PSMemory)m;
            c.V0 = 0x800A0000u;
            // Loads the object pointer; the cases reload it from the same global before each use
            // instead of keeping it in a register across calls.
            c.V0 = mem.ReadU32(c.V0 - 15432);
            // Opens a 24-byte stack frame holding RA and S0, because the calls below overwrite RA
            // and the cases use S0 as a working pointer.
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 20, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V1 = mem.ReadU16(c.V0 + 46);
            // Only steps 0 to 7 select a case; for step 8 or higher the else branch is skipped and
            // the function just restores the frame, leaving everything unchanged.
            c.V0 = (c.V1 < 8u) ? 1u : 0;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                // Table entries are 4 bytes, so step 3 reads the word at 0x801B0000 + 4804 + 12.
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 4804);
                // The switch matches the code addresses stored in the table, not the step numbers,
                // so entry n must hold one of the addresses below to reach a case.
                switch (c.V0) {
                    case 0x801C5AE0u:
                        c.V0 = 0x800A0000u;
                        c.V0 = mem.ReadU32(c.V0 - 15432);
                        // Keeps the old flag byte at offset 20 in S0 so a change can be detected
                        // after the call.
                        c.S0 = mem.ReadU8(c.V0 + 20);
                        c.RA = 0x801C5AF8;
                        Dispatcher.Call(c, m, 0x801B7DB4);
                        // Only bit 0 of the call's result is used, and the stored flag is its
                        // inverse: a result of 4 stores 1, a result of 5 stores 0.
                        c.V0 = c.V0 & 1u;
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        c.V0 = c.V0 ^ 1u;
                        mem.WriteU16(c.V1 + 20, c.V0._u16);
                        c.V0 = mem.ReadU16(c.V1 + 20);
                        // If the flag changed, offset 2 shifts by 24, up when the flag is now set
                        // and down when it is now clear; an unchanged flag leaves offset 2 alone.
                        if (c.S0 == c.V0) {
                            c.T0 = 0;
                        } else {
                            c.T0 = 0;
                            if (c.V0 != 0u) {
                                c.V0 = mem.ReadU16(c.V1 + 2);
                                c.V0 = c.V0 + 24;
                            } else {
                                c.V0 = mem.ReadU16(c.V1 + 2);
                                c.V0 = c.V0 - 24;
                            }
                            mem.WriteU16(c.V1 + 2, c.V0._u16);
                            c.T0 = 0;
                        }
                        // Loop constants: T1 (0x40) and A1 (0x80) are written as bytes; A2 and A3
                        // are written only as their low bytes, 0xB5 and 0xB6 for the first node.
                        // S0 starts at the node linked from offset 124.
                        c.T1 = 0x40;
                        c.A1 = 0x80;
                        c.A3 = 0xFFFFFFB6;
                        c.V0 = 0x800A0000u;
                        c.V0 = mem.ReadU32(c.V0 - 15432);
                        c.A2 = 0xFFFFFFB5;
                        c.S0 = mem.ReadU32(c.V0 + 124);
                        // Visits exactly eight nodes, following the pointer at offset 0 of each;
                        // T0 counts them, so the chain needs at least eight valid links.
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V1 = 0x800A0000u;
                            c.V1 = mem.ReadU32(c.V1 - 15432);
                            c.V0 = 0x12;
                            mem.WriteU16(c.S0 + 26, c.V0._u16);
                            c.V0 = 0x164;
                            mem.WriteU16(c.S0 + 14, c.V0._u16);
                            c.V0 = mem.ReadU16(c.V1 + 20);
                            // The flag chooses which pair of the byte slots at 12, 24, 36 and 48
                            // gets 0x40: a set flag gives 12 and 36, a clear flag gives 24 and 48,
                            // and the other pair gets 0.
                            if (c.V0 != 0u) {
                                mem.WriteU8(c.S0 + 12, c.T1._u8);
                                mem.WriteU8(c.S0 + 24, 0);
                                mem.WriteU8(c.S0 + 36, c.T1._u8);
                                mem.WriteU8(c.S0 + 48, 0);
                            } else {
                                mem.WriteU8(c.S0 + 12, 0);
                                mem.WriteU8(c.S0 + 24, c.T1._u8);
                                mem.WriteU8(c.S0 + 36, 0);
                                mem.WriteU8(c.S0 + 48, c.T1._u8);
                            }
                            // Bytes 13 and 25 take A2 and bytes 37 and 49 take A3; both rise by 2
                            // per node, so node n gets 0xB5 + 2n and 0xB6 + 2n (node 2 gets 0xB9
                            // and 0xBA).
                            mem.WriteU8(c.S0 + 13, c.A2._u8);
                            mem.WriteU8(c.S0 + 25, c.A2._u8);
                            mem.WriteU8(c.S0 + 37, c.A3._u8);
                            mem.WriteU8(c.S0 + 49, c.A3._u8);
                            // Four groups of three bytes, at 4, 16, 28 and 40, all get 0x80.
                            mem.WriteU8(c.S0 + 6, c.A1._u8);
                            mem.WriteU8(c.S0 + 5, c.A1._u8);
                            mem.WriteU8(c.S0 + 4, c.A1._u8);
                            mem.WriteU8(c.S0 + 18, c.A1._u8);
                            mem.WriteU8(c.S0 + 17, c.A1._u8);
                            mem.WriteU8(c.S0 + 16, c.A1._u8);
                            mem.WriteU8(c.S0 + 30, c.A1._u8);
                            mem.WriteU8(c.S0 + 29, c.A1._u8);
                            mem.WriteU8(c.S0 + 28, c.A1._u8);
                            mem.WriteU8(c.S0 + 42, c.A1._u8);
                            mem.WriteU8(c.S0 + 41, c.A1._u8);
                            mem.WriteU8(c.S0 + 40, c.A1._u8);
                            c.V1 = 0x800A0000u;
                            c.V1 = mem.ReadU32(c.V1 - 15432);
                            c.V0 = mem.ReadU16(c.V1 + 20);
                            // The base comes from the object's offset 2 minus 48 when the flag is
                            // set, or minus 16 when it is clear; with offset 2 at 200 and the flag
                            // set, offsets 8 and 32 get 152 and offsets 20 and 44 get 216.
                            if (c.V0 != 0u) {
                                c.V0 = mem.ReadU16(c.V1 + 2);
                                c.V0 = c.V0 - 48;
                            } else {
                                c.V0 = mem.ReadU16(c.V1 + 2);
                                c.V0 = c.V0 - 16;
                            }
                            mem.WriteU16(c.S0 + 8, c.V0._u16);
                            // Re-reading the stored halfword means the +64 works on the 16-bit
                            // value, so results wrap modulo 65536.
                            c.V0 = mem.ReadU16(c.S0 + 8);
                            c.A0 = 0x800A0000u;
                            c.A0 = mem.ReadU32(c.A0 - 15432);
                            c.V0 = c.V0 + 64;
                            mem.WriteU16(c.S0 + 20, c.V0._u16);
                            c.V0 = mem.ReadU16(c.S0 + 8);
                            c.V1 = mem.ReadU16(c.S0 + 20);
                            // Steps A3 for the next node; its bytes for this node were already
                            // written above.
                            c.A3 = c.A3 + 2;
                            mem.WriteU16(c.S0 + 32, c.V0._u16);
                            mem.WriteU16(c.S0 + 44, c.V1._u16);
                            // Offsets 10, 22, 34 and 46 all get the object's offset 6 plus 8, so
                            // every node receives the same coordinates and differs only in the
                            // bytes taken from A2 and A3.
                            c.V0 = mem.ReadU16(c.A0 + 6);
                            c.V0 = c.V0 + 8;
                            mem.WriteU16(c.S0 + 10, c.V0._u16);
                            c.V1 = mem.ReadU16(c.S0 + 10);
                            c.T0 = c.T0 + 1;
                            mem.WriteU16(c.S0 + 22, c.V0._u16);
                            mem.WriteU16(c.S0 + 34, c.V1._u16);
                            mem.WriteU16(c.S0 + 46, c.V1._u16);
                            // Offset 38 gets the object's offset 36 plus 2, and offset 50 is set
                            // to 2, which clears any bit 8 that steps 3 and 4 set there earlier.
                            c.V1 = mem.ReadU16(c.A0 + 36);
                            c.V0 = 2;
                            mem.WriteU16(c.S0 + 50, c.V0._u16);
                            c.V0 = ((int)c.T0 < 8) ? 1u : 0;
                            c.V1 = c.V1 + 2;
                            mem.WriteU16(c.S0 + 38, c.V1._u16);
                            // Moves to the next node before the count test, so the ninth link is
                            // read but not written to.
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            // A2 advances only when another node follows, keeping it in step with
                            // A3.
                            c.A2 = c.A2 + 2;
                        }
                        c.A2 = c.A2 + 2;
                        c.RA = 0x801C5C9C;
                        // With all eight nodes set, calls func_801C4B2C and then plays sound
                        // 0x672, passed in A0.
                        func_801C4B2C(c, m);
                        c.A0 = 0x672;
                        c.RA = 0x801C5CA4;
                        RDAI_PlaySfxPositional(c, m);
                        c.V0 = 0x800A0000u;
                        c.V0 = mem.ReadU32(c.V0 - 15432);
                        c.V1 = mem.ReadU16(c.V0 + 46);
                        c.A0 = 8;
                        // Sets the byte counter at offset 153 to 8, so step 1 runs for eight
                        // calls.
                        mem.WriteU8(c.V0 + 153, c.A0._u8);
                        c.V1 = c.V1 + 1;
                        mem.WriteU16(c.V0 + 46, c.V1._u16);
                        break;
                    // Step 1: each call lowers offsets 10 and 22 of the node linked from offset
                    // 156 by 2; after eight calls, 16 units, it reloads the counter with 16 for
                    // step 2 and advances.
                    case 0x801C5CC8u:
                        c.A0 = 0x800A0000u;
                        c.A0 = mem.ReadU32(c.A0 - 15432);
                        c.S0 = mem.ReadU32(c.A0 + 156);
                        c.V0 = mem.ReadU16(c.S0 + 10);
                        c.V1 = mem.ReadU16(c.S0 + 22);
                        c.V0 = c.V0 - 2;
                        c.V1 = c.V1 - 2;
                        mem.WriteU16(c.S0 + 10, c.V0._u16);
                        mem.WriteU16(c.S0 + 22, c.V1._u16);
                        c.V0 = mem.ReadU8(c.A0 + 153);
                        c.V0 = c.V0 - 1;
                        mem.WriteU8(c.A0 + 153, c.V0._u8);
                        // Masking to 8 bits matches the stored byte, so a counter that starts at 0
                        // wraps to 255 and the step runs 256 calls in all.
                        c.V0 = c.V0 & 0xFF;
                        // V0 is set to the reload value on both paths, but only the finishing path
                        // stores it.
                        if (c.V0 != 0u) {
                            c.V0 = 0x10;
                            break;
                        }
                        c.V0 = 0x10;
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        mem.WriteU8(c.V1 + 153, c.V0._u8);
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        c.V0 = mem.ReadU16(c.V1 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.V1 + 46, c.V0._u16);
                        break;
                    // Step 2: each call lowers the offset-156 node by 1 and the offset-124 node by
                    // 4 on offsets 10 and 22, then calls func_801C4B2C; over its 16 calls that is
                    // 16 and 64 units, and on finishing the counter is reloaded with 15.
                    case 0x801C5D38u:
                        c.A0 = 0x800A0000u;
                        c.A0 = mem.ReadU32(c.A0 - 15432);
                        c.S0 = mem.ReadU32(c.A0 + 156);
                        c.V0 = mem.ReadU16(c.S0 + 10);
                        c.V1 = mem.ReadU16(c.S0 + 22);
                        c.V0 = c.V0 - 1;
                        c.V1 = c.V1 - 1;
                        mem.WriteU16(c.S0 + 10, c.V0._u16);
                        mem.WriteU16(c.S0 + 22, c.V1._u16);
                        c.S0 = mem.ReadU32(c.A0 + 124);
                        c.V0 = mem.ReadU16(c.S0 + 10);
                        c.V1 = mem.ReadU16(c.S0 + 22);
                        c.V0 = c.V0 - 4;
                        c.V1 = c.V1 - 4;
                        mem.WriteU16(c.S0 + 10, c.V0._u16);
                        mem.WriteU16(c.S0 + 22, c.V1._u16);
                        c.RA = 0x801C5D88;
                        func_801C4B2C(c, m);
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        c.V0 = mem.ReadU8(c.V1 + 153);
                        c.V0 = c.V0 - 1;
                        mem.WriteU8(c.V1 + 153, c.V0._u8);
                        c.V0 = c.V0 & 0xFF;
                        if (c.V0 != 0u) {
                            c.V0 = 0xF;
                            break;
                        }
                        c.V0 = 0xF;
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        mem.WriteU8(c.V1 + 153, c.V0._u8);
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        c.V0 = mem.ReadU16(c.V1 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.V1 + 46, c.V0._u16);
                        break;
                    // Step 3: for 15 calls the offset-156 node rises by 2 while the offset-124
                    // node falls by 2, then the counter is reloaded with 15.
                    case 0x801C5DD8u:
                        c.A0 = 0x800A0000u;
                        c.A0 = mem.ReadU32(c.A0 - 15432);
                        c.S0 = mem.ReadU32(c.A0 + 156);
                        c.V0 = mem.ReadU16(c.S0 + 10);
                        c.V1 = mem.ReadU16(c.S0 + 22);
                        c.V0 = c.V0 + 2;
                        c.V1 = c.V1 + 2;
                        mem.WriteU16(c.S0 + 10, c.V0._u16);
                        mem.WriteU16(c.S0 + 22, c.V1._u16);
                        // The signed 16-bit test sets bit value 8 at offset 50 once the node's
                        // offset 10 is greater than the object's offset 6; with offset 6 at 100, a
                        // node at 101 gets the bit and one at 100 does not. This case never clears
                        // the bit.
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 10);
                        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
                        if (c.V0 != 0u) {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            mem.WriteU16(c.S0 + 50, c.V0._u16);
                        }
                        c.V0 = 0x800A0000u;
                        c.V0 = mem.ReadU32(c.V0 - 15432);
                        c.S0 = mem.ReadU32(c.V0 + 124);
                        c.V0 = mem.ReadU16(c.S0 + 10);
                        c.V1 = mem.ReadU16(c.S0 + 22);
                        c.V0 = c.V0 - 2;
                        c.V1 = c.V1 - 2;
                        mem.WriteU16(c.S0 + 10, c.V0._u16);
                        mem.WriteU16(c.S0 + 22, c.V1._u16);
                        c.RA = 0x801C5E5C;
                        func_801C4B2C(c, m);
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        c.V0 = mem.ReadU8(c.V1 + 153);
                        c.V0 = c.V0 - 1;
                        mem.WriteU8(c.V1 + 153, c.V0._u8);
                        c.V0 = c.V0 & 0xFF;
                        if (c.V0 != 0u) {
                            c.V0 = 0xF;
                            break;
                        }
                        c.V0 = 0xF;
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        mem.WriteU8(c.V1 + 153, c.V0._u8);
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        c.V0 = mem.ReadU16(c.V1 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.V1 + 46, c.V0._u16);
                        break;
                    // Step 4: both nodes now rise by 2 per call with no counter, and the step ends
                    // on position instead of time.
                    case 0x801C5EACu:
                        c.A0 = 0x800A0000u;
                        c.A0 = mem.ReadU32(c.A0 - 15432);
                        c.S0 = mem.ReadU32(c.A0 + 156);
                        c.V0 = mem.ReadU16(c.S0 + 10);
                        c.V1 = mem.ReadU16(c.S0 + 22);
                        c.V0 = c.V0 + 2;
                        c.V1 = c.V1 + 2;
                        mem.WriteU16(c.S0 + 10, c.V0._u16);
                        mem.WriteU16(c.S0 + 22, c.V1._u16);
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 10);
                        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
                        if (c.V0 != 0u) {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            mem.WriteU16(c.S0 + 50, c.V0._u16);
                        }
                        c.V0 = 0x800A0000u;
                        c.V0 = mem.ReadU32(c.V0 - 15432);
                        c.S0 = mem.ReadU32(c.V0 + 124);
                        c.V0 = mem.ReadU16(c.S0 + 10);
                        c.V1 = mem.ReadU16(c.S0 + 22);
                        c.V0 = c.V0 + 2;
                        c.V1 = c.V1 + 2;
                        mem.WriteU16(c.S0 + 10, c.V0._u16);
                        mem.WriteU16(c.S0 + 22, c.V1._u16);
                        c.RA = 0x801C5F30;
                        func_801C4B2C(c, m);
                        // S0 still holds the offset-124 node loaded before the call; the step
                        // advances once its offset 10 is greater than the object's offset 6 minus
                        // 6, so with offset 6 at 100 it ends when the node reaches 95 or more.
                        c.A0 = 0x800A0000u;
                        c.A0 = mem.ReadU32(c.A0 - 15432);
                        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 10);
                        c.V0 = c.V0 - 6;
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.V0 = mem.ReadU16(c.A0 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.A0 + 46, c.V0._u16);
                        break;
                    // Step 5: saves offset 22 into offset 106, overwrites offset 22 with 0x8164,
                    // sets offset 86 to 1 and the byte countdown at offset 152 to 24.
                    case 0x801C5F68u:
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        c.A0 = mem.ReadU16(c.V1 + 22);
                        c.V0 = 1;
                        mem.WriteU16(c.V1 + 86, c.V0._u16);
                        c.V0 = 0x18;
                        mem.WriteU8(c.V1 + 152, c.V0._u8);
                        c.A1 = 0x800A0000u;
                        c.A1 = mem.ReadU32(c.A1 - 15432);
                        c.V0 = 0x8164;
                        mem.WriteU16(c.V1 + 22, c.V0._u16);
                        mem.WriteU16(c.V1 + 106, c.A0._u16);
                        // Calls through the function pointer stored at 0x80040000 - 14412, passing
                        // the object's word at offset 100 in A0.
                        c.A0 = mem.ReadU32(c.A1 + 100);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 14412);
                        c.RA = 0x801C5FB4;
                        Dispatcher.Call(c, m, c.V0);
                        // The mask 0xFF7FFFFF clears bit 23 of the word at offset 52 and keeps
                        // every other bit; the step then advances in the same call.
                        c.A1 = 0xFF7F0000u;
                        c.A0 = 0x800A0000u;
                        c.A0 = mem.ReadU32(c.A0 - 15432);
                        c.A1 = c.A1 | 0xFFFF;
                        c.V1 = mem.ReadU16(c.A0 + 46);
                        c.V0 = mem.ReadU32(c.A0 + 52);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 & c.A1;
                        mem.WriteU32(c.A0 + 52, c.V0);
                        mem.WriteU16(c.A0 + 46, c.V1._u16);
                        break;
                    // Step 6: counts offset 152 down; on reaching zero, after 24 calls, it sets
                    // offset 60 to 3, copies the value saved in offset 106 back into offset 22 and
                    // advances to step 7.
                    case 0x801C5FE0u:
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        c.V0 = mem.ReadU8(c.V1 + 152);
                        c.V0 = c.V0 - 1;
                        mem.WriteU8(c.V1 + 152, c.V0._u8);
                        c.V0 = c.V0 & 0xFF;
                        if (c.V0 != 0u) {
                            c.V0 = 3;
                            break;
                        }
                        c.V0 = 3;
                        c.V1 = 0x800A0000u;
                        c.V1 = mem.ReadU32(c.V1 - 15432);
                        mem.WriteU16(c.V1 + 60, c.V0._u16);
                        c.V0 = mem.ReadU16(c.V1 + 46);
                        c.A0 = mem.ReadU16(c.V1 + 106);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.V1 + 22, c.A0._u16);
                        mem.WriteU16(c.V1 + 46, c.V0._u16);
                        break;
                    // Step 7 changes nothing, and this function never moves past it.
                    case 0x801C602Cu:
                        break;
                    // A table entry that matches no case is called through the dispatcher, and the
                    // method returns straight after, without the restore of RA, S0 and SP below.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Restores the saved RA and S0 and closes the 24-byte frame, on every path except the
            // default case.
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        #endregion
    }
}
