/*
 * Updates and spawns short-lived effect entities, reading and writing guest memory through the CPU
 * register context. The two spawners fill each slot that AllocEntity_lib returns with a position
 * offset from a parent entity, a small id at +38, a fixed address at +40 and an index. The update
 * routines then initialise each entity on its first call (+44 equal to 0) and on later calls
 * advance counters, move it and call DestroyEntity_lib. Every method takes arguments in A0–A3,
 * finds extra ones at the caller's SP+16 onward and returns values in V0. Each restores RA, SP and
 * any S or FP registers it used before returning. Positions are the halfwords at +2 and +6, which
 * are the upper halves of the 32-bit words at +0 and +4 that the velocity words are added to.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_lib {
        /// <summary>
        /// Spawns A1&amp;255 children of the parent entity in A0. Child i gets x = parent x + A3 +
        /// i*step and y = parent y + the caller's SP+16 argument. Step is the sign-extended low
        /// half of the caller's SP+24 argument, and the byte at caller SP+20 is a base index. Each
        /// child also gets A2's low byte at +48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariantsSpawner_lib(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // With the 64-byte frame open, the caller's stack arguments sit at SP+80, +84 and +88
            // (caller SP+16, +20, +24).
            c.SP = (uint)(c.SP - 64);
            c.V1 = p.ReadU32(c.SP + 80);
            // Every S register, FP and RA written below is saved here, and the epilogue reloads
            // each from the same slot.
            p.WriteU32(c.SP + 36, c.S3);
            c.S3 = c.A0;
            p.WriteU32(c.SP + 24, c.S0);
            c.S0 = 0;
            p.WriteU32(c.SP + 40, c.S4);
            c.S4 = c.A1;
            p.WriteU32(c.SP + 52, c.S7);
            p.WriteU32(c.SP + 60, c.RA);
            p.WriteU32(c.SP + 56, c.FP);
            p.WriteU32(c.SP + 48, c.S6);
            p.WriteU32(c.SP + 44, c.S5);
            p.WriteU32(c.SP + 32, c.S2);
            p.WriteU32(c.SP + 28, c.S1);
            c.V0 = p.ReadU16(c.S3 + 6);
            c.S2 = p.ReadU8(c.SP + 84);
            // FP is the y shared by all children; only its low 16 bits reach the child.
            c.FP = (uint)(c.V0 + c.V1);
            c.V0 = p.ReadU16(c.S3 + 2);
            c.V1 = p.ReadU32(c.SP + 88);
            c.A0 = (uint)(c.V0 + c.A3);
            // The count is a single byte, 0..255, so this signed test only rejects a count of
            // zero.
            c.V0 = c.S4 & 255;
            if ((int)c.V0 <= 0) {
                c.S7 = c.A2;
            } else {
                c.S7 = c.A2;
                // S5 and S5+6016 are passed as A0 and A1 to AllocEntity_lib on every iteration.
                c.S5 = 2148007936;
                c.S5 = (uint)(c.S5 - 22184);
                // Shifting left then arithmetically right by 16 sign-extends the step: 0xFFF0
                // becomes -16, so successive children move left by 16.
                c.V0 = c.V1 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = (uint)(c.S5 + 6016);
                    // RA is set to this call site's guest return address before each call, as in
                    // the other calls in this document.
                    c.RA = 2149334372;
                    AllocEntity_lib(c, m);
                    c.A0 = c.V0;
                    // A zero result means no entity was obtained: that child is skipped, but i and
                    // x still advance, so later children keep their spacing.
                    if (c.A0 == 0) {
                        c.V0 = 20;
                    } else {
                        c.V0 = 20;
                        p.WriteU16(c.A0 + 38, (ushort)c.V0);
                        c.V0 = 2149318656;
                        c.V0 = (uint)(c.V0 + 16124);
                        p.WriteU32(c.A0 + 40, c.V0);
                        c.V0 = c.S7 & 255;
                        p.WriteU16(c.A0 + 48, (ushort)c.V0);
                        // Index = base + i. The byte store keeps only 8 bits, but the lookup below
                        // doubles the full sum as an offset into halfwords at 2149056512+8972;
                        // base 2 and i 1 store 3 and read offset 6.
                        c.V0 = (uint)(c.S2 + c.S0);
                        p.WriteU8(c.A0 + 148, (byte)c.V0);
                        c.V0 = (uint)(c.S2 + c.S0);
                        c.V0 = c.V0 << 1;
                        p.WriteU16(c.A0 + 2, (ushort)c.S1);
                        p.WriteU16(c.A0 + 6, (ushort)c.FP);
                        c.At = 2149056512;
                        c.At = (uint)(c.At + c.V0);
                        c.V1 = p.ReadU16(c.At + 8972);
                        c.V0 = 3;
                        p.WriteU8(c.A0 + 25, (byte)c.V0);
                        // The same table halfword goes to both +26 and +28.
                        p.WriteU16(c.A0 + 26, (ushort)c.V1);
                        p.WriteU16(c.A0 + 28, (ushort)c.V1);
                        c.V0 = p.ReadU16(c.S3 + 36);
                        c.V0 = (uint)(c.V0 + 1);
                        p.WriteU16(c.A0 + 36, (ushort)c.V0);
                    }
                    c.S0 = (uint)(c.S0 + 1);
                    c.V0 = c.S4 & 255;
                    // Loop while i < count; a count of 3 runs the body for i = 0, 1, 2.
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = (uint)(c.S1 + c.S6);
                }
                c.S1 = (uint)(c.S1 + c.S6);
            }
            c.RA = p.ReadU32(c.SP + 60);
            c.FP = p.ReadU32(c.SP + 56);
            c.S7 = p.ReadU32(c.SP + 52);
            c.S6 = p.ReadU32(c.SP + 48);
            c.S5 = p.ReadU32(c.SP + 44);
            c.S4 = p.ReadU32(c.SP + 40);
            c.S3 = p.ReadU32(c.SP + 36);
            c.S2 = p.ReadU32(c.SP + 32);
            c.S1 = p.ReadU32(c.SP + 28);
            c.S0 = p.ReadU32(c.SP + 24);
            c.SP = (uint)(c.SP + 64);
            return;
        }

        /// <summary>
        /// Same loop as EntityExplosionVariantsSpawner_lib with a 56-byte frame: A0 parent,
        /// A1&amp;255 count, A3 added to parent x, caller SP+16 added to parent y, caller SP+24
        /// sign-extended as the x step. Children get 21 at +38, another fixed address at +40 and
        /// their loop index at +48, with no table lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuffSpawner_lib(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // After this, the caller's SP+16 and SP+24 arguments are at SP+72 and SP+80.
            c.SP = (uint)(c.SP - 56);
            c.V1 = p.ReadU32(c.SP + 72);
            p.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            p.WriteU32(c.SP + 24, c.S0);
            p.WriteU32(c.SP + 52, c.RA);
            p.WriteU32(c.SP + 48, c.S6);
            p.WriteU32(c.SP + 44, c.S5);
            p.WriteU32(c.SP + 40, c.S4);
            p.WriteU32(c.SP + 36, c.S3);
            p.WriteU32(c.SP + 28, c.S1);
            c.V0 = p.ReadU16(c.S2 + 6);
            c.S3 = c.A1;
            c.S6 = (uint)(c.V0 + c.V1);
            c.V0 = p.ReadU16(c.S2 + 2);
            c.V1 = p.ReadU32(c.SP + 80);
            c.A0 = (uint)(c.V0 + c.A3);
            c.V0 = c.S3 & 255;
            if ((int)c.V0 <= 0) {
                c.S0 = 0;
            } else {
                c.S0 = 0;
                c.S4 = 2148007936;
                c.S4 = (uint)(c.S4 - 22184);
                c.V0 = c.V1 << 16;
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = (uint)(c.S4 + 6016);
                    c.RA = 2149334660;
                    AllocEntity_lib(c, m);
                    // The entity pointer moves to V1 because V0 is reused for the field values.
                    c.V1 = c.V0;
                    if (c.V1 == 0) {
                        c.V0 = 21;
                    } else {
                        c.V0 = 21;
                        p.WriteU16(c.V1 + 38, (ushort)c.V0);
                        c.V0 = 2149318656;
                        c.V0 = (uint)(c.V0 + 16364);
                        p.WriteU32(c.V1 + 40, c.V0);
                        p.WriteU16(c.V1 + 2, (ushort)c.S1);
                        p.WriteU16(c.V1 + 6, (ushort)c.S6);
                        // +48 = i; EntityGreyPuff_lib later uses it to pick this puff's table
                        // entries.
                        p.WriteU16(c.V1 + 48, (ushort)c.S0);
                        c.V0 = p.ReadU16(c.S2 + 36);
                        c.V0 = (uint)(c.V0 + 1);
                        p.WriteU16(c.V1 + 36, (ushort)c.V0);
                    }
                    c.S0 = (uint)(c.S0 + 1);
                    c.V0 = c.S3 & 255;
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = (uint)(c.S1 + c.S5);
                }
                c.S1 = (uint)(c.S1 + c.S5);
            }
            c.RA = p.ReadU32(c.SP + 52);
            c.S6 = p.ReadU32(c.SP + 48);
            c.S5 = p.ReadU32(c.SP + 44);
            c.S4 = p.ReadU32(c.SP + 40);
            c.S3 = p.ReadU32(c.SP + 36);
            c.S2 = p.ReadU32(c.SP + 32);
            c.S1 = p.ReadU32(c.SP + 28);
            c.S0 = p.ReadU32(c.SP + 24);
            c.SP = (uint)(c.SP + 56);
            return;
        }

        /// <summary>
        /// Per-step update for the entity in A0. The first call (+44 == 0) sets the +52 flags, the
        /// +12 velocity from a table and the +22, +84, +24 and +86 fields, then moves +44 to 1.
        /// Later calls advance the +82 counter, subtract +12 from the +4 word, raise +86 every
        /// second tick and destroy the entity once +82 passes a limit chosen by +48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariants_lib(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            c.A2 = c.A0;
            p.WriteU32(c.SP + 16, c.RA);
            c.V0 = p.ReadU16(c.A2 + 44);
            if (c.V0 != 0u) {
                c.A0 = 201326592;
                c.V0 = p.ReadU16(c.A2 + 82);
                c.A0 = p.ReadU32(c.A2 + 12);
                c.V0 = (uint)(c.V0 + 1);
                p.WriteU16(c.A2 + 82, (ushort)c.V0);
                c.V0 = p.ReadU32(c.A2 + 4);
                // +82 is reread after the increment, so the parity test sees the new value: +86
                // grows when the counter reaches 2, 4, 6 and so on.
                c.V1 = p.ReadU16(c.A2 + 82);
                c.V0 = (uint)(c.V0 - c.A0);
                c.V1 = c.V1 & 1;
                // +4 is written on both paths; only the +86 bump depends on parity.
                if (c.V1 != 0u) {
                    p.WriteU32(c.A2 + 4, c.V0);
                } else {
                    p.WriteU32(c.A2 + 4, c.V0);
                    c.V0 = p.ReadU16(c.A2 + 86);
                    c.V0 = (uint)(c.V0 + 1);
                    p.WriteU16(c.A2 + 86, (ushort)c.V0);
                }
                // Limit = halfword at 2149056512+9056 + 2*(+48). The entity is destroyed when
                // limit < (short)+82; a limit of 20 ends it on the call that makes the counter 21.
                c.V0 = p.ReadU16(c.A2 + 48);
                c.V1 = (uint)((short)p.ReadU16(c.A2 + 82));
                c.V0 = (uint)(c.V0 << 1);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                c.V0 = p.ReadU16(c.At + 9056);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.A0 = c.A2;
                    c.RA = 2149335004;
                    DestroyEntity_lib(c, m);
                }
            } else {
                c.A0 = 201326592;
                c.A0 = c.A0 | 8192;
                // The +148 byte, set by the spawner to base+i, picks a word from the table at
                // +9028 in 4-byte steps for +12; index 3 reads offset 9040.
                c.V0 = p.ReadU8(c.A2 + 148);
                c.V1 = p.ReadU16(c.A2 + 44);
                c.V0 = (uint)(c.V0 << 2);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                c.A1 = p.ReadU32(c.At + 9028);
                c.V1 = (uint)(c.V1 + 1);
                p.WriteU32(c.A2 + 52, c.A0);
                c.A0 = p.ReadU16(c.A2 + 48);
                c.V0 = 33173;
                p.WriteU16(c.A2 + 22, (ushort)c.V0);
                c.V0 = 2;
                p.WriteU16(c.A2 + 84, (ushort)c.V0);
                p.WriteU32(c.A2 + 12, c.A1);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.A0);
                // +48 indexes a byte table at +9052 without scaling to seed +86.
                c.A0 = p.ReadU8(c.At + 9052);
                c.V0 = 16;
                p.WriteU8(c.A2 + 24, (byte)c.V0);
                // +44 goes from 0 to 1, so the next call takes the update branch.
                p.WriteU16(c.A2 + 44, (ushort)c.V1);
                p.WriteU16(c.A2 + 86, (ushort)c.A0);
            }
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 24);
            return;
        }

        /// <summary>
        /// Same two-phase shape as EntityExplosionVariants_lib but with a fixed lifetime: the
        /// entity is destroyed once the incremented +82 counter is no longer below 37. Its first
        /// call uses +48, the spawner's loop index, to pick both animation halfwords and the +12
        /// velocity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuff_lib(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            c.A1 = c.A0;
            p.WriteU32(c.SP + 16, c.RA);
            c.V0 = p.ReadU16(c.A1 + 44);
            if (c.V0 != 0u) {
                c.V0 = 201326592;
                c.V0 = p.ReadU16(c.A1 + 82);
                c.A0 = p.ReadU32(c.A1 + 12);
                c.V0 = (uint)(c.V0 + 1);
                p.WriteU16(c.A1 + 82, (ushort)c.V0);
                c.V0 = p.ReadU32(c.A1 + 4);
                c.V1 = p.ReadU16(c.A1 + 82);
                c.V0 = (uint)(c.V0 - c.A0);
                c.V1 = c.V1 & 1;
                if (c.V1 != 0u) {
                    p.WriteU32(c.A1 + 4, c.V0);
                } else {
                    p.WriteU32(c.A1 + 4, c.V0);
                    c.V0 = p.ReadU16(c.A1 + 86);
                    c.V0 = (uint)(c.V0 + 1);
                    p.WriteU16(c.A1 + 86, (ushort)c.V0);
                }
                c.V0 = (uint)((short)p.ReadU16(c.A1 + 82));
                // The counter is compared as a signed halfword; if +82 is 0 before the first
                // update, the destroy runs on the 37th update.
                c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.A0 = c.A1;
                    c.RA = 2149335248;
                    DestroyEntity_lib(c, m);
                }
            } else {
                c.V0 = 201326592;
                c.V0 = c.V0 | 8192;
                p.WriteU32(c.A1 + 52, c.V0);
                c.V0 = 33173;
                p.WriteU16(c.A1 + 22, (ushort)c.V0);
                c.V0 = 5;
                p.WriteU16(c.A1 + 84, (ushort)c.V0);
                c.V0 = 1;
                p.WriteU16(c.A1 + 86, (ushort)c.V0);
                c.V0 = 16;
                p.WriteU8(c.A1 + 24, (byte)c.V0);
                c.V0 = p.ReadU16(c.A1 + 48);
                c.V1 = 3;
                p.WriteU8(c.A1 + 25, (byte)c.V1);
                c.V1 = p.ReadU16(c.A1 + 48);
                c.V0 = (uint)(c.V0 << 1);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                c.V0 = p.ReadU16(c.At + 8988);
                // The same +48 value is doubled for the halfword table at +8988 and multiplied by
                // 4 for the word table at +9004; index 2 reads offsets 8992 and 9012.
                c.V1 = (uint)(c.V1 << 2);
                p.WriteU16(c.A1 + 26, (ushort)c.V0);
                p.WriteU16(c.A1 + 28, (ushort)c.V0);
                c.V0 = p.ReadU16(c.A1 + 44);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V1);
                c.V1 = p.ReadU32(c.At + 9004);
                c.V0 = (uint)(c.V0 + 1);
                p.WriteU16(c.A1 + 44, (ushort)c.V0);
                p.WriteU32(c.A1 + 12, c.V1);
            }
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 24);
            return;
        }

        /// <summary>
        /// Two-step routine for the entity in A0, kept in S1. Step 0 initialises it from data at
        /// 2149056512+2072 and gets an index through a function pointer; if the index is not -1, it
        /// ties the entity to a chain of 52-byte records starting at that index and seeds each with
        /// the entity's position. Step 1 works on the head record, and steps other than 0 and 1 do
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOlroxDrool_lib(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP = (uint)(c.SP - 56);
            p.WriteU32(c.SP + 44, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 48, c.RA);
            p.WriteU32(c.SP + 40, c.S0);
            c.V1 = p.ReadU16(c.S1 + 44);
            if (c.V1 == 0u) {
                c.V0 = 1;
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 2072);
                c.RA = 2149335332;
                InitializeEntity_lib(c, m);
                c.A0 = 2;
                c.V0 = 2147745792;
                // The routine address comes from the fixed slot at 2147745792-14408 and is called
                // with A0=2, A1=1.
                c.V0 = p.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 2149335356;
                Dispatcher.Call(c, m, c.V0);
                // The result is taken as a signed 16-bit index, and -1 skips all further setup.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    // Index times 52, built as 2A, 3A, 12A, 13A, 52A; index 3 gives a record 156
                    // bytes past 2148007936+28652.
                    c.V0 = c.A0 << 1;
                    c.V0 = (uint)(c.V0 + c.A0);
                    c.V0 = c.V0 << 2;
                    c.V0 = (uint)(c.V0 + c.A0);
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936;
                    c.V1 = (uint)(c.V1 + 28652);
                    c.S0 = (uint)(c.V0 + c.V1);
                    c.V0 = p.ReadU32(c.S1 + 52);
                    c.V1 = 8388608;
                    // +100 keeps the index for the call made before destruction in step 1, and
                    // +124 keeps the head record pointer.
                    p.WriteU32(c.S1 + 100, c.A0);
                    p.WriteU16(c.S1 + 60, (ushort)0);
                    p.WriteU32(c.S1 + 124, c.S0);
                    // Bit 23 (8388608) is ORed into the +52 flags word and stored on both paths.
                    c.V0 = c.V0 | c.V1;
                    if (c.S0 == 0) {
                        p.WriteU32(c.S1 + 52, c.V0);
                    } else {
                        p.WriteU32(c.S1 + 52, c.V0);
                        c.A0 = 64;
                        c.A2 = 255;
                        c.A1 = 16;
                        // Walks the chain: each record's first word points to the next, and zero
                        // ends it. Every record gets entity x at +8 and +20, y at +10 and +22,
                        // fixed bytes at +4..+6 and +16..+18, 55 ORed into +50, and parent +36
                        // plus one at +38.
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = p.ReadU16(c.S1 + 2);
                            p.WriteU16(c.S0 + 20, (ushort)c.V0);
                            p.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S1 + 6);
                            p.WriteU8(c.S0 + 4, (byte)c.A0);
                            p.WriteU8(c.S0 + 16, (byte)0);
                            p.WriteU8(c.S0 + 5, (byte)c.A0);
                            p.WriteU8(c.S0 + 17, (byte)0);
                            p.WriteU8(c.S0 + 6, (byte)c.A2);
                            p.WriteU8(c.S0 + 18, (byte)c.A1);
                            p.WriteU16(c.S0 + 22, (ushort)c.V0);
                            p.WriteU16(c.S0 + 10, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 50);
                            c.V1 = p.ReadU16(c.S1 + 36);
                            c.V0 = c.V0 | 55;
                            c.V1 = (uint)(c.V1 + 1);
                            p.WriteU16(c.S0 + 50, (ushort)c.V0);
                            p.WriteU16(c.S0 + 38, (ushort)c.V1);
                            c.S0 = p.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                    }
                }
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S0 = p.ReadU32(c.S1 + 124);
                    c.A0 = 2149056512;
                    c.A0 = (uint)(c.A0 + 9064);
                    c.A1 = 0;
                    c.RA = 2149335568;
                    // Collision query with data at 2149056512+9064 and A1=0; only the low byte of
                    // the result is tested.
                    CheckColliderOffsets_lib(c, m);
                    c.V0 = c.V0 & 255;
                    if (c.V0 != 0u) {
                        c.V0 = p.ReadU16(c.S0 + 22);
                        c.V0 = (uint)(c.V0 + 2);
                        p.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S1 + 46);
                        // +46 is a once-only latch: the call below runs on the first contact, and
                        // +46 is then set to 1.
                        if (c.V0 != 0u) {
                            c.A0 = c.S1;
                        } else {
                            c.A0 = c.S1;
                            c.A1 = 1;
                            c.V0 = 3;
                            c.A2 = 2;
                            c.A3 = 0;
                            // Arguments past A3 go to this frame's SP+16, +20 and +24 as 0, 3, 0.
                            p.WriteU32(c.SP + 16, 0);
                            p.WriteU32(c.SP + 20, c.V0);
                            p.WriteU32(c.SP + 24, 0);
                            c.RA = 2149335644;
                            Dispatcher.Call(c, m, 2149334244);
                            c.V0 = 1;
                            p.WriteU16(c.S1 + 46, (ushort)c.V0);
                        }
                    } else {
                        // No contact: +12 grows by 1024 each step and is added to the +4 word, so
                        // the fall speeds up; starting from 0 the moves are 1024, 2048, 3072.
                        c.V0 = p.ReadU32(c.S1 + 12);
                        c.V1 = p.ReadU32(c.S1 + 4);
                        c.V0 = (uint)(c.V0 + 1024);
                        c.V1 = (uint)(c.V1 + c.V0);
                        p.WriteU32(c.S1 + 12, c.V0);
                        p.WriteU32(c.S1 + 4, c.V1);
                        // This uses the record's +10 from the previous step. If +10 − +22 is 9 or
                        // more, +22 becomes +10 − 8: +10 = 100 with +22 = 90 gives 92, while +22 =
                        // 95 stays.
                        c.V0 = (uint)((short)p.ReadU16(c.S0 + 10));
                        c.V1 = (uint)((short)p.ReadU16(c.S0 + 22));
                        c.A0 = c.V0;
                        c.V0 = (uint)(c.V0 - c.V1);
                        c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = (uint)(c.A0 - 8);
                        } else {
                            c.V0 = (uint)(c.A0 - 8);
                            p.WriteU16(c.S0 + 22, (ushort)c.V0);
                        }
                    }
                    c.V0 = p.ReadU16(c.S1 + 2);
                    // +22 is read before +10 is overwritten, so the test below compares the
                    // entity's current y with the record's +22.
                    c.V1 = (uint)((short)p.ReadU16(c.S0 + 22));
                    p.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 2);
                    p.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 6);
                    p.WriteU16(c.S0 + 10, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    // When the entity's signed y is below +22, the index in +100 is passed to the
                    // routine at 2147745792-14412, and then the entity is destroyed.
                    if (c.V0 != 0u) {
                        c.A0 = p.ReadU32(c.S1 + 100);
                        c.V0 = 2147745792;
                        c.V0 = p.ReadU32(c.V0 - 14412);
                        c.RA = 2149335792;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S1;
                        c.RA = 2149335800;
                        DestroyEntity_lib(c, m);
                    }
                }
            }
            c.RA = p.ReadU32(c.SP + 48);
            c.S1 = p.ReadU32(c.SP + 44);
            c.S0 = p.ReadU32(c.SP + 40);
            c.SP = (uint)(c.SP + 56);
            return;
        }

        /// <summary>
        /// After FallEntity_lib, adds velocity to position on the object whose pointer is stored at
        /// 2147942400-15432. If its +12 speed is not negative, it probes at its position plus the
        /// two halfword offsets at A0. On a hit, it adds the probe's offset to y and reverses half
        /// the vertical speed. V0 is 1 only when a hit leaves the new speed above -65536, and 0
        /// otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc5_lib(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP = (uint)(c.SP - 64);
            p.WriteU32(c.SP + 56, c.S0);
            p.WriteU32(c.SP + 60, c.RA);
            c.S0 = c.A0;
            c.RA = 2149335844;
            FallEntity_lib(c, m);
            c.A1 = 2147942400;
            c.A1 = p.ReadU32(c.A1 - 15432);
            c.V0 = p.ReadU32(c.A1);
            c.V1 = p.ReadU32(c.A1 + 8);
            // +0 += +8 and +4 += +12 are done as whole words, so the halfwords at +2 and +6 read
            // below include any carry.
            c.V0 = (uint)(c.V0 + c.V1);
            p.WriteU32(c.A1, c.V0);
            c.V0 = p.ReadU32(c.A1 + 4);
            c.V1 = p.ReadU32(c.A1 + 12);
            c.A0 = p.ReadU32(c.A1 + 12);
            c.V0 = (uint)(c.V0 + c.V1);
            // A negative +12 skips the probe, and the method returns 0.
            if (((int)c.A0) < 0) {
                p.WriteU32(c.A1 + 4, c.V0);
                c.V0 = 0;
            } else {
                p.WriteU32(c.A1 + 4, c.V0);
                // A2 points to a result buffer at SP+16 in this frame; the code later reads its
                // first word and the halfword 24 bytes in.
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = p.ReadU16(c.A1 + 2);
                c.A1 = p.ReadU16(c.A1 + 6);
                c.V0 = p.ReadU16(c.S0);
                c.V1 = p.ReadU16(c.S0 + 2);
                c.A0 = (uint)(c.A0 + c.V0);
                c.A1 = (uint)(c.A1 + c.V1);
                // Both probe coordinates are truncated and sign-extended to 16 bits.
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149335964;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU32(c.SP + 16);
                // Bit 0 of the buffer's first word decides whether there was a hit.
                c.V0 = c.V0 & 1;
                if (c.V0 == 0u) {
                    c.V0 = 0;
                } else {
                    c.V0 = 0;
                    c.A0 = 2147942400;
                    // The object pointer is loaded again after the call instead of reusing the
                    // earlier register.
                    c.A0 = p.ReadU32(c.A0 - 15432);
                    c.A1 = p.ReadU16(c.SP + 40);
                    c.V0 = p.ReadU16(c.A0 + 6);
                    c.V1 = p.ReadU32(c.A0 + 12);
                    c.V0 = (uint)(c.V0 + c.A1);
                    // Negate and halve, rounding toward zero: adding the sign bit before the
                    // arithmetic shift makes -3 give -1, not -2.
                    c.V1 = (uint)(0 - c.V1);
                    p.WriteU16(c.A0 + 6, (ushort)c.V0);
                    c.V0 = c.V1 >> 31;
                    c.V1 = (uint)(c.V1 + c.V0);
                    c.V1 = (uint)(((int)c.V1) >> 1);
                    c.V0 = 4294901760;
                    // +12 = 98304 becomes -49152 and returns 1, while +12 = 196608 becomes -98304
                    // and returns 0.
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        p.WriteU32(c.A0 + 12, c.V1);
                        c.V0 = 0;
                    } else {
                        p.WriteU32(c.A0 + 12, c.V1);
                        c.V0 = 1;
                    }
                }
            }
            c.RA = p.ReadU32(c.SP + 60);
            c.S0 = p.ReadU32(c.SP + 56);
            c.SP = (uint)(c.SP + 64);
            return;
        }
    }
}
