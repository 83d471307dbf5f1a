/*
 * Five per-update object handlers. Each takes the object's address in A0, keeps it in a
 * callee-saved register and branches on the state halfword at offset 0x2C. A state-0 pass calls
 * RNZ1_InitializeEntity with a handler-specific table address and writes starting fields. Later
 * passes move the object, animate it, spawn new objects from it or destroy it. Each handler carves
 * a frame from SP, spills RA and the S registers it uses, and restores them before returning, so
 * callers see those registers unchanged. Other routines are called either directly or through
 * Dispatcher.Call with an address read from memory, with arguments in A0–A3 and results in V0 or a
 * stack buffer.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rnz1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8CE0(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // Reserves a 0x50-byte frame and spills S0–S4 and RA at 0x38–0x4C so the calls below
            // can reuse them; the epilogue reloads them from the same slots.
            c.SP -= 0x50;
            memory.WriteU32(c.SP + 0x3C, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x4C, c.RA);
            memory.WriteU32(c.SP + 0x48, c.S4);
            memory.WriteU32(c.SP + 0x44, c.S3);
            memory.WriteU32(c.SP + 0x40, c.S2);
            memory.WriteU32(c.SP + 0x38, c.S0);
            // State 0 runs the setup block and then falls through to the update code in the same
            // call, while state 1 runs only the update; any other value leaves the object
            // untouched.
            c.V1 = memory.ReadU16(c.S1 + 0x2C);
            c.V0 = 1;
            if (c.V1 == 0 || c.V1 == c.V0) {
                if (c.V1 == 0) {
                    c.A0 = 0x801Bu << 16;
                    c.A0 = c.A0 + 0xBA0;
                    c.RA = 0x801A8D30;
                    RNZ1_InitializeEntity(c, m);
                    c.V0 = 4;
                    memory.WriteU8(c.S1 + 0x19, (byte)c.V0);
                    c.V0 = 8;
                    memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    c.RA = 0x801A8D44;
                    Random_rnz1(c, m);
                    // S2 = (rand & 0x1F) + 0x10, so it lies in 16..47; for example, a random value
                    // of 0x25 gives 0x05 + 0x10 = 21.
                    c.V0 = (c.V0 & 0x1F);
                    c.V1 = memory.ReadU16(c.S1 + 0x30);
                    c.S2 = c.V0 + 0x10;
                    // (rand & 0x3F) << 4 is at most 0x3F0, so OR-ing it gives an angle in
                    // 0xC00..0xFF0 when halfword 0x30 is zero, or in 0x400..0x7F0 otherwise.
                    if (c.V1 == 0) {
                        c.RA = 0x801A8D78;
                        Random_rnz1(c, m);
                        c.V0 = (c.V0 & 0x3F);
                        c.V0 = (uint)((int)c.V0 << 4);
                        c.V1 = c.V0 | 0xC00;
                    } else {
                        c.RA = 0x801A8D60;
                        Random_rnz1(c, m);
                        c.V0 = (c.V0 & 0x3F);
                        c.V0 = (uint)((int)c.V0 << 4);
                        c.V1 = c.V0 | 0x400;
                    }
                    // When bit 0x10 of 0x30 is set, the S2 and angle chosen above are replaced:
                    // 0x56 becomes 9 instead of 8, S2 is drawn again in 16..47, and the angle
                    // becomes rand*6 + 0x900, built as ((rand << 1) + rand) << 1.
                    c.V0 = memory.ReadU16(c.S1 + 0x30);
                    c.V0 = (c.V0 & 0x10);
                    if (c.V0 == 0) {
                        c.V0 = 9;
                    } else {
                        c.V0 = 9;
                        memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                        c.RA = 0x801A8DA0;
                        Random_rnz1(c, m);
                        c.V0 = (c.V0 & 0x1F);
                        c.S2 = c.V0 + 0x10;
                        c.RA = 0x801A8DAC;
                        Random_rnz1(c, m);
                        c.V1 = (uint)((int)c.V0 << 1);
                        c.V1 = c.V1 + c.V0;
                        c.V1 = (uint)((int)c.V1 << 1);
                        c.V1 = c.V1 + 0x900;
                    }
                    // Keeps only the low 16 bits of the angle as a signed value; for example,
                    // 0x900 + 6*0x3000 = 0x12900 becomes 0x2900.
                    c.S0 = (uint)((int)c.V1 << 16);
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = (uint)((int)(c.S0) | 0);
                    c.RA = 0x801A8DCC;
                    SoTN_main.rcos(c, m);
                    {
                        // rcos's result times S2; only the low 32 bits in LO are kept and stored
                        // at 0x8.
                        long result = (long)(int)c.S2 * (long)(int)c.V0;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }
                    // A0 is reloaded from S0 because argument registers are not kept across the
                    // rcos call, and rsin needs the same angle.
                    c.A0 = (uint)((int)(c.S0) | 0);
                    c.V0 = c.LO;
                    memory.WriteU32(c.S1 + 0x8, c.V0);
                    c.RA = 0x801A8DE0;
                    SoTN_main.rsin(c, m);
                    {
                        long result = (long)(int)c.S2 * (long)(int)c.V0;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }
                    c.V1 = memory.ReadU32(c.S1 + 0x8);
                    c.V0 = c.LO;
                    memory.WriteU32(c.S1 + 0xC, c.V0);
                    // A negative product at 0x8 sets halfword 0x14 to 1; otherwise 0x14 keeps
                    // whatever setup left there.
                    if ((int)c.V1 < 0) {
                        c.V0 = 1;
                        memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                    }
                }
                c.RA = 0x801A8E04;
                func_801B066C(c, m);
                c.A0 = memory.ReadU16(c.S1 + 0x1E);
                c.V1 = memory.ReadU16(c.S1 + 0x30);
                // Halfword 0x1E grows by 0x20 per update, or by 0x40 when 0x30 is nonzero. Both
                // writes start from the old value in A0, so the step is never 0x60.
                c.V0 = c.A0 + 0x20;
                memory.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                if (c.V1 != 0) {
                    c.V0 = c.A0 + 0x40;
                    memory.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                }
                // Adds 0x2000 to 0xC, then calls the pointer stored at 0x8003C7BC with A0 = signed
                // halfword 0x2, A1 = signed halfword 0x6 plus 6, A2 = a scratch buffer at SP+0x10
                // for the callee to fill, and A3 = 0.
                c.A2 = c.SP + 0x10;
                c.A3 = (uint)((int)(0) | 0);
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x2);
                c.V0 = memory.ReadU32(c.S1 + 0xC);
                c.A1 = (uint)(short)memory.ReadU16(c.S1 + 0x6);
                c.V0 = c.V0 + 0x2000;
                memory.WriteU32(c.S1 + 0xC, c.V0);
                c.V0 = 0x8004u << 16;
                c.V0 = memory.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 + 0x6;
                c.RA = 0x801A8E50;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Bit 0 of the buffer's first word decides whether anything more happens this
                // update. When it is set, the halfword at SP+0x28 (offset 0x18 in the buffer) is
                // added to 0x6.
                c.V0 = memory.ReadU32(c.SP + 0x10);
                c.V0 = (c.V0 & 0x1);
                if (c.V0 != 0) {
                    c.V0 = memory.ReadU16(c.S1 + 0x6);
                    c.A0 = memory.ReadU16(c.SP + 0x28);
                    c.V1 = memory.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = (c.V1 & 0x10);
                    memory.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                    // Without bit 0x10 in 0x30, the object calls the pointer at 0x8003C7DC with A0
                    // = 0x644, spawns two objects and destroys itself.
                    if (c.V1 == 0) {
                        c.A0 = 0x644;
                        c.S2 = 0;
                        // S3 is the start of the range handed to RNZ1_AllocEntity, which ends at
                        // S3 + 0x1780. S3 and S4 are callee-saved, so they keep their values
                        // across the loop's calls.
                        c.S3 = 0x8008u << 16;
                        c.S3 = c.S3 - 0x27A8;
                        c.V0 = 0x8004u << 16;
                        c.V0 = memory.ReadU32(c.V0 - 0x3824);
                        c.S4 = 0x10;
                        c.RA = 0x801A8EA4;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S3;
                        // Runs exactly twice, because S2 counts attempts rather than successes; an
                        // allocation returning 0 still uses up a pass. Each new object is created
                        // from this one with 0x1F in A0 and gets 0x10 at its 0x30.
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A1 = c.S3 + 0x1780;
                            c.RA = 0x801A8EB0;
                            RNZ1_AllocEntity(c, m);
                            c.S0 = c.V0;
                            c.S2 = c.S2 + 1;
                            if (c.S0 != 0) {
                                c.A0 = 0x1F;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801A8ECC;
                                RNZ1_CreateEntityFromEntity(c, m);
                                memory.WriteU16(c.S0 + 0x30, (ushort)c.S4);
                            }
                            c.V0 = ((int)c.S2 < 2) ? 1u : 0u;
                            if (c.V0 == 0) {
                                break;
                            }
                            c.A0 = c.S3;
                        }
                        c.A0 = c.S3;
                        // Destruction comes only after the children have been created from this
                        // object's fields.
                        c.A0 = (uint)((int)(c.S1) | 0);
                        c.RA = 0x801A8F30;
                        DestroyEntity_rnz1(c, m);
                    } else {
                        // With bit 0x10 set, a signed 0xC above 0x7FFF is replaced by -(2*0xC)/3
                        // and the object stays. Otherwise the object spawns one object with 6 in
                        // A0 and destroys itself.
                        c.V1 = memory.ReadU32(c.S1 + 0xC);
                        c.V0 = 0x7FFF;
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        if (c.V0 != 0) {
                            // The high word of V1*0x55555556 is V1/3 rounded down, and subtracting
                            // V1 >> 31 (-1 for negatives) rounds toward zero. For 0xC = 0x9000: V1
                            // = -73728, high word -24577, result -24576 (-0x6000).
                            c.V0 = 0x5555u << 16;
                            c.V0 = c.V0 | 0x5556;
                            c.V1 = 0 - c.V1;
                            c.V1 = (uint)((int)c.V1 << 1);
                            {
                                long result = (long)(int)c.V1 * (long)(int)c.V0;
                                c.LO = (uint)result;
                                c.HI = (uint)(result >> 32);
                            }
                            c.V1 = (uint)((int)c.V1 >> 31);
                            c.V0 = c.HI;
                            c.V0 = c.V0 - c.V1;
                            memory.WriteU32(c.S1 + 0xC, c.V0);
                        } else {
                            c.V0 = 0x5555u << 16;
                            c.A0 = 0x8008u << 16;
                            c.A0 = c.A0 - 0x27A8;
                            c.A1 = c.A0 + 0x1780;
                            c.RA = 0x801A8F08;
                            RNZ1_AllocEntity(c, m);
                            // One child, created with 6 in A0, gets 0x10 at 0x30 only if
                            // allocation returned a nonzero address; the object is destroyed
                            // either way.
                            c.S0 = c.V0;
                            c.A0 = 6;
                            if (c.S0 != 0) {
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801A8F20;
                                RNZ1_CreateEntityFromEntity(c, m);
                                c.V0 = 0x10;
                                memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                            }
                            c.A0 = (uint)((int)(c.S1) | 0);
                            c.RA = 0x801A8F30;
                            DestroyEntity_rnz1(c, m);
                        }
                    }
                }
            }
            // Restores RA and S0–S4 and releases the frame, on every path including states other
            // than 0 and 1.
            c.RA = memory.ReadU32(c.SP + 0x4C);
            c.S4 = memory.ReadU32(c.SP + 0x48);
            c.S3 = memory.ReadU32(c.SP + 0x44);
            c.S2 = memory.ReadU32(c.SP + 0x40);
            c.S1 = memory.ReadU32(c.SP + 0x3C);
            c.S0 = memory.ReadU32(c.SP + 0x38);
            c.SP = (uint)(c.SP + 0x50);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8F7C(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // A 0x20-byte frame holds S0, S1 and RA.
            c.SP = (uint)(c.SP - 0x20);
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = (uint)((int)(c.A0) | 0);
            memory.WriteU32(c.SP + 0x18, c.RA);
            memory.WriteU32(c.SP + 0x14, c.S1);
            // States 0 and 1 run the check below, and state 0 first runs setup. Writing 0x10 to
            // 0x2C later makes every following call skip everything.
            c.V1 = memory.ReadU16(c.S0 + 0x2C);
            c.V0 = 1;
            if (c.V1 == 0 || c.V1 == c.V0) {
                if (c.V1 == 0) {
                    c.A0 = 0x801Bu << 16;
                    c.A0 = c.A0 + 0xB40;
                    c.RA = 0x801A8FC0;
                    RNZ1_InitializeEntity(c, m);
                    // Byte 0x46 = 16 and byte 0x47 = 32 are the limits compared against the two
                    // helper results below.
                    c.V0 = 0x10;
                    memory.WriteU8(c.S0 + 0x46, (byte)c.V0);
                    c.V0 = 0x20;
                    memory.WriteU8(c.S0 + 0x47, (byte)c.V0);
                    c.V0 = 1;
                    memory.WriteU16(c.S0 + 0x3C, (ushort)c.V0);
                }
                // S1 points at the word at 0x800730C8, which is both tested and lowered. The test
                // passes when that word minus 0x100 is below the word at 0x800973F0, compared as
                // signed; for example, 0x300 and 0x250 give 0x200 < 0x250, so it proceeds.
                c.S1 = 0x8007u << 16;
                c.S1 = c.S1 + 0x30C8;
                c.V0 = memory.ReadU32((uint)(c.S1 + 0x0));
                c.V1 = 0x8009u << 16;
                c.V1 = memory.ReadU32((uint)(c.V1 + 0x73F0));
                c.V0 = c.V0 - 0x100;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.RA = 0x801A9004;
                    // The RNZ1_GetDistanceToPlayerX result must be below byte 0x46, and then
                    // func_801B05F4's result must be below byte 0x47. Both compares are signed, so
                    // negative results pass too.
                    RNZ1_GetDistanceToPlayerX(c, m);
                    c.V1 = memory.ReadU8(c.S0 + 0x46);
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.RA = 0x801A9020;
                        func_801B05F4(c, m);
                        c.V1 = memory.ReadU8(c.S0 + 0x47);
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        if (c.V0 != 0) {
                            // When all three tests pass, the word at 0x800730C8 drops by 0x100,
                            // the word at 0x800730B8 drops by 1, and state 0x2C becomes 0x10,
                            // which ends this handler's work.
                            c.V0 = memory.ReadU32((uint)(c.S1 + 0x0));
                            c.V1 = 0x8007u << 16;
                            c.V1 = memory.ReadU32((uint)(c.V1 + 0x30B8));
                            c.V0 = c.V0 - 0x100;
                            c.V1 = c.V1 - 0x1;
                            memory.WriteU32(c.S1 + 0x0, c.V0);
                            c.V0 = 0x10;
                            c.At = 0x8007u << 16;
                            memory.WriteU32((uint)(c.At + 0x30B8), c.V1);
                            memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                        }
                    }
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x20);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityWaterForeground(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = (uint)(c.SP - 0x18);
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = (uint)((int)(c.A0) | 0);
            memory.WriteU32(c.SP + 0x14, c.RA);
            // Only state 0 does anything here, and all the work happens in that single call.
            c.V0 = memory.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0) {
                c.A0 = 0x801Bu << 16;
                c.A0 = c.A0 + 0xB40;
                c.RA = 0x801A90A4;
                RNZ1_InitializeEntity(c, m);
                // Calls the pointer at 0x8003C7B8 with A0 = 1 and A1 = 1. The low 16 bits of V0,
                // sign-extended, serve as an index, and -1 makes the object destroy itself.
                c.A0 = (uint)((int)(1) | 0);
                c.V0 = 0x8004u << 16;
                c.V0 = memory.ReadU32(c.V0 - 0x3848);
                c.A1 = 1;
                c.RA = 0x801A90BC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)((int)c.V0 << 16);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                // The record offset is ((i*2 + i)*4 + i)*4 = 52*i; for example, i = 2 gives 0x68,
                // so the record is at 0x80086FEC + 0x68 = 0x80087054.
                c.V1 = (uint)((int)c.A0 << 1);
                if (c.A0 == c.V0) {
                    c.A0 = (uint)((int)(c.S0) | 0);
                    c.RA = 0x801A90D8;
                    DestroyEntity_rnz1(c, m);
                } else {
                    c.V1 = (uint)((int)(c.V1) + (int)(c.A0));
                    c.V1 = (uint)((int)c.V1 << 2);
                    c.V1 = (uint)((int)(c.V1) + (int)(c.A0));
                    c.V1 = (uint)((int)c.V1 << 2);
                    c.V0 = 0x8008u << 16;
                    c.V0 = c.V0 + 0x6FEC;
                    c.V1 = (uint)((int)c.V1 + (int)c.V0);
                    // Keeps the index at 0x64 and the record address at 0x7C, and sets bit
                    // 0x00800000 in word 0x34.
                    c.V0 = memory.ReadU32(c.S0 + 0x34);
                    memory.WriteU32(c.S0 + 0x64, c.A0);
                    c.A0 = 0x80 << 16;
                    memory.WriteU32(c.S0 + 0x7C, c.V1);
                    c.V0 = (uint)((int)(c.V0) | (int)(c.A0));
                    memory.WriteU32(c.S0 + 0x34, c.V0);
                    c.V0 = 0x48;
                    memory.WriteU8(c.V1 + 0x4, (byte)c.V0);
                    c.V0 = 0x40;
                    memory.WriteU8(c.V1 + 0x5, (byte)c.V0);
                    c.V0 = 0xC0;
                    memory.WriteU8(c.V1 + 0x6, (byte)c.V0);
                    // Halfword 0x30 selects an 8-byte entry of the table at 0x801B1024; for
                    // example, 3 selects 0x801B103C.
                    c.V0 = 0x801Bu << 16;
                    c.V0 = c.V0 + 0x1024;
                    c.A0 = memory.ReadU16(c.S0 + 0x30);
                    c.A2 = 0x8007u << 16;
                    // The signed halfwords at 0x8007308E and 0x80073092 are subtracted from the
                    // entry's signed +0 and +2 values, and the differences go to record +8 and
                    // +0xA.
                    c.A2 = (uint)(short)memory.ReadU16((uint)(c.A2 + 0x308E));
                    c.A3 = 0x8007u << 16;
                    c.A3 = (uint)(short)memory.ReadU16((uint)(c.A3 + 0x3092));
                    c.A0 = (uint)((int)c.A0 << 3);
                    c.A0 = (uint)((int)c.A0 + (int)c.V0);
                    c.V0 = (uint)(short)memory.ReadU16(c.A0 + 0x0);
                    c.A1 = (uint)(short)memory.ReadU16(c.A0 + 0x2);
                    c.V0 = c.V0 - c.A2;
                    c.A1 = c.A1 - c.A3;
                    memory.WriteU16(c.V1 + 0x8, (ushort)c.V0);
                    memory.WriteU16(c.V1 + 0xA, (ushort)c.A1);
                    // Entry bytes +4 and +6 go to record +0xC and +0xD. A0 holds the +6 byte until
                    // after the constants 0x9A and 0x13 are written to +0x26 and +0x32.
                    c.V0 = memory.ReadU8(c.A0 + 0x4);
                    memory.WriteU8(c.V1 + 0xC, (byte)c.V0);
                    c.A0 = memory.ReadU8(c.A0 + 0x6);
                    c.V0 = 0x9A;
                    memory.WriteU16(c.V1 + 0x26, (ushort)c.V0);
                    c.V0 = 0x13;
                    memory.WriteU16(c.V1 + 0x32, (ushort)c.V0);
                    memory.WriteU8(c.V1 + 0xD, (byte)c.A0);
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x18);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_EntitySpikesDust(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = (uint)(c.SP - 0x18);
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = (uint)((int)(c.A0) | 0);
            memory.WriteU32(c.SP + 0x14, c.RA);
            // Setup runs in state 0 alone; every nonzero state animates the object instead.
            c.V0 = memory.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0) {
                c.A0 = 0x801Bu << 16;
                c.A0 = c.A0 + 0xB28;
                c.RA = 0x801A91D0;
                RNZ1_InitializeEntity(c, m);
                // A0 is reloaded with the object, since argument registers are not kept across
                // RNZ1_InitializeEntity. The object then gets 0xA0 at 0x24, 8 at 0x54, 1 at 0x56
                // and 0x8161 at 0x16.
                c.A0 = (uint)((int)(c.S0) | 0);
                c.A1 = 0x8007u << 16;
                c.A1 = c.A1 + 0x33D8;
                c.V0 = 0xA0;
                memory.WriteU16(c.A0 + 0x24, (ushort)c.V0);
                c.V0 = 8;
                memory.WriteU16(c.A0 + 0x54, (ushort)c.V0);
                c.V0 = 1;
                memory.WriteU16(c.A0 + 0x56, (ushort)c.V0);
                c.V0 = 0x8161;
                memory.WriteU16(c.A0 + 0x16, (ushort)c.V0);
                // RNZ1_GetAngleBetweenEntitiesShifted gets this object in A0 and 0x800733D8 in A1.
                // Its result, sign-extended from 16 bits, becomes A0 for the routine at
                // 0x801B0BD0, with A1 = 0x28.
                c.RA = 0x801A9200;
                RNZ1_GetAngleBetweenEntitiesShifted(c, m);
                c.V0 = (uint)((int)c.V0 << 16);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.A1 = 0x28;
                c.RA = 0x801A9210;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B0BD0);
            } else {
                c.RA = 0x801A9220;
                func_801B066C(c, m);
                c.A0 = 0x801Bu << 16;
                c.A0 = c.A0 + 0x1090;
                c.A1 = c.S0;
                c.RA = 0x801A9230;
                // RNZ1_AnimateEntity runs with the table at 0x801B1090 and this object. A zero
                // result destroys the object; any other result keeps it.
                RNZ1_AnimateEntity(c, m);
                if (c.V0 == 0) {
                    c.A0 = (uint)((int)(c.S0) | 0);
                    c.RA = 0x801A9240;
                    DestroyEntity_rnz1(c, m);
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x18);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_EntitySpikesParts(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = (uint)(c.SP - 0x40);
            memory.WriteU32(c.SP + 0x38, c.S0);
            c.S0 = (uint)((int)(c.A0) | 0);
            memory.WriteU32(c.SP + 0x3C, c.RA);
            // State 0 runs setup only and state 1 runs the update; other values do nothing.
            c.V1 = memory.ReadU16(c.S0 + 0x2C);
            c.V0 = 1;
            if (c.V1 == 0) {
                c.A0 = 0x801Bu << 16;
                c.A0 = c.A0 + 0xBA0;
                c.RA = 0x801A9294;
                RNZ1_InitializeEntity(c, m);
                // The object gets 0xE at 0x56 and 0xA0 at 0x24. Fields 0x8, 0xC, 0x1E and 0x80 are
                // cleared so the adjustments below start from zero, bit 4 is set in byte 0x19, and
                // 0xC0000000 is OR'd into word 0x34.
                c.V1 = memory.ReadU8(c.S0 + 0x19);
                c.V0 = 0xE;
                memory.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                c.V0 = 0xA0;
                memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                c.V0 = memory.ReadU32(c.S0 + 0x34);
                c.A0 = memory.ReadU16(c.S0 + 0x30);
                memory.WriteU32(c.S0 + 0x8, 0);
                memory.WriteU32(c.S0 + 0xC, 0);
                memory.WriteU16(c.S0 + 0x1E, (ushort)(0));
                memory.WriteU16(c.S0 + 0x80, (ushort)(0));
                c.V1 = c.V1 | 0x4;
                memory.WriteU8(c.S0 + 0x19, (byte)c.V1);
                c.V1 = 0xC000u << 16;
                c.V0 = c.V0 | c.V1;
                // A0 is the upper byte of halfword 0x30. Bit 1 sets 0x8 to 0x8000 and adds 0x10
                // and 8 to 0x1E and 0x80, and bit 2 sets 0x8 to -0x8000 and subtracts them. With
                // both bits set, 0x8 ends at -0x8000 and 0x1E and 0x80 return to 0.
                c.A0 = c.A0 >> 8;
                memory.WriteU32(c.S0 + 0x34, c.V0);
                c.V0 = (c.A0 & 0x1);
                if (c.V0 == 0) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    memory.WriteU32(c.S0 + 0x8, c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 0x1E);
                    c.V1 = memory.ReadU16(c.S0 + 0x80);
                    c.V0 = c.V0 + 0x10;
                    c.V1 = c.V1 + 0x8;
                    memory.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 0x80, (ushort)c.V1);
                }
                c.V0 = (c.A0 & 0x2);
                if (c.V0 == 0) {
                    c.V0 = 0xFFFF8000;
                } else {
                    c.V0 = 0xFFFF8000;
                    memory.WriteU32(c.S0 + 0x8, c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 0x1E);
                    c.V1 = memory.ReadU16(c.S0 + 0x80);
                    c.V0 = c.V0 - 0x10;
                    c.V1 = c.V1 - 0x8;
                    memory.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 0x80, (ushort)c.V1);
                }
                // Each set bit of byte 0x30 adds to the fields, in this order. Bit 2: -0xC000
                // (0xFFFF4000) to 0x8, -0x400 to 0x1E, +0x40 to 0x80. Bit 1: +0xC000 to 0x8,
                // +0x400 to 0x1E, -0x40 to 0x80.
                c.A1 = memory.ReadU8(c.S0 + 0x30);
                c.V0 = (c.A1 & 0x2);
                if (c.V0 == 0) {
                    c.V1 = 0xFFFF0000;
                } else {
                    c.V1 = 0xFFFF0000;
                    c.V0 = memory.ReadU32(c.S0 + 0x8);
                    c.V1 = c.V1 | 0x4000;
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU32(c.S0 + 0x8, c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 0x1E);
                    c.V1 = memory.ReadU16(c.S0 + 0x80);
                    c.V0 = c.V0 - 0x400;
                    c.V1 = c.V1 + 0x40;
                    memory.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 0x80, (ushort)c.V1);
                }
                c.V0 = (c.A1 & 0x1);
                if (c.V0 == 0) {
                    c.V1 = 0xC000;
                } else {
                    c.V1 = 0xC000;
                    c.V0 = memory.ReadU32(c.S0 + 0x8);
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU32(c.S0 + 0x8, c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 0x1E);
                    c.V1 = memory.ReadU16(c.S0 + 0x80);
                    c.V0 = c.V0 + 0x400;
                    c.V1 = c.V1 - 0x40;
                    memory.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 0x80, (ushort)c.V1);
                }
                // Bit 4 adds 0xC000 to 0xC and -0x800 to 0x1E, and bit 8 adds -0x28000
                // (0xFFFD8000) to 0xC; for example, bits 2 and 8 together leave 0x8 = -0xC000 and
                // 0xC = -0x28000.
                c.V0 = (c.A1 & 0x4);
                if (c.V0 == 0) {
                    c.V0 = 0xC000;
                } else {
                    c.V0 = 0xC000;
                    c.V1 = memory.ReadU32(c.S0 + 0xC);
                    c.A0 = memory.ReadU16(c.S0 + 0x1E);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 0x800;
                    memory.WriteU32(c.S0 + 0xC, c.V1);
                    memory.WriteU16(c.S0 + 0x1E, (ushort)c.A0);
                }
                c.V0 = (c.A1 & 0x8);
                if (c.V0 == 0) {
                    c.V1 = 0xFFFD0000;
                } else {
                    c.V1 = 0xFFFD0000;
                    c.V0 = memory.ReadU32(c.S0 + 0xC);
                    c.V1 = c.V1 | 0x8000;
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU32(c.S0 + 0xC, c.V0);
                }
                // ((rand & 3) << 13) - 0x3000 adds -0x3000, -0x1000, 0x1000 or 0x3000 to 0x8, and
                // likewise to 0xC. ((rand & 3) << 4) - 0x18 adds -24, -8, 8 or 24 to 0x80.
                c.RA = 0x801A93E0;
                Random_rnz1(c, m);
                c.V0 = (c.V0 & 0x3);
                c.V1 = memory.ReadU32(c.S0 + 0x8);
                c.V0 = (uint)((int)c.V0 << 13);
                c.V1 = c.V1 - 0x3000;
                c.V1 = (uint)((int)c.V1 + (int)c.V0);
                memory.WriteU32(c.S0 + 0x8, c.V1);
                c.RA = 0x801A93FC;
                Random_rnz1(c, m);
                c.V0 = (c.V0 & 0x3);
                c.V1 = memory.ReadU32(c.S0 + 0xC);
                c.V0 = (uint)((int)c.V0 << 13);
                c.V1 = c.V1 - 0x3000;
                c.V1 = (uint)((int)c.V1 + (int)c.V0);
                memory.WriteU32(c.S0 + 0xC, c.V1);
                c.RA = 0x801A9418;
                Random_rnz1(c, m);
                c.V0 = (c.V0 & 0x3);
                c.V1 = memory.ReadU16(c.S0 + 0x80);
                c.V0 = (uint)((int)c.V0 << 4);
                c.V1 = c.V1 - 0x18;
                c.V1 = (uint)((int)c.V1 + (int)c.V0);
                memory.WriteU16(c.S0 + 0x80, (ushort)c.V1);
            } else if (c.V1 == c.V0) {
                c.RA = 0x801A943C;
                // Each update adds 0x2800 to 0xC and halfword 0x80 to 0x1E, with 16-bit wrap. It
                // then calls the same pointer at 0x8003C7BC as func_801A8CE0, but with the
                // unadjusted signed 0x6 in A1.
                func_801B066C(c, m);
                c.A2 = c.SP + 0x10;
                c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0x2);
                c.V0 = memory.ReadU32(c.S0 + 0xC);
                c.V1 = memory.ReadU16(c.S0 + 0x1E);
                c.A1 = memory.ReadU16(c.S0 + 0x80);
                c.V0 = c.V0 + 0x2800;
                c.V1 = c.V1 + c.A1;
                memory.WriteU32(c.S0 + 0xC, c.V0);
                memory.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
                c.V0 = 0x8004u << 16;
                c.V0 = memory.ReadU32(c.V0 - 0x3844);
                c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0x6);
                c.A3 = 0;
                c.RA = 0x801A9474;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 0x10);
                // A zero flag word from the callee ends the update with no change.
                if (c.V0 == 0) {
                    c.V0 = (c.V0 & 0x1);
                } else {
                    c.V0 = (c.V0 & 0x1);
                    if (c.V0 != 0) {
                        // Bit 0 sets 0xC to -0xC/2, rounded toward zero because the sign bit is
                        // added before the arithmetic shift, and multiplies signed 0x80 by 4; for
                        // example, 0xC = 0x5001 becomes -0x2800.
                        c.V0 = memory.ReadU32(c.S0 + 0xC);
                        c.V0 = 0 - c.V0;
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0x80);
                        c.V0 = (uint)((int)c.V0 >> 1);
                        memory.WriteU32(c.S0 + 0xC, c.V0);
                        c.V1 = c.V1 << 2;
                        memory.WriteU16(c.S0 + 0x80, (ushort)c.V1);
                    }
                    // Bit 1 negates 0x8.
                    c.V0 = memory.ReadU32(c.SP + 0x10);
                    c.V0 = (c.V0 & 0x2);
                    if (c.V0 != 0) {
                        c.V0 = memory.ReadU32(c.S0 + 0x8);
                        c.V0 = 0 - c.V0;
                        memory.WriteU32(c.S0 + 0x8, c.V0);
                    }
                    // After any flagged update, an absolute 0xC below 12288 (0x3000) destroys the
                    // object. For example, 0x5000 halves to -0x2800, which is 10240, so the object
                    // is destroyed, while 0x8000 becomes -0x4000 and the object keeps going.
                    c.V0 = memory.ReadU32(c.S0 + 0xC);
                    if ((int)c.V0 < 0) {
                        c.V0 = 0 - c.V0;
                    }
                    c.V0 = ((int)c.V0 < 12288) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.A0 = c.S0;
                        c.RA = 0x801A9500;
                        DestroyEntity_rnz1(c, m);
                    }
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x3C);
            c.S0 = memory.ReadU32(c.SP + 0x38);
            c.SP = (uint)(c.SP + 0x40);
            return;
        }

    }
}
