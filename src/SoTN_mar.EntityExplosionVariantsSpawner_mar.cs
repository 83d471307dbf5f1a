/*
 * Spawns and updates short-lived effect entities, and steps a falling entity with a collision
 * probe, by reading and writing entity records through the register context and memory object.
 * Each routine takes arguments in A0–A3 and in words above the caller's stack pointer, and returns
 * any result in V0. It spills the registers it uses to its own stack frame and restores them
 * before returning. The two spawners fill slots from AllocEntity_mar with a kind number at +38 and
 * per-child indices, which the matching update routines read later. Those update routines treat
 * the halfword at +44 as a step: zero runs setup, and later calls advance the entity until
 * DestroyEntity_mar.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using Unsafe = System.Runtime.CompilerServices.Unsafe;

namespace Recompiled
{
    public static partial class SoTN_mar {
        /// <summary>
        /// Spawns A1&amp;255 children of the parent entity in A0. The stack arguments sit 16, 20
        /// and 24 bytes above the caller's SP, which is SP+80, SP+84 and SP+88 once this 64-byte
        /// frame is open. They are a y offset, a byte base index and a signed 16-bit x step. A3 is
        /// the x offset, and the low byte of A2 goes to +48 of every child.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityExplosionVariantsSpawner_mar(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 64;
            c.V1 = a.ReadU32(c.SP + 80);
            a.WriteU32(c.SP + 36, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 24, c.S0);
            c.S0 = 0;
            a.WriteU32(c.SP + 40, c.S4);
            c.S4 = c.A1;
            a.WriteU32(c.SP + 52, c.S7);
            a.WriteU32(c.SP + 60, c.RA);
            a.WriteU32(c.SP + 56, c.FP);
            a.WriteU32(c.SP + 48, c.S6);
            a.WriteU32(c.SP + 44, c.S5);
            a.WriteU32(c.SP + 32, c.S2);
            a.WriteU32(c.SP + 28, c.S1);
            c.V0 = a.ReadU16(c.S3 + 6);
            c.S2 = a.ReadU8(c.SP + 84);
            // Every child gets the same y, the parent's halfword +6 plus the stack y offset, kept
            // in FP across the allocation calls.
            c.FP = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S3 + 2);
            c.V1 = a.ReadU32(c.SP + 88);
            // The first child's x is the parent's halfword +2 plus A3, and S1 adds the step
            // between children.
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S4 & 255;
            // Masking to the low byte means the count is never negative: a byte of 0 skips the
            // loop, and A1 = 0x105 spawns 5.
            if (((int)c.V0 <= 0)) {
                c.S7 = c.A2;
            } else {
                c.S7 = c.A2;
                // S5 and S5+6016 are passed as A0 and A1 to AllocEntity_mar on every pass, so
                // every child is requested from the same two fixed addresses.
                c.S5 = 2148007936U;
                c.S5 = c.S5 - 22184;
                // Shifting left 16 and then arithmetic right 16 sign-extends the step's low
                // halfword, so 0xFFF0 becomes -16 and x drops by 16 per child.
                c.V0 = c.V1 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016;
                    c.RA = 2149139484U;
				    	AllocEntity_mar(c, m);
                    c.A0 = c.V0;
                    // A zero return leaves that child out, but the index still advances, so later
                    // children keep their own base-index offset and x position.
                    if (c.A0 == 0) {
                        c.V0 = 20;
                    } else {
                        c.V0 = 20;
                        // Every child gets kind 20 at +38 and one fixed address at +40.
                        // EntityGreyPuffSpawner_mar writes 21 and a different address to the same
                        // fields.
                        a.WriteU16(c.A0 + 38, (ushort)c.V0);
                        c.V0 = 2149122048U;
                        c.V0 = c.V0 + 17844;
                        a.WriteU32(c.A0 + 40, c.V0);
                        c.V0 = c.S7 & 255;
                        a.WriteU16(c.A0 + 48, (ushort)c.V0);
                        // +148 receives the low byte of base index plus loop index.
                        // EntityExplosionVariants_mar later multiplies this byte by 4 to choose
                        // the word it stores at +12.
                        c.V0 = c.S2 + c.S0;
                        a.WriteU8(c.A0 + 148, (byte)c.V0);
                        c.V0 = c.S2 + c.S0;
                        c.V0 = c.V0 << 1;
                        a.WriteU16(c.A0 + 2, (ushort)c.S1);
                        a.WriteU16(c.A0 + 6, (ushort)c.FP);
                        // The same sum times 2 indexes a halfword table at the fixed base plus
                        // 4284, and the entry is copied to both +26 and +28. With base index 3,
                        // the first child reads base+4284+6.
                        c.At = 2149056512U;
                        c.At = c.At + c.V0;
                        c.V1 = a.ReadU16(c.At + 4284);
                        c.V0 = 3;
                        a.WriteU8(c.A0 + 25, (byte)c.V0);
                        a.WriteU16(c.A0 + 26, (ushort)c.V1);
                        a.WriteU16(c.A0 + 28, (ushort)c.V1);
                        c.V0 = a.ReadU16(c.S3 + 36);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.A0 + 36, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S4 & 255;
                    // The incremented index is compared signed with the count, so the loop runs
                    // exactly count passes and x advances only between children.
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1U : 0U;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + c.S6;
                } while (true);
                c.S1 = c.S1 + c.S6;
            }
            c.RA = a.ReadU32(c.SP + 60);
            c.FP = a.ReadU32(c.SP + 56);
            c.S7 = a.ReadU32(c.SP + 52);
            c.S6 = a.ReadU32(c.SP + 48);
            c.S5 = a.ReadU32(c.SP + 44);
            c.S4 = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
        }
        /// <summary>
        /// Follows the same pattern for kind 21: A0 is the parent, A1's low byte the count and A3
        /// the x offset. The words at caller SP+16 and SP+24 are the y offset and the signed 16-bit
        /// x step, while A2 and caller SP+20 are not read. Each child's +48 is its own loop index,
        /// starting at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityGreyPuffSpawner_mar(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 56;
            // SP+72 and SP+80 are the caller's SP+16 and SP+24 because this frame is 56 bytes.
            c.V1 = a.ReadU32(c.SP + 72);
            a.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 24, c.S0);
            a.WriteU32(c.SP + 52, c.RA);
            a.WriteU32(c.SP + 48, c.S6);
            a.WriteU32(c.SP + 44, c.S5);
            a.WriteU32(c.SP + 40, c.S4);
            a.WriteU32(c.SP + 36, c.S3);
            a.WriteU32(c.SP + 28, c.S1);
            c.V0 = a.ReadU16(c.S2 + 6);
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S2 + 2);
            c.V1 = a.ReadU32(c.SP + 80);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S3 & 255;
            if (((int)c.V0 <= 0)) {
                c.S0 = 0;
            } else {
                c.S0 = 0;
                c.S4 = 2148007936U;
                c.S4 = c.S4 - 22184;
                c.V0 = c.V1 << 16;
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016;
                    c.RA = 2149139772U;
				    	AllocEntity_mar(c, m);
                    c.V1 = c.V0;
                    if (c.V1 == 0) {
                        c.V0 = 21;
                    } else {
                        c.V0 = 21;
                        a.WriteU16(c.V1 + 38, (ushort)c.V0);
                        c.V0 = 2149122048U;
                        c.V0 = c.V0 + 18084;
                        a.WriteU32(c.V1 + 40, c.V0);
                        a.WriteU16(c.V1 + 2, (ushort)c.S1);
                        a.WriteU16(c.V1 + 6, (ushort)c.S6);
                        // The index stored at +48 is what EntityGreyPuff_mar uses to pick the
                        // child's table entries.
                        a.WriteU16(c.V1 + 48, (ushort)c.S0);
                        c.V0 = a.ReadU16(c.S2 + 36);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.V1 + 36, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S3 & 255;
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1U : 0U;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + c.S5;
                } while (true);
                c.S1 = c.S1 + c.S5;
            }
            c.RA = a.ReadU32(c.SP + 52);
            c.S6 = a.ReadU32(c.SP + 48);
            c.S5 = a.ReadU32(c.SP + 44);
            c.S4 = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 56;
        }
        /// <summary>
        /// Updates a kind-20 child once per call, with the entity moved from A0 to A2. A zero step
        /// at +44 runs setup and moves to the next step, and any other step runs motion and the
        /// lifetime check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityExplosionVariants_mar(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = a.ReadU16(c.A2 + 44);
            bool _bc0v = c.V0 != 0;
            if (!_bc0v) {
                c.A0 = 201326592U;
                c.A0 = c.A0 | 8192;
                // +148, set by the spawner, times 4 picks a word from the table at the fixed base
                // plus 4340. That word is stored at +12, and later calls subtract it from +4.
                c.V0 = a.ReadU8(c.A2 + 148);
                c.V1 = a.ReadU16(c.A2 + 44);
                c.V0 = c.V0 << 2;
                c.At = 2149056512U;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 4340);
                c.V1 = c.V1 + 1;
                a.WriteU32(c.A2 + 52, c.A0);
                // +48 indexes the byte table at base plus 4364 without scaling to give the
                // starting value of +86, so +48 = 2 reads base+4366.
                c.A0 = a.ReadU16(c.A2 + 48);
                c.V0 = 33173;
                a.WriteU16(c.A2 + 22, (ushort)c.V0);
                c.V0 = 2;
                a.WriteU16(c.A2 + 84, (ushort)c.V0);
                a.WriteU32(c.A2 + 12, c.A1);
                c.At = 2149056512U;
                c.At = c.At + c.A0;
                c.A0 = a.ReadU8(c.At + 4364);
                c.V0 = 16;
                a.WriteU8(c.A2 + 24, (byte)c.V0);
                a.WriteU16(c.A2 + 44, (ushort)c.V1);
                a.WriteU16(c.A2 + 86, (ushort)c.A0);
            } else {
                c.A0 = 201326592U;
                // The counter at +82 rises on every call, but +86 rises only when the new counter
                // is even. Counter 1 leaves +86 alone and counter 2 bumps it, so +86 moves at half
                // rate.
                c.V0 = a.ReadU16(c.A2 + 82);
                c.A0 = a.ReadU32(c.A2 + 12);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.A2 + 82, (ushort)c.V0);
                c.V0 = a.ReadU32(c.A2 + 4);
                c.V1 = a.ReadU16(c.A2 + 82);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1;
                if (c.V1 != 0) {
                    a.WriteU32(c.A2 + 4, c.V0);
                } else {
                    a.WriteU32(c.A2 + 4, c.V0);
                    c.V0 = a.ReadU16(c.A2 + 86);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.A2 + 86, (ushort)c.V0);
                }
                // The limit is a halfword at base plus 4368 indexed by +48 times 2, compared
                // signed with the sign-extended counter. A limit of 10 destroys the entity on the
                // call that makes the counter 11.
                c.V0 = a.ReadU16(c.A2 + 48);
                c.V1 = (uint)(short)a.ReadU16(c.A2 + 82);
                c.V0 = c.V0 << 1;
                c.At = 2149056512U;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 4368);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                if (c.V0 != 0) {
                    c.A0 = c.A2;
                    c.RA = 2149140116U;
                    DestroyEntity_mar(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Updates a kind-21 child, with the entity kept in A1. It uses the same step split and
        /// motion as EntityExplosionVariants_mar, but with a fixed lifetime and no table-driven
        /// limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityGreyPuff_mar(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = a.ReadU16(c.A1 + 44);
            bool _bc0v = c.V0 != 0;
            if (!_bc0v) {
                c.V0 = 201326592U;
                c.V0 = c.V0 | 8192;
                a.WriteU32(c.A1 + 52, c.V0);
                c.V0 = 33173;
                a.WriteU16(c.A1 + 22, (ushort)c.V0);
                c.V0 = 5;
                a.WriteU16(c.A1 + 84, (ushort)c.V0);
                c.V0 = 1;
                a.WriteU16(c.A1 + 86, (ushort)c.V0);
                c.V0 = 16;
                a.WriteU8(c.A1 + 24, (byte)c.V0);
                // The spawn index at +48 picks a halfword from base plus 4300 (index×2) for +26
                // and +28, and a word from base plus 4316 (index×4) for +12. Index 1 reads
                // base+4302 and base+4320.
                c.V0 = a.ReadU16(c.A1 + 48);
                c.V1 = 3;
                a.WriteU8(c.A1 + 25, (byte)c.V1);
                c.V1 = a.ReadU16(c.A1 + 48);
                c.V0 = c.V0 << 1;
                c.At = 2149056512U;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 4300);
                c.V1 = c.V1 << 2;
                a.WriteU16(c.A1 + 26, (ushort)c.V0);
                a.WriteU16(c.A1 + 28, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A1 + 44);
                c.At = 2149056512U;
                c.At = c.At + c.V1;
                c.V1 = a.ReadU32(c.At + 4316);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.A1 + 44, (ushort)c.V0);
                a.WriteU32(c.A1 + 12, c.V1);
            } else {
                // Each later call increments +82 and subtracts +12 from +4, and +86, which setup
                // starts at 1, rises on even counts.
                c.V0 = a.ReadU16(c.A1 + 82);
                c.A0 = a.ReadU32(c.A1 + 12);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.A1 + 82, (ushort)c.V0);
                c.V0 = a.ReadU32(c.A1 + 4);
                c.V1 = a.ReadU16(c.A1 + 82);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1;
                if (c.V1 != 0) {
                    a.WriteU32(c.A1 + 4, c.V0);
                } else {
                    a.WriteU32(c.A1 + 4, c.V0);
                    c.V0 = a.ReadU16(c.A1 + 86);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.A1 + 86, (ushort)c.V0);
                }
                // The entity is destroyed once the sign-extended counter reaches 37.
                c.V0 = (uint)(short)a.ReadU16(c.A1 + 82);
                c.V0 = ((int)c.V0 < 37) ? 1U : 0U;
                if (c.V0 == 0) {
                    c.A0 = c.A1;
                    c.RA = 2149140360U;
                    DestroyEntity_mar(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Drives an entity that owns a chain of records: step 0 initializes it and seeds the
        /// chain, step 1 tracks contact and motion and ends it, and other steps do nothing. S0 and
        /// S1 hold the chain pointer and the entity across calls, and SP+16..24 of this frame carry
        /// the spawner's stack arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityOlroxDrool_mar(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 56;
            a.WriteU32(c.SP + 44, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48, c.RA);
            a.WriteU32(c.SP + 40, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44);
            if ((int)c.V1 == 0) {
                c.V0 = 1;
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 936;
                c.RA = 2149140444U;
				    	InitializeEntity_mar(c, m);
                // The indirect call through the word at a fixed address gets A0 = 2 and A1 = 1.
                // Its result, sign-extended from 16 bits, is an index, and -1 ends setup right
                // after InitializeEntity_mar.
                c.A0 = 2;
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 2149140468U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    // The shifts and adds compute index×52 through 2a, 3a, 12a, 13a and 52a. Index
                    // 3 gives a record 156 bytes past base plus 28652.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936U;
                    c.V1 = c.V1 + 28652;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = a.ReadU32(c.S1 + 52);
                    c.V1 = 8388608U;
                    // The index is kept at +100 for the release call in step 1 and the record
                    // pointer at +124, and bit 0x800000 is ORed into +52.
                    a.WriteU32(c.S1 + 100, c.A0);
                    a.WriteU16(c.S1 + 60, (ushort)0);
                    a.WriteU32(c.S1 + 124, c.S0);
                    c.V0 = c.V0 | c.V1;
                    if (c.S0 == 0) {
                        a.WriteU32(c.S1 + 52, c.V0);
                    } else {
                        a.WriteU32(c.S1 + 52, c.V0);
                        c.A0 = 64;
                        c.A2 = 255;
                        c.A1 = 16;
                        // The loop follows the word at offset 0 of each record until it is zero.
                        // It copies the entity's x into +8 and +20 and y into +10 and +22, writes
                        // fixed bytes at +4..+6 and +16..+18, ORs 55 into +50 and sets +38 to the
                        // parent's +36 plus one.
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = a.ReadU16(c.S1 + 2);
                            a.WriteU16(c.S0 + 20, (ushort)c.V0);
                            a.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 6);
                            a.WriteU8(c.S0 + 4, (byte)c.A0);
                            a.WriteU8(c.S0 + 16, (byte)0);
                            a.WriteU8(c.S0 + 5, (byte)c.A0);
                            a.WriteU8(c.S0 + 17, (byte)0);
                            a.WriteU8(c.S0 + 6, (byte)c.A2);
                            a.WriteU8(c.S0 + 18, (byte)c.A1);
                            a.WriteU16(c.S0 + 22, (ushort)c.V0);
                            a.WriteU16(c.S0 + 10, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 50);
                            c.V1 = a.ReadU16(c.S1 + 36);
                            c.V0 = c.V0 | 55;
                            c.V1 = c.V1 + 1;
                            a.WriteU16(c.S0 + 50, (ushort)c.V0);
                            a.WriteU16(c.S0 + 38, (ushort)c.V1);
                            c.S0 = a.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                }
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S0 = a.ReadU32(c.S1 + 124);
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 4376;
                    c.A1 = 0;
                    c.RA = 2149140680U;
                    // CheckColliderOffsets_mar gets the data at base plus 4376 with A1 = 0, and
                    // only the low byte of its result is tested.
                    CheckColliderOffsets_mar(c, m);
                    c.V0 = c.V0 & 255;
                    if (c.V0 != 0) {
                        // On contact, the first record's +22 grows by 2 per call. The flag at +46
                        // limits the spawn to once: one kind-20 child at the entity's own
                        // position, with +48 = 2 and base index 3.
                        c.V0 = a.ReadU16(c.S0 + 22);
                        c.V0 = c.V0 + 2;
                        a.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 46);
                        if (c.V0 != 0) {
                            c.A0 = c.S1;
                        } else {
                            c.A0 = c.S1;
                            c.A1 = 1;
                            c.V0 = 3;
                            c.A2 = 2;
                            c.A3 = 0;
                            a.WriteU32(c.SP + 16, 0);
                            a.WriteU32(c.SP + 20, c.V0);
                            a.WriteU32(c.SP + 24, 0);
                            c.RA = 2149140756U;
                            EntityExplosionVariantsSpawner_mar(c, m);
                            c.V0 = 1;
                            a.WriteU16(c.S1 + 46, (ushort)c.V0);
                        }
                    } else {
                        // Without contact, +12 grows by 1024 before being added to +4, so from
                        // zero the per-call move is 1024, 2048, 3072 and so on.
                        c.V0 = a.ReadU32(c.S1 + 12);
                        c.V1 = a.ReadU32(c.S1 + 4);
                        c.V0 = c.V0 + 1024;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU32(c.S1 + 12, c.V0);
                        a.WriteU32(c.S1 + 4, c.V1);
                        // This keeps +22 within 8 below +10: with +10 = 100 and +22 = 90, the gap
                        // of 10 is at least 9, so +22 becomes 92. A gap of 8 or less is left
                        // unchanged.
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 10);
                        c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
                        c.A0 = c.V0;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = ((int)c.V0 < 9) ? 1U : 0U;
                        if (c.V0 != 0) {
                            c.V0 = c.A0 - 8;
                        } else {
                            c.V0 = c.A0 - 8;
                            a.WriteU16(c.S0 + 22, (ushort)c.V0);
                        }
                    }
                    // +22 is read before the entity's position is copied into +8, +20 and +10, so
                    // the end test compares the new y with the record's +22.
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
                    a.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 2);
                    a.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 6);
                    a.WriteU16(c.S0 + 10, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                    // When the sign-extended y is below +22, the index at +100 goes to the
                    // indirect call at a second fixed address, and then the entity is destroyed.
                    if (c.V0 != 0) {
                        c.A0 = a.ReadU32(c.S1 + 100);
                        c.V0 = 2147745792U;
                        c.V0 = a.ReadU32(c.V0 - 14412);
                        c.RA = 2149140904U;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S1;
                        c.RA = 2149140912U;
                        DestroyEntity_mar(c, m);
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 48);
            c.S1 = a.ReadU32(c.SP + 44);
            c.S0 = a.ReadU32(c.SP + 40);
            c.SP = c.SP + 56;
        }
        /// <summary>
        /// Runs FallEntity_mar and then moves the entity whose pointer is loaded from a fixed
        /// address. It then probes at the entity's position plus the two halfword offsets at A0 (x
        /// at +0, y at +2). V0 ends as 1 only after a hit that leaves a small rebound, otherwise 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void UnkCollisionFunc5_mar(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 64;
            a.WriteU32(c.SP + 56, c.S0);
            a.WriteU32(c.SP + 60, c.RA);
            c.S0 = c.A0;
            c.RA = 2149140956U;
				    	FallEntity_mar(c, m);
            // Words +0 and +4 gain +8 and +12 respectively, and a negative +12 returns 0 without
            // probing.
            c.A1 = 2147942400U;
            c.A1 = a.ReadU32(c.A1 - 15432);
            c.V0 = a.ReadU32(c.A1);
            c.V1 = a.ReadU32(c.A1 + 8);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1, c.V0);
            c.V0 = a.ReadU32(c.A1 + 4);
            c.V1 = a.ReadU32(c.A1 + 12);
            c.A0 = a.ReadU32(c.A1 + 12);
            c.V0 = c.V0 + c.V1;
            if (((int)c.A0 < 0)) {
                a.WriteU32(c.A1 + 4, c.V0);
                c.V0 = 0;
            } else {
                a.WriteU32(c.A1 + 4, c.V0);
                // The probe gets x and y plus the offsets, each cut to signed 16 bits. A2 points
                // to a buffer at SP+16 that is read after the call.
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = a.ReadU16(c.A1 + 2);
                c.A1 = a.ReadU16(c.A1 + 6);
                c.V0 = a.ReadU16(c.S0);
                c.V1 = a.ReadU16(c.S0 + 2);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149141076U;
                Dispatcher.Call(c, m, c.V0);
                // Bit 0 of the buffer's first word marks a hit, and with no hit the result is 0.
                c.V0 = a.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 0;
                } else {
                    c.V0 = 0;
                    c.A0 = 2147942400U;
                    c.A0 = a.ReadU32(c.A0 - 15432);
                    // SP+40 is buffer offset 24, and that halfword is added to y at +6.
                    c.A1 = a.ReadU16(c.SP + 40);
                    c.V0 = a.ReadU16(c.A0 + 6);
                    c.V1 = a.ReadU32(c.A0 + 12);
                    c.V0 = c.V0 + c.A1;
                    // +12 is negated and halved toward zero, since adding the sign bit before the
                    // arithmetic shift corrects rounding. +12 = 65536 stores -32768, which is
                    // above -65536, so the result is 1. +12 = 196608 stores -98304 and returns 0,
                    // and any +12 below 131072 returns 1.
                    c.V1 = (uint)0 - c.V1;
                    a.WriteU16(c.A0 + 6, (ushort)c.V0);
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = 4294901760U;
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                    if (c.V0 == 0) {
                        a.WriteU32(c.A0 + 12, c.V1);
                        c.V0 = 0;
                    } else {
                        a.WriteU32(c.A0 + 12, c.V1);
                        c.V0 = 1;
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
        }
    }
}
